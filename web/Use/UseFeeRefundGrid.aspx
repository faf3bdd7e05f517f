<%@ Page Language="C#" AutoEventWireup="false" Inherits="Welririx.CDR.Use.UseFeeRefundGrid" %>
<html>
<body>
<form runat="server">
<w:GroupBox ID="GroupBox1" runat="server" Text="Fee Refund">
<table>
  <tr><td>Application #</td><td><w:EditBox ID="ebApNumber" runat="server" Bind="UseApplication.ApplicationNumber" ReadOnly="true" /></td></tr>
  <tr><td>Application Type</td><td><w:EditBox ID="ebApplicationType" runat="server" Bind="UseApplication.ApplicationType.ApplicationType" ReadOnly="true" /></td></tr>
  <tr><td>Description</td><td><w:EditBox ID="ebApplTypeDesc" runat="server" Bind="UseApplication.ApplicationType.Description" ReadOnly="true" /></td></tr>
</table>
<w:Grid ID="gFeeRefundGrid" runat="server" SelectionMode="Single" KeyColumn="gcApplicationFeeKey">
  <w:GridColumn runat="server" ID="gcApplicationFeeKey" Bind="Fee.ApplicationFeeKey" HeaderText="Fee #" />
  <w:GridColumn runat="server" ID="gcFeeDescription" Bind="Fee.FeeDescription" HeaderText="Description" />
  <w:GridColumn runat="server" ID="gcAmount" Bind="Amount" HeaderText="Amount" />
  <w:GridColumn runat="server" ID="gcPaid" Bind="Paid" HeaderText="Paid" />
</w:Grid>
</w:GroupBox>
<w:NavigationBar ID="nbUseFeeRefund" runat="server">
  <w:Button runat="server" ID="btnNext" Predefined="Next" Text="Next" Action="OnFeeRefundGridNext" />
  <w:Button runat="server" ID="btnClose" Predefined="Close" />
</w:NavigationBar>
</form>
</body>
</html>
