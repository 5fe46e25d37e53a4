/*
 * Finds vital-sign readings that were recorded more than once when the form loads. Form6_Load
 * first asks the database for readings from devices that have more than one reading. It then
 * groups those readings in memory on their measurement values, and prints each duplicate to the
 * debug output, newest first. Each duplicate is then copied into an aVital, which holds the
 * reading's values and a display string for the patient.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Windows.Forms;
using SecondOpinion;

namespace WindowsFormsApplication47
{
    public partial class Form6 : Form
    {
        public Form6()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Flat copy of a Vital with the patient reduced to one display string, so it can be
        /// compared without its entities.
        /// </summary>
        public class aVital : IEquatable<aVital>
        {
            public double A1C1 { get; set; }
            public double EstimatedAverageGlucose { get; set; }
            public int HR { get; set; }
            public int NIBPDIA { get; set; }
            public int NIBPSYS { get; set; }
            public int PP { get; set; }
            public int PULS { get; set; }
            public int Respiration { get; set; }
            public int SPO2 { get; set; }
            public double TemperatureC { get; set; }
            public double TemperatureF { get; set; }
            public DateTime UpdatedDt { get; set; }
            public double WeightKGS { get; set; }
            public double WeightLBS { get; set; }
            public int VitalID { get; set; }
            public string Patient { get; set; }

            public aVital(Vital x)
            {
                A1C1 = x.A1C1;
                EstimatedAverageGlucose = x.EstimatedAverageGlucose;
                HR = x.HR;
                NIBPDIA = x.NIBPDIA;
                NIBPSYS = x.NIBPSYS;
                PP = x.PP;
                PULS = x.PULS;
                Respiration = x.Respiration;
                SPO2 = x.SPO2;
                TemperatureC = x.TemperatureC;
                TemperatureF = x.TemperatureF;
                UpdatedDt = x.UpdatedDt;
                WeightKGS = x.WeightKGS;
                WeightLBS = x.WeightLBS;
                VitalID = x.VitalID;
                // Builds "Last, First (VisibleID)"; x.Patient must be loaded and non-null or this
                // throws.
                Patient = x.Patient.LastName + ", " + x.Patient.FirstName + " (" + x.Patient.VisibleID + ")";
            }

            /// <summary>
            /// Compares every field except VitalID, so two stored rows with the same readings count
            /// as equal; x must not be null.
            /// </summary>
            public bool Equals(aVital x)
            {
                return x.A1C1 == A1C1 && x.EstimatedAverageGlucose == EstimatedAverageGlucose && x.HR == HR &&
                    x.NIBPDIA == NIBPDIA && x.NIBPSYS == NIBPSYS && x.PP == PP && x.PULS == PULS &&
                    x.Respiration == Respiration && x.SPO2 == SPO2 && x.TemperatureC == TemperatureC &&
                    x.TemperatureF == TemperatureF && x.UpdatedDt == UpdatedDt && x.WeightKGS == WeightKGS &&
                    x.WeightLBS == WeightLBS && x.Patient == Patient;
            }
        }

        private void Form6_Load(object sender, EventArgs e)
        {
            // All entity access, including the Patient and VitalDevice navigation reads below,
            // must stay inside this scope.
            using (var uow = new UnitOfWorkScope())
            {
                // Runs in the database and keeps only devices with more than one reading, which
                // cuts the rows loaded before the exact in-memory grouping.
                var dups = uow.DbContext.Vitals.GroupBy(x => x.VitalDevice.VitalDeviceID).Where(x => x.Count() > 1);
                // Readings are duplicates when they come from the same device and match on all
                // these fields together, as one combined key. Double fields group on exact
                // equality, so 36.6 and 36.60001 stay apart.
                var dupVital = dups.SelectMany(g => g).ToList()
                    .GroupBy(x => new { Device = x.VitalDevice?.VitalDeviceID, x.UpdatedDt, x.EstimatedAverageGlucose, x.A1C1, x.HR, x.NIBPDIA, x.NIBPSYS, x.PP, x.PULS, x.Respiration, x.SPO2, x.TemperatureC, x.TemperatureF, x.WeightKGS, x.WeightLBS })
                    .Where(x => x.Count() > 1).SelectMany(g => g).ToList();
                // The sort is stable and all members of a group share UpdatedDt, so each duplicate
                // set stays contiguous in the output.
                dupVital = dupVital.OrderByDescending(x => x.UpdatedDt).ToList();
                foreach (var vital in dupVital)
                {
                    // Reads VitalDevice with no null check, unlike the grouping key above.
                    System.Diagnostics.Debug.WriteLine(vital.Patient.PatientID + " " + vital.Patient.FirstName + " " + vital.Patient.LastName + " " + vital.UpdatedDt + " " + vital.VitalDevice.SerialNumber + " " + vital.VitalDevice.Model);
                }

                var c = new List<aVital>();
                foreach (var vital in dupVital)
                {
                    var x = new aVital(vital);
                    c.Add(x);
                }
            }
        }
    }
}
