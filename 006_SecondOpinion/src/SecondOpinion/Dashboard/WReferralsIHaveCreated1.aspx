<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="WReferralsIHaveCreated1.aspx.cs" EnableEventValidation="false" Inherits="SecondOpinion.Dashboard.WReferralsIHaveCreated1" %>
<%@ Import Namespace="SecondOpinion.Web" %>

<html>
<head id="Head1" runat="server">
    <!--[if lt IE 10]><meta http-equiv="X-UA-Compatible" content="IE=9" /><![endif]-->
    <meta http-equiv="content-type" content="text/html; charset=utf-8" />
    <link href="../CSS/Style.css" rel="stylesheet" type="text/css" />

   <script type="text/javascript" src="<%= Where("/js/Global.js") %>"></script>

	<style type="text/css">
		.auto-style1
		{
			padding: 2px;
			font-size: 14px;
			display: block;
			max-height: 200px;
			max-width:250px;
			overflow: auto;
			white-space: pre-wrap;
			width: 250px;
			font-family:Helvetica, Arial, Sans-Serif;
		}
		.auto-style2
		{
			font-family: Helvetica, Arial, Sans-Serif;
			font-size: 10pt;
			max-width: 350px;
			width: 350px;
			overflow: auto;
		}
	</style>
    </head>
<body>
    <form id="form1" runat="server">
        <div class="section-frame">
            <div class="servicing-site">
                <div class="servicing-site-left">
                    <label>New Referrals I Have Created</label><br />
                <span>These are cases I have created, but no specialist has accepted the case nor left a consultation for me. If a specialist has left a consultation your case will appear elsewhere.</span>
                <span>Please note that this does not necessarily imply your referral is entirely incomplete - please verify its contents.</span>
                </div>
              <div class="servicing-site-right" id="divSpecialistAndUserFilter" visible="false" runat="server">
			    	<div class="record-container">
                    	<label>Specialist/User ID Filter</label>
						<asp:DropDownList ID="ddlSpecialistAndUserFilter" runat="server" Width="150px" AutoPostBack="True">
						</asp:DropDownList>
			    	</div>
			    </div>
            </div>
            <asp:ListView ID="lstvReferralsIHaveCreated" runat="server" OnItemDataBound="lstvReferralsIHaveCreated_ItemDataBound">
                <LayoutTemplate>
                    <table class="data-grid grid-small" style="table-layout: auto; margin-left: auto;">
                        <tr>
                            <th>Summary</th>
                            <th>Patient</th>
                            <th>Site</th>
                            <th>Specialty</th>
                            <th>Created DT</th>
                            <th>Urgency</th>
                            <th>Complete</th>
                            <th>Actions</th>
                        </tr>
                        <tr class="grid-header-panel">
                            <td colspan="100">
                                <span class="record-count"><%= lstvReferralsIHaveCreated.Items.Count %> Referrals</span>
                            </td>
                        </tr>
                        <asp:PlaceHolder runat="server"><asp:PlaceHolder runat="server" ID="itemPlaceholder" /></asp:PlaceHolder>
                    </table>

                </LayoutTemplate>
                <EmptyDataTemplate>
                    <table class="data-grid">
                        <tr>
                            <th>Summary</th>
                            <th>Patient</th>
                            <th>Site</th>
                            <th>Specialty</th>
                            <th>Created DT</th>
                            <th>Urgency</th>
                            <th>Complete</th>
                            <th>Actions</th>
                        </tr>
                        <tr class="grid-header-panel">
                            <td colspan="100">
                                <span class="record-count"><%= lstvReferralsIHaveCreated.Items.Count %> Referrals
                                </span>
                            </td>
                        </tr>
                    </table>
                </EmptyDataTemplate>
                <EmptyItemTemplate>
                    <table class="data-grid">
                    </table>
                </EmptyItemTemplate>
                <ItemTemplate>
                    <tr>
                        <td class="auto-style2"><%#Server.HtmlEncode(Convert.ToString(Eval("Summary"))) %></td>
                        <td><asp:LinkButton ID="lnkPatient" patientID='<%#Eval("patientID") %>' runat="server"><%#Server.HtmlEncode(Convert.ToString(Eval("Patient"))) %></asp:LinkButton></td>
                        <td><%#Server.HtmlEncode(Convert.ToString(Eval("SiteName"))) %></td>
                        <td><%#Server.HtmlEncode(Convert.ToString(Eval("Specialty"))) %></td>
                        <td><%#Eval("CreatedDt") %></td>
                        <td><%#Server.HtmlEncode(Convert.ToString(Eval("Urgency"))) %></td>
                        <td>
                            <center>
                                <asp:ImageButton ID="btnToggleComplete" OnClientClick='<%#Eval("ToggleReferralCompleteClick") %>' ImageUrl='<%#Eval("Complete") %>' runat="server" /></center>
                        </td>
                        <td>
                            <table style="table-layout: auto; width: 100%" cellspacing="0" cellpadding="0" border="0">
                                <tr>
                                    <td>
                                        <asp:LinkButton CssClass="link" ID="lnkSummary" referralID='<%#Eval("ReferralID") %>' runat="server"><img src="../images/referrals.png" style="border: 0px" />Open Summary</asp:LinkButton>
                                    </td>
                                    <td>
                                        <asp:Panel ID="pnlReferralConsultations" runat="server">
                                        </asp:Panel>
                                    </td>
                                </tr>
                            </table>
                        </td>
                    </tr>
                </ItemTemplate>
            </asp:ListView>
        </div>
    </form>
</body>
</html>
