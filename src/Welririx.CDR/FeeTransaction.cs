using System;
using Welririx.Core;
using Welririx.Core.Business;

namespace Welririx.CDR
{
    /// <summary>
    /// A money action on an application: what the clerk typed for it, recorded in fee_transactions.
    /// </summary>
    public class FeeTransaction : Component, IFeeTransaction
    {
        #region Constructor
        /// <summary>
        /// Creates an empty fee transaction.
        /// </summary>
        public FeeTransaction()
        {
            Clear();
        }
        #endregion

        #region Properties
        /// <summary>
        /// Application of the transaction.
        /// </summary>
        public IApplication Application { get; set; }

        /// <summary>
        /// Amount of the transaction.
        /// </summary>
        public decimal Amount { get; set; }

        /// <summary>
        /// Adjustment reason typed by the clerk.
        /// </summary>
        public string AdjustmentReason { get; set; }

        /// <summary>
        /// Authorization typed by the clerk.
        /// </summary>
        public string Authorization { get; set; }

        /// <summary>
        /// Comments typed by the clerk.
        /// </summary>
        public string Comments { get; set; }

        /// <summary>
        /// Budget number typed by the clerk.
        /// </summary>
        public string BudgetNumber { get; set; }
        #endregion

        #region Component
        /// <summary>
        /// A fee transaction is only recorded, never loaded back: there is nothing to load.
        /// </summary>
        public override Result LoadByKey()
        {
            return Result.NoDataFound;
        }

        /// <summary>
        /// Resets the transaction.
        /// </summary>
        public override void Clear()
        {
            Application = new Application();
            Amount = 0m;
            AdjustmentReason = "";
            Authorization = "";
            Comments = "";
            BudgetNumber = "";
        }
        #endregion

        #region Recording
        /// <summary>
        /// Records a money action of an application, with what the clerk typed (transaction may be null)
        /// and the approving supervisor.
        /// </summary>
        internal static Result Record(IComponent owner, int applicationKey, string transactionType, decimal amount,
            object feeKey, object paymentKey, object relatedApplicationKey, IFeeTransaction transaction,
            string supervisor, string supervisorComments)
        {
            Result result = Result.Success;
            owner.GetProvider().Insert(
                "INSERT INTO fee_transactions (fee_transaction_key, application_key, transaction_type, amount, fee_key, " +
                "payment_key, related_application_key, adjustment_reason, authorization, comments, budget_number, " +
                "supervisor, supervisor_comments, user_name, created) VALUES " +
                "((SELECT COALESCE(MAX(fee_transaction_key), 1) + 1 FROM fee_transactions), " +
                "@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11, @p12, @p13)",
                applicationKey, transactionType, amount, feeKey, paymentKey, relatedApplicationKey,
                transaction == null ? "" : transaction.AdjustmentReason ?? "",
                transaction == null ? "" : transaction.Authorization ?? "",
                transaction == null ? "" : transaction.Comments ?? "",
                transaction == null ? "" : transaction.BudgetNumber ?? "",
                supervisor ?? "", supervisorComments ?? "",
                owner.CurrentUser == null ? "" : owner.CurrentUser.UserName ?? "",
                DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            return result;
        }
        #endregion
    }
}
