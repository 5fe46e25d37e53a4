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
			d.EditModeChanged += new EventHandler(EditModeChanged);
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
			using (UnitOfWorkScope scope = new UnitOfWorkScope())
			{
				if (Document != null)
				{
					//load Developmental
					var AC = scope.DbContext.DevelopmentalHistories.Where(e => e.DocumentID == Document.DocumentID).FirstOrDefault();
					if (AC != null)
					{
						qaCommentFound = true;
						qaComment = AC.QAComment;

						txtDOthDesc.Text = AC.DOthDesc;
						lblDOthDesc.Text = HttpUtility.HtmlEncode(AC.DOthDesc);
						txtAttndSch.Text = AC.AttndSch;
						lblAttndSch.Text = HttpUtility.HtmlEncode(AC.AttndSch);
						txtGrade.Text = AC.Grade;
						lblGrade.Text = HttpUtility.HtmlEncode(AC.Grade);
						txtAttndSpSch.Text = AC.AttndSpSch;
						lblAttndSpSch.Text = HttpUtility.HtmlEncode(AC.AttndSpSch);
						txtSchPerform.Text = AC.SchPerform;
						lblSchPerform.Text = HttpUtility.HtmlEncode(AC.SchPerform);
						if (string.IsNullOrEmpty(AC.CDBreast) & string.IsNullOrEmpty(AC.CDPenis) & string.IsNullOrEmpty(AC.CDVagina) & string.IsNullOrEmpty(AC.CDRectum))
						{
							lblBodyParts.Text = "";
						}
						else
						{
							lblBodyParts.Text = "<br />Breast: " +
												HttpUtility.HtmlEncode(AC.CDBreast) + "<br />Penis: " +
												HttpUtility.HtmlEncode(AC.CDPenis) + "<br />Vagina: " +
												HttpUtility.HtmlEncode(AC.CDVagina) + "<br />Rectum: " +
												HttpUtility.HtmlEncode(AC.CDRectum);
						}
						txtCDBreast.Text = AC.CDBreast;
						txtCDPenis.Text = AC.CDPenis;
						txtCDRectum.Text = AC.CDRectum;
						txtCDVagina.Text = AC.CDVagina;
						txtDevAddInfo.Text = AC.DevAddInfo;
						lblDevAddInfo.Text = HttpUtility.HtmlEncode(AC.DevAddInfo);
						
						lblDevAppr.Text = AC.DevAppr ? "Appropriate to chronological age" : "";
						chkDevAppr.Checked = AC.DevAppr;
					}
				}
			}

			//load qacomment
			if (qaCommentFound)
			{
				txtQA.Text = qaComment;
				lblQA.Text = HttpUtility.HtmlEncode(qaComment);
			}

			EditModeChanged(new object(), new EventArgs());
		}

		public bool submit()
		{
			using (UnitOfWorkScope scope = new UnitOfWorkScope())
			{
				DevelopmentalHistory disQA = null;
				int documentID = Document.DocumentID;
				if (documentID > 0)
				{
					disQA = scope.DbContext.DevelopmentalHistories.Where(e => e.DocumentID == documentID).FirstOrDefault();
					if (disQA == null)
					{
						disQA = scope.DbContext.Create<DevelopmentalHistory>();
						disQA.DocumentID = documentID;
						scope.DbContext.Add<DevelopmentalHistory>(disQA);
					}


					disQA.DOthDesc = txtDOthDesc.Text;
					disQA.AttndSch = txtAttndSch.Text;
					disQA.Grade = txtGrade.Text;
					disQA.AttndSpSch = txtAttndSpSch.Text;
					disQA.SchPerform = txtSchPerform.Text;
					disQA.CDBreast = txtCDBreast.Text;
					disQA.CDPenis = txtCDPenis.Text;
					disQA.CDRectum = txtCDRectum.Text;
					disQA.CDVagina = txtCDVagina.Text;
					disQA.DevAddInfo = txtDevAddInfo.Text;
					disQA.DevAppr = chkDevAppr.Checked;

					scope.SaveChanges();
				}
			}

			return true;
		}

	} // end of class
} // end of namespace
