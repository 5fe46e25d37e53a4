<%@ Page Language="C#" Inherits="SecondOpinion.Dashboard.WReferralsAssignedToPublic" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Referrals assigned to public</title></head>
<body>
  <form id="form1" runat="server">
    <h2>Referrals Assigned To Public</h2>
    <asp:ListView ID="lstvReferrals" runat="server" OnItemDataBound="lstvReferrals_ItemDataBound">
      <LayoutTemplate>
        <table><tr><th>Summary</th><th>Patient</th><th>Site</th><th>Specialty</th><th>Author</th><th>Created</th><th>Urgency</th></tr>
        <asp:PlaceHolder ID="itemPlaceholder" runat="server" /></table>
      </LayoutTemplate>
      <EmptyDataTemplate><p>No referrals.</p></EmptyDataTemplate>
      <ItemTemplate>
        <tr><td><asp:LinkButton ID="lnkSummary" runat="server" referralID='<%# Eval("ReferralID") %>'><%# Server.HtmlEncode(Convert.ToString(Eval("Summary"))) %></asp:LinkButton></td><td><asp:LinkButton ID="lnkPatient" runat="server" patientID='<%# Eval("patientID") %>'><%# Server.HtmlEncode(Convert.ToString(Eval("Patient"))) %></asp:LinkButton></td><td><%# Server.HtmlEncode(Convert.ToString(Eval("SiteName"))) %></td><td><%# Server.HtmlEncode(Convert.ToString(Eval("Specialty"))) %></td><td><%# Server.HtmlEncode(Convert.ToString(Eval("Author"))) %></td><td><%# Eval("CreatedDt") %></td><td><%# Server.HtmlEncode(Convert.ToString(Eval("Urgency"))) %></td></tr>
      </ItemTemplate>
    </asp:ListView>
  </form>
</body>
</html>
