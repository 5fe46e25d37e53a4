<%@ Control Language="C#" Inherits="DalneTra.FemalePatientGenitalExam" %>
<%@ Register TagPrefix="fi" Namespace="LanraZo.Web.FormInput" Assembly="LanraZo.Web.FormInput" %>
<asp:HiddenField ID="hfDateFormat" runat="server" />
<asp:HiddenField ID="hfToLocalTime" runat="server" />
<asp:Panel ID="pnlRead" runat="server">
  <p>Lab Maj: <asp:Label ID="lblLabMaj" runat="server" /></p>
  <p>Lab Mag Desc: <asp:Label ID="lblLabMagDesc" runat="server" /></p>
  <p>Lab Min: <asp:Label ID="lblLabMin" runat="server" /></p>
  <p>Lab Min Desc: <asp:Label ID="lblLabMinDesc" runat="server" /></p>
  <p>CHood: <asp:Label ID="lblCHood" runat="server" /></p>
  <p>CHood Desc: <asp:Label ID="lblCHoodDesc" runat="server" /></p>
  <p>Fem Cir: <asp:Label ID="lblFemCir" runat="server" /></p>
  <p>Fem Cir Desc: <asp:Label ID="lblFemCirDesc" runat="server" /></p>
  <p>Vestibule: <asp:Label ID="lblVestibule" runat="server" /></p>
  <p>Vest Desc: <asp:Label ID="lblVestDesc" runat="server" /></p>
  <p>Urethra: <asp:Label ID="lblUrethra" runat="server" /></p>
  <p>Ureth Desc: <asp:Label ID="lblUrethDesc" runat="server" /></p>
  <p>Fossa Nav: <asp:Label ID="lblFossaNav" runat="server" /></p>
  <p>Fossa Desc: <asp:Label ID="lblFossaDesc" runat="server" /></p>
  <p>PCFour: <asp:Label ID="lblPCFour" runat="server" /></p>
  <p>PCFour Desc: <asp:Label ID="lblPCFourDesc" runat="server" /></p>
  <p>Vagina: <asp:Label ID="lblVagina" runat="server" /></p>
  <p>Vag Desc: <asp:Label ID="lblVagDesc" runat="server" /></p>
  <p>Hymen: <asp:Label ID="lblHymen" runat="server" /></p>
  <p>Hymen Desc: <asp:Label ID="lblHymenDesc" runat="server" /></p>
  <p>Hymen Shape: <asp:Label ID="lblHymenShape" runat="server" /></p>
  <p>Hymen Shape Desc: <asp:Label ID="lblHymenShapeDesc" runat="server" /></p>
  <p>Vag Disch: <asp:Label ID="lblVagDisch" runat="server" /></p>
  <p>Vag DDesc: <asp:Label ID="lblVagDDesc" runat="server" /></p>
  <p>Cervix: <asp:Label ID="lblCervix" runat="server" /></p>
  <p>Cervix Desc: <asp:Label ID="lblCervixDesc" runat="server" /></p>
  <p>Fem Gen Oth: <asp:Label ID="lblFemGenOth" runat="server" /></p>
  <p>QA: <asp:Label ID="lblQA" runat="server" /></p>
  <fi:FormInputField ID="fiQA" runat="server"><p>
    QA <asp:TextBox ID="txtQA" runat="server" TextMode="MultiLine" /><br />
    </p></fi:FormInputField>
