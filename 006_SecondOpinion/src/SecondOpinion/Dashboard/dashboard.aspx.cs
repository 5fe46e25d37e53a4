/*
 * Decides which single dashboard tab iframe to load for each request. Page_Load first calls
 * Security.VerifyUserSignedIn. It then writes the user's role flags and ID into hidden fields and
 * takes the tab from the "Tab" cookie if one is set. With no usable cookie it picks a default tab
 * from the Specialist flag. loadIFrame gives a src only to the chosen tab's iframe. Last, the Zoom
 * callout list is sent to the client as JSON in a hidden field.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;

namespace SecondOpinion.Dashboard
{
    public partial class dashboard : SOBasePage
    {
        /// <summary>
        /// Removing src from all nine tab iframes means only the one tab that loadIFrame then sets
        /// will request its page.
        /// </summary>
        private void clearIFrames()
        {
            iftabPR.Attributes.Remove("src");
            iftabUR.Attributes.Remove("src");
            iftabWRIHC.Attributes.Remove("src");
            iftabWRATM.Attributes.Remove("src");
            iftabWVM.Attributes.Remove("src");
            iftabHRIHC.Attributes.Remove("src");
            iftabHCIHC.Attributes.Remove("src");
            iftabSIHCreated.Attributes.Remove("src");
            iftabSIHClaimed.Attributes.Remove("src");
        }

        private void loadIFrame(string Tab)
        {
            // Clearing comes first, so an unknown tab name matches no case and leaves every iframe
            // without a src.
            clearIFrames();
            switch (Tab)
            {
                case "tabPR":
                    // The onload script hides the tab's loading element through jQuery once the
                    // framed page has loaded; in every case the element id is the tab name plus
                    // "Loading".
                    iftabPR.Attributes.Add("onload", "$('#tabPRLoading').hide();");
                    iftabPR.Attributes.Add("src", "WReferralsAssignedToPublic.aspx");
                    break;
                case "tabUR":
                    iftabUR.Attributes.Add("onload", "$('#tabURLoading').hide();");
                    iftabUR.Attributes.Add("src", "WReferralsUnassigned.aspx");
                    break;
                case "tabWRIHC":
                    iftabWRIHC.Attributes.Add("onload", "$('#tabWRIHCLoading').hide();");
                    iftabWRIHC.Attributes.Add("src", "WReferralsIHaveCreated1.aspx");
                    break;
                case "tabWRATM":
                    iftabWRATM.Attributes.Add("onload", "$('#tabWRATMLoading').hide();");
                    iftabWRATM.Attributes.Add("src", "WReferralsAssignedToMe.aspx");
                    break;
                case "tabWVM":
                    iftabWVM.Attributes.Add("onload", "$('#tabWVMLoading').hide();");
                    iftabWVM.Attributes.Add("src", "WVideoMeetings.aspx");
                    break;
                case "tabHRIHC":
                    iftabHRIHC.Attributes.Add("onload", "$('#tabHRIHCLoading').hide();");
                    iftabHRIHC.Attributes.Add("src", "HReferralsIHaveCreated.aspx");
                    break;
                case "tabHCIHC":
                    iftabHCIHC.Attributes.Add("onload", "$('#tabHCIHCLoading').hide();");
                    iftabHCIHC.Attributes.Add("src", "HConsultationsIHaveCreated.aspx");
                    break;
                case "tabSIHCreated":
                    iftabSIHCreated.Attributes.Add("onload", "$('#tabSIHCreatedLoading').hide();");
                    iftabSIHCreated.Attributes.Add("src", "SIHaveCreated.aspx");
                    break;
                case "tabSIHClaimed":
                    iftabSIHClaimed.Attributes.Add("onload", "$('#tabSIHClaimedLoading').hide();");
                    iftabSIHClaimed.Attributes.Add("src", "SIHaveClaimed.aspx");
                    break;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            Security.VerifyUserSignedIn();

            string postbackref = Page.ClientScript.GetPostBackEventReference(this, String.Empty);

            // The flag is stored as bool.TrueString or bool.FalseString ("True"/"False"). It is
            // true when CoordinatorAttr is set or Roles equals exactly "serviceadmin" or
            // "supersiteadmin".
            hfisCoordinator.Value = (CurrentUser.CoordinatorAttr || CurrentUser.Roles == "serviceadmin" || CurrentUser.Roles == "supersiteadmin") ? bool.TrueString : bool.FalseString;
            // Example: a coordinator gets "False"; a non-coordinator who is not a Specialist gets
            // "True"; a non-coordinator Specialist gets "False".
            hfIsOnlyUser.Value = hfisCoordinator.Value.ToString() == bool.TrueString ? bool.FalseString : ((!CurrentUser.CoordinatorAttr && !CurrentUser.Specialist)).ToString();

            hfCurrentUserID.Value = CurrentUserID.ToString();

            string selectedTab = "";
            if (Request.Cookies["Tab"] != null)
            {
                selectedTab = Request.Cookies["Tab"].Value.ToString();

                // The literal "False" matches the bool.FalseString written above. A
                // non-coordinator whose cookie holds tabUR is sent to the default tab instead.
                if (hfisCoordinator.Value == "False" && selectedTab == "tabUR")
                {
                    selectedTab = "";
                }
            }

            // A tab taken from the cookie loads only its iframe and registers no startup script;
            // the default path below also registers script to select the tab on the client.
            if (!string.IsNullOrEmpty(selectedTab))
            {
                loadIFrame(selectedTab);
            }
            else
            {
                string selectedTabIFrame = "";
                string selectedTabLink = "";

                // Both branches use the same link, "tab-Worklist". Only the iframe differs:
                // Specialists get tabWRATM and everyone else gets tabWRIHC.
                if (CurrentUser.Specialist)
                {
                    selectedTabLink = "tab-Worklist";
                    selectedTabIFrame = "tabWRATM";
                }
                else
                {
                    selectedTabLink = "tab-Worklist";
                    selectedTabIFrame = "tabWRIHC";
                }

                loadIFrame(selectedTabIFrame);
                // Example: for a Specialist this builds loadUserControl('tabWRATM',
                // 'tab-Worklist'). The final true argument of RegisterStartupScript wraps it in
                // script tags.
                string scriptSelectTab = "loadUserControl('" + selectedTabIFrame + "', '" + selectedTabLink + "');";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "selectTab", scriptSelectTab, true);
            }

            SetZoomCalloutList();
        }

        private void SetZoomCalloutList()
        {
            List<SecondOpinion.ZoomCallout.CalloutInfo> calloutList = SecondOpinion.ZoomCallout.CalloutListFactoryController.GetCalloutList();

            // The hidden field holds the list as a JSON array and is left out entirely when the
            // list is null or empty.
            if (calloutList != null && calloutList.Count > 0)
            {
                ClientScript.RegisterHiddenField("hfddlZoomCalloutList_Search_Data", Newtonsoft.Json.JsonConvert.SerializeObject(calloutList));
            }
        }
    }
}
