<%@ Page Language="C#" AutoEventWireup="false" Inherits="Welririx.CDR.Use.UseFeeRefundDetailNext" %>
<html>
<body>
<form runat="server">
<w:GroupBox ID="gbFeeRefund" runat="server" Text="Fee Refund">
<table>
  <tr><td>Fee</td><td><w:EditBox ID="ebFeeDescription" runat="server" Bind="Fee.FeeDescription" ReadOnly="true" /></td></tr>
  <tr><td>Amount Paid</td><td><w:EditBox ID="ebFeeAmount" runat="server" DataType="Decimal" ReadOnly="true" /></td></tr>
  <tr><td>Refund Amount</td><td><w:EditBox ID="ebRefundAmount" runat="server" Bind="Fee.TotalAmount" DataType="Decimal" Required="true" /></td></tr>
  <tr><td>Adjustment Reason</td><td><w:EditBox ID="ebAdjReason" runat="server" Bind="FeeTransaction.AdjustmentReason" /></td></tr>
  <tr><td>Authorization</td><td><w:EditBox ID="ebAuth" runat="server" Bind="FeeTransaction.Authorization" /></td></tr>
  <tr><td>Comments</td><td><w:EditBox ID="ebComments" runat="server" Bind="FeeTransaction.Comments" /></td></tr>
</table>
</w:GroupBox>
<w:NavigationBar ID="nbFeeRefund" runat="server">
  <w:Button runat="server" ID="btnPrevious" Predefined="Previous" Text="Previous" Action="OnFeeRefundPrevious" />
  <w:Button runat="server" ID="btnNext" Predefined="Next" Text="Next" Action="OnFeeRefundDetailNext" />
  <w:Button runat="server" ID="btnClose" Predefined="Close" />
</w:NavigationBar>
</form>
</body>
</html>
