<%@ Page Language="C#" Inherits="SecondOpinion.forms.PatientACL" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Patient access</title></head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <asp:HiddenField ID="hidIsEditing" runat="server" />
    <asp:HiddenField ID="hfDateFormat" runat="server" />
    <asp:HiddenField ID="hfPatientId" runat="server" />
    <asp:HiddenField ID="hfJSTranslations" runat="server" />
    <script type="text/javascript">
      // Removes a user's access to this patient through the web method, then drops the row.
      function removeUserAccess(userId, row) {
        var x = new XMLHttpRequest();
        x.open('POST', '<%= ResolveUrl("~/ws/utility.asmx/RemoveUserAccessFromPatient") %>', false);
        x.setRequestHeader('Content-Type', 'application/json; charset=utf-8');
        x.send(JSON.stringify({ request: { UserId: userId, PatientId: parseInt(document.getElementById('<%= hfPatientId.ClientID %>').value, 10) } }));
        if (x.status == 200 && JSON.parse(x.responseText).d) row.parentNode.removeChild(row);
        else alert('The access could not be removed.');
        return false;
      }
    </script>
    <div id="divUsersWithAccess" runat="server" style="display:none">
      <h1 id="h1UsersWithAccessToYourData" runat="server">Users with access to your data</h1>
      <p id="pInstructions" runat="server">Below is the list of users who currently have access to your account.</p>
      <asp:ListView ID="lstvUserPatientAccess" runat="server">
        <LayoutTemplate>
          <table><tr><th>User</th><th>Remove</th></tr><asp:PlaceHolder ID="itemPlaceholder" runat="server" /></table>
        </LayoutTemplate>
        <EmptyDataTemplate><p>There are no users with access to your data.</p></EmptyDataTemplate>
        <ItemTemplate>
          <tr><td><%# Server.HtmlEncode(Convert.ToString(Eval("User"))) %></td><td><button type="button" onclick="return removeUserAccess(<%# Eval("UserId") %>, this.parentNode.parentNode);">Remove</button></td></tr>
        </ItemTemplate>
      </asp:ListView>
    </div>
    <div id="divAuthCode" runat="server" style="display:none">
      <p id="pValidate1Text" runat="server">To access this page and its features, please validate your account.</p>
      <p id="pValidate2Text" runat="server">An AuthCode has been sent to your email address and phone numbers. Please enter the code here:</p>
      <p><asp:Label runat="server" AssociatedControlID="txtAuthCode" Text="AuthCode" /> <asp:TextBox ID="txtAuthCode" runat="server" />
      <asp:Button ID="btnAuthCode" runat="server" Text="Validate" /></p>
      <p id="pInvalidCode" runat="server" style="display:none">The AuthCode is incorrect. Please try again.</p>
    </div>
  </form>
</body>
</html>
