<%@ Page Language="C#" Inherits="SecondOpinion.ZoomCallout.initiatezoommeetingcallout" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Zoom callout</title></head>
<body>
  <h1>Zoom callout</h1>
  <p><asp:Label ID="lblMessage" runat="server" /></p>
</body>
</html>
