/*
 * Shows a signed-in user's dashboard of eight lists of referrals, consultations and shares.
 * Page_Load checks authentication. It loads the assigned-to-me list when no ExpandedDiv cookie
 * exists, and on postbacks it queues a FixView client script. Page_PreRender calls the eight load
 * methods and then registers the link buttons of the expanded list for full postbacks. Eight
 * private properties keep lists in ViewState, and the two image-button handlers flip a referral
 * flag inside a unit-of-work scope, save it, reload the lists through LoadView and queue client
 * scripts that refresh the dashboards.
 */
using System;
using System.Data.Entity;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections.Generic;
using System.Collections;
using System.Xml.Serialization;


namespace SecondOpinion
{
    public partial class dashboard : SOBasePage
    {

        /// <summary>
        /// ASP.NET binds these fields to the markup elements that have the same IDs, and
        /// ScriptManager1 is the manager used below to register full-postback controls.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.ScriptManager ScriptManager1;
        
        protected System.Web.UI.UpdatePanel upnlAll;


        #region referrals assigned to public controls

        /// <summary>
        /// Each region pairs a LinkButton with a ListView, and upnlAllRegisterPBC walks that
        /// ListView's first child control to find the link buttons in its rows.
        /// </summary>
        protected System.Web.UI.WebControls.LinkButton xdivReferralsAssignedToPublic;
        protected System.Web.UI.WebControls.ListView lstvReferralsAssignedToPublic;

        #endregion

        #region referrals i have created controls

        protected System.Web.UI.WebControls.LinkButton xdivReferralsIHaveCreated;
        protected System.Web.UI.WebControls.ListView lstvReferralsIHaveCreated;

        #endregion

        #region referrals assigned to me controls

        protected System.Web.UI.WebControls.LinkButton xdivReferralsAssignedToMe;
        protected System.Web.UI.WebControls.ListView lstvReferralsAssignedToMe;

        #endregion

        #region referrals with hospital related to me controls

        protected System.Web.UI.WebControls.LinkButton xdivHReferralsIHaveCreated;
        protected System.Web.UI.WebControls.ListView lstvHReferralsIHaveCreated;

        protected System.Web.UI.WebControls.LinkButton xdivHConsultationsIHaveCreated;
        protected System.Web.UI.WebControls.ListView lstvHConsultationsIHaveCreated;

        protected System.Web.UI.WebControls.LinkButton xdivHReferralsAssignedToMe;
        protected System.Web.UI.WebControls.ListView lstvHReferralsAssignedToMe;

        #endregion

        #region shares controls

        protected System.Web.UI.WebControls.LinkButton xdivSharesIHaveCreated;
        protected System.Web.UI.WebControls.ListView lstvSharesIHaveCreated;

        protected System.Web.UI.WebControls.LinkButton xdivSharesIHaveClaimed;
        protected System.Web.UI.WebControls.ListView lstvSharesIHaveClaimed;




        #endregion




        /// <summary>
        /// Each list is stored in the page's ViewState under its own key, so it survives postbacks
        /// and its type must be serializable; the getter returns null until a value has been set in
        /// this request or restored from an earlier one.
        /// </summary>
        private IList<ReferralsAssignedToPublicInfo> referralsAssignedToPublic
        {
            get { return (ViewState["referralsAssignedToPublic"] == null) ? null : (IList<ReferralsAssignedToPublicInfo>)ViewState["referralsAssignedToPublic"];}
            set { this.ViewState["referralsAssignedToPublic"] = value; }
        }

        private IList<ReferralsIHaveCreatedInfo> referralsIHaveCreated
        {
            get { return (ViewState["referralsIHaveCreated"] == null) ? null : (IList<ReferralsIHaveCreatedInfo>)ViewState["referralsIHaveCreated"]; }
            set { this.ViewState["referralsIHaveCreated"] = value; }
        }

        private IList<ReferralsAssignedToMeInfo> referralsAssignedToMe
        {
            get { return (ViewState["referralsAssignedToMe"] == null) ? null : (IList<ReferralsAssignedToMeInfo>)ViewState["referralsAssignedToMe"]; }
            set { this.ViewState["referralsAssignedToMe"] = value; }
        }

