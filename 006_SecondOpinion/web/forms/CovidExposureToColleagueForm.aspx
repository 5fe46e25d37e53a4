<%@ Page Language="C#" Inherits="SecondOpinion.forms.CovidExposureToColleagueForm" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>COVID Exposure to a Colleague</title></head>
<body>
  <form id="Form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" EnablePageMethods="false" />
    <h1>COVID Exposure to a Colleague</h1>
    <asp:Literal ID="Literal44" runat="server" />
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
    <p id="pSiteInfo" runat="server"></p>
    <asp:Literal ID="Literal14" runat="server" />
    <input type="radio" id="rbTestedPositiveWith90DaysYes" name="rbTestedPositiveWith90Days" runat="server" /><label for="rbTestedPositiveWith90DaysYes">Tested Positive With90 Days Yes</label><br />
    <asp:Literal ID="Literal16" runat="server" />
    <input type="radio" id="rbTestedPositiveWith90DaysNo" name="rbTestedPositiveWith90Days" runat="server" /><label for="rbTestedPositiveWith90DaysNo">Tested Positive With90 Days No</label><br />
    <asp:Literal ID="Literal17" runat="server" />
    <asp:Literal ID="Literal18" runat="server" />
    <label for="txtLastDateTestedPositive">Last Date Tested Positive</label> <textarea id="txtLastDateTestedPositive" runat="server"></textarea><br />
    <asp:Literal ID="Literal11" runat="server" />
    <input type="radio" id="rbWithin6FeetYes" name="rbWithin6Feet" runat="server" /><label for="rbWithin6FeetYes">Within6 Feet Yes</label><br />
    <asp:Literal ID="Literal12" runat="server" />
    <input type="radio" id="rbWithin6FeetNo" name="rbWithin6Feet" runat="server" /><label for="rbWithin6FeetNo">Within6 Feet No</label><br />
    <asp:Literal ID="Literal13" runat="server" />
    <asp:Literal ID="Literal111" runat="server" />
    <input type="radio" id="rbWearingMaskAtAllTimesYes" name="rbWearingMaskAtAllTimes" runat="server" /><label for="rbWearingMaskAtAllTimesYes">Wearing Mask At All Times Yes</label><br />
    <asp:Literal ID="Literal122" runat="server" />
    <input type="radio" id="rbWearingMaskAtAllTimesNo" name="rbWearingMaskAtAllTimes" runat="server" /><label for="rbWearingMaskAtAllTimesNo">Wearing Mask At All Times No</label><br />
    <asp:Literal ID="Literal4" runat="server" />
    <asp:Literal ID="Literal1" runat="server" />
    <label for="txtWearingMaskAtAllTimesHCWNames">Wearing Mask At All Times HCWNames</label> <textarea id="txtWearingMaskAtAllTimesHCWNames" runat="server"></textarea><br />
    <asp:Literal ID="Literal2" runat="server" />
    <input type="radio" id="rbMaskingNotMaintainedYes" name="rbMaskingNotMaintained" runat="server" /><label for="rbMaskingNotMaintainedYes">Masking Not Maintained Yes</label><br />
    <asp:Literal ID="Literal6" runat="server" />
    <input type="radio" id="rbMaskingNotMaintainedNo" name="rbMaskingNotMaintained" runat="server" /><label for="rbMaskingNotMaintainedNo">Masking Not Maintained No</label><br />
    <asp:Literal ID="Literal7" runat="server" />
    <asp:Literal ID="Literal5" runat="server" />
    <label for="txtMaskingNotMaintainedHCWNames">Masking Not Maintained HCWNames</label> <textarea id="txtMaskingNotMaintainedHCWNames" runat="server"></textarea><br />
    <asp:Literal ID="Literal8" runat="server" />
    <input type="radio" id="rbWearingEyeFaceProtectionYes" name="rbWearingEyeFaceProtection" runat="server" /><label for="rbWearingEyeFaceProtectionYes">Wearing Eye Face Protection Yes</label><br />
    <asp:Literal ID="Literal9" runat="server" />
    <input type="radio" id="rbWearingEyeFaceProtectionNo" name="rbWearingEyeFaceProtection" runat="server" /><label for="rbWearingEyeFaceProtectionNo">Wearing Eye Face Protection No</label><br />
    <asp:Literal ID="Literal10" runat="server" />
    <asp:Literal ID="Literal15" runat="server" />
    <label for="txtWearingEyeFaceProtectionHCWNames">Wearing Eye Face Protection HCWNames</label> <textarea id="txtWearingEyeFaceProtectionHCWNames" runat="server"></textarea><br />
    <asp:Literal ID="Literal23" runat="server" />
    <input type="radio" id="rbVaccineCount0" name="rbVaccineCount" runat="server" /><label for="rbVaccineCount0">Vaccine Count0</label><br />
    <input type="radio" id="rbVaccineCount1" name="rbVaccineCount" runat="server" /><label for="rbVaccineCount1">Vaccine Count1</label><br />
    <input type="radio" id="rbVaccineCount2" name="rbVaccineCount" runat="server" /><label for="rbVaccineCount2">Vaccine Count2</label><br />
    <input type="radio" id="rbVaccineCount3" name="rbVaccineCount" runat="server" /><label for="rbVaccineCount3">Vaccine Count3</label><br />
    <asp:Literal ID="Literal31" runat="server" />
    <input type="radio" id="rbIsJJVaccineYes" name="rbIsJJVaccine" runat="server" /><label for="rbIsJJVaccineYes">Is JJVaccine Yes</label><br />
    <asp:Literal ID="Literal32" runat="server" />
    <input type="radio" id="rbIsJJVaccineNo" name="rbIsJJVaccine" runat="server" /><label for="rbIsJJVaccineNo">Is JJVaccine No</label><br />
    <asp:Literal ID="Literal33" runat="server" />
    <asp:Literal ID="Literal52" runat="server" />
    <label for="txtLastVaccinateDate">Last Vaccinate Date</label> <textarea id="txtLastVaccinateDate" runat="server"></textarea><br />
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

