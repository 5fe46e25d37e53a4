/*
 * Sets up the save-report form. On each load, Page_Load gets a FormInputManager bound to this page
 * through InitInstance, then has it add and register the page's form input controls.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using System.Data.Common;
using MySql.Data;
using MySql.Data.MySqlClient;

using LanraZo.Web.FormInput;
using Korzh.Utils;
using Korzh.Utils.Db;

using Korzh.EasyQuery;
using Korzh.EasyQuery.Db;
using Korzh.EasyQuery.WebControls;


namespace SecondOpinion.Reporting
{
    public partial class SaveReport : SOBasePage
    {
        /// <summary>
        /// Set anew on every Page_Load, so it always belongs to the current request's page.
        /// </summary>
        private FormInputManager _FormInputManager;

        protected void Page_Load(object sender, EventArgs e)
        {
            _FormInputManager = FormInputManager.InitInstance(this);
            _FormInputManager.AddAndRegisterFormInputControls();
        }
    }
}
