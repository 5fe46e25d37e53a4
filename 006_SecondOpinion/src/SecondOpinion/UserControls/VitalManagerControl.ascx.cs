using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Collections.Concurrent;
using log4net;
using System.Data;
using System.Data.Odbc;
using System.Web.UI.HtmlControls;
using LanraZo.Util;
using System.Net.Mail;
using SecondOpinion.ws;
using System.Collections.Generic;
using System.Data.Entity.Infrastructure;

namespace SecondOpinion.UserControls
{
    public partial class VitalManagerControl : SOBaseUserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
        private bool isInDateRange(Vital v, DateRange dateRange)
        {
            if (dateRange.isValidEnd)
            {
                // An end date alone switches on the two-sided test. If DateFrom was missing or
                // unparseable it is DateTime.MinValue, so the lower test always passes. Comparing
                // UpdatedDt.Date counts a reading from any time on the DateTo day as in range.
                return v.UpdatedDt.Date >= dateRange.DateFrom && v.UpdatedDt.Date <= dateRange.DateTo;
            }
            else if (dateRange.isValidStart)
            {
                return v.UpdatedDt.Date >= dateRange.DateFrom;
            }
            else
            {
                // With no usable DateFrom or DateTo, every vital counts as in range.
                return true;
            }
        }

        #region "PATIENT VITALS"
        public class DateRange
        {
            public DateTime DateFrom { get; set; }
            public DateTime DateTo { get; set; }
            public bool isValidStart { get; set; }
            public bool isValidEnd { get; set; }
            /// <summary>
            /// Each flag stays false when its key is absent from the request or when TryParse
            /// fails, and the matching date is then default(DateTime). Parsing follows the current
            /// culture, so the same text can parse differently on servers set to other cultures.
            /// </summary>
            public DateRange(HttpRequest request)
            {
                if (request["DateFrom"] != null)
                {
                    DateTime dateFrom;
                    isValidStart = DateTime.TryParse(request["DateFrom"], out dateFrom);
                    DateFrom = dateFrom;
                }

                if (request["DateTo"] != null)
                {
                    DateTime dateTo;
                    isValidEnd = DateTime.TryParse(request["DateTo"], out dateTo);
                    DateTo = dateTo;
                }
            }
        }

        /// <summary>
        /// Builds raw SQL for Vitals.SqlQuery. Clauses are appended in a fixed order (sites,
        /// patient, dates), and hasWhereClause decides whether each one opens with " where" or "
        /// and". Reordering the blocks without carrying that flag along yields a second WHERE.
        /// </summary>
        private string GetSQLQuery(DateRange dateRange, List<int> siteIds, int patientId)
        {
            string SQL = "select * from vital as v join patient as p on v.patient_patientid = p.patientid";
            bool hasWhereClause = false; // Check if there's already a WHERE clause

            // A null or empty list adds no site join and no site filter.
            if (siteIds != null && siteIds.Count() > 0)
            {
                hasWhereClause = true;
                // The site join is added only here, so the s alias exists only when site ids were
                // given.
                SQL += " join site as s on p.site_siteid = s.siteid" + " where (";
                // For ids [3, 7] this gives "where (s.siteid ='3' or s.siteid ='7')". The
                // parentheses keep the OR group apart from the ANDs appended later.
                for (int i = 0; i < siteIds.Count(); i++) {
                    SQL += "s.siteid ='" + siteIds[i].ToString() + "'";
                    if (i + 1 != siteIds.Count())
                    {
                        SQL += " or ";
                    }
                }
                SQL += ")";
            }

            // Zero or a negative value adds no patient filter.
            if (patientId > 0)
            {
                if (hasWhereClause)
                {
                    SQL += " and p.patientid='" + patientId.ToString() + "'";
                }
                else
                {
                    SQL += " where p.patientid='" + patientId.ToString() + "'";
                    hasWhereClause = true; // Now there's a WHERE clause
                }
            }

            if (dateRange.isValidEnd)
            {
                // When only DateTo parsed, DateFrom keeps default(DateTime), so the lower bound
                // renders as 0001-01-01 and only the upper bound narrows the rows. Both bounds are
                // at midnight, formatted with the invariant "yyyy-MM-dd" pattern.
                SQL = SQL + (hasWhereClause ? " and" : " where") + " v.updateddt>='" + dateRange.DateFrom.ToString("yyyy-MM-dd") + " 00:00:00' and v.updateddt<'" + dateRange.DateTo.AddDays(1).ToString("yyyy-MM-dd") + " 00:00:00'";
            }
            else if (dateRange.isValidStart)
            {
                SQL = SQL + (hasWhereClause ? " and" : " where") + " v.updateddt>='" + dateRange.DateFrom.ToString("yyyy-MM-dd") + " 00:00:00'";
            }

            return SQL;
        }

