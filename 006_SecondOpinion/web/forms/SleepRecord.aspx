<%@ Page Language="C#" Inherits="SecondOpinion.forms.SleepRecord" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Sleep Record</title></head>
<body>
  <form id="Form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" EnablePageMethods="false" />
    <h1>Sleep Record</h1>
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
      <asp:Literal ID="Literal32" runat="server" />
      <button type="button" id="btnEdit" runat="server">Edit</button>
    </div>
    <div id="divTopBarCancel" runat="server">
      <asp:Literal ID="Literal33" runat="server" />
      <button type="button" id="btnCancel" runat="server">Cancel</button>
    </div>
    <div id="divTopBarDraft" runat="server">
      <asp:Literal ID="Literal34" runat="server" />
      <button type="button" id="btnDraft" runat="server">Draft</button>
    </div>
    <div id="divTopBarLock" runat="server">
      <asp:Literal ID="Literal35" runat="server" />
    <span id="lblLockedBy" runat="server"></span>
      <button type="button" id="btnLock" runat="server">Lock</button>
    </div>
    <div id="divTopBarPrint" runat="server">
      <asp:Literal ID="Literal36" runat="server" />
    </div>
    <span id="ddlLanguages" runat="server"></span>
    <span id="headerTitle" runat="server"></span>
    <asp:Literal ID="Literal3" runat="server" />
    <span id="lblPatientName" runat="server"></span>
    <asp:Literal ID="Literal41" runat="server" />
    <asp:Literal ID="Literal1" runat="server" />
    <asp:Literal ID="Literal2" runat="server" />
    <asp:Literal ID="Literal4" runat="server" />
    <asp:Literal ID="Literal5" runat="server" />
    <asp:Literal ID="Literal6" runat="server" />
    <asp:Literal ID="Literal7" runat="server" />
    <asp:Literal ID="Literal8" runat="server" />
    <asp:Literal ID="Literal9" runat="server" />
    <asp:Literal ID="Literal10" runat="server" />
    <asp:Literal ID="Literal11" runat="server" />
    <asp:Literal ID="Literal12" runat="server" />
    <asp:Literal ID="Literal13" runat="server" />
    <asp:Literal ID="Literal14" runat="server" />
    <asp:Literal ID="Literal15" runat="server" />
    <asp:Literal ID="Literal19" runat="server" />
    <asp:Literal ID="Literal20" runat="server" />
    <asp:Literal ID="Literal21" runat="server" />
    <asp:Literal ID="Literal22" runat="server" />
    <asp:Literal ID="Literal23" runat="server" />
    <asp:Literal ID="Literal24" runat="server" />
    <asp:Literal ID="Literal25" runat="server" />
    <asp:Literal ID="Literal26" runat="server" />
    <asp:Literal ID="Literal27" runat="server" />
    <asp:Literal ID="Literal29" runat="server" />
    <asp:Literal ID="Literal30" runat="server" />
    <asp:Literal ID="Literal16" runat="server" />
    <asp:Literal ID="Literal17" runat="server" />
    <asp:Literal ID="Literal18" runat="server" />
    <asp:Literal ID="Literal37" runat="server" />
    <input type="checkbox" id="Q1_A_0" runat="server" /><label for="Q1_A_0">Q1 A 0</label><br />
    <input type="checkbox" id="Q1_A_1" runat="server" /><label for="Q1_A_1">Q1 A 1</label><br />
    <input type="checkbox" id="Q1_A_2" runat="server" /><label for="Q1_A_2">Q1 A 2</label><br />
    <input type="checkbox" id="Q1_A_3" runat="server" /><label for="Q1_A_3">Q1 A 3</label><br />
    <input type="checkbox" id="Q1_S_0" runat="server" /><label for="Q1_S_0">Q1 S 0</label><br />
    <input type="checkbox" id="Q1_S_1" runat="server" /><label for="Q1_S_1">Q1 S 1</label><br />
    <input type="checkbox" id="Q2_A_0" runat="server" /><label for="Q2_A_0">Q2 A 0</label><br />
    <input type="checkbox" id="Q2_A_1" runat="server" /><label for="Q2_A_1">Q2 A 1</label><br />
    <input type="checkbox" id="Q2_A_2" runat="server" /><label for="Q2_A_2">Q2 A 2</label><br />
    <input type="checkbox" id="Q2_A_3" runat="server" /><label for="Q2_A_3">Q2 A 3</label><br />
    <input type="checkbox" id="Q2_S_0" runat="server" /><label for="Q2_S_0">Q2 S 0</label><br />
    <input type="checkbox" id="Q2_S_1" runat="server" /><label for="Q2_S_1">Q2 S 1</label><br />
    <input type="checkbox" id="Q3_A_0" runat="server" /><label for="Q3_A_0">Q3 A 0</label><br />
    <input type="checkbox" id="Q3_A_1" runat="server" /><label for="Q3_A_1">Q3 A 1</label><br />
    <input type="checkbox" id="Q3_A_2" runat="server" /><label for="Q3_A_2">Q3 A 2</label><br />
    <input type="checkbox" id="Q3_A_3" runat="server" /><label for="Q3_A_3">Q3 A 3</label><br />
    <input type="checkbox" id="Q3_S_0" runat="server" /><label for="Q3_S_0">Q3 S 0</label><br />
    <input type="checkbox" id="Q3_S_1" runat="server" /><label for="Q3_S_1">Q3 S 1</label><br />
    <input type="checkbox" id="Q4_A_0" runat="server" /><label for="Q4_A_0">Q4 A 0</label><br />
    <input type="checkbox" id="Q4_A_1" runat="server" /><label for="Q4_A_1">Q4 A 1</label><br />
    <input type="checkbox" id="Q4_A_2" runat="server" /><label for="Q4_A_2">Q4 A 2</label><br />
    <input type="checkbox" id="Q4_A_3" runat="server" /><label for="Q4_A_3">Q4 A 3</label><br />
    <input type="checkbox" id="Q4_S_0" runat="server" /><label for="Q4_S_0">Q4 S 0</label><br />
    <input type="checkbox" id="Q4_S_1" runat="server" /><label for="Q4_S_1">Q4 S 1</label><br />
    <input type="checkbox" id="Q5_A_0" runat="server" /><label for="Q5_A_0">Q5 A 0</label><br />
    <input type="checkbox" id="Q5_A_1" runat="server" /><label for="Q5_A_1">Q5 A 1</label><br />
    <input type="checkbox" id="Q5_A_2" runat="server" /><label for="Q5_A_2">Q5 A 2</label><br />
    <input type="checkbox" id="Q5_A_3" runat="server" /><label for="Q5_A_3">Q5 A 3</label><br />
    <input type="checkbox" id="Q5_S_0" runat="server" /><label for="Q5_S_0">Q5 S 0</label><br />
    <input type="checkbox" id="Q5_S_1" runat="server" /><label for="Q5_S_1">Q5 S 1</label><br />
    <input type="checkbox" id="Q6_A_0" runat="server" /><label for="Q6_A_0">Q6 A 0</label><br />
    <input type="checkbox" id="Q6_A_1" runat="server" /><label for="Q6_A_1">Q6 A 1</label><br />
    <input type="checkbox" id="Q6_A_2" runat="server" /><label for="Q6_A_2">Q6 A 2</label><br />
    <input type="checkbox" id="Q6_A_3" runat="server" /><label for="Q6_A_3">Q6 A 3</label><br />
    <input type="checkbox" id="Q6_S_0" runat="server" /><label for="Q6_S_0">Q6 S 0</label><br />
    <input type="checkbox" id="Q6_S_1" runat="server" /><label for="Q6_S_1">Q6 S 1</label><br />
    <input type="checkbox" id="Q7_A_0" runat="server" /><label for="Q7_A_0">Q7 A 0</label><br />
    <input type="checkbox" id="Q7_A_1" runat="server" /><label for="Q7_A_1">Q7 A 1</label><br />
    <input type="checkbox" id="Q7_A_2" runat="server" /><label for="Q7_A_2">Q7 A 2</label><br />
    <input type="checkbox" id="Q7_A_3" runat="server" /><label for="Q7_A_3">Q7 A 3</label><br />
    <input type="checkbox" id="Q7_S_0" runat="server" /><label for="Q7_S_0">Q7 S 0</label><br />
    <input type="checkbox" id="Q7_S_1" runat="server" /><label for="Q7_S_1">Q7 S 1</label><br />
    <input type="checkbox" id="Q8_A_0" runat="server" /><label for="Q8_A_0">Q8 A 0</label><br />
    <input type="checkbox" id="Q8_A_1" runat="server" /><label for="Q8_A_1">Q8 A 1</label><br />
    <input type="checkbox" id="Q8_A_2" runat="server" /><label for="Q8_A_2">Q8 A 2</label><br />
    <input type="checkbox" id="Q8_A_3" runat="server" /><label for="Q8_A_3">Q8 A 3</label><br />
    <input type="checkbox" id="Q8_S_0" runat="server" /><label for="Q8_S_0">Q8 S 0</label><br />
    <input type="checkbox" id="Q8_S_1" runat="server" /><label for="Q8_S_1">Q8 S 1</label><br />
    <input type="checkbox" id="Q9_A_0" runat="server" /><label for="Q9_A_0">Q9 A 0</label><br />
    <input type="checkbox" id="Q9_A_1" runat="server" /><label for="Q9_A_1">Q9 A 1</label><br />
    <input type="checkbox" id="Q9_A_2" runat="server" /><label for="Q9_A_2">Q9 A 2</label><br />
    <input type="checkbox" id="Q9_A_3" runat="server" /><label for="Q9_A_3">Q9 A 3</label><br />
    <input type="checkbox" id="Q9_S_0" runat="server" /><label for="Q9_S_0">Q9 S 0</label><br />
    <input type="checkbox" id="Q9_S_1" runat="server" /><label for="Q9_S_1">Q9 S 1</label><br />
    <input type="checkbox" id="Q10_A_0" runat="server" /><label for="Q10_A_0">Q10 A 0</label><br />
    <input type="checkbox" id="Q10_A_1" runat="server" /><label for="Q10_A_1">Q10 A 1</label><br />
    <input type="checkbox" id="Q10_A_2" runat="server" /><label for="Q10_A_2">Q10 A 2</label><br />
    <input type="checkbox" id="Q10_A_3" runat="server" /><label for="Q10_A_3">Q10 A 3</label><br />
    <input type="checkbox" id="Q10_S_0" runat="server" /><label for="Q10_S_0">Q10 S 0</label><br />
    <input type="checkbox" id="Q10_S_1" runat="server" /><label for="Q10_S_1">Q10 S 1</label><br />
    <input type="checkbox" id="Q11_A_0" runat="server" /><label for="Q11_A_0">Q11 A 0</label><br />
    <input type="checkbox" id="Q11_A_1" runat="server" /><label for="Q11_A_1">Q11 A 1</label><br />
    <input type="checkbox" id="Q11_A_2" runat="server" /><label for="Q11_A_2">Q11 A 2</label><br />
    <input type="checkbox" id="Q11_A_3" runat="server" /><label for="Q11_A_3">Q11 A 3</label><br />
    <input type="checkbox" id="Q11_S_0" runat="server" /><label for="Q11_S_0">Q11 S 0</label><br />
    <input type="checkbox" id="Q11_S_1" runat="server" /><label for="Q11_S_1">Q11 S 1</label><br />
    <input type="checkbox" id="Q12_A_0" runat="server" /><label for="Q12_A_0">Q12 A 0</label><br />
    <input type="checkbox" id="Q12_A_1" runat="server" /><label for="Q12_A_1">Q12 A 1</label><br />
    <input type="checkbox" id="Q12_A_2" runat="server" /><label for="Q12_A_2">Q12 A 2</label><br />
    <input type="checkbox" id="Q12_A_3" runat="server" /><label for="Q12_A_3">Q12 A 3</label><br />
    <input type="checkbox" id="Q12_S_0" runat="server" /><label for="Q12_S_0">Q12 S 0</label><br />
    <input type="checkbox" id="Q12_S_1" runat="server" /><label for="Q12_S_1">Q12 S 1</label><br />
    <input type="checkbox" id="Q13_A_0" runat="server" /><label for="Q13_A_0">Q13 A 0</label><br />
    <input type="checkbox" id="Q13_A_1" runat="server" /><label for="Q13_A_1">Q13 A 1</label><br />
    <input type="checkbox" id="Q13_A_2" runat="server" /><label for="Q13_A_2">Q13 A 2</label><br />
    <input type="checkbox" id="Q13_A_3" runat="server" /><label for="Q13_A_3">Q13 A 3</label><br />
    <input type="checkbox" id="Q13_S_0" runat="server" /><label for="Q13_S_0">Q13 S 0</label><br />
    <input type="checkbox" id="Q13_S_1" runat="server" /><label for="Q13_S_1">Q13 S 1</label><br />
    <input type="checkbox" id="Q14_A_0" runat="server" /><label for="Q14_A_0">Q14 A 0</label><br />
    <input type="checkbox" id="Q14_A_1" runat="server" /><label for="Q14_A_1">Q14 A 1</label><br />
    <input type="checkbox" id="Q14_A_2" runat="server" /><label for="Q14_A_2">Q14 A 2</label><br />
    <input type="checkbox" id="Q14_A_3" runat="server" /><label for="Q14_A_3">Q14 A 3</label><br />
    <input type="checkbox" id="Q14_S_0" runat="server" /><label for="Q14_S_0">Q14 S 0</label><br />
    <input type="checkbox" id="Q14_S_1" runat="server" /><label for="Q14_S_1">Q14 S 1</label><br />
    <input type="checkbox" id="Q15_A_0" runat="server" /><label for="Q15_A_0">Q15 A 0</label><br />
    <input type="checkbox" id="Q15_A_1" runat="server" /><label for="Q15_A_1">Q15 A 1</label><br />
    <input type="checkbox" id="Q15_A_2" runat="server" /><label for="Q15_A_2">Q15 A 2</label><br />
    <input type="checkbox" id="Q15_A_3" runat="server" /><label for="Q15_A_3">Q15 A 3</label><br />
    <input type="checkbox" id="Q15_S_0" runat="server" /><label for="Q15_S_0">Q15 S 0</label><br />
    <input type="checkbox" id="Q15_S_1" runat="server" /><label for="Q15_S_1">Q15 S 1</label><br />
    <input type="checkbox" id="Q16_A_0" runat="server" /><label for="Q16_A_0">Q16 A 0</label><br />
    <input type="checkbox" id="Q16_A_1" runat="server" /><label for="Q16_A_1">Q16 A 1</label><br />
    <input type="checkbox" id="Q16_A_2" runat="server" /><label for="Q16_A_2">Q16 A 2</label><br />
    <input type="checkbox" id="Q16_A_3" runat="server" /><label for="Q16_A_3">Q16 A 3</label><br />
    <input type="checkbox" id="Q16_S_0" runat="server" /><label for="Q16_S_0">Q16 S 0</label><br />
    <input type="checkbox" id="Q16_S_1" runat="server" /><label for="Q16_S_1">Q16 S 1</label><br />
    <input type="checkbox" id="Q17_A_0" runat="server" /><label for="Q17_A_0">Q17 A 0</label><br />
    <input type="checkbox" id="Q17_A_1" runat="server" /><label for="Q17_A_1">Q17 A 1</label><br />
    <input type="checkbox" id="Q17_A_2" runat="server" /><label for="Q17_A_2">Q17 A 2</label><br />
    <input type="checkbox" id="Q17_A_3" runat="server" /><label for="Q17_A_3">Q17 A 3</label><br />
    <input type="checkbox" id="Q17_S_0" runat="server" /><label for="Q17_S_0">Q17 S 0</label><br />
    <input type="checkbox" id="Q17_S_1" runat="server" /><label for="Q17_S_1">Q17 S 1</label><br />
    <input type="checkbox" id="Q18_A_0" runat="server" /><label for="Q18_A_0">Q18 A 0</label><br />
    <input type="checkbox" id="Q18_A_1" runat="server" /><label for="Q18_A_1">Q18 A 1</label><br />
    <input type="checkbox" id="Q18_A_2" runat="server" /><label for="Q18_A_2">Q18 A 2</label><br />
    <input type="checkbox" id="Q18_A_3" runat="server" /><label for="Q18_A_3">Q18 A 3</label><br />
    <input type="checkbox" id="Q18_S_0" runat="server" /><label for="Q18_S_0">Q18 S 0</label><br />
    <input type="checkbox" id="Q18_S_1" runat="server" /><label for="Q18_S_1">Q18 S 1</label><br />
    <input type="checkbox" id="Q19_A_0" runat="server" /><label for="Q19_A_0">Q19 A 0</label><br />
    <input type="checkbox" id="Q19_A_1" runat="server" /><label for="Q19_A_1">Q19 A 1</label><br />
    <input type="checkbox" id="Q19_A_2" runat="server" /><label for="Q19_A_2">Q19 A 2</label><br />
    <input type="checkbox" id="Q19_A_3" runat="server" /><label for="Q19_A_3">Q19 A 3</label><br />
    <input type="checkbox" id="Q19_S_0" runat="server" /><label for="Q19_S_0">Q19 S 0</label><br />
    <input type="checkbox" id="Q19_S_1" runat="server" /><label for="Q19_S_1">Q19 S 1</label><br />
    <input type="checkbox" id="Q20_A_0" runat="server" /><label for="Q20_A_0">Q20 A 0</label><br />
    <input type="checkbox" id="Q20_A_1" runat="server" /><label for="Q20_A_1">Q20 A 1</label><br />
    <input type="checkbox" id="Q20_A_2" runat="server" /><label for="Q20_A_2">Q20 A 2</label><br />
    <input type="checkbox" id="Q20_A_3" runat="server" /><label for="Q20_A_3">Q20 A 3</label><br />
    <input type="checkbox" id="Q20_S_0" runat="server" /><label for="Q20_S_0">Q20 S 0</label><br />
    <input type="checkbox" id="Q20_S_1" runat="server" /><label for="Q20_S_1">Q20 S 1</label><br />
    <input type="checkbox" id="Q21_A_0" runat="server" /><label for="Q21_A_0">Q21 A 0</label><br />
    <input type="checkbox" id="Q21_A_1" runat="server" /><label for="Q21_A_1">Q21 A 1</label><br />
    <input type="checkbox" id="Q21_A_2" runat="server" /><label for="Q21_A_2">Q21 A 2</label><br />
    <input type="checkbox" id="Q21_A_3" runat="server" /><label for="Q21_A_3">Q21 A 3</label><br />
    <input type="checkbox" id="Q21_S_0" runat="server" /><label for="Q21_S_0">Q21 S 0</label><br />
    <input type="checkbox" id="Q21_S_1" runat="server" /><label for="Q21_S_1">Q21 S 1</label><br />
    <input type="checkbox" id="Q22_A_0" runat="server" /><label for="Q22_A_0">Q22 A 0</label><br />
    <input type="checkbox" id="Q22_A_1" runat="server" /><label for="Q22_A_1">Q22 A 1</label><br />
    <input type="checkbox" id="Q22_A_2" runat="server" /><label for="Q22_A_2">Q22 A 2</label><br />
    <input type="checkbox" id="Q22_A_3" runat="server" /><label for="Q22_A_3">Q22 A 3</label><br />
    <input type="checkbox" id="Q22_S_0" runat="server" /><label for="Q22_S_0">Q22 S 0</label><br />
    <input type="checkbox" id="Q22_S_1" runat="server" /><label for="Q22_S_1">Q22 S 1</label><br />
    <input type="checkbox" id="Q23_A_0" runat="server" /><label for="Q23_A_0">Q23 A 0</label><br />
    <input type="checkbox" id="Q23_A_1" runat="server" /><label for="Q23_A_1">Q23 A 1</label><br />
    <input type="checkbox" id="Q23_A_2" runat="server" /><label for="Q23_A_2">Q23 A 2</label><br />
    <input type="checkbox" id="Q23_A_3" runat="server" /><label for="Q23_A_3">Q23 A 3</label><br />
    <input type="checkbox" id="Q23_S_0" runat="server" /><label for="Q23_S_0">Q23 S 0</label><br />
    <input type="checkbox" id="Q23_S_1" runat="server" /><label for="Q23_S_1">Q23 S 1</label><br />
    <input type="checkbox" id="Q24_A_0" runat="server" /><label for="Q24_A_0">Q24 A 0</label><br />
    <input type="checkbox" id="Q24_A_1" runat="server" /><label for="Q24_A_1">Q24 A 1</label><br />
    <input type="checkbox" id="Q24_A_2" runat="server" /><label for="Q24_A_2">Q24 A 2</label><br />
    <input type="checkbox" id="Q24_A_3" runat="server" /><label for="Q24_A_3">Q24 A 3</label><br />
    <input type="checkbox" id="Q24_S_0" runat="server" /><label for="Q24_S_0">Q24 S 0</label><br />
    <input type="checkbox" id="Q24_S_1" runat="server" /><label for="Q24_S_1">Q24 S 1</label><br />
    <asp:Literal ID="Literal38" runat="server" />
    <input type="checkbox" id="Q25_A_0" runat="server" /><label for="Q25_A_0">Q25 A 0</label><br />
    <input type="checkbox" id="Q25_A_1" runat="server" /><label for="Q25_A_1">Q25 A 1</label><br />
    <input type="checkbox" id="Q25_A_2" runat="server" /><label for="Q25_A_2">Q25 A 2</label><br />
    <input type="checkbox" id="Q25_A_3" runat="server" /><label for="Q25_A_3">Q25 A 3</label><br />
    <input type="checkbox" id="Q25_S_0" runat="server" /><label for="Q25_S_0">Q25 S 0</label><br />
    <input type="checkbox" id="Q25_S_1" runat="server" /><label for="Q25_S_1">Q25 S 1</label><br />
    <input type="checkbox" id="Q26_A_0" runat="server" /><label for="Q26_A_0">Q26 A 0</label><br />
    <input type="checkbox" id="Q26_A_1" runat="server" /><label for="Q26_A_1">Q26 A 1</label><br />
    <input type="checkbox" id="Q26_A_2" runat="server" /><label for="Q26_A_2">Q26 A 2</label><br />
    <input type="checkbox" id="Q26_A_3" runat="server" /><label for="Q26_A_3">Q26 A 3</label><br />
    <input type="checkbox" id="Q26_S_0" runat="server" /><label for="Q26_S_0">Q26 S 0</label><br />
    <input type="checkbox" id="Q26_S_1" runat="server" /><label for="Q26_S_1">Q26 S 1</label><br />
    <input type="checkbox" id="Q27_A_0" runat="server" /><label for="Q27_A_0">Q27 A 0</label><br />
    <input type="checkbox" id="Q27_A_1" runat="server" /><label for="Q27_A_1">Q27 A 1</label><br />
    <input type="checkbox" id="Q27_A_2" runat="server" /><label for="Q27_A_2">Q27 A 2</label><br />
    <input type="checkbox" id="Q27_A_3" runat="server" /><label for="Q27_A_3">Q27 A 3</label><br />
    <input type="checkbox" id="Q27_S_0" runat="server" /><label for="Q27_S_0">Q27 S 0</label><br />
    <input type="checkbox" id="Q27_S_1" runat="server" /><label for="Q27_S_1">Q27 S 1</label><br />
    <input type="checkbox" id="Q28_A_0" runat="server" /><label for="Q28_A_0">Q28 A 0</label><br />
    <input type="checkbox" id="Q28_A_1" runat="server" /><label for="Q28_A_1">Q28 A 1</label><br />
    <input type="checkbox" id="Q28_A_2" runat="server" /><label for="Q28_A_2">Q28 A 2</label><br />
    <input type="checkbox" id="Q28_A_3" runat="server" /><label for="Q28_A_3">Q28 A 3</label><br />
    <input type="checkbox" id="Q28_S_0" runat="server" /><label for="Q28_S_0">Q28 S 0</label><br />
    <input type="checkbox" id="Q28_S_1" runat="server" /><label for="Q28_S_1">Q28 S 1</label><br />
    <input type="checkbox" id="Q29_A_0" runat="server" /><label for="Q29_A_0">Q29 A 0</label><br />
    <input type="checkbox" id="Q29_A_1" runat="server" /><label for="Q29_A_1">Q29 A 1</label><br />
    <input type="checkbox" id="Q29_A_2" runat="server" /><label for="Q29_A_2">Q29 A 2</label><br />
    <input type="checkbox" id="Q29_A_3" runat="server" /><label for="Q29_A_3">Q29 A 3</label><br />
    <input type="checkbox" id="Q29_S_0" runat="server" /><label for="Q29_S_0">Q29 S 0</label><br />
    <input type="checkbox" id="Q29_S_1" runat="server" /><label for="Q29_S_1">Q29 S 1</label><br />
    <input type="checkbox" id="Q30_A_0" runat="server" /><label for="Q30_A_0">Q30 A 0</label><br />
    <input type="checkbox" id="Q30_A_1" runat="server" /><label for="Q30_A_1">Q30 A 1</label><br />
    <input type="checkbox" id="Q30_A_2" runat="server" /><label for="Q30_A_2">Q30 A 2</label><br />
    <input type="checkbox" id="Q30_A_3" runat="server" /><label for="Q30_A_3">Q30 A 3</label><br />
    <input type="checkbox" id="Q30_S_0" runat="server" /><label for="Q30_S_0">Q30 S 0</label><br />
    <input type="checkbox" id="Q30_S_1" runat="server" /><label for="Q30_S_1">Q30 S 1</label><br />
    <input type="checkbox" id="Q31_A_0" runat="server" /><label for="Q31_A_0">Q31 A 0</label><br />
    <input type="checkbox" id="Q31_A_1" runat="server" /><label for="Q31_A_1">Q31 A 1</label><br />
    <input type="checkbox" id="Q31_A_2" runat="server" /><label for="Q31_A_2">Q31 A 2</label><br />
    <input type="checkbox" id="Q31_A_3" runat="server" /><label for="Q31_A_3">Q31 A 3</label><br />
    <input type="checkbox" id="Q31_S_0" runat="server" /><label for="Q31_S_0">Q31 S 0</label><br />
    <input type="checkbox" id="Q31_S_1" runat="server" /><label for="Q31_S_1">Q31 S 1</label><br />
    <input type="checkbox" id="Q32_A_0" runat="server" /><label for="Q32_A_0">Q32 A 0</label><br />
    <input type="checkbox" id="Q32_A_1" runat="server" /><label for="Q32_A_1">Q32 A 1</label><br />
    <input type="checkbox" id="Q32_A_2" runat="server" /><label for="Q32_A_2">Q32 A 2</label><br />
    <input type="checkbox" id="Q32_A_3" runat="server" /><label for="Q32_A_3">Q32 A 3</label><br />
    <input type="checkbox" id="Q32_S_0" runat="server" /><label for="Q32_S_0">Q32 S 0</label><br />
    <input type="checkbox" id="Q32_S_1" runat="server" /><label for="Q32_S_1">Q32 S 1</label><br />
    <input type="checkbox" id="Q33_A_0" runat="server" /><label for="Q33_A_0">Q33 A 0</label><br />
    <input type="checkbox" id="Q33_A_1" runat="server" /><label for="Q33_A_1">Q33 A 1</label><br />
    <input type="checkbox" id="Q33_A_2" runat="server" /><label for="Q33_A_2">Q33 A 2</label><br />
    <input type="checkbox" id="Q33_A_3" runat="server" /><label for="Q33_A_3">Q33 A 3</label><br />
    <input type="checkbox" id="Q33_S_0" runat="server" /><label for="Q33_S_0">Q33 S 0</label><br />
    <input type="checkbox" id="Q33_S_1" runat="server" /><label for="Q33_S_1">Q33 S 1</label><br />
    <input type="checkbox" id="Q34_A_0" runat="server" /><label for="Q34_A_0">Q34 A 0</label><br />
    <input type="checkbox" id="Q34_A_1" runat="server" /><label for="Q34_A_1">Q34 A 1</label><br />
    <input type="checkbox" id="Q34_A_2" runat="server" /><label for="Q34_A_2">Q34 A 2</label><br />
    <input type="checkbox" id="Q34_A_3" runat="server" /><label for="Q34_A_3">Q34 A 3</label><br />
    <input type="checkbox" id="Q34_S_0" runat="server" /><label for="Q34_S_0">Q34 S 0</label><br />
    <input type="checkbox" id="Q34_S_1" runat="server" /><label for="Q34_S_1">Q34 S 1</label><br />
    <input type="checkbox" id="Q35_A_0" runat="server" /><label for="Q35_A_0">Q35 A 0</label><br />
    <input type="checkbox" id="Q35_A_1" runat="server" /><label for="Q35_A_1">Q35 A 1</label><br />
    <input type="checkbox" id="Q35_A_2" runat="server" /><label for="Q35_A_2">Q35 A 2</label><br />
    <input type="checkbox" id="Q35_A_3" runat="server" /><label for="Q35_A_3">Q35 A 3</label><br />
    <input type="checkbox" id="Q35_S_0" runat="server" /><label for="Q35_S_0">Q35 S 0</label><br />
    <input type="checkbox" id="Q35_S_1" runat="server" /><label for="Q35_S_1">Q35 S 1</label><br />
    <input type="checkbox" id="Q36_A_0" runat="server" /><label for="Q36_A_0">Q36 A 0</label><br />
    <input type="checkbox" id="Q36_A_1" runat="server" /><label for="Q36_A_1">Q36 A 1</label><br />
    <input type="checkbox" id="Q36_A_2" runat="server" /><label for="Q36_A_2">Q36 A 2</label><br />
    <input type="checkbox" id="Q36_A_3" runat="server" /><label for="Q36_A_3">Q36 A 3</label><br />
    <input type="checkbox" id="Q36_S_0" runat="server" /><label for="Q36_S_0">Q36 S 0</label><br />
    <input type="checkbox" id="Q36_S_1" runat="server" /><label for="Q36_S_1">Q36 S 1</label><br />
    <input type="checkbox" id="Q37_A_0" runat="server" /><label for="Q37_A_0">Q37 A 0</label><br />
    <input type="checkbox" id="Q37_A_1" runat="server" /><label for="Q37_A_1">Q37 A 1</label><br />
    <input type="checkbox" id="Q37_A_2" runat="server" /><label for="Q37_A_2">Q37 A 2</label><br />
    <input type="checkbox" id="Q37_A_3" runat="server" /><label for="Q37_A_3">Q37 A 3</label><br />
    <input type="checkbox" id="Q37_S_0" runat="server" /><label for="Q37_S_0">Q37 S 0</label><br />
    <input type="checkbox" id="Q37_S_1" runat="server" /><label for="Q37_S_1">Q37 S 1</label><br />
    <input type="checkbox" id="Q38_A_0" runat="server" /><label for="Q38_A_0">Q38 A 0</label><br />
    <input type="checkbox" id="Q38_A_1" runat="server" /><label for="Q38_A_1">Q38 A 1</label><br />
    <input type="checkbox" id="Q38_A_2" runat="server" /><label for="Q38_A_2">Q38 A 2</label><br />
    <input type="checkbox" id="Q38_A_3" runat="server" /><label for="Q38_A_3">Q38 A 3</label><br />
    <input type="checkbox" id="Q38_S_0" runat="server" /><label for="Q38_S_0">Q38 S 0</label><br />
    <input type="checkbox" id="Q38_S_1" runat="server" /><label for="Q38_S_1">Q38 S 1</label><br />
    <input type="checkbox" id="Q39_A_0" runat="server" /><label for="Q39_A_0">Q39 A 0</label><br />
    <input type="checkbox" id="Q39_A_1" runat="server" /><label for="Q39_A_1">Q39 A 1</label><br />
    <input type="checkbox" id="Q39_A_2" runat="server" /><label for="Q39_A_2">Q39 A 2</label><br />
    <input type="checkbox" id="Q39_A_3" runat="server" /><label for="Q39_A_3">Q39 A 3</label><br />
    <input type="checkbox" id="Q39_S_0" runat="server" /><label for="Q39_S_0">Q39 S 0</label><br />
    <input type="checkbox" id="Q39_S_1" runat="server" /><label for="Q39_S_1">Q39 S 1</label><br />
    <input type="checkbox" id="Q40_A_0" runat="server" /><label for="Q40_A_0">Q40 A 0</label><br />
    <input type="checkbox" id="Q40_A_1" runat="server" /><label for="Q40_A_1">Q40 A 1</label><br />
    <input type="checkbox" id="Q40_A_2" runat="server" /><label for="Q40_A_2">Q40 A 2</label><br />
    <input type="checkbox" id="Q40_A_3" runat="server" /><label for="Q40_A_3">Q40 A 3</label><br />
    <input type="checkbox" id="Q40_S_0" runat="server" /><label for="Q40_S_0">Q40 S 0</label><br />
    <input type="checkbox" id="Q40_S_1" runat="server" /><label for="Q40_S_1">Q40 S 1</label><br />
    <input type="checkbox" id="Q41_A_0" runat="server" /><label for="Q41_A_0">Q41 A 0</label><br />
    <input type="checkbox" id="Q41_A_1" runat="server" /><label for="Q41_A_1">Q41 A 1</label><br />
    <input type="checkbox" id="Q41_A_2" runat="server" /><label for="Q41_A_2">Q41 A 2</label><br />
    <input type="checkbox" id="Q41_A_3" runat="server" /><label for="Q41_A_3">Q41 A 3</label><br />
    <input type="checkbox" id="Q41_S_0" runat="server" /><label for="Q41_S_0">Q41 S 0</label><br />
    <input type="checkbox" id="Q41_S_1" runat="server" /><label for="Q41_S_1">Q41 S 1</label><br />
    <input type="checkbox" id="Q42_A_0" runat="server" /><label for="Q42_A_0">Q42 A 0</label><br />
    <input type="checkbox" id="Q42_A_1" runat="server" /><label for="Q42_A_1">Q42 A 1</label><br />
    <input type="checkbox" id="Q42_A_2" runat="server" /><label for="Q42_A_2">Q42 A 2</label><br />
    <input type="checkbox" id="Q42_A_3" runat="server" /><label for="Q42_A_3">Q42 A 3</label><br />
    <input type="checkbox" id="Q42_S_0" runat="server" /><label for="Q42_S_0">Q42 S 0</label><br />
    <input type="checkbox" id="Q42_S_1" runat="server" /><label for="Q42_S_1">Q42 S 1</label><br />
    <input type="checkbox" id="Q43_A_0" runat="server" /><label for="Q43_A_0">Q43 A 0</label><br />
    <input type="checkbox" id="Q43_A_1" runat="server" /><label for="Q43_A_1">Q43 A 1</label><br />
    <input type="checkbox" id="Q43_A_2" runat="server" /><label for="Q43_A_2">Q43 A 2</label><br />
    <input type="checkbox" id="Q43_A_3" runat="server" /><label for="Q43_A_3">Q43 A 3</label><br />
    <input type="checkbox" id="Q43_S_0" runat="server" /><label for="Q43_S_0">Q43 S 0</label><br />
    <input type="checkbox" id="Q43_S_1" runat="server" /><label for="Q43_S_1">Q43 S 1</label><br />
    <input type="checkbox" id="Q44_A_0" runat="server" /><label for="Q44_A_0">Q44 A 0</label><br />
    <input type="checkbox" id="Q44_A_1" runat="server" /><label for="Q44_A_1">Q44 A 1</label><br />
    <input type="checkbox" id="Q44_A_2" runat="server" /><label for="Q44_A_2">Q44 A 2</label><br />
    <input type="checkbox" id="Q44_A_3" runat="server" /><label for="Q44_A_3">Q44 A 3</label><br />
    <input type="checkbox" id="Q44_S_0" runat="server" /><label for="Q44_S_0">Q44 S 0</label><br />
    <input type="checkbox" id="Q44_S_1" runat="server" /><label for="Q44_S_1">Q44 S 1</label><br />
    <input type="checkbox" id="Q45_A_0" runat="server" /><label for="Q45_A_0">Q45 A 0</label><br />
    <input type="checkbox" id="Q45_A_1" runat="server" /><label for="Q45_A_1">Q45 A 1</label><br />
    <input type="checkbox" id="Q45_A_2" runat="server" /><label for="Q45_A_2">Q45 A 2</label><br />
    <input type="checkbox" id="Q45_A_3" runat="server" /><label for="Q45_A_3">Q45 A 3</label><br />
    <input type="checkbox" id="Q45_S_0" runat="server" /><label for="Q45_S_0">Q45 S 0</label><br />
    <input type="checkbox" id="Q45_S_1" runat="server" /><label for="Q45_S_1">Q45 S 1</label><br />
    <input type="checkbox" id="Q46_A_0" runat="server" /><label for="Q46_A_0">Q46 A 0</label><br />
    <input type="checkbox" id="Q46_A_1" runat="server" /><label for="Q46_A_1">Q46 A 1</label><br />
    <input type="checkbox" id="Q46_A_2" runat="server" /><label for="Q46_A_2">Q46 A 2</label><br />
    <input type="checkbox" id="Q46_A_3" runat="server" /><label for="Q46_A_3">Q46 A 3</label><br />
    <input type="checkbox" id="Q46_S_0" runat="server" /><label for="Q46_S_0">Q46 S 0</label><br />
    <input type="checkbox" id="Q46_S_1" runat="server" /><label for="Q46_S_1">Q46 S 1</label><br />
    <input type="checkbox" id="Q47_A_0" runat="server" /><label for="Q47_A_0">Q47 A 0</label><br />
    <input type="checkbox" id="Q47_A_1" runat="server" /><label for="Q47_A_1">Q47 A 1</label><br />
    <input type="checkbox" id="Q47_A_2" runat="server" /><label for="Q47_A_2">Q47 A 2</label><br />
    <input type="checkbox" id="Q47_A_3" runat="server" /><label for="Q47_A_3">Q47 A 3</label><br />
    <input type="checkbox" id="Q47_S_0" runat="server" /><label for="Q47_S_0">Q47 S 0</label><br />
    <input type="checkbox" id="Q47_S_1" runat="server" /><label for="Q47_S_1">Q47 S 1</label><br />
    <input type="checkbox" id="Q48_A_0" runat="server" /><label for="Q48_A_0">Q48 A 0</label><br />
    <input type="checkbox" id="Q48_A_1" runat="server" /><label for="Q48_A_1">Q48 A 1</label><br />
    <input type="checkbox" id="Q48_A_2" runat="server" /><label for="Q48_A_2">Q48 A 2</label><br />
    <input type="checkbox" id="Q48_A_3" runat="server" /><label for="Q48_A_3">Q48 A 3</label><br />
    <input type="checkbox" id="Q48_S_0" runat="server" /><label for="Q48_S_0">Q48 S 0</label><br />
    <input type="checkbox" id="Q48_S_1" runat="server" /><label for="Q48_S_1">Q48 S 1</label><br />
    <asp:Literal ID="Literal31" runat="server" />
    <asp:Label ID="lblResult" runat="server" />
    <div id="divSaveAndSubmit" runat="server">
      <asp:Button ID="btnSaveDraft" runat="server" Text="Save draft" OnClientClick="return soSave(true);" OnClick="btnSubmit_Click" />
      <asp:Button ID="btnSubmitFinal" runat="server" Text="Submit" OnClientClick="return soSave(false);" OnClick="btnSubmit_Click" />
    </div>
    <h2>Answers</h2>
    <div id="soAnswers">
      <p><label for="f_TotalSleepTime">Total Sleep Time</label> <input type="text" id="f_TotalSleepTime" data-f="TotalSleepTime" /></p>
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
        var res = soWM('SaveSleepRecord', { request: r });
        if (res == null) return false;
        document.getElementById('<%= hfId.ClientID %>').value = res.d;
        return true;
      }
      (function () {
        var id = soVal('<%= hfId.ClientID %>');
        if (id <= 0) return;
        var res = soWM('LoadSleepRecord', { Id: id });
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

