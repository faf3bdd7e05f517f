<%@ Page Language="C#" AutoEventWireup="false" Inherits="Welririx.CDR.Use.UseFeePayGrid" %>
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
<w:Grid ID="gFeePayGrid" runat="server" SelectionMode="Multiple">
  <w:GridColumn runat="server" ID="gcApplicationFeeKey" HeaderText="Fee #" />
  <w:GridColumn runat="server" ID="gcFeeDescription" HeaderText="Description" />
  <w:GridColumn runat="server" ID="gcUnpaidAmt" HeaderText="Unpaid Amount" />
</w:Grid>
<w:NavigationBar ID="NavigationBar1" runat="server">
</w:NavigationBar>
</form>
</body>
</html>
