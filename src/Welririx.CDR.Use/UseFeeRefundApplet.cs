/*
 * Drives a multi-page fee refund for a use application. SetDefaultValues puts a page stack in
 * state and fills CompList with four components under the m_ constants. The top of that stack
 * decides what InitialLoad does for each page: grid, detail, detail-next or confirm. The Next
 * handlers push the next page, and OnFeeRefund checks the supervisor, the amount and the available
 * balance before calling RefundFee. When the balance is short, a confirm popup is shown, and its
 * OK refunds the amount saved under "AvailRefundAmt" through CheckValid.
 */
using System;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.AccessControl;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using System.Data;
using System.Collections;
using Welririx.Core.ConfigurationNew;
using Welririx.Core.ConfigurationNew.Derived;
using Welririx.Core.ConfigurationNew.Derived.CDR;

namespace Welririx.CDR.Use
{

	public class UseFeeRefundApplet:ChildVisualApplet
	{
		#region initial consts and vars related to controls

		private const string m_Use="UseApplication";
		private const string m_FeeTransaction="FeeTransaction";
		private const string m_Fee="Fee";
		private const string m_SupervisorApproval="SupervisorApproval";

		/// <summary>
		/// State key of the page stack; whatever sits on top is treated as the current page by
		/// GetCurrentPage and InitialLoad.
		/// </summary>
		private const string m_PageNav="PageNav";

		public UseFeeRefundApplet():base()
		{ 
		}

		#endregion

		#region Event handling methods and overrides

		protected override Welririx.Core.Result RetrieveStateSettings()
		{
			Result r=base.RetrieveStateSettings();
			return r;
		}

		protected override void SaveStateSettings(bool final)
		{
			base.SaveStateSettings(final);
		}

		protected override void CleanUpStateSettings()
		{
			base.CleanUpStateSettings();
			// Drops the page stack and the computed refund balance, so the next run starts without
			// stale navigation or amounts.
			this.ClearStateValue(m_PageNav);
			this.ClearStateValue("AvailRefundAmt");
		}

		protected override Core.Result SetDefaultValues()
		{
			Result r=Result.Success;
			try
			{
				System.Collections.Stack pageStack=new System.Collections.Stack();
				if(pageStack!=null)
				{
					// Saving the stack in state lets AddCurrentPage, GetCurrentPage and
					// GetPreviousPage all work on the same instance.
					this.SaveStateValue(m_PageNav,pageStack);
				}
				r=base.SetDefaultValues();

				if(this.CompList!=null)
				{
					// The list is emptied before the components are re-added, so each ID holds at
					// most one component.
					this.CompList.Clear();
				}

				//add UseApplication component 
				this.CompList.Add(this.NewComponent("Welririx.CDR.Use.UseApplication",this.Context.CurrentUser),m_Use);

				//add FeeTransaction component
				if(this.CompList.GetByID(m_FeeTransaction)==null)
				{
					// The component is added only when creation returns non-null; if it is
					// missing, the null-guarded refund handlers later skip the refund.
					IFeeTransaction t=(IFeeTransaction)ServerApplication.NewComponent("Welririx.CDR.FeeTransaction",null,this.CurrentUser);
					if(t!=null)
					{
						this.CompList.Add(t,m_FeeTransaction);
					}
				}

				//add Fee component
				if(this.CompList.GetByID(m_Fee)==null)
				{
					IFee fee=(IFee)ServerApplication.NewComponent("Welririx.CDR.Fee",null,this.CurrentUser);
					if(fee!=null)
					{
						this.CompList.Add(fee,m_Fee);
					}
				}
								
				//add Supervisor Approval component
				if(this.CompList.GetByID(m_SupervisorApproval)==null)
				{
					ISupervisorApproval sa=(ISupervisorApproval)ServerApplication.NewComponent("Welririx.CDR.Use.SupervisorApproval",null,this.CurrentUser);
					if(sa!=null)
					{
						this.CompList.Add(sa,m_SupervisorApproval);
					}
				}
			}
			catch(System.Exception x)
			{
				//store exception information and display the message 
				this.OpenErrorBox(x);
			}
			return r;
		}

		public override Result GetMainBusObjPageCollection(out BusObjPageCollection BusObjColl)
		{
			//We need to find what page is associated to each BusinessObject.  
			BusObjColl=new BusObjPageCollection();
			// The grid page maps to the use application ID and the detail page to the fee
			// transaction ID.
			BusObjColl.Add(new BusObjPageItem("UseFeeRefundGrid.aspx","Welririx.CDR.Use.UseApplication",m_Use));
			BusObjColl.Add(new BusObjPageItem("UseFeeRefundDetail.aspx","Welririx.CDR.Use.UseApplication",m_FeeTransaction));
			return Result.Success;
		}
		#endregion
		#region Intial Load Activity

