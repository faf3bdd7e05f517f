/*
 * Code-behind for the fee payment page of a use application, holding the controls that show the
 * selected fees, at-cost fees, payments, applicants and the totals and balances. OnInit runs
 * InitializeComponent, which attaches Page_Load to the page's Load event and
 * ebTotalSelectedFees_TextChanged to the text box's TextChanged event.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Welririx.Core.Business;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;

namespace Welririx.CDR.Use
{
	/// <summary>
	/// Fee payment page of a use application.
	/// </summary>
	public class UseFeePayment :  Welririx.UI.Web.Controls.Page
	{

		#region Controls

		/// <summary>
		/// These protected fields are filled by ASP.NET from the page markup, matched to controls
		/// by ID, so a field renamed here must also be renamed in the .aspx file.
		/// </summary>
		protected  Welririx.UI.Web.Controls.NavigationBar NavigationBar1;
		protected  Welririx.UI.Web.Controls.EditBox ebTotalSelectedFees;
		protected  Welririx.UI.Web.Controls.EditBox ebOverPayments;
		protected  Welririx.UI.Web.Controls.EditBox ebAmountOwed;
		protected  Welririx.UI.Web.Controls.EditBox ebTotalPayments;
		protected  Welririx.UI.Web.Controls.EditBox ebBalance;
		protected  Welririx.UI.Web.Controls.Grid gFeePayments;
		protected  Welririx.UI.Web.Controls.Grid gFeePayGrid;
		protected  Welririx.UI.Web.Controls.GroupBox GroupBox1;
		protected  Welririx.UI.Web.Controls.EditBox ebApNumber;
		protected  Welririx.UI.Web.Controls.EditBox ebApplicationType;
		protected  Welririx.UI.Web.Controls.EditBox ebApplTypeDesc;
		protected Welririx.UI.Web.Controls.GroupBox Groupbox2;
		protected  Welririx.UI.Web.Controls.Grid gAtCostFees;
		protected  Welririx.UI.Web.Controls.EditBox ebTotalAtCostSelected;
		protected  Welririx.UI.Web.Controls.EditBox ebDepositBalance;
		protected Welririx.UI.Web.Controls.GroupBox Groupbox3;
		protected Welririx.UI.Web.Controls.Grid gApplicants;
		#endregion

		#region PageLoad

		private void Page_Load(object sender, System.EventArgs e)
		{
		}

		#endregion

		#region Base Class Override

		/// <summary>
		/// InitializeComponent runs before base.OnInit, so the Load handler is attached before the
		/// page reaches its Load stage.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			InitializeComponent();
			base.OnInit(e);
		}

		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.Load += new System.EventHandler(this.Page_Load);
			this.ebTotalSelectedFees.TextChanged += new System.EventHandler(this.ebTotalSelectedFees_TextChanged);

		}
		#endregion

		#region Controls Event Handlers

		/// <summary>
		/// Raised on a postback when the text of ebTotalSelectedFees has changed since the last
		/// render.
		/// </summary>
		private void ebTotalSelectedFees_TextChanged(object sender, System.EventArgs e)
		{
		}


		#endregion


	}

}
