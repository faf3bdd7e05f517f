<%@ Page Language="C#" AutoEventWireup="false" Inherits="Welririx.CDR.Use.UseFeeConfirmGrid" %>
<html>
<body>
<form runat="server">
<w:GroupBox ID="GroupBox1" runat="server" Text="Confirm Payment">
<table>
  <tr><td>Application #</td><td><w:EditBox ID="ebApNumber" runat="server" Bind="UseApplication.ApplicationNumber" ReadOnly="true" /></td></tr>
  <tr><td>Application Type</td><td><w:EditBox ID="ebApplicationType" runat="server" Bind="UseApplication.ApplicationType.ApplicationType" ReadOnly="true" /></td></tr>
  <tr><td>Description</td><td><w:EditBox ID="ebApplTypeDesc" runat="server" Bind="UseApplication.ApplicationType.Description" ReadOnly="true" /></td></tr>
</table>
<w:Grid ID="gFeeConfirmGrid" runat="server" SelectionMode="Single" KeyColumn="gcPaymentKey">
  <w:GridColumn runat="server" ID="gcPaymentKey" Bind="FeePayment.PaymentKey" HeaderText="Payment #" />
  <w:GridColumn runat="server" ID="gcPaymentMethod" Bind="FeePayment.PaymentMethod" HeaderText="Method" />
  <w:GridColumn runat="server" ID="gcPaymentAmount" Bind="FeePayment.PaymentAmount" HeaderText="Amount" />
  <w:GridColumn runat="server" ID="gcAmountConfirmed" Bind="FeePayment.AmountConfirmed" HeaderText="Amount Confirmed" />
  <w:GridColumn runat="server" ID="gcReceivedDate" Bind="FeePayment.ReceivedDate" HeaderText="Received Date" />
</w:Grid>
</w:GroupBox>
<w:NavigationBar ID="NavigationBar1" runat="server">
  <w:Button runat="server" ID="btnNext" Predefined="Next" Text="Next" Action="OnFeeConfirmGridNext" />
  <w:Button runat="server" ID="btnClose" Predefined="Close" Action="OnFeeConfirmClose" />
</w:NavigationBar>
</form>
</body>
</html>
