<%@ Page Language="C#" AutoEventWireup="false" Inherits="Welririx.UI.Web.Controls.Page" Title="Recalculate Fees" %>
<html>
<body>
<form runat="server">
<w:GroupBox ID="GroupBox1" runat="server" Text="Recalculate Fees">
<table>
  <tr><td>Application #</td><td><w:EditBox ID="ebApNumber" runat="server" Bind="UseApplication.ApplicationNumber" ReadOnly="true" /></td></tr>
  <tr><td>Application Type</td><td><w:EditBox ID="ebApplicationType" runat="server" Bind="UseApplication.ApplicationType.ApplicationType" ReadOnly="true" /></td></tr>
  <tr><td>Description</td><td><w:EditBox ID="ebApplTypeDesc" runat="server" Bind="UseApplication.ApplicationType.Description" ReadOnly="true" /></td></tr>
</table>
<w:Grid ID="gFeeRecalcGrid" runat="server" SelectionMode="Multiple" KeyColumn="gcApplicationFeeKey">
  <w:GridColumn runat="server" ID="gcApplicationFeeKey" Bind="Fee.ApplicationFeeKey" HeaderText="Fee #" />
  <w:GridColumn runat="server" ID="gcFeeDescription" Bind="Fee.FeeDescription" HeaderText="Description" />
  <w:GridColumn runat="server" ID="gcQuantity" Bind="Fee.Quantity" HeaderText="Quantity" />
  <w:GridColumn runat="server" ID="gcValue" Bind="Fee.Value" HeaderText="Value" />
  <w:GridColumn runat="server" ID="gcAmount" Bind="Amount" HeaderText="Amount" />
</w:Grid>
</w:GroupBox>
<w:NavigationBar ID="nbFeeRecalculate" runat="server">
  <w:Button runat="server" ID="btnRecalculate" Text="Recalculate" Action="OnFeeRecalculate" />
  <w:Button runat="server" ID="btnClose" Predefined="Close" Action="OnFeeRecalcClose" />
</w:NavigationBar>
</form>
</body>
</html>