        /**
         * Loads all vitals for the currently selected patient/site/home context. If a patient
         * is contextually selected, only the vitals for that patient will be retrieved. If a
         * site is selected and the "include descendants" checkbox is not checked, only
         * vitals for that site will be retrieved. If it is checked, then all vitals from that
         * site and all of its descendants will be selected. If neither a patient nor a site
         * is selected (we're in the Home menu), then all vitals for all sites for the
         * currently logged in user will be retrieved.
         */
        public void loadVitals(UnitOfWorkScope unitOfWork, Site site, Boolean includeDescendents)
        {
            // Starts empty, so when no case below matches, the list binds with no rows.
            IList<LoadedVitals> vitals = new List<LoadedVitals>();
            // Read from the request on every load, so the date filter follows the DateFrom and
            // DateTo query values of the current request.
            DateRange dateRange = new DateRange(FormBasePage.Request);

            // Case 1: Patient-context: Load and return all vitals for the selected patient
            if (FormBasePage.PatientID > -1)
            {
                using (SecondOpinionDbContext soDBContext = new SecondOpinionDbContext())
                {
                    // The first ToList runs the SQL. LoadedVitals reads v.Patient and
                    // v.Patient.Site, so the projection stays inside the using block while the
                    // context is still open.
                    vitals = soDBContext.Vitals.SqlQuery(this.GetSQLQuery(dateRange, null, FormBasePage.PatientID)).ToList().Select(v => new LoadedVitals(v)).ToList();
                }
            }

            // Case 2: Home-context: Load and return all vitals for all sites for the currently logged in user
            if (site == null && FormBasePage.PatientID == -1)
            {
                // Home context covers every site the shared business layer reports as reachable
                // for this user.
                IList<Site> userSites = Bus.GetUserAccessibleSites(FormBasePage.CurrentUser).ToList();
                List<int> siteIds = userSites.Select(x => x.SiteID).ToList();

                if (siteIds.Count > 0)
                using (SecondOpinionDbContext soDBContext = new SecondOpinionDbContext())
                {
                    vitals = soDBContext.Vitals.SqlQuery(this.GetSQLQuery(dateRange, siteIds, 0)).ToList().Select(v => new LoadedVitals(v)).ToList();
                }
            }

            // Case 3: Site-context with descendents: Get the vitals for the selected site, including all descendents
            if (site != null && FormBasePage.PatientID < 0)
            {
                if (includeDescendents)
                {
                    IList<Site> siteDescendents = Bus.getSiteDescendents(site, FormBasePage.CurrentUser, false);
                    // The selected site is appended, so its own vitals are queried along with its
                    // descendants.
                    siteDescendents.Add(site);
                    List<int> siteIds = siteDescendents.Select(x => x.SiteID).ToList();

                    using (SecondOpinionDbContext soDBContext = new SecondOpinionDbContext())
                    {
                        vitals = soDBContext.Vitals.SqlQuery(this.GetSQLQuery(dateRange, siteIds, 0)).ToList().Select(v => new LoadedVitals(v)).ToList();
                    }
                }
                else
                {
                    // Case 4: Site-context with no descendents: Get the vitals for the selected site only
                    using (SecondOpinionDbContext soDBContext = new SecondOpinionDbContext())
                    {
                        // Same query as above, limited to one site id.
                        var vitalsLocal = soDBContext.Vitals.SqlQuery(this.GetSQLQuery(dateRange, new List<int>() { site.SiteID }, 0)).ToList();
                        vitals = vitalsLocal.Select(v => new LoadedVitals(v)).ToList();
                    }
                }
            }

            // Restrict the results based on how the user is restricted
            User currentUser = unitOfWork.DbContext.Users.Where(u => u.UserID == CurrentUserID).FirstOrDefault();
            // The patient restriction is applied in memory after loading, so it also covers rows
            // that came from the site queries.
            if (currentUser != null)
            {
                if (currentUser.RestrictedByPatient)
                {
                    // Only vitals whose patient is in the user's own Patients list are kept.
                    vitals = vitals.Where(l => currentUser.Patients.Any(cp => cp.PatientID == l.patientID)).ToList();
                }
                // Roles is compared as a whole string, so only an exact "serviceadmin" or
                // "supersiteadmin" passes here.
                if (currentUser.CoordinatorAttr || currentUser.Roles == "serviceadmin" || currentUser.Roles == "supersiteadmin")
                {
                    // User is a coordinator or service/site admin, show the edit column
                }
                else
                {
                    // Edit buttons are hidden in the browser at startup. This depends on jQuery
                    // being on the page and on the markup giving them the editButton class.
                    string script = "$('.editButton').hide();";
                    // The fixed type and key register the script once per page, even when several
                    // load methods run in the same request.
                    System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "hideEditButton", script, true);
                    // User is not a coordinator or service/site admin, don't show the edit column
                }
            }

