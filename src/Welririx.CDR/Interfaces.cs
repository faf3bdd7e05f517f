using System;
using System.Collections;
using System.Data;
using Welririx.Core;
using Welririx.Core.Data.Paging;

namespace Welririx.CDR
{
    #region Enumerations
    /// <summary>
    /// Product family of an application.
    /// </summary>
    public enum CDRProductFamily
    {
        Use = 1,
        Permits = 2,
        PaidFee = 3,
        UseProductFamily = 4
    }

    /// <summary>
    /// How a payment was made.
    /// </summary>
    public enum ApplicationPaymentMethod
    {
        Cash = 1,
        Check = 2,
        Credit = 3,
        Debit = 4,
        CashMisc = 5
    }

    /// <summary>
    /// Status of a fee.
    /// </summary>
    public enum FeeStatus
    {
        Invoiceable = 1,
        Waived = 2
    }

    /// <summary>
    /// What GetAllBalances reports and at which level it searches.
    /// </summary>
    [Flags]
    public enum APFeeBalanceFlags
    {
        ReportTypeNone = 1,
        SearchLevelFee = 2,
        SearchLevelDetailFee = 4
    }
    #endregion

    #region Interfaces
    /// <summary>
    /// The application record common to all product families.
    /// </summary>
    public interface IApplication : IComponent
    {
        int ApplicationKey { get; set; }
        CDRProductFamily CDRProductFamily { get; }
        decimal TotalOverpayments { get; }
        string RefundKeysBilling { get; }
        Result GetAwaitingFeePayments(out DataSetPager payments, CDRProductFamily productFamily);
        Result GetPaidFeePayments(out DataSetPager payments, CDRProductFamily productFamily);
        Result GetPaidFees(out DataSet fees, CDRProductFamily productFamily);
        Result GetUnpaidFees(out DataSet fees, CDRProductFamily productFamily, bool includeDeposits, bool includeWaived);
        Result GetDepositAccounts(out DataSet deposits);
        Result ClearDeposits(ArrayList applicationFeeKeys, IFeeTransaction transaction);
        Result GetAllBalances(decimal[] balances, APFeeBalanceFlags flags, int[] searchParameters, CDRProductFamily productFamily);
    }

    /// <summary>
    /// An application of any product family.
    /// </summary>
    public interface ICommonApplication : IComponent
    {
        IApplication Application { get; }
        CommonApplicationType CommonApplicationType { get; }
        Result GetApplicants(out DataSet applicants);
    }

    /// <summary>
    /// An applicant of an application.
    /// </summary>
    public interface ICommonApplicant : IComponent
    {
        int ApplicantKey { get; set; }
        Contact Contact { get; }
    }

    /// <summary>
    /// A fee of an application.
    /// </summary>
    public interface IFee : IComponent
    {
        int ApplicationFeeKey { get; set; }
        IApplication Application { get; }
        int FeeType { get; set; }
        string FeeDescription { get; set; }
        string FeeCode { get; set; }
        string FeeGroupCode { get; set; }
        double Quantity { get; set; }
        decimal Value { get; set; }
        decimal TotalAmount { get; set; }
        decimal TotalPaidAmount { get; }
        decimal TotalPaidAtCost { get; }
        bool IsRefundable { get; }
        bool IsWaivable { get; set; }
        bool IsWaived { get; set; }
        bool IsHiddenInApplication { get; set; }
        bool IsLien { get; set; }
        string Comments { get; set; }
        FeeStatus FeeStatus { get; set; }
        FeeTypeVersion FeeTypeVersion { get; }
        void CopyFrom(IFee source, bool includeKey);
    }

    /// <summary>
    /// A payment of an application, split among its fees by payment lines.
    /// </summary>
    public interface IFeePayment : IComponent
    {
        int PaymentKey { get; set; }
        decimal PaymentAmount { get; }
        decimal AmountConfirmed { get; set; }
        ApplicationPaymentMethod PaymentMethod { get; }
        string ReceivedDate { get; }
        string PaymentDate { get; }
        Contact Contact { get; }
        string CheckBank { get; }
        string CheckID { get; }
        string CheckName { get; }
        string CheckNumber { get; }
        string CardType { get; }
        string CardAuthorization { get; }
        string CardBank { get; }
        string CardName { get; }
        string ExpireDate { get; }
        string Comments { get; }
        Result GetFeesPaidByPaymentKey(out DataSet fees);
    }

    /// <summary>
    /// A money action on an application, with what the clerk typed for it.
    /// </summary>
    public interface IFeeTransaction : IComponent
    {
        IApplication Application { get; set; }
        decimal Amount { get; set; }
        string AdjustmentReason { get; set; }
        string Authorization { get; set; }
        string Comments { get; set; }
        string BudgetNumber { get; set; }
    }

    /// <summary>
    /// A refund paid out to a contact.
    /// </summary>
    public interface IRefundTransaction : IComponent
    {
        int RefundTransactionNumber { get; set; }
        decimal RefundAmount { get; }
        DateTime TransactionDateTime { get; }
        Contact Contact { get; }
    }
    #endregion
}
