/*
 * Pushes live dashboard and form updates over SignalR when a consultation's completion flag or a
 * referral's ready flag changes. Each method opens a unit-of-work scope, loads every stored
 * SigRConnection row and checks each row's DashGroup and FormGroup against the changed entity to
 * pick which client method, if any, to call on that one connection through the ReviewHub context.
 * Dashboard tabs are keyed by strings such as "tabWRIHC" or "tabPR", and open forms by "Document_"
 * or "Referral_" followed by the entity ID. Rows and items added to a dashboard are built by CDM
 * methods for the receiving connection's user.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Web;
using SecondOpinion;
using SecondOpinion.Dashboard;
using Microsoft.AspNet.SignalR;
using myLFLib;

namespace SecondOpinion.SignalRHelpers
{
    /// <summary>
    /// Keeps no state between calls: each method reads the connection table afresh, so a client is
    /// reached only if its connection row exists when the method runs.
    /// </summary>
    public static class SignalRHelper
    {
        /// <summary>
        /// Each connection goes through three independent checks. If it belongs to the referral's
        /// author, it can receive an incoming-consultation update. If it belongs to the
        /// consultation document's author, it can receive a review-tab update. If it has this
        /// document's form open, it gets the form toggle whatever its user. One connection can
        /// match several checks.
        /// </summary>
        public static void signalRforToggleConsultationComplete(string target, bool isComplete, Consultation consultation)
        {

            // The scope supplies the DbContext that the connection list is read from, and it is
            // disposed once every connection has been handled.
            using (var scope = new UnitOfWorkScope())
            {
                var context = GlobalHost.ConnectionManager.GetHubContext<SecondOpinion.SignalRHubs.ReviewHub>();
                // ToList loads all connection rows before any message is sent, so the loop works
                // over an in-memory snapshot. With no rows, nothing is sent.
                var connections = scope.DbContext.SigRConnections.ToList();

                foreach (var s in connections)
                {
                    // Compares against the author of the referral that the consultation's document
                    // belongs to, not the consultation's own author.
                    if (consultation.Document.Referral.Author.UserID == s.User.UserID)
                    {
                        switch (s.DashGroup)
                        {
                            case "tabWRIHC":
                                // Completion adds the consultation to the referral author's tab
                                // under the referral ID. Un-completion removes it using both the
                                // referral ID and the consultation ID, so the client can find the
                                // single item.
                                if (isComplete)
                                    context.Clients.Client(s.ConnectionId).addDashConsultation("tabWRIHC", consultation.Document.Referral.ReferralID.ToString(), CDM.newConsultationNoToggle(consultation, s.User, false));
                                else
                                    context.Clients.Client(s.ConnectionId).removeDashConsultation(s.DashGroup, consultation.Document.Referral.ReferralID.ToString(), consultation.ConsultationID.ToString());
                                break;
                            case "tabHRIHC":
                                if (isComplete)
                                    context.Clients.Client(s.ConnectionId).addDashConsultation("tabHRIHC", consultation.Document.Referral.ReferralID.ToString(), CDM.newConsultationNoToggle(consultation, s.User, false));
                                else
                                    context.Clients.Client(s.ConnectionId).removeDashConsultation(s.DashGroup, consultation.Document.Referral.ReferralID.ToString(), consultation.ConsultationID.ToString());
                                break;
                        }
                    }
                    // This is a separate if, not an else-if, so a user who wrote both the referral
                    // and the consultation document is handled by both switches.
                    if (s.User.UserID == consultation.Document.Author.UserID)
                    {
                        switch (s.DashGroup)
                        {
                            case "tabWRATM":
                                // On the review tabs the effect is the reverse of the incoming
                                // tabs: completing removes the referral row, and un-completing
                                // re-adds a row built for this user.
                                if (isComplete)
                                    context.Clients.Client(s.ConnectionId).removeDashRow(s.DashGroup, consultation.Document.Referral.ReferralID.ToString());
                                else
                                    context.Clients.Client(s.ConnectionId).addDashRow(s.DashGroup, CDM.newRowForWRATM_PR_UR(consultation.Document.Referral, s.User));
                                break;
                            case "tabPR":
                                if (isComplete)
                                    context.Clients.Client(s.ConnectionId).removeDashRow(s.DashGroup, consultation.Document.Referral.ReferralID.ToString());
                                else
                                    context.Clients.Client(s.ConnectionId).addDashRow(s.DashGroup, CDM.newRowForWRATM_PR_UR(consultation.Document.Referral, s.User));
                                break;
                            case "tabUR":
                                if (isComplete)
                                    context.Clients.Client(s.ConnectionId).removeDashRow(s.DashGroup, consultation.Document.Referral.ReferralID.ToString());
                                else
                                    context.Clients.Client(s.ConnectionId).addDashRow(s.DashGroup, CDM.newRowForWRATM_PR_UR(consultation.Document.Referral, s.User));
                                break;
                            // Both branches send the same call. isComplete.ToString() passes
                            // "True" or "False", which the client receives as the toggle value.
                            case "tabHCIHC":
                                // update the toggle if the doc is open
                                if (isComplete)
                                    context.Clients.Client(s.ConnectionId).UpdateDashToggle(consultation.ConsultationID.ToString(), isComplete.ToString(), "ToggleCompleteRefID");
                                else
                                    context.Clients.Client(s.ConnectionId).UpdateDashToggle(consultation.ConsultationID.ToString(), isComplete.ToString(), "ToggleCompleteRefID");
                                break;
                        }
                    }
                    // For DocumentID 42 the expected group is "Document_42". Only connections that
                    // have that exact document form open get the toggle.
                    if (s.FormGroup == "Document_" + consultation.Document.DocumentID.ToString())
                    {
                        context.Clients.Client(s.ConnectionId).ToggleFormConsultationComplete(isComplete, "Document_" + consultation.Document.DocumentID.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Each connection is handled first by its DashGroup switch and then, separately, by its
        /// FormGroup. This means a connection with a matching form still gets the form toggle
        /// whatever tab it shows.
        /// </summary>
        public static void signalRforToggleReferralReady(string target, bool isReady, Referral referral)
        {

            using (var scope = new UnitOfWorkScope())
            {
                // The try covers the hub lookup and the whole loop. Any exception stops
                // processing, so connections after the failing one receive nothing, and the catch
                // block takes no further action.
                try
                {
                    var context = GlobalHost.ConnectionManager.GetHubContext<SecondOpinion.SignalRHubs.ReviewHub>();
                    var connections = scope.DbContext.SigRConnections.ToList();
                    foreach (var s in connections)
                    {
                        switch (s.DashGroup)
                        {
                            case "tabWRIHC":
                                // Only the referral author's own incoming tab has its ready toggle
                                // updated. Other users on that tab are left as they are.
                                if (s.User.UserID == referral.Author.UserID)
                                    context.Clients.Client(s.ConnectionId).UpdateDashToggle(referral.ReferralID.ToString(), isReady.ToString(), "ToggleReadyRefID");
                                break;
                            case "tabWRATM":
                                // did user enter this referral
                                if (referral.Doctors.Any(rd => rd.User.UserID == s.User.UserID))
                                {
                                    // if the referral dr removed themselves from ready
                                    if (isReady)
                                    {
                                        // if the consult is not already complete, then add it to the atm so user can see it
                                        var consults = scope.DbContext.Consultations.ToList().Where(c => c.Document.Referral.ReferralID == referral.ReferralID && c.Document.Author.UserID == s.User.UserID).ToList();
                                        // The row is added only when none of those consultations
                                        // is complete. A user with no consultations at all gets
                                        // the row, because Any on an empty list is false.
                                        if (!consults.Any(c => c.Complete))
                                            context.Clients.Client(s.ConnectionId).addDashRow(s.DashGroup, CDM.newRowForWRATM_PR_UR(referral, s.User));
                                    }
                                    else
                                    {
                                        // Un-readying removes the row from a tagged doctor's tab.
                                        context.Clients.Client(s.ConnectionId).removeDashRow(s.DashGroup, referral.ReferralID.ToString());
                                    }
                                }
                                else
                                {
                                    // only remove if not ready
                                    if (!isReady)
                                        context.Clients.Client(s.ConnectionId).removeDashRow(s.DashGroup, referral.ReferralID.ToString());
                                }
                                break;
                            case "tabPR":
                                // if restrictedSpecialist, then doctor must be one of assigned specialties
                                // for each doctor, get list of specialties... but if not a restricted specialist this is pointless work.
                                List<Specialty> specialties;
                                // Specialties are loaded only for restricted specialists and left
                                // null otherwise. The visibility test below checks
                                // RestrictedSpecialist before calling specialties.Any, and &&
                                // short-circuits, so the null list is never read.
                                if (s.User.RestrictedSpecialist) {
                                    specialties = (from sp in scope.DbContext.Specialties
                                                   where sp.Doctors.Any(d => d.User.UserID == s.User.UserID)
                                                   select sp).ToList();
                                } else {
                                    specialties = null;
                                }
                                // if referral is public
                                if (referral.isPublic && SecondOpinionBus.Instance.UserHasAccessToSite(s.User, referral.Patient.Site, false) 
                                    && !(s.User.RestrictedSpecialist && !specialties.Any(us => us.SpecialtyID == referral.Specialty.SpecialtyID)))  
                                {


                                    // if the referral dr removed themselves from ready
                                    if (isReady)
                                    {
                                        // if the consult is not already complete, then add it to the Pool she can see it
                                        var consults = scope.DbContext.Consultations.ToList().Where(c => c.Document.Referral.ReferralID == referral.ReferralID && c.Document.Author.UserID == s.User.UserID).ToList();
                                        // Same completion check as the tabWRATM case. The row
                                        // appears only if this user has no completed consultation
                                        // on the referral.
                                        if (!consults.Any(c => c.Complete))
                                            context.Clients.Client(s.ConnectionId).addDashRow(s.DashGroup, CDM.newRowForWRATM_PR_UR(referral, s.User));
                                    }
                                    else
                                    {
                                        // A visible referral that is no longer ready is taken off
                                        // the pool tab.
                                        context.Clients.Client(s.ConnectionId).removeDashRow(s.DashGroup, referral.ReferralID.ToString());
                                    }
                                }
                                else
                                {
                                    // A user who fails the visibility test loses the row whatever
                                    // isReady is. For example, a public referral at a site the
                                    // user cannot access is removed rather than left showing.
                                    context.Clients.Client(s.ConnectionId).removeDashRow(s.DashGroup, referral.ReferralID.ToString());
                                }
                                break;
                            case "tabUR":
                                // if restrictedSpecialist, then doctor must be one of assigned specialties
                                // for each doctor, get list of specialties... but if not a restricted specialist this is pointless work.
                                List<Specialty> specialties2;
                                // Uses the same specialty rule as tabPR, but the referral must be
                                // non-public and have no tagged doctors, where a null list and an
                                // empty list both count as none.
                                if (s.User.RestrictedSpecialist) {
                                    specialties2 = (from sp in scope.DbContext.Specialties
                                                    where sp.Doctors.Any(d => d.User.UserID == s.User.UserID)
                                                    select sp).ToList();
                                } else {
                                    specialties2 = null;
                                }
                                // if no doctors tagged
                                if ((!referral.isPublic && (referral.Doctors == null || referral.Doctors.Count() == 0) 
                                    && SecondOpinionBus.Instance.UserHasAccessToSite(s.User, referral.Patient.Site, false)
                                    && !(s.User.RestrictedSpecialist && !specialties2.Any(us => us.SpecialtyID == referral.Specialty.SpecialtyID))))
                                {
                                    // if the referral dr removed themselves from ready
                                    if (isReady)
                                    {
                                        // if the consult is not already complete, then add it to the urgent review so she can see it
                                        var consults = scope.DbContext.Consultations.ToList().Where(c => c.Document.Referral.ReferralID == referral.ReferralID && c.Document.Author.UserID == s.User.UserID).ToList();
                                        // Same completion check as the other tabs: the row is
                                        // added only if none of this user's consultations on the
                                        // referral is complete.
                                        if (!consults.Any(c => c.Complete))
                                            context.Clients.Client(s.ConnectionId).addDashRow(s.DashGroup, CDM.newRowForWRATM_PR_UR(referral, s.User));
                                    }
                                    else
                                    {
                                        // Unlike tabPR, nothing is sent here when the visibility
                                        // test fails. Only a visible referral that is no longer
                                        // ready is removed.
                                        context.Clients.Client(s.ConnectionId).removeDashRow(s.DashGroup, referral.ReferralID.ToString());
                                    }

                                }
                                break;
                        }

                        // For ReferralID 7 the expected group is "Referral_7". Any connection with
                        // that referral form open gets the ready toggle, whatever its DashGroup.
                        if (s.FormGroup == "Referral_" + referral.ReferralID.ToString())
                        {
                            context.Clients.Client(s.ConnectionId).ToggleFormReferralReady(isReady, "Referral_" + referral.ReferralID.ToString());
                        }
                    }
                }
                catch (Exception exc) { }
            
            }
        }
    }
}
