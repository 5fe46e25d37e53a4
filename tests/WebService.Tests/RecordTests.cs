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

        /// <summary>
        /// deleteObj of a clinic's staff user by a plain user of another clinic; returns the answer
        /// and whether the user is still stored.
        /// </summary>
        public static string DeleteUserOfAnotherClinic()
        {
            User staff = AddSiteStaff(AddSite("Clinic"));
            User other = AddSiteStaff(AddSite("Other clinic"));
            bool answer = Service(other).deleteObj(new SecondOpinion.ws.utility.deleteObjSubmitRequest { idType = "User", id = staff.UserID });
            return answer + "|" + Load(db => db.Users.Any(x => x.UserID == staff.UserID));
        }

        /// <summary>
        /// deleteObj of a fresh patient with a portal account, by the patient's author; returns the
        /// answer and whether the patient and the account are still stored.
        /// </summary>
        public static string DeletePatientWithPortalAccount()
        {
            User author = AddUser("a" + Tag(), "siteuser");
            Patient patient = AddPatient(AddSite("Clinic"), "P-" + Tag(), author);
            User portal = AddUser("p" + Tag(), "patientuser");
            Load(db => { db.Patients.Single(p => p.PatientID == patient.PatientID).PatientUser = db.Users.Single(u => u.UserID == portal.UserID); return db.SaveChanges(); });
            bool answer = Service(author).deleteObj(new SecondOpinion.ws.utility.deleteObjSubmitRequest { idType = "Patient", id = patient.PatientID });
            return answer + "|" + Load(db => db.Patients.Any(x => x.PatientID == patient.PatientID)) + "|" + Load(db => db.Users.Any(x => x.UserID == portal.UserID));
        }

        /// <summary>
        /// deleteObj of a clinic's template by its staff or by staff of another clinic; returns the
        /// answer and whether the template is still stored.
        /// </summary>
        public static string DeleteTemplate(string by)
        {
            Site site = AddSite("Clinic");
            User user = AddSiteStaff(by == "staff" ? site : AddSite("Other clinic"));
            Template template = Add<Template>((t, db) =>
            {
                t.Name = "Plan";
                t.Body = "<p>Plan</p>";
                t.Type = "Consultation";
                t.Site = db.Sites.Single(x => x.SiteID == site.SiteID);
                t.CreatedDt = t.UpdatedDt = t.AlertStartDate = t.AlertEndDate = DateTime.Now;
            });
            bool answer = Service(user).deleteObj(new SecondOpinion.ws.utility.deleteObjSubmitRequest { idType = "Template", id = template.TemplateID });
            return answer + "|" + Load(db => db.Templates.Any(x => x.TemplateID == template.TemplateID));
        }

        /// <summary>
        /// deleteObj of a clinic's community file, on its own or as its container, by the clinic's
        /// staff or by staff of another clinic; returns the answer and whether the file is still stored.
        /// </summary>
        public static string DeleteCommunityFile(string idType, string by)
        {
            Site site = AddSite("Clinic");
            User user = AddSiteStaff(by == "staff" ? site : AddSite("Other clinic"));
            CommunityFile file = Add<CommunityFile>((f, db) =>
            {
                f.Name = f.Description = "leaflet.txt";
                f.ContainerName = "Leaflets";
                f.Site = db.Sites.Single(x => x.SiteID == site.SiteID);
                f.CreatedDt = f.UpdatedDt = DateTime.Now;
            });
            bool answer = Service(user).deleteObj(new SecondOpinion.ws.utility.deleteObjSubmitRequest { idType = idType, id = file.CommunityFileID, siteId = site.SiteID, commFileContainerName = "Leaflets" });
            return answer + "|" + Load(db => db.CommunityFiles.Any(x => x.CommunityFileID == file.CommunityFileID));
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

        [Fact]
        public void OtherUserCannotDeleteTheAccountOfAnother()
        {
            Assert.Equal("False|True", _Site.Run("DeleteUserOfAnotherClinic"));
        }

        [Fact]
        public void AuthorDeletesAFreshPatientWithItsPortalAccount()
        {
            Assert.Equal("True|False|False", _Site.Run("DeletePatientWithPortalAccount"));
        }

        [Fact]
        public void ClinicStaffDeletesTheClinicsTemplate()
        {
            Assert.Equal("True|False", _Site.Run("DeleteTemplate", "staff"));
        }

        [Fact]
        public void OtherClinicsUserCannotDeleteTheTemplate()
        {
            Assert.Equal("False|True", _Site.Run("DeleteTemplate", "other"));
        }

        [Fact]
        public void ClinicStaffDeletesTheClinicsFileContainer()
        {
            Assert.Equal("True|False", _Site.Run("DeleteCommunityFile", "CommunityFileContainer", "staff"));
        }

        [Fact]
        public void OtherClinicsUserCannotDeleteTheFileContainer()
        {
            Assert.Equal("False|True", _Site.Run("DeleteCommunityFile", "CommunityFileContainer", "other"));
        }

        [Fact]
        public void OtherClinicsUserCannotDeleteTheCommunityFile()
        {
            Assert.Equal("False|True", _Site.Run("DeleteCommunityFile", "CommunityFile", "other"));
        }
    }
}
