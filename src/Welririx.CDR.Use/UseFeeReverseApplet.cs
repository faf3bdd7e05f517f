/*
 * Runs a child applet that reverses a recorded fee payment on a use application. The user moves
 * from a grid of paid fee payments to a detail page and back. InitView loads the application by
 * key and opens the billing or non-billing grid, depending on whether the user holds the "CDR
 * Billing" server license. Each page shown is pushed onto a stack kept in state, so Previous can
 * return to it. The selected row's key is saved in state, and in the billing case it is also
 * loaded into a Payment component, which OnFeePaymentReverse then reverses through the application
 * before closing the view.
 */
using System;
using System.Collections;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.Core;
using Welririx.Core.Data;
using Welririx.Core.Data.Paging;
using Welririx.Core.Business;
using Welririx.Core.Search;
using Welririx.CDR;
using Welririx.CDR.Use;
using System.Workflow.Runtime;
using Welririx.Billing;

namespace Welririx.CDR.Use
{
    public class UseFeeReverseApplet : ChildVisualApplet
    {
        #region Private Constants
        /// <summary>
        /// Component-list ID of the use application that InitView loads and that every action
        /// reads.
        /// </summary>
        private const string m_strApplicationId = "UseApplication";
        /// <summary>
        /// Component-list ID of the fee transaction passed to ReversePayment in the non-billing
        /// path; the detail page is bound to it.
        /// </summary>
        private const string m_strFeeTransactionId = "FeeTransaction";

        /// <summary>
        /// State key of the Stack of visited page file names, newest on top.
        /// </summary>
        private const string m_strPageNavStackState = "PageNav";
        /// <summary>
        /// State key of the payment key chosen in the grid; GetSelectedFeePayment stores 1 here
        /// when nothing was selected.
        /// </summary>
        private const string m_strFeePaymentStateKey = "PaymentKey";
        /// <summary>
        /// Component-list ID of the billing Payment loaded from the selected row when the billing
        /// license is held.
        /// </summary>
        private const string m_strPaymentId = "Payment";
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public UseFeeReverseApplet()
        {
        }
        #endregion

        #region Initialize
        protected override Result RetrieveStateSettings()
        {
            Result r = base.RetrieveStateSettings();


            return r;
        }

        protected override void SaveStateSettings(bool final)
        {
            base.SaveStateSettings(final);
        }
        /// <summary>
        /// Drops the navigation stack and the selected payment key, so a later run of the applet
        /// starts without them.
        /// </summary>
        protected override void CleanUpStateSettings()
        {
            base.CleanUpStateSettings();
            ClearStateValue(m_strPageNavStackState);
            ClearStateValue(m_strFeePaymentStateKey);
        }
        #endregion

