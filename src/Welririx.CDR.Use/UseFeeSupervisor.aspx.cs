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
/// Summary description for UseFeeSupervisor.
/// </summary>
	public class UseFeeSupervisor : Welririx.UI.Web.Controls.Page
	{
		/// <summary>
		/// A Reference to the nbFeeSupervisor web control.
		/// </summary>
		protected Welririx.UI.Web.Controls.NavigationBar nbFeeSupervisor;
		/// <summary>
		/// A Reference to the ebUserName web control.
		/// </summary>
		protected Welririx.UI.Web.Controls.EditBox ebUserName;
		/// <summary>
		/// A Reference to the HTMLSupervisorComments web control.
		/// </summary>
		protected Welririx.UI.Web.Controls.HTMLComments HTMLSupervisorComments;
		/// <summary>
		/// A Reference to the gbComments web control.
		/// </summary>
		protected Welririx.UI.Web.Controls.GroupBox gbComments;
		/// <summary>
		/// A Reference to the ebPassword web control.
		/// </summary>
		protected Welririx.UI.Web.Controls.EditBox ebPassword;
		/// <summary>
		/// A Reference to the gEscrowAccount web control.
		/// </summary>
		protected Welririx.UI.Web.Controls.Grid gEscrowAccount;
		/// <summary>
		/// A Reference to the gbFeeSupervisor web control.
		/// </summary>
		protected Welririx.UI.Web.Controls.GroupBox gbFeeSupervisor;
		
		/// <summary>
		/// Page_Load is reached only through the subscription in InitializeComponent and does
		/// nothing yet. gEscrowAccount and the other controls are bound from the markup by matching
		/// ID.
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
			// The header title and the Load handler are set before the base class initializes, so
			// both are ready before Load runs.
			InitializeComponent();
			// Keep this call after InitializeComponent, so the base class starts from a page whose
			// title is already assigned.
			base.OnInit(e);
		}

		/// <summary>
		/// This method initializes the page, including the header title and the page load event.
		/// </summary>
		void InitializeComponent()
		{
			this.HeaderTitle = "Supervisor Approval";
			this.Load += new System.EventHandler(this.Page_Load);
		}

	}
}
