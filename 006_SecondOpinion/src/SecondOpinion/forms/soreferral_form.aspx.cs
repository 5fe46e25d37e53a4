/*
 * Shows and edits one referral record that belongs to a document. OpenObject finds the referral by
 * document ID inside a unit-of-work scope. LoadControls then copies each field into a read-only
 * label and into an edit text box. btnSubmit_Click reloads the same record, copies the text boxes
 * back through SaveControls, saves, and refreshes the labels and header. The form input manager is
 * created in Page_Load, and Page_LoadComplete registers the controls with it before the base
 * handler runs.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using SecondOpinion.DataModel;
using SecondOpinion.Bus;
using SecondOpinion.Dal;
using LanraZo.Web;


namespace SecondOpinion.forms
{
	public partial class soreferral_form : SOFormBasePage
	{
		/// <summary>
		/// Created per request in Page_Load and used later in the same request by
		/// Page_LoadComplete.
		/// </summary>
		private LanraZo.Web.FormInput.FormInputManager _FormInputManager;

		/// <summary>
		/// Hides the inherited Master with a typed view; the cast throws InvalidCastException if
		/// the page's master is not a SiteForm.
		/// </summary>
		public new SiteForm Master { get { return (SiteForm)base.Master; } }


		protected void Page_Load(object sender, EventArgs e)
		{
			// Must be set here, because Page_LoadComplete dereferences it later in the same
			// request.
			_FormInputManager = LanraZo.Web.FormInput.FormInputManager.InitInstance(this);

			ProcessRequest();
			btnEdit.Enabled = false;
			btnSubmit.Enabled = false;
			btnCancel.Enabled = false;
			btnSubmit2.Enabled = false;
			btnCancel2.Enabled = false;
			btnEdit.Visible = false;
			btnSubmit.Visible = false;
			btnCancel.Visible = false;
			btnSubmit2.Visible = false;
			btnCancel2.Visible = false;
			pnlRead.Visible = true;
			pnlEdit.Visible = false;
		}
		protected override void Page_LoadComplete(object sender, EventArgs e)
		{
			// Registration happens before the base handler so that the registered inputs exist
			// when the base page's load-complete logic runs.
			_FormInputManager.AddAndRegisterFormInputControls();
			base.Page_LoadComplete(sender, e);
		}

		protected override void OpenObject(int objectID)
		{
			using (var scope = new UnitOfWorkScope())
			{
				LoadExistingDocument(objectID);
				ViewDocumentHeader.LoadDocument(objectID);

				// SingleOrDefault returns null when no row matches and throws if more than one
				// referral shares the document ID.
				var soreferral = scope.DbContext.SOReferrals.SingleOrDefault(p => p.Document.DocumentID == objectID);
				if (soreferral == null)
					throw new ApplicationException("Unable to find the soreferral associated with document ID " + objectID);

				// Keeps the document ID of the opened referral in session so it outlasts this
				// request.
				Session["SOReferralDocId"] = soreferral.Document.DocumentID;

				LoadControls(soreferral);
				UpdateControls();
				Master.CommentControl.DisplayComments(Document);

			}
		}

		private void LoadControls(SOReferral soreferral)
		{
			// d carries each raw value so the label gets the HTML-encoded text and the text box
			// gets the raw text; for example "A&B" becomes "A&amp;B" in the label and stays "A&B"
			// in the box.
			string d;
			// Dates and the case number go through ToString, so their text depends on the current
			// culture; SaveControls parses them back.
			lblReferralDate.Text = HttpUtility.HtmlEncode(d = soreferral.ReferralDate.ToString());
			txtReferralDate.Text = d;
			lblCaseNumber.Text = HttpUtility.HtmlEncode(d = soreferral.CaseNumber.ToString());
			txtCaseNumber.Text = d;
			lblCountry.Text = HttpUtility.HtmlEncode(d = soreferral.Country);
			txtCountry.Text = d;
			lblReferredBy.Text = HttpUtility.HtmlEncode(d = soreferral.ReferredBy);
			txtReferredBy.Text = d;
			lblPhoneNumber.Text = HttpUtility.HtmlEncode(d = soreferral.PhoneNumber);
			txtPhoneNumber.Text = d;
			lblFax.Text = HttpUtility.HtmlEncode(d = soreferral.Fax);
			txtFax.Text = d;
			lblEmail.Text = HttpUtility.HtmlEncode(d = soreferral.Email);
			txtEmail.Text = d;
			lblProvDiag.Text = HttpUtility.HtmlEncode(d = soreferral.ProvisionalDiag);
			txtProvDiag.Text = d;
			lblConsReport.Text = HttpUtility.HtmlEncode(d = soreferral.ConsultType);
			txtConsReport.Text = d;
			lblToSpecialty.Text = HttpUtility.HtmlEncode(d = soreferral.ToSpecialty);
			txtToSpecialty.Text = d;
			lblToPhysican.Text = HttpUtility.HtmlEncode(d = soreferral.ToPhys);
			txtToPhysican.Text = d;
			lblPreferredDateTime.Text = HttpUtility.HtmlEncode(d = soreferral.PreferredDateTime.ToString());
			txtPreferredDateTime.Text = d;
			lblRelevantHist.Text = HttpUtility.HtmlEncode(d = soreferral.History);
			txtRelevantHist.Text = d;
			lblRelevantLabDiagTestResults.Text = HttpUtility.HtmlEncode(d = soreferral.Results);
			txtRelevantLabDiagTestResults.Text = d;
			lblAdditionalInfComments.Text = HttpUtility.HtmlEncode(d = soreferral.Comments);
			txtAdditionalInfComments.Text = d;
			lblSpecificQuestions.Text = HttpUtility.HtmlEncode(d = soreferral.Questions);
			txtSpecificQuestions.Text = d;
			lblRelevantPhysFindings.Text = HttpUtility.HtmlEncode(d = soreferral.Findings);
			txtPhysicalFindings.Text = d;
		}

		protected override void CreateObject(IDType parentIDType, int parentID)
		{
			using (var scope = new UnitOfWorkScope())
			{
				StartNewDocument(parentIDType, parentID);
				ViewDocumentHeader.LoadPatient(Patient);
				UpdateControls();
			}
		}

		protected void btnCancel_Click(object sender, EventArgs e)
		{
			InEditMode = false;
			UpdateControls();

			// A DocumentID of zero or less means no document has been saved yet, so cancelling
			// closes the form.
			if (DocumentID <= 0)
				RaiseFormCloseForDocument();
		}

		protected void btnSubmit_Click(object sender, EventArgs e)
		{
			using (UnitOfWorkScope scope = new UnitOfWorkScope())
			{
				bool newDocument = DocumentID <= 0;
				var soreferral = scope.DbContext.SOReferrals
						.SingleOrDefault(p => p.Document.DocumentID == DocumentID);

				// The record is loaded again from the database in this scope rather than taken
				// from an earlier request.
				soreferral.UpdatedDt = DateTime.Now;
				SaveControls(scope, soreferral);
				// Saves before reloading, so the labels and the document header reflect the stored
				// values.
				scope.SaveChanges();

				InEditMode = false;
				LoadControls(soreferral);
				ViewDocumentHeader.LoadDocument(DocumentID);
				UpdateControls();
				RaiseFormChangedForDocument();
			}
		}

		private void SaveControls(UnitOfWorkScope unitOfWork, SOReferral soreferral)
		{
			// DateTime.Parse and int.Parse throw FormatException on text they cannot read, such as
			// "12a" for the case number. The throw happens before SaveChanges, so nothing is
			// saved.
			soreferral.ReferralDate = DateTime.Parse(txtReferralDate.Text);
			soreferral.CaseNumber = int.Parse(txtCaseNumber.Text);
			soreferral.Country = txtCountry.Text;
			soreferral.ReferredBy = txtReferredBy.Text;
			soreferral.PhoneNumber = txtPhoneNumber.Text;
			soreferral.Fax = txtFax.Text;
			soreferral.Email = txtEmail.Text;
			soreferral.ProvisionalDiag = txtProvDiag.Text;
			soreferral.ConsultType = txtConsReport.Text;
			soreferral.ToSpecialty = txtToSpecialty.Text;
			soreferral.ToPhys = txtToPhysican.Text;
			soreferral.PreferredDateTime = DateTime.Parse(txtPreferredDateTime.Text);
			soreferral.History = txtRelevantHist.Text;
			soreferral.Results = txtRelevantLabDiagTestResults.Text;
			soreferral.Comments = txtAdditionalInfComments.Text;
			soreferral.Questions = txtSpecificQuestions.Text;
			soreferral.Findings = txtPhysicalFindings.Text;
		}

		protected void btnEdit_Click(object sender, EventArgs e)
		{
			// The mode flag is set before the controls are reloaded, so the fields are refilled
			// from the stored record.
			InEditMode = true;
			using (UnitOfWorkScope scope = new UnitOfWorkScope())
			{
				var soreferral = scope.DbContext.SOReferrals
					.SingleOrDefault(p => p.Document.DocumentID == DocumentID);
				LoadControls(soreferral);
			}
			UpdateControls();
		}

		/// <summary>
		/// Resets every button to disabled and hidden, shows the read panel and hides the edit
		/// panel. Page_Load, OpenObject, CreateObject and all three button handlers end with this
		/// step.
		/// </summary>
		private void UpdateControls()
		{
			btnEdit.Enabled = false;
			btnSubmit.Enabled = false;
			btnCancel.Enabled = false;
			btnSubmit2.Enabled = false;
			btnCancel2.Enabled = false;
			btnEdit.Visible = false;
			btnSubmit.Visible = false;
			btnCancel.Visible = false;
			btnSubmit2.Visible = false;
			btnCancel2.Visible = false;
			pnlRead.Visible = true;
			pnlEdit.Visible = false;
		}
	}
}