		protected override Result InitialLoad()
		{						
			Result r=Result.Success;
			r+=base.InitialLoad();

			if(r.IsSuccess)
			{
				// Dispatches on the page at the top of the navigation stack.
				string page=GetCurrentPage();
				if(page.CompareTo("UseFeeRefundGrid.aspx")==0)
				{
					r=LoadPaidFees();
				}
				else if(page.CompareTo("UseFeeRefundDetail.aspx")==0 ||
					page.CompareTo("UseFeeRefundDetailNext.aspx")==0)
				{
					IFee fee=(IFee)this.CompList.GetByID(m_Fee);
					if(fee!=null)
					{
						// The at-cost total takes precedence when it is non-zero: paid 100 with
						// at-cost 80 gives 80, while paid 100 with at-cost 0 gives 100. The result
						// becomes the fee's TotalAmount and is shown in ebFeeAmount.
						decimal amount=fee.TotalPaidAmount;
						if(fee.TotalPaidAtCost!=0.0m)
						{
							amount=fee.TotalPaidAtCost;
						}
						fee.TotalAmount=amount;
						EditBox ebAmount=(EditBox)this.FindControl("ebFeeAmount");
						if(ebAmount!=null)
						{
							ebAmount.Text=amount.ToString();
						}
					}
				}
				else if(page.CompareTo("UseFeeRefundConfirmMessage.aspx")==0)
				{
					decimal balance=0.0m;
					// Set by GetAvailRefundBalance just before the popup opens; the cast expects a
					// decimal in state.
					balance=(decimal)(this.GetStateValue("AvailRefundAmt"));
					TextButton tbMessage=(TextButton)this.FindControl("tbFeeRefundConfirm");
					if(tbMessage!=null)
					{
						string message="Discount fee(s) have been applied to this fee.  $" + balance + " can be refunded.\n  Continue?";
						tbMessage.Text=message;
						tbMessage.Font.Underline=false;
					}					
				}
			}//end of if r IsSuccess

			return r;
		}//end of InitialLoad
		#endregion

