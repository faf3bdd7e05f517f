/*
 * Code-behind for a fee refund grid page: it declares protected fields for a navigation bar, three
 * application edit boxes, a group box and the gFeeRefundGrid grid, and attaches a Load handler
 * that does nothing.
 */
using System;

namespace Welririx.CDR.Use{
 public class UseFeeRefundGrid : Welririx.UI.Web.Controls.Page {
    protected Welririx.UI.Web.Controls.NavigationBar nbUseFeeRefund;
    protected Welririx.UI.Web.Controls.EditBox ebApNumber;
    protected Welririx.UI.Web.Controls.EditBox ebApplicationType;
    protected Welririx.UI.Web.Controls.EditBox ebApplTypeDesc;
    protected Welririx.UI.Web.Controls.GroupBox GroupBox1;
    protected Welririx.UI.Web.Controls.Grid gFeeRefundGrid;

    void Page_Load(object sender, System.EventArgs e) {
    }
    /// <summary>
    /// The Load handler is wired before base.OnInit runs; no header title is set on this page.
    /// </summary>
    override protected void OnInit(EventArgs e){
      InitializeComponent();
      base.OnInit(e);
    }

    private void InitializeComponent() {        
       this.Load += new EventHandler(Page_Load);
    }

    public UseFeeRefundGrid() {}
    }
}
