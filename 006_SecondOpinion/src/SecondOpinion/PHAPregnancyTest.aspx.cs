/*
 * Shows a patient's recorded pregnancy status as three radio buttons. Page_Load prepares the form
 * input manager and stores the request's PatientID in view state on every request. Only on the
 * first request does loadPatient read that patient and select a button.
 */
using System;
using System.Web.UI;
using System.Net.Mail;
using System.Linq;
using LanraZo.Web.FormInput;
using System.Web.UI.WebControls;
using Newtonsoft.Json;

namespace SecondOpinion
{
    public partial class PHAPregnancyTest : SOBasePage
    {
        private int PatientID
        {
            get
            {
                // An absent view-state entry reads as 0, so the getter never returns null.
                if (ViewState["PatientID"] == null)
                    ViewState["PatientID"] = 0;
                return (int)ViewState["PatientID"];
            }
            set
            {
                ViewState["PatientID"] = value;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            _FormInputManager = FormInputManager.InitInstance(this);
            _FormInputManager.AddAndRegisterFormInputControls();

            int patientID = 0;
            // A missing or non-numeric value leaves patientID at 0, because TryParse writes 0 on
            // failure.
            if (Request["PatientID"] != null)
                int.TryParse(Request["PatientID"], out patientID);

            // This is overwritten on every load, postbacks included, so the request value wins
            // over any earlier view-state value.
            PatientID = patientID;

            if (!IsPostBack)
                loadPatient();
        }

        private void loadPatient()
        {
            using (var unitOfWork = new UnitOfWorkScope())
            {
                // With no matching patient, the radio buttons and the hidden field keep their
                // markup defaults.
                var patient = unitOfWork.DbContext.Patients.ToList().Where(p => p.PatientID == PatientID).FirstOrDefault();
                if (patient != null)
                {
                    // A null isPreg maps to Unknown, true maps to Yes and false maps to No.
                    if (patient.isPreg == null)
                    {
                        rbPregUnknown.Checked = true;
                    }
                    else if ((bool)patient.isPreg)
                    {
                        rbPregYes.Checked = true;
                    }
                    else
                    {
                        rbPregNo.Checked = true;
                    }

                    hfPatientID.Value = patient.PatientID.ToString();
                }
            }
        }

        #region Private Fields

        FormInputManager _FormInputManager;

        #endregion
    }
}
