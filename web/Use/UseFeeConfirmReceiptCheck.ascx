<%@ Control Language="C#" AutoEventWireup="false" Inherits="Welririx.CDR.Use.UseFeeConfirmReceiptCheck" %>
<table>
  <tr><td>Bank</td><td><w:EditBox ID="ebCheckBank" runat="server" Bind="FeePayment.CheckBank" ReadOnly="true" /></td></tr>
  <tr><td>ID</td><td><w:EditBox ID="ebCheckID" runat="server" Bind="FeePayment.CheckID" ReadOnly="true" /></td></tr>
  <tr><td>Name on Check</td><td><w:EditBox ID="ebCheckName" runat="server" Bind="FeePayment.CheckName" ReadOnly="true" /></td></tr>
  <tr><td>Check Number</td><td><w:EditBox ID="ebCheckNumber" runat="server" Bind="FeePayment.CheckNumber" ReadOnly="true" /></td></tr>
  <tr><td>Check Amount</td><td><w:EditBox ID="ebPaymentAmt" runat="server" Bind="FeePayment.PaymentAmount" DataType="Decimal" ReadOnly="true" /></td></tr>
  <tr><td>Amount Confirmed</td><td><w:EditBox ID="ebAmtConfirmed" runat="server" Bind="FeePayment.AmountConfirmed" DataType="Decimal" ReadOnly="true" /></td></tr>
  <tr><td></td><td><w:EditBox ID="ebConfirmAmt" runat="server" DataType="Decimal" ReadOnly="true" /></td></tr>
  <tr><td>Comments</td><td><w:EditBox ID="ebComments" runat="server" Bind="FeePayment.Comments" ReadOnly="true" /></td></tr>
</table>
