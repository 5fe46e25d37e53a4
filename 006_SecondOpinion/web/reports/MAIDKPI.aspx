<%@ Page Language="C#" Inherits="SecondOpinion.reports.MAIDKPI" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>MAID KPI</title></head>
<body>
  <form id="form1" runat="server">
    <asp:HiddenField ID="hidIsEditing" runat="server" />
    <asp:HiddenField ID="hfDateFormat" runat="server" Value="MM/dd/yyyy" />
    <asp:HiddenField ID="hfCheckedSites" runat="server" />
    <h1>MAID KPI Report</h1>
    <div id="Allowed" runat="server">
      <p><label for="txtDateRangeStart">Date from (mm/dd/yyyy)</label> <input type="text" id="txtDateRangeStart" runat="server" /></p>
      <p><label for="txtDateRangeEnd">Date to (mm/dd/yyyy)</label> <input type="text" id="txtDateRangeEnd" runat="server" /></p>
      <p><asp:Button ID="btnGenerate" runat="server" Text="Generate Excel file" OnClick="btnGenerate_Click" /></p>
    </div>
    <div id="NotAllowed" runat="server">
      <p>You are not allowed to export this data.</p>
    </div>
  </form>
</body>
</html>
