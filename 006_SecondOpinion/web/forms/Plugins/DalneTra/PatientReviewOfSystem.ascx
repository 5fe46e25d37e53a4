<%@ Control Language="C#" Inherits="DalneTra.PatientReviewOfSystem" %>
<%@ Register TagPrefix="fi" Namespace="LanraZo.Web.FormInput" Assembly="LanraZo.Web.FormInput" %>
<asp:HiddenField ID="hfDateFormat" runat="server" />
<asp:HiddenField ID="hfToLocalTime" runat="server" />
<asp:HiddenField ID="hidlstGenRev" runat="server" />
<asp:HiddenField ID="hidlstENTRev" runat="server" />
<asp:HiddenField ID="hidlstRespRev" runat="server" />
<asp:HiddenField ID="hidlstCardioRev" runat="server" />
<asp:HiddenField ID="hidlstGastroRev" runat="server" />
<asp:HiddenField ID="hidlstMuscuRev" runat="server" />
<asp:HiddenField ID="hidlstSkinRev" runat="server" />
<asp:HiddenField ID="hidlstNeuroRev" runat="server" />
<asp:HiddenField ID="hidlstGenitoRev" runat="server" />
<asp:Panel ID="pnlRead" runat="server">
  <p>Gen Rev: <asp:Label ID="lblGenRev" runat="server" /></p>
  <p>Gen Rev Desc: <asp:Label ID="lblGenRevDesc" runat="server" /></p>
  <p>ENTRev: <asp:Label ID="lblENTRev" runat="server" /></p>
  <p>ENTRev Desc: <asp:Label ID="lblENTRevDesc" runat="server" /></p>
  <p>Resp Rev: <asp:Label ID="lblRespRev" runat="server" /></p>
  <p>Resp Rev Desc: <asp:Label ID="lblRespRevDesc" runat="server" /></p>
  <p>Cardio Rev: <asp:Label ID="lblCardioRev" runat="server" /></p>
  <p>Cardio Rev Desc: <asp:Label ID="lblCardioRevDesc" runat="server" /></p>
  <p>Gastro Rev: <asp:Label ID="lblGastroRev" runat="server" /></p>
  <p>Gastro Rev Desc: <asp:Label ID="lblGastroRevDesc" runat="server" /></p>
  <p>Genito Rev: <asp:Label ID="lblGenitoRev" runat="server" /></p>
  <p>Genito Rev Desc: <asp:Label ID="lblGenitoRevDesc" runat="server" /></p>
  <p>Muscu Rev: <asp:Label ID="lblMuscuRev" runat="server" /></p>
  <p>Muscu Rev Desc: <asp:Label ID="lblMuscuRevDesc" runat="server" /></p>
  <p>Skin Rev: <asp:Label ID="lblSkinRev" runat="server" /></p>
  <p>Skin Rev Desc: <asp:Label ID="lblSkinRevDesc" runat="server" /></p>
  <p>Neuro Rev: <asp:Label ID="lblNeuroRev" runat="server" /></p>
  <p>Neuro Rev Desc: <asp:Label ID="lblNeuroRevDesc" runat="server" /></p>
  <p>QA: <asp:Label ID="lblQA" runat="server" /></p>
  <fi:FormInputField ID="fiQA" runat="server"><p>
    QA <asp:TextBox ID="txtQA" runat="server" TextMode="MultiLine" /><br />
    </p></fi:FormInputField>
