<%@ Page Language="C#" Inherits="SecondOpinion.bStrap2.documents" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Documents</title>
<script type="text/javascript">
function soWs(url, data, done) { var x = new XMLHttpRequest(); x.open("POST", url, true); x.setRequestHeader("Content-Type", "application/json; charset=utf-8"); x.onload = function () { var r = null; try { r = JSON.parse(x.responseText).d; } catch (e) { } done(r, x); }; x.send(JSON.stringify(data || {})); }
function soHf(id) { var e = document.getElementById(id); if (!e && window.parent !== window) { try { e = window.parent.document.getElementById(id); } catch (x) { } } return e ? e.value : ""; }
function soShow(id, r) { document.getElementById(id).textContent = JSON.stringify(r, null, 1); }
</script>
<script type="text/javascript">
function upload() {
  var file = document.getElementById("fileUpload").files[0]; if (!file) return false;
  var pid = soHf("hfPatientID"), uid = soHf("hfCurrentUserID");
  var data = new FormData(); data.append("file", file, file.name);
  var x = new XMLHttpRequest(); x.open("POST", "../forms/UploadHandler.aspx?IdType=Patient&patId=" + pid + "&objId=" + pid + "&userId=" + uid + "&propagate=0&name=" + encodeURIComponent(file.name), true);
  x.onload = function () { document.getElementById("result").textContent = x.status == 200 ? "Uploaded: " + x.responseText : "Upload failed (" + x.status + ")."; };
  x.send(data); return false;
}
</script>
</head>
<body>
  <form id="form1" runat="server">
    <h1>Documents</h1>
    <div id="html5_uploader" runat="server">
      <p><label for="fileUpload">Document</label> <input id="fileUpload" type="file" /> <button type="button" onclick="return upload();">Upload</button> <span id="result"></span></p>
    </div>
  </form>
</body>
</html>
