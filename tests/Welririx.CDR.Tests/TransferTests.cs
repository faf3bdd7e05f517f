/*
 * Moves application 4's 50.00 overpayment to application 6, typed as U-1006, and compares the
 * overpayment each application shows afterwards. Overpayments reads that value from the applet's
 * start page.
 */
using Xunit;

namespace Welririx.CDR.Tests
{
    /// <summary>
    /// Transfer an overpayment to another use application (UseFeeTransferOverpaymentApplet).
    /// </summary>
    public class TransferTests : SiteTest
    {
        public TransferTests(Site site) : base(site)
        {
        }

        private string Overpayments(int application)
        {
            return Start("UseFeeTransferOverpaymentApplet", application).Field("ebOverpaymentAmt");
        }

        [Fact]
        public void TypedApplicationReceivesTheAmount()
        {
            Browser.Page page = Start("UseFeeTransferOverpaymentApplet", 4);
            Assert.Equal("50.00", page.Field("ebTransferAmt"));

            Browser.Page closed = page.Set("ebTransferTo", "U-1006").Set("ebTransferAmt", "30").Press("btnTransfer");

            Assert.Contains("closed", closed.Text);
            // Transferring 30 of the 50 leaves 20.00 on application 4 and puts 30.00 on
            // application 6.
            Assert.Equal("20.00", Overpayments(4));
            Assert.Equal("30.00", Overpayments(6));
        }

        [Fact]
        public void ApplicationPickedInThePopupReceivesTheAmount()
        {
            Browser.Page popup = Start("UseFeeTransferOverpaymentApplet", 4).Press("ebTransferTo_lookup");
            Assert.Contains("U-1003", popup.Text);

            Browser.Page page = popup.Select("gApplications", "U-1006").Press("btnSelect");
            Assert.Equal("U-1006", page.Field("ebTransferTo"));
            // The transfer amount is left at its default, so all 50 moves.
            page.Press("btnTransfer");

            Assert.Equal("0.00", Overpayments(4));
            Assert.Equal("50.00", Overpayments(6));
        }

        [Fact]
        public void WrongAmountOrApplicationMovesNothing()
        {
            // This page is reused: each Set below changes it in place, so the second press posts
            // the 10 and the unknown number together.
            Browser.Page page = Start("UseFeeTransferOverpaymentApplet", 4).Set("ebTransferTo", "U-1006");

            Assert.Contains("Invalid transfer amount", page.Set("ebTransferAmt", "60").Press("btnTransfer").Text);
            Assert.Contains("not found", page.Set("ebTransferAmt", "10").Set("ebTransferTo", "U-9999").Press("btnTransfer").Text);
            // Neither rejected press may change the source's overpayment.
            Assert.Equal("50.00", Overpayments(4));
        }
    }
}
