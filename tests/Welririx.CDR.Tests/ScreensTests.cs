/*
 * Opens seven pages directly by their .aspx path, without going through Start, and checks that
 * each page's markup holds the given text. For UseFeePayment that text is a field id rather than a
 * title.
 */
using Xunit;

namespace Welririx.CDR.Tests
{
    /// <summary>
    /// The screens that no applet of this code opens.
    /// </summary>
    public class ScreensTests : SiteTest
    {
        public ScreensTests(Site site) : base(site)
        {
        }

        [Theory]
        [InlineData("UseAdjustFeeDetail", "Edit Fee")]
        [InlineData("UseAdjustFeeDetailBilling", "Edit Fee")]
        [InlineData("UseFeePayApplicantGrid", "Pay Fee - Applicants")]
        [InlineData("UseFeePayGrid", "Pay Fee - Fees")]
        [InlineData("UseFeePayment", "ebTotalSelectedFees")]
        [InlineData("UseFeeSupervisor", "Supervisor Approval")]
        [InlineData("UseFeeRefundDeposits", "Refund Deposit")]
        public void ScreenOpensWithItsTitle(string page, string shown)
        {
            Assert.Contains(shown, Browser.Get("/Use/" + page + ".aspx").Html);
        }
    }
}
