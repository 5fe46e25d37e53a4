namespace WoundCAREProtocol {
    
    public partial class Install {
        
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
