namespace SecondOpinion
{
    public partial class PHAPregnancyTest
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.ScriptManager ScriptManager;

        protected global::System.Web.UI.ScriptManagerProxy ScriptManagerProxy1;

        protected global::System.Web.UI.WebControls.HiddenField hfPatientID;

        protected global::LanraZo.Web.FormInput.FormInputField fldPreg;

        protected global::System.Web.UI.WebControls.RadioButton rbPregYes;

        protected global::System.Web.UI.WebControls.RadioButton rbPregNo;

        protected global::System.Web.UI.WebControls.RadioButton rbPregUnknown;

        protected global::System.Web.UI.WebControls.Button btnSubmit;

        protected global::System.Web.UI.WebControls.Button btnCancel;
    }
}
