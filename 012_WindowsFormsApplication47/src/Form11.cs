/*
 * Loads vital-sign records, joined with their patients and sites, through a raw SQL query on
 * SecondOpinionDbContext when the form opens, and times the load with a Stopwatch whose elapsed
 * time goes to the console. Each Vital is flattened into a LoadedVitals object whose members are
 * display strings, with -1 readings turned into empty text. GetSQLQuery builds a similar query
 * from a DateRange and optional site and patient ids, and DateRange can take its bounds from an
 * HTTP request. The load handler runs its own fixed query string, and any exception there is
 * caught and ignored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SecondOpinion;
using System.Web;
using System.Net.Mail;
using System.Diagnostics;



namespace WindowsFormsApplication47
{
    public partial class Form11 : Form
    {
        [Serializable()]
        class LoadedVitals
        {

            public string Patient { get; set; }
            public int patientID { get; set; }
            public string NIBPDIA { get; set; }
            public string NIBPSYS { get; set; }
            public string BloodPressureUnits { get; set; }
            public string BloodPressureDivider { get; set; }
            public string Pulse { get; set; }
            public string SPO2 { get; set; }
            public string PP { get; set; }
            public string HeartRate { get; set; }
            public string WeightLBS { get; set; }
            public string WeightKGS { get; set; }
            public string WeightG { get; set; }
            public string TemperatureF { get; set; }
            public string TemperatureC { get; set; }
            public string Respiration { get; set; }
            public string A1C1 { get; set; }
            public string EstimatedAverageGlucose { get; set; }
            public string VitalID { get; set; }
            public DateTime UpdatedDT { get; set; }
            public string SiteName { get; set; }
            public int alertFactor { get; set; }


            /// <summary>
            /// Each numeric reading uses -1 for "missing" and becomes "" in that case; otherwise
            /// the number is joined to its unit text with no space, e.g. PULS 72 with a PULSUnits
            /// of "bpm" gives "72bpm". Patient reads as "First Last (VisibleID)".
            /// </summary>
            public LoadedVitals(Vital v)
            {
                Patient = v.Patient.FirstName + " " + v.Patient.LastName + " (" + v.Patient.VisibleID + ")";
                patientID = v.Patient.PatientID;
                NIBPSYS = v.NIBPSYS == -1 ? "" : v.NIBPSYS.ToString();
                NIBPDIA = v.NIBPDIA == -1 ? "" : v.NIBPDIA.ToString();
                // Units and the "/" divider are blanked only when both systolic and diastolic are
                // -1, so a reading with just one side present still keeps its units and divider.
                BloodPressureUnits = v.NIBPSYS == -1 && v.NIBPDIA == -1 ? "" : v.NIBPUnits;
                BloodPressureDivider = v.NIBPSYS == -1 && v.NIBPDIA == -1 ? "" : "/";
                Pulse = v.PULS == -1 ? "" : v.PULS + v.PULSUnits;
                SPO2 = v.SPO2 == -1 ? "" : v.SPO2 + v.SPO2Units;
                PP = v.PP == -1 ? "" : v.PP + v.PPUnits;
                HeartRate = v.HR == -1 ? "" : v.HR + v.HRUnits;
                WeightLBS = v.WeightLBS == -1 ? "" : v.WeightLBS + "lbs";
                WeightKGS = v.WeightKGS == -1 ? "" : v.WeightKGS + "kgs";
                TemperatureF = v.TemperatureF == -1 ? "" : v.TemperatureF + "°F";
                TemperatureC = v.TemperatureC == -1 ? "" : v.TemperatureC + "°C";
                Respiration = v.Respiration == -1 ? "" : v.Respiration + v.RespirationUnits;
                UpdatedDT = v.UpdatedDt;
                SiteName = v.Patient.Site.Name;
                alertFactor = v.alertFactor;
                VitalID = v.VitalID.ToString();
                A1C1 = v.A1C1 == -1 ? "" : v.A1C1 + v.A1C1Units;
                EstimatedAverageGlucose = v.EstimatedAverageGlucose == -1 ? "" : v.EstimatedAverageGlucose + v.EstimatedAverageGlucoseUnits;
            }
        }

        public class DateRange
        {
            public DateTime DateFrom { get; set; }
            public DateTime DateTo { get; set; }
            public bool isValidStart { get; set; }
            public bool isValidEnd { get; set; }

            public DateRange()
            {

            }

            /// <summary>
            /// Each bound is set only when its key is in the request; if the key is absent, its
            /// flag stays false and its date keeps default(DateTime). If the key is present but
            /// unparsable, TryParse sets the flag false and the date to DateTime.MinValue.
            /// </summary>
            public DateRange(HttpRequest request)
            {
                if (request["DateFrom"] != null)
                {
                    DateTime DtFrom;
                    isValidStart = DateTime.TryParse(request["DateFrom"], out DtFrom);
                    DateFrom = DtFrom;

                }
                if (request["DateTo"] != null)
                {
                    DateTime DtTo;
                    isValidEnd = DateTime.TryParse(request["DateTo"], out DtTo);
                    DateTo = DtTo;


                }
            }
        }

        public Form11()
        {
            InitializeComponent();
        }
        /// <summary>
        /// hasWhereClause decides whether the next filter starts with " where" or " and". An id of
        /// zero or less adds no filter, e.g. siteId 5 and patientId 0 give "... join site as s ...
        /// where siteid ='5'".
        /// </summary>
        private string GetSQLQuery(DateRange dateRange, int siteId, int patientId)
        {
            string SqlQuery = "select * from vital as v join patient as p on v.patient_patientid = p.patientid";
            bool hasWhereClause = false;

            if (siteId > 0)
            {
                SqlQuery = SqlQuery + " join site as s on p.site_siteid = s.siteid where siteid ='" + siteId + "'";
                hasWhereClause = true;
            }
            if (patientId > 0)
            {
                if (hasWhereClause)
                {
                    SqlQuery = SqlQuery + " and p.patientid='" + patientId + "'";
                }
                else
                {
                    SqlQuery = SqlQuery + " where p.patientid='" + patientId + "'";
                    hasWhereClause = true;
                }
            }
            // A valid end bound takes precedence and filters on both DateFrom and DateTo, each
            // formatted as its date at 00:00:00.
            if (dateRange.isValidEnd)
            {
                SqlQuery = SqlQuery + (hasWhereClause ? " and" : " where") + " v.updateddt>='" + dateRange.DateFrom.ToString("yyyy-MM-dd") + " 00:00:00' and v.updateddt<='" + dateRange.DateTo.ToString("yyyy-MM-dd") + " 00:00:00'";
            }
            else
            {
                // With only a valid start bound, the filter is open-ended: only the lower limit on
                // v.updateddt is added.
                if (dateRange.isValidStart)
                {
                    SqlQuery = SqlQuery + (hasWhereClause ? " and" : " where") + " v.updateddt>='" + dateRange.DateFrom.ToString("yyyy-MM-dd") + " 00:00:00'";
                }

            }
            return SqlQuery;
        }

        private void Form11_Load(object sender, EventArgs e)
        {
            // Create new stopwatch.
            Stopwatch stopwatch = new Stopwatch();

            // Begin timing.
            stopwatch.Start();

            try
            {
                SecondOpinionDbContext db = new SecondOpinionDbContext();
                // ToList runs the query before each Vital is wrapped in memory; the LoadedVitals
                // constructor reads v.Patient and v.Patient.Site, so those must be loadable for
                // every row.
                List<LoadedVitals> LoadedVitalsList = db.Vitals.SqlQuery("select * from vital as v join patient as p on v.patient_patientid = p.patientid join site as s on p.site_siteid = s.siteid where siteid in ('162','163','76') and v.updateddt>='2021-04-21 00:00:00'").ToList().Select(v => new LoadedVitals(v)).ToList();

            }
            catch (Exception)
            {
            }
            // Stopping after the try/catch means the time is printed whether the load succeeded or
            // threw.
            stopwatch.Stop();

            Console.WriteLine("Time elapsed: {0}", stopwatch.Elapsed);
        }
    }
}
