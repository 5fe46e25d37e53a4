/*
 * Pushes live SignalR updates to connected browsers when a referral is marked complete or
 * incomplete. The single method loads every stored connection and checks each one against the
 * referral. The connection's dashboard group decides whether that browser gets a row added, a row
 * removed, or a toggle message. Any connection whose form group belongs to this referral is also
 * told the new state. The row contents come from the CDM row builders, and access checks come from
 * Bus.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using SecondOpinion;
using myLFLib;
using System.Dynamic;
using System.Web.Script.Serialization;
using SecondOpinion.Dashboard;
using System.DirectoryServices;
using System.Web.UI;
using System.Net.Mail;
using SecondOpinion.DataModel;
using SecondOpinion.Bus;
using SecondOpinion.SignalRHubs;
using Microsoft.AspNet.SignalR;
using Newtonsoft.Json;

#pragma warning disable 1591

namespace SecondOpinion.ws
{
    public partial class utility : System.Web.Services.WebService
    {
        #region SignalR Methods
        /// <summary>
        /// Each connection gets at most one dashboard message from the switch, followed by an
        /// independent form check. Groups not listed in the switch get no dashboard message but can
        /// still get the form update.
        /// </summary>
        [WebMethod(EnableSession = true)]
        void signalRforToggleReferralComplete(string target, bool isComplete, Referral referral)
        {
            // The hub context lets code outside the hub push calls to specific clients by
            // connection id.
            IHubContext context = GlobalHost.ConnectionManager.GetHubContext<ReviewHub>();
            
            // All queries in this method share one scope: the connections, the specialties and the
            // consultations.
            using (var uow = new UnitOfWorkScope())
            {
                // Every stored connection is read into memory and filtered in the loop, not in the
                // query.
                var connections = uow.DbContext.SigRConnections.ToList();

                foreach (SigRConnection connection in connections)
                {
                    switch (connection.DashGroup)
                    {
                        case "tabHCIHC":
                            // Only authors of one of the referral's consultation documents are
                            // notified here, and the row is updated rather than added or removed.
                            if (referral.Consultations.Any(c => c.Document.Author.UserID == connection.User.UserID))
                            {
                                // Both values go out as strings; for example, referral 42 marked
                                // complete sends "42" and "True".
                                context.Clients.Client(connection.ConnectionId).UpdateDashToggle(referral.ReferralID.ToString(), isComplete.ToString(), "ToggleCompleteRefID");
                            }
                            break;
                        case "tabWRIHC":
                            // Update Dash Row if incomplete, Remove Dash Row if complete, same user
                            if (connection.User.UserID == referral.Author.UserID)
                            {
                                // This branch and the one for tabHRIHC mirror each other:
                                // completing a referral moves its row out of tabWRIHC and into
                                // tabHRIHC, and reopening it does the reverse.
                                if (isComplete)
                                {
                                    context.Clients.Client(connection.ConnectionId).removeDashRow(connection.DashGroup, referral.ReferralID.ToString());
                                }
                                else
                                {
                                    context.Clients.Client(connection.ConnectionId).addDashRow(connection.DashGroup, CDM.newRowForWRIHC(referral, false, connection.User));
                                }
                            }
                            break;
                        case "tabHRIHC":
                            // Remove Dash Row if incomplete, Add new Dash Row if complete, same user
                            if (connection.User.UserID == referral.Author.UserID)
                            {
                                if (isComplete)
                                {
                                    context.Clients.Client(connection.ConnectionId).addDashRow(connection.DashGroup, CDM.newRowForHRIHC(referral, connection.User));
                                }
                                else
                                {
                                    context.Clients.Client(connection.ConnectionId).removeDashRow(connection.DashGroup, referral.ReferralID.ToString());
                                }
                            }
                            break;
                        case "tabWRATM":
                            // Only users who are among the referral's doctors see changes on this
                            // tab.
                            if (referral.Doctors.Any(d => d.User.UserID == connection.User.UserID))
                            {
                                if (isComplete)
                                {
                                    context.Clients.Client(connection.ConnectionId).removeDashRow(connection.DashGroup, referral.ReferralID.ToString());
                                }
                                else
                                {
                                    // All consultations are loaded and then filtered in memory to
                                    // those for this referral.
                                    List<Consultation> consultations = uow.DbContext.Consultations.ToList().Where(c => c.Referral.ReferralID == referral.ReferralID).ToList();
                                    // A reopened referral is put back on the dashboard only if
                                    // none of its consultations is complete. If one consultation
                                    // is already complete, no row is added.
                                    if (!consultations.Any(c => c.Complete == true))
                                    {
                                        context.Clients.Client(connection.ConnectionId).addDashRow(connection.DashGroup, CDM.newRowForWRATM_PR_UR(referral, connection.User));
                                    }
                                }
                            }
                            break;
                        case "tabPR":
                            // The specialties are looked up only for restricted specialists and
                            // are null for everyone else. The short-circuit on
                            // RestrictedSpecialist below keeps the null list from being used.
                            var specialties = connection.User.RestrictedSpecialist ? uow.DbContext.Specialties.Where(sp => sp.Doctors.Any(d => d.User.UserID == connection.User.UserID)).ToList() : null;

                            // This tab needs the referral to be public and the user to have access
                            // to the patient's site. Only then is the specialty filter applied.
                            if (referral.isPublic && Bus.UserHasAccessToSite(connection.User, referral.Patient.Site, false))
                            {
                                // A restricted specialist gets the row only when one of their
                                // specialties is the referral's specialty.
                                if (!connection.User.RestrictedSpecialist || specialties.Any(sp => referral.Specialty != null && referral.Specialty.SpecialtyID == sp.SpecialtyID))
                                {
                                    if (isComplete)
                                    {
                                        context.Clients.Client(connection.ConnectionId).removeDashRow(connection.DashGroup, referral.ReferralID.ToString());
                                    }
                                    else
                                    {
                                        // This uses the same in-memory filtering and the same rule
                                        // as the tabWRATM branch: a row is re-added only when no
                                        // consultation is complete.
                                        List<Consultation> consultations = uow.DbContext.Consultations.ToList().Where(c => c.Referral.ReferralID == referral.ReferralID).ToList();
                                        if (!consultations.Any(c => c.Complete == true))
                                        {
                                            context.Clients.Client(connection.ConnectionId).addDashRow(connection.DashGroup, CDM.newRowForWRATM_PR_UR(referral, connection.User));
                                        }
                                    }
                                }
                            }
                            break;
                        case "tabUR":
                            // This reuses the specialties variable declared in the tabPR case,
                            // recomputed for this connection.
                            specialties = connection.User.RestrictedSpecialist ? uow.DbContext.Specialties.Where(sp => sp.Doctors.Any(d => d.User.UserID == connection.User.UserID)).ToList() : null;
                            // This tab only covers referrals that are not public and have no
                            // doctors assigned, where the doctors collection is null or empty. The
                            // user must also have access to the patient's site.
                            if (!referral.isPublic && (referral.Doctors == null || referral.Doctors.Count() == 0) && Bus.UserHasAccessToSite(connection.User, referral.Patient.Site, false))
                            {
                                // A referral with no specialty never matches here, so a restricted
                                // specialist gets no message for it.
                                if (!connection.User.RestrictedSpecialist || specialties.Any(sp => referral.Specialty != null && referral.Specialty.SpecialtyID == sp.SpecialtyID))
                                {
                                    if (isComplete)
                                    {
                                        context.Clients.Client(connection.ConnectionId).removeDashRow(connection.DashGroup, referral.ReferralID.ToString());
                                    }
                                    else
                                    {
                                        List<Consultation> consultations = uow.DbContext.Consultations.ToList().Where(c => c.Referral.ReferralID == referral.ReferralID).ToList();
                                        if (!consultations.Any(c => c.Complete == true))
                                        {
                                            context.Clients.Client(connection.ConnectionId).addDashRow(connection.DashGroup, CDM.newRowForWRATM_PR_UR(referral, connection.User));
                                        }
                                    }
                                }
                            }
                            break;
                    }

                    // The check runs for every connection whatever its dashboard group. For
                    // example, a connection with form group "Referral_42" matches referral 42.
                    if (connection.FormGroup == "Referral_" + referral.ReferralID)
                    {
                        // Unlike the dashboard toggle, the completion state is sent as a bool. The
                        // form group string is sent with it.
                        context.Clients.Client(connection.ConnectionId).ToggleFormReferralComplete(isComplete, "Referral_" + referral.ReferralID);
                    }
                }
            }
        }
        #endregion
    }
}
