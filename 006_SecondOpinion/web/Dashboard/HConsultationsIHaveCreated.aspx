<%@ Page Language="C#" Inherits="SecondOpinion.Dashboard.HConsultationsIHaveCreated" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Consultations I have created</title>
    <script type="text/javascript" src="../js/Global.js"></script>
</head>
<body>
  <form id="form1" runat="server">
    <asp:HiddenField ID="hfDateFormat" runat="server" Value="MM/dd/yyyy" />
    <asp:HiddenField ID="hidIsEditing" runat="server" />
    <h2>Consultations I Have Created</h2>
    <div id="divSpecialistFilter" runat="server"><label for="ddlSpecialistFilter">Specialist filter</label> <asp:DropDownList ID="ddlSpecialistFilter" runat="server" AutoPostBack="true" /></div>
    <p><label for="txtDateFilterStart">From</label> <asp:TextBox ID="txtDateFilterStart" runat="server" AutoPostBack="true" />
       <label for="txtDateFilterEnd">To</label> <asp:TextBox ID="txtDateFilterEnd" runat="server" AutoPostBack="true" /></p>
    <asp:ListView ID="lstvHConsultationsIHaveCreated" runat="server" OnItemDataBound="lstvHConsultationsIHaveCreated_ItemDataBound">
      <LayoutTemplate>
        <table><tr><th>Consultation</th><th>Patient</th><th>Site</th><th>Referral</th><th>Created</th><th>Complete</th><th>Referral complete</th></tr>
        <asp:PlaceHolder ID="itemPlaceholder" runat="server" /></table>
      </LayoutTemplate>
      <EmptyDataTemplate><p>No consultations.</p></EmptyDataTemplate>
      <ItemTemplate>
        <tr><td><asp:LinkButton ID="lnkBody" runat="server" documentID='<%# Eval("documentID") %>'><%# Server.HtmlEncode(Convert.ToString(Eval("Body"))) %></asp:LinkButton></td><td><asp:LinkButton ID="lnkPatient" runat="server" patientID='<%# Eval("patientID") %>'><%# Server.HtmlEncode(Convert.ToString(Eval("Patient"))) %></asp:LinkButton></td><td><%# Server.HtmlEncode(Convert.ToString(Eval("SiteName"))) %></td><td><asp:LinkButton ID="lnkReferral" runat="server" referralID='<%# Eval("referralID") %>'><%# Server.HtmlEncode(Convert.ToString(Eval("ReferralSummary"))) %></asp:LinkButton></td><td><%# Eval("CreatedDt") %></td><td><asp:ImageButton ID="btnToggleComplete" runat="server" ImageUrl='<%# Eval("Complete") %>' AlternateText='<%# Eval("CompleteString") %>' OnClientClick='<%# Eval("ToggleConsultationCompleteClick") %>' /></td><td><asp:Image ID="imgReferralComplete" runat="server" ImageUrl='<%# Eval("ReferralComplete") %>' AlternateText='<%# Eval("ReferralCompleteString") %>' /></td></tr>
      </ItemTemplate>
    </asp:ListView>
  </form>
</body>
</html>
