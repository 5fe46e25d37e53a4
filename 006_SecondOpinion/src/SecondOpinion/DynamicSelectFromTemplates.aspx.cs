namespace SecondOpinion
{
    /// <summary>
    /// The template picker of MAIDForm and the plug-ins: selectFromTemplates over
    /// DynamicTemplateResults.aspx.
    /// </summary>
    public partial class DynamicSelectFromTemplates : selectFromTemplates
    {
        protected override string ResultsPage { get { return "~/DynamicTemplateResults.aspx"; } }
    }
}
