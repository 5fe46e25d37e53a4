/*
 * Code-behind for a patient portal page that exposes the executing assembly's version to its
 * markup.
 */
using System;

namespace SecondOpinion.bStrap.patientPortal
{
    public partial class ResourcesDecision : System.Web.UI.Page
    {
        private string _Version;

        public string Version
        {
            get
            {
                // The version is computed on first access and cached for the rest of this page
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
