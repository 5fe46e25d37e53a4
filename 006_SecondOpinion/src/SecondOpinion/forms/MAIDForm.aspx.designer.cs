namespace SecondOpinion.forms
{
    public partial class MAIDForm
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.HiddenField hfId;
        protected global::System.Web.UI.WebControls.HiddenField hfIsLocked;
        protected global::System.Web.UI.WebControls.HiddenField hfHasRightToLock;
        protected global::System.Web.UI.WebControls.HiddenField hfLockedByUsername;
        protected global::System.Web.UI.WebControls.HiddenField hfDocumentID;
        protected global::System.Web.UI.WebControls.HiddenField hfPatientID;
        protected global::System.Web.UI.WebControls.HiddenField hfReferralID;
        protected global::System.Web.UI.WebControls.HiddenField hfIsEditing;
        protected global::System.Web.UI.WebControls.HiddenField hfIsPatientUserOpening;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidIsEditing;
        protected global::System.Web.UI.WebControls.HiddenField hfDateFormat;
        protected global::System.Web.UI.WebControls.HiddenField hidCanCustomize;
        protected global::System.Web.UI.WebControls.HiddenField hfToLocalTime;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divLanguage;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divTopBarEdit;
        protected global::System.Web.UI.WebControls.Literal Literal306;
        protected global::System.Web.UI.HtmlControls.HtmlButton btnEdit;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divTopBarCancel;
        protected global::System.Web.UI.WebControls.Literal Literal307;
        protected global::System.Web.UI.HtmlControls.HtmlButton btnCancel;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divTopBarLock;
        protected global::System.Web.UI.WebControls.Literal Literal309;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblLockedBy;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblLockedByDateTime;
        protected global::System.Web.UI.HtmlControls.HtmlButton btnLock;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divTopBarPrint;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divTopBarPrintReferral;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divTopBarFax;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl spanAuthorInfo;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl spanAuthor;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl spanAuthorCreateDt;
        protected global::System.Web.UI.WebControls.Label lblScaleReg;
        protected global::System.Web.UI.WebControls.TextBox txtRegBody;
        protected global::AjaxControlToolkit.HtmlEditorExtender HERegBody;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor hrefRegSelectFromTemplates;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor hrefRegSaveTemplate;
        protected global::System.Web.UI.HtmlControls.HtmlInputRadioButton rbPatientNatDeathReasonablyForeseeableYes;
        protected global::System.Web.UI.HtmlControls.HtmlInputRadioButton rbPatientNatDeathReasonablyForeseeableNo;
        protected global::System.Web.UI.HtmlControls.HtmlInputRadioButton rbFinalConsentWaiverYes;
        protected global::System.Web.UI.HtmlControls.HtmlInputRadioButton rbFinalConsentWaiverNo;
        protected global::System.Web.UI.HtmlControls.HtmlInputRadioButton rbTissueDonationYes;
        protected global::System.Web.UI.HtmlControls.HtmlInputRadioButton rbTissueDonationNo;
        protected global::System.Web.UI.WebControls.DropDownList lstParentCategory;
        protected global::System.Web.UI.WebControls.TextBox txtNewCategory;
        protected global::System.Web.UI.WebControls.ListBox lstCategory;
        protected global::System.Web.UI.WebControls.ListBox lstCategoryRemoved;
    }
}
