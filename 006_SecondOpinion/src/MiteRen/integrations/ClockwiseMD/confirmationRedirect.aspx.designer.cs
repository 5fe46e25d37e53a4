namespace MiteRen.integrations.ClockwiseMD
{
    public partial class confirmationRedirect
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
