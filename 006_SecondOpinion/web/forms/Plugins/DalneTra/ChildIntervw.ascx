<%@ Control Language="C#" Inherits="DalneTra.ChildIntervw" %>
<%@ Register TagPrefix="fi" Namespace="LanraZo.Web.FormInput" Assembly="LanraZo.Web.FormInput" %>
<asp:HiddenField ID="hfDateFormat" runat="server" />
<asp:HiddenField ID="hfToLocalTime" runat="server" />
<asp:HiddenField ID="hidlstMedInfDisc" runat="server" />
<asp:Panel ID="pnlRead" runat="server">
  <p>Med Inf Disc: <asp:Label ID="lblMedInfDisc" runat="server" /></p>
  <p>Med Inf Desc: <asp:Label ID="lblMedInfDesc" runat="server" /></p>
  <p>Med Inf Child: <asp:Label ID="lblMedInfChild" runat="server" /></p>
  <p>Inf Ch DSANE: <asp:Label ID="lblInfChDSANE" runat="server" /></p>
  <p>QA: <asp:Label ID="lblQA" runat="server" /></p>
  <fi:FormInputField ID="fiQA" runat="server"><p>
    QA <asp:TextBox ID="txtQA" runat="server" TextMode="MultiLine" /><br />
    </p></fi:FormInputField>
</asp:Panel>
<asp:Panel ID="pnlEdit" runat="server">
  <fi:FormInputField ID="fldMedInfDisc" runat="server"><p>
    Med Inf Disc <asp:TextBox ID="txtMedInfDisc" runat="server" data-categoryName="DalneTraMedInfDisc" /><br />
    <asp:ListBox ID="lstMedInfDisc" runat="server" SelectionMode="Multiple" /><br />
    Med Inf Desc <asp:TextBox ID="txtMedInfDesc" runat="server" TextMode="MultiLine" /><br />
    </p></fi:FormInputField>
  <fi:FormInputField ID="fldMedInfChild" runat="server"><p>
    Med Inf Child <asp:TextBox ID="txtMedInfChild" runat="server" /><br />
    </p></fi:FormInputField>
  <fi:FormInputField ID="fldInfChDSANE" runat="server"><p>
    Inf Ch DSANE <asp:TextBox ID="txtInfChDSANE" runat="server" /><br />
    </p></fi:FormInputField>
</asp:Panel>
