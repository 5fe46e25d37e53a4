<%@ Page Language="C#" Inherits="SecondOpinion.template" %>
<%@ Register TagPrefix="fi" Namespace="LanraZo.Web.FormInput" Assembly="LanraZo.Web.FormInput" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title>Template</title>
<script type="text/javascript">
function wsCall(method, args, done) {
  var x = new XMLHttpRequest();
  x.open('POST', '<%= ResolveUrl("~/ws/utility.asmx/") %>' + method, true);
  x.setRequestHeader('Content-Type', 'application/json; charset=utf-8');
  x.onload = function () { var r = null; try { r = JSON.parse(x.responseText).d; } catch (e) { } done(x.status == 200, r); };
  x.send(JSON.stringify(args));
}
function setSpecialties() {
  var ids = ''; var boxes = document.querySelectorAll('#specialtyList input');
  for (var i = 0; i < boxes.length; i++) if (boxes[i].checked) ids += boxes[i].value + ',';
  document.getElementById('<%= hfcsvTemplateSpecialties.ClientID %>').value = ids;
}
function listSpecialties() {
  wsCall('GetSpecialities', { parentSpecialityID: 0 }, function (ok, r) {
    if (!ok || !r || r.HasError) return;
    var chosen = ',' + document.getElementById('<%= hfcsvTemplateSpecialties.ClientID %>').value;
    var list = document.getElementById('specialtyList');
    var all = [{ SpecialtyID: 0, Name: 'All specialties' }].concat(r.Specialties);
    for (var i = 0; i < all.length; i++) {
      var label = document.createElement('label'), box = document.createElement('input');
      box.type = 'checkbox'; box.value = all[i].SpecialtyID; box.checked = chosen.indexOf(',' + all[i].SpecialtyID + ',') >= 0; box.onclick = setSpecialties;
      label.appendChild(box); label.appendChild(document.createTextNode(all[i].Name + ' ')); list.appendChild(label);
    }
  });
}
window.addEventListener('load', listSpecialties);
</script>
</head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <asp:ScriptManagerProxy ID="ScriptManagerProxy1" runat="server" />
    <h1>Template</h1>
    <asp:HiddenField ID="hfcsvTemplateSpecialties" runat="server" />
    <asp:HiddenField ID="hfSubmitted" runat="server" />
    <asp:HiddenField ID="hfTemplateType" runat="server" />
    <asp:HiddenField ID="hidIsEditing" runat="server" />
    <asp:HiddenField ID="hfSpecialtyVariation" runat="server" />
    <p><asp:Button ID="btnSubmit" runat="server" Text="Save" OnClick="btnSubmit_Click" /> <asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" /></p>
    <fi:FormInputField ID="fldPropagate" runat="server"><p>Available in<br /><asp:RadioButton ID="rbCurSite" runat="server" GroupName="Propagate" /> <asp:RadioButton ID="rbDescendants" runat="server" GroupName="Propagate" /></p></fi:FormInputField>
    <fi:FormInputField ID="fldName" runat="server"><p><label for="txtName">Name</label><br /><asp:TextBox ID="txtName" runat="server" /></p></fi:FormInputField>
    <fi:FormInputField ID="fldType" runat="server"><p><label for="ddlType">Type</label><br /><asp:DropDownList ID="ddlType" runat="server">
      <asp:ListItem>Referral</asp:ListItem>
      <asp:ListItem>Consultation</asp:ListItem>
      <asp:ListItem>General</asp:ListItem>
      <asp:ListItem>Consent</asp:ListItem>
      <asp:ListItem>Discharge</asp:ListItem>
      <asp:ListItem>Other</asp:ListItem>
      <asp:ListItem>Alert</asp:ListItem>
      <asp:ListItem Value="BBInformation">Bulletin: information</asp:ListItem>
      <asp:ListItem Value="BBEvent">Bulletin: event</asp:ListItem>
      <asp:ListItem Value="BBAnnouncement">Bulletin: announcement</asp:ListItem>
      <asp:ListItem Value="BBTraining">Bulletin: training</asp:ListItem>
    </asp:DropDownList></p></fi:FormInputField>
    <fi:FormInputField ID="fiBBExpireDate" runat="server"><p><label for="txtBBExpireDate">Bulletin expires on (MM/dd/yyyy)</label><br /><asp:TextBox ID="txtBBExpireDate" runat="server" /></p></fi:FormInputField>
    <fi:FormInputField ID="fiBBSummary" runat="server"><p><label for="txtBBSummary">Bulletin summary</label><br /><asp:TextBox ID="txtBBSummary" runat="server" TextMode="MultiLine" /></p></fi:FormInputField>
    <fi:FormInputField ID="fiAlertRange" runat="server"><p>Alert shown from (MM/dd/yyyy) <asp:TextBox ID="txtAlertFromDate" runat="server" ToolTip="Alert from" /> to <asp:TextBox ID="txtAlertToDate" runat="server" ToolTip="Alert to" /></p></fi:FormInputField>
    <fi:FormInputField ID="fiViewTest" runat="server"><p><asp:Label ID="lblScale" runat="server" /></p></fi:FormInputField>
    <fi:FormInputField ID="fldBody" runat="server"><p><label for="txtBody">Body</label><br /><asp:TextBox ID="txtBody" runat="server" TextMode="MultiLine" Rows="15" Columns="80" /></p>
      <ajaxToolkit:HtmlEditorExtender ID="heeBody" runat="server" TargetControlID="txtBody" OnImageUploadComplete="heeBody_ImageUploadComplete" />
    </fi:FormInputField>
    <div id="fldAssigned" runat="server"><p>Specialties<br /><span id="specialtyList"></span></p></div>
  </form>
</body>
</html>
