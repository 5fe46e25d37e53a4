namespace SecondOpinion
{

    public partial class reviewex
    {
        protected global::System.Web.UI.WebControls.Button btnLaunchOpenEMR;

        protected global::System.Web.UI.UpdatePanel upnlSchedule;

        protected global::System.Web.UI.WebControls.ListView lstvSched;

        protected global::System.Web.UI.WebControls.TextBox txtBodyFake;

        protected global::AjaxControlToolkit.HtmlEditorExtender heeBodyFake;

        protected global::System.Web.UI.UpdatePanel upnlTabs;

        protected global::AjaxControlToolkit.TabContainer tabContainer;

        protected global::AjaxControlToolkit.TabPanel tabReviewHome;

        protected global::SecondOpinion.ReviewObjectList ReviewObjectList;
    }
}
