/*
 * Web-service methods on the partial utility class that the browser calls with session state
 * enabled. They toggle draft and lock flags on individual forms, take the current user or public
 * visibility off a referral, clear a referral's ready flag, add a specialty, and format a list of
 * notified email addresses as HTML. Each method that touches the database opens a UnitOfWorkScope,
 * loads the target entity, changes it only after UserIsAuthenticated() succeeds, and saves through
 * the scope. Referral changes are then pushed to clients through SignalRHelper and recorded with
 * Bus.AuditEntry. The lock toggles fill a ToggleLockReturn from the stored lock state before
 * anything else, so a caller who may not change the lock still learns who holds it.
 */
using EHSNetVscan;
using LanraZo.Util;
using MySql.Data.MySqlClient;
using PayPal;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Services;

namespace SecondOpinion.ws
{
    public partial class utility : System.Web.Services.WebService
    {
        /// <summary>
        /// Builds an HTML fragment listing addresses under headings in the order Specialists,
        /// Users, Patients/Additional Attendees, Author. This output order differs from the
        /// parameter order: the patient list is the second argument but prints third. A list with
        /// no entries drops its heading entirely, and each list must be non-null because its Count
        /// is read directly. For example, specialists ["s1"] with three empty lists gives
        /// "Notification/Attendees List: &lt;br /&gt;Specialists:&lt;br /&gt;   s1&lt;br /&gt;".
        /// With all four empty, only the title and one break are returned.
        /// </summary>
        string GetAllEmailsSentAsString(List<string> allSpecialistEmailsSent, List<string> allPatientEmailsSent, List<string> allUserEmailsSent, List<string> allAuthorEmailsGoingToBeSent)
        {
            // Every heading and address ends with this HTML break, so the text is meant to be
            // rendered as HTML rather than shown as plain text.
            var breaker = "<br />";
            var textToReturn = "Notification/Attendees List: " + breaker;
            // Indent placed before each address beneath its heading.
            var paddingString = "   ";
            var emailToPadAndAdd = "";

            if (allSpecialistEmailsSent.Count > 0)
            {
                textToReturn += "Specialists:" + breaker;
                foreach (var specialistEmail in allSpecialistEmailsSent)
                {
                    emailToPadAndAdd = specialistEmail;

                    textToReturn += paddingString + emailToPadAndAdd + breaker;
                }
            }

            if (allUserEmailsSent.Count > 0)
            {
                textToReturn += "Users:" + breaker;
                foreach (var userEmail in allUserEmailsSent)
                {
                    emailToPadAndAdd = userEmail;

                    textToReturn += paddingString + emailToPadAndAdd + breaker;
                }
            }


            if (allPatientEmailsSent.Count > 0)
            {
                textToReturn += "Patients/Additional Attendees:" + breaker;
                foreach (var attendeeEmail in allPatientEmailsSent)
                {
                    emailToPadAndAdd = attendeeEmail;

                    textToReturn += paddingString + emailToPadAndAdd + breaker;
                }
            }

            if (allAuthorEmailsGoingToBeSent.Count > 0)
            {
                textToReturn += "Author:" + breaker;
                foreach (var authorEmail in allAuthorEmailsGoingToBeSent)
                {
                    emailToPadAndAdd = authorEmail;

                    textToReturn += paddingString + emailToPadAndAdd + breaker;
                }
            }

            return textToReturn;
        }

        [WebMethod(EnableSession = true)]
        public bool cornerStoneAudit(AuditParams request)
        {
            return true;
        }

        #region Dashboard

