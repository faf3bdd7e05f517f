<%@ Control Language="C#" AutoEventWireup="false" Inherits="Welririx.CDR.Use.UseFeeConfirmDetailCreditDebit" %>
<table>
  <tr><td>Card Type</td><td><w:EditBox ID="ebCardType" runat="server" Bind="FeePayment.CardType" ReadOnly="true" /></td></tr>
  <tr><td>Authorization</td><td><w:EditBox ID="ebCardAuth" runat="server" Bind="FeePayment.CardAuthorization" ReadOnly="true" /></td></tr>
  <tr><td>Bank</td><td><w:EditBox ID="ebCardBank" runat="server" Bind="FeePayment.CardBank" ReadOnly="true" /></td></tr>
  <tr><td>Name on Card</td><td><w:EditBox ID="ebCardName" runat="server" Bind="FeePayment.CardName" ReadOnly="true" /></td></tr>
  <tr><td>Expiry Date</td><td><w:EditBox ID="ebExpireDate" runat="server" Bind="FeePayment.ExpireDate" ReadOnly="true" /></td></tr>
  <tr><td>Payment Amount</td><td><w:EditBox ID="ebPaymentAmt" runat="server" Bind="FeePayment.PaymentAmount" DataType="Decimal" ReadOnly="true" /></td></tr>
  <tr><td>Amount Confirmed</td><td><w:EditBox ID="ebAmtConfirmed" runat="server" Bind="FeePayment.AmountConfirmed" DataType="Decimal" ReadOnly="true" /></td></tr>
  <tr><td>Confirm Amount</td><td><w:EditBox ID="ebConfirmAmt" runat="server" DataType="Decimal" /></td></tr>
  <tr><td>Comments</td><td><w:EditBox ID="ebComments" runat="server" Bind="FeePayment.Comments" ReadOnly="true" /></td></tr>
</table>
