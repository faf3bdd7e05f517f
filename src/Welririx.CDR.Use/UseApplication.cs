/*
 * Loads a use application's record, type and status by key or by number, and carries out its money
 * actions: confirming, voiding and reversing payments, refunding fees and overpayments,
 * transferring overpayments, and adding or repricing fees. Every query is keyed by
 * UseApplicationKey, and the fee lookups also use the loaded ApplicationType key, so LoadByKey or
 * LoadByID must run first for the other methods to act on the right rows. Clear resets the key to
 * 1, which TransferOverPayments treats as no application. Each payment, refund and transfer action
 * writes its entry through FeeTransaction.Record.
 */
using System;
using System.Collections;
using System.Data;
using Welririx.Billing;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.Core.Data.Paging;

namespace Welririx.CDR.Use
{
    /// <summary>
    /// A use application: its record, type, status, applicants, and the money actions on it.
    /// </summary>
    public class UseApplication : Component, IUseApplication
    {
        #region Constants
        /// <summary>
        /// The general failure code, returned by the payment, refund, transfer and recalculation
        /// checks. The three codes below are used only by AddFee and GetFeeTypeInfo.
        /// </summary>
        private const int m_FailureCode = 9000;
        private const int m_FeeGroupTypeMismatchCode = 4166992;
        private const int m_InvalidFeeGroupCode = 4166993;
        private const int m_InvalidFeeTypeCode = 4166994;
        #endregion

        #region Private Members
        /// <summary>
        /// The application record loaded alongside this one. Each Clear replaces it, so the
        /// Application getter sets its CurrentUser lazily instead of once.
        /// </summary>
        private Application m_application;
        #endregion

        #region Constructor
        /// <summary>
        /// Creates an empty use application.
        /// </summary>
        public UseApplication()
        {
            // Starts from the cleared state: key 1, an empty number, and a fresh type, status and
            // application record.
            Clear();
        }
        #endregion

        #region Properties
        /// <summary>
        /// Key of the use application (the key of its application record).
        /// </summary>
        public int UseApplicationKey { get; set; }

        /// <summary>
        /// Number of the application.
        /// </summary>
        public string ApplicationNumber { get; set; }

        /// <summary>
        /// Type of the application.
        /// </summary>
        public CommonApplicationType ApplicationType { get; private set; }

        /// <summary>
        /// Workflow status of the application.
        /// </summary>
        public UseApplicationStatus UseApplicationStatus { get; private set; }

        /// <summary>
        /// The application record.
        /// </summary>
        public IApplication Application
        {
            get
            {
                // Runs on the first access after a Clear, because Clear creates a new Application
                // without a user. The refund and transfer checks read TotalOverpayments through
                // this getter.
                if (m_application.CurrentUser == null)
                {
                    m_application.CurrentUser = CurrentUser;
                }
                return m_application;
            }
        }

        /// <summary>
        /// Type of the application.
        /// </summary>
        public CommonApplicationType CommonApplicationType
        {
            // Returns the same object as ApplicationType, so both names see what LoadByKey filled
            // in.
            get { return ApplicationType; }
        }
        #endregion

        #region Component
        /// <summary>
        /// Loads the use application by its key: number, type, status and application record.
        /// </summary>
        public override Result LoadByKey()
        {
            Result result = Result.Success;
            DataProvider provider = GetProvider();
            // The key is saved first because Clear below resets UseApplicationKey to 1.
            int key = UseApplicationKey;
            DataTable rows = provider.Query(
                "SELECT a.application_number, a.status_code, t.application_type_key, t.code, " +
                "t.description, t.has_resp_account_holder FROM applications a " +
                "JOIN application_types t ON t.application_type_key = a.application_type_key WHERE a.application_key = @p0", key);
            // Clearing before the row is read means a missing row leaves every field empty except
            // the requested key. A loaded row also never mixes with values from an earlier load.
            Clear();
            UseApplicationKey = key;
            if (rows.Rows.Count == 0)
            {
                result = Result.NoDataFound;
            }
            else
            {
                DataRow row = rows.Rows[0];
                ApplicationNumber = Converter.CastToString(row[0]);
                UseApplicationStatus.Code = Converter.CastToString(row[1]);
                ApplicationType.ApplicationTypeKey = provider.GetInt(row[2]);
                ApplicationType.ApplicationType = Converter.CastToString(row[3]);
                ApplicationType.Description = Converter.CastToString(row[4]);
                // Any nonzero flag counts as true. CDRFeePayAppletBase shows or hides the
                // responsible account holder grid column from this value.
                ApplicationType.HasResponsibleAccountHolder = provider.GetInt(row[5]) != 0;
                m_application.ApplicationKey = key;
                // The application record is loaded with the same key, and its Result becomes this
                // method's result.
                result = m_application.LoadByKey();
            }
            return result;
        }