		#region Methods called from the aspx files, or that call the aspx files
		/// <summary>
		/// Set the view for the applet
		/// </summary>
		/// <param name="objKey">application key of the use application to load</param>
		/// <returns></returns>
		public override Result InitView(object objKey)
		{		
			Result r=Result.Success;
			try
			{
				// objKey must be a boxed int; any other type throws InvalidCastException, which is
				// caught below and shown in the error box.
				int applKey=(int)objKey;
				IUseApplication use=
					(IUseApplication)this.CompList.GetByID(m_Use);
				use.UseApplicationKey=applKey;
				r=use.LoadByKey();
				if(r.IsSuccess)
				{
					r=this.OpenWindow(this.PagePath+@"/UseFeeRefundGrid.aspx",800,636);
					// Pushed only after a successful load, which makes the grid page the bottom
					// entry of the stack.
					AddCurrentPage("UseFeeRefundGrid.aspx");
				}
			}
			catch(System.Exception x)
			{
				//store exception information and display the message 
				this.OpenErrorBox(x);
			}
			return r;
		}
		private void AddCurrentPage(string sCurrentPageUrl)
		{
			Stack pageStack;
			pageStack =(Stack)GetStateValue(m_PageNav);
			if(pageStack!=null)
			{
				// Nothing is recorded if the state holds no stack.
				pageStack.Push(sCurrentPageUrl);
			}
		}
		private string  GetPreviousPage()
		{
			string page="";
			Stack pageStack;
			pageStack =(Stack)GetStateValue(m_PageNav);
			if(pageStack!=null)
			{
				// Pop discards the current page and Peek returns the one beneath it. With only one
				// entry on the stack, Peek on the emptied stack throws InvalidOperationException.
				pageStack.Pop();
				page=(string)pageStack.Peek();
			}
			return page;

		}
		private string GetCurrentPage()
		{
			string page="";
			Stack pageStack;
			pageStack=(Stack)GetStateValue(m_PageNav);
			if(pageStack!=null)
			{
				// Peek throws on an empty stack; an empty string comes back only when the state
				// holds no stack at all.
				page=(string)pageStack.Peek();
			}
			return page;
		}
		public Result OnFeeRefundConfirmOK()
		{

			// OK and Cancel pass true and false under the name "CheckValid".
			return CloseModalView("CheckValid",true);
		}
		public Result OnFeeRefundConfirmCancel()
		{
			return CloseModalView("CheckValid",false);
		}
		public Result CheckValid(params object[] obj)
		{
			Result res=Result.Success;
			// A null flag returns Success and does nothing; false closes the view without
			// refunding; true refunds.
			if(obj[0]!=null)
			{
				bool isOk=(bool)obj[0];
				if(isOk)
				{
					IUseApplication use=
						(IUseApplication)this.CompList.GetByID(m_Use);
					IFeeTransaction t=
						(IFeeTransaction)this.CompList.GetByID(m_FeeTransaction);
					IFee fee=(IFee)this.CompList.GetByID(m_Fee);
					ISupervisorApproval sa=(ISupervisorApproval)this.CompList.GetByID(m_SupervisorApproval);

					if(use!=null && 
						t!=null &&
						fee!=null &&
						sa!=null)
					{
						t.Application.ApplicationKey=use.Application.ApplicationKey;

						sa.UseApplication=use;
						// Refunds the available balance rather than the entered amount. For
						// example, with 100 entered and 60 available, 60 is refunded.
						fee.TotalAmount=(decimal)(this.GetStateValue("AvailRefundAmt"));
					
						res=use.RefundFee(fee,t,sa);

						if(res.IsSuccess)
						{
							this.CloseView(true);
						}
					}
				}
				else
				{
					this.CloseView(true);
				}
			}
			return res;
		}
		public void OnFeeRefundPrevious()
		{
			string page="";
			string path="";
			page=GetPreviousPage();
			if(page.Length>0)
			{
				path=this.PagePath + "/" + page;
				this.SetViewPage(path);
			}
		}
		public Result OnFeeRefundGridNext()
		{
			Result res=Result.Success;
			res=GetSelectedFee();
			// Only the NoDataFound code stops navigation; any other result still moves to a detail
			// page.
			if(res.Code!=Result.NoDataFound.Code)
			{
				IFee fee=(IFee)this.CompList.GetByID(m_Fee);
				if(NeedsApproval(fee))
				{
					this.SetViewPage(this.PagePath+@"/UseFeeRefundDetailNext.aspx");
					AddCurrentPage("UseFeeRefundDetailNext.aspx");
				}
				else
				{
					this.SetViewPage(this.PagePath+@"/UseFeeRefundDetail.aspx");
					AddCurrentPage("UseFeeRefundDetail.aspx");
				}
			}
			return res;
		}
		private bool NeedsApproval(IFee fee)
		{
			// A refundable fee never needs approval. A non-refundable one needs it unless the CDR
			// config says its product family does not; if the config is missing, approval stays
			// required.
			bool needsApproval=!fee.IsRefundable;
			if(needsApproval)
			{
				CDRConfig config=(CDRConfig)ServerApplication.ConfigContext.GetConfig("CDR");
				if(config!=null)
				{
					if(!config.RefundFeeRequiresApproval(fee.Application.CDRProductFamily))
					{
						needsApproval=false;
					}
				}
			}
			return needsApproval;
		}
		public Result OnFeeRefundDetailNext()
		{
			Result res=Result.Success;
			bool success=true; //Used for validation

			//Need to validate fee amount
			IFee fee=(IFee)this.CompList.GetByID(m_Fee);
			
			// The upper bound is the at-cost total when it is non-zero, otherwise the paid total.
			// With at-cost 80, an entry of 90 fails. The result stays Success either way, and only
			// the page change is withheld.
			if(fee.TotalPaidAtCost!=0.0m)
			{
				if(fee.TotalAmount < 0 || fee.TotalAmount > fee.TotalPaidAtCost)
				{
					success=false;
					this.SetValidationMessage("ebRefundAmount","Invalid Refund Amount");
				}
			}
			else
			{
			// Amount must be between 0 and fee.TotalPaidAmount
			if(fee.TotalAmount > fee.TotalPaidAmount || fee.TotalAmount < 0)
				{
					success=false;
					this.SetValidationMessage("ebRefundAmount","Invalid Refund Amount");					
				}
	
			}

			if(success)
			{
				this.SetViewPage(this.PagePath+@"/UseFeeRefundSupervisor.aspx");
				AddCurrentPage("UseFeeRefundSupervisor.aspx");
			}

			return res;
		}
		public Result OnFeeRefund()
		{
			Result res=Result.Success;
			bool success=true; //used for validation
			if(this.ValidatePageControls())
			{								
				//Supervisor Approval Logic - the current 
				//supervisor object is sent to the approval function .
				IUseApplication use=
					(IUseApplication)this.CompList.GetByID(m_Use);
				IFeeTransaction t=
					(IFeeTransaction)this.CompList.GetByID(m_FeeTransaction);
				IFee fee=(IFee)this.CompList.GetByID(m_Fee);
				ISupervisorApproval sa=(ISupervisorApproval)this.CompList.GetByID(m_SupervisorApproval);

				if(use!=null && 
					t!=null &&
					fee!=null &&
					sa!=null)
				{
					// A name that is empty or a single space counts as no supervisor given.
					if(sa.Supervisor.UserName.Length > 0 && 
						sa.Supervisor.UserName.CompareTo(" ")!=0)
					{
						res=sa.Supervisor.Load();	
						if(res.IsSuccess)
						{
							// The loaded user must be flagged as a supervisor before the password
							// is compared.
							if(!sa.Supervisor.Employee.IsSupervisor) 
							{
								this.SetValidationMessage("ebUserName","This user name does not belong to a supervisor");
								success=false;
							}
							else
							{
								IAccessUser UserAccount=
									(IAccessUser)ServerApplication.NewComponent("Welririx.Core.AccessControl.AccessUser",null,this.CurrentUser);
								//We are expecting only one record.
								if (UserAccount!=null) 
								{
									string password="";
									password=(string)(this.GetControlValue("ebPassword"));                            
									UserAccount.UserName=sa.Supervisor.UserName;
									//Query the database to verify that we have a record 
									//in the database with the login name entered by the 
									//user, so we can get the password created and updated
									//with the login name.
									UserAccount.Load();
									bool match=false;
									// The comparison result is added into res, so a failed
									// comparison blocks the refund through the IsSuccess checks
									// below.
									res += UserAccount.ComparePassword(password, ref match);
									if(res.IsSuccess && !match)
									{
										this.SetValidationMessage("ebPassword","Invalid Password");
										success=false;
									}
								}
							}//end else
						}
					}//end if strlen(user name)>0
					else if(NeedsApproval(fee))
					{
						this.SetValidationMessage("ebUserName","A supervisor user name is required");
						success=false;
					}
					if(res.IsSuccess) //If login is a success then continue
					{
						if(success)  //If nothing has failed then continue
						{ 
							//Revalidate amount
							if(fee.TotalPaidAtCost!=0.0m)
							{
								// The amount is checked again here with the same bounds as
								// OnFeeRefundDetailNext.
								if(fee.TotalAmount < 0 || fee.TotalAmount > fee.TotalPaidAtCost)
								{
									success=false;
									this.SetValidationMessage("ebRefundAmount","Invalid Refund Amount");
								}
							}
							else
							{
								// Amount must be between 0 and fee.TotalPaidAmount
								if(fee.TotalAmount > fee.TotalPaidAmount || fee.TotalAmount < 0)
								{
									success=false;
									this.SetValidationMessage("ebRefundAmount","Invalid Refund Amount");					
								}	
							}//End else TotalPaidAtCost=0
							if(success)
							{
								// The balance check runs last. On a shortfall it opens the confirm
								// popup and returns false, so the refund waits for CheckValid.
								success=CheckAvailRefundBalance();
							}
						}
					}
					if(res.IsSuccess)
					{
						if(success)
						{
							// Links the transaction to the use application before RefundFee.
							t.Application.ApplicationKey=use.Application.ApplicationKey;

							//Add supervisor
							sa.UseApplication=use;
			
							res=use.RefundFee(fee,t,sa);

							if(res.IsSuccess)
							{
								this.CloseView(true);
							}
						}
					}
				}//end if use!=null
			}//end validatePageControls
			return res;
		}//end OnFeeRefund

