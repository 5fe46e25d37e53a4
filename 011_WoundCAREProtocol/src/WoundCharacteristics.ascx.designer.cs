namespace WoundCAREProtocol {
    public partial class WoundCharacteristics {
        protected global::System.Web.UI.WebControls.Label lblCharOfPain;
        protected global::System.Web.UI.WebControls.Label lblLevelOfPain;
        protected global::System.Web.UI.WebControls.Label lblPeriWound;
        protected global::System.Web.UI.WebControls.Label lblPeriWoundDesc;
        protected global::System.Web.UI.WebControls.Label lblQA;
        protected global::System.Web.UI.WebControls.Label lblWoundColor;
        protected global::System.Web.UI.WebControls.Label lblWoundColorDesc;
        protected global::System.Web.UI.WebControls.Label lblWoundDimens;
        protected global::System.Web.UI.WebControls.Label lblWoundDrainageColor;
        protected global::System.Web.UI.WebControls.Label lblWoundDrainageConsistency;
        protected global::System.Web.UI.WebControls.Label lblWoundLocation;
        protected global::System.Web.UI.WebControls.Label lblWoundOdor;
        protected global::System.Web.UI.WebControls.Label lblWoundOdorDesc;
        protected global::System.Web.UI.WebControls.ListBox lstPeriWound;
        protected global::System.Web.UI.WebControls.ListBox lstWoundOdors;
        protected global::System.Web.UI.WebControls.Panel pnlEdit;
        protected global::System.Web.UI.WebControls.Panel pnlRead;
        protected global::System.Web.UI.WebControls.TextBox txtCharOfPain;
        protected global::System.Web.UI.WebControls.TextBox txtLevelOfPain;
        protected global::System.Web.UI.WebControls.TextBox txtPeriWound;
        protected global::System.Web.UI.WebControls.TextBox txtPeriWoundDesc;
        protected global::System.Web.UI.WebControls.TextBox txtQA;
        protected global::System.Web.UI.WebControls.TextBox txtWoundColor;
        protected global::System.Web.UI.WebControls.TextBox txtWoundColorDesc;
        protected global::System.Web.UI.WebControls.TextBox txtWoundDimens;
        protected global::System.Web.UI.WebControls.TextBox txtWoundDrainageColor;
        protected global::System.Web.UI.WebControls.TextBox txtWoundDrainageConsistency;
        protected global::System.Web.UI.WebControls.TextBox txtWoundLocation;
        protected global::System.Web.UI.WebControls.TextBox txtWoundOdor;
        protected global::System.Web.UI.WebControls.TextBox txtWoundOdorDesc;
    }
}
