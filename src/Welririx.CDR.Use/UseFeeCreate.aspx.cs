using System;
using System.Web;

using Welririx.CDR;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.Core.Data.Paging;
using Welririx.UI.Web;
using Welririx.UI.Web.Events;
using Welririx.UI.Web.Controls;

namespace Welririx.CDR.Use
{
	/// <summary>
	/// Summary description for UseFeeCreate.
	/// </summary>
	public class UseFeeCreate : Page
    {
        protected GroupBox Groupbox3;
        protected GroupBox Groupbox2;
        protected EditBox ebFeeDescription;
        protected EditBox ebFeeGroup;
        protected EditBox ebQtyDecVal;
        protected CheckBox  cbLien;
        protected EditBox ebValueDecVal;
        protected CheckBox  cbWaived;
        protected EditBox ebFeeAmount;
        protected HTMLComments hcComments;
        protected NavigationBar NavigationBar1;

        private void Page_Load(object sender, System.EventArgs e)
        {
        }

        #region Cheetah generated Web Form Designer Code
        //This call is required by the ASP.NET Web Form Designer.
        protected override void OnInit(EventArgs e)
        {
            InitializeComponent();

            base.OnInit(e);
        }
		
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {    
            this.HeaderTitle = "Use Application Fee";
            this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion
    }
    
    
	#region GENERATED CODE: DO NOT EDIT

	/// <summary>
	/// Represents the CDR UseFeeCreate applet.
	/// </summary>
	public class UseFeeCreateApplet : ChildVisualApplet
	{
	    #region Local Members
        private const string m_Use = "UseApplication";
        private const string m_Fee = "Fee";
        private const string m_FeeTrans = "FeeTransaction";
	    #endregion

		#region Constructors


		/// <summary>
		/// Constructor.
		/// </summary>
		public UseFeeCreateApplet()
		{

		}
		#endregion

		#region Properties
		/// <summary>
		/// Specifies the page associated with this applet.
		/// </summary>
		protected override string PageUrl 
		{ 
			get 
			{
				return PagePath +"/UseFeeCreate.aspx"; 
				}
		}
		
        protected string SessionPopupSource
        {
            get 
            {
                return VContext.InstanceId + "_SOURCE";
            }
        }
		#endregion
		
		#region Overriden Methods
		/// <summary>
		/// Retrieve the state settings for this applet.
		/// </summary>
		/// <returns>A result object</returns>
		protected override Result RetrieveStateSettings()
		{
            Result result = base.RetrieveStateSettings();
            
            return result;
		}

		/// <summary>
		/// Saves the applet state.
		/// </summary>
		protected override void SaveStateSettings(bool final)
		{
			base.SaveStateSettings(final);
		}

        protected override void CleanUpStateSettings()
        {
            //
            // -- Call the base class to erase any default controls saved to State
            //
            base.CleanUpStateSettings();

            //
            // -- Clean up any custom controls saved to State
            //
            ClearStateValue("FeeGroupID");
        }

        /// <summary>
        /// Sets defaults.
        /// </summary>
        /// <returns>A result object.</returns>
        protected override Result SetDefaultValues()
        {
            Result result = Result.Success;

            try
            {
                result = base.SetDefaultValues();

                if ( CompList != null )
                {
                    this.CompList.Clear();
                }

                IUseApplication application = (IUseApplication)ServerApplication.NewComponent("Welririx.CDR.Use.UseApplication", null, CurrentUser);
                if ( application != null )
                {
                    CompList.Add(application, m_Use);
                }

                IFee fee = (IFee)ServerApplication.NewComponent("Welririx.CDR.Fee", null, CurrentUser);
                if ( fee != null )
                {
                    CompList.Add(fee, m_Fee);
                }
            }
            catch ( Exception ex )
            {
                OpenErrorBox( ex );
            }

            return result;
        }

		#endregion

        #region GENERATED REGION ID="h8057669-66bc-456e-9d2f-d564c8bc62ac"

