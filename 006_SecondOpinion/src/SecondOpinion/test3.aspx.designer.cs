namespace SecondOpinion
{


    public partial class test3
    {

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.TextBox txtTypeOfVisit;

        protected global::System.Web.UI.WebControls.ListBox lstTypeOfVisit;
    }
}
