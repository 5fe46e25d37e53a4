<%@ Control Language="C#" Inherits="DalneTra.PhoneNumbersControl" %>
<%@ Register TagPrefix="fi" Namespace="LanraZo.Web.FormInput" Assembly="LanraZo.Web.FormInput" %>
<asp:ScriptManagerProxy ID="ScriptManagerProxy1" runat="server" />
<%-- Adding or removing a phone runs this; the form's dates are plain text boxes, with no pickers to register. --%>
<script type="text/javascript">function registerDateTimePickers() { }</script>
<asp:PlaceHolder ID="PlaceHolder1" runat="server" />
<asp:HiddenField ID="hidIsEditing" runat="server" />
<asp:HiddenField ID="hidUseSMSGatewayTypeEmail" runat="server" />
<asp:HiddenField ID="hidPhoneNumbersViewState" runat="server" />
<asp:UpdatePanel ID="UpdatePanel1" runat="server">
  <ContentTemplate>
    <%-- The list stays outside the field: Mono cannot load the view state of a ListView given focus attributes. --%>
    <fi:FormInputField ID="fldPhoneNumbers" runat="server"></fi:FormInputField>
      <asp:ListView ID="lstvPhoneNumbers" runat="server" OnItemCommand="lstvPhoneNumbers_ItemCommand" OnItemDataBound="lstvPhoneNumbers_ItemDataBound" OnItemDeleting="lstvPhoneNumbers_ItemDeleting">
        <LayoutTemplate><div><asp:PlaceHolder ID="itemPlaceholder" runat="server" /></div>
          <p><asp:LinkButton ID="btnNewPhone" runat="server" CommandName="NewPhone" Text="Add phone" OnClientClick="document.getElementById('hidEditClicked').value='T';" /></p></LayoutTemplate>
        <ItemTemplate>
          <p>Phone type
            <asp:DropDownList ID="lstPhoneNumberType" runat="server" CssClass="lstPhoneNumberType"><asp:ListItem Text="Home" /><asp:ListItem Text="Mobile" /><asp:ListItem Text="Work" /><asp:ListItem Text="Other" /></asp:DropDownList>
            Number <asp:TextBox ID="txtNumber" runat="server" Text='<%# Eval("Number") %>' />
            Carrier <asp:DropDownList ID="ddlDomains" runat="server" />
            Other carrier domain <asp:TextBox ID="txtDomain" runat="server" Text='<%# Eval("Domain") %>' />
            <asp:LinkButton ID="btnDeletePhone" runat="server" CommandName="DeletePhone" CommandArgument='<%# Eval("PhoneNumberID") %>' Text="Remove phone" OnClientClick="document.getElementById('hidEditClicked').value='T';" /></p>
        </ItemTemplate>
        <EmptyDataTemplate>
          <p>No phone numbers. <asp:LinkButton ID="btnNewPhone" runat="server" CommandName="NewPhone" Text="Add phone" OnClientClick="document.getElementById('hidEditClicked').value='T';" /></p>
        </EmptyDataTemplate>
      </asp:ListView>
    <asp:Button ID="btnDummyRefresh" runat="server" Text="Refresh phone numbers" OnClick="btnDummyRefresh_Click" OnClientClick="document.getElementById('hidEditClicked').value='T';" />
  </ContentTemplate>
</asp:UpdatePanel>
