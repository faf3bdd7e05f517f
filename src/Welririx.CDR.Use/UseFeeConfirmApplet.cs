using System;
using System.Collections;
using System.Resources;
using System.Web;
using System.Web.UI;
using System.EnterpriseServices;
using System.Collections.Generic;
using System.Data;
using Welririx.CDR;
using Welririx.Core;
using Welririx.Core.Data;
using Welririx.Core.Data.Paging;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;

namespace Welririx.CDR.Use
{
    /// <summary>
    /// Summary description for FeeConfirmApplet.
    /// </summary>
    public class UseFeeConfirmApplet : ChildVisualApplet
    {
        #region Constructor
        public UseFeeConfirmApplet()
        {
        }
        #endregion


        #region State Values
        /// <summary>
        /// Keys for values kept in applet state between requests. CleanUpStateSettings clears
        /// PageNav, PaymentKey and ConfirmAmtID, but not the component keys.
        /// </summary>
        private const string m_Use = "UseApplication";
        private const string m_FeePayment = "FeePayment";
        private const string m_PageNav = "PageNav";
		private const string m_PaymentKey = "PaymentKey";
		private const string m_ConfirmAmtID = "ConfirmAmtID";
		#endregion


        #region Applet Methods
        /// <summary>
        /// Retrieves the state setting for the UseFeeConfirmApplet
        /// </summary>
        protected override Result RetrieveStateSettings()
        {
            Result result = base.RetrieveStateSettings();

            return result;
        }


        /// <summary>
        /// Saves the state setting for the UseFeeConfirmApplet
        /// </summary>
        /// <param name="final"></param>
        protected override void SaveStateSettings(bool final)
        {
            base.SaveStateSettings(final);
        }

        /// <summary>
        /// Cleanup the state setting for the UseFeeConfirmApplet
        /// </summary>
        protected override void CleanUpStateSettings()
        {
            base.CleanUpStateSettings();

            ClearStateValue(m_PageNav);
            ClearStateValue(m_PaymentKey);
			ClearStateValue(m_ConfirmAmtID);
        }


        /// <summary>
        /// Sets up default values for the UseFeeConfirmApplet
        /// </summary>
        protected override Result SetDefaultValues()
        {
            Result result = Result.Success;

            try
            {
                //Create a new Stack Collection for Page Navigation
                Stack stkPageNav = new Stack();
                // A Stack is stored under PageNav. AddCurrentPage, GetCurrentPage and
                // GetPreviousPage all read it back from state, so each navigation step must go
                // through them.
                if (stkPageNav != null)
                {
                    SaveStateValue(m_PageNav, stkPageNav);
                }

                result = base.SetDefaultValues();

                // The component list is emptied before the UseApplication is added. Each fresh
                // view therefore starts with only the components created here.
                if (CompList != null)
                {
                    // Clear all loaded components prior to use
                    CompList.Clear();
                }

                // Create new UseApplication
                CompList.Add(NewComponent("Welririx.CDR.Use.UseApplication", Context.CurrentUser), m_Use);

				// Create new FeePayment
				if (CompList.GetByID(m_FeePayment) == null)
				{
					IFeePayment newFeePayment = null;
					// FeePayment is added only when the factory returns an object. Later code
					// fetches it by ID and skips its work when it is null.
					object obj = ServerApplication.NewComponent("Welririx.CDR.FeePayment", null, CurrentUser);
					
					if (obj != null)
					{
						newFeePayment = (IFeePayment)obj;
					}
					if (newFeePayment != null)
					{
						CompList.Add(newFeePayment, m_FeePayment);
					}
				}
            }
            catch (Exception ex)
            {
                OpenErrorBox(ex);
            }

            return result;
        }


        /// <summary>
        /// Create the BusObjColl for the Entry pages
        /// </summary>
        /// <param name="BusObjColl">BusObjColl for the Entry pages</param>
        public override Result GetMainBusObjPageCollection(out BusObjPageCollection BusObjColl)
        {
            BusObjColl = new BusObjPageCollection();
            // Both pages are registered with the UseApplication component type. The detail page is
            // keyed by FeePayment rather than UseApplication.
            BusObjColl.Add(new BusObjPageItem("UseFeeConfirmGrid.aspx", "Welririx.CDR.Use.UseApplication", m_Use));
            BusObjColl.Add(new BusObjPageItem("UseFeeConfirmDetail.aspx", "Welririx.CDR.Use.UseApplication", m_FeePayment));

            return Result.Success;
        }



