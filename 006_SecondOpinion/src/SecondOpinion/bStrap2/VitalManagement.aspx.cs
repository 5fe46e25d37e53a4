/*
 * Finds the patient record linked to the current user and exposes its PatientID as a hidden field
 * for client script; users with no patient record get no field.
 */
using System;
using System.Linq;
using SecondOpinion.bStrap;

namespace SecondOpinion.bStrap2
{
    public partial class VitalManagement : SOBasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            using (UnitOfWorkScope uow = new UnitOfWorkScope())
            {
                Patient patient = uow.DbContext.Patients
              .Where(x => x.PatientUser.UserID == this.CurrentUserID)
              .FirstOrDefault();

                if (patient != null)
                    ClientScript.RegisterHiddenField("hfPatientID", patient.PatientID.ToString());
            }
        }
    }
}
