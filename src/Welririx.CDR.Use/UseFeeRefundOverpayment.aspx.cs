/*
 * Code-behind for the refund detail step of the overpayment wizard driven by
 * UseFeeRefundOverpaymentApplet, which shows this page as UseFeeRefundOverpayment.aspx and fills
 * its controls from state; the page class itself only declares the controls and attaches an empty
 * Load handler.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace Welririx.CDR.Use {
    public class UseFeeRefundOverpayment : Welririx.UI.Web.Controls.Page {
        /// <summary>
        /// The applet looks up this navigation bar by ID in InitialLoad and removes either its Next
        /// button or its btnRefund button, depending on whether approval is required.
        /// </summary>
        protected Welririx.UI.Web.Controls.NavigationBar nbUseRefundOverpaymentDetail;
        protected Welririx.UI.Web.Controls.EditBox ebOverpaymentAmt;
        protected Welririx.UI.Web.Controls.EditBox ebAdjReason;
        protected Welririx.UI.Web.Controls.EditBox ebAuth;
        protected Welririx.UI.Web.Controls.EditBox ebComments;
        /// <summary>
        /// The applet's amount check attaches its "Invalid refund amount" message to this box by
        /// the ID ebRefundAmt.
        /// </summary>
        protected Welririx.UI.Web.Controls.EditBox ebRefundAmt;
        protected Welririx.UI.Web.Controls.GroupBox GroupBox1;

        void Page_Load(object sender, System.EventArgs e) {
        }

        override protected void OnInit(EventArgs e){
           InitializeComponent();
           base.OnInit(e);
        }
    
        private void InitializeComponent() {        
           this.Load += new EventHandler(Page_Load);
        }

        public UseFeeRefundOverpayment() {}

    }
}
