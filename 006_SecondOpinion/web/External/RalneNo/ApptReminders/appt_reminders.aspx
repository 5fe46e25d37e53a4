<%@ Page Language="C#" Inherits="SecondOpinion.External.RalneNo.ApptReminders.AppointmentRemindersTest" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Appointment reminders</title></head>
<body>
  <form id="form1" runat="server">
    <h1>Appointment reminders</h1>
    <p>The appointment reminders of the file have been sent.</p>
  </form>
</body>
</html>
