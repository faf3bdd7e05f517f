#region Using directives

using System;
using System.Web.UI.WebControls;

using Welririx.Core;
using Welririx.UI.Web.Controls;

#endregion

namespace Welririx.CDR.Use
{
    public class UseFeeClearDeposits : Page
	{
		protected Welririx.UI.Web.Controls.EditBox ebApNumber;
		protected Welririx.UI.Web.Controls.EditBox ebApplicationType;
		protected Welririx.UI.Web.Controls.EditBox ebApplTypeDesc;
		protected Welririx.UI.Web.Controls.GroupBox GroupBox1;
		protected Welririx.UI.Web.Controls.EditBox ebBudgetNo;
		protected Welririx.UI.Web.Controls.EditBox ebAdjReason;
		protected Welririx.UI.Web.Controls.EditBox ebAuth;
		protected Welririx.UI.Web.Controls.EditBox ebComments;
		protected Welririx.UI.Web.Controls.GroupBox Groupbox2;
		protected Welririx.UI.Web.Controls.Grid gDepositAccts;
		protected Welririx.UI.Web.Controls.NavigationBar NBUseFeeClearDeposits;

		/// <summary>
		/// OnLoad event handler.
		/// </summary>
		/// <param name="sender">The Sender.</param>
		/// <param name="e">The Event data.</param>
		private void Page_Load(System.Object sender, System.EventArgs e)
		{
            // InitializeComponent also sets this title. Page_Load runs later, so a change made
            // only there would be overwritten here.
            HeaderTitle = "Clear Deposit";
		}
		
        #region Web Form Designer generated code
		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// InitializeComponent runs first, so the Load handler is attached before base
			// initialization.
			base.OnInit(e);
		}
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            HeaderTitle = "Clear Deposit";
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
