<%@ Page Language="C#" Inherits="SecondOpinion.forms.quarantined_file" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Quarantined file</title></head>
<body>
  <form id="form1" runat="server">
    <h1>Quarantined file</h1>
    <p>This file was quarantined by the virus scan and cannot be opened.</p>
  </form>
</body>
</html>
