<%@ Page Language="C#" Inherits="SecondOpinion.Reporting.ReportDesigner" %>
<%@ Register TagPrefix="eq" Namespace="Korzh.EasyQuery.WebControls" Assembly="Korzh.EasyQuery" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title>Report Designer</title></head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <h1>Report Designer</h1>
    <p>
      <asp:Button ID="btnClear" runat="server" Text="Clear" OnClick="ClearBtn_Click" />
      <asp:Button ID="btnSave" runat="server" Text="Save query as XML" OnClick="SaveBtn_Click" />
      <input type="button" value="Save report" onclick="window.open('savereport.aspx', 'savereport', 'width=500,height=300');" />
    </p>
    <asp:Label ID="ErrorLabel" runat="server" />
    <asp:UpdatePanel ID="UpdatePanelEntities" runat="server">
      <ContentTemplate>
        <h2><asp:Literal ID="Literal2" runat="server" Text="Entities" /></h2>
        <eq:EntitiesPanel ID="EntitiesPanel1" runat="server" />
      </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="UpdatePanelColumns" runat="server">
      <ContentTemplate>
        <h2><asp:Literal ID="txtResultColumns" runat="server" Text="Result columns" /></h2>
        <asp:Panel ID="QCAddRowPanel" runat="server"><eq:QueryColumnsPanel ID="QueryColumnsPanel1" runat="server" /></asp:Panel>
        <h2><asp:Literal ID="txtColumnSoring" runat="server" Text="Sorting" /></h2>
        <asp:Panel ID="QSAddRowPanel" runat="server"><eq:SortColumnsPanel ID="SortColumnsPanel1" runat="server" /></asp:Panel>
      </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdateProgress ID="UpdateProgressColumns" runat="server" AssociatedUpdatePanelID="UpdatePanelColumns"><ProgressTemplate>Updating...</ProgressTemplate></asp:UpdateProgress>
    <h2><asp:Literal ID="txtQueryConditions" runat="server" Text="Conditions" /></h2>
    <asp:UpdatePanel ID="UpdatePanelConditions" runat="server">
      <ContentTemplate>
        <asp:Panel ID="QPAddRowPanel" runat="server"><eq:QueryPanel ID="QueryPanel1" runat="server" /></asp:Panel>
      </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdateProgress ID="UpdateProgressConditions" runat="server" AssociatedUpdatePanelID="UpdatePanelConditions"><ProgressTemplate>Updating...</ProgressTemplate></asp:UpdateProgress>
    <asp:UpdatePanel ID="UpdatePanel3" runat="server">
      <ContentTemplate>
        <p>SQL<br /><asp:TextBox ID="SqlTextBox" runat="server" TextMode="MultiLine" Rows="6" Columns="100" /></p>
      </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="UpdatePanelQueryText" runat="server">
      <ContentTemplate>
        <p>Conditions: <asp:Literal ID="literalQueryText" runat="server" /></p>
      </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="UpdatePanel2" runat="server">
      <ContentTemplate>
        <h2><asp:Literal ID="txtResult" runat="server" Text="Result" /></h2>
        <p>
          <asp:Button ID="btnUpdateResult" runat="server" Text="Update result" OnClick="UpdateResultBtn_Click" />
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
  </form>
</body>
</html>
