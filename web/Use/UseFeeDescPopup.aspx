<%@ Page Language="C#" AutoEventWireup="false" Inherits="Welririx.UI.Web.Controls.Page" Title="Fee Types" %>
<html>
<body>
<form runat="server">
<w:Grid ID="gFeeTypes" runat="server" SelectionMode="Single" KeyColumn="APUSEFEETYPEKEY" Rows="FeeType.GetFeeTypes">
  <w:GridColumn runat="server" ID="APUSEFEETYPEKEY" Bind="FeeType.FeeTypeKey" HeaderText="Key" />
  <w:GridColumn runat="server" ID="gcFeeGroup" Bind="FeeType.FeeLibraryType.FeeGroup" HeaderText="Fee Group" />
  <w:GridColumn runat="server" ID="gcFeeDescription" Bind="FeeType.FeeLibraryType.FeeDescription" HeaderText="Description" />
  <w:GridColumn runat="server" ID="gcFeeCode" Bind="FeeType.FeeLibraryType.FeeCode" HeaderText="Fee Code" />
  <w:GridColumn runat="server" ID="gcValue" Bind="FeeType.Value" HeaderText="Value" />
</w:Grid>
<w:NavigationBar ID="nbPopup" runat="server">
  <w:Button runat="server" ID="btnSelect" Text="Select" Action="OnSelect" />
  <w:Button runat="server" ID="btnCancel" Text="Cancel" Action="OnCancel" />
</w:NavigationBar>
</form>
</body>
</html>
