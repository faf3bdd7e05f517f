/*
 * Child visual applet that recalculates selected fees of a use application. SetDefaultValues
 * creates a UseApplication component and stores it in CompList under m_Use. InitView loads that
 * component by the key it is given and opens UseFeeRecalculateGrid.aspx. InitialLoad fills the
 * gFeeRecalcGrid grid with the application's unpaid fees. OnFeeRecalculate reads the selected grid
 * rows, passes their fee keys to RecalculateFees, and on success clears CompList and closes the
 * view, so every method that needs the component must run after SetDefaultValues.
 */
using System;
using System.Data;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;

namespace Welririx.CDR.Use
{
	/// <summary>
	/// The Fee Recalculate Visual Applet
	/// </summary>
	public class UseFeeRecalculateApplet : Welririx.UI.Web.ChildVisualApplet
	{
		#region Private constants
        /// <summary>
        /// ID of the UseApplication component in CompList; used both when it is added and whenever
        /// it is looked up.
        /// </summary>
        private const string m_Use = "UseApplication";
		#endregion

		public UseFeeRecalculateApplet()
		{
		}

		#region Overridden Visual Applet Methods

		/// <summary>
		/// This override creates a collection of components to be used by the visual applet and sets there defualt values
		/// </summary>
		/// <returns></returns>
		protected override Result SetDefaultValues()
		{
			Result result = Result.Success;

			try
			{
				result = base.SetDefaultValues();
				if (CompList != null)
				{
					// Clearing first ensures CompList holds only the one component added below.
					CompList.Clear();
				}
                CompList.Add(this.NewComponent("Welririx.CDR.Use.UseApplication", Context.CurrentUser), m_Use);
            }
			catch (Exception ex)
			{
				// An exception is shown in an error box, and the result of the base call is still
				// returned.
				OpenErrorBox(ex);
			}
			return result;
		}

		public override Result GetMainBusObjPageCollection(out BusObjPageCollection BusObjColl)
		{
			BusObjColl = new BusObjPageCollection();
            BusObjColl.Add(new BusObjPageItem("UseFeeRecalculateGrid.aspx", "Welririx.CDR.Use.UseApplication", m_Use));
			return Result.Success;
		}


		/// <summary>
		/// Loads the unpaid fees after the base initial load.
		/// </summary>
		protected override Result InitialLoad()
		{
			Result result = Result.Success;
			//Bring in the base functionality
			result += base.InitialLoad();

			if (result.IsSuccess)
			{
				// Unpaid fees are loaded only after a successful base load, and their result
				// replaces the combined result.
				result = this.LoadAllUnpaidFees();
			}
			return result;
		}

		public override Result InitView(object objKey)
		{
			Result result = Result.Success;
			try
			{
				// objKey must be a boxed int; any other type throws, and the catch below reports
				// it in an error box.
				int UseApplicationKey = (int)objKey;

                IUseApplication useApp = (IUseApplication)CompList.GetByID(m_Use);

                useApp.UseApplicationKey = UseApplicationKey;
				result = useApp.LoadByKey();

				if (result.IsSuccess)
				{
					result = this.OpenWindow(PagePath + "/UseFeeRecalculateGrid.aspx", 800, 636);
				}
			}
			catch(Exception ex)
			{
				OpenErrorBox(ex);
			}
			return result;
		}

		public Result OnFeeRecalcClose()
		{
			// Clearing CompList removes the m_Use component, so lookups after closing return no
			// application.
			Result result = Result.Success;
			CompList.Clear();
			result = this.CloseView(true);
			return result;
		}

		public Result OnFeeRecalculate()
		{
			Result result = Result.Success;
			IUseApplication useApp = (IUseApplication)CompList.GetByID(m_Use);
			if (useApp != null)
			{
				//the list that will contain the fees the user had selected in the grid to calculate
				System.Collections.ArrayList selectedFeesList = new System.Collections.ArrayList();
				if (selectedFeesList != null)
				{
					result = GetSelectedFees(selectedFeesList);
					// When no rows are selected, GetSelectedFees returns a result with
					// NoDataFound's code, and that code skips recalculation.
					if (result.IsSuccess 
						&& result.Code != Result.NoDataFound.Code
						&& result.IsSuccess)
					{
						result = useApp.RecalculateFees(selectedFeesList);
                        if (result.IsSuccess)
                        {
                            result = OnFeeRecalcClose();
                        }
                    }
				}
			}
			return result;
		}

		private Result GetSelectedFees(System.Collections.ArrayList SelectedFeesList)
		{
			Result result = Result.Success;
			string gridName = "gFeeRecalcGrid";

			if (gridName != null)
			{
				//get the data from the grid and add the user selected fees to the ArrayList
				Welririx.UI.Web.Controls.GridState gridState = GetControlValue(gridName) as Welririx.UI.Web.Controls.GridState;
				// If no grid state is found, Success is returned and the list stays empty.
				if (gridState != null)
				{
					if (gridState.SelectedRows.Count > 0)
					{
						SelectedFeesList.Clear();
						foreach (GridState.GridRow selRow in gridState.SelectedRows)
						{
							foreach (GridState.GridCell cell in selRow.Cells)
							{
								// Only cells bound to Fee.ApplicationFeeKey are kept, so with two
								// selected rows holding keys 15 and 22 the list becomes [15, 22];
								// int.Parse throws on a non-numeric value.
								if (cell.Column.ID != null && cell.Column.Bind.CompareTo("Fee.ApplicationFeeKey") == 0)
								{
									SelectedFeesList.Add(int.Parse(cell.Value.ToString()));
								}
							}
						}
					}//select fees
					else
					{
						OpenMessageBox("There are no selected fees");
						result = Result.NoDataFound;
					}
				}//gridState
			}//grid name
			return result;
		}
			  

		private Result LoadFeeData(System.Data.DataSet dsFeeData)
		{
			Result result = Result.Success;
			string gridName = "gFeeRecalcGrid";
            // The grid is first searched among the page controls; if it is not found, its state
            // from GetControlValue is filled instead. In both cases only the first table of the
            // DataSet is used.
            Welririx.UI.Web.Controls.Grid grdFees = (Welririx.UI.Web.Controls.Grid)this.FindControl(gridName);

            if (grdFees != null)
			{
				if(dsFeeData.Tables.Count > 0)
				{
					DataTable dtFeeData = dsFeeData.Tables[0];
					grdFees.AddData(dtFeeData);
				}
			}
            else
            {
                //grid nested in GridState
                Welririx.UI.Web.Controls.GridState gState = (Welririx.UI.Web.Controls.GridState)this.GetControlValue(gridName);
                if (gState != null && dsFeeData.Tables.Count > 0)
                {
                    DataTable dtFeeData = dsFeeData.Tables[0];
                    gState.AddData(dtFeeData);
                }
            }
			return result;

		}

		private Result LoadAllUnpaidFees()
		{
			Result result = Result.Success;
            IUseApplication useApp = (IUseApplication)CompList.GetByID(m_Use);
			// Fees are loaded only for an application key above 1; for any other key nothing is
			// loaded and Success is returned.
			if (useApp != null && useApp.Application.ApplicationKey > 1)
			{
				DataSet dsUnpaidFees = null;
				result = useApp.Application.GetUnpaidFees(out dsUnpaidFees, CDRProductFamily.UseProductFamily, false, false);
				if (result.IsSuccess)
				{
					result = this.LoadFeeData(dsUnpaidFees);
				}
			}
			return result;
		}

		#endregion
	}
}