		private Welririx.Core.Result GetAvailRefundBalance(out decimal dmAvailRefundBal)
		{
			//Get balance 
			//Retrieve the Available Refund Balance by calling GetAllBalances on the fee's application and 
			//passing ReportType None, (SearchLevel Fee, SearchLeveDetailLevel TO that one fee)
			Welririx.Core.Result res=Result.Success;
			IFee fee=(IFee)this.CompList.GetByID(m_Fee);
			// Falls back to the fee's TotalAmount when the balance query fails.
			dmAvailRefundBal=fee.TotalAmount;
			decimal dmBalance=0.0m;
			decimal[] balances= new decimal[15];
			int[] searchPar = new int[15];
			if (balances != null && fee!=null && searchPar!=null)
			{
				// The fee key goes in slot 1 of the search parameters, and the matching balance is
				// read from slot 1 of the results.
				searchPar.SetValue(fee.ApplicationFeeKey,1);
				res=fee.Application.GetAllBalances(balances,
					APFeeBalanceFlags.ReportTypeNone | APFeeBalanceFlags.SearchLevelFee |APFeeBalanceFlags.SearchLevelDetailFee,
					searchPar,
					CDRProductFamily.Permits);
				if(res.IsSuccess && balances!=null)
				{
					dmBalance=(decimal)balances.GetValue(1);
					// Available equals the fee's TotalAmount plus the returned balance: 100 and
					// -40 give 60.
					dmAvailRefundBal=fee.TotalAmount+dmBalance;
					// Read back by InitialLoad for the confirm message and by CheckValid as the
					// refund amount.
					this.SaveStateValue("AvailRefundAmt",dmAvailRefundBal);
				}
			}	
			return res;
		}//end GetAvailRefundBalance
		private bool CheckAvailRefundBalance()
		{
			bool pass=true;
			decimal balance=0.0m;

			IFee fee=(IFee)this.CompList.GetByID(m_Fee);
			if(fee!=null)
			{
				//Get balance
				Result res=GetAvailRefundBalance(out balance);

				//check balance
				if(res.HasFailed)
				{
					this.OpenMessageBox(res.Message);
					pass=false;
				}
				else if(balance < fee.TotalAmount)
				{
					this.AddCurrentPage("UseFeeRefundConfirmMessage.aspx");
					this.OpenModalPopupWindow(this.PagePath+@"/UseFeeRefundConfirmMessage.aspx",600,245,"Refund Fee Confirm Message");
					pass=false;
				}
			}//end if fee
			return pass;
		}//end checkAvailRefundBalance
		private Result GetSelectedFee()
		{
			Result r=Result.Success;
			string gridId="gFeeRefundGrid";
			if(gridId!=null)
			{
				GridState state=this.GetControlValue(gridId) as GridState;
				if(state!=null)
				{
					if (state.SelectedRows.Count>0)
					{
						foreach (GridState.GridRow row in state.SelectedRows)
						{
							foreach (GridState.GridCell cell in row.Cells)
							{
								// Only the cell bound to Fee.ApplicationFeeKey is used. int.Parse
								// throws on a non-numeric value, and with several rows selected
								// each one loads in turn, so the last one wins.
								if(cell.Column.ID!=null && cell.Column.Bind.CompareTo("Fee.ApplicationFeeKey")==0)
								{
									int feeKey=int.Parse(cell.Value.ToString());
									// Keys of 1 or less are rejected as invalid.
									if(feeKey>1)
									{
										IFee fee=(IFee)this.CompList.GetByID(m_Fee);
										if(fee!=null)
										{
											// Clearing before setting the key keeps values from a
											// previously selected fee out of the load.
											fee.Clear();
											fee.ApplicationFeeKey=feeKey;
											r=fee.LoadByKey();
										}
									}
									else
									{
										this.OpenMessageBox("Invalid Application Fee Key");
										r=Result.NoDataFound;
									}
								}
							}
						}
					}
					else
					{
						this.OpenMessageBox("There is no fee selected");
						r=Result.NoDataFound;
					}
				}
			}
			return r;
		}//end GetSelectedFee
		#endregion

