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
	///		Summary description for FeeConfirmGrid.
	/// </summary>
	public class UseFeeConfirmGrid : Welririx.UI.Web.Controls.Page
	{
		#region Resge elements of the Web Form Designer
		protected Welririx.UI.Web.Controls.NavigationBar NavigationBar1;
		protected Welririx.UI.Web.Controls.EditBox ebApNumber;
		protected Welririx.UI.Web.Controls.EditBox ebApplicationType;
		protected Welririx.UI.Web.Controls.EditBox ebApplTypeDesc;
		protected Welririx.UI.Web.Controls.GroupBox GroupBox1;
		/// <summary>
		/// The applet reads this grid by the ID gFeeConfirmGrid. It fills it with awaiting payments
		/// and takes the selected row's FeePayment.PaymentKey column.
		/// </summary>
		protected Welririx.UI.Web.Controls.Grid gFeeConfirmGrid;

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
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
	}
}
