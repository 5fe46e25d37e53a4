namespace SecondOpinion
{
    public partial class Payments
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl paymentMethods;

        protected global::System.Web.UI.WebControls.LinkButton lnkPaypal;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl paymentMethodSelected;
    }
}
