<%@ Control Language="C#" Inherits="WoundCAREProtocol.WoundHistory" %>
<%@ Register TagPrefix="fi" Namespace="LanraZo.Web.FormInput" Assembly="LanraZo.Web.FormInput" %>
<asp:HiddenField ID="hfDateFormat" runat="server" />
<asp:HiddenField ID="hfToLocalTime" runat="server" />
<asp:HiddenField ID="hidlstCurrentMeds" runat="server" />
<asp:HiddenField ID="hidlstPertinentHistory" runat="server" />
<asp:Panel ID="pnlRead" runat="server">
  <table>
    <tr><td>Changes</td><td><asp:Label ID="lblChanges" runat="server" /></td></tr>
    <tr><td>Treatment and response</td><td><asp:Label ID="lblTreatAndResp" runat="server" /></td></tr>
    <tr><td>Current medications</td><td><asp:Label ID="lblCurrentMeds" runat="server" /> <asp:Label ID="lblCurrentMedsDesc" runat="server" /></td></tr>
    <tr><td>Pertinent history</td><td><asp:Label ID="lblPertinentHistory" runat="server" /> <asp:Label ID="lblPertinentHistoryDesc" runat="server" /></td></tr>
    <tr><td>Requested order change</td><td><asp:Label ID="lblReqOrderChange" runat="server" /></td></tr>
    <tr><td>QA comment</td><td><asp:Label ID="lblQA" runat="server" /></td></tr>
  </table>
  <fi:FormInputField ID="fiQA" runat="server"><p>QA comment<br /><asp:TextBox ID="txtQA" runat="server" TextMode="MultiLine" /></p></fi:FormInputField>
</asp:Panel>
<asp:Panel ID="pnlEdit" runat="server">
  <fi:FormInputField ID="fldChanges" runat="server"><p>Changes<br /><asp:TextBox ID="txtChanges" runat="server" TextMode="MultiLine" /></p></fi:FormInputField>
  <fi:FormInputField ID="fldTreatAndResp" runat="server"><p>Treatment and response<br /><asp:TextBox ID="txtTreatAndResp" runat="server" TextMode="MultiLine" /></p></fi:FormInputField>
  <fi:FormInputField ID="fldCurrentMeds" runat="server"><p>Current medications<br /><asp:TextBox ID="txtCurrentMeds" runat="server" data-categoryName="WoundCurrentMeds" />
    <asp:ListBox ID="lstCurrentMeds" runat="server" SelectionMode="Multiple" /><br />
    Description<br /><asp:TextBox ID="txtCurrentMedsDesc" runat="server" TextMode="MultiLine" /></p></fi:FormInputField>
  <fi:FormInputField ID="fldPertinentHistory" runat="server"><p>Pertinent history<br /><asp:TextBox ID="txtPertinentHistory" runat="server" data-categoryName="WoundPertinentHistory" />
    <asp:ListBox ID="lstPertinentHistory" runat="server" SelectionMode="Multiple" /><br />
    Description<br /><asp:TextBox ID="txtPertinentHistoryDesc" runat="server" TextMode="MultiLine" /></p></fi:FormInputField>
  <fi:FormInputField ID="fldReqOrderChange" runat="server"><p>Requested order change<br /><asp:TextBox ID="txtReqOrderChange" runat="server" TextMode="MultiLine" /></p></fi:FormInputField>
</asp:Panel>
