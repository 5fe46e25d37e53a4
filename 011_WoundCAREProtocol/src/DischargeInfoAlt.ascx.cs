/*
 * Code-behind for a user control that edits and shows one free-text discharge note per document.
 * load reads the document's specialty and any saved DischargeInfoAlternative row, fills the edit
 * text box, the HTML-encoded read label and the QA comment, then points the template hyperlinks at
 * the current site and specialty. submit writes the text box back and creates the row on first
 * save. The host page's EditModeChanged event swaps the edit and read panels, and load calls that
 * handler directly so the panels match the mode right after the data is filled in.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using LanraZo.Web;
using System.Collections.Generic;
using System.Web.UI;
using SecondOpinion;
using System.Web.UI.WebControls;
using LanraZo.Web.FormInput;
using System.Data.Entity.Validation;
using System.Text;
using System.Web.Script.Serialization;

namespace WoundCAREProtocol
{
    public partial class DischargeInfoAlt : SOBaseUserControl
    {
        /// <summary>
        /// Both properties pass through to the hosting form page, so mode and document are shared
        /// with the other controls on it.
        /// </summary>
        private bool InEditMode { get { return FormBasePage.InEditMode; } }
        private Document Document { get { return FormBasePage.Document; } set { FormBasePage.Document = value; } }
     
        /// <summary>
        /// The cast to _default means this control works only on that page; the handler is attached
        /// on each request because the page object, and with it the subscription, is rebuilt on
        /// every request.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            ((_default)this.Page).EditModeChanged += EditModeChanged;
           
        }

        protected void EditModeChanged(object sender, EventArgs e)
        {
            changeViewPanels();
        }

        /// <summary>
        /// Exactly one panel is visible: edit controls in edit mode, read-only labels otherwise.
        /// </summary>
        private void changeViewPanels()
        {
            pnlEdit.Visible = this.InEditMode;
            pnlRead.Visible = !this.InEditMode;
        }

        /// <summary>
        /// Helper method that builds the label for all checked check boxes 
        /// within the given list.
        /// </summary>
        /// <param name="checkBoxes"></param>
        /// <returns></returns>
        private string buildLabelForCheckBoxes(List<CheckBox> checkBoxes)
        {
            // Only checked boxes contribute, each followed by a comma and a space; with 'Pain' and
            // 'Odor' checked the builder holds 'Pain, Odor, ' and the trims leave 'Pain, Odor'.
            // With none checked the result is empty.
            StringBuilder sb = new StringBuilder();
            foreach (CheckBox checkBox in checkBoxes)
            {
                if (checkBox.Checked)
                {
                    sb.Append(checkBox.Text + ", ");
                }
            }

            //// Trim the additional " " and "," from the string
            return sb.ToString().TrimEnd(' ').TrimEnd(',');
        }

        public void load()
        {
            bool flg = false;
            string comment = "";
            int specialtyId = 0;

            if (Document != null)
            {
                using (var unit = new SecondOpinion.UnitOfWorkScope())
                {
                    // Follows Document to Referral to Specialty; FirstOrDefault on the projected
                    // int yields 0 when no document row matches, and that 0 flows into the
                    // template links.
                    specialtyId = unit.DbContext.Documents.Where(x => x.DocumentID == Document.DocumentID)
                           .Select(x => x.Referral.Specialty.SpecialtyID).FirstOrDefault();  
                }

                DischargeInfoAlternative dischInfoAlt = null;

                using (var unit = new UnitOfWorkScope())
                {
                    dischInfoAlt = unit.DbContext.DischargeInfoAlternatives
                        .Where(e => e.DocumentID == Document.DocumentID)
                        .FirstOrDefault();

                    if (dischInfoAlt != null)
                    {
                        flg = true;
                        comment = dischInfoAlt.QAComment;

                        
                        txtDiscInfoAltBody.Text = dischInfoAlt.DiscInfo;
                        // Decoding before encoding keeps stored text that is already encoded from
                        // being encoded twice: '&amp;' decodes to '&' and is encoded once back to
                        // '&amp;', while a raw '<b>' becomes '&lt;b&gt;'.
                        lblDiscInfoAlt.Text = HttpUtility.HtmlEncode(HttpUtility.HtmlDecode(dischInfoAlt.DiscInfo));

                    }
                }
               

            }

            // The QA fields are set only when a row was found; otherwise they keep whatever they
            // held.
            if (flg)
            {
                txtQA.Text = comment;
                lblQA.Text = HttpUtility.HtmlEncode(comment);
            }

            EditModeChanged(new object(), new EventArgs());

            // When the session site has ID 0, the site selected on the host page is used instead.
            int siteId = site.SiteID;

            if (siteId == 0)
            {
                siteId = ((_default)this.Page).selectedSiteId;
            }

            //Allow the user to enter all dropdown templates
            setRestrictions(siteId, "Other", specialtyId.ToString(), true);
        }

        public bool submit()
        {
            // Requires Document to be set; when its ID is not positive nothing is stored, and the
            // method still returns true.
            int documentID = Document.DocumentID;
            DischargeInfoAlternative DischInfoAlt = null;

            if (documentID > 0)
            {
                using (var unit = new UnitOfWorkScope())
                {
                    DischInfoAlt = unit.DbContext.DischargeInfoAlternatives
                     .Where(e => e.DocumentID == documentID)
                     .FirstOrDefault();

                    // The first save for a document inserts a row tied to it; later saves update
                    // the row found by DocumentID. Only the note body is written, as typed.
                    if (DischInfoAlt == null)
                    {
                        DischInfoAlt = unit.DbContext.Create<DischargeInfoAlternative>();
                        DischInfoAlt.DocumentID = documentID;
                        unit.DbContext.Add(DischInfoAlt);
                    }

                    DischInfoAlt.DiscInfo = txtDiscInfoAltBody.Text;
                    unit.SaveChanges();

                   
                }
            }

            return true;
        }

        /// <summary>
        ///  This method manages the behavior of the hyperlinks to the template manager. It
        ///  sets hyperlink attributes for template.aspx and DynamicSelectFromTemplates.aspx
        ///  and sets restrictions on the templates to be dynamically loaded.
        /// </summary>
        /// siteId - (Required) used to filter on template owner id
        /// templateType - (Required) the type of templates to be loaded
        /// specialtyID - (Required) used to filter templates by specialty
        /// showMyTemplates - (Optional) allows the end used to view their templates
        public void setRestrictions(int siteId, string templateType, string specialtyID , bool showMyTemplates = true)
        {
            // Passing false sends showMyTemplates=0 and also hides the save-template link.
            // Example: siteId 5, 'Other', '12' and true give
            // ~/DynamicSelectFromTemplates.aspx?siteID=5&templateType=Other&specialtyID=12&showMyTemplates=1.
            string strShowMyTemplates = "1";

            if (!showMyTemplates)
            {
                strShowMyTemplates = "0";
                hrefDiscInfoAltSaveTemplate.Style.Add("display", "none");
            }

            hrefDiscInfoAltSaveTemplate.Attributes.Add("href", ResolveUrl("~/template.aspx?parentId=1&data=1&specialtyID=" +specialtyID));
            hrefDiscInfoAltSelectFromTemplates.Attributes.Add("href", ResolveUrl("~/DynamicSelectFromTemplates.aspx?" + "siteID=" + siteId + "&templateType=" + templateType + "&specialtyID=" + specialtyID + "&showMyTemplates=" + strShowMyTemplates));

        }

        /// <summary>
        /// Keeps the site object in session state, creating and storing a new Site on first read so
        /// the getter does not return null; the setter replaces the session entry.
        /// </summary>
        private SecondOpinion.Site site
        {
            get
            {
                if (Session["site"] == null)
                    Session["site"] = new SecondOpinion.Site();
                return (SecondOpinion.Site)Session["site"];
            }
            set { Session["site"] = value; }
        }
    }


}
