<%@ Control Language="C#" Inherits="SecondOpinion.ViewImage" %>
<%@ Register TagPrefix="uc" TagName="ViewDocumentHeader" Src="~/ViewDocumentHeader.ascx" %>
<p><asp:Button ID="btnClose" runat="server" Text="Close" OnClick="btnClose_Click" /></p>
<uc:ViewDocumentHeader ID="ViewDocumentHeader" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<p><asp:Image ID="imgDocument" runat="server" AlternateText="Image" /></p>
