using System;
using System.Data;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data.Paging;
using Welririx.Core.Search;

namespace Welririx.CDR
{
    /// <summary>
    /// A group of fee types, found by its code.
    /// </summary>
    public class FeeGroup : Component, ISearchable
    {
        #region Constructor
        /// <summary>
        /// Creates an empty fee group.
        /// </summary>
        public FeeGroup()
        {
            Clear();
        }
        #endregion

        #region Properties
        /// <summary>
        /// Code of the fee group.
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// Description of the fee group.
        /// </summary>
        public string Description { get; set; }
        #endregion

        #region Component
        /// <summary>
        /// Loads the fee group by its code.
        /// </summary>
        public override Result LoadByKey()
        {
            Result result = Result.Success;
            object description = GetProvider().Scalar("SELECT description FROM fee_groups WHERE code = @p0", Code ?? "");
            Description = Converter.CastToString(description);
            if (description == null)
            {
                result = Result.NoDataFound;
            }
            return result;
        }

        /// <summary>
        /// Resets the fee group.
        /// </summary>
        public override void Clear()
        {
            Code = "";
            Description = "";
        }
        #endregion

        #region Search
        /// <summary>
        /// All fee groups: Code, Description.
        /// </summary>
        public Result Search(out DataSetPager pager)
        {
            Result result = Result.Success;
            pager = new DataSetPager(GetProvider().Query("SELECT code AS Code, description AS Description FROM fee_groups ORDER BY code"));
            return result;
        }
        #endregion
    }
}