        /// <summary>
        /// thing to do at the first load of the applet
        /// </summary>
        protected override Result InitialLoad()
        {
            Result result = Result.Success;

            result += base.InitialLoad();

            if (result.IsSuccess)
            {
                // check for page navigation
                string sCurPage = GetCurrentPage();
                // The top of the navigation stack decides what to load. Detail and Receipt share
                // SetPaymentData, which branches again on the page name.
                if (sCurPage.CompareTo("UseFeeConfirmGrid.aspx") == 0)
                {
					result = LoadFeePayments();
                }
				else if (sCurPage.CompareTo("UseFeeConfirmDetail.aspx") == 0)
				{
					result = SetPaymentData(sCurPage);
				}
				else if (sCurPage.CompareTo("UseFeeConfirmReceipt.aspx") == 0)
				{
					result = SetPaymentData(sCurPage);
				}
            }

            return result;
        }

        /// <summary>
        /// InitView - The entry point into the application from an external interface
        /// </summary>
        /// <param name="objKey">UseApplicationKey</param>
        /// <returns>Result</returns>
        public override Result InitView(Object objKey)
        {
			Result result = Result.Success;

            try
            {
 				// retrieve key 
				int nUseApplictionKey = (int)objKey;

				// get the use application
				IUseApplication useApp = (IUseApplication)CompList.GetByID(m_Use);
				// load application
				useApp.UseApplicationKey = nUseApplictionKey;
				result = useApp.LoadByKey();
				
 				// success
				if (result.IsSuccess)
				{
					// The grid page is pushed as the first stack entry. GetPreviousPage needs at
					// least two entries, so Previous from the grid has nothing to return to.
					result = OpenWindow(PagePath + "/UseFeeConfirmGrid.aspx", 800, 636);
					// track navigation
					AddCurrentPage("UseFeeConfirmGrid.aspx");
				}

            }
            catch (Exception ex)
            {
                OpenErrorBox(ex);
            }

            return result;
        }

        #endregion


		#region Page navigation/control
		/// <summary>
		/// update the current page(stack) with the new page param
		/// </summary>
		/// <param name="sCurrentPageUrl"></param>
		private void AddCurrentPage(string sCurrentPageUrl)
		{
			Stack stkPageNav = (Stack)GetStateValue(m_PageNav);
			if (stkPageNav != null)
			{
				// push new page
				stkPageNav.Push(sCurrentPageUrl);
			}
		}

		/// <summary>
		/// get the prev page (stack) return name
		/// </summary>
		private string GetPreviousPage()
		{
			string sPrevPageUrl = "";
			Stack stkPageNav = (Stack)GetStateValue(m_PageNav);
			if (stkPageNav != null)
			{
				// pop current page
				stkPageNav.Pop();
				sPrevPageUrl = (string)stkPageNav.Pop();
			}
			return sPrevPageUrl;
		}
		/// <summary>
		/// get the cur page (stack) return name
		/// </summary>
		private string GetCurrentPage()
		{
			string sCurPageUrl = "";
			Stack stkPageNav = (Stack)GetStateValue(m_PageNav);
			if (stkPageNav != null)
			{
				// Peek throws on an empty stack. An empty string is returned only when no stack is
				// in state.
				sCurPageUrl = (string)stkPageNav.Peek();
			}
			return sCurPageUrl;
		}

		#endregion

		#region Actions

        /// <summary>
		/// Close Fee Confirm View
        /// </summary>
        /// <returns>Result</returns>
        public Result OnFeeConfirmClose()
        {
			CompList.Clear();// clear all loaded components

            return CloseView(true);
        }


        /// <summary>
        /// Previous Page
        /// </summary>
		public void OnFeeConfirmPrevious()
        {
            string sPageUrl = "", sPgPath = "";

            // get the previous page from page navication and return Url
			sPageUrl = GetPreviousPage();
            if (sPageUrl.Length > 0)
            {
                sPgPath = PagePath + "/" + sPageUrl;
                
                // set view page to grid
                SetViewPage(sPgPath);

                // track new page
                AddCurrentPage(sPageUrl);
            }
        }

