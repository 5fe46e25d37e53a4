using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Web;
using System.Web.UI;

namespace MiteRen.test
{
    public class test1Cont : Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;

        /// <summary>
        /// Date Range object.
        /// Both values are optional, but to query TWO values in the same time frame, both values are required.
        /// </summary>
        public class DateRange
        {
            /// <summary>
            /// Start Date value for date range
            /// </summary>
            public DateTime DateFrom
            {
                get { return _dateFrom; }
                set { _dateFrom = value; }
            }

            /// <summary>
            /// End Date value for date range
            /// </summary>
            public DateTime DateTo
            {
                get { return _dateTo; }
                set { _dateTo = value; }
            }

            /// <summary>
            /// Indicates if we have a VALID STARTING date value.
            /// </summary>
            public bool isValidStart
            {
                get { return _isValidStart; }
                set { _isValidStart = value; }
            }

            /// <summary>
            /// Indicates if we have a VALID ENDING date value.
            /// </summary>
            public bool isValidEnd
            {
                get { return _isValidEnd; }
                set { _isValidEnd = value; }
            }

            private DateTime _dateFrom;
            private DateTime _dateTo;
            private bool _isValidStart;
            private bool _isValidEnd;

            /// <summary>
            /// Leaves both flags false, so no date limit applies until they are set, as Page_Load
            /// does with an initializer.
            /// </summary>
            public DateRange()
            {
            }

            /// <summary>
            /// Creates a DateRange object based on the request parameters.
            /// </summary>
            /// <param name="request"></param>
            public DateRange(HttpRequest request)
            {
                // A missing parameter leaves its flag false and its date at DateTime.MinValue. A
                // value that cannot be parsed is treated the same way, because TryParse returns
                // false and outputs MinValue. Parsing uses the current culture.
                if (request["DateFrom"] != null)
                {
                    DateTime output;
                    this.isValidStart = DateTime.TryParse(request["DateFrom"], out output);
                    this.DateFrom = output;
                }
                if (request["DateTo"] != null)
                {
                    DateTime output;
                    this.isValidEnd = DateTime.TryParse(request["DateTo"], out output);
                    this.DateTo = output;
                }
            }
        }

        /// <summary>
        /// Create SQL string with params provided.
        /// </summary>
        /// <param name="dateRange">For searching vitals between these dates</param>
        /// <param name="siteIds">Must belong to these sites</param>
        /// <param name="patientId">Must belong to this patient</param>
        /// <returns>SQL string without trailing ';'</returns>
        private string GetSQLQuery(DateRange dateRange, List<int> siteIds, int patientId)
        {
            // Example: with no sites, patient 163 and no valid dates, this returns the join ending
            // in " where p.patientid='163'".
            string SQL = "select * from vital "
            + "as v join patient as p on v.patient_patientid = p.patientid";
            bool hasWhere = false;
            // The site join and where clause are added only for a non-empty list. A null list and
            // an empty list are treated alike.
            if (siteIds != null && siteIds.Count() > 0)
            {
                hasWhere = true;
                SQL += " join site as s on p.site_siteid = s.siteid where (";
                for (int i = 0; i < siteIds.Count(); i++)
                {
                    SQL += "siteid ='" + siteIds[i] + "'";
                    if ((i + 1) != siteIds.Count())
                    {
                        SQL += " or ";
                    }
                }
                SQL += ")";
            }
            // A patientId of zero or less adds no patient filter. hasWhere decides whether the
            // filter opens with " where " or " and ".
            if (patientId > 0)
            {
                if (hasWhere)
                {
                    SQL += " and p.patientid='" + patientId + "'";
                }
                else
                {
                    SQL += " where p.patientid='" + patientId + "'";
                    hasWhere = true;
                }
            }
            // isValidEnd is checked before isValidStart, so an end date alone still adds a lower
            // bound from DateFrom. If DateFrom was never set, that bound is 0001-01-01.
            if (dateRange.isValidEnd)
            {
                // Both bounds are cut to midnight, and the whole end day is included. For example,
                // DateTo 2021-04-22 gives an upper bound below '2021-04-23 00:00:00'.
                SQL += " and v.updateddt>='" + dateRange.DateFrom.ToString("yyyy-MM-dd")
                    + " 00:00:00' and v.updateddt<'" + dateRange.DateTo.AddDays(1).ToString("yyyy-MM-dd")
                    + " 00:00:00'";
            }
            else if (dateRange.isValidStart)
            {
                SQL += " and v.updateddt>='" + dateRange.DateFrom.ToString("yyyy-MM-dd") + " 00:00:00'";
            }
            return SQL;
        }

        /// <summary>
        /// For holding data to pass to the client.
        /// </summary>
        [Serializable]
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
            public SecondOpinion.ws.utility.VitalColors VitalColors { get; set; }
            public int alertFactor { get; set; }

