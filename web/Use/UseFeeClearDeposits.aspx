<%@ Page Language="C#" AutoEventWireup="false" Inherits="Welririx.CDR.Use.UseFeeClearDeposits" %>
<html>
<body>
<form runat="server">
<w:GroupBox ID="GroupBox1" runat="server" Text="Application">
<table>
  <tr><td>Application #</td><td><w:EditBox ID="ebApNumber" runat="server" Bind="UseApplication.ApplicationNumber" ReadOnly="true" /></td></tr>
  <tr><td>Application Type</td><td><w:EditBox ID="ebApplicationType" runat="server" Bind="UseApplication.ApplicationType.ApplicationType" ReadOnly="true" /></td></tr>
  <tr><td>Description</td><td><w:EditBox ID="ebApplTypeDesc" runat="server" Bind="UseApplication.ApplicationType.Description" ReadOnly="true" /></td></tr>
</table>
</w:GroupBox>
<w:Grid ID="gDepositAccts" runat="server" SelectionMode="Multiple" KeyColumn="gcApplicationFeeKey" Rows="UseApplication.Application.GetDepositAccounts">
  <w:GridColumn runat="server" ID="gcApplicationFeeKey" Bind="ApplicationFeeKey" HeaderText="Fee #" />
  <w:GridColumn runat="server" ID="gcFeeDescription" Bind="FeeDescription" HeaderText="Deposit Account" />
  <w:GridColumn runat="server" ID="gcBalance" Bind="Balance" HeaderText="Remaining Balance" />
</w:Grid>
<w:GroupBox ID="Groupbox2" runat="server" Text="Clear Deposit">
<table>
  <tr><td>Budget #</td><td><w:EditBox ID="ebBudgetNo" runat="server" Bind="FeeTransaction.BudgetNumber" /></td></tr>
  <tr><td>Adjustment Reason</td><td><w:EditBox ID="ebAdjReason" runat="server" Bind="FeeTransaction.AdjustmentReason" /></td></tr>
  <tr><td>Authorization</td><td><w:EditBox ID="ebAuth" runat="server" Bind="FeeTransaction.Authorization" /></td></tr>
  <tr><td>Comments</td><td><w:EditBox ID="ebComments" runat="server" Bind="FeeTransaction.Comments" /></td></tr>
</table>
</w:GroupBox>
<w:NavigationBar ID="NBUseFeeClearDeposits" runat="server">
  <w:Button runat="server" ID="btnClear" Text="Clear" Action="OnClearDeposits" />
  <w:Button runat="server" ID="btnClose" Predefined="Close" />
</w:NavigationBar>
</form>
</body>
</html>
