<%@ Page Language="C#" AutoEventWireup="false" Inherits="Welririx.CDR.Use.UseFeeRefundOverpaymentApplicant" %>
<html>
<body>
<form runat="server">
<w:GroupBox ID="GroupBox1" runat="server" Text="Refund Overpayment - Applicant">
<table>
  <tr><td>Application #</td><td><w:EditBox ID="ebApNumber" runat="server" Bind="UseApplication.ApplicationNumber" ReadOnly="true" /></td></tr>
  <tr><td>Application Type</td><td><w:EditBox ID="ebApplicationType" runat="server" Bind="UseApplication.ApplicationType.ApplicationType" ReadOnly="true" /></td></tr>
  <tr><td>Description</td><td><w:EditBox ID="ebApplTypeDesc" runat="server" Bind="UseApplication.ApplicationType.Description" ReadOnly="true" /></td></tr>
</table>
<w:Grid ID="gApplicants" runat="server" SelectionMode="Single" KeyColumn="gcApplicantKey">
  <w:GridColumn runat="server" ID="gcApplicantKey" Bind="ApplicantKey" HeaderText="Applicant #" />
  <w:GridColumn runat="server" ID="gcApplicantName" Bind="ApplicantName" HeaderText="Name" />
  <w:GridColumn runat="server" ID="gcPrimaryApplicant" Bind="PrimaryApplicant" HeaderText="Primary Applicant" />
  <w:GridColumn runat="server" ID="gcRespAccountHolder" Bind="RespAccountHolder" HeaderText="Responsible Account Holder" />
</w:Grid>
</w:GroupBox>
<w:NavigationBar ID="nbUseRefundOverpayment" runat="server">
  <w:Button runat="server" ID="btnNext" Predefined="Next" Text="Next" Action="OnRefundOverpaymentApplicantNext" />
  <w:Button runat="server" ID="btnClose" Predefined="Close" Action="OnRefundOverpaymentClose" />
</w:NavigationBar>
</form>
</body>
</html>
