<%@ Page Language="C#" Inherits="SecondOpinion.Dashboard.WVideoMeetings" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Video meetings</title>
    <script type="text/javascript">
      // Named in the page's startup script: hide the columns this user or setup does not show.
      function HideColumn(name) {
        var cells = document.querySelectorAll("." + name);
        for (var i = 0; i < cells.length; i++) cells[i].style.display = "none";
      }
      function DetermineZoomViews() {
        if (document.getElementById("ShowZoomPassword").value != "true") HideColumn("colPassword");
        if (document.getElementById("ShowZoomHostKey").value != "true") HideColumn("colHostKey");
        if (document.getElementById("ShowReadyToggle").value != "true") HideColumn("colReady");
      }
      function HideSpecialistColumn() { HideColumn("colSpecialist"); }
      function HideTranslationColumn() { HideColumn("colTranslation"); }
    </script>
</head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <asp:HiddenField ID="ShowZoomPassword" runat="server" />
    <asp:HiddenField ID="ShowZoomHostKey" runat="server" />
    <asp:HiddenField ID="ShowReadyToggle" runat="server" />
    <h2>Today's Video Meetings</h2>
    <asp:ListView ID="lstvVideoMeetings" runat="server" OnItemDataBound="lstvVideoMeetings_ItemDataBound">
      <LayoutTemplate>
        <table><tr><th>Date/time</th><th>Duration</th><th>Summary</th><th>Patient</th><th>Specialty</th><th class="colSpecialist">Specialist</th><th>Meeting</th><th class="colPassword">Password</th><th class="colHostKey">Host key</th><th>Status</th><th>Mine</th><th class="colReady">Ready</th><th class="colTranslation">Translation</th></tr>
        <asp:PlaceHolder ID="itemPlaceholder" runat="server" /></table>
      </LayoutTemplate>
      <EmptyDataTemplate><p>No meetings.</p></EmptyDataTemplate>
      <ItemTemplate>
        <tr><td><%# Server.HtmlEncode(Convert.ToString(Eval("MeetingDateTime"))) %></td><td><%# Eval("MeetingDuration") %></td><td><asp:LinkButton ID="lnkSummary" runat="server" referralID='<%# Eval("ReferralID") %>'><%# Server.HtmlEncode(Convert.ToString(Eval("Summary"))) %></asp:LinkButton></td><td><asp:LinkButton ID="lnkPatient" runat="server" patientID='<%# Eval("PatientID") %>'><%# Server.HtmlEncode(Convert.ToString(Eval("Patient"))) %></asp:LinkButton></td><td><%# Server.HtmlEncode(Convert.ToString(Eval("Specialty"))) %></td><td class="colSpecialist"><%# Server.HtmlEncode(Convert.ToString(Eval("Specialist"))) %></td><td><asp:LinkButton ID="lnkMeetingID" runat="server" meetingURL='<%# Eval("MeetingURL") %>'><%# Server.HtmlEncode(Convert.ToString(Eval("MeetingID"))) %></asp:LinkButton></td><td class="colPassword"><%# Server.HtmlEncode(Convert.ToString(Eval("MeetingPassword"))) %></td><td class="colHostKey"><%# Server.HtmlEncode(Convert.ToString(Eval("MeetingHostKey"))) %></td><td><asp:Image ID="imgStatus" runat="server" ImageUrl='<%# Eval("Status") %>' AlternateText='<%# Eval("StatusString") %>' /></td><td><asp:Image ID="imgIsAssignedToMe" runat="server" ImageUrl='<%# Eval("IsAssignedToMe") %>' AlternateText='<%# Eval("IsAssignedToMeString") %>' /></td><td class="colReady"><asp:Image ID="imgReady" runat="server" ImageUrl='<%# Eval("Ready") %>' AlternateText='<%# Eval("ReadyString") %>' /></td><td class="colTranslation"></td></tr>
      </ItemTemplate>
    </asp:ListView>
  </form>
</body>
</html>
