<%@ Control Language="C#" Inherits="WoundCAREProtocol.PhoneNumbersControl" %>
<%@ Register TagPrefix="fi" Namespace="LanraZo.Web.FormInput" Assembly="LanraZo.Web.FormInput" %>
<asp:ScriptManagerProxy ID="ScriptManagerProxy1" runat="server" />
<script type="text/javascript">if (typeof registerDateTimePickers != 'function') { function registerDateTimePickers() { } }</script>
<asp:HiddenField ID="hidIsEditing" runat="server" />
<asp:UpdatePanel ID="UpdatePanel1" runat="server">
  <ContentTemplate>
    <%-- The list stays outside the field: Mono cannot load the view state of a ListView given focus attributes. --%>
    <fi:FormInputField ID="fldPhoneNumbers" runat="server" />
    <asp:ListView ID="lstvPhoneNumbers" runat="server" OnItemCommand="lstvPhoneNumbers_ItemCommand" OnItemDataBound="lstvPhoneNumbers_ItemDataBound" OnItemDeleting="lstvPhoneNumbers_ItemDeleting">
        <LayoutTemplate>
          <table>
            <tr><th>Type</th><th>Number</th><th>Carrier</th><th>Other carrier domain</th><th></th></tr>
            <tr id="itemPlaceholder" runat="server" />
          </table>
          <asp:LinkButton ID="lnkNewPhone" runat="server" CommandName="NewPhone" Text="Add a phone number" CausesValidation="false" OnClientClick="document.getElementById('hidEditClicked').value='T';" />
        </LayoutTemplate>
        <ItemTemplate>
          <tr>
            <td><asp:DropDownList ID="lstPhoneNumberType" runat="server">
              <asp:ListItem>Home</asp:ListItem><asp:ListItem>Work</asp:ListItem><asp:ListItem>Mobile</asp:ListItem><asp:ListItem>Fax</asp:ListItem><asp:ListItem>Other</asp:ListItem>
            </asp:DropDownList></td>
            <td><asp:TextBox ID="txtNumber" runat="server" Text='<%# Eval("Number") %>' /></td>
            <td><asp:DropDownList ID="ddlDomains" runat="server" /></td>
            <td><asp:TextBox ID="txtDomain" runat="server" Text='<%# Eval("Domain") %>' /></td>
            <td><asp:LinkButton ID="lnkDeletePhone" runat="server" CommandName="DeletePhone" CommandArgument='<%# Eval("PhoneNumberID") %>' Text="Delete" CausesValidation="false" OnClientClick="document.getElementById('hidEditClicked').value='T';" /></td>
          </tr>
        </ItemTemplate>
        <EmptyDataTemplate>
          <asp:LinkButton ID="lnkNewPhone" runat="server" CommandName="NewPhone" Text="Add a phone number" CausesValidation="false" OnClientClick="document.getElementById('hidEditClicked').value='T';" />
        </EmptyDataTemplate>
    </asp:ListView>
  </ContentTemplate>
</asp:UpdatePanel>