		/// <summary>
		/// Next Page - Details
		/// </summary>
		/// <returns>Result</returns>
		public Result OnFeeConfirmGridNext()
		{
			Result result = Result.Success;
			// check for selected fee payment - if valid, load data points
			result = GetSelectedFeePayment();
			// GetSelectedFeePayment returns only Success or NoDataFound, so every other outcome
			// moves to the detail page.
			if (result.Code != Result.NoDataFound.Code)
			{
                // navigates to detail page
                SetViewPage(PagePath + "/UseFeeConfirmDetail.aspx");

				// track navigation
				AddCurrentPage("UseFeeConfirmDetail.aspx");
			}

			return result;
		}

        /// <summary>
        /// adds the entered confirm amount to the amount confirmed of the fee payment
        /// </summary>
        /// <returns>false if the total confirmed amount exceeds the payment amount</returns>
		public bool CalculateAmountConfirmed()
		{
			bool bCalcOK = true;
			IFeePayment fPayment = (IFeePayment)CompList.GetByID(m_FeePayment);
			if (fPayment != null)
			{
				decimal decConfirmAmt = new decimal(0.0);
				decimal decNewAmtConfirmed = new decimal(0.0);

				// This is the ClientID saved by SetPaymentData. It is saved only when the
				// remaining balance was non-zero. Without it, an empty ID is looked up and the
				// amount stays 0.
				string sConfirmAmtID = (string)GetStateValue(m_ConfirmAmtID);
				string sAmtID = sConfirmAmtID == null ? "" : GetDecoratedID(sConfirmAmtID);
				Object objAmt = GetControlValue(sAmtID);
				if (objAmt != null)
				{
					// The control value must be a boxed decimal, or this cast throws.
					decConfirmAmt = (decimal)(objAmt);
				}

				// perform amount confirmed calculation - add confirm amount to amount
				decNewAmtConfirmed = fPayment.AmountConfirmed + decConfirmAmt;

				// first make sure that the new calculated amount is NOT greater than the payment amount
				if (decNewAmtConfirmed <= fPayment.PaymentAmount)
				{
					fPayment.AmountConfirmed += decConfirmAmt;
				}
				else
				{
					bCalcOK = false;
					OpenMessageBox("Invalid Confirmed Amount - The total confirmed amount is greater than the payment amount");
				}
			}
			return bCalcOK;
		}


		/// <summary>
		/// FeePaymentConfirm:perform the confirm function
		/// </summary>
		/// <returns>Result</returns>
		public Result OnFeePaymentConfirm()
		{
			bool bCalcOK = true;
			Result result = Result.Success;

			IUseApplication useApp = (IUseApplication)CompList.GetByID(m_Use);
			IFeePayment fPayment = (IFeePayment)CompList.GetByID(m_FeePayment);
			if (useApp != null && fPayment != null)
			{
				// The payment is reloaded before adding, so the new total builds on the stored
				// confirmed amount, not on earlier in-memory additions.
				result = fPayment.LoadByKey();
				if (result.IsSuccess)
				{
					// perform amount confirmed calculation - add confirm amount to amount
					bCalcOK = CalculateAmountConfirmed();
					
					// When the amount is rejected, CalculateAmountConfirmed has already shown the
					// message. Result stays Success and no navigation happens.
					if (bCalcOK && fPayment.AmountConfirmed <= fPayment.PaymentAmount)
					{
						result = useApp.ConfirmPayment(fPayment);
						if (result.IsSuccess)
						{
							// navigate to next page
							SetViewPage(PagePath + "/UseFeeConfirmReceipt.aspx");

							// track navigation
							AddCurrentPage("UseFeeConfirmReceipt.aspx");
						}
					}
					else if (bCalcOK)
					{
						OpenMessageBox("Invalid Confirmed Amount - The total confirmed amount is greater than the payment amount");
					}
				}
			}
			return result;
		}

        #endregion


		#region helper methods
		private string GetDecoratedID(string sID)
		{
			string sDecoratedID = "";
			string sKey = "";

			// get the value from the page control values by ID
			System.Collections.IDictionaryEnumerator CVEnumerator = VContext.ControlValues.GetEnumerator();
			if(CVEnumerator != null)
			{
				// The first key ending with sID wins, in the dictionary's enumeration order. An
				// empty string is returned when none matches.
				while(CVEnumerator.MoveNext())
				{
					sKey = CVEnumerator.Key.ToString();
					if (sKey.EndsWith(sID))
					{
						sDecoratedID = sKey;
						break;
					}
				}
			}
			return sDecoratedID;
		}


