<%@ Page Language="C#" Inherits="SecondOpinion.users" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Users</title></head>
<body>
  <form id="form1" runat="server">
    <h1>Users</h1>
    <p><asp:HyperLink ID="HyperLink1" runat="server" /></p>
    <asp:ListView ID="lstvUsers" runat="server">
      <LayoutTemplate>
        <table><tr><th>User name</th><th>First name</th><th>Last name</th><th>E-mail</th><th>Roles</th><th>Status</th></tr><asp:PlaceHolder ID="itemPlaceholder" runat="server" /></table>
      </LayoutTemplate>
      <EmptyDataTemplate><p>None.</p></EmptyDataTemplate>
      <ItemTemplate>
        <tr><td><%# Server.HtmlEncode(Convert.ToString(Eval("UserName"))) %></td><td><%# Server.HtmlEncode(Convert.ToString(Eval("FirstName"))) %></td><td><%# Server.HtmlEncode(Convert.ToString(Eval("LastName"))) %></td><td><%# Server.HtmlEncode(Convert.ToString(Eval("Email"))) %></td><td><%# Server.HtmlEncode(Convert.ToString(Eval("Roles"))) %></td><td><%# Server.HtmlEncode(Convert.ToString(Eval("Status"))) %></td></tr>
      </ItemTemplate>
    </asp:ListView>
  </form>
</body>
</html>
