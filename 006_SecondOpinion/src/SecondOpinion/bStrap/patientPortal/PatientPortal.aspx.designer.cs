namespace SecondOpinion.bStrap.patientPortal
{
    public partial class PatientPortal
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;

        protected global::System.Web.UI.ScriptManager ScriptManager1;

        protected global::System.Web.UI.HtmlControls.HtmlAnchor SONavbarTitle;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblPatientName;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblPatientUsername;
    }
}
