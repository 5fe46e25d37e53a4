namespace SecondOpinion
{
    public partial class SchedReport
    {
        protected global::System.Web.UI.WebControls.ListView lstvReportSchedDetails;

        protected global::System.Web.UI.WebControls.ListView lstvSchedBySpecialist;

        protected global::System.Web.UI.WebControls.ListView lstvSchedBySite;
    }
}
