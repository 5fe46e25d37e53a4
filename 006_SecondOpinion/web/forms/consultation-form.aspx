<%@ Page Language="C#" Inherits="SecondOpinion.forms.consultation_form" %>
<%@ Register TagPrefix="uc" TagName="ConsultationForm" Src="~/consultation-form.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Consultation</title></head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <uc:ConsultationForm ID="ConsultationForm" runat="server" />
  </form>
</body>
</html>
