<%@ Page Language="C#" AutoEventWireup="false" Inherits="Welririx.CDR.Use.UseFeeConfirmDetail" %>
<html>
<body>
<form runat="server">
<w:GroupBox ID="gbPayment" runat="server" Text="Payment">
<table>
  <tr><td>Payment Method</td><td><w:EditBox ID="ebPaymentMethod" runat="server" Bind="FeePayment.PaymentMethod" ReadOnly="true" /></td></tr>
  <tr><td>Received Date</td><td><w:EditBox ID="ebPaymentRecdDate" runat="server" Bind="FeePayment.ReceivedDate" ReadOnly="true" /></td></tr>
</table>
<w:UserControlContainer ID="uccFeePaymentSwap" runat="server" />
</w:GroupBox>
<w:NavigationBar ID="nbFeePaymentConfirm" runat="server">
  <w:Button runat="server" ID="btnPrevious" Predefined="Previous" Text="Previous" Action="OnFeeConfirmPrevious" />
  <w:Button runat="server" ID="btnConfirm" Text="Confirm" Action="OnFeePaymentConfirm" />
  <w:Button runat="server" ID="btnClose" Predefined="Close" Action="OnFeeConfirmClose" />
</w:NavigationBar>
</form>
</body>
</html>
