<%@ Page Language="C#" AutoEventWireup="false" Inherits="Welririx.CDR.Use.UseFeeRefundSupervisor" %>
<html>
<body>
<form runat="server">
<w:GroupBox ID="gbFeeRefundSupervisor" runat="server" Text="Supervisor">
<table>
  <tr><td>User Name</td><td><w:EditBox ID="ebUserName" runat="server" Bind="SupervisorApproval.Supervisor.UserName" /></td></tr>
  <tr><td>Password</td><td><w:EditBox ID="ebPassword" runat="server" TextMode="Password" /></td></tr>
</table>
</w:GroupBox>
<w:GroupBox ID="gbComments" runat="server" Text="Comments">
<w:HTMLComments ID="HTMLSupervisorComments" runat="server" Bind="SupervisorApproval.Comments" />
</w:GroupBox>
<w:NavigationBar ID="nbFeeRefundSupervisor" runat="server">
  <w:Button runat="server" ID="btnPrevious" Predefined="Previous" Text="Previous" Action="OnFeeRefundPrevious" />
  <w:Button runat="server" ID="btnRefund" Text="Refund" Action="OnFeeRefund" />
  <w:Button runat="server" ID="btnClose" Predefined="Close" />
</w:NavigationBar>
</form>
</body>
</html>
