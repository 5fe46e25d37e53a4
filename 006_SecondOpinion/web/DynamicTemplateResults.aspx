<%@ Page Language="C#" Inherits="SecondOpinion.DynamicTemplateResults" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Templates</title></head>
<body>
  <form id="form1" runat="server">
    <asp:HiddenField ID="hfCanDelete" runat="server" />
    <asp:ListView ID="lstvTemplates" runat="server">
      <LayoutTemplate>
        <table><tr><th>Name</th><th>Specialty</th><th>Updated</th><th>Template</th><th></th></tr><asp:PlaceHolder ID="itemPlaceholder" runat="server" /></table>
      </LayoutTemplate>
      <EmptyDataTemplate><p>No templates.</p></EmptyDataTemplate>
      <ItemTemplate>
        <tr><td><%# Server.HtmlEncode(Convert.ToString(Eval("Name"))) %></td><td><%# Server.HtmlEncode(Convert.ToString(Eval("Specialty"))) %></td><td><%# Server.HtmlEncode(Convert.ToString(Eval("UpdatedDt"))) %></td><td><%# Server.HtmlEncode(Convert.ToString(Eval("templateData"))) %></td><td><a href="#" onclick="var body = this.parentNode.parentNode.cells[3].textContent, t = document.createElement('textarea'); t.innerHTML = body; parent.opener.useTemplate(body, t.value); parent.close(); return false;">Use</a> <asp:ImageButton ID="imgbtnDelete" runat="server" AlternateText="Delete" ToolTip="Delete" CommandArgument='<%# Eval("templateID") %>' OnClick="DeleteTemplate_Click" Visible='<%# (int)Eval("templateID") > 0 %>' /></td></tr>
      </ItemTemplate>
    </asp:ListView>
  </form>
</body>
</html>
