<%@ Page Language="C#" MasterPageFile="~/forms/SiteForm.Master" Inherits="SecondOpinion.forms.image_form" %>
<%@ Register TagPrefix="uc" TagName="ViewDocumentHeader" Src="~/ViewDocumentHeader.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:ScriptManagerProxy ID="ScriptManagerProxy1" runat="server" />
    <uc:ViewDocumentHeader ID="ViewDocumentHeader" runat="server" />
    <h1>Image</h1>
    <p><asp:Label ID="lblMessage" runat="server" /></p>
    <p><asp:Image ID="imgDocument" runat="server" AlternateText="Image" /></p>
</asp:Content>
