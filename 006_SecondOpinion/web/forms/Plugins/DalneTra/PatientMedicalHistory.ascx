<%@ Control Language="C#" Inherits="DalneTra.PatientMedicalHistory" %>
<%@ Register TagPrefix="fi" Namespace="LanraZo.Web.FormInput" Assembly="LanraZo.Web.FormInput" %>
<asp:HiddenField ID="hfDateFormat" runat="server" />
<asp:HiddenField ID="hfToLocalTime" runat="server" />
<asp:Panel ID="pnlRead" runat="server">
  <p>PCP: <asp:Label ID="lblPCP" runat="server" /></p>
  <p>PCPPhone: <asp:Label ID="lblPCPPhone" runat="server" /></p>
  <p>PCPAddr L1: <asp:Label ID="lblPCPAddrL1" runat="server" /></p>
  <p>PCPAddr L2: <asp:Label ID="lblPCPAddrL2" runat="server" /></p>
  <p>PCPCity: <asp:Label ID="lblPCPCity" runat="server" /></p>
  <p>PCPState: <asp:Label ID="lblPCPState" runat="server" /></p>
  <p>PCPZip: <asp:Label ID="lblPCPZip" runat="server" /></p>
  <p>PCPLVst: <asp:Label ID="lblPCPLVst" runat="server" /></p>
  <p>Med Other: <asp:Label ID="lblMedOther" runat="server" /></p>
  <p>Imm Desc: <asp:Label ID="lblImmDesc" runat="server" /></p>
  <p>HPVVac: <asp:Label ID="lblHPVVac" runat="server" /></p>
  <p>PMed Prob: <asp:Label ID="lblPMedProb" runat="server" /></p>
  <p>PHosp ED: <asp:Label ID="lblPHospED" runat="server" /></p>
  <p>PSurg: <asp:Label ID="lblPSurg" runat="server" /></p>
  <p>PInjury: <asp:Label ID="lblPInjury" runat="server" /></p>
  <p>RInj Desc: <asp:Label ID="lblRInjDesc" runat="server" /></p>
  <p>HSADesc: <asp:Label ID="lblHSADesc" runat="server" /></p>
  <p>Men Onset: <asp:Label ID="lblMenOnset" runat="server" /></p>
  <p>Mens Curr: <asp:Label ID="lblMensCurr" runat="server" /></p>
  <p>LMP: <asp:Label ID="lblLMP" runat="server" /></p>
  <p>Men LMPDesc: <asp:Label ID="lblMenLMPDesc" runat="server" /></p>
  <p>Allergies: <asp:Label ID="lblAllergies" runat="server" /></p>
  <p>Current Meds: <asp:Label ID="lblCurrentMeds" runat="server" /></p>
  <p>QA: <asp:Label ID="lblQA" runat="server" /></p>
  <fi:FormInputField ID="fiQA" runat="server"><p>
    QA <asp:TextBox ID="txtQA" runat="server" TextMode="MultiLine" /><br />
    </p></fi:FormInputField>
