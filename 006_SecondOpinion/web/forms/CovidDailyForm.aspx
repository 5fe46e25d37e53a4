<%@ Page Language="C#" Inherits="MiteRen.forms.CovidDailyForm" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>COVID Daily Form</title></head>
<body>
  <form id="Form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" EnablePageMethods="false" />
    <h1>COVID Daily Form</h1>
    <div id="covidBody" runat="server"></div>
    <div id="divLanguage" runat="server"></div>
    <span id="ddlLanguages" runat="server"></span>
    <asp:Image ID="imgLoginLogo" runat="server" AlternateText="img Login Logo" />
    <span id="headerTitle" runat="server"></span>
    <asp:Literal ID="Literal3" runat="server" />
    <span id="lblPatientName" runat="server"></span>
    <asp:HyperLink ID="hlSignOut" runat="server" Text="hl Sign Out" />
    <asp:Literal ID="Literal46" runat="server" />
    <span id="lblDateCreatedOrToday" runat="server"></span>
    <asp:Literal ID="Literal41" runat="server" />
    <asp:Literal ID="Literal8" runat="server" />
    <input type="radio" id="rbCoughNewOrWorseYes" name="rbCoughNewOrWorse" runat="server" /><label for="rbCoughNewOrWorseYes">Cough New Or Worse Yes</label><br />
    <asp:Literal ID="Literal9" runat="server" />
    <input type="radio" id="rbCoughNewOrWorseNo" name="rbCoughNewOrWorse" runat="server" /><label for="rbCoughNewOrWorseNo">Cough New Or Worse No</label><br />
    <asp:Literal ID="Literal10" runat="server" />
    <asp:Literal ID="Literal17" runat="server" />
    <input type="radio" id="rbFeverYes" name="rbFever" runat="server" /><label for="rbFeverYes">Fever Yes</label><br />
    <asp:Literal ID="Literal18" runat="server" />
    <input type="radio" id="rbFeverNo" name="rbFever" runat="server" /><label for="rbFeverNo">Fever No</label><br />
    <asp:Literal ID="Literal19" runat="server" />
    <asp:Literal ID="Literal48" runat="server" />
    <input type="radio" id="rbFeverishChillsYes" name="rbFeverishChills" runat="server" /><label for="rbFeverishChillsYes">Feverish Chills Yes</label><br />
    <asp:Literal ID="Literal49" runat="server" />
    <input type="radio" id="rbFeverishChillsNo" name="rbFeverishChills" runat="server" /><label for="rbFeverishChillsNo">Feverish Chills No</label><br />
    <asp:Literal ID="Literal57" runat="server" />
    <asp:Literal ID="Literal2" runat="server" />
    <input type="radio" id="rbRunnyNoseYes" name="rbRunnyNose" runat="server" /><label for="rbRunnyNoseYes">Runny Nose Yes</label><br />
    <asp:Literal ID="Literal6" runat="server" />
    <input type="radio" id="rbRunnyNoseNo" name="rbRunnyNose" runat="server" /><label for="rbRunnyNoseNo">Runny Nose No</label><br />
    <asp:Literal ID="Literal7" runat="server" />
    <asp:Literal ID="Literal25" runat="server" />
    <input type="radio" id="rbSoreThroatYes" name="rbSoreThroat" runat="server" /><label for="rbSoreThroatYes">Sore Throat Yes</label><br />
    <asp:Literal ID="Literal27" runat="server" />
    <input type="radio" id="rbSoreThroatNo" name="rbSoreThroat" runat="server" /><label for="rbSoreThroatNo">Sore Throat No</label><br />
    <asp:Literal ID="Literal28" runat="server" />
    <asp:Literal ID="Literal31" runat="server" />
    <input type="radio" id="rbShortBreathYes" name="rbShortBreath" runat="server" /><label for="rbShortBreathYes">Short Breath Yes</label><br />
    <asp:Literal ID="Literal32" runat="server" />
    <input type="radio" id="rbShortBreathNo" name="rbShortBreath" runat="server" /><label for="rbShortBreathNo">Short Breath No</label><br />
    <asp:Literal ID="Literal33" runat="server" />
    <asp:Literal ID="Literal11" runat="server" />
    <input type="radio" id="rbNewMusclePainYes" name="rbNewMusclePain" runat="server" /><label for="rbNewMusclePainYes">New Muscle Pain Yes</label><br />
    <asp:Literal ID="Literal12" runat="server" />
    <input type="radio" id="rbNewMusclePainNo" name="rbNewMusclePain" runat="server" /><label for="rbNewMusclePainNo">New Muscle Pain No</label><br />
    <asp:Literal ID="Literal13" runat="server" />
    <asp:Literal ID="Literal14" runat="server" />
    <input type="radio" id="rbNewFatigueYes" name="rbNewFatigue" runat="server" /><label for="rbNewFatigueYes">New Fatigue Yes</label><br />
    <asp:Literal ID="Literal15" runat="server" />
    <input type="radio" id="rbNewFatigueNo" name="rbNewFatigue" runat="server" /><label for="rbNewFatigueNo">New Fatigue No</label><br />
    <asp:Literal ID="Literal16" runat="server" />
    <asp:Literal ID="Literal1" runat="server" />
    <input type="radio" id="rbHeadacheYes" name="rbHeadache" runat="server" /><label for="rbHeadacheYes">Headache Yes</label><br />
    <asp:Literal ID="Literal4" runat="server" />
    <input type="radio" id="rbHeadacheNo" name="rbHeadache" runat="server" /><label for="rbHeadacheNo">Headache No</label><br />
    <asp:Literal ID="Literal5" runat="server" />
    <asp:Literal ID="Literal37" runat="server" />
    <input type="radio" id="rbNauseaOrVomitingYes" name="rbNauseaOrVomiting" runat="server" /><label for="rbNauseaOrVomitingYes">Nausea Or Vomiting Yes</label><br />
    <asp:Literal ID="Literal38" runat="server" />
    <input type="radio" id="rbNauseaOrVomitingNo" name="rbNauseaOrVomiting" runat="server" /><label for="rbNauseaOrVomitingNo">Nausea Or Vomiting No</label><br />
    <asp:Literal ID="Literal39" runat="server" />
    <asp:Literal ID="Literal26" runat="server" />
    <input type="radio" id="rbDiarrheaYes" name="rbDiarrhea" runat="server" /><label for="rbDiarrheaYes">Diarrhea Yes</label><br />
    <asp:Literal ID="Literal29" runat="server" />
    <input type="radio" id="rbDiarrheaNo" name="rbDiarrhea" runat="server" /><label for="rbDiarrheaNo">Diarrhea No</label><br />
    <asp:Literal ID="Literal30" runat="server" />
    <asp:Literal ID="Literal21" runat="server" />
    <input type="radio" id="rbIrritabilityConfusionYes" name="rbIrritabilityConfusion" runat="server" /><label for="rbIrritabilityConfusionYes">Irritability Confusion Yes</label><br />
    <asp:Literal ID="Literal23" runat="server" />
    <input type="radio" id="rbIrritabilityConfusionNo" name="rbIrritabilityConfusion" runat="server" /><label for="rbIrritabilityConfusionNo">Irritability Confusion No</label><br />
    <asp:Literal ID="Literal24" runat="server" />
    <asp:Literal ID="Literal34" runat="server" />
    <input type="radio" id="rbTastOrSmellLostYes" name="rbTastOrSmellLost" runat="server" /><label for="rbTastOrSmellLostYes">Tast Or Smell Lost Yes</label><br />
    <asp:Literal ID="Literal35" runat="server" />
    <input type="radio" id="rbTastOrSmellLostNo" name="rbTastOrSmellLost" runat="server" /><label for="rbTastOrSmellLostNo">Tast Or Smell Lost No</label><br />
    <asp:Literal ID="Literal36" runat="server" />
    <asp:Literal ID="Literal20" runat="server" />
    <input type="radio" id="rbUseOfFeverReducingMedsYes" name="rbUseOfFeverReducingMeds" runat="server" /><label for="rbUseOfFeverReducingMedsYes">Use Of Fever Reducing Meds Yes</label><br />
    <asp:Literal ID="Literal22" runat="server" />
    <input type="radio" id="rbUseOfFeverReducingMedsNo" name="rbUseOfFeverReducingMeds" runat="server" /><label for="rbUseOfFeverReducingMedsNo">Use Of Fever Reducing Meds No</label><br />
    <asp:Literal ID="Literal40" runat="server" />
    <asp:Literal ID="Literal50" runat="server" />
    <input type="radio" id="rbSelfIsolatingYes" name="rbSelfIsolating" runat="server" /><label for="rbSelfIsolatingYes">Self Isolating Yes</label><br />
    <asp:Literal ID="Literal52" runat="server" />
    <input type="radio" id="rbSelfIsolatingNo" name="rbSelfIsolating" runat="server" /><label for="rbSelfIsolatingNo">Self Isolating No</label><br />
    <asp:Literal ID="Literal53" runat="server" />
    <asp:Literal ID="Literal42" runat="server" />
    <input type="checkbox" id="chkCorrectAndFullyDiscloses" runat="server" /><label for="chkCorrectAndFullyDiscloses">Correct And Fully Discloses</label><br />
    <asp:Literal ID="Literalc" runat="server" />
    <input type="checkbox" id="chkOffense" runat="server" /><label for="chkOffense">Offense</label><br />
    <asp:Literal ID="Literal43" runat="server" />
    <input type="checkbox" id="chkStored" runat="server" /><label for="chkStored">Stored</label><br />
    <asp:Literal ID="Literal51" runat="server" />
    <asp:Label ID="lblResult" runat="server" />
    <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
    <span id="spanSubmitNote" runat="server"></span>
    <asp:Literal ID="Literal47" runat="server" />
    <div id="footer" runat="server"></div>
    <a id="lnkPrivacyPolicy" runat="server" href="#">lnk Privacy Policy</a>
    <asp:Literal ID="Literalp" runat="server" />
    <asp:Literal ID="Literalt" runat="server" />
  </form>
</body>
</html>

