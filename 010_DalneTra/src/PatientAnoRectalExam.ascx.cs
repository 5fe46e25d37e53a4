/*
 * Shows and saves one AnoRectalExam record per document, either as read-only labels or as editable
 * text boxes. The host _default page raises EditModeChanged, and the control swaps its two panels
 * to match FormBasePage.InEditMode. load() copies the stored row for the current document into
 * both labels and text boxes, and submit() writes the text boxes back, creating the row if needed.
 * Each method opens its own UnitOfWorkScope and takes the first row whose DocumentID matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI.WebControls;
using SecondOpinion;
using LanraZo.Web.FormInput;

namespace DalneTra
{
  public class PatientAnoRectalExam : SOBaseUserControl
{
      #region Controls

      protected HiddenField hfDateFormat;
      protected HiddenField hfToLocalTime;
      protected Panel pnlRead;
      protected Label lblButtocks;
      protected Label lblButtDesc;
      protected Label lblAnus;
      protected Label lblAnusDesc;
      protected Label lblPSkin;
      protected Label lblPSkinDesc;
      protected Label lblAVerge;
      protected Label lblAVergeDesc;
      protected Label lblAnalDi;
      protected Label lblAnalDiDesc;
      protected Label lblQA;
      protected FormInputField fiQA;
      protected TextBox txtQA;
      protected Panel pnlEdit;
      protected FormInputField fldButtocks;
      protected TextBox txtButtocks;
      protected TextBox txtButtDesc;
      protected FormInputField fldAnus;
      protected TextBox txtAnus;
      protected TextBox txtAnusDesc;
      protected FormInputField fldPSkin;
      protected TextBox txtPSkin;
      protected TextBox txtPSkinDesc;
      protected FormInputField fldAVerge;
      protected TextBox txtAVerge;
      protected TextBox txtAVergeDesc;
      protected FormInputField fldAnalDi;
      protected TextBox txtAnalDi;
      protected TextBox txtAnalDiDesc;

      #endregion

      #region Properties

      private bool InEditMode
      {
          get { return FormBasePage.InEditMode; }
      }

      private Document Document
      {
          get { return FormBasePage.Document; }
          set { FormBasePage.Document = value; }
      }
      
      #endregion

    /// <summary>
    /// The cast requires the hosting page to be _default; any other page throws
    /// InvalidCastException here. The handler is attached on every request because the page objects
    /// are rebuilt for each request.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e) {
          ((_default)Page).EditModeChanged +=
              EditModeChanged;
      }
        
      protected void EditModeChanged(object sender, EventArgs e)
      {
          changeViewPanels();
      }

      private void changeViewPanels()
      {
          pnlEdit.Visible = InEditMode;
          pnlRead.Visible = !InEditMode;
      }

      /// <summary>
      /// Joins the text of checked boxes with ", ": for checked "A" and "B" the builder holds "A,
      /// B, ", the first TrimEnd leaves "A, B," and the second "A, B"; with none checked it returns
      /// an empty string. The trims also strip spaces or commas at the end of the last box's own
      /// text.
      /// </summary>
      private string buildLabelForCheckBoxes(List<CheckBox> checkBoxes)
      {
          StringBuilder sb = new StringBuilder();
          foreach (CheckBox chkBox in checkBoxes)
          {
              if (chkBox.Checked)
              {
                  sb.Append(chkBox.Text+", ");
              }
          }
          return sb.ToString().TrimEnd(' ').TrimEnd(',');
      }
      
      public void load()
    {
          bool rowFound = false;
          string comment = "";

          // With no document or no stored row, every field keeps whatever value its control
          // already had.
          if (Document != null)
          {
              AnoRectalExam pr = null;

              using (UnitOfWorkScope scope = new UnitOfWorkScope())
              {
                  pr = scope.DbContext.AnoRectalExams.Where(e => e.DocumentID == Document.DocumentID).FirstOrDefault();

                  if (pr != null)
                  {
                      rowFound = true;
                      comment = pr.QAComment;
                      // The inner assignment stores the raw value in the text box and passes it
                      // on, so the label shows the same value HTML-encoded.
                      lblButtocks.Text = HttpUtility.HtmlEncode(txtButtocks.Text = pr.Buttocks);
                      lblButtDesc.Text = HttpUtility.HtmlEncode(txtButtDesc.Text = pr.ButtDesc);
                      lblAnus.Text = HttpUtility.HtmlEncode(txtAnus.Text = pr.Anus);
                      lblAnusDesc.Text = HttpUtility.HtmlEncode(txtAnusDesc.Text = pr.AnusDesc);
                      lblPSkin.Text = HttpUtility.HtmlEncode(txtPSkin.Text = pr.PSkin);
                      lblPSkinDesc.Text = HttpUtility.HtmlEncode(txtPSkinDesc.Text = pr.PSkinDesc);
                      lblAVerge.Text = HttpUtility.HtmlEncode(txtAVerge.Text = pr.AVerge);
                      lblAVergeDesc.Text = HttpUtility.HtmlEncode(txtAVergeDesc.Text = pr.AVergeDesc);
                      lblAnalDi.Text = HttpUtility.HtmlEncode(txtAnalDi.Text = pr.AnalDi);
                      lblAnalDiDesc.Text = HttpUtility.HtmlEncode(txtAnalDiDesc.Text = pr.AnalDiDesc);
                      }
              }
          }

          // The QA comment is shown only from a found row; submit never writes it.
          if (rowFound)
          {
              lblQA.Text = HttpUtility.HtmlEncode(txtQA.Text = comment);
          }

        // Called directly so the panels match the current mode even when no mode change is raised.
        EditModeChanged(new object(), new EventArgs());
    }

    public bool submit()
    {

        #region
        // Document must be set; a non-positive ID skips saving, yet the method still returns true.
        int documentID = this.Document.DocumentID;

        if (documentID > 0)
        {
            AnoRectalExam pr = null;
            using (UnitOfWorkScope scope = new UnitOfWorkScope())
            {
                pr = scope.DbContext.AnoRectalExams.Where(e => e.DocumentID == documentID).FirstOrDefault();
                if (pr == null)
                {
                    // A new row is added only when none exists for this document; otherwise the
                    // fields below update the found row in place.
                    pr = scope.DbContext.Create<AnoRectalExam>();
                    pr.DocumentID = documentID;
                    scope.DbContext.Add(pr);
                }
                #region
                pr.Buttocks = txtButtocks.Text;
                pr.ButtDesc = txtButtDesc.Text;
                pr.Anus = txtAnus.Text;
                pr.AnusDesc = txtAnusDesc.Text;
                pr.PSkin = txtPSkin.Text;
                pr.PSkinDesc = txtPSkinDesc.Text;
                pr.AVerge = txtAVerge.Text;
                pr.AVergeDesc = txtAVergeDesc.Text;
                pr.AnalDi = txtAnalDi.Text;
                pr.AnalDiDesc = txtAnalDiDesc.Text;
                #endregion
                scope.SaveChanges();
            }
        }
        #endregion

        return true;
    }
  }
}
