<%@ Page Language="C#" Inherits="SecondOpinion.reports.SANEFormXLSExport" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>SANE form data export</title></head>
<body>
  <form id="form1" runat="server">
    <asp:HiddenField ID="hidIsEditing" runat="server" />
    <asp:HiddenField ID="hfDateFormat" runat="server" Value="dd/MM/yyyy" />
    <h1>SANE Form Data Export</h1>
    <div id="Allowed" runat="server">
      <p><label for="txtDateRangeStart">Examination date from (dd/mm/yyyy)</label> <input type="text" id="txtDateRangeStart" runat="server" /></p>
      <p><label for="txtDateRangeEnd">Examination date to (dd/mm/yyyy)</label> <input type="text" id="txtDateRangeEnd" runat="server" /></p>
      <p><asp:Button ID="btnGenerate" runat="server" Text="Generate Excel file" OnClick="btnGenerate_Click" /></p>
    </div>
    <div id="NotAllowed" runat="server">
      <p>You are not allowed to export this data.</p>
    </div>
  </form>
</body>
</html>
