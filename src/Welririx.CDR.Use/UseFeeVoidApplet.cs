/*
 * Runs a child applet that voids a fee payment still awaiting processing on a use application.
 * InitView loads the application by key and opens the void grid, and InitialLoad fills that grid
 * with the application's awaiting PaidFee payments. OnFeeVoidPayment reads the payment key from
 * the selected row and builds a FeePayment with it. It then calls VoidPayment on the application
 * and, on success, closes the view, which also empties the component list.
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
using System.Workflow.Runtime;

namespace Welririx.CDR.Use
{
    public class UseFeeVoidApplet : ChildVisualApplet
    {
        #region Private Constants
        /// <summary>
        /// Component-list ID of the use application, the only component this applet keeps.
        /// </summary>
        private const string m_strApplicationId = "UseApplication";
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public UseFeeVoidApplet()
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
        protected override void CleanUpStateSettings()
        {
            base.CleanUpStateSettings();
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
                result = base.SetDefaultValues();

                // Emptying the list first means each run gets a newly created use application.
                if (CompList != null)
                {
                    CompList.Clear();
                }

                CompList.Add(NewComponent("Welririx.CDR.Use.UseApplication", Context.CurrentUser), m_strApplicationId);
            }
            catch (Exception ex)
            {
                // Exceptions are shown and swallowed; the result reached so far is returned.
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
            // The single grid page is bound to the use application component.
            BusObjColl.Add(new BusObjPageItem("UseFeeVoidGrid.aspx", "Welririx.CDR.Use.UseApplication", m_strApplicationId));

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
                // The grid is refilled on every successful load, and its result replaces the base
                // result.
                r =  LoadFeePayments();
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
                // objKey must be a boxed int application key; a wrong type throws, is reported
                // through the error box, and Success is returned.
                int nKey = (int)objKey;
                IUseApplication UseApplication = (IUseApplication)CompList.GetByID(m_strApplicationId);
                UseApplication.UseApplicationKey = nKey;
                r = UseApplication.LoadByKey();
                if (r.IsSuccess)
                {
                    r = OpenWindow(PagePath + "/UseFeeVoidGrid.aspx", 800, 636);
                }
            }
            catch (Exception ex)
            {
                this.OpenErrorBox(ex);
            }


            return r;
        }

        #endregion

        #region Buttons
        public Result OnFeeVoidClose()
        {
            // Empties the component list, then closes the view and returns CloseView's result.
            CompList.Clear();

            return CloseView(true);
        }
        /// <summary>
        /// Voids only when the controls validate, a row is selected and its key is above 1.
        /// Example: no selection gives key 1 with NoDataFound, and a selection without a
        /// FeePayment.PaymentKey column gives key 0; both skip the void, and the second returns
        /// Success.
        /// </summary>
        public Result OnFeeVoidPayment()
        {
            Result r = Result.Success;
            int nPaymentKey = 0;
            if (ValidatePageControls())
            {
                r = GetSelectedFeePayment(out nPaymentKey);
                if (r.Code != (Result.NoDataFound.Code)
                    && nPaymentKey > 1)
                {
                    IUseApplication UseApplication = (IUseApplication)CompList.GetByID(m_strApplicationId);
                    IFeePayment selectedFeePayment = (IFeePayment)ServerApplication.NewComponent("Welririx.CDR.FeePayment", null, CurrentUser);   // selectedPayment object
                    if (UseApplication != null && selectedFeePayment != null)
                    {
                        selectedFeePayment.PaymentKey = nPaymentKey;
                        if (selectedFeePayment.PaymentKey > 1)
                        {
                            r = UseApplication.VoidPayment(selectedFeePayment);
                            // On success the view closes; OnFeeVoidClose's result is not merged
                            // into r.
                            if (r.IsSuccess)
                            {
                                OnFeeVoidClose();
                            }
                        }

                    }
                }
            }
            return r;

        }
        #endregion

        #region Private Implementation

        /// <summary>
        /// Scans every cell of every selected row for the column bound to FeePayment.PaymentKey;
        /// each match overwrites the key, so the last selected row wins. With no selection it shows
        /// a message, sets the key to 1 and returns NoDataFound. If the grid value is not a
        /// GridState, the key stays 0 and Success is returned.
        /// </summary>
        private Result GetSelectedFeePayment(out int nPaymentKey)
        {
            Result result = Result.Success;

            string sFeePaymentGrid = "gFeeVoidGrid";

            nPaymentKey = 0;
            if (sFeePaymentGrid != null)
            {
                GridState gsFeePaymentGrid = GetControlValue(sFeePaymentGrid) as GridState;
                if (gsFeePaymentGrid != null)
                {
                    if (gsFeePaymentGrid.SelectedRows.Count > 0)
                    {
                        foreach (GridState.GridRow gridRow in gsFeePaymentGrid.SelectedRows)
                        {
                            foreach (GridState.GridCell gridCell in gridRow.Cells)
                            {
                                if (gridCell.Column.ID != null && gridCell.Column.Bind.CompareTo("FeePayment.PaymentKey") == 0)
                                {
                                    // A non-numeric cell value makes int.Parse throw.
                                    nPaymentKey = int.Parse(gridCell.Value.ToString());
                                }
                            }
                        }
                    }
                    else
                    {
                        this.OpenMessageBox("There is no selected payment");
                        nPaymentKey = 1;
                        result = Result.NoDataFound;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Adds the pager's first table to the Grid control when the current page has one,
        /// otherwise to the posted GridState. With no tables or no grid nothing changes, and
        /// Success is returned.
        /// </summary>
        private Result LoadFeePaymentData(DataSetPager dsFeePaymentData)
        {
            Result r = Result.Success;

            string sFeePaymentGridControlId = "gFeeVoidGrid";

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
        /// Loads the awaiting PaidFee payments for the current application. This is skipped,
        /// returning Success, when the component is missing or its application key is 1 or less; a
        /// failed query leaves the grid untouched.
        /// </summary>
        private Result LoadFeePayments()
        {
            Result r = Result.Success;

            DataSetPager dsFeePaymentData;
            IUseApplication UseApplication = (IUseApplication)CompList.GetByID(m_strApplicationId);

            if (UseApplication != null && UseApplication.Application.ApplicationKey > 1)
            {
                r = UseApplication.Application.GetAwaitingFeePayments(out dsFeePaymentData, CDRProductFamily.PaidFee);
                if (r.IsSuccess)
                {
                    r = LoadFeePaymentData(dsFeePaymentData);
                }
            }


            return r;
        }
        #endregion
    }
}
