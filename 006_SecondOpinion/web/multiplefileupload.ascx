<%@ Control Language="C#" Inherits="SecondOpinion.MultipleFileUpload1" %>
<asp:Panel ID="pnlParent" runat="server">
  <p><asp:Label ID="lblCaption" runat="server" /></p>
  <p><asp:Label runat="server" AssociatedControlID="IpFile" Text="File" /> <asp:FileUpload ID="IpFile" runat="server" /></p>
  <asp:Panel ID="pnlListBox" runat="server"></asp:Panel>
  <p><asp:Button ID="btnUpload" runat="server" Text="Upload" OnClick="btnUpload_Click" /></p>
</asp:Panel>
