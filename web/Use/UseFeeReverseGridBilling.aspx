<%@ Page Language="C#" AutoEventWireup="false" Inherits="Welririx.CDR.Use.UseFeeReverseGrid" %>
<html>
<body>
<form runat="server">
<w:GroupBox ID="GroupBox1" runat="server" Text="Reverse Payment">
<table>
  <tr><td>Application #</td><td><w:EditBox ID="ebApNumber" runat="server" Bind="UseApplication.ApplicationNumber" ReadOnly="true" /></td></tr>
  <tr><td>Application Type</td><td><w:EditBox ID="ebApplicationType" runat="server" Bind="UseApplication.ApplicationType.ApplicationType" ReadOnly="true" /></td></tr>
  <tr><td>Description</td><td><w:EditBox ID="ebApplTypeDesc" runat="server" Bind="UseApplication.ApplicationType.Description" ReadOnly="true" /></td></tr>
</table>
<w:Grid ID="gFeeReverseGrid" runat="server" SelectionMode="Single" KeyColumn="gcPaymentKey">
  <w:GridColumn runat="server" ID="gcPaymentKey" Bind="FeePayment.PaymentKey" HeaderText="Payment #" />
  <w:GridColumn runat="server" ID="gcPaymentMethod" Bind="FeePayment.PaymentMethod" HeaderText="Method" />
  <w:GridColumn runat="server" ID="gcPaymentAmount" Bind="FeePayment.PaymentAmount" HeaderText="Amount" />
  <w:GridColumn runat="server" ID="gcPaymentDate" Bind="FeePayment.PaymentDate" HeaderText="Payment Date" />
</w:Grid>
</w:GroupBox>
<w:NavigationBar ID="nbUseFeeReverseGrid" runat="server">
  <w:Button runat="server" ID="btnNext" Predefined="Next" Text="Next" Action="OnFeeReverseGridNext" />
  <w:Button runat="server" ID="btnClose" Predefined="Close" Action="OnFeeReverseClose" />
</w:NavigationBar>
</form>
</body>
</html>
