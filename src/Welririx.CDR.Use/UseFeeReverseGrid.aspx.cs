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
/// Summary description for UseFeeReverseGrid.
/// </summary>
	public class UseFeeReverseGrid : Welririx.UI.Web.Controls.Page
	{
		/// <summary>
		/// A Reference to the nbUseFeeReverseGrid web control.
		/// </summary>
		protected Welririx.UI.Web.Controls.NavigationBar nbUseFeeReverseGrid;
		/// <summary>
		/// A Reference to the ebApNumber web control.
		/// </summary>
		protected Welririx.UI.Web.Controls.EditBox ebApNumber;
		/// <summary>
		/// A Reference to the ebApplicationType web control.
		/// </summary>
		protected Welririx.UI.Web.Controls.EditBox ebApplicationType;
		/// <summary>
		/// A Reference to the ebApplTypeDesc web control.
		/// </summary>
		protected Welririx.UI.Web.Controls.EditBox ebApplTypeDesc;
		/// <summary>
		/// A Reference to the GroupBox1 web control.
		/// </summary>
		protected Welririx.UI.Web.Controls.GroupBox GroupBox1;
		/// <summary>
		/// A Reference to the gFeeReverseGrid web control.
		/// </summary>
		protected Welririx.UI.Web.Controls.Grid gFeeReverseGrid;
		
		/// <summary>
		/// Page_Load is empty. The edit boxes and gFeeReverseGrid are bound by ASP.NET to markup
		/// controls with matching IDs, so renaming a field requires renaming the control's ID.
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
			// Each request builds a new page instance, so this attaches the Load handler exactly
			// once per request.
			InitializeComponent();
			// The base class initializes after the handler is already attached.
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
