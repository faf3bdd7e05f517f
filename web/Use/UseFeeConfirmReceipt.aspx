<%@ Page Language="C#" AutoEventWireup="false" Inherits="Welririx.CDR.Use.UseFeeConfirmReceipt" %>
<html>
<body>
<form runat="server">
<w:GroupBox ID="gbPayment" runat="server" Text="Payment Receipt">
<table>
  <tr><td><w:Label ID="lbAPTitle" runat="server" Text="Application #" /></td><td><w:Label ID="lbAPNo" runat="server" Bind="UseApplication.ApplicationNumber" /></td></tr>
  <tr><td><w:Label ID="lbAPTypeTitle" runat="server" Text="Application Type" /></td><td><w:Label ID="lbAPType" runat="server" Bind="UseApplication.ApplicationType.ApplicationType" /> <w:Label ID="lbAPTypeDesc" runat="server" Bind="UseApplication.ApplicationType.Description" /></td></tr>
  <tr><td><w:Label ID="lbCustomerTitle" runat="server" Text="Customer" /></td><td><w:Label ID="lbCustomer" runat="server" /></td></tr>
  <tr><td><w:Label ID="lbAddrTitle" runat="server" Text="Address" /></td><td><w:Label ID="lbAddr" runat="server" /></td></tr>
  <tr><td><w:Label ID="lbPaymentNoTitle" runat="server" Text="Payment #" /></td><td><w:Label ID="lbPaymentNo" runat="server" Bind="FeePayment.PaymentKey" /></td></tr>
  <tr><td><w:Label ID="lbPaymentDateTitle" runat="server" Text="Payment Date" /></td><td><w:Label ID="lbPaymentDate" runat="server" Bind="FeePayment.PaymentDate" /></td></tr>
  <tr><td><w:Label ID="lbPaymentMethodTitle" runat="server" Text="Payment Method" /></td><td><w:Label ID="lbPaymentMethod" runat="server" Bind="FeePayment.PaymentMethod" /></td></tr>
</table>
<w:UserControlContainer ID="uccFeePaymentSwap" runat="server" />
<w:Grid ID="gFeesPaid" runat="server" SelectionMode="None">
  <w:GridColumn runat="server" ID="gcFeeKey" Bind="FeeKey" HeaderText="Fee #" />
  <w:GridColumn runat="server" ID="gcFeeDesc" Bind="FeeDescription" HeaderText="Description" />
  <w:GridColumn runat="server" ID="gcBudgetNo" Bind="BudgetNumber" HeaderText="Budget #" />
  <w:GridColumn runat="server" ID="gcPaymentAmt" Bind="Amount" HeaderText="Amount" />
</w:Grid>
</w:GroupBox>
<w:NavigationBar ID="nbUseFeeConfirmReceipt" runat="server">
  <w:Button runat="server" ID="btnClose" Predefined="Close" Action="OnFeeConfirmClose" />
</w:NavigationBar>
</form>
</body>
</html>
