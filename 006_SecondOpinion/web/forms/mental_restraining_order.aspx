<%@ Page Language="C#" Inherits="SecondOpinion.forms.mental_restraining_order" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Restraining order</title></head>
<body>
  <form id="form1" runat="server">
    <h1>Restraining order</h1>
  </form>
</body>
</html>
