<%@ Page Language="C#" Inherits="SecondOpinion.reports.AccessLog" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Access log</title></head>
<body>
  <form id="form1" runat="server">
    <h1>Access Log</h1>
    <div id="docInfo" runat="server"></div>
    <asp:ListView ID="lstvAccesLog" runat="server">
      <LayoutTemplate>
        <table><tr><th>Name</th><th>User name</th><th>Viewed</th></tr><asp:PlaceHolder ID="itemPlaceholder" runat="server" /></table>
      </LayoutTemplate>
      <EmptyDataTemplate><p>No views recorded.</p></EmptyDataTemplate>
      <ItemTemplate>
        <tr><td><%# Server.HtmlEncode(Convert.ToString(Eval("Name"))) %></td><td><%# Server.HtmlEncode(Convert.ToString(Eval("Username"))) %></td><td><%# Server.HtmlEncode(Convert.ToString(Eval("ViewDateTime"))) %></td></tr>
      </ItemTemplate>
    </asp:ListView>
  </form>
</body>
</html>