		/// <summary>
		/// gets the selected fee payment from the fee confirm grid control into
		/// the state holder -  used for comparing the grid to the selected rows later
		/// </summary>
		/// <returns>Result</returns>
		private Result GetSelectedFeePayment()
		{
			Result result = Result.Success;
			string sGridID = "gFeeConfirmGrid";
            if (sGridID != null)
            {
				GridState grdFeeConfirm = this.GetControlValue(sGridID) as GridState;
				if (grdFeeConfirm != null)
				{
					if (grdFeeConfirm.SelectedRows.Count > 0)
					{
						foreach (GridState.GridRow row in grdFeeConfirm.SelectedRows)
						{
							foreach (GridState.GridCell cell in row.Cells)
							{
								if (cell.Column.ID != null)
								{
									// Only the column bound to FeePayment.PaymentKey is read. With
									// several selected rows the last one's key is kept. int.Parse
									// throws on a non-numeric cell.
									if (cell.Column.Bind.CompareTo("FeePayment.PaymentKey") == 0)
									{
										int nPaymentKey = int.Parse(cell.Value.ToString());
										SaveStateValue(m_PaymentKey, nPaymentKey);
									}
								}
							}
						}
					}
					else
					{
						OpenMessageBox("There is no selected payment");
						// 1 is stored as the "no payment" marker, because SetPaymentData loads
						// only keys greater than 1.
						SaveStateValue(m_PaymentKey, 1);// reset state save to empty
						result = Result.NoDataFound;
					}
				}
			}
			return result;
		}


		/// <summary>
		/// Load Fee Payments into Grid
		/// </summary>
		/// <returns>Result</returns>
		private Result LoadFeePaymentData(DataSetPager dsFeePaymentData)
		{
			Result result = Result.Success;
			string sGridID = "gFeeConfirmGrid";
            // A live Grid control on this request is preferred. Otherwise the posted GridState is
            // filled. Only the first table of the data set is used.
            Grid grdFeeConfirmGrid = (Grid)FindControl(sGridID);
            if (grdFeeConfirmGrid != null)
            {
                if (dsFeePaymentData.Tables.Count > 0)
                {
                    DataTablePager dtPaymentData = dsFeePaymentData.Tables[0];

                    // add result to grid
                    grdFeeConfirmGrid.AddData(dtPaymentData);
                }
            }
            else
            {
                GridState gsFeeConfirmGrid = (GridState)GetControlValue(sGridID);
                if (gsFeeConfirmGrid != null && dsFeePaymentData.Tables.Count > 0)
                {
                    DataTablePager dtPaymentData = dsFeePaymentData.Tables[0];

                    // add result to grid
                    gsFeeConfirmGrid.AddData(dtPaymentData);
                }
            }
			return result;
		}


		/// <summary>
		/// Load Fee Payments - Payments With no Payment Date that are associated
		///        - with the passed use application
		/// </summary>
		/// <returns>Result</returns>
		private Result LoadFeePayments()
		{
			Result result = Result.Success;
			DataSetPager dsFeePayments;
			IUseApplication useApp = (IUseApplication)CompList.GetByID(m_Use);

			if (useApp != null)
			{
				// Application keys of 0 or 1 count as "no application", the same greater-than-1
				// rule used for payment keys.
				if (useApp.Application.ApplicationKey > 1)
				{
					result = useApp.Application.GetAwaitingFeePayments(out dsFeePayments, CDR.CDRProductFamily.Use);
					if (result.IsSuccess)
					{
						// load the data into the fee payment grid display
						result = LoadFeePaymentData(dsFeePayments);
					}
				}
			}

			return result;
		}

		#endregion

