<%@ Page Language="C#" Inherits="SecondOpinion.site" EnableEventValidation="false" %>
<%@ Register TagPrefix="fi" Namespace="LanraZo.Web.FormInput" Assembly="LanraZo.Web.FormInput" %>
<%@ Register TagPrefix="uc" TagName="ContactsControl" Src="~/ContactsControl.ascx" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title>Site</title></head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <asp:ScriptManagerProxy ID="ScriptManagerProxy1" runat="server" />
    <h1>Site</h1>
    <asp:HiddenField ID="hfcsvUsers" runat="server" />
    <asp:HiddenField ID="hfcsvParentUsers" runat="server" />
    <asp:HiddenField ID="hfUnitedStatesDate" runat="server" />
    <asp:HiddenField ID="hfInternationalDate" runat="server" />
    <p><asp:Button ID="btnSubmit" runat="server" Text="Save" OnClick="btnSubmit_Click" /> <asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" /></p>
    <fieldset>
      <legend>Site</legend>
      <fi:FormInputField ID="fldName" runat="server"><p><label for="txtName">Name</label><br /><asp:TextBox ID="txtName" runat="server" /></p></fi:FormInputField>
      <fi:FormInputField ID="fldPassword" runat="server"><p><label for="txtPassword">Site password</label><br /><asp:TextBox ID="txtPassword" runat="server" /></p></fi:FormInputField>
      <fi:FormInputField ID="fldSOClientSiteID" runat="server"><p><label for="txtSOClientSiteID">Client site ID</label><br /><asp:TextBox ID="txtSOClientSiteID" runat="server" /></p></fi:FormInputField>
      <fi:FormInputField ID="fldDescription" runat="server"><p><label for="txtDescription">Description</label><br /><asp:TextBox ID="txtDescription" runat="server" TextMode="MultiLine" /></p></fi:FormInputField>
      <fi:FormInputField ID="fldWebsite" runat="server"><p><label for="txtWebsite">Website</label><br /><asp:TextBox ID="txtWebsite" runat="server" /></p></fi:FormInputField>
      <fi:FormInputField ID="fldPhoneNumber" runat="server"><p><label for="txtPhoneNumber">Phone number</label><br /><asp:TextBox ID="txtPhoneNumber" runat="server" /></p></fi:FormInputField>
      <fi:FormInputField ID="fldNPI" runat="server"><p><label for="txtNPI">NPI</label><br /><asp:TextBox ID="txtNPI" runat="server" /></p></fi:FormInputField>
      <fi:FormInputField ID="fiDateFormat" runat="server"><p><label for="ddlDateFormat">Date format</label><br /><asp:DropDownList ID="ddlDateFormat" runat="server"><asp:ListItem Value="MM/dd/yyyy">MM/dd/yyyy</asp:ListItem><asp:ListItem Value="dd/MM/yyyy">dd/MM/yyyy</asp:ListItem></asp:DropDownList></p></fi:FormInputField>
    </fieldset>
    <fieldset>
      <legend>Primary contact</legend>
      <fi:FormInputField ID="fldPrimaryContactFirstName" runat="server"><p><label for="txtPrimaryContactFirstName">First name</label><br /><asp:TextBox ID="txtPrimaryContactFirstName" runat="server" /></p></fi:FormInputField>
      <fi:FormInputField ID="fldPrimaryContactLastName" runat="server"><p><label for="txtPrimaryContactLastName">Last name</label><br /><asp:TextBox ID="txtPrimaryContactLastName" runat="server" /></p></fi:FormInputField>
      <fi:FormInputField ID="fldPrimaryContactEmail" runat="server"><p><label for="txtPrimaryContactEmail">E-mail</label><br /><asp:TextBox ID="txtPrimaryContactEmail" runat="server" /></p></fi:FormInputField>
    </fieldset>
    <fieldset>
      <legend>Additional contacts</legend>
      <uc:ContactsControl ID="ContactsControl" runat="server" />
    </fieldset>
    <fieldset>
      <legend>Address</legend>
      <fi:FormInputField ID="fldCountry" runat="server"><p><label for="lstCountry">Country</label><br /><asp:DropDownList ID="lstCountry" runat="server"><asp:ListItem Value="US">United States of America</asp:ListItem><asp:ListItem Value="CA">Canada</asp:ListItem><asp:ListItem Value="Other">Other</asp:ListItem></asp:DropDownList></p></fi:FormInputField>
      <fi:FormInputField ID="fldStreet1" runat="server"><p><label for="txtStreet1">Street</label><br /><asp:TextBox ID="txtStreet1" runat="server" /></p></fi:FormInputField>
      <fi:FormInputField ID="fldStreet2" runat="server"><p><label for="txtStreet2">Street (line 2)</label><br /><asp:TextBox ID="txtStreet2" runat="server" /></p></fi:FormInputField>
      <fi:FormInputField ID="fldCity" runat="server"><p><label for="txtCity">City</label><br /><asp:TextBox ID="txtCity" runat="server" /></p></fi:FormInputField>
      <fi:FormInputField ID="fldState" runat="server"><p><label for="lstState">State (United States)</label><br /><asp:DropDownList ID="lstState" runat="server"><asp:ListItem Value=""></asp:ListItem><asp:ListItem>AL</asp:ListItem><asp:ListItem>AK</asp:ListItem><asp:ListItem>AZ</asp:ListItem><asp:ListItem>AR</asp:ListItem><asp:ListItem>CA</asp:ListItem><asp:ListItem>CO</asp:ListItem><asp:ListItem>CT</asp:ListItem><asp:ListItem>DE</asp:ListItem><asp:ListItem>DC</asp:ListItem><asp:ListItem>FL</asp:ListItem><asp:ListItem>GA</asp:ListItem><asp:ListItem>HI</asp:ListItem><asp:ListItem>ID</asp:ListItem><asp:ListItem>IL</asp:ListItem><asp:ListItem>IN</asp:ListItem><asp:ListItem>IA</asp:ListItem><asp:ListItem>KS</asp:ListItem><asp:ListItem>KY</asp:ListItem><asp:ListItem>LA</asp:ListItem><asp:ListItem>ME</asp:ListItem><asp:ListItem>MD</asp:ListItem><asp:ListItem>MA</asp:ListItem><asp:ListItem>MI</asp:ListItem><asp:ListItem>MN</asp:ListItem><asp:ListItem>MS</asp:ListItem><asp:ListItem>MO</asp:ListItem><asp:ListItem>MT</asp:ListItem><asp:ListItem>NE</asp:ListItem><asp:ListItem>NV</asp:ListItem><asp:ListItem>NH</asp:ListItem><asp:ListItem>NJ</asp:ListItem><asp:ListItem>NM</asp:ListItem><asp:ListItem>NY</asp:ListItem><asp:ListItem>NC</asp:ListItem><asp:ListItem>ND</asp:ListItem><asp:ListItem>OH</asp:ListItem><asp:ListItem>OK</asp:ListItem><asp:ListItem>OR</asp:ListItem><asp:ListItem>PA</asp:ListItem><asp:ListItem>RI</asp:ListItem><asp:ListItem>SC</asp:ListItem><asp:ListItem>SD</asp:ListItem><asp:ListItem>TN</asp:ListItem><asp:ListItem>TX</asp:ListItem><asp:ListItem>UT</asp:ListItem><asp:ListItem>VT</asp:ListItem><asp:ListItem>VA</asp:ListItem><asp:ListItem>WA</asp:ListItem><asp:ListItem>WV</asp:ListItem><asp:ListItem>WI</asp:ListItem><asp:ListItem>WY</asp:ListItem></asp:DropDownList><br /><label for="txtState">State or province (other countries)</label><br /><asp:TextBox ID="txtState" runat="server" /></p></fi:FormInputField>
      <fi:FormInputField ID="fldPostalCode" runat="server"><p><label for="txtPostalCode">Postal code</label><br /><asp:TextBox ID="txtPostalCode" runat="server" /></p></fi:FormInputField>
    </fieldset>
    <fieldset id="fldZoom" runat="server">
      <legend>Zoom</legend>
      <fi:FormInputField ID="fiZoomGlobal" runat="server"><p>Use the global Zoom account<br /><asp:RadioButton ID="rbUseGlobalZoom" runat="server" GroupName="UseGlobalZoom" Text="Yes" /> <asp:RadioButton ID="rbUseGlobalZoomNo" runat="server" GroupName="UseGlobalZoom" Text="No" /></p></fi:FormInputField>
      <fi:FormInputField ID="fiZoomSite" runat="server"><p><label for="txtZoomAPISite">Zoom API site</label><br /><asp:TextBox ID="txtZoomAPISite" runat="server" /></p></fi:FormInputField>
      <fi:FormInputField ID="fiZoomKey" runat="server"><p><label for="txtZoomKey">Zoom key</label><br /><asp:TextBox ID="txtZoomKey" runat="server" /></p></fi:FormInputField>
      <fi:FormInputField ID="fiZoomSecret" runat="server"><p><label for="txtZoomSecret">Zoom secret</label><br /><asp:TextBox ID="txtZoomSecret" runat="server" /></p></fi:FormInputField>
      <fi:FormInputField ID="fiZoomHostUserId" runat="server"><p><label for="txtZoomHostUserId">Zoom host user ID</label><br /><asp:TextBox ID="txtZoomHostUserId" runat="server" /></p></fi:FormInputField>
      <fi:FormInputField ID="fiZoomAccountId" runat="server"><p><label for="txtZoomAccountId">Zoom account ID</label><br /><asp:TextBox ID="txtZoomAccountId" runat="server" /></p></fi:FormInputField>
    </fieldset>
    <fieldset id="fldZimbra" runat="server">
      <legend>Zimbra</legend>
      <fi:FormInputField ID="fldZimbraAddress" runat="server"><p><label for="txtZimbraAddress">Zimbra address</label><br /><asp:TextBox ID="txtZimbraAddress" runat="server" /></p></fi:FormInputField>
      <fi:FormInputField ID="fldZimbraUsername" runat="server"><p><label for="txtZimbraUsername">Zimbra user name</label><br /><asp:TextBox ID="txtZimbraUsername" runat="server" /></p></fi:FormInputField>
      <fi:FormInputField ID="fldZimbraPassword" runat="server"><p><label for="txtZimbraPassword">Zimbra password</label><br /><asp:TextBox ID="txtZimbraPassword" runat="server" TextMode="Password" /></p></fi:FormInputField>
    </fieldset>
    <p><asp:Button ID="btnCheckonParentUsers" runat="server" Text="Give this site the parent site's users" /></p>
  </form>
</body>
</html>
