using System;
using System.Data;
using System.Globalization;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.CDR
{
    /// <summary>
    /// A refund paid out to a contact.
    /// </summary>
    public class RefundTransaction : Component, IRefundTransaction
    {
        #region Constructor
        /// <summary>
        /// Creates an empty refund transaction.
        /// </summary>
        public RefundTransaction()
        {
            Clear();
        }
        #endregion

        #region Properties
        /// <summary>
        /// Number (key) of the refund transaction.
        /// </summary>
        public int RefundTransactionNumber { get; set; }

        /// <summary>
        /// Amount refunded.
        /// </summary>
        public decimal RefundAmount { get; private set; }

        /// <summary>
        /// When the refund was made.
        /// </summary>
        public DateTime TransactionDateTime { get; private set; }

        /// <summary>
        /// Contact the refund goes to.
        /// </summary>
        public Contact Contact { get; private set; }
        #endregion

        #region Component
        /// <summary>
        /// Loads the refund transaction by its number, with its contact.
        /// </summary>
        public override Result LoadByKey()
        {
            Result result = Result.Success;
            DataProvider provider = GetProvider();
            int number = RefundTransactionNumber;
            DataTable rows = provider.Query(
                "SELECT contact_key, amount, transaction_date FROM refund_transactions WHERE refund_transaction_number = @p0", number);
            Clear();
            RefundTransactionNumber = number;
            if (rows.Rows.Count == 0)
            {
                result = Result.NoDataFound;
            }
            else
            {
                DataRow row = rows.Rows[0];
                Contact.ContactKey = provider.GetInt(row[0]);
                RefundAmount = Convert.ToDecimal(row[1]);
                TransactionDateTime = DateTime.ParseExact(Converter.CastToString(row[2]), "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                result += Contact.LoadByKey();
            }
            return result;
        }

        /// <summary>
        /// Resets the refund transaction.
        /// </summary>
        public override void Clear()
        {
            RefundTransactionNumber = 1;
            RefundAmount = 0m;
            TransactionDateTime = DateTime.MinValue;
            Contact = new Contact();
        }
        #endregion
    }
}