</asp:Panel>
<asp:Panel ID="pnlEdit" runat="server">
  <fi:FormInputField ID="fldGenRev" runat="server"><p>
    Gen Rev <asp:TextBox ID="txtGenRev" runat="server" data-categoryName="DalneTraGenRev" /><br />
    <asp:ListBox ID="lstGenRev" runat="server" SelectionMode="Multiple" /><br />
    Gen Rev Desc <asp:TextBox ID="txtGenRevDesc" runat="server" TextMode="MultiLine" /><br />
    </p></fi:FormInputField>
  <fi:FormInputField ID="fldENTRev" runat="server"><p>
    ENTRev <asp:TextBox ID="txtENTRev" runat="server" data-categoryName="DalneTraENTRev" /><br />
    <asp:ListBox ID="lstENTRev" runat="server" SelectionMode="Multiple" /><br />
    ENTRev Desc <asp:TextBox ID="txtENTRevDesc" runat="server" TextMode="MultiLine" /><br />
    </p></fi:FormInputField>
  <fi:FormInputField ID="fldRespRev" runat="server"><p>
    Resp Rev <asp:TextBox ID="txtRespRev" runat="server" data-categoryName="DalneTraRespRev" /><br />
    <asp:ListBox ID="lstRespRev" runat="server" SelectionMode="Multiple" /><br />
    Resp Rev Desc <asp:TextBox ID="txtRespRevDesc" runat="server" TextMode="MultiLine" /><br />
    </p></fi:FormInputField>
  <fi:FormInputField ID="fldCardioRev" runat="server"><p>
    Cardio Rev <asp:TextBox ID="txtCardioRev" runat="server" data-categoryName="DalneTraCardioRev" /><br />
    <asp:ListBox ID="lstCardioRev" runat="server" SelectionMode="Multiple" /><br />
    Cardio Rev Desc <asp:TextBox ID="txtCardioRevDesc" runat="server" TextMode="MultiLine" /><br />
    </p></fi:FormInputField>
  <fi:FormInputField ID="fldGastroRev" runat="server"><p>
    Gastro Rev <asp:TextBox ID="txtGastroRev" runat="server" data-categoryName="DalneTraGastroRev" /><br />
    <asp:ListBox ID="lstGastroRev" runat="server" SelectionMode="Multiple" /><br />
    Gastro Rev Desc <asp:TextBox ID="txtGastroRevDesc" runat="server" TextMode="MultiLine" /><br />
    </p></fi:FormInputField>
  <fi:FormInputField ID="fldGenitoRev" runat="server"><p>
    Genito Rev <asp:TextBox ID="txtGenitoRev" runat="server" data-categoryName="DalneTraGenitoRev" /><br />
    <asp:ListBox ID="lstGenitoRev" runat="server" SelectionMode="Multiple" /><br />
    Genito Rev Desc <asp:TextBox ID="txtGenitoRevDesc" runat="server" TextMode="MultiLine" /><br />
    </p></fi:FormInputField>
  <fi:FormInputField ID="fldMuscuRev" runat="server"><p>
    Muscu Rev <asp:TextBox ID="txtMuscuRev" runat="server" data-categoryName="DalneTraMuscuRev" /><br />
    <asp:ListBox ID="lstMuscuRev" runat="server" SelectionMode="Multiple" /><br />
    Mus Rev Desc <asp:TextBox ID="txtMusRevDesc" runat="server" TextMode="MultiLine" /><br />
    </p></fi:FormInputField>
  <fi:FormInputField ID="fldSkinRev" runat="server"><p>
    Skin Rev <asp:TextBox ID="txtSkinRev" runat="server" data-categoryName="DalneTraSkinRev" /><br />
    <asp:ListBox ID="lstSkinRev" runat="server" SelectionMode="Multiple" /><br />
    Skin Rev Desc <asp:TextBox ID="txtSkinRevDesc" runat="server" TextMode="MultiLine" /><br />
    </p></fi:FormInputField>
  <fi:FormInputField ID="fldNeuroRev" runat="server"><p>
    Neuro Rev <asp:TextBox ID="txtNeuroRev" runat="server" data-categoryName="DalneTraNeuroRev" /><br />
    <asp:ListBox ID="lstNeuroRev" runat="server" SelectionMode="Multiple" /><br />
    Neuro Rev Desc <asp:TextBox ID="txtNeuroRevDesc" runat="server" TextMode="MultiLine" /><br />
    </p></fi:FormInputField>
</asp:Panel>
