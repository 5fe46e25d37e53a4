/*
 * Registers the reporting page as a plugin record. On load, when CurrentUserID is zero or less,
 * installPlugin opens a unit-of-work scope and looks for a PPlugin whose Page is "Reporting.aspx".
 * It adds and saves one only when none exists.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using System.Linq.Expressions;

namespace SecondOpinion.Reporting
{
    public partial class Reporting2 : SOBasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if(!(this.CurrentUserID > 0))
            {
                this.installPlugin();
            }
        }

        public void installPlugin()
        {

            using (SecondOpinion.UnitOfWorkScope unitOfWork = new SecondOpinion.UnitOfWorkScope())
            {
                // The check matches on Page alone, so loading again adds no second row for this
                // page.
                var haspPlugin = unitOfWork.DbContext.PPlugins.Any(p => p.Page == "Reporting.aspx");
                if (!haspPlugin)
                {
                    PPlugin pluginEntity = new PPlugin();
                    pluginEntity.Page = "Reporting.aspx";
                    pluginEntity.Name = "Reporting";
                    pluginEntity.ButtonImage = "btnReporting.png";
                    unitOfWork.DbContext.Add(pluginEntity);
                    unitOfWork.SaveChanges();
                }
            }
        }
    }
}
