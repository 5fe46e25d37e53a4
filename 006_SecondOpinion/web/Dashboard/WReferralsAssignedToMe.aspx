<%@ Page Language="C#" Inherits="SecondOpinion.Dashboard.WReferralsAssignedToMe" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Referrals assigned to me</title>
    <script type="text/javascript" src="../js/Global.js"></script>
</head>
<body>
  <form id="form1" runat="server">
    <h2>Referrals Assigned To Me</h2>
    <div id="divSpecialistFilter" runat="server"><label for="ddlSpecialistFilter">Specialist filter</label> <asp:DropDownList ID="ddlSpecialistFilter" runat="server" AutoPostBack="true" /></div>
    <asp:ListView ID="lstvReferralsAssignedToMe" runat="server" OnItemDataBound="lstvReferralsAssignedToMe_ItemDataBound">
      <LayoutTemplate>
        <table><tr><th>Summary</th><th>Patient</th><th>Site</th><th>Specialty</th><th>Author</th><th>Created</th><th>Urgency</th><th>Consultations</th></tr>
        <asp:PlaceHolder ID="itemPlaceholder" runat="server" /></table>
      </LayoutTemplate>
      <EmptyDataTemplate><p>No referrals.</p></EmptyDataTemplate>
      <ItemTemplate>
        <tr><td><asp:LinkButton ID="lnkSummary" runat="server" referralID='<%# Eval("ReferralID") %>'><%# Server.HtmlEncode(Convert.ToString(Eval("Summary"))) %></asp:LinkButton></td><td><asp:LinkButton ID="lnkPatient" runat="server" patientID='<%# Eval("patientID") %>'><%# Server.HtmlEncode(Convert.ToString(Eval("Patient"))) %></asp:LinkButton></td><td><%# Server.HtmlEncode(Convert.ToString(Eval("SiteName"))) %></td><td><%# Server.HtmlEncode(Convert.ToString(Eval("Specialty"))) %></td><td><%# Server.HtmlEncode(Convert.ToString(Eval("Author"))) %></td><td><%# Eval("CreatedDt") %></td><td><%# Server.HtmlEncode(Convert.ToString(Eval("Urgency"))) %></td><td><asp:Panel ID="pnlWRATMReferralConsultations" runat="server">
        </asp:Panel></td></tr>
      </ItemTemplate>
    </asp:ListView>
  </form>
</body>
</html>
