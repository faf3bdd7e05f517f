<%@ Control Language="C#" AutoEventWireup="false" Inherits="Welririx.CDR.Use.UseFeeConfirmDetailCash" %>
<table>
  <tr><td>Cash Amount</td><td><w:EditBox ID="ebCashAmt" runat="server" Bind="FeePayment.PaymentAmount" DataType="Decimal" ReadOnly="true" /></td></tr>
  <tr><td>Amount Confirmed</td><td><w:EditBox ID="ebAmtConfirmed" runat="server" Bind="FeePayment.AmountConfirmed" DataType="Decimal" ReadOnly="true" /></td></tr>
  <tr><td>Confirm Amount</td><td><w:EditBox ID="ebConfirmAmt" runat="server" DataType="Decimal" /></td></tr>
  <tr><td>Comments</td><td><w:EditBox ID="ebComments" runat="server" Bind="FeePayment.Comments" ReadOnly="true" /></td></tr>
</table>
