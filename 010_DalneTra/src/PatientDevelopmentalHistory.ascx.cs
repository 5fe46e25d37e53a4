/*
 * Shows and edits a developmental history record for the page's current document, with a read
 * panel of HTML-encoded labels and an edit panel of text boxes and one checkbox. load copies each
 * stored field into both its edit box and its read label, then syncs the panels to the edit mode
 * of the hosting _default page; submit copies the edit boxes back, creating the
 * DevelopmentalHistory row if the document has none.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using SecondOpinion;

namespace DalneTra
{
	public partial class PatientDevelopmentalHistory : SOBaseUserControl
	{
		private bool InEditMode
		{
			get { return FormBasePage.InEditMode; }
		}

		/// <summary>
		/// Delegates to FormBasePage, so the document is shared with the other controls on the
		/// page.
		/// </summary>
		private Document Document
		{
			get
			{
				return FormBasePage.Document;
			}
			set
			{
				FormBasePage.Document = value;
			}
		}

		protected void Page_Load(object sender, EventArgs e)
		{
			_default d = (_default)this.Page;
			// Requires a _default host page; only later mode changes reach this handler.
			d.EditModeChanged += new EventHandler(EditModeChanged);
		}


		protected void EditModeChanged(object sender, EventArgs e)
		{
			changeViewPanels();
		}

		private void changeViewPanels()
		{
			// Exactly one of the two panels is shown.
			pnlEdit.Visible = InEditMode;
			pnlRead.Visible = !InEditMode;

		}

		private string buildLabelForCheckBoxes(List<CheckBox> checkBoxes)
		{
			var result = new System.Text.StringBuilder();
			foreach (CheckBox cb in checkBoxes)
			{
				if (cb.Checked)
				{
					result.Append(cb.Text + ", ");
				}
			}
			return result.ToString().TrimEnd(' ').TrimEnd(',');
		}

		public void load()
		{
			bool qaCommentFound = false;
			string qaComment = "";
			// The scope is opened even when Document is null, in which case nothing is loaded and
			// the fields keep their current values.
			using (UnitOfWorkScope scope = new UnitOfWorkScope())
			{
				if (Document != null)
				{
					//load Developmental
					var history = scope.DbContext.DevelopmentalHistories.Where(e => e.DocumentID == Document.DocumentID).FirstOrDefault();
					if (history != null)
					{
						qaCommentFound = true;
						qaComment = history.QAComment;

						txtDOthDesc.Text = history.DOthDesc;
						lblDOthDesc.Text = HttpUtility.HtmlEncode(history.DOthDesc);
						txtAttndSch.Text = history.AttndSch;
						lblAttndSch.Text = HttpUtility.HtmlEncode(history.AttndSch);
						txtGrade.Text = history.Grade;
						lblGrade.Text = HttpUtility.HtmlEncode(history.Grade);
						txtAttndSpSch.Text = history.AttndSpSch;
						lblAttndSpSch.Text = HttpUtility.HtmlEncode(history.AttndSpSch);
						txtSchPerform.Text = history.SchPerform;
						lblSchPerform.Text = HttpUtility.HtmlEncode(history.SchPerform);
						// The label stays empty only when all four values are empty; otherwise
						// every part gets its own line, for example a value only in CDBreast gives
						// "<br />Breast: x<br />Penis: <br />Vagina: <br />Rectum: ", with values
						// encoded but the line breaks kept as markup.
						if (string.IsNullOrEmpty(history.CDBreast) & string.IsNullOrEmpty(history.CDPenis) & string.IsNullOrEmpty(history.CDVagina) & string.IsNullOrEmpty(history.CDRectum))
						{
							lblBodyParts.Text = "";
						}
						else
						{
							lblBodyParts.Text = "<br />Breast: " +
												HttpUtility.HtmlEncode(history.CDBreast) + "<br />Penis: " +
												HttpUtility.HtmlEncode(history.CDPenis) + "<br />Vagina: " +
												HttpUtility.HtmlEncode(history.CDVagina) + "<br />Rectum: " +
												HttpUtility.HtmlEncode(history.CDRectum);
						}
						txtCDBreast.Text = history.CDBreast;
						txtCDPenis.Text = history.CDPenis;
						txtCDRectum.Text = history.CDRectum;
						txtCDVagina.Text = history.CDVagina;
						txtDevAddInfo.Text = history.DevAddInfo;
						lblDevAddInfo.Text = HttpUtility.HtmlEncode(history.DevAddInfo);
						
						// A true flag shows a fixed phrase, and a false one shows nothing.
						lblDevAppr.Text = history.DevAppr ? "Appropriate to chronological age" : "";
						chkDevAppr.Checked = history.DevAppr;
					}
				}
			}

			//load qacomment
			if (qaCommentFound)
			{
				txtQA.Text = qaComment;
				lblQA.Text = HttpUtility.HtmlEncode(qaComment);
			}

			// Brings the panels in line with the current mode after loading.
			EditModeChanged(new object(), new EventArgs());
		}

		public bool submit()
		{
			using (UnitOfWorkScope scope = new UnitOfWorkScope())
			{
				DevelopmentalHistory history = null;
				// Document must be non-null here; a DocumentID of 0 or below skips saving but
				// still returns true.
				int documentID = Document.DocumentID;
				if (documentID > 0)
				{
					history = scope.DbContext.DevelopmentalHistories.Where(e => e.DocumentID == documentID).FirstOrDefault();
					if (history == null)
					{
						history = scope.DbContext.Create<DevelopmentalHistory>();
						history.DocumentID = documentID;
						scope.DbContext.Add<DevelopmentalHistory>(history);
					}


					// Every edit box is copied back as is, so a cleared box stores an empty string
					// over the old value; the QA comment is not written here.
					history.DOthDesc = txtDOthDesc.Text;
					history.AttndSch = txtAttndSch.Text;
					history.Grade = txtGrade.Text;
					history.AttndSpSch = txtAttndSpSch.Text;
					history.SchPerform = txtSchPerform.Text;
					history.CDBreast = txtCDBreast.Text;
					history.CDPenis = txtCDPenis.Text;
					history.CDRectum = txtCDRectum.Text;
					history.CDVagina = txtCDVagina.Text;
					history.DevAddInfo = txtDevAddInfo.Text;
					history.DevAppr = chkDevAppr.Checked;

					scope.SaveChanges();
				}
			}

			return true;
		}

	} // end of class
} // end of namespace
