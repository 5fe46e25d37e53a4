namespace WoundCAREProtocol {
    public partial class PrintDischargeInfo {
        protected global::System.Web.UI.WebControls.Label lblAddress;
        protected global::System.Web.UI.WebControls.Label lblCity;
        protected global::System.Web.UI.WebControls.Label lblDateOfBirth;
        protected global::System.Web.UI.WebControls.Label lblDisplayTemplate;
        protected global::System.Web.UI.WebControls.Label lblGender;
        protected global::System.Web.UI.WebControls.Label lblPatientName;
        protected global::System.Web.UI.WebControls.Label lblPhone;
        protected global::System.Web.UI.WebControls.Label lblPhone2;
        protected global::System.Web.UI.WebControls.Label lblState;
        protected global::System.Web.UI.WebControls.Label lblVisibleID;
        protected global::System.Web.UI.WebControls.Label lblZip;
    }
}
