namespace SecondOpinion
{
    public partial class RefreshSessionState
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