		#region Method: SetPaymentData
		/// <summary>
		/// retrieves the payment selected and set values in mmain view entry
		/// </summary>
		/// <param name="sCurPage">current page</param>
		/// <returns>Result</returns>
		private Result SetPaymentData(string sCurPage)
		{
			Result result = Result.Success;
			IFeePayment fPayment = (IFeePayment)CompList.GetByID(m_FeePayment);
			if (fPayment != null)
			{
				// The payment is cleared first so that no fields from an earlier payment remain
				// when the key is missing or the load fails.
				fPayment.Clear();

                // set the payment key based on grid selection
				int nPaymentKey = (int) (GetStateValue(m_PaymentKey) ?? 1);
				if (nPaymentKey > 1)
				{
					fPayment.PaymentKey = nPaymentKey;

					// load the payment
					result = fPayment.LoadByKey();

					// set up the UI
					if (result.IsSuccess)
					{
						if (sCurPage.CompareTo("UseFeeConfirmDetail.aspx") == 0)
						{
							// Payment methods other than these four leave the swap container
							// unchanged.
							if (fPayment.PaymentMethod == ApplicationPaymentMethod.Cash)
							{
								SwapView("uccFeePaymentSwap", PagePath + "/UseFeeConfirmDetailCash.ascx");
								PerformToWindow = true;
							}
							else if (fPayment.PaymentMethod == ApplicationPaymentMethod.Check)
							{
								SwapView("uccFeePaymentSwap", PagePath + "/UseFeeConfirmDetailCheck.ascx");
								PerformToWindow = true;
							}
							else if (fPayment.PaymentMethod == ApplicationPaymentMethod.Credit ||
								fPayment.PaymentMethod == ApplicationPaymentMethod.Debit)
							{
								SwapView("uccFeePaymentSwap", PagePath + "/UseFeeConfirmDetailCreditDebit.ascx");
								PerformToWindow = true;
							}
							else if (fPayment.PaymentMethod == ApplicationPaymentMethod.CashMisc)
							{
								SwapView("uccFeePaymentSwap", PagePath + "/UseFeeConfirmDetailMisc.ascx");
								PerformToWindow = true;
							}

							// calculate the initial confirm amount
							decimal decInitConfrimAmt = fPayment.PaymentAmount - fPayment.AmountConfirmed;
							if (decInitConfrimAmt != new decimal(0.0))
							{
								EditBox ebConfirmAmt = (EditBox)FindControl("ebConfirmAmt");
                                if (ebConfirmAmt != null)
                                {
                                    ebConfirmAmt.Text = decInitConfrimAmt.ToString();
                                    SaveStateValue(m_ConfirmAmtID, ebConfirmAmt.ClientID.ToString());
                                }
							}
						}
						else
						{
							string strCustomer = "";
							string strAddr = "";

							// set receipts
							if (fPayment.PaymentMethod == ApplicationPaymentMethod.Cash)
							{
								SwapView("uccFeePaymentSwap", PagePath + "/UseFeeConfirmReceiptCash.ascx");
								PerformToWindow = true;
							}
							else if (fPayment.PaymentMethod == ApplicationPaymentMethod.Check)
							{
								SwapView("uccFeePaymentSwap", PagePath + "/UseFeeConfirmReceiptCheck.ascx");
								PerformToWindow = true;
							}
							else if (fPayment.PaymentMethod == ApplicationPaymentMethod.Credit ||
								fPayment.PaymentMethod == ApplicationPaymentMethod.Debit)
							{
								SwapView("uccFeePaymentSwap", PagePath + "/UseFeeConfirmReceiptCreditDebit.ascx");
								PerformToWindow = true;
							}
							else if (fPayment.PaymentMethod == ApplicationPaymentMethod.CashMisc)
							{
								SwapView("uccFeePaymentSwap", PagePath + "/UseFeeConfirmReceiptMisc.ascx");
								PerformToWindow = true;
							}

							// load the contact for a name and addr
							result = fPayment.Contact.LoadByKey();
							if (result.IsSuccess)
							{
								// Name format is "First M. Last". The middle name and ". " are
								// added only when a middle name exists.
								strCustomer = fPayment.Contact.Identity.FirstName.ToString() + " ";
								if (fPayment.Contact.Identity.MiddleName.Length > 0)
								{
									strCustomer += fPayment.Contact.Identity.MiddleName.ToString() + ". ";
								}
								strCustomer += fPayment.Contact.Identity.LastName.ToString();

								// Address format is "Line1\nLine2\nCity State,  PostalCode". Empty
								// address lines add no newline, and an empty state adds no comma.
								strAddr += fPayment.Contact.AddressLine1.ToString();
								if (fPayment.Contact.AddressLine1.Length > 0)
								{
									strAddr += "\n";
								}
								strAddr += fPayment.Contact.AddressLine2.ToString();
								if (fPayment.Contact.AddressLine2.Length > 0)
								{
									strAddr += "\n";
								}
								strAddr += fPayment.Contact.City.ToString() + " ";
								if (fPayment.Contact.State.Length > 0)
								{
									strAddr += fPayment.Contact.State.ToString() + ",  ";
								}
								strAddr += fPayment.Contact.PostalCode.ToString();
							}

							EditBox ebConfirmAmt = (EditBox)this.FindControl("ebConfirmAmt");
                            if (ebConfirmAmt != null)
                            {
                                ebConfirmAmt.Visible = false;
                            }

							// fill in the name & addr Label
							Label lbCust = (Label)this.FindControl("lbCustomer");
                            if (lbCust != null)
                            {
                                if (strCustomer.Length > 0)
                                {
                                    lbCust.Text = strCustomer + "\n";
                                }
                            }

							// fill in the addr Label
							Label lbAddr = (Label)this.FindControl("lbAddr");
							if (lbAddr != null)
							{
								lbAddr.Text = strAddr;
							}

							// load the fees grid
							result = LoadFeesGrid();
						}
					}
				}
			}

			return result;
		}

