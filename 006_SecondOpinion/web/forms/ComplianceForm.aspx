<%@ Page Language="C#" Inherits="SecondOpinion.forms.ComplianceForm" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Compliance form</title></head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <asp:HiddenField ID="hidIsEditing" runat="server" />
    <asp:HiddenField ID="hfDateFormat" runat="server" />
    <asp:HiddenField ID="hfComplianceDocTypeForm" runat="server" />
    <asp:HiddenField ID="hfIsCurrentUserOwner" runat="server" />
    <asp:HiddenField ID="hfComplianceFormId" runat="server" />
    <asp:HiddenField ID="hfIsUserSigned" runat="server" />
    <asp:HiddenField ID="hfIsAdminSigned" runat="server" />
    <asp:HiddenField ID="hfIsActiveComplianceForm" runat="server" />
    <script type="text/javascript">
      // Signs the compliance form (as its user, or as compliance officer with a new expiration date) through the web method.
      function complianceFormCall(method) {
        var x = new XMLHttpRequest();
        x.open('POST', '<%= ResolveUrl("~/ws/utility.asmx/") %>' + method, false);
        x.setRequestHeader('Content-Type', 'application/json; charset=utf-8');
        x.send(JSON.stringify({ request: { ComplianceFormId: parseInt(document.getElementById('<%= hfComplianceFormId.ClientID %>').value, 10),
          NewExpirationDate: document.getElementById('<%= txtExpirationDt.ClientID %>').value } }));
        if (x.status == 200 && JSON.parse(x.responseText).d) window.location.reload();
        else alert('The compliance form could not be saved.');
        return false;
      }
    </script>
    <h1>Compliance form</h1>
    <h2>User signature</h2>
    <p><label for="txtUserSignedName">Name</label> <input type="text" id="txtUserSignedName" runat="server" readonly="readonly" />
    <label for="txtUserSignature">Signature</label> <input type="text" id="txtUserSignature" runat="server" readonly="readonly" />
    <label for="txtUserSignedDate">Date</label> <input type="text" id="txtUserSignedDate" runat="server" readonly="readonly" /></p>
    <h2>Compliance officer signature</h2>
    <p><label for="txtAdminSignedName">Name</label> <input type="text" id="txtAdminSignedName" runat="server" readonly="readonly" />
    <label for="txtAdminSignedSignature">Signature</label> <input type="text" id="txtAdminSignedSignature" runat="server" readonly="readonly" />
    <label for="txtAdminSignedDate">Date</label> <input type="text" id="txtAdminSignedDate" runat="server" readonly="readonly" /></p>
    <p><asp:Label runat="server" AssociatedControlID="txtExpirationDt" Text="New expiration date" /> <asp:TextBox ID="txtExpirationDt" runat="server" /></p>
    <p><button type="button" onclick="return complianceFormCall('SignComplianceForm');">Sign</button>
    <button type="button" onclick="return complianceFormCall('DenyComplianceForm');">Deny</button></p>
    <h2>Transaction log</h2>
    <asp:ListView ID="lstvComplianceFormTransactionLog" runat="server">
      <LayoutTemplate>
        <table><tr><th>Date</th><th>Action</th></tr><asp:PlaceHolder ID="itemPlaceholder" runat="server" /></table>
      </LayoutTemplate>
      <EmptyDataTemplate><p>No transactions.</p></EmptyDataTemplate>
      <ItemTemplate>
        <tr><td><%# Server.HtmlEncode(Convert.ToString(Eval("ActionDate"))) %></td><td><%# Eval("Action") %></td></tr>
      </ItemTemplate>
    </asp:ListView>
  </form>
</body>
</html>
