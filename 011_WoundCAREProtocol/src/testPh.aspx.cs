/*
 * Page built on SOFormBasePage whose empty Page_Load adds no behavior of its own.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace WoundCAREProtocol
{
    public partial class testPh : SecondOpinion.SOFormBasePage
    {        
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
