<%@ Page Language="C#" Inherits="SecondOpinion.forms.MAIDForm" %>
<%@ Register TagPrefix="ajaxToolkit" Namespace="AjaxControlToolkit" Assembly="AjaxControlToolkit" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>MAID Form</title></head>
<body>
  <form id="Form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" EnablePageMethods="false" />
    <h1>MAID Form</h1>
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
    <asp:HiddenField ID="hfToLocalTime" runat="server" />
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
    <span id="lblLockedByDateTime" runat="server"></span>
      <button type="button" id="btnLock" runat="server">Lock</button>
    </div>
    <div id="divTopBarPrint" runat="server">
    </div>
    <div id="divTopBarPrintReferral" runat="server">
    </div>
    <div id="divTopBarFax" runat="server">
    </div>
    <span id="spanAuthorInfo" runat="server"></span>
    <span id="spanAuthor" runat="server"></span>
    <span id="spanAuthorCreateDt" runat="server"></span>
    <asp:Label ID="lblScaleReg" runat="server" />
    <asp:Label runat="server" AssociatedControlID="txtRegBody" Text="Reg Body" /> <asp:TextBox ID="txtRegBody" runat="server" /><br />
    <ajaxToolkit:HtmlEditorExtender ID="HERegBody" runat="server" TargetControlID="txtRegBody" />
    <a id="hrefRegSelectFromTemplates" runat="server" href="#" target="_blank" rel="opener" onclick="var t = document.getElementById('txtRegBody'); window.useTemplate = function (body, text) { t.value = text; };">href Reg Select From Templates</a>
    <a id="hrefRegSaveTemplate" runat="server" href="#">href Reg Save Template</a>
    <input type="radio" id="rbPatientNatDeathReasonablyForeseeableYes" name="rbPatientNatDeathReasonablyForeseeable" runat="server" /><label for="rbPatientNatDeathReasonablyForeseeableYes">Patient Nat Death Reasonably Foreseeable Yes</label><br />
    <input type="radio" id="rbPatientNatDeathReasonablyForeseeableNo" name="rbPatientNatDeathReasonablyForeseeable" runat="server" /><label for="rbPatientNatDeathReasonablyForeseeableNo">Patient Nat Death Reasonably Foreseeable No</label><br />
    <input type="radio" id="rbFinalConsentWaiverYes" name="rbFinalConsentWaiver" runat="server" /><label for="rbFinalConsentWaiverYes">Final Consent Waiver Yes</label><br />
    <input type="radio" id="rbFinalConsentWaiverNo" name="rbFinalConsentWaiver" runat="server" /><label for="rbFinalConsentWaiverNo">Final Consent Waiver No</label><br />
    <input type="radio" id="rbTissueDonationYes" name="rbTissueDonation" runat="server" /><label for="rbTissueDonationYes">Tissue Donation Yes</label><br />
    <input type="radio" id="rbTissueDonationNo" name="rbTissueDonation" runat="server" /><label for="rbTissueDonationNo">Tissue Donation No</label><br />
    <asp:Label runat="server" AssociatedControlID="lstParentCategory" Text="Parent Category" /> <asp:DropDownList ID="lstParentCategory" runat="server" /><br />
    <asp:Label runat="server" AssociatedControlID="txtNewCategory" Text="New Category" /> <asp:TextBox ID="txtNewCategory" runat="server" /><br />
    <asp:Label runat="server" AssociatedControlID="lstCategory" Text="Category" /> <asp:ListBox ID="lstCategory" runat="server" SelectionMode="Multiple" /><br />
    <asp:Label runat="server" AssociatedControlID="lstCategoryRemoved" Text="Category Removed" /> <asp:ListBox ID="lstCategoryRemoved" runat="server" SelectionMode="Multiple" /><br />
  </form>
</body>
</html>

