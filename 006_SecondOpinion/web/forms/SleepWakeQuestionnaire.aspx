<%@ Page Language="C#" Inherits="SecondOpinion.forms.SleepWakeQuestionnaire" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Sleep-Wake Questionnaire</title></head>
<body>
  <form id="Form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" EnablePageMethods="false" />
    <h1>Sleep-Wake Questionnaire</h1>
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
    <asp:HiddenField ID="hfJSTranslations" runat="server" />
    <div id="divLanguage" runat="server"></div>
    <div id="divTopBarEdit" runat="server">
      <asp:Literal ID="Literal306" runat="server" />
      <button type="button" id="btnEdit" runat="server">Edit</button>
    </div>
    <div id="divTopBarCancel" runat="server">
      <asp:Literal ID="Literal307" runat="server" />
      <button type="button" id="btnCancel" runat="server">Cancel</button>
    </div>
    <div id="divTopBarDraft" runat="server">
      <asp:Literal ID="Literal308" runat="server" />
      <button type="button" id="btnDraft" runat="server">Draft</button>
    </div>
    <div id="divTopBarLock" runat="server">
      <asp:Literal ID="Literal309" runat="server" />
    <span id="lblLockedBy" runat="server"></span>
      <button type="button" id="btnLock" runat="server">Lock</button>
    </div>
    <div id="divTopBarPrint" runat="server">
    </div>
    <div id="divTopBarPopout" runat="server">
      <asp:Literal ID="Literal23" runat="server" />
      <asp:Literal ID="Literal310" runat="server" />
    </div>
    <span id="ddlLanguages" runat="server"></span>
    <span id="headerTitle" runat="server"></span>
    <asp:Literal ID="Literal3" runat="server" />
    <span id="lblPatientName" runat="server"></span>
    <asp:Literal ID="Literal41" runat="server" />
    <asp:Literal ID="Literal1" runat="server" />
    <asp:Literal ID="Literal2" runat="server" />
    <asp:Literal ID="Literal403" runat="server" />
    <asp:Literal ID="Literal6" runat="server" />
    <input type="radio" id="Q4A_0" name="Q4A" runat="server" /><label for="Q4A_0">Q4 A 0</label><br />
    <asp:Literal ID="Literal7" runat="server" />
    <input type="radio" id="Q4A_1" name="Q4A" runat="server" /><label for="Q4A_1">Q4 A 1</label><br />
    <asp:Literal ID="Literal8" runat="server" />
    <asp:Literal ID="Literal9" runat="server" />
    <asp:Literal ID="Literal10" runat="server" />
    <asp:Literal ID="Literal11" runat="server" />
    <asp:Literal ID="Literal14" runat="server" />
    <asp:Literal ID="Literal16" runat="server" />
    <asp:Literal ID="Literal12" runat="server" />
    <asp:Literal ID="Literal13" runat="server" />
    <asp:Literal ID="Literal15" runat="server" />
    <asp:Literal ID="Literal17" runat="server" />
    <asp:Literal ID="Literal18" runat="server" />
    <asp:Literal ID="Literal19" runat="server" />
    <asp:Literal ID="Literal4" runat="server" />
    <asp:Literal ID="Literal29" runat="server" />
    <input type="radio" id="Q9A_0" name="Q9A" runat="server" /><label for="Q9A_0">Q9 A 0</label><br />
    <asp:Literal ID="Literal25" runat="server" />
    <input type="radio" id="Q9A_1" name="Q9A" runat="server" /><label for="Q9A_1">Q9 A 1</label><br />
    <asp:Literal ID="Literal26" runat="server" />
    <input type="radio" id="Q9A_2" name="Q9A" runat="server" /><label for="Q9A_2">Q9 A 2</label><br />
    <asp:Literal ID="Literal27" runat="server" />
    <input type="radio" id="Q9A_3" name="Q9A" runat="server" /><label for="Q9A_3">Q9 A 3</label><br />
    <asp:Literal ID="Literal28" runat="server" />
    <asp:Literal ID="Literal30" runat="server" />
    <input type="radio" id="Q10A_0" name="Q10A" runat="server" /><label for="Q10A_0">Q10 A 0</label><br />
    <asp:Literal ID="Literal31" runat="server" />
    <input type="radio" id="Q10A_1" name="Q10A" runat="server" /><label for="Q10A_1">Q10 A 1</label><br />
    <asp:Literal ID="Literal34" runat="server" />
    <input type="radio" id="Q10A_2" name="Q10A" runat="server" /><label for="Q10A_2">Q10 A 2</label><br />
    <asp:Literal ID="Literal35" runat="server" />
    <input type="radio" id="Q10A_3" name="Q10A" runat="server" /><label for="Q10A_3">Q10 A 3</label><br />
    <asp:Literal ID="Literal36" runat="server" />
    <asp:Literal ID="Literal37" runat="server" />
    <input type="radio" id="Q11A_0" name="Q11A" runat="server" /><label for="Q11A_0">Q11 A 0</label><br />
    <asp:Literal ID="Literal38" runat="server" />
    <input type="radio" id="Q11A_1" name="Q11A" runat="server" /><label for="Q11A_1">Q11 A 1</label><br />
    <asp:Literal ID="Literal39" runat="server" />
    <asp:Literal ID="Literal40" runat="server" />
    <asp:Literal ID="Literal42" runat="server" />
    <asp:Literal ID="Literal43" runat="server" />
    <asp:Literal ID="Literal44" runat="server" />
    <input type="radio" id="Q12A_0" name="Q12A" runat="server" /><label for="Q12A_0">Q12 A 0</label><br />
    <asp:Literal ID="Literal45" runat="server" />
    <input type="radio" id="Q12A_1" name="Q12A" runat="server" /><label for="Q12A_1">Q12 A 1</label><br />
    <asp:Literal ID="Literal46" runat="server" />
    <input type="radio" id="Q12A_2" name="Q12A" runat="server" /><label for="Q12A_2">Q12 A 2</label><br />
    <asp:Literal ID="Literal47" runat="server" />
    <input type="radio" id="Q12A_3" name="Q12A" runat="server" /><label for="Q12A_3">Q12 A 3</label><br />
    <asp:Literal ID="Literal48" runat="server" />
    <input type="radio" id="Q12A_4" name="Q12A" runat="server" /><label for="Q12A_4">Q12 A 4</label><br />
    <asp:Literal ID="Literal49" runat="server" />
    <asp:Literal ID="Literal50" runat="server" />
    <input type="radio" id="Q13A_0" name="Q13A" runat="server" /><label for="Q13A_0">Q13 A 0</label><br />
    <asp:Literal ID="Literal51" runat="server" />
    <input type="radio" id="Q13A_1" name="Q13A" runat="server" /><label for="Q13A_1">Q13 A 1</label><br />
    <asp:Literal ID="Literal52" runat="server" />
    <asp:Literal ID="Literal311" runat="server" />
    <asp:Literal ID="Literal56" runat="server" />
    <input type="radio" id="Q13A_2" name="Q13A" runat="server" /><label for="Q13A_2">Q13 A 2</label><br />
    <asp:Literal ID="Literal53" runat="server" />
    <input type="radio" id="Q13A_3" name="Q13A" runat="server" /><label for="Q13A_3">Q13 A 3</label><br />
    <asp:Literal ID="Literal54" runat="server" />
    <input type="radio" id="Q13A_4" name="Q13A" runat="server" /><label for="Q13A_4">Q13 A 4</label><br />
    <asp:Literal ID="Literal55" runat="server" />
    <asp:Literal ID="Literal57" runat="server" />
    <input type="radio" id="Q14A_0" name="Q14A" runat="server" /><label for="Q14A_0">Q14 A 0</label><br />
    <asp:Literal ID="Literal58" runat="server" />
    <input type="radio" id="Q14A_1" name="Q14A" runat="server" /><label for="Q14A_1">Q14 A 1</label><br />
    <asp:Literal ID="Literal59" runat="server" />
    <input type="radio" id="Q14A_2" name="Q14A" runat="server" /><label for="Q14A_2">Q14 A 2</label><br />
    <asp:Literal ID="Literal60" runat="server" />
    <asp:Literal ID="Literal61" runat="server" />
    <input type="radio" id="Q15A_0" name="Q15A" runat="server" /><label for="Q15A_0">Q15 A 0</label><br />
    <asp:Literal ID="Literal62" runat="server" />
    <input type="radio" id="Q15A_1" name="Q15A" runat="server" /><label for="Q15A_1">Q15 A 1</label><br />
    <asp:Literal ID="Literal63" runat="server" />
    <input type="radio" id="Q15A_2" name="Q15A" runat="server" /><label for="Q15A_2">Q15 A 2</label><br />
    <asp:Literal ID="Literal64" runat="server" />
    <input type="radio" id="Q15A_3" name="Q15A" runat="server" /><label for="Q15A_3">Q15 A 3</label><br />
    <asp:Literal ID="Literal65" runat="server" />
    <asp:Literal ID="Literal66" runat="server" />
    <input type="radio" id="Q16A_0" name="Q16A" runat="server" /><label for="Q16A_0">Q16 A 0</label><br />
    <asp:Literal ID="Literal67" runat="server" />
    <input type="radio" id="Q16A_1" name="Q16A" runat="server" /><label for="Q16A_1">Q16 A 1</label><br />
    <asp:Literal ID="Literal68" runat="server" />
    <asp:Literal ID="Literal69" runat="server" />
    <asp:Literal ID="Literal70" runat="server" />
    <input type="radio" id="Q18A_0" name="Q18A" runat="server" /><label for="Q18A_0">Q18 A 0</label><br />
    <asp:Literal ID="Literal71" runat="server" />
    <input type="radio" id="Q18A_1" name="Q18A" runat="server" /><label for="Q18A_1">Q18 A 1</label><br />
    <asp:Literal ID="Literal72" runat="server" />
    <input type="radio" id="Q18A_2" name="Q18A" runat="server" /><label for="Q18A_2">Q18 A 2</label><br />
    <asp:Literal ID="Literal73" runat="server" />
    <asp:Literal ID="Literal75" runat="server" />
    <input type="radio" id="Q19A_0" name="Q19A" runat="server" /><label for="Q19A_0">Q19 A 0</label><br />
    <asp:Literal ID="Literal76" runat="server" />
    <input type="radio" id="Q19A_1" name="Q19A" runat="server" /><label for="Q19A_1">Q19 A 1</label><br />
    <asp:Literal ID="Literal77" runat="server" />
    <input type="radio" id="Q19A_2" name="Q19A" runat="server" /><label for="Q19A_2">Q19 A 2</label><br />
    <asp:Literal ID="Literal21" runat="server" />
    <asp:Literal ID="Literal78" runat="server" />
    <input type="radio" id="Q20A_0" name="Q20A" runat="server" /><label for="Q20A_0">Q20 A 0</label><br />
    <asp:Literal ID="Literal79" runat="server" />
    <input type="radio" id="Q20A_1" name="Q20A" runat="server" /><label for="Q20A_1">Q20 A 1</label><br />
    <asp:Literal ID="Literal80" runat="server" />
    <input type="radio" id="Q20A_2" name="Q20A" runat="server" /><label for="Q20A_2">Q20 A 2</label><br />
    <asp:Literal ID="Literal81" runat="server" />
    <asp:Literal ID="Literal83" runat="server" />
    <input type="radio" id="Q21A_0" name="Q21A" runat="server" /><label for="Q21A_0">Q21 A 0</label><br />
    <asp:Literal ID="Literal84" runat="server" />
    <input type="radio" id="Q21A_1" name="Q21A" runat="server" /><label for="Q21A_1">Q21 A 1</label><br />
    <asp:Literal ID="Literal85" runat="server" />
    <input type="radio" id="Q21A_2" name="Q21A" runat="server" /><label for="Q21A_2">Q21 A 2</label><br />
    <asp:Literal ID="Literal86" runat="server" />
    <asp:Literal ID="Literal88" runat="server" />
    <input type="radio" id="Q22A_0" name="Q22A" runat="server" /><label for="Q22A_0">Q22 A 0</label><br />
    <asp:Literal ID="Literal89" runat="server" />
    <input type="radio" id="Q22A_1" name="Q22A" runat="server" /><label for="Q22A_1">Q22 A 1</label><br />
    <asp:Literal ID="Literal90" runat="server" />
    <input type="radio" id="Q22A_2" name="Q22A" runat="server" /><label for="Q22A_2">Q22 A 2</label><br />
    <asp:Literal ID="Literal91" runat="server" />
    <asp:Literal ID="Literal93" runat="server" />
    <input type="radio" id="Q23A_0" name="Q23A" runat="server" /><label for="Q23A_0">Q23 A 0</label><br />
    <asp:Literal ID="Literal94" runat="server" />
    <input type="radio" id="Q23A_1" name="Q23A" runat="server" /><label for="Q23A_1">Q23 A 1</label><br />
    <asp:Literal ID="Literal95" runat="server" />
    <input type="radio" id="Q23A_2" name="Q23A" runat="server" /><label for="Q23A_2">Q23 A 2</label><br />
    <asp:Literal ID="Literal96" runat="server" />
    <input type="radio" id="Q23A_3" name="Q23A" runat="server" /><label for="Q23A_3">Q23 A 3</label><br />
    <asp:Literal ID="Literal97" runat="server" />
    <asp:Literal ID="Literal98" runat="server" />
    <input type="radio" id="Q24A_0" name="Q24A" runat="server" /><label for="Q24A_0">Q24 A 0</label><br />
    <asp:Literal ID="Literal99" runat="server" />
    <input type="radio" id="Q24A_1" name="Q24A" runat="server" /><label for="Q24A_1">Q24 A 1</label><br />
    <asp:Literal ID="Literal100" runat="server" />
    <input type="radio" id="Q24A_2" name="Q24A" runat="server" /><label for="Q24A_2">Q24 A 2</label><br />
    <asp:Literal ID="Literal101" runat="server" />
    <input type="radio" id="Q24A_3" name="Q24A" runat="server" /><label for="Q24A_3">Q24 A 3</label><br />
    <asp:Literal ID="Literal102" runat="server" />
    <asp:Literal ID="Literal103" runat="server" />
    <input type="radio" id="Q25A_0" name="Q25A" runat="server" /><label for="Q25A_0">Q25 A 0</label><br />
    <asp:Literal ID="Literal104" runat="server" />
    <input type="radio" id="Q25A_1" name="Q25A" runat="server" /><label for="Q25A_1">Q25 A 1</label><br />
    <asp:Literal ID="Literal105" runat="server" />
    <input type="radio" id="Q25A_2" name="Q25A" runat="server" /><label for="Q25A_2">Q25 A 2</label><br />
    <asp:Literal ID="Literal106" runat="server" />
    <asp:Literal ID="Literal107" runat="server" />
    <input type="checkbox" id="Q26A_0" runat="server" /><label for="Q26A_0">Q26 A 0</label><br />
    <asp:Literal ID="Literal108" runat="server" />
    <input type="checkbox" id="Q26A_1" runat="server" /><label for="Q26A_1">Q26 A 1</label><br />
    <asp:Literal ID="Literal109" runat="server" />
    <input type="checkbox" id="Q26A_2" runat="server" /><label for="Q26A_2">Q26 A 2</label><br />
    <asp:Literal ID="Literal110" runat="server" />
    <input type="checkbox" id="Q26A_3" runat="server" /><label for="Q26A_3">Q26 A 3</label><br />
    <asp:Literal ID="Literal111" runat="server" />
    <input type="checkbox" id="Q26A_4" runat="server" /><label for="Q26A_4">Q26 A 4</label><br />
    <asp:Literal ID="Literal112" runat="server" />
    <input type="checkbox" id="Q26A_5" runat="server" /><label for="Q26A_5">Q26 A 5</label><br />
    <asp:Literal ID="Literal113" runat="server" />
    <input type="checkbox" id="Q26A_6" runat="server" /><label for="Q26A_6">Q26 A 6</label><br />
    <asp:Literal ID="Literal114" runat="server" />
    <input type="checkbox" id="Q26A_7" runat="server" /><label for="Q26A_7">Q26 A 7</label><br />
    <asp:Literal ID="Literal115" runat="server" />
    <input type="checkbox" id="Q26A_8" runat="server" /><label for="Q26A_8">Q26 A 8</label><br />
    <asp:Literal ID="Literal116" runat="server" />
    <input type="checkbox" id="Q26A_9" runat="server" /><label for="Q26A_9">Q26 A 9</label><br />
    <asp:Literal ID="Literal117" runat="server" />
    <asp:Literal ID="Literal118" runat="server" />
    <input type="radio" id="Q27A_0" name="Q27A" runat="server" /><label for="Q27A_0">Q27 A 0</label><br />
    <asp:Literal ID="Literal119" runat="server" />
    <input type="radio" id="Q27A_1" name="Q27A" runat="server" /><label for="Q27A_1">Q27 A 1</label><br />
    <asp:Literal ID="Literal120" runat="server" />
    <asp:Literal ID="Literal121" runat="server" />
    <asp:Literal ID="Literal122" runat="server" />
    <input type="radio" id="Q28A_0" name="Q28A" runat="server" /><label for="Q28A_0">Q28 A 0</label><br />
    <asp:Literal ID="Literal123" runat="server" />
    <input type="radio" id="Q28A_1" name="Q28A" runat="server" /><label for="Q28A_1">Q28 A 1</label><br />
    <asp:Literal ID="Literal124" runat="server" />
    <asp:Literal ID="Literal125" runat="server" />
    <input type="radio" id="Q28A_2" name="Q28A" runat="server" /><label for="Q28A_2">Q28 A 2</label><br />
    <asp:Literal ID="Literal126" runat="server" />
    <input type="radio" id="Q28A_3" name="Q28A" runat="server" /><label for="Q28A_3">Q28 A 3</label><br />
    <asp:Literal ID="Literal127" runat="server" />
    <asp:Literal ID="Literal128" runat="server" />
    <input type="radio" id="Q29A_0" name="Q29A" runat="server" /><label for="Q29A_0">Q29 A 0</label><br />
    <asp:Literal ID="Literal129" runat="server" />
    <input type="radio" id="Q29A_1" name="Q29A" runat="server" /><label for="Q29A_1">Q29 A 1</label><br />
    <asp:Literal ID="Literal130" runat="server" />
    <input type="radio" id="Q29A_2" name="Q29A" runat="server" /><label for="Q29A_2">Q29 A 2</label><br />
    <asp:Literal ID="Literal131" runat="server" />
    <input type="radio" id="Q29A_3" name="Q29A" runat="server" /><label for="Q29A_3">Q29 A 3</label><br />
    <asp:Literal ID="Literal132" runat="server" />
    <asp:Literal ID="Literal133" runat="server" />
    <input type="radio" id="Q30A_0" name="Q30A" runat="server" /><label for="Q30A_0">Q30 A 0</label><br />
    <asp:Literal ID="Literal134" runat="server" />
    <input type="radio" id="Q30A_1" name="Q30A" runat="server" /><label for="Q30A_1">Q30 A 1</label><br />
    <asp:Literal ID="Literal135" runat="server" />
    <input type="radio" id="Q30A_2" name="Q30A" runat="server" /><label for="Q30A_2">Q30 A 2</label><br />
    <asp:Literal ID="Literal136" runat="server" />
    <input type="radio" id="Q30A_3" name="Q30A" runat="server" /><label for="Q30A_3">Q30 A 3</label><br />
    <asp:Literal ID="Literal137" runat="server" />
    <asp:Literal ID="Literal138" runat="server" />
    <input type="radio" id="Q31A_0" name="Q31A" runat="server" /><label for="Q31A_0">Q31 A 0</label><br />
    <asp:Literal ID="Literal139" runat="server" />
    <input type="radio" id="Q31A_1" name="Q31A" runat="server" /><label for="Q31A_1">Q31 A 1</label><br />
    <asp:Literal ID="Literal140" runat="server" />
    <input type="radio" id="Q31A_2" name="Q31A" runat="server" /><label for="Q31A_2">Q31 A 2</label><br />
    <asp:Literal ID="Literal141" runat="server" />
    <input type="radio" id="Q31A_3" name="Q31A" runat="server" /><label for="Q31A_3">Q31 A 3</label><br />
    <asp:Literal ID="Literal142" runat="server" />
    <asp:Literal ID="Literal143" runat="server" />
    <input type="radio" id="Q32A_0" name="Q32A" runat="server" /><label for="Q32A_0">Q32 A 0</label><br />
    <asp:Literal ID="Literal144" runat="server" />
    <input type="radio" id="Q32A_1" name="Q32A" runat="server" /><label for="Q32A_1">Q32 A 1</label><br />
    <asp:Literal ID="Literal145" runat="server" />
    <input type="radio" id="Q32A_2" name="Q32A" runat="server" /><label for="Q32A_2">Q32 A 2</label><br />
    <asp:Literal ID="Literal146" runat="server" />
    <input type="radio" id="Q32A_3" name="Q32A" runat="server" /><label for="Q32A_3">Q32 A 3</label><br />
    <asp:Literal ID="Literal147" runat="server" />
    <input type="radio" id="Q32A_4" name="Q32A" runat="server" /><label for="Q32A_4">Q32 A 4</label><br />
    <asp:Literal ID="Literal148" runat="server" />
    <asp:Literal ID="Literal149" runat="server" />
    <input type="radio" id="Q33A_0" name="Q33A" runat="server" /><label for="Q33A_0">Q33 A 0</label><br />
    <asp:Literal ID="Literal150" runat="server" />
    <input type="radio" id="Q33A_1" name="Q33A" runat="server" /><label for="Q33A_1">Q33 A 1</label><br />
    <asp:Literal ID="Literal151" runat="server" />
    <input type="radio" id="Q33A_2" name="Q33A" runat="server" /><label for="Q33A_2">Q33 A 2</label><br />
    <asp:Literal ID="Literal152" runat="server" />
    <input type="radio" id="Q33A_3" name="Q33A" runat="server" /><label for="Q33A_3">Q33 A 3</label><br />
    <asp:Literal ID="Literal153" runat="server" />
    <asp:Literal ID="Literal154" runat="server" />
    <input type="radio" id="Q34A_0" name="Q34A" runat="server" /><label for="Q34A_0">Q34 A 0</label><br />
    <asp:Literal ID="Literal155" runat="server" />
    <input type="radio" id="Q34A_1" name="Q34A" runat="server" /><label for="Q34A_1">Q34 A 1</label><br />
    <asp:Literal ID="Literal156" runat="server" />
    <input type="radio" id="Q34A_2" name="Q34A" runat="server" /><label for="Q34A_2">Q34 A 2</label><br />
    <asp:Literal ID="Literal157" runat="server" />
    <input type="radio" id="Q34A_3" name="Q34A" runat="server" /><label for="Q34A_3">Q34 A 3</label><br />
    <asp:Literal ID="Literal158" runat="server" />
    <asp:Literal ID="Literal159" runat="server" />
    <input type="radio" id="Q35A_0" name="Q35A" runat="server" /><label for="Q35A_0">Q35 A 0</label><br />
    <asp:Literal ID="Literal160" runat="server" />
    <input type="radio" id="Q35A_1" name="Q35A" runat="server" /><label for="Q35A_1">Q35 A 1</label><br />
    <asp:Literal ID="Literal161" runat="server" />
    <input type="radio" id="Q35A_2" name="Q35A" runat="server" /><label for="Q35A_2">Q35 A 2</label><br />
    <asp:Literal ID="Literal162" runat="server" />
    <input type="radio" id="Q35A_3" name="Q35A" runat="server" /><label for="Q35A_3">Q35 A 3</label><br />
    <asp:Literal ID="Literal163" runat="server" />
    <input type="radio" id="Q35A_4" name="Q35A" runat="server" /><label for="Q35A_4">Q35 A 4</label><br />
    <asp:Literal ID="Literal164" runat="server" />
    <asp:Literal ID="Literal165" runat="server" />
    <input type="radio" id="Q36A_0" name="Q36A" runat="server" /><label for="Q36A_0">Q36 A 0</label><br />
    <asp:Literal ID="Literal166" runat="server" />
    <input type="radio" id="Q36A_1" name="Q36A" runat="server" /><label for="Q36A_1">Q36 A 1</label><br />
    <asp:Literal ID="Literal167" runat="server" />
    <input type="radio" id="Q36A_2" name="Q36A" runat="server" /><label for="Q36A_2">Q36 A 2</label><br />
    <asp:Literal ID="Literal168" runat="server" />
    <input type="radio" id="Q36A_3" name="Q36A" runat="server" /><label for="Q36A_3">Q36 A 3</label><br />
    <asp:Literal ID="Literal169" runat="server" />
    <asp:Literal ID="Literal170" runat="server" />
    <input type="radio" id="Q37A_0" name="Q37A" runat="server" /><label for="Q37A_0">Q37 A 0</label><br />
    <asp:Literal ID="Literal171" runat="server" />
    <input type="radio" id="Q37A_1" name="Q37A" runat="server" /><label for="Q37A_1">Q37 A 1</label><br />
    <asp:Literal ID="Literal172" runat="server" />
    <input type="radio" id="Q37A_2" name="Q37A" runat="server" /><label for="Q37A_2">Q37 A 2</label><br />
    <asp:Literal ID="Literal173" runat="server" />
    <input type="radio" id="Q37A_3" name="Q37A" runat="server" /><label for="Q37A_3">Q37 A 3</label><br />
    <asp:Literal ID="Literal174" runat="server" />
    <asp:Literal ID="Literal175" runat="server" />
    <input type="radio" id="Q38A_0" name="Q38A" runat="server" /><label for="Q38A_0">Q38 A 0</label><br />
    <asp:Literal ID="Literal176" runat="server" />
    <input type="radio" id="Q38A_1" name="Q38A" runat="server" /><label for="Q38A_1">Q38 A 1</label><br />
    <asp:Literal ID="Literal177" runat="server" />
    <input type="radio" id="Q38A_2" name="Q38A" runat="server" /><label for="Q38A_2">Q38 A 2</label><br />
    <asp:Literal ID="Literal178" runat="server" />
    <input type="radio" id="Q38A_3" name="Q38A" runat="server" /><label for="Q38A_3">Q38 A 3</label><br />
    <asp:Literal ID="Literal179" runat="server" />
    <asp:Literal ID="Literal180" runat="server" />
    <input type="radio" id="Q39A_0" name="Q39A" runat="server" /><label for="Q39A_0">Q39 A 0</label><br />
    <asp:Literal ID="Literal181" runat="server" />
    <input type="radio" id="Q39A_1" name="Q39A" runat="server" /><label for="Q39A_1">Q39 A 1</label><br />
    <asp:Literal ID="Literal182" runat="server" />
    <input type="radio" id="Q39A_2" name="Q39A" runat="server" /><label for="Q39A_2">Q39 A 2</label><br />
    <asp:Literal ID="Literal183" runat="server" />
    <input type="radio" id="Q39A_3" name="Q39A" runat="server" /><label for="Q39A_3">Q39 A 3</label><br />
    <asp:Literal ID="Literal184" runat="server" />
    <asp:Literal ID="Literal185" runat="server" />
    <input type="radio" id="Q40A_0" name="Q40A" runat="server" /><label for="Q40A_0">Q40 A 0</label><br />
    <asp:Literal ID="Literal186" runat="server" />
    <input type="radio" id="Q40A_1" name="Q40A" runat="server" /><label for="Q40A_1">Q40 A 1</label><br />
    <asp:Literal ID="Literal187" runat="server" />
    <input type="radio" id="Q40A_2" name="Q40A" runat="server" /><label for="Q40A_2">Q40 A 2</label><br />
    <asp:Literal ID="Literal188" runat="server" />
    <input type="radio" id="Q40A_3" name="Q40A" runat="server" /><label for="Q40A_3">Q40 A 3</label><br />
    <asp:Literal ID="Literal189" runat="server" />
    <asp:Literal ID="Literal190" runat="server" />
    <input type="radio" id="Q41A_0" name="Q41A" runat="server" /><label for="Q41A_0">Q41 A 0</label><br />
    <asp:Literal ID="Literal191" runat="server" />
    <input type="radio" id="Q41A_1" name="Q41A" runat="server" /><label for="Q41A_1">Q41 A 1</label><br />
    <asp:Literal ID="Literal192" runat="server" />
    <input type="radio" id="Q41A_2" name="Q41A" runat="server" /><label for="Q41A_2">Q41 A 2</label><br />
    <asp:Literal ID="Literal193" runat="server" />
    <input type="radio" id="Q41A_3" name="Q41A" runat="server" /><label for="Q41A_3">Q41 A 3</label><br />
    <asp:Literal ID="Literal194" runat="server" />
    <asp:Literal ID="Literal196" runat="server" />
    <input type="radio" id="Q42A_0" name="Q42A" runat="server" /><label for="Q42A_0">Q42 A 0</label><br />
    <asp:Literal ID="Literal197" runat="server" />
    <input type="radio" id="Q42A_1" name="Q42A" runat="server" /><label for="Q42A_1">Q42 A 1</label><br />
    <asp:Literal ID="Literal198" runat="server" />
    <input type="radio" id="Q42A_2" name="Q42A" runat="server" /><label for="Q42A_2">Q42 A 2</label><br />
    <asp:Literal ID="Literal199" runat="server" />
    <input type="radio" id="Q42A_3" name="Q42A" runat="server" /><label for="Q42A_3">Q42 A 3</label><br />
    <asp:Literal ID="Literal200" runat="server" />
    <asp:Literal ID="Literal206" runat="server" />
    <input type="radio" id="Q44A_0" name="Q44A" runat="server" /><label for="Q44A_0">Q44 A 0</label><br />
    <asp:Literal ID="Literal207" runat="server" />
    <input type="radio" id="Q44A_1" name="Q44A" runat="server" /><label for="Q44A_1">Q44 A 1</label><br />
    <asp:Literal ID="Literal208" runat="server" />
    <input type="radio" id="Q44A_2" name="Q44A" runat="server" /><label for="Q44A_2">Q44 A 2</label><br />
    <asp:Literal ID="Literal209" runat="server" />
    <input type="radio" id="Q44A_3" name="Q44A" runat="server" /><label for="Q44A_3">Q44 A 3</label><br />
    <asp:Literal ID="Literal210" runat="server" />
    <asp:Literal ID="Literal211" runat="server" />
    <input type="radio" id="Q45A_0" name="Q45A" runat="server" /><label for="Q45A_0">Q45 A 0</label><br />
    <asp:Literal ID="Literal212" runat="server" />
    <input type="radio" id="Q45A_1" name="Q45A" runat="server" /><label for="Q45A_1">Q45 A 1</label><br />
    <asp:Literal ID="Literal213" runat="server" />
    <input type="radio" id="Q45A_2" name="Q45A" runat="server" /><label for="Q45A_2">Q45 A 2</label><br />
    <asp:Literal ID="Literal214" runat="server" />
    <input type="radio" id="Q45A_3" name="Q45A" runat="server" /><label for="Q45A_3">Q45 A 3</label><br />
    <asp:Literal ID="Literal215" runat="server" />
    <asp:Literal ID="Literal216" runat="server" />
    <input type="radio" id="Q46A_0" name="Q46A" runat="server" /><label for="Q46A_0">Q46 A 0</label><br />
    <asp:Literal ID="Literal217" runat="server" />
    <input type="radio" id="Q46A_1" name="Q46A" runat="server" /><label for="Q46A_1">Q46 A 1</label><br />
    <asp:Literal ID="Literal218" runat="server" />
    <input type="radio" id="Q46A_2" name="Q46A" runat="server" /><label for="Q46A_2">Q46 A 2</label><br />
    <asp:Literal ID="Literal219" runat="server" />
    <input type="radio" id="Q46A_3" name="Q46A" runat="server" /><label for="Q46A_3">Q46 A 3</label><br />
    <asp:Literal ID="Literal220" runat="server" />
    <asp:Literal ID="Literal221" runat="server" />
    <input type="radio" id="Q47A_0" name="Q47A" runat="server" /><label for="Q47A_0">Q47 A 0</label><br />
    <asp:Literal ID="Literal222" runat="server" />
    <input type="radio" id="Q47A_1" name="Q47A" runat="server" /><label for="Q47A_1">Q47 A 1</label><br />
    <asp:Literal ID="Literal223" runat="server" />
    <input type="radio" id="Q47A_2" name="Q47A" runat="server" /><label for="Q47A_2">Q47 A 2</label><br />
    <asp:Literal ID="Literal224" runat="server" />
    <input type="radio" id="Q47A_3" name="Q47A" runat="server" /><label for="Q47A_3">Q47 A 3</label><br />
    <asp:Literal ID="Literal225" runat="server" />
    <asp:Literal ID="Literal5" runat="server" />
    <asp:Literal ID="Literal226" runat="server" />
    <input type="radio" id="Q48A_0" name="Q48A" runat="server" /><label for="Q48A_0">Q48 A 0</label><br />
    <asp:Literal ID="Literal227" runat="server" />
    <input type="radio" id="Q48A_1" name="Q48A" runat="server" /><label for="Q48A_1">Q48 A 1</label><br />
    <asp:Literal ID="Literal228" runat="server" />
    <asp:Literal ID="Literal229" runat="server" />
    <asp:Literal ID="Literal230" runat="server" />
    <asp:Literal ID="Literal231" runat="server" />
    <asp:Literal ID="Literal232" runat="server" />
    <input type="radio" id="Q49A_0" name="Q49A" runat="server" /><label for="Q49A_0">Q49 A 0</label><br />
    <asp:Literal ID="Literal233" runat="server" />
    <input type="radio" id="Q49A_1" name="Q49A" runat="server" /><label for="Q49A_1">Q49 A 1</label><br />
    <asp:Literal ID="Literal234" runat="server" />
    <asp:Literal ID="Literal235" runat="server" />
    <input type="checkbox" id="Q49A_2" runat="server" /><label for="Q49A_2">Q49 A 2</label><br />
    <asp:Literal ID="Literal236" runat="server" />
    <input type="checkbox" id="Q49A_3" runat="server" /><label for="Q49A_3">Q49 A 3</label><br />
    <asp:Literal ID="Literal237" runat="server" />
    <input type="checkbox" id="Q49A_4" runat="server" /><label for="Q49A_4">Q49 A 4</label><br />
    <asp:Literal ID="Literal238" runat="server" />
    <input type="checkbox" id="Q49A_5" runat="server" /><label for="Q49A_5">Q49 A 5</label><br />
    <asp:Literal ID="Literal239" runat="server" />
    <asp:Literal ID="Literal240" runat="server" />
    <asp:Literal ID="Literal241" runat="server" />
    <input type="radio" id="Q50A_0" name="Q50A" runat="server" /><label for="Q50A_0">Q50 A 0</label><br />
    <asp:Literal ID="Literal242" runat="server" />
    <input type="radio" id="Q50A_1" name="Q50A" runat="server" /><label for="Q50A_1">Q50 A 1</label><br />
    <asp:Literal ID="Literal243" runat="server" />
    <asp:Literal ID="Literal244" runat="server" />
    <input type="radio" id="Q50_2" name="Q50" runat="server" /><label for="Q50_2">Q50 2</label><br />
    <asp:Literal ID="Literal313" runat="server" />
    <input type="radio" id="Q50_3" name="Q50" runat="server" /><label for="Q50_3">Q50 3</label><br />
    <asp:Literal ID="Literal314" runat="server" />
    <input type="radio" id="Q50_4" name="Q50" runat="server" /><label for="Q50_4">Q50 4</label><br />
    <asp:Literal ID="Literal315" runat="server" />
    <input type="radio" id="Q50_5" name="Q50" runat="server" /><label for="Q50_5">Q50 5</label><br />
    <asp:Literal ID="Literal316" runat="server" />
    <input type="radio" id="Q50_6" name="Q50" runat="server" /><label for="Q50_6">Q50 6</label><br />
    <asp:Literal ID="Literal317" runat="server" />
    <asp:Literal ID="Literal245" runat="server" />
    <input type="radio" id="Q51A_0" name="Q51A" runat="server" /><label for="Q51A_0">Q51 A 0</label><br />
    <asp:Literal ID="Literal246" runat="server" />
    <input type="radio" id="Q51A_1" name="Q51A" runat="server" /><label for="Q51A_1">Q51 A 1</label><br />
    <asp:Literal ID="Literal247" runat="server" />
    <asp:Literal ID="Literal248" runat="server" />
    <asp:Literal ID="Literal249" runat="server" />
    <asp:Literal ID="Literal250" runat="server" />
    <input type="radio" id="Q52A_0" name="Q52A" runat="server" /><label for="Q52A_0">Q52 A 0</label><br />
    <asp:Literal ID="Literal251" runat="server" />
    <input type="radio" id="Q52A_1" name="Q52A" runat="server" /><label for="Q52A_1">Q52 A 1</label><br />
    <asp:Literal ID="Literal252" runat="server" />
    <asp:Literal ID="Literal253" runat="server" />
    <asp:Literal ID="Literal254" runat="server" />
    <asp:Literal ID="Literal260" runat="server" />
    <asp:Literal ID="Literal255" runat="server" />
    <asp:Literal ID="Literal22" runat="server" />
    <asp:Literal ID="Literal258" runat="server" />
    <asp:Literal ID="Literal266" runat="server" />
    <asp:Literal ID="Literal20" runat="server" />
    <asp:Literal ID="Literal312" runat="server" />
    <asp:Label ID="lblResult" runat="server" />
    <div id="divSaveAndSubmit" runat="server">
      <asp:Button ID="btnSaveDraft" runat="server" Text="Save draft" OnClientClick="return soSave(true);" OnClick="btnSubmit_Click" />
      <asp:Button ID="btnSubmitFinal" runat="server" Text="Submit" OnClientClick="return soSave(false);" OnClick="btnSubmit_Click" />
    </div>
    <h2>Answers</h2>
    <div id="soAnswers">
      <p><label for="f_SleepingPillsAndEffects">Sleeping Pills And Effects</label> <input type="text" id="f_SleepingPillsAndEffects" data-f="SleepingPillsAndEffects" /></p>
      <p><label for="f_OtherNighttimeBehaviors">Other Nighttime Behaviors</label> <input type="text" id="f_OtherNighttimeBehaviors" data-f="OtherNighttimeBehaviors" /></p>
      <p><label for="f_SleepProblem">Sleep Problem</label> <input type="text" id="f_SleepProblem" data-f="SleepProblem" /></p>
      <p><label for="f_SleepProblemBegan">Sleep Problem Began</label> <input type="text" id="f_SleepProblemBegan" data-f="SleepProblemBegan" /></p>
      <p><label for="f_JobRequiresShiftWork">Job Requires Shift Work</label> <input type="text" id="f_JobRequiresShiftWork" data-f="JobRequiresShiftWork" /></p>
      <p><label for="f_Occupation">Occupation</label> <input type="text" id="f_Occupation" data-f="Occupation" /></p>
      <p><label for="f_IdealSleepHours">Ideal Sleep Hours</label> <input type="text" id="f_IdealSleepHours" data-f="IdealSleepHours" /></p>
      <p><label for="f_WeekBedTime">Week Bed Time</label> <input type="text" id="f_WeekBedTime" data-f="WeekBedTime" /></p>
      <p><label for="f_WeekendBedTime">Weekend Bed Time</label> <input type="text" id="f_WeekendBedTime" data-f="WeekendBedTime" /></p>
      <p><label for="f_WeekGetUpTime">Week Get Up Time</label> <input type="text" id="f_WeekGetUpTime" data-f="WeekGetUpTime" /></p>
      <p><label for="f_WeekendGetUpTime">Weekend Get Up Time</label> <input type="text" id="f_WeekendGetUpTime" data-f="WeekendGetUpTime" /></p>
      <p><label for="f_WeekActualSleepHours">Week Actual Sleep Hours</label> <input type="text" id="f_WeekActualSleepHours" data-f="WeekActualSleepHours" /></p>
      <p><label for="f_WeekendActualSleepHours">Weekend Actual Sleep Hours</label> <input type="text" id="f_WeekendActualSleepHours" data-f="WeekendActualSleepHours" /></p>
      <p><label for="f_HowLongToFallAsleepMins">How Long To Fall Asleep Mins</label> <input type="text" id="f_HowLongToFallAsleepMins" data-f="HowLongToFallAsleepMins" /></p>
      <p><label for="f_WakeUpPerNightAmount">Wake Up Per Night Amount</label> <input type="text" id="f_WakeUpPerNightAmount" data-f="WakeUpPerNightAmount" /></p>
      <p><label for="f_MinutesToSleepAgain">Minutes To Sleep Again</label> <input type="text" id="f_MinutesToSleepAgain" data-f="MinutesToSleepAgain" /></p>
      <p><label for="f_FeelAfterNightSleep">Feel After Night Sleep</label> <input type="text" id="f_FeelAfterNightSleep" data-f="FeelAfterNightSleep" /></p>
      <p><label for="f_Sleep12HoursOrMore">Sleep12 Hours Or More</label> <input type="text" id="f_Sleep12HoursOrMore" data-f="Sleep12HoursOrMore" /></p>
      <p><label for="f_DaytimeNaps">Daytime Naps</label> <input type="text" id="f_DaytimeNaps" data-f="DaytimeNaps" /></p>
      <p><label for="f_HowManyDaytimeNaps">How Many Daytime Naps</label> <input type="text" id="f_HowManyDaytimeNaps" data-f="HowManyDaytimeNaps" /></p>
      <p><label for="f_LengthOfNap">Length Of Nap</label> <input type="text" id="f_LengthOfNap" data-f="LengthOfNap" /></p>
      <p><label for="f_WhyNoDaytimeNaps">Why No Daytime Naps</label> <input type="text" id="f_WhyNoDaytimeNaps" data-f="WhyNoDaytimeNaps" /></p>
      <p><label for="f_AfterNapFeel">After Nap Feel</label> <input type="text" id="f_AfterNapFeel" data-f="AfterNapFeel" /></p>
      <p><label for="f_Snore">Snore</label> <input type="text" id="f_Snore" data-f="Snore" /></p>
      <p><label for="f_HowOftenSnore">How Often Snore</label> <input type="text" id="f_HowOftenSnore" data-f="HowOftenSnore" /></p>
      <p><label for="f_SnoringDescribedAs">Snoring Described As</label> <input type="text" id="f_SnoringDescribedAs" data-f="SnoringDescribedAs" /></p>
      <p><label for="f_SnoringCauses">Snoring Causes</label> <input type="text" id="f_SnoringCauses" data-f="SnoringCauses" /></p>
      <p><label for="f_SnoreInAllSleepPositions">Snore In All Sleep Positions</label> <input type="text" id="f_SnoreInAllSleepPositions" data-f="SnoreInAllSleepPositions" /></p>
      <p><label for="f_SnoringStatedAge">Snoring Stated Age</label> <input type="text" id="f_SnoringStatedAge" data-f="SnoringStatedAge" /></p>
      <p><label for="f_HoldBreathWhileSleep">Hold Breath While Sleep</label> <input type="text" id="f_HoldBreathWhileSleep" data-f="HoldBreathWhileSleep" /></p>
      <p><label for="f_HaveNasalObstruction">Have Nasal Obstruction</label> <input type="text" id="f_HaveNasalObstruction" data-f="HaveNasalObstruction" /></p>
      <p><label for="f_WakeUpBreathProblems">Wake Up Breath Problems</label> <input type="text" id="f_WakeUpBreathProblems" data-f="WakeUpBreathProblems" /></p>
      <p><label for="f_WakeUpWithHeadache">Wake Up With Headache</label> <input type="text" id="f_WakeUpWithHeadache" data-f="WakeUpWithHeadache" /></p>
      <p><label for="f_WakeUpWithSoreOrDryThroat">Wake Up With Sore Or Dry Throat</label> <input type="text" id="f_WakeUpWithSoreOrDryThroat" data-f="WakeUpWithSoreOrDryThroat" /></p>
      <p><label for="f_SedentaryFightOrFallAsleep">Sedentary Fight Or Fall Asleep</label> <input type="text" id="f_SedentaryFightOrFallAsleep" data-f="SedentaryFightOrFallAsleep" /></p>
      <p><label for="f_DrivingFightSleep">Driving Fight Sleep</label> <input type="text" id="f_DrivingFightSleep" data-f="DrivingFightSleep" /></p>
      <p><label for="f_DrowsinessGreatest">Drowsiness Greatest</label> <input type="text" id="f_DrowsinessGreatest" data-f="DrowsinessGreatest" /></p>
      <p><input type="checkbox" id="f_RecentProblemsConcentrating" data-f="RecentProblemsConcentrating" data-t="b" /> <label for="f_RecentProblemsConcentrating">Recent Problems Concentrating</label></p>
      <p><input type="checkbox" id="f_RecentProblemsRememberingThigns" data-f="RecentProblemsRememberingThigns" data-t="b" /> <label for="f_RecentProblemsRememberingThigns">Recent Problems Remembering Thigns</label></p>
      <p><input type="checkbox" id="f_RecentProblemsMakingDescisions" data-f="RecentProblemsMakingDescisions" data-t="b" /> <label for="f_RecentProblemsMakingDescisions">Recent Problems Making Descisions</label></p>
      <p><input type="checkbox" id="f_RecentProblemsThinkingThroughThings" data-f="RecentProblemsThinkingThroughThings" data-t="b" /> <label for="f_RecentProblemsThinkingThroughThings">Recent Problems Thinking Through Things</label></p>
      <p><input type="checkbox" id="f_RecentProblemsStrangeThingsWithoutRealizing" data-f="RecentProblemsStrangeThingsWithoutRealizing" data-t="b" /> <label for="f_RecentProblemsStrangeThingsWithoutRealizing">Recent Problems Strange Things Without Realizing</label></p>
      <p><input type="checkbox" id="f_RecentProblemsStress" data-f="RecentProblemsStress" data-t="b" /> <label for="f_RecentProblemsStress">Recent Problems Stress</label></p>
      <p><input type="checkbox" id="f_RecentProblemsSadness" data-f="RecentProblemsSadness" data-t="b" /> <label for="f_RecentProblemsSadness">Recent Problems Sadness</label></p>
      <p><input type="checkbox" id="f_RecentProblemsDepression" data-f="RecentProblemsDepression" data-t="b" /> <label for="f_RecentProblemsDepression">Recent Problems Depression</label></p>
      <p><input type="checkbox" id="f_RecentProblemsWorryingAboutMoney" data-f="RecentProblemsWorryingAboutMoney" data-t="b" /> <label for="f_RecentProblemsWorryingAboutMoney">Recent Problems Worrying About Money</label></p>
      <p><input type="checkbox" id="f_RecentProblemsForgettingPeriodsOfTime" data-f="RecentProblemsForgettingPeriodsOfTime" data-t="b" /> <label for="f_RecentProblemsForgettingPeriodsOfTime">Recent Problems Forgetting Periods Of Time</label></p>
      <p><label for="f_DepressionAnxietyOrStressInterference">Depression Anxiety Or Stress Interference</label> <input type="text" id="f_DepressionAnxietyOrStressInterference" data-f="DepressionAnxietyOrStressInterference" /></p>
      <p><label for="f_DepressionAnxietyOrStressInterferenceExplanation">Depression Anxiety Or Stress Interference Explanation</label> <input type="text" id="f_DepressionAnxietyOrStressInterferenceExplanation" data-f="DepressionAnxietyOrStressInterferenceExplanation" /></p>
      <p><label for="f_DecreaseInSexualFunctionAbility">Decrease In Sexual Function Ability</label> <input type="text" id="f_DecreaseInSexualFunctionAbility" data-f="DecreaseInSexualFunctionAbility" /></p>
      <p><label for="f_DecreaseInSexualInterest">Decrease In Sexual Interest</label> <input type="text" id="f_DecreaseInSexualInterest" data-f="DecreaseInSexualInterest" /></p>
      <p><label for="f_SuddenWeeknessWhenLaughingAngryOrScared">Sudden Weekness When Laughing Angry Or Scared</label> <input type="text" id="f_SuddenWeeknessWhenLaughingAngryOrScared" data-f="SuddenWeeknessWhenLaughingAngryOrScared" /></p>
      <p><label for="f_FeelParalysedWhenFallingOrWakingFromSleep">Feel Paralysed When Falling Or Waking From Sleep</label> <input type="text" id="f_FeelParalysedWhenFallingOrWakingFromSleep" data-f="FeelParalysedWhenFallingOrWakingFromSleep" /></p>
      <p><label for="f_SeeOrHearThingsThatArntRealWhenLyingInBed">See Or Hear Things That Arnt Real When Lying In Bed</label> <input type="text" id="f_SeeOrHearThingsThatArntRealWhenLyingInBed" data-f="SeeOrHearThingsThatArntRealWhenLyingInBed" /></p>
      <p><label for="f_DreamDuringNaps">Dream During Naps</label> <input type="text" id="f_DreamDuringNaps" data-f="DreamDuringNaps" /></p>
      <p><label for="f_DreamImmediatelyAfterFallingAsleep">Dream Immediately After Falling Asleep</label> <input type="text" id="f_DreamImmediatelyAfterFallingAsleep" data-f="DreamImmediatelyAfterFallingAsleep" /></p>
      <p><label for="f_FeelingOfRestlessLegs">Feeling Of Restless Legs</label> <input type="text" id="f_FeelingOfRestlessLegs" data-f="FeelingOfRestlessLegs" /></p>
      <p><label for="f_KickOrTwitchLegsWhenAsleep">Kick Or Twitch Legs When Asleep</label> <input type="text" id="f_KickOrTwitchLegsWhenAsleep" data-f="KickOrTwitchLegsWhenAsleep" /></p>
      <p><label for="f_LegCrampsAtNight">Leg Cramps At Night</label> <input type="text" id="f_LegCrampsAtNight" data-f="LegCrampsAtNight" /></p>
      <p><label for="f_WakeUpWithMuscleOrJointPains">Wake Up With Muscle Or Joint Pains</label> <input type="text" id="f_WakeUpWithMuscleOrJointPains" data-f="WakeUpWithMuscleOrJointPains" /></p>
      <p><label for="f_StiffAndAchyAfterNightsSleep">Stiff And Achy After Nights Sleep</label> <input type="text" id="f_StiffAndAchyAfterNightsSleep" data-f="StiffAndAchyAfterNightsSleep" /></p>
      <p><label for="f_TossAndTurnAnExtremeAmount">Toss And Turn An Extreme Amount</label> <input type="text" id="f_TossAndTurnAnExtremeAmount" data-f="TossAndTurnAnExtremeAmount" /></p>
      <p><label for="f_BehaveStrangelyNotFullyAwake">Behave Strangely Not Fully Awake</label> <input type="text" id="f_BehaveStrangelyNotFullyAwake" data-f="BehaveStrangelyNotFullyAwake" /></p>
      <p><label for="f_Sleepwalk">Sleepwalk</label> <input type="text" id="f_Sleepwalk" data-f="Sleepwalk" /></p>
      <p><label for="f_TalkOrScreamInSleep">Talk Or Scream In Sleep</label> <input type="text" id="f_TalkOrScreamInSleep" data-f="TalkOrScreamInSleep" /></p>
      <p><label for="f_GrindTeethWhileAsleep">Grind Teeth While Asleep</label> <input type="text" id="f_GrindTeethWhileAsleep" data-f="GrindTeethWhileAsleep" /></p>
      <p><label for="f_WakeUpCoughing">Wake Up Coughing</label> <input type="text" id="f_WakeUpCoughing" data-f="WakeUpCoughing" /></p>
      <p><label for="f_WakeUpWithStomachAcidTaste">Wake Up With Stomach Acid Taste</label> <input type="text" id="f_WakeUpWithStomachAcidTaste" data-f="WakeUpWithStomachAcidTaste" /></p>
      <p><label for="f_WakeUpWithHeartaBeatingFastOrIrregular">Wake Up With Hearta Beating Fast Or Irregular</label> <input type="text" id="f_WakeUpWithHeartaBeatingFastOrIrregular" data-f="WakeUpWithHeartaBeatingFastOrIrregular" /></p>
      <p><label for="f_Exercise">Exercise</label> <input type="text" id="f_Exercise" data-f="Exercise" /></p>
      <p><label for="f_ExerciseKind">Exercise Kind</label> <input type="text" id="f_ExerciseKind" data-f="ExerciseKind" /></p>
      <p><label for="f_ExerciseTimeOfDay">Exercise Time Of Day</label> <input type="text" id="f_ExerciseTimeOfDay" data-f="ExerciseTimeOfDay" /></p>
      <p><label for="f_ExersiceHowOften">Exersice How Often</label> <input type="text" id="f_ExersiceHowOften" data-f="ExersiceHowOften" /></p>
      <p><label for="f_TobaccoOrVapeInPast6Months">Tobacco Or Vape In Past6 Months</label> <input type="text" id="f_TobaccoOrVapeInPast6Months" data-f="TobaccoOrVapeInPast6Months" /></p>
      <p><input type="checkbox" id="f_TobaccoFormCigarettes" data-f="TobaccoFormCigarettes" data-t="b" /> <label for="f_TobaccoFormCigarettes">Tobacco Form Cigarettes</label></p>
      <p><input type="checkbox" id="f_TobaccoFormCigars" data-f="TobaccoFormCigars" data-t="b" /> <label for="f_TobaccoFormCigars">Tobacco Form Cigars</label></p>
      <p><input type="checkbox" id="f_TobaccoFormPipes" data-f="TobaccoFormPipes" data-t="b" /> <label for="f_TobaccoFormPipes">Tobacco Form Pipes</label></p>
      <p><input type="checkbox" id="f_TobaccoFormSmokeless" data-f="TobaccoFormSmokeless" data-t="b" /> <label for="f_TobaccoFormSmokeless">Tobacco Form Smokeless</label></p>
      <p><label for="f_TobaccoPerDayOrMonth">Tobacco Per Day Or Month</label> <input type="text" id="f_TobaccoPerDayOrMonth" data-f="TobaccoPerDayOrMonth" /></p>
      <p><label for="f_DrinkAlcohol">Drink Alcohol</label> <input type="text" id="f_DrinkAlcohol" data-f="DrinkAlcohol" /></p>
      <p><label for="f_AverageAlcoholConsumptionPerDay">Average Alcohol Consumption Per Day</label> <input type="text" id="f_AverageAlcoholConsumptionPerDay" data-f="AverageAlcoholConsumptionPerDay" /></p>
      <p><label for="f_UseStreetDrugs">Use Street Drugs</label> <input type="text" id="f_UseStreetDrugs" data-f="UseStreetDrugs" /></p>
      <p><label for="f_StreetDrugsKind">Street Drugs Kind</label> <input type="text" id="f_StreetDrugsKind" data-f="StreetDrugsKind" /></p>
      <p><label for="f_StreetDrugsHowOften">Street Drugs How Often</label> <input type="text" id="f_StreetDrugsHowOften" data-f="StreetDrugsHowOften" /></p>
      <p><label for="f_DrinkCaffeinatedBeverages">Drink Caffeinated Beverages</label> <input type="text" id="f_DrinkCaffeinatedBeverages" data-f="DrinkCaffeinatedBeverages" /></p>
      <p><label for="f_CaffeinatedBeveragesTimesOfDay">Caffeinated Beverages Times Of Day</label> <input type="text" id="f_CaffeinatedBeveragesTimesOfDay" data-f="CaffeinatedBeveragesTimesOfDay" /></p>
      <p><label for="f_CaffeinatedBeveragesHowMuchPerDay">Caffeinated Beverages How Much Per Day</label> <input type="text" id="f_CaffeinatedBeveragesHowMuchPerDay" data-f="CaffeinatedBeveragesHowMuchPerDay" /></p>
      <p><label for="f_CurrentWeightKgs">Current Weight Kgs</label> <input type="text" id="f_CurrentWeightKgs" data-f="CurrentWeightKgs" /></p>
      <p><label for="f_FiveYearsAgoWeightKgs">Five Years Ago Weight Kgs</label> <input type="text" id="f_FiveYearsAgoWeightKgs" data-f="FiveYearsAgoWeightKgs" /></p>
      <p><label for="f_CurrentHeight">Current Height</label> <input type="text" id="f_CurrentHeight" data-f="CurrentHeight" /></p>
      <p><label for="f_WorkTotalHoursAWeek">Work Total Hours AWeek</label> <input type="text" id="f_WorkTotalHoursAWeek" data-f="WorkTotalHoursAWeek" /></p>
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
        var res = soWM('SaveSleepWakeQ', { request: r });
        if (res == null) return false;
        document.getElementById('<%= hfId.ClientID %>').value = res.d;
        return true;
      }
      (function () {
        var id = soVal('<%= hfId.ClientID %>');
        if (id <= 0) return;
        var res = soWM('LoadSleepWakeQ', { Id: id });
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

