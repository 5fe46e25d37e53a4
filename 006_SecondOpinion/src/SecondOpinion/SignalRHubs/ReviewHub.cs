/*
 * Relays real-time UI updates between browser clients over SignalR, acting as a message switch
 * rather than keeping page state itself. Methods that target particular people read a stored table
 * of connections, each row carrying a connection id, form group, dashboard tab group, user and
 * last-update time, and pick recipients from it. Disconnecting prunes that table. The remaining
 * methods forward their arguments unchanged to one named connection, to every client but the
 * caller, or to all clients.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNet.SignalR;
using System.Data.Entity;
using Microsoft.AspNet.SignalR.Hubs;

namespace SecondOpinion.SignalRHubs
{
    using Newtonsoft.Json;
    using SecondOpinion.Bus;
    using System.Data;

    /// <summary>
    /// Hubs
    /// </summary>
    [HubName("ReviewHub")]
    public class ReviewHub : Hub
    {
        /// <summary>
        /// On disconnected!
        /// </summary>
        /// <returns></returns>
        public override Task OnDisconnected()
        {
            // The scope is disposed when the block ends, so the removals below must be saved
            // inside it.
            using (var db = new UnitOfWorkScope())
            {

                var conns = db.DbContext.SigRConnections.ToList();
                // One pass drops three kinds of row: the connection now closing, rows whose id is
                // the literal "undefined", and rows last updated at or before this moment one day
                // ago. For example, a row updated 25 hours ago is removed even if its client is
                // still open.
                var existing_conns = conns.Where(s => s.ConnectionId == Context.ConnectionId || s.ConnectionId == "undefined" || s.updatedDate.Ticks <= DateTime.Now.AddDays(-1).Ticks).ToList();
                foreach (var n in existing_conns)
                {
                    db.DbContext.Remove(n);
                }

                // A single save commits every removal at once; without it the rows stay in the
                // table.
                db.SaveChanges();
            }

            // Runs SignalR's own disconnect handling after the table cleanup.
            return base.OnDisconnected();
        }

        #region Comments

        /// <summary>
        /// Update Comments
        /// </summary>
        /// <param name="formId"></param>
        [HubMethodName("updateComments")]
        public void updateComments(string formId)
        {
            using (var db = new UnitOfWorkScope())
            {

                var conns = db.DbContext.SigRConnections.ToList();
                // The whole table is loaded, then filtered in memory to connections on the same
                // form, leaving out the caller so the sender does not refresh its own view.
                var existing_conns = conns.Where(s => s.FormGroup == formId && s.ConnectionId != Context.ConnectionId).ToList();
                foreach (var n in existing_conns)
                {
                    Clients.Client(n.ConnectionId).updateComments(formId);
                }
            }
        }
        #endregion

        #region Dashboard Signal R
        [HubMethodName("UpdateDashToggle")]
        public void UpdateDashToggle(string ReferralID, bool isChecked, string attrName, string conId)
        {
            // The target connection id comes from the caller and is passed straight through.
            Clients.Client(conId).UpdateDashToggle(ReferralID, isChecked, attrName);

        }

        [HubMethodName("addDashRow")]
        public void addDashRow(string Tab, string conId, string newRow)
        {
            // With a null or empty connection id nothing is sent.
            if (!string.IsNullOrEmpty(conId))
            {
                Clients.Client(conId).addDashRow(Tab, newRow);
            }
        }

        [HubMethodName("addDashConsultation")]
        public void addDashConsultation(string id, string AuthorID,string newCons)
        {
            using (var db = new UnitOfWorkScope())
            {
              
                var conns = db.DbContext.SigRConnections.ToList();
                foreach (var conn in conns)
                {
                    // Compares the user's ID as a string with AuthorID, so every open connection
                    // of that author is considered, each handled by the dashboard tab it is on.
                    if(conn.User.UserID.ToString() == AuthorID)
                    {
                        switch (conn.DashGroup)
                        {
                            // Connections on this tab receive nothing.
                            case "tabWRIHC":
                                break;
                            case "tabWRATM":
                                Clients.Client(conn.ConnectionId).addDashConsultation("tabWRATM",id,newCons);
                                break;
                            case "tabPR":
                                Clients.Client(conn.ConnectionId).addDashConsultation("tabPR", id, newCons);
                                break;
                            case "tabUR":
                                Clients.Client(conn.ConnectionId).addDashConsultation("tabUR", id, newCons);
                                break;
                            case "tabHCIHC":
                                // For this tab the server builds a complete row: from all loaded
                                // consultations it takes the last, in loaded order, whose document
                                // has this referral id and this author. The row is sent through
                                // addDashRow rather than addDashConsultation, and only when such a
                                // consultation exists.
                                var newRow = db.DbContext.Consultations.ToList().Where(c => c.Document.Referral.ReferralID.ToString() == id && c.Document.Author.UserID.ToString() == AuthorID).LastOrDefault();
                                if(newRow != null)
                                Clients.Client(conn.ConnectionId).addDashRow("tabHCIHC", Dashboard.CDM.newRowForHCIHC(newRow,conn.User));
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
        }

        [HubMethodName("UpdateReview")]
        public void UpdateReview(string CurrentObjectIDType, string CurrentObjectID)
        {
            // Others means every connected client except the one that called.
            Clients.Others.UpdateReview(CurrentObjectIDType, CurrentObjectID);

        }
        #endregion

        #region PHA
        [HubMethodName("UpdatePHAPregnancyTest")]
        public void UpdatePHAPregnancyTest(string isPreg, string PatientID)
        {
            // All includes the caller, so the sending page also receives its own update.
            Clients.All.UpdatePHAPregnancyTest(isPreg, PatientID);
        }

        [HubMethodName("UpdatePHAEKG")]
        public void UpdatePHAEKG(string newColor, string PatientID)
        {
            Clients.All.UpdatePHAEKG(newColor, PatientID);
        }

        [HubMethodName("UpdatePHADoctor")]
        public void UpdatePHADoctor(string newColor, string PatientID)
        {
            Clients.All.UpdatePHADoctor(newColor, PatientID);
        }

        [HubMethodName("UpdatePHAReviewed")]
        public void UpdatePHAReviewed(string PHAReviewed, string PatientID)
        {
            Clients.All.UpdatePHAReviewed(PHAReviewed, PatientID);
        }
        [HubMethodName("AddMessage")]
        public void AddMessage(string topicId, string topicMessageId, string message)
        {
            // Forwards the topic ids and message text unchanged to every client.
            Clients.All.AddMessage(topicId, topicMessageId, message);
        }
        #endregion

        #region myMIPS
        [HubMethodName("UpdateFHIRPatientID")]
        public void UpdateFHIRPatientID(string fhirPatientID)
        {
            // Broadcasts the new patient id to every connected client, including the caller.
            Clients.All.UpdateFHIRPatientID(fhirPatientID);
        }
        #endregion
    }
}
