namespace DalneTra
{
    public partial class testPh
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.ScriptManager ScriptManager1;

        protected global::System.Web.UI.ScriptManagerProxy ScriptManagerProxy1;
    }
}
