<%@ Page Language="C#" Inherits="SecondOpinion.Reporting.Filters" %>
<%@ Register TagPrefix="fi" Namespace="LanraZo.Web.FormInput" Assembly="LanraZo.Web.FormInput" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Report Filters</title></head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager" runat="server" />
    <asp:ScriptManagerProxy ID="ScriptManagerProxy1" runat="server" />
    <h1>Report Filters</h1>
    <asp:Panel ID="pnlDateRange" runat="server">
      <p><asp:CheckBox ID="chkUserDateRange" runat="server" Text="Use a date range" /></p>
      <p>From <asp:TextBox ID="txtFromDate" runat="server" /> To <asp:TextBox ID="txtToDate" runat="server" /></p>
    </asp:Panel>
    <asp:Panel ID="pnlPatientFilters" runat="server">
      <h2>Patients</h2>
      <fi:FormInputField ID="fldPatSite" runat="server"><p>Site<br /><asp:DropDownList ID="lstPatSite" runat="server" DataTextField="Name" DataValueField="SiteID" /></p></fi:FormInputField>
      <fi:FormInputField ID="fldPatSpecialty" runat="server"><p>Specialty<br /><asp:DropDownList ID="lstPatSpecialty" runat="server" DataTextField="Name" DataValueField="SpecialtyID" /></p></fi:FormInputField>
    </asp:Panel>
    <asp:Panel ID="pnlReferralFilters" runat="server">
      <h2>Referrals</h2>
      <fi:FormInputField ID="fldRefSite" runat="server"><p>Site<br /><asp:DropDownList ID="lstRefSite" runat="server" DataTextField="Name" DataValueField="SiteID" /></p></fi:FormInputField>
      <fi:FormInputField ID="fldRefSpecialty" runat="server"><p>Specialty<br /><asp:DropDownList ID="lstRefSpecialty" runat="server" DataTextField="Name" DataValueField="SpecialtyID" /></p></fi:FormInputField>
    </asp:Panel>
    <asp:Button ID="btnSubmit" runat="server" Text="Apply filters" OnClick="btnSubmit_Click" />
  </form>
</body>
</html>