        /// <summary>
        /// Resets the use application.
        /// </summary>
        public override void Clear()
        {
            UseApplicationKey = 1;
            ApplicationNumber = "";
            ApplicationType = new CommonApplicationType();
            UseApplicationStatus = new UseApplicationStatus();
            m_application = new Application();
        }

        /// <summary>
        /// Loads the use application by its application number; NoDataFound (and key 1) when there is none.
        /// </summary>
        public Result LoadByID()
        {
            Result result = Result.Success;
            // The number is trimmed only for the lookup. On a miss, the untrimmed number is kept.
            object key = GetProvider().Scalar("SELECT application_key FROM applications WHERE application_number = @p0",
                (ApplicationNumber ?? "").Trim());
            if (key == null)
            {
                // Saved because Clear empties ApplicationNumber. Restoring it leaves the number
                // that was not found on the object, with the key at 1.
                string number = ApplicationNumber;
                Clear();
                ApplicationNumber = number;
                result = Result.NoDataFound;
            }
            else
            {
                // On a hit, LoadByKey does the full load, and its own Clear keeps this key because
                // LoadByKey saves it first.
                UseApplicationKey = GetProvider().GetInt(key);
                result = LoadByKey();
            }
            return result;
        }
        #endregion

        #region Lists
        /// <summary>
        /// All use applications: UseApplicationKey, ApplicationNumber, ApplicationType, Description.
        /// </summary>
        public Result GetUseApplications(out DataSetPager applications)
        {
            Result result = Result.Success;
            // There is no filter here: the whole joined table, ordered by number, is wrapped in a
            // DataSetPager.
            applications = new DataSetPager(GetProvider().Query(
                "SELECT a.application_key AS UseApplicationKey, a.application_number AS ApplicationNumber, " +
                "t.code AS ApplicationType, t.description AS Description FROM applications a " +
                "JOIN application_types t ON t.application_type_key = a.application_type_key ORDER BY a.application_number"));
            return result;
        }

        /// <summary>
        /// The applicants: ApplicantKey, ApplicantName, PrimaryApplicant and RespAccountHolder ("Yes" or "").
        /// </summary>
        public Result GetApplicants(out DataSet applicants)
        {
            Result result = Result.Success;
            applicants = new DataSet();
            // The name joins the first, middle and last names with single spaces and skips an
            // empty middle name. The flag columns hold "Yes" or "", which is the value
            // CDRFeePayAppletBase compares against when it selects the responsible account holder
            // row.
            applicants.Tables.Add(GetProvider().Query(
                "SELECT p.applicant_key AS ApplicantKey, c.first_name || CASE WHEN c.middle_name <> '' THEN ' ' || c.middle_name " +
                "ELSE '' END || ' ' || c.last_name AS ApplicantName, CASE WHEN p.is_primary <> 0 THEN 'Yes' ELSE '' END " +
                "AS PrimaryApplicant, CASE WHEN p.is_resp_account_holder <> 0 THEN 'Yes' ELSE '' END AS RespAccountHolder " +
                "FROM applicants p JOIN contacts c ON c.contact_key = p.contact_key WHERE p.application_key = @p0 " +
                "ORDER BY p.applicant_key", UseApplicationKey));
            return result;
        }
        #endregion

