<%@ Control Language="C#" Inherits="SecondOpinion.PhoneNumbersControl" %>
<%@ Register TagPrefix="fi" Namespace="LanraZo.Web.FormInput" Assembly="LanraZo.Web.FormInput" %>
<asp:ScriptManagerProxy ID="ScriptManagerProxy1" runat="server" />
<asp:PlaceHolder ID="PlaceHolder1" runat="server"><script type="text/javascript">if (typeof registerDateTimePickers != 'function') { function registerDateTimePickers() { } }</script></asp:PlaceHolder>
<asp:HiddenField ID="hidIsEditing" runat="server" />
<asp:HiddenField ID="hidUseSMSGatewayTypeEmail" runat="server" />
<asp:HiddenField ID="hidPhoneNumbersViewState" runat="server" />
<%-- Conditional: Mono names an Always panel among the panels to refresh even inside a refreshed one (a contact of ContactsControl), and the browser stops at one it cannot find before the update (a new contact's, or one whose client ID Mono writes with ListView suffixes); inside a refreshed panel this one is rendered with it. --%>
<asp:UpdatePanel ID="UpdatePanel1" runat="server" UpdateMode="Conditional">
  <ContentTemplate>
    <fi:FormInputField ID="fldPhoneNumbers" runat="server">
      <asp:ListView ID="lstvPhoneNumbers" runat="server" OnItemCommand="lstvPhoneNumbers_ItemCommand" OnItemDataBound="lstvPhoneNumbers_ItemDataBound" OnItemDeleting="lstvPhoneNumbers_ItemDeleting">
        <LayoutTemplate>
          <table><tr><th>Type</th><th>Number</th><th>Mobile carrier (SMS domain)</th><th></th></tr><asp:PlaceHolder ID="itemPlaceholder" runat="server" /></table>
          <p><asp:LinkButton ID="lnkNewPhone" runat="server" CommandName="NewPhone" Text="Add a phone number" /></p>
        </LayoutTemplate>
        <ItemTemplate>
          <tr>
            <td><asp:DropDownList ID="lstPhoneNumberType" runat="server" ToolTip="Phone number type"><asp:ListItem>Home</asp:ListItem><asp:ListItem>Work</asp:ListItem><asp:ListItem>Mobile</asp:ListItem><asp:ListItem>Fax</asp:ListItem></asp:DropDownList></td>
            <td><asp:TextBox ID="txtNumber" runat="server" ToolTip="Phone number" Text='<%# Eval("Number") %>' /></td>
            <td><asp:DropDownList ID="ddlDomains" runat="server" ToolTip="Mobile carrier" /> other: <asp:TextBox ID="txtDomain" runat="server" ToolTip="SMS domain" Text='<%# Eval("Domain") %>' /></td>
            <td><asp:LinkButton ID="lnkDeletePhone" runat="server" CommandName="DeletePhone" CommandArgument='<%# Eval("PhoneNumberID") %>' Text="Remove" /></td>
          </tr>
        </ItemTemplate>
      </asp:ListView>
    </fi:FormInputField>
    <asp:Button ID="btnDummyRefresh" runat="server" Text="Refresh" OnClick="btnDummyRefresh_Click" style="display:none" />
  </ContentTemplate>
</asp:UpdatePanel>