        private IList<HReferralsIHaveCreatedInfo> hreferralsIHaveCreated
        {
            get { return (ViewState["hreferralsIHaveCreated"] == null) ? null : (IList<HReferralsIHaveCreatedInfo>)ViewState["hreferralsIHaveCreated"]; }
            set { this.ViewState["hreferralsIHaveCreated"] = value; }
        }

        private IList<HConsultationsIHaveCreatedInfo> hconsultationsIHaveCreated
        {
            get { return (ViewState["hconsultationsIHaveCreated"] == null) ? null : (IList<HConsultationsIHaveCreatedInfo>)ViewState["hconsultationsIHaveCreated"]; }
            set { this.ViewState["hconsultationsIHaveCreated"] = value; }
        }

        private IList<HReferralsAssignedToMeInfo> hreferralsAssignedToMe
        {
            // This key begins with a capital H, and the getter and setter both use that exact
            // spelling, so the two must stay matched.
            get { return (ViewState["HreferralsAssignedToMe"] == null) ? null : (IList<HReferralsAssignedToMeInfo>)ViewState["HreferralsAssignedToMe"]; }
            set { this.ViewState["HreferralsAssignedToMe"] = value; }
        }

        private IList<SharesIHaveCreatedInfo> sharesIHaveCreated
        {
            get { return (ViewState["sharesIHaveCreated"] == null) ? null : (IList<SharesIHaveCreatedInfo>)ViewState["sharesIHaveCreated"]; }
            set { this.ViewState["sharesIHaveCreated"] = value; }
        }

        private IList<SharesIHaveClaimedInfo> sharesIHaveClaimed
        {
            get { return (ViewState["sharesIHaveClaimed"] == null) ? null : (IList<SharesIHaveClaimedInfo>)ViewState["sharesIHaveClaimed"]; }
            set { this.ViewState["sharesIHaveClaimed"] = value; }
        }




        /// <summary>
        /// PreRender runs after postback event handlers, so the loads here come after any change a
        /// click handler saved. The registration runs last because it reads the row controls the
        /// list views hold after loading.
        /// </summary>
        protected void Page_PreRender(Object sender, EventArgs e)
        {
            loadReferralsAssignedToPublic();
            loadReferralsIHaveCreated();
            loadReferralsAssignedToMe();

            loadHReferralsIHaveCreated();
            loadHConsultationsIHaveCreated();
            loadHReferralsAssignedToMe();

            loadSharesIHaveCreated();
            loadSharesIHaveClaimed();

            upnlAllRegisterPBC();
        }

