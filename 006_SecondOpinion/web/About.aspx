<%@ Page Language="C#" Inherits="SecondOpinion.About" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>About</title></head>
<body>
  <form id="form1" runat="server">
    <h1>About</h1>
    <p>SecondOpinion telemedicine platform.</p>
  </form>
</body>
</html>
