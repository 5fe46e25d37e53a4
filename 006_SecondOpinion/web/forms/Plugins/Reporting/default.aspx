<%@ Page Language="C#" Inherits="SecondOpinion.Reporting.Reporting2" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Reporting</title></head>
<body>
  <form id="form1" runat="server">
    <h1>Reporting</h1>
    <div id="iftabDesigner" runat="server">
      <h2>Report designer</h2>
      <iframe id="ifDesigner" src="ReportDesigner.aspx" width="100%" height="800"></iframe>
    </div>
    <div id="iftabViewer" runat="server">
      <h2>Report viewer</h2>
      <iframe id="ifViewer" src="reportviewer.aspx" width="100%" height="800"></iframe>
    </div>
  </form>
</body>
</html>
