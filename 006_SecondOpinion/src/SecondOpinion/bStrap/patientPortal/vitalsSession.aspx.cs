/*
 * Code-behind whose only job is a lazily read assembly version string; the load handler is left
 * empty.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace SecondOpinion.bStrap.patientPortal
{
    public partial class vitalsSession : System.Web.UI.Page
    {
        private string _Version;
        public string Version
        {
            get
            {
                // The first read caches the version in _Version for the rest of this page
                // instance.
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
