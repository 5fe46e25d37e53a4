/*
 * Does nothing on load; its only member is a Version property.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace SecondOpinion.bStrap.patientPortal
{
    public partial class vitalsessiondecision : System.Web.UI.Page
    {
        private string _Version = null;

        /// <summary>
        /// Reads the executing assembly's version once per page instance and caches it in _Version.
        /// Later reads return the cached string.
        /// </summary>
        public string Version
        {
            get
            {
                if (_Version == null)
                {
                    _Version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
                }
                return _Version;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
