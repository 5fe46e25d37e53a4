<%@ Page Language="C#" Inherits="SecondOpinion.Dashboard.dashboard" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Dashboard</title>
<script type="text/javascript" src="../scripts/jquery.min.js"></script>
<script type="text/javascript">
  // Shows the chosen tab (Page_Load names its default tab; a tab chosen before is in the cookie Tab).
  function loadUserControl(tabId, linkId) { $('#tabs > div').hide(); $('#' + tabId).show(); }
  // Choosing a tab keeps it in the cookie Tab and loads the page again: Page_Load gives that tab's frame its page.
  function chooseTab(tabId) { document.cookie = "Tab=" + tabId; location.href = "dashboard.aspx"; return false; }
</script>
</head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <asp:HiddenField ID="hidIsEditing" runat="server" />
    <asp:HiddenField ID="hfisCoordinator" runat="server" />
    <asp:HiddenField ID="hfIsOnlyUser" runat="server" />
    <asp:HiddenField ID="hfCurrentUserID" runat="server" />
    <asp:HiddenField ID="hfTimeZoneOffset" runat="server" />
    <h1>Dashboard</h1>
    <p><a href="../signout.aspx">Sign out</a> | Zoom callout: <asp:TextBox ID="ddlZoomCalloutList_Search" runat="server" /></p>
    <p>Worklists:
      <a href="#" onclick="return chooseTab('tabPR');">Referrals assigned to public</a> |
      <a href="#" onclick="return chooseTab('tabUR');">Unassigned referrals</a> |
      <a href="#" onclick="return chooseTab('tabWRIHC');">Referrals I have created</a> |
      <a href="#" onclick="return chooseTab('tabWRATM');">Referrals assigned to me</a> |
      <a href="#" onclick="return chooseTab('tabWVM');">Video meetings</a> |
      <a href="#" onclick="return chooseTab('tabHRIHC');">Referral history</a> |
      <a href="#" onclick="return chooseTab('tabHCIHC');">Consultation history</a> |
      <a href="#" onclick="return chooseTab('tabSIHCreated');">Shares I have created</a> |
      <a href="#" onclick="return chooseTab('tabSIHClaimed');">Shares I have claimed</a></p>
    <div id="tabs">
    <div id="tabPR"><h2>Referrals assigned to public</h2><div id="tabPRLoading">Loading...</div><iframe id="iftabPR" runat="server" width="100%" height="400"></iframe></div>
    <div id="tabUR"><h2>Unassigned referrals</h2><div id="tabURLoading">Loading...</div><iframe id="iftabUR" runat="server" width="100%" height="400"></iframe></div>
    <div id="tabWRIHC"><h2>Referrals I have created</h2><div id="tabWRIHCLoading">Loading...</div><iframe id="iftabWRIHC" runat="server" width="100%" height="400"></iframe></div>
    <div id="tabWRATM"><h2>Referrals assigned to me</h2><div id="tabWRATMLoading">Loading...</div><iframe id="iftabWRATM" runat="server" width="100%" height="400"></iframe></div>
    <div id="tabWVM"><h2>Video meetings</h2><div id="tabWVMLoading">Loading...</div><iframe id="iftabWVM" runat="server" width="100%" height="400"></iframe></div>
    <div id="tabHRIHC"><h2>Referral history</h2><div id="tabHRIHCLoading">Loading...</div><iframe id="iftabHRIHC" runat="server" width="100%" height="400"></iframe></div>
    <div id="tabHCIHC"><h2>Consultation history</h2><div id="tabHCIHCLoading">Loading...</div><iframe id="iftabHCIHC" runat="server" width="100%" height="400"></iframe></div>
    <div id="tabSIHCreated"><h2>Shares I have created</h2><div id="tabSIHCreatedLoading">Loading...</div><iframe id="iftabSIHCreated" runat="server" width="100%" height="400"></iframe></div>
    <div id="tabSIHClaimed"><h2>Shares I have claimed</h2><div id="tabSIHClaimedLoading">Loading...</div><iframe id="iftabSIHClaimed" runat="server" width="100%" height="400"></iframe></div>
    </div>
    <script type="text/javascript">var tab = document.cookie.match(/(?:^|; )Tab=(\w+)/); if (tab) loadUserControl(tab[1], 'tab-Worklist');</script>
  </form>
</body>
</html>