            /// <summary>
            /// Constructor will load up data into fields.
            /// </summary>
            /// <param name="v">Vital to store with this object</param>
            public LoadedVitals(Vital v)
            {
                // This reads v.Patient and v.Patient.Site, so both must be available when the
                // object is built.
                Patient = v.Patient.FirstName + " " + v.Patient.LastName + " (" + v.Patient.VisibleID + ")";
                patientID = v.Patient.PatientID;

                // A value of -1 marks a missing reading and becomes "". Units and "/" are cleared
                // only when both pressures are missing. For example, 120 and -1 give "120", "",
                // the unit text and "/".
                NIBPSYS = v.NIBPSYS != -1 ? v.NIBPSYS.ToString() : "";
                NIBPDIA = v.NIBPDIA != -1 ? v.NIBPDIA.ToString() : "";
                BloodPressureUnits = v.NIBPSYS == -1 && v.NIBPDIA == -1 ? "" : v.NIBPUnits;
                BloodPressureDivider = v.NIBPSYS == -1 && v.NIBPDIA == -1 ? "" : "/";

                // Unit text is appended with no space. For example, PULS 72 with PULSUnits "bpm"
                // gives "72bpm".
                Pulse = v.PULS != -1 ? v.PULS.ToString() + v.PULSUnits : "";
                SPO2 = v.SPO2 != -1 ? v.SPO2.ToString() + v.SPO2Units : "";
                PP = v.PP != -1 ? v.PP.ToString() + v.PPUnits : "";
                HeartRate = v.HR != -1 ? v.HR.ToString() + v.HRUnits : "";

                WeightLBS = v.WeightLBS != -1 ? v.WeightLBS.ToString() + "lbs" : "";
                WeightKGS = v.WeightKGS != -1 ? v.WeightKGS.ToString() + "kgs" : "";
                // Both weights are passed as stored, including -1 for a missing one.
                WeightG = SecondOpinion.ws.utility.getWeightG(v.WeightKGS, v.WeightLBS);

                TemperatureF = v.TemperatureF != -1 ? v.TemperatureF.ToString() + "°F" : "";
                TemperatureC = v.TemperatureC != -1 ? v.TemperatureC.ToString() + "°C" : "";
                Respiration = v.Respiration != -1 ? v.Respiration.ToString() + v.RespirationUnits : "";

                UpdatedDT = v.UpdatedDt;
                SiteName = v.Patient.Site.Name;
                VitalColors = SecondOpinion.ws.utility.getVitalColors(v);
                alertFactor = v.alertFactor;
                VitalID = v.VitalID.ToString();

                A1C1 = v.A1C1 != -1 ? v.A1C1.ToString() + v.A1C1Units : "";
                EstimatedAverageGlucose = v.EstimatedAverageGlucose != -1 ? v.EstimatedAverageGlucose.ToString() + v.EstimatedAverageGlucoseUnits : "";
            }
        }

        /// <summary>
        /// Check whether the vital's UpdateDT is in the dateRange provided.
        /// </summary>
        /// <param name="v">Vital to check</param>
        /// <param name="dateRange">Range of date vital has to be in</param>
        /// <returns>Whether vital is in date range</returns>
        private bool isInDateRange(Vital v, DateRange dateRange)
        {
            // Only the date part of UpdatedDt is compared. For example, a vital at 2021-04-22
            // 18:30 passes when DateTo is 2021-04-22. The flag order matches GetSQLQuery.
            if (dateRange.isValidEnd)
            {
                return v.UpdatedDt.Date >= dateRange.DateFrom && v.UpdatedDt.Date <= dateRange.DateTo;
            }
            else if (dateRange.isValidStart)
            {
                return v.UpdatedDt.Date >= dateRange.DateFrom;
            }
            else
            {
                // With neither flag set, every vital is in range.
                return true;
            }
        }

        /// <summary>
        /// Main function on page.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            using (new UnitOfWorkScope())
            {
                // Set Variables
                DateRange dateRange = new DateRange
                {
                    DateFrom = new DateTime(2021, 04, 21)
                    ,isValidStart = true
                    ,isValidEnd = true
                    ,DateTo = new DateTime(2021, 04, 22)
                };
                int patientId = 163;

                Stopwatch testStopwatch = new Stopwatch();
                // Timing starts before the context is created and stops after it is disposed, so
                // both are included.
                testStopwatch.Start();
                SecondOpinionDbContext context = new SecondOpinionDbContext();
                try
                {
                }
                finally
                {
                    if (context != null)
                    {
                        context.Dispose();
                    }
                }
                testStopwatch.Stop();
                // Under ASP.NET, Console output is not written to the response, so this time does
                // not show on the page.
                Console.WriteLine("Time elapsed: {0}", testStopwatch.Elapsed);
            }
        }
    }
}
