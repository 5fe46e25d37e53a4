using System;
using System.Linq;
using SecondOpinion;
using Xunit;

namespace WebService.Tests
{
    public static partial class Scenarios
    {
        /// <summary>
        /// TogglePatientLock by a user with or without the lock right; returns the answer and the
        /// stored lock.
        /// </summary>
        public static string LockPatient(string lockAttr)
        {
            User author = AddUser("a" + Guid.NewGuid().ToString("N").Substring(0, 6), "siteuser");
            User user = AddUser("u" + Guid.NewGuid().ToString("N").Substring(0, 6), "siteuser", lockAttr == "yes");
            Patient patient = AddPatient(AddSite("Clinic"), "L-1", author);
            var r = Service(user).TogglePatientLock(patient.PatientID);
            Patient stored = Load(db => db.Patients.Single(p => p.PatientID == patient.PatientID));
            return r.IsLocked + "|" + (r.LockedByUserID == user.UserID.ToString()) + "|" + stored.Locked + "|" + (stored.LockedBy == user.UserID);
        }

        /// <summary>
        /// ToggleReferralReady on a new or a completed referral; returns the answer and the stored
        /// Ready flag.
        /// </summary>
        public static string ReferralReady(string complete)
        {
            User user = AddUser("d" + Guid.NewGuid().ToString("N").Substring(0, 6), "siteuser");
            Referral referral = AddReferral(AddPatient(AddSite("Clinic"), "R-1", user), user);
            if (complete == "yes")
                using (var uow = new UnitOfWorkScope())
                {
                    uow.DbContext.Referrals.Single(x => x.ReferralID == referral.ReferralID).Complete = true;
                    uow.SaveChanges();
                }
            bool answer = Service(user).ToggleReferralReady(referral.ReferralID, "", "");
            return answer + "|" + Load(db => db.Referrals.Single(x => x.ReferralID == referral.ReferralID).Ready);
        }

        /// <summary>
        /// deleteObj of a fresh referral, by its author or by another site user; returns the answer,
        /// whether the referral is still stored and the audit rows of the deletion.
        /// </summary>
        public static string DeleteReferral(string by)
        {
            User author = AddUser("w" + Guid.NewGuid().ToString("N").Substring(0, 6), "siteuser");
            Referral referral = AddReferral(AddPatient(AddSite("Clinic"), "D-1", author), author);
            User user = by == "author" ? author : AddUser("o" + Guid.NewGuid().ToString("N").Substring(0, 6), "siteuser");
            bool answer = Service(user).deleteObj(new SecondOpinion.ws.utility.deleteObjSubmitRequest { idType = "Referral", id = referral.ReferralID });
            return answer + "|" + Load(db => db.Referrals.Any(x => x.ReferralID == referral.ReferralID))
                + "|" + Load(db => db.Audits.Count(a => a.Action == "Delete" && a.ObjectType == "Referral" && a.ObjectID == referral.ReferralID && a.CUID == user.UserID));
        }

        /// <summary>
        /// ForceReferralComplete of an open referral by its author or by another site user; returns
        /// the answer and the stored Ready and Complete flags.
        /// </summary>
        public static string ForceComplete(string by)
        {
            User author = AddUser("m" + Tag(), "siteuser");
            Referral referral = AddReferral(AddPatient(AddSite("Clinic"), "C-1", author), author);
            User user = by == "author" ? author : AddUser("n" + Tag(), "siteuser");
            bool answer = Service(user).ForceReferralComplete(referral.ReferralID, "", "");
            Referral stored = Load(db => db.Referrals.Single(x => x.ReferralID == referral.ReferralID));
            return answer + "|" + stored.Ready + "|" + stored.Complete;
        }

        /// <summary>
        /// deleteObj of a staff user (one with no patient record) by a service admin; returns the
        /// answer and whether the user is still stored.
        /// </summary>
        public static string DeleteStaffUser()
        {
            User admin = AddUser("a" + Tag(), "serviceadmin");
            User staff = AddUser("s" + Tag(), "siteuser");
            bool answer = Service(admin).deleteObj(new SecondOpinion.ws.utility.deleteObjSubmitRequest { idType = "User", id = staff.UserID });
            return answer + "|" + Load(db => db.Users.Any(x => x.UserID == staff.UserID));
        }
    }

    public class RecordHost : WsHost { public RecordHost() : base("so_test_ws_records") { } }

    public class RecordTests : IClassFixture<RecordHost>
    {
        readonly RecordHost _Site;
        public RecordTests(RecordHost site) { _Site = site; }

        [Fact]
        public void UserWithLockRightLocksThePatient()
        {
            Assert.Equal("True|True|True|True", _Site.Run("LockPatient", "yes"));
        }

        [Fact]
        public void UserWithoutLockRightLeavesThePatientOpen()
        {
            Assert.Equal("False|False|False|False", _Site.Run("LockPatient", "no"));
        }

        [Fact]
        public void ReadyTogglesOnAnOpenReferral()
        {
            Assert.Equal("True|True", _Site.Run("ReferralReady", "no"));
        }

        [Fact]
        public void CompletedReferralKeepsItsReadyFlag()
        {
            Assert.Equal("False|False", _Site.Run("ReferralReady", "yes"));
        }

        [Fact]
        public void AuthorDeletesAFreshReferral()
        {
            Assert.Equal("True|False|1", _Site.Run("DeleteReferral", "author"));
        }

        [Fact]
        public void OtherUserCannotDeleteTheReferral()
        {
            Assert.Equal("False|True|0", _Site.Run("DeleteReferral", "other"));
        }

        [Fact]
        public void AuthorForcesTheReferralComplete()
        {
            Assert.Equal("True|True|True", _Site.Run("ForceComplete", "author"));
        }

        [Fact]
        public void OtherUserCannotForceTheReferralComplete()
        {
            Assert.Equal("False|False|False", _Site.Run("ForceComplete", "other"));
        }

        [Fact]
        public void StaffUserIsDeleted()
        {
            Assert.Equal("True|False", _Site.Run("DeleteStaffUser"));
        }
    }
}
