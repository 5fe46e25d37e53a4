/*
 * Shows the vital-sign graphs for one patient. Page_Load takes the patient ID from the "tn"
 * request value, loads that patient, and fills the breadcrumb, date-range caption and title. It
 * then asks each graph control to load its data through the same unit of work. Any request that
 * does not name a patient stops with an ArgumentException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace SecondOpinion.bStrap.patientPortal
{
    public partial class vm_graph_form : SOFormBasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request["tn"] != null)
            {
                // The value is split on underscores; the third part must be the class name and the
                // fourth part the integer ID, e.g. "a_b_Patient_42" gives "Patient" and 42. Fewer
                // than four parts or a non-number makes the lookup throw before any check.
                string[] qsItemParts = Request["tn"].ToString().Split('_');
                string objectClass = qsItemParts[2];
                int objectID = int.Parse(qsItemParts[3]);

                if (objectClass == "Patient")
                {
                    using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
                    {
                        Patient patient = unitOfWork.DbContext.Patients.Where(p => p.PatientID == objectID).FirstOrDefault();

                        if (patient == null)
                            throw new ArgumentException("Can not find Patient with id=" + objectID);

                        // Only the heart-rate control receives the requested column names.
                        List<string> columns = GetColumns();

                        buildBreadCrumb(patient.Site, null);
                        lblDateRange.Text = buildDateRangeDisplay();
                        lblTitle.Text = "Patient: " + patient.FirstName + " " + patient.LastName + " (" + patient.VisibleID + ")";

                        this.Patient = patient;

                        // load graphs                      
                        VitalManagerControlNIBP.loadNIBP(unitOfWork);
                        VitalManagerControlSPO2.loadSPO2(unitOfWork);
                        VitalManagerControlHR.loadAllHR(unitOfWork, columns);
                        VitalManagerControlRespiration.loadRespiration(unitOfWork);
                        VitalManagerControlWeightKGS.loadWeightKGS(unitOfWork);
                        VitalManagerControlWeightLBS.loadWeightLBS(unitOfWork);
                        VitalManagerControlA1C1.loadA1C1(unitOfWork);
                        VitalManagerControlGlucose.loadGlucose(unitOfWork);
                        VitalManagerControlTemperatureC.loadTemperatureC(unitOfWork);
                        VitalManagerControlTemperatureF.loadTemperatureF(unitOfWork);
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
        /// Request["Columns"] is looked up across query string, form, cookies and server variables.
        /// string.Replace matches literal text, so only the exact sequences /%2f/g and /%20/g are
        /// changed. The result is split on commas, e.g. "HR,Pulse" gives two names; with no value
        /// the list is empty.
        /// </summary>
        private List<string> GetColumns()
        {
            if (Request["Columns"] != null)
            {
                String input = Request["Columns"].ToString();
                String pattern = @"/%2f/g";
                string replace = @"/";
                input = input.Replace(pattern, replace);

                String pattern2 = @"/%20/g";
                string replace2 = @" ";
                input = input.Replace(pattern2, replace2);

                string[] columnNames = input.Split(',');

                return columnNames.ToList<String>();
            }
            else
                return new List<String>();
        }

        /// <summary>
        /// Each bound is parsed on its own; a missing or unparsable value leaves its flag false and
        /// its date at DateTime.MinValue.
        /// </summary>
        public class DateRange
        {
            public DateTime DateFrom { get; set; }
            public DateTime DateTo { get; set; }

            public bool isValidStart { get; set; }

            public bool isValidEnd { get; set; }

            public DateRange(HttpRequest request)
            {
                if (request["DateFrom"] != null)
                {
                    DateTime tmpDateFrom;
                    isValidStart = DateTime.TryParse(request["DateFrom"], out tmpDateFrom);
                    DateFrom = tmpDateFrom;

                }

                if (request["DateTo"] != null)
                {
                    DateTime tmpDateTo;
                    isValidEnd = DateTime.TryParse(request["DateTo"], out tmpDateTo);
                    DateTo = tmpDateTo;
                }
            }
        }

        private String buildDateRangeDisplay()
        {
            String sb = "";
             
            DateRange dateRange = new DateRange(Request);

            // A valid start counts 10 and a valid end counts 1, so the sum picks one of four
            // cases. For example, only DateTo valid gives 1 and the caption "Graphing vitals to"
            // that date; a missing bound is replaced by today's date.
            int valid = dateRange.isValidStart ? 10 : 0;
            valid = dateRange.isValidEnd ? 1 + valid : valid;

            switch (valid)
            {
                case 0:
                    sb = "Graphing vitals to " + DateTime.Now.ToString("d");
                    break;
                case 1:
                    sb = "Graphing vitals to " + dateRange.DateTo.ToString("d");
                    break;
                case 10:
                    sb = "Graphing vitals from " + dateRange.DateFrom.ToString("d") + " to " + DateTime.Now.ToString("d");
                    break;
                case 11:
                    sb = "Graphing vitals from " + dateRange.DateFrom.ToString("d") + " to " + dateRange.DateTo.ToString("d");
                    break;
            }

            return sb;
        }

        /// <summary>
        /// Climbs from the given site through ParentSite, prepending each site name only if the
        /// current user has access to it. At the top it prepends "Root" and appends the items,
        /// joined by " &gt; ", to lblBreadCrumb. Accessible sites Region &gt; Clinic give "Root
        /// &gt; Region &gt; Clinic". An exception at any level ends the climb silently, and the
        /// label is then left unchanged.
        /// </summary>
        private void buildBreadCrumb(Site site, IList<string> bcItems)
        {
            if (bcItems == null)
            {
                bcItems = new List<string>();
            }

            string displayText = "";

            if (site == null)
            {
                displayText = "Root";
                bcItems.Insert(0, displayText);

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
                    displayText = site.Name;
                    if (Bus.UserHasAccessToSite(CurrentUser, site, true)) bcItems.Insert(0, displayText);
                    buildBreadCrumb(site.ParentSite, bcItems);
                }
                catch(Exception)
                {
                    // Do nothing
                }
            }
        }

        protected override void Page_LoadComplete(object sender, EventArgs e)
        {
            base.Page_LoadComplete(sender, e);
        }
    }
}
