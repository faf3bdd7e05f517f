/*
 * Exercises the confirmation applet: each test picks a payment in the grid, opens its detail with
 * Next, presses Confirm, and then checks both the page text and the payments table. A full
 * confirmation sets the payment date and drops the payment from the grid. A part confirmation
 * records the confirmed amount but leaves the date null. An amount past the payment is refused and
 * leaves the stored figures unchanged.
 */
using Xunit;

namespace Welririx.CDR.Tests
{
    /// <summary>
    /// Confirm a payment awaiting confirmation (UseFeeConfirmApplet).
    /// </summary>
    public class ConfirmTests : SiteTest
    {
        public ConfirmTests(Site site) : base(site)
        {
        }

        /// <summary>
        /// Selecting a row and pressing Next is the way the tests reach the amount field, so every
        /// confirming test goes through this helper.
        /// </summary>
        private Browser.Page Detail(string payment)
        {
            return Start("UseFeeConfirmApplet", 2).Select("gFeeConfirmGrid", payment).Press("btnNext");
        }

        [Fact]
        public void FullConfirmationPaysThePaymentAndShowsItsReceipt()
        {
            Browser.Page detail = Detail("2");
            // The proposed 150 equals the two receipt lines checked below, 100.00 plus 50.00.
            Assert.Equal("150", detail.Field("ucSwap$ebConfirmAmt"));

            Browser.Page receipt = detail.Press("btnConfirm");

            Assert.Contains("John Q. Smith", receipt.Text);
            Assert.Contains("12 Main St", receipt.Text);
            Assert.Contains("<td>Building Permit</td><td>10-4410</td><td>100.00</td>", receipt.Html);
            Assert.Contains("<td>Plan Review</td><td>10-4420</td><td>50.00</td>", receipt.Html);
            Assert.Equal(1m, Site.Number("SELECT COUNT(*) FROM payments WHERE payment_key = 2 AND payment_date IS NOT NULL"));
            // Once paid, payment 2 must no longer be listed, so no grid cell may hold 2.
            Assert.DoesNotContain("<td>2</td>", Start("UseFeeConfirmApplet", 2).Html);
        }

        [Fact]
        public void PartConfirmationKeepsThePaymentAwaiting()
        {
            Browser.Page receipt = Detail("3").Set("ucSwap$ebConfirmAmt", "100").Press("btnConfirm");

            Assert.Contains("Mary Jones", receipt.Text);
            Assert.Equal(100m, Site.Number("SELECT amount_confirmed FROM payments WHERE payment_key = 3 AND payment_date IS NULL"));
            // After 100 is confirmed, the detail is expected to propose 25 as what remains of
            // payment 3.
            Assert.Equal("25", Detail("3").Field("ucSwap$ebConfirmAmt"));
        }

        [Fact]
        public void AmountPastThePaymentIsRefused()
        {
            Browser.Page page = Detail("5").Set("ucSwap$ebConfirmAmt", "60").Press("btnConfirm");

            Assert.Contains("Invalid Confirmed Amount", page.Text);
            // A refused amount must leave the stored confirmed amount at its earlier 25.
            Assert.Equal(25m, Site.Number("SELECT amount_confirmed FROM payments WHERE payment_key = 5"));
        }

        [Fact]
        public void NextWithoutSelectionSaysSo()
        {
            Browser.Page page = Start("UseFeeConfirmApplet", 2).Press("btnNext");

            Assert.Contains("There is no selected payment", page.Text);
            // The grid still being on the page shows the applet stayed on the selection step
            // instead of moving to the detail.
            Assert.Contains("gFeeConfirmGrid", page.Html);
        }
    }
}
