using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using Welririx.UI.Web;
using Welririx.UI.Web.Controls;

namespace Welririx.CDR.Use
{
/// <summary>
/// Summary description for UseFeeReverseDetail.
/// </summary>
	public class UseFeeReverseDetail : Welririx.UI.Web.Controls.Page
	{
		/// <summary>
		/// A Reference to the ebComments web control.
		/// </summary>
		protected Welririx.UI.Web.Controls.EditBox ebComments;
		/// <summary>
		/// A Reference to the ebAdjReason web control.
		/// </summary>
		protected Welririx.UI.Web.Controls.EditBox ebAdjReason;
		/// <summary>
		/// A Reference to the ebAuth web control.
		/// </summary>
		protected Welririx.UI.Web.Controls.EditBox ebAuth;
		/// <summary>
		/// A Reference to the nbFeePaymentReverse web control.
		/// </summary>
		protected Welririx.UI.Web.Controls.NavigationBar nbFeePaymentReverse;
		/// <summary>
		/// A Reference to the gbPayment web control.
		/// </summary>
		protected Welririx.UI.Web.Controls.GroupBox gbPayment;
		
		/// <summary>
		/// Page_Load is reached only through the subscription made in InitializeComponent. It is
		/// empty, and removing it requires removing that subscription as well.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// This method is used to override the OnInit of the page.
		/// </summary>
		/// <param name="e">The event args.</param>
		protected override void OnInit(System.EventArgs e)
		{
			// The Load handler is hooked during Init, which ASP.NET always runs before Load, so
			// Page_Load is called on the same request.
			InitializeComponent();
			// Runs after InitializeComponent, and this page sets no header title.
			base.OnInit(e);
		}

		/// <summary>
		/// This method initializes the page, including the page load event.
		/// </summary>
		void InitializeComponent()
		{
			this.Load += new System.EventHandler(this.Page_Load);
		}

	}
}
