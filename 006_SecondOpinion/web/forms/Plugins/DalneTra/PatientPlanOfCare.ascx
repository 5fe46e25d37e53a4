<%@ Control Language="C#" Inherits="DalneTra.PatientPlanOfCare" %>
<%@ Register TagPrefix="fi" Namespace="LanraZo.Web.FormInput" Assembly="LanraZo.Web.FormInput" %>
<%@ Register TagPrefix="ajaxToolkit" Namespace="AjaxControlToolkit" Assembly="AjaxControlToolkit" %>
<asp:HiddenField ID="hfDateFormat" runat="server" />
<asp:HiddenField ID="hfToLocalTime" runat="server" />
<asp:HiddenField ID="hidlstSTInfTests" runat="server" />
<asp:HiddenField ID="hidlstUrineTsts" runat="server" />
<asp:HiddenField ID="hidlstChlCult" runat="server" />
<asp:HiddenField ID="hidlstNAASwab" runat="server" />
<asp:HiddenField ID="hidlstNAASwabLoc" runat="server" />
<asp:HiddenField ID="hidlstATimeTests" runat="server" />
<asp:HiddenField ID="hidlstAddSerRec" runat="server" />
<asp:HiddenField ID="hidlstMedFoll" runat="server" />
<asp:HiddenField ID="hidlstSndCase" runat="server" />
<asp:HiddenField ID="hidlstAddServ" runat="server" />
<asp:Panel ID="pnlRead" runat="server">
  <p>STInf Tests: <asp:Label ID="lblSTInfTests" runat="server" /></p>
  <p>STInf TDesc: <asp:Label ID="lblSTInfTDesc" runat="server" /></p>
  <p>Urine Tsts: <asp:Label ID="lblUrineTsts" runat="server" /></p>
  <p>Urine TDesc: <asp:Label ID="lblUrineTDesc" runat="server" /></p>
  <p>Chl Cult: <asp:Label ID="lblChlCult" runat="server" /></p>
  <p>Chl Cult Desc: <asp:Label ID="lblChlCultDesc" runat="server" /></p>
  <p>NAASwab: <asp:Label ID="lblNAASwab" runat="server" /></p>
  <p>NAASwab Desc: <asp:Label ID="lblNAASwabDesc" runat="server" /></p>
  <p>Add Ser Rec: <asp:Label ID="lblAddSerRec" runat="server" /></p>
  <p>ASer Rec Desc: <asp:Label ID="lblASerRecDesc" runat="server" /></p>
  <p>ATime Tests: <asp:Label ID="lblATimeTests" runat="server" /></p>
  <p>ATime Dates: <asp:Label ID="lblATimeDates" runat="server" /></p>
  <p>Med Foll: <asp:Label ID="lblMedFoll" runat="server" /></p>
  <p>Med Foll Des: <asp:Label ID="lblMedFollDes" runat="server" /></p>
  <p>Snd Case: <asp:Label ID="lblSndCase" runat="server" /></p>
  <p>Snd Case Desc: <asp:Label ID="lblSndCaseDesc" runat="server" /></p>
  <p>Add Serv: <asp:Label ID="lblAddServ" runat="server" /></p>
  <p>Add Srv Desc: <asp:Label ID="lblAddSrvDesc" runat="server" /></p>
  <p>Plan Of Care Alt: <asp:Label ID="lblPlanOfCareAlt" runat="server" /></p>
  <p>QA: <asp:Label ID="lblQA" runat="server" /></p>
  <fi:FormInputField ID="fiQA" runat="server"><p>
    QA <asp:TextBox ID="txtQA" runat="server" TextMode="MultiLine" /><br />
    </p></fi:FormInputField>