        /// <summary>
        /// Gets an array of PageName and ComponentName.
        /// </summary>
        /// <param name="BusObjColl">A collection of PageName and ComponentName.</param>
        /// <returns>A result object.</returns>
		public override Result GetMainBusObjPageCollection(out BusObjPageCollection BusObjColl)
		{
	        BusObjColl = new BusObjPageCollection();

            BusObjColl.Add( new BusObjPageItem("UseFeeCreate.aspx"
				                               ,"Welririx.CDR.Use.UseApplication"
				                               ,m_Fee) );
                    
	        return Result.Success;
        }

        /// <summary>
        /// Initializes the view.
        /// </summary>
        /// <param name="objKey">The key object.</param>
        /// <returns>A result object.</returns>
        public override Result InitView( object objKey )
        {
            Result result = Result.Success;

            try
            {
                int keyVal = (int) objKey;                
                if ( keyVal > 1 )
                {
                    IUseApplication component = CompList.GetByID(m_Use) as IUseApplication;
                    component.UseApplicationKey = keyVal;
                    result = component.LoadByKey();
                    if ( result.IsSuccess )
                    {
                        result = OpenModalWindow(this.PageUrl, 700, 636, "Create Fee");
                    }
                }
            }
            catch ( Exception ex )
            {
                OpenErrorBox( ex );
            }
            return result;
        }

        /// <summary>
        /// Force initial data load.
        /// </summary>
        /// <returns>A result.</returns>
        protected override Result InitialLoad()
        {
			//
			// -- Outer exception handler is required to allow errors to be
			//    thrown from custom code below (i.e. using SetGlobalMsg)
			//
            Result result = Result.Success;
            try
            {
                result = base.InitialLoad();

                if ( result.IsSuccess )
                {
                    //
                    // -- Fee Group key.
                    //
                    EditBox FeeGroupKeyEB = (EditBox)FindControl("ebFeeGroup");
                    if (FeeGroupKeyEB != null)
                    {
                        this.SaveStateValue("FeeGroupID", FeeGroupKeyEB.ClientID);
                    }

                    //
                    // -- Hide the waived drop down if the user does not have
                    //    rights to waive otherwise.
                    //
                    IUseApplication application = CompList.GetById<IUseApplication>(m_Use);
                    if (application != null)
                    {
                        PageValidationMode = PageValidationMode.Ajax;

                        string[] appTypeSecurity =
                            {
                                "CDR",
                                "Use",
                                "Application Types",
                                application.ApplicationType.ApplicationType,
                                "Application",
                                "View Application",
                                "View Fees",
                                "Hide Fees"
                            };

                        string[] workflowSecurity =
                            {
                                "CDR",
                                "Use",
                                "Status Codes",
                                "Application",
                                "View Application",
                                "View Fees",
                                "Hide Fees",
                                "Status",
                                application.UseApplicationStatus.Code
                            };

                        bool hasAccess =
                            CurrentUser.HasAccess(appTypeSecurity) &&
                            CurrentUser.HasAccess(workflowSecurity);

                        if ( !hasAccess )
                        {
                            DropDownBox waiveDrop = this.FindControl<DropDownBox>(GetDecoratedName("ddbWaive"));
                            if (waiveDrop != null)
                            {
                                string remove = "";
                                foreach ( DropDownItem item in waiveDrop.Items )
                                {
                                    if ( item.Value == "WaiveHide" )
                                    {
                                        remove = item.Text;
                                    }
                                }

                                if ( remove.Length > 0 )
                                {
                                    Page.AddCommand(new CmdRemoveDropDownSelection(GetDecoratedName("ddbWaive"),
                                                                                   remove));
                                }
                            }
                        }
                    }
                }
            }
            catch ( Exception e )
            {
                OpenErrorBox(e);
            }
            return result;
        }
		#endregion

        /// <summary>
        /// Updates Total Value of the Fee
        /// </summary>
        /// <returns>A result object.</returns>
        public Result OnQtyChange()
        {
            Result result = Result.Success;

            this.CalculateTotalAmount();

            return result;
        }

