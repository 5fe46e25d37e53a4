namespace SecondOpinion.External.RalneNo.ApptReminders
{
    public partial class AppointmentRemindersTest
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
