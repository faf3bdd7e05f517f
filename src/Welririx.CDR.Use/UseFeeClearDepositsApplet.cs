/*
 * Backs the clear-deposits page. SetDefaultValues empties the shared component list and registers
 * a use application and a fee transaction under the IDs held in m_Use and m_Trans. InitView and
 * OnClearDeposits later fetch those components back by the same IDs. InitView loads the
 * application by key and opens the page. OnClearDeposits validates, gathers the ApplicationFeeKey
 * values of the selected grid rows through GetSelectedFees, and has the application clear those
 * deposits, closing the view when that succeeds.
 */
#region Using directives

using System;
using System.Collections;
using Welririx.CDR.Use;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.CDR;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;

#endregion

namespace Welririx.CDR.Use
{
    /// <summary>
    /// Implementation of applet: UseFeeClearDeposits.
    /// </summary>
    public class UseFeeClearDepositsApplet : ChildVisualApplet
	{
        /// <summary>
        /// ID under which the use application component is stored in CompList and looked up again
        /// by InitView and OnClearDeposits.
        /// </summary>
        private const string m_Use = "UseApplication";
        /// <summary>
        /// ID of the fee transaction component, which OnClearDeposits passes to ClearDeposits.
        /// </summary>
        private const string m_Trans = "FeeTransaction";

		#region Constructors 

		/// <summary>
		/// Constructor.
		/// </summary>
		public UseFeeClearDepositsApplet()
		{
		}
		
		#endregion Constructors

		#region Protected Methods


        /// <summary>
        /// Cleans the dom of any controls that should not be loaded after a post back event.
        /// </summary>

        protected override void CleanUpStateSettings()
        {
            base.CleanUpStateSettings();
        }

        /// <summary>
        /// Create new component in the SetDefaultValues override method.
        /// </summary>
        /// <returns>Result object.</returns>
        protected override Result SetDefaultValues()
		{
			Result result = Result.Success;
            try
            {
                result = base.SetDefaultValues();

                #region Cleanup the Session

                // Components left from an earlier call are removed so the list holds only the two
                // added below.
                if (this.CompList != null)
                {
                    this.CompList.Clear();
                }

                #endregion Cleanup the Session
    
                #region Create all the core components

                this.CompList.Add(this.NewComponent("Welririx.CDR.Use.UseApplication", this.Context.CurrentUser), m_Use);

                #endregion Create all the core components

                #region Create all lookup components


                this.CompList.Add(this.NewComponent("Welririx.CDR.FeeTransaction", this.Context.CurrentUser), m_Trans);


                #endregion Create all lookup components


            }
            catch (System.Exception ex)
            {
                // Exceptions are shown to the user instead of rethrown, so result keeps the base
                // call's value, or Success if the base call itself threw.
                OpenErrorBox(ex);
            }
            return result;
		}		

		/// <summary>
		/// Reads and/or saves values from any of the controls on the DOM
		/// </summary>
		/// <returns>Result object.</returns>
		protected override Result InitialLoad()
		{
			Result result = Result.Success;
			// The base result is combined into the local one rather than replacing it.
			result += base.InitialLoad();
			return result;			
        }

        #endregion Protected Methods

        #region Public methods

        /// <summary>
        /// Initialize the applet for a view; Executes prior to the 'InitialLoad' method.
        /// </summary>
        /// <param name="objKey">Primary key of the use application.</param>
        /// <returns>Result object.</returns>
        public override Result InitView(object objKey)
        {
            Result result = Result.Success;

            try
            {
                // objKey must be a boxed int; any other type throws here, is shown in an error
                // box, and Success is returned.
                int nAppKey = (int)objKey;

                IUseApplication useApp = (IUseApplication)CompList.GetByID(m_Use);
                useApp.UseApplicationKey = nAppKey;
                result = useApp.LoadByKey();

                if (result.IsSuccess)
                {
                    // The window opens only after the application record has loaded, at 800 by
                    // 636.
                    result = this.OpenWindow(this.PagePath + "/UseFeeClearDeposits.aspx", 800, 636);
                }

            }
            catch (System.Exception e)
            {
                OpenErrorBox(e);
            }

            return result;
        }



        /// <summary>
        /// Clear Deposits
        /// </summary>
        /// <returns>Result object.</returns>
        public Result OnClearDeposits()
        {
            Result result = Result.Success;


            result = ValidateChildApplets();


            // Clearing goes ahead only when validation both succeeded and carries no error
            // severity.
            if ((result.IsSuccess) && (result.Severity != ResultSeverity.Error))
            {
               
                IUseApplication useApp = (IUseApplication)CompList.GetByID(m_Use);
                
                Welririx.CDR.IFeeTransaction feeTrans = (Welririx.CDR.IFeeTransaction)CompList.GetByID(m_Trans);

                // ValidatePageControls runs first, so the null check on useApp is reached only
                // when the page controls are valid.
                if (ValidatePageControls() && useApp != null)
                {

                    ArrayList appFeeKeys = new ArrayList();

                    if (appFeeKeys != null )
                    {
                        result = GetSelectedFees(appFeeKeys);

                        // NoDataFound means nothing was selected; the user already got a message,
                        // so nothing is cleared and no error box follows.
                        if (result.IsSuccess && result.Code != Welririx.Core.Result.NoDataFound.Code )
                        {
                            result = useApp.Application.ClearDeposits(appFeeKeys, feeTrans);

                            // The view is closed only when ClearDeposits reports success;
                            // otherwise its result is returned and the page stays open.
                            if (result.IsSuccess)
                                result = CloseView(true);
                        }
                    }
                }


            }


            return result;
        }

        private Result GetSelectedFees(ArrayList SelectedFeesList)
        {
            Result result = Result.Success;
            string sGridName = "gDepositAccts";

            if (sGridName != null)
            {
                // The grid's state is read by its control name, which matches the gDepositAccts
                // field on the page.
                GridState gridState = this.GetControlValue(sGridName) as GridState;
                // When no grid state can be read, the list stays empty and Success is returned.
                if (gridState != null)
                {
                    if (gridState.SelectedRows.Count > 0)
                    {
                        SelectedFeesList.Clear();
                        foreach (GridState.GridRow gridRow in gridState.SelectedRows)
                        {
                            foreach (GridState.GridCell gridCell in gridRow.Cells)
                            {
                                // Only cells bound to ApplicationFeeKey are taken, so two selected
                                // rows holding keys 12 and 15 give the list [12, 15].
                                if (gridCell.Column.ID != null && gridCell.Column.Bind.CompareTo("ApplicationFeeKey") == 0)
                                {
                                    // The cell value is turned into an int by parsing its string
                                    // form.
                                    SelectedFeesList.Add(int.Parse(gridCell.Value.ToString()));
                                }
                            }
                        }
                    }
                    else
                    {
                        // With rows shown but none selected, the user is told and NoDataFound lets
                        // the caller skip clearing.
                        this.OpenMessageBox("There are no selected deposits");
                        result = Result.NoDataFound;
                    }
                }
            }

            return result;
        }
        

        #endregion
    }
}
