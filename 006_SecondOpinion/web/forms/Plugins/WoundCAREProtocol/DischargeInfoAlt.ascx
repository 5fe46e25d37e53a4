<%@ Control Language="C#" Inherits="WoundCAREProtocol.DischargeInfoAlt" %>
<%@ Register TagPrefix="ajaxToolkit" Namespace="AjaxControlToolkit" Assembly="AjaxControlToolkit" %>
<asp:Panel ID="pnlRead" runat="server">
  <p>Discharge information<br /><asp:Label ID="lblDiscInfoAlt" runat="server" /></p>
  <p>QA comment<br /><asp:Label ID="lblQA" runat="server" /></p>
  <p><asp:TextBox ID="txtQA" runat="server" TextMode="MultiLine" /></p>
</asp:Panel>
<asp:Panel ID="pnlEdit" runat="server">
  <p>Discharge information<br /><asp:TextBox ID="txtDiscInfoAltBody" runat="server" TextMode="MultiLine" />
    <ajaxToolkit:HtmlEditorExtender ID="HEDiscInfoAltBody" runat="server" TargetControlID="txtDiscInfoAltBody" />
    <a id="hrefDiscInfoAltSelectFromTemplates" runat="server" target="_blank" rel="opener" onclick="var t = this.parentNode.getElementsByTagName('textarea')[0]; window.useTemplate = function (body, text) { t.value = text; };">Select from templates</a>
    <a id="hrefDiscInfoAltSaveTemplate" runat="server" target="_blank">Save as template</a></p>
</asp:Panel>
