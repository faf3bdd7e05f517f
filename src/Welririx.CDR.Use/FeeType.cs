using System;
using System.Data;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.Core.Data.Paging;

namespace Welririx.CDR.Use
{
    /// <summary>
    /// A fee type of a use application type.
    /// </summary>
    public class FeeType : Component, IFeeType
    {
        #region Constructor
        /// <summary>
        /// Creates an empty fee type.
        /// </summary>
        public FeeType()
        {
            Clear();
        }
        #endregion

        #region Properties
        /// <summary>
        /// Key of the fee type.
        /// </summary>
        public int FeeTypeKey { get; set; }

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

        #region Component
        /// <summary>
        /// Loads the fee type by its key.
        /// </summary>
        public override Result LoadByKey()
        {
            Result result = Result.Success;
            DataProvider provider = GetProvider();
            int key = FeeTypeKey;
            DataTable rows = provider.Query(
                "SELECT ft.description, ft.code, ft.application_type_key, COALESCE(g.code, ''), COALESCE(g.description, '') " +
                "FROM fee_types ft LEFT JOIN fee_groups g ON g.fee_group_key = ft.fee_group_key WHERE ft.fee_type_key = @p0", key);
            Clear();
            FeeTypeKey = key;
            if (rows.Rows.Count == 0)
            {
                result = Result.NoDataFound;
            }
            else
            {
                DataRow row = rows.Rows[0];
                FeeDescription = Converter.CastToString(row[0]);
                FeeCode = Converter.CastToString(row[1]);
                ApplicationType.ApplicationTypeKey = provider.GetInt(row[2]);
                FeeGroup.Code = Converter.CastToString(row[3]);
                FeeGroup.Description = Converter.CastToString(row[4]);
            }
            return result;
        }

        /// <summary>
        /// Resets the fee type.
        /// </summary>
        public override void Clear()
        {
            FeeTypeKey = 1;
            FeeDescription = "";
            FeeCode = "";
            ApplicationType = new CommonApplicationType();
            FeeGroup = new FeeGroup();
        }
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
            DataTablePager table = GetProvider().Query(sql + "ORDER BY ft.description",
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
