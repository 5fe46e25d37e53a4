namespace SecondOpinion.bStrap2.whithings
{
    public partial class Test
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.Button btnTestAuth;
    }
}
