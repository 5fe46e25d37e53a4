namespace SecondOpinion
{

    public partial class SelTemplateControl
    {

        /// <summary>
        /// hrefSelectFromTemplates control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlAnchor hrefSelectFromTemplates;

        /// <summary>
        /// hrefSaveTemplate control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlAnchor hrefSaveTemplate;
    }
}
