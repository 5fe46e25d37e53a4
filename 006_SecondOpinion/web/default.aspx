<%@ Page Language="C#" Inherits="SecondOpinion.dashboard" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Dashboard</title></head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <h1>Dashboard</h1>
    <p><a href="Dashboard/dashboard.aspx">Worklists</a> | <a href="signout.aspx">Sign out</a></p>
    <asp:UpdatePanel ID="upnlAll" runat="server">
      <ContentTemplate>
    <h2><asp:LinkButton ID="xdivReferralsAssignedToPublic" runat="server" Text="Referrals assigned to public" /></h2>
    <asp:ListView ID="lstvReferralsAssignedToPublic" runat="server">
      <LayoutTemplate>
        <table><tr><th>Summary</th><th>Patient</th><th>Specialty</th><th>Sub-specialty</th><th>Author</th><th>Created</th><th>Urgency</th></tr><asp:PlaceHolder ID="itemPlaceholder" runat="server" /></table>
      </LayoutTemplate>
      <EmptyDataTemplate><p>None.</p></EmptyDataTemplate>
      <ItemTemplate>
        <tr><td><%# Server.HtmlEncode(Convert.ToString(Eval("Summary"))) %></td><td><asp:LinkButton ID="lnkPatient" runat="server" patientID='<%# Eval("patientID") %>'><%# Server.HtmlEncode(Convert.ToString(Eval("Patient"))) %></asp:LinkButton></td><td><%# Server.HtmlEncode(Convert.ToString(Eval("Specialty"))) %></td><td><%# Server.HtmlEncode(Convert.ToString(Eval("SubSpecialty"))) %></td><td><%# Server.HtmlEncode(Convert.ToString(Eval("Author"))) %></td><td><%# Server.HtmlEncode(Convert.ToString(Eval("CreatedDt"))) %></td><td><%# Server.HtmlEncode(Convert.ToString(Eval("Urgency"))) %></td></tr>
      </ItemTemplate>
    </asp:ListView>
    <h2><asp:LinkButton ID="xdivReferralsIHaveCreated" runat="server" Text="Referrals I have created" /></h2>
    <asp:ListView ID="lstvReferralsIHaveCreated" runat="server" OnItemDataBound="lstvReferralsIHaveCreated_ItemDataBound">
      <LayoutTemplate>
        <table><tr><th><asp:LinkButton runat="server" CommandName="WRIHCSummary" CommandArgument="Dec" OnClick="WRIHCSort_Click" Text="Summary" /></th><th><asp:LinkButton runat="server" CommandName="WRIHCPatient" CommandArgument="Dec" OnClick="WRIHCSort_Click" Text="Patient" /></th><th><asp:LinkButton runat="server" CommandName="WRIHCSpecialty" CommandArgument="Dec" OnClick="WRIHCSort_Click" Text="Specialty" /></th><th><asp:LinkButton runat="server" CommandName="WRIHCSubSpecialty" CommandArgument="Dec" OnClick="WRIHCSort_Click" Text="Sub-specialty" /></th><th><asp:LinkButton runat="server" CommandName="WRIHCUrgency" CommandArgument="Dec" OnClick="WRIHCSort_Click" Text="Urgency" /></th><th><asp:LinkButton runat="server" CommandName="WRIHCCreated" CommandArgument="Dec" OnClick="WRIHCSort_Click" Text="Created" /></th><th>Ready</th><th>Consultations</th></tr><asp:PlaceHolder ID="itemPlaceholder" runat="server" /></table>
      </LayoutTemplate>
      <EmptyDataTemplate><p>None.</p></EmptyDataTemplate>
      <ItemTemplate>
        <tr><td><asp:LinkButton ID="lnkSummary" runat="server" referralID='<%# Eval("ReferralID") %>'><%# Server.HtmlEncode(Convert.ToString(Eval("Summary"))) %></asp:LinkButton></td><td><asp:LinkButton ID="lnkPatient" runat="server" patientID='<%# Eval("patientID") %>'><%# Server.HtmlEncode(Convert.ToString(Eval("Patient"))) %></asp:LinkButton></td><td><%# Server.HtmlEncode(Convert.ToString(Eval("Specialty"))) %></td><td><%# Server.HtmlEncode(Convert.ToString(Eval("SubSpecialty"))) %></td><td><%# Server.HtmlEncode(Convert.ToString(Eval("Urgency"))) %></td><td><%# Server.HtmlEncode(Convert.ToString(Eval("CreatedDt"))) %></td><td><asp:ImageButton runat="server" ImageUrl='<%# Eval("Ready") %>' AlternateText='<%# Eval("ReadyString") %>' CommandArgument='<%# Eval("ReferralID") %>' OnClick="ToggleActive_Click" /></td><td><asp:Panel ID="pnlReferralConsultations" runat="server">
        </asp:Panel></td></tr>
      </ItemTemplate>
    </asp:ListView>
    <h2><asp:LinkButton ID="xdivReferralsAssignedToMe" runat="server" OnClick="xdivReferralsAssignedToMe_Click" Text="Referrals assigned to me" /></h2>
    <asp:ListView ID="lstvReferralsAssignedToMe" runat="server" OnItemDataBound="lstvReferralsAssignedToMe_ItemDataBound" OnItemCommand="lstvReferralsAssignedToMe_ItemCommand">
      <LayoutTemplate>
        <table><tr><th><asp:LinkButton runat="server" CommandName="WRATMSummary" CommandArgument="Dec" OnClick="WRATMSort_Click" Text="Summary" /></th><th><asp:LinkButton runat="server" CommandName="WRATMPatient" CommandArgument="Dec" OnClick="WRATMSort_Click" Text="Patient" /></th><th><asp:LinkButton runat="server" CommandName="WRATMSpecialty" CommandArgument="Dec" OnClick="WRATMSort_Click" Text="Specialty" /></th><th><asp:LinkButton runat="server" CommandName="WRATMSubSpecialty" CommandArgument="Dec" OnClick="WRATMSort_Click" Text="Sub-specialty" /></th><th><asp:LinkButton runat="server" CommandName="WRATMAuthor" CommandArgument="Dec" OnClick="WRATMSort_Click" Text="Author" /></th><th><asp:LinkButton runat="server" CommandName="WRATMCreated" CommandArgument="Dec" OnClick="WRATMSort_Click" Text="Created" /></th><th>Urgency</th><th>Consultations</th></tr><asp:PlaceHolder ID="itemPlaceholder" runat="server" /></table>
      </LayoutTemplate>
      <EmptyDataTemplate><p>None.</p></EmptyDataTemplate>
      <ItemTemplate>
        <tr><td><asp:LinkButton ID="lnkSummary" runat="server" referralID='<%# Eval("ReferralID") %>'><%# Server.HtmlEncode(Convert.ToString(Eval("Summary"))) %></asp:LinkButton></td><td><asp:LinkButton ID="lnkPatient" runat="server" patientID='<%# Eval("PatientID") %>'><%# Server.HtmlEncode(Convert.ToString(Eval("Patient"))) %></asp:LinkButton></td><td><%# Server.HtmlEncode(Convert.ToString(Eval("Specialty"))) %></td><td><%# Server.HtmlEncode(Convert.ToString(Eval("SubSpecialty"))) %></td><td><%# Server.HtmlEncode(Convert.ToString(Eval("Author"))) %></td><td><%# Server.HtmlEncode(Convert.ToString(Eval("CreatedDt"))) %></td><td><%# Server.HtmlEncode(Convert.ToString(Eval("Urgency"))) %></td><td><asp:Panel ID="pnlWRATMReferralConsultations" runat="server">
        </asp:Panel></td></tr>
      </ItemTemplate>
    </asp:ListView>
    <h2><asp:LinkButton ID="xdivHReferralsIHaveCreated" runat="server" OnClick="xdivHReferralsIHaveCreated_Click" Text="Referral history" /></h2>
    <asp:ListView ID="lstvHReferralsIHaveCreated" runat="server" OnItemDataBound="lstvHReferralsIHaveCreated_ItemDataBound">
      <LayoutTemplate>
        <table><tr><th><asp:LinkButton runat="server" CommandName="HRIHCSummary" CommandArgument="Dec" OnClick="HRIHCSort_Click" Text="Summary" /></th><th><asp:LinkButton runat="server" CommandName="HRIHCPatient" CommandArgument="Dec" OnClick="HRIHCSort_Click" Text="Patient" /></th><th><asp:LinkButton runat="server" CommandName="HRIHCSpecialty" CommandArgument="Dec" OnClick="HRIHCSort_Click" Text="Specialty" /></th><th><asp:LinkButton runat="server" CommandName="HRIHCSubSpecialty" CommandArgument="Dec" OnClick="HRIHCSort_Click" Text="Sub-specialty" /></th><th><asp:LinkButton runat="server" CommandName="HRIHCUrgency" CommandArgument="Dec" OnClick="HRIHCSort_Click" Text="Urgency" /></th><th><asp:LinkButton runat="server" CommandName="HRIHCCreated" CommandArgument="Dec" OnClick="HRIHCSort_Click" Text="Created" /></th><th>Complete</th><th>Consultations</th></tr><asp:PlaceHolder ID="itemPlaceholder" runat="server" /></table>
      </LayoutTemplate>
      <EmptyDataTemplate><p>None.</p></EmptyDataTemplate>
      <ItemTemplate>
        <tr><td><asp:LinkButton ID="lnkSummary" runat="server" referralID='<%# Eval("ReferralID") %>'><%# Server.HtmlEncode(Convert.ToString(Eval("Summary"))) %></asp:LinkButton></td><td><asp:LinkButton ID="lnkPatient" runat="server" patientID='<%# Eval("patientID") %>'><%# Server.HtmlEncode(Convert.ToString(Eval("Patient"))) %></asp:LinkButton></td><td><%# Server.HtmlEncode(Convert.ToString(Eval("Specialty"))) %></td><td><%# Server.HtmlEncode(Convert.ToString(Eval("SubSpecialty"))) %></td><td><%# Server.HtmlEncode(Convert.ToString(Eval("Urgency"))) %></td><td><%# Server.HtmlEncode(Convert.ToString(Eval("CreatedDt"))) %></td><td><asp:ImageButton runat="server" ImageUrl='<%# Eval("Complete") %>' AlternateText='<%# Eval("CompleteString") %>' CommandArgument='<%# Eval("ReferralID") %>' OnClick="ReferralComplete_Click" /></td><td><asp:Panel ID="pnlHReferralConsultations" runat="server">
        </asp:Panel></td></tr>
      </ItemTemplate>
    </asp:ListView>
    <h2><asp:LinkButton ID="xdivHConsultationsIHaveCreated" runat="server" OnClick="xdivHConsultationsIHaveCreated_Click" Text="Consultation history" /></h2>
    <asp:ListView ID="lstvHConsultationsIHaveCreated" runat="server" OnItemDataBound="lstvHConsultationsIHaveCreated_ItemDataBound">
      <LayoutTemplate>
        <table><tr><th>Consultation</th><th>Patient</th><th>Referral</th><th>Created</th><th>Complete</th></tr><asp:PlaceHolder ID="itemPlaceholder" runat="server" /></table>
      </LayoutTemplate>
      <EmptyDataTemplate><p>None.</p></EmptyDataTemplate>
      <ItemTemplate>
        <tr><td><asp:LinkButton ID="lnkBody" runat="server" documentID='<%# Eval("documentID") %>'><%# Server.HtmlEncode(Convert.ToString(Eval("Body"))) %></asp:LinkButton></td><td><asp:LinkButton ID="lnkPatient" runat="server" patientID='<%# Eval("patientID") %>'><%# Server.HtmlEncode(Convert.ToString(Eval("Patient"))) %></asp:LinkButton></td><td><asp:LinkButton ID="lnkReferral" runat="server" referralID='<%# Eval("referralID") %>'><%# Server.HtmlEncode(Convert.ToString(Eval("ReferralSummary"))) %></asp:LinkButton></td><td><%# Server.HtmlEncode(Convert.ToString(Eval("CreatedDt"))) %></td><td><asp:ImageButton ID="imgbtnComplete" runat="server" ImageUrl='<%# Eval("Complete") %>' AlternateText='<%# Eval("CompleteString") %>' CommandArgument='<%# Eval("ConsultationID") %>' OnClick="ConsultationComplete_Click" /></td></tr>
      </ItemTemplate>
    </asp:ListView>
    <h2><asp:LinkButton ID="xdivHReferralsAssignedToMe" runat="server" OnClick="xdivHReferralsAssignedToMe_Click" Text="Referrals assigned to me, history" /></h2>
    <asp:ListView ID="lstvHReferralsAssignedToMe" runat="server" OnItemDataBound="lstvHReferralsAssignedToMe_ItemDataBound" OnItemCommand="lstvHReferralsAssignedToMe_ItemCommand">
      <LayoutTemplate>
        <table><tr><th><asp:LinkButton runat="server" CommandName="HRATMSummary" CommandArgument="Dec" OnClick="HRATMSort_Click" Text="Summary" /></th><th><asp:LinkButton runat="server" CommandName="HRATMPatient" CommandArgument="Dec" OnClick="HRATMSort_Click" Text="Patient" /></th><th><asp:LinkButton runat="server" CommandName="HRATMSpecialty" CommandArgument="Dec" OnClick="HRATMSort_Click" Text="Specialty" /></th><th><asp:LinkButton runat="server" CommandName="HRATMSubSpecialty" CommandArgument="Dec" OnClick="HRATMSort_Click" Text="Sub-specialty" /></th><th><asp:LinkButton runat="server" CommandName="HRATMAuthor" CommandArgument="Dec" OnClick="HRATMSort_Click" Text="Author" /></th><th><asp:LinkButton runat="server" CommandName="HRATMCreated" CommandArgument="Dec" OnClick="HRATMSort_Click" Text="Created" /></th><th>Consultations</th></tr><asp:PlaceHolder ID="itemPlaceholder" runat="server" /></table>
      </LayoutTemplate>
      <EmptyDataTemplate><p>None.</p></EmptyDataTemplate>
      <ItemTemplate>
        <tr><td><asp:LinkButton ID="lnkSummary" runat="server" referralID='<%# Eval("ReferralID") %>'><%# Server.HtmlEncode(Convert.ToString(Eval("Summary"))) %></asp:LinkButton></td><td><asp:LinkButton ID="lnkPatient" runat="server" patientID='<%# Eval("patientID") %>'><%# Server.HtmlEncode(Convert.ToString(Eval("Patient"))) %></asp:LinkButton></td><td><%# Server.HtmlEncode(Convert.ToString(Eval("Specialty"))) %></td><td><%# Server.HtmlEncode(Convert.ToString(Eval("SubSpecialty"))) %></td><td><%# Server.HtmlEncode(Convert.ToString(Eval("Author"))) %></td><td><%# Server.HtmlEncode(Convert.ToString(Eval("CreatedDt"))) %></td><td><asp:Panel ID="pnlHRATMReferralConsultations" runat="server">
        </asp:Panel></td></tr>
      </ItemTemplate>
    </asp:ListView>
    <h2><asp:LinkButton ID="xdivSharesIHaveCreated" runat="server" Text="Shares I have created" /></h2>
    <asp:ListView ID="lstvSharesIHaveCreated" runat="server">
      <LayoutTemplate>
        <table><tr><th>Name</th><th>Created</th><th>Expires</th><th>Days left</th><th>Active</th></tr><asp:PlaceHolder ID="itemPlaceholder" runat="server" /></table>
      </LayoutTemplate>
      <EmptyDataTemplate><p>None.</p></EmptyDataTemplate>
      <ItemTemplate>
        <tr><td><%# Server.HtmlEncode(Convert.ToString(Eval("Name"))) %></td><td><%# Server.HtmlEncode(Convert.ToString(Eval("CreatedDt"))) %></td><td><%# Server.HtmlEncode(Convert.ToString(Eval("ExpireDate"))) %></td><td><%# Server.HtmlEncode(Convert.ToString(Eval("DaysLeft"))) %></td><td><asp:Image runat="server" ImageUrl='<%# Eval("Active") %>' AlternateText='<%# Eval("ActiveString") %>' /></td></tr>
      </ItemTemplate>
    </asp:ListView>
    <h2><asp:LinkButton ID="xdivSharesIHaveClaimed" runat="server" Text="Shares I have claimed" /></h2>
    <asp:ListView ID="lstvSharesIHaveClaimed" runat="server">
      <LayoutTemplate>
        <table><tr><th>Name</th><th>Created</th><th>Expires</th><th>Days left</th><th>Active</th></tr><asp:PlaceHolder ID="itemPlaceholder" runat="server" /></table>
      </LayoutTemplate>
      <EmptyDataTemplate><p>None.</p></EmptyDataTemplate>
      <ItemTemplate>
        <tr><td><%# Server.HtmlEncode(Convert.ToString(Eval("Name"))) %></td><td><%# Server.HtmlEncode(Convert.ToString(Eval("CreatedDt"))) %></td><td><%# Server.HtmlEncode(Convert.ToString(Eval("ExpireDate"))) %></td><td><%# Server.HtmlEncode(Convert.ToString(Eval("DaysLeft"))) %></td><td><asp:Image runat="server" ImageUrl='<%# Eval("Active") %>' AlternateText='<%# Eval("ActiveString") %>' /></td></tr>
      </ItemTemplate>
    </asp:ListView>
      </ContentTemplate>
    </asp:UpdatePanel>
  </form>
</body>
</html>
