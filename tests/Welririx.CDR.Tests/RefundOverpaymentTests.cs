/*
 * Refunds the overpayment of use application 4 and measures the sum of its RefundOverpayment
 * transactions, reading the amount still refundable from the detail page. The applicant grid
 * arrives with a row already ticked: Next works without any Select, and only Unselect produces the
 * no-applicant message.
 */
using Xunit;

namespace Welririx.CDR.Tests
{
    /// <summary>
    /// Refund an application's overpayment (UseFeeRefundOverpaymentApplet).
    /// </summary>
    public class RefundOverpaymentTests : SiteTest
    {
        public RefundOverpaymentTests(Site site) : base(site)
        {
        }

        private decimal Refunded()
        {
            return Site.Number("SELECT TOTAL(amount) FROM fee_transactions WHERE transaction_type = 'RefundOverpayment' AND application_key = 4");
        }

        [Fact]
        public void RefundToTheResponsibleAccountHolderShowsItsReceipt()
        {
            Assert.DoesNotContain("Responsible Account Holder", Start("UseFeeRefundOverpaymentApplet", 5).Html);
            Browser.Page applicants = Start("UseFeeRefundOverpaymentApplet", 4);
            Browser.Page detail = applicants.Press("btnNext");
            Assert.Equal("50.00", detail.Field("ebOverpaymentAmt"));

            // Refunding 30 of the 50.00 shown leaves 20.00, which the reopened detail page checks
            // at the end.
            Browser.Page receipt = detail.Set("ebRefundAmt", "30").Press("btnRefund");

            Assert.Contains("Linda Green", receipt.Text);
            Assert.Contains("PO Box 99", receipt.Text);
            string number = Site.Text("SELECT refund_transaction_number FROM refund_transactions WHERE application_key = 4 AND amount = 30");
            // The receipt must show the transaction number stored for this refund.
            Assert.Contains("<span id=\"lbTransNo\">" + number + "</span>", receipt.Html);
            Assert.Equal(30m, Refunded());
            Assert.Equal("20.00", Start("UseFeeRefundOverpaymentApplet", 4).Press("btnNext").Field("ebOverpaymentAmt"));
        }

        [Fact]
        public void ApprovalRequiredAsksForTheSupervisor()
        {
            // The next test's reset undoes this setting change by copying the sample database
            // back.
            Site.Execute("UPDATE settings SET value = '1' WHERE name = 'RefundOverpaymentsRequiresApproval'");
            Browser.Page detail = Start("UseFeeRefundOverpaymentApplet", 4).Select("gApplicants", "Robert A Brown").Press("btnNext");
            Assert.DoesNotContain("btnRefund", detail.Html);

            // With approval required, the detail page has no refund button and Next leads to the
            // supervisor page. The approved refund takes the whole 50 because no amount is set.
            Browser.Page supervisor = detail.Press("btnNext");
            Assert.Contains("Supervisor user name is required", supervisor.Press("btnRefund").Text);
            Assert.Contains("Invalid Password", supervisor.Set("ebUserName", "super").Set("ebPassword", "x").Press("btnRefund").Text);
            Assert.Equal(0m, Refunded());
            Browser.Page receipt = supervisor.Set("ebUserName", "super").Set("ebPassword", "super123").Press("btnRefund");

            Assert.Contains("Robert A. Brown", receipt.Text);
            Assert.Equal(50m, Refunded());
        }

        [Fact]
        public void AmountOutsideTheOverpaymentsIsRefused()
        {
            Assert.Contains("There is no selected applicant", Start("UseFeeRefundOverpaymentApplet", 4).Unselect("gApplicants").Press("btnNext").Text);
            Browser.Page detail = Start("UseFeeRefundOverpaymentApplet", 4).Press("btnNext");

            // 60 is above the 50.00 overpayment, so nothing is written.
            Assert.Contains("Invalid refund amount", detail.Set("ebRefundAmt", "60").Press("btnRefund").Text);
            Assert.Equal(0m, Refunded());
        }
    }
}
