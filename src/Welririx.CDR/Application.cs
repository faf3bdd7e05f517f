using System;
using System.Collections;
using System.Data;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.Core.Data.Paging;

namespace Welririx.CDR
{
    /// <summary>
    /// The application record: its payments, fees, deposits and overpayments.
    /// </summary>
    public class Application : Component, IApplication
    {
        #region Constants
        /// <summary>
        /// Paid amount of the fee aliased f: its lines of paid payments less its refunds and cleared deposits.
        /// </summary>
        internal const string PaidAmountSql =
            "ROUND((SELECT TOTAL(l.amount) FROM payment_lines l JOIN payments p ON p.payment_key = l.payment_key " +
            "WHERE l.fee_key = f.fee_key AND p.status = '' AND p.payment_date IS NOT NULL) - " +
            "(SELECT TOTAL(t.amount) FROM fee_transactions t WHERE t.fee_key = f.fee_key " +
            "AND t.transaction_type IN ('RefundFee', 'ClearDeposit')), 2)";

        private const string m_PaymentColumns =
            "SELECT payment_key AS PaymentKey, CASE method WHEN 1 THEN 'Cash' WHEN 2 THEN 'Check' WHEN 3 THEN 'Credit' " +
            "WHEN 4 THEN 'Debit' WHEN 5 THEN 'CashMisc' ELSE '' END AS PaymentMethod, amount AS PaymentAmount, " +
            "amount_confirmed AS AmountConfirmed, received_date AS ReceivedDate, COALESCE(payment_date, '') AS PaymentDate " +
            "FROM payments WHERE application_key = @p0 AND status = '' ";

        private const string m_FeeFrom =
            " FROM fees f JOIN fee_types ft ON ft.fee_type_key = f.fee_type_key " +
            "WHERE f.application_key = @p0 AND f.parent_fee_key IS NULL ";
        #endregion

        #region Constructor
        /// <summary>
        /// Creates an empty application.
        /// </summary>
        public Application()
        {
            Clear();
        }
        #endregion

        #region Properties
        /// <summary>
        /// Key of the application.
        /// </summary>
        public int ApplicationKey { get; set; }

        /// <summary>
        /// Product family: every application here is a use application.
        /// </summary>
        public CDRProductFamily CDRProductFamily
        {
            get { return CDRProductFamily.Use; }
        }

        /// <summary>
        /// Unapplied parts of the paid payments, plus transfers in and cleared deposits,
        /// less overpayment refunds and transfers out.
        /// </summary>
        public decimal TotalOverpayments
        {
            get
            {
                return GetProvider().Decimal(
                    "SELECT ROUND((SELECT TOTAL(amount) FROM payments WHERE application_key = @p0 AND status = '' AND payment_date IS NOT NULL) " +
                    "- (SELECT TOTAL(l.amount) FROM payment_lines l JOIN payments p ON p.payment_key = l.payment_key " +
                    "WHERE p.application_key = @p0 AND p.status = '' AND p.payment_date IS NOT NULL) " +
                    "+ (SELECT TOTAL(CASE WHEN transaction_type IN ('TransferIn', 'ClearDeposit') THEN amount " +
                    "WHEN transaction_type IN ('RefundOverpayment', 'TransferOut') THEN -amount ELSE 0 END) " +
                    "FROM fee_transactions WHERE application_key = @p0), 2)",
                    ApplicationKey);
            }
        }

        /// <summary>
        /// Numbers of the application's refund transactions, comma separated (CDR Billing receipt).
        /// </summary>
        public string RefundKeysBilling
        {
            get
            {
                string keys = "";
                foreach (DataRow row in GetProvider().Query("SELECT refund_transaction_number FROM refund_transactions " +
                    "WHERE application_key = @p0 ORDER BY refund_transaction_number", ApplicationKey).Rows)
                {
                    keys += (keys.Length > 0 ? "," : "") + row[0];
                }
                return keys;
            }
        }
        #endregion

        #region Component
        /// <summary>
        /// Nothing to load: the application's figures are read by its key at each use.
        /// </summary>
        public override Result LoadByKey()
        {
            return Result.Success;
        }

        /// <summary>
        /// Resets the application.
        /// </summary>
        public override void Clear()
        {
            ApplicationKey = 1;
        }
        #endregion

        #region Payments
        /// <summary>
        /// Payments awaiting confirmation (no payment date).
        /// </summary>
        public Result GetAwaitingFeePayments(out DataSetPager payments, CDRProductFamily productFamily)
        {
            Result result = Result.Success;
            payments = new DataSetPager(GetProvider().Query(m_PaymentColumns + "AND payment_date IS NULL ORDER BY payment_key", ApplicationKey));
            return result;
        }

