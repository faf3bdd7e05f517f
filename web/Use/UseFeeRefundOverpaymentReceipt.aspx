<%@ Page Language="C#" AutoEventWireup="false" Inherits="Welririx.CDR.Use.UseFeeRefundOverpaymentReceipt" %>
<html>
<body>
<form runat="server">
<w:GroupBox ID="gbInfo" runat="server" Text="Refund Receipt">
<table>
  <tr><td><w:Label ID="lbAPTitle" runat="server" Text="Application #" /></td><td><w:Label ID="lbAPNo" runat="server" Bind="UseApplication.ApplicationNumber" /></td></tr>
  <tr><td><w:Label ID="lbAPTypeTitle" runat="server" Text="Application Type" /></td><td><w:Label ID="lbAPType" runat="server" Bind="UseApplication.ApplicationType.ApplicationType" /> <w:Label ID="lbAPTypeDesc" runat="server" Bind="UseApplication.ApplicationType.Description" /></td></tr>
  <tr><td><w:Label ID="lbCustomerTitle" runat="server" Text="Customer" /></td><td><w:Label ID="lbCustomer" runat="server" /></td></tr>
  <tr><td><w:Label ID="lbAddrTitle" runat="server" Text="Address" /></td><td><w:Label ID="lbAddr" runat="server" /></td></tr>
  <tr><td><w:Label ID="lbOverpayTitle" runat="server" Text="Overpayment Amount" /></td><td><w:Label ID="lbOverpayAmt" runat="server" /></td></tr>
  <tr><td><w:Label ID="lbRefundAmtTitle" runat="server" Text="Refund Amount" /></td><td><w:Label ID="lbRefundAmt" runat="server" /></td></tr>
  <tr><td><w:Label ID="lbTransNoTitle" runat="server" Text="Refund Transaction #" /></td><td><w:Label ID="lbTransNo" runat="server" /></td></tr>
  <tr><td><w:Label ID="lbTransDateTimeTitle" runat="server" Text="Transaction Date/Time" /></td><td><w:Label ID="lbTransDateTime" runat="server" /></td></tr>
</table>
</w:GroupBox>
<w:NavigationBar ID="nbUseFeeConfirmReceipt" runat="server">
  <w:Button runat="server" ID="btnClose" Predefined="Close" Action="OnRefundOverpaymentClose" />
</w:NavigationBar>
</form>
</body>
</html>
