<%@ Control Language="C#" Inherits="WoundCAREProtocol.Diagrams" %>
<asp:HiddenField ID="hfDateFormat" runat="server" />
<asp:HiddenField ID="hfToLocalTime" runat="server" />
<asp:HiddenField ID="hfSerializedImageDefArray" runat="server" />
<asp:PlaceHolder ID="PlaceHolder1" runat="server" />
<asp:Panel ID="pnlRead" runat="server"><p>Wound diagrams</p></asp:Panel>
<asp:Panel ID="pnlEdit" runat="server"><p>Mark the wounds on the diagrams</p></asp:Panel>
