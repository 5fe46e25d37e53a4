<%@ Control Language="C#" Inherits="DalneTra.InfoRegardingIncident" %>
<%@ Register TagPrefix="fi" Namespace="LanraZo.Web.FormInput" Assembly="LanraZo.Web.FormInput" %>
<asp:HiddenField ID="hfDateFormat" runat="server" />
<asp:HiddenField ID="hfToLocalTime" runat="server" />
<asp:Panel ID="pnlRead" runat="server">
  <p>Src Info: <asp:Label ID="lblSrcInfo" runat="server" /></p>
  <p>Int Used: <asp:Label ID="lblIntUsed" runat="server" /></p>
  <p>Int Name: <asp:Label ID="lblIntName" runat="server" /></p>
  <p>Int Lang: <asp:Label ID="lblIntLang" runat="server" /></p>
  <p>Perp Name: <asp:Label ID="lblPerpName" runat="server" /></p>
  <p>Perp Age: <asp:Label ID="lblPerpAge" runat="server" /></p>
  <p>Perp Rel: <asp:Label ID="lblPerpRel" runat="server" /></p>
  <p>Incident: <asp:Label ID="lblIncident" runat="server" /></p>
  <p>QA: <asp:Label ID="lblQA" runat="server" /></p>
  <fi:FormInputField ID="fiQA" runat="server"><p>
    QA <asp:TextBox ID="txtQA" runat="server" TextMode="MultiLine" /><br />
    </p></fi:FormInputField>
</asp:Panel>
<asp:Panel ID="pnlEdit" runat="server">
  <fi:FormInputField ID="fldSrcInfo" runat="server"><p>
    Src Info <asp:TextBox ID="txtSrcInfo" runat="server" /><br />
    </p></fi:FormInputField>
  <fi:FormInputField ID="fldIntUsed" runat="server"><p>
    Int Used <asp:TextBox ID="txtIntUsed" runat="server" /><br />
    </p></fi:FormInputField>
  <fi:FormInputField ID="fldIntName" runat="server"><p>
    Int Name <asp:TextBox ID="txtIntName" runat="server" /><br />
    </p></fi:FormInputField>
  <fi:FormInputField ID="fldIntLang" runat="server"><p>
    Int Lang <asp:TextBox ID="txtIntLang" runat="server" /><br />
    </p></fi:FormInputField>
  <fi:FormInputField ID="fldPerpName" runat="server"><p>
    Perp Name <asp:TextBox ID="txtPerpName" runat="server" /><br />
    </p></fi:FormInputField>
  <fi:FormInputField ID="fldPerpRel" runat="server"><p>
    Perp Rel <asp:TextBox ID="txtPerpRel" runat="server" /><br />
    </p></fi:FormInputField>
  <fi:FormInputField ID="fldPerpAge" runat="server"><p>
    Perp Age <asp:TextBox ID="txtPerpAge" runat="server" /><br />
    </p></fi:FormInputField>
  <fi:FormInputField ID="fldIncident" runat="server"><p>
    Incident <asp:TextBox ID="txtIncident" runat="server" /><br />
    </p></fi:FormInputField>
</asp:Panel>
