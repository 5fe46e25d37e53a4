<%@ Control Language="C#" Inherits="SecondOpinion.UserControls.VitalManagerControl" %>
<asp:ListView ID="lstvVitals" runat="server" Visible="false" OnItemDataBound="lstvVitals_ItemDataBound">
  <LayoutTemplate><table><tr><th>Date</th><th>Patient</th><th>Site</th><th>Blood pressure</th><th>Pulse</th><th>SPO2</th><th>Respiration</th><th>Weight</th><th>Temperature</th><th>A1C</th><th>eAG</th><th>Alert factor</th></tr><asp:PlaceHolder ID="itemPlaceholder" runat="server" /></table></LayoutTemplate>
  <EmptyDataTemplate><p>No vitals.</p></EmptyDataTemplate>
  <ItemTemplate><tr><td><%# Eval("UpdatedDT") %></td><td><asp:LinkButton ID="lnkPatient" runat="server" patientID='<%# Eval("patientID") %>'><%# Server.HtmlEncode(Convert.ToString(Eval("Patient"))) %></asp:LinkButton></td><td><%# Server.HtmlEncode(Convert.ToString(Eval("SiteName"))) %></td><td><%# Eval("NIBPSYS") %><%# Eval("BloodPressureDivider") %><%# Eval("NIBPDIA") %> <%# Eval("BloodPressureUnits") %></td><td><%# Eval("Pulse") %></td><td><%# Eval("SPO2") %></td><td><%# Eval("Respiration") %></td><td><%# Eval("WeightLBS") %> <%# Eval("WeightKGS") %></td><td><%# Eval("TemperatureF") %> <%# Eval("TemperatureC") %></td><td><%# Eval("A1C1") %></td><td><%# Eval("EstimatedAverageGlucose") %></td><td><%# Eval("alertFactor") %></td></tr></ItemTemplate>
</asp:ListView>
<asp:ListView ID="lstvNIBP" runat="server" Visible="false">
  <LayoutTemplate><h3>Blood pressure</h3><table><tr><th>Date</th><th>Blood pressure</th><th>Alert factor</th></tr><asp:PlaceHolder ID="itemPlaceholder" runat="server" /></table></LayoutTemplate>
  <EmptyDataTemplate><h3>Blood pressure</h3><p>No readings.</p></EmptyDataTemplate>
  <ItemTemplate><tr><td><%# Eval("UpdatedDT") %></td><td><%# Eval("NIBPSYS") %><%# Eval("BloodPressureDivider") %><%# Eval("NIBPDIA") %> <%# Eval("BloodPressureUnits") %></td><td><%# Eval("alertFactor") %></td></tr></ItemTemplate>
</asp:ListView>
<asp:ListView ID="lstvSPO2" runat="server" Visible="false">
  <LayoutTemplate><h3>SPO2</h3><table><tr><th>Date</th><th>SPO2</th><th>Alert factor</th></tr><asp:PlaceHolder ID="itemPlaceholder" runat="server" /></table></LayoutTemplate>
  <EmptyDataTemplate><h3>SPO2</h3><p>No readings.</p></EmptyDataTemplate>
  <ItemTemplate><tr><td><%# Eval("UpdatedDT") %></td><td><%# Eval("SPO2") %></td><td><%# Eval("alertFactor") %></td></tr></ItemTemplate>
</asp:ListView>
<asp:ListView ID="lstvAllHR" runat="server" Visible="false">
  <LayoutTemplate><h3>Pulse / PP / heart rate</h3><table><tr><th>Date</th><th class="colPulse">Pulse</th><th class="colPP">PP</th><th class="colHeartRate">Heart rate</th><th>Alert factor</th></tr><asp:PlaceHolder ID="itemPlaceholder" runat="server" /></table></LayoutTemplate>
  <EmptyDataTemplate><h3>Pulse / PP / heart rate</h3><p>No readings.</p></EmptyDataTemplate>
  <ItemTemplate><tr><td><%# Eval("UpdatedDT") %></td><td class="colPulse"><%# Eval("Pulse") %></td><td class="colPP"><%# Eval("PP") %></td><td class="colHeartRate"><%# Eval("HeartRate") %></td><td><%# Eval("alertFactor") %></td></tr></ItemTemplate>
