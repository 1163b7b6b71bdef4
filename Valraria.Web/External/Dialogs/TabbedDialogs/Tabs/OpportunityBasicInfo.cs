/*
 * Shows and edits one opportunity inside a tabbed dialog, with sub-panels for basic info, UDFs,
 * the sales plan, competitors and partners, and status. GlobalSetup runs at most once per request
 * and fills the shared state: the dialog, the current opportunity and the data access objects.
 * Nearly every entry point calls it first. On the first load RefreshContent fills every panel. On
 * a postback the posted values are copied into the dialog's opportunity, and DoAction(Update) then
 * checks and stores it through SaveEntry. Competitor comments live in a session hashtable keyed by
 * entry key, and the last selected competitor key is kept in ViewState, so typed comments follow
 * the list selection until the entry is saved.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Valraria.Web.UI.ActionsFooter;
using Valraria.Web.UI;
using Valraria.Data;
using Valraria.External;
using Valraria.External.Dialogs.UDF;

namespace Valraria.External.Dialogs.TabbedDialogs.Tabs
{
	public partial class OpportunityBasicInfo : Valraria.Web.UI.MaxOpportunityContentControl
	{
		/// <summary>
		/// Names the five sub-panels that SetPanelVisible switches between. Exactly one panel is
		/// shown at a time.
		/// </summary>
		private enum Panels
		{
			BasicInfo,
			UDFs,
            Sales,
			CompetitorsPartners,
			Status
		}

        #region const
        /// <summary>
        /// Mode strings passed in the query string of the UDF, activities and strategies frame
        /// pages. Edit mode maps to "edit" and every other mode maps to "view".
        /// </summary>
        private const string ModeEDIT = "edit";
        private const string ModeVIEW = "view";
        /// <summary>
        /// Session keys of the hashtables that map an address-book entry key to its comment text.
        /// One table is for competitors and one for partners; StoreComment and GetComment read and
        /// write them.
        /// </summary>
        private const string CompetitorCommentsHashtableSessionId = "CompetitorCommentsHashtableSessionId";
        private const string PartnerCommentsHashtableSessionId = "PartnerCommentsHashtableSessionId";
        /// <summary>
        /// ViewState keys under which PreviouslySelectedCompetitorKey and
        /// PreviouslySelectedPartnerKey keep the last selected entry across postbacks.
        /// </summary>
        private const string PreviouslySelectedCompetitorKey_ViewStateID = "__PreviouslySelectedCompetitorKey";
        private const string PreviouslySelectedPartnerKey_ViewStateID = "__PreviouslySelectedPartnerKey";

        /// <summary>
        /// Hidden inputs whose client IDs Page_Load declares to script. NumberOfKUDFsToShow
        /// receives the count of key-field slots that KeyFields_Edit filled, and
        /// UdfCollectionCodeHolder receives the _auc(...) calls gathered during a refresh.
        /// </summary>
        protected HtmlInputHidden NumberOfKUDFsToShow;
        protected HtmlInputHidden UdfCollectionCodeHolder;
        protected HtmlInputHidden CurrentServerDate;

		// Client Side Translated Strings
		protected string interfaceStringOpptDescription = "";
		/// <summary>
		/// SetInterfaceStrings fills these from the string resource manager on every load, so they
		/// always hold the current user's language.
		/// </summary>
		protected string interfaceStringAnalysis = "";
		protected string interfaceStringKeyFldFor = "";
		protected string interfaceStringDetails = "";
		protected string interfaceStringNextAction = "";
		protected string interfaceStringNameCityState = "";
		protected string interfaceStringCommentForCompetitor = "";
		protected string interfaceStringCommentForPartner = "";
		protected string interfaceStringCreationCloseDate = "";
		protected string interfaceStringCurrWorkingStatus = "";
		protected string interfaceStringRevenue = "";
		protected string interfaceStringCompletionDetails = "";
		protected string interfaceStringNew = "";
		protected string interfaceStringWon = "";
		protected string interfaceStringInProgress = "";
		protected string interfaceStringLostTo = "";
		protected string interfaceStringUpdated = "";
		protected string interfaceStringAbandoned = "";
		protected string interfaceStringSuspended = "";
	    #endregion

		#region web control variables
		// -------------------------------------------------------------------------------
		// Web Contorls
		// -------------------------------------------------------------------------------

		// ------------------------
		// Subtab Panel
		// ------------------------
		protected Button btnSubTabBI;
		protected Button btnSubTabUDFs;
        protected Button btnSales;
		protected Button btnCompPartns;
		protected Button btnStatus;

		// ------------------------
		// ViewBasicInfo Panel
		//		- Existing controls from BasicInfo and KeyFields dialogs
		// ------------------------
		protected Label labelCompany;
		protected Label fieldCompany;
		protected Label labelContact;
		protected Label fieldContact;
		protected Label labelObjective;
		protected Label fieldObjective;
		protected Label labelProduct;
		protected Label fieldProduct;
		protected Label labelCategory;
		protected Label fieldCategory;
		protected Label labelDescription;
		protected Label fieldDescription;
		protected Label labelStage;
		protected Label fieldStage;
		protected Label labelConfidence;
		protected Label fieldConfidence;

		protected Label lblKeyFieldsLabel;
		protected DropDownList ddKeyFields;
		protected Label labelKeyFields;

		protected Label labelOpportunityDetails;
		protected Panel panelViewBasicInfo;

		// ------------------------
		// EditBasicInfo Panel
		//		- Existing controls from BasicInfo and KeyFields and Status dialogs
		// ------------------------
		protected HtmlInputHidden hidContactKey;

		protected Label labelEditCompany;
		protected TextBox fieldEditCompany;

		protected Label labelEditContact;
		protected TextBox fieldEditContact;
		protected Button btnEditContact;

		protected Label labelEditObjective;
		protected TextBox fieldEditObjective;

		protected Label labelEditProduct;
		protected TextBox fieldEditProduct;
		protected Button btnEditProduct;

		protected Label labelEditCategory;
		protected TextBox fieldEditCategory;
		protected Button btnEditCategory;

		protected Label labelEditDescription;
		protected TextBox fieldEditDescription;

		protected Label labelEditStage;
		protected Label fieldEditStageReadOnly;
		protected DropDownList fieldEditStage;

		protected Label labelEditConfidence;
		protected DropDownList fieldEditConfidence;

		protected Label lblEditKeyFieldsLabel;
		protected DropDownList ddEditKeyFields;


		/// <summary>
		/// Eight fixed label, text box and button triples for key fields in edit mode.
		/// KeyFields_Edit finds them by building names from an index from 0 to 7, so renaming them
		/// breaks that lookup.
		/// </summary>
		protected Label kudfLabel0;
		protected TextBox kudf0fld;
		protected Button kudf0btn;

		protected Label kudfLabel1;
		protected TextBox kudf1fld;
		protected Button kudf1btn;

		protected Label kudfLabel2;
		protected TextBox kudf2fld;
		protected Button kudf2btn;

		protected Label kudfLabel3;
		protected TextBox kudf3fld;
		protected Button kudf3btn;

		protected Label kudfLabel4;
		protected TextBox kudf4fld;
		protected Button kudf4btn;

		protected Label kudfLabel5;
		protected TextBox kudf5fld;
		protected Button kudf5btn;

		protected Label kudfLabel6;
		protected TextBox kudf6fld;
		protected Button kudf6btn;

		protected Label kudfLabel7;
		protected TextBox kudf7fld;
		protected Button kudf7btn;

		/// <summary>
		/// The container that KeyFields_Edit searches with FindControl for the kudf slot controls.
		/// </summary>
		protected Panel panelKeyFieldsEdit;

		protected Label labelStatus;
		protected TextBox fieldStatus;

		protected Label labelRevenueCurrency;
		protected DropDownList fieldRevenueCurrency;

		protected Label labelStartDate;
		protected MaxDatePicker fieldStartDate;

		protected Label labelEditCloseDate;
		protected MaxDatePicker fieldEditCloseDate;

		protected Label labelNextAction;
		protected DropDownList fieldNextAction;

		protected Label labelEditRevenue;
		protected TextBox fieldEditRevenue;

		protected Label labelCost;
		protected TextBox fieldCost;

		protected Label labelSalesTeam;
		protected DropDownList fieldSalesTeam;

		protected Label labelOwner;
		protected DropDownList fieldOwner;

		protected Panel panelEditBasicInfo;
        protected Panel panelBasicInfo;

		// ------------------------
		// ViewUDFs Panel
		// ------------------------
		protected Panel panelViewUDFs;

        /// <summary>
        /// Holds the single sales-plan item that EnableSelector builds. Its selected index is
        /// compared with StrategyIndex to choose between strategies and activities.
        /// </summary>
        protected RadioButtonList rbSelector;
        /// <summary>
        /// CurrentStrategyKey and IsScheduled are posted from the client, and ShowStrategies passes
        /// them URL-encoded to the strategies frame.
        /// </summary>
        protected HtmlInputHidden CurrentStrategyKey;
        protected HtmlInputHidden IsScheduled;

		// ------------------------
		// Sales Panel
		// ------------------------
		protected Panel panelSales;

		// ------------------------
		// Competitors Partners Panel
		// ------------------------
		protected HtmlInputHidden competitorKey;
		/// <summary>
		/// Receives the key returned by the partner picker on the client. The assign handler
		/// ignores an empty value and the text "undefined", which is what script writes into a
		/// value when the picker returns nothing.
		/// </summary>
		protected HtmlInputHidden partnerKey;

		protected HtmlGenericControl lblCompetitorHeader;
		protected ListBox listCompetitors;
		protected Button btnAssignCompetitor;
		protected Button btnUnassignCompetitor;
		protected TextBox txtCommentsCompetitor;

		protected HtmlGenericControl lblPartnerHeader;
		protected ListBox listPartners;
		protected Button btnAssignPartner;
		protected Button btnUnassignPartner;
		protected TextBox txtCommentsPartner;

		protected Panel panelCompPartns;

		// ------------------------
		// Status Panel
		// ------------------------
		protected HtmlInputHidden hidStatus;
		/// <summary>
		/// hidAlreadyClosed is "true" or "false" as set by StatusTab. hidCloseDate and
		/// hidPreviousComment hold the values shown at render time, for client script to compare
		/// against.
		/// </summary>
		protected HtmlInputHidden hidAlreadyClosed;
		protected HtmlInputHidden hidCloseDate;
		protected HtmlInputHidden hidPreviousComment;

		protected Label labelCreatedDate;
		protected Label fieldCreatedDate;
		protected Label labelCloseDate;
		protected Label fieldCloseDate;
		protected Label labelRevenue;
		protected TextBox fieldRevenue;
		/// <summary>
		/// Filled by StatusTab with the opportunity's competitors, names only, with an empty first
		/// item. Its item values are URL-encoded entry keys.
		/// </summary>
		protected DropDownList dropdownCompetitors;

		protected Label labelCompletionDate;
		protected MaxDatePicker fieldCompletionDate;

		protected Label labelReason;
		protected DropDownList fieldReason;

		protected Label labelComment;
		protected TextBox fieldComment;

		protected Panel panelStatus;
        protected PlaceHolder scriptHolder;

		#endregion

		#region member variables
		// ------------------------
		// Member variables
		// ------------------------
		private Valraria.Administrator.StrResourceMgr m_StrMgr = null;
		private MaxToolbarProgressBar m_ProgBar = null;

		/// <summary>
		/// Per-instance counter appended to generated key-field cell IDs so that two rows for the
		/// same UDF name still get distinct IDs within one request.
		/// </summary>
		private int randomX = 0;

		/// <summary>
		/// Collects the _auc("key","id") script calls made by AddUdfClientCode during a refresh.
		/// RefreshContent copies it into UdfCollectionCodeHolder at the end.
		/// </summary>
		private string g_sUdfClientCode = "";

		#region Internal Caches
		private Opportunity					CurrentOpportunity;					// Also stored in Session["CurrentEntry"]
		/// <summary>
		/// Filled by dbRead in RefreshContent, SaveEntry and the key-field handlers.
		/// GetUDFValueFromSession and DoSaveUDF depend on these having been loaded first.
		/// </summary>
		private UdfDefinitionList			udfDefList;
		private UdfDefinitionList			sysUdfDefList;
		#endregion

		#region Used Data Access Classes
		private Valraria.Data.UserAccess	userAccess;
		private	bool						GlobalSetupIsDone = false;			// To be used only in GlobalSetup function
		private AbEntryAccess				abEntryAccess;
		private GroupAccess					groupAccess;
		private	OptionAccess				optAccess;
		private UdfAccess					eUdfAccess;
		#endregion

		#region vars for currency keeping
		/// <summary>
		/// True when the corporate currency key read in GlobalSetup is non-empty. It decides
		/// whether revenue is shown as plain numbers or as culture currency strings.
		/// </summary>
		private bool m_bIsMultiCurrencyActive;
		private string m_sCorporateCurrencyKey;
		#endregion

		#region Others
		private DBRead						dbRead;
		/// <summary>
		/// Derived from the opportunity key in GlobalSetup and passed to DBRead, so UDF reads are
		/// tied to this opportunity.
		/// </summary>
		private string						UDFSessionID;
        /// <summary>
        /// Set from the system UDF list by BasicInfo_View, BasicInfo_Edit and DoSaveUDF. DoSaveUDF
        /// reads it again just before copying the selected rating.
        /// </summary>
        private MyUdf confidenceRating;

        /// <summary>
        /// Casts the context's profile and application instance to the site-generated types. The
        /// cast throws if the runtime objects are of another type.
        /// </summary>
        protected System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
        }

        protected new ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)Context.ApplicationInstance; }
        }

		#endregion

		#endregion

		/// <summary>
		/// Loads every translated string and button caption from m_StrMgr. m_StrMgr is set in
		/// InitializeComponent during OnInit, so this must run after OnInit, as it does from
		/// Page_Load.
		/// </summary>
		private void SetInterfaceStrings()
		{
			interfaceStringOpptDescription = m_StrMgr.GetString(-1, "GEN_OPPT_DESCRIPTION");
			interfaceStringAnalysis = m_StrMgr.GetString(-1, "GEN_OPPT_ANALYSIS");
			interfaceStringKeyFldFor = m_StrMgr.GetString(-1, "FLD_OPPT_KEY_FLD_FOR");
			interfaceStringDetails = m_StrMgr.GetString(-1, "GEN_OPPT_DETAILS");
			interfaceStringNextAction = m_StrMgr.GetString(-1, "GEN_OPPT_NEXT_ACTION");

			lblCompetitorHeader.InnerText = m_StrMgr.GetString(-1, "GEN_OPPT_COMP_OPPT");
			interfaceStringNameCityState = m_StrMgr.GetString(-1, "GEN_OPPT_NAME_CITY_STATE");
			interfaceStringCommentForCompetitor = m_StrMgr.GetString(-1, "GEN_OPPT_COMMENT_COMPETITOR_OPPT");

			lblPartnerHeader.InnerText = m_StrMgr.GetString(-1, "GEN_OPPT_PARTNER_OPPT");
			interfaceStringCommentForPartner = m_StrMgr.GetString(-1, "GEN_OPPT_COMMENT_PARTNER_OPPT");

			interfaceStringCurrWorkingStatus = m_StrMgr.GetString(-1, "GEN_OPPT_CURR_WORKING_STATUS");
			interfaceStringCreationCloseDate = m_StrMgr.GetString(-1, "GEN_OPPT_CREATION_CLOSE_DATE");
			interfaceStringRevenue = m_StrMgr.GetString(-1, "GEN_OPPT_REVENUE");
			interfaceStringCompletionDetails = m_StrMgr.GetString(-1, "GEN_OPPT_COMPLETION_DETAILS");
			interfaceStringNew	= m_StrMgr.GetString(-1, "GEN_OPPT_NEW");
			interfaceStringWon	= m_StrMgr.GetString(-1, "GEN_OPPT_WON");
			interfaceStringInProgress= m_StrMgr.GetString(-1, "GEN_OPPT_IN_PROGRESS");
			interfaceStringLostTo= m_StrMgr.GetString(-1, "GEN_OPPT_LOST_TO");
			interfaceStringUpdated = m_StrMgr.GetString(-1, "GEN_OPPT_UPDATED");
			interfaceStringAbandoned = m_StrMgr.GetString(-1, "GEN_OPPT_ABANDONED");
			interfaceStringSuspended = m_StrMgr.GetString(-1, "GEN_OPPT_SUSPENDED");

			//-----------------------------------

			btnSubTabBI.Text	= m_StrMgr.GetString(-1, "GEN_OPPT_BASIC_INFO");
			btnSubTabUDFs.Text	= m_StrMgr.GetString(-1, "GEN_OPPT_UDF_FLD");
			btnSales.Text		= m_StrMgr.GetString(-1, "GEN_OPPT_SALES_PLAN");
			// The combined competitor/partner caption is HTML-decoded because Button.Text is
			// encoded again when rendered, which would otherwise show entities literally.
			btnCompPartns.Text  = Server.HtmlDecode(m_StrMgr.GetString(-1, "GEN_OPPT_COMPETITOR_PARTNER"));
			btnStatus.Text		= m_StrMgr.GetString(-1, "GEN_OPPT_STATUS");

			btnAssignCompetitor.Text = m_StrMgr.GetString(-1, "GEN_OPPT_ASSIGN");
			btnUnassignCompetitor.Text= m_StrMgr.GetString(-1, "GEN_OPPT_UNASSIGN");
			btnAssignPartner.Text = m_StrMgr.GetString(-1, "GEN_OPPT_ASSIGN");
			btnUnassignPartner.Text= m_StrMgr.GetString(-1, "GEN_OPPT_UNASSIGN");
		}

        /// <summary>
        /// Index of the selector item that shows strategies. Before anything is stored in ViewState
        /// it defaults to 1 when the opportunity has a non-empty Creator or there is no
        /// opportunity, and to 0 when Creator is empty. EnableSelector always ends by storing 0.
        /// </summary>
        private int StrategyIndex
        {
            get
            {
                // A value set on an earlier request survives in ViewState and wins over the
                // Creator-based default.
                if (ViewState["vs_StrategyIndex"] == null)
                {
                    if (CurrentOpportunity != null) 
                    {
                        if (CurrentOpportunity.Creator.Value != "") 
                            return 1;
                        else 
                            return 0;
                    }
                    else 
                        return 1;
                }
                else
                    return (int) ViewState["vs_StrategyIndex"];
            }
            set
            {
                ViewState["vs_StrategyIndex"] = value;
            }
        }

		/// <summary>
		/// Runs on every request. It finds the progress bar, sets captions, writes control client
		/// IDs into a script block for the client code, and then either fills everything on first
		/// load or, on an edit-mode postback, copies posted values into the opportunity.
		/// </summary>
		protected void Page_Load(object sender, EventArgs e)
		{
            //Get ProgressBar from TabbedDialog
            foreach (Control ctrl in TabDialog.Toolbar.Controls)
            {
                // Compares the exact runtime type, so a control of a type derived from
                // MaxToolbarProgressBar is not picked up. If no bar is found, m_ProgBar stays null
                // and progress updates are skipped where the code checks for that.
                if (typeof(MaxToolbarProgressBar) == ctrl.GetType())
                {
                    m_ProgBar = ctrl as MaxToolbarProgressBar;
                    break;
                }
            }

			SetInterfaceStrings();

            // Register information needed for progress bar
            Response.Write("<script>");
            // Response.Write sends this before the page's rendered markup, so these script globals
            // exist before any of the page's own scripts run.
            Response.Write("var fieldRevenue = '" + fieldRevenue.ClientID + "';");
            Response.Write("var dropdownCompetitors = '" + dropdownCompetitors.ClientID + "';");
            Response.Write("var fieldCloseDate = '" + fieldCloseDate.ClientID + "';");
            Response.Write("var fieldCompletionDate = '" + fieldCompletionDate.ClientID + "';");
            Response.Write("var fieldReason = '" + fieldReason.ClientID + "';");
            Response.Write("var fieldComment = '" + fieldComment.ClientID + "';");
            Response.Write("var hidStatus = '" + hidStatus.ClientID + "';");
            Response.Write("var hidAlreadyClosed = '" + hidAlreadyClosed.ClientID + "';");
            Response.Write("var hidPreviousComment = '" + hidPreviousComment.ClientID + "';");
            Response.Write("var hidCloseDate= '" + hidCloseDate.ClientID + "';");
            Response.Write("var fieldEditCloseDate= '" + fieldEditCloseDate.ClientID + "';");
            Response.Write("var fieldStartDate= '" + fieldStartDate.ClientID + "';");
            Response.Write("var listCompetitors= '" + listCompetitors.ClientID + "';");
            Response.Write("var listPartners= '" + listPartners.ClientID + "';");
            Response.Write("var btnUnassignCompetitor= '" + btnUnassignCompetitor.ClientID + "';");
            Response.Write("var btnUnassignPartner= '" + btnUnassignPartner.ClientID + "';");
            Response.Write("</script>");

            // ClientIDDeclaration writes declarations for these hidden fields and the selector in
            // the same way, for the client script.
            Response.Write(SessionVars.ClientIDDeclaration(NumberOfKUDFsToShow));
            Response.Write(SessionVars.ClientIDDeclaration(CurrentServerDate));
            Response.Write(SessionVars.ClientIDDeclaration(UdfCollectionCodeHolder));
            Response.Write(SessionVars.ClientIDDeclaration(CurrentStrategyKey));
            Response.Write(SessionVars.ClientIDDeclaration(IsScheduled));
            Response.Write(SessionVars.ClientIDDeclaration(rbSelector));

			// The product and category boxes are set read-only in the browser only. Their values
			// come from the UDF picker buttons set up by AssignUDFControls.
			this.fieldEditCategory.Attributes["readOnly"] = "true";
			this.fieldEditProduct.Attributes["readOnly"] = "true";    

			// RefreshContent runs only on the first load. Postbacks rely on ViewState and on the
			// event handlers to update only the parts they change.
			if (!Page.IsPostBack)
			{
				RefreshContent();
			}
			// What was typed goes into the dialog's opportunity, which the tab shows again after
			// another window tab, and which OK stores. The posted form is read, as the tab's boxes
			// may not hold it yet.
			else if (TabDialog.Mode == MaxTabbedDialogMode.Edit && Request.Form[fieldEditObjective.UniqueID] != null)
			{
				// The check for the objective field in the posted form stops this branch when the
				// edit panel was not part of the post. GlobalSetup must run before
				// CurrentOpportunity is touched, because it loads the opportunity from the dialog.
				GlobalSetup();
				CurrentOpportunity.Objective.Value = Request.Form[fieldEditObjective.UniqueID];
				CurrentOpportunity.Comment.Value = Request.Form[fieldEditDescription.UniqueID];
				// So the other fields the tab posted (the close date as the tab shows it, the stage by its name); one not posted,
				// not modifiable or refused stays as it was, for OK to tell.
				Valraria.Data.MxField[] fields = { CurrentOpportunity.StartDate, CurrentOpportunity.CloseDate, CurrentOpportunity.DisplayCloseDate, CurrentOpportunity.ForecastRevenue, CurrentOpportunity.Cost, CurrentOpportunity.ProbabilityClosing, CurrentOpportunity.NextAction, CurrentOpportunity.RevenueCurrencyKey, CurrentOpportunity.Team, CurrentOpportunity.TeamLeader };
				// Matches the fields array by position, so both arrays must keep the same order
				// and length. The close date box is listed twice because it feeds both CloseDate
				// and DisplayCloseDate, and the stage list feeds ProbabilityClosing through its
				// value.
				Control[] boxes = { fieldStartDate, fieldEditCloseDate, fieldEditCloseDate, fieldEditRevenue, fieldCost, fieldEditStage, fieldNextAction, fieldRevenueCurrency, fieldSalesTeam, fieldOwner };
				// Each field is set separately and its errors are swallowed, so one bad value
				// leaves that field unchanged without stopping the rest.
				for (int i = 0; i < fields.Length; i++)
					try { if (Request.Form[boxes[i].UniqueID] != null && fields[i].Modifiable) fields[i].Text = Request.Form[boxes[i].UniqueID]; } catch (Exception) { }
				// The stage list's value is the probability and its text is the stage name. Rating
				// takes the text of the posted item, and a posted value that is not in the list
				// leaves Rating alone.
				ListItem stage = fieldEditStage.Items.FindByValue(Request.Form[fieldEditStage.UniqueID] ?? "");
				if (stage != null) CurrentOpportunity.Rating.Value = stage.Text;
			}
		}
		
		/// <summary>
		/// Loads the dialog, the opportunity and the access objects, and sets panel visibility. The
		/// flag makes repeated calls within one request cheap. DoAction clears the flag after a
		/// successful save so the next call reloads.
		/// </summary>
		private void GlobalSetup()
		{
			if( GlobalSetupIsDone ) return;
			GlobalSetupIsDone = true;

			// Relies on this control sitting exactly three levels below a
			// MaxTabbedOpportunityDialog. Any other nesting makes the cast throw.
			TabDialog = (MaxTabbedOpportunityDialog) Parent.Parent.Parent;
			// An undefined mode is treated as View, so the view panel shows unless the dialog was
			// explicitly put in Edit.
			if (TabDialog.Mode == MaxTabbedDialogMode.Undefined)
				TabDialog.Mode = MaxTabbedDialogMode.View;

			CurrentOpportunity = TabDialog.CurrentEntry;
			// With no current entry, a new opportunity is built from PreviousEntryKey, and its
			// field labels come from the address book key in session. That key must be present, or
			// ToString throws on null. New entries start with status value 2.
			if( CurrentOpportunity == null )
			{
				CurrentOpportunity = new Opportunity( TabDialog.PreviousEntryKey );
				CurrentOpportunity.SetFieldLabels( Session["CurrentAddressBookKey"].ToString() );
                CurrentOpportunity.Status.Value = 2;
			}
			// Refreshes which fields are mandatory before any binding code reads Mandatory to mark
			// labels or check input.
			TabDialog.oppAccess.RefreshMandatoryFieldProperty( CurrentOpportunity );

			// An opportunity without a currency takes the corporate currency key, so the currency
			// dropdown and revenue formatting have a key to work with.
			if (CurrentOpportunity.RevenueCurrencyKey.Value.Length == 0)
				CurrentOpportunity.RevenueCurrencyKey.Value = TabDialog.oppAccess.ReadCorporateCurrencyKey();

			UDFSessionID = Valraria.External.Dialogs.UDF.UDFSessionID.DefineUDFSessionID( CurrentOpportunity.Key );
			dbRead = new DBRead( this, TabDialog.Master, TabDialog.LoginString, UDFSessionID );

			eUdfAccess = TabDialog.Master.CreateUdfAccess(TabDialog.LoginString);
			optAccess = TabDialog.Master.CreateOptionAccess(TabDialog.LoginString);
			userAccess = TabDialog.Master.CreateUserAccess(TabDialog.LoginString);
			groupAccess = TabDialog.Master.CreateGroupAccess(TabDialog.LoginString);
			abEntryAccess = TabDialog.Master.CreateAbEntryAccess(TabDialog.LoginString);

			// Only one basic-info panel is visible at a time: view markup in View mode and
			// editable controls in Edit mode.
			panelViewBasicInfo.Visible = (TabDialog.Mode == MaxTabbedDialogMode.View);
			panelEditBasicInfo.Visible = (TabDialog.Mode == MaxTabbedDialogMode.Edit);

			//Is multi currency enabled fn
			m_sCorporateCurrencyKey = TabDialog.oppAccess.ReadCorporateCurrencyKey();
			// Example: a corporate key of length 3 gives true, and an empty key gives false, which
			// switches the view to plain culture currency formatting.
			m_bIsMultiCurrencyActive = (0 < m_sCorporateCurrencyKey.Length);
            
			// The selector is rebuilt and reset to its first item on every request, first load or
			// postback alike.
			if (!IsPostBack)
            {
                EnableSelector();
                rbSelector.SelectedIndex = 0;
            }
            else
            {
                EnableSelector();
                rbSelector.SelectedIndex = 0;   
            }

            // Must run after TabDialog and the mode are set, since it reads the dialog's current
            // user rights.
            SecurityAccess();
		}

        /// <summary>
        /// Rebuilds the one-item sales-plan selector. The caption shows the strategy name, trimmed
        /// to 50 characters, when the opportunity has a strategy, and a "not using" caption when
        /// Strategy is empty or "0". If nothing is selected it selects item 0 and tells the client
        /// script to disable that choice.
        /// </summary>
        private void EnableSelector()
        {
            // Remove old items first.
            rbSelector.Items.Clear();
            
            // After this sequence ViewState holds 0, so later SalesTab calls treat selector index
            // 0 as the strategy view.
            StrategyIndex = 1;
            IsItNewEntry();
            StrategyIndex = 0;

            rbSelector.Items.Add(new ListItem(m_StrMgr.GetString(-1, "GEN_OPPT_SHOW_STGY"), "1"));

            // Both an empty value and "0" count as no strategy.
            if (CurrentOpportunity.Strategy.Value == "" || CurrentOpportunity.Strategy.Value == "0")
                rbSelector.Items.FindByValue("1").Text = m_StrMgr.GetString(-1, "GEN_OPPT_SHOW_STGY_NOT_USING");
            else
            {
                try
                {
                    // If reading the strategy throws, the catch falls back to the plain caption
                    // without a name instead of failing the page.
                    TabDialog.oppAccess.ReadOpportunityStrategy(CurrentOpportunity.Key);
                    rbSelector.Items[StrategyIndex].Text =
                        m_StrMgr.GetString(-1, "GEN_OPPT_SHOW_STGY") +
                        ": " + MaxData.TrimLongString(CurrentOpportunity.StrategyName.Value, 50);
                }
                catch
                {
                    rbSelector.Items[StrategyIndex].Text =
                        m_StrMgr.GetString(-1, "GEN_OPPT_SHOW_STGY");
                }
            }

            // If nothing is selected, then display the first object.
            foreach (ListItem trio in rbSelector.Items)
            {
                if (trio.Selected)
                    return;
            }
            // Reached only when no item was selected. The added script calls
            // disableRbSelectorOn(0) in the browser.
            rbSelector.Items[0].Selected = true;
            DisableSameSelection(0);
        }

        /// <summary>
        /// Adds a script tag to scriptHolder. Each call adds another tag, so several calls in one
        /// request run the client function several times.
        /// </summary>
        private void DisableSameSelection(int iSelection)
		{
			scriptHolder.Controls.Add(new LiteralControl("<script>disableRbSelectorOn ( " + iSelection + ");</script>"));
		}

        /// <summary>
        /// The edit button is enabled first and then disabled when the user lacks the modify right,
        /// so its state never carries over from an earlier request. The UDF sub-tab button is
        /// always hidden and disabled.
        /// </summary>
        private void SecurityAccess()
		{
			TabDialog.EnableEditButton();
			if (!TabDialog.CurrentUser.Rights.OpportunityModify.Value)
				TabDialog.DisableEditButton();

			btnSubTabUDFs.Enabled = false;
			btnSubTabUDFs.Visible = false;

			SetStylesForDisabledButtons();
		}

        /// <summary>
        /// Walks three levels below any page control whose client ID contains "Form" and restyles
        /// controls whose client ID contains "AFBTN". Enabled buttons get "button" and disabled
        /// ones get "disabledButton". Deeper controls are not reached.
        /// </summary>
        private void SetStylesForDisabledButtons()
        {
            foreach (Control ctrl in Page.Controls)
            {
                if (ctrl.ClientID.IndexOf("Form") > -1)
                {
                    foreach (Control subctrl in ctrl.Controls)
                    {
                        foreach (Control subsubctrl in subctrl.Controls)
                        {
                            if (subsubctrl.ClientID.IndexOf("AFBTN") > -1)
                            {
                                try
                                {
                                    // A matching control that is not a Button throws
                                    // InvalidCastException here, and the empty catch skips it.
                                    Button btn = (Button)subsubctrl;
                                    btn.CssClass = btn.Enabled ? "button" : "disabledButton";
                                }
                                catch (Exception) { }
                            }
                        }
                    }
                }
            }
        }

		/// <summary>
		/// Fills every panel from the current opportunity. The UDF lists must be loaded before the
		/// key fields and the basic-info views read them. g_sUdfClientCode builds up while the
		/// views render and is copied into its hidden field only after all tabs are done.
		/// </summary>
		public override void RefreshContent()
		{
			GlobalSetup();

            CurrentServerDate.Value = DateTime.Today.ToShortDateString();

			TabDialog.HideDownloadButton();	// Hide button. Some pages may enable it, so need to rehide it.
			TabDialog.DisableDownloadButton();

			// Both calls pass true as the third argument, while SaveEntry and the key-field
			// handlers pass false.
			udfDefList = dbRead.GetUdfDefList( CurrentOpportunity.Key, true, true );
			sysUdfDefList = dbRead.GetSysUdfDefList( CurrentOpportunity.Key, true, true );

            // Fills the key-field dropdowns before the views, because KeyFields_View and
            // KeyFields_Edit read the selected list from them.
            FillKeyFieldDropdown();

			BasicInfo_View();

            SetStageField();
            
            BasicInfo_Edit();
            
			UDFsTab();
			CompetitorsPartnersTab();
            SalesTab();
			StatusTab();

            // Sent to the client as one string, for example _auc("k1","id1");_auc("k2","id2");
            // when two UDF cells were registered.
            UdfCollectionCodeHolder.Value = g_sUdfClientCode;
            
            SetStylesForDisabledButtons();
        }

        /// <summary>
        /// The key is HTML-encoded but the ID is inserted as is. With key abc and ID cell1 the text
        /// _auc("abc","cell1"); is appended.
        /// </summary>
        private void AddUdfClientCode(string key, string id)
        {
            g_sUdfClientCode += string.Format("_auc(\"{0}\",\"{1}\");", Server.HtmlEncode(key), id);
        }

        /// <summary>
        /// Binds the same key-field list to the view and edit dropdowns and restores the list last
        /// chosen in this session.
        /// </summary>
        private void FillKeyFieldDropdown()
        {
            OptionList keyFields = ExternalSessionManagement.GetKeyFieldListListForOpportunities(Page);

            MaxData.BindOptionList(ddKeyFields, keyFields);
            MaxData.BindOptionList(ddEditKeyFields, keyFields);
            if (Session["LastSelectedKeyFieldList"] != null)
            {
                // Setting SelectedValue to a value that is not among the items throws, so a
                // remembered list that no longer exists leaves the default selection.
                try
                {
                    ddKeyFields.SelectedValue = Session["LastSelectedKeyFieldList"] as string;
                    ddEditKeyFields.SelectedValue = Session["LastSelectedKeyFieldList"] as string;
                }
                catch { }
            }

            MaxContentControl.HideEmptyDropDownList(m_StrMgr.GetString(-1, "FLD_OPPT_KEY_FLD_FOR"), lblKeyFieldsLabel, ddKeyFields);
            MaxContentControl.HideEmptyDropDownList(m_StrMgr.GetString(-1, "FLD_OPPT_KEY_FLD_FOR"), lblEditKeyFieldsLabel, ddEditKeyFields);
        }

		private void KeyFields_View()
		{
			string sHTML = "";
			UdfDefinitionList aUdfList = null;

			UdfAccess aUdfAccess = TabDialog.Master.CreateUdfAccess( TabDialog.LoginString );
			// Reads the UDF definitions for the selected key-field list, then looks up each value
			// in the cached lists rather than querying per field.
			aUdfList = aUdfAccess.ReadKeyFieldList( ddKeyFields.SelectedValue );
			// With no definitions the label is set to an empty string, so no table is rendered.
			if (aUdfList.Count > 0)
			{
				sHTML = "<table width=\"100%\">";
				foreach( UdfDefinition udfDef in aUdfList )
				{
					sHTML += KeyFieldLine( udfDef, GetUDFValueFromSession( udfDef ) );
				}
				sHTML += "</table>";
			}
			labelKeyFields.Text = sHTML;
		}

        /// <summary>
        /// Clears all eight edit slots, then fills them in order from slot 0 with the definitions
        /// of the selected list. The filled count goes to NumberOfKUDFsToShow for the client. Only
        /// text and handlers are cleared; visibility is not reset.
        /// </summary>
        private void KeyFields_Edit()
		{
            UdfDefinitionList aUdfList = null;

			UdfAccess aUdfAccess = TabDialog.Master.CreateUdfAccess( TabDialog.LoginString );
			aUdfList = aUdfAccess.ReadKeyFieldList( ddEditKeyFields.SelectedValue );

            // Resetting every slot first removes the onclick and onfocus handlers left from a
            // previously selected list, so stale pickers are not kept.
            for (int i = 0; i < 8; ++i)
            {
                Label kLabel = (Label)panelKeyFieldsEdit.FindControl("kudfLabel" + i);
                TextBox kField = (TextBox)panelKeyFieldsEdit.FindControl("kudf" + i + "fld");
                Button kBtn = (Button)panelKeyFieldsEdit.FindControl("kudf" + i + "btn");

                kLabel.Text = " ";
                kLabel.Attributes.Remove("onclick");

                kField.Text = " ";
                kField.Attributes.Remove("onfocus");
            }

            // Counts the slots filled so far and also picks the next slot name. After three
            // definitions it is 3, and slots 0 to 2 are in use.
            int iWhichFieldToDisplayIn = 0;
			if (aUdfList.Count > 0)
			{
				foreach (UdfDefinition udfDef in aUdfList)
				{
                        Label kLabel = (Label)panelKeyFieldsEdit.FindControl("kudfLabel" + iWhichFieldToDisplayIn);
                        TextBox kField = (TextBox)panelKeyFieldsEdit.FindControl("kudf" + iWhichFieldToDisplayIn + "fld");
                        Button kBtn = (Button)panelKeyFieldsEdit.FindControl("kudf" + iWhichFieldToDisplayIn + "btn");
					
						MyUdf myUdf = new MyUdf( udfDef );
						myUdf.DisplayValue = GetUDFValueFromSession( udfDef );
						this.BindField(kLabel, kField, myUdf );

						FlattenUDFControl( kLabel, kField, kBtn, udfDef );
						// Set after FlattenUDFControl so the box is always read-only, whatever
						// BindField derived from Modifiable. Values change only through the picker
						// opened by the hidden button.
						kField.ReadOnly = true;
						
                        kLabel.Visible = true;
                        kField.Visible = true;
                        kBtn.Visible = true;
                    ++iWhichFieldToDisplayIn;
                }
			}
            
            // Written even when nothing was filled, in which case the value is "0".
            NumberOfKUDFsToShow.Value = iWhichFieldToDisplayIn.ToString();
		}

        /// <summary>
        /// Formats the field's value in the portal culture and passes it to the string overload,
        /// which HTML-encodes it.
        /// </summary>
        private string KeyFieldLine(Valraria.Data.MxField field)
        {
            return KeyFieldLine(field, field.ToFriendlyString(MaxData.GetPortalCultureString(Page)));
        }

        /// <summary>
        /// Builds a table row from a field and a pre-rendered HTML tag. The tag's markup goes in
        /// unencoded while the label is encoded, and a mandatory field gets a red asterisk.
        /// </summary>
        private string KeyFieldLine(Valraria.Data.MxField field, HtmlTag tag)
        {
            if (field == null)
                return "";
            
            string fieldLabel = Server.HtmlEncode(field.FieldLabel);

            if (field.Mandatory)
                fieldLabel += "<sup><font color=red>*</font></sup>";
            
            fieldLabel += ":";

            string fieldValue = tag.Code.Replace("checked=\"checked\"", "checked");  // Work around for bug
            return "<tr>"
                + "<td class=fieldLabel style=\"overflow:hidden\">" + fieldLabel + "</td>"
                + "<td class=fieldValue style=\"overflow:hidden\">" + fieldValue + "</td>"
                + "</tr>";
        }

        /// <summary>
        /// The label and the value are both HTML-encoded. A null field yields an empty string, so
        /// callers can append the result without checking.
        /// </summary>
        private string KeyFieldLine(Valraria.Data.MxField field, string valueToDisplay)
        {
            if (field == null)
                return "";

            string fieldLabel = Server.HtmlEncode(field.FieldLabel) + ":";

            string fieldValue = Server.HtmlEncode(valueToDisplay);

            return "<tr>"
                + "<td class=fieldLabel>" + fieldLabel + "</td>"
                + "<td class=fieldValue>" + fieldValue + "</td>"
                + "</tr>";
        }

        /// <summary>
        /// Like the field overload, but the label text is passed in directly, so no field is
        /// needed.
        /// </summary>
        private string KeyFieldLine(string fieldLabel, string valueToDisplay)
        {
            string fieldLabelEncoded = Server.HtmlEncode(fieldLabel);
            string fieldValue = Server.HtmlEncode(valueToDisplay);
            return "<tr>"
                + "<td class=fieldLabel>" + fieldLabelEncoded + "</td>"
                + "<td class=fieldValue>" + fieldValue + "</td>"
            + "</tr>";
        }

        /// <summary>
        /// Renders a UDF row whose value cell gets a generated ID that is registered with
        /// AddUdfClientCode, so client code can update the cell. The value is empty when the
        /// definition holds no field.
        /// </summary>
        private string KeyFieldLine(UdfDefinition def)
        {
            string fieldValue = "";
            string uClientID = "";
            string fieldLabel = "";

            if (def == null)
                return "";

            fieldLabel = Server.HtmlEncode(def.FieldName) + ":";

            Valraria.Data.MxField aField = def.Field;
            if (aField != null)
            {
                 fieldValue = Server.HtmlEncode(aField.ToFriendlyString(MaxData.GetPortalCultureString(Page)));
            }

            // Create replacement id for Label
            uClientID = "kudfviewFld" + def.FieldName + (randomX++);
            // Example: FieldName "Due Date" with counter 3 gives kudfviewFldDue_Date3. Only spaces
            // are replaced; other characters pass into the ID unchanged.
            uClientID = uClientID.Replace(" ", "_"); //Removes white spaces
            AddUdfClientCode(def.Key, uClientID);

            return "<tr>"
                + "<td class=fieldLabel>" + fieldLabel + "</td>"
                + "<td class=fieldValue id=\"" + uClientID + "\">" + fieldValue + "</td>"
                + "</tr>";
        }

        /// <summary>
        /// Same row and ID scheme as the overload above, but the caller supplies the value text,
        /// which is HTML-encoded here. KeyFields_View uses this form with values from the cached
        /// UDF lists.
        /// </summary>
        private string KeyFieldLine(UdfDefinition def, string valueToDisplay)
        {
            string uClientID = "";
            string fieldLabel = "";

            if (def == null)
                return "";

            fieldLabel = Server.HtmlEncode(def.FieldName) + ":";

            Valraria.Data.MxField aField = def.Field;

            // Create replacement id for Label
            uClientID = "kudfviewFld" + def.FieldName + (randomX++);
            uClientID = uClientID.Replace(" ", "_"); //Removes white spaces
            AddUdfClientCode(def.Key, uClientID);

            return "<tr>"
                + "<td class=fieldLabel>" + fieldLabel + "</td>"
                + "<td class=fieldValue id=\"" + uClientID + "\">" + Server.HtmlEncode(valueToDisplay) + "</td>"
                + "</tr>";
        }

		/// <summary>
		/// Turns a key-field slot into a click-to-edit control. The box looks borderless, and
		/// focusing it or clicking the label calls showUdfBtn, which receives the hidden "..."
		/// button's ID. That button opens the UDF value picker for this opportunity and UDF.
		/// </summary>
		private void FlattenUDFControl( Label kudfLabel, TextBox kudfField, Button kudfFieldButton, UdfDefinition definition )
		{
			kudfFieldButton.CssClass = "button";
			kudfFieldButton.Width = Unit.Pixel(20);
			kudfFieldButton.Height = Unit.Pixel(18);
			kudfFieldButton.Text = "...";

			// The button starts hidden. Only client script reveals it, through showUdfBtn.
			kudfFieldButton.Attributes.Add("style", "display:none");

			string clickCode = "";
			if (definition != null) 
			{
                // Every non-table UDF, and any table UDF limited to a single selection, opens the
                // simple picker. Only multi-select table UDFs open the table picker.
                if ((UdfDataType)definition.DataType != UdfDataType.Table || definition.SingleSelect)
                {
                    clickCode = "return ShowSimpleUDFValue('" + Server.UrlEncode(CurrentOpportunity.Key) + "', '" + 
                        Server.UrlEncode(definition.Key)
                        + "','edit','" + kudfField.ClientID + "');";
                }
                else
                {
                    clickCode = "return ShowTableUDFValue('" + Server.UrlEncode(CurrentOpportunity.Key) + "', '" +
                        Server.UrlEncode(definition.Key)
                        + "','edit','" + kudfField.ClientID + "');";
                }
				// Registered only when a definition is given, so a slot without a definition gets
				// neither a picker nor client code.
				AddUdfClientCode(definition.Key, kudfField.ClientID);
				kudfFieldButton.Attributes.Add("onclick", clickCode);
			}

			kudfField.Width = Unit.Pixel(110);
			kudfField.Attributes.Add("onfocus", "return showUdfBtn('" + kudfLabel.ClientID + "','" + kudfField.ClientID + "','" + kudfFieldButton.ClientID + "');");
			kudfField.Attributes.Add("style", "border:none;background:white;cursor:pointer;");
			// The label gets the same handler text as the box, so clicking either opens the same
			// picker button.
			kudfLabel.Attributes.Add("onclick", kudfField.Attributes["onfocus"]);
			kudfLabel.ToolTip = kudfLabel.Text;
		}

		/// <summary>
		/// Looks up a UDF's display text by key in the cached udfDefList first and then in
		/// sysUdfDefList, and the first match wins. A match without a field, or no match at all,
		/// gives an empty string. Both lists must already be loaded.
		/// </summary>
		private string GetUDFValueFromSession( UdfDefinition udfDef )
		{
			foreach( UdfDefinition def in udfDefList )
			{
				if( def.Key == udfDef.Key )
				{
					if (def.Field != null)
						return def.Field.ToFriendlyString(MaxData.GetPortalCultureString(Page));
					else
						return "";
				}
			}
			foreach( UdfDefinition def in sysUdfDefList )
			{
				if( def.Key == udfDef.Key )
				{
					if (def.Field != null)
						return def.Field.ToFriendlyString(MaxData.GetPortalCultureString(Page));
					else
						return "";
				}
			}
			return "";
		}

		// Returns true if there's an associated currency set in the specified opportunity - otherwise returns false 
		private bool GetCurrencyInfo( string sCurrencyKey, ref string sCurrencyFriendlyName, ref string sCurrencyPrefix, ref string sCorporateCurrencyPrefix )
		{
			// Returns false and leaves all three outputs empty when no corporate currency is set.
			// Otherwise an empty opportunity currency falls back to the corporate one. The
			// friendly name comes from the currency option list, and both prefixes are read
			// through oppAccess.
			bool bHasCurrency = true;
			sCurrencyFriendlyName = "";
			sCurrencyPrefix = "";
			sCorporateCurrencyPrefix = "";
			
			string sCurrencySymbolKey = sCurrencyKey;
			
			string sCorporateCurrencyKey = m_sCorporateCurrencyKey;
			if (0 < sCorporateCurrencyKey.Length)
			{
				if (sCurrencySymbolKey.Length == 0) 
					sCurrencySymbolKey = sCorporateCurrencyKey.ToString();

				// Reads the options list of a fresh Opportunity's currency field, so it does not
				// depend on the current opportunity's values. If no option value matches, the
				// friendly name stays empty.
				OptionList aCurrencyList = optAccess.ReadList( new Opportunity().RevenueCurrencyKey );
				foreach (Option aCurrencyListOption in aCurrencyList ) 
				{
					if (aCurrencyListOption.FieldValue.CompareTo( sCurrencySymbolKey) == 0)
					{
						sCurrencyFriendlyName = aCurrencyListOption.DisplayValue.ToString();
						break;
					}
				}
	
				// The prefixes are read even when no option matched, so a prefix can exist without
				// a friendly name.
				sCurrencyPrefix = TabDialog.oppAccess.ReadCurrencyPrefix(sCurrencySymbolKey);
				sCorporateCurrencyPrefix = TabDialog.oppAccess.ReadCurrencyPrefix(sCorporateCurrencyKey);
			}
			else 
			{
				bHasCurrency = false;
			}

			return bHasCurrency;
		}

		/// <summary>
		/// Fills the read-only panel. Text values are HTML-encoded, product, category and
		/// confidence come from system UDFs, and the details table is built as HTML with currency
		/// handling from GetCurrencyInfo.
		/// </summary>
		private void BasicInfo_View()
		{
			labelCompany.Text = CurrentOpportunity.ParentName.FieldLabel + ": ";
			fieldCompany.Text = Server.HtmlEncode(CurrentOpportunity.ParentName.Value);

			labelContact.Text = CurrentOpportunity.ContactName.FieldLabel + ": ";
			fieldContact.Text = m_StrMgr.GetString(-1, "FLD_OPPT_UNASSIGNED"); // Add this line for unassigned contact
			if (CurrentOpportunity.ContactName.Value != "") 
			{
				string sContactName = CurrentOpportunity.ContactName.Value;
				// Example: a 55-character contact name shows as its first 40 characters, with no
				// ellipsis added.
				if (sContactName.Length > 40) // TRUNCATING TO AVOID TOO LONG A DISPLAY
					sContactName = sContactName.Substring(0, 40);
				//End truncating
				fieldContact.Text = Server.HtmlEncode(sContactName);
			}

			labelObjective.Text = CurrentOpportunity.Objective.FieldLabel + ": ";
			// The value is encoded before trimming, so the 60-character limit counts entity
			// characters such as "&amp;".
			fieldObjective.Text = MaxData.TrimLongString(Server.HtmlEncode(CurrentOpportunity.Objective.ToFriendlyString(MaxData.GetPortalCultureString(Page))), 60);

			MyUdf productUdf = UdfManager.GetMyUdfByID(sysUdfDefList, 60028); // 60028 = Product Id
			labelProduct.Text = CurrentOpportunity.Product.FieldLabel + ": ";
			// The trimmed text is encoded, while the tooltip keeps the full display value.
			fieldProduct.Text = Server.HtmlEncode(MaxData.TrimLongString(productUdf.DisplayValue));
			fieldProduct.ToolTip = productUdf.DisplayValue;

			MyUdf categoryUdf = UdfManager.GetMyUdfByID(sysUdfDefList, 60025); // 60025 = Category Id
			labelCategory.Text = CurrentOpportunity.Category.FieldLabel + ": ";
			fieldCategory.Text = Server.HtmlEncode(MaxData.TrimLongString(categoryUdf.DisplayValue));
			fieldCategory.ToolTip = categoryUdf.DisplayValue;

			labelDescription.Text = CurrentOpportunity.Comment.FieldLabel +": ";
			fieldDescription.Text = Server.HtmlEncode(CurrentOpportunity.Comment.ToFriendlyString(MaxData.GetPortalCultureString(Page)));

			labelStage.Text = CurrentOpportunity.Rating.FieldLabel + ": ";
			fieldStage.Text = Server.HtmlEncode(CurrentOpportunity.Rating.Value);

            confidenceRating = UdfManager.GetMyUdfByID(sysUdfDefList, 60045); // 60045 = Confidence rating
			labelConfidence.Text = m_StrMgr.GetString(-1, "GEN_OPPT_CONFI_RATING");
			fieldConfidence.Text = Server.HtmlEncode(confidenceRating.DisplayValue);

			KeyFields_View();

			string sCurrencyFriendlyName = ""; // dummy 
			string sCurrencySymbol = "";
			string sCorporateCurrencySymbol = "";
			// The friendly name is used here only for the currency row. The two prefixes decide
			// how revenue and cost are written.
			bool bShowCurrency = GetCurrencyInfo( CurrentOpportunity.RevenueCurrencyKey.ToString(), ref sCurrencyFriendlyName, ref sCurrencySymbol, ref sCorporateCurrencySymbol );

			string sHtmlRows = "<table width=\"100%\">";
			string htmlRow = "<tr><td>{0}:</td><td>{1}</td></tr>";
			sHtmlRows += String.Format( htmlRow, CurrentOpportunity.Status.FieldLabel, Server.HtmlEncode(CurrentOpportunity.StatusName.ToFriendlyString(MaxData.GetPortalCultureString(Page))) );
			// The currency row appears only when a corporate currency exists, which is the same
			// condition that enables multi-currency formatting below.
			if ( bShowCurrency ) 
				sHtmlRows += String.Format( htmlRow, CurrentOpportunity.RevenueCurrencyKey.FieldLabel, Server.HtmlEncode(sCurrencyFriendlyName) );
			sHtmlRows += String.Format( htmlRow, CurrentOpportunity.StartDate.FieldLabel, Server.HtmlEncode(MaxData.ParseMxDateToLongDate(CurrentOpportunity.StartDate)) );
			sHtmlRows += String.Format( htmlRow, CurrentOpportunity.CloseDate.FieldLabel, Server.HtmlEncode(MaxData.ParseMxDateToLongDate(CurrentOpportunity.DisplayCloseDate)) );
			sHtmlRows += String.Format( htmlRow, CurrentOpportunity.NextAction.FieldLabel, Server.HtmlEncode(CurrentOpportunity.NextAction.Value) );
			if ( bShowCurrency ) 
			{
				double dbRevenueConv = CurrentOpportunity.CorporateForecastRevenue.Value;

				// When the opportunity and corporate prefixes differ, the revenue shows the
				// forecast in its own currency and then, in square brackets, the
				// corporate-currency figure. Equal prefixes show the forecast alone.
				if (sCorporateCurrencySymbol.CompareTo(sCurrencySymbol) != 0) 
				{
					sHtmlRows += String.Format( htmlRow, CurrentOpportunity.ForecastRevenue.FieldLabel, Server.HtmlEncode(MxDouble.ToCurrencyString(CurrentOpportunity.ForecastRevenue.Value, MaxData.GetPortalCultureString(Page),sCurrencySymbol) + " [" + MxDouble.ToCurrencyString(dbRevenueConv, MaxData.GetPortalCultureString(Page), sCorporateCurrencySymbol) + "]") );
				}
				else 
				{
					sHtmlRows += String.Format( htmlRow, CurrentOpportunity.ForecastRevenue.FieldLabel, Server.HtmlEncode(MxDouble.ToCurrencyString(CurrentOpportunity.ForecastRevenue.Value, MaxData.GetPortalCultureString(Page), sCurrencySymbol)) );
				}
				// Cost is always shown with the corporate prefix, whatever the opportunity's
				// currency.
				sHtmlRows += String.Format( htmlRow, CurrentOpportunity.Cost.FieldLabel, Server.HtmlEncode(MxDouble.ToCurrencyString(CurrentOpportunity.Cost.Value, MaxData.GetPortalCultureString(Page), sCorporateCurrencySymbol)) );
			}
			else 
			{
				// Without a corporate currency, "C" formats with the server thread's culture and
				// its currency symbol.
				sHtmlRows += String.Format( htmlRow, CurrentOpportunity.ForecastRevenue.FieldLabel, Server.HtmlEncode(CurrentOpportunity.ForecastRevenue.Value.ToString("C")) );
				sHtmlRows += String.Format( htmlRow, CurrentOpportunity.Cost.FieldLabel, Server.HtmlEncode(CurrentOpportunity.Cost.Value.ToString("C")) );
			}
			sHtmlRows += String.Format( htmlRow, CurrentOpportunity.TeamName.FieldLabel, Server.HtmlEncode(CurrentOpportunity.TeamName.ToFriendlyString(MaxData.GetPortalCultureString(Page))) );
			// The team leader is stored as a user key and shown as the user's display name.
			sHtmlRows += String.Format( htmlRow, CurrentOpportunity.TeamLeader.FieldLabel, Server.HtmlEncode(MaxData.GetUserDisplayNameByKey( Page, userAccess, CurrentOpportunity.TeamLeader.Value )) );
			sHtmlRows += "</table>";
			labelOpportunityDetails.Text = sHtmlRows;
		}

		/// <summary>
		/// Mandatory labels get a red superscript asterisk. The UDF overload checks for a missing
		/// definition before reading Mandatory.
		/// </summary>
		private void MarkIfMandatory(Label label, Valraria.Data.MxField field)
		{
			if (field.Mandatory)
				MarkLabelAsMandatory(label);
		}
		private void MarkIfMandatory(Label label, MyUdf udffield)
		{
			if ((udffield.definition != null) && (udffield.definition.Mandatory))
				MarkLabelAsMandatory(label);
		}
        /// <summary>
        /// Appends raw markup to the label text. Calling it twice on the same label adds two
        /// asterisks.
        /// </summary>
        private void MarkLabelAsMandatory(Label label)
        {
            label.Text += "<sup><font color=red size=1>*</font></sup>";
        }

		/// <summary>
		/// Fills the edit panel. It binds text fields, the pickers for contact, product and
		/// category, the stage and confidence lists, key fields, status, the date, revenue and cost
		/// boxes, and the sales team and owner. It then marks mandatory labels. Field modifiability
		/// is adjusted for the strategy before the date boxes are bound.
		/// </summary>
		private void BasicInfo_Edit()
		{
			labelEditCompany.Text = CurrentOpportunity.ParentName.FieldLabel + ": ";
			// When only the company key is known, the name is looked up through the address book.
			if (CurrentOpportunity.ParentName.Value != "")
			{
				fieldEditCompany.Text = CurrentOpportunity.ParentName.Value;
			}
			else if (CurrentOpportunity.ParentKey != "")
			{
				fieldEditCompany.Text = MaxData.getEntryName(MaxData.getEntryByKey(abEntryAccess, CurrentOpportunity.ParentKey));
			}

			// The "unassigned" text stays in the box when there is neither a contact name nor a
			// contact key. CheckMandatory treats that text as empty for the contact field.
			labelEditContact.Text = CurrentOpportunity.ContactName.FieldLabel + ": ";
			fieldEditContact.Text = m_StrMgr.GetString(-1, "FLD_OPPT_UNASSIGNED"); // Add this line for unassigned contact
			if (CurrentOpportunity.ContactName.Value != "")
			{
				fieldEditContact.Text = CurrentOpportunity.ContactName.Value;
			}
			else if (CurrentOpportunity.ContactKey.Value != "")
			{
				
				fieldEditContact.Text = MaxData.getEntryName(MaxData.getEntryByKey(abEntryAccess, CurrentOpportunity.ContactKey.Value));
			}
			MaxData.AllowDeleteOnly(fieldEditContact);

			labelEditObjective.Text = CurrentOpportunity.Objective.FieldLabel + ": ";
			fieldEditObjective.Text = CurrentOpportunity.Objective.ToFriendlyString(MaxData.GetPortalCultureString(Page));

			MyUdf productUdf = UdfManager.GetMyUdfByID(sysUdfDefList, 60028); // 60028 = Product Id
			labelEditProduct.Text = CurrentOpportunity.Product.FieldLabel + ": ";
			fieldEditProduct.Text = productUdf.DisplayValue;
			// The product and category buttons open UDF pickers that write into these boxes. The
			// boxes are read-only in the browser, as set in Page_Load.
			this.AssignUDFControls(fieldEditProduct, btnEditProduct, productUdf.definition);

			MyUdf categoryUdf = UdfManager.GetMyUdfByID(sysUdfDefList, 60025); // 60025 = Category Id
			labelEditCategory.Text = CurrentOpportunity.Category.FieldLabel + ":  ";
			fieldEditCategory.Text = categoryUdf.DisplayValue;
			this.AssignUDFControls(fieldEditCategory, btnEditCategory, categoryUdf.definition);

			labelEditDescription.Text = CurrentOpportunity.Comment.FieldLabel + ": ";
			fieldEditDescription.Text = CurrentOpportunity.Comment.ToFriendlyString(MaxData.GetPortalCultureString(Page));
			
			hidContactKey.Value = CurrentOpportunity.ContactKey.Value;
			// The picker's result goes into the hidden contact key, and the button posts back only
			// when a key was returned. Format argument {0} is the hidden field's client ID and {1}
			// the URL-encoded parent key.
			btnEditContact.Attributes.Add("onclick", 
				string.Format("if ( (cntKey=openContactPicker('{1}'))!='') {{GBI('{0}').value = cntKey;return true;}} return false;", 
				hidContactKey.ClientID, Server.UrlEncode (CurrentOpportunity.ParentKey))); 

			labelEditStage.Text = m_StrMgr.GetString(-1, "GEN_OPPT_STAGE") + " ";

			labelEditConfidence.Text = m_StrMgr.GetString(-1, "GEN_OPPT_CONFI_RATING") + " ";
			confidenceRating = UdfManager.GetMyUdfByID(sysUdfDefList, 60045); // 60045 = Confidence rating Id
			// Items come from the confidence UDF definition through SortUdfTableItems, with
			// DisplayValue as text and FieldValue as value.
			fieldEditConfidence.DataSource = MaxData.SortUdfTableItems(confidenceRating.definition);
			fieldEditConfidence.DataTextField = "DisplayValue";
			fieldEditConfidence.DataValueField = "FieldValue";
			fieldEditConfidence.DataBind();
			// Inserted after DataBind, because binding clears existing items. The empty item lets
			// the user pick no rating.
			fieldEditConfidence.Items.Insert(0, new ListItem("", ""));	// For no selection

			// The current rating is matched by display text. If no item has that text, the empty
			// first item stays selected.
			if( confidenceRating.definition != null && confidenceRating.definition.Field != null)
			{
				ListItem tbl = fieldEditConfidence.Items.FindByText(confidenceRating.DisplayValue);
				if( tbl != null)
					fieldEditConfidence.SelectedIndex = fieldEditConfidence.Items.IndexOf( tbl );
			}

			KeyFields_Edit();

			// BindField first sets the label from StatusName and sets up the box. The label is
			// then overwritten with the Status field's label.
			BindField(labelStatus, fieldStatus, CurrentOpportunity.StatusName);
			labelStatus.Text = CurrentOpportunity.Status.FieldLabel;
			labelStatus.Text += ":";

			// Set the strategy session.
			if (TabDialog.oppAccess.ReadIsOpportunityScheduled(CurrentOpportunity.Key) && CurrentOpportunity.StartDate.DateValue != String.Empty)
				StrategySession.set_StrategyScheduleDate(Page, DateTime.Parse(MaxData.ParseMxDateToDateTime(CurrentOpportunity.StartDate)));

            // Precedence: a strategy object in session, then the opportunity's own strategy key,
            // then neither. This must run before the date boxes are bound, since BindField reads
            // Modifiable to set ReadOnly.
            if (Session["___strat__CurrentStrategy"] != null)
                TabDialog.oppAccess.AdjustFieldModifiabilityForStepCount(ref CurrentOpportunity, (OpportunityStrategy) Session["___strat__CurrentStrategy"]);
            else if (CurrentOpportunity.Strategy.Value != String.Empty)
                TabDialog.oppAccess.AdjustFieldModifiabilityForStepCount(ref CurrentOpportunity, CurrentOpportunity.Strategy.Value);
            else
                TabDialog.oppAccess.AdjustFieldModifiabilityForStepCount(ref CurrentOpportunity);
			
			// Read-only boxes are made wider, 222 pixels against 205, and the close date box below
			// uses the same widths.
			BindField(labelStartDate, fieldStartDate, CurrentOpportunity.StartDate);
            if (fieldStartDate.ReadOnly)
                fieldStartDate.Width = Unit.Pixel(222);
            else
                fieldStartDate.Width = Unit.Pixel(205);
				
			// The box shows DisplayCloseDate, but whether it is editable depends on
			// CloseDate.Modifiable. SaveEntry writes the box back into CloseDate.
			BindField(labelEditCloseDate, fieldEditCloseDate, CurrentOpportunity.DisplayCloseDate);
			fieldEditCloseDate.ReadOnly = !CurrentOpportunity.CloseDate.Modifiable;
			if (fieldEditCloseDate.ReadOnly)
			{
				fieldEditCloseDate.CssClass = "toolbar_entry_white_disabled";
                fieldEditCloseDate.Width = Unit.Pixel(222);
			}
			else
			{
                fieldEditCloseDate.Width = Unit.Pixel(205);
				fieldEditCloseDate.CssClass = "toolbar_entry";
			}
			
			// Adds an empty first item so that no next action can be chosen. The current-user
			// insert is off.
			BindDropDown(labelNextAction, fieldNextAction, CurrentOpportunity.NextAction, true, false);

			// Bind revenue currency and forecast/cost fields
			string sCurrencyFriendlyName = "";
			string sCurrencySymbol = "";
			string sCorporateCurrencySymbol = "";
			// The currency label and dropdown are visible only when a corporate currency exists,
			// and SaveEntry reads the dropdown only then.
			bool bShowCurrency = GetCurrencyInfo( CurrentOpportunity.RevenueCurrencyKey.ToString(), ref sCurrencyFriendlyName, ref sCurrencySymbol, ref sCorporateCurrencySymbol );

			labelRevenueCurrency.Visible = bShowCurrency;
			fieldRevenueCurrency.Visible = bShowCurrency;
			if ( bShowCurrency )
				BindDropDown(labelRevenueCurrency, fieldRevenueCurrency, CurrentOpportunity.RevenueCurrencyKey, false, false);

			// Passing true asks BindField for culture currency formatting, which it applies only
			// when multi-currency is off.
			BindField(labelEditRevenue, fieldEditRevenue, CurrentOpportunity.ForecastRevenue, true);
			BindField(labelCost, fieldCost, CurrentOpportunity.Cost, true);

			// Binds the sales teams from the session's list, then adds a "*Single User" item with
			// an empty value at the top.
			BindDropDown(labelSalesTeam, fieldSalesTeam, ExternalSessionManagement.GetSalesTeamListForOpportunities(Page), CurrentOpportunity.Team, false, false);
			// Because this item has an empty value, an opportunity with no team finds it in the
			// FindByValue check below and is not given a second item.
			fieldSalesTeam.Items.Insert(0, new ListItem("*Single User", string.Empty));
			
			if (CurrentOpportunity.Team.Value == string.Empty)
				fieldSalesTeam.SelectedIndex = 0;
			
			// A team not in the session list is inserted at the top with its stored name and key
			// and then selected, so the saved value is never lost from the list.
			ListItem itemFound = fieldSalesTeam.Items.FindByValue(CurrentOpportunity.Team.Value);
			if (itemFound == null)
			{
				fieldSalesTeam.Items.Insert(0, new ListItem(CurrentOpportunity.TeamName.Value, CurrentOpportunity.Team.Value));
				fieldSalesTeam.SelectedIndex = 0;
			}

			// Only new opportunities, with no OpportunityId, get the default team. The default ID
			// is compared with each team key after SalesTeamKeyToInt, and the first match is
			// selected alone. With no match, index 0 is selected.
			if (CurrentOpportunity.OpportunityId.Value.Length == 0)
			{
				string sDefaultOpptTeamId = ExternalSessionManagement.GetOpportunityDefaultTeamId(Page);
				bool bDefOpptTeamSelected = false;
				foreach( ListItem item in fieldSalesTeam.Items )	// Iterate all available teams
				{
					if( optAccess.SalesTeamKeyToInt(item.Value).ToString().CompareTo(sDefaultOpptTeamId) == 0 )
					{
						// Select default sales team
						foreach( ListItem listItem in fieldSalesTeam.Items)
						{
							if (item.Value.ToString().CompareTo(listItem.Value.ToString()) == 0)
								listItem.Selected = true;
							else
								listItem.Selected = false;
						}
						bDefOpptTeamSelected = true;
						break;
					}
				}
				if (!bDefOpptTeamSelected)	// If there is no default sales team, or if it's not available, default to single user
					fieldSalesTeam.SelectedIndex = 0;
			}

			// Must run after the team is chosen, since the owner list is read for the selected
			// team.
			LoadTeamMembers();

			// Existing opportunities cannot change team or owner here. Both lists are disabled and
			// styled as disabled.
			if (CurrentOpportunity.OpportunityId.Value.Length != 0)
			{
				fieldSalesTeam.Enabled = false;
				fieldOwner.Enabled = false;
				fieldSalesTeam.CssClass = "toolbar_entry_white_disabled";
				fieldOwner.CssClass = "toolbar_entry_white_disabled";
			}

			// Applied after binding, so the restriction is attached to the boxes as they are sent
			// to the browser.
			MaxData.RestrictInputForDouble(fieldEditRevenue);
			MaxData.RestrictInputForDouble(fieldCost);

			// The confidence label is marked from Rating.Mandatory, the same flag DoSaveUDF checks
			// before saving the rating.
			MarkIfMandatory(labelEditContact, CurrentOpportunity.ContactName);
			MarkIfMandatory(labelEditObjective, CurrentOpportunity.Objective);
			MarkIfMandatory(labelEditProduct, CurrentOpportunity.Product);
			MarkIfMandatory(labelEditCategory, CurrentOpportunity.Category);
			MarkIfMandatory(labelEditDescription, CurrentOpportunity.Comment);
			MarkIfMandatory(labelEditConfidence, CurrentOpportunity.Rating);
			MarkIfMandatory(labelEditCloseDate, CurrentOpportunity.CloseDate);
			MarkIfMandatory(labelNextAction, CurrentOpportunity.NextAction);
		}

		/// <summary>
		/// Rebinds the owner list for the selected team. With no stored leader it picks the default
		/// leader by ID, otherwise the team member whose option tag converts to true, otherwise the
		/// first item. Any error is rethrown as a plain Exception whose message holds the original
		/// text.
		/// </summary>
		private void LoadTeamMembers()
		{
			GlobalSetup();

			try
			{
				string sSalesTeamKey = String.Empty;

				// With nothing selected an empty team key is passed to ReadUserList.
				if (fieldSalesTeam.SelectedIndex != -1)
					sSalesTeamKey = fieldSalesTeam.SelectedValue;

                OptionList anOptList = TabDialog.oppAccess.ReadUserList(sSalesTeamKey);
				BindDropDown(labelOwner, fieldOwner, anOptList, CurrentOpportunity.TeamLeader, false, false);

				if (CurrentOpportunity.TeamLeader.Value == "")
				{
					string sDefaultTeamLeaderId = ExternalSessionManagement.GetOpportunityDefaultTeamLeaderId(Page);
					
					// First look to see if there is a default set
					bool bFoundDefault = false;
					// The default leader ID is compared with each item value after
					// SalesTeamLeaderKeyToString, and the first match is selected.
					foreach( ListItem item in fieldOwner.Items )	// Iterate all available user
					{
						if( optAccess.SalesTeamLeaderKeyToString(item.Value).CompareTo(sDefaultTeamLeaderId) == 0)
						{
							item.Selected = true;
							bFoundDefault = true;
							break;
						}
					}

					// If no default leader could be found, just pick the leader for the team
					if (!bFoundDefault)
					{
						// The loop does not stop at a match, so if several options carry a true
						// tag, the last one becomes the leader.
						string sTeamLeaderKey = null;
						foreach (Option opt in anOptList)
						{
							if (opt.Tag != null)
							{
								if (Convert.ToBoolean(opt.Tag) )
								{
									sTeamLeaderKey = opt.FieldValue;
								}
							}
						}

						if (!string.IsNullOrEmpty(sTeamLeaderKey))
						{
							ListItem leaderItem = fieldOwner.Items.FindByValue(sTeamLeaderKey);
							leaderItem.Selected = true;
						}
						else
						{
							fieldOwner.SelectedIndex = 0;
						}
					}
				}

				// The owner list follows the team list's enabled state, so both stay locked
				// together for existing opportunities.
				fieldOwner.Enabled = fieldSalesTeam.Enabled;
				
			}
			catch (System.Exception ex)
			{
				throw new System.Exception("LoadTeamMembers exception: " + ex.ToString());
			}
		}

		/// <summary>
		/// Gives the product and category fields a "..." button that opens the simple or table UDF
		/// picker, using the same rules as FlattenUDFControl. Unlike that method it leaves the
		/// button visible and registers no client code.
		/// </summary>
		private void AssignUDFControls(TextBox kudfField, Button kudfFieldButton, UdfDefinition definition)
		{
			kudfFieldButton.CssClass = "button";
			kudfFieldButton.Width = Unit.Pixel(20);
			kudfFieldButton.Height = Unit.Pixel(18);
			kudfFieldButton.Text = "...";

			string clickCode = "";
			if (definition != null) 
			{
                if ((UdfDataType)definition.DataType != UdfDataType.Table || definition.SingleSelect)
                {
                    clickCode = "return ShowSimpleUDFValue('" + Server.UrlEncode(CurrentOpportunity.Key) + "', '"
                        + Server.UrlEncode(definition.Key) + "','edit','" + kudfField.ClientID +
                        "');";
                }
                else
                {
                    clickCode = "return ShowTableUDFValue('" + Server.UrlEncode(CurrentOpportunity.Key) + "', '"
                        + Server.UrlEncode(definition.Key) + "','edit','" + kudfField.ClientID +
                        "');";
                }
				kudfFieldButton.Attributes.Add("onclick", clickCode);
			}
		}

		/// <summary>
		/// Points the UDFs iframe at the UDF page for this opportunity and mode. It does this with
		/// a script literal that sets the frame's src when the frame exists on the page.
		/// </summary>
		private void UDFsTab()
		{
			GlobalSetup();

            string udfTabScriptTemplate =
                "<script language=javascript>var ifr = document.getElementById(\"ifrUDFs\"); if ( ifr ) ifr.src = \"{0}\"</script>";
            string udfTabSrcTemplate = "Tabs/UDFs.aspx?ShowBlank={0}&mode={1}&key={2}";

            // Example: Edit mode with key K gives Tabs/UDFs.aspx?ShowBlank=<flag>&mode=edit&key=K,
            // with K URL-encoded.
            string mode = (TabDialog.Mode == MaxTabbedDialogMode.Edit) ? ModeEDIT : ModeVIEW;
            udfTabSrcTemplate = string.Format(udfTabSrcTemplate, MaxData.ShowBlankUdfsFlag(Page), mode, Server.UrlEncode(CurrentOpportunity.Key));
			udfTabScriptTemplate = string.Format(udfTabScriptTemplate, udfTabSrcTemplate);

			// Each call adds another script literal to the control collection, so calling it twice
			// in a request sets the src twice.
			Controls.Add(new LiteralControl(udfTabScriptTemplate));
		}

		/// <summary>
		/// Requires the session to hold the visitor's parent key; DoSaveCompetitorsPartners uses it
		/// to link the parent company as a partner on insert.
		/// </summary>
		private string GetVisitorParentKey()
		{
			return Session["visitorParentKey"].ToString();
		}

		// Help function
		private DataTable CreateNameKeyDataTable(string sTableName)
		{
			// Creates an empty table with "Name" and "Key" columns, the shape
			// CreateDataRowFromAbEntry rows and the list bindings expect.
			DataTable aTable = new DataTable( sTableName );
			
			DataColumn[] columns = new DataColumn[2] {
														 new DataColumn("Name"),
														 new DataColumn("Key")
													 };
			aTable.Columns.AddRange(columns);

			return aTable;
		}
		
		  //Help function
		private void ApplyCssStyleToCommentTextbox( TextBox aTextbox, ListBox aListBox )
		{
			// The comment box is editable only in Edit mode and only while its list has items and
			// one of them is selected.
			bool bReadonly = TabDialog.Mode == MaxTabbedDialogMode.View;
			aTextbox.ReadOnly = bReadonly || (aListBox.Items.Count==0) || (aListBox.SelectedIndex==-1);
			aTextbox.CssClass = bReadonly ? "toolbar_entry_white_disabled" : "toolbar_entry_white";
		}
		
		/// <summary>
		/// Binds the competitor and partner lists from the stored links and wires the picker
		/// buttons. In View mode it reloads the competitor comments in session from the stored
		/// links. In Edit mode it keeps the session comments, so unsaved edits survive a reload.
		/// Mandatory headers get an asterisk in Edit mode.
		/// </summary>
		private void CompetitorsPartnersTab()
		{
			GlobalSetup();

			// Start of common code for View and Edit mode

			bool bIsViewMode = (TabDialog.Mode == MaxTabbedDialogMode.View);

			// The picker's return value goes into the hidden competitor key before the postback,
			// and the click handler then reads it.
			btnAssignCompetitor.Attributes.Add("onclick", "GBI('" + competitorKey.ClientID + "').value=openCompetitorPicker();return true;");

			DataTable oTable = CreateNameKeyDataTable("Competitors");

			// Populate competitors list
			Hashtable oAbEntryKey2CommentHash = new Hashtable();
			// Fills the hashtable with comments keyed by entry key as returned by ToAbEntryKey,
			// which is why the lookup below converts the key in the same way.
			AbEntryList oCompetitorList = TabDialog.oppAccess.ReadFullCompetitorList(CurrentOpportunity.Key, ref oAbEntryKey2CommentHash);
			// The session table is cleared only in View mode, where it is rebuilt from stored
			// comments. In Edit mode it holds comments typed since editing began.
			if (bIsViewMode)
			{
				Session[CompetitorCommentsHashtableSessionId] = null;
			}
			foreach (AbEntry oAbEntry in oCompetitorList)
			{
				oTable.Rows.Add(CreateDataRowFromAbEntry(oAbEntry, false));
				if (bIsViewMode)
				{
					StoreComment(CompetitorCommentsHashtableSessionId, oAbEntry.Key, oAbEntryKey2CommentHash[AbEntry.ToAbEntryKey(oAbEntry.Key)] as string);
				}
			}
			// List values are URL-encoded entry keys, as made by CreateDataRowFromAbEntry.
			// Handlers decode them with UrlDecode before passing them to data access.
			listCompetitors.DataSource = oTable.DefaultView;
			listCompetitors.DataValueField = "Key";
			listCompetitors.DataTextField = "Name";
			listCompetitors.DataBind();

			// Disable btnUnassignCompetitor if the competitor list is empty
			this.EnableButton(btnUnassignCompetitor, false);
			// Unassign is enabled only when at least one competitor is linked.
			if (oCompetitorList.Count > 0)
				this.EnableButton(btnUnassignCompetitor, true);

			// Apply CSS style to the comment textbox
			this.ApplyCssStyleToCommentTextbox(txtCommentsCompetitor, listCompetitors);

			// Partners are loaded the same way as competitors. Their comments are written into
			// session per key only in View mode, and the partner session table is not cleared
			// first.
			btnAssignPartner.Attributes.Add("onclick", "GBI('" + partnerKey.ClientID + "').value=openPartnerPicker();return true;");

			oTable = CreateNameKeyDataTable("Partners");
			
			// Populate partners list
			Hashtable oAbEntryKey2CommentHash2 = new Hashtable();
			// The partner unassign button is always left disabled here, whatever the list holds.
			AbEntryList oPartnerList = TabDialog.oppAccess.ReadFullPartnerList(CurrentOpportunity.Key, ref oAbEntryKey2CommentHash2);
			foreach (AbEntry oAbEntry in oPartnerList)
			{
				oTable.Rows.Add(CreateDataRowFromAbEntry(oAbEntry, false));
				if (bIsViewMode)
				{
					StoreComment(PartnerCommentsHashtableSessionId, oAbEntry.Key, oAbEntryKey2CommentHash2[AbEntry.ToAbEntryKey(oAbEntry.Key)] as string);
				}
			}
			listPartners.DataSource = oTable.DefaultView;
			listPartners.DataValueField = "Key";
			listPartners.DataTextField = "Name";
			listPartners.DataBind();

			// Disable btnUnassignPartner
			EnableButton(btnUnassignPartner, false);
			
			// End of common code for View and Edit mode

			if (TabDialog.Mode == MaxTabbedDialogMode.Edit)
			{
				// InnerHtml replaces the text set by SetInterfaceStrings, so the asterisk is added
				// only in Edit mode.
				if (CurrentOpportunity.CompetitorAssigned.Mandatory)
				{
					lblCompetitorHeader.InnerHtml = m_StrMgr.GetString(-1, "GEN_OPPT_COMP_OPPT")
						+ "<sup><font color='red'>*</font></sup>";
                }

				if (CurrentOpportunity.PartnerAssigned.Mandatory)
				{
					lblPartnerHeader.InnerHtml = m_StrMgr.GetString(-1, "GEN_OPPT_PARTNER_OPPT")
						+ "<sup><font color='red'>*</font></sup>";
                }
			}
		}

        /// <summary>
        /// Keeps the CSS class in step with the enabled state, which matches the styles
        /// SetStylesForDisabledButtons applies.
        /// </summary>
        private void EnableButton( Button btn, bool enabled )
        {
            btn.Enabled = enabled;
            btn.CssClass = enabled ? "button" : "disabledButton";
        }

		/// <summary>
		/// Fills the status panel with dates, revenue, completion fields, the lost-to competitor
		/// dropdown and the reason list for the current status. It stores the native status code in
		/// hidStatus for client script and SaveEntry, then registers the status scripts.
		/// </summary>
		private void StatusTab()
		{
			GlobalSetup();

			labelCreatedDate.Text = CurrentOpportunity.CreationDate.FieldLabel+ ":";
			labelCloseDate.Text = CurrentOpportunity.CloseDate.FieldLabel + ":";
			fieldCreatedDate.Text = MaxData.ParseMxDateToLongDate(CurrentOpportunity.CreationDate);
			fieldCloseDate.Text = MaxData.ParseMxDateToLongDate(CurrentOpportunity.DisplayCloseDate);
			hidCloseDate.Value = MaxData.ParseMxDateToLongDate(CurrentOpportunity.DisplayCloseDate);
          
            // Native status codes 1, 4, 5 and 2 mark the opportunity as already closed and show
            // its actual revenue. Any other code shows the forecast.
            if (OppStatus.RealToNative(CurrentOpportunity.Status.Value) == 1
            || OppStatus.RealToNative(CurrentOpportunity.Status.Value) == 4
			|| OppStatus.RealToNative(CurrentOpportunity.Status.Value) == 5
            || OppStatus.RealToNative(CurrentOpportunity.Status.Value) == 2) 
			{
				hidAlreadyClosed.Value = "true";
				// Example: with multi-currency on, an actual revenue of 1234.5 shows as "1234.50".
				// With it off, "C" adds the culture's currency symbol.
				if (m_bIsMultiCurrencyActive)
					// We don't want currency symbols appearing here
					fieldRevenue.Text = CurrentOpportunity.ActualRevenue.Value.ToString("0.00");
				else 
					fieldRevenue.Text = CurrentOpportunity.ActualRevenue.Value.ToString("C");
			}
			else
			{
				hidAlreadyClosed.Value = "false";
				if (m_bIsMultiCurrencyActive)
					// We don't want currency symbols appearing here
					fieldRevenue.Text = CurrentOpportunity.ForecastRevenue.Value.ToString("0.00");
				else 
					fieldRevenue.Text = CurrentOpportunity.ForecastRevenue.Value.ToString("C");
			}
			MaxData.RestrictInputForDouble(fieldRevenue);

			labelReason.Text = CurrentOpportunity.Reason.FieldLabel + ":";
			labelCompletionDate.Text =  m_StrMgr.GetString(-1, "FLD_DLG_DATE") + ": ";
			labelComment.Text = CurrentOpportunity.CompletionComment.FieldLabel;
			fieldCompletionDate.Text = MaxData.ParseMxDateToLongDate(CurrentOpportunity.CloseDate);
			fieldComment.Text = CurrentOpportunity.CompletionComment.Value;

			// Kept in a hidden field so client script can restore or compare the comment that was
			// shown.
			hidPreviousComment.Value = fieldComment.Text;

			// Populate dropdown for lost to opportunity
			Hashtable oAbEntryKey2CommentHash = new Hashtable();
			// Competitors are read again here, independently of CompetitorsPartnersTab, and shown
			// by name only with an empty first item.
			AbEntryList oCompetitorList = TabDialog.oppAccess.ReadFullCompetitorList(CurrentOpportunity.Key, ref oAbEntryKey2CommentHash);
			DataTable oTable = new DataTable( "Competitors" );
			DataColumn[] columns = new DataColumn[2] {
														 new DataColumn("Name"),
														 new DataColumn("Key")
													 };
			oTable.Columns.AddRange(columns);
			foreach (AbEntry oAbEntry in oCompetitorList)
			{
				oTable.Rows.Add(CreateDataRowFromAbEntry(oAbEntry, true));
			}
			dropdownCompetitors.DataSource = oTable.DefaultView;
			dropdownCompetitors.DataValueField = "Key";
			dropdownCompetitors.DataTextField = "Name";
			dropdownCompetitors.DataBind();
			//Add empty default
			dropdownCompetitors.Items.Insert(0, new ListItem("", ""));

			// hidStatus holds the native code. SaveEntry and the sub-tab switches convert it back
			// with NativeToReal.
			hidStatus.Value = (OppStatus.RealToNative(CurrentOpportunity.Status.Value)).ToString();
            
            // Native code 4 enables the competitor dropdown and selects the stored LostTo entry.
            if (hidStatus.Value == "4")
			{
				dropdownCompetitors.Enabled = true;
				
				String sCompetitorKey = CurrentOpportunity.LostTo.Value;
                if (sCompetitorKey != "")
                {
                    // LostTo may not be in entry-key form. When a lookup finds the entry, its key
                    // replaces the raw value, and the key is URL-encoded to match the dropdown's
                    // values.
                    String escapedSelectedKey = Server.UrlEncode(sCompetitorKey);
                    
                    // LostTo is an ID which needs to be transformed before it can actually be selected.
                    AbEntryList anAbEntryList = abEntryAccess.ReadList(Search.KEY(sCompetitorKey));
                    if (anAbEntryList != null && anAbEntryList.Count > 0)
                    {
                        escapedSelectedKey = Server.UrlEncode(anAbEntryList[0].Key);
                    }

                    // A stored competitor that is no longer linked is not found, and the empty
                    // first item stays selected.
                    if (dropdownCompetitors.Items.FindByValue(escapedSelectedKey)!=null)
                    {
                        dropdownCompetitors.SelectedIndex=-1;
                        dropdownCompetitors.Items.FindByValue(escapedSelectedKey).Selected=true;
                    }
                }
            }

			// Populate reasons dropdown
			fieldReason.Items.Clear();
			// The reason list depends on the current real status. Lists for other statuses come
			// from PrepareReasonsLists, so the client can switch lists without a postback.
			OptionList reasonList = TabDialog.oppAccess.GetReasonListForStatus( CurrentOpportunity.Status.Value );
			MaxData.BindOptionList(fieldReason, reasonList);
			
			// A reason of 0 counts as none. Otherwise the value is exposed as currentReasonValue,
			// so client script can select it again after rebuilding the list.
			if (CurrentOpportunity.Reason.Value != 0)
			{
                string selectedValue = CurrentOpportunity.Reason.Value.ToString();
                Page.ClientScript.RegisterClientScriptBlock( Page.GetType(), "curReasonValue", 
                    string.Format("var currentReasonValue = \"{0}\";", CurrentOpportunity.Reason.Value), 
                    true );
                ListItem reasonItem = fieldReason.Items.FindByValue(selectedValue);
                
                if (reasonItem != null)
				{
					fieldReason.SelectedIndex = -1;
					reasonItem.Selected = true;
				}
			}

			// Enable UI controls
			EnableStatusControls();
		}

		/// <summary>
		/// Binds without currency formatting.
		/// </summary>
		private void BindField(Label label, TextBox textbox, Valraria.Data.MxField field)
		{
			BindField(label, textbox, field, false);
		}

		/// <summary>
		/// Sets the label to the field label plus ":" and styles the box. It then writes the value
		/// according to the field's type name, and makes the box read-only and greyed when the
		/// field is not modifiable. Mandatory fields get the required style unless they are
		/// read-only.
		/// </summary>
		private void BindField(Label label, TextBox textbox, Valraria.Data.MxField field, bool bCurrency)
		{
			//assign defaults to controls
			if (label != null)
			{
				// With a null field the label keeps its text and only gets ":" appended.
				if (field != null) label.Text = field.FieldLabel;
				label.Text += ":";
				label.CssClass = "toolbar_text";
			}
			if (textbox != null)
			{
				textbox.CssClass = "toolbar_entry";
			}
			if (field != null)
			{
				if (field.Mandatory)
				{
					if (textbox != null)
						textbox.CssClass = "toolbar_entry_required";
				}
				if (textbox != null)
				{
					// The type is checked by substring of its runtime name, so a type whose name
					// contains "MxString" takes this branch. The cast below then must succeed.
					if (field.GetType().Name.IndexOf("MxString") > -1)
					{
						textbox.Text = ((Valraria.Data.MxString)field).Value;
						textbox.MaxLength = ((Valraria.Data.MxString)field).MaximumCharacters;

						// Convert key to name if it is "User"
						try
						{
							// Values that parse as user keys are shown as the user's display name.
							// Any other value is left as typed, because the parse failure is
							// caught and ignored.
							MxKey aKey = new MxKey( textbox.Text );
							if (aKey.IsForObject( "User"))
							{
								textbox.Text = MaxData.GetUserDisplayNameByKey( Page, userAccess, textbox.Text );
							}
						}
						catch
						{ //do nothing
						}
					}
					else if (field.GetType().Name.IndexOf("MxDouble") > -1)
					{
						// Currency formatting is used only when requested and multi-currency is
						// off. Example: 1500 with "F" shows as 1500.00 under a culture with two
						// decimal digits, with no symbol.
						if (bCurrency && !m_bIsMultiCurrencyActive) 
							textbox.Text = ((Valraria.Data.MxDouble)field).Value.ToString("C");
						else 
							// We don't want currency symbols appearing here
							textbox.Text = ((Valraria.Data.MxDouble)field).Value.ToString("F");
					}
					else if (field.GetType().Name.IndexOf("MxInteger") > -1)
					{
						textbox.Text = ((Valraria.Data.MxInteger)field).Value.ToString();
					}
					else if (field.GetType().Name.IndexOf("MxDateTime") > -1)
					{
						// The value is parsed with the invariant culture and shown as a short date
						// in the thread's culture. Empty or unparseable values give an empty box.
						string sDateValue =((Valraria.Data.MxDateTime)field).ToString();
						string sStrippedDate = "";
						try
						{
							DateTime aDate = System.DateTime.Parse(sDateValue, System.Globalization.DateTimeFormatInfo.InvariantInfo );
							sStrippedDate = aDate.ToShortDateString();
						}
						catch (System.Exception)
						{
							sStrippedDate = "";
						}
						textbox.Text =sStrippedDate;
					}
					// Runs for every field type, so a value bound read-only always gets the
					// disabled style, replacing the required style.
					textbox.ReadOnly = !field.Modifiable;
					if (textbox.ReadOnly)
						textbox.CssClass = "toolbar_entry_white_disabled";
				}
			}
		}
		/// <summary>
		/// Binds a UDF slot. The label shows the UDF name, and the box takes the display value,
		/// maximum length and read-only state from the definition. Without a definition the box
		/// stays empty and editable. The textbox must not be null.
		/// </summary>
		private void BindField(Label label, TextBox textbox, MyUdf udf)
		{
			//assign defaults to controls
			if (label != null)
			{
				label.Text = udf.Name;
				label.Text += ":";
				label.CssClass = "toolbar_text";
			}
			textbox.CssClass = "toolbar_entry";
			textbox.Text = "";
			if (udf.definition != null)
			{
				if (udf.definition.Mandatory)
				{
					textbox.CssClass = "toolbar_entry_required";
				}
				textbox.Text = udf.DisplayValue;					
				textbox.MaxLength = udf.definition.MaximumCharacters;
				
				textbox.ReadOnly = !udf.definition.Modifiable;
			}
		}
		/// <summary>
		/// Loads the option list for the field through optAccess and binds it.
		/// </summary>
		private void BindDropDown(Label label, DropDownList ddl, Valraria.Data.MxField field, bool doAddEmptyItem, bool doInsertCurrentUserIfNotFound)
		{
			BindDropDown(label, ddl, optAccess.ReadList(field), field, doAddEmptyItem, doInsertCurrentUserIfNotFound);
		}

        /// <summary>
        /// Options are bound only for string fields, with DisplayValue as text and FieldValue as
        /// value. The stored value is selected when it is present and non-empty. An empty stored
        /// value that is present selects the first item. A missing value can be inserted as a user
        /// entry, and an empty first item can be added.
        /// </summary>
        private void BindDropDown(Label label, DropDownList ddl, OptionList anOptionList, Valraria.Data.MxField field, bool doAddEmptyItem, bool doInsertCurrentUserIfNotFound)
        {
            //assign defaults to controls
            if (label != null)
            {
                if (field != null) label.Text = field.FieldLabel;
                label.Text += ":";
                label.CssClass = "toolbar_text";
            }
            if (ddl != null)
            {
                ddl.CssClass = "toolbar_entry";
            }
            if (field != null)
            {
                // Other field types leave the list's items untouched. Only its enabled state is
                // set below.
                if (field.GetType().Name.IndexOf("MxString") > -1)
                {
                    if (ddl != null && anOptionList != null)
                    {
                        ddl.Items.Clear();
                        ddl.DataSource = anOptionList;
                        ddl.DataTextField = "DisplayValue";
                        ddl.DataValueField = "FieldValue";
                        ddl.DataBind();
                        // An empty stored value matches an item only if the list has an
                        // empty-valued option. When it does, index 0 is selected.
                        if (ddl.Items.FindByValue(((Valraria.Data.MxString)field).Value) != null)
                        {
                            if (0 < ((Valraria.Data.MxString)field).Value.Length)
                                ddl.Items.FindByValue(((Valraria.Data.MxString)field).Value).Selected = true;
                            else if (0 < ddl.Items.Count)
                                ddl.SelectedIndex = 0;

                        }
                        else if (doInsertCurrentUserIfNotFound) // Add this line to insert user into dropdown sales team
                        {
                            // The item shows the user's display name for the stored key and sits
                            // at the top, above any empty item added next.
                            ddl.Items.Insert(0, new ListItem(MaxData.GetUserDisplayNameByKey(Page, userAccess, ((Valraria.Data.MxString)field).Value), ((Valraria.Data.MxString)field).Value));
                        }
                        // Inserted last, so when both inserts happen the empty item ends up first.
                        if (doAddEmptyItem)
                        {
                            ddl.Items.Insert(0, new ListItem(""));
                        }
                    }
                }
                if (ddl != null)
                {
                    // A non-modifiable field disables the list, which makes CheckMandatory skip it
                    // and SaveEntry not read it.
                    ddl.Enabled = field.Modifiable;
                }
            }
        }

        //Helper function
        private object[] CreateDataRowFromAbEntry(AbEntry entry, bool ShowJustName)
        {
            // Builds a {name, URL-encoded key} row. Unless only the name is wanted, the city and
            // state are appended. The name is trimmed to 80 characters before the city, and the
            // combined text to 100 before the state.
            string nameToShow = entry.FullName.Value;

            if (ShowJustName == false)
            {
                if (entry.CurrentAddress.City.Value != "")
                {
                    // Example: a name with city "Springfield" and state "IL" gives "Name,
                    // Springfield, IL".
                    nameToShow = MaxData.TrimLongString(nameToShow, 80);
                    nameToShow = nameToShow + ", " + entry.CurrentAddress.City.Value;
                }
                if (entry.CurrentAddress.StateProvince.Value != "")
                {
                    nameToShow = MaxData.TrimLongString(nameToShow, 100);
                    nameToShow = nameToShow + ", " + entry.CurrentAddress.StateProvince.Value;
                }
            }
            // The encoded key is the list item value. Every lookup against list values must encode
            // an entry key in the same way, as IsAbEntryInItemList does.
            return new object[2] { nameToShow, Server.UrlEncode(entry.Key) };
        }

        //Helper function for StatusTab
        private void PrepareReasonsLists()
        {
            // Writes a script defining reasonList_<native code> arrays for real statuses 3 to 6.
            // Each entry is a pair of display text and value, for example reasonList_N[0] =
            // ["text","value"];.
            string javaScript = "<script>";
            // The variable names use the native code from RealToNative, which matches the value
            // kept in hidStatus.
            for( int i=3; i<7; i++ )
            {
                string statusValue = "";
                OptionList reasonList = TabDialog.oppAccess.GetReasonListForStatus(i);

                string reasonListName = "reasonList_" + OppStatus.RealToNative(i);
                javaScript += "var " + reasonListName + " = new Array();";

                int j = 0;
				foreach (Option reasonOption in reasonList )
                {
                    statusValue += reasonListName + "[" + j + "] = [\"" + 
                           reasonOption.DisplayValue +  "\"" + ",\"" + reasonOption.FieldValue
                        + "\"];";
                    j++;
                }
                javaScript += statusValue;
            }
            javaScript += "</script>";
            // Added as a literal control, so each call adds another copy of the arrays.
            Controls.Add(new LiteralControl(javaScript));
        }

        #region JS callback routines
        /// <summary>
        /// Emits the reason arrays and a jQuery ready handler. Edit mode calls the client's
        /// edit_mode and disable_new_and_update functions. View mode disables the completion date,
        /// reason and comment on the server and calls disable_for_view_mode.
        /// </summary>
        private void EnableStatusControls()
        {
            GlobalSetup();

            // Prepare reasons list
            PrepareReasonsLists();
            string javaScript = "\n$(function() {\n";
            if (TabDialog.Mode == MaxTabbedDialogMode.Edit)
            {
                javaScript += "edit_mode();" + "disable_new_and_update();";
            }
            else
            {
                // Disable completed date
                fieldCompletionDate.Enabled = false;
                fieldReason.Enabled = false;
                fieldComment.Enabled = false;
                javaScript += "disable_for_view_mode();\n";
            }
            javaScript += "});\n";
            
            // The key includes the mode, so View and Edit scripts can both be registered in one
            // request. A second registration with the same mode is ignored by the client script
            // manager.
            Page.ClientScript.RegisterClientScriptBlock(Page.GetType(), "enablestatusControls" + TabDialog.Mode, javaScript, true);
        }
        #endregion

        #region Web Form Designer generated code
        /// <summary>
        /// InitializeComponent runs before base.OnInit, so the string manager and the event
        /// handlers are in place before Page_Load uses them.
        /// </summary>
        override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			m_StrMgr = (Valraria.Administrator.StrResourceMgr)Session["StringResourceManager"];

			ddKeyFields.SelectedIndexChanged += new System.EventHandler(ddKeyFields_SelectedIndexChanged);
			ddEditKeyFields.SelectedIndexChanged += new System.EventHandler(ddEditKeyFields_SelectedIndexChanged);
			fieldSalesTeam.SelectedIndexChanged += new System.EventHandler(fieldSalesTeam_SelectedIndexChanged);

			listCompetitors.SelectedIndexChanged += new EventHandler(listCompetitors_SelectedIndexChanged);
			listPartners.SelectedIndexChanged += new EventHandler(listPartners_SelectedIndexChanged);
        }
        #endregion

		/// <summary>
		/// In View mode a picked competitor is linked in the database at once and the lists are
		/// reloaded. In Edit mode it is only added to the list box and selected, and
		/// DoSaveCompetitorsPartners writes the links when the entry is saved.
		/// </summary>
		protected void btnAssignCompetitor_Click(object sender, EventArgs e)
		{
			GlobalSetup();

			string commentData = "";

			if (TabDialog.Mode != MaxTabbedDialogMode.Edit)
			{
				// An empty value or the text "undefined" means the picker returned nothing, so no
				// link is added.
				if ((competitorKey.Value != "") && (competitorKey.Value != "undefined"))
				{

					TabDialog.oppAccess.AddCompetitorLink(CurrentOpportunity, competitorKey.Value, false, commentData);
				}
				OnContentUpdate();

				CompetitorsPartnersTab();
			}

			else
			{
				if ((competitorKey.Value != "") && (competitorKey.Value != "undefined"))
				{
					// Edit mode edits
					AbEntry anEntry = MaxData.getEntryByKey( abEntryAccess, competitorKey.Value );
					// The row gives the displayed name with city and state, and the URL-encoded
					// key used as the item value.
					object[] dataRow = CreateDataRowFromAbEntry( anEntry, false);
					string nameToShow = dataRow[0] as string;
					string uid = dataRow[1] as string;

					ListItem newItem = new ListItem(nameToShow, uid);
					listCompetitors.Items.Add(newItem);
					listCompetitors.ClearSelection();
					newItem.Selected = true;

					// The box text is stored under the previous competitor first. Selecting the
					// competitor just added then makes the next save or selection change store the
					// box text under that competitor.
					StoreCurrentCompetitorComment(PreviouslySelectedCompetitorKey);
					PreviouslySelectedCompetitorKey = Server.UrlDecode(uid);
					txtCommentsCompetitor.Text = GetComment(CompetitorCommentsHashtableSessionId, PreviouslySelectedCompetitorKey);
				}
				OnContentUpdate();
			}
			
		}
		/// <summary>
		/// Clears the remembered competitor and the comment box first, so the box text is not saved
		/// under a competitor about to be removed. With nothing selected it alerts. Otherwise Edit
		/// mode removes the item locally, while View mode deletes the link in the database and
		/// reloads.
		/// </summary>
		protected void btnUnassignCompetitor_Click(object sender, EventArgs e)
		{
            PreviouslySelectedCompetitorKey = null;
            txtCommentsCompetitor.Text = string.Empty;
            

			// An empty list only refreshes the comment box style and disables the button.
			if (listCompetitors.Items.Count == 0)
			{
                // Apply CSS style to the comment textbox
                ApplyCssStyleToCommentTextbox(txtCommentsCompetitor, listCompetitors);

				// If competitor list is empty, disable the btnUnassignCompetitor button
				EnableButton(btnUnassignCompetitor, false);
			}
			else if (listCompetitors.SelectedIndex == -1)
			{
				SessionVars.Alert(this.Page, "Please select a Competitor to unassign.");
				// Apply CSS style to the comment textbox
				ApplyCssStyleToCommentTextbox(txtCommentsCompetitor, listCompetitors);
			}
			else
			{
				GlobalSetup();

				// In Edit mode the competitor also leaves the lost-to dropdown. Both controls use
				// URL-encoded keys as values, so the selected value finds the matching item.
				if (TabDialog.Mode == MaxTabbedDialogMode.Edit)
				{
					// Update the list of competitors
                    ListItem tbl = dropdownCompetitors.Items.FindByValue(listCompetitors.SelectedItem.Value);
                    if (tbl != null)
                    {
                        dropdownCompetitors.Items.Remove(tbl);
                    }
                    listCompetitors.Items.Remove(listCompetitors.SelectedItem);
					OnContentUpdate();

					// Apply CSS style to the comment textbox
					ApplyCssStyleToCommentTextbox(txtCommentsCompetitor, listCompetitors);
				}
				else
				{
					// Update back end here
					TabDialog.oppAccess.DeleteCompetitorLink(CurrentOpportunity, Server.UrlDecode(listCompetitors.SelectedValue)) ;
					// The reload rebinds the list from the database, so the removed entry no
					// longer appears.
					CompetitorsPartnersTab();
					OnContentUpdate();
				}
			}
		}
		/// <summary>
		/// Same flow as the competitor assign handler. In View mode the link is written immediately
		/// with an empty comment. In Edit mode the partner is only added to the list box.
		/// </summary>
		protected void btnAssignPartner_Click(object sender, EventArgs e)
		{
			GlobalSetup();

			string commentData = "";

            if (TabDialog.Mode != MaxTabbedDialogMode.Edit)
			{
				if ((partnerKey.Value != "") && (partnerKey.Value != "undefined"))
				{

					TabDialog.oppAccess.AddPartnerLink(CurrentOpportunity, partnerKey.Value, false, commentData);
				}
				OnContentUpdate();			

				CompetitorsPartnersTab();
			}
			else
			{
				if ((partnerKey.Value != "") && (partnerKey.Value != "undefined"))
				{
					// Edit mode edits
					
					AbEntry anEntry = MaxData.getEntryByKey( abEntryAccess, partnerKey.Value );
					object[] dataRow = CreateDataRowFromAbEntry( anEntry, false);
					string nameToShow = dataRow[0] as string;
					string uid = dataRow[1] as string;

					// The new item is not selected and no comment is stored for it.
					ListItem newItem = new ListItem(nameToShow, uid);
					listPartners.Items.Add(newItem);
				}
				OnContentUpdate();
			}
		}
		/// <summary>
		/// Mirrors the competitor unassign handler, without comment handling and without a lost-to
		/// dropdown to update.
		/// </summary>
		protected void btnUnassignPartner_Click(object sender, EventArgs e)
		{
			if (listPartners.Items.Count == 0)
			{
				// If partner list is empty, disable the button btnUnassignPartner button
				EnableButton(btnUnassignPartner, false);
			}

			else if (listPartners.SelectedIndex == -1)
			{
				SessionVars.Alert(this.Page, "Please select a Partner to unassign.");
			}
			else
			{
				GlobalSetup();

				// In Edit mode the removal is only local.
				if (TabDialog.Mode == MaxTabbedDialogMode.Edit)
				{
					// Update the list of partners
					listPartners.Items.Remove(listPartners.SelectedItem);
					OnContentUpdate();
				}
				else
				{
					TabDialog.oppAccess.DeletePartnerLink(CurrentOpportunity, Server.UrlDecode(listPartners.SelectedValue)) ;
					OnContentUpdate();				
					// Reload the lists
					CompetitorsPartnersTab();
				}
			}
		}

		// Toolbar events
		protected void SwitchToBasicInfo(Object sender, EventArgs e)
		{
			// When the posted status converts to real status 3, the revenue typed on the status
			// panel is copied into the edit revenue box, so both panels show the same figure.
			SetPanelVisible(Panels.BasicInfo);
			if (hidStatus.Value != "")
			{
				int iStatus = OppStatus.NativeToReal(Convert.ToInt32(hidStatus.Value));
				if (iStatus == 3)
					fieldEditRevenue.Text = fieldRevenue.Text;
			}
			OnContentUpdate();
			// The progress bar shows the stage's probability value, and only when the stage list
			// is visible, meaning no scheduled strategy, and a bar was found.
			if (fieldEditStage.Visible && m_ProgBar != null)
				m_ProgBar.Percentage = Convert.ToDouble(fieldEditStage.SelectedValue);

		}
		/// <summary>
		/// Reissues the script that loads the UDF frame, since the frame's src is set only by that
		/// script.
		/// </summary>
		protected void SwitchToUDFs(Object sender, EventArgs e)
		{
			SetPanelVisible(Panels.UDFs);
			OnContentUpdate();
			UDFsTab();
		}
		/// <summary>
		/// The partner buttons are disabled on every switch to this panel, whatever
		/// CompetitorsPartnersTab set earlier in the request.
		/// </summary>
		protected void SwitchToCompetitorsPartners(Object sender, EventArgs e)
		{
			SetPanelVisible(Panels.CompetitorsPartners);

			// Always disable the partner buttons after switching between tabs
			EnableButton(btnAssignPartner, false);
			EnableButton(btnUnassignPartner, false);

			OnContentUpdate();
		}
		/// <summary>
		/// The revenue copy runs in two steps. If the stored status is not 3, the edit revenue is
		/// copied in. Then, if the posted status converts to real status 3, it is copied in as
		/// well.
		/// </summary>
		protected void SwitchToStatus(Object sender, EventArgs e)
		{
			SetPanelVisible(Panels.Status);
			OnContentUpdate();
			EnableStatusControls();
			if (CurrentOpportunity.Status.Value != 3)
                fieldRevenue.Text = fieldEditRevenue.Text;
			// new revenue field default value should be the same as revenue value in BI
			// when status has not changed    
			if (hidStatus.Value != "")
			{
				int iStatus = OppStatus.NativeToReal(Convert.ToInt32(hidStatus.Value));
				if (iStatus == 3)
					fieldRevenue.Text = fieldEditRevenue.Text;
			}
		}
        /// <summary>
        /// Shows the sales panel and loads either the strategies page or the activities page into
        /// its frame.
        /// </summary>
        protected void SwitchToSales(Object sender, EventArgs e)
        {
            SetPanelVisible(Panels.Sales);
            SalesTab();
        }

		protected void rbSelector_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The client disables the item just chosen, so it cannot be chosen again without
            // another change.
            DisableSameSelection(rbSelector.SelectedIndex);
            SalesTab();
        }

		// -------------------------------------------------------------

        private void SalesTab()
        {
            // Index 0 matches StrategyIndex after EnableSelector, so the first item shows
            // strategies.
            if (rbSelector.SelectedIndex == StrategyIndex)
            {
                // We are trying to show strategy.
                ShowStrategies();
            }
            else
            {
                ShowActivities();
            }
        }

		/// <summary>
		/// Loads the activities page into the shared ifrActivs frame and makes the frame visible.
		/// </summary>
		private void ShowActivities()
		{
			GlobalSetup();

			// The braces are doubled because this text goes through string.Format below, which
			// turns {{ and }} into single braces and keeps {0} for the URL.
			string actscript = SessionVars.ScriptEnclose(@"var ifr = document.getElementById(""ifrActivs""); if ( ifr ) {{ifr.src = ""{0}""; ifr.style.display="""";}}");
			string actSrc = "Tabs/Activities.aspx?mode={0}&key={1}";

			string mode = (TabDialog.Mode == MaxTabbedDialogMode.Edit) ? ModeEDIT : ModeVIEW;
			actSrc = string.Format(actSrc, mode, Server.UrlEncode(CurrentOpportunity.Key));
			actscript = string.Format(actscript, actSrc);

			Controls.Add(new LiteralControl(actscript));
		}

        /// <summary>
        /// Loads the strategies page into the same frame, passing the mode, the opportunity key and
        /// the posted strategy key and schedule flag.
        /// </summary>
        private void ShowStrategies()
        {
            GlobalSetup();

            string actscript = SessionVars.ScriptEnclose(@"var ifr = document.getElementById(""ifrActivs""); if ( ifr ) {{ifr.src = ""{0}""; ifr.style.display="""";}}");
            string actSrc = "Tabs/Strategies.aspx?mode={0}&key={1}&currentstrategykey={2}&isscheduled={3}";

            string mode = (TabDialog.Mode == MaxTabbedDialogMode.Edit) ? ModeEDIT : ModeVIEW;
            actSrc = string.Format(actSrc, mode, Server.UrlEncode(CurrentOpportunity.Key), Server.UrlEncode(CurrentStrategyKey.Value), Server.UrlEncode(IsScheduled.Value));
            
            // The strategies page gets the in-memory opportunity through session, including
            // changes not yet saved.
            Session["___strat__CurrentOpportunity"] = CurrentOpportunity;

            actscript = string.Format(actscript, actSrc);
            Controls.Add(new LiteralControl(actscript));
        }

		//Helper function 
		private void SetPanelVisible(Panels whichPanel)
		{
			// Every panel and tab style is reset first, so exactly one panel stays visible and one
			// tab is styled as selected.
			panelBasicInfo.Visible			= false;
			panelViewUDFs.Visible			= false;
            panelSales.Visible				= false;
			panelCompPartns.Visible			= false;
			panelStatus.Visible				= false;

			btnSubTabBI.CssClass			= "subTab";
			btnSubTabUDFs.CssClass			= "subTab";
            btnSales.CssClass				= "subTab";
			btnCompPartns.CssClass			= "subTab";
			btnStatus.CssClass				= "subTab";

			switch (whichPanel)
			{
				case Panels.BasicInfo:
					panelBasicInfo.Visible = true;
					btnSubTabBI.CssClass = "subTabSelected";
					break;

				case Panels.UDFs:
					panelViewUDFs.Visible = true;
					btnSubTabUDFs.CssClass = "subTabSelected";
					break;

                case Panels.Sales:
					panelSales.Visible = true;
                    btnSales.CssClass = "subTabSelected";
					break;

				case Panels.CompetitorsPartners:
					panelCompPartns.Visible = true;
					btnCompPartns.CssClass = "subTabSelected";
					break;

				case Panels.Status:
					panelStatus.Visible = true;
					btnStatus.CssClass = "subTabSelected";
					break;

			}
		}
        
        #region Toolbar actions
        /// <summary>
        /// Handles the dialog's toolbar actions. Update saves and marks the dialog dirty, or on
        /// failure keeps the data in Edit mode and returns false. Edit sets the mode and refreshes
        /// status and stage. Any other action clears the strategy state in session. All but a
        /// failed Update end with the base handler.
        /// </summary>
        public override bool DoAction(MaxActionEnum Action)
        {
            switch (Action)
            {
                case MaxActionEnum.Update:

                    GlobalSetup();

                    // SaveEntry shows its own alert on failure, so no message is needed here.
                    if (SaveEntry())
                    {
                        // Clear the setup, so it can be redone again (refresh).
                        GlobalSetupIsDone = false;
                        TabDialog.Dirty = true; // Cause savedialog
                    }
                    else
                    {
                        // Set to Edit Mode, so the data will not be lost ( refresh in edit mode)
                        TabDialog.Mode = MaxTabbedDialogMode.Edit;
                        // After a failed save the edit panel is forced visible and every tab is
                        // re-rendered from CurrentOpportunity, which already holds the values
                        // accepted before the failure.
                        EnableStatusControls();

                        // Refresh all UI
                        panelViewBasicInfo.Visible = false;
                        panelEditBasicInfo.Visible = true;

                        UDFsTab();
                        CompetitorsPartnersTab();
                        SalesTab();
                        StatusTab();
                        
                        // Returning here skips base.DoAction, so the failed Update does not reach
                        // the base class.
                        return(false);
                    }
                    break;

                case MaxActionEnum.Edit:

                    GlobalSetup(); // Just in case, so the Parent can be cast to MaxTabbedOpportunityDialog
                    // The mode is set to View before StatusTab and SetStageField re-render, and
                    // the base handler then handles the action.
                    TabDialog.Mode = MaxTabbedDialogMode.View;
                    StatusTab();
                    SetStageField();
                    break;

                default:   // Clear the strategy when moving to a different focus.
                    Session.Remove("___strat__CurrentStrategy");
                    Session.Remove("___strat__ScheduledStrategyDate");
                    StrategySession.clear_StrategyScheduleDate(Page);
                    break;
            }


            return (base.DoAction(Action));
        }
        #endregion

		/// <summary>
		/// Throws MandatoryFieldException when a mandatory field's box is empty. For the contact
		/// field, the "unassigned" placeholder text also counts as empty.
		/// </summary>
		private void CheckMandatory(Valraria.Data.MxField field, TextBox textbox)
		{
			if (field.Mandatory)
			{
				if ((MaxData.IsEmpty(textbox.Text)) || 
					((field.ResourceId.Equals("FLD_OPPORTUNITY_CONTACTNAME")) && (textbox.Text.Equals(m_StrMgr.GetString(-1, "FLD_OPPT_UNASSIGNED")))))
				{
					throw new MandatoryFieldException(field.FieldLabel);
				}
			}
		}

		/// <summary>
		/// Checks only fields that are both modifiable and mandatory, reading the combo box's
		/// value.
		/// </summary>
		private void CheckMandatory(Valraria.Data.MxField field, MaxComboBox combobox)
		{
			if (field.Modifiable && field.Mandatory)
			{
				if ( MaxData.IsEmpty(combobox.Value) )
				{
					throw new MandatoryFieldException(field.FieldLabel);
				}
			}
		}

		/// <summary>
		/// A disabled list is never checked. Scheduled strategies disable the next-action list, so
		/// it is not required then.
		/// </summary>
		private void CheckMandatory(Valraria.Data.MxField field, DropDownList list)
		{
			if ((list.Enabled == true) && (field.Mandatory))
			{
				if ( MaxData.IsEmpty(list.Text))
				{
					throw new MandatoryFieldException(field.FieldLabel);
				}
			}
		}

		/// <summary>
		/// Validates the edit and status inputs, copies them into CurrentOpportunity, inserts or
		/// updates it, and saves competitors, partners, UDFs and the strategy. It returns false at
		/// the first failure with an alert shown. Fields assigned before that point stay changed in
		/// the shared opportunity.
		/// </summary>
		private bool SaveEntry()
		{
			GlobalSetup();

			bool toReturn;
			// UDF definitions are reloaded before saving, and DoSaveUDF writes the Field values
			// and UserInt flags they carry.
			udfDefList = dbRead.GetUdfDefList( CurrentOpportunity.Key, true, false );
			sysUdfDefList = dbRead.GetSysUdfDefList( CurrentOpportunity.Key, true, false );

			// Check Basic Info fields
			if (fieldEditObjective.Text.Length > CurrentOpportunity.Objective.MaximumCharacters)
				return CantSave( String.Format("Too many characters in field {0}. Maximium={1}.", CurrentOpportunity.Objective.FieldLabel, CurrentOpportunity.Objective.MaximumCharacters));
			// Each text is assigned only after its length check passes. Example: with a maximum of
			// 100, 101 characters stop the save before the value is assigned.
			CurrentOpportunity.Objective.Value = fieldEditObjective.Text;

			if (fieldEditDescription.Text.Length > CurrentOpportunity.Comment.MaximumCharacters)
				return CantSave( String.Format("Too many characters in field {0}. Maximium={1}.", CurrentOpportunity.Comment.FieldLabel, CurrentOpportunity.Comment.MaximumCharacters));
			CurrentOpportunity.Comment.Value = fieldEditDescription.Text;
				
			// Check Mandatory
			try
			{
				// Checks run in order and stop at the first missing field, whose label is shown in
				// the alert.
				CheckMandatory(CurrentOpportunity.ContactName, fieldEditContact);
				CheckMandatory(CurrentOpportunity.Objective, fieldEditObjective);
				CheckMandatory(CurrentOpportunity.Product, fieldEditProduct);
				CheckMandatory(CurrentOpportunity.Category, fieldEditCategory);
				CheckMandatory(CurrentOpportunity.Comment, fieldEditDescription);
				CheckMandatory(CurrentOpportunity.CloseDate, fieldEditCloseDate);
				CheckMandatory(CurrentOpportunity.NextAction, fieldNextAction);
			}
			catch (MandatoryFieldException mfEx)
			{
                SessionVars.Alert(this.Page, mfEx.Message);
				return false;
			}

			// A picked contact key replaces the stored one. Clearing the contact box clears the
			// key even when the hidden field still holds one.
			if (hidContactKey.Value!=string.Empty)
			{
				CurrentOpportunity.ContactKey.Value=hidContactKey.Value;
			}
			if (fieldEditContact.Text == string.Empty)
			{
				CurrentOpportunity.ContactKey.Value = string.Empty;
			}

            // An empty stage value stores probability 0. The stage list is disabled when a
            // strategy is scheduled, and then the probability is left alone.
            if (fieldEditStage.Enabled && CurrentOpportunity.ProbabilityClosing.Modifiable )
            {
                if (0 < fieldEditStage.SelectedValue.Length)
                    CurrentOpportunity.ProbabilityClosing.Value = Convert.ToInt32(fieldEditStage.SelectedValue);
                else
                    CurrentOpportunity.ProbabilityClosing.Value = 0;
            }

            // Modifiability is adjusted with the same precedence as in BasicInfo_Edit. It must
            // come before the date and number saves, which skip or reject non-modifiable fields.
            if (Session["___strat__CurrentStrategy"] != null)
                TabDialog.oppAccess.AdjustFieldModifiabilityForStepCount(ref CurrentOpportunity, (OpportunityStrategy)Session["___strat__CurrentStrategy"]);
            else if (CurrentOpportunity.Strategy.Value != String.Empty)
                TabDialog.oppAccess.AdjustFieldModifiabilityForStepCount(ref CurrentOpportunity, CurrentOpportunity.Strategy.Value);
            else
                TabDialog.oppAccess.AdjustFieldModifiabilityForStepCount(ref CurrentOpportunity);
			
			// StartDate
			toReturn = SaveDate (CurrentOpportunity.StartDate, fieldStartDate);
			// Each saver has already shown an alert before returning false.
			if (!toReturn) return toReturn;

			// CurrentOpportunity.DisplayCloseDate.Value == CurrentOpportunity.CloseDate.Value unless we are forecasting.
			toReturn = SaveDate (CurrentOpportunity.CloseDate, fieldEditCloseDate);
			if (!toReturn) return toReturn;
			
			// Empty revenue or cost boxes leave the stored value as it was.
			toReturn = SaveStringAsDouble (CurrentOpportunity.ForecastRevenue, fieldEditRevenue);
			if (!toReturn) return toReturn;

			toReturn = SaveStringAsDouble (CurrentOpportunity.Cost, fieldCost);
			if (!toReturn) return toReturn;

			// Istead of the real value, we use the index value
			int realStatus = -1;
			try
			{
				// The posted native status is converted to the real code. A status that is not
				// modifiable is not written, but realStatus still drives the branches below.
				realStatus = OppStatus.NativeToReal(Convert.ToInt32(hidStatus.Value));
				if (CurrentOpportunity.Status.Modifiable)
				{
					CurrentOpportunity.Status.Value	= realStatus;
				}
			}
			catch (System.Exception ex)
			{
				return CantSave (CurrentOpportunity.Status.FieldLabel, ex);
			}

			// For real status 3 the status panel's revenue becomes the actual revenue, and the
			// forecast is set equal to it.
			if (realStatus == 3)
			{
				try 
				{
					// The culture's currency symbol and spaces are removed before parsing with the
					// current culture. Example: under en-US "$1,200.50" becomes "1,200.50", which
					// parses to 1200.5.
					if ( CurrentOpportunity.ActualRevenue.Modifiable ) CurrentOpportunity.ActualRevenue.Value   = Convert.ToDouble(fieldRevenue.Text.Replace(System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencySymbol,"").Replace(" ",""));
					if ( CurrentOpportunity.ForecastRevenue.Modifiable ) CurrentOpportunity.ForecastRevenue.Value = CurrentOpportunity.ActualRevenue.Value;
				}
				catch (System.Exception ex)
				{
					return CantSave (CurrentOpportunity.ActualRevenue.FieldLabel, ex );
				}
			}
			else if (realStatus == 4)
			{
				try 
				{
					// For real status 4 the selected lost-to competitor is stored with its key
					// URL-decoded. Selecting the empty first item stores an empty string.
					if (dropdownCompetitors.SelectedIndex != -1)
					{
						CurrentOpportunity.LostTo.Value = Server.UrlDecode(dropdownCompetitors.SelectedValue);
					}
				}
				catch (System.Exception ex)
				{
					return CantSave ("LostTo", ex);
				}
			}

			// The next action is read only while the list is enabled, which is not the case when a
			// strategy is scheduled.
			if (fieldNextAction.Enabled)
			{
				CurrentOpportunity.NextAction.Value = fieldNextAction.SelectedValue;
			}

			// Re-reads the corporate key instead of using the cached flag, so the currency is
			// stored only when a corporate currency exists at save time.
			bool bIsMultiCurrencyActive = (0 < TabDialog.oppAccess.ReadCorporateCurrencyKey().Length);
			if (fieldRevenueCurrency.Enabled)
			{
				if ( bIsMultiCurrencyActive ) 
					CurrentOpportunity.RevenueCurrencyKey.Value = fieldRevenueCurrency.SelectedValue;
			}

            // Real statuses 0, 1 and 2 skip the reason, completion comment and completion date.
            if (realStatus == 0 
            || realStatus == 1 
			|| realStatus == 2)
            {
                // Do nothing.
            }
            else
            {
                // The reason is read from the posted form, not from fieldReason's items, so a
                // value the client selected is used whether or not the server-side list holds it.
                if (Request.Form[fieldReason.UniqueID] != null && Request.Form[fieldReason.UniqueID] != "")
                {
                    try
                    {
                        CurrentOpportunity.Reason.Value = Convert.ToInt32(Request.Form[fieldReason.UniqueID]);
                    }
                    catch (System.Exception ex)
                    {
                        return CantSave(CurrentOpportunity.Reason.FieldLabel, ex);
                    }
                }

                // The comment length is checked before assignment. An empty comment leaves the
                // stored one unchanged.
                if (fieldComment.Text.Length > CurrentOpportunity.CompletionComment.MaximumCharacters)
                    return CantSave(String.Format("Too many characters in field {0}. Maximium={1}.", CurrentOpportunity.CompletionComment.FieldLabel, CurrentOpportunity.CompletionComment.MaximumCharacters));

                try
                {
                    if (fieldComment.Text != "")
                    {
                        CurrentOpportunity.CompletionComment.Value = fieldComment.Text;
                    }
                }
                catch (System.Exception ex)
                {
                        return CantSave (CurrentOpportunity.CompletionComment.FieldLabel, ex );
                }

                // The reason and comment are kept before a refused date stops the save.
                if (fieldCompletionDate.Text != "")
                {
                    try
                    {
                        // A completion date replaces CloseDate, overriding the value SaveDate took
                        // from the edit close date box.
                        CurrentOpportunity.CloseDate.DateValue = MaxData.ParseStringToMxDate(fieldCompletionDate.Text);
                    }
                    catch (System.Exception ex)
                    {
                        return CantSave("Completion Date", ex);
                    }
                }
            }


				try
				{
					// Team and leader are copied even when their lists are disabled. The selected
					// values are then the ones bound at render time.
					CurrentOpportunity.Team.Value = fieldSalesTeam.SelectedValue;
				}
				catch (System.Exception ex)
				{
					return CantSave (CurrentOpportunity.Team.FieldLabel, ex );
				}

				try
				{
					CurrentOpportunity.TeamLeader.Value = fieldOwner.SelectedValue;
				}
				catch (System.Exception ex)
				{
					return CantSave (CurrentOpportunity.TeamLeader.FieldLabel, ex );
				}

			// A strategy chosen in this session is attached to the opportunity only when it is not
			// scheduled.
			if (Session["___strat__CurrentStrategy"] != null && !StrategySession.IsStrategyScheduled(Page))
			{
				OpportunityStrategy aStrategy = (OpportunityStrategy)Session["___strat__CurrentStrategy"];
				CurrentOpportunity.Strategy.Value = aStrategy.Key;
			}

			try
			{
				// The choice between insert and update depends on whether a lookup by key finds
				// the opportunity, not on a flag.
				bool bIsNewOpportunity = IsItNewEntry();
				if (!bIsNewOpportunity)
				{
					// Existing entry
					TabDialog.oppAccess.Update(CurrentOpportunity);
					DoSaveCompetitorsPartners(false);
				}
				else
				{
					// New entry
					TabDialog.oppAccess.Insert(CurrentOpportunity);
                    // After an insert the dialog is pointed at the new entry and its key is put
                    // into session. The selector is then rebuilt for the saved entry.
                    TabDialog.AddEntryToList(CurrentOpportunity.Key);
                    TabDialog.CurrentEntry = CurrentOpportunity;
                    TabDialog.CurrentEntryKey = CurrentOpportunity.Key;
                    Session["newlyAddedEntryKey"] = CurrentOpportunity.Key;
                    EnableSelector();

					// Competitor and partner links are written only after the opportunity exists,
					// and an insert also links the visitor's parent company as a partner.
					DoSaveCompetitorsPartners(true);
				}
				// Save UDF
                if (!DoSaveUDF())
                    return false;
			}
			catch (Valraria.Data.MxMaAccessUpdateException maUEx)
			{
                // An update error whose detail starts with "#2005" is shown as a rights message.
                // Any other update error is shown with its message and detail.
                if ( maUEx.ErrorDetail.StartsWith("#2005") )
                {
                    CantSave("You do not have rights to modify this opportunity.");
                }
                else
                {
                    CantSave("Update Exception: " + maUEx.ErrorMessage + maUEx.ErrorDetail);
                }
                return false;
            }
            catch (Valraria.Data.MxException mxEx)
            {
                CantSave("Exception: " + mxEx.ErrorMessage + mxEx.ErrorDetail);
                return false;
            }
            catch (System.Exception ex)
            {
                CantSave("General exception: " + ex.ToString());
                return false;
            }


            // Save the strategy 
            try
            {
                // get_StrategyScheduleDate throws NoStrategyScheduledException when no schedule
                // date is set, so UpdateOpportunityStrategy runs only when one is set.
                DateTime current = StrategySession.get_StrategyScheduleDate(Page); // The call tests if the schedule date is set.
                if (Session["___strat__CurrentStrategy"] != null)
                    TabDialog.oppAccess.UpdateOpportunityStrategy(CurrentOpportunity, (OpportunityStrategy)Session["___strat__CurrentStrategy"]);
            }
            catch (NoStrategyScheduledException) // If no startegy is scheduled, this is thrown. Safe to ignore.
            { 
			}
			catch (Valraria.Data.MxException ex)
			{
				SessionVars.Alert(this.Page, "MxException from UpdateOpportunityStrategy: " + ex.ErrorMessage + ex.ErrorDetail);
				return false;
			}
			catch (System.Exception ex)
			{
				SessionVars.Alert(this.Page, "Exception from UpdateOpportunityStrategy: " + ex.ToString());
				return false;
			}
			finally
			{
                // The strategy session is cleared whether the strategy save succeeded, failed or
                // was skipped.
                StrategySession.Clear(Page);
            }

			// Reached only when every field, UDF and the strategy step succeeded.
			return true;
		}

		/// <summary>
		/// Makes the stored competitor links match the list box. It deletes stored links missing
		/// from the list, then adds a link for every listed competitor with its comment from the
		/// session table. On insert it also links the visitor's parent company as a partner.
		/// </summary>
		private void DoSaveCompetitorsPartners(bool bIsInsert)
		{
			// Remove unchecked completitors first

			Hashtable oKey2CommentHash = new Hashtable();
			Hashtable p = new Hashtable();
			AbEntryList oCompetitorList = TabDialog.oppAccess.ReadFullCompetitorList(CurrentOpportunity.Key, ref oKey2CommentHash);
			TabDialog.oppAccess.ReadFullPartnerList( CurrentOpportunity.Key, ref p );

			// Entries are compared by URL-encoded key against the item values.
			foreach (AbEntry oEntry in oCompetitorList)
			{
				if (!IsAbEntryInItemList(listCompetitors.Items, oEntry))
					TabDialog.oppAccess.DeleteCompetitorLink(CurrentOpportunity, oEntry);
			}

			// The text still in the comment box is stored under the last selected competitor
			// first, so comments typed without a later selection change are saved too.
			StoreCurrentCompetitorComment(PreviouslySelectedCompetitorKey);

			// Add competitors
			foreach (ListItem item in listCompetitors.Items)
			{
				// Item values are decoded back to entry keys for the lookup and for the comment
				// table, whose keys GetComment normalises with ToAbEntryKey.
				string sCompetitorKey = Server.UrlDecode(item.Value);
				AbEntry anEntry = MaxData.getEntryByKey( abEntryAccess, sCompetitorKey );
				TabDialog.oppAccess.AddCompetitorLink(CurrentOpportunity, anEntry, false, GetComment(CompetitorCommentsHashtableSessionId, sCompetitorKey));
			}

			if (bIsInsert)
			{
				// Add parent company link.
				string sComment = "";
				TabDialog.oppAccess.AddPartnerLink(CurrentOpportunity, GetVisitorParentKey(), false, sComment);
			}
		}

        /// <summary>
        /// Returns true when any item value equals the entry's URL-encoded key. The comparison is
        /// ordinal and case-sensitive.
        /// </summary>
        private bool IsAbEntryInItemList(ListItemCollection oList, AbEntry oAbEntry)
        {
            bool bFound = false;

            foreach (ListItem oItem in oList)
            {
                string sKey2 = oItem.Value;
                string sKey1 = Server.UrlEncode(oAbEntry.Key);
                if (sKey1.CompareTo(sKey2) == 0)
                {
                    bFound = true;
                    break;
                }
            }

            return bFound;
        }

		/// <summary>
		/// Returns false only when a lookup by key finds at least one opportunity. No result, or
		/// any exception, counts as a new entry.
		/// </summary>
		private bool IsItNewEntry()
		{
			try
			{
				OpportunityList forReadList = TabDialog.oppAccess.ReadList( Search.KEY(CurrentOpportunity.Key) );
				if (forReadList != null && forReadList.Count > 0) // Consider this a pre-existing Opportunity
				{
					return (false);
				}
			}
			catch
			{
				// Might be new -- keep processing
			}
			
			return (true);
		}

		/// <summary>
		/// Parses a number from a text box into a double field, after removing the culture's
		/// currency symbol and spaces. An empty box succeeds without changing the field. Values
		/// outside the field's range are rejected, and a non-modifiable field passes without being
		/// written.
		/// </summary>
		private bool SaveStringAsDouble(Valraria.Data.MxDouble dblDest, TextBox oTextBox )
		{
			if (oTextBox.Text == string.Empty) return true;

			double dblTemp = 0;
			try
			{
				dblTemp = Convert.ToDouble( oTextBox.Text.Replace(System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencySymbol,"").Replace(" ","") );
			}
			catch
			{
				return CantSave( String.Format("Unrecognizable data format in the field {0}. It has to be a number. ", dblDest.FieldLabel ) );
			}
			// Example: with a minimum of 0, the input "-5" fails with a range message naming the
			// field.
			if (dblDest.MinimumValue > dblTemp)
			{
				return CantSave( String.Format("Range validation error: {0} cannot be less than {1}. ", dblDest.FieldLabel, dblDest.MinimumValue ) );
			}
			if (dblDest.MaximumValue < dblTemp)
			{
				return CantSave( String.Format("Range validation error: {0} cannot be greater than {1}. ", dblDest.FieldLabel, dblDest.MaximumValue ) );
			}
			try
			{
				if( dblDest.Modifiable ) dblDest.Value = dblTemp;
			}
			catch (System.Exception ex)
			{
				return CantSave( dblDest.FieldLabel, ex );
			}
			return true;
		}

		private bool SaveDate(MxDateTime mxDateTime, TextBox oTextBox)
		{
            // Non-modifiable dates are skipped as a success, so read-only date boxes never block a
            // save.
            if (!mxDateTime.Modifiable)
                return true;

            if (oTextBox.Text != string.Empty)
			{
				try
				{
					mxDateTime.DateValue = MaxData.ParseStringToMxDate(oTextBox.Text);
				}
				catch (System.Exception ex)
				{
					return CantSave( mxDateTime.FieldLabel, ex );
				}
			}
			else 
			{
				try
				{
					// An empty box clears the date. If clearing throws, the error is ignored.
					mxDateTime.DateValue = System.String.Empty; 
				}
				catch {}
			}
			return true;
		}
			
		/// <summary>
		/// Writes UDF changes according to the UserInt flags on each definition. Bit 1 inserts, bit
		/// 4 deletes, and bit 2 updates, or deletes when the value is empty. Confidence rating
		/// values are then rebuilt from the edit dropdown, and system UDFs are inserted or updated.
		/// </summary>
		private bool DoSaveUDF()
		{
			if ( udfDefList != null )
			{
				foreach (UdfDefinition udfDef in udfDefList)
				{
					if (udfDef.Field != null)
					{
						// The flags are checked in order 1, 4, 2, so a definition with several
						// bits set takes only the first matching action.
						if ((udfDef.UserInt & 1) > 0)
						{
							eUdfAccess.Insert(udfDef.Field, CurrentOpportunity.Key);
						}
						else if ((udfDef.UserInt & 4) > 0)
						{
							eUdfAccess.Delete(udfDef.Field, CurrentOpportunity.Key);
						}
						else if ((udfDef.UserInt & 2) > 0)
						{
							// If the UDF field is empty, delete the entry, so the field can revert to <empty>
							bool bDelete = false;	// flag to decide to delete invalid udfs
							// Only date and string-like values are checked for emptiness. Table
							// and double UDFs are always updated under bit 2.
							switch( (UdfDataType)udfDef.DataType )
							{
								case UdfDataType.DateTime:
									if( ((Valraria.Data.MxDateTime)udfDef.Field).Value == "" )
										bDelete = true;
									break;
								case UdfDataType.Table:
									// not supported
									break;
								case UdfDataType.Double:
									// not supported
									break;
								default:
									if( ((Valraria.Data.MxString)udfDef.Field).Value == "" )
										bDelete = true;
									break;
							}
							if( bDelete )
							{
								try
								{
									// this basically means the field is totally void of value... delete entry
									eUdfAccess.Delete(udfDef.Field, CurrentOpportunity.Key);
								}
								catch (Exception ex)
								{
									CantSave("Unable to delete " + udfDef.Field.FieldName, ex);
									// The alert is shown and the exception rethrown, so
									// SaveEntry's catch blocks show a second message and return
									// false.
									throw ex;
								}
							}
							else
							{
								eUdfAccess.Update(udfDef.Field, CurrentOpportunity.Key);
							}
						}
					}			
				}
			}			
			
			// Save sys UDFs
			if ( sysUdfDefList != null )
			{
				foreach (UdfDefinition udfDef in sysUdfDefList)
				{
					if (udfDef.TypeId == 60045)	// 60045 == Confidence Rating
					{
						MxField udfField = udfDef.Field;

						// The confidence rating is always flagged for update. When it has no field
						// yet, a new empty one is created and the insert flag is set as well.
						udfDef.UserInt |= 2;

						if (udfDef.Field == null)
						{
							udfField = udfDef.NewEmptyField(true);
							udfDef.UserInt |= 1;
						}

						MxTable tbl = (MxTable) udfField;

						// The table's items are cleared and refilled with the option or options
						// whose value equals the selected one. An empty selection leaves the table
						// empty.
						tbl.Items.Clear();

						confidenceRating = UdfManager.GetMyUdfByID(sysUdfDefList, 60045); // 60045 = Confidence rating Id
						// Stops the save with an alert when the rating is mandatory and nothing is
						// selected. UDFs already written earlier in this call stay written.
						if (CurrentOpportunity.Rating.Mandatory && MaxData.IsEmpty(fieldEditConfidence.SelectedValue))
						{
							SessionVars.Alert(this.Page, "Entry cannot be saved. Field Confidence Rating is mandatory and has to be filled.");
							return false;
						}

						for (int icount=0; icount < confidenceRating.definition.Items.Count; icount++)
						{
							if (confidenceRating.definition.Items[icount].FieldValue == fieldEditConfidence.SelectedValue)
								tbl.Items.Add(confidenceRating.definition.Items[icount]);
						}
						
					}
					// Bit 1 is checked before bit 2, so a rating that was just created is inserted
					// rather than updated.
					if (udfDef.Field != null)
					{
						if ((udfDef.UserInt & 1) > 0)
						{
							eUdfAccess.Insert(udfDef.Field, CurrentOpportunity.Key);
						}
						else if ((udfDef.UserInt & 2) > 0)
						{
							eUdfAccess.Update(udfDef.Field, CurrentOpportunity.Key);
						}
					}
				}
			}			
			return true;
		}

		/// <summary>
		/// Alerts and returns false for the first UDF, in either list, that is mandatory and
		/// modifiable but has no field. The message names the folder when there is one.
		/// </summary>
		private bool CheckMandatoryUDF()
		{
			string strFldName;

			if ( udfDefList != null )
			{
				foreach (UdfDefinition udfDef in udfDefList)
				{
					if (udfDef.Mandatory && udfDef.Field == null && udfDef.Modifiable)
					{
						// The doubled backslash puts a literal \n into the alert script, which the
						// browser shows as a line break. Example: folder "Sales" and field
						// "Region" give "\nField name: [Sales/Region]".
						strFldName = "\\nField name: [";
						if (udfDef.Folder != "")
						{
							strFldName = strFldName + udfDef.Folder + "/";
						}
						strFldName = strFldName + udfDef.FieldName + "]" ;
						SessionVars.Alert(this.Page, m_StrMgr.GetString(-1, "MSG_EmptyMandatoryUDFs") + strFldName) ;
						return false;
					}
				}
			}

			if ( sysUdfDefList != null )
			{
				foreach (UdfDefinition udfDef in sysUdfDefList)
				{
					if (udfDef.Mandatory && udfDef.Field == null && udfDef.Modifiable)
					{
						strFldName = "\\nField name: [";
						if (udfDef.Folder != "")
						{
							strFldName = strFldName + udfDef.Folder + "/";
						}
						strFldName = strFldName + udfDef.FieldName + "]" ;
						SessionVars.Alert(this.Page, m_StrMgr.GetString(-1, "MSG_EmptyMandatoryUDFs") + strFldName) ;
						return false;
					}
				}
			}			
			return true;
		}

		/// <summary>
		/// Shows an alert and returns false, so callers can write return CantSave(...) in a single
		/// step.
		/// </summary>
		private bool CantSave( string fieldName, System.Exception ex )
		{
            SessionVars.Alert(this.Page, "Unable to save field \"" + fieldName + "\". Check the input. " + ex.Message);
			
			return false;
		}

		private bool CantSave( string errorMessage )
		{
            SessionVars.Alert(this.Page, errorMessage );

			return false;
		}

        /// <summary>
        /// A scheduled strategy shows the stage as read-only text and disables the stage and
        /// next-action lists. Otherwise the stage list is filled with probability options sorted by
        /// integer value, and the item whose text equals the rating is selected.
        /// </summary>
        private void SetStageField()
        {
			GlobalSetup();

            bool scheduled = StrategySession.IsStrategyScheduled(Page);
            bool notscheduled = !scheduled;

            // Set the control visibility.
            fieldEditStageReadOnly.Visible = scheduled;
            fieldEditStage.Visible         = notscheduled;

            // Visibility and enabled state are set before the null check, so they apply even when
            // there is no opportunity.
            fieldEditStage.Enabled =
            fieldNextAction.Enabled = notscheduled;

            if (CurrentOpportunity == null)
                return;

            if (scheduled)
            {
                fieldEditStageReadOnly.Text = Server.HtmlEncode(CurrentOpportunity.Rating.Value);
            }
            else
            {
                OptionList list = optAccess.ReadList(CurrentOpportunity.ProbabilityClosing, false);

                MaxData.BindOptionList(fieldEditStage, MaxData.SortOptionListByIntegerValue(list, true));
                
                // Get correct value
                ListItem found = fieldEditStage.Items.FindByText(CurrentOpportunity.Rating.Value);
                
                // When no item text equals the rating, the list keeps its default selection.
                if (found != null)
                    fieldEditStage.SelectedIndex = fieldEditStage.Items.IndexOf(found);
            }
        }

        /// <summary>
        /// Updates the bar only when it exists, a stage value is selected and no strategy is
        /// scheduled.
        /// </summary>
        private void SetProbabilityProgressBar()
        {
            if (m_ProgBar != null && !string.IsNullOrEmpty(fieldEditStage.SelectedValue) && !StrategySession.IsStrategyScheduled(Page))
                m_ProgBar.Percentage = Convert.ToDouble(fieldEditStage.SelectedValue);
        }
#region Control event routines
		/// <summary>
		/// Remembers the chosen list in session so the next load of either dropdown restores it. It
		/// then reloads the UDF lists and rebuilds the view rows.
		/// </summary>
		private void ddKeyFields_SelectedIndexChanged(object sender, System.EventArgs e)
		{
            Session["LastSelectedKeyFieldList"] = ddKeyFields.SelectedValue;
			GlobalSetup();
			// The hidden field is emptied, and the client-code string gathered while the rows are
			// rebuilt is not copied into it in this handler.
			UdfCollectionCodeHolder.Value = "";
			udfDefList = dbRead.GetUdfDefList( CurrentOpportunity.Key, true, false );
			sysUdfDefList = dbRead.GetSysUdfDefList( CurrentOpportunity.Key, true, false );
			KeyFields_View();
			OnContentUpdate();
		}
		/// <summary>
		/// Same as the view handler, but rebuilds the eight edit slots, which also resets
		/// NumberOfKUDFsToShow.
		/// </summary>
		private void ddEditKeyFields_SelectedIndexChanged(object sender, System.EventArgs e)
		{
            Session["LastSelectedKeyFieldList"] = ddEditKeyFields.SelectedValue;
			GlobalSetup();
			UdfCollectionCodeHolder.Value = "";
			udfDefList = dbRead.GetUdfDefList( CurrentOpportunity.Key, true, false );
			sysUdfDefList = dbRead.GetSysUdfDefList( CurrentOpportunity.Key, true, false );
			KeyFields_Edit();
			OnContentUpdate();
		}
		/// <summary>
		/// After the contact picker posts back with a key, the contact's name is shown and the
		/// system UDFs are reloaded. The product and category boxes are then refreshed and their
		/// pickers rewired.
		/// </summary>
		protected void btnEditContact_Click(object sender, EventArgs e)
		{
			if ((hidContactKey.Value != "") && (hidContactKey.Value != "undefined"))
			{
				GlobalSetup();
				fieldEditContact.Text = MaxData.getEntryName(MaxData.getEntryByKey( abEntryAccess, hidContactKey.Value ));
				sysUdfDefList = dbRead.GetSysUdfDefList( CurrentOpportunity.Key, true, false );

				MyUdf productUdf = UdfManager.GetMyUdfByID(sysUdfDefList, 60028); // 60028 = Product Id
				fieldEditProduct.Text = productUdf.DisplayValue;
				this.AssignUDFControls(fieldEditProduct, btnEditProduct, productUdf.definition);

				MyUdf categoryUdf = UdfManager.GetMyUdfByID(sysUdfDefList, 60025); // 60025 = Category Id
				fieldEditCategory.Text = categoryUdf.DisplayValue;
				this.AssignUDFControls(fieldEditCategory, btnEditCategory, categoryUdf.definition);
			}
		}
		/// <summary>
		/// Rebuilds the owner list for the newly selected team.
		/// </summary>
		private void fieldSalesTeam_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			LoadTeamMembers();
		}

		#region Updated saving logic
		/// <summary>
		/// Kept in ViewState so the key survives postbacks on this page without being stored in
		/// session.
		/// </summary>
		private string PreviouslySelectedCompetitorKey
		{
			get
			{
				return ViewState[PreviouslySelectedCompetitorKey_ViewStateID] as string;
			}
			set
			{
				ViewState[PreviouslySelectedCompetitorKey_ViewStateID] = value;
			}
		}
		private string PreviouslySelectedPartnerKey
		{
			get
			{
				return ViewState[PreviouslySelectedPartnerKey_ViewStateID] as string;
			}
			set
			{
				ViewState[PreviouslySelectedPartnerKey_ViewStateID] = value;
			}
		}

		/// <summary>
		/// Does nothing for a null or empty key, which is the state after an unassign or before any
		/// selection.
		/// </summary>
		private void StoreCurrentCompetitorComment(string sCompetitorKey)
		{
			if (!MaxData.IsNullOrIsEmpty(sCompetitorKey))
			{
				StoreComment(CompetitorCommentsHashtableSessionId, sCompetitorKey, txtCommentsCompetitor.Text);
			}
		}
		/// <summary>
		/// Stores a comment under the key normalised by ToAbEntryKey, replacing the comment of an
		/// existing key or adding a new one. The table is written back to session each time.
		/// </summary>
		private void StoreComment(string sHashSessionId, string sEntryKey, string sCommentText)
		{
			sEntryKey = AbEntry.ToAbEntryKey(sEntryKey);
			
			Hashtable hashKey2Comment = new Hashtable();
			// A missing session table starts as a new empty one, so the first comment creates it.
			if (Session[sHashSessionId] != null)
			{
				hashKey2Comment = (Hashtable) Session[sHashSessionId];
				foreach (string sKey in hashKey2Comment.Keys)
				{
					if (sKey == sEntryKey)
					{
						hashKey2Comment[sKey] = sCommentText;
						Session[sHashSessionId] = hashKey2Comment;
						return;
					}
				}
			}
			// Reached when no existing key matched.
			hashKey2Comment.Add (sEntryKey, sCommentText);
			Session[sHashSessionId] = hashKey2Comment;
		}
		/// <summary>
		/// Returns the stored comment for the normalised key, cut to at most 253 characters. A
		/// missing table, a missing key or a null comment gives an empty string.
		/// </summary>
		private string GetComment(string sHashSessionId, string sEntryKey)
		{
			sEntryKey = AbEntry.ToAbEntryKey(sEntryKey);

			// First search key in Session data
			if (Session[sHashSessionId] != null)
			{
				// Return comment if the key exists in dictionary
				Hashtable hashKey2Comment = new Hashtable();
				hashKey2Comment = (Hashtable) Session[sHashSessionId];
				if (hashKey2Comment.ContainsKey(sEntryKey))
				{
					string comment = hashKey2Comment[sEntryKey] as string;
					if (comment != null)
					{
						// Example: a 300-character comment returns its first 253 characters, and a
						// 40-character one is returned whole.
						int truncateValue = comment.Length;
						if (truncateValue > 253)
						{
							truncateValue = 253;
						}
						return comment.Substring(0, truncateValue);
					}

				}
			}

			// Otherwise, return empty string
			return string.Empty;
		}
		#endregion

		/// <summary>
		/// Updates the comment box's editability, stores the box text under the previously selected
		/// competitor, then shows the comment of the newly selected one and remembers its key. The
		/// order matters, since swapping the steps would file the old text under the new
		/// competitor.
		/// </summary>
		private void listCompetitors_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Apply CSS style to the comment textbox
			ApplyCssStyleToCommentTextbox(txtCommentsCompetitor, listCompetitors);

			string sCurrentSelectedCompetitorKey = Server.UrlDecode(listCompetitors.SelectedValue);

			// STEP 1: Store current comment under PreviousKey
			StoreCurrentCompetitorComment(PreviouslySelectedCompetitorKey);

			// STEP 2: Get comment for new selected competitor
			PreviouslySelectedCompetitorKey = sCurrentSelectedCompetitorKey;
			txtCommentsCompetitor.Text = GetComment(CompetitorCommentsHashtableSessionId, sCurrentSelectedCompetitorKey);
		}
		/// <summary>
		/// Partner comments are only read. Text typed in the partner box is not stored by this
		/// handler.
		/// </summary>
		private void listPartners_SelectedIndexChanged(object sender, EventArgs e)
		{
			string sCurrentSelectedPartnerKey = Server.UrlDecode(listPartners.SelectedValue);
			txtCommentsPartner.Text = GetComment(PartnerCommentsHashtableSessionId, sCurrentSelectedPartnerKey);
		}

        /// <summary>
        /// Converts the selected stage value to a percentage. It needs a progress bar to have been
        /// found in Page_Load and a non-empty numeric value.
        /// </summary>
        protected void fieldEditStage_SelectedIndexChanged(object sender, EventArgs e)
        {
            m_ProgBar.Percentage = Convert.ToDouble(fieldEditStage.SelectedValue);
        }
    }
#endregion
}
