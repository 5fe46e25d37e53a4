namespace SecondOpinion
{
    public partial class users
    {
        protected global::System.Web.UI.WebControls.ListView lstvUsers;

        protected global::System.Web.UI.WebControls.HyperLink HyperLink1;
    }
}
