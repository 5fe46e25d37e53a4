/*
 * User control that loads and saves a patient care plan row keyed by the current document's ID,
 * and shows it in either an edit panel or a read-only panel. load() fills text boxes and
 * HTML-encoded labels from the stored row, then the list-box selections through CategoryHandler,
 * then the QA comment, panel visibility and template links. submit() writes in three unit-of-work
 * scopes. The first saves the text fields and creates the row if it is missing; the second
 * computes the list-box values; the third copies them onto a freshly read row and saves it. The
 * host page must be a _default, and the current Site is kept in session state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using SecondOpinion;
using LanraZo.Web.FormInput;
using System.Text.RegularExpressions;

namespace DalneTra
{
    public partial class PatientPlanOfCare : SOBaseUserControl
    {

        #region Mode/State Helper Functions

        /// <summary>
        /// Read straight from the hosting form page, so the control never holds its own copy of the
        /// mode.
        /// </summary>
        private bool InEditMode
        {
            get { return FormBasePage.InEditMode; }
        }

        /// <summary>
        /// Shared with FormBasePage, so assigning here replaces the form's document as well.
        /// </summary>
        private Document Document
        {
            get { return FormBasePage.Document; }
            set { FormBasePage.Document = value; }
        }

        /// <summary>
        /// Creates and stores an empty Site on first read, so callers never get null; load treats a
        /// SiteID of 0 as unset.
        /// </summary>
        private Site site
        {
            get
            {
                if (Session["site"] == null)
                {
                    Session["site"] = new Site();
                }
                return (Site)Session["site"];
            }
            set { Session["site"] = value; }
        }

        /// <summary>
        /// The cast throws if the control sits on any page other than _default. The handler is
        /// attached to each request's page instance.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            ((_default)Page).EditModeChanged += new EventHandler(EditModeChanged);
        }

        protected void EditModeChanged(object sender, EventArgs e)
        {
            changeViewPanels();
        }

        /// <summary>
        /// Exactly one panel is visible at a time: edit controls in edit mode, labels otherwise.
        /// </summary>
        private void changeViewPanels()
        {            
            pnlEdit.Visible = InEditMode;
            pnlRead.Visible = !InEditMode;
        }

        #endregion

        /// <summary>
        /// Joins the texts of checked boxes with ", " and trims the trailing separator. For
        /// example, "A" and "C" checked gives "A, C, " and then "A, C"; none checked gives "".
        /// Trailing spaces or commas inside the last text are trimmed too.
        /// </summary>
        private string buildLabelForCheckBoxes(List<CheckBox> checkBoxes)
        {
            System.Text.StringBuilder s = new System.Text.StringBuilder();

            foreach (CheckBox cb in checkBoxes)
            {
                if (cb.Checked)
                {
                    s.Append(cb.Text + ", ");
                }
            }

            return s.ToString().TrimEnd(' ').TrimEnd(',');
        }                       

        public void load()
        {
            bool loadedFromDoc = false;
            // Held outside the scope so the QA comment can be applied after the database work
            // ends.
            string QA = "";

            if (Document != null)
            {
                PatientCarePlan model = null;
                using (UnitOfWorkScope uofWScope = new UnitOfWorkScope())
                {
                    // FirstOrDefault yields null when the document has no care plan yet, which
                    // selects the else branch.
                    model = uofWScope.DbContext.PatientCarePlans.Where(e => e.DocumentID == Document.DocumentID).FirstOrDefault();

                    if (model != null)
                    {
                        loadedFromDoc = true;
                        QA = model.QAComment;

                        // The assignment sets the text box and returns the same value, which is
                        // encoded for the read-only label. One stored value feeds both views.
                        lblSTInfTDesc.Text = HttpUtility.HtmlEncode(txtSTInfTDesc.Text = model.STInfTDesc);
                        lblUrineTDesc.Text = HttpUtility.HtmlEncode(txtUrineTDesc.Text = model.UrineTDesc);
                        lblChlCultDesc.Text = HttpUtility.HtmlEncode(txtChlCultDesc.Text = model.ChlCultDesc);
                        lblNAASwabDesc.Text = HttpUtility.HtmlEncode(txtNAASwabDesc.Text = model.NAASwabDesc);
                        lblASerRecDesc.Text = HttpUtility.HtmlEncode(txtASerRecDesc.Text = model.ASerRecDesc);
                        lblMedFollDes.Text = HttpUtility.HtmlEncode(txtMedFollDes.Text = model.MedFollDes);
                        lblSndCaseDesc.Text = HttpUtility.HtmlEncode(txtSndCaseDesc.Text = model.SndCaseDesc);
                        lblAddSrvDesc.Text = HttpUtility.HtmlEncode(txtAddSrvDesc.Text = model.AddServDesc);
                        // Decoding before encoding leaves the label with one level of escaping:
                        // stored "&lt;b&gt;" and stored "<b>" both become "&lt;b&gt;".
                        lblPlanOfCareAlt.Text = HttpUtility.HtmlEncode(HttpUtility.HtmlDecode(txtPlanOfCareAltBody.Text = model.PlanOfCare));
                        lblATimeDates.Text = HttpUtility.HtmlEncode(txtATimeDates.Text = model.SerologyClerifyDates);
                    }
                    else
                    {
                        // A new plan starts its body with an opening font tag as its default
                        // formatting.
                        txtPlanOfCareAltBody.Text = "<font face=\"verdana\" size=\"3\">";
                    }
                }   //using
               
                // Runs after the scope has closed and only when a row was found. Each label takes
                // the text returned for its list box and companion text box.
                if (model != null)
                {
                    lblSTInfTests.Text = CategoryHandler.LoadListBoxValues(lstSTInfTests, txtSTInfTests, model.STInfTests);
                    lblUrineTsts.Text = CategoryHandler.LoadListBoxValues(lstUrineTsts, txtUrineTsts, model.UrineTsts);
                    lblChlCult.Text = CategoryHandler.LoadListBoxValues(lstChlCult, txtChlCult, model.ChlCult);
                    lblNAASwab.Text = CategoryHandler.LoadListBoxValues(lstNAASwab, txtNAASwab, model.NAASwab);
                    lblAddSerRec.Text = CategoryHandler.LoadListBoxValues(lstAddSerRec, txtAddSerRec, model.AddSerRec);
                    lblMedFoll.Text = CategoryHandler.LoadListBoxValues(lstMedFoll, txtMedFoll, model.MedFoll);
                    lblSndCase.Text = CategoryHandler.LoadListBoxValues(lstSndCase, txtSndCase, model.SndCase);
                    lblAddServ.Text = CategoryHandler.LoadListBoxValues(lstAddServ, txtAddServ, model.AddServ);
                    lblATimeTests.Text = CategoryHandler.LoadListBoxValues(lstATimeTests, txtATimeTests, model.AddSerRecTimes);
                }
            }

            // When no row exists, txtQA and lblQA keep whatever they already held.
            if (loadedFromDoc)
            {
                lblQA.Text = HttpUtility.HtmlEncode(txtQA.Text = QA);
            }

            // Called directly so the panels match the current mode even when no mode change was
            // raised.
            EditModeChanged(new object(), new EventArgs());

            int siteIdToSet = site.SiteID;
            // If the session site is unset, the site selected on the host page is used instead.
            if (siteIdToSet == 0)
            {
                siteIdToSet = ((_default)Page).selectedSiteId;
            }
            // An empty specialty makes setRestrictions look up the Forensic specialty.
            setRestrictions(siteIdToSet, "Other", "", true); 
        }

        /// <summary>
        /// Needs a non-null Document; an ID of 0 or less skips all saving. It returns true in every
        /// case that completes.
        /// </summary>
        public bool submit()
        {
            if (Document.DocumentID > 0)
            {
                PatientCarePlan model = null;
                // Copied to a local so the query lambdas compare against a plain value.
                int documentID = Document.DocumentID;

                using (UnitOfWorkScope scopeFirstOrDefault = new UnitOfWorkScope())
                {
                    model = scopeFirstOrDefault.DbContext.PatientCarePlans.Where(e => e.DocumentID == documentID).FirstOrDefault();
                    
                    if (model == null)
                    {
                        // No row yet: create one for this document and add it, so the SaveChanges
                        // below inserts it.
                        model = scopeFirstOrDefault.DbContext.Create<PatientCarePlan>();
                        model.DocumentID = documentID;                       
                        scopeFirstOrDefault.DbContext.Add(model);
                    }
                    
                    model.STInfTDesc = txtSTInfTDesc.Text;
                    model.UrineTDesc = txtUrineTDesc.Text;
                    model.ChlCultDesc = txtChlCultDesc.Text;
                    model.NAASwabDesc = txtNAASwabDesc.Text;
                    model.ASerRecDesc = txtASerRecDesc.Text;
                    model.MedFollDes = txtMedFollDes.Text;
                    model.SndCaseDesc = txtSndCaseDesc.Text;
                    model.AddServDesc = txtAddSrvDesc.Text;
                    // Strips id and class attributes in either quote style from the HTML body;
                    // empty or null text is kept as is. For example, <p id="x" class='y'> becomes
                    // <p  >.
                    model.PlanOfCare = string.IsNullOrEmpty(txtPlanOfCareAltBody.Text) ? txtPlanOfCareAltBody.Text : Regex.Replace(txtPlanOfCareAltBody.Text, "(id=(\"(.*?)\"|'(.*?)')|class=(\"(.*?)\"|'(.*?)'))", "");
                    model.SerologyClerifyDates = txtATimeDates.Text;
                    // The text fields are persisted before the list-box step.
                    scopeFirstOrDefault.SaveChanges();
                }

                // The list-box results are set on the model from the first scope. The scope passed
                // in here is handed to CategoryHandler for its own work.
                using (SecondOpinion.UnitOfWorkScope scopeListBox = new SecondOpinion.UnitOfWorkScope())
                {
                    model.STInfTests = CategoryHandler.SaveListBoxValues(lstSTInfTests, txtSTInfTests, Controls, scopeListBox);
                    model.UrineTsts = CategoryHandler.SaveListBoxValues(lstUrineTsts, txtUrineTsts, Controls, scopeListBox);                    
                    model.ChlCult = CategoryHandler.SaveListBoxValues(lstChlCult, txtChlCult, Controls, scopeListBox);                    
                    model.NAASwab = CategoryHandler.SaveListBoxValues(lstNAASwab, txtNAASwab, Controls, scopeListBox);
                    model.AddSerRec = CategoryHandler.SaveListBoxValues(lstAddSerRec, txtAddSerRec, Controls, scopeListBox);                    
                    model.MedFoll = CategoryHandler.SaveListBoxValues(lstMedFoll, txtMedFoll, Controls, scopeListBox);                    
                    model.SndCase = CategoryHandler.SaveListBoxValues(lstSndCase, txtSndCase, Controls, scopeListBox);                    
                    model.AddServ = CategoryHandler.SaveListBoxValues(lstAddServ, txtAddServ, Controls, scopeListBox);
                    model.AddSerRecTimes = CategoryHandler.SaveListBoxValues(lstATimeTests, txtATimeTests, Controls, scopeListBox);
                }

                using (UnitOfWorkScope uofWScope = new UnitOfWorkScope())
                {
                    // Re-reads the row in a fresh scope. SaveToDb receives it with the in-memory
                    // model and the key property name, and its result replaces dbModel before
                    // saving.
                    PatientCarePlan dbModel = uofWScope.DbContext.PatientCarePlans.Where(a => a.DocumentID == model.DocumentID).FirstOrDefault();
                    dbModel = (PatientCarePlan)CategoryHandler.SaveToDb(dbModel, model, "PatientCarePlanID");

                    uofWScope.DbContext.SaveChanges();
                }
            }

            return true;
        }

        /// <summary>
        /// Builds the links for saving the plan body as a template and for picking one from
        /// templates.
        /// </summary>
        public void setRestrictions(int siteId, string templateType, string specialtyID, bool showMyTemplates = true)
        {
            // An empty specialty is replaced by the Forensic specialty's ID. If none matches,
            // FirstOrDefault gives the type's default, and its text is used.
            if (specialtyID == "")
            {
                String specialtyName = "Forensic";
                using (SecondOpinion.UnitOfWorkScope uofWScope = new SecondOpinion.UnitOfWorkScope())
                {
                    specialtyID = uofWScope.DbContext.Specialties.Where(x => x.Name == specialtyName).Select(x => x.SpecialtyID).FirstOrDefault().ToString();
                }
            }

            string showMyTemplatesValue = "1";
            // Hiding "my templates" also hides the save-template link.
            if (!showMyTemplates)
            {
                showMyTemplatesValue = "0";
                hrefPlanOfCareAltSaveTemplate.Style.Add("display", "none");
            }

            hrefPlanOfCareAltSaveTemplate.Attributes.Add("href", ResolveUrl("~/template.aspx?parentId=1&data=1&specialtyID=" + specialtyID));

            // For example, siteId 5, "Other", specialty "3" and true give
            // ~/DynamicSelectFromTemplates.aspx?siteID=5&templateType=Other&specialtyID=3&showMyTemplates=1.
            hrefPlanOfCareAltSelectFromTemplates.Attributes.Add("href", ResolveUrl("~/DynamicSelectFromTemplates.aspx?siteID=" + siteId + "&templateType=" + templateType + "&specialtyID=" + specialtyID + "&showMyTemplates=" + showMyTemplatesValue));
        }     
}
}
