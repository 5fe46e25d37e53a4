<%@ Page Language="C#" Inherits="SecondOpinion.forms.CommunityForms" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Community forms</title></head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <script type="text/javascript">
      // Includes or excludes a form for the site (and its descendants) through the web method.
      function setCommunityForm(row) {
        var inc = row.querySelector('.include'), prop = row.querySelector('.propagate');
        var x = new XMLHttpRequest();
        x.open('POST', '<%= ResolveUrl("~/ws/utility.asmx/SetCommunityForm") %>', false);
        x.setRequestHeader('Content-Type', 'application/json; charset=utf-8');
        x.send(JSON.stringify({ request: { CommFormID: parseInt(row.getAttribute('data-commformid'), 10), SiteID: parseInt(row.getAttribute('data-siteid'), 10),
          DocumentTypeGUID: row.getAttribute('data-guid'), Include: inc.checked, Propagate: prop.checked } }));
        var r = x.status == 200 ? JSON.parse(x.responseText).d : null;
        if (r && r.IsSuccess) row.setAttribute('data-commformid', r.CommFormID); else alert('The form could not be saved.');
      }
    </script>
    <h1>Community forms</h1>
    <asp:ListView ID="lstvCommunityForms" runat="server">
      <LayoutTemplate>
        <table><tr><th>Form</th><th>Include</th><th>Propagate to descendants</th><th></th></tr><asp:PlaceHolder ID="itemPlaceholder" runat="server" /></table>
      </LayoutTemplate>
      <EmptyDataTemplate><p>No forms.</p></EmptyDataTemplate>
      <ItemTemplate>
        <tr data-commformid='<%# Eval("CommFormID") %>' data-siteid='<%# Eval("SiteID") %>' data-guid='<%# Eval("DocumentTypeGUID") %>'>
          <td><%# Server.HtmlEncode(Convert.ToString(Eval("Name"))) %></td>
          <td><input type="checkbox" class="include" <%# (bool)Eval("IsSelected") ? "checked=\"checked\"" : "" %> <%# (bool)Eval("IsNotFromPropagation") ? "" : "disabled=\"disabled\"" %> onclick="setCommunityForm(this.parentNode.parentNode);" /></td>
          <td><input type="checkbox" class="propagate" <%# (bool)Eval("PropagateToDescendants") ? "checked=\"checked\"" : "" %> <%# (bool)Eval("IsNotFromPropagation") ? "" : "disabled=\"disabled\"" %> onclick="setCommunityForm(this.parentNode.parentNode);" /></td>
          <td><%# Server.HtmlEncode(Convert.ToString(Eval("PropagateFrom"))) %></td>
        </tr>
      </ItemTemplate>
    </asp:ListView>
  </form>
</body>
</html>
