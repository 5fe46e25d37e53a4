<%@ Page Language="C#" MasterPageFile="~/forms/SiteForm.Master" Inherits="SecondOpinion.forms.statusmanager_form" %>
<asp:Content ID="cHead" ContentPlaceHolderID="head" runat="server"><title>Status manager</title>
<script type="text/javascript">
  function smGo(name, value) { var p = new URLSearchParams(location.search); p.set(name, value); location.search = p.toString(); }
  function smToggle(name) { var p = new URLSearchParams(location.search); smGo(name, p.get(name) == '1' ? '0' : '1'); return false; }
  function ChangeSite(id) { if (id === '') return; smGo('tn', id == '0' ? 'sm_Root_0' : 'sm_Site_' + id); }
  function smDates() { var p = new URLSearchParams(location.search); p.set('DateFrom', document.getElementById('smDateFrom').value); p.set('DateTo', document.getElementById('smDateTo').value); location.search = p.toString(); return false; }
</script>
</asp:Content>
<asp:Content ID="cBody" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <asp:HiddenField ID="hidDateOpened" runat="server" />
  <asp:HiddenField ID="hidTab" runat="server" />
  <asp:HiddenField ID="hidDontPostBack" runat="server" />
  <h1>Status manager</h1>
  <p><asp:Label ID="lblBreadCrumb" runat="server" /> <asp:DropDownList ID="ddlSitesLookAhead" runat="server" onchange="ChangeSite(this.value);" ToolTip="Sub-site" /></p>
  <h2><asp:Label ID="lblTitle" runat="server" /></h2>
  <p><asp:Label ID="lblPrintDateRange" runat="server" /></p>
  <p>
    <a id="btnIncludeDescendants" runat="server" href="#" onclick="return smToggle('IncludeDesc');"><img id="imgIncludeDescendants" runat="server" src="../images/btn-view-all.png?vsoe=6" alt="Include descendant sites" /> Include descendant sites</a> |
    <a id="btnIncludeAllReferrals" runat="server" href="#" onclick="return smToggle('IncludeAllReferrals');"><img id="imgIncludeAllReferrals" runat="server" src="../images/btn-manage-groups.png?vsoe=6" alt="Include all referrals" /> Include all referrals (not only mine)</a> |
    <a id="btnShowActiveComplete" runat="server" href="#" onclick="return smToggle('ShowActiveComplete');"><img id="imgShowActiveComplete" runat="server" src="../images/btn-view-referrals.png?vsoe=6" alt="Active or complete" /> Show active / complete</a>
  </p>
  <p><label for="smDateFrom">From</label> <input type="text" id="smDateFrom" /> <label for="smDateTo">To</label> <input type="text" id="smDateTo" /> <button type="button" onclick="return smDates();">Filter dates</button></p>
  <div id="PatientStats" runat="server"><h2>Patient Statuses</h2>
    <asp:Panel ID="pnlPatientStatusControl" runat="server" />
  </div>
  <div id="ReferralStats" runat="server"><h2><span id="aReferralStatsTitle" runat="server">Referral Statuses</span></h2>
    <asp:Panel ID="pnlReferralStatusControl" runat="server" />
  </div>
</asp:Content>