</asp:Panel>
<asp:Panel ID="pnlEdit" runat="server">
  <fi:FormInputField ID="fldSTInfTests" runat="server"><p>
    STInf Tests <asp:TextBox ID="txtSTInfTests" runat="server" data-categoryName="DalneTraSTInfTests" /><br />
    <asp:ListBox ID="lstSTInfTests" runat="server" SelectionMode="Multiple" /><br />
    STInf TDesc <asp:TextBox ID="txtSTInfTDesc" runat="server" TextMode="MultiLine" /><br />
    </p></fi:FormInputField>
  <fi:FormInputField ID="fldUrineTsts" runat="server"><p>
    Urine Tsts <asp:TextBox ID="txtUrineTsts" runat="server" data-categoryName="DalneTraUrineTsts" /><br />
    <asp:ListBox ID="lstUrineTsts" runat="server" SelectionMode="Multiple" /><br />
    Urine TDesc <asp:TextBox ID="txtUrineTDesc" runat="server" TextMode="MultiLine" /><br />
    </p></fi:FormInputField>
  <fi:FormInputField ID="fldChlCult" runat="server"><p>
    Chl Cult <asp:TextBox ID="txtChlCult" runat="server" data-categoryName="DalneTraChlCult" /><br />
    Chl Cult Loc <asp:TextBox ID="txtChlCultLoc" runat="server" /><br />
    <asp:ListBox ID="lstChlCult" runat="server" SelectionMode="Multiple" /><br />
    Chl Cult Desc <asp:TextBox ID="txtChlCultDesc" runat="server" TextMode="MultiLine" /><br />
    </p></fi:FormInputField>
  <fi:FormInputField ID="fldNAASwab" runat="server"><p>
    NAASwab <asp:TextBox ID="txtNAASwab" runat="server" data-categoryName="DalneTraNAASwab" /><br />
    NAASwab Loc <asp:TextBox ID="txtNAASwabLoc" runat="server" /><br />
    <asp:ListBox ID="lstNAASwab" runat="server" SelectionMode="Multiple" /><br />
    NAASwab Desc <asp:TextBox ID="txtNAASwabDesc" runat="server" TextMode="MultiLine" /><br />
    </p></fi:FormInputField>
  <fi:FormInputField ID="fldAddSerRec" runat="server"><p>
    Add Ser Rec <asp:TextBox ID="txtAddSerRec" runat="server" data-categoryName="DalneTraAddSerRec" /><br />
    <asp:ListBox ID="lstAddSerRec" runat="server" SelectionMode="Multiple" /><br />
    ASer Rec Desc <asp:TextBox ID="txtASerRecDesc" runat="server" TextMode="MultiLine" /><br />
    </p></fi:FormInputField>
  <fi:FormInputField ID="fldATimeTests" runat="server"><p>
    ATime Tests <asp:TextBox ID="txtATimeTests" runat="server" data-categoryName="DalneTraATimeTests" /><br />
    <asp:ListBox ID="lstATimeTests" runat="server" SelectionMode="Multiple" /><br />
    ATime Dates <asp:TextBox ID="txtATimeDates" runat="server" /><br />
    </p></fi:FormInputField>
  <fi:FormInputField ID="fldMedFoll" runat="server"><p>
    Med Foll <asp:TextBox ID="txtMedFoll" runat="server" data-categoryName="DalneTraMedFoll" /><br />
    <asp:ListBox ID="lstMedFoll" runat="server" SelectionMode="Multiple" /><br />
    Med Foll Des <asp:TextBox ID="txtMedFollDes" runat="server" /><br />
    </p></fi:FormInputField>
  <fi:FormInputField ID="fldSndCase" runat="server"><p>
    Snd Case <asp:TextBox ID="txtSndCase" runat="server" data-categoryName="DalneTraSndCase" /><br />
    <asp:ListBox ID="lstSndCase" runat="server" SelectionMode="Multiple" /><br />
    Snd Case Desc <asp:TextBox ID="txtSndCaseDesc" runat="server" TextMode="MultiLine" /><br />
    </p></fi:FormInputField>
  <fi:FormInputField ID="fldAddServ" runat="server"><p>
    Add Serv <asp:TextBox ID="txtAddServ" runat="server" data-categoryName="DalneTraAddServ" /><br />
    <asp:ListBox ID="lstAddServ" runat="server" SelectionMode="Multiple" /><br />
    Add Srv Desc <asp:TextBox ID="txtAddSrvDesc" runat="server" TextMode="MultiLine" /><br />
    </p></fi:FormInputField>
  <p>Scale Plan Of Care Alt: <asp:Label ID="lblScalePlanOfCareAlt" runat="server" /></p>
  <fi:FormInputField ID="fldPlanOfCareAltBody" runat="server"><p>
    Plan Of Care Alt Body <asp:TextBox ID="txtPlanOfCareAltBody" runat="server" TextMode="MultiLine" /><br />
    <ajaxToolkit:HtmlEditorExtender ID="HEPlanOfCareAltBody" runat="server" TargetControlID="txtPlanOfCareAltBody" />
    <a id="hrefPlanOfCareAltSelectFromTemplates" runat="server" target="_blank" rel="opener" onclick="var t = this.parentNode.getElementsByTagName('textarea')[0]; window.useTemplate = function (body, text) { t.value = text; };">Plan Of Care Alt Select From Templates</a>
    <a id="hrefPlanOfCareAltSaveTemplate" runat="server">Plan Of Care Alt Save Template</a>
    </p></fi:FormInputField>
</asp:Panel>
