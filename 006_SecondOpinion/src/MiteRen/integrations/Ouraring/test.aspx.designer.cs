namespace MiteRen.integrations.Ouraring
{
    public partial class test
    {
        protected global::System.Web.UI.WebControls.Button btnAuthorize;
    }
}
