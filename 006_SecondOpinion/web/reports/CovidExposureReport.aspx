<%@ Page Language="C#" Inherits="SecondOpinion.reports.CovidExposureReport" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Covid exposure report</title></head>
<body>
  <form id="form1" runat="server">
    <div id="reportInfo" runat="server"></div>
  </form>
</body>
</html>
