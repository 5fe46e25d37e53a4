using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace SecondOpinion.External.RalneNo.ApptReminders
{
    /// <summary>
    /// Test page that parses a sample appointment csv and sends the reminders
    /// </summary>
    public partial class AppointmentRemindersTest : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Postbacks and anonymous requests return at once, so the sample file is parsed and
            // sent only on an authenticated first load.
            if (IsPostBack || !Request.IsAuthenticated)
            {
                return;
            }
            AppointmentParse parse = new AppointmentParse(@"C:\Users\devuser\Desktop\Projects\telemedicine.example\ApptParse\APPTCREATED_Test.CSV.txt");
            parse.StartSending();
        }
    }
}
