namespace SecondOpinion.forms {

    public partial class CommunityForms {

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.ScriptManager ScriptManager1;

        protected global::System.Web.UI.WebControls.ListView lstvCommunityForms;
    }
}
