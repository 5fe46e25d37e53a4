/*
 * Serves a patient portal's script callers with each patient's vital-sign readings: blood
 * pressure, pulse, SpO2, glucose, weight and temperature, each formatted as display text plus a
 * date. Every public method first checks that the patient ID is positive and that the session user
 * may see that patient, then opens a UnitOfWorkScope and queries the Vitals set.
 * GetEachLatestVitals picks the newest reading of each kind independently,
 * GetVitalSessionByVitalID reads all six from one record, and GetWeeklySet steps one reading
 * backward or forward from a date the caller sends back. Dates go out as "MM/dd/yyyy" and come
 * back in that form as the stepping cursor.
 */
using SecondOpinion.Bus;
using SecondOpinion.DataModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.ComponentModel;
using System.Globalization;

namespace SecondOpinion.bStrap.patientPortal.ws
{
    /// <summary>
    /// ScriptService lets browser script call these web methods, and EnableSession on each method
    /// is what makes Session["UserID"] readable in the access check.
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class VitalsWS : System.Web.Services.WebService
    {
        /// <summary>
        /// Returns the reading with the greatest CreatedDt, or a fresh Vital when the list is null
        /// or empty, so callers never get null; they rely on their own "&gt; 0" checks to decide
        /// whether the record holds data.
        /// </summary>
        private Vital GetLastRecord(List<Vital> vitals)
        {
            if (vitals != null && vitals.Count > 0)
            {
                // OrderBy is a stable sort, so when two readings share a CreatedDt, the one that
                // came later in the list is returned.
                return vitals.OrderBy(x => x.CreatedDt).LastOrDefault();
            }
            else
                return new Vital();
        }

        /// <summary>
        /// Grants access only when the session holds a user ID, that user and the patient both
        /// exist, and the bus-level rule approves the pair; any missing piece yields false rather
        /// than an exception.
        /// </summary>
        private bool UserHasAccessToPatient(int patientID)
        {
            using (var unitOfWork = new UnitOfWorkScope())
            {
                // A missing session entry short-circuits to a null user, so anonymous callers are
                // refused without a lookup; the stored value is converted with Convert.ToInt32
                // whatever its type.
                User user = Session["UserID"] == null ? null : SecondOpinionBus.Instance.Dal.GetUserByUserID(Convert.ToInt32(Session["UserID"]));
                Patient patient = unitOfWork.DbContext.Patients.Where(x => x.PatientID == patientID).FirstOrDefault();
                return user != null && patient != null && SecondOpinionBus.Instance.UserHasAccessToPatient(user, patient);
            }
        }

        /// <summary>
        /// Display text for one vital kind; Value starts as "No Data" so any kind left unfilled by
        /// a method still shows that text, while Date stays null.
        /// </summary>
        public class VitalInfo
        {
            public VitalInfo()
            {
                this.Value = "No Data";
            }

            public string Value { get; set; }
            public string Date { get; set; }
            public int SetsCount { get; set; }
        }

        public class GetEachLatestVitalsRequestClass
        {
            public int PatientID { get; set; }
        }

        /// <summary>
        /// Shared response shape for both the latest-per-kind lookup and the single-record lookup;
        /// PatientID is not filled by either method here, so it stays 0.
        /// </summary>
        public class GetEachLatestVitalsResponseClass
        {

            /// <summary>
            /// Every slot is created up front so the methods can assign Value and Date directly
            /// without null checks.
            /// </summary>
            public GetEachLatestVitalsResponseClass()
            {
                BP = new VitalInfo();
                PR = new VitalInfo();
                SPO2 = new VitalInfo();
                Glucose = new VitalInfo();
                WeightLB = new VitalInfo();
                TemperatureF = new VitalInfo();
            }

            public int PatientID { get; set; }
            public VitalInfo BP { get; set; }
            public VitalInfo PR { get; set; }
            public VitalInfo SPO2 { get; set; }
            public VitalInfo Glucose { get; set; }
            public VitalInfo WeightLB { get; set; }
            public VitalInfo TemperatureF { get; set; }
        }

        /// <summary>
        /// Builds six separate queries, one per vital kind, so each slot shows its own newest
        /// reading; a pulse-only record on Wednesday and a record with blood pressure on Monday
        /// give a PR date of Wednesday and a BP date of Monday. A refused or non-positive patient
        /// ID returns the default response with all six slots at "No Data", not null.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public GetEachLatestVitalsResponseClass GetEachLatestVitals(GetEachLatestVitalsRequestClass request)
        {
            var response = new GetEachLatestVitalsResponseClass();
            if (request.PatientID > 0 && UserHasAccessToPatient(request.PatientID))
            {
                using (var unitOfWork = new UnitOfWorkScope())
                {
                    // Each query filters in the data source but is materialized with ToList, so
                    // all matching readings of that kind are loaded and sorted in memory by
                    // GetLastRecord.
                    var bpVitals = unitOfWork.DbContext.Vitals.Where(x => (x.Patient != null && x.Patient.PatientID == request.PatientID) && x.NIBPSYS > 0).ToList();
                    var lastBPVital = GetLastRecord(bpVitals);

                    var prVitals = unitOfWork.DbContext.Vitals.Where(x => (x.Patient != null && x.Patient.PatientID == request.PatientID) && x.PULS > 0).ToList();
                    var lastprVital = GetLastRecord(prVitals);

                    var spo2Vitals = unitOfWork.DbContext.Vitals.Where(x => (x.Patient != null && x.Patient.PatientID == request.PatientID) && x.SPO2 > 0).ToList();
                    var lastspo2Vitals = GetLastRecord(spo2Vitals);

                    var glucoseVitals = unitOfWork.DbContext.Vitals.Where(x => (x.Patient != null && x.Patient.PatientID == request.PatientID) && x.EstimatedAverageGlucose > 0).ToList();
                    var lastglucoseVitals = GetLastRecord(glucoseVitals);

                    var weightVitals = unitOfWork.DbContext.Vitals.Where(x => (x.Patient != null && x.Patient.PatientID == request.PatientID) && x.WeightLBS > 0).ToList();
                    var lastweightVitals = GetLastRecord(weightVitals);

                    var temperatureVitals = unitOfWork.DbContext.Vitals.Where(x => (x.Patient != null && x.Patient.PatientID == request.PatientID) && x.TemperatureF > 0).ToList();
                    var lasttemperatureVitals = GetLastRecord(temperatureVitals);

                    // The "> 0" test screens out the empty Vital returned when no reading of this
                    // kind exists.
                    if (lastBPVital != null && lastBPVital.NIBPSYS > 0)
                    {
                        // Systolic 120, diastolic 80 and units "mmHg" produce "120/80 mmHg"; the
                        // units text is appended as stored, with a single space.
                        response.BP.Value = lastBPVital.NIBPSYS + "/" + lastBPVital.NIBPDIA + " " + lastBPVital.NIBPUnits;
                        // In a custom format string "/" is replaced by the current culture's date
                        // separator, and GetWeeklySet splits the returned text on '/' when it
                        // comes back.
                        response.BP.Date = lastBPVital.CreatedDt.ToString("MM/dd/yyyy");
                    }

                    if (lastprVital != null && lastprVital.PULS > 0)
                    {
                        response.PR.Value = lastprVital.PULS + " " + lastprVital.PULSUnits;
                        response.PR.Date = lastprVital.CreatedDt.ToString("MM/dd/yyyy");
                    }

                    if (lastspo2Vitals != null && lastspo2Vitals.SPO2 > 0)
                    {
                        response.SPO2.Value = lastspo2Vitals.SPO2 + " " + lastspo2Vitals.SPO2Units;
                        response.SPO2.Date = lastspo2Vitals.CreatedDt.ToString("MM/dd/yyyy");
                    }

                    if (lastglucoseVitals != null && lastglucoseVitals.EstimatedAverageGlucose > 0)
                    {
                        response.Glucose.Value = lastglucoseVitals.EstimatedAverageGlucose + " " + lastglucoseVitals.EstimatedAverageGlucoseUnits;
                        response.Glucose.Date = lastglucoseVitals.CreatedDt.ToString("MM/dd/yyyy");
                    }

                    if (lastweightVitals != null && lastweightVitals.WeightLBS > 0)
                    {
                        response.WeightLB.Value = lastweightVitals.WeightLBS + " lb";
                        response.WeightLB.Date = lastweightVitals.CreatedDt.ToString("MM/dd/yyyy");
                    }

                    if (lasttemperatureVitals != null && lasttemperatureVitals.TemperatureF > 0)
                    {
                        response.TemperatureF.Value = lasttemperatureVitals.TemperatureF + " °F";
                        response.TemperatureF.Date = lasttemperatureVitals.CreatedDt.ToString("MM/dd/yyyy");
                    }

                }
            }
            return response;
        }

        public class GetVitalSessionByVitalIDRequestClass
        {
            public int PatientID { get; set; }
            public int VitalID { get; set; }
        }

        /// <summary>
        /// Unlike GetEachLatestVitals, this returns null when either ID is not positive, access is
        /// refused, or no matching record exists, so callers must handle a null result.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public GetEachLatestVitalsResponseClass GetVitalSessionByVitalID(GetVitalSessionByVitalIDRequestClass request)
        {
            GetEachLatestVitalsResponseClass response = null;
            if (request.PatientID > 0 && request.VitalID > 0 && UserHasAccessToPatient(request.PatientID))
            {
                using (var unitOfWork = new UnitOfWorkScope())
                {

                    // Matching on both patient and vital ID means a vital ID belonging to another
                    // patient finds nothing and yields null.
                    var selectedRecord = unitOfWork.DbContext.Vitals.Where(x => (x.Patient != null && x.Patient.PatientID == request.PatientID) && x.VitalID == request.VitalID).FirstOrDefault();
                    if (selectedRecord != null)
                    {
                        // All filled slots share one CreatedDt date, and a kind whose value is not
                        // positive in this record keeps "No Data".
                        response = new GetEachLatestVitalsResponseClass();
                        if (selectedRecord.NIBPSYS > 0)
                        {
                            response.BP.Value = selectedRecord.NIBPSYS + "/" + selectedRecord.NIBPDIA + " " + selectedRecord.NIBPUnits;
                            response.BP.Date = selectedRecord.CreatedDt.ToString("MM/dd/yyyy");
                        }

                        if (selectedRecord.PULS > 0)
                        {
                            response.PR.Value = selectedRecord.PULS + " " + selectedRecord.PULSUnits;
                            response.PR.Date = selectedRecord.CreatedDt.ToString("MM/dd/yyyy");
                        }

                        if (selectedRecord.SPO2 > 0)
                        {
                            response.SPO2.Value = selectedRecord.SPO2 + " " + selectedRecord.SPO2Units;
                            response.SPO2.Date = selectedRecord.CreatedDt.ToString("MM/dd/yyyy");
                        }

                        if (selectedRecord.EstimatedAverageGlucose > 0)
                        {
                            response.Glucose.Value = selectedRecord.EstimatedAverageGlucose + " " + selectedRecord.EstimatedAverageGlucoseUnits;
                            response.Glucose.Date = selectedRecord.CreatedDt.ToString("MM/dd/yyyy");
                        }

                        if (selectedRecord.WeightLBS > 0)
                        {
                            response.WeightLB.Value = selectedRecord.WeightLBS + " lb";
                            response.WeightLB.Date = selectedRecord.CreatedDt.ToString("MM/dd/yyyy");
                        }

                        if (selectedRecord.TemperatureF > 0)
                        {
                            response.TemperatureF.Value = selectedRecord.TemperatureF + " °F";
                            response.TemperatureF.Date = selectedRecord.CreatedDt.ToString("MM/dd/yyyy");
                        }
                    }
                }
            }
            return response;
        }

        /// <summary>
        /// Counts the distinct (week, year) pairs among the readings, e.g. readings on a Monday and
        /// the following Wednesday give 1, while one on the next Monday makes 2; the ordering and
        /// per-group counts do not affect the number returned. A null list throws from LINQ.
        /// </summary>
        private int GetWeeklySetsCount(List<Vital> vitals)
        {
            var result =
                (from x in vitals
                 group x by new { Week = GetWeekOfYear(x.CreatedDt), Year = x.CreatedDt.Year } into g
                 select new { Week = g.Key.Week, Year = g.Key.Year, Count = g.Count() }
                 ).OrderBy(g => g.Year).ThenBy(g => g.Week).ToList();

            return result.Count();
        }

        /// <summary>
        /// Weeks start on Monday and week 1 is the week containing January 1, computed with the
        /// server's current-culture calendar, so results depend on the thread culture.
        /// </summary>
        private int GetWeekOfYear(DateTime date)
        {
            var cal = CultureInfo.CurrentCulture.Calendar;
            var weekNum = cal.GetWeekOfYear(date, CalendarWeekRule.FirstDay, DayOfWeek.Monday);

            return weekNum;
        }
        /// <summary>
        /// LastUsedDate is expected as month/day/year text, the same form returned in NewEndDate;
        /// IsForPrevious true steps to older readings, false to newer.
        /// </summary>
        public class GetPreviousWeeklySetRequestClass
        {
            public int PatientID { get; set; }
            public string LastUsedDate { get; set; }
            /// <summary>
            /// Must equal one of the exact case labels in GetWeeklySet; any other text leaves the
            /// response empty.
            /// </summary>
            public string VitalsSection { get; set; }
            public bool IsForPrevious { get; set; }
        }

        /// <summary>
        /// NewEndDate stays null when no reading is found, and the client can send it back as
        /// LastUsedDate to keep stepping.
        /// </summary>
        public class GetPreviousWeeklySetResponseClass
        {
            public GetPreviousWeeklySetResponseClass()
            {
                this.VitalInfo = new VitalInfo();
            }

            public string NewEndDate { get; set; }
            public VitalInfo VitalInfo { get; set; }
        }

        /// <summary>
        /// Returns the nearest reading of the chosen kind on another day than LastUsedDate, before
        /// it or after it. An empty response (null NewEndDate, "No Data") means no further reading
        /// in that direction, an unknown section, or a refused patient.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public GetPreviousWeeklySetResponseClass GetWeeklySet(GetPreviousWeeklySetRequestClass request)
        {
            var response = new GetPreviousWeeklySetResponseClass();
            if (request.PatientID > 0 && UserHasAccessToPatient(request.PatientID))
            {
                using (var unitOfWork = new UnitOfWorkScope())
                {
                    // A null LastUsedDate throws here, fewer than three parts throw
                    // IndexOutOfRangeException, and non-numeric parts throw FormatException, even
                    // when the section is unknown.
                    var strDate = request.LastUsedDate.Split('/');
                    DateTime lastUsedEndDate = new DateTime();
                    if (request.IsForPrevious == true)
                    {
                        // Parts are read as [0]=month, [1]=day, [2]=year; midnight plus the strict
                        // "<" below excludes every reading on that same day, so stepping back
                        // always moves to an earlier day.
                        lastUsedEndDate = new DateTime(Int32.Parse(strDate[2]), Int32.Parse(strDate[0]), Int32.Parse(strDate[1]), 0, 0, 0);
                    }
                    else
                    {
                        // Ending at 23:59:59 with the strict ">" below skips the rest of the given
                        // day, so stepping forward lands on a later day.
                        lastUsedEndDate = new DateTime(Int32.Parse(strDate[2]), Int32.Parse(strDate[0]), Int32.Parse(strDate[1]), 23, 59, 59);
                    }


                    Vital selectedRecord = null;
                    // Each case repeats the same pattern for one vital kind: filter by patient,
                    // positive value and date bound, then take the closest reading to the bound.
                    switch (request.VitalsSection)
                    {
                        case "Blood Pressure":
                            if (request.IsForPrevious == true)
                            {
                                // Sorting ascending and taking the last gives the newest reading
                                // before the bound; the sort runs in memory after ToList.
                                selectedRecord = unitOfWork.DbContext.Vitals.Where(x => (x.Patient != null && x.Patient.PatientID == request.PatientID) && (x.NIBPSYS > 0 && x.CreatedDt < lastUsedEndDate)).ToList().OrderBy(x => x.CreatedDt).LastOrDefault();
                            }
                            else
                            {
                                // Taking the first after an ascending sort gives the oldest
                                // reading after the bound, i.e. the next one forward.
                                selectedRecord = unitOfWork.DbContext.Vitals.Where(x => (x.Patient != null && x.Patient.PatientID == request.PatientID) && (x.NIBPSYS > 0 && x.CreatedDt > lastUsedEndDate)).ToList().OrderBy(x => x.CreatedDt).FirstOrDefault();
                            }
                            if (selectedRecord != null)
                            {
                                // NewEndDate and Date carry the same day text; the first becomes
                                // the next cursor, the second is for display.
                                response.NewEndDate = selectedRecord.CreatedDt.ToString("MM/dd/yyyy");
                                response.VitalInfo.Value = selectedRecord.NIBPSYS + "/" + selectedRecord.NIBPDIA + " " + selectedRecord.NIBPUnits;
                                response.VitalInfo.Date = selectedRecord.CreatedDt.ToString("MM/dd/yyyy");
                            }
                            break;
                        case "Heart Rate":
                            if (request.IsForPrevious == true)
                            {
                                selectedRecord = unitOfWork.DbContext.Vitals.Where(x => (x.Patient != null && x.Patient.PatientID == request.PatientID) && (x.PULS > 0 && x.CreatedDt < lastUsedEndDate)).ToList().OrderBy(x => x.CreatedDt).LastOrDefault();
                            }
                            else
                            {
                                selectedRecord = unitOfWork.DbContext.Vitals.Where(x => (x.Patient != null && x.Patient.PatientID == request.PatientID) && (x.PULS > 0 && x.CreatedDt > lastUsedEndDate)).ToList().OrderBy(x => x.CreatedDt).FirstOrDefault();
                            }
                            if (selectedRecord != null)
                            {
                                response.NewEndDate = selectedRecord.CreatedDt.ToString("MM/dd/yyyy");
                                response.VitalInfo.Value = selectedRecord.PULS + " " + selectedRecord.PULSUnits;
                                response.VitalInfo.Date = selectedRecord.CreatedDt.ToString("MM/dd/yyyy");
                            }
                            break;
                        case "SP02":
                            if (request.IsForPrevious == true)
                            {
                                selectedRecord = unitOfWork.DbContext.Vitals.Where(x => (x.Patient != null && x.Patient.PatientID == request.PatientID) && (x.SPO2 > 0 && x.CreatedDt < lastUsedEndDate)).ToList().OrderBy(x => x.CreatedDt).LastOrDefault();
                            }
                            else
                            {
                                selectedRecord = unitOfWork.DbContext.Vitals.Where(x => (x.Patient != null && x.Patient.PatientID == request.PatientID) && (x.SPO2 > 0 && x.CreatedDt > lastUsedEndDate)).ToList().OrderBy(x => x.CreatedDt).FirstOrDefault();
                            }
                            if (selectedRecord != null)
                            {
                                response.NewEndDate = selectedRecord.CreatedDt.ToString("MM/dd/yyyy");
                                response.VitalInfo.Value = selectedRecord.SPO2 + " " + selectedRecord.SPO2Units;
                                response.VitalInfo.Date = selectedRecord.CreatedDt.ToString("MM/dd/yyyy");
                            }
                            break;
                        case "Glucose":
                            if (request.IsForPrevious == true)
                            {
                                selectedRecord = unitOfWork.DbContext.Vitals.Where(x => (x.Patient != null && x.Patient.PatientID == request.PatientID) && (x.EstimatedAverageGlucose > 0 && x.CreatedDt < lastUsedEndDate)).ToList().OrderBy(x => x.CreatedDt).LastOrDefault();
                            }
                            else
                            {
                                selectedRecord = unitOfWork.DbContext.Vitals.Where(x => (x.Patient != null && x.Patient.PatientID == request.PatientID) && (x.EstimatedAverageGlucose > 0 && x.CreatedDt > lastUsedEndDate)).ToList().OrderBy(x => x.CreatedDt).FirstOrDefault();
                            }
                            if (selectedRecord != null)
                            {
                                response.NewEndDate = selectedRecord.CreatedDt.ToString("MM/dd/yyyy");
                                response.VitalInfo.Value = selectedRecord.EstimatedAverageGlucose + " " + selectedRecord.EstimatedAverageGlucoseUnits;
                                response.VitalInfo.Date = selectedRecord.CreatedDt.ToString("MM/dd/yyyy");
                            }
                            break;
                        case "Weight":
                            if (request.IsForPrevious == true)
                            {
                                selectedRecord = unitOfWork.DbContext.Vitals.Where(x => (x.Patient != null && x.Patient.PatientID == request.PatientID) && (x.WeightLBS > 0 && x.CreatedDt < lastUsedEndDate)).ToList().OrderBy(x => x.CreatedDt).LastOrDefault();
                            }
                            else
                            {
                                selectedRecord = unitOfWork.DbContext.Vitals.Where(x => (x.Patient != null && x.Patient.PatientID == request.PatientID) && (x.WeightLBS > 0 && x.CreatedDt > lastUsedEndDate)).ToList().OrderBy(x => x.CreatedDt).FirstOrDefault();
                            }
                            if (selectedRecord != null)
                            {
                                response.NewEndDate = selectedRecord.CreatedDt.ToString("MM/dd/yyyy");
                                response.VitalInfo.Value = selectedRecord.WeightLBS + " lb";
                                response.VitalInfo.Date = selectedRecord.CreatedDt.ToString("MM/dd/yyyy");
                            }
                            break;
                        case "Temperature":
                            if (request.IsForPrevious == true)
                            {
                                selectedRecord = unitOfWork.DbContext.Vitals.Where(x => (x.Patient != null && x.Patient.PatientID == request.PatientID) && (x.TemperatureF > 0 && x.CreatedDt < lastUsedEndDate)).ToList().OrderBy(x => x.CreatedDt).LastOrDefault();
                            }
                            else
                            {
                                selectedRecord = unitOfWork.DbContext.Vitals.Where(x => (x.Patient != null && x.Patient.PatientID == request.PatientID) && (x.TemperatureF > 0 && x.CreatedDt > lastUsedEndDate)).ToList().OrderBy(x => x.CreatedDt).FirstOrDefault();
                            }
                            if (selectedRecord != null)
                            {
                                response.NewEndDate = selectedRecord.CreatedDt.ToString("MM/dd/yyyy");
                                response.VitalInfo.Value = selectedRecord.TemperatureF + " °F";
                                response.VitalInfo.Date = selectedRecord.CreatedDt.ToString("MM/dd/yyyy");
                            }
                            break;
                        // An unrecognized section skips all queries, but the date has already been
                        // parsed above, so a bad date still throws.
                        default:
                            break;
                    }
                }
            }
            return response;
        }
    }
}
