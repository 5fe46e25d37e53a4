<%@ Control Language="C#" Inherits="SecondOpinion.SelTemplateControl" %>
<p><a id="hrefSelectFromTemplates" runat="server" target="_blank" rel="opener">Select from templates</a> | <a id="hrefSaveTemplate" runat="server" target="_blank">Save as template</a></p>
