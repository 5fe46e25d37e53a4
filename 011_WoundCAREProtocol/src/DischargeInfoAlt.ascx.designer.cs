namespace WoundCAREProtocol {
    public partial class DischargeInfoAlt {
        protected global::System.Web.UI.HtmlControls.HtmlAnchor hrefDiscInfoAltSaveTemplate;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor hrefDiscInfoAltSelectFromTemplates;
        protected global::System.Web.UI.WebControls.Label lblDiscInfoAlt;
        protected global::System.Web.UI.WebControls.Label lblQA;
        protected global::System.Web.UI.WebControls.Panel pnlEdit;
        protected global::System.Web.UI.WebControls.Panel pnlRead;
        protected global::System.Web.UI.WebControls.TextBox txtDiscInfoAltBody;
        protected global::System.Web.UI.WebControls.TextBox txtQA;
    }
}
