namespace SecondOpinion.Reporting
{
    public partial class ReportDesigner
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.Button btnClear;
        protected global::System.Web.UI.WebControls.Button btnSave;
        protected global::System.Web.UI.WebControls.Label ErrorLabel;
        protected global::System.Web.UI.UpdatePanel UpdatePanelEntities;
        protected global::System.Web.UI.WebControls.Literal Literal2;
        protected global::Korzh.EasyQuery.WebControls.EntitiesPanel EntitiesPanel1;
        protected global::System.Web.UI.UpdatePanel UpdatePanelColumns;
        protected global::System.Web.UI.WebControls.Literal txtResultColumns;
        protected global::System.Web.UI.WebControls.Panel QCAddRowPanel;
        protected global::Korzh.EasyQuery.WebControls.QueryColumnsPanel QueryColumnsPanel1;
        protected global::System.Web.UI.WebControls.Literal txtColumnSoring;
        protected global::System.Web.UI.WebControls.Panel QSAddRowPanel;
        protected global::Korzh.EasyQuery.WebControls.SortColumnsPanel SortColumnsPanel1;
        protected global::System.Web.UI.WebControls.Literal txtQueryConditions;
        protected global::System.Web.UI.UpdatePanel UpdatePanelConditions;
        protected global::System.Web.UI.WebControls.Panel QPAddRowPanel;
        protected global::Korzh.EasyQuery.WebControls.QueryPanel QueryPanel1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel3;
        protected global::System.Web.UI.WebControls.TextBox SqlTextBox;
        protected global::System.Web.UI.UpdatePanel UpdatePanel2;
        protected global::System.Web.UI.WebControls.Literal txtResult;
        protected global::System.Web.UI.WebControls.Button btnUpdateResult;
        protected global::System.Web.UI.WebControls.Button btnExportExcel;
        protected global::System.Web.UI.WebControls.Button btnExportCsv;
        protected global::System.Web.UI.WebControls.Label ResultLabel;
        protected global::System.Web.UI.WebControls.Panel PanelResult;
        protected global::System.Web.UI.WebControls.GridView ResultGrid;
        protected global::System.Web.UI.UpdatePanel UpdatePanelQueryText;
        protected global::System.Web.UI.WebControls.Literal literalQueryText;
        protected global::System.Web.UI.UpdateProgress UpdateProgressColumns;
        protected global::System.Web.UI.UpdateProgress UpdateProgressConditions;
    }
}
