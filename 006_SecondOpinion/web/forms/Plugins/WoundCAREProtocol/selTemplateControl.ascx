<%@ Control Language="C#" Inherits="WoundCAREProtocol.SelTemplateControl" %>
<a id="hrefSelectFromTemplates" runat="server" target="_blank">Select from templates</a>
<a id="hrefSaveTemplate" runat="server" target="_blank">Save as template</a>
