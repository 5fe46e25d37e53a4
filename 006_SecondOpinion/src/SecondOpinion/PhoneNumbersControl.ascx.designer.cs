namespace SecondOpinion
{
	public partial class PhoneNumbersControl
	{
		protected global::System.Web.UI.ScriptManagerProxy ScriptManagerProxy1;

		protected global::System.Web.UI.WebControls.PlaceHolder PlaceHolder1;

		protected global::System.Web.UI.WebControls.HiddenField hidIsEditing;

		protected global::System.Web.UI.WebControls.HiddenField hidUseSMSGatewayTypeEmail;

		protected global::System.Web.UI.WebControls.HiddenField hidPhoneNumbersViewState;

		protected global::System.Web.UI.UpdatePanel UpdatePanel1;

		protected global::LanraZo.Web.FormInput.FormInputField fldPhoneNumbers;

		protected global::System.Web.UI.WebControls.ListView lstvPhoneNumbers;

		protected global::System.Web.UI.WebControls.Button btnDummyRefresh;
	}
}
