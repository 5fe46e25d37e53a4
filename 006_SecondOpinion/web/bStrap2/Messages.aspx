<%@ Page Language="C#" Inherits="SecondOpinion.bStrap2.Messages" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Messages</title>
<script type="text/javascript">
function soWs(url, data, done) { var x = new XMLHttpRequest(); x.open("POST", url, true); x.setRequestHeader("Content-Type", "application/json; charset=utf-8"); x.onload = function () { var r = null; try { r = JSON.parse(x.responseText).d; } catch (e) { } done(r, x); }; x.send(JSON.stringify(data || {})); }
function soHf(id) { var e = document.getElementById(id); if (!e && window.parent !== window) { try { e = window.parent.document.getElementById(id); } catch (x) { } } return e ? e.value : ""; }
function soShow(id, r) { document.getElementById(id).textContent = JSON.stringify(r, null, 1); }
</script>
<script type="text/javascript">
function topicId() { return parseInt(document.getElementById("hfId").value || soHf("hfTopicId"), 10) || 0; }
function pid() { return parseInt(soHf("hfPatientID"), 10) || 0; }
function loadTopics() { soWs("../ws/utility.asmx/Get_PatientTopics", { request: { PatientId: pid() } }, function (r) { soShow("topics", r); }); }
function loadMessages() { if (topicId() > 0) soWs("../ws/utility.asmx/Get_TopicMessages", { request: { TopicId: topicId() } }, function (r) { soShow("messages", r); }); }
function newTopic() { soWs("../ws/utility.asmx/Save_Topic", { request: { PatientId: pid(), Title: document.getElementById("txtTitle").value, Description: document.getElementById("txtDescription").value, IsBroadcast: false } }, function (r) { if (r && r.TopicId > 0) { document.getElementById("hfId").value = r.TopicId; document.getElementById("result").textContent = "Conversation started."; } else document.getElementById("result").textContent = "Conversation not started."; loadTopics(); loadMessages(); }); return false; }
function openTopic() { document.getElementById("hfId").value = document.getElementById("txtTopic").value; loadMessages(); return false; }
function sendMessage() { soWs("../ws/utility.asmx/Save_TopicMessages", { request: { TopicId: topicId(), Message: document.getElementById("txtMessage").value } }, function (r) { document.getElementById("result").textContent = r === true ? "Message sent." : "Message not sent."; loadMessages(); }); return false; }
window.onload = function () { loadTopics(); loadMessages(); };
</script>
</head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <asp:HiddenField ID="hfId" runat="server" />
    <h1>Messages</h1>
    <h2>Conversations</h2>
    <pre id="topics"></pre>
    <p><label for="txtTopic">Conversation number</label> <input id="txtTopic" type="text" /> <button type="button" onclick="return openTopic();">Open</button></p>
    <p><label for="txtTitle">New conversation: title</label> <input id="txtTitle" type="text" /> <label for="txtDescription">Description</label> <input id="txtDescription" type="text" /> <button type="button" onclick="return newTopic();">Start</button></p>
    <h2>Messages</h2>
    <pre id="messages"></pre>
    <p><label for="txtMessage">Message</label><br /><textarea id="txtMessage" rows="3" cols="60"></textarea></p>
    <p><button type="button" onclick="return sendMessage();">Send</button> <span id="result"></span></p>
    <div id="html5_uploader" runat="server"></div>
  </form>
</body>
</html>
