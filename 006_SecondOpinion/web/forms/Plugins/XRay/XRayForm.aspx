<%@ Page Language="C#" Inherits="FormPlugin_XRay.XRayForm" %>
<%@ Register TagPrefix="fi" Namespace="LanraZo.Web.FormInput" Assembly="LanraZo.Web.FormInput" %>
<%@ Register TagPrefix="uc" TagName="ViewDocumentHeader" Src="ViewDocumentHeader.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>X-Ray Form</title></head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <asp:ScriptManagerProxy ID="ScriptManagerProxy1" runat="server" />
    <uc:ViewDocumentHeader ID="ViewDocumentHeader" runat="server" />
    <h1>X-Ray Form</h1>
    <asp:Panel ID="pnlRead" runat="server">
      <table>
      <tr><td>Form type</td><td><asp:Label ID="lblFormType" runat="server" /></td></tr>
      <tr><td>LNMP</td><td><asp:Label ID="lblLMNP" runat="server" /></td></tr>
      <tr><td>Health facility</td><td><asp:Label ID="lblHealthFacility" runat="server" /></td></tr>
      <tr><td>Ward / OP</td><td><asp:Label ID="lblWardOp" runat="server" /></td></tr>
      <tr><td>M.O. in charge</td><td><asp:Label ID="lblMOInCharge" runat="server" /></td></tr>
      <tr><td>Previous X-rays</td><td><asp:Label ID="lblPrevXRays" runat="server" /></td></tr>
      <tr><td>X-ray requested</td><td><asp:Label ID="lblRequestedXRay" runat="server" /></td></tr>
      <tr><td>History</td><td><asp:Label ID="lblHistory" runat="server" /></td></tr>
      <tr><td>History of working in a mine</td><td><asp:Label ID="lblHistOfWorkingInMine" runat="server" /></td></tr>
      </table>
    </asp:Panel>
    <asp:Panel ID="pnlEdit" runat="server">
      <fi:FormInputField ID="fiFormType" runat="server"><p>Form type<br /><asp:RadioButton ID="rbFormTypeNew" runat="server" GroupName="FormType" Text="New" /> <asp:RadioButton ID="rbFormTypeFollowUp" runat="server" GroupName="FormType" Text="Follow Up" /></p></fi:FormInputField>
      <fi:FormInputField ID="fiLNMP" runat="server"><p>LNMP<br /><asp:TextBox ID="txtLNMP" runat="server" /></p></fi:FormInputField>
      <fi:FormInputField ID="fiHealthFacility" runat="server"><p>Health facility<br /><asp:TextBox ID="txtHealthFacility" runat="server" /></p></fi:FormInputField>
      <fi:FormInputField ID="fiWardOp" runat="server"><p>Ward / OP<br /><asp:TextBox ID="txtWardOp" runat="server" /></p></fi:FormInputField>
      <fi:FormInputField ID="fiMOInCharge" runat="server"><p>M.O. in charge<br /><asp:TextBox ID="txtMOInCharge" runat="server" /></p></fi:FormInputField>
      <fi:FormInputField ID="fiPrevXRays" runat="server"><p>Previous X-rays<br /><asp:TextBox ID="txtPrevXRays" runat="server" TextMode="MultiLine" /></p></fi:FormInputField>
      <fi:FormInputField ID="fiXRayRequested" runat="server"><p>X-ray requested<br /><asp:TextBox ID="txtXRayRequested" runat="server" TextMode="MultiLine" /></p></fi:FormInputField>
      <fi:FormInputField ID="fiHistory" runat="server"><p>History<br /><asp:TextBox ID="txtHistory" runat="server" TextMode="MultiLine" /></p></fi:FormInputField>
      <fi:FormInputField ID="fiHistOfMineWork" runat="server"><p>History of working in a mine<br /><asp:RadioButton ID="rbHistOfMineWorkYes" runat="server" GroupName="HistOfMineWork" Text="Yes" /> <asp:RadioButton ID="rbHistOfMineWorkNo" runat="server" GroupName="HistOfMineWork" Text="No" /><br /><span id="lblHistOfMineWorkIfYes" runat="server">If yes, how long?</span> <asp:TextBox ID="txtHistOfMineWorkIfYes" runat="server" /></p></fi:FormInputField>
    </asp:Panel>
    <p>
      <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
      <asp:Button ID="btnEdit" runat="server" Text="Edit" OnClick="btnEdit_Click" />
      <asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" CausesValidation="false" />
      <asp:Button ID="btnNavigate" runat="server" Text="Navigate" />
      <asp:Button ID="btnOpen" runat="server" Text="Open" />
    </p>
  </form>
</body>
</html>
