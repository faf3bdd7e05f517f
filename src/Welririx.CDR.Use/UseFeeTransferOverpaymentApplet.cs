/*
 * Runs a child applet that moves all or part of an application's total overpayment to another use
 * application. Three components share the component list: the source application loaded in
 * InitView, a target application chosen through a popup, and a fee transaction that carries the
 * amount. InitialLoad prefills that amount with the source's total overpayments.
 * OnFeeTransferOverpayment checks the amount, loads the target, calls TransferOverPayments and
 * closes the view on success.
 */
using System;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.Core;
using Welririx.Core.Data;
using Welririx.Core.Data.Paging;
using Welririx.Core.Business;
using Welririx.Core.Search;
using Welririx.CDR;
using Welririx.CDR.Use;
using Welririx.UI.Web.Events;
using System.Workflow.Runtime;
using Welririx.Billing;

namespace Welririx.CDR.Use
{
    public class UseFeeTransferOverpaymentApplet : ChildVisualApplet
    {
        #region Private Constants
        /// <summary>
        /// Component-list ID of the source use application.
        /// </summary>
        private const string m_strApplicationId = "UseApplication";
        /// <summary>
        /// Component-list ID of the target use application, whose key PopupClosed sets.
        /// </summary>
        private const string m_strUseToId = "TransTo";
        // For overpayment
        private const string m_strFeeTransactionId = "FeeTransaction";
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public UseFeeTransferOverpaymentApplet() 
        {
        }
        #endregion

