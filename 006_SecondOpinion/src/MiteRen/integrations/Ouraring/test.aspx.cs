using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.Configuration;
using System.Security.Authentication;
using MiteRen.DataModel;
using MiteRen.Bus;
using MiteRen.integrations.WHOGoData;
using MiteRen.integrations.WHOGoData.WHOGDRequests;
using MiteRen.integrations.WHOGoData.WHOGDResponses;
using Newtonsoft.Json;
using MiteRen.integrations.Hospitable;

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
