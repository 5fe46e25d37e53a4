<%@ Control Language="C#" Inherits="SecondOpinion.UserControls.HReferralsIHaveCreatedControl" %>
<asp:Timer ID="tmrUpdate" runat="server" Interval="60000" />
<asp:ListView ID="lstvHReferralsIHaveCreated" runat="server" OnItemDataBound="lstvHReferralsIHaveCreated_ItemDataBound">
  <LayoutTemplate>
    <table><tr><th><asp:LinkButton ID="lnkSortSummary" runat="server" CommandName="HRIHCSummary" CommandArgument="Dec" OnClick="HRIHCSort_Click" Text="Summary" /></th><th><asp:LinkButton ID="lnkSortPatient" runat="server" CommandName="HRIHCPatient" CommandArgument="Dec" OnClick="HRIHCSort_Click" Text="Patient" /></th><th><asp:LinkButton ID="lnkSortSpecialty" runat="server" CommandName="HRIHCSpecialty" CommandArgument="Dec" OnClick="HRIHCSort_Click" Text="Specialty" /></th><th><asp:LinkButton ID="lnkSortSubSpecialty" runat="server" CommandName="HRIHCSubSpecialty" CommandArgument="Dec" OnClick="HRIHCSort_Click" Text="Sub-specialty" /></th><th><asp:LinkButton ID="lnkSortUrgency" runat="server" CommandName="HRIHCUrgency" CommandArgument="Dec" OnClick="HRIHCSort_Click" Text="Urgency" /></th><th><asp:LinkButton ID="lnkSortCreated" runat="server" CommandName="HRIHCCreated" CommandArgument="Dec" OnClick="HRIHCSort_Click" Text="Created" /></th><th>Complete</th><th>Consultations</th></tr>
    <asp:PlaceHolder ID="itemPlaceholder" runat="server" /></table>
  </LayoutTemplate>
  <EmptyDataTemplate><p>No referrals.</p></EmptyDataTemplate>
  <ItemTemplate>
    <tr><td><asp:LinkButton ID="lnkSummary" runat="server" referralID='<%# Eval("ReferralID") %>'><%# Server.HtmlEncode(Convert.ToString(Eval("Summary"))) %></asp:LinkButton></td><td><asp:LinkButton ID="lnkPatient" runat="server" patientID='<%# Eval("patientID") %>'><%# Server.HtmlEncode(Convert.ToString(Eval("Patient"))) %></asp:LinkButton></td><td><%# Server.HtmlEncode(Convert.ToString(Eval("Specialty"))) %></td><td><%# Server.HtmlEncode(Convert.ToString(Eval("SubSpecialty"))) %></td><td><%# Server.HtmlEncode(Convert.ToString(Eval("Urgency"))) %></td><td><%# Eval("CreatedDt", "{0:MM/dd/yyyy}") %></td><td><asp:ImageButton ID="btnComplete" runat="server" ImageUrl='<%# Eval("Complete") %>' AlternateText='<%# Eval("CompleteString") %>' CommandArgument='<%# Eval("ReferralID") %>' OnClick="ReferralComplete_Click" /></td><td><asp:Panel ID="pnlHReferralConsultations" runat="server">
    </asp:Panel></td></tr>
  </ItemTemplate>
</asp:ListView>
