/*
 * Derives from SOBasePage; the empty load handler adds no server-side behavior.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace SecondOpinion.bStrap2.sensorinstructions {
	public partial class bloodpressure : SOBasePage {
		protected void Page_Load(object sender, EventArgs e) {

		}
	}
}
