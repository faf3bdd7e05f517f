<%@ Page Language="C#" AutoEventWireup="false" Inherits="Welririx.CDR.Use.UseFeeSupervisor" %>
<html>
<body>
<form runat="server">
<w:GroupBox ID="gbFeeSupervisor" runat="server" Text="Supervisor">
<table>
  <tr><td>User Name</td><td><w:EditBox ID="ebUserName" runat="server" /></td></tr>
  <tr><td>Password</td><td><w:EditBox ID="ebPassword" runat="server" TextMode="Password" /></td></tr>
</table>
<w:Grid ID="gEscrowAccount" runat="server" SelectionMode="Single">
  <w:GridColumn runat="server" ID="gcFeeDescription" HeaderText="Escrow Account" />
  <w:GridColumn runat="server" ID="gcBalance" HeaderText="Balance" />
</w:Grid>
</w:GroupBox>
<w:GroupBox ID="gbComments" runat="server" Text="Comments">
<w:HTMLComments ID="HTMLSupervisorComments" runat="server" />
</w:GroupBox>
<w:NavigationBar ID="nbFeeSupervisor" runat="server">
</w:NavigationBar>
</form>
</body>
</html>
