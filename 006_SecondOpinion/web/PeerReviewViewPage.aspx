<%@ Page Language="C#" Inherits="MiteRen.PeerReviewViewPage" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Peer Review</title></head>
<body>
  <form id="form1" runat="server">
    <h1>Peer Review</h1>
<% if (!IsPeerReviewAvailable) { %>
    <p id="prError"><%= Server.HtmlEncode(PageErrorMessage) %></p>
<% } else { %>
    <table>
      <tr><th>Peer review</th><td><%= PeerReviewID %>, round <%= ReviewRound %></td></tr>
      <tr><th>Status</th><td><%= IsOpen ? "Open" : "Closed" %><%= IsReady ? ", ready" : "" %><%= string.IsNullOrEmpty(CloseReason) ? "" : " (" + Server.HtmlEncode(CloseReason) + ")" %></td></tr>
      <tr><th>Started (UTC)</th><td><%= StartedDateUtc %></td></tr>
      <tr><th>Last activity (UTC)</th><td id="prLastActivity"><%= LastActivityDateUtc %></td></tr>
      <tr><th>Comments</th><td><%= CommentCountDisplay %></td></tr>
    </table>
    <h2>Reviewed document</h2>
    <iframe title="Peer review snapshot" src="PeerReviewViewPage.aspx?id=<%= PeerReviewID %>&amp;snapshot=1" width="100%" height="500"></iframe>
    <h2>Comments</h2>
    <p id="prMessage"></p>
    <ul id="prComments"></ul>
<% if (CanComment) { %>
    <h3>Add a comment</h3>
    <p><label for="prSectionKey">Section</label> <input type="text" id="prSectionKey" value="general" />
       <label for="prSectionTitle">Section title</label> <input type="text" id="prSectionTitle" value="General" /></p>
    <p><label for="prText">Comment</label><br /><textarea id="prText" rows="4" cols="60"></textarea></p>
    <p><button type="button" id="prSave" onclick="prSave(null);">Add comment</button></p>
<% } %>
<% if (CanManage && IsOpen) { %>
    <h3>Manage</h3>
    <p><button type="button" onclick="prReady(<%= IsReady ? "false" : "true" %>);"><%= IsReady ? "Mark not ready" : "Mark ready" %></button></p>
    <p><label for="prCloseReason">Close reason</label> <input type="text" id="prCloseReason" /> <button type="button" onclick="prClose();">Close peer review</button></p>
<% } %>
    <script type="text/javascript">
      var prID = <%= PeerReviewID %>;
      function prCall(method, request, done) {
        var x = new XMLHttpRequest();
        x.open('POST', location.pathname + '/' + method);
        x.setRequestHeader('Content-Type', 'application/json; charset=utf-8');
        x.onload = function () { var r; try { r = JSON.parse(x.responseText).d; } catch (e) { r = { Success: false, Message: 'The request failed.' }; } done(r); };
        x.send(JSON.stringify({ request: request }));
      }
      function prShow(r) {
        document.getElementById('prMessage').textContent = r.Success ? '' : r.Message;
        if (!r.Success || !r.Comments) return;
        var ul = document.getElementById('prComments'); ul.innerHTML = '';
        r.Comments.forEach(function (c) {
          var li = document.createElement('li');
          li.textContent = '[' + c.SectionTitle + '] ' + c.AuthorName + ' (' + c.CreatedDateUtc + (c.IsModified ? ', edited' : '') + '): ' + c.CommentText + (c.ParentPeerReviewCommentID ? ' (reply to ' + c.ParentPeerReviewCommentID + ')' : '') + ' ';
          if (c.CanReply) prButton(li, 'Reply', function () { var t = prompt('Reply'); if (t) prSave(c.PeerReviewCommentID, t); });
          if (c.CanEdit) prButton(li, 'Edit', function () { var t = prompt('Comment', c.CommentText); if (t) prCall('EditPeerReviewComment', { PeerReviewID: prID, PeerReviewCommentID: c.PeerReviewCommentID, CommentText: t }, prShow); });
          if (c.CanDelete) prButton(li, 'Delete', function () { if (confirm('Delete this comment?')) prCall('DeletePeerReviewComment', { PeerReviewID: prID, PeerReviewCommentID: c.PeerReviewCommentID }, prShow); });
          ul.appendChild(li);
        });
      }
      function prButton(li, text, click) { var b = document.createElement('button'); b.type = 'button'; b.textContent = text; b.onclick = click; li.appendChild(b); }
      function prSave(parentID, text) {
        prCall('SavePeerReviewComment', { PeerReviewID: prID, ParentPeerReviewCommentID: parentID,
          SectionKey: parentID ? null : document.getElementById('prSectionKey').value,
          SectionTitle: parentID ? null : document.getElementById('prSectionTitle').value,
          CommentText: parentID ? text : document.getElementById('prText').value }, function (r) { prShow(r); if (r.Success && !parentID) document.getElementById('prText').value = ''; });
      }
      function prReady(ready) { prCall('SetPeerReviewReady', { PeerReviewID: prID, IsReady: ready }, function (r) { if (r.Success) location.reload(); else prShow(r); }); }
      function prClose() { prCall('ClosePeerReview', { PeerReviewID: prID, CloseReason: document.getElementById('prCloseReason').value }, function (r) { if (r.Success) location.reload(); else prShow(r); }); }
      prCall('GetPeerReviewComments', { PeerReviewID: prID }, function (r) {
        prShow(r);
        if (r.Success) prCall('MarkPeerReviewViewed', { PeerReviewID: prID, LastViewedActivityID: r.LastActivityID }, function () { });
      });
    </script>
<% } %>
  </form>
</body>
</html>
