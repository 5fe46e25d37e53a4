namespace MiteRen.bStrap2
{
    public partial class helpdecision
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
