using System;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;


namespace Welririx.CDR.Use
{
	/// <summary>
	/// Pay Fee page listing the applicants of a use application.
	/// </summary>
	public class UseFeePayApplicantGrid : Welririx.UI.Web.Controls.Page
	{

		#region Controls

		protected  Welririx.UI.Web.Controls.NavigationBar NavigationBar1;
		protected  Welririx.UI.Web.Controls.EditBox ebApNumber;
		protected  Welririx.UI.Web.Controls.EditBox ebApplicationType;
		protected  Welririx.UI.Web.Controls.EditBox ebApplTypeDesc;
		protected  Welririx.UI.Web.Controls.Grid gApplicants;
		protected Welririx.UI.Web.Controls.GridColumn gcUseApplicantKey;
		protected Welririx.UI.Web.Controls.GroupBox GroupBox1;

		#endregion

		#region PageLoad

		/// <summary>
		/// No page-level work happens on load; the handler is still wired in InitializeComponent.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			
		}

		#endregion

		#region Base Class Override

		/// <summary>
		/// Designer setup runs before base.OnInit, so the header title and Load handler are in
		/// place before base initialization and before Load fires.
		/// </summary>
		protected override  void OnInit(EventArgs e)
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
			this.HeaderTitle = "Pay Fee - Applicants";
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion


	}
}
