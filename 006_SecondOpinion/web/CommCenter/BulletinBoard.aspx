<%@ Page Language="C#" Inherits="SecondOpinion.CommCenter.BulletinBoard" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Bulletin board</title></head>
<body>
  <form id="form1" runat="server">
    <h1>Bulletin Board</h1>
    <asp:Repeater ID="rptBulletinDesktop" runat="server">
      <HeaderTemplate><table><tr><th>Type</th><th>Title</th><th>Summary</th><th>Posted</th><th>Expires</th><th>Read</th></tr></HeaderTemplate>
      <ItemTemplate>
        <tr><td class='<%# SecondOpinion.CommCenter.BulletinBoard.GetBulletinTypeBadgeClass(Eval("Type")) %>'><%# Server.HtmlEncode(Convert.ToString(Eval("Type"))) %></td><td><a href='<%# Eval("Url") %>'><%# Server.HtmlEncode(Convert.ToString(Eval("Title"))) %></a></td><td><%# Server.HtmlEncode(Convert.ToString(Eval("Summary"))) %></td><td><%# Eval("PostedDate", "{0:MM/dd/yyyy}") %></td><td><%# Eval("ExpiresDate", "{0:MM/dd/yyyy}") %></td><td><%# (bool)Eval("IsRead") ? "Read" : "Unread" %></td></tr>
      </ItemTemplate>
      <FooterTemplate></table></FooterTemplate>
    </asp:Repeater>
    <h2>Compact list</h2>
    <asp:Repeater ID="rptBulletinMobile" runat="server">
      <ItemTemplate>
        <p><a href='<%# Eval("Url") %>'><%# Server.HtmlEncode(Convert.ToString(Eval("Title"))) %></a> (<%# Server.HtmlEncode(Convert.ToString(Eval("Type"))) %>, <%# (bool)Eval("IsRead") ? "Read" : "Unread" %>)</p>
      </ItemTemplate>
    </asp:Repeater>
  </form>
</body>
</html>
