<%@ Page Language="C#" Inherits="WoundCAREProtocol.PrintDischargeInfo" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Discharge Information</title></head>
<body>
  <form id="form1" runat="server">
    <h1>Discharge Information</h1>
    <table>
      <tr><td>Patient</td><td><asp:Label ID="lblPatientName" runat="server" /></td></tr>
      <tr><td>Patient ID</td><td><asp:Label ID="lblVisibleID" runat="server" /></td></tr>
      <tr><td>Date of birth</td><td><asp:Label ID="lblDateOfBirth" runat="server" /></td></tr>
      <tr><td>Gender</td><td><asp:Label ID="lblGender" runat="server" /></td></tr>
      <tr><td>Address</td><td><asp:Label ID="lblAddress" runat="server" /></td></tr>
      <tr><td>City</td><td><asp:Label ID="lblCity" runat="server" /></td></tr>
      <tr><td>State</td><td><asp:Label ID="lblState" runat="server" /></td></tr>
      <tr><td>Zip</td><td><asp:Label ID="lblZip" runat="server" /></td></tr>
      <tr><td>Phone</td><td><asp:Label ID="lblPhone" runat="server" /></td></tr>
      <tr><td>Phone 2</td><td><asp:Label ID="lblPhone2" runat="server" /></td></tr>
    </table>
    <asp:Label ID="lblDisplayTemplate" runat="server" />
  </form>
</body>
</html>
