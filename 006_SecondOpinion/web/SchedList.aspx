<%@ Page Language="C#" Inherits="SecondOpinion.SchedList" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Schedule list</title>
<script type="text/javascript" src="scheduleList.js"></script>
</head>
<body>
  <form id="form1" runat="server">
    <h1>Schedule list</h1>
    <p>Version <%= Server.HtmlEncode(Version) %></p>
    <fieldset>
      <legend>Appointments and availability</legend>
      <p>Dates (yyyy-MM-dd, optional) from <input type="text" id="listFrom" title="List from" /> to <input type="text" id="listTo" title="List to" /></p>
      <p><label for="listSpecialists">Specialists (user IDs, comma-separated; empty: mine)</label><br /><input type="text" id="listSpecialists" /></p>
      <p><input type="button" value="Show" onclick="return showSchedule();" /></p>
      <table><thead><tr><th>Kind</th><th>Specialist (user ID)</th><th>Dates</th><th>Days</th><th>From</th><th>To</th><th>Title</th><th>Description</th></tr></thead><tbody id="scheduleRows"></tbody></table>
    </fieldset>
  </form>
</body>
</html>