        /// <summary>
        /// Updates Total Value of the Fee
        /// </summary>
        /// <returns>A result object.</returns>
        public Result OnValueChange()
        {
            Result result = Result.Success;

            this.CalculateTotalAmount();

            return result;
        }

        /// <summary>
        /// Finds the FeeType and sets it on the Fee
        /// </summary>
        /// <returns>A result object.</returns>
        public Result OnFeeTextChange()
        {
            Result result = Result.Success;

            IFee fee = (IFee)CompList.GetByID(m_Fee);

            if (fee != null)
            {
                if (!string.IsNullOrEmpty(fee.FeeDescription.Trim())
                    && !string.IsNullOrEmpty(fee.FeeCode.Trim()))
                {
                    IUseApplication application = (IUseApplication)CompList.GetByID(m_Use);

                    IFeeType feeType = NewComponent<IFeeType>();
                    feeType.FeeDescription = fee.FeeDescription;
                    feeType.FeeCode = fee.FeeCode;
                    feeType.ApplicationType.ApplicationTypeKey = application.ApplicationType.ApplicationTypeKey;

                    DataSetPager pager;
                    result = feeType.GetFeeTypes(out pager);

                    if (result.IsSuccess && !result.IsNoDataFound)
                    {
                        if (pager.Tables != null &&
                            pager.Tables.Count > 0 &&
                            pager.Tables[0].Rows.Count == 1 &&
                            !string.IsNullOrEmpty(pager.Tables[0].Rows[0]["APUSEFEETYPEKEY"].ToString()))
                        {
                            int feeTypeKey = int.Parse(pager.Tables[0].Rows[0]["APUSEFEETYPEKEY"].ToString());

                            result += LoadFeeTypeInfo(feeTypeKey);
                        }
                    }
                    else if (result.IsSuccess)
                    {
                        SetValidationMessage("ebFeeDescription", LoadLocalString("InvalidFeeType"));
                    }
                }
                else
                {
                    result += LoadFeeTypeInfo(1);
                }
            }

            return result;
        }
                
        /// <summary>
        /// User selected new value (from the dropdown) for the waived field
        /// </summary>
        /// <returns>A result object.</returns>
        public Result OnWaivedDropDownSelectionChanged()
        {
            Result result = Result.Success;

            IFee fee = (IFee)CompList.GetByID(m_Fee);
            if (fee != null)
            {
                string waivedValue = GetControlValue("ddbWaive").ToString();

                switch (waivedValue)
                {
                    case "Waive":
                        fee.IsWaived = true;
                        fee.IsHiddenInApplication = false;
                        break;

                    case "WaiveHide":
                        fee.IsWaived = true;
                        fee.IsHiddenInApplication = true;
                        break;

                    default:
                        fee.IsWaived = false;
                        fee.IsHiddenInApplication = false;
                        break;
                }

                if (fee.IsWaived && !CanWaiveFee(fee))
                {
                    fee.IsWaived = false;
                    fee.IsHiddenInApplication = false;
                }
                else if (fee.IsHiddenInApplication &&
                         !HasFeeRight(CompList.GetById<IUseApplication>(m_Use), "Hide Fees"))
                {
                    fee.IsHiddenInApplication = false;
                }

                if (fee.IsWaived)
                {
                    fee.FeeStatus = FeeStatus.Waived;
                }
                else
                {
                    fee.FeeStatus = FeeStatus.Invoiceable;
                }
            }

            return result;
        }

		/// <summary>
		/// User changed the Waived checkbox.
		/// </summary>
		/// <returns>A result object.</returns>
		public Result OnWaivedCheckboxChange()
		{
			Result result = Result.Success;
            IFee fee = (IFee)this.CompList.GetByID(m_Fee);

            if ( fee != null )
            {
                //
                // -- Set the fee status.
                //
			    bool isWaived = (bool) GetControlValue("cbWaived");
                if ( isWaived && CanWaiveFee(fee) )
                {
                    fee.FeeStatus = FeeStatus.Waived;
                }
                else
                {
                    fee.FeeStatus = FeeStatus.Invoiceable;
                }
            }

            return result;
		}

