<%@ Page Language="C#" Inherits="SecondOpinion.forms.SANEForm" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title>SANE Form</title></head>
<body>
  <form id="Form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" EnablePageMethods="false" />
    <h1>SANE Form</h1>
    <asp:Literal ID="Literal0" runat="server" />
    <asp:HiddenField ID="hfId" runat="server" />
    <asp:HiddenField ID="hfIsLocked" runat="server" />
    <asp:HiddenField ID="hfHasRightToLock" runat="server" />
    <asp:HiddenField ID="hfLockedByUsername" runat="server" />
    <asp:HiddenField ID="hfDocumentID" runat="server" />
    <asp:HiddenField ID="hfPatientID" runat="server" />
    <asp:HiddenField ID="hfReferralID" runat="server" />
    <asp:HiddenField ID="hfIsEditing" runat="server" />
    <asp:HiddenField ID="hfIsPatientUserOpening" runat="server" />
    <input type="hidden" id="hidIsEditing" runat="server" />
    <asp:HiddenField ID="hfDateFormat" runat="server" />
    <asp:HiddenField ID="hidCanCustomize" runat="server" />
    <asp:HiddenField ID="hfImageDefArray" runat="server" />
    <asp:HiddenField ID="hfJSTranslations" runat="server" />
    <div id="divLanguage" runat="server"></div>
    <div id="divTopBarEdit" runat="server">
      <asp:Literal ID="Literal306" runat="server" />
      <button type="button" id="btnEdit" runat="server">Edit</button>
    </div>
    <div id="divTopBarCancel" runat="server">
      <asp:Literal ID="Literal307" runat="server" />
      <button type="button" id="btnCancel" runat="server">Cancel</button>
    </div>
    <div id="divTopBarLock" runat="server">
      <asp:Literal ID="Literal309" runat="server" />
    <span id="lblLockedBy" runat="server"></span>
      <button type="button" id="btnLock" runat="server">Lock</button>
    </div>
    <div id="divTopBarPrint" runat="server">
      <asp:Literal ID="Literal21" runat="server" />
    </div>
    <div id="divTopBarFax" runat="server">
      <asp:Literal ID="Literal310" runat="server" />
    </div>
    <span id="ddlLanguages" runat="server"></span>
    <asp:Literal ID="Literal1" runat="server" />
    <asp:Literal ID="Literal115" runat="server" />
    <asp:Literal ID="Literal114" runat="server" />
    <asp:Label runat="server" AssociatedControlID="lstParentCategory" Text="Parent Category" /> <asp:DropDownList ID="lstParentCategory" runat="server" /><br />
    <asp:Label runat="server" AssociatedControlID="txtNewCategory" Text="New Category" /> <asp:TextBox ID="txtNewCategory" runat="server" /><br />
    <asp:Label runat="server" AssociatedControlID="lstCategory" Text="Category" /> <asp:ListBox ID="lstCategory" runat="server" SelectionMode="Multiple" /><br />
    <asp:Label runat="server" AssociatedControlID="lstCategoryRemoved" Text="Category Removed" /> <asp:ListBox ID="lstCategoryRemoved" runat="server" SelectionMode="Multiple" /><br />
  </form>
</body>
</html>

