<%@ Control Language="C#" Inherits="SecondOpinion.ContactInfoUserControl" %>
<asp:LinkButton ID="lnkContactInfo" runat="server" Text="Contact info" OnClientClick="return false;" />
<ajaxToolkit:ModalPopupExtender ID="mpeContactInfo" runat="server" TargetControlID="lnkContactInfo" PopupControlID="pnlContactInfo" />
<asp:Panel ID="pnlContactInfo" runat="server">
  <p><asp:LinkButton ID="lnkCancel2" runat="server" Text="Close" /></p>
  <p><asp:Label ID="lblUserName" runat="server" /><br /><asp:Label ID="lblEmail" runat="server" /></p>
  <asp:ListView ID="lstvPhoneNumbers" runat="server">
    <LayoutTemplate><ul><asp:PlaceHolder ID="itemPlaceholder" runat="server" /></ul></LayoutTemplate>
    <ItemTemplate><li><%# Server.HtmlEncode(Convert.ToString(Eval("PhoneNumberType"))) %>: <%# Server.HtmlEncode(Convert.ToString(Eval("Number"))) %></li></ItemTemplate>
  </asp:ListView>
  <asp:ListView ID="lstvAddresses" runat="server">
    <LayoutTemplate><ul><asp:PlaceHolder ID="itemPlaceholder" runat="server" /></ul></LayoutTemplate>
    <ItemTemplate><li><%# Server.HtmlEncode(Convert.ToString(Eval("AddressType"))) %>: <%# Server.HtmlEncode(Eval("Street1") + " " + Eval("Street2") + ", " + Eval("City") + " " + Eval("State") + " " + Eval("PostalCode") + " " + Eval("Country")) %></li></ItemTemplate>
  </asp:ListView>
  <p><asp:LinkButton ID="lnkCancel" runat="server" Text="Close" /></p>
</asp:Panel>
