/*
 * Shows, edits and saves one questionnaire document: eight items, each scored 0 to 3 by a group of
 * four radio buttons, attached to a patient or a referral. Page_Load attaches the Edit and Cancel
 * handlers, fills the language menu, sets the lock-right hidden field, then calls ProcessRequest;
 * OpenObject and CreateObject override base-page hooks. LoadControls copies a stored record into
 * the radios and header and sets the four bool fields. UpdateControls then reads those fields with
 * InEditMode to toggle bars and radios, so within a request LoadControls must run first. Saving
 * reads the radios back through SaveControls, with -1 for an unanswered item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Resources;
using System.Web.UI.HtmlControls;

namespace SecondOpinion.forms
{
    /// <summary>
    /// Page class for the form; the protected fields below are bound to the markup controls of the
    /// same names.
    /// </summary>
    public class EpworthSleepinessScale : SOFormBasePage
    {
        /// <summary>
        /// Set in LoadControls to the localized title, the patient's name and visible id, and the
        /// date of birth, joined by " | ".
        /// </summary>
        protected HtmlGenericControl pageTitle;
        protected global::System.Web.UI.WebControls.Literal Literal305;
        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;
        #region form items declares
        protected System.Web.UI.ScriptManager ScriptManager1;
        /// <summary>
        /// Holds the record's id as text; LoadControls and both save handlers write it.
        /// </summary>
        protected global::System.Web.UI.WebControls.HiddenField hfESSId;
        /// <summary>
        /// "True" or "False", copied from the record's Locked flag in LoadControls.
        /// </summary>
        protected global::System.Web.UI.WebControls.HiddenField hfIsLocked;
        /// <summary>
        /// "True" or "False", written on every load by HasRightToLock.
        /// </summary>
        protected global::System.Web.UI.WebControls.HiddenField hfHasRightToLock;
        protected global::System.Web.UI.WebControls.HiddenField hfLockedByUsername;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl div1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl ddl2;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divLanguage;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divTopBarEdit;
        protected global::System.Web.UI.HtmlControls.HtmlButton btnEdit;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divTopBarCancel;
        protected global::System.Web.UI.HtmlControls.HtmlButton btnCancel;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divTopBarDraft;
        protected global::System.Web.UI.HtmlControls.HtmlButton btnDraft;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divTopBarLock;
        /// <summary>
        /// Carries a data-LockedByUserID attribute and, while the record is locked, the text "by: "
        /// plus the locking user's name.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblLockedBy;
        protected global::System.Web.UI.HtmlControls.HtmlButton btnLock;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divTopBarPrint;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl ddlLanguages;
        protected System.Web.UI.HtmlControls.HtmlGenericControl headerTitle;
        protected global::System.Web.UI.WebControls.Literal Literal3;
        protected System.Web.UI.HtmlControls.HtmlGenericControl lblPatientName;
        protected global::System.Web.UI.WebControls.Literal Literal41;
        protected global::System.Web.UI.WebControls.Literal Literal1;
        protected global::System.Web.UI.WebControls.Literal Literal2;
        protected global::System.Web.UI.WebControls.Literal Literal5;
        protected global::System.Web.UI.WebControls.Literal Literal6;
        protected global::System.Web.UI.WebControls.Literal Literal9;
        protected global::System.Web.UI.WebControls.Literal Literal10;
        protected global::System.Web.UI.WebControls.Literal Literal11;
        protected global::System.Web.UI.WebControls.Literal Literal8;
        protected global::System.Web.UI.WebControls.Literal Literal4;
        protected global::System.Web.UI.WebControls.Literal Literal7;
        /// <summary>
        /// Radio naming is Q&lt;item&gt;_&lt;score&gt;, so Q1_2 is the score-2 choice of item 1.
        /// The four radios of an item are always handled together by the two mapping helpers.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlInputRadioButton Q1_0;
        protected global::System.Web.UI.HtmlControls.HtmlInputRadioButton Q1_1;
        protected global::System.Web.UI.HtmlControls.HtmlInputRadioButton Q1_2;
        protected global::System.Web.UI.HtmlControls.HtmlInputRadioButton Q1_3;
        protected global::System.Web.UI.WebControls.Literal Literal13;
        protected global::System.Web.UI.HtmlControls.HtmlInputRadioButton Q2_0;
        protected global::System.Web.UI.HtmlControls.HtmlInputRadioButton Q2_1;
        protected global::System.Web.UI.HtmlControls.HtmlInputRadioButton Q2_2;
        protected global::System.Web.UI.HtmlControls.HtmlInputRadioButton Q2_3;
        protected global::System.Web.UI.WebControls.Literal Literal12;
        protected global::System.Web.UI.HtmlControls.HtmlInputRadioButton Q3_0;
        protected global::System.Web.UI.HtmlControls.HtmlInputRadioButton Q3_1;
        protected global::System.Web.UI.HtmlControls.HtmlInputRadioButton Q3_2;
        protected global::System.Web.UI.HtmlControls.HtmlInputRadioButton Q3_3;
        protected global::System.Web.UI.WebControls.Literal Literal14;
        protected global::System.Web.UI.HtmlControls.HtmlInputRadioButton Q4_0;
        protected global::System.Web.UI.HtmlControls.HtmlInputRadioButton Q4_1;
        protected global::System.Web.UI.HtmlControls.HtmlInputRadioButton Q4_2;
        protected global::System.Web.UI.HtmlControls.HtmlInputRadioButton Q4_3;
        protected global::System.Web.UI.WebControls.Literal Literal15;
        protected global::System.Web.UI.HtmlControls.HtmlInputRadioButton Q5_0;
        protected global::System.Web.UI.HtmlControls.HtmlInputRadioButton Q5_1;
        protected global::System.Web.UI.HtmlControls.HtmlInputRadioButton Q5_2;
        protected global::System.Web.UI.HtmlControls.HtmlInputRadioButton Q5_3;
        protected global::System.Web.UI.WebControls.Literal Literal16;
        protected global::System.Web.UI.HtmlControls.HtmlInputRadioButton Q6_0;
        protected global::System.Web.UI.HtmlControls.HtmlInputRadioButton Q6_1;
        protected global::System.Web.UI.HtmlControls.HtmlInputRadioButton Q6_2;
        protected global::System.Web.UI.HtmlControls.HtmlInputRadioButton Q6_3;
        protected global::System.Web.UI.WebControls.Literal Literal17;
        protected global::System.Web.UI.HtmlControls.HtmlInputRadioButton Q7_0;
        protected global::System.Web.UI.HtmlControls.HtmlInputRadioButton Q7_1;
        protected global::System.Web.UI.HtmlControls.HtmlInputRadioButton Q7_2;
        protected global::System.Web.UI.HtmlControls.HtmlInputRadioButton Q7_3;
        protected global::System.Web.UI.WebControls.Literal Literal18;
        protected global::System.Web.UI.HtmlControls.HtmlInputRadioButton Q8_0;
        protected global::System.Web.UI.HtmlControls.HtmlInputRadioButton Q8_1;
        protected global::System.Web.UI.HtmlControls.HtmlInputRadioButton Q8_2;
        protected global::System.Web.UI.HtmlControls.HtmlInputRadioButton Q8_3;
        /// <summary>
        /// Kept disabled in both view and edit mode, so it cannot be typed into.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtTotalScore;
        protected global::System.Web.UI.WebControls.Label lblResult;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divSaveAndSubmit;
        protected global::System.Web.UI.WebControls.Button btnSaveDraft;
        protected global::System.Web.UI.WebControls.Button btnSubmitFinal;
        #endregion
        /// <summary>
        /// True only when LoadControls found that the signed-in patient user owns the form's
        /// patient; it starts false on each request, so it is false wherever LoadControls did not
        /// run.
        /// </summary>
        bool isPatientUserOpening = false;
        /// <summary>
        /// Set with isPatientFillingRequest only when that patient's form is still a draft;
        /// UpdateControls then forces edit mode.
        /// </summary>
        bool isPatientFillingRequest = false;
        /// <summary>
        /// Starts true, so editing is blocked unless isLocked clears it for an admin role or an
        /// allowed site user.
        /// </summary>
        bool lockedByLock = true;
        /// <summary>
        /// Starts false; isShared sets it true when the patient's site is not one of the user's own
        /// sites.
        /// </summary>
        bool lockedByShare = false;
        /// <summary>
        /// Runs before the controls load, so the language choice takes effect for resource lookup
        /// on this request. Lang.Init is called ahead of base.InitializeCulture.
        /// </summary>
        protected override void InitializeCulture()
        {
            // Set default culture and culture used for resource file look up
            Lang.Init(true);

            base.InitializeCulture();

        }
        /// <summary>
        /// Shows the language area and injects the ready-made menu HTML from Lang.ddlLanguages2 as
        /// inner HTML.
        /// </summary>
        private void LoadLanguages()
        {
            divLanguage.Visible = true;
            ddlLanguages.InnerHtml = Lang.ddlLanguages2;
        }
        /// <summary>
        /// ServerClick subscriptions do not survive postbacks, so they are added on every load;
        /// Page_Load runs before postback events fire, so the Edit and Cancel clicks reach their
        /// handlers.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            //page requirement
            btnEdit.ServerClick += btnEdit_ServerClick;
            btnCancel.ServerClick += btnCancel_ServerClick;

            LoadLanguages();
            HasRightToLock();
            ProcessRequest();
        }

        /// <summary>
        /// Writes "True" when the user has LockAttr or the role serviceadmin or supersiteadmin. Any
        /// other role without LockAttr, or no signed-in user, gets "False". Example: a siteuser
        /// with LockAttr false gets "False".
        /// </summary>
        protected void HasRightToLock()
        {
            if (CurrentUser != null)
            {
                if (CurrentUser.LockAttr || CurrentUser.Roles == "serviceadmin" || CurrentUser.Roles == "supersiteadmin")
                {
                    hfHasRightToLock.Value = "True";
                }
                else
                {
                    hfHasRightToLock.Value = "False";
                }
            }
            else
            {
                hfHasRightToLock.Value = "False";
            }
        }
        /// <summary>
        /// Leaves edit mode. A form with no stored document (DocumentID &lt;= 0) is closed through
        /// RaiseFormCloseForDocument. Otherwise the stored answers are read back from the database,
        /// so unsaved radio changes are discarded and the page returns to view mode.
        /// </summary>
        void btnCancel_ServerClick(object sender, EventArgs e)
        {
            InEditMode = false;
            if (DocumentID <= 0)
            {
                RaiseFormCloseForDocument();
            }
            else
            {
                using (var unitOfWork = new UnitOfWorkScope())
                {
                    // SingleOrDefault expects at most one form record per document.
                    var ess = unitOfWork.DbContext.EpworthSleepinessScales.SingleOrDefault(x => x.Document.DocumentID == DocumentID);

                    //update document
                    Document = ess.Document;
                    //update ui
                    LoadControls(ess, unitOfWork);
                    // Runs after LoadControls, so the lock, share and patient flags it reads are
                    // the ones just computed.
                    UpdateControls();
                }
            }

            //if this is the last thing our current page loaded via ajax, we need to close our ajax window/page if the user clicks the 'Cancel' button
            //if we are here (cancel is another pages popup ajax window) we are the last thing loaded
            if (isPatientUserOpening)
            {
                // isPatientUserOpening is set only by LoadControls, so this close script runs only
                // on the stored-document branch and only for the owning patient user.
                string strScriptLoadEditingScreen = "try{window.close();}catch(exx){}";
                //Call js function to close AJAX window we are currently looking at, and trigger load forms on origional window
                System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "CloseWindow", strScriptLoadEditingScreen, true);
            }
        }
        /// <summary>
        /// InEditMode is set before LoadControls and UpdateControls. LoadControls refreshes the
        /// stored answers and flags; UpdateControls then enables the radios and shows the cancel
        /// bar.
        /// </summary>
        void btnEdit_ServerClick(object sender, EventArgs e)
        {
            InEditMode = true;
            using (var unitOfWork = new UnitOfWorkScope())
            {
                var ess = unitOfWork.DbContext.EpworthSleepinessScales.SingleOrDefault(x => x.Document.DocumentID == DocumentID);
                LoadControls(ess, unitOfWork);
            }

            UpdateControls();
        }

        /// <summary>
        /// Clears lockedByLock when a stored document exists and the user may edit it. serviceadmin
        /// and supersiteadmin always may. A siteuser may when they have ModifyAttr and the form is
        /// unlocked, or when they locked it themselves. Every other case keeps the default true.
        /// Example: a siteuser with ModifyAttr, on a form locked by another user, stays blocked.
        /// </summary>
        private void isLocked(SecondOpinion.EpworthSleepinessScale ess, UnitOfWorkScope unitOfWork)
        {
            if (DocumentID != -1)
            {
                if ((CurrentUser.Roles == "serviceadmin") || (CurrentUser.Roles == "supersiteadmin"))
                {
                    lockedByLock = false;
                }
                else if (CurrentUser.Roles == "siteuser")
                {
                    if ((CurrentUser.ModifyAttr && (!ess.Locked)) || (CurrentUser.UserID == ess.LockedBy && (ess.Locked) == true))
                    {
                        lockedByLock = false;
                    }
                }
            }
        }
        /// <summary>
        /// Decides lockedByShare from the patient's site. Admin roles are cleared. Other users
        /// start blocked, and are cleared only when the patient's site is both in the expanded site
        /// list and among the user's directly assigned sites. Example: a user assigned site A,
        /// whose child is B, viewing a patient at B, is blocked because B is not directly assigned.
        /// </summary>
        private void isShared(SecondOpinion.EpworthSleepinessScale ess, UnitOfWorkScope unitOfWork)
        {
            if (CurrentUser != null)
            {

                if (DocumentID != -1)
                {
                    Patient p = ess.Document.Patient;

                    if ((CurrentUser.Roles == "serviceadmin") || (CurrentUser.Roles == "supersiteadmin"))
                    {
                        lockedByShare = false;
                    }
                    else
                    {
                        if (p != null)
                        {
                            // The user's sites are copied to a list so each can be expanded with
                            // its descendants.
                            List<Site> an_array_of_sites = CurrentUser.Sites.ToList();

                            foreach (Site st in an_array_of_sites)
                            {
                                // Reassigning the variable does not change the list that foreach
                                // is walking, so only the directly assigned sites are expanded
                                // here; GetSiteSitesRecursive reaches the deeper levels. Union
                                // drops duplicates.
                                an_array_of_sites = an_array_of_sites.Union(GetSiteSitesRecursive(st, unitOfWork)).ToList();
                            }

                            lockedByShare = true;
                            if (an_array_of_sites.Any(ss => ss.SiteID == p.Site.SiteID))
                            {
                                if (CurrentUser.Sites.Any(cus => cus.SiteID == p.Site.SiteID))
                                {
                                    lockedByShare = false;
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Depth-first walk that returns a site's children plus all their descendants; a site with
        /// no children yields an empty list. Union keeps each site once even when branches share
        /// sites.
        /// </summary>
        private IList<Site> GetSiteSitesRecursive(Site site, UnitOfWorkScope unitOfWork)
        {
            IList<Site> AllSitesForSite = site.Sites.ToList();
            foreach (Site s in site.Sites)
            {
                var RecursiveSites = GetSiteSitesRecursive(s, unitOfWork);
                if (RecursiveSites.Count() > 0)
                    AllSitesForSite = AllSitesForSite.Union(RecursiveSites).ToList();
            }
            return AllSitesForSite;
        }

        /// <summary>
        /// Copies a stored record into the page: hidden fields, lock label and icon colour, then
        /// the lock and share flags, draft icon colour, the eight answers, the patient-user flags
        /// and the header text. Callers must pass a record that has a Document and a Patient; the
        /// patient name and date of birth come from that Patient.
        /// </summary>
        void LoadControls(SecondOpinion.EpworthSleepinessScale ess, UnitOfWorkScope unitOfWork)
        {
            User whom;

            //update fields
            hfESSId.Value = ess.EpworthSleepinessScaleID.ToString();
            hfIsLocked.Value = ess.Locked ? "True" : "False";
            // The attribute is written even when the record is unlocked, so the client always
            // receives the LockedBy value.
            lblLockedBy.Attributes.Add("data-LockedByUserID", ess.LockedBy.ToString());
            //Added for lock retrieve for lockedby
            if (ess.Locked)
            {
                // Looks up the locking user only to show a name; if no user matches, the label
                // text is left as it was.
                whom = unitOfWork.DbContext.Users.Where(x => x.UserID == ess.LockedBy).FirstOrDefault();
                if (whom != null)
                {
                    lblLockedBy.InnerText = "by: " + whom.UserName;
                }
                // Removing the colour leaves the lock button in its normal style while locked; the
                // grey set below marks an unlocked record.
                btnLock.Style.Remove("color");
            }
            else
            {
                lblLockedBy.InnerText = "";
                btnLock.Style.Add("color", "rgb(173, 181, 189)");
            }

            // Both checks read CurrentUser and the record, and must run before UpdateControls so
            // it sees this request's flags.
            isLocked(ess, unitOfWork);
            isShared(ess, unitOfWork);

            // The draft button shows in its normal colour for a draft and in grey for a final
            // document.
            if (ess.Document.isDraft)
            {
                btnDraft.Style.Remove("color");
            }
            else
            {
                btnDraft.Style.Add("color", "rgb(173, 181, 189)");
            }


            // Each stored score picks one radio; -1 clears all four. Values outside 0 to 3 and -1
            // leave the radios as they are.
            SleepinessScaleDBToControl(ess.SittingAndReading, Q1_0, Q1_1, Q1_2, Q1_3);
            SleepinessScaleDBToControl(ess.WatchingTV, Q2_0, Q2_1, Q2_2, Q2_3);
            SleepinessScaleDBToControl(ess.SittingInPubPlace, Q3_0, Q3_1, Q3_2, Q3_3);
            SleepinessScaleDBToControl(ess.Passenger, Q4_0, Q4_1, Q4_2, Q4_3);
            SleepinessScaleDBToControl(ess.LyingDown, Q5_0, Q5_1, Q5_2, Q5_3);
            SleepinessScaleDBToControl(ess.SittingAndTalking, Q6_0, Q6_1, Q6_2, Q6_3);
            SleepinessScaleDBToControl(ess.SittingAfterLunch, Q7_0, Q7_1, Q7_2, Q7_3);
            SleepinessScaleDBToControl(ess.InTrafficStopped, Q8_0, Q8_1, Q8_2, Q8_3);

            // Only a patientuser who is linked to this record's patient gets the patient flags;
            // for a draft this also sets isPatientFillingRequest, which keeps the form editable.
            if (CurrentUser.Roles == "patientuser")
            {
                if ((ess.Document.Patient.PatientUser != null) && (ess.Document.Patient.PatientUser.UserID == CurrentUserID))
                {
                    isPatientUserOpening = true;
                    if (ess.Document.isDraft)
                    {
                        isPatientFillingRequest = true;
                    }
                }
            }

            // Example: a title resource "T", a patient name part "N" and a date "03/04/1990" give
            // "T | N | 03/04/1990".
            pageTitle.InnerText = (GetLocalResourceObject("PageResource1.Title") as string) + " | " + Bus.GetPatientFullNameAndVisibleId(ess.Document.Patient, false) + " | " + GetPatientDateOfBirth(ess.Document.Patient);
            lblPatientName.InnerText = GetPatientName(ess.Document.Patient);
        }

        /// <summary>
        /// Formats the date of birth with the site's DateFormat, or "MM/dd/yyyy" when the site has
        /// none. The exact date 1850-09-01 is shown as "DOB Not Available" instead. Example: 4
        /// March 1990 with no site format gives "03/04/1990".
        /// </summary>
        string GetPatientDateOfBirth(SecondOpinion.Patient patient)
        {
            string Site_DateFormat = (string.IsNullOrEmpty(patient.Site.DateFormat) ? "MM/dd/yyyy" : patient.Site.DateFormat);
            return patient.DateOfBirth == new DateTime(1850, 9, 1) ? "DOB Not Available" : patient.DateOfBirth.ToString(Site_DateFormat);
        }

        /// <summary>
        /// Builds "Last, First (VisibleID)" from the parts that are present. Example: LastName "L",
        /// FirstName "F", VisibleID "V" gives "L, F (V)"; only FirstName "F" gives "F"; only
        /// VisibleID "V" gives "(V)"; all empty gives "".
        /// </summary>
        string GetPatientName(SecondOpinion.Patient patient)
        {

            string strPatient = "";
            if (!string.IsNullOrEmpty(patient.LastName))
                strPatient = patient.LastName;
            if (!string.IsNullOrEmpty(patient.FirstName))
                if (string.IsNullOrEmpty(strPatient))
                    strPatient = patient.FirstName;
                else
                    strPatient = strPatient + ", " + patient.FirstName;
            if (!string.IsNullOrEmpty(patient.VisibleID))
                if (string.IsNullOrEmpty(strPatient))
                    strPatient = "(" + patient.VisibleID + ")";
                else
                    strPatient = strPatient + " (" + patient.VisibleID + ")";

            return strPatient;
        }

        /// <summary>
        /// Opens a stored document in view mode. LoadExistingDocument is called with objectID, then
        /// the record lookup reads the DocumentID property, so that lookup follows it.
        /// </summary>
        protected override void OpenObject(int objectID)
        {
            using (var unitOfWork = new UnitOfWorkScope())
            {
                //update the Document
                LoadExistingDocument(objectID);

                //update the ui
                var ess = unitOfWork.DbContext.EpworthSleepinessScales.Where(x => x.Document.DocumentID == DocumentID).FirstOrDefault();
                LoadControls(ess, unitOfWork);
            }

            // View mode is set after LoadControls; UpdateControls may still switch to edit mode
            // when a patient is filling their own draft.
            InEditMode = false;
            UpdateControls();
        }

        /// <summary>
        /// Applies the mode to the page. A patient filling their own draft is forced into edit
        /// mode. Edit mode shows only the cancel bar and the save and submit area, with all radios
        /// enabled. View mode disables the radios and shows the edit bar only to the document's
        /// author or to an unblocked admin or coordinator.
        /// </summary>
        void UpdateControls()
        {
            if (isPatientFillingRequest)
            {
                InEditMode = true;
            }

            divSaveAndSubmit.Visible = InEditMode;
            if (InEditMode)
            {
                divTopBarEdit.Visible = false;
                divTopBarCancel.Visible = true;
                divTopBarDraft.Visible = false;
                // Draft and lock bars are hidden while editing, so a record cannot be locked or
                // flagged in the middle of an edit.
                divTopBarLock.Visible = false;

                Q1_0.Disabled = Q1_1.Disabled = Q1_2.Disabled = Q1_3.Disabled = false;
                Q2_0.Disabled = Q2_1.Disabled = Q2_2.Disabled = Q2_3.Disabled = false;
                Q3_0.Disabled = Q3_1.Disabled = Q3_2.Disabled = Q3_3.Disabled = false;
                Q4_0.Disabled = Q4_1.Disabled = Q4_2.Disabled = Q4_3.Disabled = false;
                Q5_0.Disabled = Q5_1.Disabled = Q5_2.Disabled = Q5_3.Disabled = false;
                Q6_0.Disabled = Q6_1.Disabled = Q6_2.Disabled = Q6_3.Disabled = false;
                Q7_0.Disabled = Q7_1.Disabled = Q7_2.Disabled = Q7_3.Disabled = false;
                Q8_0.Disabled = Q8_1.Disabled = Q8_2.Disabled = Q8_3.Disabled = false;
                // The total score box stays disabled even in edit mode.
                txtTotalScore.Disabled = true;
            }
            else
            {
                divTopBarEdit.Visible = true;
                divTopBarCancel.Visible = false;
                // The owning patient user never sees the draft or lock bars in view mode.
                if (isPatientUserOpening)
                {
                    divTopBarDraft.Visible = false;
                    divTopBarLock.Visible = false;
                }
                else
                {
                    divTopBarDraft.Visible = true;
                    divTopBarLock.Visible = true;
                }
                Q1_0.Disabled = Q1_1.Disabled = Q1_2.Disabled = Q1_3.Disabled = true;
                Q2_0.Disabled = Q2_1.Disabled = Q2_2.Disabled = Q2_3.Disabled = true;
                Q3_0.Disabled = Q3_1.Disabled = Q3_2.Disabled = Q3_3.Disabled = true;
                Q4_0.Disabled = Q4_1.Disabled = Q4_2.Disabled = Q4_3.Disabled = true;
                Q5_0.Disabled = Q5_1.Disabled = Q5_2.Disabled = Q5_3.Disabled = true;
                Q6_0.Disabled = Q6_1.Disabled = Q6_2.Disabled = Q6_3.Disabled = true;
                Q7_0.Disabled = Q7_1.Disabled = Q7_2.Disabled = Q7_3.Disabled = true;
                Q8_0.Disabled = Q8_1.Disabled = Q8_2.Disabled = Q8_3.Disabled = true;
                txtTotalScore.Disabled = true;


                // The edit bar set visible at the top of this branch is hidden again here; only
                // the two checks below can show it.
                divTopBarEdit.Visible = false;

                var author_id = -1;
                using (var unitOfWork = new UnitOfWorkScope())
                {
                    //get the the author of the Document
                    Document = unitOfWork.DbContext.Documents.Where(x => x.DocumentID == Document.DocumentID).FirstOrDefault();
                    if ((Document != null) && (Document.Author != null))
                    {
                        author_id = Document.Author.UserID;
                    }
                }

                // Show the edit button when the author of the Document is looking at the Document page
                if (CurrentUser.UserID == author_id)
                {
                    divTopBarEdit.Visible = true;
                }

                // Both flags must be false. Example: a siteuser coordinator with ModifyAttr, on an
                // unlocked form whose patient is at one of their own sites, gets the edit bar.
                if (!lockedByLock && !lockedByShare)
                {
                    if (CurrentUser.Roles == "serviceadmin" || CurrentUser.Roles == "supersiteadmin" || CurrentUser.CoordinatorAttr == true)
                    {
                        divTopBarEdit.Visible = true;
                    }
                }

            }
        }
        /// <summary>
        /// Starts a new, unsaved form in edit mode with empty, enabled radios. For a patient
        /// parent, only Patient is set. For a referral parent, Referral is set and Patient is taken
        /// from it. Any other IDType leaves both as they were. LoadControls does not run, so the
        /// lock, share and patient flags keep their defaults.
        /// </summary>
        protected override void CreateObject(IDType parentIDType, int parentID)
        {
            using (var unitOfWork = new UnitOfWorkScope())
            {
                InEditMode = true;
                UpdateControls();

                switch (parentIDType)
                {
                    case IDType.Patient:
                        Patient = unitOfWork.DbContext.Patients.Where(p => p.PatientID == parentID).FirstOrDefault();
                        break;
                    case IDType.Referral:
                        Referral = unitOfWork.DbContext.Referrals.Where(r => r.ReferralID == parentID).FirstOrDefault();
                        Patient = Referral.Patient;
                        break;
                }
            }
        }

        /// <summary>
        /// Maps a stored score onto one of four radios. The cases 0 to 3 check one radio; -1 clears
        /// the group. The others are not unchecked, so the group is expected to start with none
        /// checked.
        /// </summary>
        private void SleepinessScaleDBToControl(int current, HtmlInputRadioButton zero, HtmlInputRadioButton one, HtmlInputRadioButton two, HtmlInputRadioButton three)
        {
            switch (current)
            {
                case 0:
                    zero.Checked = true;
                    break;
                case 1:
                    one.Checked = true;
                    break;
                case 2:
                    two.Checked = true;
                    break;
                case 3:
                    three.Checked = true;
                    break;
                case -1:
                    zero.Checked = one.Checked = two.Checked = three.Checked = false;
                    break;
            }
        }

        /// <summary>
        /// Returns the score of the first checked radio, testing 0 to 3 in order, or -1 when none
        /// is checked. An exception while reading also falls through to -1.
        /// </summary>
        private int SleepinessScaleControlToDB(HtmlInputRadioButton zero, HtmlInputRadioButton one, HtmlInputRadioButton two, HtmlInputRadioButton three)
        {
            try
            {
                if (zero.Checked) return 0;
                if (one.Checked) return 1;
                if (two.Checked) return 2;
                if (three.Checked) return 3;
            }
            catch (Exception)
            {

            }
            return -1;
        }

        /// <summary>
        /// Writes all eight items from the radios. An unanswered item is stored as -1, which
        /// SleepinessScaleDBToControl turns back into a cleared group.
        /// </summary>
        private void SaveControls(SecondOpinion.EpworthSleepinessScale ess)
        {
            ess.SittingAndReading = SleepinessScaleControlToDB(Q1_0, Q1_1, Q1_2, Q1_3);
            ess.WatchingTV = SleepinessScaleControlToDB(Q2_0, Q2_1, Q2_2, Q2_3);
            ess.SittingInPubPlace = SleepinessScaleControlToDB(Q3_0, Q3_1, Q3_2, Q3_3);
            ess.Passenger = SleepinessScaleControlToDB(Q4_0, Q4_1, Q4_2, Q4_3);
            ess.LyingDown = SleepinessScaleControlToDB(Q5_0, Q5_1, Q5_2, Q5_3);
            ess.SittingAndTalking = SleepinessScaleControlToDB(Q6_0, Q6_1, Q6_2, Q6_3);
            ess.SittingAfterLunch = SleepinessScaleControlToDB(Q7_0, Q7_1, Q7_2, Q7_3);
            ess.InTrafficStopped = SleepinessScaleControlToDB(Q8_0, Q8_1, Q8_2, Q8_3);
        }
        /// <summary>
        /// Builds a new draft record on the given document with the current answers and adds it to
        /// the context. It does not call SaveChanges, so nothing is stored until the caller saves
        /// the same unitOfWork.
        /// </summary>
        public void CreateDraft(Document doc, UnitOfWorkScope unitOfWork)
        {


            var ess = unitOfWork.DbContext.Create<SecondOpinion.EpworthSleepinessScale>();
            ess.Document = doc;
            ess.Locked = false;
            //set has draft flag
            ess.Document.isDraft = true;
            ess.Document.DraftDtTm = DateTime.Now;

            SaveControls(ess);

            unitOfWork.DbContext.Add<SecondOpinion.EpworthSleepinessScale>(ess);

        }
        /// <summary>
        /// Saves the answers as a draft. With no document yet, it creates the document and the
        /// record; otherwise it updates the stored record and marks it as a draft again. Both paths
        /// write an audit entry, then reload the page in view mode.
        /// </summary>
        protected void btnSaveDraft_Click(object sender, EventArgs e)
        {

            using (var unitOfWork = new UnitOfWorkScope())
            {
                SecondOpinion.EpworthSleepinessScale ess = null;
                if (DocumentID <= 0)
                {
                    //Create the Document
                    var templateId = "f1846949-ecf5-40f8-b32a-fd268a2b4b70"; //Epworth Sleepiness Scale
                    // The document is linked as "Referral" when CreateObject set a Referral, and
                    // as "Patient" otherwise.
                    var Document = CreateDocument(unitOfWork, templateId, string.Empty, this.Referral == null ? "Patient" : "Referral");

                    //Create new Form object
                    ess = unitOfWork.DbContext.Create<SecondOpinion.EpworthSleepinessScale>();
                    ess.Document = Document;
                    ess.Locked = false;
                    //set has draft flag
                    ess.Document.isDraft = true;
                    ess.Document.DraftDtTm = DateTime.Now;

                    SaveControls(ess);

                    unitOfWork.DbContext.Add<SecondOpinion.EpworthSleepinessScale>(ess);
                    // SaveChanges runs before DocumentID and the audit ObjectID are read, so they
                    // carry the stored values.
                    unitOfWork.DbContext.SaveChanges();


                    // The local variable Document hides the page property of the same name, so
                    // this.Document is needed to update the page.
                    this.Document = Document;
                    // With DocumentID above zero, later code in this request, and the checks in
                    // Cancel and here, treat the form as stored.
                    DocumentID = Document.DocumentID;


                    Bus.AuditEntry(new AuditParams
                    {
                        Action = "Create",
                        Source = "Form",
                        CUID = this.CurrentUserID,
                        CUUsername = this.CurrentUser.UserName,
                        SiteID = ess.Document.Patient.Site.SiteID,
                        SiteName = ess.Document.Patient.Site.Name,
                        PatientID = ess.Document.Patient.PatientID,
                        PatientVisibleID = ess.Document.Patient.VisibleID,
                        ReferralID = ess.Document.Referral != null ? ess.Document.Referral.ReferralID : 0,
                        ReferralVisibleID = ess.Document.Referral != null ? ess.Document.Referral.SecondaryID : "",
                        ObjectType = "Epworth Sleepiness Scale",
                        ObjectID = ess.EpworthSleepinessScaleID,
                        ObjectAddtnl = ""
                    });
                }
                else
                {
                    ess = unitOfWork.DbContext.EpworthSleepinessScales.Where(x => x.Document.DocumentID == DocumentID).FirstOrDefault();
                    // A final document saved as a draft becomes a draft again. DraftDtTm is
                    // refreshed only when the saver is not a patientuser, so a patient's save
                    // keeps the earlier draft time.
                    if (ess.Document.isDraft == false)
                    {
                        ess.Document.isDraft = true;
                        if (CurrentUser.Roles != "patientuser")
                        {
                            ess.Document.DraftDtTm = DateTime.Now;
                        }
                    }
                    SaveControls(ess);
                    ess.Document.UpdatedDt = DateTime.Now;
                    unitOfWork.DbContext.SaveChanges();
                    Bus.AuditEntry(new AuditParams
                    {
                        Action = "Update",
                        Source = "Form",
                        CUID = this.CurrentUserID,
                        CUUsername = this.CurrentUser.UserName,
                        SiteID = ess.Document.Patient.Site.SiteID,
                        SiteName = ess.Document.Patient.Site.Name,
                        PatientID = ess.Document.Patient.PatientID,
                        PatientVisibleID = ess.Document.Patient.VisibleID,
                        ReferralID = ess.Document.Referral != null ? ess.Document.Referral.ReferralID : 0,
                        ReferralVisibleID = ess.Document.Referral != null ? ess.Document.Referral.SecondaryID : "",
                        ObjectType = "Epworth Sleepiness Scale",
                        ObjectID = ess.EpworthSleepinessScaleID,
                        ObjectAddtnl = ""
                    });
                }
                // Called after SaveChanges, so ess.Document carries its stored values.
                ws.utility.SendPatientNotificationForDraftableForm(ess.Document, unitOfWork, Bus, CurrentUser);

                //update ui
                hfESSId.Value = ess.EpworthSleepinessScaleID.ToString();
                // For the owning patient, LoadControls marks the draft as being filled, so
                // UpdateControls puts the page straight back into edit mode despite this line.
                InEditMode = false;
                LoadControls(ess, unitOfWork);
                UpdateControls();
                RaiseFormChangedForDocument();
            }
        }
        /// <summary>
        /// Saves the answers as a final document. It mirrors btnSaveDraft_Click but clears isDraft
        /// and sets no DraftDtTm, and for the owning patient it then reloads the opener's section
        /// and closes the window.
        /// </summary>
        protected void btnSubmitFinal_Click(object sender, EventArgs e)
        {

            using (var unitOfWork = new UnitOfWorkScope())
            {
                SecondOpinion.EpworthSleepinessScale ess = null;
                if (DocumentID <= 0)
                {

                    //Create the Document
                    var templateId = "f1846949-ecf5-40f8-b32a-fd268a2b4b70"; //Epworth Sleepiness Scale
                    var Document = CreateDocument(unitOfWork, templateId, string.Empty, this.Referral == null ? "Patient" : "Referral");

                    //Create new Form object
                    ess = unitOfWork.DbContext.Create<SecondOpinion.EpworthSleepinessScale>();
                    ess.Document = Document;
                    ess.Locked = false;
                    //set has draft flag
                    ess.Document.isDraft = false;

                    SaveControls(ess);


                    unitOfWork.DbContext.Add<SecondOpinion.EpworthSleepinessScale>(ess);
                    unitOfWork.DbContext.SaveChanges();

                    this.Document = Document;
                    DocumentID = Document.DocumentID;

                    Bus.AuditEntry(new AuditParams
                    {
                        Action = "Create",
                        Source = "Form",
                        CUID = this.CurrentUserID,
                        CUUsername = this.CurrentUser.UserName,
                        SiteID = ess.Document.Patient.Site.SiteID,
                        SiteName = ess.Document.Patient.Site.Name,
                        PatientID = ess.Document.Patient.PatientID,
                        PatientVisibleID = ess.Document.Patient.VisibleID,
                        ReferralID = ess.Document.Referral != null ? ess.Document.Referral.ReferralID : 0,
                        ReferralVisibleID = ess.Document.Referral != null ? ess.Document.Referral.SecondaryID : "",
                        ObjectType = "Epworth Sleepiness Scale",
                        ObjectID = ess.EpworthSleepinessScaleID,
                        ObjectAddtnl = ""
                    });
                }
                else
                {
                    ess = unitOfWork.DbContext.EpworthSleepinessScales.Where(x => x.Document.DocumentID == DocumentID).FirstOrDefault();
                    // Submitting clears the draft flag even on a document that was a draft.
                    ess.Document.isDraft = false;
                    SaveControls(ess);
                    ess.Document.UpdatedDt = DateTime.Now;
                    unitOfWork.DbContext.SaveChanges();
                    Bus.AuditEntry(new AuditParams
                    {
                        Action = "Update",
                        Source = "Form",
                        CUID = this.CurrentUserID,
                        CUUsername = this.CurrentUser.UserName,
                        SiteID = ess.Document.Patient.Site.SiteID,
                        SiteName = ess.Document.Patient.Site.Name,
                        PatientID = ess.Document.Patient.PatientID,
                        PatientVisibleID = ess.Document.Patient.VisibleID,
                        ReferralID = ess.Document.Referral != null ? ess.Document.Referral.ReferralID : 0,
                        ReferralVisibleID = ess.Document.Referral != null ? ess.Document.Referral.SecondaryID : "",
                        ObjectType = "Epworth Sleepiness Scale",
                        ObjectID = ess.EpworthSleepinessScaleID,
                        ObjectAddtnl = ""
                    });
                }

                // Runs after SaveChanges, once the document is stored as final.
                ws.utility.SendCoordinatorAndAuthorNotificationsForDrafableForm(ess.Document, unitOfWork, CurrentUser, Bus);

                //update ui
                hfESSId.Value = ess.EpworthSleepinessScaleID.ToString();
                InEditMode = false;
                // Because the document is no longer a draft, LoadControls leaves
                // isPatientFillingRequest false and the page stays in view mode.
                LoadControls(ess, unitOfWork);
                UpdateControls();
                RaiseFormChangedForDocument();
            }

            //if this is the last thing our current page loaded via ajax, we need to close our ajax window/page if the user clicks the 'Submit Final' button
            if (isPatientUserOpening)
            {
                // isPatientUserOpening was set by LoadControls above; the script reloads the
                // opening window's section before closing this one.
                string strScriptLoadEditingScreen = "try{window.opener.ReloadSection();window.close();}catch(exx){}";
                //Call js function to first load editing screen on origional window, then close our window
                System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "ReloadPDocLstsAndClsWindow", strScriptLoadEditingScreen, true);

            }
        }
        /// <summary>
        /// Deletes a document by id with its comments and its form record in one unit of work, and
        /// returns true. Dependents are removed before the document. A missing document returns
        /// false and changes nothing.
        /// </summary>
        public bool delete(int id)
        {

            using (var unitOfWork = new UnitOfWorkScope())
            {
                var doc = unitOfWork.DbContext.Documents.Where(d => d.DocumentID == id).FirstOrDefault();
                if (doc != null)
                {
                    ws.utility utile = new ws.utility();
                    // The comments are copied to a list first so removing them does not change the
                    // collection being looped over.
                    var comments = doc.Comments.ToList();
                    foreach (var comment in comments)
                    {
                        unitOfWork.DbContext.Remove(comment);
                    }

                    unitOfWork.DbContext.Remove(unitOfWork.DbContext.EpworthSleepinessScales.Where(a => a.Document.DocumentID == doc.DocumentID).SingleOrDefault());
                    unitOfWork.DbContext.Remove(doc);
                    unitOfWork.SaveChanges();
                    return true;
                }
            }
            return false;
        }
    }
}
