<%@ Control Language="C#" Inherits="DalneTra.PlanOfCareAlt" %>
<%@ Register TagPrefix="fi" Namespace="LanraZo.Web.FormInput" Assembly="LanraZo.Web.FormInput" %>
<%@ Register TagPrefix="ajaxToolkit" Namespace="AjaxControlToolkit" Assembly="AjaxControlToolkit" %>
<asp:HiddenField ID="hfDateFormat" runat="server" />
<asp:HiddenField ID="hfToLocalTime" runat="server" />
<asp:Panel ID="pnlRead" runat="server">
  <p>Plan Of Care Alt: <asp:Label ID="lblPlanOfCareAlt" runat="server" /></p>
  <p>QA: <asp:Label ID="lblQA" runat="server" /></p>
  <fi:FormInputField ID="fiQA" runat="server"><p>
    QA <asp:TextBox ID="txtQA" runat="server" TextMode="MultiLine" /><br />
    </p></fi:FormInputField>
</asp:Panel>
<asp:Panel ID="pnlEdit" runat="server">
  <p>Scale Plan Of Care Alt: <asp:Label ID="lblScalePlanOfCareAlt" runat="server" /></p>
  <fi:FormInputField ID="fldPlanOfCareAltBody" runat="server"><p>
    Plan Of Care Alt Body <asp:TextBox ID="txtPlanOfCareAltBody" runat="server" TextMode="MultiLine" /><br />
    <ajaxToolkit:HtmlEditorExtender ID="HEPlanOfCareAltBody" runat="server" TargetControlID="txtPlanOfCareAltBody" />
    <a id="hrefPlanOfCareAltSelectFromTemplates" runat="server">Plan Of Care Alt Select From Templates</a>
    <a id="hrefPlanOfCareAltSaveTemplate" runat="server">Plan Of Care Alt Save Template</a>
    </p></fi:FormInputField>
</asp:Panel>
