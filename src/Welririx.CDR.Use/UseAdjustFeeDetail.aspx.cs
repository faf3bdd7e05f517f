#region Using directives

using System;

using Welririx.Core;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

#endregion Using directives

namespace Welririx.CDR.Use
{
	/// <summary>
	/// Page for Use. Adjust Fee.
	/// </summary>
	public class UseAdjustFeeDetail : Welririx.UI.Web.Controls.Page
	{
		protected Welririx.UI.Web.Controls.GroupBox gbFeeRefund;
		protected Welririx.UI.Web.Controls.EditBox ebFeeDescription;
		protected Welririx.UI.Web.Controls.NavigationBar nbAdjustFee;
		protected Welririx.UI.Web.Controls.EditBox ebQtyDecVal;
		protected Welririx.UI.Web.Controls.EditBox ebValueDecVal;
		protected Welririx.UI.Web.Controls.EditBox ebFeeAmount;
		protected Welririx.UI.Web.Controls.EditBox ebDestBudgetNo;
		protected Welririx.UI.Web.Controls.HTMLComments ebComments;

		#region Private methods
		/// <summary>
		/// Page_Load event handler.
		/// </summary>
		/// <param name="sender">The Sender.</param>
		/// <param name="e">The Event data.</param>
		private void Page_Load(System.Object sender, System.EventArgs e)
		{
		}

		#endregion Private methods

		#region Web Form Designer generated code
		/// <summary>
		/// Adjust Fee Detail Event OnInit.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// InitializeComponent runs before base.OnInit, so the header title is set and the Load
			// handler attached before base initialization continues.
			base.OnInit(e);
		}

		/// <summary>
		/// The title comes from the EditFeeTitle string in the Welririx.CDR resources, written into
		/// the local by reference.
		/// </summary>
		private void InitializeComponent()
		{
			string strLocTitle = "";

			Welririx.Core.ServerApplication.Strings.LoadStringFromResourceFile(ref strLocTitle, "EditFeeTitle", "Welririx.CDR");
			this.HeaderTitle = strLocTitle;

			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
