<%@ Control Language="C#" AutoEventWireup="false" Inherits="Welririx.CDR.Use.UseFeeConfirmDetailCheck" %>
<table>
  <tr><td><w:Label ID="lbCheckBankTitle" runat="server" Text="Bank" /></td><td><w:EditBox ID="ebCheckBank" runat="server" Bind="FeePayment.CheckBank" ReadOnly="true" /><w:Label ID="lbCheckBank" runat="server" /></td></tr>
  <tr><td><w:Label ID="lbCheckIDTitle" runat="server" Text="ID" /></td><td><w:EditBox ID="ebCheckID" runat="server" Bind="FeePayment.CheckID" ReadOnly="true" /><w:Label ID="lbCheckID" runat="server" /></td></tr>
  <tr><td><w:Label ID="lbCheckNameTitle" runat="server" Text="Name on Check" /></td><td><w:EditBox ID="ebCheckName" runat="server" Bind="FeePayment.CheckName" ReadOnly="true" /><w:Label ID="lbCheckName" runat="server" /></td></tr>
  <tr><td><w:Label ID="lbCheckNumberTitle" runat="server" Text="Check Number" /></td><td><w:EditBox ID="ebCheckNumber" runat="server" Bind="FeePayment.CheckNumber" ReadOnly="true" /><w:Label ID="lbCheckNumber" runat="server" /></td></tr>
  <tr><td><w:Label ID="lbCheckAmtTitle" runat="server" Text="Check Amount" /></td><td><w:EditBox ID="ebPaymentAmt" runat="server" Bind="FeePayment.PaymentAmount" DataType="Decimal" ReadOnly="true" /><w:Label ID="lbCheckAmt" runat="server" /></td></tr>
  <tr><td><w:Label ID="lbAmtConfirmedTitle" runat="server" Text="Amount Confirmed" /></td><td><w:EditBox ID="ebAmtConfirmed" runat="server" Bind="FeePayment.AmountConfirmed" DataType="Decimal" ReadOnly="true" /><w:Label ID="lbAmtConfirmed" runat="server" /></td></tr>
  <tr><td>Confirm Amount</td><td><w:EditBox ID="ebConfirmAmt" runat="server" DataType="Decimal" /></td></tr>
  <tr><td>Comments</td><td><w:EditBox ID="ebComments" runat="server" Bind="FeePayment.Comments" ReadOnly="true" /></td></tr>
</table>
