namespace SecondOpinion.bStrap2.sensorinstructions {
	public partial class pulseoximeter {
		protected global::System.Web.UI.HtmlControls.HtmlForm form1;
	}
}
