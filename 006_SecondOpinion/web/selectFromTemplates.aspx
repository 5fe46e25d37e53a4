<%@ Page Language="C#" Inherits="SecondOpinion.selectFromTemplates" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Select from templates</title></head>
<body>
  <form id="form1" runat="server">
    <h1>Select from templates</h1>
    <iframe id="ifrMyTemplates" runat="server" title="My templates" width="100%" height="300"></iframe>
    <iframe id="ifrSiteTemplates" runat="server" title="Site templates" width="100%" height="300"></iframe>
  </form>
</body>
</html>
