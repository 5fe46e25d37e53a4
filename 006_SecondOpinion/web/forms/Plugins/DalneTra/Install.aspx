<%@ Page Language="C#" Inherits="DalneTra.Install" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Install DalneTra</title></head>
<body>
  <form id="form1" runat="server">
    <h1>DalneTra plug-in</h1>
    <p>The DalneTra assembly, its document types and the Forensic specialty are registered.</p>
  </form>
</body>
</html>
