<%@ Page Language="C#" MasterPageFile="~/bStrap/Blank.Master" Inherits="SecondOpinion.reports.ProviderSummary" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:HiddenField ID="hidIsEditing" runat="server" />
    <asp:HiddenField ID="hfCUSites" runat="server" />
    <h1>Provider Summary</h1>
    <div id="Allowed" runat="server">
      <p>Provider summary of the sites you can reach.</p>
    </div>
    <div id="NotAllowed" runat="server">
      <p>You are not allowed to view this report.</p>
    </div>
</asp:Content>