</asp:Panel>
<asp:Panel ID="pnlEdit" runat="server">
  <fi:FormInputField ID="fldPCP" runat="server"><p>
    PCP <asp:TextBox ID="txtPCP" runat="server" /><br />
    </p></fi:FormInputField>
  <fi:FormInputField ID="fldPCPPhone" runat="server"><p>
    PCPPhone <asp:TextBox ID="txtPCPPhone" runat="server" /><br />
    </p></fi:FormInputField>
  <fi:FormInputField ID="fldPCPAddress" runat="server"><p>
    PCPAddr L1 <asp:TextBox ID="txtPCPAddrL1" runat="server" /><br />
    </p></fi:FormInputField>
  <fi:FormInputField ID="fldPCPAddressL2" runat="server"><p>
    PCPAddr L2 <asp:TextBox ID="txtPCPAddrL2" runat="server" /><br />
    </p></fi:FormInputField>
  <fi:FormInputField ID="fldPCPCity" runat="server"><p>
    PCPCity <asp:TextBox ID="txtPCPCity" runat="server" /><br />
    </p></fi:FormInputField>
  <fi:FormInputField ID="fldPCPState" runat="server"><p>
    PCPState <asp:TextBox ID="txtPCPState" runat="server" /><br />
    </p></fi:FormInputField>
  <fi:FormInputField ID="fldPCPZip" runat="server"><p>
    PCPZip <asp:TextBox ID="txtPCPZip" runat="server" /><br />
    </p></fi:FormInputField>
  <fi:FormInputField ID="fldPCPLVst" runat="server"><p>
    PCPLVst <asp:TextBox ID="txtPCPLVst" runat="server" /><br />
    </p></fi:FormInputField>
  <fi:FormInputField ID="fldMedOther" runat="server"><p>
    Med Other <asp:TextBox ID="txtMedOther" runat="server" /><br />
    </p></fi:FormInputField>
  <fi:FormInputField ID="fldImmDesc" runat="server"><p>
    Imm Desc <asp:TextBox ID="txtImmDesc" runat="server" TextMode="MultiLine" /><br />
    </p></fi:FormInputField>
  <fi:FormInputField ID="fldHPVVac" runat="server"><p>
    HPVVac <asp:TextBox ID="txtHPVVac" runat="server" /><br />
    </p></fi:FormInputField>
  <fi:FormInputField ID="fldPMedProb" runat="server"><p>
    PMed Prob <asp:TextBox ID="txtPMedProb" runat="server" /><br />
    </p></fi:FormInputField>
  <fi:FormInputField ID="fldPHospED" runat="server"><p>
    PHosp ED <asp:TextBox ID="txtPHospED" runat="server" /><br />
    </p></fi:FormInputField>
  <fi:FormInputField ID="fldPSurg" runat="server"><p>
    PSurg <asp:TextBox ID="txtPSurg" runat="server" /><br />
    </p></fi:FormInputField>
  <fi:FormInputField ID="fldPInjury" runat="server"><p>
    PInjury <asp:TextBox ID="txtPInjury" runat="server" /><br />
    </p></fi:FormInputField>
  <fi:FormInputField ID="fldRInjDesc" runat="server"><p>
    RInj Desc <asp:TextBox ID="txtRInjDesc" runat="server" TextMode="MultiLine" /><br />
    </p></fi:FormInputField>
  <fi:FormInputField ID="fldHSADesc" runat="server"><p>
    HSADesc <asp:TextBox ID="txtHSADesc" runat="server" TextMode="MultiLine" /><br />
    </p></fi:FormInputField>
  <fi:FormInputField ID="fldMenOnset" runat="server"><p>
    Men Onset <asp:TextBox ID="txtMenOnset" runat="server" /><br />
    <asp:CheckBox ID="chkMOnsetNA" runat="server" Text="MOnset NA" /><br />
    <asp:RadioButton ID="rbMensCurrYes" runat="server" GroupName="rbMensCurr" Text="Mens Curr Yes" />
    <asp:RadioButton ID="rbMensCurrNo" runat="server" GroupName="rbMensCurr" Text="Mens Curr No" />
    <asp:RadioButton ID="rbMensCurrUnset" runat="server" GroupName="rbMensCurr" Text="Mens Curr Unset" Checked="true" />
    LMP <asp:TextBox ID="txtLMP" runat="server" /><br />
    Men LMPDesc <asp:TextBox ID="txtMenLMPDesc" runat="server" TextMode="MultiLine" /><br />
    </p></fi:FormInputField>
  <fi:FormInputField ID="fldAllergies" runat="server"><p>
    Allergies <asp:TextBox ID="txtAllergies" runat="server" /><br />
    </p></fi:FormInputField>
  <fi:FormInputField ID="fldCurrentMeds" runat="server"><p>
    Current Meds <asp:TextBox ID="txtCurrentMeds" runat="server" /><br />
    </p></fi:FormInputField>
</asp:Panel>
