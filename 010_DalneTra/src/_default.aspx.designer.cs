namespace DalneTra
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
        protected global::System.Web.UI.WebControls.HiddenField hfOverrideSig;
        protected global::System.Web.UI.WebControls.HiddenField hidIsLocked;
        protected global::System.Web.UI.WebControls.HiddenField hidHasRightToLock;
        protected global::System.Web.UI.WebControls.Button btnSubmit;
        protected global::System.Web.UI.WebControls.Button btnSubmitDraft;
        protected global::System.Web.UI.WebControls.Button btnEdit;
        protected global::System.Web.UI.WebControls.Button btnCancel;
        protected global::System.Web.UI.WebControls.Button btnSendNotification;
        protected global::System.Web.UI.WebControls.Label lblLockedBy;
        protected global::System.Web.UI.WebControls.LinkButton lnkPrintReferral;
        protected global::System.Web.UI.WebControls.LinkButton lnkPrintSummary;
        protected global::System.Web.UI.WebControls.LinkButton lnkPrintThisForm;
        protected global::System.Web.UI.WebControls.LinkButton lnkPrintConsentForm;
        protected global::System.Web.UI.WebControls.LinkButton lnkPrintDischargeInfo;
        protected global::System.Web.UI.WebControls.Label lblTreatDontTreat;
        protected global::System.Web.UI.WebControls.Panel pnlNewPat;
        protected global::DalneTra.Registration1 RegistrationCNewPat;
        protected global::System.Web.UI.WebControls.Panel pnlHasPat;
        protected global::DalneTra.Registration1 RegistrationC;
        protected global::DalneTra.PatientInformation PatientInformationC;
        protected global::DalneTra.PatientSocialHistory PatientSocialHistoryC;
        protected global::DalneTra.PatientMedicalHistory PatientMedicalHistoryC;
        protected global::DalneTra.PatientDevelopmentalHistory PatientDevelopmentalHistoryC;
        protected global::DalneTra.PatientReviewOfSystem PatientReviewOfSystemC;
        protected global::DalneTra.InfoRegardingIncident InfoRegardingIncidentC;
        protected global::DalneTra.ChildIntervw ChildInterviewC;
        protected global::DalneTra.PhysicalExamination PhysicalExaminationC;
        protected global::DalneTra.AnogenitalExamination AnogenitalExaminationC;
        protected global::DalneTra.FemalePatientGenitalExam FemalePatientGenitalExamC;
        protected global::DalneTra.PatientAnoRectalExam PatientAnoRectalExamC;
        protected global::DalneTra.MalePatientGenitalExam MalePatientGenitalExamC;
        protected global::DalneTra.GenitalExamAssess GenitalExamAssessC;
        protected global::DalneTra.PatientPlanOfCare PatientPlanOfCareC;
        protected global::DalneTra.DischargeInfoAlt DischargeInfoAltC;
        protected global::DalneTra.CapturedImages CapturedImagesC;
        protected global::System.Web.UI.WebControls.DropDownList lstParentCategory;
        protected global::System.Web.UI.WebControls.TextBox txtNewCategory;
        protected global::System.Web.UI.WebControls.ListBox lstCategory;
        protected global::System.Web.UI.WebControls.ListBox lstCategoryRemoved;
        protected global::System.Web.UI.WebControls.Button UseSelectedCategories;
    }
}