		// load the Fees Grid
		/// <summary>
		/// Load the Fees Grid
		/// </summary>
		/// <returns>Result</returns>
		private Result LoadFeesGrid()
		{
			Result result = Result.Success;
			string sGridID = "gFeesPaid";
            if (sGridID != null)
            {
				DataSet dsFees;
				IFeePayment fPayment = (IFeePayment)CompList.GetByID(m_FeePayment);
				if (fPayment != null)
				{
					// get the fees
			        fPayment.GetFeesPaidByPaymentKey(out dsFees);

					// load the grid
					GridState gsFeesGrid = (GridState)this.GetControlValue(sGridID);
					// The return value of GetFeesPaidByPaymentKey is not checked before the data
					// set is read.
					if (dsFees.Tables.Count > 0)
					{
						DataTable dtFees = new DataTable();
                        SetupFeesGridData(dtFees);

						// build a table and add them to grid
						foreach (DataRow dr in dsFees.Tables[0].Rows)
						{
							// fill in the values based upon db type
							int nFeeKey = 0;
							string sDesc = "";
							string sBgtNo = "";
							decimal decAmt = new decimal(0.0);
							// Columns are read by position as key, description, budget number and
							// amount. DBNull becomes 0 or an empty string.
							if (dr[0] != System.DBNull.Value)
							{
								nFeeKey = fPayment.GetProvider().GetInt(dr[0]);
							}
							if (dr[1] != System.DBNull.Value)
							{
								sDesc = (string)(dr[1]);
							}
							if (dr[2] != System.DBNull.Value)
							{
								sBgtNo = (string)(dr[2]);
							}
							if (dr[3] != System.DBNull.Value)
							{
								decAmt = (decimal)(dr[3]);
							}

							FillFeesData(nFeeKey, sDesc, sBgtNo, decAmt, dtFees);
						}

                        // check to see if their is a gridstate or grid control available
                        if (gsFeesGrid != null)
                        {
                            gsFeesGrid.AddData(dtFees, false);
                        }
                        else
                        {
                            // grid has not gridstate - use Grid control
                            if (gsFeesGrid == null)
                            {
                                Grid grdFees = (Grid)this.FindControl(sGridID);
                                if (grdFees != null)
                                {
                                    grdFees.AddData(dtFees, false);
                                }
                            }
                        }
					}
				}
			}
			return result;
		}


		/// <summary>
		/// Setup the initial Fees Grid Columns - temp table
		/// </summary>
		private void SetupFeesGridData(DataTable TempTable)
		{
			// Column order must match the object array built in FillFeesData.
			TempTable.Columns.Add("gcFeeKey", typeof(int));
			TempTable.Columns.Add("gcFeeDesc", typeof(string));
			TempTable.Columns.Add("gcBudgetNo", typeof(string));
			TempTable.Columns.Add("gcPaymentAmt", typeof(decimal));
		}


		/// <summary>
		/// Populates the Fees Grid Columns - temp table
		/// </summary>
		private void FillFeesData(int nFeeKey, string sFeeDesc, string sBgtNo, decimal dmAmt, DataTable TempTable)
		{
			// each column/row is of type object
			TempTable.Rows.Add(new object[] {nFeeKey, sFeeDesc, sBgtNo, Math.Abs(dmAmt)});
		}

		#endregion
	}
}
