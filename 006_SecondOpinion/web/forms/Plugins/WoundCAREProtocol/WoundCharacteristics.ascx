<%@ Control Language="C#" Inherits="WoundCAREProtocol.WoundCharacteristics" %>
<asp:HiddenField ID="hidlstWoundOdors" runat="server" />
<asp:HiddenField ID="hidlstPeriWound" runat="server" />
<asp:Panel ID="pnlRead" runat="server">
  <table>
    <tr><td>Wound dimensions</td><td><asp:Label ID="lblWoundDimens" runat="server" /></td></tr>
    <tr><td>Wound location</td><td><asp:Label ID="lblWoundLocation" runat="server" /></td></tr>
    <tr><td>Wound color</td><td><asp:Label ID="lblWoundColor" runat="server" /> <asp:Label ID="lblWoundColorDesc" runat="server" /></td></tr>
    <tr><td>Wound odor</td><td><asp:Label ID="lblWoundOdor" runat="server" /> <asp:Label ID="lblWoundOdorDesc" runat="server" /></td></tr>
    <tr><td>Drainage color</td><td><asp:Label ID="lblWoundDrainageColor" runat="server" /></td></tr>
    <tr><td>Drainage consistency</td><td><asp:Label ID="lblWoundDrainageConsistency" runat="server" /></td></tr>
    <tr><td>Peri-wound</td><td><asp:Label ID="lblPeriWound" runat="server" /> <asp:Label ID="lblPeriWoundDesc" runat="server" /></td></tr>
    <tr><td>Character of pain</td><td><asp:Label ID="lblCharOfPain" runat="server" /></td></tr>
    <tr><td>Level of pain</td><td><asp:Label ID="lblLevelOfPain" runat="server" /></td></tr>
    <tr><td>QA comment</td><td><asp:Label ID="lblQA" runat="server" /></td></tr>
  </table>
  <p>QA comment<br /><asp:TextBox ID="txtQA" runat="server" TextMode="MultiLine" /></p>
</asp:Panel>
<asp:Panel ID="pnlEdit" runat="server">
  <table>
    <tr><td>Wound dimensions</td><td><asp:TextBox ID="txtWoundDimens" runat="server" /></td></tr>
    <tr><td>Wound location</td><td><asp:TextBox ID="txtWoundLocation" runat="server" /></td></tr>
    <tr><td>Wound color</td><td><asp:TextBox ID="txtWoundColor" runat="server" /> Description <asp:TextBox ID="txtWoundColorDesc" runat="server" /></td></tr>
    <tr><td>Wound odor</td><td><asp:TextBox ID="txtWoundOdor" runat="server" data-categoryName="WoundOdor" /> <asp:ListBox ID="lstWoundOdors" runat="server" SelectionMode="Multiple" /> Description <asp:TextBox ID="txtWoundOdorDesc" runat="server" /></td></tr>
    <tr><td>Drainage color</td><td><asp:TextBox ID="txtWoundDrainageColor" runat="server" /></td></tr>
    <tr><td>Drainage consistency</td><td><asp:TextBox ID="txtWoundDrainageConsistency" runat="server" /></td></tr>
    <tr><td>Peri-wound</td><td><asp:TextBox ID="txtPeriWound" runat="server" data-categoryName="PeriWound" /> <asp:ListBox ID="lstPeriWound" runat="server" SelectionMode="Multiple" /> Description <asp:TextBox ID="txtPeriWoundDesc" runat="server" /></td></tr>
    <tr><td>Character of pain</td><td><asp:TextBox ID="txtCharOfPain" runat="server" /></td></tr>
    <tr><td>Level of pain</td><td><asp:TextBox ID="txtLevelOfPain" runat="server" /></td></tr>
  </table>
</asp:Panel>
