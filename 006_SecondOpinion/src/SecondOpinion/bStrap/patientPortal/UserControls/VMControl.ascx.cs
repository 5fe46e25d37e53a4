/*
 * Fills a set of ListViews with a patient's vital-sign readings: one general list, plus one list
 * per measurement such as blood pressure, oxygen saturation, heart rate, weight, A1C, glucose and
 * temperature. Each public load method reads the date window from the request through DateRange
 * and fetches Vital rows. It wraps each row in a LoadedVitals display row, narrows the rows to the
 * current user's patients when that user is restricted, hides edit buttons client-side for users
 * without coordinator or admin rights, and binds the result. The general list builds raw SQL
 * through GetSQLQuery so it can span several sites, while the per-measurement lists query through
 * the unit of work and filter dates in memory with isInDateRange. Nothing is loaded on page load,
 * so the host must call the load methods itself.
 */
using System;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections.Generic;
using System.Web;

namespace SecondOpinion.bStrap.patientPortal.UserControls
{
    public class VMControl : SOBaseUserControl
    {
        /// <summary>
        /// Each ListView is made visible and bound by exactly one load method: lstvVitals by
        /// loadVitals, and every other list by the load method with the same measurement name.
        /// </summary>
        protected ListView lstvVitals;
        protected ListView lstvNIBP;
        protected ListView lstvSPO2;
        protected ListView lstvAllHR;
        protected ListView lstvRespiration;
        protected ListView lstvWeightKGS;
        protected ListView lstvWeightLBS;
        protected ListView lstvA1C1;
        protected ListView lstvGlucose;
        protected ListView lstvTemperatureC;
        protected ListView lstvTemperatureF;

