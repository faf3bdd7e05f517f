/*
 * Code-behind for the receipt page shown after an overpayment refund: it declares title and value
 * labels for application, customer, address, amounts and transaction, plus a group box, and
 * attaches an empty Load handler. The applet fills the value labels by ID in InitialLoad when this
 * page is on top of its navigation stack.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Welririx.Core;

namespace Welririx.CDR.Use {
    public class UseFeeRefundOverpaymentReceipt : Welririx.UI.Web.Controls.Page {
        protected Welririx.UI.Web.Controls.NavigationBar nbUseFeeConfirmReceipt;
        protected Welririx.UI.Web.Controls.Label lbAPTitle;
        protected Welririx.UI.Web.Controls.Label lbAPNo;
        protected Welririx.UI.Web.Controls.Label lbAPTypeTitle;
        protected Welririx.UI.Web.Controls.Label lbAPType;
        protected Welririx.UI.Web.Controls.Label lbAPTypeDesc;
        protected Welririx.UI.Web.Controls.Label lbCustomerTitle;
        /// <summary>
        /// lbCustomer and lbAddr receive the name and multi-line address the applet builds from the
        /// applicant or from the refund transaction's contact.
        /// </summary>
        protected Welririx.UI.Web.Controls.Label lbCustomer;
        protected Welririx.UI.Web.Controls.Label lbAddrTitle;
        protected Welririx.UI.Web.Controls.Label lbAddr;
        protected Welririx.UI.Web.Controls.Label lbOverpayTitle;
        /// <summary>
        /// lbOverpayAmt shows the overpayment total the applet saved when the applicant page
        /// loaded.
        /// </summary>
        protected Welririx.UI.Web.Controls.Label lbOverpayAmt;
        protected Welririx.UI.Web.Controls.Label lbRefundAmtTitle;
        /// <summary>
        /// lbRefundAmt comes from the saved amount text under the billing license, and otherwise
        /// from the loaded refund transaction.
        /// </summary>
        protected Welririx.UI.Web.Controls.Label lbRefundAmt;
        protected Welririx.UI.Web.Controls.Label lbTransNoTitle;
        /// <summary>
        /// lbTransNo and lbTransDateTime are filled only without the billing license and only when
        /// the saved refund key is above 1.
        /// </summary>
        protected Welririx.UI.Web.Controls.Label lbTransNo;
        protected Welririx.UI.Web.Controls.Label lbTransDateTimeTitle;
        protected Welririx.UI.Web.Controls.Label lbTransDateTime;
        protected Welririx.UI.Web.Controls.GroupBox gbInfo;

        void Page_Load(object sender, System.EventArgs e) {
        }

        override protected void OnInit(EventArgs e){
           InitializeComponent();
           base.OnInit(e);
        }
    
        private void InitializeComponent() {        
           this.Load += new EventHandler(Page_Load);
        }

        public UseFeeRefundOverpaymentReceipt() {}

    }

}
