<%@ Page Language="C#" Inherits="SecondOpinion.forms.generalnotes_form" %>
<%@ Register TagPrefix="uc" TagName="ViewDocumentHeader" Src="~/ViewDocumentHeader.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>General Note</title></head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <uc:ViewDocumentHeader ID="ViewDocumentHeader" runat="server" />
    <h1>General Note</h1>
    <asp:Panel ID="pnlRead" runat="server">
      <table>
        <tr><td>Summary</td><td><asp:Label ID="lblSummary" runat="server" /></td></tr>
        <tr><td>Note</td><td><asp:Label ID="lblBody" runat="server" /></td></tr>
        <tr><td></td><td><asp:Label ID="lblLocked" runat="server" /></td></tr>
      </table>
    </asp:Panel>
    <asp:Panel ID="pnlEdit" runat="server">
      <p><asp:Label runat="server" AssociatedControlID="txtSummary" Text="Summary" /><br /><asp:TextBox ID="txtSummary" runat="server" Columns="60" /></p>
      <p><asp:Label runat="server" AssociatedControlID="txtBody" Text="Note" /><br /><asp:TextBox ID="txtBody" runat="server" TextMode="MultiLine" Rows="10" Columns="80" /></p>
    </asp:Panel>
    <p>
      <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
      <asp:Button ID="btnEdit" runat="server" Text="Edit" OnClick="btnEdit_Click" />
      <asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" CausesValidation="false" />
      <asp:Button ID="btnClose" runat="server" Text="Close" OnClick="btnClose_Click" CausesValidation="false" />
    </p>
  </form>
</body>
</html>
