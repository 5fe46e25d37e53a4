<%@ Control Language="C#" Inherits="SecondOpinion.forms.ViewOther" %>
<%@ Register TagPrefix="uc" TagName="ViewDocumentHeader" Src="~/ViewDocumentHeader.ascx" %>
<uc:ViewDocumentHeader ID="ViewDocumentheader" runat="server" />
<div id="divExternalFileLink" style="display:none"><a id="lnkExternalLink" href="#" target="_blank"></a></div>
<div id="divECGSpeeds" runat="server" style="display:none">ECG speed:
  <asp:RadioButton ID="rbECGSpeed1" runat="server" GroupName="ECGSpeed" Text="25 mm/s" Checked="true" />
  <asp:RadioButton ID="rbECGSpeed3" runat="server" GroupName="ECGSpeed" Text="50 mm/s" />
</div>
<div id="divECGStyle" runat="server" style="display:none">ECG style:
  <asp:RadioButton ID="rbECGStyle1" runat="server" GroupName="ECGStyle" Text="Style 1" Checked="true" />
  <asp:RadioButton ID="rbECGStyle2" runat="server" GroupName="ECGStyle" Text="Style 2" />
</div>
<iframe id="myFrame" runat="server" title="Document" width="100%" height="600"></iframe>
<div id="divActiveXObject" runat="server"></div>
