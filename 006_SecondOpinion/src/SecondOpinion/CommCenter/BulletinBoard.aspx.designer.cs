namespace SecondOpinion.CommCenter
{
    public partial class BulletinBoard
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.Repeater rptBulletinDesktop;

        protected global::System.Web.UI.WebControls.Repeater rptBulletinMobile;
    }
}