            lstvVitals.Visible = true;
            lstvVitals.DataSource = vitals;
            lstvVitals.DataBind();
        }

        protected void lstvVitals_ItemDataBound(object sender, ListViewItemEventArgs e)
        {
            if (e.Item.ItemType == ListViewItemType.DataItem)
            {
                // The markup must give lnkPatient a patientID attribute. The value is read from
                // there, not from the data item.
                LinkButton btn = (LinkButton)e.Item.FindControl("lnkPatient");
                if (btn != null)
                {
                    string patientID = btn.Attributes["patientID"].ToString();
                    // The trailing "return false" stops the postback, so the click only drives
                    // navigation in the parent frame.
                    btn.OnClientClick = "parent.ObjHandler.navigate('Patient', '" + patientID + "', false);parent.ObjHandler.selectHomeTab();return false;";
                }
            }
        }
        #endregion

        #region "VITALS"
        /// <summary>
        /// One display row built from a Vital. Every reading becomes a string, and -1 in the source
        /// means "not recorded" and shows as "".
        /// </summary>
        [Serializable]
        private class LoadedVitals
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
            public bool ErroredDate { get; set; }

            public string VitalID { get; set; }
            public DateTime UpdatedDT { get; set; }
            public string SiteName { get; set; }
            public SecondOpinion.ws.utility.VitalColors VitalColors { get; set; }
            public int alertFactor { get; set; }

            public LoadedVitals(Vital v)
            {
                // Displays as "First Last (VisibleID)". It needs v.Patient to be loaded.
                this.Patient = v.Patient.FirstName + " " + v.Patient.LastName + " (" + v.Patient.VisibleID + ")";
                this.patientID = v.Patient.PatientID;
                this.NIBPSYS = v.NIBPSYS == -1 ? "" : v.NIBPSYS.ToString();
                this.NIBPDIA = v.NIBPDIA == -1 ? "" : v.NIBPDIA.ToString();
                // Units and the "/" divider are blanked only when both readings are -1. If just
                // one is missing, the row still shows the divider and units around a blank value.
                this.BloodPressureUnits = v.NIBPSYS == -1 && v.NIBPDIA == -1 ? "" : v.NIBPUnits;
                this.BloodPressureDivider = v.NIBPSYS == -1 && v.NIBPDIA == -1 ? "" : "/";
                // Value and unit text are joined with no space. For example, weight 150 becomes
                // "150lbs".
                this.Pulse = v.PULS == -1 ? "" : v.PULS + v.PULSUnits;
                this.SPO2 = v.SPO2 == -1 ? "" : v.SPO2 + v.SPO2Units;
                this.PP = v.PP == -1 ? "" : v.PP + v.PPUnits;
                this.HeartRate = v.HR == -1 ? "" : v.HR + v.HRUnits;
                this.WeightLBS = v.WeightLBS == -1 ? "" : v.WeightLBS + "lbs";
                this.WeightKGS = v.WeightKGS == -1 ? "" : v.WeightKGS + "kgs";
                // Worked out by the shared utility from both weights, including any -1 entries. It
                // is not blanked here.
                this.WeightG = SecondOpinion.ws.utility.getWeightG(v.WeightKGS, v.WeightLBS);
                this.TemperatureF = v.TemperatureF == -1 ? "" : v.TemperatureF + "°F";
                this.TemperatureC = v.TemperatureC == -1 ? "" : v.TemperatureC + "°C";
                this.Respiration = v.Respiration == -1 ? "" : v.Respiration + v.RespirationUnits;
                this.UpdatedDT = v.UpdatedDt;
                // Needs v.Patient.Site. A patient without a site fails here.
                this.SiteName = v.Patient.Site.Name;
                // Colors are computed from the full Vital, not from the formatted strings above.
                this.VitalColors = SecondOpinion.ws.utility.getVitalColors(v);
                this.alertFactor = v.alertFactor;
                this.VitalID = v.VitalID.ToString();
                this.A1C1 = v.A1C1 == -1 ? "" : v.A1C1 + v.A1C1Units;
                this.EstimatedAverageGlucose = v.EstimatedAverageGlucose == -1 ? "" : v.EstimatedAverageGlucose + v.EstimatedAverageGlucoseUnits;
                this.ErroredDate = v.ErroredDate;
            }
        }
