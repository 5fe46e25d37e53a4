namespace SecondOpinion.forms
{
    public partial class PatientACL
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.ScriptManager ScriptManager1;

        protected global::System.Web.UI.WebControls.HiddenField hidIsEditing;

        protected global::System.Web.UI.WebControls.HiddenField hfDateFormat;

        protected global::System.Web.UI.WebControls.HiddenField hfPatientId;

        protected global::System.Web.UI.WebControls.HiddenField hfJSTranslations;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl h1UsersWithAccessToYourData;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divUsersWithAccess;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl pInstructions;

        protected global::System.Web.UI.WebControls.ListView lstvUserPatientAccess;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divAuthCode;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl pValidate1Text;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl pValidate2Text;

        protected global::System.Web.UI.WebControls.TextBox txtAuthCode;

        protected global::System.Web.UI.WebControls.Button btnAuthCode;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl pInvalidCode;
    }
}
