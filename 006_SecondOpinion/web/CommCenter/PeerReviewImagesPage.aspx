<%@ Page Language="C#" Inherits="SecondOpinion.CommCenter.PeerReviewImagesPage" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Peer Review images</title></head>
<body>
  <form id="form1" runat="server">
    <h1>Peer Review images</h1>
<% if (!IsAvailable) { %>
    <p id="priError"><%= Server.HtmlEncode(PageError) %></p>
<% } else { %>
    <p>Choose the images of document <%= SourceDocumentID %> to include in the peer review.</p>
    <p id="priMessage"></p>
    <ul id="priImages"></ul>
    <p><button type="button" onclick="priValidate();">Check selection</button></p>
    <script type="text/javascript">
      var priToken = '<%= HttpUtility.JavaScriptStringEncode(RequestToken) %>', priDocumentID = <%= SourceDocumentID %>;
      function priCall(method, data, done) {
        var x = new XMLHttpRequest();
        x.open('POST', location.pathname + '/' + method);
        x.setRequestHeader('Content-Type', 'application/json; charset=utf-8');
        x.onload = function () { var r; try { r = JSON.parse(x.responseText).d; } catch (e) { r = { Success: false, Message: 'The request failed.' }; } done(r); };
        x.send(JSON.stringify(data));
      }
      function priValidate() {
        var ids = Array.prototype.map.call(document.querySelectorAll('#priImages input:checked'), function (c) { return parseInt(c.value, 10); });
        priCall('ValidateSelection', { requestToken: priToken, sourceDocumentID: priDocumentID, documentIDs: ids }, function (r) {
          document.getElementById('priMessage').textContent = r.Success ? r.Selection.ImageDocumentIDs.length + ' image(s) selected.' : r.Message;
        });
      }
      priCall('GetImageCatalog', { requestToken: priToken, sourceDocumentID: priDocumentID }, function (r) {
        if (!r.Success) { document.getElementById('priMessage').textContent = r.Message; return; }
        if (r.Catalog.Images.length == 0) document.getElementById('priMessage').textContent = 'No images.';
        var ul = document.getElementById('priImages');
        r.Catalog.Images.forEach(function (im) {
          var li = document.createElement('li'), cb = document.createElement('input'), lb = document.createElement('label'), img = document.createElement('img');
          cb.type = 'checkbox'; cb.value = im.DocumentID; cb.id = 'pri' + im.DocumentID;
          lb.htmlFor = cb.id; lb.textContent = ' ' + (im.Description || ('Image ' + im.DocumentID)) + ' ';
          img.src = '../documenthandler.ashx?did=' + im.DocumentID + '&size=s'; img.alt = lb.textContent; img.height = 64;
          li.appendChild(cb); li.appendChild(lb); li.appendChild(img); ul.appendChild(li);
        });
      });
    </script>
<% } %>
  </form>
</body>
</html>
