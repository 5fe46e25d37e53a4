using System;
using System.Linq;
using SecondOpinion;
using Xunit;
using Ws = SecondOpinion.ws.utility;

namespace WebService.Tests
{
    public static partial class Scenarios
    {
        static void AddVital(Patient patient, DateTime taken, int systolic)
        {
            Add<Vital>((v, db) =>
            {
                v.Patient = db.Patients.Single(p => p.PatientID == patient.PatientID);
                v.NIBPSYS = systolic;
                v.Color_NIBPSYS = systolic > 140 ? "red" : "green";
                v.CreatedDt = v.UpdatedDt = taken;
            });
        }

        /// <summary>
        /// getPatientVitals of a patient with readings on 1, 5 and 9 March (stored out of order),
        /// asked by staff of the patient's clinic with the given range ("from|to", either part
        /// empty); returns the readings' systolic values and colours in the answer's order.
        /// </summary>
        public static string PatientVitals(string range)
        {
            Site clinic = AddSite("Clinic");
            User user = AddSiteStaff(clinic);
            Patient patient = AddPatient(clinic, "V-" + Guid.NewGuid().ToString("N").Substring(0, 4), user);
            AddVital(patient, new DateTime(2024, 3, 9, 8, 0, 0), 150);
            AddVital(patient, new DateTime(2024, 3, 1, 8, 0, 0), 120);
            AddVital(patient, new DateTime(2024, 3, 5, 8, 0, 0), 130);
            string[] parts = range.Split('|');
            var history = new Ws.DateRange();
            if (parts[0] != "") { history.DateFrom = DateTime.Parse(parts[0]); history.isValidStart = true; }
            if (parts[1] != "") { history.DateTo = DateTime.Parse(parts[1]); history.isValidEnd = true; }
            var vitals = Service(user).getPatientVitals(new Ws.PatientVitalsRequest { patientID = patient.PatientID, VitalsHistory = history });
            return string.Join(",", vitals.Select(v => v.NIBPSys + "/" + v.NIBPSysColor));
        }

        // A web service of the given class as a request of the signed-in user reaches it.
        static T ServiceAs<T>(User user) where T : new()
        {
            Service(user);
            return new T();
        }

        /// <summary>
        /// A portal account asks the portal's vitals service for the latest and the previous blood
        /// pressure of its own patient, then of a patient of another clinic; returns the systolic values.
        /// </summary>
        public static string PortalVitalsOfOtherPatient()
        {
            Site mine = AddSite("Clinic"), theirs = AddSite("Clinic");
            User portal = AddUser("vp" + Tag(), "patientuser");
            Patient own = AddPatient(mine, "VP-" + Tag(), portal), other = AddPatient(theirs, "VO-" + Tag(), portal);
            using (var uow = new UnitOfWorkScope())
            {
                uow.DbContext.Patients.Single(p => p.PatientID == own.PatientID).PatientUser = uow.DbContext.Users.Single(u => u.UserID == portal.UserID);
                uow.SaveChanges();
            }
            AddVital(own, new DateTime(2024, 3, 1, 8, 0, 0), 120);
            AddVital(other, new DateTime(2024, 3, 1, 8, 0, 0), 150);
            var ws = ServiceAs<SecondOpinion.bStrap.patientPortal.ws.VitalsWS>(portal);
            Func<Patient, string> latest = p => ws.GetEachLatestVitals(new SecondOpinion.bStrap.patientPortal.ws.VitalsWS.GetEachLatestVitalsRequestClass { PatientID = p.PatientID }).BP.Value.Split('/')[0];
            Func<Patient, string> previous = p => ws.GetWeeklySet(new SecondOpinion.bStrap.patientPortal.ws.VitalsWS.GetPreviousWeeklySetRequestClass { PatientID = p.PatientID, LastUsedDate = "03/05/2024", VitalsSection = "Blood Pressure", IsForPrevious = true }).VitalInfo.Value.Split('/')[0];
            return latest(own) + "," + previous(own) + "|" + latest(other) + "," + previous(other);
        }

