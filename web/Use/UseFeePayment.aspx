<%@ Page Language="C#" AutoEventWireup="false" Inherits="Welririx.CDR.Use.UseFeePayment" %>
<html>
<body>
<form runat="server">
<w:GroupBox ID="GroupBox1" runat="server" Text="Application">
<table>
  <tr><td>Application #</td><td><w:EditBox ID="ebApNumber" runat="server" ReadOnly="true" /></td></tr>
  <tr><td>Application Type</td><td><w:EditBox ID="ebApplicationType" runat="server" ReadOnly="true" /></td></tr>
  <tr><td>Description</td><td><w:EditBox ID="ebApplTypeDesc" runat="server" ReadOnly="true" /></td></tr>
</table>
</w:GroupBox>
<w:GroupBox ID="Groupbox2" runat="server" Text="Fees">
<w:Grid ID="gFeePayGrid" runat="server" SelectionMode="Multiple">
  <w:GridColumn runat="server" ID="gcFeeDescription" HeaderText="Description" />
  <w:GridColumn runat="server" ID="gcAmount" HeaderText="Amount" />
</w:Grid>
<w:Grid ID="gAtCostFees" runat="server" SelectionMode="Multiple">
  <w:GridColumn runat="server" ID="gcAtCostDescription" HeaderText="At Cost Fee" />
  <w:GridColumn runat="server" ID="gcAtCostAmount" HeaderText="Amount" />
</w:Grid>
<table>
  <tr><td>Total Selected Fees</td><td><w:EditBox ID="ebTotalSelectedFees" runat="server" DataType="Decimal" /></td></tr>
  <tr><td>Total At Cost Selected</td><td><w:EditBox ID="ebTotalAtCostSelected" runat="server" DataType="Decimal" /></td></tr>
  <tr><td>Overpayments</td><td><w:EditBox ID="ebOverPayments" runat="server" DataType="Decimal" /></td></tr>
  <tr><td>Deposit Balance</td><td><w:EditBox ID="ebDepositBalance" runat="server" DataType="Decimal" /></td></tr>
  <tr><td>Amount Owed</td><td><w:EditBox ID="ebAmountOwed" runat="server" DataType="Decimal" /></td></tr>
  <tr><td>Total Payments</td><td><w:EditBox ID="ebTotalPayments" runat="server" DataType="Decimal" /></td></tr>
  <tr><td>Balance</td><td><w:EditBox ID="ebBalance" runat="server" DataType="Decimal" /></td></tr>
</table>
</w:GroupBox>
<w:GroupBox ID="Groupbox3" runat="server" Text="Payments">
<w:Grid ID="gFeePayments" runat="server" SelectionMode="Single">
  <w:GridColumn runat="server" ID="gcPaymentMethod" HeaderText="Method" />
  <w:GridColumn runat="server" ID="gcPaymentAmount" HeaderText="Amount" />
</w:Grid>
<w:Grid ID="gApplicants" runat="server" SelectionMode="Single">
  <w:GridColumn runat="server" ID="gcApplicantName" HeaderText="Applicant" />
</w:Grid>
</w:GroupBox>
<w:NavigationBar ID="NavigationBar1" runat="server">
</w:NavigationBar>
</form>
</body>
</html>
