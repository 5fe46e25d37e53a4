<%@ Page Language="C#" MasterPageFile="~/forms/SiteForm.Master" Inherits="SecondOpinion.forms.consent_form" %>
<%@ Register TagPrefix="fi" Namespace="LanraZo.Web.FormInput" Assembly="LanraZo.Web.FormInput" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:ScriptManagerProxy ID="ScriptManagerProxy1" runat="server" />
    <asp:HiddenField ID="ddlSelectedVal" runat="server" />
    <asp:HiddenField ID="ddlSelectedText" runat="server" />
    <asp:HiddenField ID="shouldPrint" runat="server" />
    <asp:HiddenField ID="isNew" runat="server" />
    <asp:HiddenField ID="topazSigRaw" runat="server" />
    <asp:HiddenField ID="topazSigRawImgWidth" runat="server" />
    <asp:HiddenField ID="topazSigRawImgHeight" runat="server" />
    <asp:HiddenField ID="printQuery" runat="server" />
    <asp:HiddenField ID="hidCanCustomize" runat="server" />
    <script type="text/javascript">
      // Copies the chosen consent template's name and text into the hidden fields the submit saves.
      function copyConsentSelection() {
        var d = document.getElementById('<%= ddlConsentForms.ClientID %>');
        if (d && d.selectedIndex >= 0) {
          document.getElementById('<%= ddlSelectedText.ClientID %>').value = d.options[d.selectedIndex].text;
          document.getElementById('<%= ddlSelectedVal.ClientID %>').value = d.options[d.selectedIndex].value;
        }
        return true;
      }
    </script>
    <h1>Consent</h1>
    <p>
      <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClientClick="return copyConsentSelection();" OnClick="btnSubmit_Click" />
      <asp:LinkButton ID="lnkPrint" runat="server" Text="Print" OnClientClick="window.print(); return false;" />
    </p>
    <fi:FormInputField ID="fldConsentDDL" runat="server"><p><asp:Label runat="server" AssociatedControlID="ddlConsentForms" Text="Consent form" /><br /><asp:DropDownList ID="ddlConsentForms" runat="server" onchange="copyConsentSelection();" /></p></fi:FormInputField>
    <p>Patient: <asp:Label ID="lblPatientNameTop" runat="server" />, guardian: <asp:Label ID="lblGuardianTop" runat="server" />, examiner: <asp:Label ID="lblExaminerTop" runat="server" /></p>
    <h2 id="ConsentTitle" runat="server"></h2>
    <div><asp:Label ID="lblDisplayTemplate" runat="server" /></div>
    <table>
      <tr><td>Name</td><td><asp:Label ID="lblPatientName" runat="server" /></td></tr>
      <tr><td>Patient ID</td><td><asp:Label ID="lblVisibleID" runat="server" /></td></tr>
      <tr><td>Date of birth</td><td><asp:Label ID="lblDateOfBirth" runat="server" /></td></tr>
      <tr><td>Gender</td><td><asp:Label ID="lblGender" runat="server" /></td></tr>
      <tr><td>Address</td><td><asp:Label ID="lblAddress" runat="server" /></td></tr>
      <tr><td>City</td><td><asp:Label ID="lblCity" runat="server" /></td></tr>
      <tr><td>State</td><td><asp:Label ID="lblState" runat="server" /></td></tr>
      <tr><td>Zip</td><td><asp:Label ID="lblZip" runat="server" /></td></tr>
      <tr><td>Phone</td><td><asp:Label ID="lblPhone" runat="server" /></td></tr>
      <tr><td>Phone 2</td><td><asp:Label ID="lblPhone2" runat="server" /></td></tr>
      <tr><td>Guardian</td><td><asp:Label ID="lblGuardian" runat="server" /></td></tr>
      <tr><td>Guardian relationship</td><td><asp:Label ID="lblGuardRel" runat="server" /></td></tr>
      <tr><td>Updated</td><td><asp:Label ID="lblUpdatedDate" runat="server" /></td></tr>
    </table>
    <p id="LanguageInput" runat="server"><asp:Label runat="server" AssociatedControlID="txtLanguage" Text="Hard copy language" /> <asp:TextBox ID="txtLanguage" runat="server" /></p>
    <p id="LanguageDisplay" runat="server">Hard copy language: <asp:Label ID="lblLanguage" runat="server" /></p>
    <p><asp:Label runat="server" AssociatedControlID="lstParentCategory" Text="Parent category" /> <asp:DropDownList ID="lstParentCategory" runat="server" />
    <asp:Label runat="server" AssociatedControlID="txtNewCategory" Text="New category" /> <asp:TextBox ID="txtNewCategory" runat="server" /></p>
    <p><asp:Label runat="server" AssociatedControlID="lstCategory" Text="Categories" /> <asp:ListBox ID="lstCategory" runat="server" SelectionMode="Multiple" />
    <asp:Label runat="server" AssociatedControlID="lstCategoryRemoved" Text="Removed categories" /> <asp:ListBox ID="lstCategoryRemoved" runat="server" SelectionMode="Multiple" />
    <asp:Button ID="UseSelectedCategories" runat="server" Text="Use selected categories" UseSubmitBehavior="false" OnClientClick="return false;" /></p>
</asp:Content>