        /// <summary>
        /// getPatientVitals of a patient with a reading, asked by staff of another clinic; returns
        /// the number of readings it answers.
        /// </summary>
        public static string OtherPatientsVitalList()
        {
            Site theirs = AddSite("Clinic");
            Patient patient = AddPatient(theirs, "VL-" + Tag(), AddSiteStaff(theirs));
            AddVital(patient, new DateTime(2024, 3, 1, 8, 0, 0), 120);
            return Service(AddSiteStaff(AddSite("Clinic"))).getPatientVitals(new Ws.PatientVitalsRequest { patientID = patient.PatientID, VitalsHistory = new Ws.DateRange() }).Count.ToString();
        }

        /// <summary>
        /// DeleteVitals of a patient's reading, first by staff of another clinic, then by staff of the
        /// patient's clinic; returns each answer and whether the reading is still stored after it.
        /// </summary>
        public static string DeleteOtherPatientsVital()
        {
            Site theirs = AddSite("Clinic");
            User owner = AddSiteStaff(theirs);
            Patient patient = AddPatient(theirs, "VD-" + Tag(), owner);
            AddVital(patient, new DateTime(2024, 3, 1, 8, 0, 0), 120);
            int id = Load(db => db.Vitals.Single(v => v.Patient.PatientID == patient.PatientID).VitalID);
            bool outsider = Service(AddSiteStaff(AddSite("Clinic"))).DeleteVitals(id);
            bool kept = Load(db => db.Vitals.Any(v => v.VitalID == id));
            bool own = Service(owner).DeleteVitals(id);
            return outsider + ";" + kept + "|" + own + ";" + Load(db => db.Vitals.Any(v => v.VitalID == id));
        }

        /// <summary>
        /// The PrimaryMD review bar of a patient (patient information step at 1): staff of another
        /// clinic advances the step and reads the bar, then staff of the patient's clinic reads it;
        /// returns the steps each answer shows and the stored step.
        /// </summary>
        public static string PrimaryMDOfOtherPatient()
        {
            Site theirs = AddSite("Clinic");
            User owner = AddSiteStaff(theirs), outsider = AddSiteStaff(AddSite("Clinic"));
            Patient patient = AddPatient(theirs, "PM-" + Tag(), owner);
            Add<ReviewBarPrimaryMD>((rb, db) => { rb.Patient = db.Patients.Single(p => p.PatientID == patient.PatientID); rb.PatInfo = 1; });
            int changed = ServiceAs<MiteRen.ReviewBars.PrimaryMD.PrimaryMDws>(outsider).updateItem("PatInfo", "Patient", patient.PatientID).PatInfo;
            int read = ServiceAs<MiteRen.ReviewBars.PrimaryMD.PrimaryMDws>(outsider).getStatus("Patient", patient.PatientID).PatInfo;
            int own = ServiceAs<MiteRen.ReviewBars.PrimaryMD.PrimaryMDws>(owner).getStatus("Patient", patient.PatientID).PatInfo;
            return changed + ";" + read + "|" + own + "|" + Load(db => db.ReviewBarPrimaryMDs.Single(rb => rb.Patient.PatientID == patient.PatientID).PatInfo);
        }
        /// <summary>
        /// The MAID review bar of a patient (comment "note", intake step at 0): staff of another
        /// clinic reads the comment and advances the intake step, then staff of the patient's clinic
        /// reads the comment; returns what each answer shows and the stored step.
        /// </summary>
        public static string MaidReviewBarOfOtherPatient()
        {
            Site theirs = AddSite("Clinic");
            User owner = AddSiteStaff(theirs), outsider = AddSiteStaff(AddSite("Clinic"));
            Patient patient = AddPatient(theirs, "MA-" + Tag(), owner);
            Add<ReviewBarMAID>((rb, db) => { rb.Patient = db.Patients.Single(p => p.PatientID == patient.PatientID); rb.Comment = "note"; rb.UpdatedDt = DateTime.Now; });
            string read = ServiceAs<SecondOpinion.ReviewBars.MAID.MAIDws>(outsider).LoadComment("Patient", patient.PatientID);
            int changed = ServiceAs<SecondOpinion.ReviewBars.MAID.MAIDws>(outsider).updateItem("Intake", "Patient", patient.PatientID).Intake;
            string own = ServiceAs<SecondOpinion.ReviewBars.MAID.MAIDws>(owner).LoadComment("Patient", patient.PatientID);
            return read + ";" + changed + "|" + own + "|" + Load(db => db.ReviewBarMAIDs.Single(rb => rb.Patient.PatientID == patient.PatientID).Intake);
        }

