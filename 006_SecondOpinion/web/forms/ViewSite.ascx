<%@ Control Language="C#" Inherits="SecondOpinion.forms.ViewSite" %>
<h2>Site</h2>
<p><asp:Button ID="btnClose" runat="server" Text="Close" OnClick="btnClose_Click" /></p>
<asp:Panel ID="pnlOpenHeader" runat="server">
  <table>
    <tr><td>Name</td><td><asp:Label ID="lblName" runat="server" /></td></tr>
    <tr><td>Site ID</td><td><asp:Label ID="lblSiteID" runat="server" /></td></tr>
    <tr><td>Created</td><td><asp:Label ID="lblCreatedDt" runat="server" /></td></tr>
  </table>
</asp:Panel>