        #region Payments
        /// <summary>
        /// Stores the payment's confirmed amount; the payment is paid when it reaches its amount.
        /// </summary>
        public Result ConfirmPayment(IFeePayment payment)
        {
            Result result = Result.Success;
            DataProvider provider = GetProvider();
            // Only a payment of this application with an empty status and no payment date
            // qualifies. A voided, reversed or fully confirmed payment is therefore rejected.
            DataTable rows = provider.Query("SELECT amount, amount_confirmed FROM payments WHERE payment_key = @p0 " +
                "AND application_key = @p1 AND status = '' AND payment_date IS NULL", payment.PaymentKey, UseApplicationKey);
            if (rows.Rows.Count == 0)
            {
                result = Result.Failure(m_FailureCode, "The payment is not awaiting confirmation on this application");
            }
            else
            {
                decimal amount = Convert.ToDecimal(rows.Rows[0][0]);
                // AmountConfirmed is the new running total, and confirmed is only the increase
                // over the stored total. For a payment of 100 with 40 already confirmed, a new
                // total of 70 gives confirmed = 30.
                decimal confirmed = payment.AmountConfirmed - Convert.ToDecimal(rows.Rows[0][1]);
                // The total is checked before the increase. A total of 120 on a payment of 100
                // fails with this message even though its increase is positive.
                if (payment.AmountConfirmed > amount)
                {
                    result = Result.Failure(m_FailureCode, "Invalid Confirmed Amount - The total confirmed amount is greater than the payment amount");
                }
                else if (confirmed <= 0)
                {
                    result = Result.Failure(m_FailureCode, "Invalid Confirmed Amount - The amount to confirm must be greater than 0");
                }
                else
                {
                    string paymentDate = null;
                    // Only a total equal to the amount sets today's date. At 70 of 100 the date
                    // stays null and more can be confirmed later; at 100 the payment becomes paid,
                    // so it can be reversed but no longer voided.
                    if (payment.AmountConfirmed == amount)
                    {
                        paymentDate = DateTime.Now.ToString("yyyy-MM-dd");
                    }
                    provider.Execute("UPDATE payments SET amount_confirmed = @p0, payment_date = @p1 WHERE payment_key = @p2",
                        payment.AmountConfirmed, paymentDate, payment.PaymentKey);
                    // The fee transaction records the increase (30 in the example), not the new
                    // total.
                    result = FeeTransaction.Record(this, UseApplicationKey, "ConfirmPayment", confirmed, null,
                        payment.PaymentKey, null, null, "", "");
                }
            }
            return result;
        }

        /// <summary>
        /// Voids a payment awaiting confirmation.
        /// </summary>
        public Result VoidPayment(IFeePayment payment)
        {
            // Only a payment with no payment date, that is one not yet fully confirmed, can be
            // voided.
            return ClosePayment(payment, "IS NULL", "Voided", "VoidPayment", null,
                "Only a payment awaiting confirmation on this application can be voided");
        }

        /// <summary>
        /// Reverses a paid payment: it is no longer paid, nor are its lines or its overpayment.
        /// </summary>
        public Result ReversePayment(IFeePayment payment, IFeeTransaction transaction)
        {
            // A payment date is required, so only a fully confirmed payment can be reversed. A
            // partly confirmed payment can only be voided.
            return ClosePayment(payment, "IS NOT NULL", "Reversed", "ReversePayment", transaction,
                "Only a paid payment of this application can be reversed");
        }

        /// <summary>
        /// Reverses the payment of the licensed Billing module: the CDR payment with the same key.
        /// </summary>
        public Result ReversePaymentBilling(IPayment payment)
        {
            Result result = Result.Success;
            if (payment == null)
            {
                result = Result.Failure(m_FailureCode, "No payment to reverse");
            }
            else
            {
                // The Billing payment is reduced to its key in a fresh FeePayment, and null is
                // passed as the fee transaction.
                FeePayment feePayment = new FeePayment();
                feePayment.CurrentUser = CurrentUser;
                feePayment.PaymentKey = payment.PaymentKey;
                result = ReversePayment(feePayment, null);
            }
            return result;
        }
        #endregion

