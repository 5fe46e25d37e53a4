namespace SecondOpinion.UserControls
{
    public partial class WReferralsIHaveCreatedControl
    {
        protected global::System.Web.UI.Timer tmrUpdate;

        protected global::System.Web.UI.WebControls.ListView lstvReferralsIHaveCreated;
    }
}
