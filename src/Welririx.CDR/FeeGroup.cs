using System;
using Welririx.Core;
using Welririx.Core.Data;
using Welririx.Core.Data.Paging;
using Welririx.Core.Search;

namespace Welririx.CDR
{
    /// <summary>
    /// A group of fee types, found by its code.
    /// </summary>
    public class FeeGroup : ISearchable
    {
        #region Properties
        /// <summary>
        /// Code of the fee group.
        /// </summary>
        public string Code { get; set; }
        #endregion

        #region Search
        /// <summary>
        /// All fee groups: Code, Description.
        /// </summary>
        public Result Search(out DataSetPager pager)
        {
            Result result = Result.Success;
            pager = new DataSetPager(new DataProvider().Query("SELECT code AS Code, description AS Description FROM fee_groups ORDER BY code"));
            return result;
        }
        #endregion
    }
}
