/*
 * Derives from SOBasePage with an empty load handler, adding no page-specific server logic.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace SecondOpinion.bStrap2.sensorinstructions {
	public partial class pulseoximeter : SOBasePage {
		protected void Page_Load(object sender, EventArgs e) {

		}
	}
}