        /// <summary>
        /// Left empty, so the lists stay unbound until a caller invokes one of the load methods.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// Compares only the calendar day of UpdatedDt, so a reading at any time on the DateTo day
        /// counts as inside the range. A valid end takes the first branch even if the start did not
        /// parse; DateFrom then holds DateTime's default value, so the lower test passes for any
        /// real date. With neither bound valid, every reading passes.
        /// </summary>
        private Boolean isInDateRange(Vital v, DateRange dateRange)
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
                    return true;
                }
            }
        }

        /// <summary>
        /// Builds the query for loadVitals by appending optional clauses to a base join of vital
        /// and patient. The site filter opens the WHERE clause, a positive patientId either extends
        /// it or opens it, and the date bounds attach with whichever joiner is still needed.
        /// Example: siteIds {3, 7}, patientId 0 and only a valid DateFrom give a site join, then
        /// where (s.siteid ='3' or s.siteid ='7') and v.updateddt&gt;='&lt;DateFrom&gt; 00:00:00'.
        /// </summary>
        private string GetSQLQuery(DateRange dateRange, List<int> siteIds, int patientId)
        {
            string sqlQuery = @"select * from vital as v join patient as p on v.patient_patientid = p.patientid";

            // Records whether WHERE has already been written, so later clauses are joined with '
            // and' instead of a second ' where'.
            bool hasWhereClauseSet = false;

            // A null or empty list adds no site join and no site condition, so the query is then
            // not limited by site at all.
            if (siteIds != null && siteIds.Count() > 0 )
            {
                hasWhereClauseSet = true;

                sqlQuery += " join site as s on p.site_siteid = s.siteid where (";

                for (int i = 0; i < siteIds.Count(); i++)
                {
                    sqlQuery = sqlQuery + "s.siteid ='" + siteIds[i] + "'";
                    // Adds ' or ' between terms but not after the last one, which keeps the
                    // parenthesised group well formed.
                    if (i + 1 != siteIds.Count())
                    { sqlQuery += " or "; }

                }
                sqlQuery += ")";
            }

            // A zero or negative id adds no patient filter; loadVitals passes 0 when it wants
            // every patient of the given sites.
            if (patientId > 0)
            {
                if (hasWhereClauseSet)
                {
                    sqlQuery = sqlQuery + " and p.patientid='" + patientId + "'";
                }
                else
                {
                    sqlQuery = sqlQuery + " where p.patientid='" + patientId + "'";
                    hasWhereClauseSet = true;
                }
            }

            string dateJoiner = hasWhereClauseSet ? " and" : " where";

            // A valid end takes this branch even when the start failed to parse, and then the
            // lower bound is written from DateTime's default value.
            if (dateRange.isValidEnd)
            {
                // Both bounds are written as midnight timestamps in yyyy-MM-dd 00:00:00 form. The
                // upper bound is the exclusive midnight after the end day.
                sqlQuery = sqlQuery + dateJoiner + " v.updateddt>='" + dateRange.DateFrom.ToString("yyyy-MM-dd") + " 00:00:00' and v.updateddt<'" + dateRange.DateTo.AddDays(1).ToString("yyyy-MM-dd") + " 00:00:00'";
            }
            else
            {
                // With only a start bound there is no upper limit on updateddt.
                if (dateRange.isValidStart)
                {
                    sqlQuery = sqlQuery + dateJoiner + " v.updateddt>='" + dateRange.DateFrom.ToString("yyyy-MM-dd") + " 00:00:00'";
                }
            }

            return sqlQuery;

        }

        // 1) load all vitals for a given patientID into listview
        // 2) if site is null and patient is -1, load all vitals for all accesssible sites into listview
        // 3) if site is not null and no patient is given, load all vitals for that site (and its descendents if requested) into listview
        // 4) if editing is not enabled, hide the edit button
        public void loadVitals(UnitOfWorkScope unitOfWork, Site site, bool includeDescendents)
        {

            // Stays empty when none of the three branches below runs, for example when the patient
            // id is below -1 and no site is given; the list is then bound with no rows.
            IList<LoadedVitals> vitals = new List<LoadedVitals>();

           // Parsed once and shared by whichever branch runs.
           DateRange dateRange = new DateRange(FormBasePage.Request);

            // A patient id of 0 or more takes this branch regardless of site or includeDescendents
            // and filters by patient only. The two site branches below both need a negative id, so
            // at most one of the three branches runs.
            if (FormBasePage.PatientID > -1)
            {

                using (var dbContext = new SecondOpinionDbContext())
                {
                    // Both ToList and the mapping to LoadedVitals run inside the using block, so
                    // LoadedVitals reads Patient and Site before the context is disposed.
                    vitals = dbContext.Vitals.SqlQuery(GetSQLQuery(dateRange, null, FormBasePage.PatientID)).ToList().Select(v => new LoadedVitals(v)).ToList();
                }

            }

            // if no site is given, we load all vitals for all user sites
            if (site == null && FormBasePage.PatientID == -1)
            {
                var userSites = Bus.GetUserAccessibleSites(FormBasePage.CurrentUser).ToList();
                var ids = userSites.Select(x => x.SiteID).ToList();

                // A user with no accessible sites skips the query entirely; an empty list passed
                // to GetSQLQuery would drop the site filter instead of returning nothing.
                if (ids.Count > 0)
                using (var dbContext = new SecondOpinionDbContext())
                {
                    vitals = dbContext.Vitals.SqlQuery(GetSQLQuery(dateRange, ids, 0)).ToList().Select(v => new LoadedVitals(v)).ToList();
                }
            }

            // we have a specific site to get vitals for
            if (site != null && FormBasePage.PatientID < 0)
            {
                if (includeDescendents)
                {
                    // The selected site is added to its descendents so that its own vitals are
                    // loaded along with theirs.
                    var userSites = Bus.getSiteDescendents(site, FormBasePage.CurrentUser, false);
                    userSites.Add(site);
                    var ids = userSites.Select(x => x.SiteID).ToList();
                    using (var dbContext = new SecondOpinionDbContext())
                    {
                        vitals = dbContext.Vitals.SqlQuery(GetSQLQuery(dateRange, ids, 0)).ToList().Select(v => new LoadedVitals(v)).ToList();
                    }
                }
                else
                {

                    using (var dbContext = new SecondOpinionDbContext())
                    {
                        // The single site is passed as a one-item list, which produces a site
                        // group with one term and no ' or '.
                        var v = dbContext.Vitals.SqlQuery(GetSQLQuery(dateRange, new List<int>(new int[] { site.SiteID }), 0)).ToList();
                        vitals = v.Select(v1 => new LoadedVitals(v1)).ToList();
                    }
                }
            }



            // review restrictions on rights:
            User currentUser = unitOfWork.DbContext.Users.Where(u => u.UserID == CurrentUserID).FirstOrDefault();
            // If no user record matches CurrentUserID, neither the patient restriction nor the
            // edit-button hiding is applied.
            if (currentUser != null)
            {
                if (currentUser.RestrictedByPatient)
                {
                    // Keeps only rows whose patientID is in the user's own Patients collection; a
                    // restricted user with no patients gets an empty list.
                    vitals = vitals.Where(l => currentUser.Patients.Any(cp => cp.PatientID == l.patientID)).ToList();
                }

                // Edit buttons are hidden only when the user lacks the coordinator attribute and
                // Roles is neither serviceadmin nor supersiteadmin. Roles is compared as a whole
                // string, so any other value, including a combination, leads to hiding.
                if (currentUser.CoordinatorAttr == false && !(currentUser.Roles == "serviceadmin" || currentUser.Roles == "supersiteadmin"))
                {
                    String destroyEditFunctionality = "$('.editButton').hide();";
                    // The jQuery call runs in the browser once the page has loaded. Because the
                    // type and key are fixed, registering it from several load methods in one
                    // request adds the script only once.
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "hideEditButton", destroyEditFunctionality, true);
                }
            }

            lstvVitals.Visible = true;
            lstvVitals.DataSource = vitals;
            lstvVitals.DataBind();
        }


        /// <summary>
        /// Rewrites each data row's lnkPatient link so that a click calls navigate on the parent
        /// frame's ObjHandler and then selects the home tab. Returning false stops the LinkButton's
        /// postback.
        /// </summary>
        protected void lstvVitals_ItemDataBound(object sender, ListViewItemEventArgs e)
        {
            // read the patient id attribute of the link and make it navigate the parent frame to that patient
            if (e.Item.ItemType == ListViewItemType.DataItem)
            {
                LinkButton lnkViewResults = (LinkButton)e.Item.FindControl("lnkPatient");
                if (lnkViewResults != null)
                {
                    // The link must carry a patientID attribute; if it does not, the indexer
                    // returns null and ToString throws.
                    string patientID = lnkViewResults.Attributes["patientID"].ToString();
                    // The id is wrapped in single quotes, so navigate receives it as a string.
                    lnkViewResults.OnClientClick = "parent.ObjHandler.navigate('Patient', '" + patientID + "', false);parent.ObjHandler.selectHomeTab();return false;";
                }

            }
        }




        #region specific vital loading
        // 1) load NIBP vitals into listview for the 'NIBP' tab


        public void loadNIBP(UnitOfWorkScope unitOfWork)
        {

            IList<LoadedVitals> vitals = new List<LoadedVitals>();

            DateRange dateRange = new DateRange(FormBasePage.Request);

            // With no selected patient (id -1 or lower), nothing is queried and the list binds
            // empty, though the user checks below still run.
            if (FormBasePage.PatientID > -1)
            {
                // Filters by patient and by a positive systolic or diastolic value in the
                // database. The date window is applied in memory after ToList, because
                // isInDateRange is a C# method that the query provider cannot translate. The -1
                // used for a missing reading and zero values are both excluded.
                vitals = unitOfWork.DbContext.Vitals.Where(v => v.Patient.PatientID == FormBasePage.PatientID && (v.NIBPDIA > 0 || v.NIBPSYS > 0)).ToList().Where(v => isInDateRange(v, dateRange)).Select(v => new LoadedVitals(v)).ToList();

            }

            // Same user restriction and edit-button hiding as in loadVitals.
            User currentUser = unitOfWork.DbContext.Users.Where(u => u.UserID == CurrentUserID).FirstOrDefault();
            if (currentUser != null)
            {
                if (currentUser.RestrictedByPatient)
                {
                    vitals = vitals.Where(l => currentUser.Patients.Any(cp => cp.PatientID == l.patientID)).ToList();
                }
                if (currentUser.CoordinatorAttr == false && !(currentUser.Roles == "serviceadmin" || currentUser.Roles == "supersiteadmin"))
                {
                    String destroyEditFunctionality = "$('.editButton').hide();";
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "hideEditButton", destroyEditFunctionality, true);
                }
            }

            lstvNIBP.Visible = true;
            lstvNIBP.DataSource = vitals;
            lstvNIBP.DataBind();
        }

        // 2) load SPO2 vitals into listview for the 'SPO2' tab
        public void loadSPO2(UnitOfWorkScope unitOfWork)
        {

            IList<LoadedVitals> vitals = new List<LoadedVitals>();

            DateRange dateRange = new DateRange(FormBasePage.Request);

            if (FormBasePage.PatientID > -1)
            {
                // Only readings with SPO2 above zero reach the tab, so rows where SPO2 is -1 are
                // left out.
                vitals = unitOfWork.DbContext.Vitals.Where(v => v.Patient.PatientID == FormBasePage.PatientID && v.SPO2 > 0).ToList().Where(v => isInDateRange(v, dateRange)).Select(v => new LoadedVitals(v)).ToList();

            }

            User currentUser = unitOfWork.DbContext.Users.Where(u => u.UserID == CurrentUserID).FirstOrDefault();
            if (currentUser != null)
            {
                if (currentUser.RestrictedByPatient)
                {
                    vitals = vitals.Where(l => currentUser.Patients.Any(cp => cp.PatientID == l.patientID)).ToList();
                }
                if (currentUser.CoordinatorAttr == false && !(currentUser.Roles == "serviceadmin" || currentUser.Roles == "supersiteadmin"))
                {
                    String destroyEditFunctionality = "$('.editButton').hide();";
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "hideEditButton", destroyEditFunctionality, true);
                }
            }

            lstvSPO2.Visible = true;
            lstvSPO2.DataSource = vitals;
            lstvSPO2.DataBind();
        }


        // 3) review columns and return a list of vitals based on those columns which supports 'Pulse', 'PP', and 'Heart Rate'
        public void loadAllHR(UnitOfWorkScope unitOfWork, List<String> columns)
        {
            IList<LoadedVitals> vitals = new List<LoadedVitals>();

            DateRange dateRange = new DateRange(FormBasePage.Request);

            if (FormBasePage.PatientID > -1)
            {
                // Collects one jQuery hide call for each column that was not requested. When all
                // three are requested, the string stays empty and an empty script is registered.
                String destroyEditFunctionality = "";

                // Column names are matched exactly and case-sensitively, so 'pp' or 'heart rate'
                // would count as not requested.
                if (columns.Contains("PP"))
                {
                    var pp = unitOfWork.DbContext.Vitals.Where(v => v.Patient.PatientID == FormBasePage.PatientID && v.PP > 0).ToList().Where(v => isInDateRange(v, dateRange)).Select(v => new LoadedVitals(v)).ToList();
                    // Each requested measure runs its own query and the results are concatenated.
                    // A vital with both PP and PULS above zero therefore appears once per matching
                    // list, and the rows come out grouped by measure rather than ordered by date.
                    vitals = vitals.Concat(pp).ToList();
                }
                else
                {
                    destroyEditFunctionality += "$('.colPP').hide();";
                }

                if (columns.Contains("Pulse"))
                {
                    var p = unitOfWork.DbContext.Vitals.Where(v => v.Patient.PatientID == FormBasePage.PatientID && v.PULS > 0).ToList().Where(v => isInDateRange(v, dateRange)).Select(v => new LoadedVitals(v)).ToList();
                    vitals = vitals.Concat(p).ToList();
                }
                else
                {
                    destroyEditFunctionality += "$('.colPulse').hide();";
                }
                if (columns.Contains("Heart Rate"))
                {
                    var hr = unitOfWork.DbContext.Vitals.Where(v => v.Patient.PatientID == FormBasePage.PatientID && v.HR > 0).ToList().Where(v => isInDateRange(v, dateRange)).Select(v => new LoadedVitals(v)).ToList();
                    vitals = vitals.Concat(hr).ToList();
                }
                else
                {
                    destroyEditFunctionality += "$('.colHeartRate').hide();";
                }
                // Uses its own key so it does not collide with the hideEditButton script. It is
                // registered only when a patient is selected, so without one no column is hidden.
                ScriptManager.RegisterStartupScript(this, this.GetType(), "DoHiding", destroyEditFunctionality, true);
            }

            User currentUser = unitOfWork.DbContext.Users.Where(u => u.UserID == CurrentUserID).FirstOrDefault();
            if (currentUser != null)
            {
                if (currentUser.RestrictedByPatient)
                {
                    vitals = vitals.Where(l => currentUser.Patients.Any(cp => cp.PatientID == l.patientID)).ToList();
                }
                if (currentUser.CoordinatorAttr == false && !(currentUser.Roles == "serviceadmin" || currentUser.Roles == "supersiteadmin"))
                {
                    String destroyEditFunctionality = "$('.editButton').hide();";
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "hideEditButton", destroyEditFunctionality, true);
                }
            }

            lstvAllHR.Visible = true;
            lstvAllHR.DataSource = vitals;
            lstvAllHR.DataBind();
        }


        // 4) return respiration vitals for the 'Respiration' tab
        public void loadRespiration(UnitOfWorkScope unitOfWork)
        {

            IList<LoadedVitals> vitals = new List<LoadedVitals>();

            DateRange dateRange = new DateRange(FormBasePage.Request);

            if (FormBasePage.PatientID > -1)
            {
                // Filters on Respiration above zero; LoadedVitals then shows the value followed by
                // its RespirationUnits.
                vitals = unitOfWork.DbContext.Vitals.Where(v => v.Patient.PatientID == FormBasePage.PatientID && v.Respiration > 0).ToList().Where(v => isInDateRange(v, dateRange)).Select(v => new LoadedVitals(v)).ToList();

            }

            User currentUser = unitOfWork.DbContext.Users.Where(u => u.UserID == CurrentUserID).FirstOrDefault();
            if (currentUser != null)
            {
                if (currentUser.RestrictedByPatient)
                {
                    vitals = vitals.Where(l => currentUser.Patients.Any(cp => cp.PatientID == l.patientID)).ToList();
                }
                if (currentUser.CoordinatorAttr == false && !(currentUser.Roles == "serviceadmin" || currentUser.Roles == "supersiteadmin"))
                {
                    String destroyEditFunctionality = "$('.editButton').hide();";
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "hideEditButton", destroyEditFunctionality, true);
                }
            }

            lstvRespiration.Visible = true;
            lstvRespiration.DataSource = vitals;
            lstvRespiration.DataBind();
        }


        // 5) return weight kgs
        public void loadWeightKGS(UnitOfWorkScope unitOfWork)
        {

            IList<LoadedVitals> vitals = new List<LoadedVitals>();

            DateRange dateRange = new DateRange(FormBasePage.Request);


            if (FormBasePage.PatientID > -1)
            {
                // Pounds and kilograms are separate fields, so this tab lists only rows with a
                // positive WeightKGS. A reading stored only in pounds appears under loadWeightLBS
                // instead.
                vitals = unitOfWork.DbContext.Vitals.Where(v => v.Patient.PatientID == FormBasePage.PatientID && v.WeightKGS > 0).ToList().Where(v => isInDateRange(v, dateRange)).Select(v => new LoadedVitals(v)).ToList();

            }

            User currentUser = unitOfWork.DbContext.Users.Where(u => u.UserID == CurrentUserID).FirstOrDefault();
            if (currentUser != null)
            {
                if (currentUser.RestrictedByPatient)
                {
                    vitals = vitals.Where(l => currentUser.Patients.Any(cp => cp.PatientID == l.patientID)).ToList();
                }
                if (currentUser.CoordinatorAttr == false && !(currentUser.Roles == "serviceadmin" || currentUser.Roles == "supersiteadmin"))
                {
                    String destroyEditFunctionality = "$('.editButton').hide();";
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "hideEditButton", destroyEditFunctionality, true);
                }
            }

            lstvWeightKGS.Visible = true;
            lstvWeightKGS.DataSource = vitals;
            lstvWeightKGS.DataBind();
        }

        // 6) return weight lbs
        public void loadWeightLBS(UnitOfWorkScope unitOfWork)
        {

            IList<LoadedVitals> vitals = new List<LoadedVitals>();

            DateRange dateRange = new DateRange(FormBasePage.Request);

            if (FormBasePage.PatientID > -1)
            {
                // Counterpart of loadWeightKGS, selecting rows by a positive WeightLBS.
                vitals = unitOfWork.DbContext.Vitals.Where(v => v.Patient.PatientID == FormBasePage.PatientID && v.WeightLBS > 0).ToList().Where(v => isInDateRange(v, dateRange)).Select(v => new LoadedVitals(v)).ToList();

            }

            User currentUser = unitOfWork.DbContext.Users.Where(u => u.UserID == CurrentUserID).FirstOrDefault();
            if (currentUser != null)
            {
                if (currentUser.RestrictedByPatient)
                {
                    vitals = vitals.Where(l => currentUser.Patients.Any(cp => cp.PatientID == l.patientID)).ToList();
                }
                if (currentUser.CoordinatorAttr == false && !(currentUser.Roles == "serviceadmin" || currentUser.Roles == "supersiteadmin"))
                {
                    String destroyEditFunctionality = "$('.editButton').hide();";
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "hideEditButton", destroyEditFunctionality, true);
                }
            }

            lstvWeightLBS.Visible = true;
            lstvWeightLBS.DataSource = vitals;
            lstvWeightLBS.DataBind();
        }



        // 7) return a1c1
        public void loadA1C1(UnitOfWorkScope unitOfWork)
        {


            IList<LoadedVitals> vitals = new List<LoadedVitals>();

            DateRange dateRange = new DateRange(FormBasePage.Request);

            if (FormBasePage.PatientID > -1)
            {
                // Rows with a positive A1C1 value, each shown with its A1C1Units.
                vitals = unitOfWork.DbContext.Vitals.Where(v => v.Patient.PatientID == FormBasePage.PatientID && v.A1C1 > 0).ToList().Where(v => isInDateRange(v, dateRange)).Select(v => new LoadedVitals(v)).ToList();

            }

            User currentUser = unitOfWork.DbContext.Users.Where(u => u.UserID == CurrentUserID).FirstOrDefault();
            if (currentUser != null)
            {
                if (currentUser.RestrictedByPatient)
                {
                    vitals = vitals.Where(l => currentUser.Patients.Any(cp => cp.PatientID == l.patientID)).ToList();
                }
                if (currentUser.CoordinatorAttr == false && !(currentUser.Roles == "serviceadmin" || currentUser.Roles == "supersiteadmin"))
                {
                    String destroyEditFunctionality = "$('.editButton').hide();";
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "hideEditButton", destroyEditFunctionality, true);
                }
            }

            lstvA1C1.Visible = true;
            lstvA1C1.DataSource = vitals;
            lstvA1C1.DataBind();
        }

        // 8) return eag
        public void loadGlucose(UnitOfWorkScope unitOfWork)
        {


            IList<LoadedVitals> vitals = new List<LoadedVitals>();

            DateRange dateRange = new DateRange(FormBasePage.Request);

            if (FormBasePage.PatientID > -1)
            {
                // Selects rows by EstimatedAverageGlucose, not by any other glucose field, with
                // its units appended in the display row.
                vitals = unitOfWork.DbContext.Vitals.Where(v => v.Patient.PatientID == FormBasePage.PatientID && v.EstimatedAverageGlucose > 0).ToList().Where(v => isInDateRange(v, dateRange)).Select(v => new LoadedVitals(v)).ToList();

            }

            User currentUser = unitOfWork.DbContext.Users.Where(u => u.UserID == CurrentUserID).FirstOrDefault();
            if (currentUser != null)
            {
                if (currentUser.RestrictedByPatient)
                {
                    vitals = vitals.Where(l => currentUser.Patients.Any(cp => cp.PatientID == l.patientID)).ToList();
                }
                if (currentUser.CoordinatorAttr == false && !(currentUser.Roles == "serviceadmin" || currentUser.Roles == "supersiteadmin"))
                {
                    String destroyEditFunctionality = "$('.editButton').hide();";
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "hideEditButton", destroyEditFunctionality, true);
                }
            }

            lstvGlucose.Visible = true;
            lstvGlucose.DataSource = vitals;
            lstvGlucose.DataBind();
        }

        // 9) return temperature c
        public void loadTemperatureC(UnitOfWorkScope unitOfWork)
        {


            IList<LoadedVitals> vitals = new List<LoadedVitals>();

            DateRange dateRange = new DateRange(FormBasePage.Request);

            if (FormBasePage.PatientID > -1)
            {
                // Only rows with a positive Celsius value; a reading stored only in Fahrenheit
                // appears under loadTemperatureF.
                vitals = unitOfWork.DbContext.Vitals.Where(v => v.Patient.PatientID == FormBasePage.PatientID && v.TemperatureC > 0).ToList().Where(v => isInDateRange(v, dateRange)).Select(v => new LoadedVitals(v)).ToList();

            }

            User currentUser = unitOfWork.DbContext.Users.Where(u => u.UserID == CurrentUserID).FirstOrDefault();
            if (currentUser != null)
            {
                if (currentUser.RestrictedByPatient)
                {
                    vitals = vitals.Where(l => currentUser.Patients.Any(cp => cp.PatientID == l.patientID)).ToList();
                }
                if (currentUser.CoordinatorAttr == false && !(currentUser.Roles == "serviceadmin" || currentUser.Roles == "supersiteadmin"))
                {
                    String destroyEditFunctionality = "$('.editButton').hide();";
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "hideEditButton", destroyEditFunctionality, true);
                }
            }

            lstvTemperatureC.Visible = true;
            lstvTemperatureC.DataSource = vitals;
            lstvTemperatureC.DataBind();
        }

        // 10) return temperature f
        public void loadTemperatureF(UnitOfWorkScope unitOfWork)
        {

            IList<LoadedVitals> vitals = new List<LoadedVitals>();

            DateRange dateRange = new DateRange(FormBasePage.Request);

            if (FormBasePage.PatientID > -1)
            {
                // Counterpart of loadTemperatureC, selecting rows by a positive TemperatureF.
                vitals = unitOfWork.DbContext.Vitals.Where(v => v.Patient.PatientID == FormBasePage.PatientID && v.TemperatureF > 0).ToList().Where(v => isInDateRange(v, dateRange)).Select(v => new LoadedVitals(v)).ToList();

            }

            User currentUser = unitOfWork.DbContext.Users.Where(u => u.UserID == CurrentUserID).FirstOrDefault();
            if (currentUser != null)
            {
                if (currentUser.RestrictedByPatient)
                {
                    vitals = vitals.Where(l => currentUser.Patients.Any(cp => cp.PatientID == l.patientID)).ToList();
                }
                if (currentUser.CoordinatorAttr == false && !(currentUser.Roles == "serviceadmin" || currentUser.Roles == "supersiteadmin"))
                {
                    String destroyEditFunctionality = "$('.editButton').hide();";
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "hideEditButton", destroyEditFunctionality, true);
                }
            }

            lstvTemperatureF.Visible = true;
            lstvTemperatureF.DataSource = vitals;
            lstvTemperatureF.DataBind();
        }

        #endregion

        /// <summary>
        /// Display row shared by every ListView. Each reading is preformatted as text, and -1 in
        /// the source field becomes an empty string; a stored 0 is still shown together with its
        /// unit.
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
            public Boolean ErroredDate { get; set; }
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

            public LoadedVitals(Vital v)
            {
                // Reads Patient and Patient.Site, so both must be loadable when the constructor
                // runs. Produces the form 'FirstName LastName (VisibleID)'.
                Patient = v.Patient.FirstName + " " + v.Patient.LastName + " (" + v.Patient.VisibleID + ")";
                patientID = v.Patient.PatientID;
                NIBPSYS =  v.NIBPSYS == -1 ? "" : v.NIBPSYS.ToString();
                NIBPDIA = v.NIBPDIA == -1 ? "" : v.NIBPDIA.ToString();
                // Units and the '/' divider are blanked only when both systolic and diastolic are
                // -1. With one of them recorded, the divider and units stay and the missing side
                // is an empty string.
                BloodPressureUnits = v.NIBPSYS == -1 && v.NIBPDIA == -1 ? "" : v.NIBPUnits;
                BloodPressureDivider = v.NIBPSYS == -1 && v.NIBPDIA == -1 ? "" : "/";
                // Values are joined to their unit strings with no space; for example, PULS 72 with
                // units 'bpm' gives '72bpm'.
                Pulse = v.PULS == -1 ? "" : v.PULS + v.PULSUnits;
                SPO2 = v.SPO2 == -1 ? "" : v.SPO2 + v.SPO2Units;
                PP = v.PP == -1 ? "" : v.PP + v.PPUnits;
                HeartRate = v.HR == -1 ? "" : v.HR + v.HRUnits;
                // Literal suffixes are used here instead of a units field; for example, WeightLBS
                // 150 gives '150lbs'.
                WeightLBS = v.WeightLBS == -1 ? "" : v.WeightLBS + "lbs";
                WeightKGS = v.WeightKGS == -1 ? "" : v.WeightKGS + "kgs";
                WeightG = SecondOpinion.ws.utility.getWeightG(v.WeightKGS, v.WeightLBS);
                TemperatureF = v.TemperatureF == -1 ? "" : v.TemperatureF + "°F";
                TemperatureC = v.TemperatureC == -1 ? "" : v.TemperatureC + "°C";
                Respiration = v.Respiration == -1 ? "" : v.Respiration + v.RespirationUnits;
                UpdatedDT = v.UpdatedDt;
                SiteName = v.Patient.Site.Name;
                VitalColors = SecondOpinion.ws.utility.getVitalColors(v);
                alertFactor = v.alertFactor;
                VitalID = v.VitalID.ToString();
                A1C1 = v.A1C1 == -1 ? "" : v.A1C1 + v.A1C1Units;
                EstimatedAverageGlucose = v.EstimatedAverageGlucose == -1 ? "" : v.EstimatedAverageGlucose + v.EstimatedAverageGlucoseUnits;
                ErroredDate = v.ErroredDate;


                // All six AvailableValues properties receive the same string: one icon for each
                // measurement above zero, in the order blood pressure, pulse, SPO2, glucose,
                // weight and temperature. Blood pressure is judged by systolic alone, and weight
                // and temperature only by their pound and Fahrenheit fields.
                SPO2AvailableValues = WeightLBSAvailableValues = TemperatureFAvailableValues = HeartRateAvailableValues = EstimatedAverageGlucoseAvailableValues = BloodPressureAvailableValues = (v.NIBPSYS > 0 ? "<i class='fas fa-heart text-primary'></i>&nbsp" : "") + (v.PULS > 0 ? "<i class='fas fa-heartbeat text-warning'></i>&nbsp" : "") + (v.SPO2 > 0 ? "<i class='fas fa-lungs text-success'></i>&nbsp" : "") + (v.EstimatedAverageGlucose > 0 ? "<i class='fas fa-syringe text-danger'></i>&nbsp" : "") + (v.WeightLBS > 0 ? "<i class='fas fa-weight text-secondary'></i>&nbsp" : "") + (v.TemperatureF > 0 ? "<i class='fas fa-temperature-low text-info'></i>&nbsp" : "");

            }

        }

        // date range read from the request parameters DateFrom and DateTo
        public class DateRange
        {
            /// <summary>
            /// Keeps DateTime's default value when its parameter is absent or does not parse, so
            /// callers must check isValidStart or isValidEnd before using it.
            /// </summary>
            public DateTime DateFrom { get; set; }
            public DateTime DateTo { get; set; }

            /// <summary>
            /// Each flag is false unless its parameter is present and parses.
            /// </summary>
            public Boolean isValidStart { get; set; }
            public Boolean isValidEnd { get; set; }

            public DateRange(HttpRequest request)
            {
                // The HttpRequest indexer searches the query string, form, cookies and server
                // variables, so either a URL parameter or a posted field can supply the value.
                if (request["DateFrom"] != null)
                {
                    DateTime outDateFrom;
                    // TryParse uses the server's current culture, so a text such as '03/04' is
                    // read as day/month or month/day depending on that culture.
                    isValidStart = DateTime.TryParse(request["DateFrom"], out outDateFrom);
                    DateFrom = outDateFrom;
                }
                if (request["DateTo"] != null)
                {
                    DateTime outDateTo;
                    isValidEnd = DateTime.TryParse(request["DateTo"], out outDateTo);
                    DateTo = outDateTo;
                }
            }
        }


    }
}
