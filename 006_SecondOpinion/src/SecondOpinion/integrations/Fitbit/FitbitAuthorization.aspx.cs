/*
 * Handles the return from Fitbit authorization: the "code" query value is exchanged for tokens
 * through FitbitAPI for the patient whose id arrives in "state". If that exchange returns an
 * access token, the page shows a success message and subscribes that patient's FitbitPatient
 * record for webhook notifications. The lookup and the subscription run inside one
 * UnitOfWorkScope. Any missing value or a failed exchange leaves the default error message on the
 * page.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace SecondOpinion.integrations.Fitbit
{
    public class FitbitAuthorization : SOBasePage
    {
        protected Label Label1;

        protected void Page_Load(object sender, EventArgs e)
            {
                // The error text is set first, so every early exit (no code, no state, or no
                // access token) leaves it displayed.
                Label1.Text = "Something went wrong, please try again";
                    if (Request["code"] != null)
                    {
                    string code = Request["code"].ToString();
                        if (Request["state"] != null)
                        {
                        // "state" carries the patient id; int.Parse throws on a non-numeric or
                        // out-of-range value, and nothing here catches it.
                        int patientId = int.Parse(Request["state"].ToString());

                        FitbitResponses.AuthResponse authResponse = FitbitAPI.GetAuthorizationFromCode(code, patientId);
                            if (authResponse != null && !string.IsNullOrEmpty(authResponse.access_token))
                            {
                                Label1.Text = "Authorization successful. Thank you for authorizing access to your fitbit data!";
                                using (UnitOfWorkScope scope = new UnitOfWorkScope())
                                {
                                    // The match is on the related Patient's PatientID, the same id
                                    // sent as state; FirstOrDefault takes the first match or
                                    // yields null when no row exists.
                                    FitbitPatient fitbitPatient = scope.DbContext.FitbitPatients.FirstOrDefault(x => x.Patient.PatientID == patientId);
                                    FitbitAPI.SubscribePatientForWebhook(fitbitPatient);
                                }
                            }
                        }
                    }
            }
    }
}
