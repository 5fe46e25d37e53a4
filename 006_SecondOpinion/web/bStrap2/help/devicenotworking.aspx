<%@ Page Language="C#" Inherits="SecondOpinion.bStrap2.help.devicenotworking" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>My device is not working</title></head>
<body>
  <form id="form1" runat="server">
    <h1>My device is not working</h1>
    <p>Check that the device has charged batteries and is paired with your phone or hub, then take the reading again. If it still does not work, contact your care team.</p>
  </form>
</body>
</html>
