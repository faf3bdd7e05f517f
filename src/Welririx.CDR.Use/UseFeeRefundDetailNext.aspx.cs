/*
 * Code-behind for a fee refund detail page: it declares protected fields for a navigation bar, six
 * edit boxes and a group box, sets the page header title to "Fee Refund" and attaches a Load
 * handler that does nothing.
 */
using System;

namespace Welririx.CDR.Use{
  public class UseFeeRefundDetailNext : Welririx.UI.Web.Controls.Page{
    protected Welririx.UI.Web.Controls.NavigationBar nbFeeRefund;
    protected Welririx.UI.Web.Controls.EditBox ebFeeDescription;
    protected Welririx.UI.Web.Controls.EditBox ebFeeAmount;
    protected Welririx.UI.Web.Controls.EditBox ebRefundAmount;
    protected Welririx.UI.Web.Controls.EditBox ebAdjReason;
    protected Welririx.UI.Web.Controls.EditBox ebAuth;
    protected Welririx.UI.Web.Controls.EditBox ebComments;
    protected Welririx.UI.Web.Controls.GroupBox gbFeeRefund;

    void Page_Load(object sender, System.EventArgs e) {
    }

    /// <summary>
    /// InitializeComponent runs before base.OnInit, so the header title and Load handler are
    /// already set when the base initialization continues.
    /// </summary>
    override protected void OnInit(EventArgs e){
      InitializeComponent();
      base.OnInit(e);
    }

    private void InitializeComponent() {
       HeaderTitle = "Fee Refund";
       this.Load += new EventHandler(this.Page_Load);
    }

    public UseFeeRefundDetailNext() {}

   }
}
