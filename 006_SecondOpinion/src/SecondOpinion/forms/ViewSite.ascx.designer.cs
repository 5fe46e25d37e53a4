namespace SecondOpinion.forms
{
    public partial class ViewSite
    {
        protected global::System.Web.UI.WebControls.Button btnClose;

        protected global::System.Web.UI.WebControls.Panel pnlOpenHeader;

        protected global::System.Web.UI.WebControls.Label lblName;

        protected global::System.Web.UI.WebControls.Label lblSiteID;

        protected global::System.Web.UI.WebControls.Label lblCreatedDt;
    }
}
