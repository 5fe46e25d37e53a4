<%@ Page Language="C#" Inherits="SecondOpinion.bStrap2.Signin" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Sign in</title></head>
<body>
  <form id="form1" runat="server" defaultbutton="btnSubmit">
    <p><img id="imgLogo" runat="server" alt="" /></p>
    <h1>Sign in</h1>
    <p><asp:Label ID="lblResult" runat="server" /></p>
    <p><label for="txtUsername">User name</label><br /><asp:TextBox ID="txtUsername" runat="server" /></p>
    <p><label for="txtPassword">Password</label><br /><asp:TextBox ID="txtPassword" runat="server" TextMode="Password" /></p>
    <p><asp:Button ID="btnSubmit" runat="server" Text="Sign in" OnClick="btnSubmit_Click" /></p>
  </form>
</body>
</html>
