/*
 * Renders a status page for the root, a site or a patient chosen by the "tn" request value, with a
 * breadcrumb, a title, a date range caption and a pluggable status control. After load completes,
 * ProcessRequestOverride reads the request flags and records each one by swapping a toggle
 * button's image source. It then reads those sources back to choose the arguments for
 * loadStatuses. loadStatuses loads a user control whose path comes from Bus.GetReviewBar, drives
 * it through reflection and places it under the tab it reports. The breadcrumb is built by a
 * recursive walk up the ParentSite chain, and in normal mode the look-ahead dropdown is filled
 * with the children of the last site shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using LanraZo.Web.FormInput;
using SecondOpinion.ws;

namespace SecondOpinion
{
    namespace forms
    {
        public partial class statusmanager_form : SOFormBasePage
        {
            /// <summary>
            /// Typed access to the master page; the cast throws InvalidCastException if the page's
            /// master is not a SiteForm.
            /// </summary>
            public SiteForm Master
            {
                get { return (SiteForm)base.Master; }
            }

            /// <summary>
            /// Parses the DateFrom and DateTo request values, which the HttpRequest indexer looks
            /// up in the query string, form, cookies and server variables. An absent key leaves its
            /// flag false and its date at default(DateTime), and a failed parse also leaves
            /// MinValue with a false flag, so callers must check the flags before trusting a date.
            /// </summary>
            public class DateRange
            {
                public DateTime DateFrom { get; set; }
                public DateTime DateTo { get; set; }
                public bool isValidStart { get; set; }
                public bool isValidEnd { get; set; }

                public DateRange(HttpRequest request)
                {
                    if (request["DateFrom"] != null)
                    {
                        DateTime tempDate;
                        isValidStart = DateTime.TryParse(request["DateFrom"], out tempDate);
                        DateFrom = tempDate;
                    }

                    if (request["DateTo"] != null)
                    {
                        DateTime tempDate;
                        isValidEnd = DateTime.TryParse(request["DateTo"], out tempDate);
                        DateTo = tempDate;
                    }
                }
            }

            /// <summary>
            /// Set only by the "Site" branch; null stands for the root in loadStatuses and in the
            /// breadcrumb methods.
            /// </summary>
            private Site site = null;
            /// <summary>
            /// Chooses plain-text breadcrumbs; it must be set before buildBreadCrumb runs.
            /// </summary>
            private bool inPrintMode = false;

            #region OnPage Events
            protected void Page_Load(object sender, EventArgs e)
            {
                // Created here so it already exists when Page_LoadComplete registers the form
                // input controls.
                _FormInputManager = FormInputManager.InitInstance(this);
            }

            protected override void Page_LoadComplete(object sender, EventArgs e)
            {
                // Request processing runs first, then the form input controls are registered, then
                // the base handler runs.
                ProcessRequestOverride();
                _FormInputManager.AddAndRegisterFormInputControls();
                base.Page_LoadComplete(sender, e);
            }

            private void ProcessRequestOverride()
            {
                Master.CommentControl.Visible = false;
                lblBreadCrumb.Text = "";

                const string AllDescendants = " + All Descendents";
                // Today's date in the current culture's short date format.
                hidDateOpened.Value = DateTime.Now.ToString("d");

                // "tn" is split on '_', with the second part as the object type and the third as
                // its integer ID; for example "x_Site_42" gives type "Site" and ID 42. Fewer than
                // three parts makes the indexing throw, and a non-numeric third part makes
                // int.Parse throw. Without "tn" nothing below runs, so no title, breadcrumb or
                // status control is produced.
                if (Request["tn"] != null)
                {
                    int objectID;
                    string item = Request["tn"].ToString();
                    var type = item.Split('_')[1];
                    objectID = int.Parse(item.Split('_')[2]);

                    if (Request["IncludeDesc"] != null)
                    {
                        string includeDesc = Request["IncludeDesc"].ToString();
                        if (includeDesc == "1")
                        {
                            // A flag equal to "1" swaps in the selected image; from here on the
                            // image source is the record of that flag, read back with Contains for
                            // the title and the loadStatuses arguments.
                            imgIncludeDescendants.Src = "../images/btn-view-all-sel.png?vsoe=6";
                        }
                    }

                    if (Request["IncludeAllReferrals"] != null)
                    {
                        string includeAllReferrals = Request["IncludeAllReferrals"].ToString();
                        if (includeAllReferrals == "1")
                        {
                            imgIncludeAllReferrals.Src = "../images/btn-cancel-manage-groups.png?vsoe=6";
                        }
                    }

                    if (Request["ShowActiveComplete"] != null)
                    {
                        string showActiveComplete = Request["ShowActiveComplete"].ToString();
                        if (showActiveComplete == "1")
                        {
                            imgShowActiveComplete.Src = "../images/btn-view-referrals-sel.png?vsoe=6";
                        }
                    }

                    // The selected image name ends in "-sel.png" and never matches this test, so
                    // after ShowActiveComplete=1 the title reads Complete, and it reads Active
                    // only while the source still holds the unselected image.
                    if (imgShowActiveComplete.Src.Contains("btn-view-referrals.png"))
                    {
                        aReferralStatsTitle.InnerText = "Referral Statuses - Active";
                    }
                    else
                    {
                        aReferralStatsTitle.InnerText = "Referral Statuses - Complete";
                    }

                    if (Request["Print"] != null)
                    {
                        string printMode = Request["Print"].ToString();
                        if (printMode == "1")
                        {
                            // Set before the switch below, so buildBreadCrumb already sees print
                            // mode.
                            inPrintMode = true;
                        }
                    }

                    // One scope serves the lookup and loadStatuses; a type other than the three
                    // cases matches nothing and loads nothing.
                    using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
                    {
                        switch (type)
                        {
                            case "Root":
                                // this.site is still null here, so both the breadcrumb and the
                                // statuses start at the root.
                                buildBreadCrumb(null, null);
                                lblPrintDateRange.Text = buildDateRangeDisplay();
                                // The root title always carries the descendants suffix, whatever
                                // the toggle says.
                                lblTitle.Text = "Root" + AllDescendants;
                                loadStatuses(unitOfWork, this.site,
                                    imgIncludeDescendants.Src.Contains("btn-view-all-sel.png"),
                                    imgIncludeAllReferrals.Src.Contains("btn-cancel-manage-groups.png"),
                                    imgShowActiveComplete.Src.Contains("btn-view-referrals-sel.png"));

                                break;
                            case "Site":
                                // FirstOrDefault yields null for an unmatched ID, and the Name
                                // access below then throws NullReferenceException.
                                this.site = unitOfWork.DbContext.Sites.Where(s => s.SiteID == objectID).FirstOrDefault();
                                buildBreadCrumb(this.site, null);
                                lblPrintDateRange.Text = buildDateRangeDisplay();
                                // The name is HTML-encoded because the label renders it as markup;
                                // the suffix is added only when the button has no inline display
                                // style and the descendants toggle is selected.
                                lblTitle.Text = "Site: " + HttpUtility.HtmlEncode(this.site.Name) + (btnIncludeDescendants.Style["display"] == null && imgIncludeDescendants.Src.Contains("btn-view-all-sel.png") ? AllDescendants : "");
                                loadStatuses(unitOfWork, this.site,
                                    imgIncludeDescendants.Src.Contains("btn-view-all-sel.png"),
                                    imgIncludeAllReferrals.Src.Contains("btn-cancel-manage-groups.png"),
                                    imgShowActiveComplete.Src.Contains("btn-view-referrals-sel.png")
                                );
                                break;
                            case "Patient":
                                this.Patient = unitOfWork.DbContext.Patients.Where(p => p.PatientID == objectID).FirstOrDefault();
                                // The patient's own site anchors the breadcrumb.
                                buildBreadCrumb(this.Patient.Site, null);
                                lblPrintDateRange.Text = buildDateRangeDisplay();
                                lblTitle.Text = "Patient: " + this.Patient.FirstName + " " + this.Patient.LastName + " (" + this.Patient.VisibleID + ")";
                                loadStatuses(unitOfWork, this.site,
                                    imgIncludeDescendants.Src.Contains("btn-view-all-sel.png"),
                                    imgIncludeAllReferrals.Src.Contains("btn-cancel-manage-groups.png"),
                                    imgShowActiveComplete.Src.Contains("btn-view-referrals-sel.png")
                                );
                                break;
                        }
                    }
                }
            }

            /// <summary>
            /// Server controls from the page markup; ASP.NET assigns each one to the field whose
            /// name matches its control ID.
            /// </summary>
            protected HiddenField hidDateOpened;
            protected HiddenField hidTab;
            protected HiddenField hidDontPostBack;
            protected Label lblBreadCrumb;
            protected DropDownList ddlSitesLookAhead;
            protected Label lblTitle;
            protected Label lblPrintDateRange;
            protected System.Web.UI.HtmlControls.HtmlAnchor btnIncludeDescendants;
            protected System.Web.UI.HtmlControls.HtmlImage imgIncludeDescendants;
            protected System.Web.UI.HtmlControls.HtmlAnchor btnIncludeAllReferrals;
            protected System.Web.UI.HtmlControls.HtmlImage imgIncludeAllReferrals;
            protected System.Web.UI.HtmlControls.HtmlAnchor btnShowActiveComplete;
            protected System.Web.UI.HtmlControls.HtmlImage imgShowActiveComplete;
            protected System.Web.UI.HtmlControls.HtmlGenericControl PatientStats;
            protected System.Web.UI.HtmlControls.HtmlGenericControl ReferralStats;
            protected System.Web.UI.HtmlControls.HtmlGenericControl aReferralStatsTitle;
            protected Panel pnlPatientStatusControl;
            protected Panel pnlReferralStatusControl;
            #endregion

            #region Custom Methods

            /// <summary>
            /// Created in Page_Load and used in Page_LoadComplete.
            /// </summary>
            private FormInputManager _FormInputManager;

            /// <summary>
            /// The review bar name chooses the control; a name "X" loads ~/ReviewBars/X/XSC.ascx.
            /// Its loadStatuses, SupportsPatientStatuses and SupportsReferralStatuses are called by
            /// name through reflection, so the control must expose them as methods, and the args
            /// array must keep the order of loadStatuses' parameters.
            /// </summary>
            private void loadStatuses(UnitOfWorkScope unitOfWork, Site site, bool includeDescendents, bool includeAllReferrals, bool ShowActiveComplete)
            {
                string reviewbar = Bus.GetReviewBar();
                var sUC = (UserControl)LoadControl("~/ReviewBars/" + reviewbar + "/" + reviewbar + "SC.ascx");

                // The tab posted back from the page; the control returns the tab to show, which
                // replaces it.
                string selectedTab = hidTab.Value;

                Object[] args = new object[] { unitOfWork, site, includeDescendents, selectedTab, includeAllReferrals, ShowActiveComplete };
                selectedTab = (String)sUC.GetType().InvokeMember("loadStatuses", System.Reflection.BindingFlags.InvokeMethod, null, sUC, args);

                bool supportsPatientStatuses = (bool)sUC.GetType().InvokeMember("SupportsPatientStatuses", System.Reflection.BindingFlags.InvokeMethod, null, sUC, null);
                bool supportsRefStatuses = (bool)sUC.GetType().InvokeMember("SupportsReferralStatuses", System.Reflection.BindingFlags.InvokeMethod, null, sUC, null);

                // An empty display value lets the section use its normal display, and "none" hides
                // it.
                PatientStats.Style.Add("display", supportsPatientStatuses ? "" : "none");
                ReferralStats.Style.Add("display", supportsRefStatuses ? "" : "none");

                // Any other returned tab, empty included, leaves the control out of both panels.
                switch (selectedTab)
                {
                    case "tab-PatientStats":
                        this.pnlPatientStatusControl.Controls.Add(sUC);
                        break;
                    case "tab-ReferralStats":
                        this.pnlReferralStatusControl.Controls.Add(sUC);
                        break;
                }

                // Only a non-empty tab other than tab-PatientStats sets hidDontPostBack to "1" and
                // gets a script that selects that tab once the window has loaded.
                if (!String.IsNullOrEmpty(selectedTab) && selectedTab != "tab-PatientStats")
                {
                    hidDontPostBack.Value = "1";
                    var startupScript = "$(window).load(function () { $('.tabs').tabs('select', '#" + selectedTab + "'); });";
                    System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "selectTab", startupScript, true);
                }
            }

            /// <summary>
            /// Reads the date range from the request and builds the caption shown for printing.
            /// </summary>
            private string buildDateRangeDisplay()
            {
                String returnString = "";

                DateRange dr = new DateRange(Request);


                // The code holds the start flag then the end flag; for example, a valid DateFrom
                // with a missing DateTo gives "10".
                string values = dr.isValidStart == true ? "1" : "0";
                values += dr.isValidEnd == true ? "1" : "0";

                switch (values)
                {
                    // *, * - do nothing
                    case "00":
                        returnString = "";
                        break;
                    // *, end
                    case "01":
                        returnString = "Statuses to " + dr.DateTo.ToString("d");
                        break;
                    // start,*
                    case "10":
                        // An open end is shown as today's date.
                        returnString = "Statuses from " + dr.DateFrom.ToString("d") + " to " + DateTime.Now.ToString("d");
                        break;
                    // start, end
                    case "11":
                        returnString = "Statuses from " + dr.DateFrom.ToString("d") + " to " + dr.DateTo.ToString("d");
                        break;

                }



                return returnString;
            }

            /// <summary>
            /// The normal builder recurses back through here, and the print builder calls itself,
            /// so the mode chosen at the first call holds for the whole walk.
            /// </summary>
            private void buildBreadCrumb(Site site, IList<String> bcItems)
            {
                if (inPrintMode)
                {
                    buildBreadCrumbInPrintMode(site, bcItems);
                }
                else
                {
                    buildBreadCrumbNormal(site, bcItems);
                }
            }

            /// <summary>
            /// Walks up from the given site, putting each name at the front of the list, so the
            /// list is root-first when the walk reaches null.
            /// </summary>
            private void buildBreadCrumbInPrintMode(Site site, IList<String> bcItems)
            {
                // initialize bread crumb if it doesn't exist
                if (bcItems == null)
                {
                    bcItems = new List<String>();
                }

                String bcItem = "";

                // root
                if (site == null)
                {
                    /*
                     * build the root
                     */
                    bcItem = "Root";

                    // Joins the list with " > " and puts no separator after the last item; for
                    // example, a current site B under A under the root gives "Root > A > B".
                    bcItems.Insert(0, bcItem);

                    // insert each piece
                    for (int i = 0; i < bcItems.Count(); i++)
                    {
                        if (i == (bcItems.Count() - 1))
                        {
                            // this is the last item, just display it
                            lblBreadCrumb.Text += bcItems[i];
                        }
                        else
                        {
                            lblBreadCrumb.Text += bcItems[i] + " > ";
                        }
                    }
                }
                else
                {
                    // child
                    bcItem = HttpUtility.HtmlEncode(site.Name);

                    // the breadcrumb only lists sites the user has access to
                    if (Bus.UserHasAccessToSite(CurrentUser, site))
                    {
                        // A site the user cannot access is left out, but the walk still goes on to
                        // its ancestors.
                        bcItems.Insert(0, bcItem);
                    }

                    // recursive call to build up the breadcrumb
                    buildBreadCrumbInPrintMode(site.ParentSite, bcItems);
                }
            }

            /// <summary>
            /// Same walk as print mode, but only the first site added is plain text; ancestors
            /// become ChangeSite links, and the look-ahead dropdown lists the children of the first
            /// site.
            /// </summary>
            private void buildBreadCrumbNormal(Site site, IList<String> bcItems)
            {
                // initialize bread crumb if it doesn't exist
                if (bcItems == null)
                {
                    bcItems = new List<String>();
                }

                String bcItem = "";

                // root
                if (site == null)
                {
                    /*
                     * build the root
                     */
                    if (bcItems.Count > 0)
                    {
                        // When the root is an ancestor it links to site 0.
                        bcItem = "<a href=\"#\" onclick=\"ChangeSite('0');\">Root</a>";
                    }
                    else
                    {
                        bcItem = "Root";
                        // The look-ahead is filled with top-level sites only when the root itself
                        // is the current item.
                        buildSitesLookAhead(site);
                    }

                    bcItems.Insert(0, bcItem);

                    // insert each piece
                    for (int i = 0; i < bcItems.Count(); i++)
                    {
                        // Every item keeps a trailing " > " so the dropdown reads as the next
                        // level; the last item drops it only when the dropdown holds just its
                        // blank entry.
                        String separator = " > ";

                        // hack to address site lookahead display issue
                        if (ddlSitesLookAhead.Items.Count == 1 && i == (bcItems.Count() - 1))
                        {
                            // this is the last item, just display it
                            separator = "";
                        }
                        lblBreadCrumb.Text += bcItems[i] + separator;
                    }
                }
                else
                {
                    // child
                    if (bcItems.Count == 0)
                    {
                        // last child in the breadcrumb
                        bcItem = HttpUtility.HtmlEncode(site.Name);
                        // If the current site was skipped for lack of access, the list is still
                        // empty at the parent, so the parent becomes the plain-text item and the
                        // dropdown is rebuilt from the parent's children.
                        buildSitesLookAhead(site);
                    }
                    else
                    {
                        // breadcrumb exists add as a link
                        bcItem = "<a href=\"#\" onclick=\"ChangeSite('" + site.SiteID + "');\">" + HttpUtility.HtmlEncode(site.Name) + "</a>";
                    }

                    // the breadcrumb only links to sites the user has access to
                    if (Bus.UserHasAccessToSite(CurrentUser, site))
                    {
                        bcItems.Insert(0, bcItem);
                    }

                    // recursive call to build up the breadcrumb
                    buildBreadCrumb(site.ParentSite, bcItems);
                }
            }

            /// <summary>
            /// Fills the dropdown with the children of the given site, or with the top-level sites
            /// when it is null, keeping only those the user can access.
            /// </summary>
            private void buildSitesLookAhead(Site site)
            {
                using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
                {
                    IList<Site> children = new List<Site>();

                    if (site == null)
                    {
                        // Root children come from the web service as Site objects that carry only
                        // an ID and a name.
                        utility _service = new utility();
                        var sites = _service.GetSites(false);

                        foreach (var siteData in sites.Sites)
                        {
                            children.Add(new Site { SiteID = (int)siteData.attr.siteID, Name = siteData.title });
                        }
                    }
                    else
                    {
                        // Non-root children are the sites whose ParentSite has the given SiteID.
                        children = unitOfWork.DbContext.Sites.Where(s => s.ParentSite.SiteID == site.SiteID).ToList();
                    }

                    ddlSitesLookAhead.Items.Clear();
                    // A blank first entry means that no child is selected.
                    this.ddlSitesLookAhead.Items.Add("");

                    foreach (Site child in children)
                    {
                        if (Bus.UserHasAccessToSite(CurrentUser, child))
                        {
                            ListItem li = new ListItem();
                            li.Text = child.Name;
                            li.Value = child.SiteID.ToString();

                            this.ddlSitesLookAhead.Items.Add(li);
                        }
                    }

                    // With only the blank entry left, the dropdown is hidden and any trailing
                    // separator is trimmed from the breadcrumb.
                    if (ddlSitesLookAhead.Items.Count == 1)
                    {
                        ddlSitesLookAhead.Visible = false;
                        lblBreadCrumb.Text = lblBreadCrumb.Text.TrimEnd().TrimEnd('>').TrimEnd();
                    }
                }
            }


            #endregion
        }
    }
}
