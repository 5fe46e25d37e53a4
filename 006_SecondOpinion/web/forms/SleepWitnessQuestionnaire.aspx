<%@ Page Language="C#" Inherits="SecondOpinion.forms.SleepWitnessQuestionnaire" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Sleep Witness Questionnaire</title></head>
<body>
  <form id="Form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" EnablePageMethods="false" />
    <h1>Sleep Witness Questionnaire</h1>
    <span id="pageTitle" runat="server"></span>
    <asp:Literal ID="Literal305" runat="server" />
    <asp:HiddenField ID="hfId" runat="server" />
    <asp:HiddenField ID="hfIsLocked" runat="server" />
    <asp:HiddenField ID="hfHasRightToLock" runat="server" />
    <asp:HiddenField ID="hfLockedByUsername" runat="server" />
    <asp:HiddenField ID="hfDocumentID" runat="server" />
    <asp:HiddenField ID="hfPatientID" runat="server" />
    <asp:HiddenField ID="hfReferralID" runat="server" />
    <asp:HiddenField ID="hfIsEditing" runat="server" />
    <div id="divLanguage" runat="server"></div>
    <div id="divTopBarEdit" runat="server">
      <asp:Literal ID="Literal53" runat="server" />
      <button type="button" id="btnEdit" runat="server">Edit</button>
    </div>
    <div id="divTopBarCancel" runat="server">
      <asp:Literal ID="Literal54" runat="server" />
      <button type="button" id="btnCancel" runat="server">Cancel</button>
    </div>
    <div id="divTopBarDraft" runat="server">
      <asp:Literal ID="Literal55" runat="server" />
      <button type="button" id="btnDraft" runat="server">Draft</button>
    </div>
    <div id="divTopBarLock" runat="server">
      <asp:Literal ID="Literal70" runat="server" />
    <span id="lblLockedBy" runat="server"></span>
      <button type="button" id="btnLock" runat="server">Lock</button>
    </div>
    <div id="divTopBarPrint" runat="server">
      <asp:Literal ID="Literal71" runat="server" />
    </div>
    <span id="ddlLanguages" runat="server"></span>
    <span id="headerTitle" runat="server"></span>
    <asp:Literal ID="Literal3" runat="server" />
    <span id="lblPatientName" runat="server"></span>
    <asp:Literal ID="Literal41" runat="server" />
    <asp:Literal ID="Literal7" runat="server" />
    <input type="radio" id="Q1_0" name="Q1" runat="server" /><label for="Q1_0">Q1 0</label><br />
    <asp:Literal ID="Literal1" runat="server" />
    <input type="radio" id="Q1_2" name="Q1" runat="server" /><label for="Q1_2">Q1 2</label><br />
    <asp:Literal ID="Literal4" runat="server" />
    <input type="radio" id="Q1_1" name="Q1" runat="server" /><label for="Q1_1">Q1 1</label><br />
    <asp:Literal ID="Literal2" runat="server" />
    <input type="radio" id="Q1_3" name="Q1" runat="server" /><label for="Q1_3">Q1 3</label><br />
    <asp:Literal ID="Literal5" runat="server" />
    <asp:Literal ID="Literal13" runat="server" />
    <asp:Literal ID="Literal69" runat="server" />
    <input type="checkbox" id="Q2_0" runat="server" /><label for="Q2_0">Q2 0</label><br />
    <asp:Literal ID="Literal6" runat="server" />
    <input type="checkbox" id="Q2_8" runat="server" /><label for="Q2_8">Q2 8</label><br />
    <asp:Literal ID="Literal8" runat="server" />
    <input type="checkbox" id="Q2_1" runat="server" /><label for="Q2_1">Q2 1</label><br />
    <asp:Literal ID="Literal9" runat="server" />
    <input type="checkbox" id="Q2_9" runat="server" /><label for="Q2_9">Q2 9</label><br />
    <asp:Literal ID="Literal10" runat="server" />
    <input type="checkbox" id="Q2_2" runat="server" /><label for="Q2_2">Q2 2</label><br />
    <asp:Literal ID="Literal11" runat="server" />
    <input type="checkbox" id="Q2_10" runat="server" /><label for="Q2_10">Q2 10</label><br />
    <asp:Literal ID="Literal19" runat="server" />
    <input type="checkbox" id="Q2_3" runat="server" /><label for="Q2_3">Q2 3</label><br />
    <asp:Literal ID="Literal20" runat="server" />
    <input type="checkbox" id="Q2_11" runat="server" /><label for="Q2_11">Q2 11</label><br />
    <asp:Literal ID="Literal21" runat="server" />
    <input type="checkbox" id="Q2_4" runat="server" /><label for="Q2_4">Q2 4</label><br />
    <asp:Literal ID="Literal22" runat="server" />
    <input type="checkbox" id="Q2_12" runat="server" /><label for="Q2_12">Q2 12</label><br />
    <asp:Literal ID="Literal23" runat="server" />
    <input type="checkbox" id="Q2_5" runat="server" /><label for="Q2_5">Q2 5</label><br />
    <asp:Literal ID="Literal24" runat="server" />
    <input type="checkbox" id="Q2_13" runat="server" /><label for="Q2_13">Q2 13</label><br />
    <asp:Literal ID="Literal25" runat="server" />
    <input type="checkbox" id="Q2_6" runat="server" /><label for="Q2_6">Q2 6</label><br />
    <asp:Literal ID="Literal26" runat="server" />
    <input type="checkbox" id="Q2_14" runat="server" /><label for="Q2_14">Q2 14</label><br />
    <asp:Literal ID="Literal27" runat="server" />
    <input type="checkbox" id="Q2_7" runat="server" /><label for="Q2_7">Q2 7</label><br />
    <asp:Literal ID="Literal28" runat="server" />
    <asp:Literal ID="Literal29" runat="server" />
    <asp:Literal ID="Literal30" runat="server" />
    <asp:Literal ID="Literal12" runat="server" />
    <input type="checkbox" id="Q4_0" runat="server" /><label for="Q4_0">Q4 0</label><br />
    <asp:Literal ID="Literal14" runat="server" />
    <input type="checkbox" id="Q4_1" runat="server" /><label for="Q4_1">Q4 1</label><br />
    <asp:Literal ID="Literal15" runat="server" />
    <input type="checkbox" id="Q4_2" runat="server" /><label for="Q4_2">Q4 2</label><br />
    <asp:Literal ID="Literal16" runat="server" />
    <input type="checkbox" id="Q4_3" runat="server" /><label for="Q4_3">Q4 3</label><br />
    <asp:Literal ID="Literal17" runat="server" />
    <asp:Literal ID="Literal18" runat="server" />
    <asp:Literal ID="Literal31" runat="server" />
    <input type="radio" id="Q5_0" name="Q5" runat="server" /><label for="Q5_0">Q5 0</label><br />
    <asp:Literal ID="Literal32" runat="server" />
    <input type="radio" id="Q5_1" name="Q5" runat="server" /><label for="Q5_1">Q5 1</label><br />
    <asp:Literal ID="Literal33" runat="server" />
    <asp:Literal ID="Literal34" runat="server" />
    <asp:Literal ID="Literal35" runat="server" />
    <input type="radio" id="Q6_0" name="Q6" runat="server" /><label for="Q6_0">Q6 0</label><br />
    <asp:Literal ID="Literal36" runat="server" />
    <input type="radio" id="Q6_1" name="Q6" runat="server" /><label for="Q6_1">Q6 1</label><br />
    <asp:Literal ID="Literal37" runat="server" />
    <asp:Literal ID="Literal38" runat="server" />
    <input type="radio" id="Q6_3" name="Q6" runat="server" /><label for="Q6_3">Q6 3</label><br />
    <asp:Literal ID="Literal39" runat="server" />
    <input type="radio" id="Q6_4" name="Q6" runat="server" /><label for="Q6_4">Q6 4</label><br />
    <asp:Literal ID="Literal40" runat="server" />
    <input type="radio" id="Q6_5" name="Q6" runat="server" /><label for="Q6_5">Q6 5</label><br />
    <asp:Literal ID="Literal42" runat="server" />
    <input type="radio" id="Q6_6" name="Q6" runat="server" /><label for="Q6_6">Q6 6</label><br />
    <asp:Literal ID="Literal43" runat="server" />
    <asp:Literal ID="Literal44" runat="server" />
    <input type="radio" id="Q7_0" name="Q7" runat="server" /><label for="Q7_0">Q7 0</label><br />
    <asp:Literal ID="Literal45" runat="server" />
    <input type="radio" id="Q7_1" name="Q7" runat="server" /><label for="Q7_1">Q7 1</label><br />
    <asp:Literal ID="Literal46" runat="server" />
    <input type="radio" id="Q7_2" name="Q7" runat="server" /><label for="Q7_2">Q7 2</label><br />
    <asp:Literal ID="Literal47" runat="server" />
    <asp:Literal ID="Literal48" runat="server" />
    <asp:Literal ID="Literal49" runat="server" />
    <input type="radio" id="Q8_0" name="Q8" runat="server" /><label for="Q8_0">Q8 0</label><br />
    <asp:Literal ID="Literal50" runat="server" />
    <input type="radio" id="Q8_1" name="Q8" runat="server" /><label for="Q8_1">Q8 1</label><br />
    <asp:Literal ID="Literal51" runat="server" />
    <asp:Literal ID="Literal52" runat="server" />
    <input type="radio" id="Q8_3" name="Q8" runat="server" /><label for="Q8_3">Q8 3</label><br />
    <asp:Literal ID="Literal76" runat="server" />
    <input type="radio" id="Q8_4" name="Q8" runat="server" /><label for="Q8_4">Q8 4</label><br />
    <asp:Literal ID="Literal75" runat="server" />
    <input type="radio" id="Q8_5" name="Q8" runat="server" /><label for="Q8_5">Q8 5</label><br />
    <asp:Literal ID="Literal74" runat="server" />
    <input type="radio" id="Q8_6" name="Q8" runat="server" /><label for="Q8_6">Q8 6</label><br />
    <asp:Literal ID="Literal73" runat="server" />
    <input type="radio" id="Q8_7" name="Q8" runat="server" /><label for="Q8_7">Q8 7</label><br />
    <asp:Literal ID="Literal72" runat="server" />
    <asp:Literal ID="Literal57" runat="server" />
    <input type="radio" id="Q10_0" name="Q10" runat="server" /><label for="Q10_0">Q10 0</label><br />
    <asp:Literal ID="Literal58" runat="server" />
    <input type="radio" id="Q10_1" name="Q10" runat="server" /><label for="Q10_1">Q10 1</label><br />
    <asp:Literal ID="Literal59" runat="server" />
    <input type="radio" id="Q10_2" name="Q10" runat="server" /><label for="Q10_2">Q10 2</label><br />
    <asp:Literal ID="Literal60" runat="server" />
    <asp:Literal ID="Literal56" runat="server" />
    <asp:Literal ID="Literal67" runat="server" />
    <asp:Literal ID="Literal61" runat="server" />
    <asp:Literal ID="Literal68" runat="server" />
    <asp:Literal ID="Literal62" runat="server" />
    <input type="radio" id="Q12_0" name="Q12" runat="server" /><label for="Q12_0">Q12 0</label><br />
    <asp:Literal ID="Literal63" runat="server" />
    <input type="radio" id="Q12_1" name="Q12" runat="server" /><label for="Q12_1">Q12 1</label><br />
    <asp:Literal ID="Literal64" runat="server" />
    <asp:Literal ID="Literal65" runat="server" />
    <asp:Literal ID="Literal66" runat="server" />
    <div id="divSaveAndSubmit" runat="server">
      <asp:Label ID="lblResult" runat="server" />
      <asp:Button ID="btnSaveDraft" runat="server" Text="Save draft" OnClientClick="return soSave(true);" OnClick="btnSubmit_Click" />
      <asp:Button ID="btnSubmitFinal" runat="server" Text="Submit" OnClientClick="return soSave(false);" OnClick="btnSubmit_Click" />
    </div>
    <h2>Answers</h2>
    <div id="soAnswers">
      <p><label for="f_ObservedSleep">Observed Sleep</label> <input type="text" id="f_ObservedSleep" data-f="ObservedSleep" /></p>
      <p><input type="checkbox" id="f_SWBack" data-f="SWBack" data-t="b" /> <label for="f_SWBack">SWBack</label></p>
      <p><input type="checkbox" id="f_SWSide" data-f="SWSide" data-t="b" /> <label for="f_SWSide">SWSide</label></p>
      <p><input type="checkbox" id="f_SWAlcohol" data-f="SWAlcohol" data-t="b" /> <label for="f_SWAlcohol">SWAlcohol</label></p>
      <p><input type="checkbox" id="f_SWFatigue" data-f="SWFatigue" data-t="b" /> <label for="f_SWFatigue">SWFatigue</label></p>
      <p><label for="f_FSDaytime">FSDaytime</label> <input type="text" id="f_FSDaytime" data-f="FSDaytime" /></p>
      <p><label for="f_FSExplain">FSExplain</label> <input type="text" id="f_FSExplain" data-f="FSExplain" /></p>
      <p><label for="f_SleepPills">Sleep Pills</label> <input type="text" id="f_SleepPills" data-f="SleepPills" /></p>
      <p><label for="f_SleepPillsPerWeek">Sleep Pills Per Week</label> <input type="text" id="f_SleepPillsPerWeek" data-f="SleepPillsPerWeek" /></p>
      <p><label for="f_SleepPillsProblem">Sleep Pills Problem</label> <input type="text" id="f_SleepPillsProblem" data-f="SleepPillsProblem" /></p>
      <p><label for="f_SleepPillsProblemComment">Sleep Pills Problem Comment</label> <input type="text" id="f_SleepPillsProblemComment" data-f="SleepPillsProblemComment" /></p>
      <p><label for="f_Alcohol">Alcohol</label> <input type="text" id="f_Alcohol" data-f="Alcohol" /></p>
      <p><label for="f_AlcoholConsumption">Alcohol Consumption</label> <input type="text" id="f_AlcoholConsumption" data-f="AlcoholConsumption" /></p>
      <p><label for="f_AlcoholBeforeBed">Alcohol Before Bed</label> <input type="text" id="f_AlcoholBeforeBed" data-f="AlcoholBeforeBed" /></p>
      <p><label for="f_AlcoholProb">Alcohol Prob</label> <input type="text" id="f_AlcoholProb" data-f="AlcoholProb" /></p>
      <p><label for="f_Drugs">Drugs</label> <input type="text" id="f_Drugs" data-f="Drugs" /></p>
      <p><label for="f_ShareUnderstanding">Share Understanding</label> <input type="text" id="f_ShareUnderstanding" data-f="ShareUnderstanding" /></p>
      <p><label for="f_Comments">Comments</label> <input type="text" id="f_Comments" data-f="Comments" /></p>
      <p><label for="f_BEHOther">BEHOther</label> <input type="text" id="f_BEHOther" data-f="BEHOther" /></p>
    </div>
    <script type="text/javascript">
      // Calls the form's web methods: loads the saved answers into the fields, and saves them before the submit postback.
      function soWM(method, data) {
        var x = new XMLHttpRequest();
        x.open('POST', '<%= ResolveUrl("~/ws/utility.asmx/") %>' + method, false);
        x.setRequestHeader('Content-Type', 'application/json; charset=utf-8');
        x.send(JSON.stringify(data));
        if (x.status != 200) { alert('The form could not be saved: ' + x.responseText); return null; }
        return JSON.parse(x.responseText);
      }
      function soVal(id) { return parseInt(document.getElementById(id).value, 10) || -1; }
      function soSave(isDraft) {
        var r = { DocumentID: soVal('<%= hfDocumentID.ClientID %>'), PatientID: soVal('<%= hfPatientID.ClientID %>'), ReferralID: soVal('<%= hfReferralID.ClientID %>'), IsDraft: isDraft };
        var f = document.querySelectorAll('#soAnswers [data-f]');
        for (var i = 0; i < f.length; i++) {
          var t = f[i].getAttribute('data-t'), v = f[i].value;
          r[f[i].getAttribute('data-f')] = t == 'b' ? f[i].checked : t == 'nb' ? (v == '' ? null : v == 'true') : t == 'i' ? (parseInt(v, 10) || 0) : v;
        }
        var res = soWM('SaveSleepWitnessQ', { request: r });
        if (res == null) return false;
        document.getElementById('<%= hfId.ClientID %>').value = res.d;
        return true;
      }
      (function () {
        var id = soVal('<%= hfId.ClientID %>');
        if (id <= 0) return;
        var res = soWM('LoadSleepWitnessQ', { Id: id });
        if (res == null || res.d == null) return;
        var f = document.querySelectorAll('#soAnswers [data-f]');
        for (var i = 0; i < f.length; i++) {
          var v = res.d[f[i].getAttribute('data-f')], t = f[i].getAttribute('data-t');
          if (t == 'b') f[i].checked = !!v; else f[i].value = (v == null ? '' : String(v));
        }
      })();
    </script>
  </form>
</body>
</html>

