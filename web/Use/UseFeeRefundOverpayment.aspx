<%@ Page Language="C#" AutoEventWireup="false" Inherits="Welririx.CDR.Use.UseFeeRefundOverpayment" %>
<html>
<body>
<form runat="server">
<w:GroupBox ID="GroupBox1" runat="server" Text="Refund Overpayment">
<table>
  <tr><td>Overpayment Amount</td><td><w:EditBox ID="ebOverpaymentAmt" runat="server" Bind="UseApplication.Application.TotalOverpayments" DataType="Decimal" ReadOnly="true" /></td></tr>
  <tr><td>Refund Amount</td><td><w:EditBox ID="ebRefundAmt" runat="server" Bind="FeeTransaction.Amount" DataType="Decimal" Required="true" /></td></tr>
  <tr><td>Adjustment Reason</td><td><w:EditBox ID="ebAdjReason" runat="server" Bind="FeeTransaction.AdjustmentReason" /></td></tr>
  <tr><td>Authorization</td><td><w:EditBox ID="ebAuth" runat="server" Bind="FeeTransaction.Authorization" /></td></tr>
  <tr><td>Comments</td><td><w:EditBox ID="ebComments" runat="server" Bind="FeeTransaction.Comments" /></td></tr>
</table>
</w:GroupBox>
<w:NavigationBar ID="nbUseRefundOverpaymentDetail" runat="server">
  <w:Button runat="server" ID="btnPrevious" Predefined="Previous" Text="Previous" Action="OnFeeRefundPrevious" />
  <w:Button runat="server" ID="btnNext" Predefined="Next" Text="Next" Action="OnFeeRefundDetailOverpaymentNext" />
  <w:Button runat="server" ID="btnRefund" Text="Refund" Action="OnFeeRefundDetailOverpaymentNext" />
  <w:Button runat="server" ID="btnClose" Predefined="Close" Action="OnRefundOverpaymentClose" />
</w:NavigationBar>
</form>
</body>
</html>
