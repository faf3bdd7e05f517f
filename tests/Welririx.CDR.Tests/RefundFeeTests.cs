/*
 * Refunds paid fees 7, 8 and 9 of application 3 and measures the result as the sum of RefundFee
 * transactions for each fee. Detail ticks a fee in the refund grid and presses Next to reach its
 * detail page. Fee 8 needs a further Next to the supervisor page, and fee 9 goes through a
 * confirmation popup.
 */
using Xunit;

namespace Welririx.CDR.Tests
{
    /// <summary>
    /// Refund a paid fee (UseFeeRefundApplet), with and without supervisor approval.
    /// </summary>
    public class RefundFeeTests : SiteTest
    {
        public RefundFeeTests(Site site) : base(site)
        {
        }

        private Browser.Page Detail(string fee)
        {
            return Start("UseFeeRefundApplet", 3).Select("gFeeRefundGrid", fee).Press("btnNext");
        }

        private decimal Refunded(int fee)
        {
            // SQLite's TOTAL gives 0.0 when no row matches, so an untouched fee reads as 0 rather
            // than null.
            return Site.Number("SELECT TOTAL(amount) FROM fee_transactions WHERE transaction_type = 'RefundFee' AND fee_key = @p0", fee);
        }

        [Fact]
        public void RefundableFeeIsRefundedFromTheDetailPage()
        {
            Browser.Page detail = Detail("7");
            Assert.Equal("100.00", detail.Field("ebRefundAmount"));

            Browser.Page closed = detail.Set("ebRefundAmount", "40").Set("ebAdjReason", "Overcharged").Press("btnRefund");

            Assert.Contains("closed", closed.Text);
            Assert.Equal(40m, Refunded(7));
            // The grid row then shows the paid 100.00 and the 60.00 left, which is 100 minus the
            // 40 refunded.
            Assert.Contains("<td>7</td><td>Building Permit</td><td>100.00</td><td>60.00</td>", Start("UseFeeRefundApplet", 3).Html);
        }

        [Fact]
        public void AmountAboveWhatWasPaidIsRefused()
        {
            Browser.Page page = Detail("7").Set("ebRefundAmount", "150").Press("btnRefund");

            Assert.Contains("Invalid Refund Amount", page.Text);
            Assert.Equal(0m, Refunded(7));
            Assert.Contains("There is no fee selected", Start("UseFeeRefundApplet", 3).Press("btnNext").Text);
        }

        [Fact]
        public void NonRefundableFeeNeedsASupervisorAndItsPassword()
        {
            Browser.Page supervisor = Detail("8").Press("btnNext");
            Assert.Contains("ebPassword", supervisor.Html);

            Assert.Contains("A supervisor user name is required", supervisor.Press("btnRefund").Text);
            Assert.Contains("does not belong to a supervisor", supervisor.Set("ebUserName", "clerk").Set("ebPassword", "clerk123").Press("btnRefund").Text);
            // Set edits the supervisor page in place, so the user name set here is posted again.
            // The next attempt, on wrong, only changes the password and relies on the user name
            // that the returned form carries.
            Browser.Page wrong = supervisor.Set("ebUserName", "super").Set("ebPassword", "wrong").Press("btnRefund");
            Assert.Contains("Invalid Password", wrong.Text);
            Assert.Equal(0m, Refunded(8));

            Browser.Page closed = wrong.Set("ebPassword", "super123").Press("btnRefund");

            Assert.Contains("closed", closed.Text);
            Assert.Equal(50m, Refunded(8));
            Assert.Equal("super", Site.Text("SELECT supervisor FROM fee_transactions WHERE fee_key = 8"));
        }

        [Fact]
        public void DiscountLeavesLessToRefundAndThePopupRefundsThat()
        {
            Browser.Page popup = Detail("9").Press("btnRefund");
            // Pressing Refund first brings up a popup offering 80; no transaction is written until
            // OK is pressed.
            Assert.Contains("80", popup.Text);
            Assert.Contains("can be refunded", popup.Text);
            Assert.Equal(0m, Refunded(9));

            Browser.Page closed = popup.Press("btnOK");

            Assert.Contains("closed", closed.Text);
            Assert.Equal(80m, Refunded(9));
        }
    }
}
