namespace SecondOpinion
{
    public partial class NotificationListControl
    {
        protected global::System.Web.UI.ScriptManagerProxy ScriptManagerProxy1;

        protected global::System.Web.UI.WebControls.HiddenField hidIsEditing;

        protected global::System.Web.UI.UpdatePanel UpdatePanel1;

        protected global::LanraZo.Web.FormInput.FormInputField fldPhoneNumbers;

        protected global::System.Web.UI.WebControls.ListView lstvPhoneNumbers;

        protected global::LanraZo.Web.FormInput.FormInputField fldEmails;

        protected global::System.Web.UI.WebControls.ListView lstvEmails;
    }
}
