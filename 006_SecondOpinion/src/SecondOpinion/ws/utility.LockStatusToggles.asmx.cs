/*
 * Web-service methods that flip per-record state flags on forms, patients, referrals,
 * consultations and shares. Each method opens its own UnitOfWorkScope, loads one record by key,
 * checks the session user through UserIsAuthenticated and CurrentUser, changes the flag and saves.
 * Lock toggles fill a ToggleLockReturn with the stored state before any change, so callers who are
 * refused or not signed in still learn who holds the lock. Referral and consultation toggles push
 * the new state through SignalR helpers after saving. Referral state follows an order: Ready must
 * be set before Complete can be toggled, and a Complete referral freezes both its Ready flag and
 * its consultations' Complete flags.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.Security;
using log4net;

using Microsoft.AspNet.SignalR;

using System.Data.Entity;

using SecondOpinion;
using SecondOpinion.DataModel;
using SecondOpinion.Bus;
using SecondOpinion.Dal;
using SecondOpinion.SignalRHelpers;

using AjaxControlToolkit.HTMLEditor;

namespace SecondOpinion.ws
{
    public partial class utility : System.Web.Services.WebService
    {
        #region WebMethods

        /// <summary>
        /// Flips the draft flag of the BRISATRA intake form whose key equals Id and returns the
        /// flag as it stands afterwards. An unauthenticated caller changes nothing and gets the
        /// stored flag. Any authenticated user may toggle, with no role or lock check.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public bool ToggleBRISATRAIntakeFormDraft(int Id)
        {
            using (UnitOfWorkScope unitOfWorkScope = new UnitOfWorkScope())
            {
                // FirstOrDefault yields null when no form has this Id, and the dereferences below
                // then throw, so callers must pass an existing key.
                BRISATRAIntakeForm brisatra = unitOfWorkScope.DbContext.BRISATRAIntakeForms.Where(x => x.BRISATRAIntakeFormID == Id).FirstOrDefault();
                if (UserIsAuthenticated())
                {
                    brisatra.Document.isDraft = !brisatra.Document.isDraft;
                    // The timestamp is written only on entering draft. Leaving draft keeps the
                    // previous DraftDtTm, so it records when the form last became a draft. It uses
                    // local time, unlike the UTC stamps in the clinical-note and SAFECare lock
                    // methods.
                    if (brisatra.Document.isDraft)
                    {
                        brisatra.Document.DraftDtTm = DateTime.Now;
                    }
                    unitOfWorkScope.DbContext.SaveChanges();
                }
                return brisatra.Document.isDraft;
            }
        }

        /// <summary>
        /// Unlocks when the caller holds the lock or is a serviceadmin or supersiteadmin. Locks
        /// when the caller has LockAttr or one of those roles. The response always describes the
        /// state after the call, so a refused request returns the user who still holds the lock.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public utility.ToggleLockReturn ToggleBRISATRAIntakeFormLock(int Id)
        {
            using (UnitOfWorkScope unitOfWorkScope = new UnitOfWorkScope())
            {
                // Note: using Id from brisatra form to fetch brisatra form
                BRISATRAIntakeForm brisatra = unitOfWorkScope.DbContext.BRISATRAIntakeForms.Where(x => x.BRISATRAIntakeFormID == Id).FirstOrDefault();
                // The holder is looked up only for a locked form. For an unlocked form,
                // lockedByUser stays null and both response fields become empty strings.
                User lockedByUser = brisatra.Locked ? Bus.Dal.GetUserByUserID(brisatra.LockedBy) : null;
                // Prefilling the response with the stored state is what lets refused and
                // unauthenticated calls report the current lock instead of defaults.
                utility.ToggleLockReturn tlr = new ToggleLockReturn();
                tlr.IsLocked = brisatra.Locked;
                tlr.LockedByUsername = lockedByUser == null ? "" : lockedByUser.UserName;
                tlr.LockedByUserID = lockedByUser == null ? "" : lockedByUser.UserID.ToString();

                if (UserIsAuthenticated())
                {
                    if (brisatra.Locked)
                    {
                        // Role strings are compared exactly, so a role stored with different
                        // casing does not pass here. canDelete below lowercases the role before
                        // comparing.
                        if (CurrentUser.UserID == brisatra.LockedBy || CurrentUser.Roles == "serviceadmin" || CurrentUser.Roles == "supersiteadmin")
                        {
                            brisatra.Locked = false;
                            tlr.IsLocked = brisatra.Locked;
                            tlr.LockedByUsername = "";
                            tlr.LockedByUserID = "";
                        }

                    }
                    else
                    {
                        // LockAttr grants the right to take a free lock. It plays no part in
                        // releasing one, which only the holder or an admin role may do.
                        if (CurrentUser.LockAttr || CurrentUser.Roles == "serviceadmin" || CurrentUser.Roles == "supersiteadmin")
                        {
                            brisatra.Locked = true;
                            // The holder is re-read by ID so that the stored LockedBy and the
                            // returned name and ID come from the same user record.
                            lockedByUser = Bus.Dal.GetUserByUserID(CurrentUser.UserID);
                            brisatra.LockedBy = lockedByUser.UserID;
                            tlr.IsLocked = brisatra.Locked;
                            tlr.LockedByUsername = lockedByUser.UserName;
                            tlr.LockedByUserID = lockedByUser.UserID.ToString();
                        }
                    }
                    // Saving runs on every authenticated call, including refused ones where no
                    // field changed.
                    unitOfWorkScope.DbContext.SaveChanges();
                }
                return tlr;
            }
        }

        /// <summary>
        /// Same draft toggle as ToggleBRISATRAIntakeFormDraft, applied to the bilingual speech
        /// questionnaire keyed by BiSpeechQID. It returns the new flag, or the stored one when the
        /// caller is not authenticated.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public bool ToggleBiSpeechQDraft(int Id)
        {
            using (UnitOfWorkScope unitOfWorkScope = new UnitOfWorkScope())
            {
                BilingualSpeechQuestionnaire bsq = unitOfWorkScope.DbContext.BilingualSpeechQuestionnaires.Where(x => x.BiSpeechQID == Id).FirstOrDefault();
                if (UserIsAuthenticated())
                {
                    bsq.Document.isDraft = !bsq.Document.isDraft;
                    if (bsq.Document.isDraft)
                    {
                        bsq.Document.DraftDtTm = DateTime.Now;
                    }
                    unitOfWorkScope.DbContext.SaveChanges();
                }
                return bsq.Document.isDraft;
            }
        }

        /// <summary>
        /// Same lock rules as ToggleBRISATRAIntakeFormLock. For example, a questionnaire locked by
        /// user 7 and requested by user 9 without LockAttr relevance or an admin role stays locked,
        /// and the response carries user 7's username and "7".
        /// </summary>
        [WebMethod(EnableSession = true)]
        public utility.ToggleLockReturn ToggleBiSpeechQLock(int Id)
        {
            using (UnitOfWorkScope unitOfWorkScope = new UnitOfWorkScope())
            {
                BilingualSpeechQuestionnaire bsq = unitOfWorkScope.DbContext.BilingualSpeechQuestionnaires.Where(x => x.BiSpeechQID == Id).FirstOrDefault();
                User lockedByUser = bsq.Locked ? Bus.Dal.GetUserByUserID(bsq.LockedBy) : null;
                utility.ToggleLockReturn tlr = new ToggleLockReturn();
                tlr.IsLocked = bsq.Locked;
                tlr.LockedByUsername = lockedByUser == null ? "" : lockedByUser.UserName;
                tlr.LockedByUserID = lockedByUser == null ? "" : lockedByUser.UserID.ToString();

                if (UserIsAuthenticated())
                {
                    if (bsq.Locked)
                    {
                        if (CurrentUser.UserID == bsq.LockedBy || CurrentUser.Roles == "serviceadmin" || CurrentUser.Roles == "supersiteadmin")
                        {
                            bsq.Locked = false;
                            tlr.IsLocked = bsq.Locked;
                            tlr.LockedByUsername = "";
                            tlr.LockedByUserID = "";
                        }

                    }
                    else
                    {
                        if (CurrentUser.LockAttr || CurrentUser.Roles == "serviceadmin" || CurrentUser.Roles == "supersiteadmin")
                        {
                            bsq.Locked = true;
                            lockedByUser = Bus.Dal.GetUserByUserID(CurrentUser.UserID);
                            bsq.LockedBy = lockedByUser.UserID;
                            tlr.IsLocked = bsq.Locked;
                            tlr.LockedByUsername = lockedByUser.UserName;
                            tlr.LockedByUserID = lockedByUser.UserID.ToString();
                        }
                    }
                    unitOfWorkScope.DbContext.SaveChanges();
                }
                return tlr;
            }
        }

        /// <summary>
        /// Same draft toggle, applied to the sleep-wake questionnaire keyed by SleepWakeQID.
        /// DraftDtTm is stamped only when the flag turns true.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public bool ToggleSWakeQDraft(int Id)
        {
            using (UnitOfWorkScope unitOfWorkScope = new UnitOfWorkScope())
            {
                SleepWakeQuestionnaire swq = unitOfWorkScope.DbContext.SleepWakeQuestionnaires.Where(x => x.SleepWakeQID == Id).FirstOrDefault();
                if (UserIsAuthenticated())
                {
                    swq.Document.isDraft = !swq.Document.isDraft;
                    if (swq.Document.isDraft)
                    {
                        swq.Document.DraftDtTm = DateTime.Now;
                    }
                    unitOfWorkScope.DbContext.SaveChanges();
                }
                return swq.Document.isDraft;
            }
        }

        /// <summary>
        /// Same lock rules, applied to the sleep-wake questionnaire. A caller who already holds the
        /// lock releases it. Any other non-admin caller gets the unchanged state back.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public utility.ToggleLockReturn ToggleSWakeQLock(int Id)
        {
            using (UnitOfWorkScope unitOfWorkScope = new UnitOfWorkScope())
            {
                SleepWakeQuestionnaire swq = unitOfWorkScope.DbContext.SleepWakeQuestionnaires.Where(x => x.SleepWakeQID == Id).FirstOrDefault();
                User lockedByUser = swq.Locked ? Bus.Dal.GetUserByUserID(swq.LockedBy) : null;
                utility.ToggleLockReturn tlr = new ToggleLockReturn();
                tlr.IsLocked = swq.Locked;
                tlr.LockedByUsername = lockedByUser == null ? "" : lockedByUser.UserName;
                tlr.LockedByUserID = lockedByUser == null ? "" : lockedByUser.UserID.ToString();

                if (UserIsAuthenticated())
                {
                    if (swq.Locked)
                    {
                        if (CurrentUser.UserID == swq.LockedBy || CurrentUser.Roles == "serviceadmin" || CurrentUser.Roles == "supersiteadmin")
                        {
                            swq.Locked = false;
                            tlr.IsLocked = swq.Locked;
                            tlr.LockedByUsername = "";
                            tlr.LockedByUserID = "";
                        }

                    }
                    else
                    {
                        if (CurrentUser.LockAttr || CurrentUser.Roles == "serviceadmin" || CurrentUser.Roles == "supersiteadmin")
                        {
                            swq.Locked = true;
                            lockedByUser = Bus.Dal.GetUserByUserID(CurrentUser.UserID);
                            swq.LockedBy = lockedByUser.UserID;
                            tlr.IsLocked = swq.Locked;
                            tlr.LockedByUsername = lockedByUser.UserName;
                            tlr.LockedByUserID = lockedByUser.UserID.ToString();
                        }
                    }
                    unitOfWorkScope.DbContext.SaveChanges();
                }
                return tlr;
            }
        }

        /// <summary>
        /// Same draft toggle, applied to the CRT intake questionnaire keyed by CRTIntakeQID.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public bool ToggleCRTIntakeQQDraft(int Id)
        {
            using (UnitOfWorkScope unitOfWorkScope = new UnitOfWorkScope())
            {
                CRTIntakeQuestionnaire crtqq = unitOfWorkScope.DbContext.CRTIntakeQuestionnaires.Where(x => x.CRTIntakeQID == Id).FirstOrDefault();
                if (UserIsAuthenticated())
                {
                    crtqq.Document.isDraft = !crtqq.Document.isDraft;
                    if (crtqq.Document.isDraft)
                    {
                        crtqq.Document.DraftDtTm = DateTime.Now;
                    }
                    unitOfWorkScope.DbContext.SaveChanges();
                }
                return crtqq.Document.isDraft;
            }
        }

        /// <summary>
        /// Same lock rules, applied to the CRT intake questionnaire. The response uses the holder's
        /// UserName, as the other questionnaire lock methods do.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public utility.ToggleLockReturn ToggleCRTIntakeQQLock(int Id)
        {
            using (UnitOfWorkScope unitOfWorkScope = new UnitOfWorkScope())
            {
                CRTIntakeQuestionnaire crtqq = unitOfWorkScope.DbContext.CRTIntakeQuestionnaires.Where(x => x.CRTIntakeQID == Id).FirstOrDefault();
                User lockedByUser = crtqq.Locked ? Bus.Dal.GetUserByUserID(crtqq.LockedBy) : null;
                utility.ToggleLockReturn tlr = new ToggleLockReturn();
                tlr.IsLocked = crtqq.Locked;
                tlr.LockedByUsername = lockedByUser == null ? "" : lockedByUser.UserName;
                tlr.LockedByUserID = lockedByUser == null ? "" : lockedByUser.UserID.ToString();

                if (UserIsAuthenticated())
                {
                    if (crtqq.Locked)
                    {
                        if (CurrentUser.UserID == crtqq.LockedBy || CurrentUser.Roles == "serviceadmin" || CurrentUser.Roles == "supersiteadmin")
                        {
                            crtqq.Locked = false;
                            tlr.IsLocked = crtqq.Locked;
                            tlr.LockedByUsername = "";
                            tlr.LockedByUserID = "";
                        }

                    }
                    else
                    {
                        if (CurrentUser.LockAttr || CurrentUser.Roles == "serviceadmin" || CurrentUser.Roles == "supersiteadmin")
                        {
                            crtqq.Locked = true;
                            lockedByUser = Bus.Dal.GetUserByUserID(CurrentUser.UserID);
                            crtqq.LockedBy = lockedByUser.UserID;
                            tlr.IsLocked = crtqq.Locked;
                            tlr.LockedByUsername = lockedByUser.UserName;
                            tlr.LockedByUserID = lockedByUser.UserID.ToString();
                        }
                    }
                    unitOfWorkScope.DbContext.SaveChanges();
                }
                return tlr;
            }
        }

        /// <summary>
        /// Lock toggle for clinical notes with the same permission rules, with two differences. The
        /// holder is shown as "LastName, FirstName", and the response adds LockedDateTime, taken
        /// from the note's Document.UpdatedDt.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public utility.ToggleLockReturn ToggleMAIDClinicalNoteFormLock(int Id)
        {
            using (UnitOfWorkScope unitOfWorkScope = new UnitOfWorkScope())
            {
                MAIDClinicalNote mcn = unitOfWorkScope.DbContext.MAIDClinicalNotes.Where(x => x.MAIDClinicalNoteID == Id).FirstOrDefault();
                User lockedByUser = mcn.Locked ? Bus.Dal.GetUserByUserID(mcn.LockedBy) : null;
                utility.ToggleLockReturn tlr = new ToggleLockReturn();
                tlr.IsLocked = mcn.Locked;
                tlr.LockedByUsername = lockedByUser == null ? "" : (lockedByUser.LastName + ", " + lockedByUser.FirstName);
                tlr.LockedByUserID = lockedByUser == null ? "" : lockedByUser.UserID.ToString();
                // The format gives month/day/four-digit year followed by 24-hour time, so 9:05 PM
                // appears as "21:05" after the date. It is set before the checks so that a refused
                // call reports the time of the last change.
                tlr.LockedDateTime = mcn.Document.UpdatedDt.ToString("MM/dd/yyyy HH:mm");

                if (UserIsAuthenticated())
                {
                    if (mcn.Locked)
                    {
                        if (CurrentUser.UserID == mcn.LockedBy || CurrentUser.Roles == "serviceadmin" || CurrentUser.Roles == "supersiteadmin")
                        {
                            // UpdatedDt is stamped with UTC now before it is formatted into the
                            // response. Both unlocking and locking therefore return this toggle's
                            // own time, and the document's update time moves with every lock
                            // change.
                            mcn.Document.UpdatedDt = DateTime.UtcNow;
                            mcn.Locked = false;
                            tlr.IsLocked = mcn.Locked;
                            tlr.LockedByUsername = "";
                            tlr.LockedByUserID = "";
                            tlr.LockedDateTime = mcn.Document.UpdatedDt.ToString("MM/dd/yyyy HH:mm");
                        }
                    }
                    else
                    {
                        if (CurrentUser.LockAttr || CurrentUser.Roles == "serviceadmin" || CurrentUser.Roles == "supersiteadmin")
                        {
                            mcn.Document.UpdatedDt = DateTime.UtcNow;
                            mcn.Locked = true;
                            lockedByUser = Bus.Dal.GetUserByUserID(CurrentUser.UserID);
                            mcn.LockedBy = lockedByUser.UserID;
                            tlr.IsLocked = mcn.Locked;
                            tlr.LockedByUsername = lockedByUser.LastName + ", " + lockedByUser.FirstName;
                            tlr.LockedByUserID = lockedByUser.UserID.ToString();
                            tlr.LockedDateTime = mcn.Document.UpdatedDt.ToString("MM/dd/yyyy HH:mm");
                        }
                    }
                    unitOfWorkScope.DbContext.SaveChanges();
                }
                return tlr;
            }
        }

        /// <summary>
        /// Same lock behaviour as ToggleMAIDClinicalNoteFormLock, applied to SAFECare forms:
        /// "LastName, FirstName" for the holder and Document.UpdatedDt stamped in UTC on each
        /// successful toggle.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public utility.ToggleLockReturn ToggleSAFECareFormLock(int Id)
        {
            using (UnitOfWorkScope unitOfWorkScope = new UnitOfWorkScope())
            {
                SAFECareForm sc = unitOfWorkScope.DbContext.SAFECareForms.Where(x => x.SAFECareFormID == Id).FirstOrDefault();
                User lockedByUser = sc.Locked ? Bus.Dal.GetUserByUserID(sc.LockedBy) : null;
                utility.ToggleLockReturn tlr = new ToggleLockReturn();
                tlr.IsLocked = sc.Locked;
                tlr.LockedByUsername = lockedByUser == null ? "" : (lockedByUser.LastName + ", " + lockedByUser.FirstName);
                tlr.LockedByUserID = lockedByUser == null ? "" : lockedByUser.UserID.ToString();
                tlr.LockedDateTime = sc.Document.UpdatedDt.ToString("MM/dd/yyyy HH:mm");

                if (UserIsAuthenticated())
                {
                    if (sc.Locked)
                    {
                        if (CurrentUser.UserID == sc.LockedBy || CurrentUser.Roles == "serviceadmin" || CurrentUser.Roles == "supersiteadmin")
                        {
                            sc.Document.UpdatedDt = DateTime.UtcNow;
                            sc.Locked = false;
                            tlr.IsLocked = sc.Locked;
                            tlr.LockedByUsername = "";
                            tlr.LockedByUserID = "";
                            tlr.LockedDateTime = sc.Document.UpdatedDt.ToString("MM/dd/yyyy HH:mm");
                        }
                    }
                    else
                    {
                        if (CurrentUser.LockAttr || CurrentUser.Roles == "serviceadmin" || CurrentUser.Roles == "supersiteadmin")
                        {
                            sc.Document.UpdatedDt = DateTime.UtcNow;
                            sc.Locked = true;
                            lockedByUser = Bus.Dal.GetUserByUserID(CurrentUser.UserID);
                            sc.LockedBy = lockedByUser.UserID;
                            tlr.IsLocked = sc.Locked;
                            tlr.LockedByUsername = lockedByUser.LastName + ", " + lockedByUser.FirstName;
                            tlr.LockedByUserID = lockedByUser.UserID.ToString();
                            tlr.LockedDateTime = sc.Document.UpdatedDt.ToString("MM/dd/yyyy HH:mm");
                        }
                    }
                    unitOfWorkScope.DbContext.SaveChanges();
                }
                return tlr;
            }
        }

        /// <summary>
        /// Patient lock with the same permission rules and UserName display as the questionnaire
        /// locks. The patient is fetched through Bus.Dal.GetPatientByPatientID instead of a query
        /// on the scope's DbContext.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public utility.ToggleLockReturn TogglePatientLock(int PatientID)
        {
            using (UnitOfWorkScope unitOfWorkScope = new UnitOfWorkScope())
            {
                Patient patient = Bus.Dal.GetPatientByPatientID(PatientID);
                User lockedByUser = patient.Locked ? Bus.Dal.GetUserByUserID(patient.LockedBy) : null;
                utility.ToggleLockReturn tlr = new ToggleLockReturn();
                tlr.IsLocked = patient.Locked;
                tlr.LockedByUsername = lockedByUser == null ? "" : lockedByUser.UserName;
                tlr.LockedByUserID = lockedByUser == null ? "" : lockedByUser.UserID.ToString();

                if (UserIsAuthenticated())
                {
                    if (patient.Locked)
                    {
                        if (CurrentUser.UserID == patient.LockedBy || CurrentUser.Roles == "serviceadmin" || CurrentUser.Roles == "supersiteadmin")
                        {
                            patient.Locked = false;
                            tlr.LockedByUsername = "";
                            tlr.LockedByUserID = "";
                            tlr.IsLocked = patient.Locked;
                        }

                    }
                    else
                    {
                        if (CurrentUser.LockAttr || CurrentUser.Roles == "serviceadmin" || CurrentUser.Roles == "supersiteadmin")
                        {
                            patient.Locked = true;
                            lockedByUser = Bus.Dal.GetUserByUserID(CurrentUser.UserID);
                            patient.LockedBy = lockedByUser.UserID;
                            tlr.LockedByUsername = lockedByUser.UserName;
                            tlr.LockedByUserID = lockedByUser.UserID.ToString();
                            tlr.IsLocked = patient.Locked;
                        }
                    }
                    unitOfWorkScope.DbContext.SaveChanges();
                }
                return tlr;
            }
        }

        /// <summary>
        /// Referral lock with the same permission rules. It fetches through
        /// Bus.Dal.GetReferralByReferralID and reports the holder's UserName.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public utility.ToggleLockReturn ToggleReferralLock(int ReferralID)
        {
            using (UnitOfWorkScope unitOfWorkScope = new UnitOfWorkScope())
            {
                Referral referral = Bus.Dal.GetReferralByReferralID(ReferralID);
                User lockedByUser = referral.Locked ? Bus.Dal.GetUserByUserID(referral.LockedBy) : null;
                utility.ToggleLockReturn tlr = new ToggleLockReturn();
                tlr.IsLocked = referral.Locked;
                tlr.LockedByUsername = lockedByUser == null ? "" : lockedByUser.UserName;
                tlr.LockedByUserID = lockedByUser == null ? "" : lockedByUser.UserID.ToString();

                if (UserIsAuthenticated())
                {
                    if (referral.Locked)
                    {
                        if (CurrentUser.UserID == referral.LockedBy || CurrentUser.Roles == "serviceadmin" || CurrentUser.Roles == "supersiteadmin")
                        {
                            referral.Locked = false;
                            tlr.IsLocked = referral.Locked;
                            tlr.LockedByUsername = "";
                            tlr.LockedByUserID = "";
                        }

                    }
                    else
                    {
                        if (CurrentUser.LockAttr || CurrentUser.Roles == "serviceadmin" || CurrentUser.Roles == "supersiteadmin")
                        {
                            referral.Locked = true;
                            lockedByUser = Bus.Dal.GetUserByUserID(CurrentUser.UserID);
                            referral.LockedBy = lockedByUser.UserID;
                            tlr.IsLocked = referral.Locked;
                            tlr.LockedByUsername = lockedByUser.UserName;
                            tlr.LockedByUserID = lockedByUser.UserID.ToString();
                        }
                    }
                    unitOfWorkScope.DbContext.SaveChanges();
                }
                return tlr;
            }
        }

        /// <summary>
        /// Flips Ready on a referral that is not yet Complete, saves, and notifies the SignalR
        /// target, returning the new Ready value. It returns false for an unauthenticated caller or
        /// an unknown ReferralID, so false alone does not show that a referral exists and is not
        /// ready.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public bool ToggleReferralReady(int ReferralID, string conId, string target)
        {
            bool isReady = false;
            if (UserIsAuthenticated())
            {
                using (UnitOfWorkScope unitOfWorkScope = new UnitOfWorkScope())
                {
                    Referral referral = Bus.Dal.GetReferralByReferralID(ReferralID);
                    if (referral != null)
                    {
                        if (!referral.Complete) // if already complete, no toggle, no saving...
                        {
                            referral.Ready = !referral.Ready;
                            isReady = referral.Ready;
                            unitOfWorkScope.SaveChanges();
                            // The notification is sent only after SaveChanges returns. If the save
                            // throws, no message goes out.
                            SignalRHelper.signalRforToggleReferralReady(target, isReady, referral);
                        }
                        else
                        {
                            // A Complete referral reports its stored Ready value without a save or
                            // a notification.
                            isReady = referral.Ready; // make sure this is completely set, should be true, but didnt toggle...
                        }
                    }
                }
            }
            return isReady;
        }

        /// <summary>
        /// Sets both Ready and Complete to true in one step, without the Ready precondition of
        /// ToggleReferralComplete. It is allowed for the referral's author, the two admin roles, or
        /// users with CoordinatorAttr. Repeated calls keep both flags true. The result is false
        /// when the caller is unauthenticated, the referral is missing or permission is refused.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public bool ForceReferralComplete(int ReferralID, string conId, string target)
        {
            bool isComplete = false;
            if (UserIsAuthenticated())
            {
                using (UnitOfWorkScope unitOfWorkScope = new UnitOfWorkScope())
                {
                    Referral referral = Bus.Dal.GetReferralByReferralID(ReferralID);
                    // Author?.UserID is null when the referral has no author, and null never
                    // equals an int, so such a referral can be forced only through a role or
                    // CoordinatorAttr.
                    if (referral != null && (referral.Author?.UserID == CurrentUser.UserID || CurrentUser.Roles == "serviceadmin" || CurrentUser.Roles == "supersiteadmin" || CurrentUser.CoordinatorAttr))
                    {
                        referral.Ready = true;
                        referral.Complete = true;
                        isComplete = referral.Complete;
                        unitOfWorkScope.SaveChanges();
                        signalRforToggleReferralComplete(target, isComplete, referral);
                    }
                }
            }
            return isComplete;
        }

        /// <summary>
        /// Flips Complete only while the referral is Ready. Otherwise it returns the stored
        /// Complete unchanged. ToggleReferralReady refuses once Complete is true, so Ready can
        /// change again only after Complete is toggled back off. Any authenticated user may call
        /// it.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public bool ToggleReferralComplete(int ReferralID, string conId, string target)
        {
            bool isComplete = false;
            if (UserIsAuthenticated())
            {
                using (UnitOfWorkScope unitOfWorkScope = new UnitOfWorkScope())
                {
                    Referral referral = Bus.Dal.GetReferralByReferralID(ReferralID);
                    if (referral != null)
                    {
                        // Preloading the stored value means a non-Ready referral returns its
                        // current Complete state instead of false.
                        isComplete = referral.Complete;
                        if (referral.Ready)
                        {
                            referral.Complete = !referral.Complete;
                            isComplete = referral.Complete;
                            unitOfWorkScope.SaveChanges();
                            signalRforToggleReferralComplete(target, isComplete, referral);
                            // The audit entry is written after the save and the notification. It
                            // reads referral.Patient.Site, so the referral needs a patient with a
                            // site. The referral is identified through ObjectType and ObjectID,
                            // while ReferralID is 0 and ReferralVisibleID is empty. ObjectAddtnl
                            // holds the new state as "True" or "False".
                            Bus.AuditEntry(new AuditParams()
                            {
                                Action = "ToggleReferralComplete",
                                Source = "Form",
                                CUID = CurrentUser.UserID,
                                CUUsername = CurrentUser.UserName,
                                SiteID = referral.Patient.Site.SiteID,
                                SiteName = referral.Patient.Site.Name,
                                PatientID = referral.Patient.PatientID,
                                PatientVisibleID = referral.Patient.VisibleID,
                                ReferralID = 0,
                                ReferralVisibleID = "",
                                ObjectType = "Referral",
                                ObjectID = referral.ReferralID,
                                ObjectAddtnl = referral.Complete.ToString()
                            });
                        }
                    }
                }
            }
            return isComplete;
        }

        /// <summary>
        /// Flips a consultation's Complete flag only while its parent referral is not Complete.
        /// Once the referral is complete, the consultation's state is frozen and returned as
        /// stored. consultation.Referral must be loaded for the check.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public bool ToggleConsultationComplete(int ConsultationID, string conId, string target) {
            bool isComplete = false;
            if (UserIsAuthenticated()) {
                using (UnitOfWorkScope unitOfWorkScope = new UnitOfWorkScope()) {
                    Consultation consultation = Bus.Dal.GetConsultationByConsultationID(ConsultationID);
                    if (consultation != null) {
                        isComplete = consultation.Complete;
                        if (!consultation.Referral.Complete) {
                            consultation.Complete = !consultation.Complete;
                            isComplete = consultation.Complete;
                            unitOfWorkScope.SaveChanges();
                            SignalRHelper.signalRforToggleConsultationComplete(target, isComplete, consultation);
                        }
                    }
                }
            }
            return isComplete;
        }

        /// <summary>
        /// Flips a share's Active flag for any authenticated user, with no author or role check. It
        /// returns the new flag, or false when the caller is unauthenticated or the share does not
        /// exist.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public bool ToggleShareActive(int ShareID) {
            bool isActive = false;
            if (UserIsAuthenticated()) {
                using (UnitOfWorkScope unitOfWorkScope = new UnitOfWorkScope()) {
                    Share share = Bus.Dal.GetShareByShareID(ShareID);
                    if (share != null) {
                        share.Active = !share.Active;
                        isActive = share.Active;
                        unitOfWorkScope.SaveChanges();
                    }
                }
            }
            return isActive;
        }

        /// <summary>
        /// Loads a JPEG from a fixed network-share path and returns it. Image.FromFile throws when
        /// the file cannot be found or read.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public System.Drawing.Image testing()
        {
            string path = "\\\\fileserver.example\\Documents\\1\\03022493bc_0.jpg";
            return Image.FromFile(path);
        }

        /// <summary>
        /// Deletes the whole share when the caller is its author or has one of the two admin roles.
        /// It returns true only when the removal was saved.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public bool DeleteShare(int ShareID) {
            bool deleted = false;
            if (UserIsAuthenticated()) {
                using (UnitOfWorkScope unitOfWorkScope = new UnitOfWorkScope()) {
                    Share share = Bus.Dal.GetShareByShareID(ShareID);
                    if (share != null && (share.AuthorId == CurrentUser.UserID || CurrentUser.Roles == "serviceadmin" || CurrentUser.Roles == "supersiteadmin")) {
                        unitOfWorkScope.DbContext.Remove(share);
                        unitOfWorkScope.SaveChanges();
                        deleted = true;
                    }
                }
            }
            return deleted;
        }

        /// <summary>
        /// Takes the current user off a share without deleting it. The method drops them from the
        /// share's Users and adds the share to that user's RemovedShares. Any authenticated user
        /// may do this for any existing share ID.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public bool DeleteMyShare(int ShareID) {
            bool deleted = false;
            if (UserIsAuthenticated()) {
                using (UnitOfWorkScope unitOfWorkScope = new UnitOfWorkScope()) {
                    Share share = Bus.Dal.GetShareByShareID(ShareID);
                    if (share != null) {
                        // We have an issue where the user gets removed from their share, but the share will not save for the user remainining on the share.
                        share.Users.Remove(CurrentUser);
                        // The user is re-read through this scope's DbContext instead of using
                        // CurrentUser, and RemovedShares is changed on that copy. FirstOrDefault
                        // returns null if no row matches, and the next line then throws.
                        User u = unitOfWorkScope.DbContext.Users.Where(x => x.UserID == CurrentUser.UserID).FirstOrDefault();
                        u.RemovedShares.Add(share);
                        unitOfWorkScope.SaveChanges();
                        deleted = true;
                    }
                }
            }
            return deleted;
        }

        /// <summary>
        /// Admins and coordinators may always delete. Anyone else may delete only their own item,
        /// and only within 15 minutes of CreatedDt. For example, an item created at 10:00 passes at
        /// 10:14:59 but fails at 10:15:00, because the comparison is strict. Roles are lowercased
        /// here, so this check ignores case, unlike the exact comparisons above. CreatedDt is
        /// compared with local time from DateTime.Now.
        /// </summary>
        private bool canDelete(DeleteInfo o)
        {
            if (CurrentUser.Roles.ToLower() == "supersiteadmin" || CurrentUser.Roles.ToLower() == "serviceadmin" || CurrentUser.CoordinatorAttr)
            {
                return true;
            }
            else return DateTime.Now < o.CreatedDt.AddMinutes(15) && o.AuthorID == CurrentUser.UserID;
        }
        #endregion
    }
}
