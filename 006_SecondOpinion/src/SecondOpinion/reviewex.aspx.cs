/*
 * Builds a tabbed review workspace in which a ReviewObjectList reports opened objects and
 * new-document requests, and the page turns each into a TabPanel in tabContainer that holds a form
 * user control and, for most object types, a comment block. Tab descriptions (TabInfo) persist in
 * ViewState through ExtraTabs, because tabs added in code are not rebuilt by the page itself, so
 * Page_Load recreates them on every request before postback events are handled. Form controls send
 * change and close notices back, and the page then reloads the list, retitles a tab or removes it.
 * A token row can also be saved for the current user.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using AjaxControlToolkit;
using LanraZo.Util;
using LanraZo.Web;
using LanraZo.Web.FormInput;

namespace SecondOpinion
{ 

    public partial class reviewex : SOBasePage
    {
        /// <summary>
        /// Created on every Page_Load and used again in Page_LoadComplete, so it is always set
        /// before that later handler runs.
        /// </summary>
        private FormInputManager _FormInputManager;
        private List<TabInfo> _ExtraTabs;
        

        /// <summary>
        /// Loaded lazily; when ViewState has no list, a new empty list is stored there as the same
        /// instance, so later Add and Remove calls are saved with view state without assigning the
        /// property again.
        /// </summary>
        private List<TabInfo> ExtraTabs
        {
            get
            {
                if (_ExtraTabs == null)
                {
                    if (ViewState["ExtraTabs"] != null)
                        _ExtraTabs = (List<TabInfo>)ViewState["ExtraTabs"];
                    else
                    {
                        _ExtraTabs = new List<TabInfo>();
                        ViewState["ExtraTabs"] = _ExtraTabs;
                    }
                }
                return _ExtraTabs;
            }
            set
            {
                _ExtraTabs = value;
                ViewState["ExtraTabs"] = value;
            }
        }

        /// <summary>
        /// The order matters: tabs from earlier requests are rebuilt on every request, including
        /// postbacks, so their controls exist again before events are raised. The list event
        /// handlers are attached again on each request because delegates are not kept between
        /// requests.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
             

            Security.VerifyUserIsAuthenticated();

            _FormInputManager = FormInputManager.InitInstance(this);

            if (!Page.IsPostBack)
            {
                InitReview();
                 
            }
            
            LoadExtraTabs();

            ReviewObjectList.NavigatingObject += new ReviewObjectList.NavigatingObjectEventHandler(ReviewObjectList_NavigatingObject);
            ReviewObjectList.OpenObject += new ReviewObjectList.OpenObjectEventHandler(ReviewObjectList_OpenObject);
            ReviewObjectList.NewDocument += new ReviewObjectList.NewDocumentEventHandler(ReviewObjectList_NewDocument);

            LoadSchedule();



        }


 

		protected void LoadSchedule()
        {
		
		}


        protected void lnkDate_Click(object sender, EventArgs e)
        {

        }

        protected void lnkTime_Click(object sender, EventArgs e)
        {

        }

        protected void lnkPatient_Click(object sender, EventArgs e)
        {

        }

        protected void lnkHomePhone_Click(object sender, EventArgs e)
        {

        }

        protected void lnkEmail_Click(object sender, EventArgs e)
        {

        }

        protected void lnkTitle_Click(object sender, EventArgs e)
        {

        }

        protected void lnkVSeeStatus_Click(object sender, EventArgs e)
        {

        }

        protected void lstvSched_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// CommandArgument is read as a patient ID, and Convert.ToInt32 throws if it is not
        /// numeric; the list is then loaded for that patient and doMenu('divSched') is queued to
        /// run in the browser after the response.
        /// </summary>
        protected void lstvSched_ItemCommand(object sender, ListViewCommandEventArgs e)

        {
                if (e.CommandName == "Navigate")
                {

                    ReviewObjectList.LoadObjects(IDType.Patient, Convert.ToInt32(e.CommandArgument));
                    ScriptManager.RegisterStartupScript(this, GetType(), "LaunchOpenEMR", "javascript:doMenu('divSched');", true);
                }
        }

        /// <summary>
        /// Only data rows are changed. Label2's text is parsed again and shown as a short time; if
        /// parsing fails, dt stays DateTime.MinValue and midnight is shown. Label5's text becomes
        /// the username query value of the VSeeiFrame source.
        /// </summary>
        protected void lstvSched_ItemDataBound(object sender, ListViewItemEventArgs e)
        {
            if (e.Item.ItemType == ListViewItemType.DataItem)
            {
                Label lbl = (Label)e.Item.FindControl("Label2");
                if (lbl != null)
                {
                    DateTime dt;
                    DateTime.TryParse(lbl.Text, out dt);

                    lbl.Text = dt.ToShortTimeString();
                }

                Label lbl2 = (Label)e.Item.FindControl("Label5");
                if (lbl2 != null)
                {
                    HtmlGenericControl attr= (HtmlGenericControl)e.Item.FindControl("VSeeiFrame");
                    // TrimEnd keeps the path from doubling its slash: an application path of "/"
                    // gives "/VSeeFrame.aspx?username=…" and "/app" gives
                    // "/app/VSeeFrame.aspx?username=…".
                    attr.Attributes.Add("src", Request.ApplicationPath.TrimEnd('/') + "/VSeeFrame.aspx?username=" + lbl2.Text );
                }
            }

        }

        /// <summary>
        /// Runs after the postback event handlers, so form controls in tabs created by those
        /// handlers are registered too.
        /// </summary>
        protected void Page_LoadComplete(object sender, EventArgs e)
        {
            _FormInputManager.AddAndRegisterFormInputControls();
        }

        /// <summary>
        /// Runs only on the first request and fills the object list from the root, with ID 0.
        /// </summary>
        private void InitReview()
        {
            ReviewObjectList.LoadObjects(IDType.Root, 0);
            
            InitRichEditScript();
        }

        /// <summary>
        /// All saved tabs are rebuilt inside a single UnitOfWorkScope, and no scope is opened when
        /// there are none. Rebuilt forms do not get OpenObject here; that call is made only when a
        /// tab is first created.
        /// </summary>
        private void LoadExtraTabs()
        {

            if (ExtraTabs.Count > 0)
            {
                using (new UnitOfWorkScope())
                {
                    foreach (TabInfo tabInfo in ExtraTabs)
                    {
                        CreateTabPanel(tabInfo);
                    }
                }
            }
        }

        /// <summary>
        /// The TabPanel ID is set to TabID so that FindControl, RemoveTab and the retitling loop
        /// can find it later. Site tabs get no comment block. Document tabs load "forms/" plus the
        /// stored ViewControlName. For any other type the panel stays empty and only result.Tab is
        /// set, but the tab is still added.
        /// </summary>
        private CreateTabPanelResult CreateTabPanel(TabInfo tabInfo)
        {
            CreateTabPanelResult result = new CreateTabPanelResult();

            TabPanel tab = new TabPanel();
            tab.ID = tabInfo.TabID;
            tab.HeaderText = tabInfo.HeaderText;
            
            Panel panel = new Panel();
            panel.CssClass = "tabBody";
            tab.Controls.Add(panel);

            if (tabInfo.ObjectIDType == IDType.Site)
            {
                result = CreateTabControls("forms/ViewSite.ascx", tabInfo, panel, false);
            }
            else if (tabInfo.ObjectIDType == IDType.Patient)
            {
                result = CreateTabControls("forms/PatientForm.ascx", tabInfo, panel, true);
            }
            else if (tabInfo.ObjectIDType == IDType.Referral)
            {
                result = CreateTabControls("forms/ReferralForm.ascx", tabInfo, panel, true);
            }
            else if (tabInfo.ObjectIDType == IDType.Document)
            {
                result = CreateTabControls("forms/" + tabInfo.ViewControlName, tabInfo, panel, true);
 
            }

            tabContainer.Tabs.Add(tab);

             result.Tab = tab;

            return result;
        }

        /// <summary>
        /// The form is given TabID so that its FormChanged and FormClose events carry it back to
        /// FindTab. The optional comment block gets ID "cbc" plus TabID and shares the form's
        /// PlaceHolder.
        /// </summary>
        private CreateTabPanelResult CreateTabControls(string formUserControl, TabInfo tabInfo, Panel panel, bool addCommentControl)
        {
            CreateTabPanelResult result = new CreateTabPanelResult();

            SOFormBaseUserControl formUc = (SOFormBaseUserControl)LoadControl(formUserControl);
            formUc.TabID = tabInfo.TabID;
            formUc.FormChanged += new SOFormBaseUserControl.FormChangedEventHandler(formUc_FormChanged);
            formUc.FormClose += new SOFormBaseUserControl.FormCloseEventHandler(formUc_FormClose);

            PlaceHolder placeHolder = new PlaceHolder();
            placeHolder.Controls.Add(formUc);
            panel.Controls.Add(placeHolder);

            result.FormControl = formUc;

            if (addCommentControl)
            {
                CommentBlockControl commentBlockControl = (CommentBlockControl)LoadControl("~/UserControls/CommentBlockControl.ascx");
                commentBlockControl.ID = "cbc" + tabInfo.TabID;
                placeHolder.Controls.Add(commentBlockControl);

                result.CommentBlockControl = commentBlockControl;
            }

            return result;
        }

        private void newCommentControl_CommentSaved(object sender, NewCommentControl.CommentSavedEventArgs e)
        {

            Control parent = ((Control)(sender)).Parent.Parent;
            
            CommentBlockControl commentBlockControl = (CommentBlockControl)parent.FindControl(((Control)sender).ID.Replace("ncc", "cbc"));
            if (commentBlockControl != null)
                commentBlockControl.RefreshComments();
        }

        /// <summary>
        /// A TabID with no matching TabInfo is ignored.
        /// </summary>
        private void formUc_FormClose(object sender, SOFormBaseUserControl.FormEventArgs e)
        {
            TabInfo tabInfo = FindTab(e.TabID);
            if (tabInfo != null)
                RemoveTab(tabInfo);
        }

        /// <summary>
        /// The object list is reloaded only when the changed object's parent is the one the list
        /// shows now. For documents the record is read again, so a new file name or type shows up
        /// in both the TabInfo and the visible header.
        /// </summary>
        private void formUc_FormChanged(object sender, SOFormBaseUserControl.FormEventArgs e)
        {
            if (e.ParentObjectID == ReviewObjectList.ParentID && e.ParentObjectIDType == ReviewObjectList.ParentIDType)
            {
                ReviewObjectList.LoadObjects();
            }

            TabInfo tabInfo = FindTab(e.TabID);
            if (tabInfo != null)
            {
                if (e.ObjectIDType == IDType.Document)
                {
                    Document document = Bus.Dal.GetDocumentByDocumentID(e.ObjectID);
                    tabInfo.HeaderText = GetHeaderText(document);

                    foreach (TabPanel tab in tabContainer.Tabs)
                    {
                        if (tab.ID == tabInfo.TabID)
                        {

                            tab.HeaderText = tabInfo.HeaderText;
                            // upnlTabs must be updated so a partial postback renders the new
                            // header.
                            upnlTabs.Update();

                            break;
                        }
                    }
                }  
            }
        }

        protected void btnCloseTab_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// SingleOrDefault throws if two entries share a TabID; FindOrCreateTab and
        /// ReviewObjectList_NewDocument build IDs that keep them unique.
        /// </summary>
        private TabInfo FindTab(string tabID)
        {
            return ExtraTabs.SingleOrDefault(t => t.TabID == tabID);
        }

        /// <summary>
        /// The TabInfo is removed even when no panel matches, so the tab is not rebuilt on the next
        /// request.
        /// </summary>
        private void RemoveTab(TabInfo tabInfo)
        {
            TabPanel tab = null;
            foreach (TabPanel t in tabContainer.Tabs)
            {
                if (t.ID == tabInfo.TabID)
                {
                    tab = t;
                    break;
                }
            }

            if (tab != null)
            {
                tabContainer.Tabs.Remove(tab);
                upnlTabs.Update();
            }

            ExtraTabs.Remove(tabInfo);
        }

        /// <summary>
        /// One UnitOfWorkScope covers the data read and any reads that tab creation makes. Headers
        /// depend on type, for example "Patient: First Last (VisibleID)", and a referral's creation
        /// date is shown in the short "d" format.
        /// </summary>
        private void ReviewObjectList_OpenObject(object sender, ReviewObjectList.ObjectClickedEventArgs e)
        {
            using (new UnitOfWorkScope())
            {
                if (e.ObjectIDType == IDType.Site)
                {
                    Site site = Bus.Dal.GetSiteBySiteID(e.ObjectID);
                    FindOrCreateTab(IDType.Site, site.SiteID, "Site: " + site.Name);
                }
                else if (e.ObjectIDType == IDType.Patient)
                {
                    Patient patient = Bus.Dal.GetPatientByPatientID(e.ObjectID);
                    FindOrCreateTab(IDType.Patient, patient.PatientID, "Patient: " + patient.FirstName + " " + patient.LastName + " (" + patient.VisibleID + ")");
                }
                else if (e.ObjectIDType == IDType.Referral)
                {
                    Referral referral = Bus.Dal.GetReferralByReferralID(e.ObjectID);
                    FindOrCreateTab(IDType.Referral, referral.ReferralID, "Referral: " + referral.CreatedDt.ToString("d"));
                }
                else if (e.ObjectIDType == IDType.Document)
                {
                    Document document = Bus.Dal.GetDocumentByDocumentID(e.ObjectID);
                    FindOrCreateTab(IDType.Document, document.DocumentID, GetHeaderText(document));
                }
            }
        }

        /// <summary>
        /// The file name comes first, then the document type's name, and an empty string if neither
        /// exists.
        /// </summary>
        private string GetHeaderText(Document document)
        {

            if (!String.IsNullOrEmpty(document.FileName))
                return document.FileName;
            else if (document.DocumentType != null)
                return document.DocumentType.Name;
            else
                return String.Empty;
        }

        /// <summary>
        /// The tab key is the type name plus the ID, so Patient and 42 give "Patient42", and
        /// opening the same object again only reactivates its tab without changing headerText. The
        /// TabInfo is added to ExtraTabs before the panel is built, and OpenObject and
        /// DisplayComments then fill the new form and comments.
        /// </summary>
        private void FindOrCreateTab(IDType objectIDType, int objectID, string headerText)
        {
            String tabID = objectIDType.ToString() + objectID.ToString();

            TabInfo tabInfo = FindTab(tabID);
            if (tabInfo == null)
            {
                tabInfo = new TabInfo();
                tabInfo.TabID = tabID;
                tabInfo.HeaderText = headerText;
                tabInfo.ObjectIDType = objectIDType;
                tabInfo.ObjectID = objectID;

                if (tabInfo.ObjectIDType == IDType.Document)
                {
                    Document document = Bus.Dal.GetDocumentByDocumentID(objectID);
                    tabInfo.ViewControlName = document.DocumentType.ViewControlName;
                }

                ExtraTabs.Add(tabInfo);

                CreateTabPanelResult result = CreateTabPanel(tabInfo);
                if (result.FormControl != null)
                    result.FormControl.OpenObject(tabInfo.ObjectID);
                if (result.CommentBlockControl != null)
                    result.CommentBlockControl.DisplayComments(tabInfo.ObjectID, tabInfo.ObjectIDType);
               
                tabContainer.ActiveTab = result.Tab;

                
                upnlTabs.Update();
            }
            else
            {

                TabPanel tabPanel  = (TabPanel)tabContainer.FindControl(tabInfo.TabID);
                if (tabPanel != null)
                {                    
                    tabContainer.ActiveTab = tabPanel; 

                    upnlTabs.Update();
                }
                    
            }
        }

        private void ReviewObjectList_NavigatingObject(object sender, ReviewObjectList.ObjectClickedEventArgs e)
        {

        }

        /// <summary>
        /// Unsaved documents get negative keys: the loop tries "Document-1", then "Document-2", and
        /// so on, and stops at the first key no open tab uses. ObjectID is 0, and the form creates
        /// the document under the list's current parent.
        /// </summary>
        private void ReviewObjectList_NewDocument(object sender, ReviewObjectList.NewDocumentEventArgs e)
        {
            using (new UnitOfWorkScope())
            {
                int newDocumentID = -1;
                string tabID;
                do
                {
                    tabID = IDType.Document.ToString() + newDocumentID.ToString();
                    newDocumentID--;

                    if (FindTab(tabID) == null)
                        break;
                }
                while (true);

                TabInfo tabInfo = new TabInfo();
                tabInfo.TabID = tabID;
                tabInfo.HeaderText = "New " + e.DocumentType.Name;
                tabInfo.ObjectIDType = IDType.Document;
                tabInfo.ObjectID = 0;
                tabInfo.ViewControlName = e.DocumentType.ViewControlName;

                ExtraTabs.Add(tabInfo);


                CreateTabPanelResult result = CreateTabPanel(tabInfo);
                if (result.FormControl != null)
                {
                    result.FormControl.CreateObject(ReviewObjectList.ParentIDType, ReviewObjectList.ParentID);
                    
                    // This is never null here, because document tabs are always built with a
                    // comment block; it is hidden for the unsaved document.
                    result.CommentBlockControl.Visible = false;
                }

                tabContainer.ActiveTab = result.Tab;


                upnlTabs.Update();
            }
        }

        private void InitRichEditScript()
        {
            
        }



        protected void btnLaunchOpenEMR_Click(object sender, EventArgs e)
        {
            String guid = setToken();
        }

        /// <summary>
        /// Saves a new GUID string as a Token row for CurrentUserID, with the created and updated
        /// times set to the same moment, commits it in its own scope and returns the GUID.
        /// </summary>
        protected String setToken()
        {
            String guid = Guid.NewGuid().ToString();

            using (UnitOfWorkScope uowScope = new UnitOfWorkScope())
            {
                Token token = uowScope.DbContext.Create<Token>();
                token.myToken = guid;
                token.CreatedDt = token.UpdatedDt = DateTime.Now;
                token.UserId = CurrentUserID;
                uowScope.DbContext.Add(token);
                uowScope.SaveChanges();
            }

            return guid;
        }

        /// <summary>
        /// Must be serializable because the ExtraTabs list is stored in ViewState. ObjectID is 0
        /// for a document that has not been saved yet.
        /// </summary>
        [Serializable()]
        private class TabInfo
        {
            public string TabID;
            public string HeaderText;
            public IDType ObjectIDType;
            public int ObjectID;
            public string ViewControlName;
        }

        /// <summary>
        /// FormControl and CommentBlockControl stay null when CreateTabPanel did not create them.
        /// </summary>
        private class CreateTabPanelResult
        {
            public TabPanel Tab;
            public SOFormBaseUserControl FormControl;
            public CommentBlockControl CommentBlockControl;
        }
    }
}
