<%@ Control Language="C#" Inherits="DalneTra.MalePatientGenitalExam" %>
<%@ Register TagPrefix="fi" Namespace="LanraZo.Web.FormInput" Assembly="LanraZo.Web.FormInput" %>
<asp:HiddenField ID="hfDateFormat" runat="server" />
<asp:HiddenField ID="hfToLocalTime" runat="server" />
<asp:Panel ID="pnlRead" runat="server">
  <p>Cir Cum: <asp:Label ID="lblCirCum" runat="server" /></p>
  <p>UDisch: <asp:Label ID="lblUDisch" runat="server" /></p>
  <p>Testes: <asp:Label ID="lblTestes" runat="server" /></p>
  <p>GPenis: <asp:Label ID="lblGPenis" runat="server" /></p>
  <p>GPenis Desc: <asp:Label ID="lblGPenisDesc" runat="server" /></p>
  <p>Ureth Meat: <asp:Label ID="lblUrethMeat" runat="server" /></p>
  <p>Ur Meat Desc: <asp:Label ID="lblUrMeatDesc" runat="server" /></p>
  <p>Male Gen Oth: <asp:Label ID="lblMaleGenOth" runat="server" /></p>
  <p>QA: <asp:Label ID="lblQA" runat="server" /></p>
  <fi:FormInputField ID="fiQA" runat="server"><p>
    QA <asp:TextBox ID="txtQA" runat="server" TextMode="MultiLine" /><br />
    </p></fi:FormInputField>
</asp:Panel>
<asp:Panel ID="pnlEdit" runat="server">
  <fi:FormInputField ID="fldCircum" runat="server"><p>
    Cir Cum <asp:TextBox ID="txtCirCum" runat="server" /><br />
    </p></fi:FormInputField>
  <fi:FormInputField ID="fldUDisch" runat="server"><p>
    UDisch <asp:TextBox ID="txtUDisch" runat="server" /><br />
    </p></fi:FormInputField>
  <fi:FormInputField ID="fldTestes" runat="server"><p>
    Testes <asp:TextBox ID="txtTestes" runat="server" /><br />
    </p></fi:FormInputField>
  <fi:FormInputField ID="fldGPenis" runat="server"><p>
    GPenis <asp:TextBox ID="txtGPenis" runat="server" /><br />
    GPenis Desc <asp:TextBox ID="txtGPenisDesc" runat="server" TextMode="MultiLine" /><br />
    </p></fi:FormInputField>
  <fi:FormInputField ID="fldUrethMeat" runat="server"><p>
    Ureth Meat <asp:TextBox ID="txtUrethMeat" runat="server" /><br />
    Ur Meat Desc <asp:TextBox ID="txtUrMeatDesc" runat="server" TextMode="MultiLine" /><br />
    </p></fi:FormInputField>
  <fi:FormInputField ID="fldMaleGenOth" runat="server"><p>
    Male Gen Oth <asp:TextBox ID="txtMaleGenOth" runat="server" /><br />
    </p></fi:FormInputField>
</asp:Panel>
