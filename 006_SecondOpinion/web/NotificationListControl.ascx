<%@ Control Language="C#" Inherits="SecondOpinion.NotificationListControl" %>
<%@ Register TagPrefix="fi" Namespace="LanraZo.Web.FormInput" Assembly="LanraZo.Web.FormInput" %>
<asp:ScriptManagerProxy ID="ScriptManagerProxy1" runat="server" />
<script type="text/javascript">if (typeof registerDateTimePickers != 'function') { function registerDateTimePickers() { } }</script>
<asp:HiddenField ID="hidIsEditing" runat="server" />
<asp:UpdatePanel ID="UpdatePanel1" runat="server">
  <ContentTemplate>
    <fi:FormInputField ID="fldPhoneNumbers" runat="server">
      <p>Notification phone numbers</p>
      <asp:ListView ID="lstvPhoneNumbers" runat="server" OnItemCommand="lstvPhoneNumbers_ItemCommand" OnItemDataBound="lstvPhoneNumbers_ItemDataBound" OnItemDeleting="lstvPhoneNumbers_ItemDeleting">
        <LayoutTemplate>
          <table><tr><th>Type</th><th>Number</th><th>Mobile carrier (SMS domain)</th><th></th></tr><asp:PlaceHolder ID="itemPlaceholder" runat="server" /></table>
          <p><asp:LinkButton ID="lnkNewPhone" runat="server" CommandName="NewPhone" Text="Add a phone number" /></p>
        </LayoutTemplate>
        <EmptyDataTemplate>
          <p>No phone numbers. <asp:LinkButton ID="lnkNewPhone" runat="server" CommandName="NewPhone" Text="Add a phone number" /></p>
        </EmptyDataTemplate>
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
    <fi:FormInputField ID="fldEmails" runat="server">
      <p>Notification e-mail addresses</p>
      <asp:ListView ID="lstvEmails" runat="server" OnItemCommand="lstvEmails_ItemCommand" OnItemDataBound="lstvEmails_ItemDataBound" OnItemDeleting="lstvEmails_ItemDeleting">
        <LayoutTemplate>
          <table><tr><th>E-mail</th><th></th></tr><asp:PlaceHolder ID="itemPlaceholder" runat="server" /></table>
          <p><asp:LinkButton ID="lnkNewEmail" runat="server" CommandName="NewEmail" Text="Add an e-mail address" /></p>
        </LayoutTemplate>
        <EmptyDataTemplate>
          <p>No e-mail addresses. <asp:LinkButton ID="lnkNewEmail" runat="server" CommandName="NewEmail" Text="Add an e-mail address" /></p>
        </EmptyDataTemplate>
        <ItemTemplate>
          <tr>
            <td><asp:TextBox ID="txtEmail" runat="server" ToolTip="E-mail address" Text='<%# Eval("EmailAddress") %>' /></td>
            <td><asp:LinkButton ID="lnkDeleteEmail" runat="server" CommandName="DeleteEmail" CommandArgument='<%# Eval("EmailID") %>' Text="Remove" /></td>
          </tr>
        </ItemTemplate>
      </asp:ListView>
    </fi:FormInputField>
  </ContentTemplate>
</asp:UpdatePanel>
