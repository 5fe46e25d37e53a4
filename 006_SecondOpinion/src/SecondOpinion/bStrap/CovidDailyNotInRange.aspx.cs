/*
 * Shows a signed-in patient why the daily follow-up form can't be filled in today, then signs them
 * out. The three reasons are that it is too early, the window has passed, or the form was already
 * submitted today. The window dates come from the patient record. Users outside the patient role
 * are sent to sign-out with sign-in as the return page.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.Security;

namespace SecondOpinion.bStrap
{
    public partial class CovidDailyNotInRange : SOBasePage
    {
        private void LoadLanguages()
        {
            divLanguage.Visible = true;
            ddlLanguages.InnerHtml = Lang.ddlLanguages2;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Forces the page's postback script to be emitted even though no control here posts
            // back.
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
                        // The shown start is one day after the stored start, which matches the
                        // early check below: on the stored start day itself the early message
                        // still shows.
                        lblStart.Text = patient.CovidDailyFollowupStart.AddDays(1).Date.ToShortDateString();
                        lblEnd.Text = patient.CovidDailyFollowupEnd.Date.ToShortDateString();
                        if (DateTime.Now.Date <= patient.CovidDailyFollowupStart.Date) phEarly.Visible = true;
                        else if (DateTime.Now.Date >= patient.CovidDailyFollowupEnd.Date) phPassed.Visible = true;
                        else if (patient.Documents.Any(x => x.DocumentType.GUID == "9c0bb8fb-09c1-43dd-8efa-a27244ed6bc9" && x.CreatedDt.Year == todaysDate.Year
                            && x.CreatedDt.Month == todaysDate.Month && x.CreatedDt.Day == todaysDate.Day)) phAlreadyFilledToday.Visible = true;
                    }
                }
                FormsAuthentication.SignOut();
            }
            else
            {
                this.Page.Response.Redirect("~/signout.aspx?returnurl=bstrap/signin.aspx", true);
            }
        }
    }
}
