<%@ Page Language="C#" Inherits="SecondOpinion.test.testPh" %>
<%@ Register TagPrefix="uc" TagName="PhoneNumbersControl" Src="~/PhoneNumbersControl.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Phone numbers test</title></head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <asp:ScriptManagerProxy ID="ScriptManagerProxy1" runat="server" />
    <p>Phone numbers test</p>
    <uc:PhoneNumbersControl ID="PhoneNumbersControl" runat="server" />
    <p><label for="txtRegBody">Body</label><br /><asp:TextBox ID="txtRegBody" runat="server" TextMode="MultiLine" /></p>
    <ajaxToolkit:HtmlEditorExtender ID="HERegBody" runat="server" TargetControlID="txtRegBody" />
  </form>
</body>
</html>
