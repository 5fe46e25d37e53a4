<%@ Control Language="C#" Inherits="DalneTra.PatientDevelopmentalHistory" %>
<%@ Register TagPrefix="fi" Namespace="LanraZo.Web.FormInput" Assembly="LanraZo.Web.FormInput" %>
<asp:HiddenField ID="hfDateFormat" runat="server" />
<asp:HiddenField ID="hfToLocalTime" runat="server" />
<asp:Panel ID="pnlRead" runat="server">
  <p>Dev Appr: <asp:Label ID="lblDevAppr" runat="server" /></p>
  <p>DOth Desc: <asp:Label ID="lblDOthDesc" runat="server" /></p>
  <p>Attnd Sch: <asp:Label ID="lblAttndSch" runat="server" /></p>
  <p>Grade: <asp:Label ID="lblGrade" runat="server" /></p>
  <p>Attnd Sp Sch: <asp:Label ID="lblAttndSpSch" runat="server" /></p>
  <p>Sch Perform: <asp:Label ID="lblSchPerform" runat="server" /></p>
  <p>Body Parts: <asp:Label ID="lblBodyParts" runat="server" /></p>
  <p>Dev Add Info: <asp:Label ID="lblDevAddInfo" runat="server" /></p>
  <p>QA: <asp:Label ID="lblQA" runat="server" /></p>
  <fi:FormInputField ID="fiQA" runat="server"><p>
    QA <asp:TextBox ID="txtQA" runat="server" TextMode="MultiLine" /><br />
    </p></fi:FormInputField>
</asp:Panel>
<asp:Panel ID="pnlEdit" runat="server">
  <fi:FormInputField ID="fldDevAppr" runat="server"><p>
    <asp:CheckBox ID="chkDevAppr" runat="server" Text="Dev Appr" /><br />
    DOth Desc <asp:TextBox ID="txtDOthDesc" runat="server" TextMode="MultiLine" /><br />
    </p></fi:FormInputField>
  <fi:FormInputField ID="fldAttndSch" runat="server"><p>
    Attnd Sch <asp:TextBox ID="txtAttndSch" runat="server" /><br />
    Grade <asp:TextBox ID="txtGrade" runat="server" /><br />
    </p></fi:FormInputField>
  <fi:FormInputField ID="fldAttndSpSch" runat="server"><p>
    Attnd Sp Sch <asp:TextBox ID="txtAttndSpSch" runat="server" /><br />
    </p></fi:FormInputField>
  <fi:FormInputField ID="fldSchPerform" runat="server"><p>
    Sch Perform <asp:TextBox ID="txtSchPerform" runat="server" /><br />
    </p></fi:FormInputField>
  <fi:FormInputField ID="fldBodyParts" runat="server"><p>
    CDBreast <asp:TextBox ID="txtCDBreast" runat="server" /><br />
    CDPenis <asp:TextBox ID="txtCDPenis" runat="server" /><br />
    CDVagina <asp:TextBox ID="txtCDVagina" runat="server" /><br />
    CDRectum <asp:TextBox ID="txtCDRectum" runat="server" /><br />
    </p></fi:FormInputField>
  <fi:FormInputField ID="fldDevAddInfo" runat="server"><p>
    Dev Add Info <asp:TextBox ID="txtDevAddInfo" runat="server" /><br />
    </p></fi:FormInputField>
</asp:Panel>
