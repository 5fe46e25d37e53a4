<%@ Page Language="C#" MasterPageFile="~/forms/SiteForm.Master" Inherits="SecondOpinion.forms.site_form" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:ScriptManagerProxy ID="ScriptManagerProxy1" runat="server" />
    <h1>Site</h1>
    <asp:Panel ID="pnlOpenHeader" runat="server">
      <table>
        <tr><td>Name</td><td><asp:Label ID="lblName" runat="server" /></td></tr>
        <tr><td>Site ID</td><td><asp:Label ID="lblSiteID" runat="server" /></td></tr>
        <tr><td>Created</td><td><asp:Label ID="lblCreatedDt" runat="server" /></td></tr>
      </table>
    </asp:Panel>
</asp:Content>