		#region Local methods
		/// <summary>
		/// Loads the fees that have been paid on an application
		/// </summary>
		/// <param name="dsFeeData">contains paid fees for an application</param>
		/// <returns></returns>
		private Result LoadFeeData(DataSet dsFeeData)
		{
			Result r=Result.Success;
			string gridId="gFeeRefundGrid";
			Grid dataGrid=(Grid)this.FindControl(gridId);
			if(dataGrid!=null)
			{
				// Only the first table is shown. When the grid control is not on the page, the
				// data goes into the grid's saved state instead.
				if(dsFeeData.Tables.Count>0)
				{
					DataTable dtData=dsFeeData.Tables[0];
					dataGrid.AddData(dtData);
				}
			}
			else
			{
				GridState gs=(GridState)this.GetControlValue(gridId);
				if(gs!=null)
				{
					if(dsFeeData.Tables.Count>0)
					{
						DataTable dtData=dsFeeData.Tables[0];
						gs.AddData(dtData);
					}
				}
			}
			return r;
		}
		private Result LoadPaidFees()
		{
			Result res=Result.Success;
			DataSet ds;
			IUseApplication use=(IUseApplication)this.CompList.GetByID(m_Use);
			// Paid fees are loaded only for application keys above 1.
			if(use!=null && 
				use.Application.ApplicationKey>1)
			{				
				res = use.Application.GetPaidFees(out ds,CDRProductFamily.Permits);
				if(res.IsSuccess)
				{
					res=LoadFeeData(ds);
				}
			}
			return res;
		}
		#endregion
	}
}
