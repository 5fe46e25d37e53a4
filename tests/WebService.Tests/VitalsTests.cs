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
                // Over 140 is red, so 150 is red while 120 and 130 are green.
                v.Color_NIBPSYS = systolic > 140 ? "red" : "green";
                v.CreatedDt = v.UpdatedDt = taken;
            });
        }

        /// <summary>
        /// getPatientVitals of a patient with readings on 1, 5 and 9 March (stored out of order),
        /// asked with the given range ("from|to", either part empty); returns the readings' systolic
        /// values and colours in the answer's order.
        /// </summary>
        public static string PatientVitals(string range)
        {
            User user = AddUser("v" + Guid.NewGuid().ToString("N").Substring(0, 6), "siteuser");
            Patient patient = AddPatient(AddSite("Clinic"), "V-" + Guid.NewGuid().ToString("N").Substring(0, 4), user);
            // Stored out of order, so the time order in the answer comes from the service, not
            // from insertion.
            AddVital(patient, new DateTime(2024, 3, 9, 8, 0, 0), 150);
            AddVital(patient, new DateTime(2024, 3, 1, 8, 0, 0), 120);
            AddVital(patient, new DateTime(2024, 3, 5, 8, 0, 0), 130);
            // range must hold one '|'. Passing "|" asks with no range.
            string[] parts = range.Split('|');
            var history = new Ws.DateRange();
            // An empty part leaves its isValid flag false, so that end of the range stays open.
            if (parts[0] != "") { history.DateFrom = DateTime.Parse(parts[0]); history.isValidStart = true; }
            if (parts[1] != "") { history.DateTo = DateTime.Parse(parts[1]); history.isValidEnd = true; }
            var vitals = Service(user).getPatientVitals(new Ws.PatientVitalsRequest { patientID = patient.PatientID, VitalsHistory = history });
            return string.Join(",", vitals.Select(v => v.NIBPSys + "/" + v.NIBPSysColor));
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
            // The 08:00 reading on 5 March is kept, so the end date covers its whole day.
            Assert.Equal("120/green,130/green", _Site.Run("PatientVitals", "2024-03-01|2024-03-05"));
        }

        [Fact]
        public void StartOnlyKeepsLaterReadings()
        {
            Assert.Equal("130/green,150/red", _Site.Run("PatientVitals", "2024-03-02|"));
        }
    }
}
