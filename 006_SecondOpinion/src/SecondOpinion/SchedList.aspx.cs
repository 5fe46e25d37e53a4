/*
 * Puts the schedule time step in minutes, read from SecondOpinionBus, into a hidden form field for
 * client script, and gives the page the executing assembly's version string.
 */
using log4net;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Reflection;

namespace SecondOpinion
{
    public partial class SchedList : System.Web.UI.Page
    {
        private string _Version;

        protected void Page_Load(object sender, EventArgs e)
        {
            ClientScript.RegisterHiddenField("hfScheduleTimeIncrementStepMinutes", SecondOpinionBus.Instance.GetScheduleTimeIncrementStepMinutes().ToString());
        }
        public string Version
        {
            get
            {
            // The version is read from the assembly on first access, then kept in _Version for
            // later reads.
            if (_Version == null)
            {
                _Version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            }
                return _Version;
            }
        }
    }
}
