// Client script of the dashboard lists (Dashboard/*.aspx load it as ../js/Global.js).

// Toggle(id, button, webMethod): the complete/ready toggles the lists write call this web method of ws/utility.asmx.
function Toggle(id, btn, method) {
  var d = { conId: "", target: "" };
  d[method == "ToggleConsultationComplete" ? "ConsultationID" : "ReferralID"] = parseInt(id, 10);
  ToggleCall(method, d, btn);
}

// ToggleIntermediate(id, button, webMethod, covid19Id): Complete of a referral with a COVID-19 record asks
// whether the patient was tested; SetCorvid19Tested stores the answer and completes the referral.
function ToggleIntermediate(id, btn, method, covid19Id) {
  var tested = confirm("Was the patient tested for COVID-19? (OK: yes, Cancel: no)") ? "Yes" : "No";
  var info = prompt("Additional information", "");
  if (info == null) return;
  ToggleCall("SetCorvid19Tested", { request: { Covid19Id: parseInt(covid19Id, 10), Tested: tested, AdditionalInfo: info } }, btn);
}

// Posts d to the web method and shows the button on or off as it answers.
function ToggleCall(method, d, btn) {
  var x = new XMLHttpRequest();
  x.open("POST", "../ws/utility.asmx/" + method);
  x.setRequestHeader("Content-Type", "application/json; charset=utf-8");
  x.onload = function () { if (x.status == 200) { var on = JSON.parse(x.responseText).d; btn.src = "../images/" + (on ? "active-16.png" : "inactive-16.png"); btn.alt = on ? "TRUE" : "FALSE"; } };
  x.send(JSON.stringify(d));
}
