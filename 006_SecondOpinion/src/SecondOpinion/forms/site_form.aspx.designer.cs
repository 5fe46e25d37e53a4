namespace SecondOpinion.forms {
    using System.Web.UI;
    using System.Web.UI.WebControls;
    
    public partial class site_form {
        protected global::System.Web.UI.ScriptManagerProxy ScriptManagerProxy1;
        protected global::System.Web.UI.WebControls.Panel pnlOpenHeader;
        protected global::System.Web.UI.WebControls.Label lblName;
        protected global::System.Web.UI.WebControls.Label lblSiteID;
        protected global::System.Web.UI.WebControls.Label lblCreatedDt;
    }
}
