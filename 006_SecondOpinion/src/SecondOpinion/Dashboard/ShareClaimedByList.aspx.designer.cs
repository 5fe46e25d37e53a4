namespace SecondOpinion.Dashboard
{
    public partial class ShareClaimedByList
    {
       protected global::System.Web.UI.HtmlControls.HtmlForm form1;

       protected global::System.Web.UI.WebControls.ListView lstvShareClaimedBy;
    }
}
