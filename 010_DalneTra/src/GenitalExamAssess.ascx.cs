/*
 * Shows a genital exam assessment, kept as rich HTML text, either read-only or in an editor,
 * depending on the host page's edit mode. load reads the row for the current document into the
 * editor, the label and the QA comment fields. It then sets which panel is visible and builds the
 * template links. submit writes the editor text back and creates the row on the first save. The
 * document and edit mode come from FormBasePage, and the site comes from session state.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Linq;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Text;
using System.Text.RegularExpressions;
using SecondOpinion;
using System.Data.Entity.Infrastructure;

namespace DalneTra {
    public partial class GenitalExamAssess: SOBaseUserControl {
        /// <summary>
        /// Subscribes to the host page's edit-mode event on every load. The cast requires the
        /// control to sit on a _default page; on any other page it throws InvalidCastException.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e) {
            ((_default)this.Page).EditModeChanged += new EventHandler(EditModeChanged);
        }
        protected void EditModeChanged(object sender, EventArgs e) {
            // Hide/display panled depending on mode
            changeViewPanels();
        }
        // Hide/display panels depending on mode
        private void changeViewPanels()
        {
            // Exactly one panel is visible at a time: the edit controls in edit mode, the
            // read-only labels otherwise.
            pnlEdit.Visible = InEditMode;
            pnlRead.Visible = !InEditMode;
        }
        /// <summary>
        /// Build comma delimited line of selected options example:"Normal,Edema,Effusion"
        /// </summary>
        /// <param name="checkBoxes">List of checkboxes</param>
        /// <returns></returns>
        private string buildLabelForCheckBoxes(List<CheckBox> checkBoxes)
        {
            StringBuilder b = new StringBuilder();

            foreach (CheckBox c in checkBoxes)
            {
                if (c.Checked)
                {
                    b.Append(String.Format("{0}, ", c.Text));
                }
            }
            // Every checked box appends "text, ", so the trailing separator is trimmed. Checked
            // "Normal" and "Edema" give "Normal, Edema, ", then "Normal, Edema,", then "Normal,
            // Edema". With none checked the result is empty.
            return b.ToString().TrimEnd(' ').TrimEnd(',');
        }
        /// <summary>
        /// Load data from database if document exist, otherwise set default editor text
        /// </summary>
        public void load()
        {
            GenitalExamAssessment assessment = null;
            bool HasComment = false;
            string CustomComment = "";

            // Without a document nothing is read, so the editor, labels and QA fields keep
            // whatever values they already had.
            if (Document != null)
            {
                #region " Load comment from database if exist otherwise set default editor text "
                assessment = null;

                using (UnitOfWorkScope scope = new UnitOfWorkScope())
                { assessment = scope.DbContext.GenitalExamAssessments.Where(e => e.DocumentID == Document.DocumentID).FirstOrDefault(); }

                if (assessment != null)
                {
                    HasComment = true;
                    CustomComment = assessment.QAComment;
                    // The stored HTML goes unchanged to both the read-only label and the editor
                    // box.
                    lblGenExAssess.Text = txtGenExamAssessBody.Text = assessment.GenExAsses;
                }
                else
                {
                    // A document with no saved assessment starts the editor with an opening font
                    // tag, so typed text takes that face and size.
                    txtGenExamAssessBody.Text = "<font face=\"verdana\" size=\"3\">";
                }
                #endregion
            }
            if (HasComment)
            {
                // Document Comment
                lblQA.Text = HttpUtility.HtmlEncode(txtQA.Text = CustomComment);
            }

            // Hide/display panels depending on mode
            EditModeChanged(new object(), new EventArgs());

            int siteId = site.SiteID;
            // A session site ID of 0 falls back to the site selected on the host page.
            if (siteId == 0)
            {
                siteId = ((_default)this.Page).selectedSiteId;
            }
            setRestrictions(siteId, "Other", "");
        }
        /// <summary>
        /// Prepares and saves data to database
        /// </summary>
        /// <returns>true if saved successful</returns>
        public bool submit()
        {
            // Document is read without a null check, so submit needs a current document.
            int documentID = Document.DocumentID;
            GenitalExamAssessment assessment = null;
            // Documents with an ID of 0 or less are skipped: nothing is written, and true is still
            // returned.
            if (documentID > 0)
            {
                using (UnitOfWorkScope scope = new UnitOfWorkScope())
                {
                    assessment = scope.DbContext.GenitalExamAssessments
                        .Where(e => e.DocumentID == documentID)
                        .FirstOrDefault();

                    // On the first save for this document, a new row is created and added so that
                    // SaveChanges inserts it. Later saves update the row that was found.
                    if (assessment == null)
                    {
                        assessment = scope.DbContext.Create<GenitalExamAssessment>();
                        assessment.DocumentID = documentID;
                        scope.DbContext.Add<GenitalExamAssessment>(assessment);
                    }

                    // Removes id and class attributes quoted with double or single quotes from the
                    // editor HTML, so <p id="a" class='b'> becomes <p  >. Null or empty text is
                    // stored as is, since Regex.Replace throws on null input.
                    assessment.GenExAsses = string.IsNullOrEmpty(txtGenExamAssessBody.Text)? txtGenExamAssessBody.Text : Regex.Replace(txtGenExamAssessBody.Text,@"(id=(""(.*?)""|'(.*?)')|class=(""(.*?)""|'(.*?)'))","");

                    scope.SaveChanges();
                }
            }

            return true;
        }

        public void setRestrictions(int siteId, string templateType, string specialtyID, bool showMyTemplates = true)
        {




            // An empty specialty ID is replaced by the ID of the specialty named Forensic. If no
            // such row exists, the default value of the ID type is turned into text.
            if (specialtyID == "")
            {
                var specialtyName = "Forensic";

                using (SecondOpinion.UnitOfWorkScope scope = new SecondOpinion.UnitOfWorkScope())
                {
                    specialtyID = scope.DbContext.Specialties.Where(x => x.Name == specialtyName).Select(x => x.SpecialtyID).FirstOrDefault().ToString();
                }
            }

            string showMyTemplatesString = "1";
            // With showMyTemplates false, the save-template link is hidden and the
            // select-from-templates URL passes 0 instead of 1.
            if (!showMyTemplates)
            {
                showMyTemplatesString = "0";

                //hide add template button
                hrefGenExamAssessSaveTemplate.Style.Add("display", "none");
            }

            // Save Template
            hrefGenExamAssessSaveTemplate.Attributes.Add("href", ResolveUrl("~/template.aspx?parentId=1&data=1&specialtyID=" + specialtyID));

            // Select from templates
            hrefGenExamAssessSelectFromTemplates.Attributes.Add("href", ResolveUrl("~/DynamicSelectFromTemplates.aspx?siteID=" + siteId.ToString() + "&templateType=" + templateType + "&specialtyID="+ specialtyID+"&showMyTemplates="+ showMyTemplatesString));
        }
        private bool InEditMode
        {
            get
            {
                // Edit mode belongs to FormBasePage; this control only reads it.
                return FormBasePage.InEditMode;
            }
        }
        private Document Document
        {
            get
            {
                // Reads and writes go straight through to FormBasePage, so this control shares its
                // document with the host form.
                return FormBasePage.Document;
            }
            set
            {
                FormBasePage.Document = value;
            }
        }
        private Site site
        {
            get
            {
                // The site is created on first access and kept in session, so the getter never
                // returns null and later reads get the same stored object.
                if (Session["site"] == null)
                {
                    Session["site"] = new Site();
                }
                return (Site)Session["site"];
            }
            set
            {
                Session["site"] = value;
            }
        }

    }
}
