<%@ Control Language="C#" Inherits="DalneTra.DischargeInfoAlt" %>
<%@ Register TagPrefix="fi" Namespace="LanraZo.Web.FormInput" Assembly="LanraZo.Web.FormInput" %>
<%@ Register TagPrefix="ajaxToolkit" Namespace="AjaxControlToolkit" Assembly="AjaxControlToolkit" %>
<asp:HiddenField ID="hfDateFormat" runat="server" />
<asp:HiddenField ID="hfToLocalTime" runat="server" />
<asp:Panel ID="pnlRead" runat="server">
  <p>Disc Info Alt: <asp:Label ID="lblDiscInfoAlt" runat="server" /></p>
  <p>QA: <asp:Label ID="lblQA" runat="server" /></p>
  <fi:FormInputField ID="fiQA" runat="server"><p>
    QA <asp:TextBox ID="txtQA" runat="server" TextMode="MultiLine" /><br />
    </p></fi:FormInputField>
</asp:Panel>
<asp:Panel ID="pnlEdit" runat="server">
  <p>Scale Disc Info Alt: <asp:Label ID="lblScaleDiscInfoAlt" runat="server" /></p>
  <fi:FormInputField ID="fldDiscInfoAltBody" runat="server"><p>
    Disc Info Alt Body <asp:TextBox ID="txtDiscInfoAltBody" runat="server" TextMode="MultiLine" /><br />
    <ajaxToolkit:HtmlEditorExtender ID="HEDiscInfoAltBody" runat="server" TargetControlID="txtDiscInfoAltBody" />
    <a id="hrefDiscInfoAltSelectFromTemplates" runat="server" target="_blank" rel="opener" onclick="var t = this.parentNode.getElementsByTagName('textarea')[0]; window.useTemplate = function (body, text) { t.value = text; };">Disc Info Alt Select From Templates</a>
    <a id="hrefDiscInfoAltSaveTemplate" runat="server">Disc Info Alt Save Template</a>
    </p></fi:FormInputField>
</asp:Panel>
