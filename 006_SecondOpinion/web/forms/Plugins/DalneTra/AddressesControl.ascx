<%@ Control Language="C#" Inherits="DalneTra.AddressesControl" %>
<%@ Register TagPrefix="fi" Namespace="LanraZo.Web.FormInput" Assembly="LanraZo.Web.FormInput" %>
<asp:ScriptManagerProxy ID="ScriptManagerProxy1" runat="server" />
<script type="text/javascript">
  // The startup script runs this for each country list (.lstCountry): its row shows the state list
  // (lstState_<id>) for the United States or no country, else the state box (txtState_<id>). The row is
  // found by its fieldset: the browser keeps the list's first class attribute, not the id one after it.
  function countryChange(el) {
    $(el).each(function () {
      var c = $(this).find('option:selected').text(), us = c == 'US' || c.toLowerCase() == 'united states of america' || c == '';
      var row = $(this).closest('fieldset');
      row.find('[class^="lstState_"]').toggle(us);
      row.find('[class^="txtState_"]').toggle(!us);
    });
  }
</script>
<asp:UpdatePanel ID="UpdatePanel1" runat="server">
  <ContentTemplate>
    <%-- The list stays outside the field: Mono cannot load the view state of a ListView given focus attributes. --%>
    <fi:FormInputField ID="fldAddresses" runat="server"></fi:FormInputField>
      <asp:ListView ID="lstvAddresses" runat="server" OnItemCommand="lstvAddresses_ItemCommand" OnItemDataBound="lstvAddresses_ItemDataBound" OnItemDeleting="lstvAddresses_ItemDeleting">
        <LayoutTemplate><div><asp:PlaceHolder ID="itemPlaceholder" runat="server" /></div>
          <p><asp:LinkButton ID="btnNewAddress" runat="server" CommandName="New" Text="Add address" OnClientClick="document.getElementById('hidEditClicked').value='T';" /></p></LayoutTemplate>
        <ItemTemplate>
          <fieldset>
            <fi:FormInputField ID="fldAddressType" runat="server"><p>Address type
              <asp:DropDownList ID="lstAddressType" runat="server"><asp:ListItem Text="Home" /><asp:ListItem Text="Work" /><asp:ListItem Text="Other" /></asp:DropDownList></p></fi:FormInputField>
            <fi:FormInputField ID="fldCountry" runat="server"><p>Country
              <asp:DropDownList ID="lstCountry" runat="server" CssClass="lstCountry"><asp:ListItem Text="United States of America" /><asp:ListItem Text="Canada" /><asp:ListItem Text="Other" /></asp:DropDownList></p></fi:FormInputField>
            <fi:FormInputField ID="fldStreet1" runat="server"><p>Street <asp:TextBox ID="txtStreet1" runat="server" Text='<%# Eval("Street1") %>' /></p></fi:FormInputField>
            <fi:FormInputField ID="fldStreet2" runat="server"><p>Street (line 2) <asp:TextBox ID="txtStreet2" runat="server" Text='<%# Eval("Street2") %>' /></p></fi:FormInputField>
            <fi:FormInputField ID="fldCity" runat="server"><p>City <asp:TextBox ID="txtCity" runat="server" Text='<%# Eval("City") %>' /></p></fi:FormInputField>
            <p>State
              <asp:DropDownList ID="lstState" runat="server"><asp:ListItem Text="" Value="" /><asp:ListItem Text="CA" /><asp:ListItem Text="MA" /><asp:ListItem Text="NY" /><asp:ListItem Text="TX" /></asp:DropDownList>
              <asp:TextBox ID="txtState" runat="server" Text='<%# Eval("State") %>' /></p>
            <p>Postal code <asp:TextBox ID="txtPostalCode" runat="server" Text='<%# Eval("PostalCode") %>' /></p>
            <asp:LinkButton ID="btnDeleteAddress" runat="server" CommandName="Delete" CommandArgument='<%# Eval("AddressID") %>' Text="Remove address" OnClientClick="document.getElementById('hidEditClicked').value='T';" />
          </fieldset>
        </ItemTemplate>
        <EmptyDataTemplate>
          <p>No addresses. <asp:LinkButton ID="btnNewAddress" runat="server" CommandName="New" Text="Add address" OnClientClick="document.getElementById('hidEditClicked').value='T';" /></p>
        </EmptyDataTemplate>
      </asp:ListView>
  </ContentTemplate>
</asp:UpdatePanel>
