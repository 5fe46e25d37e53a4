<%@ Page Language="C#" Inherits="SecondOpinion.SchedReport" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Scheduling report</title></head>
<body>
  <h1>Scheduling report</h1>
  <form method="get" action="SchedReport.aspx">
    <p><label for="fromDate">From (MM/dd/yyyy)</label> <input type="text" id="fromDate" name="fromDate" value="<%= Server.HtmlEncode(Request.QueryString["fromDate"] ?? "") %>" />
       <label for="toDate">To (MM/dd/yyyy)</label> <input type="text" id="toDate" name="toDate" value="<%= Server.HtmlEncode(Request.QueryString["toDate"] ?? "") %>" />
       <input type="submit" value="Show" /></p>
  </form>
  <form id="form1" runat="server">
    <h2>By specialist and site</h2>
    <asp:ListView ID="lstvReportSchedDetails" runat="server">
      <LayoutTemplate><table><tr><th>Specialist</th><th>Patient site</th><th>Scheduled time</th><th>New patients</th><th>Follow-up</th></tr><asp:PlaceHolder ID="itemPlaceholder" runat="server" /></table></LayoutTemplate>
      <EmptyDataTemplate><p>No appointments.</p></EmptyDataTemplate>
      <ItemTemplate><tr><td><%# Server.HtmlEncode(Convert.ToString(Eval("Name"))) %></td><td><%# Server.HtmlEncode(Convert.ToString(Eval("PatientSitename"))) %></td><td><%# Eval("SchedTime") %></td><td><%# Eval("SchedTimeNewPatients") %></td><td><%# Eval("SchedTimeFollowup") %></td></tr></ItemTemplate>
    </asp:ListView>
    <h2>By site</h2>
    <asp:ListView ID="lstvSchedBySite" runat="server">
      <LayoutTemplate><table><tr><th>Patient site</th><th>Scheduled time</th><th>New patients</th><th>Follow-up</th></tr><asp:PlaceHolder ID="itemPlaceholder" runat="server" /></table></LayoutTemplate>
      <EmptyDataTemplate><p>No appointments.</p></EmptyDataTemplate>
      <ItemTemplate><tr><td><%# Server.HtmlEncode(Convert.ToString(Eval("PatientSitename"))) %></td><td><%# Eval("SchedTime") %></td><td><%# Eval("SchedTimeNewPatients") %></td><td><%# Eval("SchedTimeFollowup") %></td></tr></ItemTemplate>
    </asp:ListView>
    <h2>By specialist</h2>
    <asp:ListView ID="lstvSchedBySpecialist" runat="server">
      <LayoutTemplate><table><tr><th>Specialist</th><th>Scheduled time</th><th>New patients</th><th>Follow-up</th></tr><asp:PlaceHolder ID="itemPlaceholder" runat="server" /></table></LayoutTemplate>
      <EmptyDataTemplate><p>No appointments.</p></EmptyDataTemplate>
      <ItemTemplate><tr><td><%# Server.HtmlEncode(Convert.ToString(Eval("Name"))) %></td><td><%# Eval("SchedTime") %></td><td><%# Eval("SchedTimeNewPatients") %></td><td><%# Eval("SchedTimeFollowup") %></td></tr></ItemTemplate>
    </asp:ListView>
  </form>
</body>
</html>
