<%@ Control Language="C#" Inherits="DalneTra.PhysicalExamination" %>
<%@ Register TagPrefix="fi" Namespace="LanraZo.Web.FormInput" Assembly="LanraZo.Web.FormInput" %>
<asp:HiddenField ID="hfDateFormat" runat="server" />
<asp:HiddenField ID="hfToLocalTime" runat="server" />
<asp:HiddenField ID="hidlstHEENT" runat="server" />
<asp:HiddenField ID="hidlstRespCV" runat="server" />
<asp:HiddenField ID="hidlstAbdomen" runat="server" />
<asp:HiddenField ID="hidlstMuscul" runat="server" />
<asp:HiddenField ID="hidlstSkin" runat="server" />
<asp:Panel ID="pnlRead" runat="server">
  <p>Height: <asp:Label ID="lblHeight" runat="server" /></p>
  <p>Weight: <asp:Label ID="lblWeight" runat="server" /></p>
  <p>Temp: <asp:Label ID="lblTemp" runat="server" /></p>
  <p>HR: <asp:Label ID="lblHR" runat="server" /></p>
  <p>Resp Rate: <asp:Label ID="lblRespRate" runat="server" /></p>
  <p>BP: <asp:Label ID="lblBP" runat="server" /></p>
  <p>Gen Appear: <asp:Label ID="lblGenAppear" runat="server" /></p>
  <p>HEENT: <asp:Label ID="lblHEENT" runat="server" /></p>
  <p>HEENTDesc: <asp:Label ID="lblHEENTDesc" runat="server" /></p>
  <p>Resp CV: <asp:Label ID="lblRespCV" runat="server" /></p>
  <p>Resp CVDesc: <asp:Label ID="lblRespCVDesc" runat="server" /></p>
  <p>Abdoment: <asp:Label ID="lblAbdoment" runat="server" /></p>
  <p>Abdomn Desc: <asp:Label ID="lblAbdomnDesc" runat="server" /></p>
  <p>Muscul: <asp:Label ID="lblMuscul" runat="server" /></p>
  <p>Muscul Desc: <asp:Label ID="lblMusculDesc" runat="server" /></p>
  <p>Skin: <asp:Label ID="lblSkin" runat="server" /></p>
  <p>Skin Desc: <asp:Label ID="lblSkinDesc" runat="server" /></p>
  <p>Exam Oth: <asp:Label ID="lblExamOth" runat="server" /></p>
  <p>Tanner B: <asp:Label ID="lblTannerB" runat="server" /></p>
  <p>Tanner PH: <asp:Label ID="lblTannerPH" runat="server" /></p>
  <p>QA: <asp:Label ID="lblQA" runat="server" /></p>
  <fi:FormInputField ID="fiQA" runat="server"><p>
    QA <asp:TextBox ID="txtQA" runat="server" TextMode="MultiLine" /><br />
    </p></fi:FormInputField>
</asp:Panel>
<asp:Panel ID="pnlEdit" runat="server">
  <fi:FormInputField ID="fldHeight" runat="server"><p>
    Height <asp:TextBox ID="txtHeight" runat="server" /><br />
    </p></fi:FormInputField>
  <fi:FormInputField ID="fldWeight" runat="server"><p>
    Weight <asp:TextBox ID="txtWeight" runat="server" /><br />
    </p></fi:FormInputField>
  <fi:FormInputField ID="fldTemp" runat="server"><p>
    Temp <asp:TextBox ID="txtTemp" runat="server" /><br />
    </p></fi:FormInputField>
  <fi:FormInputField ID="fldHR" runat="server"><p>
    HR <asp:TextBox ID="txtHR" runat="server" /><br />
    </p></fi:FormInputField>
  <fi:FormInputField ID="fldRespRate" runat="server"><p>
    Resp Rate <asp:TextBox ID="txtRespRate" runat="server" /><br />
    </p></fi:FormInputField>
  <fi:FormInputField ID="fldBP" runat="server"><p>
    BP <asp:TextBox ID="txtBP" runat="server" /><br />
    </p></fi:FormInputField>
  <fi:FormInputField ID="fldGenAppear" runat="server"><p>
    Gen Appear <asp:TextBox ID="txtGenAppear" runat="server" /><br />
    </p></fi:FormInputField>
  <fi:FormInputField ID="fldHEENT" runat="server"><p>
    HEENT <asp:TextBox ID="txtHEENT" runat="server" data-categoryName="DalneTraHEENT" /><br />
    <asp:ListBox ID="lstHEENT" runat="server" SelectionMode="Multiple" /><br />
    HEENTDesc <asp:TextBox ID="txtHEENTDesc" runat="server" TextMode="MultiLine" /><br />
    </p></fi:FormInputField>
  <fi:FormInputField ID="fldRespCV" runat="server"><p>
    Resp CV <asp:TextBox ID="txtRespCV" runat="server" data-categoryName="DalneTraRespCV" /><br />
    <asp:ListBox ID="lstRespCV" runat="server" SelectionMode="Multiple" /><br />
    Resp CVDesc <asp:TextBox ID="txtRespCVDesc" runat="server" TextMode="MultiLine" /><br />
    </p></fi:FormInputField>
  <fi:FormInputField ID="fldAbdomen" runat="server"><p>
    Abdomen <asp:TextBox ID="txtAbdomen" runat="server" data-categoryName="DalneTraAbdomen" /><br />
    <asp:ListBox ID="lstAbdomen" runat="server" SelectionMode="Multiple" /><br />
    Abdomn Desc <asp:TextBox ID="txtAbdomnDesc" runat="server" TextMode="MultiLine" /><br />
    </p></fi:FormInputField>
  <fi:FormInputField ID="fldMuscul" runat="server"><p>
    Muscul <asp:TextBox ID="txtMuscul" runat="server" data-categoryName="DalneTraMuscul" /><br />
    <asp:ListBox ID="lstMuscul" runat="server" SelectionMode="Multiple" /><br />
    Muscul Desc <asp:TextBox ID="txtMusculDesc" runat="server" TextMode="MultiLine" /><br />
    </p></fi:FormInputField>
  <fi:FormInputField ID="fldSkin" runat="server"><p>
    Skin <asp:TextBox ID="txtSkin" runat="server" data-categoryName="DalneTraSkin" /><br />
    <asp:ListBox ID="lstSkin" runat="server" SelectionMode="Multiple" /><br />
    Skin Desc <asp:TextBox ID="txtSkinDesc" runat="server" TextMode="MultiLine" /><br />
    </p></fi:FormInputField>
  <fi:FormInputField ID="fldExamOth" runat="server"><p>
    Exam Oth <asp:TextBox ID="txtExamOth" runat="server" /><br />
    </p></fi:FormInputField>
  <fi:FormInputField ID="fldTanner" runat="server"><p>
    Tanner B <asp:TextBox ID="txtTannerB" runat="server" /><br />
    Tanner PH <asp:TextBox ID="txtTannerPH" runat="server" /><br />
    </p></fi:FormInputField>
</asp:Panel>
