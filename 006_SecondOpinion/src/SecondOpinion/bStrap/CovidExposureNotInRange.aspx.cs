/*
 * For a signed-in patient, reads the follow-up window and shows whether it is too early, too late,
 * or already done today for a separate document type, then signs the patient out. Users outside
 * the patient role are redirected to sign-out with sign-in as the return page.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.Security;

namespace SecondOpinion.bStrap
{
    public partial class CovidExposureNotInRange : SOBasePage
    {
        private void LoadLanguages()
        {
            divLanguage.Visible = true;
            ddlLanguages.InnerHtml = Lang.ddlLanguages2;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            ClientScript.GetPostBackEventReference(this, string.Empty);

            imgLoginLogo.ImageUrl = Bus.GetSOEBStrapHeaderLogo();
            lnkPrivacyPolicy.HRef = Bus.GetPrivacyPolicyLink();

            LoadLanguages();

            if (User.IsInRole("patientuser"))
            {
                using (var dataProvider = new UnitOfWorkScope())
                {
                    Patient patient = dataProvider.DbContext.Patients.Where(x => x.PatientUser.UserID == CurrentUserID).FirstOrDefault();
                    if (patient != null)
                    {
                        var todaysDate = DateTime.Now.Date;
                        lblStart.Text = patient.CovidDailyFollowupStart.AddDays(1).Date.ToShortDateString();
                        lblEnd.Text = patient.CovidDailyFollowupEnd.Date.ToShortDateString();
                        // The checks run in order and stop at the first match, so at most one
                        // placeholder shows. Inside the window with no submission today, none
                        // shows. Today's submission is matched by calendar date of CreatedDt.
                        if (DateTime.Now.Date <= patient.CovidDailyFollowupStart.Date) phEarly.Visible = true;
                        else if (DateTime.Now.Date >= patient.CovidDailyFollowupEnd.Date) phPassed.Visible = true;
                        else if (patient.Documents.Any(x => x.DocumentType.GUID == "86c6b962-5c4b-4c2c-b1b2-4ab1bfd6d0bd" && x.CreatedDt.Year == todaysDate.Year
                            && x.CreatedDt.Month == todaysDate.Month && x.CreatedDt.Day == todaysDate.Day)) phAlreadyFilledToday.Visible = true;
                    }
                }
                // Runs whether or not a patient record was found, so the visitor always leaves
                // this page signed out.
                FormsAuthentication.SignOut();
            }
            else
            {
                // Passing true ends the response here, so nothing after the redirect runs.
                this.Page.Response.Redirect("~/signout.aspx?returnurl=bstrap/signin.aspx", true);
            }
        }
    }
}
