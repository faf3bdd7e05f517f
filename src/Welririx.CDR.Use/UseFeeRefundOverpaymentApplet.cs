/*
 * Runs a multi-page wizard that refunds the overpaid balance of a use application through four
 * steps: choose an applicant, enter the amount, get optional supervisor sign-off and show a
 * receipt. Business components live in CompList under fixed IDs, and wizard progress lives in
 * state values, including a Stack of page names that AddCurrentPage, GetCurrentPage and
 * GetPreviousPage use as a history. InitView loads the application and opens the applicant page.
 * Each navigation handler validates its input, stores what it learned in state and pushes the next
 * page, and InitialLoad then fills whichever page is on top of the stack. PerformTheRefund,
 * reached directly or after OnFeeRefund checks supervisor credentials, calls RefundOverpayments
 * and routes to the receipt.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.UI;
using System.Collections.Generic;

using Welririx.Core;
using Welririx.CDR;
using Welririx.Core.AccessControl;
using Welririx.Core.ConfigurationNew.Derived.CDR;
using CDRCommonApplet;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;

namespace Welririx.CDR.Use{
    public class UseFeeRefundOverpaymentApplet : CDRFeePayAppletBase
    {
       # region Constants

       /// <summary>
       /// IDs under which components are kept in CompList; m_FeeTransaction is also the ID given to
       /// the detail page in GetMainBusObjPageCollection.
       /// </summary>
       const string m_Use = "UseApplication";	
       const string m_FeeTransaction = "FeeTransaction";
       const string m_Fee = "Fee";
       const string m_SupervisorApproval = "SupervisorApproval";

       /// <summary>
       /// State keys for the wizard. A saved refund key of 1 or less is not loaded on the
       /// non-billing receipt path, and an applicant key of 1 is what defaults and an empty
       /// selection leave behind.
       /// </summary>
       const string m_PageNav = "PageNav";
       const string m_ApplicantKey = "ApplicantKey";
       const string m_SaveOverpayment = "SaveOverpayment";
       const string m_ActOverpayment = "ActOverpayment";
       const string m_SaveRefundKey = "SaveRefundKey";

       /// <summary>
       /// Column IDs passed to ShowHideRespAccountHolderGridColumn when the applicant page is set
       /// up.
       /// </summary>
       private const string PrimaryApplicantGridColumnId = "gcPrimaryApplicant";
       private const string RespAcctHolderGridColumnId = "gcRespAccountHolder";

       #endregion 

       #region Constructor

       public UseFeeRefundOverpaymentApplet(){}

       #endregion Constructor

       #region "State Settings"
       
       protected override Result RetrieveStateSettings()
       {
          Result rslt;
          rslt = base.RetrieveStateSettings();

          return rslt;
       }
       
       protected override void SaveStateSettings(bool final)
       {
          base.SaveStateSettings(final);
       }
       
       /// <summary>
       /// After the base cleanup, each state key this applet writes is cleared.
       /// </summary>
       protected override void CleanUpStateSettings()
       {
          base.CleanUpStateSettings();
 
          ClearStateValue(m_PageNav);
          ClearStateValue(m_ApplicantKey);
          ClearStateValue(m_SaveOverpayment);
          ClearStateValue(m_ActOverpayment);
          ClearStateValue(m_SaveRefundKey);
	}
       
        /// <summary>
        /// Resets the wizard: an empty page stack, applicant and refund keys at 1 and zero amounts.
        /// It then rebuilds CompList with a new UseApplication and adds FeeTransaction, Fee and
        /// SupervisorApproval components when their IDs are absent. An exception is shown in an
        /// error box, and the method still returns whatever rslt held at that point.
        /// </summary>
        protected override Result SetDefaultValues()
          {
             Result rslt = Result.Success;
          
            try 
            {
               //For Navigation
               Stack navStack = new System.Collections.Stack();
               if( navStack!=null )
               {
                  SaveStateValue(m_PageNav, navStack);
               }
             
               //Refund Overpayment
               SaveStateValue(m_ApplicantKey, 1); 
               SaveStateValue(m_SaveOverpayment, 0.0m);
               SaveStateValue(m_ActOverpayment, 0.0m);
               SaveStateValue(m_SaveRefundKey, 1);
             
              // Base defaults run after this applet's state values are saved and before CompList
              // is emptied and refilled.
              rslt = base.SetDefaultValues();
              
              // The list is emptied first, so components from an earlier run are replaced by new
              // ones.
              if(CompList != null)
	             CompList.Clear();
             
                CompList.Add(NewComponent("Welririx.CDR.Use.UseApplication", this.Context.CurrentUser), m_Use);
              
                if (CompList.GetByID(m_FeeTransaction) == null)
                {
                   // If NewComponent returns null, the ID is simply left out of CompList.
                   IFeeTransaction feeTransAction=(IFeeTransaction)ServerApplication.NewComponent("Welririx.CDR.FeeTransaction", null, CurrentUser);
                   if(feeTransAction!=null)
                      CompList.Add(feeTransAction, m_FeeTransaction);
                }
                
                if (CompList.GetByID(m_Fee) == null)
                {
                   IFee fee=(IFee)ServerApplication.NewComponent("Welririx.CDR.Fee", null, CurrentUser);
                   if(fee!=null)
                      CompList.Add(fee, m_Fee);
                }
                
                if (CompList.GetByID(m_SupervisorApproval) == null)
                {
                   ISupervisorApproval supervisorApproval=(ISupervisorApproval)ServerApplication.NewComponent("Welririx.CDR.Use.SupervisorApproval", null, CurrentUser);
                   if(supervisorApproval!=null)
                      CompList.Add(supervisorApproval, m_SupervisorApproval);
                }
            }
            catch (Exception ex)
            {
               OpenErrorBox(ex);
            }
          
          return rslt;
       }
      #endregion 
      
      #region "Navigation"
      
      /// <summary>
      /// Registers two wizard pages, each with a component type name and a CompList ID; the detail
      /// page is tied to the m_FeeTransaction ID.
      /// </summary>
      public override Result GetMainBusObjPageCollection(out BusObjPageCollection BusObjColl)
      {
          BusObjColl = new BusObjPageCollection();
      
          BusObjColl.Add(new BusObjPageItem("UseFeeRefundOverpaymentApplicant.aspx", "Welririx.CDR.Use.UseApplication", m_Use));

          BusObjColl.Add(new BusObjPageItem("UseFeeRefundOverpayment.aspx", "Welririx.CDR.Use.UseApplication", m_FeeTransaction));
      
          return Result.Success;
      }

      /// <summary>
      /// Runs after the base load and fills the page on top of the navigation stack. The detail
      /// page gets the refund amount and its buttons. The applicant page gets the overpayment
      /// snapshot and grid column setup. The receipt page gets amounts, transaction data and the
      /// mailing name and address.
      /// </summary>
      protected override Result InitialLoad()
      {
          Result rslt = Result.Success;
          rslt += base.InitialLoad();
          
          if (rslt.IsSuccess)
          {
            // GetCurrentPage only peeks, so the page name must already have been pushed by
            // AddCurrentPage when this page loads.
            string curPage = GetCurrentPage();
            if( curPage.CompareTo("UseFeeRefundOverpayment.aspx") == 0 )
            {
               //Refund Overpayment Detail Page
               // Populate Overpayment Amount in Fee Transaction
               IUseApplication use = (IUseApplication)CompList.GetByID(m_Use);
               IFeeTransaction feeTransaction = (IFeeTransaction)CompList.GetByID(m_FeeTransaction);
               if ( use != null && feeTransaction != null)
               {
                  // Pre-fills the refund with the full overpayment; the user may lower it, and
                  // OnFeeRefundDetailOverpaymentNext rejects anything above this total.
                  feeTransaction.Amount = use.Application.TotalOverpayments;
               }
               NavigationBar navBar = FindControl<NavigationBar>("nbUseRefundOverpaymentDetail");
               if( navBar != null )
               {
                   CDRConfig sysConfig = (CDRConfig)ServerApplication.ConfigContext.GetConfig("CDR");
                   // Only one of the two paths is left in the bar: without required approval the
                   // Next button is removed, and with it the first button whose ID contains
                   // btnRefund is removed.
                   if ( sysConfig != null && !sysConfig.RefundOverpaymentsRequiresApproval( use.Application.CDRProductFamily ) )
                   {
                       int btnIndex = navBar.Items.FindButton(Button.PredefinedButtons.Next);
                       // Hack to Enable/disable button
                       if ( btnIndex != -1 )
                       {
                           navBar.Items.RemoveAt(btnIndex);
                       }
                   }
                   else
                   {
                       //Hack: Don't display "Refund" button if Approval is required. 
                       foreach (Button button in navBar.Items)
                       {
                           // The break leaves the loop right after Remove, so enumeration does not
                           // go on over the changed collection.
                           if (button.ID != null && button.ID.Contains("btnRefund"))
                           {
                               navBar.Items.Remove(button);
                               break;
                           }
                       }
                   }
               }//End Hack
            }
            else if( curPage.CompareTo("UseFeeRefundOverpaymentApplicant.aspx")== 0 )
            {
               //Refund Applicant for Overpayment
               ICommonApplication application = CompList.GetById<ICommonApplication>(m_Use);
               Grid feeRefundApplicantGrid = (Grid)FindControl("gApplicants");
               // Snapshots the total overpayment into state so the receipt page can show it later
               // from m_SaveOverpayment.
               SaveStateValue(m_SaveOverpayment, application.Application.TotalOverpayments);
               
               // Retrieve responsible account holder regardless if the primary applicant was selected or not.
               if( application != null )
               {
                   // The account holder returned through out is not used further in this method.
                   rslt = SelectAndGetResponsibleAccountHolder(application, feeRefundApplicantGrid, out ICommonApplicant responsibleAccountHolder);  
                   
                   // Hide or show the responsible account holder grid column.
                   if(rslt.IsSuccess)
                   {
                       // Runs only when the selection succeeded; its result replaces rslt and
                       // becomes InitialLoad's return value.
                       rslt = ShowHideRespAccountHolderGridColumn(feeRefundApplicantGrid, application.CommonApplicationType, 
                          PrimaryApplicantGridColumnId, RespAcctHolderGridColumnId);
                   }
               }
            }
            else if( curPage.CompareTo("UseFeeRefundOverpaymentReceipt.aspx")== 0 )
            {
                // Example: if defaults were set and the applicant page never saved a total, this
                // reads 0.0m and the label shows "0.0".
                decimal overpayment = (decimal)GetStateValue(m_SaveOverpayment);
                SetControlValue("lbOverpayAmt", overpayment.ToString());
                
                string customerName = "";
                string customerAddr = "";
               
                // For Billing Station to display the applicant where the
                // refund cheque gets mailed to
                if (CurrentUser.HasPurchasedServerLicense("CDR Billing"))
                {
                    SetControlValue("lbRefundAmt", ((string)GetStateValue(m_ActOverpayment)));
                    string sRefundIds = (string)GetStateValue(m_SaveRefundKey);
                    ShowRefundDetails(sRefundIds);
                    
                    int saveApplicantKey = (int)GetStateValue(m_ApplicantKey);
                    IApplicant applicant = ServerApplication.NewComponent("Welririx.CDR.Use.Applicant", null, CurrentUser) as IApplicant;
                    applicant.ApplicantKey = saveApplicantKey;
                    rslt += applicant.LoadByKey();
                    if(rslt.IsSuccess)
                    {
                        // The name is built as first name, an optional middle name followed by ".
                        // ", then last name; for parts A, B, C this gives "A B. C", and with no
                        // middle name "A C".
                        customerName = applicant.Contact.Identity.FirstName.ToString()+" ";
                        if( applicant.Contact.Identity.MiddleName.Length>0)
                            customerName += applicant.Contact.Identity.MiddleName.ToString()+". ";
                        customerName += applicant.Contact.Identity.LastName.ToString();

                        customerAddr += applicant.Contact.AddressLine1.ToString();
                        if( applicant.Contact.AddressLine1.Length>0)
                          customerAddr += "\n";
                        customerAddr += applicant.Contact.AddressLine2.ToString();
                        if( applicant.Contact.AddressLine2.Length>0)
                          customerAddr += "\n";
                        customerAddr += applicant.Contact.City.ToString()+" ";
                        if( applicant.Contact.State.Length>0)
                          customerAddr += applicant.Contact.State.ToString()+",  ";
                        customerAddr += applicant.Contact.PostalCode.ToString();
                    }
                }
                else
                {
                    int saveRefundKey = (int)GetStateValue(m_SaveRefundKey);
                    // Key 1 is the default from SetDefaultValues, so only keys above 1 are loaded
                    // as a refund transaction number.
                    if( saveRefundKey > 1 )
                    {
                        IRefundTransaction refundTrans = ServerApplication.NewComponent("Welririx.CDR.RefundTransaction", null, CurrentUser) as IRefundTransaction;
                        if( refundTrans != null )
                        {
                            refundTrans.RefundTransactionNumber = saveRefundKey;
                            refundTrans.LoadByKey();
                            
                            SetControlValue("lbRefundAmt", refundTrans.RefundAmount.ToString());
                            SetControlValue("lbTransNo", refundTrans.RefundTransactionNumber.ToString());
                            SetControlValue("lbTransDateTime", refundTrans.TransactionDateTime.ToString());
                            // The contact load result replaces rslt and is what InitialLoad
                            // returns.
                            rslt = refundTrans.Contact.LoadByKey();
                            if(rslt.IsSuccess)
                            {
                                customerName = refundTrans.Contact.Identity.FirstName.ToString()+" ";
                                if( refundTrans.Contact.Identity.MiddleName.Length>0)
                                    customerName += refundTrans.Contact.Identity.MiddleName.ToString()+". ";
                                customerName += refundTrans.Contact.Identity.LastName.ToString();
                                
                                customerAddr += refundTrans.Contact.AddressLine1.ToString();
                                if ( refundTrans.Contact.AddressLine1.Length > 0 )
                                {
                                   customerAddr += "\n";
                                }
                                customerAddr += refundTrans.Contact.AddressLine2.ToString();
                                if ( refundTrans.Contact.AddressLine2.Length > 0 )
                                {
                                    customerAddr += "\n";
                                }
                                customerAddr += refundTrans.Contact.City.ToString() + " ";
                                if ( refundTrans.Contact.State.Length > 0 )
                                {
                                    customerAddr += refundTrans.Contact.State.ToString() + ",  ";
                                }
                                customerAddr += refundTrans.Contact.PostalCode.ToString();
                            }
                        }
                    }
                }   
                // The name label is set only when a name was built, and it gets a trailing
                // newline; the address label, when found, is overwritten even with an empty
                // string.
                Label customerLabel = (Label)FindControl("lbCustomer");
                if( customerLabel != null && customerName.Length>0)
                   customerLabel.Text = customerName+"\n";
                Label addrLabel = (Label)FindControl("lbAddr");
                if( addrLabel != null )
                   addrLabel.Text = customerAddr;
            }
          }
          return rslt;
      }

      /// <summary>
      /// objKey is cast to int as the use application key, and a failed cast lands in the catch and
      /// its error box. After a successful load, the applicant page opens in an 800 by 636 window
      /// and is pushed onto the page stack.
      /// </summary>
      public override Result InitView( object objKey)
      {
         Result result = Result.Success;
         
         try
         {
            int UseAppKey = (int)objKey;
            IUseApplication useApp = (IUseApplication)CompList.GetByID(m_Use);
            useApp.UseApplicationKey = UseAppKey;
            result = useApp.LoadByKey();
            if( result.IsSuccess)
            {
               result = OpenWindow(PagePath + "/UseFeeRefundOverpaymentApplicant.aspx", 800, 636);
               AddCurrentPage("UseFeeRefundOverpaymentApplicant.aspx");
            }
         }
         catch(Exception ex)
         {
             OpenErrorBox(ex);
         }
           
         return result;
      }

      /// <summary>
      /// Pushes a page name; does nothing when no stack is stored.
      /// </summary>
      private void AddCurrentPage( string sCurrentPageUrl )
      {
         Stack navStack;
         
         navStack = (Stack)GetStateValue(m_PageNav);
         if( navStack != null )
         {
            navStack.Push(sCurrentPageUrl);
         }
      }
      
      /// <summary>
      /// Pops the current page and then peeks, so the page being returned to stays on the stack as
      /// the new current page.
      /// </summary>
      private string GetPreviousPage() 
      {
         string sRetVal="";
         Stack navStack;
 
         navStack = (Stack)GetStateValue(m_PageNav);
         if( navStack != null )
         {
            navStack.Pop();
            sRetVal = (string)navStack.Peek();
            
         }
         return sRetVal;
      }
      
      /// <summary>
      /// Returns the top page name without changing the stack, or an empty string when no stack is
      /// stored.
      /// </summary>
      private string GetCurrentPage() 
      {
         string sRetVal="";
         Stack navStack;
 
         navStack = (Stack)GetStateValue(m_PageNav);
         if( navStack != null )
         {
            sRetVal = (string)navStack.Peek();
         }
         return sRetVal;
      }

      #endregion

      #region Navigation Events

      /// <summary>
      /// Empties CompList before closing the view with true.
      /// </summary>
      public Result OnRefundOverpaymentClose()
      {
          CompList.Clear();
          return CloseView(true);
      }

      /// <summary>
      /// Goes back one page using GetPreviousPage; nothing happens when it returns an empty string.
      /// </summary>
      public void OnFeeRefundPrevious()
      {
          // Navigate to the previous page.
          string sPreviousPageUrl = "";		
          string sViewPageUrl = "";
		      
          sPreviousPageUrl = GetPreviousPage();
          if(sPreviousPageUrl.Length>0)
          {
             sViewPageUrl = PagePath + "/" + sPreviousPageUrl;
            // Show previous page
            SetViewPage(sViewPageUrl);
          }
      }
      
      /// <summary>
      /// GetSelectedApplicant stores the chosen applicant key; the wizard moves to the detail page
      /// unless it returned NoDataFound.
      /// </summary>
      public Result OnRefundOverpaymentApplicantNext()
      {
         //Get the applicant selected.
         Result result = Result.Success;

         result = GetSelectedApplicant();
         if(result.Code != Result.NoDataFound.Code)
         {
            SetViewPage(PagePath + "/UseFeeRefundOverpayment.aspx"); 
            AddCurrentPage("UseFeeRefundOverpayment.aspx");
         }
            
         return result;
      }

      /// <summary>
      /// Validates the detail page, checks the amount and saves it as text under m_ActOverpayment.
      /// It then either refunds at once or sends the user to the supervisor page, depending on the
      /// approval setting for the application's product family.
      /// </summary>
      public Result OnFeeRefundDetailOverpaymentNext()
      {
         //Refund Overpayment Detail Page
         Result result = Result.Success;
         
         if( ValidatePageControls())
         {
            IUseApplication use = (IUseApplication)CompList.GetByID(m_Use);
            IFeeTransaction feeTransaction = (IFeeTransaction)CompList.GetByID(m_FeeTransaction);
            if( use != null && feeTransaction != null)
            {
                // The refund must be at least 0.001 and no more than the total overpayment; with
                // 25.00 overpaid, 25.00 passes, while 25.01 and 0 are rejected and the page stays
                // where it is.
                if (feeTransaction.Amount > use.Application.TotalOverpayments || feeTransaction.Amount < .001m)
                {
                   SetValidationMessage("ebRefundAmt", "Invalid refund amount");
                   return result;
                }
            }
            // Saved as a string; the billing receipt path reads this key back as a string for
            // lbRefundAmt.
            SaveStateValue( m_ActOverpayment, feeTransaction.Amount.ToString() );
            CDRConfig sysConfig = (CDRConfig)ServerApplication.ConfigContext.GetConfig("CDR");
            if ( sysConfig != null && !sysConfig.RefundOverpaymentsRequiresApproval( use.Application.CDRProductFamily ) )
            {
                ISupervisorApproval supervisorApproval = (ISupervisorApproval)CompList.GetByID(m_SupervisorApproval);
                result = PerformTheRefund( supervisorApproval ); 
            }
            else
            {
                SetViewPage( PagePath + "/UseFeeRefundSupervisor.aspx" );
                AddCurrentPage("UseFeeRefundSupervisor.aspx");
            }
         }
         return result;
      }
        /// <summary>
        /// Supervisor page handler: it requires a user name, loads that user, checks the supervisor
        /// flag and then the password typed in ebPassword. The refund runs only when every check
        /// passes and result is still a success.
        /// </summary>
        public Result OnFeeRefund()
        {
            //Supervisor Approval
            Result result = Result.Success;
            bool bOK = true;

            if (ValidatePageControls())
            {
                //Check Approver's User Name and Password
                ISupervisorApproval supervisorApproval = (ISupervisorApproval)CompList.GetByID(m_SupervisorApproval);
                if (supervisorApproval != null)
                {
                    // A user name that is empty or a single space counts as missing.
                    if (bOK == true && (supervisorApproval.Supervisor.UserName.Length > 0 && supervisorApproval.Supervisor.UserName.CompareTo(" ") != 0))
                    {
                        result = supervisorApproval.Supervisor.Load();
                        if (result.IsSuccess)
                        {
                            if (!supervisorApproval.Supervisor.Employee.IsSupervisor)
                            {
                                SetValidationMessage("ebUserName", "This user name does not belong to a supervisor");
                                bOK = false;
                            }
                            else
                            {
                                IAccessUser checkApprover;
                                checkApprover = (IAccessUser)ServerApplication.NewComponent("Welririx.Core.AccessControl.AccessUser", null, CurrentUser);
                                if (checkApprover != null)
                                {
                                    string passwd = "";
                                    passwd = (string)GetControlValue("ebPassword");
                                    checkApprover.UserName = supervisorApproval.Supervisor.UserName;
                                    // The approver is loaded by the supervisor's user name, so
                                    // ComparePassword checks against that account; isValidPassword
                                    // starts as true and is passed by ref to the call.
                                    checkApprover.Load();
                                    bool isValidPassword = true;
                                    result += checkApprover.ComparePassword(passwd, ref isValidPassword);
                                    if (result.IsSuccess && !isValidPassword)
                                    {
                                        SetValidationMessage("ebPassword", "Invalid Password");
                                        bOK = false;
                                    }
                                }
                                else
                                {
                                    bOK = false;
                                }
                            }
                        }
                    }
                    else
                    {
                        SetValidationMessage("ebUserName", "Supervisor user name is required");
                        bOK = false;
                    }
                    // A failed Load or ComparePassword leaves result failed, which skips the
                    // refund, and that result is returned to the caller.
                    if (result.IsSuccess)
                    {
                        if (bOK)
                        {
                            result = PerformTheRefund(supervisorApproval);
                        }
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Links the fee transaction and supervisor approval to the loaded application, builds an
        /// applicant from the saved key and calls RefundOverpayments, which receives the refund
        /// transaction by ref. On success the refund key is saved and the receipt page is pushed.
        /// For the listed result codes, a message box shows text with a suffix chosen by the
        /// switch.
        /// </summary>
        private Result PerformTheRefund(ISupervisorApproval supervisorApproval)
        {
            Result result = Result.Success;
            IUseApplication use = (IUseApplication)CompList.GetByID(m_Use);
            IFeeTransaction feeTransAction = (IFeeTransaction)CompList.GetByID(m_FeeTransaction);
            IFee fee = (IFee)CompList.GetByID(m_Fee);
            IApplicant applicant = (IApplicant)ServerApplication.NewComponent("Welririx.CDR.Use.Applicant", null, CurrentUser);
            IRefundTransaction refundTransAction = (IRefundTransaction)ServerApplication.NewComponent("Welririx.CDR.RefundTransaction", null, CurrentUser);

            feeTransAction.Application.ApplicationKey = use.Application.ApplicationKey;
            supervisorApproval.UseApplication = use;
            // Key 1 is the value written by SetDefaultValues and by GetSelectedApplicant when
            // nothing is selected.
            int saveApplicantkey = (int)GetStateValue(m_ApplicantKey);
            applicant.ApplicantKey = saveApplicantkey;
            result = use.RefundOverpayments(ref refundTransAction, applicant, feeTransAction, supervisorApproval);
            if( result.IsSuccess )
            {
                // The billing receipt reads this key as a string of refund IDs and the other
                // receipt path reads it as an int transaction number, so the value saved depends
                // on this license check.
                if (CurrentUser.HasPurchasedServerLicense("CDR Billing"))
                    SaveStateValue(m_SaveRefundKey, use.Application.RefundKeysBilling);
                else
                    SaveStateValue(m_SaveRefundKey, refundTransAction.RefundTransactionNumber);
                
                SetViewPage(PagePath + "/UseFeeRefundOverpaymentReceipt.aspx");
                AddCurrentPage("UseFeeRefundOverpaymentReceipt.aspx");
            }
            else if(result.Code == 8985989 ||
               result.Code == 8985990 ||
               result.Code == 6442001 ||
               result.Code == 6441002 ||
               result.Code == 6442000 ||
               result.Code == 2473970 ||
               result.Code == 2473971 ) 
            {
               string errStr = "Overpayment approval not allowed";
               switch (result.Code)
               {
                  case 6441002:
                     errStr += " - No Approval level.";
                     break;
                  case 6442000:
                     errStr += " - Approval amounts are all zero.";
                     break;
                  case 6442001:
                     errStr += " - Approval level not set.";
                     break;
                  case 2473970:
                     errStr += " - Approval setup not defined.";
                     break;
                  case 2473971:
                     errStr += " - No default adjustment setup.";
                     break;
                  case 8985989:
                     errStr += " - No line item setup associated.";
                     break;
                  case 8985990:
                     errStr += " - No bill type defined.";
                     break;
               }
               // The message box result replaces the refund result; a code outside the list is
               // returned unchanged and no message is shown.
               result = OpenMessageBox(errStr);
            }
            return result;
        }
        /// <summary>
        /// Reads the gApplicants grid state and saves the int from the cell bound to ApplicantKey
        /// in each selected row, so with several rows selected the last one processed wins. With no
        /// selection it shows a message, resets the key to 1 and returns NoDataFound. When no grid
        /// state is found it returns Success and leaves the key unchanged.
        /// </summary>
        private Result GetSelectedApplicant()
        {
            Result result = Result.Success;
            string id = "gApplicants";

            if (id != null)
            {
                GridState grid = GetControlValue(id) as GridState;
                if (grid != null)
                {
                    if (grid.SelectedRows.Count > 0)
                    {
                        foreach (GridState.GridRow gridRow in grid.SelectedRows)
                        {
                            foreach (GridState.GridCell gridCell in gridRow.Cells)
                            {
                                if (gridCell.Column.ID != null && gridCell.Column.Bind.CompareTo(m_ApplicantKey) == 0)
                                {
                                    int saveSelectedApplicant = int.Parse(gridCell.Value.ToString());
                                    SaveStateValue(m_ApplicantKey, saveSelectedApplicant);
                                }
                            }
                        }
                    }
                    else
                    {
                        OpenMessageBox("There is no selected applicant");
                        SaveStateValue(m_ApplicantKey, 1);
                        result = Result.NoDataFound;
                    }
                }
            }
            return result;
        }
    }
   #endregion
}
