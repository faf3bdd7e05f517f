using System;
using Welririx.Core;
using Welririx.Core.Data;
using Welririx.Core.Data.Paging;

namespace Welririx.CDR.Use
{
    /// <summary>
    /// A fee type of a use application type.
    /// </summary>
    public class FeeType : IFeeType
    {
        #region Constructor
        /// <summary>
        /// Creates an empty fee type.
        /// </summary>
        public FeeType()
        {
            FeeDescription = "";
            FeeCode = "";
            ApplicationType = new CommonApplicationType();
            FeeGroup = new FeeGroup();
        }
        #endregion

        #region Properties
        /// <summary>
        /// Description of the fee type (a prefix when searching).
        /// </summary>
        public string FeeDescription { get; set; }

        /// <summary>
        /// Code of the fee type (a prefix when searching).
        /// </summary>
        public string FeeCode { get; set; }

        /// <summary>
        /// Application type of the fee type.
        /// </summary>
        public CommonApplicationType ApplicationType { get; set; }

        /// <summary>
        /// Fee group of the fee type.
        /// </summary>
        public FeeGroup FeeGroup { get; private set; }
        #endregion

        #region Search
        /// <summary>
        /// The fee types of the application type whose description and code start with those given
        /// (case-insensitive), of the fee group when one is given.
        /// </summary>
        public Result GetFeeTypes(out DataSetPager feeTypes)
        {
            Result result = Result.Success;
            string sql = "SELECT ft.fee_type_key AS APUSEFEETYPEKEY, COALESCE(g.code, '') AS FeeGroup, ft.description AS FeeDescription, " +
                "ft.code AS FeeCode, ft.value AS Value FROM fee_types ft LEFT JOIN fee_groups g ON g.fee_group_key = ft.fee_group_key " +
                "WHERE ft.application_type_key = @p0 AND lower(substr(ft.description, 1, length(@p1))) = lower(@p1) " +
                "AND lower(substr(ft.code, 1, length(@p2))) = lower(@p2) ";
            string groupCode = FeeGroup.Code ?? "";
            if (groupCode.Length > 0)
            {
                sql += "AND lower(g.code) = lower(@p3) ";
            }
            DataTablePager table = new DataProvider().Query(sql + "ORDER BY ft.description",
                ApplicationType.ApplicationTypeKey, FeeDescription ?? "", FeeCode ?? "", groupCode);
            feeTypes = new DataSetPager(table);
            if (table.Rows.Count == 0)
            {
                result = Result.NoDataFound;
            }
            return result;
        }
        #endregion
    }
}
