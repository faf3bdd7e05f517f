/*
 * Voids payment 3 of application 2 from the void grid. It then checks the stored status, that the
 * payment leaves the grid while payment 2 stays, and that pressing Void with nothing ticked
 * changes no payment.
 */
using Xunit;

namespace Welririx.CDR.Tests
{
    /// <summary>
    /// Void a payment awaiting confirmation (UseFeeVoidApplet).
    /// </summary>
    public class VoidTests : SiteTest
    {
        public VoidTests(Site site) : base(site)
        {
        }

        [Fact]
        public void VoidedPaymentLeavesTheAwaitingPayments()
        {
            Browser.Page grid = Start("UseFeeVoidApplet", 2);
            Assert.Contains("U-1002", grid.Field("ebApNumber"));

            Browser.Page closed = grid.Select("gFeeVoidGrid", "3").Press("btnVoid");

            Assert.Contains("closed", closed.Text);
            Assert.Equal("Voided", Site.Text("SELECT status FROM payments WHERE payment_key = 3"));
            Browser.Page again = Start("UseFeeVoidApplet", 2);
            Assert.DoesNotContain("<td>3</td>", again.Html);
            Assert.Contains("<td>2</td>", again.Html);
        }

        [Fact]
        public void VoidWithoutSelectionSaysSoAndStays()
        {
            Browser.Page page = Start("UseFeeVoidApplet", 2).Press("btnVoid");

            Assert.Contains("There is no selected payment", page.Text);
            Assert.Contains("gFeeVoidGrid", page.Html);
            // Every payment's status must still be empty after the refused void.
            Assert.Equal(0m, Site.Number("SELECT COUNT(*) FROM payments WHERE status <> ''"));
        }
    }
}
