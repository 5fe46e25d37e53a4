<%@ Page Language="C#" Inherits="SecondOpinion.account" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>My account</title></head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <asp:ScriptManagerProxy ID="ScriptManagerProxy1" runat="server" />
    <h1>My account <asp:Label ID="lblName" runat="server" /></h1>
    <fieldset>
      <legend>Contact information</legend>
      <p><asp:HyperLink ID="lnkUpdateContactInfo" runat="server" Text="Update contact information" /></p>
      <p>First name: <asp:Label ID="lblFirstName" runat="server" /></p>
      <p>Last name: <asp:Label ID="lblLastName" runat="server" /></p>
      <p>E-mail: <asp:Label ID="lblEmail" runat="server" /></p>
      <p>Phone numbers:</p>
      <asp:ListView ID="lstvPhoneNumbers" runat="server">
        <LayoutTemplate><ul><asp:PlaceHolder ID="itemPlaceholder" runat="server" /></ul></LayoutTemplate>
        <EmptyDataTemplate><p>None.</p></EmptyDataTemplate>
        <ItemTemplate><li><%# Server.HtmlEncode(Convert.ToString(Eval("PhoneNumberType"))) %>: <%# Server.HtmlEncode(Convert.ToString(Eval("Number"))) %></li></ItemTemplate>
      </asp:ListView>
      <p>Addresses:</p>
      <asp:ListView ID="lstvAddresses" runat="server">
        <LayoutTemplate><ul><li id="itemPlaceholder" runat="server" /></ul></LayoutTemplate>
        <EmptyDataTemplate><p>None.</p></EmptyDataTemplate>
        <ItemTemplate><li><%# Server.HtmlEncode(Convert.ToString(Eval("AddressType"))) %>: <%# Server.HtmlEncode(Eval("Street1") + " " + Eval("Street2") + ", " + Eval("City") + " " + Eval("State") + " " + Eval("PostalCode") + " " + Eval("Country")) %></li></ItemTemplate>
      </asp:ListView>
    </fieldset>
    <fieldset>
      <legend>Account</legend>
      <p><asp:HyperLink ID="lnkChangePassword" runat="server" Text="Change password" /></p>
      <p>Account type: <asp:Label ID="lblAccountType" runat="server" /> <asp:LinkButton ID="lnkChangeAccountType" runat="server" Text="Change account type" Visible="false" /></p>
    </fieldset>
    <fieldset>
      <legend>Sites</legend>
      <asp:UpdatePanel ID="upnlSites" runat="server">
        <ContentTemplate>
          <asp:ListView ID="lstvSites" runat="server" OnItemCommand="lstvSites_ItemCommand">
            <LayoutTemplate><table><tr><th>Site</th><th></th></tr><asp:PlaceHolder ID="itemPlaceholder" runat="server" /></table></LayoutTemplate>
            <EmptyDataTemplate><p>No sites.</p></EmptyDataTemplate>
            <ItemTemplate><tr><td><%# Server.HtmlEncode(Convert.ToString(Eval("Name"))) %></td><td><asp:LinkButton ID="lnkRemoveSite" runat="server" CommandName="RemoveSite" CommandArgument='<%# Eval("SiteID") %>' Text="Remove" /></td></tr></ItemTemplate>
          </asp:ListView>
          <p><asp:LinkButton ID="lnkAddSite" runat="server" Text="Add a site" OnClick="lnkAddSite_Click" /><asp:Button ID="dummylnkAddSite" runat="server" Text="Add a site" style="display:none" /></p>
          <ajaxToolkit:ModalPopupExtender ID="mpeAddSite" runat="server" TargetControlID="dummylnkAddSite" PopupControlID="pnlAddSite" />
          <asp:Panel ID="pnlAddSite" runat="server">
            <p><label for="txtSiteName">Site name</label><br /><asp:TextBox ID="txtSiteName" runat="server" /></p>
            <p><label for="txtSitePassword">Site password</label><br /><asp:TextBox ID="txtSitePassword" runat="server" TextMode="Password" /></p>
            <p><asp:Label ID="lblError" runat="server" /></p>
            <p><asp:Button ID="btnSubmit" runat="server" Text="Add site" OnClick="btnSubmit_Click" /> <asp:Button ID="btnCancelAddSite" runat="server" Text="Cancel" /></p>
          </asp:Panel>
        </ContentTemplate>
      </asp:UpdatePanel>
    </fieldset>
    <fieldset id="fldOpenEMR" runat="server">
      <legend>OpenEMR</legend>
      <p><asp:HyperLink ID="lnkChangeOEMRAccount" runat="server" NavigateUrl="~/editaccountoemr.aspx" Text="Change OpenEMR account" /></p>
      <p>Address: <asp:Label ID="lblOEMRURL" runat="server" /></p>
      <p>User name: <asp:Label ID="lblOEMRUsername" runat="server" /></p>
    </fieldset>
    <fieldset id="fldZimbra" runat="server">
      <legend>Zimbra</legend>
      <p><asp:HyperLink ID="lnkChangeZimbraAccount" runat="server" Text="Change Zimbra account" /></p>
      <p>Address: <asp:Label ID="lblZimbraURL" runat="server" /></p>
      <p>User name: <asp:Label ID="lblZimbraUsername" runat="server" /></p>
    </fieldset>
  </form>
</body>
</html>
