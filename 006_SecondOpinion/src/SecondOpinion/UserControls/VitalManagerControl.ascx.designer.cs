namespace SecondOpinion.UserControls
{
    public partial class VitalManagerControl
    {
        protected global::System.Web.UI.WebControls.ListView lstvVitals;
        protected global::System.Web.UI.WebControls.ListView lstvNIBP;
        protected global::System.Web.UI.WebControls.ListView lstvSPO2;
        protected global::System.Web.UI.WebControls.ListView lstvAllHR;
        protected global::System.Web.UI.WebControls.ListView lstvRespiration;
        protected global::System.Web.UI.WebControls.ListView lstvWeightKGS;
        protected global::System.Web.UI.WebControls.ListView lstvWeightLBS;
        protected global::System.Web.UI.WebControls.ListView lstvA1C1;
        protected global::System.Web.UI.WebControls.ListView lstvGlucose;
        protected global::System.Web.UI.WebControls.ListView lstvTemperatureC;
        protected global::System.Web.UI.WebControls.ListView lstvTemperatureF;
    }
}
