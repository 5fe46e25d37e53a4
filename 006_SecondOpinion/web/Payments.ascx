<%@ Control Language="C#" Inherits="SecondOpinion.Payments" %>
<div id="paymentMethods" runat="server">
  <p>Payment: <asp:LinkButton ID="lnkPaypal" runat="server" Text="Pay with PayPal" OnClick="lnkPaypal_Click" /></p>
</div>
<div id="paymentMethodSelected" runat="server">
  <p>A payment method has been selected.</p>
</div>
