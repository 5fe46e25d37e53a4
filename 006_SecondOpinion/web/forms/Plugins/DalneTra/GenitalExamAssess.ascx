<%@ Control Language="C#" Inherits="DalneTra.GenitalExamAssess" %>
<%@ Register TagPrefix="fi" Namespace="LanraZo.Web.FormInput" Assembly="LanraZo.Web.FormInput" %>
<%@ Register TagPrefix="ajaxToolkit" Namespace="AjaxControlToolkit" Assembly="AjaxControlToolkit" %>
<asp:HiddenField ID="hfDateFormat" runat="server" />
<asp:HiddenField ID="hfToLocalTime" runat="server" />
<asp:Panel ID="pnlRead" runat="server">
  <p>Gen Ex Assess: <asp:Label ID="lblGenExAssess" runat="server" /></p>
  <p>QA: <asp:Label ID="lblQA" runat="server" /></p>
  <fi:FormInputField ID="fiQA" runat="server"><p>
    QA <asp:TextBox ID="txtQA" runat="server" TextMode="MultiLine" /><br />
    </p></fi:FormInputField>
</asp:Panel>
<asp:Panel ID="pnlEdit" runat="server">
  <p>Scale Gen Exam Assess: <asp:Label ID="lblScaleGenExamAssess" runat="server" /></p>
  <fi:FormInputField ID="fldGenExamAssessBody" runat="server"><p>
    Gen Exam Assess Body <asp:TextBox ID="txtGenExamAssessBody" runat="server" TextMode="MultiLine" /><br />
    <ajaxToolkit:HtmlEditorExtender ID="HEGenExamAssessBody" runat="server" TargetControlID="txtGenExamAssessBody" />
    <a id="hrefGenExamAssessSelectFromTemplates" runat="server" target="_blank" rel="opener" onclick="var t = this.parentNode.getElementsByTagName('textarea')[0]; window.useTemplate = function (body, text) { t.value = text; };">Gen Exam Assess Select From Templates</a>
    <a id="hrefGenExamAssessSaveTemplate" runat="server">Gen Exam Assess Save Template</a>
    </p></fi:FormInputField>
</asp:Panel>
