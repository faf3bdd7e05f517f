<%-- Part of the stand-in for the Welririx platform: the view of its generic search window. --%>
<%@ Page Language="C#" AutoEventWireup="false" Inherits="Welririx.UI.Web.Controls.Page" Title="Search" %>
<html>
<body>
<form runat="server">
<w:Grid ID="gSearch" runat="server" SelectionMode="Single">
</w:Grid>
<w:NavigationBar ID="nbSearch" runat="server">
  <w:Button runat="server" ID="btnSelect" Text="Select" Action="OnSelect" />
  <w:Button runat="server" ID="btnCancel" Text="Cancel" Action="OnCancel" />
</w:NavigationBar>
</form>
</body>
</html>