        #region Defaults
        /// <summary>
        /// Set the default values
        /// </summary>
        /// <returns>Result</returns>
        protected override Result SetDefaultValues()
        {
            Result result = Result.Success;

            try
            {
                // Each run starts with an empty navigation stack; AddCurrentPage, GetCurrentPage
                // and GetPreviousPage all read this state value.
                Stack pageNavStack = new Stack();
                if (pageNavStack != null)
                {
                    SaveStateValue(m_strPageNavStackState, pageNavStack);
                }
                result = base.SetDefaultValues();


                if (CompList != null)
                {
                    CompList.Clear();
                }

                // The list was emptied just above, so the use application, fee transaction and
                // payment components are all created anew for this run.
                CompList.Add(NewComponent("Welririx.CDR.Use.UseApplication", Context.CurrentUser), m_strApplicationId);

                // Lazy load fee transaction object
                if (CompList.GetByID(m_strFeeTransactionId) == null)
                {
                    // Added only if no component with this ID is already listed; a null from the
                    // factory is not added.
                    IFeeTransaction FeeTransaction = (IFeeTransaction)ServerApplication.NewComponent("Welririx.CDR.FeeTransaction", null, CurrentUser);
                    if (FeeTransaction != null)
                    {
                        CompList.Add(FeeTransaction, m_strFeeTransactionId);
                    }
                }

                // Lazy load Payment object
                if (CompList.GetByID(m_strPaymentId) == null)
                {
                    IPayment Payment = ServerApplication.NewComponent("Welririx.Billing.Payment", null, CurrentUser) as IPayment;
                    if (Payment != null)
                    {
                        CompList.Add(Payment, m_strPaymentId);
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are shown to the user and swallowed; the result reached so far is
                // returned, which is Success if the failure came before base.SetDefaultValues.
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
            // Binds the grid page to the use application and the detail page to the fee
            // transaction component.
            BusObjColl = new BusObjPageCollection();
            BusObjColl.Add(new BusObjPageItem("UseFeeReverseGrid.aspx", "Welririx.CDR.Use.UseApplication", m_strApplicationId));
            BusObjColl.Add(new BusObjPageItem("UseFeeReverseDetail.aspx", "Welririx.CDR.Use.UseApplication", m_strFeeTransactionId));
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
                // Payments are loaded only when the page on top of the navigation stack is one of
                // the two grid pages; on a detail page the grid is not refilled.
                string strCurrentPage = GetCurrentPage();
                if (strCurrentPage.CompareTo("UseFeeReverseGrid.aspx") == 0 || strCurrentPage.CompareTo("UseFeeReverseGridBilling.aspx") == 0)
                {
                    r = LoadFeePayments();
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
                // objKey must be a boxed int application key; any other type throws here, is
                // reported through the error box, and Success is returned.
                int nKey = (int)objKey;
                IUseApplication UseApplication = (IUseApplication)CompList.GetByID(m_strApplicationId);
                UseApplication.UseApplicationKey = nKey;
                r = UseApplication.LoadByKey();
                if (r.IsSuccess)
                {
                    // The license decides which grid page opens, both at 800 by 636; the page name
                    // is pushed so InitialLoad and GetPreviousPage can read it.
                    if (CurrentUser.HasPurchasedServerLicense("CDR Billing"))
                    {
                        r = OpenWindow(PagePath + "/UseFeeReverseGridBilling.aspx", 800, 636);
                        AddCurrentPage("UseFeeReverseGridBilling.aspx");
                    }
                    else
                    {
                        r = OpenWindow(PagePath + "/UseFeeReverseGrid.aspx", 800, 636);
                        AddCurrentPage("UseFeeReverseGrid.aspx");
                    }
                }
            }
            catch (Exception ex)
            {
                this.OpenErrorBox(ex);
            }


            return r;
        }

        #endregion

        #region Private Implementation
        /// <summary>
        /// Pushes a page file name onto the navigation stack; does nothing if the stack is absent
        /// from state.
        /// </summary>
        private void AddCurrentPage(string sCurrentPageUrl)
        {
            Stack pageNavStack = (Stack)GetStateValue(m_strPageNavStackState);
            if (pageNavStack != null)
            {
                pageNavStack.Push(sCurrentPageUrl);
            }
        }

        /// <summary>
        /// Pops the current page, then pops and returns the page beneath it; OnFeeReversePrevious
        /// pushes the returned name back. Example: stack Grid, Detail with Detail on top yields
        /// Grid and leaves the stack empty until Grid is pushed again. Returns an empty string when
        /// the stack is absent.
        /// </summary>
        private string GetPreviousPage()
        {
            string sPreviousPageUrl = "";

            Stack pageNavStack = (Stack)GetStateValue(m_strPageNavStackState);
            if (pageNavStack != null)
            {
                pageNavStack.Pop();
                sPreviousPageUrl = (string)pageNavStack.Pop();
            }
            return sPreviousPageUrl;
        }

        /// <summary>
        /// Returns the top page name without removing it, or an empty string if the stack is
        /// absent.
        /// </summary>
        private string GetCurrentPage()
        {
            string sCurrentPageUrl = "";

            Stack pageNavStack = (Stack)GetStateValue(m_strPageNavStackState);
            if (pageNavStack != null)
            {
                sCurrentPageUrl = (string)pageNavStack.Peek();
            }
            return sCurrentPageUrl;
        }
        #endregion

        #region Buttons
        /// <summary>
        /// Empties the component list, dropping the loaded application and payment objects, then
        /// closes the view and returns CloseView's result.
        /// </summary>
        public Result OnFeeReverseClose()
        {
            Result result = Result.Success;
            CompList.Clear();

            result = CloseView(true);

            return result;
        }

        /// <summary>
        /// Switches back to the previous page and pushes it again so it is once more the current
        /// page on the stack; nothing happens if the previous name is empty.
        /// </summary>
        public void OnFeeReversePrevious()
        {
            string sPreviousPageUrl = "";
            string sViewPageUrl = "";

            sPreviousPageUrl = GetPreviousPage();
            if (sPreviousPageUrl.Length > 0)
            {
                sViewPageUrl = PagePath + "/" + sPreviousPageUrl;
                SetViewPage(sViewPageUrl);

                AddCurrentPage(sPreviousPageUrl);
            }
        }

        /// <summary>
        /// Moves to the detail page matching the license unless no row was selected; a NoDataFound
        /// result keeps the user on the grid and is returned to the caller.
        /// </summary>
        public Result OnFeeReverseGridNext()
        {
            Result r = Result.Success;
            r = GetSelectedFeePayment();

            if (r.Code != (Result.NoDataFound.Code))
            {
                if (CurrentUser.HasPurchasedServerLicense("CDR Billing"))
                {
                    SetViewPage(PagePath + "/UseFeeReverseDetailBilling.aspx");
                    AddCurrentPage("UseFeeReverseDetailBilling.aspx");
                }
                else
                {
                    SetViewPage(PagePath + "/UseFeeReverseDetail.aspx");
                    AddCurrentPage("UseFeeReverseDetail.aspx");
                }
            }
            return r;
        }

        /// <summary>
        /// Runs only if the page's controls validate; otherwise it returns Success without
        /// reversing.
        /// </summary>
        public Result OnFeePaymentReverse()
        {
            Result r = Result.Success;
            if (ValidatePageControls())
            {
                IUseApplication UseApplication = (IUseApplication)CompList.GetByID(m_strApplicationId);

                // Without the billing license, a new FeePayment is built from the key saved by
                // GetSelectedFeePayment. Keys of 1 or less, such as the 1 saved when no row was
                // chosen, skip the reversal and leave r as Success.
                if (!CurrentUser.HasPurchasedServerLicense("CDR Billing"))
                {
                    IFeeTransaction FeeTransaction = (IFeeTransaction)CompList.GetByID(m_strFeeTransactionId);
                    IFeePayment selectedFeePayment = (IFeePayment)ServerApplication.NewComponent("Welririx.CDR.FeePayment", null, CurrentUser);   
                    if (UseApplication != null && FeeTransaction != null && selectedFeePayment != null)
                    {
                        selectedFeePayment.PaymentKey = (int)GetStateValue(m_strFeePaymentStateKey);
                        if (selectedFeePayment.PaymentKey > 1)
                        {
                            r = UseApplication.ReversePayment(selectedFeePayment, FeeTransaction);
                        }

                    }
                }
                else // Billing
                {
                    // With the license, the Payment already loaded by GetSelectedFeePayment is
                    // reversed directly, and its result is combined into r.
                    IPayment selectedPayment = (IPayment)CompList.GetByID(m_strPaymentId);
                    r += UseApplication.ReversePaymentBilling(selectedPayment);
                }

                // Only a successful reversal closes the view, which also clears the component
                // list.
                if (r.IsSuccess)
                {
                    r += OnFeeReverseClose();
                }

            }
            return r;

        }
        #endregion

        /// <summary>
        /// Reads the grid's posted state and saves the selected key in state. Under the billing
        /// license it also loads the matching Payment by that key. With no selected row it shows a
        /// message, saves 1 as the key and returns NoDataFound. If the grid value is not a
        /// GridState, nothing is saved and Success is returned.
        /// </summary>
        private Result GetSelectedFeePayment()
        {
            Result result = Result.Success;

            string sFeePaymentGrid = "gFeeReverseGrid";
            if (sFeePaymentGrid != null)
            {
                GridState gsFeePaymentGrid = GetControlValue(sFeePaymentGrid) as GridState;
                if (gsFeePaymentGrid != null)
                {
                    if (gsFeePaymentGrid.SelectedRows.Count > 0)
                    {
                        // SelectedKey is taken as the payment key and must be a boxed int.
                        int selectedPaymentKey = (int)gsFeePaymentGrid.SelectedKey;
                        SaveStateValue(m_strFeePaymentStateKey, selectedPaymentKey);
                        if (CurrentUser.HasPurchasedServerLicense("CDR Billing"))
                        {
                            IPayment selectedPayment = (IPayment)CompList.GetByID(m_strPaymentId);
                            if (selectedPayment != null)
                            {
                                selectedPayment.PaymentKey = selectedPaymentKey;
                                result += selectedPayment.LoadByKey();
                            }
                        }
                    }
                    else
                    {
                        this.OpenMessageBox("There is no selected payment");
                        SaveStateValue(m_strFeePaymentStateKey, 1);
                        result = Result.NoDataFound;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Adds the pager's first table to the Grid control when the current page has one,
        /// otherwise to the grid's posted GridState. With no tables or no grid nothing changes, and
        /// r is always Success.
        /// </summary>
        private Result LoadFeePaymentData(DataSetPager dsFeePaymentData)
        {
            Result r = Result.Success;

            string sFeePaymentGridControlId = "gFeeReverseGrid";

            Grid feePaymentGrid = (Grid)FindControl(sFeePaymentGridControlId);
            if (feePaymentGrid != null)
            {
                if (dsFeePaymentData.Tables.Count > 0)
                {
                    DataTablePager dsTable = dsFeePaymentData.Tables[0];
                    feePaymentGrid.AddData(dsTable);
                }
            }
            else
            {
                GridState feePaymentGridState = (GridState)GetControlValue(sFeePaymentGridControlId);
                if (feePaymentGridState != null)
                {
                    if (dsFeePaymentData.Tables.Count > 0)
                    {
                        DataTablePager dsTable = dsFeePaymentData.Tables[0];
                        feePaymentGridState.AddData(dsTable);
                    }
                }
            }
            return r;

        }
  
        /// <summary>
        /// Loads the application's paid fee payments of the PaidFee family into the grid. This is
        /// skipped, returning Success, when the application component is missing or its key is 1 or
        /// less.
        /// </summary>
        private Result LoadFeePayments()
        {
            Result r = Result.Success;

            DataSetPager dsFeePaymentData;
            IUseApplication UseApplication = (IUseApplication)CompList.GetByID(m_strApplicationId);

            if (UseApplication != null && UseApplication.Application.ApplicationKey > 1)
            {
                // A failed query is returned without touching the grid.
                r = UseApplication.Application.GetPaidFeePayments(out dsFeePaymentData, CDRProductFamily.PaidFee);
                if (r.IsSuccess)
                {
                    r = LoadFeePaymentData(dsFeePaymentData);
                }
            }


            return r;
        }
    }
}
