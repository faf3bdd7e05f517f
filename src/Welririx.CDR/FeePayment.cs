using System;
using System.Data;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.CDR
{
    /// <summary>
    /// A payment of an application, split among its fees by payment lines.
    /// </summary>
    public class FeePayment : Component, IFeePayment
    {
        #region Constructor
        /// <summary>
        /// Creates an empty payment.
        /// </summary>
        public FeePayment()
        {
            Clear();
        }
        #endregion

        #region Properties
        /// <summary>
        /// Key of the payment.
        /// </summary>
        public int PaymentKey { get; set; }

        /// <summary>
        /// Amount paid.
        /// </summary>
        public decimal PaymentAmount { get; private set; }

        /// <summary>
        /// Amount confirmed so far.
        /// </summary>
        public decimal AmountConfirmed { get; set; }

        /// <summary>
        /// How the payment was made.
        /// </summary>
        public ApplicationPaymentMethod PaymentMethod { get; private set; }

        /// <summary>
        /// Date the payment was received.
        /// </summary>
        public string ReceivedDate { get; private set; }

        /// <summary>
        /// Date the payment was confirmed in full ("" while awaiting).
        /// </summary>
        public string PaymentDate { get; private set; }

        /// <summary>
        /// The payer.
        /// </summary>
        public Contact Contact { get; private set; }

        /// <summary>
        /// Bank of a check.
        /// </summary>
        public string CheckBank { get; private set; }

        /// <summary>
        /// Identification shown with a check.
        /// </summary>
        public string CheckID { get; private set; }

        /// <summary>
        /// Name on a check.
        /// </summary>
        public string CheckName { get; private set; }

        /// <summary>
        /// Number of a check.
        /// </summary>
        public string CheckNumber { get; private set; }

        /// <summary>
        /// Type of a card.
        /// </summary>
        public string CardType { get; private set; }

        /// <summary>
        /// Authorization of a card payment.
        /// </summary>
        public string CardAuthorization { get; private set; }

        /// <summary>
        /// Bank of a card.
        /// </summary>
        public string CardBank { get; private set; }

        /// <summary>
        /// Name on a card.
        /// </summary>
        public string CardName { get; private set; }

        /// <summary>
        /// Expiry date of a card.
        /// </summary>
        public string ExpireDate { get; private set; }

        /// <summary>
        /// Comments.
        /// </summary>
        public string Comments { get; private set; }
        #endregion

        #region Component
        /// <summary>
        /// Loads the payment and its contact.
        /// </summary>
        public override Result LoadByKey()
        {
            Result result = Result.Success;
            DataProvider provider = GetProvider();
            int key = PaymentKey;
            DataTable rows = provider.Query(
                "SELECT contact_key, method, amount, amount_confirmed, received_date, COALESCE(payment_date, ''), check_bank, " +
                "check_id, check_name, check_number, card_type, card_authorization, card_bank, card_name, expire_date, comments " +
                "FROM payments WHERE payment_key = @p0", key);
            Clear();
            PaymentKey = key;
            if (rows.Rows.Count == 0)
            {
                result = Result.NoDataFound;
            }
            else
            {
                DataRow row = rows.Rows[0];
                Contact.ContactKey = provider.GetInt(row[0]);
                PaymentMethod = (ApplicationPaymentMethod)provider.GetInt(row[1]);
                PaymentAmount = Convert.ToDecimal(row[2]);
                AmountConfirmed = Convert.ToDecimal(row[3]);
                ReceivedDate = Converter.CastToString(row[4]);
                PaymentDate = Converter.CastToString(row[5]);
                CheckBank = Converter.CastToString(row[6]);
                CheckID = Converter.CastToString(row[7]);
                CheckName = Converter.CastToString(row[8]);
                CheckNumber = Converter.CastToString(row[9]);
                CardType = Converter.CastToString(row[10]);
                CardAuthorization = Converter.CastToString(row[11]);
                CardBank = Converter.CastToString(row[12]);
                CardName = Converter.CastToString(row[13]);
                ExpireDate = Converter.CastToString(row[14]);
                Comments = Converter.CastToString(row[15]);
                result += Contact.LoadByKey();
            }
            return result;
        }

        /// <summary>
        /// Resets the payment.
        /// </summary>
        public override void Clear()
        {
            PaymentKey = 1;
            PaymentAmount = 0m;
            AmountConfirmed = 0m;
            PaymentMethod = ApplicationPaymentMethod.Cash;
            ReceivedDate = "";
            PaymentDate = "";
            Contact = new Contact();
            CheckBank = "";
            CheckID = "";
            CheckName = "";
            CheckNumber = "";
            CardType = "";
            CardAuthorization = "";
            CardBank = "";
            CardName = "";
            ExpireDate = "";
            Comments = "";
        }
        #endregion

        #region Fees
        /// <summary>
        /// The fees this payment pays: FeeKey, FeeDescription, BudgetNumber, Amount (the line amount).
        /// </summary>
        public Result GetFeesPaidByPaymentKey(out DataSet fees)
        {
            Result result = Result.Success;
            fees = new DataSet();
            fees.Tables.Add(GetProvider().Query(
                "SELECT f.fee_key AS FeeKey, f.description AS FeeDescription, COALESCE(ft.budget_number, '') AS BudgetNumber, " +
                "l.amount AS Amount FROM payment_lines l JOIN fees f ON f.fee_key = l.fee_key " +
                "LEFT JOIN fee_types ft ON ft.fee_type_key = f.fee_type_key WHERE l.payment_key = @p0 ORDER BY l.payment_line_key",
                PaymentKey));
            return result;
        }
        #endregion
    }
}
