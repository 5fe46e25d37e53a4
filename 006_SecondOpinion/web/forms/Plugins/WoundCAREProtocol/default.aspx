<%@ Page Language="C#" Inherits="WoundCAREProtocol._default" EnableEventValidation="false" %>
<%@ Register TagPrefix="uc" TagName="Registration" Src="Registration_1.ascx" %>
<%@ Register TagPrefix="uc" TagName="WoundCharacteristics" Src="WoundCharacteristics.ascx" %>
<%@ Register TagPrefix="uc" TagName="WoundHistory" Src="WoundHistory.ascx" %>
<%@ Register TagPrefix="uc" TagName="DischargeInfoAlt" Src="DischargeInfoAlt.ascx" %>
<%@ Register TagPrefix="uc" TagName="Diagrams" Src="Diagrams.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server">
  <title>WoundCARE Protocol</title>
  <script type="text/javascript" src="../../../scripts/jquery.min.js"></script>
  <link id="cssStyles" runat="server" rel="stylesheet" href="" />
</head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <asp:ScriptManagerProxy ID="ScriptManagerProxy1" runat="server" />
    <input type="hidden" id="hidIsEditing" runat="server" />
    <asp:HiddenField ID="serverCurTime" runat="server" />
    <asp:HiddenField ID="ArrivalAtED" runat="server" />
    <asp:HiddenField ID="SeenWellTime" runat="server" />
    <asp:HiddenField ID="isNew" runat="server" />
    <asp:HiddenField ID="hidReferralID" runat="server" />
    <asp:HiddenField ID="hidPatientID" runat="server" />
    <asp:HiddenField ID="hidDocumentID" runat="server" />
    <asp:HiddenField ID="hfDateFormat" runat="server" Value="MM/dd/yyyy" />
    <asp:HiddenField ID="hfToLocalTime" runat="server" />
    <asp:HiddenField ID="printQuery" runat="server" />
    <asp:HiddenField ID="topazSigRaw" runat="server" />
    <asp:HiddenField ID="topazSigRawImgWidth" runat="server" />
    <asp:HiddenField ID="topazSigRawImgHeight" runat="server" />
    <%-- In a panel of its own, so the reset to F after a flagged postback also reaches the page after a partial (UpdatePanel) postback. --%>
    <asp:UpdatePanel ID="upnlEditClicked" runat="server"><ContentTemplate><asp:HiddenField ID="hidEditClicked" runat="server" Value="F" /></ContentTemplate></asp:UpdatePanel>
    <asp:HiddenField ID="hidCanCustomize" runat="server" />
    <asp:HiddenField ID="hidHasQAAttr" runat="server" />
    <asp:HiddenField ID="hidIsAuthor" runat="server" />
    <h1>WoundCARE Protocol</h1>
    <p>
      <asp:Button ID="btnSubmit" runat="server" Text="Submit" />
      <asp:Button ID="btnEdit" runat="server" Text="Edit" OnClick="btnEdit_Click" OnClientClick="document.getElementById('hidEditClicked').value='T';" />
      <asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" OnClientClick="document.getElementById('hidEditClicked').value='T';" />
      <asp:Button ID="btnSendNotification" runat="server" Text="Send notification" />
      <asp:LinkButton ID="lnkPrintThisForm" runat="server" Text="Print this form" OnClientClick="window.print(); return false;" />
      <asp:LinkButton ID="lnkPrintConsentForm" runat="server" Text="Print consent form" />
      <asp:LinkButton ID="lnkPrintDischargeInfo" runat="server" Text="Print discharge information" OnClientClick="window.open('PrintDischargeInfo.aspx' + document.getElementById('printQuery').value); return false;" />
    </p>
    <p>Current time <span class="lblCurTime"></span> <asp:Label ID="lblTreatDontTreat" runat="server" /></p>
    <asp:Panel ID="pnlNewPat" runat="server">
      <h2>Registration</h2>
      <uc:Registration ID="RegistrationCNewPat" runat="server" />
    </asp:Panel>
    <asp:Panel ID="pnlHasPat" runat="server">
      <div id="divRegistrationC"><h2>Registration</h2><uc:Registration ID="RegistrationC" runat="server" /></div>
      <div id="divWoundCharsC"><h2>Wound characteristics</h2><uc:WoundCharacteristics ID="WoundCharsC" runat="server" /></div>
      <div id="divWoundHist"><h2>Wound history</h2><uc:WoundHistory ID="WoundHistC" runat="server" /></div>
      <div id="divDischargeInfoAltC"><h2>Discharge information</h2><uc:DischargeInfoAlt ID="DischargeInfoAltC" runat="server" />
        <h2>Diagrams</h2><uc:Diagrams ID="DiagramsC" runat="server" /></div>
    </asp:Panel>
    <div id="divCategories">
      <h2>Categories</h2>
      <p>Parent category <asp:DropDownList ID="lstParentCategory" runat="server" /></p>
      <p>New category <asp:TextBox ID="txtNewCategory" runat="server" /></p>
      <p>Categories <asp:ListBox ID="lstCategory" runat="server" SelectionMode="Multiple" /></p>
      <p>Removed categories <asp:ListBox ID="lstCategoryRemoved" runat="server" SelectionMode="Multiple" /></p>
      <asp:Button ID="UseSelectedCategories" runat="server" Text="Use selected categories" />
    </div>
  </form>
</body>
</html>
