<%@ Page Language="C#" Inherits="SecondOpinion.forms.referral_form" %>
<%@ Register TagPrefix="uc" TagName="ReferralForm" Src="~/forms/ReferralForm.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Referral</title></head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <uc:ReferralForm ID="ReferralForm" runat="server" />
  </form>
</body>
</html>
