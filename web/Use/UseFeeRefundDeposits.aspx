<%@ Page Language="C#" AutoEventWireup="false" Inherits="Welririx.CDR.Use.UseFeeRefundDeposits" %>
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
<w:Grid ID="gApplicants" runat="server" SelectionMode="Single">
  <w:GridColumn runat="server" ID="gcApplicantKey" HeaderText="Applicant #" />
  <w:GridColumn runat="server" ID="gcApplicantName" HeaderText="Name" />
</w:Grid>
<w:Grid ID="gDepositAccts" runat="server" SelectionMode="Multiple">
  <w:GridColumn runat="server" ID="gcApplicationFeeKey" HeaderText="Fee #" />
  <w:GridColumn runat="server" ID="gcFeeDescription" HeaderText="Deposit Account" />
  <w:GridColumn runat="server" ID="gcBalance" HeaderText="Remaining Balance" />
</w:Grid>
<w:GroupBox ID="Groupbox2" runat="server" Text="Refund Deposit">
<table>
  <tr><td>Adjustment Reason</td><td><w:EditBox ID="ebAdjReason" runat="server" /></td></tr>
  <tr><td>Authorization</td><td><w:EditBox ID="ebAuth" runat="server" /></td></tr>
  <tr><td>Comments</td><td><w:EditBox ID="ebComments" runat="server" /></td></tr>
</table>
</w:GroupBox>
<w:NavigationBar ID="NBUseFeeRefundDeposits" runat="server">
</w:NavigationBar>
</form>
</body>
</html>