        #region Refunds and transfers
        /// <summary>
        /// Refunds fee.TotalAmount against the fee, with the approving supervisor.
        /// </summary>
        public Result RefundFee(IFee fee, IFeeTransaction transaction, ISupervisorApproval approval)
        {
            Result result = Result.Success;
            // PaidAmountSql is spliced in as an expression over the fee row aliased f. A null
            // scalar means no fee row matched this fee key on this application.
            object paid = GetProvider().Scalar("SELECT " + Welririx.CDR.Application.PaidAmountSql +
                " FROM fees f WHERE f.fee_key = @p0 AND f.application_key = @p1", fee.ApplicationFeeKey, UseApplicationKey);
            if (paid == null)
            {
                result = Result.Failure(m_FailureCode, "The fee is not a fee of this application");
            }
            else if (fee.TotalAmount <= 0 || fee.TotalAmount > Convert.ToDecimal(paid))
            {
                result = Result.Failure(m_FailureCode, "Invalid Refund Amount");
            }
            else
            {
                // The supervisor name and comments come from the approval, or are "" when there is
                // no approval.
                result = FeeTransaction.Record(this, UseApplicationKey, "RefundFee", fee.TotalAmount, fee.ApplicationFeeKey,
                    null, null, transaction, SupervisorName(approval), approval == null ? "" : approval.Comments);
            }
            return result;
        }

