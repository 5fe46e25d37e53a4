<%@ Page Language="C#" Inherits="SecondOpinion.CommCenter.PeerReviewAssignmentsPage" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Peer Review assignments</title></head>
<body>
  <form id="form1" runat="server">
    <h1>Peer Review assignments</h1>
<% if (!IsAvailable) { %>
    <p id="praError"><%= Server.HtmlEncode(PageError) %></p>
<% } else { %>
    <p><%= IsManageMode ? "Assignments of peer review " + ManagedPeerReviewID + (ManagedPeerReviewIsReady ? " (ready)" : "") : "Choose the users and sites for a new peer review." %></p>
    <p id="praMessage"></p>
    <h2>Sites</h2>
    <ul id="praSites"></ul>
    <h2>Users</h2>
    <ul id="praUsers"></ul>
    <p><button type="button" onclick="praValidate();">Check selection</button>
<% if (IsManageMode) { %>
       <button type="button" onclick="praSave();">Save assignments</button>
<% } %>
    </p>
    <script type="text/javascript">
      var praToken = '<%= HttpUtility.JavaScriptStringEncode(RequestToken) %>', praReviewID = <%= ManagedPeerReviewID %>;
      function praCall(method, data, done) {
        var x = new XMLHttpRequest();
        x.open('POST', location.pathname + '/' + method);
        x.setRequestHeader('Content-Type', 'application/json; charset=utf-8');
        x.onload = function () { var r; try { r = JSON.parse(x.responseText).d; } catch (e) { r = { Success: false, Message: 'The request failed.' }; } done(r); };
        x.send(JSON.stringify(data));
      }
      function praList(id, items, key, text, selected) {
        var ul = document.getElementById(id);
        items.forEach(function (it) {
          var li = document.createElement('li'), cb = document.createElement('input'), lb = document.createElement('label');
          cb.type = 'checkbox'; cb.value = it[key]; cb.id = id + it[key]; cb.checked = selected.indexOf(it[key]) >= 0;
          lb.htmlFor = cb.id; lb.textContent = ' ' + text(it);
          li.appendChild(cb); li.appendChild(lb); ul.appendChild(li);
        });
      }
      function praChecked(id) { return Array.prototype.map.call(document.querySelectorAll('#' + id + ' input:checked'), function (c) { return parseInt(c.value, 10); }); }
      function praResult(r) {
        document.getElementById('praMessage').textContent = r.Success
          ? (r.Message || '') + (r.Selection ? ' ' + r.Selection.EligibleUserCount + ' user(s) selected.' : '')
          : r.Message;
      }
      function praValidate() { praCall('ValidateSelection', { requestToken: praToken, userIDs: praChecked('praUsers'), siteIDs: praChecked('praSites') }, praResult); }
      function praSave() { praCall('SaveAssignments', { requestToken: praToken, peerReviewID: praReviewID, userIDs: praChecked('praUsers'), siteIDs: praChecked('praSites') }, praResult); }
      praCall('GetAssignmentCatalog', { requestToken: praToken, peerReviewID: praReviewID }, function (r) {
        if (!r.Success) { praResult(r); return; }
        var sel = r.Selection || { UserIDs: [], SiteIDs: [] };
        praList('praSites', r.Catalog.Sites, 'SiteID', function (s) { return (s.Label || s.Path || s.Name) + ' (' + s.UserCount + ' users)'; }, sel.SiteIDs || []);
        praList('praUsers', r.Catalog.Users, 'UserID', function (u) { return u.Name; }, sel.UserIDs || []);
      });
    </script>
<% } %>
  </form>
</body>
</html>
