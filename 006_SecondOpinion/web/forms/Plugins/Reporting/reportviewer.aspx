<%@ Page Language="C#" Inherits="SecondOpinion.Reporting.ReportViewer" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title>Report Viewer</title>
<script type="text/javascript">
  // Shows the filters page of the report (site, specialty, dates); it reloads this page when applied.
  function launchFilters(src) {
    var f = document.getElementById('ifFilters');
    f.src = src;
    f.hidden = false;
  }
</script>
</head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <h1>Report Viewer</h1>
    <asp:Label ID="ErrorLabel" runat="server" />
    <asp:ListView ID="lstvReports" runat="server">
      <LayoutTemplate>
        <h2>Saved reports</h2>
        <ul><li id="itemPlaceholder" runat="server" /></ul>
      </LayoutTemplate>
      <ItemTemplate>
        <li><a href='<%# "reportviewer.aspx?rid=" + Eval("ReportingID") + "&rName=" + HttpUtility.UrlEncode((string)Eval("Name")) %>'><%# HttpUtility.HtmlEncode((string)Eval("Name")) %></a></li>
      </ItemTemplate>
      <EmptyDataTemplate><p>No saved reports.</p></EmptyDataTemplate>
    </asp:ListView>
    <iframe id="ifFilters" hidden="hidden" width="100%" height="400"></iframe>
    <asp:UpdatePanel ID="UpdatePanel2" runat="server">
      <ContentTemplate>
        <h2><asp:Literal ID="txtResult" runat="server" Text="Result" /></h2>
        <p>
          <asp:Button ID="btnExportExcel" runat="server" Text="Export to Excel" />
          <asp:Button ID="btnExportCsv" runat="server" Text="Export to CSV" OnClick="ExportCsvBtn_Click" />
        </p>
        <asp:Label ID="ResultLabel" runat="server" />
        <asp:Panel ID="PanelResult" runat="server">
          <asp:GridView ID="ResultGrid" runat="server" />
        </asp:Panel>
      </ContentTemplate>
      <Triggers>
        <asp:PostBackTrigger ControlID="btnExportCsv" />
      </Triggers>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="UpdatePanelQueryText" runat="server">
      <ContentTemplate>
        <p>Conditions: <asp:Literal ID="literalQueryText" runat="server" /></p>
      </ContentTemplate>
    </asp:UpdatePanel>
  </form>
</body>
</html>
