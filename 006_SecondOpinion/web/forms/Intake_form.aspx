<%@ Page Language="C#" MasterPageFile="~/forms/SiteForm.Master" Inherits="SecondOpinion.forms.Intake_form" %>
<%@ Register TagPrefix="fi" Namespace="LanraZo.Web.FormInput" Assembly="LanraZo.Web.FormInput" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:ScriptManagerProxy ID="ScriptManagerProxy1" runat="server" />
    <input type="hidden" id="hidIsEditing" runat="server" />
    <asp:HiddenField ID="hfDateFormat" runat="server" />
    <asp:HiddenField ID="hfPatientID" runat="server" />
    <asp:HiddenField ID="hidCanCustomize" runat="server" />
    <h1>Patient</h1>
    <asp:Panel ID="pnlRead" runat="server">
      <table>
      <tr><td>Site</td><td><asp:Label ID="lblSiteName" runat="server" /></td></tr>
      <tr><td>Created by</td><td><asp:Label ID="lblCreatedBy" runat="server" /></td></tr>
      <tr><td>Patient ID</td><td><asp:Label ID="lblVisibleID" runat="server" /></td></tr>
      <tr><td>First name</td><td><asp:Label ID="lblFirstName" runat="server" /></td></tr>
      <tr><td>Last name</td><td><asp:Label ID="lblLastName" runat="server" /></td></tr>
      <tr><td>Date of birth</td><td><asp:Label ID="lblDateOfBirth" runat="server" /></td></tr>
      <tr><td>Gender</td><td><asp:Label ID="lblGender" runat="server" /></td></tr>
      <tr><td>Additional information</td><td><asp:Label ID="lblAddtnlInfo" runat="server" /></td></tr>
      </table>
    </asp:Panel>
    <asp:Panel ID="pnlEdit" runat="server">
      <div id="fldlstSites" runat="server">
        <fi:FormInputField ID="fldSiteName" runat="server"><p><asp:Label runat="server" AssociatedControlID="lstSites" Text="Site" /><br /><asp:DropDownList ID="lstSites" runat="server" DataTextField="Name" DataValueField="SiteID" /></p></fi:FormInputField>
      </div>
      <fi:FormInputField ID="fldVisibleID" runat="server"><p><asp:Label runat="server" AssociatedControlID="txtVisibleID" Text="Patient ID" /><br /><asp:TextBox ID="txtVisibleID" runat="server" /></p></fi:FormInputField>
      <fi:FormInputField ID="fldFirstName" runat="server"><p><asp:Label runat="server" AssociatedControlID="txtFirstName" Text="First name" /><br /><asp:TextBox ID="txtFirstName" runat="server" /></p></fi:FormInputField>
      <fi:FormInputField ID="fldLastName" runat="server"><p><asp:Label runat="server" AssociatedControlID="txtLastName" Text="Last name" /><br /><asp:TextBox ID="txtLastName" runat="server" /></p></fi:FormInputField>
      <fi:FormInputField ID="fldDateOfBirth" runat="server"><p><asp:Label runat="server" AssociatedControlID="txtDateOfBirth" Text="Date of birth" /><br /><asp:TextBox ID="txtDateOfBirth" runat="server" /></p></fi:FormInputField>
      <fi:FormInputField ID="fldGender" runat="server"><p><asp:Label runat="server" AssociatedControlID="txtGender" Text="Gender" /><br /><asp:TextBox ID="txtGender" runat="server" /></p></fi:FormInputField>
      <fi:FormInputField ID="fiAddtnlInfo" runat="server"><p><asp:Label runat="server" AssociatedControlID="txtAddtnlInfo" Text="Additional information" /><br /><asp:TextBox ID="txtAddtnlInfo" runat="server" TextMode="MultiLine" /></p></fi:FormInputField>
      <p><asp:Label runat="server" AssociatedControlID="lstParentCategory" Text="Parent category" /> <asp:DropDownList ID="lstParentCategory" runat="server" />
      <asp:Label runat="server" AssociatedControlID="txtNewCategory" Text="New category" /> <asp:TextBox ID="txtNewCategory" runat="server" /></p>
      <p><asp:Label runat="server" AssociatedControlID="lstCategory" Text="Categories" /> <asp:ListBox ID="lstCategory" runat="server" SelectionMode="Multiple" />
      <asp:Label runat="server" AssociatedControlID="lstCategoryRemoved" Text="Removed categories" /> <asp:ListBox ID="lstCategoryRemoved" runat="server" SelectionMode="Multiple" />
      <asp:Button ID="UseSelectedCategories" runat="server" Text="Use selected categories" UseSubmitBehavior="false" OnClientClick="return false;" /></p>
    </asp:Panel>
    <p>
      <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
      <asp:Button ID="btnEdit" runat="server" Text="Edit" OnClick="btnEdit_Click" />
      <asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" />
    </p>
</asp:Content>
