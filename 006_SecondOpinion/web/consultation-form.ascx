<%@ Control Language="C#" Inherits="SecondOpinion.ConsultationForm" %>
<%@ Register TagPrefix="fi" Namespace="LanraZo.Web.FormInput" Assembly="LanraZo.Web.FormInput" %>
<%@ Register TagPrefix="uc" TagName="ViewDocumentHeader" Src="~/ViewDocumentHeader.ascx" %>
<%@ Register TagPrefix="uc" TagName="SelTemplateControl" Src="~/SelTemplateControl.ascx" %>
<asp:ScriptManagerProxy ID="ScriptManagerProxy1" runat="server" />
<uc:ViewDocumentHeader ID="ViewDocumentHeader" runat="server" />
<h2>Consultation</h2>
<asp:Panel ID="pnlRead" runat="server">
  <p>Consultation<br /><asp:Label ID="lblBody" runat="server" /></p>
</asp:Panel>
<asp:Panel ID="pnlEdit" runat="server">
  <uc:SelTemplateControl ID="SelTemplateControl" runat="server" />
  <fi:FormInputField ID="fldBody" runat="server"><p><asp:Label runat="server" AssociatedControlID="txtBody" Text="Consultation" /><br /><asp:TextBox ID="txtBody" runat="server" TextMode="MultiLine" Rows="10" Columns="80" /></p></fi:FormInputField>
  <ajaxToolkit:HtmlEditorExtender ID="heeBody" runat="server" TargetControlID="txtBody" />
</asp:Panel>
<p>
  <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
  <asp:Button ID="btnEdit" runat="server" Text="Edit" OnClick="btnEdit_Click" />
  <asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" CausesValidation="false" />
  <asp:Button ID="btnClose" runat="server" Text="Close" OnClick="btnClose_Click" CausesValidation="false" />
</p>
