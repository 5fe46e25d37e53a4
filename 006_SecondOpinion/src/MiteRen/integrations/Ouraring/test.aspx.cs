/*
 * A page built on SOBasePage that holds one authorize button. Both the load handler and the
 * button's click handler have empty bodies, so loading the page or clicking the button changes
 * nothing.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.Configuration;
using System.Security.Authentication;
using MiteRen.DataModel;
using MiteRen.Bus;
using SecondOpinion.integrations.WHOGoData;
using static SecondOpinion.integrations.WHOGoData.WHOGDRequests;
using static SecondOpinion.integrations.WHOGoData.WHOGDResponses;
using Newtonsoft.Json;

namespace MiteRen.integrations.Ouraring
{
    public partial class test : SOBasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void btnAuthorize_Click(object sender, EventArgs e)
        {
        }
    }
}
