<%@ Control Language="C#" AutoEventWireup="false" Inherits="Welririx.CDR.Use.UseFeeConfirmReceiptCash" %>
<table>
  <tr><td><w:Label ID="lbCashTitle" runat="server" Text="Cash Amount" /></td><td><w:Label ID="lbCashAmt" runat="server" Bind="FeePayment.PaymentAmount" /></td></tr>
  <tr><td><w:Label ID="lbAmtConfirmedTitle" runat="server" Text="Amount Confirmed" /></td><td><w:Label ID="lbAmtConfirmed" runat="server" Bind="FeePayment.AmountConfirmed" /></td></tr>
</table>