        /// <summary>
        /// Refunds part of the overpayments to the applicant's contact; gives back the refund transaction.
        /// </summary>
        public Result RefundOverpayments(ref IRefundTransaction refund, IApplicant applicant, IFeeTransaction transaction, ISupervisorApproval approval)
        {
            Result result = Result.Success;
            // The amount is checked against the application record's total overpayments before the
            // applicant is loaded. With overpayments of 25, a request of 25 passes and 30 fails.
            if (transaction.Amount <= 0 || transaction.Amount > Application.TotalOverpayments)
            {
                result = Result.Failure(m_FailureCode, "Invalid refund amount");
            }
            else
            {
                result = applicant.LoadByKey();
                // A missing applicant becomes a failure here. Any other failure from LoadByKey is
                // passed on unchanged and also stops the refund below.
                if (result.IsNoDataFound)
                {
                    result = Result.Failure(m_FailureCode, "The applicant was not found");
                }
            }
            if (result.IsSuccess)
            {
                // The next refund number is one above the current highest, or 2 when the table is
                // empty. The value Insert returns is used as the refund number, and the contact
                // key comes from the applicant just loaded.
                int number = GetProvider().Insert(
                    "INSERT INTO refund_transactions (refund_transaction_number, application_key, contact_key, amount, transaction_date) " +
                    "VALUES ((SELECT COALESCE(MAX(refund_transaction_number), 1) + 1 FROM refund_transactions), @p0, @p1, @p2, @p3)",
                    UseApplicationKey, applicant.Contact.ContactKey, transaction.Amount, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                result = FeeTransaction.Record(this, UseApplicationKey, "RefundOverpayment", transaction.Amount, null, null, null,
                    transaction, SupervisorName(approval), approval == null ? "" : approval.Comments);
                // A caller may pass null and get a new refund transaction back through the ref
                // parameter. A refund that is passed in is reused and reloaded under the new
                // number.
                if (refund == null)
                {
                    refund = new RefundTransaction();
                    refund.CurrentUser = CurrentUser;
                }
                refund.RefundTransactionNumber = number;
                // The load Result is added with += to the Result of the fee transaction.
                result += refund.LoadByKey();
            }
            return result;
        }

        /// <summary>
        /// Moves part of the overpayments to another use application.
        /// </summary>
        public Result TransferOverPayments(IUseApplication to, IFeeTransaction transaction)
        {
            Result result = Result.Success;
            object found = null;
            // Key 1 is what Clear leaves. A null target, or one with a key of 1 or less, is
            // therefore treated as not found without a query.
            if (to != null && to.UseApplicationKey > 1)
            {
                found = GetProvider().Scalar("SELECT application_key FROM applications WHERE application_key = @p0", to.UseApplicationKey);
            }
            if (found == null)
            {
                result = Result.Failure(m_FailureCode, "Transfer to application not found");
            }
            else if (to.UseApplicationKey == UseApplicationKey)
            {
                result = Result.Failure(m_FailureCode, "An overpayment cannot be transferred to its own application");
            }
            else if (transaction.Amount <= 0 || transaction.Amount > Application.TotalOverpayments)
            {
                result = Result.Failure(m_FailureCode, "Invalid transfer amount");
            }
            else
            {
                // Two entries are written for the same amount and fee transaction: TransferOut on
                // this application pointing at the target, and TransferIn on the target pointing
                // back.
                result = FeeTransaction.Record(this, UseApplicationKey, "TransferOut", transaction.Amount, null, null,
                    to.UseApplicationKey, transaction, "", "");
                result += FeeTransaction.Record(this, to.UseApplicationKey, "TransferIn", transaction.Amount, null, null,
                    UseApplicationKey, transaction, "", "");
            }
            return result;
        }
        #endregion

        #region Fees
        /// <summary>
        /// Recomputes each selected unpaid fee from its fee type's current value.
        /// </summary>
        public Result RecalculateFees(ArrayList applicationFeeKeys)
        {
            Result result = Result.Success;
            DataProvider provider = GetProvider();
            int count = 0;
            // Each key is converted with Convert.ToInt32 before it is used in the query and the
            // update.
            foreach (object key in applicationFeeKeys)
            {
                // Only a top-level fee (one with no parent) of this application with nothing paid
                // is repriced. Any other key is skipped without a message.
                DataTable rows = provider.Query(
                    "SELECT f.quantity, ft.value, ft.use_minimum, ft.minimum_amount, ft.use_maximum, ft.maximum_amount " +
                    "FROM fees f JOIN fee_types ft ON ft.fee_type_key = f.fee_type_key WHERE f.fee_key = @p0 " +
                    "AND f.application_key = @p1 AND f.parent_fee_key IS NULL AND " + Welririx.CDR.Application.PaidAmountSql + " = 0",
                    Convert.ToInt32(key), UseApplicationKey);
                if (rows.Rows.Count > 0)
                {
                    DataRow row = rows.Rows[0];
                    decimal value = Convert.ToDecimal(row[1]);
                    decimal amount = FeeAmount(value, Convert.ToDouble(row[0]), provider.GetInt(row[2]) != 0,
                        Convert.ToDecimal(row[3]), provider.GetInt(row[4]) != 0, Convert.ToDecimal(row[5]));
                    // Both the stored value and the amount are replaced, so the fee takes the fee
                    // type's current value even when the limits leave the amount unchanged.
                    provider.Execute("UPDATE fees SET value = @p0, amount = @p1 WHERE fee_key = @p2", value, amount, Convert.ToInt32(key));
                    count++;
                }
            }
            // An empty list fails, and so does a list in which every key was skipped. Once at
            // least one fee is repriced, the skipped keys are not reported.
            if (count == 0)
            {
                result = Result.Failure(m_FailureCode, "None of the selected fees is an unpaid fee of this application");
            }
            return result;
        }

        /// <summary>
        /// Adds a fee to the application, after checking its fee group and fee type.
        /// </summary>
        public Result AddFee(IFee fee, string feeCode)
        {
            Result result = Result.Success;
            DataProvider provider = GetProvider();
            // The fee group is optional. A blank code skips both the group lookup and the group
            // check below.
            string groupCode = (fee.FeeGroupCode ?? "").Trim();
            object groupKey = null;
            if (groupCode.Length > 0)
            {
                // The group is matched case-insensitively. A code that names no group fails before
                // the fee type is looked up.
                groupKey = provider.Scalar("SELECT fee_group_key FROM fee_groups WHERE lower(code) = lower(@p0)", groupCode);
                if (groupKey == null)
                {
                    result = Result.Failure(m_InvalidFeeGroupCode, "Invalid value for Fee Group");
                }
            }
            DataTable rows = null;
            if (result.IsSuccess)
            {
                string sql = "SELECT fee_type_key, COALESCE(fee_group_key, 0), description, code FROM fee_types " +
                    "WHERE application_type_key = @p0 AND ";
                // A non-empty feeCode argument takes precedence over fee.FeeCode.
                string code = string.IsNullOrEmpty(feeCode) ? fee.FeeCode ?? "" : feeCode;
                // The fee type must belong to this application's type and match both code and
                // description case-insensitively. fee.FeeType narrows the match only when it is
                // above 1, so 0 or 1 matches any key. If several rows match, the first one is
                // used.
                rows = provider.Query(sql + "lower(code) = lower(@p1) AND lower(description) = lower(@p2) AND (@p3 <= 1 OR fee_type_key = @p3)",
                    ApplicationType.ApplicationTypeKey, code.Trim(), (fee.FeeDescription ?? "").Trim(), fee.FeeType);
                if (rows.Rows.Count == 0)
                {
                    result = Result.Failure(m_InvalidFeeTypeCode, "Invalid fee type");
                }
                else if (groupKey != null && provider.GetInt(rows.Rows[0][1]) != provider.GetInt(groupKey))
                {
                    result = Result.Failure(m_FeeGroupTypeMismatchCode, "Fee Group and Fee Type are not defined for each other");
                }
            }
            if (result.IsSuccess)
            {
                // Description and code are stored from the matched fee type row, not from the
                // fee's own text. Quantity, value, amount and flags are stored from the fee as
                // given, without recalculation.
                DataRow row = rows.Rows[0];
                // The new fee key is one above the current highest, or 2 on an empty table. The
                // value Insert returns is stored on the fee.
                fee.ApplicationFeeKey = provider.Insert(
                    "INSERT INTO fees (fee_key, application_key, fee_type_key, description, code, quantity, value, amount, status, " +
                    "is_waived, is_hidden, is_lien, comments) VALUES ((SELECT COALESCE(MAX(fee_key), 1) + 1 FROM fees), " +
                    "@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11)",
                    UseApplicationKey, provider.GetInt(row[0]), Converter.CastToString(row[2]), Converter.CastToString(row[3]),
                    fee.Quantity, fee.Value, fee.TotalAmount, fee.FeeStatus, fee.IsWaived ? 1 : 0,
                    fee.IsHiddenInApplication ? 1 : 0, fee.IsLien ? 1 : 0, fee.Comments ?? "");
                // Written back so the caller's fee refers to the matched type.
                fee.FeeType = provider.GetInt(row[0]);
            }
            return result;
        }

        /// <summary>
        /// Fills the fee from its fee type (fee.FeeType): value, quantity 1, amount, waivable, names and limits.
        /// </summary>
        public Result GetFeeTypeInfo(ref IFee fee)
        {
            Result result = Result.Success;
            DataProvider provider = GetProvider();
            // The fee type must belong to this application's type, so the application must be
            // loaded first. Otherwise the cleared type's key is used.
            DataTable rows = provider.Query(
                "SELECT ft.value, ft.is_waivable, ft.description, ft.code, COALESCE(g.code, ''), ft.use_minimum, ft.minimum_amount, " +
                "ft.use_maximum, ft.maximum_amount FROM fee_types ft LEFT JOIN fee_groups g ON g.fee_group_key = ft.fee_group_key " +
                "WHERE ft.fee_type_key = @p0 AND ft.application_type_key = @p1", fee.FeeType, ApplicationType.ApplicationTypeKey);
            if (rows.Rows.Count == 0)
            {
                result = Result.Failure(m_InvalidFeeTypeCode, "Invalid fee type");
            }
            else
            {
                DataRow row = rows.Rows[0];
                fee.Value = Convert.ToDecimal(row[0]);
                // Quantity is reset to 1, so TotalAmount is the type's value kept within its
                // limits. For example, a value of 3.00 with a minimum of 5.00 in use gives 5.00.
                fee.Quantity = 1;
                fee.IsWaivable = provider.GetInt(row[1]) != 0;
                fee.FeeDescription = Converter.CastToString(row[2]);
                fee.FeeCode = Converter.CastToString(row[3]);
                fee.FeeGroupCode = Converter.CastToString(row[4]);
                fee.FeeTypeVersion.UseMinimumFeeAmount = provider.GetInt(row[5]) != 0;
                fee.FeeTypeVersion.MinimumFeeAmount = Convert.ToDecimal(row[6]);
                fee.FeeTypeVersion.UseMaximumFeeAmount = provider.GetInt(row[7]) != 0;
                fee.FeeTypeVersion.MaximumFeeAmount = Convert.ToDecimal(row[8]);
                fee.TotalAmount = FeeAmount(fee.Value, fee.Quantity, fee.FeeTypeVersion.UseMinimumFeeAmount,
                    fee.FeeTypeVersion.MinimumFeeAmount, fee.FeeTypeVersion.UseMaximumFeeAmount, fee.FeeTypeVersion.MaximumFeeAmount);
            }
            return result;
        }
        #endregion

        #region Private Helpers
        /// <summary>
        /// Gives a payment of this application, awaiting (payment date IS NULL) or paid (IS NOT NULL),
        /// its new status, and records the fee transaction.
        /// </summary>
        private Result ClosePayment(IFeePayment payment, string paymentDateIs, string status, string transactionType,
            IFeeTransaction transaction, string failure)
        {
            Result result = Result.Success;
            DataProvider provider = GetProvider();
            // paymentDateIs is one of the two fixed literals passed by VoidPayment and
            // ReversePayment, and it is spliced into the SQL. The empty status test means a
            // payment already voided or reversed no longer matches, so a second call fails with
            // the caller's message.
            object amount = provider.Scalar("SELECT amount FROM payments WHERE payment_key = @p0 AND application_key = @p1 " +
                "AND status = '' AND payment_date " + paymentDateIs, payment.PaymentKey, UseApplicationKey);
            if (amount == null)
            {
                result = Result.Failure(m_FailureCode, failure);
            }
            else
            {
                provider.Execute("UPDATE payments SET status = @p0 WHERE payment_key = @p1", status, payment.PaymentKey);
                // The whole stored payment amount is recorded.
                result = FeeTransaction.Record(this, UseApplicationKey, transactionType, Convert.ToDecimal(amount), null,
                    payment.PaymentKey, null, transaction, "", "");
            }
            return result;
        }

        /// <summary>
        /// A fee's amount: value times quantity rounded to cents, within the fee type's minimum and maximum.
        /// </summary>
        private static decimal FeeAmount(decimal value, double quantity, bool useMinimum, decimal minimum, bool useMaximum, decimal maximum)
        {
            // The double quantity is converted to decimal, and decimal.Round rounds midpoints to
            // even. A value of 3.33 with a quantity of 2.5 gives 8.325, which is stored as 8.32.
            decimal amount = decimal.Round(value * (decimal)quantity, 2);
            if (useMinimum && amount < minimum)
            {
                amount = minimum;
            }
            // The maximum is applied after the minimum, so when a fee type's minimum exceeds its
            // maximum, the maximum wins.
            if (useMaximum && amount > maximum)
            {
                amount = maximum;
            }
            return amount;
        }

        /// <summary>
        /// User name of the approving supervisor, "" when none.
        /// </summary>
        private static string SupervisorName(ISupervisorApproval approval)
        {
            string name = "";
            // A missing approval, supervisor or user name each give "". A present name is trimmed.
            if (approval != null && approval.Supervisor != null && approval.Supervisor.UserName != null)
            {
                name = approval.Supervisor.UserName.Trim();
            }
            return name;
        }
        #endregion
    }
}
