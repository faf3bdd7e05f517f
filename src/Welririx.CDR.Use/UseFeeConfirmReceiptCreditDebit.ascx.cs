namespace Welririx.CDR.Use
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Welririx.UI.Web;
	using Welririx.UI.Web.Controls;

	/// <summary>
	///		Summary description for Fee_ConfirmReceiptCreditDebit.
	/// </summary>
	public abstract class UseConfirmReceiptCreditDebit : System.Web.UI.UserControl
    {
        /// <summary>
        /// Swapped in for both Credit and Debit payments. The class name differs from the file
        /// name, so markup inheriting it must name UseConfirmReceiptCreditDebit.
        /// </summary>
        protected Welririx.UI.Web.Controls.Label lbCheckAmtTitle;
        protected Welririx.UI.Web.Controls.Label lbCheckAmt;
        protected Welririx.UI.Web.Controls.Label lbAmtConfirmedTitle;
        protected Welririx.UI.Web.Controls.Label lbCardTypeTitle;
        protected Welririx.UI.Web.Controls.Label lbCardType;
        protected Welririx.UI.Web.Controls.Label lbCardAuthTitle;
        protected Welririx.UI.Web.Controls.Label lbCardAuth;
        protected Welririx.UI.Web.Controls.Label lbCardBankTitle;
        protected Welririx.UI.Web.Controls.Label lbCardBank;
        protected Welririx.UI.Web.Controls.Label lbCardNameTitle;
        protected Welririx.UI.Web.Controls.Label lbCardName;
        protected Welririx.UI.Web.Controls.Label lbExpireTitle;
        protected Welririx.UI.Web.Controls.Label lbExpire;
        protected Welririx.UI.Web.Controls.Label lbAmtConfirmed;
        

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
