<%@ Control Language="C#" Inherits="SecondOpinion.forms.TestDynamicRichTextControl" %>
<%@ Register TagPrefix="ajaxToolkit" Namespace="AjaxControlToolkit" Assembly="AjaxControlToolkit" %>
<h2>Rich text test</h2>
<p><asp:Label runat="server" AssociatedControlID="txtBody" Text="Body" /><br /><asp:TextBox ID="txtBody" runat="server" TextMode="MultiLine" /></p>
<ajaxToolkit:HtmlEditorExtender ID="heeBody" runat="server" TargetControlID="txtBody" />
<p>
  <asp:Button ID="btnTestSave" runat="server" Text="Test save" OnClick="btnTestSave_Click" />
  <asp:Button ID="btnTestPartialPostback" runat="server" Text="Test partial postback" OnClick="btnTestPartialPostback_Click" />
</p>
<p>Result: <asp:Label ID="lblResult" runat="server" /></p>