</asp:Panel>
<asp:Panel ID="pnlEdit" runat="server">
  <fi:FormInputField ID="fldLabMaj" runat="server"><p>
    Lab Maj <asp:TextBox ID="txtLabMaj" runat="server" /><br />
    Lab Maj Desc <asp:TextBox ID="txtLabMajDesc" runat="server" TextMode="MultiLine" /><br />
    </p></fi:FormInputField>
  <fi:FormInputField ID="fldLabMin" runat="server"><p>
    Lab Min <asp:TextBox ID="txtLabMin" runat="server" /><br />
    Lab Min Desc <asp:TextBox ID="txtLabMinDesc" runat="server" TextMode="MultiLine" /><br />
    </p></fi:FormInputField>
  <fi:FormInputField ID="fldCHood" runat="server"><p>
    CHood <asp:TextBox ID="txtCHood" runat="server" /><br />
    CHood Desc <asp:TextBox ID="txtCHoodDesc" runat="server" TextMode="MultiLine" /><br />
    </p></fi:FormInputField>
  <fi:FormInputField ID="fldFemCir" runat="server"><p>
    Fem Cir <asp:TextBox ID="txtFemCir" runat="server" /><br />
    Fem Cir Desc <asp:TextBox ID="txtFemCirDesc" runat="server" TextMode="MultiLine" /><br />
    </p></fi:FormInputField>
  <fi:FormInputField ID="fdVestibule" runat="server"><p>
    Vestibule <asp:TextBox ID="txtVestibule" runat="server" /><br />
    Vestibule Desc <asp:TextBox ID="txtVestibuleDesc" runat="server" TextMode="MultiLine" /><br />
    </p></fi:FormInputField>
  <fi:FormInputField ID="fldUrethra" runat="server"><p>
    Urethra <asp:TextBox ID="txtUrethra" runat="server" /><br />
    Urethra Desc <asp:TextBox ID="txtUrethraDesc" runat="server" TextMode="MultiLine" /><br />
    </p></fi:FormInputField>
  <fi:FormInputField ID="fldFossaNav" runat="server"><p>
    Fossa Nav <asp:TextBox ID="txtFossaNav" runat="server" /><br />
    Fossa Nav Desc <asp:TextBox ID="txtFossaNavDesc" runat="server" TextMode="MultiLine" /><br />
    </p></fi:FormInputField>
  <fi:FormInputField ID="fldPCFour" runat="server"><p>
    PCFour <asp:TextBox ID="txtPCFour" runat="server" /><br />
    PCFour Desc <asp:TextBox ID="txtPCFourDesc" runat="server" TextMode="MultiLine" /><br />
    </p></fi:FormInputField>
  <fi:FormInputField ID="fldVagina" runat="server"><p>
    Vagina <asp:TextBox ID="txtVagina" runat="server" /><br />
    Vagina Desc <asp:TextBox ID="txtVaginaDesc" runat="server" TextMode="MultiLine" /><br />
    </p></fi:FormInputField>
  <fi:FormInputField ID="fldHymen" runat="server"><p>
    Hymen <asp:TextBox ID="txtHymen" runat="server" /><br />
    Hymen Desc <asp:TextBox ID="txtHymenDesc" runat="server" TextMode="MultiLine" /><br />
    </p></fi:FormInputField>
  <fi:FormInputField ID="fldHymenShape" runat="server"><p>
    Hymen Shape <asp:TextBox ID="txtHymenShape" runat="server" /><br />
    Hymen Shape Desc <asp:TextBox ID="txtHymenShapeDesc" runat="server" TextMode="MultiLine" /><br />
    </p></fi:FormInputField>
  <fi:FormInputField ID="fldVagDisch" runat="server"><p>
    Vag Disch <asp:TextBox ID="txtVagDisch" runat="server" /><br />
    Vag DDesc <asp:TextBox ID="txtVagDDesc" runat="server" TextMode="MultiLine" /><br />
    </p></fi:FormInputField>
  <fi:FormInputField ID="fldCervix" runat="server"><p>
    Cervix <asp:TextBox ID="txtCervix" runat="server" /><br />
    Cervix Desc <asp:TextBox ID="txtCervixDesc" runat="server" TextMode="MultiLine" /><br />
    </p></fi:FormInputField>
  <fi:FormInputField ID="fldFemGenOth" runat="server"><p>
    Fem Gen Oth <asp:TextBox ID="txtFemGenOth" runat="server" /><br />
    </p></fi:FormInputField>
</asp:Panel>