        /// <summary>
        /// Registers one list's link buttons with ScriptManager1 as full postback controls, so
        /// clicking them posts the whole page instead of an asynchronous UpdatePanel request. The
        /// ExpandedDiv cookie picks the list: an unrecognised value registers nothing, and with no
        /// cookie the assigned-to-me list is used.
        /// </summary>
        private void upnlAllRegisterPBC()
        {

            Control ctrl;
            LinkButton lb;
            if (Request.Cookies["ExpandedDiv"] != null)
            {
                string ExpandedDivSession = Request.Cookies["ExpandedDiv"].Value.ToString();

                switch (ExpandedDivSession)
                {
                    case "divReferralsAssignedToPublic":
                        // Only the direct children of the list view's first child control are
                        // scanned, and the exact type comparison skips LinkButton subclasses.
                        // Controls[0] requires the list view to have at least one child control.
                        foreach (var lstvRow in lstvReferralsAssignedToPublic.Controls[0].Controls)
                        {    
                            ctrl = (Control)lstvRow;
                            if (ctrl.GetType() == typeof(LinkButton))
                            {
                                lb = (LinkButton)ctrl;
                                ScriptManager1.RegisterPostBackControl(lb);
                            }
                        }
                        break;
                    case "divReferralsIHaveCreated":
                        foreach (var lstvRow in lstvReferralsIHaveCreated.Controls[0].Controls)
                        {
                            ctrl = (Control)lstvRow;
                            if (ctrl.GetType() == typeof(LinkButton))
                            {
                                lb = (LinkButton)ctrl;
                                ScriptManager1.RegisterPostBackControl(lb);
                            }
                        }
                        break;
                    case "divReferralsAssignedToMe":
                        foreach (var lstvRow in lstvReferralsAssignedToMe.Controls[0].Controls)
                        {
                            ctrl = (Control)lstvRow;
                            if (ctrl.GetType() == typeof(LinkButton))
                            {
                                lb = (LinkButton)ctrl;
                                ScriptManager1.RegisterPostBackControl(lb);
                            }

                        }
                        break;
                    case "divHReferralsIHaveCreated":
                        foreach (var lstvRow in lstvHReferralsIHaveCreated.Controls[0].Controls)
                        {
                            ctrl = (Control)lstvRow;
                            if (ctrl.GetType() == typeof(LinkButton))
                            {
                                lb = (LinkButton)ctrl;
                                ScriptManager1.RegisterPostBackControl(lb);
                            }
                        }
                        break;
                    case "divHConsultationsIHaveCreated":
                        foreach (var lstvRow in lstvHConsultationsIHaveCreated.Controls[0].Controls)
                        {
                            ctrl = (Control)lstvRow;
                            if (ctrl.GetType() == typeof(LinkButton))
                            {
                                lb = (LinkButton)ctrl;
                                ScriptManager1.RegisterPostBackControl(lb);
                            }
                        }
                        break;
                    case "divHReferralsAssignedToMe":
                        foreach (var lstvRow in lstvHReferralsAssignedToMe.Controls[0].Controls)
                        {
                            ctrl = (Control)lstvRow;
                            if (ctrl.GetType() == typeof(LinkButton))
                            {
                                lb = (LinkButton)ctrl;
                                ScriptManager1.RegisterPostBackControl(lb);
                            }
                        }
                        break;
                    case "divSharesIHaveCreated":
                        foreach (var lstvRow in lstvSharesIHaveCreated.Controls[0].Controls)
                        {
                            ctrl = (Control)lstvRow;
                            if (ctrl.GetType() == typeof(LinkButton))
                            {
                                lb = (LinkButton)ctrl;
                                ScriptManager1.RegisterPostBackControl(lb);
                            }
                        }
                        break;
                    case "divSharesIHaveClaimed":
                        foreach (var lstvRow in lstvSharesIHaveClaimed.Controls[0].Controls)
                        {
                            ctrl = (Control)lstvRow;
                            if (ctrl.GetType() == typeof(LinkButton))
                            {
                                lb = (LinkButton)ctrl;
                                ScriptManager1.RegisterPostBackControl(lb);
                            }
                        }
                        break;
                }//switch
            }
            else
            {


                // With no cookie this is the same list that Page_Load loads in that case.
                foreach (var lstvRow in lstvReferralsAssignedToMe.Controls[0].Controls)
                {
                    ctrl = (Control)lstvRow;
                    if (ctrl.GetType() == typeof(LinkButton))
                    {
                        lb = (LinkButton)ctrl;
                        ScriptManager1.RegisterPostBackControl(lb);
                    }

                }
            }
        }


        /// <summary>
        /// Authentication is verified before anything else. Without an ExpandedDiv cookie, the
        /// assigned-to-me list is loaded here, ahead of the loads in PreRender.
        /// </summary>
        protected void Page_Load(System.Object sender, System.EventArgs e)
        {
            Security.VerifyUserIsAuthenticated();
            if (Request.Cookies["ExpandedDiv"] != null)
            {
                string ExpandedDivSession = Request.Cookies["ExpandedDiv"].Value.ToString();
            }

            else
            {
                loadReferralsAssignedToMe();
            }
            
            // On a postback, FixView is queued to run in the browser once the response loads; a
            // first request queues nothing.
            if (!this.Page.IsPostBack)// page was just open (not a postback)       
            {
            }
            else
            {
                string script = "FixView();";
                ScriptManager.RegisterStartupScript(this,GetType(), "FixView",script, true);
            }
                       
            // These three calls run on every request, after the load above and before any control
            // event handler of the postback.
            createWRATPConsultationButtonFromList();
            createWRATMConsultationButtonFromList();
            createHRATMConsultationButtonFromList();
        }





