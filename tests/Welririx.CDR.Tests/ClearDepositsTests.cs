/*
 * Drives the deposit-clearing applet through the browser helper and checks both the rendered page
 * and the database. Clearing a selected deposit is expected to zero its balance and carry the same
 * amount to the overpayment transfer applet; pressing Clear with nothing selected must show a
 * message and write no fee transaction.
 */
using Xunit;

namespace Welririx.CDR.Tests
{
    /// <summary>
    /// Clear deposit accounts into the overpayments (UseFeeClearDepositsApplet).
    /// </summary>
    public class ClearDepositsTests : SiteTest
    {
        public ClearDepositsTests(Site site) : base(site)
        {
        }

        [Fact]
        public void ClearedDepositMovesItsBalanceToTheOverpayments()
        {
            Browser.Page page = Start("UseFeeClearDepositsApplet", 7);
            Assert.Contains("<td>Damage Deposit</td><td>500.00</td>", page.Html);

            // Only Damage Deposit is selected, so afterwards it reads 0.00 while the unselected
            // Cleaning Deposit keeps its 200.00.
            Browser.Page closed = page.Select("gDepositAccts", "Damage Deposit").Set("ebBudgetNo", "20-1000").Press("btnClear");

            Assert.Contains("closed", closed.Text);
            Browser.Page again = Start("UseFeeClearDepositsApplet", 7);
            Assert.Contains("<td>Damage Deposit</td><td>0.00</td>", again.Html);
            Assert.Contains("<td>Cleaning Deposit</td><td>200.00</td>", again.Html);
            // The 500.00 taken from Damage Deposit must reappear as the overpayment amount.
            Assert.Equal("500.00", Start("UseFeeTransferOverpaymentApplet", 7).Field("ebOverpaymentAmt"));
        }

        [Fact]
        public void ClearWithoutSelectionSaysSo()
        {
            Browser.Page page = Start("UseFeeClearDepositsApplet", 7).Press("btnClear");

            Assert.Contains("There are no selected deposits", page.Text);
            Assert.Equal(0m, Site.Number("SELECT COUNT(*) FROM fee_transactions"));
        }
    }
}
