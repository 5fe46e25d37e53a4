<%@ Page Language="C#" MasterPageFile="~/bStrap/Blank.Master" Inherits="SecondOpinion.bStrap.patientPortal.vm_graph_form" %>
<%@ Register TagPrefix="uc" TagName="VMControl" Src="~/bStrap/patientPortal/UserControls/VMControl.ascx" %>
<asp:Content ID="ContentHead" ContentPlaceHolderID="head" runat="server"><script type="text/javascript" src="../../scripts/jquery.min.js"></script></asp:Content>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <p><asp:Label ID="lblBreadCrumb" runat="server" /></p>
  <h1><asp:Label ID="lblTitle" runat="server" /></h1>
  <p><asp:Label ID="lblDateRange" runat="server" /></p>
  <uc:VMControl ID="VitalManagerControlNIBP" runat="server" />
  <uc:VMControl ID="VitalManagerControlSPO2" runat="server" />
  <uc:VMControl ID="VitalManagerControlHR" runat="server" />
  <uc:VMControl ID="VitalManagerControlRespiration" runat="server" />
  <uc:VMControl ID="VitalManagerControlWeightKGS" runat="server" />
  <uc:VMControl ID="VitalManagerControlWeightLBS" runat="server" />
  <uc:VMControl ID="VitalManagerControlTemperatureC" runat="server" />
  <uc:VMControl ID="VitalManagerControlTemperatureF" runat="server" />
  <uc:VMControl ID="VitalManagerControlA1C1" runat="server" />
  <uc:VMControl ID="VitalManagerControlGlucose" runat="server" />
</asp:Content>
