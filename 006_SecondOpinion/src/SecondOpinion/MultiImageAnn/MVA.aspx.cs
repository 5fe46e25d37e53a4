/*
 * Code-behind for a page that exposes the executing assembly's version string through Version.
 * Page_Load does nothing.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Reflection;
using LanraZo.Util;


namespace SecondOpinion.MultiImageAnn
{
    public partial class MVA : System.Web.UI.Page
    {
        private string _Version;

        public string Version
        {
            get
            {
                // The version is read only on first access and then cached in _Version for the
                // life of this page instance.
                if (_Version == null)
                {
                    _Version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
                }

                return _Version;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
        } // end Page_Load()
    }
}
