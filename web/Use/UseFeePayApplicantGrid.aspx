<%@ Page Language="C#" AutoEventWireup="false" Inherits="Welririx.CDR.Use.UseFeePayApplicantGrid" %>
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
  <w:GridColumn runat="server" ID="gcUseApplicantKey" HeaderText="Applicant #" />
  <w:GridColumn runat="server" ID="gcApplicantName" HeaderText="Name" />
</w:Grid>
<w:NavigationBar ID="NavigationBar1" runat="server">
</w:NavigationBar>
</form>
</body>
</html>
