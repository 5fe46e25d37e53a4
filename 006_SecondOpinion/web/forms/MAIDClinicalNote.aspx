<%@ Page Language="C#" Inherits="SecondOpinion.forms.MAIDClinicalNote" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>MAID Clinical Note</title></head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" EnablePageMethods="false" />
    <h1>MAID Clinical Note</h1>
    <asp:HiddenField ID="hfId" runat="server" />
    <asp:HiddenField ID="hfIsLocked" runat="server" />
    <asp:HiddenField ID="hfDocumentID" runat="server" />
    <asp:HiddenField ID="hfPatientID" runat="server" />
    <asp:HiddenField ID="hfReferralID" runat="server" />
    <asp:HiddenField ID="hfIsEditing" runat="server" />
    <asp:HiddenField ID="hfHasRightToLock" runat="server" />
    <asp:HiddenField ID="hfDateFormat" runat="server" />
    <asp:HiddenField ID="hfToLocalTime" runat="server" />
    <div id="divLanguage" runat="server"></div>
    <div id="divTopBarEdit" runat="server">
      <asp:Literal ID="Literal306" runat="server" />
      <button type="button" id="btnEdit" runat="server">Edit</button>
    </div>
    <div id="divTopBarCancel" runat="server">
      <asp:Literal ID="Literal307" runat="server" />
      <button type="button" id="btnCancel" runat="server">Cancel</button>
    </div>
    <div id="divTopBarLock" runat="server">
      <asp:Literal ID="Literal309" runat="server" />
    <span id="lblLockedBy" runat="server"></span>
    <span id="lblLockedByDateTime" runat="server"></span>
      <button type="button" id="btnLock" runat="server">Lock</button>
    </div>
    <div id="divTopBarPrint" runat="server">
    </div>
    <span id="spanAuthorInfo" runat="server"></span>
    <span id="spanAuthor" runat="server"></span>
    <span id="spanAuthorCreateDt" runat="server"></span>
    <h2>Answers</h2>
    <div id="soAnswers">
      <p><label for="f_NoteType">Note Type</label> <input type="text" id="f_NoteType" data-f="NoteType" /></p>
      <p><label for="f_ClinicalNote">Clinical Note</label> <input type="text" id="f_ClinicalNote" data-f="ClinicalNote" /></p>
      <p><label for="f_Summary">Summary</label> <input type="text" id="f_Summary" data-f="Summary" /></p>
      <p><button type="button" onclick="return soSubmit();">Save</button></p>
    </div>
    <script type="text/javascript">
      // Saves the answers through the form's web method (then reopens the saved document), and loads a saved document's answers.
      function soWM(method, data) {
        var x = new XMLHttpRequest();
        x.open('POST', '<%= ResolveUrl("~/ws/utility.asmx/") %>' + method, false);
        x.setRequestHeader('Content-Type', 'application/json; charset=utf-8');
        x.send(JSON.stringify(data));
        if (x.status != 200) { alert('The form could not be saved: ' + x.responseText); return null; }
        return JSON.parse(x.responseText);
      }
      function soVal(id) { return parseInt(document.getElementById(id).value, 10) || -1; }
      function soIds() { return { DocumentId: soVal('<%= hfDocumentID.ClientID %>'), PatientId: soVal('<%= hfPatientID.ClientID %>'), ReferralId: soVal('<%= hfReferralID.ClientID %>') }; }
      function soSubmit() {
        var r = soIds(); r.Answers = [];
        var f = document.querySelectorAll('#soAnswers [data-f]');
        for (var i = 0; i < f.length; i++) {
          var v = f[i].getAttribute('data-t') == 'b' ? (f[i].checked ? 'True' : 'False') : f[i].value;
          if (v !== '') r.Answers.push({ DbFieldId: f[i].getAttribute('data-f'), Value: v, SectionId: 'iInfo' });
        }
        var res = soWM('Submit_MAIDClinicalNote', { request: r });
        if (res == null || res.d == null) return false;
        if (!(res.d.DocumentId > 0)) { alert('The form was not saved.'); return false; }
        var tn = /[?&]tn=([^&]*)/.exec(window.location.search);
        window.location.href = window.location.pathname + '?id=' + res.d.DocumentId + '&tn=' + (tn ? tn[1] : 'Document_' + res.d.DocumentId);
        return false;
      }
      (function () {
        var r = soIds();
        if (r.DocumentId <= 0) return;
        var res = soWM('Get_MAIDClinicalNoteData', { request: r });
        if (res == null || res.d == null || res.d.Answers == null) return;
        for (var i = 0; i < res.d.Answers.length; i++) {
          var a = res.d.Answers[i], e = document.getElementById('f_' + a.DbFieldId);
          if (!e) continue;
          if (e.getAttribute('data-t') == 'b') e.checked = String(a.Value).toLowerCase() == 'true'; else e.value = a.Value == null ? '' : a.Value;
        }
      })();
    </script>
  </form>
</body>
</html>

