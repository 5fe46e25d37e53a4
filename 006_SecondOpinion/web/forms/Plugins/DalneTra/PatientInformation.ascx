<%@ Control Language="C#" Inherits="DalneTra.PatientInformation" %>
<%@ Register TagPrefix="fi" Namespace="LanraZo.Web.FormInput" Assembly="LanraZo.Web.FormInput" %>
<asp:HiddenField ID="hfDateFormat" runat="server" />
<asp:HiddenField ID="hfToLocalTime" runat="server" />
<asp:Panel ID="pnlRead" runat="server">
  <p>Referred By: <asp:Label ID="lblReferredBy" runat="server" /></p>
  <p>Referred By Name: <asp:Label ID="lblReferredByName" runat="server" /></p>
  <p>Inc Date: <asp:Label ID="lblIncDate" runat="server" /></p>
  <p>Tmelst Cont: <asp:Label ID="lblTmelstCont" runat="server" /></p>
  <p>Dte Prev Exm: <asp:Label ID="lblDtePrevExm" runat="server" /></p>
  <p>Exam Loc: <asp:Label ID="lblExamLoc" runat="server" /></p>
  <p>Labs Treat: <asp:Label ID="lblLabsTreat" runat="server" /></p>
  <p>MPSAECH: <asp:Label ID="lblMPSAECH" runat="server" /></p>
  <p>Tox Step: <asp:Label ID="lblToxStep" runat="server" /></p>
  <p>Filed51A: <asp:Label ID="lblFiled51A" runat="server" /></p>
  <p>DSSOff: <asp:Label ID="lblDSSOff" runat="server" /></p>
  <p>Rpt Town: <asp:Label ID="lblRptTown" runat="server" /></p>
  <p>Restrain: <asp:Label ID="lblRestrain" runat="server" /></p>
  <p>QA: <asp:Label ID="lblQA" runat="server" /></p>
  <fi:FormInputField ID="fiQA" runat="server"><p>
    QA <asp:TextBox ID="txtQA" runat="server" TextMode="MultiLine" /><br />
    </p></fi:FormInputField>
</asp:Panel>
<asp:Panel ID="pnlEdit" runat="server">
  <fi:FormInputField ID="fldReferredBy" runat="server"><p>
    Referred By <asp:TextBox ID="txtReferredBy" runat="server" /><br />
    </p></fi:FormInputField>
  <fi:FormInputField ID="fldReferredByName" runat="server"><p>
    Referred By Name <asp:TextBox ID="txtReferredByName" runat="server" /><br />
    </p></fi:FormInputField>
  <fi:FormInputField ID="fldIncDate" runat="server"><p>
    Inc Date <asp:TextBox ID="txtIncDate" runat="server" /><br />
    </p></fi:FormInputField>
  <fi:FormInputField ID="fldTmelstCont" runat="server"><p>
    Tmelst Cont <asp:TextBox ID="txtTmelstCont" runat="server" /><br />
    </p></fi:FormInputField>
  <fi:FormInputField ID="fldDtePreVexm" runat="server"><p>
    Dte Prev Exm <asp:TextBox ID="txtDtePrevExm" runat="server" /><br />
    </p></fi:FormInputField>
  <fi:FormInputField ID="fldExamLoc" runat="server"><p>
    Exam Loc <asp:TextBox ID="txtExamLoc" runat="server" /><br />
    </p></fi:FormInputField>
  <fi:FormInputField ID="fldLabsTreat" runat="server"><p>
    Labs Treat <asp:TextBox ID="txtLabsTreat" runat="server" /><br />
    </p></fi:FormInputField>
  <fi:FormInputField ID="fldMPSAECH" runat="server"><p>
    MPSAECH <asp:TextBox ID="txtMPSAECH" runat="server" /><br />
    </p></fi:FormInputField>
  <fi:FormInputField ID="fldToxStep" runat="server"><p>
    Tox Step <asp:TextBox ID="txtToxStep" runat="server" /><br />
    </p></fi:FormInputField>
  <fi:FormInputField ID="fldFiled51A" runat="server"><p>
    Filed51A <asp:TextBox ID="txtFiled51A" runat="server" /><br />
    </p></fi:FormInputField>
  <fi:FormInputField ID="fldDSSOff" runat="server"><p>
    DSSOff <asp:TextBox ID="txtDSSOff" runat="server" /><br />
    </p></fi:FormInputField>
  <fi:FormInputField ID="fldRptTown" runat="server"><p>
    Rpt Town <asp:TextBox ID="txtRptTown" runat="server" /><br />
    </p></fi:FormInputField>
  <fi:FormInputField ID="fldRestrain" runat="server"><p>
    Restrain <asp:TextBox ID="txtRestrain" runat="server" /><br />
    </p></fi:FormInputField>
</asp:Panel>
