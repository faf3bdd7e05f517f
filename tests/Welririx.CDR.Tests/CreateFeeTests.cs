/*
 * Drives the fee creation applet for use applications 2 and 6 through the site's browser, then
 * checks what it saved by counting matching rows of fees. Typed fills in the description without
 * posting and then posts a change of the fee code, so each test starts from the page the server
 * returns after handling that code.
 */
using Xunit;

namespace Welririx.CDR.Tests
{
    /// <summary>
    /// Create a fee on a use application (UseFeeCreateApplet).
    /// </summary>
    public class CreateFeeTests : SiteTest
    {
        public CreateFeeTests(Site site) : base(site)
        {
        }

        private Browser.Page Typed(int application, string description, string code)
        {
            return Start("UseFeeCreateApplet", application).Set("ebFeeDescription", description).Change("ebFeeCode", code);
        }

        /// <summary>
        /// The condition is pasted into the SQL as it stands, so callers quote text values
        /// themselves. COUNT comes back as a decimal, hence the 1m and 0m checks.
        /// </summary>
        private decimal Fees(string where)
        {
            return Site.Number("SELECT COUNT(*) FROM fees WHERE " + where);
        }

        [Fact]
        public void TypedFeeTypeWithItsQuantityIsSavedOnTheApplication()
        {
            Browser.Page page = Typed(2, "Building Permit", "BP");
            // The type's unit value appears once the code change has been handled. Changing the
            // quantity to 3 posts again, and 3 × 100.00 gives the 300.00 amount checked next.
            Assert.Equal("100.00", page.Field("ebValueDecVal"));

            page = page.Change("ebQtyDecVal", "3");
            Assert.Equal("300.00", page.Field("ebFeeAmount"));
            Browser.Page saved = page.Set("hcComments", "Second floor").Press("btnSave");

            Assert.Contains("The fee was saved successfully", saved.Text);
            Assert.Equal(1m, Fees("application_key = 2 AND code = 'BP' AND quantity = 3 AND value = 100 AND amount = 300 AND comments = 'Second floor'"));
            Assert.Contains("Building Permit", Start("UseFeeRecalculateApplet", 2).Html);
        }

        [Fact]
        public void TypeMinimumIsAppliedWithItsMessage()
        {
            Browser.Page page = Typed(2, "Sign Permit", "SP");

            Assert.Contains("The minimum fee amount was applied", page.Text);
            Assert.Equal("25.00", page.Field("ebFeeAmount"));
            Assert.Contains("closed", page.Press("btnSaveClose").Text);
            Assert.Equal(1m, Fees("application_key = 2 AND code = 'SP' AND amount = 25"));
        }

        [Fact]
        public void WaivingNeedsTheRightForTheApplicationType()
        {
            // Application 2's form has no WaiveHide in its markup. Both applications then post the
            // same waive choice, but application 6's saved fee stays unwaived with status 1, while
            // application 2's is waived with status 2.
            Assert.DoesNotContain("WaiveHide", Start("UseFeeCreateApplet", 2).Html);
            Typed(6, "Event Permit", "EP").Change("ddbWaive", "Waive").Press("btnSave");
            Typed(2, "Inspection", "INS").Change("ddbWaive", "Waive").Press("btnSave");

            Assert.Equal(1m, Fees("application_key = 6 AND fee_key > 21 AND is_waived = 0 AND status = 1"));
            Assert.Equal(1m, Fees("application_key = 2 AND fee_key > 21 AND is_waived = 1 AND status = 2"));
        }

        [Fact]
        public void WrongFeeTypeGroupOrCommentsSaveNothing()
        {
            Assert.Contains("Invalid fee type", Typed(2, "Nothing", "ZZ").Text);
            // The page is typed as a valid fee first, then a second code change switches
            // description and code to another type, so the rejection comes at save time.
            Browser.Page retyped = Typed(2, "Inspection", "INS").Set("ebFeeDescription", "Swimming Pool").Change("ebFeeCode", "SWP");
            Assert.Contains("Invalid fee type", retyped.Press("btnSave").Text);
            Assert.Contains("Invalid value for Fee Group", Typed(2, "Plan Review", "PR").Set("ebFeeGroup", "XX").Press("btnSave").Text);
            Assert.Contains("not defined for each other", Typed(2, "Plan Review", "PR").Set("ebFeeGroup", "DEP").Press("btnSave").Text);
            Assert.Contains("Comments exceed max length of 300", Typed(2, "Plan Review", "PR").Set("hcComments", new string('x', 301)).Press("btnSave").Text);
            // None of the five attempts above may leave a row with a fee_key above 21.
            Assert.Equal(0m, Fees("fee_key > 21"));
        }

        [Fact]
        public void LookupsFillTheGroupAndTheFeeType()
        {
            Browser.Page search = Start("UseFeeCreateApplet", 2).Press("ebFeeGroup_lookup");
            Browser.Page page = search.Select("gSearch", "BLD").Press("btnSelect");
            Assert.Equal("BLD", page.Field("ebFeeGroup"));

            Browser.Page types = page.Set("ebFeeDescription", "Plan").Press("ebFeeDescription_lookup");
            page = types.Select("gFeeTypes", "Plan Review").Press("btnSelect");

            Assert.Equal("PR", page.Field("ebFeeCode"));
            Assert.Equal("50.00", page.Field("ebFeeAmount"));
            page.Press("btnSave");
            Assert.Equal(1m, Fees("application_key = 2 AND code = 'PR' AND fee_key > 21"));
        }
    }
}
