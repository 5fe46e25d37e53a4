/*
 * Builds the patient portal shell: it rejects users who are not authenticated patients, looks up
 * the patient linked to the current user, fills the name and username labels and registers hidden
 * fields for client script. If no patient matches, the labels stay unset and no hidden fields are
 * emitted, but the navbar title is still set.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Linq.Expressions;
using System.Web.Security;

namespace SecondOpinion.bStrap.patientPortal
{
    public partial class PatientPortal : SOBasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Security.VerifyUserIsAuthenticated();
            Security.VerifyUserInAnyRole(new string[] { "patientuser" });

            using (var dataProvider = new UnitOfWorkScope())
            {                
                    Patient patient = dataProvider.DbContext.Patients.Where(x => x.PatientUser.UserID == CurrentUserID).FirstOrDefault();
                    if (patient != null)
                    {
                        lblPatientName.InnerText = GetPatientName(patient);
                        lblPatientUsername.InnerText = patient.PatientUser.UserName;
                        SetClientSideVariables(patient);
                    }
            }
            
            SONavbarTitle.InnerText = Bus.GetSOETitle();
        }

        public void SetClientSideVariables(Patient patient)
        {
            // These are emitted as hidden inputs under these exact names, so renaming one breaks
            // any client script that looks it up.
            ClientScript.RegisterHiddenField("hfPatientID", patient.PatientID.ToString());
            ClientScript.RegisterHiddenField("hfCurrentUserID", CurrentUserID.ToString());

            ClientScript.RegisterHiddenField("hfShouldForceShowResourcesMenu", Bus.GetUsePatientPortalResourcesMenu().ToString());
        }

        /// <summary>
        /// Joins the non-empty parts as "Last, First (ID)" and drops separators for missing parts.
        /// Only a first name gives "First", only an ID gives "(ID)", and all parts empty gives an
        /// empty string.
        /// </summary>
        private string GetPatientName(Patient patient)
        {
            string name = "";

            if (!String.IsNullOrEmpty(patient.LastName))
            {
                name = patient.LastName;
            }
            if (!String.IsNullOrEmpty(patient.FirstName))
            {
                if (String.IsNullOrEmpty(name))
                {
                    name = patient.FirstName;
                }
                else
                {
                    name = name + ", " + patient.FirstName;
                }
            }
            if (!String.IsNullOrEmpty(patient.VisibleID))
            {
                if (String.IsNullOrEmpty(name))
                {
                    name = "(" + patient.VisibleID + ")";
                }
                else
                {
                    name = name + " (" + patient.VisibleID + ")";
                }
            }
            return name;
        }
    }
}
