<%@ Page Language="C#" AutoEventWireup="false" Inherits="Welririx.CDR.Use.UseFeeCreate" %>
<html>
<body>
<form runat="server">
<w:GroupBox ID="Groupbox2" runat="server" Text="Fee">
<table>
  <tr><td>Fee Group</td><td><w:EditBox ID="ebFeeGroup" runat="server" Bind="Fee.FeeGroupCode" LookupAction="OnFeeGroupPopup" /></td></tr>
  <tr><td>Fee Description</td><td><w:EditBox ID="ebFeeDescription" runat="server" Bind="Fee.FeeDescription" Action="OnFeeTextChange" LookupAction="OnFeeDescPopup" /></td></tr>
  <tr><td>Fee Code</td><td><w:EditBox ID="ebFeeCode" runat="server" Bind="Fee.FeeCode" Action="OnFeeTextChange" /></td></tr>
  <tr><td>Quantity</td><td><w:EditBox ID="ebQtyDecVal" runat="server" Bind="Fee.Quantity" DataType="Decimal" Action="OnQtyChange" /></td></tr>
  <tr><td>Value</td><td><w:EditBox ID="ebValueDecVal" runat="server" Bind="Fee.Value" DataType="Decimal" Action="OnValueChange" /></td></tr>
  <tr><td>Amount</td><td><w:EditBox ID="ebFeeAmount" runat="server" Bind="Fee.TotalAmount" DataType="Decimal" /></td></tr>
  <tr><td>Waive</td><td><w:DropDownBox ID="ddbWaive" runat="server" Action="OnWaivedDropDownSelectionChanged">
    <w:DropDownItem runat="server" Text="None" Value="None" />
    <w:DropDownItem runat="server" Text="Waive" Value="Waive" />
    <w:DropDownItem runat="server" Text="Waive and Hide" Value="WaiveHide" />
  </w:DropDownBox></td></tr>
  <tr><td></td><td><w:CheckBox ID="cbWaived" runat="server" Text="Waived" Action="OnWaivedCheckboxChange" /></td></tr>
  <tr><td></td><td><w:CheckBox ID="cbLien" runat="server" Text="Lien" Bind="Fee.IsLien" /></td></tr>
</table>
</w:GroupBox>
<w:GroupBox ID="Groupbox3" runat="server" Text="Comments">
<w:HTMLComments ID="hcComments" runat="server" Bind="Fee.Comments" />
</w:GroupBox>
<w:NavigationBar ID="NavigationBar1" runat="server">
  <w:Button runat="server" ID="btnSave" Text="Save" Action="OnUseFeeCreate" />
  <w:Button runat="server" ID="btnSaveClose" Text="Save & Close" Action="OnSaveAndClose" />
  <w:Button runat="server" ID="btnClose" Predefined="Close" Action="CloseUseFeeCreateWindow" />
</w:NavigationBar>
</form>
</body>
</html>
