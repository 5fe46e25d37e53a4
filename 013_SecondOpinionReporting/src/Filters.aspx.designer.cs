namespace SecondOpinion.Reporting
{
    public partial class Filters
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.ScriptManager ScriptManager;

        protected global::System.Web.UI.ScriptManagerProxy ScriptManagerProxy1;

        protected global::System.Web.UI.WebControls.Panel pnlDateRange;

        protected global::System.Web.UI.WebControls.CheckBox chkUserDateRange;

        protected global::System.Web.UI.WebControls.TextBox txtFromDate;

        protected global::System.Web.UI.WebControls.TextBox txtToDate;

        protected global::System.Web.UI.WebControls.Panel pnlPatientFilters;

        protected global::LanraZo.Web.FormInput.FormInputField fldPatSite;

        protected global::System.Web.UI.WebControls.DropDownList lstPatSite;

        protected global::LanraZo.Web.FormInput.FormInputField fldPatSpecialty;

        protected global::System.Web.UI.WebControls.DropDownList lstPatSpecialty;

        protected global::System.Web.UI.WebControls.Panel pnlReferralFilters;

        protected global::LanraZo.Web.FormInput.FormInputField fldRefSite;

        protected global::System.Web.UI.WebControls.DropDownList lstRefSite;

        protected global::LanraZo.Web.FormInput.FormInputField fldRefSpecialty;

        protected global::System.Web.UI.WebControls.DropDownList lstRefSpecialty;

        protected global::System.Web.UI.WebControls.Button btnSubmit;
    }
}
