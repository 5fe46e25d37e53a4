<%@ Page Language="C#" Inherits="SecondOpinion.forms.uploadfile_form" %>
<%@ Register TagPrefix="uc" TagName="ViewOther" Src="~/forms/OpenObject.ViewOther.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Uploaded file</title>
<script type="text/javascript" src="../scripts/jquery.min.js"></script>
</head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <h1>Uploaded file</h1>
    <uc:ViewOther ID="ViewOther" runat="server" />
  </form>
</body>
</html>
