<%@ Control Language="C#" Inherits="SecondOpinion.AssignDocControl" %>
<asp:ScriptManagerProxy ID="ScriptManagerProxy1" runat="server" />
<asp:UpdatePanel ID="UpdatePanel1" runat="server">
  <ContentTemplate>
    <asp:LinkButton ID="lnkDummy" runat="server" Text="" OnClientClick="return false;" />
    <ajaxToolkit:ModalPopupExtender ID="mpeSelectDoctor" runat="server" TargetControlID="lnkDummy" PopupControlID="pnlAssignDoctor" />
    <asp:Panel ID="pnlAssignDoctor" runat="server">
      <h3>Assign a doctor</h3>
      <asp:ListView ID="lstvDoctors" runat="server" OnItemCommand="lstvDoctors_ItemCommand">
        <LayoutTemplate><ul><asp:PlaceHolder ID="itemPlaceholder" runat="server" /></ul></LayoutTemplate>
        <ItemTemplate><li><asp:LinkButton ID="lnkAddDoctor" runat="server" CommandName="AddDoctor" CommandArgument='<%# Eval("DoctorId") %>'><%# Server.HtmlEncode(Convert.ToString(Eval("DoctorName"))) %></asp:LinkButton></li></ItemTemplate>
      </asp:ListView>
      <p><asp:LinkButton ID="lnkCancel" runat="server" Text="Cancel" /></p>
    </asp:Panel>
  </ContentTemplate>
</asp:UpdatePanel>
