<%@ Page Language="C#" AutoEventWireup="false" Inherits="Welririx.CDR.UseFeeRefundConfirmMessage" %>
<html>
<body>
<form runat="server">
<w:GroupBox ID="GroupBox1" runat="server" Text="Confirm Refund">
<w:TextButton ID="tbFeeRefundConfirm" runat="server" />
</w:GroupBox>
<w:NavigationBar ID="NavigationBar1" runat="server">
  <w:Button runat="server" ID="btnOK" Text="OK" Action="OnFeeRefundConfirmOK" />
  <w:Button runat="server" ID="btnCancel" Text="Cancel" Action="OnFeeRefundConfirmCancel" />
</w:NavigationBar>
</form>
</body>
</html>
