/*
 * Renders the vitals graph page for one patient, chosen by the tn request value, which must name
 * the Patient table or the page throws. Within one unit-of-work scope it finds the patient, builds
 * the site breadcrumb and the date-range caption, and sets the title. It then hands the same scope
 * to each vital-sign control to load its data, and the heart-rate control also receives the
 * requested column list. The date bounds come from the DateFrom and DateTo request values through
 * the nested DateRange class.
 */
namespace SecondOpinion.bStrap2
{
    using SecondOpinion.bStrap.patientPortal;
    using System;
    using System.Collections.Generic;
    using System.Data.Entity;
    using System.Linq;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
	using SecondOpinion;

    public class vm_graph_form : SOFormBasePage  
    {
        protected Label lblBreadCrumb;
        protected Label lblTitle;
        protected Label lblDateRange;
        protected global::SecondOpinion.bStrap.patientPortal.UserControls.VMControl VitalManagerControlNIBP;
        protected global::SecondOpinion.bStrap.patientPortal.UserControls.VMControl VitalManagerControlSPO2;
        protected SecondOpinion.bStrap.patientPortal.UserControls.VMControl VitalManagerControlHR;
        protected global::SecondOpinion.bStrap.patientPortal.UserControls.VMControl VitalManagerControlRespiration;
        protected SecondOpinion.bStrap.patientPortal.UserControls.VMControl VitalManagerControlWeightKGS;
        protected SecondOpinion.bStrap.patientPortal.UserControls.VMControl VitalManagerControlWeightLBS;
        protected SecondOpinion.bStrap.patientPortal.UserControls.VMControl VitalManagerControlTemperatureC;
        protected SecondOpinion.bStrap.patientPortal.UserControls.VMControl VitalManagerControlTemperatureF;
        protected SecondOpinion.bStrap.patientPortal.UserControls.VMControl VitalManagerControlA1C1;
        protected SecondOpinion.bStrap.patientPortal.UserControls.VMControl VitalManagerControlGlucose;

