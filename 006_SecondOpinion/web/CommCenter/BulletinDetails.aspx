<%@ Page Language="C#" Inherits="SecondOpinion.CommCenter.BulletinDetails" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Bulletin</title>
    <script type="text/javascript">
      // Named in the page's startup script after a first read: the board that opened this page refreshes its unread count.
      function UpdateBulletinBoardCount() {
        try { if (window.parent && window.parent !== window && window.parent.UpdateBulletinBoardCount) window.parent.UpdateBulletinBoardCount(); } catch (e) { }
      }
    </script>
</head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <p class="<%= TypeBadgeClass %>"><%= TypeText %></p>
    <h1><%= TitleText %></h1>
    <p><%= SummaryText %></p>
    <p>Posted: <%= PostedDateText %> | Expires: <%= ExpiresDateText %></p>
    <div><%= BodyHtml %></div>
  </form>
</body>
</html>
