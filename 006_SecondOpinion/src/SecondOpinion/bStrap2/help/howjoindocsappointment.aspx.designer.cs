namespace SecondOpinion.bStrap2.help
{
    public partial class howjoindocsappointment
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
