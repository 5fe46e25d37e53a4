<%@ Page Language="C#" Inherits="SecondOpinion.editaccountoemr" %>
<%@ Register TagPrefix="fi" Namespace="LanraZo.Web.FormInput" Assembly="LanraZo.Web.FormInput" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>OpenEMR account</title></head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <asp:ScriptManagerProxy ID="ScriptManagerProxy1" runat="server" />
    <h1>OpenEMR account</h1>
    <fi:FormInputField ID="fldOEMRAddress" runat="server"><p><label for="txtOEMRAddress">OpenEMR address</label><br /><asp:TextBox ID="txtOEMRAddress" runat="server" /></p></fi:FormInputField>
    <fi:FormInputField ID="fldOEMRUsername" runat="server"><p><label for="txtOEMRUsername">OpenEMR user name</label><br /><asp:TextBox ID="txtOEMRUsername" runat="server" /></p></fi:FormInputField>
    <fi:FormInputField ID="fldOEMRPassword" runat="server"><p><label for="txtOEMRPassword">OpenEMR password</label><br /><asp:TextBox ID="txtOEMRPassword" runat="server" TextMode="Password" /></p></fi:FormInputField>
    <p><asp:Button ID="btnSubmit" runat="server" Text="Save" OnClick="btnSubmit_Click" /> <asp:HyperLink ID="HyperLink1" runat="server" NavigateUrl="~/account.aspx" Text="Cancel" /></p>
  </form>
</body>
</html>
