<%@ Control Language="C#" Inherits="SecondOpinion.ContactsControl" %>
<%@ Register TagPrefix="fi" Namespace="LanraZo.Web.FormInput" Assembly="LanraZo.Web.FormInput" %>
<%@ Register TagPrefix="uc" TagName="PhoneNumbersControl" Src="~/PhoneNumbersControl.ascx" %>
<asp:ScriptManagerProxy ID="ScriptManagerProxy1" runat="server" />
<asp:UpdatePanel ID="UpdatePanel1" runat="server">
  <ContentTemplate>
    <asp:ListView ID="lstvContacts" runat="server" OnItemCommand="lstvContacts_ItemCommand" OnItemDataBound="lstvContacts_ItemDataBound" OnItemDeleting="lstvContacts_ItemDeleting">
      <LayoutTemplate>
        <asp:PlaceHolder ID="itemPlaceholder" runat="server" />
        <p><asp:LinkButton ID="lnkNewContact" runat="server" CommandName="NewContact" Text="Add a contact" /></p>
      </LayoutTemplate>
      <EmptyDataTemplate>
        <p>No additional contacts. <asp:LinkButton ID="lnkNewContact" runat="server" CommandName="NewContact" Text="Add a contact" /></p>
      </EmptyDataTemplate>
      <ItemTemplate>
        <fieldset>
          <legend>Contact</legend>
          <fi:FormInputField ID="fldFirstName" runat="server"><p>First name<br /><asp:TextBox ID="txtFirstName" runat="server" ToolTip="First name" Text='<%# Eval("FirstName") %>' /></p></fi:FormInputField>
          <fi:FormInputField ID="fldLastName" runat="server"><p>Last name<br /><asp:TextBox ID="txtLastName" runat="server" ToolTip="Last name" Text='<%# Eval("LastName") %>' /></p></fi:FormInputField>
          <fi:FormInputField ID="fldEmail" runat="server"><p>E-mail<br /><asp:TextBox ID="txtEmail" runat="server" ToolTip="E-mail" Text='<%# Eval("Email") %>' /></p></fi:FormInputField>
          <fi:FormInputField ID="fldDescription" runat="server"><p>Description<br /><asp:TextBox ID="txtDescription" runat="server" ToolTip="Description" Text='<%# Eval("Description") %>' /></p></fi:FormInputField>
          <p>Phone numbers</p>
          <uc:PhoneNumbersControl ID="PhoneNumbersControl" runat="server" />
          <p><asp:LinkButton ID="lnkDeleteContact" runat="server" CommandName="DeleteContact" CommandArgument='<%# Eval("ContactID") %>' Text="Remove this contact" /></p>
        </fieldset>
      </ItemTemplate>
    </asp:ListView>
  </ContentTemplate>
</asp:UpdatePanel>
