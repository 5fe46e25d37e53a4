/*
 * Handles the return from Oura ring authorization. Only when "code", "state" and "scope" are all
 * present is the code exchanged through OuraringAPI for the patient id parsed from "state", and
 * the received scope is passed along with it. A non-empty access token switches the label to a
 * success message. Unlike the Fitbit page, no follow-up subscription happens here.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace SecondOpinion.integrations.Ouraring
{
    public class OuraringAuthorization : SOBasePage
    {
        protected Label Label1;

        protected void Page_Load(object sender, EventArgs e)
            {
                // This stays the visible message unless all three query values are present and the
                // token exchange returns an access token.
                Label1.Text = "Something went wrong, please try again";
                    if (Request["code"] != null)
                    {
                    string code = Request["code"].ToString();
                        if (Request["state"] != null)
                        {
                        if (Request["scope"] != null)
                        {
                            // Parsing happens only after all three values have been checked, and
                            // it throws on a non-numeric or out-of-range state.
                            int patientId = int.Parse(Request["state"].ToString());
                            // The scope string is forwarded exactly as it arrived in the request.
                            OuraringResponses.AuthResponse authResponse = OuraringAPI.GetAuthorizationFromCode(code, patientId, Request["scope"].ToString());
                            if (authResponse != null && !string.IsNullOrEmpty(authResponse.access_token))
                            {
                                Label1.Text = "Authorization successful. Thank you for authorizing access to your oura ring data!";
                            
                            }
                        }
                    }
                }
            }
    }
}
