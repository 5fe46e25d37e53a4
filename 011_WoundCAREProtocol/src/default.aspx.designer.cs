namespace WoundCAREProtocol
{
    public partial class _default
    {
        protected global::System.Web.UI.HtmlControls.HtmlLink cssStyles;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.ScriptManagerProxy ScriptManagerProxy1;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidIsEditing;
        protected global::System.Web.UI.WebControls.HiddenField serverCurTime;
        protected global::System.Web.UI.WebControls.HiddenField ArrivalAtED;
        protected global::System.Web.UI.WebControls.HiddenField SeenWellTime;
        protected global::System.Web.UI.WebControls.HiddenField isNew;
        protected global::System.Web.UI.WebControls.HiddenField hidReferralID;
        protected global::System.Web.UI.WebControls.HiddenField hidPatientID;
        protected global::System.Web.UI.WebControls.HiddenField hidDocumentID;
        protected global::System.Web.UI.WebControls.HiddenField hfDateFormat;
        protected global::System.Web.UI.WebControls.HiddenField hfToLocalTime;
        protected global::System.Web.UI.WebControls.HiddenField printQuery;
        protected global::System.Web.UI.WebControls.HiddenField topazSigRaw;
        protected global::System.Web.UI.WebControls.HiddenField topazSigRawImgWidth;
        protected global::System.Web.UI.WebControls.HiddenField topazSigRawImgHeight;
        protected global::System.Web.UI.WebControls.HiddenField hidEditClicked;
        protected global::System.Web.UI.WebControls.HiddenField hidCanCustomize;
        protected global::System.Web.UI.WebControls.HiddenField hidHasQAAttr;
        protected global::System.Web.UI.WebControls.HiddenField hidIsAuthor;
        protected global::System.Web.UI.WebControls.Button btnSubmit;
        protected global::System.Web.UI.WebControls.Button btnEdit;
        protected global::System.Web.UI.WebControls.Button btnCancel;
        protected global::System.Web.UI.WebControls.Button btnSendNotification;
        protected global::System.Web.UI.WebControls.LinkButton lnkPrintThisForm;
        protected global::System.Web.UI.WebControls.LinkButton lnkPrintConsentForm;
        protected global::System.Web.UI.WebControls.LinkButton lnkPrintDischargeInfo;
        protected global::System.Web.UI.WebControls.Label lblTreatDontTreat;
        protected global::System.Web.UI.WebControls.Panel pnlNewPat;
        protected global::WoundCAREProtocol.Registration1 RegistrationCNewPat;
        protected global::System.Web.UI.WebControls.Panel pnlHasPat;
        protected global::WoundCAREProtocol.Registration1 RegistrationC;
        protected global::WoundCAREProtocol.WoundCharacteristics WoundCharsC;
        protected global::WoundCAREProtocol.WoundHistory WoundHistC;
        protected global::WoundCAREProtocol.DischargeInfoAlt DischargeInfoAltC;
        protected global::WoundCAREProtocol.Diagrams DiagramsC;
        protected global::System.Web.UI.WebControls.DropDownList lstParentCategory;
        protected global::System.Web.UI.WebControls.TextBox txtNewCategory;
        protected global::System.Web.UI.WebControls.ListBox lstCategory;
        protected global::System.Web.UI.WebControls.ListBox lstCategoryRemoved;
        protected global::System.Web.UI.WebControls.Button UseSelectedCategories;
    }
}