        /// <summary>
        /// Hides the base Master with a typed version; the cast throws if the page's master is not
        /// bStrap.Blank.
        /// </summary>
        public bStrap.Blank Master
        {
            get { return (bStrap.Blank)base.Master; }
        }
        protected void Page_Load(object sender, EventArgs e)
		{
			if (Request["tn"] != null)
			{
				string type = Request["tn"].ToString();
				// tn is split on underscores: the third part is the table name and the fourth is
				// the ID, so a_b_Patient_42 targets patient 42. Fewer parts or a non-numeric ID
				// throws.
				string tableName = type.Split('_')[2];
				int objectID = Int32.Parse(type.Split('_')[3]);
				if (tableName == "Patient")
				{
					using (UnitOfWorkScope scope = new UnitOfWorkScope())
					{
						Patient patient = scope.DbContext.Patients.Where(p => p.PatientID == objectID).FirstOrDefault();
						if (patient == null)
						{
							throw new ArgumentException("Can not find Patient with id=" + objectID);
						}
						List<string> columns = GetColumns();
						buildBreadCrumb(patient.Site);
						lblDateRange.Text = buildDateRangeDisplay();
						lblTitle.Text = "Patient: " + patient.FirstName + " " + patient.LastName + " (" + patient.VisibleID + ")";
						// Patient is assigned before the controls load; every load call shares
						// this scope, which is disposed once they all return.
						Patient = patient;

						VitalManagerControlNIBP.loadNIBP(scope);
						VitalManagerControlSPO2.loadSPO2(scope);
						VitalManagerControlHR.loadAllHR(scope, columns);
						VitalManagerControlRespiration.loadRespiration(scope);
						VitalManagerControlWeightKGS.loadWeightKGS(scope);
						VitalManagerControlWeightLBS.loadWeightLBS(scope);
						VitalManagerControlA1C1.loadA1C1(scope);
						VitalManagerControlGlucose.loadGlucose(scope);
						VitalManagerControlTemperatureC.loadTemperatureC(scope);
						VitalManagerControlTemperatureF.loadTemperatureF(scope);
					}
				}
				else
				{
					throw new ArgumentException("Must be trying to open Vitals Graph from a Patient context.");
				}
			}
			else
			{
				throw new ArgumentException("Must be trying to open Vitals Graph from a Patient context.");
			}
		}
		/// <summary>
		/// Reads Columns as a comma-separated list, so HR,Pulse gives two entries; without that
		/// value the list is empty.
		/// </summary>
		private List<string> GetColumns()
        {
            if( Request["Columns"] != null)
            {
                string columns = Request["Columns"].ToString();
                columns = columns.Replace("/%2f/g", "/");
                columns = columns.Replace("/%20/g", " ");
                string[] columnsArray = columns.Split(',');

                return columnsArray.ToList();
            }

            return new List<string>();
        }
        private string buildDateRangeDisplay()
		{
			string strDateRange = "";
			DateRange dateRange = new DateRange(Request);
			// The validity flags form a two-digit key with the start first. A valid DateFrom with
			// no DateTo gives 10, which graphs from that date to today; dates use the culture's
			// short date pattern.
			string switchTxt = (dateRange.isValidStart ? "1" : "0") + (dateRange.isValidEnd ? "1" : "0");
			switch (switchTxt)
			{
				case "00":
					strDateRange = "Graphing vitals to " + DateTime.Now.ToString("d");
					break;
				case "01":
					strDateRange = "Graphing vitals to " + dateRange.DateTo.ToString("d");
					break;
				case "10":
					strDateRange = "Graphing vitals from " + dateRange.DateFrom.ToString("d") + " to " + DateTime.Now.ToString("d");
					break;
				case "11":
					strDateRange = "Graphing vitals from " + dateRange.DateFrom.ToString("d") + " to " + dateRange.DateTo.ToString("d");
					break;
			}
			return strDateRange;
		}
		/// <summary>
		/// Walks from the site up through its parents, inserting each accessible site's name at the
		/// front, and writes the label only on reaching a null parent, prefixed by Root. For Clinic
		/// under Region, with access to both, the list grows from Clinic to Region, Clinic, and the
		/// label gets Root &gt; Region &gt; Clinic appended to its existing text.
		/// </summary>
		private void buildBreadCrumb(Site site, IList<string> bcItems = null)
        {
            if (bcItems == null) bcItems = new List<string>();
			string strSiteName = "";
			if (site == null)
			{
				strSiteName = "Root";
				bcItems.Insert(0, strSiteName);
				for (int i = 0; i < bcItems.Count(); i++)
				{
					if (i == bcItems.Count() - 1)
					{
						lblBreadCrumb.Text = lblBreadCrumb.Text + bcItems[i];
					}
					else
					{
						lblBreadCrumb.Text = lblBreadCrumb.Text + bcItems[i] + " > ";
					}
				}
			}
			else
			{
				try
				{
					strSiteName = site.Name;
					// A site the user cannot access is left out, but the walk still continues to
					// its parent.
					if (Bus.UserHasAccessToSite(CurrentUser, site, true))
					{
						bcItems.Insert(0, strSiteName);
					}
					buildBreadCrumb(site.ParentSite, bcItems);
				}
				catch (Exception)
				{
					//Ignore exceptions since we don't have access to some site we are just going to skip it in the bread crumb.
				}
			}

		}

        protected override void Page_LoadComplete(object sender, EventArgs e)
        {
            base.Page_LoadComplete(sender, e);
        }

        public class DateRange
        {
            public DateTime DateFrom { get; set; }
            public DateTime DateTo { get; set; }
            public bool isValidStart { get; set; }
            public bool isValidEnd { get; set; }
            /// <summary>
            /// A missing value leaves its flag false and its date at the default. An unparsable
            /// value also sets the flag false, because TryParse returns DateTime.MinValue.
            /// </summary>
            public DateRange(HttpRequest request)
            {
                if (request["DateFrom"] != null)
                {
                    DateTime ValidDateFrom;
                    this.isValidStart = DateTime.TryParse(request["DateFrom"], out ValidDateFrom);
                    this.DateFrom = ValidDateFrom;
                }
                if (request["DateTo"] != null)
                {
                    DateTime ValidDateTo;
                    this.isValidEnd = DateTime.TryParse(request["DateTo"], out ValidDateTo);
                    this.DateTo = ValidDateTo;
                }
            }
        }
    }
}
