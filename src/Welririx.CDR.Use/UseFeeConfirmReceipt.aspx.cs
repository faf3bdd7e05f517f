/*
 * Hosts the receipt shown after a payment is confirmed. When this page is on top of the applet's
 * navigation stack, InitialLoad swaps in the receipt control that matches the payment method,
 * fills the customer and address labels from the payment's contact, and loads the fees grid. The
 * class itself only declares controls and sets the header title.
 */
namespace Welririx.CDR.Use
{
	using System;
	using System.ComponentModel;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Welririx.UI.Web;
	using Welririx.UI.Web.Controls;

	/// <summary>
	///		Summary description for FeeConfirmReceipt.
	/// </summary>
	public class UseFeeConfirmReceipt : Welririx.UI.Web.Controls.Page
	{
		#region Resge elements of the Web Form Designer
		protected Welririx.UI.Web.Controls.UserControlContainer uccFeePaymentSwap;
		protected Welririx.UI.Web.Controls.GroupBox gbPayment;
		/// <summary>
		/// LoadFeesGrid fills this grid from a four-column table of fee key, description, budget
		/// number and amount. Each amount is stored as its absolute value, so -25.00 shows as
		/// 25.00. The posted grid state is used when present, and this control otherwise.
		/// </summary>
		protected Welririx.UI.Web.Controls.Grid gFeesPaid;
		protected Welririx.UI.Web.Controls.Label lbCustomer;
		protected Welririx.UI.Web.Controls.Label lbCustomerTitle;
		protected Welririx.UI.Web.Controls.Label lbAPTitle;
		protected Welririx.UI.Web.Controls.Label lbAPNo;
		protected Welririx.UI.Web.Controls.Label lbAPTypeTitle;
		protected Welririx.UI.Web.Controls.Label lbAPType;
		protected Welririx.UI.Web.Controls.Label lbAPTypeDesc;
		protected Welririx.UI.Web.Controls.Label lbPaymentNoTitle;
		protected Welririx.UI.Web.Controls.Label lbPaymentNo;
		protected Welririx.UI.Web.Controls.Label lbPaymentDateTitle;
		protected Welririx.UI.Web.Controls.Label lbPaymentDate;
		protected Welririx.UI.Web.Controls.Label lbPaymentMethodTitle;
		protected Welririx.UI.Web.Controls.Label lbPaymentMethod;
		protected Welririx.UI.Web.Controls.Label lbAddrTitle;
		protected Welririx.UI.Web.Controls.Label lbAddr;
		protected Welririx.UI.Web.Controls.NavigationBar nbUseFeeConfirmReceipt;

		#endregion


		#region Page_Load
		private void Page_Load(object sender, System.EventArgs e)
		{
		}
		#endregion


		#region OnInit
		override protected void OnInit(EventArgs e)
		{
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			InitializeComponent();
			base.OnInit(e);
		}
		#endregion


		#region Web Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			HeaderTitle = "Payment Receipt";

			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
	}
}
