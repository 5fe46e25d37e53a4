namespace SecondOpinion
{
    public partial class SchedList
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
