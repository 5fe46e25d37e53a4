using SecondOpinion;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace WoundCAREProtocol
{
    public partial class Install : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            installPlugin();
        }

        public void installPlugin()
        {
            // The scope is opened and disposed without any work inside it.
            using (var unitOfWork = new UnitOfWorkScope())
            {
            }
        }
    }
}
