namespace DalneTra
{
	public partial class PatientDevelopmentalHistory
	{
		protected global::System.Web.UI.WebControls.HiddenField hfDateFormat;
		protected global::System.Web.UI.WebControls.HiddenField hfToLocalTime;
		protected global::System.Web.UI.WebControls.Panel pnlRead;
		protected global::System.Web.UI.WebControls.Label lblDevAppr;
		protected global::System.Web.UI.WebControls.Label lblDOthDesc;
		protected global::System.Web.UI.WebControls.Label lblAttndSch;
		protected global::System.Web.UI.WebControls.Label lblGrade;
		protected global::System.Web.UI.WebControls.Label lblAttndSpSch;
		protected global::System.Web.UI.WebControls.Label lblSchPerform;
		protected global::System.Web.UI.WebControls.Label lblBodyParts;
		protected global::System.Web.UI.WebControls.Label lblDevAddInfo;
		protected global::System.Web.UI.WebControls.Label lblQA;
		protected global::LanraZo.Web.FormInput.FormInputField fiQA;
		protected global::System.Web.UI.WebControls.TextBox txtQA;
		protected global::System.Web.UI.WebControls.Panel pnlEdit;
		protected global::LanraZo.Web.FormInput.FormInputField fldDevAppr;
		protected global::System.Web.UI.WebControls.CheckBox chkDevAppr;
		protected global::System.Web.UI.WebControls.TextBox txtDOthDesc;
		protected global::LanraZo.Web.FormInput.FormInputField fldAttndSch;
		protected global::System.Web.UI.WebControls.TextBox txtAttndSch;
		protected global::System.Web.UI.WebControls.TextBox txtGrade;
		protected global::LanraZo.Web.FormInput.FormInputField fldAttndSpSch;
		protected global::System.Web.UI.WebControls.TextBox txtAttndSpSch;
		protected global::LanraZo.Web.FormInput.FormInputField fldSchPerform;
		protected global::System.Web.UI.WebControls.TextBox txtSchPerform;
		protected global::LanraZo.Web.FormInput.FormInputField fldBodyParts;
		protected global::System.Web.UI.WebControls.TextBox txtCDBreast;
		protected global::System.Web.UI.WebControls.TextBox txtCDPenis;
		protected global::System.Web.UI.WebControls.TextBox txtCDVagina;
		protected global::System.Web.UI.WebControls.TextBox txtCDRectum;
		protected global::LanraZo.Web.FormInput.FormInputField fldDevAddInfo;
		protected global::System.Web.UI.WebControls.TextBox txtDevAddInfo;
	}
}
