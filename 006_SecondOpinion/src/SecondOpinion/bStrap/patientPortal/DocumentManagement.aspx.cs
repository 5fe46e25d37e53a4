/*
 * Does nothing on load. Its only member is Version, the executing assembly's version string.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Security;

namespace SecondOpinion.bStrap.patientPortal
{
    public partial class DocumentManagement : System.Web.UI.Page
    {        
        private string _Version = null;

        /// <summary>
        /// Computed on first read and cached in _Version for the rest of this page instance. Each
        /// request builds a new instance, so the value is read again per request.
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
