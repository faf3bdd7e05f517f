/*
 * Code-behind for the refund deposit page: it declares the page's controls for the markup to bind
 * and sets the header title to "Refund Deposit". InitializeComponent sets the title and attaches
 * Page_Load before base.OnInit runs, and Page_Load sets the same title again.
 */
using  System;
using  System.Web;
using  System.Web.SessionState;
using  System.Web.UI;
using  System.Web.UI.WebControls;
using  System.Web.UI.HtmlControls;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web;
using Welririx.Core;
using Welririx.Core.AccessControl;


namespace Welririx.CDR.Use 
{ 
	public class UseFeeRefundDeposits:Welririx.UI.Web.Controls.Page
	{
		protected Welririx.UI.Web.Controls.EditBox ebApNumber;
		protected Welririx.UI.Web.Controls.EditBox ebApplicationType;
		protected Welririx.UI.Web.Controls.EditBox ebApplTypeDesc;
		protected Welririx.UI.Web.Controls.GroupBox Groupbox2;
		protected Welririx.UI.Web.Controls.EditBox ebAdjReason;
		protected Welririx.UI.Web.Controls.EditBox ebAuth;
		protected Welririx.UI.Web.Controls.EditBox ebComments;
		protected Welririx.UI.Web.Controls.GroupBox GroupBox1;
		protected Welririx.UI.Web.Controls.Grid gApplicants;
		protected Welririx.UI.Web.Controls.Grid gDepositAccts;
		protected Welririx.UI.Web.Controls.NavigationBar NBUseFeeRefundDeposits;

		private void Page_Load(object sender,  System.EventArgs e)
		{
			this.HeaderTitle="Refund Deposit";
		}
		override protected void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}
		private void InitializeComponent() 
		{
			this.HeaderTitle="Refund Deposit";
			Load+=new System.EventHandler(Page_Load);

		}
	}
}
