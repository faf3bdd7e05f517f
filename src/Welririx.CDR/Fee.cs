using System;
using System.Data;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.CDR
{
    /// <summary>
    /// A fee of an application, with its fee type's information and its paid amounts.
    /// </summary>
    public class Fee : Component, IFee
    {
        #region Constructor
        /// <summary>
        /// Creates an empty fee.
        /// </summary>
        public Fee()
        {
            Clear();
        }
        #endregion

        #region Properties
        /// <summary>
        /// Key of the fee.
        /// </summary>
        public int ApplicationFeeKey { get; set; }

        /// <summary>
        /// Application of the fee.
        /// </summary>
        public IApplication Application { get; private set; }

        /// <summary>
        /// Key of the fee type.
        /// </summary>
        public int FeeType { get; set; }

        /// <summary>
        /// Description of the fee.
        /// </summary>
        public string FeeDescription { get; set; }

        /// <summary>
        /// Code of the fee.
        /// </summary>
        public string FeeCode { get; set; }

        /// <summary>
        /// Code of the fee type's group.
        /// </summary>
        public string FeeGroupCode { get; set; }

        /// <summary>
        /// Quantity.
        /// </summary>
        public double Quantity { get; set; }

        /// <summary>
        /// Value of one unit.
        /// </summary>
        public decimal Value { get; set; }

        /// <summary>
        /// Amount of the fee (the applets also use it for the amount to refund).
        /// </summary>
        public decimal TotalAmount { get; set; }

        /// <summary>
        /// Paid amount: lines of paid payments less refunds and cleared deposits.
        /// </summary>
        public decimal TotalPaidAmount { get; private set; }

        /// <summary>
        /// The paid amount of an at-cost (deposit) fee, else 0.
        /// </summary>
        public decimal TotalPaidAtCost { get; private set; }

        /// <summary>
        /// True when the fee type is refundable.
        /// </summary>
        public bool IsRefundable { get; private set; }

        /// <summary>
        /// True when the fee type may be waived.
        /// </summary>
        public bool IsWaivable { get; set; }

        /// <summary>
        /// True when the fee is waived.
        /// </summary>
        public bool IsWaived { get; set; }

        /// <summary>
        /// True when the fee is hidden in the application.
        /// </summary>
        public bool IsHiddenInApplication { get; set; }

        /// <summary>
        /// True when the fee is a lien.
        /// </summary>
        public bool IsLien { get; set; }

        /// <summary>
        /// Comments.
        /// </summary>
        public string Comments { get; set; }

        /// <summary>
        /// Status of the fee.
        /// </summary>
        public FeeStatus FeeStatus { get; set; }

        /// <summary>
        /// Amount limits of the fee type.
        /// </summary>
        public FeeTypeVersion FeeTypeVersion { get; private set; }
        #endregion

        #region Component
        /// <summary>
        /// Loads the fee with its application, fee type information and paid amounts.
        /// </summary>
        public override Result LoadByKey()
        {
            Result result = Result.Success;
            DataProvider provider = GetProvider();
            int key = ApplicationFeeKey;
            DataTable rows = provider.Query(
                "SELECT f.application_key, f.fee_type_key, f.description, f.code, COALESCE(g.code, ''), f.quantity, f.value, " +
                "f.amount, f.status, f.is_waived, f.is_hidden, f.is_lien, f.comments, COALESCE(ft.is_refundable, 0), " +
                "COALESCE(ft.is_waivable, 0), COALESCE(ft.is_at_cost, 0), COALESCE(ft.use_minimum, 0), " +
                "COALESCE(ft.minimum_amount, 0), COALESCE(ft.use_maximum, 0), COALESCE(ft.maximum_amount, 0), " +
                Welririx.CDR.Application.PaidAmountSql + " " +
                "FROM fees f LEFT JOIN fee_types ft ON ft.fee_type_key = f.fee_type_key " +
                "LEFT JOIN fee_groups g ON g.fee_group_key = ft.fee_group_key WHERE f.fee_key = @p0", key);
            Clear();
            ApplicationFeeKey = key;
            if (rows.Rows.Count == 0)
            {
                result = Result.NoDataFound;
            }
            else
            {
                DataRow row = rows.Rows[0];
                Application.ApplicationKey = provider.GetInt(row[0]);
                result += Application.LoadByKey();
                FeeType = provider.GetInt(row[1]);
                FeeDescription = Converter.CastToString(row[2]);
                FeeCode = Converter.CastToString(row[3]);
                FeeGroupCode = Converter.CastToString(row[4]);
                Quantity = Convert.ToDouble(row[5]);
                Value = Convert.ToDecimal(row[6]);
                TotalAmount = Convert.ToDecimal(row[7]);
                FeeStatus = (FeeStatus)provider.GetInt(row[8]);
                IsWaived = provider.GetInt(row[9]) != 0;
                IsHiddenInApplication = provider.GetInt(row[10]) != 0;
                IsLien = provider.GetInt(row[11]) != 0;
                Comments = Converter.CastToString(row[12]);
                IsRefundable = provider.GetInt(row[13]) != 0;
                IsWaivable = provider.GetInt(row[14]) != 0;
                FeeTypeVersion.UseMinimumFeeAmount = provider.GetInt(row[16]) != 0;
                FeeTypeVersion.MinimumFeeAmount = Convert.ToDecimal(row[17]);
                FeeTypeVersion.UseMaximumFeeAmount = provider.GetInt(row[18]) != 0;
                FeeTypeVersion.MaximumFeeAmount = Convert.ToDecimal(row[19]);
                TotalPaidAmount = Convert.ToDecimal(row[20]);
                if (provider.GetInt(row[15]) != 0)
                {
                    TotalPaidAtCost = TotalPaidAmount;
                }
            }
            return result;
        }

        /// <summary>
        /// Resets the fee.
        /// </summary>
        public override void Clear()
        {
            ApplicationFeeKey = 1;
            Application = new Application();
            Application.CurrentUser = CurrentUser;
            FeeType = 1;
            FeeDescription = "";
            FeeCode = "";
            FeeGroupCode = "";
            Quantity = 0;
            Value = 0m;
            TotalAmount = 0m;
            TotalPaidAmount = 0m;
            TotalPaidAtCost = 0m;
            IsRefundable = false;
            IsWaivable = false;
            IsWaived = false;
            IsHiddenInApplication = false;
            IsLien = false;
            Comments = "";
            FeeStatus = FeeStatus.Invoiceable;
            FeeTypeVersion = new FeeTypeVersion();
        }

        /// <summary>
        /// Copies every settable field of another fee (its key too when includeKey).
        /// </summary>
        public void CopyFrom(IFee source, bool includeKey)
        {
            if (includeKey)
            {
                ApplicationFeeKey = source.ApplicationFeeKey;
            }
            FeeType = source.FeeType;
            FeeDescription = source.FeeDescription ?? "";
            FeeCode = source.FeeCode ?? "";
            FeeGroupCode = source.FeeGroupCode ?? "";
            Quantity = source.Quantity;
            Value = source.Value;
            TotalAmount = source.TotalAmount;
            IsWaivable = source.IsWaivable;
            IsWaived = source.IsWaived;
            IsHiddenInApplication = source.IsHiddenInApplication;
            IsLien = source.IsLien;
            Comments = source.Comments ?? "";
            FeeStatus = source.FeeStatus;
        }
        #endregion
    }
}
