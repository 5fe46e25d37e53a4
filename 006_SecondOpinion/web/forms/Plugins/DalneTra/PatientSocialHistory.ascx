<%@ Control Language="C#" Inherits="DalneTra.PatientSocialHistory" %>
<%@ Register TagPrefix="fi" Namespace="LanraZo.Web.FormInput" Assembly="LanraZo.Web.FormInput" %>
<asp:HiddenField ID="hfDateFormat" runat="server" />
<asp:HiddenField ID="hfToLocalTime" runat="server" />
<asp:PlaceHolder ID="PlaceHolder1" runat="server" />
<asp:HiddenField ID="hidLAPLAH" runat="server" />
<asp:Panel ID="pnlRead" runat="server">
  <p>Resp Addr: <asp:Label ID="lblRespAddr" runat="server" /></p>
  <p>QA: <asp:Label ID="lblQA" runat="server" /></p>
  <fi:FormInputField ID="fiQA" runat="server"><p>
    QA <asp:TextBox ID="txtQA" runat="server" TextMode="MultiLine" /><br />
    </p></fi:FormInputField>
</asp:Panel>
<asp:Panel ID="pnlEdit" runat="server">
  <fi:FormInputField ID="fldRespAddr" runat="server"><p>
    Resp Addr <asp:TextBox ID="txtRespAddr" runat="server" /><br />
    </p></fi:FormInputField>
  <fi:FormInputField ID="fldHome1N1" runat="server"><p>
    </p></fi:FormInputField>
</asp:Panel>
