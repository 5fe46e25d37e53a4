<%@ Page Language="C#" Inherits="SecondOpinion.bStrap.patientPortal.MessageManagement" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Messages</title>
<script type="text/javascript">
function soWs(url, data, done) { var x = new XMLHttpRequest(); x.open("POST", url, true); x.setRequestHeader("Content-Type", "application/json; charset=utf-8"); x.onload = function () { var r = null; try { r = JSON.parse(x.responseText).d; } catch (e) { } done(r, x); }; x.send(JSON.stringify(data || {})); }
function soHf(id) { var e = document.getElementById(id); if (!e && window.parent !== window) { try { e = window.parent.document.getElementById(id); } catch (x) { } } return e ? e.value : ""; }
function soShow(id, r) { document.getElementById(id).textContent = JSON.stringify(r, null, 1); }
</script>
<script type="text/javascript">
function topicId() { return parseInt(soHf("hfTopicId"), 10) || 0; }
function loadFiles() { soWs("ws/MessageManagementWS.asmx/GetAllCommunityFiles", { request: { CurrentUserID: parseInt(soHf("hfCurrentUserID"), 10) || 0 } }, function (r) { soShow("files", r); }); }
function loadMessages() { if (topicId() > 0) soWs("../../ws/utility.asmx/Get_TopicMessages", { request: { TopicId: topicId() } }, function (r) { soShow("messages", r); }); }
function sendMessage() { soWs("../../ws/utility.asmx/Save_TopicMessages", { request: { TopicId: topicId(), Message: document.getElementById("txtMessage").value } }, function (r) { document.getElementById("result").textContent = r === true ? "Message sent." : "Message not sent."; loadMessages(); }); return false; }
window.onload = function () { loadFiles(); loadMessages(); };
</script>
</head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <asp:HiddenField ID="hfId" runat="server" />
    <h1>Messages</h1>
    <pre id="messages"></pre>
    <p><label for="txtMessage">Message</label><br /><textarea id="txtMessage" rows="3" cols="60"></textarea></p>
    <p><button type="button" onclick="return sendMessage();">Send</button> <span id="result"></span></p>
    <h2>Files shared with you</h2>
    <div id="html5_uploader" runat="server"></div>
    <pre id="files"></pre>
  </form>
</body>
</html>