</asp:ListView>
<asp:ListView ID="lstvRespiration" runat="server" Visible="false">
  <LayoutTemplate><h3>Respiration</h3><table><tr><th>Date</th><th>Respiration</th><th>Alert factor</th></tr><asp:PlaceHolder ID="itemPlaceholder" runat="server" /></table></LayoutTemplate>
  <EmptyDataTemplate><h3>Respiration</h3><p>No readings.</p></EmptyDataTemplate>
  <ItemTemplate><tr><td><%# Eval("UpdatedDT") %></td><td><%# Eval("Respiration") %></td><td><%# Eval("alertFactor") %></td></tr></ItemTemplate>
</asp:ListView>
<asp:ListView ID="lstvWeightKGS" runat="server" Visible="false">
  <LayoutTemplate><h3>Weight (kg)</h3><table><tr><th>Date</th><th>Weight (kg)</th><th>Alert factor</th></tr><asp:PlaceHolder ID="itemPlaceholder" runat="server" /></table></LayoutTemplate>
  <EmptyDataTemplate><h3>Weight (kg)</h3><p>No readings.</p></EmptyDataTemplate>
  <ItemTemplate><tr><td><%# Eval("UpdatedDT") %></td><td><%# Eval("WeightKGS") %></td><td><%# Eval("alertFactor") %></td></tr></ItemTemplate>
</asp:ListView>
<asp:ListView ID="lstvWeightLBS" runat="server" Visible="false">
  <LayoutTemplate><h3>Weight (lb)</h3><table><tr><th>Date</th><th>Weight (lb)</th><th>Alert factor</th></tr><asp:PlaceHolder ID="itemPlaceholder" runat="server" /></table></LayoutTemplate>
  <EmptyDataTemplate><h3>Weight (lb)</h3><p>No readings.</p></EmptyDataTemplate>
  <ItemTemplate><tr><td><%# Eval("UpdatedDT") %></td><td><%# Eval("WeightLBS") %></td><td><%# Eval("alertFactor") %></td></tr></ItemTemplate>
</asp:ListView>
<asp:ListView ID="lstvA1C1" runat="server" Visible="false">
  <LayoutTemplate><h3>A1C</h3><table><tr><th>Date</th><th>A1C</th><th>Alert factor</th></tr><asp:PlaceHolder ID="itemPlaceholder" runat="server" /></table></LayoutTemplate>
  <EmptyDataTemplate><h3>A1C</h3><p>No readings.</p></EmptyDataTemplate>
  <ItemTemplate><tr><td><%# Eval("UpdatedDT") %></td><td><%# Eval("A1C1") %></td><td><%# Eval("alertFactor") %></td></tr></ItemTemplate>
</asp:ListView>
<asp:ListView ID="lstvGlucose" runat="server" Visible="false">
  <LayoutTemplate><h3>Estimated average glucose</h3><table><tr><th>Date</th><th>Estimated average glucose</th><th>Alert factor</th></tr><asp:PlaceHolder ID="itemPlaceholder" runat="server" /></table></LayoutTemplate>
  <EmptyDataTemplate><h3>Estimated average glucose</h3><p>No readings.</p></EmptyDataTemplate>
  <ItemTemplate><tr><td><%# Eval("UpdatedDT") %></td><td><%# Eval("EstimatedAverageGlucose") %></td><td><%# Eval("alertFactor") %></td></tr></ItemTemplate>
</asp:ListView>
<asp:ListView ID="lstvTemperatureC" runat="server" Visible="false">
  <LayoutTemplate><h3>Temperature (C)</h3><table><tr><th>Date</th><th>Temperature (C)</th><th>Alert factor</th></tr><asp:PlaceHolder ID="itemPlaceholder" runat="server" /></table></LayoutTemplate>
  <EmptyDataTemplate><h3>Temperature (C)</h3><p>No readings.</p></EmptyDataTemplate>
  <ItemTemplate><tr><td><%# Eval("UpdatedDT") %></td><td><%# Eval("TemperatureC") %></td><td><%# Eval("alertFactor") %></td></tr></ItemTemplate>
</asp:ListView>
<asp:ListView ID="lstvTemperatureF" runat="server" Visible="false">
  <LayoutTemplate><h3>Temperature (F)</h3><table><tr><th>Date</th><th>Temperature (F)</th><th>Alert factor</th></tr><asp:PlaceHolder ID="itemPlaceholder" runat="server" /></table></LayoutTemplate>
  <EmptyDataTemplate><h3>Temperature (F)</h3><p>No readings.</p></EmptyDataTemplate>
  <ItemTemplate><tr><td><%# Eval("UpdatedDT") %></td><td><%# Eval("TemperatureF") %></td><td><%# Eval("alertFactor") %></td></tr></ItemTemplate>
</asp:ListView>
