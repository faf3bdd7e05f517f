<%@ Page Language="C#" AutoEventWireup="false" Inherits="Welririx.CDR.Use.UseFeeVoidGrid" %>
<html>
<body>
<form runat="server">
<w:GroupBox ID="GroupBox1" runat="server" Text="Void Payment">
<table>
  <tr><td>Application #</td><td><w:EditBox ID="ebApNumber" runat="server" Bind="UseApplication.ApplicationNumber" ReadOnly="true" /></td></tr>
  <tr><td>Application Type</td><td><w:EditBox ID="ebApplicationType" runat="server" Bind="UseApplication.ApplicationType.ApplicationType" ReadOnly="true" /></td></tr>
  <tr><td>Description</td><td><w:EditBox ID="ebApplTypeDesc" runat="server" Bind="UseApplication.ApplicationType.Description" ReadOnly="true" /></td></tr>
</table>
<w:Grid ID="gFeeVoidGrid" runat="server" SelectionMode="Single" KeyColumn="gcPaymentKey">
  <w:GridColumn runat="server" ID="gcPaymentKey" Bind="FeePayment.PaymentKey" HeaderText="Payment #" />
  <w:GridColumn runat="server" ID="gcPaymentMethod" Bind="FeePayment.PaymentMethod" HeaderText="Method" />
  <w:GridColumn runat="server" ID="gcPaymentAmount" Bind="FeePayment.PaymentAmount" HeaderText="Amount" />
  <w:GridColumn runat="server" ID="gcAmountConfirmed" Bind="FeePayment.AmountConfirmed" HeaderText="Amount Confirmed" />
  <w:GridColumn runat="server" ID="gcReceivedDate" Bind="FeePayment.ReceivedDate" HeaderText="Received Date" />
</w:Grid>
</w:GroupBox>
<w:NavigationBar ID="nbFeeVoidPayment" runat="server">
  <w:Button runat="server" ID="btnVoid" Text="Void" Action="OnFeeVoidPayment" />
  <w:Button runat="server" ID="btnClose" Predefined="Close" Action="OnFeeVoidClose" />
</w:NavigationBar>
</form>
</body>
</html>
