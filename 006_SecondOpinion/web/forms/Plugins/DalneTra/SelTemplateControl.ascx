<%@ Control Language="C#" Inherits="DalneTra.SelTemplateControl" %>
<%@ Register TagPrefix="fi" Namespace="LanraZo.Web.FormInput" Assembly="LanraZo.Web.FormInput" %>
  <a id="hrefSelectFromTemplates" runat="server">Select From Templates</a>
  <a id="hrefSaveTemplate" runat="server">Save Template</a>
