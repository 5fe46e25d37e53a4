<%@ Page Language="C#" Inherits="SecondOpinion.VSeeFrame" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>VSee</title>
<script type="text/javascript">function OpenWin(url) { window.open(url); }</script>
</head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="Scriptmanager1" runat="server" />
    <asp:UpdatePanel ID="vsee" runat="server">
      <ContentTemplate>
        <p><asp:HyperLink ID="VSeeLink" runat="server" /><asp:Label ID="lblName" runat="server" /><asp:LinkButton ID="VSeeLink1" runat="server" Visible="false" /></p>
        <p>Status:
          <span id="loading" runat="server">loading</span>
          <span id="busy" runat="server" style="display:none">busy</span>
          <span id="offline" runat="server" style="display:none">offline</span>
          <span id="available" runat="server" style="display:none">available</span>
          <span id="idle" runat="server" style="display:none">idle</span>
          <span id="inacall" runat="server" style="display:none">in a call</span>
          <span id="Span1" runat="server"></span>
        </p>
      </ContentTemplate>
    </asp:UpdatePanel>
  </form>
</body>
</html>
