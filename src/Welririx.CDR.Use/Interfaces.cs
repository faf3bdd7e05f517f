/*
 * Declares the contracts for use applications, their applicants, supervisor approvals and fee
 * types. UseApplication, Applicant, SupervisorApproval and FeeType in this namespace implement
 * them.
 */
using System;
using System.Collections;
using Welririx.Billing;
using Welririx.Core;
using Welririx.Core.AccessControl;
using Welririx.Core.Data.Paging;

namespace Welririx.CDR.Use
{
    /// <summary>
    /// A use application.
    /// </summary>
    public interface IUseApplication : ICommonApplication
    {
        int UseApplicationKey { get; set; }
        string ApplicationNumber { get; set; }
        CommonApplicationType ApplicationType { get; }
        UseApplicationStatus UseApplicationStatus { get; }
        /// <summary>
        /// Looks the application up by ApplicationNumber rather than by key.
        /// </summary>
        Result LoadByID();
        Result GetUseApplications(out DataSetPager applications);
        Result VoidPayment(IFeePayment payment);
        Result ConfirmPayment(IFeePayment payment);
        Result ReversePayment(IFeePayment payment, IFeeTransaction transaction);
        Result ReversePaymentBilling(IPayment payment);
        Result RefundFee(IFee fee, IFeeTransaction transaction, ISupervisorApproval approval);
        /// <summary>
        /// The refund is passed by ref so an implementation can hand back a refund transaction it
        /// creates when the caller passes null.
        /// </summary>
        Result RefundOverpayments(ref IRefundTransaction refund, IApplicant applicant, IFeeTransaction transaction, ISupervisorApproval approval);
        Result TransferOverPayments(IUseApplication to, IFeeTransaction transaction);
        Result RecalculateFees(ArrayList applicationFeeKeys);
        Result AddFee(IFee fee, string feeCode);
        /// <summary>
        /// The fee is read for its FeeType and then filled in from that fee type.
        /// </summary>
        Result GetFeeTypeInfo(ref IFee fee);
    }

    /// <summary>
    /// An applicant of a use application.
    /// </summary>
    public interface IApplicant : ICommonApplicant
    {
    }

    /// <summary>
    /// A supervisor's approval of a money action.
    /// </summary>
    public interface ISupervisorApproval
    {
        Supervisor Supervisor { get; }
        /// <summary>
        /// The use application that the approved action applies to.
        /// </summary>
        IUseApplication UseApplication { get; set; }
        string Comments { get; set; }
    }

    /// <summary>
    /// A fee type of a use application type.
    /// </summary>
    public interface IFeeType
    {
        string FeeDescription { get; set; }
        string FeeCode { get; set; }
        CommonApplicationType ApplicationType { get; set; }
        FeeGroup FeeGroup { get; }
        /// <summary>
        /// Searches by the description, code, application type and fee group already set on the
        /// same object.
        /// </summary>
        Result GetFeeTypes(out DataSetPager feeTypes);
    }
}
