<%@ Page Language="C#" Inherits="SecondOpinion.integrations.Fitbit.FitbitAuthorization" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Fitbit authorization</title></head>
<body>
  <form id="form1" runat="server">
    <h1>Fitbit authorization</h1>
    <p><asp:Label ID="Label1" runat="server" /></p>
  </form>
</body>
</html>
