<%@ Page Language="C#" Inherits="SecondOpinion.PHAPregnancyTest" %>
<%@ Register TagPrefix="fi" Namespace="LanraZo.Web.FormInput" Assembly="LanraZo.Web.FormInput" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Pregnancy test</title>
<script type="text/javascript">
function submitPregnancyTest() {
  var isPreg = document.getElementById('<%= rbPregYes.ClientID %>').checked ? 'yes' : document.getElementById('<%= rbPregNo.ClientID %>').checked ? 'no' : 'unknown';
  var x = new XMLHttpRequest();
  x.open('POST', '<%= ResolveUrl("~/ws/utility.asmx/PHAPregnancyTestSubmit") %>', true);
  x.setRequestHeader('Content-Type', 'application/json; charset=utf-8');
  x.onload = function () { document.getElementById('pregResult').textContent = x.status == 200 ? 'Saved.' : 'The result could not be saved.'; };
  x.send(JSON.stringify({ request: { patientId: parseInt(document.getElementById('<%= hfPatientID.ClientID %>').value || '0', 10), isPreg: isPreg } }));
  return false;
}
</script>
</head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager" runat="server" />
    <asp:ScriptManagerProxy ID="ScriptManagerProxy1" runat="server" />
    <h1>Pregnancy test</h1>
    <asp:HiddenField ID="hfPatientID" runat="server" />
    <fi:FormInputField ID="fldPreg" runat="server"><p>Pregnant<br />
      <asp:RadioButton ID="rbPregYes" runat="server" GroupName="Preg" Text="Yes" />
      <asp:RadioButton ID="rbPregNo" runat="server" GroupName="Preg" Text="No" />
      <asp:RadioButton ID="rbPregUnknown" runat="server" GroupName="Preg" Text="Unknown" /></p></fi:FormInputField>
    <p id="pregResult"></p>
    <p><asp:Button ID="btnSubmit" runat="server" Text="Save" OnClientClick="return submitPregnancyTest();" /> <asp:Button ID="btnCancel" runat="server" Text="Cancel" /></p>
  </form>
</body>
</html>
