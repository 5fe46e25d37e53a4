<%@ Page Language="C#" Inherits="SecondOpinion.forms.EpworthSleepinessScale" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Epworth Sleepiness Scale</title></head>
<body>
  <form id="Form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" EnablePageMethods="false" />
    <h1>Epworth Sleepiness Scale</h1>
    <span id="pageTitle" runat="server"></span>
    <asp:Literal ID="Literal305" runat="server" />
    <asp:HiddenField ID="hfESSId" runat="server" />
    <asp:HiddenField ID="hfIsLocked" runat="server" />
    <asp:HiddenField ID="hfHasRightToLock" runat="server" />
    <asp:HiddenField ID="hfLockedByUsername" runat="server" />
    <div id="div1" runat="server"></div>
    <span id="ddl2" runat="server"></span>
    <div id="divLanguage" runat="server"></div>
    <div id="divTopBarEdit" runat="server">
      <button type="button" id="btnEdit" runat="server">Edit</button>
    </div>
    <div id="divTopBarCancel" runat="server">
      <button type="button" id="btnCancel" runat="server">Cancel</button>
    </div>
    <div id="divTopBarDraft" runat="server">
      <button type="button" id="btnDraft" runat="server">Draft</button>
    </div>
    <div id="divTopBarLock" runat="server">
    <span id="lblLockedBy" runat="server"></span>
      <button type="button" id="btnLock" runat="server">Lock</button>
    </div>
    <div id="divTopBarPrint" runat="server">
    </div>
    <span id="ddlLanguages" runat="server"></span>
    <span id="headerTitle" runat="server"></span>
    <asp:Literal ID="Literal3" runat="server" />
    <span id="lblPatientName" runat="server"></span>
    <asp:Literal ID="Literal41" runat="server" />
    <asp:Literal ID="Literal1" runat="server" />
    <asp:Literal ID="Literal2" runat="server" />
    <asp:Literal ID="Literal5" runat="server" />
    <asp:Literal ID="Literal6" runat="server" />
    <asp:Literal ID="Literal9" runat="server" />
    <asp:Literal ID="Literal10" runat="server" />
    <asp:Literal ID="Literal11" runat="server" />
    <asp:Literal ID="Literal8" runat="server" />
    <asp:Literal ID="Literal4" runat="server" />
    <asp:Literal ID="Literal7" runat="server" />
    <input type="radio" id="Q1_0" name="Q1" runat="server" /><label for="Q1_0">Q1 0</label><br />
    <input type="radio" id="Q1_1" name="Q1" runat="server" /><label for="Q1_1">Q1 1</label><br />
    <input type="radio" id="Q1_2" name="Q1" runat="server" /><label for="Q1_2">Q1 2</label><br />
    <input type="radio" id="Q1_3" name="Q1" runat="server" /><label for="Q1_3">Q1 3</label><br />
    <asp:Literal ID="Literal13" runat="server" />
    <input type="radio" id="Q2_0" name="Q2" runat="server" /><label for="Q2_0">Q2 0</label><br />
    <input type="radio" id="Q2_1" name="Q2" runat="server" /><label for="Q2_1">Q2 1</label><br />
    <input type="radio" id="Q2_2" name="Q2" runat="server" /><label for="Q2_2">Q2 2</label><br />
    <input type="radio" id="Q2_3" name="Q2" runat="server" /><label for="Q2_3">Q2 3</label><br />
    <asp:Literal ID="Literal12" runat="server" />
    <input type="radio" id="Q3_0" name="Q3" runat="server" /><label for="Q3_0">Q3 0</label><br />
    <input type="radio" id="Q3_1" name="Q3" runat="server" /><label for="Q3_1">Q3 1</label><br />
    <input type="radio" id="Q3_2" name="Q3" runat="server" /><label for="Q3_2">Q3 2</label><br />
    <input type="radio" id="Q3_3" name="Q3" runat="server" /><label for="Q3_3">Q3 3</label><br />
    <asp:Literal ID="Literal14" runat="server" />
    <input type="radio" id="Q4_0" name="Q4" runat="server" /><label for="Q4_0">Q4 0</label><br />
    <input type="radio" id="Q4_1" name="Q4" runat="server" /><label for="Q4_1">Q4 1</label><br />
    <input type="radio" id="Q4_2" name="Q4" runat="server" /><label for="Q4_2">Q4 2</label><br />
    <input type="radio" id="Q4_3" name="Q4" runat="server" /><label for="Q4_3">Q4 3</label><br />
    <asp:Literal ID="Literal15" runat="server" />
    <input type="radio" id="Q5_0" name="Q5" runat="server" /><label for="Q5_0">Q5 0</label><br />
    <input type="radio" id="Q5_1" name="Q5" runat="server" /><label for="Q5_1">Q5 1</label><br />
    <input type="radio" id="Q5_2" name="Q5" runat="server" /><label for="Q5_2">Q5 2</label><br />
    <input type="radio" id="Q5_3" name="Q5" runat="server" /><label for="Q5_3">Q5 3</label><br />
    <asp:Literal ID="Literal16" runat="server" />
    <input type="radio" id="Q6_0" name="Q6" runat="server" /><label for="Q6_0">Q6 0</label><br />
    <input type="radio" id="Q6_1" name="Q6" runat="server" /><label for="Q6_1">Q6 1</label><br />
    <input type="radio" id="Q6_2" name="Q6" runat="server" /><label for="Q6_2">Q6 2</label><br />
    <input type="radio" id="Q6_3" name="Q6" runat="server" /><label for="Q6_3">Q6 3</label><br />
    <asp:Literal ID="Literal17" runat="server" />
    <input type="radio" id="Q7_0" name="Q7" runat="server" /><label for="Q7_0">Q7 0</label><br />
    <input type="radio" id="Q7_1" name="Q7" runat="server" /><label for="Q7_1">Q7 1</label><br />
    <input type="radio" id="Q7_2" name="Q7" runat="server" /><label for="Q7_2">Q7 2</label><br />
    <input type="radio" id="Q7_3" name="Q7" runat="server" /><label for="Q7_3">Q7 3</label><br />
    <asp:Literal ID="Literal18" runat="server" />
    <input type="radio" id="Q8_0" name="Q8" runat="server" /><label for="Q8_0">Q8 0</label><br />
    <input type="radio" id="Q8_1" name="Q8" runat="server" /><label for="Q8_1">Q8 1</label><br />
    <input type="radio" id="Q8_2" name="Q8" runat="server" /><label for="Q8_2">Q8 2</label><br />
    <input type="radio" id="Q8_3" name="Q8" runat="server" /><label for="Q8_3">Q8 3</label><br />
    <label for="txtTotalScore">Total Score</label> <input type="text" id="txtTotalScore" runat="server" /><br />
    <asp:Label ID="lblResult" runat="server" />
    <div id="divSaveAndSubmit" runat="server">
      <asp:Button ID="btnSaveDraft" runat="server" Text="Save Draft" OnClick="btnSaveDraft_Click" />
      <asp:Button ID="btnSubmitFinal" runat="server" Text="Submit Final" OnClick="btnSubmitFinal_Click" />
    </div>
  </form>
</body>
</html>

