/*
 * Code-behind for the applicant step of the overpayment wizard: it declares the navigation bar,
 * three application edit boxes, a group box and the applicant grid, and attaches an empty Load
 * handler.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace Welririx.CDR.Use{
 public class UseFeeRefundOverpaymentApplicant : Welririx.UI.Web.Controls.Page {
    protected Welririx.UI.Web.Controls.NavigationBar nbUseRefundOverpayment;
    protected Welririx.UI.Web.Controls.EditBox ebApNumber;
    protected Welririx.UI.Web.Controls.EditBox ebApplicationType;
    protected Welririx.UI.Web.Controls.EditBox ebApplTypeDesc;
    protected Welririx.UI.Web.Controls.GroupBox GroupBox1;
    /// <summary>
    /// The applet reads this grid's state by the ID gApplicants to get the selected ApplicantKey,
    /// and also passes the grid when it shows or hides the responsible account holder column.
    /// </summary>
    protected Welririx.UI.Web.Controls.Grid gApplicants;

    void Page_Load(object sender, System.EventArgs e) {
    }
    override protected void OnInit(EventArgs e){
      InitializeComponent();
      base.OnInit(e);
    }

    private void InitializeComponent() {        
       this.Load += new EventHandler(Page_Load);
    }

    public UseFeeRefundOverpaymentApplicant() {}

   }
}
