<%@ Page Language="C#" AutoEventWireup="false" Inherits="Welririx.UI.Web.Controls.Page" Title="Use Applications" %>
<html>
<body>
<form runat="server">
<w:Grid ID="gApplications" runat="server" SelectionMode="Single" KeyColumn="gcApplicationNumber" Rows="UseApplication.GetUseApplications">
  <w:GridColumn runat="server" ID="gcUseApplicationKey" Bind="UseApplication.UseApplicationKey" HeaderText="Key" />
  <w:GridColumn runat="server" ID="gcApplicationNumber" Bind="UseApplication.ApplicationNumber" HeaderText="Application #" />
  <w:GridColumn runat="server" ID="gcApplicationType" Bind="UseApplication.ApplicationType" HeaderText="Type" />
  <w:GridColumn runat="server" ID="gcDescription" Bind="UseApplication.Description" HeaderText="Description" />
</w:Grid>
<w:NavigationBar ID="nbPopup" runat="server">
  <w:Button runat="server" ID="btnSelect" Text="Select" Action="OnSelect" />
  <w:Button runat="server" ID="btnCancel" Text="Cancel" Action="OnCancel" />
</w:NavigationBar>
</form>
</body>
</html>
