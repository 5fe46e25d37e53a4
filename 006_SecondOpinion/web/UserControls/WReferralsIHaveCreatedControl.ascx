<%@ Control Language="C#" Inherits="SecondOpinion.UserControls.WReferralsIHaveCreatedControl" %>
<asp:Timer ID="tmrUpdate" runat="server" Enabled="false" />
<h2>New referrals I have created</h2>
<asp:ListView ID="lstvReferralsIHaveCreated" runat="server" OnItemDataBound="lstvReferralsIHaveCreated_ItemDataBound">
  <LayoutTemplate>
    <table><tr><th><asp:LinkButton runat="server" CommandName="WRIHCSummary" CommandArgument="Dec" OnClick="WRIHCSort_Click" Text="Summary" /></th><th><asp:LinkButton runat="server" CommandName="WRIHCPatient" CommandArgument="Dec" OnClick="WRIHCSort_Click" Text="Patient" /></th><th><asp:LinkButton runat="server" CommandName="WRIHCSpecialty" CommandArgument="Dec" OnClick="WRIHCSort_Click" Text="Specialty" /></th><th><asp:LinkButton runat="server" CommandName="WRIHCSubSpecialty" CommandArgument="Dec" OnClick="WRIHCSort_Click" Text="Sub-specialty" /></th><th><asp:LinkButton runat="server" CommandName="WRIHCUrgency" CommandArgument="Dec" OnClick="WRIHCSort_Click" Text="Urgency" /></th><th><asp:LinkButton runat="server" CommandName="WRIHCCreated" CommandArgument="Dec" OnClick="WRIHCSort_Click" Text="Created" /></th><th>Ready</th><th>Complete</th><th>Consultations</th></tr><asp:PlaceHolder ID="itemPlaceholder" runat="server" /></table>
  </LayoutTemplate>
  <EmptyDataTemplate><p>No referrals.</p></EmptyDataTemplate>
  <ItemTemplate>
    <tr><td><asp:LinkButton ID="lnkSummary" runat="server" referralID='<%# Eval("ReferralID") %>'><%# Server.HtmlEncode(Convert.ToString(Eval("Summary"))) %></asp:LinkButton></td><td><asp:LinkButton ID="lnkPatient" runat="server" patientID='<%# Eval("patientID") %>'><%# Server.HtmlEncode(Convert.ToString(Eval("Patient"))) %></asp:LinkButton></td><td><%# Server.HtmlEncode(Convert.ToString(Eval("Specialty"))) %></td><td><%# Server.HtmlEncode(Convert.ToString(Eval("SubSpecialty"))) %></td><td><%# Server.HtmlEncode(Convert.ToString(Eval("Urgency"))) %></td><td><%# Server.HtmlEncode(Convert.ToString(Eval("CreatedDt"))) %></td><td><asp:ImageButton runat="server" ImageUrl='<%# Eval("Ready") %>' AlternateText='<%# Eval("ReadyString") %>' CommandArgument='<%# Eval("ReferralID") %>' OnClick="ToggleActive_Click" /></td><td><asp:ImageButton runat="server" ImageUrl='<%# Eval("Complete") %>' AlternateText='<%# Eval("CompleteString") %>' CommandArgument='<%# Eval("ReferralID") %>' OnClick="ReferralComplete_Click" /></td><td><asp:Panel ID="pnlReferralConsultations" runat="server">
    </asp:Panel></td></tr>
  </ItemTemplate>
</asp:ListView>
