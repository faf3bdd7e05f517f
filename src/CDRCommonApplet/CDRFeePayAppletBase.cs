using System;
using System.Data;
using Welririx.CDR;
using Welririx.Core;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;

namespace CDRCommonApplet
{
    /// <summary>
    /// Base of the fee payment applets: the applicants of an application and its refunds.
    /// </summary>
    public abstract class CDRFeePayAppletBase : ChildVisualApplet
    {
        #region Applicants
        /// <summary>
        /// Fills the grid with the application's applicants and selects the responsible account holder.
        /// </summary>
        /// <param name="application">the application</param>
        /// <param name="applicantGrid">the applicants grid</param>
        /// <param name="responsibleAccountHolder">the responsible account holder, null when there is none</param>
        /// <returns>Result</returns>
        protected Result SelectAndGetResponsibleAccountHolder(ICommonApplication application, Grid applicantGrid, out ICommonApplicant responsibleAccountHolder)
        {
            Result result = Result.Success;
            DataSet dsApplicants;

            responsibleAccountHolder = null;
            result = application.GetApplicants(out dsApplicants);
            if (result.IsSuccess && applicantGrid != null && dsApplicants.Tables.Count > 0)
            {
                DataTable dtApplicants = dsApplicants.Tables[0];
                applicantGrid.AddData(dtApplicants);
                for (int i = 0; i < dtApplicants.Rows.Count; i++)
                {
                    if (dtApplicants.Rows[i]["RespAccountHolder"].ToString() == "Yes")
                    {
                        applicantGrid.SelectRow(i);
                        responsibleAccountHolder = (ICommonApplicant)ServerApplication.NewComponent("Welririx.CDR.Use.Applicant", null, CurrentUser);
                        responsibleAccountHolder.ApplicantKey = (int)dtApplicants.Rows[i]["ApplicantKey"];
                        result = responsibleAccountHolder.LoadByKey();
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Hides the responsible account holder column where the application's type has none.
        /// </summary>
        /// <param name="applicantGrid">the applicants grid</param>
        /// <param name="applicationType">the application's type</param>
        /// <param name="primaryApplicantColumnId">the primary applicant column, always shown</param>
        /// <param name="respAccountHolderColumnId">the responsible account holder column</param>
        /// <returns>Result</returns>
        protected Result ShowHideRespAccountHolderGridColumn(Grid applicantGrid, CommonApplicationType applicationType,
            string primaryApplicantColumnId, string respAccountHolderColumnId)
        {
            GridColumn column = applicantGrid == null ? null : applicantGrid.FindControl(respAccountHolderColumnId) as GridColumn;
            if (column != null)
            {
                column.Visible = applicationType.HasResponsibleAccountHolder;
            }
            return Result.Success;
        }
        #endregion

        #region Refunds
        /// <summary>
        /// Shows the numbers and dates of the refund transactions in the list.
        /// </summary>
        /// <param name="refundIds">refund transaction numbers, comma separated</param>
        /// <returns>Result</returns>
        protected Result ShowRefundDetails(string refundIds)
        {
            Result result = Result.Success;
            string numbers = "";
            string dates = "";

            foreach (string refundId in (refundIds ?? "").Split(','))
            {
                int refundNumber;
                IRefundTransaction refund = ServerApplication.NewComponent("Welririx.CDR.RefundTransaction", null, CurrentUser) as IRefundTransaction;
                if (refund != null && int.TryParse(refundId, out refundNumber))
                {
                    refund.RefundTransactionNumber = refundNumber;
                    result += refund.LoadByKey();
                    numbers += refund.RefundTransactionNumber + " ";
                    dates += refund.TransactionDateTime + " ";
                }
            }
            SetControlValue("lbTransNo", numbers.Trim());
            SetControlValue("lbTransDateTime", dates.Trim());
            return result;
        }
        #endregion
    }
}
