/*
 * Reverses payment 10 of application 5 and checks the effect across other applets. The reversal's
 * reason is stored, the payment leaves the reverse grid while payment 9 stays, the refund applet
 * stops listing Street Closure but still lists Event Permit, and the transfer applet shows no
 * overpayment left.
 */
using Xunit;

namespace Welririx.CDR.Tests
{
    /// <summary>
    /// Reverse a paid payment (UseFeeReverseApplet).
    /// </summary>
    public class ReverseTests : SiteTest
    {
        public ReverseTests(Site site) : base(site)
        {
        }

        [Fact]
        public void ReversedPaymentNoLongerPaysItsFeesNorItsOverpayment()
        {
            Browser.Page detail = Start("UseFeeReverseApplet", 5).Select("gFeeReverseGrid", "10").Press("btnNext");

            Browser.Page closed = detail.Set("ebAdjReason", "Bounced").Set("ebAuth", "A1").Press("btnReverse");

            Assert.Contains("closed", closed.Text);
            Assert.Equal("Bounced", Site.Text("SELECT adjustment_reason FROM fee_transactions WHERE transaction_type = 'ReversePayment' AND payment_key = 10"));
            Browser.Page grid = Start("UseFeeReverseApplet", 5);
            Assert.DoesNotContain("<td>10</td>", grid.Html);
            Assert.Contains("<td>9</td>", grid.Html);
            Browser.Page paidFees = Start("UseFeeRefundApplet", 5);
            Assert.DoesNotContain("Street Closure", paidFees.Html);
            Assert.Contains("Event Permit", paidFees.Html);
            Assert.Equal("0.00", Start("UseFeeTransferOverpaymentApplet", 5).Field("ebOverpaymentAmt"));
        }

        [Fact]
        public void NextWithoutSelectionSaysSo()
        {
            // With no row ticked, the page keeps its grid and shows the message instead of moving
            // on.
            Browser.Page page = Start("UseFeeReverseApplet", 5).Press("btnNext");

            Assert.Contains("There is no selected payment", page.Text);
            Assert.Contains("gFeeReverseGrid", page.Html);
        }
    }
}
