/*
 * Code-behind for a page that runs an authentication check on each load and exposes the executing
 * assembly's version number as a string property.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace SecondOpinion
{
    public partial class SOCamera : SOBasePage
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        private string _Version;

        /// <summary>
        /// No IsPostBack test here, so the check runs on every request, postbacks included.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Ensure the user is logged in.
            Security.VerifyUserIsAuthenticated();
        }


        public string Version
        {
            get
            {
                // Read once per page instance and kept in _Version; later reads return the stored
                // string without reflection.
                if (_Version == null)
                {
                    System.Reflection.Assembly a = System.Reflection.Assembly.GetExecutingAssembly();
                    _Version = a.GetName().Version.ToString();
                }
                return _Version;
            }
        }
    }
}
