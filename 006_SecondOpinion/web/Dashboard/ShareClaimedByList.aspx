<%@ Page Language="C#" Inherits="SecondOpinion.Dashboard.ShareClaimedByList" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Share claimed by</title></head>
<body>
  <form id="form1" runat="server">
    <h2>Share Claimed By</h2>
    <asp:ListView ID="lstvShareClaimedBy" runat="server">
      <LayoutTemplate>
        <table><tr><th>Name</th><th>User name</th></tr><asp:PlaceHolder ID="itemPlaceholder" runat="server" /></table>
      </LayoutTemplate>
      <EmptyDataTemplate><p>Nobody has claimed this share.</p></EmptyDataTemplate>
      <ItemTemplate>
        <tr><td><%# Server.HtmlEncode(Convert.ToString(Eval("Name"))) %></td><td><%# Server.HtmlEncode(Convert.ToString(Eval("Username"))) %></td></tr>
      </ItemTemplate>
    </asp:ListView>
  </form>
</body>
</html>
