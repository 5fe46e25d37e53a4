<%@ Page Language="C#" Inherits="SecondOpinion.reviewex" %>
<%@ Register TagPrefix="uc" TagName="ReviewObjectList" Src="~/ReviewObjectList.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Review</title></head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <h1>Review</h1>
    <p><asp:Button ID="btnLaunchOpenEMR" runat="server" Text="Launch OpenEMR" OnClick="btnLaunchOpenEMR_Click" /></p>
    <div id="divSched">
    <asp:UpdatePanel ID="upnlSchedule" runat="server" UpdateMode="Conditional">
      <ContentTemplate>
        <h2>Schedule</h2>
        <asp:ListView ID="lstvSched" runat="server" OnItemCommand="lstvSched_ItemCommand" OnItemDataBound="lstvSched_ItemDataBound" OnSelectedIndexChanged="lstvSched_SelectedIndexChanged">
          <LayoutTemplate>
            <table><tr><th>Date</th><th>Time</th><th>Patient</th><th>Home phone</th><th>E-mail</th><th>Title</th><th>VSee</th></tr><asp:PlaceHolder ID="itemPlaceholder" runat="server" /></table>
          </LayoutTemplate>
          <EmptyDataTemplate><p>No appointments.</p></EmptyDataTemplate>
          <ItemTemplate>
            <tr>
              <td><asp:LinkButton ID="lnkDate" runat="server" OnClick="lnkDate_Click"><%# Server.HtmlEncode(Convert.ToString(Eval("Date"))) %></asp:LinkButton></td>
              <td><asp:LinkButton ID="lnkTime" runat="server" OnClick="lnkTime_Click"><asp:Label ID="Label2" runat="server" Text='<%# Eval("Time") %>' /></asp:LinkButton></td>
              <td><asp:LinkButton ID="lnkPatient" runat="server" OnClick="lnkPatient_Click" CommandName="Navigate" CommandArgument='<%# Eval("PatientID") %>'><%# Server.HtmlEncode(Convert.ToString(Eval("Patient"))) %></asp:LinkButton></td>
              <td><asp:LinkButton ID="lnkHomePhone" runat="server" OnClick="lnkHomePhone_Click"><%# Server.HtmlEncode(Convert.ToString(Eval("HomePhone"))) %></asp:LinkButton></td>
              <td><asp:LinkButton ID="lnkEmail" runat="server" OnClick="lnkEmail_Click"><%# Server.HtmlEncode(Convert.ToString(Eval("Email"))) %></asp:LinkButton></td>
              <td><asp:LinkButton ID="lnkTitle" runat="server" OnClick="lnkTitle_Click"><%# Server.HtmlEncode(Convert.ToString(Eval("Title"))) %></asp:LinkButton></td>
              <td><asp:LinkButton ID="lnkVSeeStatus" runat="server" OnClick="lnkVSeeStatus_Click"><asp:Label ID="Label5" runat="server" Text='<%# Eval("UserName") %>' /></asp:LinkButton>
                <iframe id="VSeeiFrame" runat="server" title="VSee" width="120" height="30"></iframe></td>
            </tr>
          </ItemTemplate>
        </asp:ListView>
      </ContentTemplate>
    </asp:UpdatePanel>
    </div>
    <div style="display:none">
      <asp:TextBox ID="txtBodyFake" runat="server" TextMode="MultiLine" />
      <ajaxToolkit:HtmlEditorExtender ID="heeBodyFake" runat="server" TargetControlID="txtBodyFake" />
    </div>
    <asp:UpdatePanel ID="upnlTabs" runat="server" UpdateMode="Conditional">
      <ContentTemplate>
        <ajaxToolkit:TabContainer ID="tabContainer" runat="server">
          <ajaxToolkit:TabPanel ID="tabReviewHome" runat="server" HeaderText="Home">
            <ContentTemplate>
              <h2>Objects</h2>
              <uc:ReviewObjectList ID="ReviewObjectList" runat="server" />
            </ContentTemplate>
          </ajaxToolkit:TabPanel>
        </ajaxToolkit:TabContainer>
        <asp:Button ID="btnCloseTab" runat="server" Text="Close tab" OnClick="btnCloseTab_Click" />
      </ContentTemplate>
    </asp:UpdatePanel>
  </form>
</body>
</html>