        /// <summary>
        /// SaveCapturedFile of a camera image on a patient, first by staff of another clinic, then by
        /// staff of the patient's clinic, each naming the other clinic's user id; returns each answer, the
        /// patient's stored documents after it and whether the last one's author is that staff.
        /// </summary>
        public static string CapturedFileOnOtherPatient()
        {
            Site theirs = AddSite("Clinic");
            User owner = AddSiteStaff(theirs), outsider = AddSiteStaff(AddSite("Clinic"));
            Patient patient = AddPatient(theirs, "CF-" + Tag(), owner);
            string image = "data:image/jpeg;base64," + Convert.ToBase64String(SmallJpeg());
            Func<User, string> save = u => Service(u).SaveCapturedFile(new Ws.SaveCapturedFileRequest { DataAsString = image, CreatedDatetTimeMS = 1700000000000, CurrentUserId = outsider.UserID, PatientId = patient.PatientID, ReferralId = -1 })
                + ";" + Load(db => db.Documents.Count(d => d.Patient.PatientID == patient.PatientID));
            string other = save(outsider), own = save(owner);
            return other + "|" + own + ";" + Load(db => db.Documents.Any(d => d.Patient.PatientID == patient.PatientID && d.Author.UserID == owner.UserID));
        }
    }

    public class VitalsHost : WsHost { public VitalsHost() : base("so_test_ws_vitals") { } }

    public class VitalsTests : IClassFixture<VitalsHost>
    {
        readonly VitalsHost _Site;
        public VitalsTests(VitalsHost site) { _Site = site; }

        [Fact]
        public void AllReadingsInTimeOrderWithoutARange()
        {
            Assert.Equal("120/green,130/green,150/red", _Site.Run("PatientVitals", "|"));
        }

        [Fact]
        public void RangeKeepsTheReadingsOfItsDaysInclusive()
        {
            Assert.Equal("120/green,130/green", _Site.Run("PatientVitals", "2024-03-01|2024-03-05"));
        }

        [Fact]
        public void StartOnlyKeepsLaterReadings()
        {
            Assert.Equal("130/green,150/red", _Site.Run("PatientVitals", "2024-03-02|"));
        }

        [Fact]
        public void PortalVitalsAnswerOnlyThePatientOfTheAccount()
        {
            Assert.Equal("120,120|No Data,No Data", _Site.Run("PortalVitalsOfOtherPatient"));
        }

        [Fact]
        public void PatientVitalsAnswerNothingToStaffOfAnotherClinic()
        {
            Assert.Equal("0", _Site.Run("OtherPatientsVitalList"));
        }

        [Fact]
        public void DeleteVitalsNeedsAccessToThePatient()
        {
            Assert.Equal("False;True|True;False", _Site.Run("DeleteOtherPatientsVital"));
        }

        [Fact]
        public void PrimaryMDReviewBarNeedsAccessToThePatient()
        {
            Assert.Equal("0;0|1|1", _Site.Run("PrimaryMDOfOtherPatient"));
        }

        [Fact]
        public void MaidReviewBarNeedsAccessToThePatient()
        {
            Assert.Equal(";0|note|0", _Site.Run("MaidReviewBarOfOtherPatient"));
        }

        [Fact]
        public void CapturedFileNeedsAccessToThePatient()
        {
            Assert.Equal("False;0|True;1;True", _Site.Run("CapturedFileOnOtherPatient"));
        }
    }
}
