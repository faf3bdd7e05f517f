/*
 * Ticks fees 18 and 19 of application 8 in the recalculation grid and reads their stored amounts
 * back by fee key, with fee 20 left out as a control. Without a selection, fee 18 keeps its 90.
 */
using Xunit;

namespace Welririx.CDR.Tests
{
    /// <summary>
    /// Recalculate unpaid fees from their fee types (UseFeeRecalculateApplet).
    /// </summary>
    public class RecalculateTests : SiteTest
    {
        public RecalculateTests(Site site) : base(site)
        {
        }

        private decimal Amount(int fee)
        {
            return Site.Number("SELECT amount FROM fees WHERE fee_key = @p0", fee);
        }

        [Fact]
        public void SelectedFeesTakeTheirTypesValueTimesQuantityWithTheMinimum()
        {
            Browser.Page page = Start("UseFeeRecalculateApplet", 8);

            // Both rows stay ticked only if the grid uses checkboxes; with a radio grid only the
            // last Select would remain.
            Browser.Page closed = page.Select("gFeeRecalcGrid", "18").Select("gFeeRecalcGrid", "19").Press("btnRecalculate");

            Assert.Contains("closed", closed.Text);
            Assert.Equal(120m, Amount(18));
            Assert.Equal(50m, Amount(19));
            Assert.Equal(210m, Amount(20));
        }

        [Fact]
        public void RecalculateWithoutSelectionSaysSo()
        {
            Browser.Page page = Start("UseFeeRecalculateApplet", 8).Press("btnRecalculate");

            Assert.Contains("There are no selected fees", page.Text);
            Assert.Equal(90m, Amount(18));
        }
    }
}
