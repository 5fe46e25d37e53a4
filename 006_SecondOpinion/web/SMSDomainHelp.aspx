<%@ Page Language="C#" Inherits="SecondOpinion.SMSDomainHelp" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>SMS domain help</title></head>
<body>
  <form id="form1" runat="server">
    <h1>SMS domain help</h1>
    <p>Text messages are sent as e-mail to the mobile carrier's SMS gateway: the phone number's digits, then "@", then the carrier's domain (for example 5065551234@carrier-domain). Pick your carrier in the list next to a mobile number, or choose "Other" and type the domain your carrier gives for e-mail to text.</p>
  </form>
</body>
</html>
