<%@ Page Language="C#" AutoEventWireup="false" Inherits="Welririx.CDR.Use.UseFeeReverseDetail" %>
<html>
<body>
<form runat="server">
<w:GroupBox ID="gbPayment" runat="server" Text="Reverse Payment">
<table>
  <tr><td>Adjustment Reason</td><td><w:EditBox ID="ebAdjReason" runat="server" Bind="FeeTransaction.AdjustmentReason" /></td></tr>
  <tr><td>Authorization</td><td><w:EditBox ID="ebAuth" runat="server" Bind="FeeTransaction.Authorization" /></td></tr>
  <tr><td>Comments</td><td><w:EditBox ID="ebComments" runat="server" Bind="FeeTransaction.Comments" /></td></tr>
</table>
</w:GroupBox>
<w:NavigationBar ID="nbFeePaymentReverse" runat="server">
  <w:Button runat="server" ID="btnPrevious" Predefined="Previous" Text="Previous" Action="OnFeeReversePrevious" />
  <w:Button runat="server" ID="btnReverse" Text="Reverse" Action="OnFeePaymentReverse" />
  <w:Button runat="server" ID="btnClose" Predefined="Close" Action="OnFeeReverseClose" />
</w:NavigationBar>
</form>
</body>
</html>
