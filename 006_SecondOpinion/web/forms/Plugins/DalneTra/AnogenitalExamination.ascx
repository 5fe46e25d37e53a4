<%@ Control Language="C#" Inherits="DalneTra.AnogenitalExamination" %>
<%@ Register TagPrefix="fi" Namespace="LanraZo.Web.FormInput" Assembly="LanraZo.Web.FormInput" %>
<asp:HiddenField ID="hfDateFormat" runat="server" />
<asp:HiddenField ID="hfToLocalTime" runat="server" />
<asp:HiddenField ID="hidlstEPosition" runat="server" />
<asp:HiddenField ID="hidlstEMethod" runat="server" />
<asp:HiddenField ID="hidlstEEquip" runat="server" />
<asp:Panel ID="pnlRead" runat="server">
  <p>Pres DExam: <asp:Label ID="lblPresDExam" runat="server" /></p>
  <p>EPosition: <asp:Label ID="lblEPosition" runat="server" /></p>
  <p>EPosit Desc: <asp:Label ID="lblEPositDesc" runat="server" /></p>
  <p>EMethod: <asp:Label ID="lblEMethod" runat="server" /></p>
  <p>EMeth Desc: <asp:Label ID="lblEMethDesc" runat="server" /></p>
  <p>EEquip: <asp:Label ID="lblEEquip" runat="server" /></p>
  <p>EEquip Desc: <asp:Label ID="lblEEquipDesc" runat="server" /></p>
  <p>QA: <asp:Label ID="lblQA" runat="server" /></p>
  <fi:FormInputField ID="fiQA" runat="server"><p>
    QA <asp:TextBox ID="txtQA" runat="server" TextMode="MultiLine" /><br />
    </p></fi:FormInputField>
</asp:Panel>
<asp:Panel ID="pnlEdit" runat="server">
  <fi:FormInputField ID="fldPresDExam" runat="server"><p>
    Pres DExam <asp:TextBox ID="txtPresDExam" runat="server" /><br />
    </p></fi:FormInputField>
  <fi:FormInputField ID="fldEPosition" runat="server"><p>
    EPosition <asp:TextBox ID="txtEPosition" runat="server" data-categoryName="DalneTraEPosition" /><br />
    <asp:ListBox ID="lstEPosition" runat="server" SelectionMode="Multiple" /><br />
    Eposit Desc <asp:TextBox ID="txtEpositDesc" runat="server" TextMode="MultiLine" /><br />
    </p></fi:FormInputField>
  <fi:FormInputField ID="fldEMethod" runat="server"><p>
    EMethod <asp:TextBox ID="txtEMethod" runat="server" data-categoryName="DalneTraEMethod" /><br />
    <asp:ListBox ID="lstEMethod" runat="server" SelectionMode="Multiple" /><br />
    EMeth Desc <asp:TextBox ID="txtEMethDesc" runat="server" TextMode="MultiLine" /><br />
    </p></fi:FormInputField>
  <fi:FormInputField ID="fldEEquip" runat="server"><p>
    EEquip <asp:TextBox ID="txtEEquip" runat="server" data-categoryName="DalneTraEEquip" /><br />
    <asp:ListBox ID="lstEEquip" runat="server" SelectionMode="Multiple" /><br />
    EEquip Desc <asp:TextBox ID="txtEEquipDesc" runat="server" TextMode="MultiLine" /><br />
    </p></fi:FormInputField>
</asp:Panel>