#endregion

        #region "NIBP"
        /// <summary>
        /// Only the patient context loads rows. Without a selected patient the list binds empty,
        /// though the edit-button rule below still runs.
        /// </summary>
        public void loadNIBP(UnitOfWorkScope unitOfWork)
        {
            IList<LoadedVitals> vitals = new List<LoadedVitals>();
            DateRange dateRange = new DateRange(FormBasePage.Request);

            // Case 1: Patient-context: Load and return all vitals for the selected patient
            if (FormBasePage.PatientID > -1)
            {
                // The first ToList runs the query, because isInDateRange is a C# method that LINQ
                // to Entities cannot translate. The "> 0" test drops the -1 "not recorded"
                // entries. A row is kept if either pressure value is present.
                vitals = unitOfWork.DbContext.Vitals.Where(v => v.Patient.PatientID == FormBasePage.PatientID && (v.NIBPDIA > 0 || v.NIBPSYS > 0)).ToList().Where(v => this.isInDateRange(v, dateRange)).Select(v => new LoadedVitals(v)).ToList();
            }

            // Restrict the results based on how the user is restricted
            User currentUser = unitOfWork.DbContext.Users.Where(u => u.UserID == CurrentUserID).FirstOrDefault();
            if (currentUser != null)
            {
                if (currentUser.RestrictedByPatient)
                {
                    vitals = vitals.Where(l => currentUser.Patients.Any(cp => cp.PatientID == l.patientID)).ToList();
                }
                if (currentUser.CoordinatorAttr || currentUser.Roles == "serviceadmin" || currentUser.Roles == "supersiteadmin")
                {
                    // User is a coordinator or service/site admin, show the edit column
                }
                else
                {
                    string script = "$('.editButton').hide();";
                    System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "hideEditButton", script, true);
                    // User is not a coordinator or service/site admin, don't show the edit column
                }
            }

            lstvNIBP.Visible = true;
            lstvNIBP.DataSource = vitals;
            lstvNIBP.DataBind();
        }
        #endregion

        #region "SPO2"
        public void loadSPO2(UnitOfWorkScope unitOfWork)
        {
            IList<LoadedVitals> vitals = new List<LoadedVitals>();
            DateRange dateRange = new DateRange(FormBasePage.Request);
            
            // Case 1: Patient-context: Load and return all vitals for the selected patient
            if (FormBasePage.PatientID > -1)
            {
                // "> 0" leaves out the -1 sentinel, and the date filter runs in memory after the
                // fetch.
                vitals = unitOfWork.DbContext.Vitals.Where(v => v.Patient.PatientID == FormBasePage.PatientID && v.SPO2 > 0).ToList().Where(v => this.isInDateRange(v, dateRange)).Select(v => new LoadedVitals(v)).ToList();
            }
            
            // Restrict the results based on how the user is restricted
            User currentUser = unitOfWork.DbContext.Users.Where(u => u.UserID == CurrentUserID).FirstOrDefault();
            if (currentUser != null)
            {
                if (currentUser.RestrictedByPatient)
                {
                    vitals = vitals.Where(l => currentUser.Patients.Any(cp => cp.PatientID == l.patientID)).ToList();
                }
                if (currentUser.CoordinatorAttr || currentUser.Roles == "serviceadmin" || currentUser.Roles == "supersiteadmin")
                {
                    // User is a coordinator or service/site admin, show the edit column
                }
                else
                {
                    string script = "$('.editButton').hide();";
                    System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "hideEditButton", script, true);
                    // User is not a coordinator or service/site admin, don't show the edit column
                }
            }
            
            lstvSPO2.Visible = true;
            lstvSPO2.DataSource = vitals;
            lstvSPO2.DataBind();
        }
        #endregion

        #region "PP/PULSE/HR"
        /// <summary>
        /// columns holds display names. Only "PP", "Pulse" and "Heart Rate" are recognised, and
        /// they must match exactly.
        /// </summary>
        public void loadAllHR(UnitOfWorkScope unitOfWork, List<string> columns)
        {
            IList<LoadedVitals> vitals = new List<LoadedVitals>();
            DateRange dateRange = new DateRange(FormBasePage.Request);
            
            // Case 1: Patient-context: Load and return all vitals for the selected patient
            if (FormBasePage.PatientID > -1)
            {
                // Collects one hide statement per column that was not requested, and is registered
                // once after the three checks.
                string script = "";
                if (columns.Contains("PP"))
                {
                    List<LoadedVitals> P = unitOfWork.DbContext.Vitals.Where(v => v.Patient.PatientID == FormBasePage.PatientID && v.PP > 0).ToList().Where(v => this.isInDateRange(v, dateRange)).Select(v => new LoadedVitals(v)).ToList();
                    // Each requested column runs its own query and the results are concatenated. A
                    // vital with readings in several requested columns therefore appears once per
                    // column.
                    vitals = vitals.Concat(P).ToList();
                }
                else
                {
                    script += "$('.colPP').hide();";
                }
                if (columns.Contains("Pulse"))
                {
                    List<LoadedVitals> Pu = unitOfWork.DbContext.Vitals.Where(v => v.Patient.PatientID == FormBasePage.PatientID && v.PULS > 0).ToList().Where(v => this.isInDateRange(v, dateRange)).Select(v => new LoadedVitals(v)).ToList();
                    vitals = vitals.Concat(Pu).ToList(); ;
                }
                else
                {
                    script += "$('.colPulse').hide();";
                }
                if (columns.Contains("Heart Rate"))
                {
                    List<LoadedVitals> HR = unitOfWork.DbContext.Vitals.Where(v => v.Patient.PatientID == FormBasePage.PatientID && v.HR > 0).ToList().Where(v => this.isInDateRange(v, dateRange)).Select(v => new LoadedVitals(v)).ToList();
                    vitals = vitals.Concat(HR).ToList(); ;
                }
                else
                {
                    script += "$('.colHeartRate').hide();";
                }
                // Registered even when empty, which happens when all three columns are requested.
                // The key differs from "hideEditButton", so both scripts are emitted.
                System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "DoHiding", script, true);
            }
            
            // Restrict the results based on how the user is restricted
            User currentUser = unitOfWork.DbContext.Users.Where(u => u.UserID == CurrentUserID).FirstOrDefault();
            if (currentUser != null)
            {
                if (currentUser.RestrictedByPatient)
                {
                    vitals = vitals.Where(l => currentUser.Patients.Any(cp => cp.PatientID == l.patientID)).ToList();
                }
                if (currentUser.CoordinatorAttr || currentUser.Roles == "serviceadmin" || currentUser.Roles == "supersiteadmin")
                {
                    // User is a coordinator or service/site admin, show the edit column
                }
                else
                {
                    string script = "$('.editButton').hide();";
                    System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "hideEditButton", script, true);
                    // User is not a coordinator or service/site admin, don't show the edit column
                }
            }
            
            lstvAllHR.Visible = true;
            lstvAllHR.DataSource = vitals;
            lstvAllHR.DataBind();
        }
        #endregion

        #region "Respiration"
        public void loadRespiration(UnitOfWorkScope unitOfWork)
        {
            IList<LoadedVitals> vitals = new List<LoadedVitals>();
            DateRange dateRange = new DateRange(FormBasePage.Request);
            
            // Case 1: Patient-context: Load and return all vitals for the selected patient
            if (FormBasePage.PatientID > -1)
            {
                // Same pattern as the other single-reading loaders: the "> 0" test runs in the
                // database and the date range is checked in memory.
                vitals = unitOfWork.DbContext.Vitals.Where(v => v.Patient.PatientID == FormBasePage.PatientID && v.Respiration > 0).ToList().Where(v => this.isInDateRange(v, dateRange)).Select(v => new LoadedVitals(v)).ToList();
            }
            
            // Restrict the results based on how the user is restricted
            User currentUser = unitOfWork.DbContext.Users.Where(u => u.UserID == CurrentUserID).FirstOrDefault();
            if (currentUser != null)
            {
                if (currentUser.RestrictedByPatient)
                {
                    vitals = vitals.Where(l => currentUser.Patients.Any(cp => cp.PatientID == l.patientID)).ToList();
                }
                if (currentUser.CoordinatorAttr || currentUser.Roles == "serviceadmin" || currentUser.Roles == "supersiteadmin")
                {
                    // User is a coordinator or service/site admin, show the edit column
                }
                else
                {
                    string script = "$('.editButton').hide();";
                    System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "hideEditButton", script, true);
                    // User is not a coordinator or service/site admin, don't show the edit column
                }
            }
            
            lstvRespiration.Visible = true;
            lstvRespiration.DataSource = vitals;
            lstvRespiration.DataBind();
        }
        #endregion

        #region "WEIGHT"
        #region "KGS"

        public void loadWeightKGS(UnitOfWorkScope unitOfWork)
        {
            IList<LoadedVitals> vitals = new List<LoadedVitals>();
            DateRange dateRange = new DateRange(FormBasePage.Request);

            // Case 1: Patient-context: Load and return all vitals for the selected patient
            if (FormBasePage.PatientID > -1)
            {
                // Filters on the kilogram reading only. A vital with just a pound value does not
                // appear in this list.
                vitals = unitOfWork.DbContext.Vitals.Where(v => v.Patient.PatientID == FormBasePage.PatientID && v.WeightKGS > 0).ToList().Where(v => this.isInDateRange(v, dateRange)).Select(v => new LoadedVitals(v)).ToList();
            }
            
            // Restrict the results based on how the user is restricted
            User currentUser = unitOfWork.DbContext.Users.Where(u => u.UserID == CurrentUserID).FirstOrDefault();
            if (currentUser != null)
            {
                if (currentUser.RestrictedByPatient)
                {
                    vitals = vitals.Where(l => currentUser.Patients.Any(cp => cp.PatientID == l.patientID)).ToList();
                }
                if (currentUser.CoordinatorAttr || currentUser.Roles == "serviceadmin" || currentUser.Roles == "supersiteadmin")
                {
                    // User is a coordinator or service/site admin, show the edit column
                }
                else
                {
                    string script = "$('.editButton').hide();";
                    System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "hideEditButton", script, true);
                    // User is not a coordinator or service/site admin, don't show the edit column
                }
            }
            
            lstvWeightKGS.Visible = true;
            lstvWeightKGS.DataSource = vitals;
            lstvWeightKGS.DataBind();
        }

        #endregion
        #region "LBS"

        public void loadWeightLBS(UnitOfWorkScope unitOfWork)
        {
            IList<LoadedVitals> vitals = new List<LoadedVitals>();
            DateRange dateRange = new DateRange(FormBasePage.Request);
            
            // Case 1: Patient-context: Load and return all vitals for the selected patient
            if (FormBasePage.PatientID > -1)
            {
                // Filters on the pound reading only. A vital with just a kilogram value does not
                // appear in this list.
                vitals = unitOfWork.DbContext.Vitals.Where(v => v.Patient.PatientID == FormBasePage.PatientID && v.WeightLBS > 0).ToList().Where(v => this.isInDateRange(v, dateRange)).Select(v => new LoadedVitals(v)).ToList();
            }
            
            // Restrict the results based on how the user is restricted
            User currentUser = unitOfWork.DbContext.Users.Where(u => u.UserID == CurrentUserID).FirstOrDefault();
            if (currentUser != null)
            {
                if (currentUser.RestrictedByPatient)
                {
                    vitals = vitals.Where(l => currentUser.Patients.Any(cp => cp.PatientID == l.patientID)).ToList();
                }
                if (currentUser.CoordinatorAttr || currentUser.Roles == "serviceadmin" || currentUser.Roles == "supersiteadmin")
                {
                    // User is a coordinator or service/site admin, show the edit column
                }
                else
                {
                    string script = "$('.editButton').hide();";
                    System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "hideEditButton", script, true);
                    // User is not a coordinator or service/site admin, don't show the edit column
                }
            }
            
            lstvWeightLBS.Visible = true;
            lstvWeightLBS.DataSource = vitals;
            lstvWeightLBS.DataBind();
        }

        #endregion
        #endregion

        #region "A1C1"
        public void loadA1C1(UnitOfWorkScope unitOfWork)
        {
            IList<LoadedVitals> vitals = new List<LoadedVitals>();
            DateRange dateRange = new DateRange(FormBasePage.Request);
            
            // Case 1: Patient-context: Load and return all vitals for the selected patient
            if (FormBasePage.PatientID > -1)
            {
                // Rows with A1C1 of 0 or -1 are left out.
                vitals = unitOfWork.DbContext.Vitals.Where(v => v.Patient.PatientID == FormBasePage.PatientID && v.A1C1 > 0).ToList().Where(v => this.isInDateRange(v, dateRange)).Select(v => new LoadedVitals(v)).ToList();
            }
            
            // Restrict the results based on how the user is restricted
            User currentUser = unitOfWork.DbContext.Users.Where(u => u.UserID == CurrentUserID).FirstOrDefault();
            if (currentUser != null)
            {
                if (currentUser.RestrictedByPatient)
                {
                    vitals = vitals.Where(l => currentUser.Patients.Any(cp => cp.PatientID == l.patientID)).ToList();
                }
                if (currentUser.CoordinatorAttr || currentUser.Roles == "serviceadmin" || currentUser.Roles == "supersiteadmin")
                {
                    // User is a coordinator or service/site admin, show the edit column
                }
                else
                {
                    string script = "$('.editButton').hide();";
                    System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "hideEditButton", script, true);
                    // User is not a coordinator or service/site admin, don't show the edit column
                }
            }
            
            lstvA1C1.Visible = true;
            lstvA1C1.DataSource = vitals;
            lstvA1C1.DataBind();
        }
        #endregion
        #region "GLUCOSE"
        public void loadGlucose(UnitOfWorkScope unitOfWork)
        {
            IList<LoadedVitals> vitals = new List<LoadedVitals>();
            DateRange dateRange = new DateRange(FormBasePage.Request);
            
            // Case 1: Patient-context: Load and return all vitals for the selected patient
            if (FormBasePage.PatientID > -1)
            {
                // Rows with EstimatedAverageGlucose of 0 or -1 are left out.
                vitals = unitOfWork.DbContext.Vitals.Where(v => v.Patient.PatientID == FormBasePage.PatientID && v.EstimatedAverageGlucose > 0).ToList().Where(v => this.isInDateRange(v, dateRange)).Select(v => new LoadedVitals(v)).ToList();
            }
            
            // Restrict the results based on how the user is restricted
            User currentUser = unitOfWork.DbContext.Users.Where(u => u.UserID == CurrentUserID).FirstOrDefault();
            if (currentUser != null)
            {
                if (currentUser.RestrictedByPatient)
                {
                    vitals = vitals.Where(l => currentUser.Patients.Any(cp => cp.PatientID == l.patientID)).ToList();
                }
                if (currentUser.CoordinatorAttr || currentUser.Roles == "serviceadmin" || currentUser.Roles == "supersiteadmin")
                {
                    // User is a coordinator or service/site admin, show the edit column
                }
                else
                {
                    string script = "$('.editButton').hide();";
                    System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "hideEditButton", script, true);
                    // User is not a coordinator or service/site admin, don't show the edit column
                }
            }
            
            lstvGlucose.Visible = true;
            lstvGlucose.DataSource = vitals;
            lstvGlucose.DataBind();
        }
        #endregion
        #region "Temperature"
        #region "Celcius"
        public void loadTemperatureC(UnitOfWorkScope unitOfWork)
        {
            IList<LoadedVitals> vitals = new List<LoadedVitals>();
            DateRange dateRange = new DateRange(FormBasePage.Request);
            
            // Case 1: Patient-context: Load and return all vitals for the selected patient
            if (FormBasePage.PatientID > -1)
            {
                // Filters on the Celsius value only. A reading of 0 °C is left out along with the
                // -1 sentinel.
                vitals = unitOfWork.DbContext.Vitals.Where(v => v.Patient.PatientID == FormBasePage.PatientID && v.TemperatureC > 0).ToList().Where(v => this.isInDateRange(v, dateRange)).Select(v => new LoadedVitals(v)).ToList();
            }
            
            // Restrict the results based on how the user is restricted
            User currentUser = unitOfWork.DbContext.Users.Where(u => u.UserID == CurrentUserID).FirstOrDefault();
            if (currentUser != null)
            {
                if (currentUser.RestrictedByPatient)
                {
                    vitals = vitals.Where(l => currentUser.Patients.Any(cp => cp.PatientID == l.patientID)).ToList();
                }
                if (currentUser.CoordinatorAttr || currentUser.Roles == "serviceadmin" || currentUser.Roles == "supersiteadmin")
                {
                    // User is a coordinator or service/site admin, show the edit column
                }
                else
                {
                    string script = "$('.editButton').hide();";
                    System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "hideEditButton", script, true);
                    // User is not a coordinator or service/site admin, don't show the edit column
                }
            }
            
            lstvTemperatureC.Visible = true;
            lstvTemperatureC.DataSource = vitals;
            lstvTemperatureC.DataBind();
        }

        #endregion
        #region "Farenheit"

        public void loadTemperatureF(UnitOfWorkScope unitOfWork)
        {
            IList<LoadedVitals> vitals = new List<LoadedVitals>();
            DateRange dateRange = new DateRange(FormBasePage.Request);
            
            // Case 1: Patient-context: Load and return all vitals for the selected patient
            if (FormBasePage.PatientID > -1)
            {
                // Filters on the Fahrenheit value only. A vital with just a Celsius value does not
                // appear in this list.
                vitals = unitOfWork.DbContext.Vitals.Where(v => v.Patient.PatientID == FormBasePage.PatientID && v.TemperatureF > 0).ToList().Where(v => this.isInDateRange(v, dateRange)).Select(v => new LoadedVitals(v)).ToList();
            }
            
            // Restrict the results based on how the user is restricted
            User currentUser = unitOfWork.DbContext.Users.Where(u => u.UserID == CurrentUserID).FirstOrDefault();
            if (currentUser != null)
            {
                if (currentUser.RestrictedByPatient)
                {
                    vitals = vitals.Where(l => currentUser.Patients.Any(cp => cp.PatientID == l.patientID)).ToList();
                }
                if (currentUser.CoordinatorAttr || currentUser.Roles == "serviceadmin" || currentUser.Roles == "supersiteadmin")
                {
                    // User is a coordinator or service/site admin, show the edit column
                }
                else
                {
                    string script = "$('.editButton').hide();";
                    System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "hideEditButton", script, true);
                    // User is not a coordinator or service/site admin, don't show the edit column
                }
            }
            
            lstvTemperatureF.Visible = true;
            lstvTemperatureF.DataSource = vitals;
            lstvTemperatureF.DataBind();
        }
        #endregion
        #endregion
    }
}
