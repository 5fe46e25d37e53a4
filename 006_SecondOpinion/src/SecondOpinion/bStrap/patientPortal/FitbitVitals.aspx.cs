/*
 * Code-behind for a page with an empty load handler that exposes the executing assembly's version
 * string, read by reflection on first access and cached.
 */
using SecondOpinion.bStrap2;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace SecondOpinion.bStrap.patientPortal
{
    public partial class FitbitVitals : System.Web.UI.Page
    {
        string _Version;
        public string Version
        {
            get
            {
                // A null field means the version has not been read yet, so reflection runs only
                // once.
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
