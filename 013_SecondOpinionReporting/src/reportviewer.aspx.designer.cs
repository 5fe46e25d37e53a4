namespace SecondOpinion.Reporting
{
    public partial class ReportViewer
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.Label ErrorLabel;
        protected global::System.Web.UI.WebControls.ListView lstvReports;
        protected global::System.Web.UI.UpdatePanel UpdatePanel2;
        protected global::System.Web.UI.WebControls.Literal txtResult;
        protected global::System.Web.UI.WebControls.Button btnExportExcel;
        protected global::System.Web.UI.WebControls.Button btnExportCsv;
        protected global::System.Web.UI.WebControls.Label ResultLabel;
        protected global::System.Web.UI.WebControls.Panel PanelResult;
        protected global::System.Web.UI.WebControls.GridView ResultGrid;
        protected global::System.Web.UI.UpdatePanel UpdatePanelQueryText;
        protected global::System.Web.UI.WebControls.Literal literalQueryText;
    }
}
