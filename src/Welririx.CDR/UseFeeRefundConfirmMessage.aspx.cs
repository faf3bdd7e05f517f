/*
 * Code-behind for the refund confirmation popup. It declares tbFeeRefundConfirm, whose text the
 * applet fills with the available refund amount, and sets the title "Confirm Refund" both during
 * init and on load.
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

namespace Welririx.CDR 
{ 
	public class UseFeeRefundConfirmMessage:Welririx.UI.Web.Controls.Page
	{
		protected Welririx.UI.Web.Controls.TextButton tbFeeRefundConfirm;
		protected Welririx.UI.Web.Controls.NavigationBar NavigationBar1;
		protected Welririx.UI.Web.Controls.GroupBox GroupBox1;

		private void Page_Load(object sender,  System.EventArgs e)
		{
			this.HeaderTitle="Confirm Refund";
		}
		override protected void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}
		private void InitializeComponent() 
		{
			this.HeaderTitle="Confirm Refund";
			Load+=new System.EventHandler(Page_Load);

		}
	}
}
