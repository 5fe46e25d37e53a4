namespace SecondOpinion.forms {

    public partial class ComplianceForm {

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.ScriptManager ScriptManager1;

        protected global::System.Web.UI.WebControls.HiddenField hidIsEditing;

        protected global::System.Web.UI.WebControls.HiddenField hfDateFormat;

        protected global::System.Web.UI.WebControls.HiddenField hfComplianceDocTypeForm;

        protected global::System.Web.UI.WebControls.HiddenField hfIsCurrentUserOwner;

        protected global::System.Web.UI.WebControls.HiddenField hfComplianceFormId;

        protected global::System.Web.UI.WebControls.HiddenField hfIsUserSigned;

        protected global::System.Web.UI.WebControls.HiddenField hfIsAdminSigned;

        protected global::System.Web.UI.WebControls.HiddenField hfIsActiveComplianceForm;

        protected global::System.Web.UI.HtmlControls.HtmlInputText txtUserSignedDate;

        protected global::System.Web.UI.HtmlControls.HtmlInputText txtUserSignedName;

        protected global::System.Web.UI.HtmlControls.HtmlInputText txtUserSignature;

        protected global::System.Web.UI.HtmlControls.HtmlInputText txtAdminSignedDate;

        protected global::System.Web.UI.HtmlControls.HtmlInputText txtAdminSignedName;

        protected global::System.Web.UI.HtmlControls.HtmlInputText txtAdminSignedSignature;

        protected global::System.Web.UI.WebControls.TextBox txtExpirationDt;

        protected global::System.Web.UI.WebControls.ListView lstvComplianceFormTransactionLog;
    }
}
