<%@ Page Language="C#" EnableEventValidation="false" Inherits="SecondOpinion.Dashboard.HReferralsIHaveCreated" %>
<%@ Register TagPrefix="uc" TagName="HReferralsIHaveCreatedControl" Src="~/UserControls/HReferralsIHaveCreatedControl.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Referral history</title></head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <h2>Completed Referrals I Have Created</h2>
    <uc:HReferralsIHaveCreatedControl ID="HReferralsIHaveCreatedControl1" runat="server" />
  </form>
</body>
</html>