        /// <summary>
        /// Closes the window
        /// </summary>
        /// <returns>A result object.</returns>
        public Result CloseUseFeeCreateWindow()
        {
            this.CompList.Clear();
            return CloseModalView(true, new object[] { "Close" });
        }

        /// <summary>
        /// Saves the fee and closes the window
        /// </summary>
        /// <returns>A result object.</returns>
        public Result OnSaveAndClose()
        {
            Result result = Result.Success;
            result += OnUseFeeCreate("SaveClose");
            return result;
        }

        /// <summary>
        /// Create a FeeTransaction and this use Fee
        /// </summary>
        /// <returns>A result object.</returns>
        public Result OnUseFeeCreate(params object[] objValues)
        {
            Result result = Result.Success;

            if (ValidatePageControls())
            {
                bool PopUpMessage = false;
                //
                //-- Check if comments exceeds max length for the database.
                //                
                string comments = (string)GetControlValue("hcComments");
                if ( comments.Length > 300 )
                {
                    result += Page.AddCommand(new CmdSetPageLevelMsg("", "Comments exceed max length of 300" , false ));

                    PopUpMessage = true;
                }

                IUseApplication application = (IUseApplication)CompList.GetByID(m_Use);

                IFee fee = (IFee)CompList.GetByID(m_Fee);

                string feeGroup = (string)GetControlValue("ebFeeGroup");
                string feeCode = (string)GetControlValue("ebFeeCode");

                if (application != null &&
                    fee != null &&
                    !PopUpMessage)
                {
                    result += OnWaivedDropDownSelectionChanged();

                    IFee newFee = NewComponent<IFee>();
                    newFee.CopyFrom(fee, true);
                    result = application.AddFee(newFee, feeCode);
                    
                    if (result.HasFailed)
                    {
                        switch (result.Code)
                        {
                            case 4166992:
                                SetValidationMessage("ebFeeGroup", "Fee Group and Fee Type are not defined for each other");
                                break;
                            
                            case 4166993:
                                SetValidationMessage("ebFeeGroup", "Invalid value for Fee Group");
                                break;

                            case 4166994:
                                SetValidationMessage("ebFeeDescription", LoadLocalString("InvalidFeeType"));
                                break;
                        }
                    }
                    
                    if (result.IsSuccess)
                    {
                        string action = NullDefault.StringDefault;
                        if (objValues != null &&
                            objValues.Length > 0 &&
                            objValues[0] is string)
                        {
                            action = Converter.CastToString(objValues[0]);
                        }

                        if (action.Equals("SaveClose"))
                        {
                            this.CompList.Clear();
                            return CloseModalView(true, new object[] { "Save" });
                        }
                        else
                        {
                            // -- Tell the user that the fee has been saved successfully
                            IsClean = true;
							string message = LoadLocalString("FeeSavedSuccessfully");
							Page.AddCommand(new CmdSetPageLevelMsg(null, message, true));
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// User Clicked on the Binocular, gets called.
        /// </summary>
        /// <returns>A result object.</returns>
        public Result OnFeeDescPopup()
        {
            IFee fee = (IFee)CompList.GetByID(m_Fee);
            IUseApplication application = (IUseApplication)CompList.GetByID(m_Use);
            Result result = Result.Success;
            IFeeType feeType = (IFeeType)Welririx.Core.ServerApplication.NewComponent("Welririx.CDR.Use.FeeType", null, CurrentUser);

            string feeGroup = (string)GetControlValue("ebFeeGroup");
            if (feeType != null && fee != null)
            {
                if (feeGroup != null && feeGroup.Length > 0)
                {
                    feeType.FeeGroup.Code = feeGroup;
                }

                feeType.FeeDescription = fee.FeeDescription;
                feeType.ApplicationType = application.ApplicationType;

                VContext.Session[SessionPopupSource] = VContext.SourceID;

                result = CallChildApplet("Welririx.CDR.Use.UseFeeDescPopupApplet", new EventDelegate(this.FeeDescPopupClosed), feeType);
            }
            return result;
        }

        /// <summary>
        /// Will get Called when the UseFeeDescPopupApplet closes
        /// </summary>
        /// <param name="val">The values returned by the popup.</param>
        /// <returns>A result object.</returns>
        public Welririx.Core.Result FeeDescPopupClosed(params object[] val)
        {
            if (val != null && val.Length > 0 && val[0] is GridState)
            {
                GridState state = val[0] as GridState;

                if (state != null && state.SelectedRows.Count > 0)
                {
                    foreach (GridState.GridRow row in state.SelectedRows)
                    {
                        foreach (GridState.GridCell cell in row.Cells)
                        {
                            if (cell.Column.ID != null)
                            {
                                if (cell.Column.Bind.CompareTo("FeeType.FeeTypeKey") == 0)
                                {
                                    int feeTypeKey = Int32.Parse(cell.Value.ToString());
                                    if (feeTypeKey > 1)
                                    {
                                        LoadFeeTypeInfo(feeTypeKey);
                                    }
                                }
                                else if (cell.Column.Bind.CompareTo("FeeType.FeeLibraryType.FeeGroup") == 0)
                                {
                                    string feeGroup = cell.Value.ToString();
                                    if (feeGroup != null)
                                    {
                                        string feeGroupID = (string)GetStateValue("FeeGroupID");
                                        if (feeGroupID.Length > 0)
                                        {
                                            SetControlValue(feeGroupID, feeGroup);
                                        }
                                    }
                                }
                                else if (cell.Column.Bind.CompareTo("FeeType.FeeLibraryType.FeeDescription") == 0)
                                {
                                    string feeDesc = cell.Value.ToString();
                                    if (feeDesc != null)
                                    {
                                        SetControlValue("ebFeeDescription", feeDesc);
                                    }
                                }
                                else if (cell.Column.Bind.CompareTo("FeeType.FeeLibraryType.FeeCode") == 0)
                                {
                                    string feeCode = cell.Value.ToString();
                                    if (feeCode != null)
                                    {
                                        SetControlValue("ebFeeCode", feeCode);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            VContext.Session.Remove(SessionPopupSource);
            return Result.Success;
        }

        /// <summary>
        /// Fee Group popup. Calls FeeGroupPopupClosed as the callback function after its done
        /// </summary>
        public void OnFeeGroupPopup()
        {
            VContext.Session[SessionPopupSource] = VContext.SourceID;
            OpenGenericSearchWindow(new EventDelegate(this.FeeGroupPopupClosed), true, true, "Welririx.CDR.FeeGroup", "FeeGroup.Code");
        }

        /// <summary>
        /// Call back function for FeeGroup popup
        /// </summary>
        /// <param name="val">The values returned by the popup.</param>
        /// <returns>A result object.</returns>
        public Result FeeGroupPopupClosed(params object[] val)
        {
            if (val != null && val.Length > 0 && val[0] is GridState)
            {
                GridState state = val[0] as GridState;
                if (state != null)
                {
                    string key = "";

                    key = state.SelectedKey.ToString();

                    if (key != null)
                    {					
                        string sourceID = (string)VContext.Session[SessionPopupSource];
                        SetControlValue(sourceID, key);
                    }
                }
            }
            VContext.Session.Remove(SessionPopupSource);
            return Result.Success;
        }

        /// <summary>
        /// Updates the Total amount of the Fee
        /// </summary>
        private void CalculateTotalAmount()
        {
            IFee fee = (IFee)CompList.GetByID(m_Fee);

            if (fee != null)
            {
                if (fee.Value != 0 &&
                    fee.Quantity != 0)
                {
                    fee.TotalAmount = (fee.Value * (decimal)fee.Quantity);
                    fee.TotalAmount = decimal.Round(fee.TotalAmount, 2);
                }
                else
                {
                    fee.TotalAmount = 0;
                }
            }
        }

        private bool CanWaiveFee(IFee fee)
        {
            if (fee == null || fee.FeeType <= 1 || !fee.IsWaivable)
            {
                return false;
            }

            return HasFeeRight(CompList.GetById<IUseApplication>(m_Use), "Waive Fees");
        }

        private bool HasFeeRight(IUseApplication application, string right)
        {
            if (application == null)
            {
                return false;
            }

            string[] appTypeSecurity =
                {
                    "CDR",
                    "Use",
                    "Application Types",
                    application.ApplicationType.ApplicationType,
                    "Application",
                    "View Application",
                    "View Fees",
                    right
                };

            string[] workflowSecurity =
                {
                    "CDR",
                    "Use",
                    "Status Codes",
                    "Application",
                    "View Application",
                    "View Fees",
                    right,
                    "Status",
                    application.UseApplicationStatus.Code
                };

            return CurrentUser.HasAccess(appTypeSecurity) &&
                   CurrentUser.HasAccess(workflowSecurity);
        }

        private Result LoadFeeTypeInfo(int feeTypeKey)
        {
            Result result = Result.Success;

            IFee fee = (IFee)CompList.GetByID(m_Fee);

            if (fee != null)
            {
                bool feeTypeHasChanged = fee.FeeType != feeTypeKey;

                fee.FeeType = feeTypeKey;

                if (feeTypeHasChanged &&
                    fee.FeeType > 1)
                {
                    fee.Value = 0;
                    fee.Quantity = 0;

                    IUseApplication application = CompList.GetById<IUseApplication>(m_Use);

                    if (application != null)
                    {
                        result += application.GetFeeTypeInfo(ref fee);
                    }

                    if (result.IsSuccess)
                    {
                        decimal calcTotal = fee.Value * (decimal)fee.Quantity;
                        if (decimal.Round(calcTotal, 2) != fee.TotalAmount)
                        {
                            //Fee Amount is the total amount that the fee library supports.
                            if (fee.FeeTypeVersion.UseMinimumFeeAmount && 
                                calcTotal < fee.FeeTypeVersion.MinimumFeeAmount)
                            {
                                fee.TotalAmount = fee.FeeTypeVersion.MinimumFeeAmount;

                                Page.AddCommand(new CmdSetPageLevelMsg("", LoadLocalString("MinimumFeeAmountApplied"), true))
                                                .Assert("Unable to add page msg");
                            }

                            if (fee.FeeTypeVersion.UseMaximumFeeAmount &&
                                calcTotal > fee.FeeTypeVersion.MaximumFeeAmount)
                            {
                                fee.TotalAmount = fee.FeeTypeVersion.MaximumFeeAmount;

                                Page.AddCommand(new CmdSetPageLevelMsg("", LoadLocalString("MaximumFeeAmountApplied"), true))
                                                .Assert("Unable to add page msg");
                            }
                        }

                        result += ToChildApplets();
                    }

                    //
                    // -- Enable the control if the exception code is not found
                    //
                    string[] appTypeSecurity =
                        {
                            "CDR",
                            "Use",
                            "Application Types",
                            application.ApplicationType.ApplicationType,
                            "Application",
                            "View Application",
                            "View Fees",
                            "Waive Fees"
                        };

                    string[] workflowSecurity =
                        {
                            "CDR",
                            "Use",
                            "Status Codes",
                            "Application",
                            "View Application",
                            "View Fees",
                            "Waive Fees",
                            "Status",
                            application.UseApplicationStatus.Code
                        };

                    bool hasAccess =
                        fee.IsWaivable &&
                        CurrentUser.HasAccess(appTypeSecurity) &&
                        CurrentUser.HasAccess(workflowSecurity);

                    if (result.HasFailed ||
                        feeTypeKey == 1)
                    {
                        hasAccess = false;
                    }

                    EnableControl("ddbWaive", hasAccess);

                    if (!hasAccess)
                    {
                        fee.IsWaived = false;
                        fee.IsHiddenInApplication = false;

                        SetControlValue("ddbWaive", "None");
                    }

                    Page.AddCommand(new CmdSetControlAttribute("ebQtyDecVal",
                        "TextValueNoFire",
                        fee.Quantity));

                    Page.AddCommand(new CmdSetControlAttribute("ebValueDecVal",
                        "TextValueNoFire",
                        fee.Value));
                }
            }

            return result;
        }
	}

	#endregion
}
