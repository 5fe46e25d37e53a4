<%@ Control Language="C#" Inherits="DalneTra.PatientAnoRectalExam" %>
<%@ Register TagPrefix="fi" Namespace="LanraZo.Web.FormInput" Assembly="LanraZo.Web.FormInput" %>
<asp:HiddenField ID="hfDateFormat" runat="server" />
<asp:HiddenField ID="hfToLocalTime" runat="server" />
<asp:Panel ID="pnlRead" runat="server">
  <p>Buttocks: <asp:Label ID="lblButtocks" runat="server" /></p>
  <p>Butt Desc: <asp:Label ID="lblButtDesc" runat="server" /></p>
  <p>Anus: <asp:Label ID="lblAnus" runat="server" /></p>
  <p>Anus Desc: <asp:Label ID="lblAnusDesc" runat="server" /></p>
  <p>PSkin: <asp:Label ID="lblPSkin" runat="server" /></p>
  <p>PSkin Desc: <asp:Label ID="lblPSkinDesc" runat="server" /></p>
  <p>AVerge: <asp:Label ID="lblAVerge" runat="server" /></p>
  <p>AVerge Desc: <asp:Label ID="lblAVergeDesc" runat="server" /></p>
  <p>Anal Di: <asp:Label ID="lblAnalDi" runat="server" /></p>
  <p>Anal Di Desc: <asp:Label ID="lblAnalDiDesc" runat="server" /></p>
  <p>QA: <asp:Label ID="lblQA" runat="server" /></p>
  <fi:FormInputField ID="fiQA" runat="server"><p>
    QA <asp:TextBox ID="txtQA" runat="server" TextMode="MultiLine" /><br />
    </p></fi:FormInputField>
</asp:Panel>
<asp:Panel ID="pnlEdit" runat="server">
  <fi:FormInputField ID="fldButtocks" runat="server"><p>
    Buttocks <asp:TextBox ID="txtButtocks" runat="server" /><br />
    Butt Desc <asp:TextBox ID="txtButtDesc" runat="server" TextMode="MultiLine" /><br />
    </p></fi:FormInputField>
  <fi:FormInputField ID="fldAnus" runat="server"><p>
    Anus <asp:TextBox ID="txtAnus" runat="server" /><br />
    Anus Desc <asp:TextBox ID="txtAnusDesc" runat="server" TextMode="MultiLine" /><br />
    </p></fi:FormInputField>
  <fi:FormInputField ID="fldPSkin" runat="server"><p>
    PSkin <asp:TextBox ID="txtPSkin" runat="server" /><br />
    PSkin Desc <asp:TextBox ID="txtPSkinDesc" runat="server" TextMode="MultiLine" /><br />
    </p></fi:FormInputField>
  <fi:FormInputField ID="fldAVerge" runat="server"><p>
    AVerge <asp:TextBox ID="txtAVerge" runat="server" /><br />
    AVerge Desc <asp:TextBox ID="txtAVergeDesc" runat="server" TextMode="MultiLine" /><br />
    </p></fi:FormInputField>
  <fi:FormInputField ID="fldAnalDi" runat="server"><p>
    Anal Di <asp:TextBox ID="txtAnalDi" runat="server" /><br />
    Anal Di Desc <asp:TextBox ID="txtAnalDiDesc" runat="server" TextMode="MultiLine" /><br />
    </p></fi:FormInputField>
</asp:Panel>
