/*
 * Documents page for a signed-in user. It writes hidden fields with the user ID and, when a
 * patient is linked to that user, the patient ID, so client-side script can read them.
 */
using System;
using System.Linq;
using SecondOpinion;

namespace SecondOpinion.bStrap2
{
    public partial class documents : SOBasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Authentication is checked before CurrentUser is used.
            Security.VerifyUserIsAuthenticated();

            if (CurrentUser != null)
            {
                this.ClientScript.RegisterHiddenField("hfCurrentUserID", CurrentUser.UserID.ToString());

                using (var unitOfWork = new UnitOfWorkScope())
                {
                    // Finds the patient whose PatientUser is the current user. If there is none,
                    // only the user ID field is written.
                    var patient = unitOfWork.DbContext.Patients.Where(x => x.PatientUser != null && x.PatientUser.UserID == CurrentUserID).FirstOrDefault();

                    if (patient != null)
                    {
                        SetClientSideVariables(patient);
                    }
                }
            }
        }

        public void SetClientSideVariables(Patient patient)
        {
            this.ClientScript.RegisterHiddenField("hfPatientID", patient.PatientID.ToString());
            this.ClientScript.RegisterHiddenField("hfCurrentUserID", CurrentUserID.ToString());
        }
    }
}
