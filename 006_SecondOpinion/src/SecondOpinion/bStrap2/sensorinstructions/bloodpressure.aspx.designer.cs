namespace SecondOpinion.bStrap2.sensorinstructions {
	public partial class bloodpressure {
		protected global::System.Web.UI.HtmlControls.HtmlForm form1;
	}
}