        #region Defaults
        /// <summary>
        /// Session key, unique to this applet instance, that holds the ID of the control that
        /// opened the application popup until PopupClosed reads and removes it.
        /// </summary>
        protected string SessionPopupSource
        {
            get
            {
                return (VContext.InstanceId + "_SOURCE");
            }
        }
        /// <summary>
        /// Set the default values
        /// </summary>
        /// <returns>Result</returns>
        protected override Result SetDefaultValues()
        {
            Result result = Result.Success;

            try
            {
                result = base.SetDefaultValues();


                // After clearing, the source, target and fee transaction components are all
                // created anew; the last two are added only if no component with their ID is
                // listed and the factory returns one.
                if (CompList != null)
                {
                    CompList.Clear();
                }

                CompList.Add(NewComponent("Welririx.CDR.Use.UseApplication", Context.CurrentUser), m_strApplicationId);

                //Lazy Load the  To Use Application
                if (CompList.GetByID(m_strUseToId) == null)
                {
                    IUseApplication UseTo = (IUseApplication)ServerApplication.NewComponent("Welririx.CDR.Use.UseApplication", null, CurrentUser);
                    if (UseTo != null)
                    {
                        CompList.Add(UseTo, m_strUseToId);
                    }
                }
                // Fee transaction
                if (CompList.GetByID(m_strFeeTransactionId) == null)
                {
                    IFeeTransaction FeeTransaction = (IFeeTransaction)ServerApplication.NewComponent("Welririx.CDR.FeeTransaction", null, CurrentUser);
                    if (FeeTransaction != null)
                    {
                        CompList.Add(FeeTransaction, m_strFeeTransactionId);
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are shown and swallowed; the method still returns the result reached
                // so far.
                this.OpenErrorBox(ex);
            }
            return result;

        }
        #endregion

        #region Page Handling functions

        /// <summary>
        /// Get business object Page list for InitView and ChangeView functions
        /// </summary>
        /// <param name="BusObjColl">List of page file names and Component ID for the respective page. Additional parameters may be included in this collection as required, see BusObjPageInfo class</param>
        /// <returns>Result</returns>
        public override Result GetMainBusObjPageCollection(out BusObjPageCollection BusObjColl)
        {
            BusObjColl = new BusObjPageCollection();
            // The single page is bound to the fee transaction, whose Amount is the transfer
            // amount.
            BusObjColl.Add(new BusObjPageItem("UseFeeTransferOverpayment.aspx", "Welririx.CDR.Use.UseApplication", m_strFeeTransactionId));

            return Result.Success;
        }

        #endregion

        #region InitialLoad
        /// <summary>
        /// InitialLoad
        /// </summary>
        /// <returns>Result</returns>
        protected override Result InitialLoad()
        {
            Result r = Result.Success;
            r += base.InitialLoad();


            if (r.IsSuccess)
            {
                IUseApplication UseFrom = (IUseApplication)CompList.GetByID(m_strApplicationId);
                IFeeTransaction FeeTransaction = (IFeeTransaction)CompList.GetByID(m_strFeeTransactionId);

                // Prefills the amount with the full overpayment total, the largest amount
                // OnFeeTransferOverpayment accepts.
                if (UseFrom != null && FeeTransaction != null)
                {
                    FeeTransaction.Amount = UseFrom.Application.TotalOverpayments;
                }
            }

            return r;
        }
        #endregion

        #region InitView
        /// <summary>
        /// InitView
        /// </summary>
        /// <param name="objKey">Key to the object to load</param>
        /// <returns>Result</returns>
        public override Result InitView(object objKey)
        {
            Result r = Result.Success;

            try
            {
                // objKey must be a boxed int application key; a wrong type throws, is reported by
                // the error box, and Success is returned.
                int nKey = (int)objKey;
                IUseApplication UseApplication = (IUseApplication)CompList.GetByID(m_strApplicationId);
                UseApplication.UseApplicationKey = nKey;
                r = UseApplication.LoadByKey();
                if (r.IsSuccess)
                {
                    r = OpenWindow(PagePath + "/UseFeeTransferOverpayment.aspx", 800, 636);
                }
            }
            catch (Exception ex)
            {
                this.OpenErrorBox(ex);
            }

            return r;
        }

        #endregion

        #region Public Implementation
        public Result OnFeeTransferOverpayment()
        {
            Result result = Result.Success;
            // If the controls fail validation, Success is returned and no transfer is made.
            if (ValidatePageControls() == true)
            {
                IUseApplication UseApplication = (IUseApplication)CompList.GetByID(m_strApplicationId);
                IFeeTransaction FeeTransaction = (IFeeTransaction)CompList.GetByID(m_strFeeTransactionId);
                IUseApplication TransferTo = (IUseApplication)CompList.GetByID(m_strUseToId);

                if (UseApplication != null && FeeTransaction != null && TransferTo != null)
                {
                    // Accepts amounts from 0.001 up to and including the total overpayments.
                    // Example: with 50.00 overpaid, 50.00 passes, while 60.00 or 0 sets a message
                    // on ebTransferAmt; the result stays Success and the view stays open.
                    if (FeeTransaction.Amount > UseApplication.Application.TotalOverpayments ||
                        FeeTransaction.Amount < 0.001m)
                    {
                        SetValidationMessage("ebTransferAmt", "Invalid transfer amount");
                    }
                    else
                    {
                        FeeTransaction.Application = UseApplication.Application;
                        // The target is loaded by its application number only when one is set;
                        // otherwise it is passed to TransferOverPayments as it stands. A failed
                        // load stops the transfer and is returned.
                        if (TransferTo.ApplicationNumber.Length > 0)
                        {
                            result = TransferTo.LoadByID();
                        }
                        if (result.IsSuccess)
                        {
				            result = UseApplication.TransferOverPayments(TransferTo, FeeTransaction);
                        }
                        if (result.IsSuccess)
                        {
                            // CloseView's own result is not merged into the returned result.
                            CloseView(true);
                        }
                    }
                }
            }
            return result;
        }
        #endregion

        #region Child Applets 
        /// <summary>
        /// OnApplicationsPopup Launches the Application Number Selection
        /// </summary>
        /// <returns>Result</returns>
        public Result UseApplicationsPopup()
        {
            Result result = Result.Success;

            // Passes true to the popup and records the calling control's ID in session so
            // PopupClosed knows which control to fill.
            object[] eventArgs = new object[] { true };
            this.VContext.Session[SessionPopupSource] = this.VContext.SourceID;
            result = this.CallChildApplet("Welririx.CDR.Use.UseApplicationsPopupApplet", new EventDelegate(this.PopupClosed), eventArgs);

            return result;
        }

        /// <summary>
        /// Callback from the popup. When the first argument is a GridState, it removes the saved
        /// control ID from session and copies the key bound to UseApplication.UseApplicationKey
        /// from the selected rows into the target component. It then writes the grid's SelectedKey
        /// into the saved control. Any other input returns Success and leaves the session entry in
        /// place.
        /// </summary>
        public Result PopupClosed(params object[] info)
        {
            // Grid Data has been posted
            if (info != null && info.Length > 0 && info[0] is GridState)
            {
                string sControlToUpdate = (string)this.VContext.Session[SessionPopupSource];
                this.VContext.Session.Remove(SessionPopupSource);

                GridState gridState = info[0] as GridState;
                if (gridState != null)
                {
                    if (gridState.SelectedRows.Count > 0)
                    {
                        foreach (GridState.GridRow gridRow in gridState.SelectedRows)
                        {
                            foreach (GridState.GridCell gridCell in gridRow.Cells)
                            {
                                // The inner loop stops at the first matching cell, but every
                                // selected row is visited, so the last selected row's key wins.
                                // Keys of 1 or less are ignored, and a non-numeric value makes
                                // int.Parse throw.
                                if (gridCell.Column.ID != null && gridCell.Column.Bind.CompareTo("UseApplication.UseApplicationKey") == 0)
                                {
                                    int nUseKey = int.Parse(gridCell.Value.ToString());
                                    if (nUseKey > 1)
                                    {
                                        IUseApplication UseApplication = (IUseApplication)CompList.GetByID(m_strUseToId);
                                        if (UseApplication != null)
                                        {
                                            UseApplication.UseApplicationKey = nUseKey;
                                        }
                                    }
                                    break;
                                }
                            }
                        }
                    }
                    // The control receives SelectedKey as a string even when no row was selected.
                    return SetControlValue(sControlToUpdate, Converter.CastToString(gridState.SelectedKey));
                }
            }
            return Result.Success;
        }
        #endregion

    }
}