        /// <summary>
        /// Paid payments (with a payment date, neither voided nor reversed).
        /// </summary>
        public Result GetPaidFeePayments(out DataSetPager payments, CDRProductFamily productFamily)
        {
            Result result = Result.Success;
            payments = new DataSetPager(GetProvider().Query(m_PaymentColumns + "AND payment_date IS NOT NULL ORDER BY payment_key", ApplicationKey));
            return result;
        }
        #endregion

        #region Fees
        /// <summary>
        /// The fees with a paid amount.
        /// </summary>
        public Result GetPaidFees(out DataSet fees, CDRProductFamily productFamily)
        {
            Result result = Result.Success;
            fees = new DataSet();
            fees.Tables.Add(GetProvider().Query(
                "SELECT f.fee_key AS ApplicationFeeKey, f.description AS FeeDescription, f.amount AS Amount, " +
                PaidAmountSql + " AS Paid" + m_FeeFrom + "AND " + PaidAmountSql + " > 0 ORDER BY f.fee_key",
                ApplicationKey));
            return result;
        }

        /// <summary>
        /// The fees with no paid amount; deposits and waived fees only when asked for.
        /// </summary>
        public Result GetUnpaidFees(out DataSet fees, CDRProductFamily productFamily, bool includeDeposits, bool includeWaived)
        {
            Result result = Result.Success;
            string sql = "SELECT f.fee_key AS ApplicationFeeKey, f.description AS FeeDescription, f.quantity AS Quantity, " +
                "f.value AS Value, f.amount AS Amount" + m_FeeFrom + "AND " + PaidAmountSql + " = 0 ";
            if (!includeDeposits)
            {
                sql += "AND ft.is_at_cost = 0 ";
            }
            if (!includeWaived)
            {
                sql += "AND f.is_waived = 0 AND f.status <> 2 ";
            }
            fees = new DataSet();
            fees.Tables.Add(GetProvider().Query(sql + "ORDER BY f.fee_key", ApplicationKey));
            return result;
        }

        /// <summary>
        /// The at-cost fees with their remaining balance.
        /// </summary>
        public Result GetDepositAccounts(out DataSet deposits)
        {
            Result result = Result.Success;
            deposits = new DataSet();
            deposits.Tables.Add(GetProvider().Query(
                "SELECT f.fee_key AS ApplicationFeeKey, f.description AS FeeDescription, " + PaidAmountSql + " AS Balance" +
                m_FeeFrom + "AND ft.is_at_cost = 1 ORDER BY f.fee_key",
                ApplicationKey));
            return result;
        }

        /// <summary>
        /// Clears the remaining balance of each selected deposit into the overpayments.
        /// </summary>
        public Result ClearDeposits(ArrayList applicationFeeKeys, IFeeTransaction transaction)
        {
            Result result = Result.Success;
            DataProvider provider = GetProvider();
            int found = 0;
            foreach (object key in applicationFeeKeys)
            {
                DataTable rows = provider.Query("SELECT " + PaidAmountSql + m_FeeFrom +
                    "AND ft.is_at_cost = 1 AND f.fee_key = @p1", ApplicationKey, Convert.ToInt32(key));
                if (rows.Rows.Count > 0)
                {
                    found++;
                    decimal balance = Convert.ToDecimal(rows.Rows[0][0]);
                    if (balance > 0)
                    {
                        result += FeeTransaction.Record(this, ApplicationKey, "ClearDeposit", balance,
                            Convert.ToInt32(key), null, null, transaction, "", "");
                    }
                }
            }
            if (found == 0)
            {
                result = Result.Failure(9001, "None of the selected fees is a deposit account of this application");
            }
            return result;
        }

        /// <summary>
        /// balances[1] = balance of the fee whose key is searchParameters[1], its detail (discount) fees counted.
        /// </summary>
        public Result GetAllBalances(decimal[] balances, APFeeBalanceFlags flags, int[] searchParameters, CDRProductFamily productFamily)
        {
            Result result = Result.Success;
            DataTable rows = GetProvider().Query(
                "SELECT ROUND(f.amount + (SELECT TOTAL(d.amount) FROM fees d WHERE d.parent_fee_key = f.fee_key) - " +
                PaidAmountSql + ", 2) FROM fees f WHERE f.application_key = @p0 AND f.fee_key = @p1",
                ApplicationKey, searchParameters[1]);
            balances[1] = 0m;
            if (rows.Rows.Count > 0)
            {
                balances[1] = Convert.ToDecimal(rows.Rows[0][0]);
            }
            else
            {
                result = Result.NoDataFound;
            }
            return result;
        }
        #endregion
    }
}
