namespace SecondOpinion.forms
{
	public partial class soreferral_form
	{
		protected global::System.Web.UI.ScriptManagerProxy ScriptManagerProxy1;
		protected global::System.Web.UI.WebControls.Button btnSubmit;
		protected global::System.Web.UI.WebControls.Button btnEdit;
		protected global::System.Web.UI.WebControls.Button btnCancel;
		protected ViewDocumentHeader ViewDocumentHeader;
		protected global::System.Web.UI.WebControls.Label lblLockedHeader;
		protected global::System.Web.UI.WebControls.Label lblLocked;
		protected global::System.Web.UI.WebControls.Panel pnlRead;
		protected global::System.Web.UI.WebControls.Label lblReferralDate;
		protected global::System.Web.UI.WebControls.Label lblCaseNumber;
		protected global::System.Web.UI.WebControls.Label lblCountry;
		protected global::System.Web.UI.WebControls.Label lblReferredBy;
		protected global::System.Web.UI.WebControls.Label lblPhoneNumber;
		protected global::System.Web.UI.WebControls.Label lblFax;
		protected global::System.Web.UI.WebControls.Label lblEmail;
		protected global::System.Web.UI.WebControls.Label lblProvDiag;
		protected global::System.Web.UI.WebControls.Label lblConsReport;
		protected global::System.Web.UI.WebControls.Label lblToSpecialty;
		protected global::System.Web.UI.WebControls.Label lblToPhysican;
		protected global::System.Web.UI.WebControls.Label lblPreferredDateTime;
		protected global::System.Web.UI.WebControls.Label lblRelevantHist;
		protected global::System.Web.UI.WebControls.Label lblRelevantPhysFindings;
		protected global::System.Web.UI.WebControls.Label lblRelevantLabDiagTestResults;
		protected global::System.Web.UI.WebControls.Label lblAdditionalInfComments;
		protected global::System.Web.UI.WebControls.Label lblSpecificQuestions;
		protected global::System.Web.UI.WebControls.Panel pnlEdit;
		protected global::LanraZo.Web.FormInput.FormInputField fldReferralDate;
		protected global::System.Web.UI.WebControls.TextBox txtReferralDate;
		protected global::LanraZo.Web.FormInput.FormInputField fldCaseNumber;
		protected global::System.Web.UI.WebControls.TextBox txtCaseNumber;
		protected global::LanraZo.Web.FormInput.FormInputField fldCountry;
		protected global::System.Web.UI.WebControls.TextBox txtCountry;
		protected global::LanraZo.Web.FormInput.FormInputField fldReferredBy;
		protected global::System.Web.UI.WebControls.TextBox txtReferredBy;
		protected global::LanraZo.Web.FormInput.FormInputField fldPhoneNumber;
		protected global::System.Web.UI.WebControls.TextBox txtPhoneNumber;
		protected global::LanraZo.Web.FormInput.FormInputField fldFax;
		protected global::System.Web.UI.WebControls.TextBox txtFax;
		protected global::LanraZo.Web.FormInput.FormInputField fldEmail;
		protected global::System.Web.UI.WebControls.TextBox txtEmail;
		protected global::LanraZo.Web.FormInput.FormInputField fldProvDiag;
		protected global::System.Web.UI.WebControls.TextBox txtProvDiag;
		protected global::LanraZo.Web.FormInput.FormInputField fldConsReport;
		protected global::System.Web.UI.WebControls.TextBox txtConsReport;
		protected global::LanraZo.Web.FormInput.FormInputField fldToSpecialty;
		protected global::System.Web.UI.WebControls.TextBox txtToSpecialty;
		protected global::LanraZo.Web.FormInput.FormInputField fldToPhysican;
		protected global::System.Web.UI.WebControls.TextBox txtToPhysican;
		protected global::LanraZo.Web.FormInput.FormInputField fldPreferredDateTime;
		protected global::System.Web.UI.WebControls.TextBox txtPreferredDateTime;
		protected global::LanraZo.Web.FormInput.FormInputField fldRelevantHist;
		protected global::System.Web.UI.WebControls.TextBox txtRelevantHist;
		protected global::LanraZo.Web.FormInput.FormInputField fldRelevantLabDiagTestResults;
		protected global::System.Web.UI.WebControls.TextBox txtRelevantLabDiagTestResults;
		protected global::LanraZo.Web.FormInput.FormInputField fldAdditionalInfComments;
		protected global::System.Web.UI.WebControls.TextBox txtAdditionalInfComments;
		protected global::LanraZo.Web.FormInput.FormInputField fldSpecificQuestions;
		protected global::System.Web.UI.WebControls.TextBox txtSpecificQuestions;
		protected global::LanraZo.Web.FormInput.FormInputField fldPhysicalFindinds;
		protected global::System.Web.UI.WebControls.TextBox txtPhysicalFindings;
		protected global::System.Web.UI.WebControls.Button btnSubmit2;
		protected global::System.Web.UI.WebControls.Button btnCancel2;
	}
}
