<%@ Page Language="C#" AutoEventWireup="false" Inherits="Welririx.CDR.Use.UseFeeTransferOverpayment" %>
<html>
<body>
<form runat="server">
<w:GroupBox ID="GroupBox1" runat="server" Text="Transfer Overpayment">
<table>
  <tr><td>Application #</td><td><w:EditBox ID="ebApNumber" runat="server" Bind="UseApplication.ApplicationNumber" ReadOnly="true" /></td></tr>
  <tr><td>Application Type</td><td><w:EditBox ID="ebApplicationType" runat="server" Bind="UseApplication.ApplicationType.ApplicationType" ReadOnly="true" /></td></tr>
  <tr><td>Description</td><td><w:EditBox ID="ebApplTypeDesc" runat="server" Bind="UseApplication.ApplicationType.Description" ReadOnly="true" /></td></tr>
</table>
<table>
  <tr><td>Overpayment Amount</td><td><w:EditBox ID="ebOverpaymentAmt" runat="server" Bind="UseApplication.Application.TotalOverpayments" DataType="Decimal" ReadOnly="true" /></td></tr>
  <tr><td>Transfer To Application #</td><td><w:EditBox ID="ebTransferTo" runat="server" Bind="TransTo.ApplicationNumber" LookupAction="UseApplicationsPopup" /></td></tr>
  <tr><td>Transfer Amount</td><td><w:EditBox ID="ebTransferAmt" runat="server" Bind="FeeTransaction.Amount" DataType="Decimal" Required="true" /></td></tr>
  <tr><td>Adjustment Reason</td><td><w:EditBox ID="ebAdjReason" runat="server" Bind="FeeTransaction.AdjustmentReason" /></td></tr>
  <tr><td>Authorization</td><td><w:EditBox ID="ebAuth" runat="server" Bind="FeeTransaction.Authorization" /></td></tr>
  <tr><td>Comments</td><td><w:EditBox ID="ebComments" runat="server" Bind="FeeTransaction.Comments" /></td></tr>
</table>
</w:GroupBox>
<w:NavigationBar ID="nbUseFeeTransfer" runat="server">
  <w:Button runat="server" ID="btnTransfer" Text="Transfer" Action="OnFeeTransferOverpayment" />
  <w:Button runat="server" ID="btnClose" Predefined="Close" />
</w:NavigationBar>
</form>
</body>
</html>
