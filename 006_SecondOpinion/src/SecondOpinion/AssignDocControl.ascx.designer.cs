namespace SecondOpinion
{
    public partial class AssignDocControl
    {
        protected global::System.Web.UI.ScriptManagerProxy ScriptManagerProxy1;

        protected global::System.Web.UI.UpdatePanel UpdatePanel1;

        protected global::System.Web.UI.WebControls.LinkButton lnkDummy;

        protected global::AjaxControlToolkit.ModalPopupExtender mpeSelectDoctor;

        protected global::System.Web.UI.WebControls.Panel pnlAssignDoctor;

        protected global::System.Web.UI.WebControls.ListView lstvDoctors;

        protected global::System.Web.UI.WebControls.LinkButton lnkCancel;
    }
}
