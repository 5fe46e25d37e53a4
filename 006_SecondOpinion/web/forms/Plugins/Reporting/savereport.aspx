<%@ Page Language="C#" Inherits="SecondOpinion.Reporting.SaveReport" %>
<%@ Register TagPrefix="fi" Namespace="LanraZo.Web.FormInput" Assembly="LanraZo.Web.FormInput" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Save Report</title>
<script type="text/javascript">
  // Saves the designer's SQL (the window that opened this one) under the name given, through the
  // reporting web service.
  function saveReport() {
    var designer = window.opener || window.parent;
    var sql = designer.document.getElementById('SqlTextBox');
    var xhr = new XMLHttpRequest();
    xhr.open('POST', 'Reporting1.asmx/SaveReport', true);
    xhr.setRequestHeader('Content-Type', 'application/json; charset=utf-8');
    xhr.onload = function () {
      if (xhr.status == 200) { document.getElementById('saveResult').innerHTML = 'Report saved.'; if (window.opener) window.close(); }
      else document.getElementById('saveResult').innerHTML = 'The report could not be saved.';
    };
    xhr.send(JSON.stringify({ request: { Name: document.getElementById('txtName').value, Query: sql ? sql.value : '' } }));
    return false;
  }
</script>
</head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager" runat="server" />
    <asp:ScriptManagerProxy ID="ScriptManagerProxy1" runat="server" />
    <h1>Save Report</h1>
    <fi:FormInputField ID="fldName" runat="server"><p>Report name<br /><asp:TextBox ID="txtName" runat="server" /></p></fi:FormInputField>
    <p>
      <asp:Button ID="btnSubmit" runat="server" Text="Save" OnClientClick="return saveReport();" />
      <asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClientClick="window.close(); return false;" />
    </p>
    <p id="saveResult"></p>
  </form>
</body>
</html>
