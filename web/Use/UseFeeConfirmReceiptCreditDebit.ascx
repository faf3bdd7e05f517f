<%@ Control Language="C#" AutoEventWireup="false" Inherits="Welririx.CDR.Use.UseConfirmReceiptCreditDebit" %>
<table>
  <tr><td><w:Label ID="lbCardTypeTitle" runat="server" Text="Card Type" /></td><td><w:Label ID="lbCardType" runat="server" Bind="FeePayment.CardType" /></td></tr>
  <tr><td><w:Label ID="lbCardAuthTitle" runat="server" Text="Authorization" /></td><td><w:Label ID="lbCardAuth" runat="server" Bind="FeePayment.CardAuthorization" /></td></tr>
  <tr><td><w:Label ID="lbCardBankTitle" runat="server" Text="Bank" /></td><td><w:Label ID="lbCardBank" runat="server" Bind="FeePayment.CardBank" /></td></tr>
  <tr><td><w:Label ID="lbCardNameTitle" runat="server" Text="Name on Card" /></td><td><w:Label ID="lbCardName" runat="server" Bind="FeePayment.CardName" /></td></tr>
  <tr><td><w:Label ID="lbExpireTitle" runat="server" Text="Expiry Date" /></td><td><w:Label ID="lbExpire" runat="server" Bind="FeePayment.ExpireDate" /></td></tr>
  <tr><td><w:Label ID="lbCheckAmtTitle" runat="server" Text="Payment Amount" /></td><td><w:Label ID="lbCheckAmt" runat="server" Bind="FeePayment.PaymentAmount" /></td></tr>
  <tr><td><w:Label ID="lbAmtConfirmedTitle" runat="server" Text="Amount Confirmed" /></td><td><w:Label ID="lbAmtConfirmed" runat="server" Bind="FeePayment.AmountConfirmed" /></td></tr>
</table>
