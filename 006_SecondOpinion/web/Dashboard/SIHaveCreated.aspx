<%@ Page Language="C#" Inherits="SecondOpinion.Dashboard.SIHaveCreated" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Shares I have created</title></head>
<body>
  <form id="form1" runat="server">
    <h2>Shares I Have Created</h2>
    <asp:ListView ID="lstvShares" runat="server">
      <LayoutTemplate>
        <table><tr><th>Name</th><th>Created</th><th>Expires</th><th>Days left</th><th>Active</th></tr>
        <asp:PlaceHolder ID="itemPlaceholder" runat="server" /></table>
      </LayoutTemplate>
      <EmptyDataTemplate><p>No shares.</p></EmptyDataTemplate>
      <ItemTemplate>
        <tr><td><%# Server.HtmlEncode(Convert.ToString(Eval("Name"))) %></td><td><%# Eval("CreatedDt") %></td><td><%# Eval("ExpireDate") %></td><td><%# Eval("DaysLeft") %></td><td><asp:Image ID="imgActive" runat="server" ImageUrl='<%# Eval("Active") %>' AlternateText='<%# Eval("ActiveString") %>' /></td></tr>
      </ItemTemplate>
    </asp:ListView>
  </form>
</body>
</html>
