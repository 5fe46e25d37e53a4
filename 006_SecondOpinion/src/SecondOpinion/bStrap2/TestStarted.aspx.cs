/*
 * Looks up the patient record linked to the current user ID and, if there is one, adds its
 * PatientID to the rendered form as a hidden field named hfPatientID for client script.
 */
using LanraZo.Util;
using System;
using System.Data.Entity;
using System.Linq;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace SecondOpinion.bStrap2
{
    public partial class teststarted : SOBasePage
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            using (UnitOfWorkScope uow = new UnitOfWorkScope())
            {
                Patient myPatient = uow.DbContext.Patients.Where(x => x.PatientUser.UserID == CurrentUserID).FirstOrDefault();
                // Users with no patient record get no hidden field, so client code must cope with
                // it being absent.
                if (myPatient != null)
                    ClientScript.RegisterHiddenField("hfPatientID", myPatient.PatientID.ToString());
            }
        }
    }
}
