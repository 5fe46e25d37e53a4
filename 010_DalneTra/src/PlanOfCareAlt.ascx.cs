/*
 * User control that shows and edits a plan-of-care text for the current document, switching
 * between a read panel and an edit panel. Edit mode and the document are read from FormBasePage,
 * and the site is kept in session state. Page_Load subscribes to the page's EditModeChanged event
 * so panel visibility follows later mode changes. load reads the PlanOfCareAlternative row whose
 * DocumentID matches, fills the editor and the read label, applies the current mode and builds the
 * template links through setRestrictions. submit finds or creates that row, strips id and class
 * attributes from the editor's HTML and saves it.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections.Generic;
using SecondOpinion;

namespace DalneTra
{
    public partial class PlanOfCareAlt : SOBaseUserControl
    {
        private Boolean InEditMode { get{ return FormBasePage.InEditMode;} }
        /// <summary>
        /// Both reads and writes go through to FormBasePage.Document, so setting it here replaces
        /// the shared document.
        /// </summary>
        private Document Document { get{ return FormBasePage.Document;} set{ FormBasePage.Document=value;} }

        /// <summary>
        /// Subscribes again on every request; the cast requires the hosting page to be of type
        /// _default, otherwise it throws InvalidCastException.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            ((_default)this.Page).EditModeChanged += new EventHandler(EditModeChanged);
		}
        protected void EditModeChanged(object sender, EventArgs e)
        {
            changeViewPanels();
        }

        /// <summary>
        /// Exactly one of the two panels is visible at a time.
        /// </summary>
        private void changeViewPanels()
        {
            pnlEdit.Visible = InEditMode;
            pnlRead.Visible = !InEditMode;
        }
        
        /// <summary>
        /// Joins the text of checked boxes with ", ". For example, with "A" and "C" checked it
        /// builds "A, C, ", and the trims leave "A, C". With nothing checked it returns an empty
        /// string.
        /// </summary>
        private String buildLabelForCheckBoxes(List<CheckBox> checkBoxes)
        {
            StringBuilder strBuilder = new StringBuilder();
           
            foreach (var checkBox in checkBoxes)
            {
                if (checkBox.Checked)
                {
                    strBuilder.Append(checkBox.Text + ", ");
                }
            }
           
            return strBuilder.ToString().TrimEnd(' ').TrimEnd(',');
        }

        public void load()
        {
            Boolean rowFound = false;
            String qaComment = "";
            if (Document != null)
            {
                PlanOfCareAlternative a = null;
                using (UnitOfWorkScope scope = new UnitOfWorkScope())
                {
                    // FirstOrDefault takes the first match if several rows share the DocumentID,
                    // and null if none does.
                    a = scope.DbContext.PlanOfCareAlternatives.Where(e => e.DocumentID == Document.DocumentID).FirstOrDefault();
                    if (a != null)
                    {
                        rowFound = true;
                        qaComment = a.QAComment;
                        // The chained assignment gives the editor and the read label the same
                        // stored text.
                        txtPlanOfCareAltBody.Text = lblPlanOfCareAlt.Text = a.PlanOfCare;
                    }
                    else
                    {
                        // With no row, only the editor is seeded, with an opening font tag; the
                        // read label keeps its current text.
                        txtPlanOfCareAltBody.Text = "<font face=\"verdana\" size=\"3\">";
                    }
                }
            }
            // The QA box and label are overwritten only when a row was found, so otherwise they
            // keep their previous values.
            if (rowFound == true)
                txtQA.Text = lblQA.Text = qaComment;
            // Calls the handler directly with placeholder arguments to sync the panels with the
            // current mode.
            EditModeChanged(new Object(), new EventArgs());

            int siteIDP = site.SiteID;
            // Falls back to the page's selectedSiteId when the session site has SiteID 0.
            if (siteIDP == 0)
            {
                siteIDP = ((_default)this.Page).selectedSiteId;
            }
            // The empty specialty makes setRestrictions look up the "Forensic" specialty.
            setRestrictions(siteIDP, "Other", "");
        }
        /// <summary>
        /// Always returns true. Nothing is saved when DocumentID is 0 or less. Only the plan text
        /// is written here.
        /// </summary>
        public Boolean submit()
        {
            int sDocumentID = Document.DocumentID;

            PlanOfCareAlternative c = null;

            if (sDocumentID > 0)
            {
                using (UnitOfWorkScope scope = new UnitOfWorkScope())
                {
                    c = scope.DbContext.PlanOfCareAlternatives.Where(e => e.DocumentID == sDocumentID).FirstOrDefault();

                    if (c == null)
                    {
                        // The first submit for a document inserts a row, and later submits update
                        // that same row.
                        c = scope.DbContext.Create<PlanOfCareAlternative>();
                        c.DocumentID = sDocumentID;
                        scope.DbContext.Add(c);
                    }

                    // Removes id= and class= attributes in either quote style. The lazy .*? stops
                    // at the first closing quote, so <p id="x" class='y'> becomes <p  >. Null or
                    // empty text is stored as it is.
                    c.PlanOfCare = (!string.IsNullOrEmpty(txtPlanOfCareAltBody.Text)) ? System.Text.RegularExpressions.Regex.Replace(txtPlanOfCareAltBody.Text, @"(id=(""(.*?)""|'(.*?)')|class=(""(.*?)""|'(.*?)'))", "") : txtPlanOfCareAltBody.Text;

                    scope.SaveChanges();
                }
            }

            return true;
        }
        
        /// <summary>
        /// The getter creates a Site and stores it in Session when none is there, so later calls
        /// return that same instance.
        /// </summary>
        private SecondOpinion.Site site
        {
            get
            {
                
                if (Session["site"] == null)
                {
                    Session["site"] = new SecondOpinion.Site();
                }
                return (SecondOpinion.Site)Session["site"];
            }
            set
            {
                Session["site"] = value;
            }
        }

    public void setRestrictions(int siteId, string templateType, string specialtyID, bool showMyTemplates = true)
        {
            // An empty specialtyID is replaced by the ID of the specialty named "Forensic", read
            // in its own unit-of-work scope.
            if (specialtyID == "")
            {
                var specialtyName = "Forensic";
                using (SecondOpinion.UnitOfWorkScope scope = new SecondOpinion.UnitOfWorkScope())
                {
                    specialtyID = 
                                scope.DbContext.Specialties
                                .Where(x => x.Name == specialtyName)
                                .Select(x => x.SpecialtyID)
                                .FirstOrDefault().ToString();
                }
            }
            
            string showMyTemplatesStr = "1";
            // When showMyTemplates is false, the save link is hidden but still gets its href, and
            // the select link receives showMyTemplates=0.
            if (!showMyTemplates)
            {
                showMyTemplatesStr = "0";
                hrefPlanOfCareAltSaveTemplate.Style.Add("display", "none");
            }
           
            // The values are concatenated into the query strings as they are, and ResolveUrl maps
            // the ~ to the application root.
            hrefPlanOfCareAltSaveTemplate.Attributes.Add("href", ResolveUrl("~/template.aspx?parentId=1&data=1&specialtyID=" + specialtyID)); 
            hrefPlanOfCareAltSelectFromTemplates.Attributes.Add("href", ResolveUrl("~/DynamicSelectFromTemplates.aspx?siteID=" + siteId + "&templateType=" + templateType+"&specialtyID="+specialtyID+"&showMyTemplates="+showMyTemplatesStr));
        }
    }
}
