<%@ Control Language="C#" Inherits="SecondOpinion.AddressesControl" %>
<%@ Register TagPrefix="fi" Namespace="LanraZo.Web.FormInput" Assembly="LanraZo.Web.FormInput" %>
<asp:ScriptManagerProxy ID="ScriptManagerProxy1" runat="server" />
<script type="text/javascript">
  // Shows each given row's state list (lstState_<id>) for the US (or no country) and its state box (txtState_<id>) for any other country, as ItemDataBound does.
  function countryChange(el) {
    $(el).each(function () {
      var row = $(this).closest('fieldset'), c = $(this).find('option:selected').text();
      var us = c == '' || c == 'US' || c.toLowerCase() == 'united states of america';
      row.find('[class^="lstState_"]').toggle(us);
      row.find('[class^="txtState_"]').toggle(!us);
    });
  }
</script>
<asp:UpdatePanel ID="UpdatePanel1" runat="server">
  <ContentTemplate>
    <fi:FormInputField ID="fldAddresses" runat="server"></fi:FormInputField>
      <asp:ListView ID="lstvAddresses" runat="server" OnItemCommand="lstvAddresses_ItemCommand" OnItemDataBound="lstvAddresses_ItemDataBound" OnItemDeleting="lstvAddresses_ItemDeleting">
        <LayoutTemplate>
          <asp:PlaceHolder ID="itemPlaceholder" runat="server" />
          <p><asp:LinkButton ID="lnkNewAddress" runat="server" CommandName="New" Text="Add an address" OnClientClick="if (document.getElementById('hidEditClicked')) document.getElementById('hidEditClicked').value='T';" /></p>
        </LayoutTemplate>
        <EmptyDataTemplate>
          <p>No addresses. <asp:LinkButton ID="lnkNewAddress" runat="server" CommandName="New" Text="Add an address" OnClientClick="if (document.getElementById('hidEditClicked')) document.getElementById('hidEditClicked').value='T';" /></p>
        </EmptyDataTemplate>
        <ItemTemplate>
          <fieldset>
            <legend>Address</legend>
            <fi:FormInputField ID="fldAddressType" runat="server"><p>Type<br /><asp:DropDownList ID="lstAddressType" runat="server" ToolTip="Address type"><asp:ListItem>Home</asp:ListItem><asp:ListItem>Work</asp:ListItem><asp:ListItem>Mailing</asp:ListItem><asp:ListItem>Other</asp:ListItem></asp:DropDownList></p></fi:FormInputField>
            <fi:FormInputField ID="fldCountry" runat="server"><p>Country<br /><asp:DropDownList ID="lstCountry" runat="server" ToolTip="Country" CssClass="lstCountry"><asp:ListItem Value="US">United States of America</asp:ListItem><asp:ListItem Value="CA">Canada</asp:ListItem><asp:ListItem Value="Other">Other</asp:ListItem></asp:DropDownList></p></fi:FormInputField>
            <fi:FormInputField ID="fldStreet1" runat="server"><p>Street<br /><asp:TextBox ID="txtStreet1" runat="server" ToolTip="Street" Text='<%# Eval("Street1") %>' /></p></fi:FormInputField>
            <fi:FormInputField ID="fldStreet2" runat="server"><p>Street (line 2)<br /><asp:TextBox ID="txtStreet2" runat="server" ToolTip="Street (line 2)" Text='<%# Eval("Street2") %>' /></p></fi:FormInputField>
            <fi:FormInputField ID="fldCity" runat="server"><p>City<br /><asp:TextBox ID="txtCity" runat="server" ToolTip="City" Text='<%# Eval("City") %>' /></p></fi:FormInputField>
            <fi:FormInputField ID="fldState" runat="server"><p>State or province<br /><asp:DropDownList ID="lstState" runat="server" ToolTip="State"><asp:ListItem Value=""></asp:ListItem><asp:ListItem>AL</asp:ListItem><asp:ListItem>AK</asp:ListItem><asp:ListItem>AZ</asp:ListItem><asp:ListItem>AR</asp:ListItem><asp:ListItem>CA</asp:ListItem><asp:ListItem>CO</asp:ListItem><asp:ListItem>CT</asp:ListItem><asp:ListItem>DE</asp:ListItem><asp:ListItem>DC</asp:ListItem><asp:ListItem>FL</asp:ListItem><asp:ListItem>GA</asp:ListItem><asp:ListItem>HI</asp:ListItem><asp:ListItem>ID</asp:ListItem><asp:ListItem>IL</asp:ListItem><asp:ListItem>IN</asp:ListItem><asp:ListItem>IA</asp:ListItem><asp:ListItem>KS</asp:ListItem><asp:ListItem>KY</asp:ListItem><asp:ListItem>LA</asp:ListItem><asp:ListItem>ME</asp:ListItem><asp:ListItem>MD</asp:ListItem><asp:ListItem>MA</asp:ListItem><asp:ListItem>MI</asp:ListItem><asp:ListItem>MN</asp:ListItem><asp:ListItem>MS</asp:ListItem><asp:ListItem>MO</asp:ListItem><asp:ListItem>MT</asp:ListItem><asp:ListItem>NE</asp:ListItem><asp:ListItem>NV</asp:ListItem><asp:ListItem>NH</asp:ListItem><asp:ListItem>NJ</asp:ListItem><asp:ListItem>NM</asp:ListItem><asp:ListItem>NY</asp:ListItem><asp:ListItem>NC</asp:ListItem><asp:ListItem>ND</asp:ListItem><asp:ListItem>OH</asp:ListItem><asp:ListItem>OK</asp:ListItem><asp:ListItem>OR</asp:ListItem><asp:ListItem>PA</asp:ListItem><asp:ListItem>RI</asp:ListItem><asp:ListItem>SC</asp:ListItem><asp:ListItem>SD</asp:ListItem><asp:ListItem>TN</asp:ListItem><asp:ListItem>TX</asp:ListItem><asp:ListItem>UT</asp:ListItem><asp:ListItem>VT</asp:ListItem><asp:ListItem>VA</asp:ListItem><asp:ListItem>WA</asp:ListItem><asp:ListItem>WV</asp:ListItem><asp:ListItem>WI</asp:ListItem><asp:ListItem>WY</asp:ListItem></asp:DropDownList><asp:TextBox ID="txtState" runat="server" ToolTip="State or province" Text='<%# Eval("State") %>' /></p></fi:FormInputField>
            <fi:FormInputField ID="fldPostalCode" runat="server"><p>Postal code<br /><asp:TextBox ID="txtPostalCode" runat="server" ToolTip="Postal code" Text='<%# Eval("PostalCode") %>' /></p></fi:FormInputField>
            <p><asp:LinkButton ID="lnkDeleteAddress" runat="server" CommandName="Delete" CommandArgument='<%# Eval("AddressID") %>' Text="Remove this address" OnClientClick="if (document.getElementById('hidEditClicked')) document.getElementById('hidEditClicked').value='T';" /></p>
          </fieldset>
        </ItemTemplate>
      </asp:ListView>
  </ContentTemplate>
</asp:UpdatePanel>
