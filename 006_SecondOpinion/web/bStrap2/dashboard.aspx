<%@ Page Language="C#" Inherits="SecondOpinion.bStrap2.dashboard" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Dashboard</title>
<script type="text/javascript">window.onload = function () { var e = document.getElementById("hfUserFirstName"); if (e) document.getElementById("welcome").textContent = "Welcome, " + e.value; };</script>
</head>
<body>
  <form id="form1" runat="server">
    <h1>Dashboard</h1>
    <p id="welcome"></p>
    <div id="soeDocuments" runat="server"><h2>Documents</h2><p>Your documents.</p></div>
  </form>
</body>
</html>