        /// <summary>
        /// Calls the eight loaders in sequence. Any exception is caught and discarded, so a loader
        /// that throws keeps the lists after it from loading, and the caller never sees the error.
        /// </summary>
        private void LoadView()
        {
            try
            {
                bool hospitalAdmin = false;
                if (!hospitalAdmin)
                {
                    loadReferralsAssignedToPublic();
                    loadReferralsAssignedToMe();
                    loadReferralsIHaveCreated();
                    loadHReferralsIHaveCreated();
                    loadHConsultationsIHaveCreated();
                    loadHReferralsAssignedToMe();
                    loadSharesIHaveCreated();
                    loadSharesIHaveClaimed();
                }
            }
            catch (Exception)
            {
            }
        }


        
        /// <summary>
        /// Queues ExpandCollapse(div, tag, postback) for the browser, and the bool renders as True.
        /// For example, expand("divSharesIHaveCreated", "t") emits
        /// ExpandCollapse('divSharesIHaveCreated','t', 'True'). The div also serves as the
        /// registration key, so a second call with the same div in one request is ignored.
        /// </summary>
        protected void expand(string div, string tag)
        {
            bool postback = true;
            string script = "ExpandCollapse('" + div + "','" + tag + "', '" + postback + "');";
            
            
            ScriptManager.RegisterStartupScript(this,this.GetType(), div, script,true);
        }

        /// <summary>
        /// Depth-first, pre-order search: the root is checked first, then each child subtree in
        /// order. It returns the first control whose ID equals Id, or null if none matches; a null
        /// Id matches a control that has no ID set.
        /// </summary>
        private static Control FindControlRecursive(Control Root, string Id)
        {
            if (Root.ID == Id)
                return Root;

            foreach (Control Ctl in Root.Controls)
            {
                Control FoundCtl = FindControlRecursive(Ctl, Id);
                if (FoundCtl != null)
                    return FoundCtl;
            }

            return null;
        }
        /// <summary>
        /// Flips the Ready flag of the referral whose ID is the button's CommandArgument. A
        /// non-numeric argument makes int.Parse throw, and an unknown ID changes nothing. Example:
        /// referral 42 with Ready false becomes true and is saved, and the browser refreshes two
        /// dashboards and then runs UpdateReferralReady('42', 'True','False').
        /// </summary>
        protected void ToggleActive_Click(object sender, ImageClickEventArgs e)
        {
            ImageButton ib = (ImageButton)sender;

            // The scope covers both the lookup and the save, and it is disposed when the block
            // exits, including when no referral is found.
            using (UnitOfWorkScope scope = new UnitOfWorkScope())
            {
                int referralID = int.Parse(ib.CommandArgument);
                var referral = Bus.Dal.GetReferralByReferralID(referralID);

                if (referral != null)
                {
                    referral.Ready = !referral.Ready;
                    // This is read after the flip, so the script reports the same value that
                    // SaveChanges stores.
                    var ready = referral.Ready;
                    scope.SaveChanges();
                    // The reload comes after SaveChanges, so it happens once the change is saved.
                    LoadView();
                    // The key UpdateClients is the same one ReferralComplete_Click uses.
                    string script = "UpdateClientDashboards('divReferralsAssignedToPublic'); UpdateClientDashboards('divReferralsAssignedToMe'); UpdateReferralReady('" + referralID.ToString() + "', '" + ready + "','" + false + "');";
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "UpdateClients", script, true);
                }
            }
        }

        /// <summary>
        /// Follows the same flow as ToggleActive_Click but flips Complete, and it refreshes the
        /// public, created and hospital-created dashboards before calling UpdateReferralClosed. For
        /// example, referral 7 that was complete becomes incomplete, and the script ends with
        /// UpdateReferralClosed('7', 'False','False').
        /// </summary>
        protected void ReferralComplete_Click(object sender, ImageClickEventArgs e)
        {

            ImageButton ib = (ImageButton)sender;

            using (UnitOfWorkScope scope = new UnitOfWorkScope())
            {
                int referralID = int.Parse(ib.CommandArgument);
                var referral = Bus.Dal.GetReferralByReferralID(referralID);

                if (referral != null)
                {
                    referral.Complete = !referral.Complete;
                    // This is captured after the toggle, so the client receives the stored value
                    // of Complete.
                    var complete = referral.Complete;
                    scope.SaveChanges();
                    LoadView();
                    string script = "UpdateClientDashboards('divReferralsAssignedToPublic');UpdateClientDashboards('divReferralsIHaveCreated');UpdateClientDashboards('divHReferralsIHaveCreated');UpdateReferralClosed('" + referralID.ToString() + "', '" + complete + "','" + false + "');";
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "UpdateClients", script, true);
                }
            }






        }






    }
}
