<%@ Page Language="C#" AutoEventWireup="false" Inherits="Welririx.CDR.Use.UseAdjustFeeDetailBilling" %>
<html>
<body>
<form runat="server">
<w:GroupBox ID="gbFeeRefund" runat="server" Text="Fee">
<table>
  <tr><td>Fee</td><td><w:EditBox ID="ebFeeDescription" runat="server" /></td></tr>
  <tr><td>Quantity</td><td><w:EditBox ID="ebQtyDecVal" runat="server" DataType="Decimal" /></td></tr>
  <tr><td>Value</td><td><w:EditBox ID="ebValueDecVal" runat="server" DataType="Decimal" /></td></tr>
  <tr><td>Amount</td><td><w:EditBox ID="ebFeeAmount" runat="server" DataType="Decimal" /></td></tr>
  <tr><td>Destination Budget #</td><td><w:EditBox ID="ebDestBudgetNo" runat="server" /></td></tr>
  <tr><td>Comments</td><td><w:HTMLComments ID="ebComments" runat="server" /></td></tr>
</table>
</w:GroupBox>
<w:NavigationBar ID="nbAdjustFee" runat="server">
</w:NavigationBar>
</form>
</body>
</html>
