<%@ Page Language="C#" Inherits="SecondOpinion.bStrap.CovidDailyNotInRange" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>COVID-19 daily follow-up</title></head>
<body>
  <form id="frmLogin" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <div id="divLanguage" runat="server" visible="false">Language: <div id="ddlLanguages" runat="server"></div></div>
    <p><asp:Image ID="imgLoginLogo" runat="server" AlternateText="" /></p>
    <h1><asp:Literal ID="Literal5" runat="server" Text="COVID-19 daily follow-up" /></h1>
    <p><asp:Literal ID="Literal3" runat="server" Text="The daily follow-up form is open from" /> <asp:Label ID="lblStart" runat="server" /> <asp:Literal ID="Literal4" runat="server" Text="to" /> <asp:Label ID="lblEnd" runat="server" />.</p>
    <asp:PlaceHolder ID="phEarly" runat="server" Visible="false"><p><asp:Literal ID="Literal1" runat="server" Text="The daily follow-up period has not started yet." /></p></asp:PlaceHolder>
    <asp:PlaceHolder ID="phPassed" runat="server" Visible="false"><p><asp:Literal ID="Literal2" runat="server" Text="The daily follow-up period has ended." /></p></asp:PlaceHolder>
    <asp:PlaceHolder ID="phAlreadyFilledToday" runat="server" Visible="false"><p><asp:Literal ID="Literal6" runat="server" Text="You have already filled in today's daily follow-up form." /></p></asp:PlaceHolder>
    <p><a id="lnkPrivacyPolicy" runat="server">Privacy policy</a><asp:Literal ID="Literal8" runat="server" /><asp:Literal ID="Literal9" runat="server" /></p>
  </form>
</body>
</html>
