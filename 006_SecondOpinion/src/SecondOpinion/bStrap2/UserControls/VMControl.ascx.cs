/*
 * Loads patient vital-sign records and binds them to ListView controls, either as one combined
 * list or as one list per measurement type. Every load method builds a DateRange from the DateFrom
 * and DateTo request values. It then fetches Vital entities and projects each one into a
 * LoadedVitals display row: loadVitals uses raw SQL from GetSQLQuery, and the per-type methods use
 * LINQ followed by the in-memory isInDateRange check. The same user check then drops rows for
 * patient-restricted users and hides edit buttons for users who are neither coordinators nor one
 * of the two admin roles, before the list is bound. lstvVitals_ItemDataBound then wires each
 * patient link to client-side navigation.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Linq.Expressions;


namespace SecondOpinion.bStrap2.UserControls
{
    public partial class VMControl : SOBaseUserControl
    {
        /// <summary>
        /// Display row built from one Vital. Numeric readings use -1 to mean "not recorded", and
        /// each one becomes either an empty string or the value followed directly by its unit text,
        /// with no space. The markup binds to these string properties, so they carry formatting and
        /// not numbers. Marked serializable so instances can pass through .NET runtime
        /// serialization.
        /// </summary>
        [Serializable]
        private class LoadedVitals
        {
            /// <summary>
            /// Create the new LoadedVitals class, setting all of the values to the value of the Vital object
            /// </summary>
            /// <param name="v"></param>
            public LoadedVitals(Vital v)
            {
                // Produces "First Last (VisibleID)". It reads the Patient navigation property, so
                // the Vital's Patient must be available when the constructor runs.
                Patient = v.Patient.FirstName + " " + v.Patient.LastName + " (" + v.Patient.VisibleID + ")";
                patientID = v.Patient.PatientID;
                // The -1 sentinel becomes an empty string so the cell renders blank instead of
                // showing "-1". Systolic and diastolic carry no unit here because the shared unit
                // goes in BloodPressureUnits.
                NIBPSYS = (v.NIBPSYS == -1) ? "" : v.NIBPSYS.ToString();
                NIBPDIA = (v.NIBPDIA == -1) ? "" : v.NIBPDIA.ToString();
                // The unit and the divider appear when either pressure is present. For example,
                // NIBPSYS 120 with NIBPDIA -1 gives "120", "", "/" and the unit, so a
                // half-recorded reading still shows the slash.
                BloodPressureUnits = (v.NIBPSYS != -1 || v.NIBPDIA != -1) ? v.NIBPUnits : "";
                BloodPressureDivider = (v.NIBPSYS != -1 || v.NIBPDIA != -1) ? "/" : "";
                // Only -1 blanks the field, so a recorded 0 still shows as "0" followed by the
                // unit.
                Pulse = (v.PULS == -1) ? "" : v.PULS.ToString() + v.PULSUnits;
                SPO2 = (v.SPO2 == -1) ? "" : v.SPO2.ToString() + v.SPO2Units;
                PP = (v.PP == -1) ? "" : v.PP.ToString() + v.PPUnits;
                HeartRate = (v.HR == -1) ? "" : v.HR.ToString() + v.HRUnits;
                WeightLBS = (v.WeightLBS == -1) ? "" : v.WeightLBS.ToString() + "lbs";
                WeightKGS = (v.WeightKGS == -1) ? "" : v.WeightKGS.ToString() + "kgs";
                // Unlike the other weight fields, this value is computed by the utility from both
                // the kilogram and pound readings. The -1 sentinels are passed through to it
                // unchanged.
                WeightG = SecondOpinion.ws.utility.getWeightG(v.WeightKGS, v.WeightLBS);
                TemperatureF = (v.TemperatureF == -1) ? "" : v.TemperatureF.ToString() + "°F";
                TemperatureC = (v.TemperatureC == -1) ? "" : v.TemperatureC.ToString() + "°C";
                Respiration = (v.Respiration == -1) ? "" : v.Respiration.ToString() + v.RespirationUnits;
                UpdatedDT = v.UpdatedDt;
                SiteName = v.Patient.Site.Name;
                // Colour data for the row is derived by the utility from the whole Vital, not from
                // the formatted strings above.
                VitalColors = SecondOpinion.ws.utility.getVitalColors(v);
                alertFactor = v.alertFactor;
                VitalID = v.VitalID.ToString();
                A1C1 = (v.A1C1 == -1) ? "" : v.A1C1.ToString() + v.A1C1Units;
                EstimatedAverageGlucose = (v.EstimatedAverageGlucose == -1) ? "" :
                                                v.EstimatedAverageGlucose.ToString() + v.EstimatedAverageGlucoseUnits;
                ErroredDate = v.ErroredDate;

                // Builds one icon strip, with a Font Awesome icon for each reading group that has
                // a value greater than 0. The test here is > 0 rather than != -1, so a stored 0
                // shows its number in the text field but gets no icon. Only systolic pressure,
                // pulse, SPO2, glucose, pound weight and Fahrenheit temperature are checked.
                string availableValues = (v.NIBPSYS > 0
                                             ? "<i class='fas fa-heart text-primary'></i>&nbsp" : "")
                                        + (v.PULS > 0
                                             ? "<i class='fas fa-heartbeat text-warning'></i>&nbsp" : "")
                                        + (v.SPO2 > 0
                                             ? "<i class='fas fa-lungs text-success'></i>&nbsp" : "")
                                        + (v.EstimatedAverageGlucose > 0
                                             ? "<i class='fas fa-syringe text-danger'></i>&nbsp" : "")
                                        + (v.WeightLBS > 0                                           
                                             ? "<i class='fas fa-weight text-secondary'></i>&nbsp" : "")
                                        + (v.TemperatureF > 0                                            
                                             ? "<i class='fas fa-temperature-low text-info'></i>&nbsp" : "");
                // The same strip goes to all six properties, so each per-type list template can
                // bind its own property name and still show identical icons.
                SPO2AvailableValues = TemperatureFAvailableValues = BloodPressureAvailableValues = HeartRateAvailableValues =
                    WeightLBSAvailableValues = EstimatedAverageGlucoseAvailableValues = availableValues;
            }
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
            public bool ErroredDate { get; set; }
            public string VitalID { get; set; }
            public DateTime UpdatedDT { get; set; }
            public string SiteName { get; set; }
            public SecondOpinion.ws.utility.VitalColors VitalColors { get; set; }
            public int alertFactor { get; set; }

            public string SPO2AvailableValues { get; set; }

            public string TemperatureFAvailableValues { get; set; }

            public string BloodPressureAvailableValues { get; set; }

            public string HeartRateAvailableValues { get; set; }

            public string WeightLBSAvailableValues { get; set; }

            public string EstimatedAverageGlucoseAvailableValues { get; set; }
        }
        /// <summary>
        /// Optional date filter taken from the request. When a value is missing or fails to parse,
        /// its flag stays false and its date is DateTime.MinValue, which is the default and also
        /// what TryParse writes on failure.
        /// </summary>
        public class DateRange
        {
            public DateTime DateFrom { get; set; }
            public DateTime DateTo { get; set; }
            public bool isValidStart { get; set; }
            public bool isValidEnd { get; set; }
            /// <summary>
            /// HttpRequest's indexer searches the query string, form, cookies and server variables,
            /// so DateFrom and DateTo can arrive by any of these.
            /// </summary>
            public DateRange(System.Web.HttpRequest request)
            {
                if (request["DateFrom"] != null)
                {
                    DateTime parsedStart;
                    // TryParse uses the server's current culture, so a value such as "03/04" is
                    // read as month/day or day/month depending on that culture.
                    this.isValidStart = DateTime.TryParse(request["DateFrom"], out parsedStart);
                    this.DateFrom = parsedStart;
                }
                if (request["DateTo"] != null)
                {
                    DateTime parsedEnd;
                    this.isValidEnd = DateTime.TryParse(request["DateTo"], out parsedEnd);
                    this.DateTo = parsedEnd;
                }
            }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
           
        }
        /// <summary>
        /// In-memory form of the date filter, used by every per-type loader after ToList. A method
        /// like this cannot be translated by LINQ to Entities, so it has to run on materialised
        /// objects. It compares the vital's date at midnight against the bounds, so a vital at
        /// 23:00 on the end day still passes. If only the end is valid, DateFrom is
        /// DateTime.MinValue and every vital passes the lower bound.
        /// </summary>
        private bool isInDateRange(Vital v, DateRange dateRange)
        {
            if (dateRange.isValidEnd)
            {
                return v.UpdatedDt.Date >= dateRange.DateFrom && v.UpdatedDt.Date <= dateRange.DateTo;
            }
            else
            {
                if (dateRange.isValidStart)
                {
                    return v.UpdatedDt.Date >= dateRange.DateFrom;
                }
                else
                {
                    // If neither bound parsed, or only the start is missing, there is no filtering
                    // and every vital is kept.
                    return true;
                }
            }
        }
        /// <summary>
        /// Builds the SQL text for loadVitals from three optional parts: a site OR-group, a patient
        /// condition and a date window. hasWhereClause records whether a WHERE has been written, so
        /// each later condition is joined with " and" or starts with " where". The result is passed
        /// to DbSet.SqlQuery, which maps the selected columns onto Vital entities.
        /// </summary>
        private string GetSQLQuery(DateRange dateRange, List<int> siteIds, int patientId)
        {
            //This function create the query we need to use as its too complex for LinQ (takes 30s) to produce the same query.
            string sql = "select * from vital as v join patient as p on v.patient_patientid = p.patientid";
            bool hasWhereClause = false;
            // A null or empty list adds neither the site join nor the site condition, so the query
            // is not limited by site at all. Callers that mean "no sites" have to avoid calling
            // this with an empty list.
            if(siteIds != null && siteIds.Count() > 0)
            {
                hasWhereClause = true;
                sql = sql + " join site as s on p.site_siteid = s.siteid where (";
                // Writes one equality per id. For example, ids [3, 7] give "where (s.siteid ='3'
                // or s.siteid ='7')". The parentheses added after the loop keep the OR group
                // together, so a later " and" applies to the whole group.
                for (int i=0;i<siteIds.Count();i++)
                {
                    sql = sql + "s.siteid ='" + siteIds[i] + "'";

                    // This adds " or" between items only, so there is no trailing "or" after the
                    // last id.
                    if (i+1!=siteIds.Count())
                    {
                        sql = sql + " or ";
                    }
                }
                sql = sql + ")";
            }
            // Zero and negative ids add no patient condition.
            if (patientId > 0)
            {
                if (hasWhereClause )
                {
                    sql = sql + " and p.patientid='" + patientId + "'";
                }
                else
                {
                    sql = sql + " where p.patientid='" + patientId + "'";
                    hasWhereClause = true;
                }
            }
            // The connector is chosen after the site and patient parts, so the date condition
            // attaches correctly whether or not a WHERE already exists.
            string dateJoin = hasWhereClause ? " and" : " where";
            if (dateRange.isValidEnd)
            {
                //The range runs from 00:00:00 on the start date
                //up to, but not including, 00:00:00 on the day after the end date
                sql = sql + dateJoin + " v.updateddt>='" + dateRange.DateFrom.ToString("yyyy-MM-dd") + " 00:00:00'"
                            + " and v.updateddt<'" + dateRange.DateTo.AddDays(1).ToString("yyyy-MM-dd") + " 00:00:00'";
            }else
            {
                // With only a start date, the window is open-ended. With neither date, no date
                // condition is added.
                if (dateRange.isValidStart)
                {
                    sql = sql + dateJoin + " v.updateddt>='" + dateRange.DateFrom.ToString("yyyy-MM-dd") + " 00:00:00'";
                }
            }
            return sql;
        }
        /// <summary>
        /// Fills lstvVitals with every vital in the date range for either the selected patient, the
        /// user's accessible sites, or a given site. When includeDescendents is true, the given
        /// site's descendant sites are included. Each branch opens its own SecondOpinionDbContext.
        /// Both ToList calls run inside that using block, so the LoadedVitals constructor reads
        /// Patient and Site while the context is still open. unitOfWork is used only for the user
        /// lookup.
        /// </summary>
        public void loadVitals(UnitOfWorkScope unitOfWork, Site site, bool includeDescendents)
        {
            
            IList<LoadedVitals> vitals = new List<LoadedVitals>();

            DateRange dateRange = new DateRange(FormBasePage.Request);
            
            // PatientID -1 means no patient is selected. Any value above that takes the
            // single-patient query with no site restriction.
            if (FormBasePage.PatientID > -1) //single patient
            {
                using(SecondOpinionDbContext ctx = new SecondOpinionDbContext())
                {
                    vitals = ctx.Vitals.SqlQuery(GetSQLQuery(dateRange, null, FormBasePage.PatientID))
                    .ToList().Select(v => new LoadedVitals(v)).ToList();
                       
                }
            }
            // With no site and no patient, the query covers every site that Bus reports as
            // accessible to the current user.
            if (site == null && FormBasePage.PatientID == -1) //super+service admin
            {
                //For super and service admins, we'l get back a list of all sites, and we need to query anyway
                //As it takes several minutes to return all of the values
                var sites = Bus.GetUserAccessibleSites(FormBasePage.CurrentUser).ToList();
                List<int> siteIds = sites.Select(x => x.SiteID).ToList();
                // Without this guard, an empty site list would make GetSQLQuery drop the site
                // filter and return vitals from every site. With no accessible sites, vitals stays
                // empty instead.
                if (siteIds.Count > 0)
                using (SecondOpinionDbContext ctx = new SecondOpinionDbContext())
                {
                    vitals = ctx.Vitals.SqlQuery(GetSQLQuery(dateRange, siteIds, 0)).ToList().Select(v => new LoadedVitals(v)).ToList();
                }
            }
            // These branches run one after another and each assigns vitals outright. The site
            // branch runs only when no patient is selected.
            if (site != null && FormBasePage.PatientID < 0)
            {
                if (includeDescendents) //most of the time
                {
                    // The starting site is added to its descendant list so that its own vitals are
                    // included along with those of the sites below it.
                    var sites = Bus.getSiteDescendents(site, FormBasePage.CurrentUser, false);
                    sites.Add(site);
                    List<int> siteIds = sites.Select(x => x.SiteID).ToList();
                    using (SecondOpinionDbContext ctx = new SecondOpinionDbContext())
                    {
                        vitals = ctx.Vitals.SqlQuery(GetSQLQuery(dateRange, siteIds, 0)).ToList().Select(v => new LoadedVitals(v)).ToList();
                    }
                }else
                {
                    using (SecondOpinionDbContext ctx = new SecondOpinionDbContext())
                    {
                        // Without descendants, the query is limited to the one site id.
                        var patientVitals = ctx.Vitals.SqlQuery(GetSQLQuery(dateRange, new List<int>() { site.SiteID }, 0)).ToList();
                        vitals = patientVitals.Select(v => new LoadedVitals(v)).ToList();
                    }

                }
            }

            // This runs after every branch. If the user id matches no user, both the patient
            // restriction and the edit-button hiding are skipped.
            var currentUser = unitOfWork.DbContext.Users.Where(u=>u.UserID==this.CurrentUserID).FirstOrDefault();
            if (currentUser != null)
            {
                // A restricted user keeps only rows whose patient appears in that user's Patients
                // collection. Rows for any other patient are removed after loading, not in the
                // query.
                if (currentUser.RestrictedByPatient)
                { //Do some filtering
                    vitals = vitals.Where(l => currentUser.Patients.Any(cp => cp.PatientID == l.patientID)).ToList();
                }
                // The role strings are compared exactly, including case. Only coordinators,
                // "serviceadmin" and "supersiteadmin" keep the edit buttons. ScriptManager ignores
                // a second registration with the same type and key, so when several load methods
                // run in one request the hide script is emitted once.
                if (!currentUser.CoordinatorAttr && !(currentUser.Roles == "serviceadmin" || currentUser.Roles == "supersiteadmin"))
                {
                    string scriptname="$('.editButton').hide();";
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "hideEditButton", scriptname, true);
                }
            }
            // The list is made visible and bound even when vitals is empty, so the ListView's
            // empty template can show.
            lstvVitals.Visible = true;
            lstvVitals.DataSource = vitals;
            lstvVitals.DataBind();
        }
        /// <summary>
        /// Wires each data row's patient link to client-side navigation instead of a postback.
        /// Header, footer and empty rows are skipped.
        /// </summary>
        protected void lstvVitals_ItemDataBound(object sender, ListViewItemEventArgs e)
        {
            if (e.Item.ItemType == ListViewItemType.DataItem)
            {
                var lnkPatient = e.Item.FindControl("lnkPatient") as LinkButton;
                if (lnkPatient != null)
                {
                    // patientID is read from a markup attribute on the LinkButton, not from the
                    // data item, so the template has to set that attribute.
                    var patientID = lnkPatient.Attributes["patientID"].ToString();
                    // This calls ObjHandler in the parent window to open the patient and then
                    // select the home tab. The trailing "return false" stops the LinkButton from
                    // posting back.
                    lnkPatient.OnClientClick = "parent.ObjHandler.navigate('Patient', '" + patientID + "', false);parent.ObjHandler.selectHomeTab();return false;";
                }
            }
        }


        /*This is the NIBP Section, For BloodPressure*/
        public void loadNIBP(UnitOfWorkScope unitOfWork)
        {
            /*query for NIBP*/
            IList<LoadedVitals> vitals = new List<LoadedVitals>();
            // Each per-type loader parses the request dates on its own, so all of them filter with
            // the same DateFrom and DateTo.
            DateRange dateRange = new DateRange(FormBasePage.Request);
            
            // The per-type lists load data only when a patient is selected. Otherwise an empty
            // list is bound.
            if (FormBasePage.PatientID > -1)
            {
                // The database filter keeps the patient's vitals that have either pressure above
                // 0, which excludes the -1 sentinel. The date check runs after ToList because
                // isInDateRange is a C# method. These loaders query through unitOfWork's context
                // rather than opening their own.
                vitals = unitOfWork.DbContext.Vitals.Where(v => v.Patient.PatientID == FormBasePage.PatientID 
                                                                && (v.NIBPDIA>0||v.NIBPSYS>0))
                    .ToList().Where(v => isInDateRange(v,dateRange)).Select(v => new LoadedVitals(v)).ToList();
            }

            // This is the same user check and edit-button hiding as in loadVitals.
            var currentUser = unitOfWork.DbContext.Users.Where(u => u.UserID == this.CurrentUserID).FirstOrDefault();
            if (currentUser != null)
            {
                if (currentUser.RestrictedByPatient)
                { //Do some filtering
                    vitals = vitals.Where(l => currentUser.Patients.Any(cp => cp.PatientID == l.patientID)).ToList();
                }
                if (!currentUser.CoordinatorAttr && !(currentUser.Roles == "serviceadmin" || currentUser.Roles == "supersiteadmin"))
                {
                    string scriptname = "$('.editButton').hide();";
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "hideEditButton", scriptname, true);
                }
            }
            // lstvNIBP is bound even when no patient is selected, which leaves it showing an empty
            // list.
            lstvNIBP.Visible = true;
            lstvNIBP.DataSource = vitals;
            lstvNIBP.DataBind();


        }
        /*This is the SPO2 Section*/
        public void loadSPO2(UnitOfWorkScope unitOfWork)
        {
            /*query for SPO2*/
            IList<LoadedVitals> vitals = new List<LoadedVitals>();
            DateRange dateRange = new DateRange(FormBasePage.Request);
            // The pattern is the same as loadNIBP, filtered on SPO2 > 0.
            if (FormBasePage.PatientID > -1)
            {
                vitals = unitOfWork.DbContext.Vitals.Where(v => v.Patient.PatientID == FormBasePage.PatientID
                                                                && v.SPO2 > 0)
                    .ToList().Where(v => isInDateRange(v, dateRange)).Select(v => new LoadedVitals(v)).ToList();
            }

            var currentUser = unitOfWork.DbContext.Users.Where(u => u.UserID == this.CurrentUserID).FirstOrDefault();
            if (currentUser != null)
            {
                if (currentUser.RestrictedByPatient)
                { //Do some filtering
                    vitals = vitals.Where(l => currentUser.Patients.Any(cp => cp.PatientID == l.patientID)).ToList();
                }
                if (!currentUser.CoordinatorAttr && !(currentUser.Roles == "serviceadmin" || currentUser.Roles == "supersiteadmin"))
                {
                    string scriptname = "$('.editButton').hide();";
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "hideEditButton", scriptname, true);
                }
            }
            lstvSPO2.Visible = true;
            lstvSPO2.DataSource = vitals;
            lstvSPO2.DataBind();


        }
        /*This is the All HeartRate Section PP,Pulse,Heart Rate*/
        public void loadAllHR(UnitOfWorkScope unitOfWork, List<string> columns)
        {
            /*query for AllHeartRate*/
            IList<LoadedVitals> vitals = new List<LoadedVitals>();

            DateRange dateRange = new DateRange(FormBasePage.Request);
            // Builds one list from three separate queries for PP, pulse and heart rate, and hides
            // the table columns for types not listed in columns. The names must match exactly, for
            // example "Heart Rate" with its space.
            if (FormBasePage.PatientID > -1)
            {
                // Accumulates jQuery hide calls for the excluded columns. The CSS classes colPP,
                // colPulse and colHeartRate must match the column markup.
                string scriptname = "";
                if (columns.Contains("PP"))
                {
                    var patientVitals = unitOfWork.DbContext.Vitals.Where(v => v.Patient.PatientID == FormBasePage.PatientID
                                                                && v.PP > 0)
                        .ToList().Where(v => isInDateRange(v, dateRange));
                    List<LoadedVitals> vitalsPP = patientVitals.Select(v => new LoadedVitals(v)).ToList();
                    // Concat appends instead of merging, so a vital with PP, pulse and heart rate
                    // all above 0 appears three times when all three columns are requested, once
                    // from each query.
                    vitals = vitals.Concat(vitalsPP).ToList();
                }
                else
                {
                    scriptname += "$('.colPP').hide();";
                }
                if (columns.Contains("Pulse"))
                {
                    var patientVitals = unitOfWork.DbContext.Vitals.Where(v => v.Patient.PatientID == FormBasePage.PatientID
                                                                && v.PULS > 0)
                        .ToList().Where(v => isInDateRange(v, dateRange));
                    List<LoadedVitals> vitalsPULS = patientVitals.Select(v => new LoadedVitals(v)).ToList();
                    vitals = vitals.Concat(vitalsPULS).ToList();
                }
                else
                {
                    scriptname += "$('.colPulse').hide();";
                }

                if (columns.Contains("Heart Rate"))
                {
                    var patientVitals = unitOfWork.DbContext.Vitals.Where(v => v.Patient.PatientID == FormBasePage.PatientID
                                                                && v.HR > 0)
                        .ToList().Where(v => isInDateRange(v, dateRange));
                    List<LoadedVitals> vitalsHR = patientVitals.Select(v => new LoadedVitals(v)).ToList();
                    vitals = vitals.Concat(vitalsHR).ToList();
                }
                else
                {
                    scriptname += "$('.colHeartRate').hide();";
                }
                // This registers even an empty script when all three types are requested. Its key
                // "DoHiding" is separate from "hideEditButton", so both scripts are emitted.
                ScriptManager.RegisterStartupScript(this, GetType(), "DoHiding", scriptname, true);


            }
            /*This security stuff is all Identical throughout*/
            var currentUser = unitOfWork.DbContext.Users.Where(u => u.UserID == this.CurrentUserID).FirstOrDefault();
            if (currentUser != null)
            {
                if (currentUser.RestrictedByPatient)
                { //Do some filtering
                    vitals = vitals.Where(l => currentUser.Patients.Any(cp => cp.PatientID == l.patientID)).ToList();
                }
                // This is the same edit-button rule as in the other loaders.
                if (!currentUser.CoordinatorAttr&&!(currentUser.Roles == "serviceadmin" || currentUser.Roles == "supersiteadmin"))
                {
                    var scriptname = "$('.editButton').hide();";
                    ScriptManager.RegisterStartupScript(this, GetType(), "hideEditButton", scriptname, true);
                }
            }
            lstvAllHR.Visible = true;
            lstvAllHR.DataSource = vitals;
            lstvAllHR.DataBind();
        }

        /*This is the Respiration*/
        public void loadRespiration(UnitOfWorkScope unitOfWork)
        {
            /*query for Respiration*/
            IList<LoadedVitals> vitals = new List<LoadedVitals>();
            DateRange dateRange = new DateRange(FormBasePage.Request);
            if (FormBasePage.PatientID > -1)
            {
                // The pattern is the same as loadNIBP, filtered on Respiration > 0.
                vitals = unitOfWork.DbContext.Vitals.Where(v => v.Patient.PatientID == FormBasePage.PatientID
                                                                && v.Respiration > 0)
                    .ToList().Where(v => isInDateRange(v, dateRange)).Select(v => new LoadedVitals(v)).ToList();
            }

            var currentUser = unitOfWork.DbContext.Users.Where(u => u.UserID == this.CurrentUserID).FirstOrDefault();
            if (currentUser != null)
            {
                if (currentUser.RestrictedByPatient)
                { //Do some filtering
                    vitals = vitals.Where(l => currentUser.Patients.Any(cp => cp.PatientID == l.patientID)).ToList();
                }
                if (!currentUser.CoordinatorAttr && !(currentUser.Roles == "serviceadmin" || currentUser.Roles == "supersiteadmin"))
                {
                    string scriptname = "$('.editButton').hide();";
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "hideEditButton", scriptname, true);
                }
            }
            lstvRespiration.Visible = true;
            lstvRespiration.DataSource = vitals;
            lstvRespiration.DataBind();
        }

        /*This is the WeightKG*/
        public void loadWeightKGS(UnitOfWorkScope unitOfWork)
        {
            /*query for WeightKG*/
            IList<LoadedVitals> vitals = new List<LoadedVitals>();
            DateRange dateRange = new DateRange(FormBasePage.Request);
            if (FormBasePage.PatientID > -1)
            {
                // Only the kilogram reading is tested, so a vital that recorded weight only in
                // pounds does not appear here.
                vitals = unitOfWork.DbContext.Vitals.Where(v => v.Patient.PatientID == FormBasePage.PatientID
                                                                && v.WeightKGS > 0)
                    .ToList().Where(v => isInDateRange(v, dateRange)).Select(v => new LoadedVitals(v)).ToList();
            }


            var currentUser = unitOfWork.DbContext.Users.Where(u => u.UserID == this.CurrentUserID).FirstOrDefault();
            if (currentUser != null)
            {
                if (currentUser.RestrictedByPatient)
                { //Do some filtering
                    vitals = vitals.Where(l => currentUser.Patients.Any(cp => cp.PatientID == l.patientID)).ToList();
                }
                if (!currentUser.CoordinatorAttr && !(currentUser.Roles == "serviceadmin" || currentUser.Roles == "supersiteadmin"))
                {
                    string scriptname = "$('.editButton').hide();";
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "hideEditButton", scriptname, true);
                }
            }
            lstvWeightKGS.Visible = true;
            lstvWeightKGS.DataSource = vitals;
            lstvWeightKGS.DataBind();
        }

        /*This is the WeightLBS*/
        public void loadWeightLBS(UnitOfWorkScope unitOfWork)
        {
            /*query for WeightLBS*/
            IList<LoadedVitals> vitals = new List<LoadedVitals>();
            DateRange dateRange = new DateRange(FormBasePage.Request);
            if (FormBasePage.PatientID > -1)
            {
                // Only the pound reading is tested, which mirrors loadWeightKGS.
                vitals = unitOfWork.DbContext.Vitals.Where(v => v.Patient.PatientID == FormBasePage.PatientID
                                                                && v.WeightLBS > 0)
                    .ToList().Where(v => isInDateRange(v, dateRange)).Select(v => new LoadedVitals(v)).ToList();
            }


            var currentUser = unitOfWork.DbContext.Users.Where(u => u.UserID == this.CurrentUserID).FirstOrDefault();
            if (currentUser != null)
            {
                if (currentUser.RestrictedByPatient)
                { //Do some filtering
                    vitals = vitals.Where(l => currentUser.Patients.Any(cp => cp.PatientID == l.patientID)).ToList();
                }
                if (!currentUser.CoordinatorAttr && !(currentUser.Roles == "serviceadmin" || currentUser.Roles == "supersiteadmin"))
                {
                    string scriptname = "$('.editButton').hide();";
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "hideEditButton", scriptname, true);
                }
            }
            lstvWeightLBS.Visible = true;
            lstvWeightLBS.DataSource = vitals;
            lstvWeightLBS.DataBind();
        }

        /*This is the A1C1 Testing*/
        public void loadA1C1(UnitOfWorkScope unitOfWork)
        {
            /*query for A1C1*/
            IList<LoadedVitals> vitals = new List<LoadedVitals>();
            DateRange dateRange = new DateRange(FormBasePage.Request);
            if (FormBasePage.PatientID > -1)
            {
                // The pattern is the same as loadNIBP, filtered on A1C1 > 0.
                vitals = unitOfWork.DbContext.Vitals.Where(v => v.Patient.PatientID == FormBasePage.PatientID
                                                                && v.A1C1 > 0)
                    .ToList().Where(v => isInDateRange(v, dateRange)).Select(v => new LoadedVitals(v)).ToList();
            }


            var currentUser = unitOfWork.DbContext.Users.Where(u => u.UserID == this.CurrentUserID).FirstOrDefault();
            if (currentUser != null)
            {
                if (currentUser.RestrictedByPatient)
                { //Do some filtering
                    vitals = vitals.Where(l => currentUser.Patients.Any(cp => cp.PatientID == l.patientID)).ToList();
                }
                if (!currentUser.CoordinatorAttr && !(currentUser.Roles == "serviceadmin" || currentUser.Roles == "supersiteadmin"))
                {
                    string scriptname = "$('.editButton').hide();";
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "hideEditButton", scriptname, true);
                }
            }
            lstvA1C1.Visible = true;
            lstvA1C1.DataSource = vitals;
            lstvA1C1.DataBind();
        }
        public void loadGlucose(UnitOfWorkScope unitOfWork)
        {
            /*query for Glucose*/
            IList<LoadedVitals> vitals = new List<LoadedVitals>();
            DateRange dateRange = new DateRange(FormBasePage.Request);
            if (FormBasePage.PatientID > -1)
            {
                // This filters on the estimated average glucose value only.
                vitals = unitOfWork.DbContext.Vitals.Where(v => v.Patient.PatientID == FormBasePage.PatientID
                                                                && v.EstimatedAverageGlucose > 0)
                    .ToList().Where(v => isInDateRange(v, dateRange)).Select(v => new LoadedVitals(v)).ToList();
            }


            var currentUser = unitOfWork.DbContext.Users.Where(u => u.UserID == this.CurrentUserID).FirstOrDefault();
            if (currentUser != null)
            {
                if (currentUser.RestrictedByPatient)
                { //Do some filtering
                    vitals = vitals.Where(l => currentUser.Patients.Any(cp => cp.PatientID == l.patientID)).ToList();
                }
                if (!currentUser.CoordinatorAttr && !(currentUser.Roles == "serviceadmin" || currentUser.Roles == "supersiteadmin"))
                {
                    string scriptname = "$('.editButton').hide();";
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "hideEditButton", scriptname, true);
                }
            }
            lstvGlucose.Visible = true;
            lstvGlucose.DataSource = vitals;
            lstvGlucose.DataBind();
        }

        public void loadTemperatureC(UnitOfWorkScope unitOfWork)
        {
            /*query for TemperatureC*/
            IList<LoadedVitals> vitals = new List<LoadedVitals>();
            DateRange dateRange = new DateRange(FormBasePage.Request);
            if (FormBasePage.PatientID > -1)
            {
                // Only the Celsius reading is tested, so a vital with only a Fahrenheit
                // temperature appears in lstvTemperatureF but not here.
                vitals = unitOfWork.DbContext.Vitals.Where(v => v.Patient.PatientID == FormBasePage.PatientID
                                                                && v.TemperatureC > 0)
                    .ToList().Where(v => isInDateRange(v, dateRange)).Select(v => new LoadedVitals(v)).ToList();
            }

            var currentUser = unitOfWork.DbContext.Users.Where(u => u.UserID == this.CurrentUserID).FirstOrDefault();
            if (currentUser != null)
            {
                if (currentUser.RestrictedByPatient)
                { //Do some filtering
                    vitals = vitals.Where(l => currentUser.Patients.Any(cp => cp.PatientID == l.patientID)).ToList();
                }
                if (!currentUser.CoordinatorAttr && !(currentUser.Roles == "serviceadmin" || currentUser.Roles == "supersiteadmin"))
                {
                    string scriptname = "$('.editButton').hide();";
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "hideEditButton", scriptname, true);
                }
            }
            lstvTemperatureC.Visible = true;
            lstvTemperatureC.DataSource = vitals;
            lstvTemperatureC.DataBind();
        }

        public void loadTemperatureF(UnitOfWorkScope unitOfWork)
        {
            /*query for TemperatureF*/
            IList<LoadedVitals> vitals = new List<LoadedVitals>();
            DateRange dateRange = new DateRange(FormBasePage.Request);
            if (FormBasePage.PatientID > -1)
            {
                // Only the Fahrenheit reading is tested, which mirrors loadTemperatureC.
                vitals = unitOfWork.DbContext.Vitals.Where(v => v.Patient.PatientID == FormBasePage.PatientID
                                                                && v.TemperatureF> 0)
                    .ToList().Where(v => isInDateRange(v, dateRange)).Select(v => new LoadedVitals(v)).ToList();
            }

            var currentUser = unitOfWork.DbContext.Users.Where(u => u.UserID == this.CurrentUserID).FirstOrDefault();
            if (currentUser != null)
            {
                if (currentUser.RestrictedByPatient)
                { //Do some filtering
                    vitals = vitals.Where(l => currentUser.Patients.Any(cp => cp.PatientID == l.patientID)).ToList();
                }
                if (!currentUser.CoordinatorAttr && !(currentUser.Roles == "serviceadmin" || currentUser.Roles == "supersiteadmin"))
                {
                    string scriptname = "$('.editButton').hide();";
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "hideEditButton", scriptname, true);
                }
            }
            
            // Like every loader, this binds last, after the optional patient restriction, so the
            // ListView receives the filtered list.
            lstvTemperatureF.Visible = true;
            lstvTemperatureF.DataSource = vitals;
            lstvTemperatureF.DataBind();
        }
    }
}
