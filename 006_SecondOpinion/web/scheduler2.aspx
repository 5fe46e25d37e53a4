<%@ Page Language="C#" Inherits="SecondOpinion.scheduler2" %>
<%@ Register TagPrefix="fi" Namespace="LanraZo.Web.FormInput" Assembly="LanraZo.Web.FormInput" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Scheduler</title>
<script type="text/javascript">
function wsDate(d) { return '\\/Date(' + d.getTime() + ')\\/'; }
function say(msg) { document.getElementById('schedMessage').textContent = msg; }
// Typed dates and hours are held as wall-clock times in the UTC fields of a Date (new Date('yyyy-MM-dd') is
// UTC midnight): schedulerAddAvailability reads them so and adds timeZoneOffsetMinutes itself;
// schedulerCreateAppointment reads an instant, so the appointment sends localTime(...) of them.
function timeOn(day, hhmm) { var p = (hhmm || '00:00').split(':'); var d = new Date(day.getTime()); d.setUTCHours(parseInt(p[0], 10), parseInt(p[1] || '0', 10), 0, 0); return d; }
function localTime(w) { return new Date(w.getUTCFullYear(), w.getUTCMonth(), w.getUTCDate(), w.getUTCHours(), w.getUTCMinutes()); }
function yearOne() { var d = new Date(Date.UTC(2000, 0, 1)); d.setUTCFullYear(1); return d; }
function parseDay(s) { if (!s) return yearOne(); var d = new Date(s); return isNaN(d) ? yearOne() : d; }
function addAvailability() {
  var days = ''; var boxes = document.querySelectorAll('input[name=availDay]');
  for (var i = 0; i < boxes.length; i++) if (boxes[i].checked) days += (days ? ',' : '') + boxes[i].value;
  var base = yearOne();
  wsCall('schedulerAddAvailability', {
    hourStart: wsDate(timeOn(base, document.getElementById('<%= txtAvailHoursStart.ClientID %>').value)),
    hourEnd: wsDate(timeOn(base, document.getElementById('<%= txtAvailHoursEnd.ClientID %>').value)),
    dateStart: wsDate(parseDay(document.getElementById('<%= txtAvailDateStart.ClientID %>').value)),
    dateEnd: wsDate(parseDay(document.getElementById('<%= txtAvailDateEnd.ClientID %>').value)),
    days: days, timeZoneOffsetMinutes: new Date().getTimezoneOffset()
  }, function (ok, id) { if (ok) { window.location.reload(); } else { say('The availability could not be added.'); } });
  return false;
}
function addAppointment() {
  var day = new Date(document.getElementById('<%= txtSAApptDate.ClientID %>').value);
  var num = function (id) { return parseInt(document.getElementById(id).value || '0', 10) || 0; };
  wsCall('schedulerCreateAppointment', {
    editAppointmentId: -1, date: wsDate(localTime(timeOn(day, document.getElementById('<%= txtSAApptStartTime.ClientID %>').value))),
    timeStart: wsDate(localTime(timeOn(day, document.getElementById('<%= txtSAApptStartTime.ClientID %>').value))),
    timeEnd: wsDate(localTime(timeOn(day, document.getElementById('<%= txtSAApptEndTime.ClientID %>').value))),
    timeZoneOffsetMinutes: new Date().getTimezoneOffset(), IANA: Intl.DateTimeFormat().resolvedOptions().timeZone,
    title: document.getElementById('<%= txtSATittle.ClientID %>').value, description: document.getElementById('<%= txtSADescription.ClientID %>').value,
    siteId: num('<%= ddlSASites_Search.ClientID %>'), userId: num('<%= ddlSASpecialists_Search.ClientID %>'),
    patientId: num('<%= ddlSAPatients_Search.ClientID %>'), referralId: num('<%= ddlSAReferrals_Search.ClientID %>'),
    Attendees: document.getElementById('<%= txtAddAttendee.ClientID %>').value, GroupIds: [], VMeetingType: 0,
    zCallout: '', SendNotifications: false, SendNotificationsToMyself: false, isSpecialistView: false
  }, function (ok, r) { say(ok && r ? r.msg : 'The appointment could not be created.'); });
  return false;
}
</script>
<script type="text/javascript" src="scheduleList.js"></script>
</head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <asp:ScriptManagerProxy ID="ScriptManagerProxy1" runat="server" />
    <h1>Scheduler</h1>
    <p id="schedMessage"></p>
    <asp:HiddenField ID="hfCanCreateMeeting" runat="server" />
    <asp:HiddenField ID="hfViewMode" runat="server" />
    <asp:HiddenField ID="hfOverrideSchedRestriction" runat="server" />
    <asp:HiddenField ID="hidIsEditing" runat="server" />
    <asp:HiddenField ID="hfToLocalTime" runat="server" />
    <asp:HiddenField ID="hfDateFormat" runat="server" Value="MM/dd/yyyy" />
    <asp:HiddenField ID="hCompUTCtxtAvailHoursStart" runat="server" />
    <asp:HiddenField ID="hCompUTCtxtAvailHoursEnd" runat="server" />
    <asp:HiddenField ID="hCompUTCtxtAvailDateStart" runat="server" />
    <asp:HiddenField ID="hCompUTCtxtAvailDateEnd" runat="server" />
    <asp:HiddenField ID="hCompUTCtxtSAApptDate" runat="server" />
    <asp:HiddenField ID="hCompUTCtxtSAApptStartTime" runat="server" />
    <asp:HiddenField ID="hCompUTCtxtSAApptEndTime" runat="server" />
    <asp:HiddenField ID="hf_Attendees" runat="server" />
    <asp:HiddenField ID="hidCanCustomize" runat="server" />
    <asp:HiddenField ID="hfShowZoomHostKey" runat="server" />
    <asp:HiddenField ID="hfShowZoomPassword" runat="server" />
    <asp:HiddenField ID="hfJSTranslations" runat="server" />
    <asp:HiddenField ID="hfIsCoordinator" runat="server" Value="False" />
    <asp:HiddenField ID="hfCurrrentUserID" runat="server" />
    <asp:HiddenField ID="hf_Specialists" runat="server" />
    <asp:HiddenField ID="hf_Patients" runat="server" />
    <p><asp:Literal ID="Literal1" runat="server" Text="Calendar" />: <asp:Literal ID="Literal2" runat="server" Text="Day" /> | <asp:Literal ID="Literal3" runat="server" Text="Week" /> | <asp:Literal ID="Literal4" runat="server" Text="Month" /> | <asp:Literal ID="Literal5" runat="server" Text="Today" /></p>
    <p><label for="txtDateJumper">Go to date</label> <asp:TextBox ID="txtDateJumper" runat="server" /></p>
    <fieldset>
      <legend>Appointments and availability</legend>
      <p>Dates (yyyy-MM-dd, optional) from <input type="text" id="listFrom" title="List from" /> to <input type="text" id="listTo" title="List to" /></p>
      <p><label for="listSpecialists">Specialists (user IDs, comma-separated; empty: mine)</label><br /><input type="text" id="listSpecialists" /></p>
      <p><input type="button" value="Show" onclick="return showSchedule();" /></p>
      <table><thead><tr><th>Kind</th><th>Specialist (user ID)</th><th>Dates</th><th>Days</th><th>From</th><th>To</th><th>Title</th><th>Description</th></tr></thead><tbody id="scheduleRows"></tbody></table>
    </fieldset>
    <fieldset>
      <legend>Add an appointment</legend>
      <fi:FormInputField ID="fiSASite" runat="server"><p><label for="ddlSASites_Search">Site (ID)</label><br /><asp:TextBox ID="ddlSASites_Search" runat="server" /></p></fi:FormInputField>
      <fi:FormInputField ID="fiSASpecialist" runat="server"><p><label for="ddlSASpecialists_Search">Specialist (user ID)</label><br /><asp:TextBox ID="ddlSASpecialists_Search" runat="server" /> <asp:TextBox ID="catDDLSASpecialists" runat="server" ToolTip="Specialist category" style="display:none" /></p></fi:FormInputField>
      <fi:FormInputField ID="fiSATitle" runat="server"><p><label for="txtSATittle">Title</label><br /><asp:TextBox ID="txtSATittle" runat="server" /></p></fi:FormInputField>
      <fi:FormInputField ID="fiSADescription" runat="server"><p><label for="txtSADescription">Description</label><br /><asp:TextBox ID="txtSADescription" runat="server" TextMode="MultiLine" /></p></fi:FormInputField>
      <fi:FormInputField ID="fiSADate" runat="server"><p><label for="txtSAApptDate">Date (yyyy-MM-dd)</label><br /><asp:TextBox ID="txtSAApptDate" runat="server" /></p></fi:FormInputField>
      <fi:FormInputField ID="fiSATime" runat="server"><p>Time (HH:mm) from <asp:TextBox ID="txtSAApptStartTime" runat="server" ToolTip="Start time" /> to <asp:TextBox ID="txtSAApptEndTime" runat="server" ToolTip="End time" /> <asp:Label ID="Label1" runat="server" /></p></fi:FormInputField>
      <fi:FormInputField ID="fiSAVidMeetings" runat="server"><p><asp:Literal ID="Literal6" runat="server" Text="Video meeting" />: <asp:Literal ID="Literal7" runat="server" Text="Zoom" /> <asp:Literal ID="Literal8" runat="server" /> <asp:Literal ID="Literal9" runat="server" /> <asp:Literal ID="Literal10" runat="server" /></p></fi:FormInputField>
      <fi:FormInputField ID="fiSAInclude" runat="server"></fi:FormInputField>
      <fi:FormInputField ID="fiZoomCallout" runat="server"><p><label for="ddlZoomCalloutList_Search">Zoom callout</label><br /><asp:TextBox ID="ddlZoomCalloutList_Search" runat="server" /></p></fi:FormInputField>
      <fi:FormInputField ID="fiSAPatient" runat="server"><p><label for="ddlSAPatients_Search">Patient (ID)</label><br /><asp:TextBox ID="ddlSAPatients_Search" runat="server" /> <asp:TextBox ID="catDDLSAPatients" runat="server" ToolTip="Patient category" style="display:none" /></p></fi:FormInputField>
      <fi:FormInputField ID="fiSAReferral" runat="server"><p><label for="ddlSAReferrals_Search">Referral (ID)</label><br /><asp:TextBox ID="ddlSAReferrals_Search" runat="server" /></p></fi:FormInputField>
      <fi:FormInputField ID="FormInputField1" runat="server"><p><asp:Literal ID="Literal11" runat="server" Text="Groups" />:
        <asp:LinkButton ID="lnkGroupPredefined" runat="server" Text="Predefined" OnClientClick="return false;" /> <asp:LinkButton ID="lnkGroupCreate" runat="server" Text="Create" OnClientClick="return false;" />
        <input type="text" id="ddlGroups1" runat="server" title="Group" /> <select id="GroupSiteList" runat="server" title="Group site"></select>
        <asp:LinkButton ID="lnkGroupSave" runat="server" Text="Save group" OnClientClick="return false;" /> <asp:LinkButton ID="lnkGroupDelete" runat="server" Text="Delete group" OnClientClick="return false;" /></p></fi:FormInputField>
      <fi:FormInputField ID="fiSAAttendees" runat="server"><p><label for="txtAddAttendee">Attendees (e-mail)</label><br /><asp:TextBox ID="txtAddAttendee" runat="server" /> <asp:ListBox ID="lstAttendees" runat="server" ToolTip="Attendees" /></p></fi:FormInputField>
      <fi:FormInputField ID="fiSASendNotifications" runat="server"><p><asp:Literal ID="Literal12" runat="server" Text="Send notifications" /></p></fi:FormInputField>
      <fi:FormInputField ID="fiSASendNotificationsToMyself" runat="server"><p><asp:Literal ID="Literal13" runat="server" Text="Send notifications to myself" /></p></fi:FormInputField>
      <fi:FormInputField ID="FormInputField2" runat="server"><p><input type="button" id="btnAddAppointment" runat="server" value="Add appointment" onclick="return addAppointment();" /></p></fi:FormInputField>
    </fieldset>
    <fieldset>
      <legend>My availability</legend>
      <fi:FormInputField ID="fiDaysAvail" runat="server"><p>Days:
        <label><input type="checkbox" name="availDay" value="1" />Mon</label> <label><input type="checkbox" name="availDay" value="2" />Tue</label> <label><input type="checkbox" name="availDay" value="3" />Wed</label>
        <label><input type="checkbox" name="availDay" value="4" />Thu</label> <label><input type="checkbox" name="availDay" value="5" />Fri</label> <label><input type="checkbox" name="availDay" value="6" />Sat</label> <label><input type="checkbox" name="availDay" value="0" />Sun</label></p></fi:FormInputField>
      <fi:FormInputField ID="fiHours" runat="server"><p>Hours (HH:mm) from <asp:TextBox ID="txtAvailHoursStart" runat="server" ToolTip="Hours from" /> to <asp:TextBox ID="txtAvailHoursEnd" runat="server" ToolTip="Hours to" /> <asp:Label ID="lblTimeZone2" runat="server" /></p></fi:FormInputField>
      <fi:FormInputField ID="fiAvailDates" runat="server"><p>Dates (yyyy-MM-dd, optional) from <asp:TextBox ID="txtAvailDateStart" runat="server" ToolTip="Dates from" /> to <asp:TextBox ID="txtAvailDateEnd" runat="server" ToolTip="Dates to" /></p></fi:FormInputField>
      <fi:FormInputField ID="fiAddbtn" runat="server"><p><input type="button" value="Add availability" onclick="return addAvailability();" /></p></fi:FormInputField>
      <asp:ListView ID="lstvCurrentAvailability" runat="server" OnItemDataBound="lstvCurrentAvailability_ItemDataBound">
        <LayoutTemplate><table><tr><th>Days</th><th>From</th><th>To</th><th>Start date</th><th>End date</th></tr><asp:PlaceHolder ID="itemPlaceholder" runat="server" /></table></LayoutTemplate>
        <EmptyDataTemplate><p>No availability set.</p></EmptyDataTemplate>
        <ItemTemplate><tr id='avail<%# Eval("ID") %>'><td><%# Server.HtmlEncode(Convert.ToString(Eval("Days"))) %></td><td><%# Server.HtmlEncode(Convert.ToString(Eval("HourStart"))) %></td><td><%# Server.HtmlEncode(Convert.ToString(Eval("HourEnd"))) %></td><td><%# Server.HtmlEncode(Convert.ToString(Eval("DateStart"))) %></td><td><%# Server.HtmlEncode(Convert.ToString(Eval("DateEnd"))) %></td></tr></ItemTemplate>
      </asp:ListView>
    </fieldset>
    <fieldset style="display:none">
      <legend>Categories</legend>
      <p><asp:TextBox ID="txtNewCategory" runat="server" ToolTip="New category" /> <asp:ListBox ID="lstCategory" runat="server" ToolTip="Categories" /> <asp:ListBox ID="lstCategoryRemoved" runat="server" ToolTip="Removed categories" /> <asp:Button ID="SubmitCategories" runat="server" Text="Submit categories" OnClientClick="return false;" /></p>
    </fieldset>
  </form>
</body>
</html>
