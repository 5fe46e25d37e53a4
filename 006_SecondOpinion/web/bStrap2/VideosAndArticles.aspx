<%@ Page Language="C#" Inherits="SecondOpinion.bStrap2.videosandarticles" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Videos and articles</title></head>
<body>
  <form id="form1" runat="server">
    <h1>Videos and articles</h1>
    <p>Videos and articles about your care.</p>
  </form>
</body>
</html>
