<%@ Control Language="C#" Inherits="SecondOpinion.forms.ReferralForm" %>
<h2>Referral</h2>
<table>
  <tr><td>Patient</td><td><asp:Label ID="lblPatient" runat="server" /></td></tr>
  <tr><td>Site</td><td><asp:Label ID="lblSite" runat="server" /></td></tr>
</table>
<asp:Panel ID="pnlRead" runat="server">
  <table>
    <tr><td>Summary</td><td><asp:Label ID="lblSummary" runat="server" /></td></tr>
    <tr><td>Urgency</td><td><asp:Label ID="lblUrgency" runat="server" /></td></tr>
    <tr><td>Specialty</td><td><asp:Label ID="lblSpecialty" runat="server" /></td></tr>
  </table>
</asp:Panel>
<asp:Panel ID="pnlEdit" runat="server">
  <p><asp:Label runat="server" AssociatedControlID="txtSummary" Text="Summary" /><br /><asp:TextBox ID="txtSummary" runat="server" Columns="60" /></p>
  <p><asp:Label runat="server" AssociatedControlID="ddlUrgency" Text="Urgency" /><br /><asp:DropDownList ID="ddlUrgency" runat="server" /></p>
  <p><asp:Label runat="server" AssociatedControlID="ddlSpecialty" Text="Specialty" /><br /><asp:DropDownList ID="ddlSpecialty" runat="server" /></p>
</asp:Panel>
<p>
  <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
  <asp:Button ID="btnEdit" runat="server" Text="Edit" OnClick="btnEdit_Click" />
  <asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" CausesValidation="false" />
</p>