        /// <summary>
        /// Removes the calling user's own Doctor record from a referral's Doctors collection, then
        /// notifies clients and writes an audit entry. It returns true only when the caller is
        /// authenticated, the referral exists, and a Doctor linked to the caller's UserID is found.
        /// In any other case it returns false, and nothing is saved, notified or audited.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public bool UnassignCUFromReferral(int ReferralID)
        {
            if (UserIsAuthenticated())
            {
                using (UnitOfWorkScope uow = new UnitOfWorkScope())
                {

                    // remove the current user from the list of doctors that can see the referral
                    var referralToSave = Bus.Dal.GetReferralByReferralID(ReferralID);

                    if (referralToSave != null)
                    {
                        // The Doctor is matched through its User navigation against the session's
                        // CurrentUser, taking the first match. A user with no Doctor record leaves
                        // the referral untouched.
                        var doc = uow.DbContext.Doctors.Where(x => x.User.UserID == CurrentUser.UserID).FirstOrDefault();

                        if (doc != null)
                        {
                            referralToSave.Doctors.Remove(doc);
                            // Saving first means the notifications and audit that follow describe
                            // a change already stored. If SaveChanges throws, neither is sent.
                            uow.SaveChanges();

                            // Both ready-state notifications are sent for the referral, false and
                            // then true, regardless of its actual Ready value.
                            SignalRHelpers.SignalRHelper.signalRforToggleReferralReady("", false, referralToSave);
                            SignalRHelpers.SignalRHelper.signalRforToggleReferralReady("", true, referralToSave);

                            //  log the audit
                            var au = new AuditParams();
                            au.Action = "CUUnassignedFromReferral";
                            au.CUID = CurrentUser.UserID;
                            au.CUUsername = CurrentUser.UserName;
                            au.ObjectType = "Referral";
                            au.ObjectID = ReferralID;
                            // The audit reads Patient and Patient.Site from the referral, so these
                            // navigations must resolve for the entry to be written; by this point
                            // the removal has already been saved.
                            au.PatientID = referralToSave.Patient.PatientID;
                            au.PatientVisibleID = referralToSave.Patient.VisibleID;
                            au.ReferralID = referralToSave.ReferralID;
                            au.ReferralVisibleID = referralToSave.SecondaryID;
                            au.SiteID = referralToSave.Patient.Site.SiteID;
                            au.SiteName = referralToSave.Patient.Site.Name;
                            // All three dashboard methods write the same audit shape with this
                            // Source, differing only in Action and ObjectID.
                            au.Source = "Dashboard";
                            Bus.AuditEntry(au);

                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Accepts either a referral id or a topic id with a leading "t"; for a referral, it clears
        /// isPublic when the referral is incomplete. The return value is the referral's Ready flag,
        /// not a success flag. It is false when the caller is unauthenticated or the referral is
        /// missing, and for a complete referral it reports Ready without changing anything.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public bool UnassignPublicFromReferral(string ReferralID)
        {
            var ret = false;

            if (UserIsAuthenticated())
            {
                // The prefix check is case-sensitive: "t42" takes the topic path with topic id 42,
                // while "T42" falls through to Int32.Parse and throws FormatException. A null id
                // fails here, before any parsing.
                if (ReferralID.StartsWith("t"))
                {
                    var topicID = Int32.Parse(ReferralID.Substring(1));
                    // Topic ids skip the referral logic, the notification and the audit entirely,
                    // and report true whatever ToggleTopicStatus does.
                    ToggleTopicStatus(new ToggleTopicStatusRequestClass() { TopicId = topicID });
                    return true;
                }

                // Non-numeric text throws FormatException and values beyond the int range throw
                // OverflowException; both escape the web method.
                var id = Int32.Parse(ReferralID);


                using (UnitOfWorkScope uow = new UnitOfWorkScope())
                {


                    var referralToSave = Bus.Dal.GetReferralByReferralID(id);

                    if (referralToSave != null)
                    {

                        // A complete referral keeps its public flag; only incomplete referrals can
                        // be withdrawn from public view.
                        if (!referralToSave.Complete)
                        {
                            // Ready is captured before the save and also drives the notification
                            // below. For example, an incomplete referral with Ready = true is made
                            // private and the method returns true.
                            ret = referralToSave.Ready;
                            referralToSave.isPublic = false;
                            uow.SaveChanges();

                            SignalRHelpers.SignalRHelper.signalRforToggleReferralReady("", ret, referralToSave);

                            //  log the audit
                            var au = new AuditParams();
                            au.Action = "UnassignPublicFromReferral";
                            au.CUID = CurrentUser.UserID;
                            au.CUUsername = CurrentUser.UserName;
                            au.ObjectType = "Referral";
                            au.ObjectID = id;
                            au.PatientID = referralToSave.Patient.PatientID;
                            au.PatientVisibleID = referralToSave.Patient.VisibleID;
                            au.ReferralID = referralToSave.ReferralID;
                            au.ReferralVisibleID = referralToSave.SecondaryID;
                            au.SiteID = referralToSave.Patient.Site.SiteID;
                            au.SiteName = referralToSave.Patient.Site.Name;
                            au.Source = "Dashboard";
                            Bus.AuditEntry(au);
                        }
                        else
                        {
                            // Complete referrals report their Ready flag with no save,
                            // notification or audit.
                            ret = referralToSave.Ready;
                        }
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Clears the Ready flag on an incomplete referral that is currently ready, then notifies
        /// clients and audits. It returns the referral's Ready state after the call. That is false
        /// when the caller is unauthenticated, the referral is missing, it was incomplete and not
        /// ready, or it was just cleared. For a complete referral it is the stored value, which may
        /// be true.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public bool UnMarkReferralReady(int ReferralID)
        {
            var ret = false;

            if (UserIsAuthenticated())
            {
                using (UnitOfWorkScope uow = new UnitOfWorkScope())
                {
                    var referralToSave = Bus.Dal.GetReferralByReferralID(ReferralID);

                    if (referralToSave != null)
                    {

                        if (!referralToSave.Complete)
                        {
                            // An incomplete referral that is already not ready falls through with
                            // no save, notification or audit, and still returns false.
                            if (referralToSave.Ready)
                            {
                                // ret is set to match the new stored state, so the notification
                                // below carries false.
                                referralToSave.Ready = false; ret = false;
                                uow.SaveChanges();

                                SignalRHelpers.SignalRHelper.signalRforToggleReferralReady("", ret, referralToSave);

                                //  log the audit
                                var au = new AuditParams();
                                au.Action = "UnMarkReferralReady";
                                au.CUID = CurrentUser.UserID;
                                au.CUUsername = CurrentUser.UserName;
                                au.ObjectType = "Referral";
                                au.ObjectID = ReferralID;
                                au.PatientID = referralToSave.Patient.PatientID;
                                au.PatientVisibleID = referralToSave.Patient.VisibleID;
                                au.ReferralID = referralToSave.ReferralID;
                                au.ReferralVisibleID = referralToSave.SecondaryID;
                                au.SiteID = referralToSave.Patient.Site.SiteID;
                                au.SiteName = referralToSave.Patient.Site.Name;
                                au.Source = "Dashboard";
                                Bus.AuditEntry(au);
                            }
                        }
                        else
                        {
                            ret = referralToSave.Ready;
                        }
                    }
                }
            }
            return ret;
        }

        #endregion

        #region Specialty

        /// <summary>
        /// Creates a Specialty row from a free-text title unless one with that exact name already
        /// exists, and returns true only when a row was created. An unauthenticated caller, a null
        /// or empty title, the reserved title "all" in any letter case, or an existing match all
        /// yield false.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public bool AddNewSpecialty(string specialtyTitle)
        {
            if (UserIsAuthenticated())
            {
                // "all" is compared after ToLower, so "All" and "ALL" are rejected too.
                if (!String.IsNullOrEmpty(specialtyTitle) && specialtyTitle.ToLower() != "all")
                {
                    using (UnitOfWorkScope uow = new UnitOfWorkScope())
                    {
                        // The lookup uses the title as typed, while the stored name is re-cased
                        // below. Whether "CARDIOLOGY" finds an existing "Cardiology" depends on
                        // how the database compares strings.
                        var specialty = uow.DbContext.Specialties.Where(x => x.Name == specialtyTitle).FirstOrDefault();
                        if (specialty == null)
                        {
                            specialty = new Specialty();
                            // First character upper, rest lower, using the current culture, so
                            // "cARDIOLOGY" becomes "Cardiology". A one-character title "x" becomes
                            // "X", because Substring(1) on a length-one string is empty. Leading
                            // spaces are kept, so " x" stays " x".
                            specialty.Name = specialtyTitle.ToUpper().Substring(0, 1) + specialtyTitle.ToLower().Substring(1);
                            // Chained assignment gives both timestamps the same local time value.
                            specialty.CreatedDt = specialty.UpdatedDt = DateTime.Now;
                            uow.DbContext.Add(specialty);
                            uow.DbContext.SaveChanges();
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        #endregion

        #region ESS

        /// <summary>
        /// Flips the draft flag on the Document attached to one EpworthSleepinessScales row and
        /// returns the resulting flag. The row is loaded before the authentication check, so an
        /// unauthenticated caller gets the current isDraft back with nothing changed. Turning draft
        /// on stamps DraftDtTm with local time; turning it off leaves the earlier DraftDtTm in
        /// place.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public bool ToggleESSDraft(int ESSId)
        {
            using (UnitOfWorkScope uow = new UnitOfWorkScope())
            {
                var document = uow.DbContext.EpworthSleepinessScales.Where(x => x.EpworthSleepinessScaleID == ESSId).FirstOrDefault();

                if (UserIsAuthenticated())
                {
                    document.Document.isDraft = !document.Document.isDraft;
                    if (document.Document.isDraft)
                    {
                        document.Document.DraftDtTm = DateTime.Now;
                    }
                    uow.DbContext.SaveChanges();
                }
                return document.Document.isDraft;
            }
        }

        /// <summary>
        /// Toggles the edit lock on one EpworthSleepinessScales row and reports who holds it
        /// afterwards. The result is first filled from the stored state, so a caller who is
        /// unauthenticated or lacks rights still learns whether the row is locked and by whom.
        /// Unlocking is allowed for the lock holder or the roles "serviceadmin" and
        /// "supersiteadmin". Locking is allowed when CurrentUser.LockAttr is set, or for those same
        /// roles. Roles is compared by exact string equality.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public ToggleLockReturn ToggleESSLock(int ESSId)
        {
            using (UnitOfWorkScope uow = new UnitOfWorkScope())
            {
                var document = uow.DbContext.EpworthSleepinessScales.Where(x => x.EpworthSleepinessScaleID == ESSId).FirstOrDefault();

                // The holder is only looked up when the row is locked; an unlocked row reports
                // empty username and id strings rather than null.
                User lockUser = document.Locked ? Bus.Dal.GetUserByUserID(document.LockedBy) : null;

                ToggleLockReturn ret = new ToggleLockReturn();


                ret.IsLocked = document.Locked;
                ret.LockedByUsername = lockUser == null ? "" : lockUser.UserName;
                ret.LockedByUserID = lockUser == null ? "" : lockUser.UserID.ToString();

                if (UserIsAuthenticated())
                {
                    if (document.Locked)
                    {
                        // Comparing CurrentUser.UserID with LockedBy lets a holder release their
                        // own lock even without LockAttr. Any other user without one of the admin
                        // roles leaves the lock in place and gets the holder's details back.
                        if (CurrentUser.UserID == document.LockedBy || CurrentUser.Roles == "serviceadmin" || CurrentUser.Roles == "supersiteadmin")
                        {
                            document.Locked = false;

                            ret.IsLocked = document.Locked;
                            ret.LockedByUsername = "";
                            ret.LockedByUserID = "";
                        }
                    }
                    else
                    {
                        // LockAttr only grants taking a lock. Releasing someone else's lock still
                        // needs an admin role.
                        if (CurrentUser.LockAttr || CurrentUser.Roles == "serviceadmin" || CurrentUser.Roles == "supersiteadmin")
                        {
                            document.Locked = true;
                            // The current user is reloaded through Bus.Dal, so LockedBy and the
                            // returned name come from the stored user record.
                            lockUser = Bus.Dal.GetUserByUserID(CurrentUser.UserID);
                            document.LockedBy = lockUser.UserID;

                            ret.IsLocked = document.Locked;
                            ret.LockedByUsername = lockUser.UserName;
                            ret.LockedByUserID = lockUser.UserID.ToString();
                        }
                    }
                    // Runs for every authenticated call, even when the permission checks refused
                    // the toggle and nothing changed.
                    uow.DbContext.SaveChanges();
                }
                return ret;
            }
        }

        #endregion

        #region SWQ
        /// <summary>
        /// Same draft toggle as the ESS form, over the SleepWitnessQs set keyed by SleepWitnessQID.
        /// The return value is the flag after the call, or the current flag if the caller is
        /// unauthenticated.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public bool ToggleSWQDraft(int Id)
        {
            using (UnitOfWorkScope uow = new UnitOfWorkScope())
            {
                var document = uow.DbContext.SleepWitnessQs.Where(x => x.SleepWitnessQID == Id).FirstOrDefault();

                if (UserIsAuthenticated())
                {
                    document.Document.isDraft = !document.Document.isDraft;
                    if (document.Document.isDraft)
                    {
                        document.Document.DraftDtTm = DateTime.Now;
                    }
                    uow.DbContext.SaveChanges();
                }
                return document.Document.isDraft;
            }
        }

        /// <summary>
        /// Same lock rules and result shape as ToggleESSLock, applied to a SleepWitnessQs row.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public ToggleLockReturn ToggleSWQLock(int Id)
        {
            using (UnitOfWorkScope uow = new UnitOfWorkScope())
            {
                var document = uow.DbContext.SleepWitnessQs.Where(x => x.SleepWitnessQID == Id).FirstOrDefault();

                User lockUser = document.Locked ? Bus.Dal.GetUserByUserID(document.LockedBy) : null;

                ToggleLockReturn ret = new ToggleLockReturn();

                ret.IsLocked = document.Locked;
                ret.LockedByUsername = lockUser == null ? "" : lockUser.UserName;
                ret.LockedByUserID = lockUser == null ? "" : lockUser.UserID.ToString();

                if (UserIsAuthenticated())
                {
                    if (document.Locked)
                    {
                        if (CurrentUser.UserID == document.LockedBy || CurrentUser.Roles == "serviceadmin" || CurrentUser.Roles == "supersiteadmin")
                        {
                            document.Locked = false;

                            ret.IsLocked = document.Locked;
                            ret.LockedByUsername = "";
                            ret.LockedByUserID = "";
                        }
                    }
                    else
                    {
                        if (CurrentUser.LockAttr || CurrentUser.Roles == "serviceadmin" || CurrentUser.Roles == "supersiteadmin")
                        {
                            document.Locked = true;
                            lockUser = Bus.Dal.GetUserByUserID(CurrentUser.UserID);
                            document.LockedBy = lockUser.UserID;

                            ret.IsLocked = document.Locked;
                            ret.LockedByUsername = lockUser.UserName;
                            ret.LockedByUserID = lockUser.UserID.ToString();
                        }
                    }
                    uow.DbContext.SaveChanges();
                }
                return ret;
            }
        }

        /// <summary>
        /// Draft toggle for SleepRecords rows keyed by SleepRecordID. Enabling draft stamps
        /// DraftDtTm; disabling keeps the last stamp.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public bool ToggleSRDraft(int Id)
        {
            using (UnitOfWorkScope uow = new UnitOfWorkScope())
            {
                var document = uow.DbContext.SleepRecords.Where(x => x.SleepRecordID == Id).FirstOrDefault();

                if (UserIsAuthenticated())
                {
                    document.Document.isDraft = !document.Document.isDraft;
                    if (document.Document.isDraft)
                    {
                        document.Document.DraftDtTm = DateTime.Now;
                    }
                    uow.DbContext.SaveChanges();
                }
                return document.Document.isDraft;
            }
        }

        /// <summary>
        /// Lock toggle for a SleepRecords row: the holder-or-admin rule for unlocking and the
        /// LockAttr-or-admin rule for locking.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public ToggleLockReturn ToggleSRLock(int Id)
        {
            using (UnitOfWorkScope uow = new UnitOfWorkScope())
            {
                var document = uow.DbContext.SleepRecords.Where(x => x.SleepRecordID == Id).FirstOrDefault();

                User lockUser = document.Locked ? Bus.Dal.GetUserByUserID(document.LockedBy) : null;

                ToggleLockReturn ret = new ToggleLockReturn();

                ret.IsLocked = document.Locked;
                ret.LockedByUsername = lockUser == null ? "" : lockUser.UserName;
                ret.LockedByUserID = lockUser == null ? "" : lockUser.UserID.ToString();

                if (UserIsAuthenticated())
                {
                    if (document.Locked)
                    {
                        if (CurrentUser.UserID == document.LockedBy || CurrentUser.Roles == "serviceadmin" || CurrentUser.Roles == "supersiteadmin")
                        {
                            document.Locked = false;

                            ret.IsLocked = document.Locked;
                            ret.LockedByUsername = "";
                            ret.LockedByUserID = "";
                        }
                    }
                    else
                    {
                        if (CurrentUser.LockAttr || CurrentUser.Roles == "serviceadmin" || CurrentUser.Roles == "supersiteadmin")
                        {
                            document.Locked = true;
                            lockUser = Bus.Dal.GetUserByUserID(CurrentUser.UserID);
                            document.LockedBy = lockUser.UserID;

                            ret.IsLocked = document.Locked;
                            ret.LockedByUsername = lockUser.UserName;
                            ret.LockedByUserID = lockUser.UserID.ToString();
                        }
                    }
                    uow.DbContext.SaveChanges();
                }
                return ret;
            }
        }
        #endregion


        #region PreOp 
        /// <summary>
        /// Draft toggle for PreOPQuestionnaires rows keyed by PreOPQuestionnaireID, loading the row
        /// before checking authentication like the others.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public bool TogglePreOpQDraft(int Id)
        {
            using (UnitOfWorkScope uow = new UnitOfWorkScope())
            {
                var document = uow.DbContext.PreOPQuestionnaires.Where(x => x.PreOPQuestionnaireID == Id).FirstOrDefault();

                if (UserIsAuthenticated())
                {
                    document.Document.isDraft = !document.Document.isDraft;
                    if (document.Document.isDraft)
                    {
                        document.Document.DraftDtTm = DateTime.Now;
                    }
                    uow.DbContext.SaveChanges();
                }
                return document.Document.isDraft;
            }
        }

        /// <summary>
        /// Lock toggle for a PreOPQuestionnaires row. The returned ToggleLockReturn carries
        /// UserName and the id as a string, with no lock time.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public ToggleLockReturn TogglePreOpQLock(int Id)
        {
            using (UnitOfWorkScope uow = new UnitOfWorkScope())
            {
                var document = uow.DbContext.PreOPQuestionnaires.Where(x => x.PreOPQuestionnaireID == Id).FirstOrDefault();

                User lockUser = document.Locked ? Bus.Dal.GetUserByUserID(document.LockedBy) : null;

                ToggleLockReturn ret = new ToggleLockReturn();

                ret.IsLocked = document.Locked;
                ret.LockedByUsername = lockUser == null ? "" : lockUser.UserName;
                ret.LockedByUserID = lockUser == null ? "" : lockUser.UserID.ToString();

                if (UserIsAuthenticated())
                {
                    if (document.Locked)
                    {
                        if (CurrentUser.UserID == document.LockedBy || CurrentUser.Roles == "serviceadmin" || CurrentUser.Roles == "supersiteadmin")
                        {
                            document.Locked = false;

                            ret.IsLocked = document.Locked;
                            ret.LockedByUsername = "";
                            ret.LockedByUserID = "";
                        }
                    }
                    else
                    {
                        if (CurrentUser.LockAttr || CurrentUser.Roles == "serviceadmin" || CurrentUser.Roles == "supersiteadmin")
                        {
                            document.Locked = true;
                            lockUser = Bus.Dal.GetUserByUserID(CurrentUser.UserID);
                            document.LockedBy = lockUser.UserID;

                            ret.IsLocked = document.Locked;
                            ret.LockedByUsername = lockUser.UserName;
                            ret.LockedByUserID = lockUser.UserID.ToString();
                        }
                    }
                    uow.DbContext.SaveChanges();
                }
                return ret;
            }
        }

        #endregion

        #region NBIS-SAEC-Follow-Up-Form 

        /// <summary>
        /// Draft toggle for BRISATRAFollowUpForms rows; its lock counterpart is
        /// ToggleBRISATRAFollowUpFormLock further down.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public bool ToggleBRISATRAFollowUpFormDraft(int Id)
        {
            using (UnitOfWorkScope uow = new UnitOfWorkScope())
            {
                var document = uow.DbContext.BRISATRAFollowUpForms.Where(x => x.BRISATRAFollowUpFormID == Id).FirstOrDefault();

                if (UserIsAuthenticated())
                {
                    document.Document.isDraft = !document.Document.isDraft;
                    if (document.Document.isDraft)
                    {
                        document.Document.DraftDtTm = DateTime.Now;
                    }
                    uow.DbContext.SaveChanges();
                }
                return document.Document.isDraft;
            }
        }

        /// <summary>
        /// Lock toggle for a MAIDIntakeForms row. Unlike the toggles above, it reports the holder
        /// as "LastName, FirstName" and adds LockedDateTime, taken from Document.UpdatedDt. A
        /// granted toggle in either direction writes UtcNow into UpdatedDt before saving, so lock
        /// changes also count as document updates. A refused or unauthenticated call reports the
        /// stored UpdatedDt unchanged.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public ToggleLockReturn ToggleMAIDFormLock(int Id)
        {
            using (UnitOfWorkScope uow = new UnitOfWorkScope())
            {
                var document = uow.DbContext.MAIDIntakeForms.Where(x => x.MAIDIntakeFormID == Id).FirstOrDefault();
                User lockUser = document.Locked ? Bus.Dal.GetUserByUserID(document.LockedBy) : null;

                ToggleLockReturn ret = new ToggleLockReturn();
                ret.IsLocked = document.Locked;
                // A holder with LastName L and FirstName F shows as "L, F"; no username is
                // returned for these forms.
                ret.LockedByUsername = lockUser == null ? "" : lockUser.LastName + ", " + lockUser.FirstName;
                ret.LockedByUserID = lockUser == null ? "" : lockUser.UserID.ToString();
                // HH gives a 24-hour clock, and the "/" in the pattern is replaced by the current
                // culture's date separator. The value is filled even when the row is unlocked, so
                // it is the last update time rather than strictly the lock time.
                ret.LockedDateTime = document.Document.UpdatedDt.ToString("MM/dd/yyyy HH:mm");

                if (UserIsAuthenticated())
                {
                    if (document.Locked)
                    {
                        if (CurrentUser.UserID == document.LockedBy || CurrentUser.Roles == "serviceadmin" || CurrentUser.Roles == "supersiteadmin")
                        {
                            // UpdatedDt is written in UTC here, so after a granted toggle
                            // LockedDateTime shows UTC time.
                            document.Document.UpdatedDt = DateTime.UtcNow;
                            document.Locked = false;
                            ret.IsLocked = document.Locked;
                            ret.LockedByUsername = "";
                            ret.LockedByUserID = "";
                            ret.LockedDateTime = document.Document.UpdatedDt.ToString("MM/dd/yyyy HH:mm");
                        }
                    }
                    else
                    {
                        if (CurrentUser.LockAttr || CurrentUser.Roles == "serviceadmin" || CurrentUser.Roles == "supersiteadmin")
                        {
                            document.Document.UpdatedDt = DateTime.UtcNow;
                            document.Locked = true;
                            lockUser = Bus.Dal.GetUserByUserID(CurrentUser.UserID);
                            // LockedBy takes the reloaded user's id, and the returned name is
                            // built from that same record.
                            document.LockedBy = lockUser.UserID;

                            ret.IsLocked = document.Locked;
                            ret.LockedByUsername = lockUser.LastName + ", " + lockUser.FirstName;
                            ret.LockedByUserID = lockUser.UserID.ToString();
                            ret.LockedDateTime = document.Document.UpdatedDt.ToString("MM/dd/yyyy HH:mm");
                        }
                    }
                    uow.DbContext.SaveChanges();
                }
                return ret;
            }
        }

        /// <summary>
        /// Same lock logic and result shape as ToggleMAIDFormLock, applied to a
        /// MAIDChecklistForPrescribedMedications row, including the UTC UpdatedDt stamp on each
        /// granted toggle.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public ToggleLockReturn ToggleMAIDChecklistForPrescribedMedicationLock(int Id)
        {
            using (UnitOfWorkScope uow = new UnitOfWorkScope())
            {
                var document = uow.DbContext.MAIDChecklistForPrescribedMedications.Where(x => x.MAIDChecklistForPrescribedMedicationID == Id).FirstOrDefault();
                User lockUser = document.Locked ? Bus.Dal.GetUserByUserID(document.LockedBy) : null;

                ToggleLockReturn ret = new ToggleLockReturn();
                ret.IsLocked = document.Locked;
                ret.LockedByUsername = lockUser == null ? "" : lockUser.LastName + ", " + lockUser.FirstName;
                ret.LockedByUserID = lockUser == null ? "" : lockUser.UserID.ToString();
                // Before any change, this reports the stored UpdatedDt, which reflects the
                // document's last update rather than only lock changes.
                ret.LockedDateTime = document.Document.UpdatedDt.ToString("MM/dd/yyyy HH:mm");

                if (UserIsAuthenticated())
                {
                    if (document.Locked)
                    {
                        if (CurrentUser.UserID == document.LockedBy || CurrentUser.Roles == "serviceadmin" || CurrentUser.Roles == "supersiteadmin")
                        {
                            document.Document.UpdatedDt = DateTime.UtcNow;
                            document.Locked = false;
                            ret.IsLocked = document.Locked;
                            ret.LockedByUsername = "";
                            ret.LockedByUserID = "";
                            ret.LockedDateTime = document.Document.UpdatedDt.ToString("MM/dd/yyyy HH:mm");
                        }
                    }
                    else
                    {
                        if (CurrentUser.LockAttr || CurrentUser.Roles == "serviceadmin" || CurrentUser.Roles == "supersiteadmin")
                        {
                            document.Document.UpdatedDt = DateTime.UtcNow;
                            document.Locked = true;
                            lockUser = Bus.Dal.GetUserByUserID(CurrentUser.UserID);
                            document.LockedBy = lockUser.UserID;

                            ret.IsLocked = document.Locked;
                            ret.LockedByUsername = lockUser.LastName + ", " + lockUser.FirstName;
                            ret.LockedByUserID = lockUser.UserID.ToString();
                            ret.LockedDateTime = document.Document.UpdatedDt.ToString("MM/dd/yyyy HH:mm");
                        }
                    }
                    uow.DbContext.SaveChanges();
                }
                return ret;
            }
        }

        /// <summary>
        /// Lock toggle for a BRISATRAFollowUpForms row. Like the ESS lock, it returns UserName and,
        /// unlike the MAID locks, sets no timestamps.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public ToggleLockReturn ToggleBRISATRAFollowUpFormLock(int Id)
        {
            using (UnitOfWorkScope uow = new UnitOfWorkScope())
            {
                var document = uow.DbContext.BRISATRAFollowUpForms.Where(x => x.BRISATRAFollowUpFormID == Id).FirstOrDefault();

                User lockUser = document.Locked ? Bus.Dal.GetUserByUserID(document.LockedBy) : null;

                ToggleLockReturn ret = new ToggleLockReturn();

                ret.IsLocked = document.Locked;
                ret.LockedByUsername = lockUser == null ? "" : lockUser.UserName;
                ret.LockedByUserID = lockUser == null ? "" : lockUser.UserID.ToString();

                if (UserIsAuthenticated())
                {
                    if (document.Locked)
                    {
                        if (CurrentUser.UserID == document.LockedBy || CurrentUser.Roles == "serviceadmin" || CurrentUser.Roles == "supersiteadmin")
                        {
                            document.Locked = false;

                            ret.IsLocked = document.Locked;
                            ret.LockedByUsername = "";
                            ret.LockedByUserID = "";
                        }
                    }
                    else
                    {
                        if (CurrentUser.LockAttr || CurrentUser.Roles == "serviceadmin" || CurrentUser.Roles == "supersiteadmin")
                        {
                            document.Locked = true;
                            lockUser = Bus.Dal.GetUserByUserID(CurrentUser.UserID);
                            document.LockedBy = lockUser.UserID;

                            ret.IsLocked = document.Locked;
                            ret.LockedByUsername = lockUser.UserName;
                            ret.LockedByUserID = lockUser.UserID.ToString();
                        }
                    }
                    uow.DbContext.SaveChanges();
                }
                return ret;
            }
        }
        #endregion

        #region SANE Assessment 

        /// <summary>
        /// Lock toggle for an NBSANEForms row keyed by NBSANEFormID, with the same holder-or-admin
        /// unlock rule and LockAttr-or-admin lock rule. SaveChanges runs for every authenticated
        /// call.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public ToggleLockReturn ToggleSANEFormLock(int Id)
        {
            using (UnitOfWorkScope uow = new UnitOfWorkScope())
            {
                var document = uow.DbContext.NBSANEForms.Where(x => x.NBSANEFormID == Id).FirstOrDefault();

                User lockUser = document.Locked ? Bus.Dal.GetUserByUserID(document.LockedBy) : null;

                ToggleLockReturn ret = new ToggleLockReturn();

                ret.IsLocked = document.Locked;
                ret.LockedByUsername = lockUser == null ? "" : lockUser.UserName;
                ret.LockedByUserID = lockUser == null ? "" : lockUser.UserID.ToString();

                if (UserIsAuthenticated())
                {
                    if (document.Locked)
                    {
                        if (CurrentUser.UserID == document.LockedBy || CurrentUser.Roles == "serviceadmin" || CurrentUser.Roles == "supersiteadmin")
                        {
                            document.Locked = false;

                            ret.IsLocked = document.Locked;
                            ret.LockedByUsername = "";
                            ret.LockedByUserID = "";
                        }
                    }
                    else
                    {
                        if (CurrentUser.LockAttr || CurrentUser.Roles == "serviceadmin" || CurrentUser.Roles == "supersiteadmin")
                        {
                            document.Locked = true;
                            lockUser = Bus.Dal.GetUserByUserID(CurrentUser.UserID);
                            document.LockedBy = lockUser.UserID;

                            ret.IsLocked = document.Locked;
                            ret.LockedByUsername = lockUser.UserName;
                            ret.LockedByUserID = lockUser.UserID.ToString();
                        }
                    }
                    uow.DbContext.SaveChanges();
                }
                return ret;
            }
        }
        #endregion
    }
}
