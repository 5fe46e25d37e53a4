/*
 * A page based on the form base page whose load handler does nothing.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace DalneTra
{
    public partial class testPh : SecondOpinion.SOFormBasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
