namespace SecondOpinion
{
    public partial class PrivacyPolicy
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl ifPP;
    }
}
