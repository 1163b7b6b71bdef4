/*
 * Builds and saves the five-sub-tab editor used in the global edit of an opportunity: basic
 * information, user-defined fields, sales plan, competitors and partners, and status. Each
 * request, Page_Load writes client IDs into script, prepares option and address-book access, and
 * stores UDF definitions in session. On a postback it calls SaveData first, so posted control
 * values reach the dialog's shared CurrentEntry before any list is rebuilt. The sub-tab click
 * handlers call TabDialog.SaveContentData and then SetPanelVisible, which saves again and shows
 * one panel. Competitor and partner keys live in TabDialog.CompetitorsPartnersStorage, and the
 * status travels in hidStatus as a native code.
 */
using System;
using System.Threading;
using System.Web.UI;
using System.Web.UI.WebControls;
using Valraria.Data;
using HtmlControls = System.Web.UI.HtmlControls;
using WebControls = System.Web.UI.WebControls;

namespace Valraria.Employee.Dialogs.TabbedDialogs.Tabs
{
    /// <summary>
    /// "Basic Information" tab used in "Global edit" Oppurtunity dialog
    /// </summary>
    public class OpportunityGlobalEditBasicInfo : Valraria.Web.UI.MaxOpportunityGlobalEditContentControl
	{
        //Text strings for UI
		protected string interfaceStringOpptDescription = "";
		protected string interfaceStringAnalysis = "";
		protected string interfaceStringDetails = "";
		protected string interfaceStringNextAction = "";
		protected string interfaceStringCompetitors = "";
		protected string interfaceStringNameCityState = "";
		protected string interfaceStringCommentForCompetitor = "";
		protected string interfaceStringPartners = "";
		protected string interfaceStringCommentForPartner = "";
		protected string interfaceStringCurrWorkingStatus = "";
		protected string interfaceStringRevenue = "";
		protected string interfaceStringCompletionDetails = "";
        /// <summary>
        /// Status names. btnSubTabBI_Click copies one of these into fieldStatus, chosen by the real
        /// status converted from hidStatus.
        /// </summary>
        protected string interfaceStringNew = "";
        protected string interfaceStringWon = "";
        protected string interfaceStringInProgress = "";
        protected string interfaceStringLostTo = "";
        protected string interfaceStringLost = "";
        protected string interfaceStringUpdated = "";
        protected string interfaceStringAbandoned = "";
        protected string interfaceStringSuspended = "";
        /// <summary>
        /// Filled from m_RemoveStr at the end of SetInterfaceStrings, so it always matches the text
        /// given to every BindDropDownList call and to the client variable itemRemoveStr.
        /// </summary>
        protected string interfaceStringRemove = "";

        /// <summary>
        /// A typed view of the request's profile. The cast fails if Context.Profile is not a
        /// DefaultProfile.
        /// </summary>
        protected System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
        }

        /// <summary>
        /// A typed view of the running application object. The cast throws InvalidCastException
        /// unless the application class is ASP.global_asax.
        /// </summary>
        protected ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)this.Context.ApplicationInstance; }
        }

        /// <summary>
        /// Set from session in SetInterfaceStrings, which OnInit runs before Page_Load. Later
        /// lookups therefore rely on it: the sales team single-user item, the status tab date
        /// label, the unassign alerts and the messages from SaveStringAsDouble.
        /// </summary>
        Administrator.StrResourceMgr m_StrResMgr = null;  // For back compatibility with old code that used m_StrResMgr

        /// <summary>
        /// Pulls every label and button caption from the string resource manager held in
        /// Session["StringResourceManager"], always with -1 as the first argument. The session must
        /// already hold the manager, or the first GetString call fails on a null reference. The
        /// final DataBind lets binding expressions in the markup read the interface strings filled
        /// here.
        /// </summary>
        private void SetInterfaceStrings()
        {
            m_StrResMgr = (Administrator.StrResourceMgr)Session["StringResourceManager"];

            // Read first, because interfaceStringRemove below and the script variable
            // itemRemoveStr in Page_Load both copy this value.
            this.m_RemoveStr = m_StrResMgr.GetString(-1, "GEN_GLOBAL_REMOVE");

            interfaceStringOpptDescription = m_StrResMgr.GetString(-1, "GEN_OPPT_DESCRIPTION");
            interfaceStringAnalysis = m_StrResMgr.GetString(-1, "GEN_OPPT_ANALYSIS");
            interfaceStringDetails = m_StrResMgr.GetString(-1, "GEN_OPPT_DETAILS");
            interfaceStringNextAction = m_StrResMgr.GetString(-1, "GEN_OPPT_NEXT_ACTION");
            interfaceStringCompetitors = m_StrResMgr.GetString(-1, "GEN_OPPT_COMPETITOR");
            interfaceStringNameCityState = m_StrResMgr.GetString(-1, "GEN_OPPT_NAME_CITY_STATE");
            interfaceStringCommentForCompetitor = m_StrResMgr.GetString(-1, "GEN_OPPT_COMMENT_COMPETITOR");
            interfaceStringPartners = m_StrResMgr.GetString(-1, "GEN_OPPT_PARTNER");
            interfaceStringCommentForPartner = m_StrResMgr.GetString(-1, "GEN_OPPT_COMMENT_PARTNER");
            interfaceStringCurrWorkingStatus = m_StrResMgr.GetString(-1, "GEN_OPPT_CURR_WORKING_STATUS");
            interfaceStringRevenue = m_StrResMgr.GetString(-1, "GEN_OPPT_REVENUE");
            interfaceStringCompletionDetails = m_StrResMgr.GetString(-1, "GEN_OPPT_COMPLETION_DETAILS");

            btnSubTabBI.Text = m_StrResMgr.GetString(-1, "GEN_OPPT_BASIC_INFO");
            btnSubTabUDFs.Text = m_StrResMgr.GetString(-1, "GEN_OPPT_UDF_FLD");
            btnSales.Text = m_StrResMgr.GetString(-1, "GEN_OPPT_SALES_PLAN");
            // Decoded because a Button renders its Text HTML-encoded. An entity in the resource
            // text would otherwise show literally on the tab caption.
            btnCompPartns.Text = Server.HtmlDecode(m_StrResMgr.GetString(-1, "GEN_OPPT_COMPETITOR_PARTNER"));
            btnStatus.Text = m_StrResMgr.GetString(-1, "GEN_OPPT_STATUS");

            // The competitor and partner buttons share one pair of assign and unassign captions.
            btnAssignCompetitor.Text = m_StrResMgr.GetString(-1, "GEN_OPPT_ASSIGN");
            btnUnassignCompetitor.Text = m_StrResMgr.GetString(-1, "GEN_OPPT_UNASSIGN");
            btnAssignPartner.Text = m_StrResMgr.GetString(-1, "GEN_OPPT_ASSIGN");
            btnUnassignPartner.Text = m_StrResMgr.GetString(-1, "GEN_OPPT_UNASSIGN");

            interfaceStringNew = m_StrResMgr.GetString(-1, "GEN_OPPT_NEW");
            interfaceStringWon = m_StrResMgr.GetString(-1, "GEN_OPPT_WON");
            interfaceStringInProgress = m_StrResMgr.GetString(-1, "GEN_OPPT_IN_PROGRESS");
            interfaceStringLostTo = m_StrResMgr.GetString(-1, "GEN_OPPT_LOST_TO");
            interfaceStringLost = m_StrResMgr.GetString(-1, "GEN_OPPT_LOST");
            interfaceStringUpdated = m_StrResMgr.GetString(-1, "GEN_OPPT_UPDATED");
            interfaceStringAbandoned = m_StrResMgr.GetString(-1, "GEN_OPPT_ABANDONED");
            interfaceStringSuspended = m_StrResMgr.GetString(-1, "GEN_OPPT_SUSPENDED");

            interfaceStringRemove = m_RemoveStr;

            chkShowHidden.Text = m_StrResMgr.GetString(-1, "GEN_SHOW_HIDDEN_FLD");
            // Runs after every string is set, so bound expressions see the final values and not
            // the empty defaults.
            this.DataBind();
        }

        /// <summary>
        /// The sub-tab buttons switch between these two classes. SetPanelVisible resets all five to
        /// the plain class and then marks only the chosen one as selected.
        /// </summary>
        private const string CssSelectedTabClass = "subTabSelected";
        private const string CssTabClass = "subTab";
        /// <summary>
        /// Value of the extra sales team item inserted in ShowBasicInfoTab. It sits at index 1, and
        /// ShowLeaders treats that index as "current user only".
        /// </summary>
        private const string SingleUserValue = "__SingleUserValue__";
        /// <summary>
        /// Mode sent in the Strategies.aspx query string. ShowSalesTab always passes this edit
        /// value.
        /// </summary>
        private const string ModeEDIT = "edit";
        private const string ModeVIEW = "view";

        protected HtmlControls.HtmlInputHidden UdfCollectionCodeHolder;
        protected HtmlControls.HtmlInputHidden CurrentServerDate;
        /// <summary>
        /// Its client ID is declared to script in Page_Load, next to the other revenue and strategy
        /// holders.
        /// </summary>
        protected HtmlControls.HtmlInputHidden CurrentRevenue;

        // Sub tab buttons
        protected WebControls.Button btnSubTabBI;
        /// <summary>
        /// Visibility comes from the user's rights in SecurityAccess. SetPanelVisible swaps the CSS
        /// class.
        /// </summary>
        protected WebControls.Button btnSubTabUDFs;
        protected WebControls.Button btnSales;
        protected WebControls.Button btnCompPartns;
        protected WebControls.Button btnStatus;

        // "Basic Information" tab UI
        protected HtmlControls.HtmlInputHidden hidContactKey;
        /// <summary>
        /// Client side, the contact picker writes the chosen key here; Page_Load hands it this
        /// control's client ID. btnPickupContact_Click then reads it, ignoring "" and "undefined".
        /// </summary>
        protected HtmlControls.HtmlInputHidden SelectedContactKey;
        protected WebControls.Label labelContact;
        protected WebControls.DropDownList ddlContactName;
        protected WebControls.Button btnPickupContact;
        protected WebControls.Label labelObjective;
        protected Valraria.Web.UI.MaxCombo2 mcbObjective;
        protected WebControls.Label labelProduct;
        protected WebControls.TextBox fieldProduct;
        protected WebControls.Button btnProduct;
        protected WebControls.Label labelCategory;
        protected WebControls.TextBox fieldCategory;
        protected WebControls.Button btnCategory;
        protected WebControls.Label labelDescription;
        protected WebControls.TextBox fieldDescription;
        protected HtmlControls.HtmlInputButton btnPickupDesc;
        protected WebControls.Label labelStage;
        protected WebControls.DropDownList fieldStage;
        protected WebControls.Label labelConfidence;
        protected WebControls.DropDownList fieldConfidence;
        protected WebControls.Label labelStatus;
        protected WebControls.TextBox fieldStatus;
        protected WebControls.Label labelRevenueCurrency;
        protected WebControls.DropDownList fieldRevenueCurrency;
        protected WebControls.Label labelStartDate;
        /// <summary>
        /// Holds the start date for the client-side clear-date script, which finds it through the
        /// ddlStartDateCtrlID and hidStartDateValueCtrlID variables.
        /// </summary>
        protected HtmlControls.HtmlInputHidden hidStartDateValue;
        protected WebControls.DropDownList ddlStartDate;
        protected WebControls.TextBox fieldStartDate;
        protected WebControls.PlaceHolder StartDateCalendarButton;        
        protected WebControls.Label labelCloseDate;
        protected HtmlControls.HtmlInputHidden hidCloseDateValue;
        protected WebControls.DropDownList ddlCloseDate;
        protected WebControls.Label labelNextAction;
        protected WebControls.DropDownList fieldNextAction;
        protected WebControls.Label labelRevenue;
        protected Valraria.Web.UI.MaxCombo2 mcbRevenue;
        protected WebControls.TextBox fieldRevenue;
        protected WebControls.Label labelCost;
        protected Valraria.Web.UI.MaxCombo2 mcbCost;
        protected WebControls.TextBox fieldCost;
        protected WebControls.Label labelSalesTeam;
        protected WebControls.DropDownList fieldSalesTeam;
        protected WebControls.Label labelOwner;
        protected WebControls.DropDownList fieldOwner;


        protected WebControls.Panel panelBasicInfo;

        // "User defined fields" tab UI
        protected WebControls.Table tblUdfContent;
        protected WebControls.TreeView tvwUdfs;
        protected WebControls.TableCell cellTreeView;
        protected WebControls.Table tblUdfTreeView;
        protected WebControls.TableCell cellUdf;
        protected WebControls.TableRow ContentRow;
        protected WebControls.Table tblUdfContent2;
        protected WebControls.CheckBox chkShowHidden;
        protected WebControls.Panel panelViewUDFs;

        // "Sales plan" tab UI
        protected HtmlControls.HtmlInputHidden CurrentStrategyKey;
        /// <summary>
        /// Sent URL-encoded to Strategies.aspx as the isscheduled parameter, next to
        /// CurrentStrategyKey.
        /// </summary>
        protected HtmlControls.HtmlInputHidden IsScheduled;
        protected WebControls.Panel panelSales;

        // "Competitor & Partner" tab UI
        protected HtmlControls.HtmlInputHidden competitorKey;
        protected HtmlControls.HtmlInputHidden partnerKey;
        protected WebControls.ListBox listCompetitors;
        protected WebControls.Button btnAssignCompetitor;
        protected WebControls.Button btnUnassignCompetitor;
        protected WebControls.TextBox txtCommentsCompetitor;
        protected WebControls.ListBox listPartners;
        protected WebControls.Button btnAssignPartner;
        protected WebControls.Button btnUnassignPartner;
        protected WebControls.TextBox txtCommentsPartner;
        protected WebControls.Panel panelCompPartns;

        // "Status" tab UI
        protected HtmlControls.HtmlInputHidden hidStatus;
        /// <summary>
        /// Reset to "false" each time ShowStatusTab builds the status tab.
        /// </summary>
        protected HtmlControls.HtmlInputHidden hidAlreadyClosed;
        /// <summary>
        /// Short-date text of the completion date, written by btnSubTabBI_Click. ShowBasicInfoTab
        /// appends it to the close date list, and btnStatus_Click parses it back into the
        /// completion date.
        /// </summary>
        protected HtmlControls.HtmlInputHidden hidCloseDate;
        protected HtmlControls.HtmlInputHidden hidPreviousComment;
        protected WebControls.Label labelStatusRevenue;
        /// <summary>
        /// Its client ID is declared to script in Page_Load. The server code here never reads or
        /// writes its value.
        /// </summary>
        protected WebControls.HiddenField hidRevenue_Status;
        protected WebControls.TextBox fieldStatusRevenue;
        protected WebControls.DropDownList dropdownCompetitors;
        protected WebControls.Label labelCompletionDate;
        protected Valraria.Web.UI.MaxDatePicker fieldCompletionDate;
        protected WebControls.Label labelReason;
        protected WebControls.DropDownList fieldReason;
        protected WebControls.Label labelComment;
        protected WebControls.TextBox fieldComment;
        protected WebControls.Panel panelStatus;

        /// <summary>
        /// Created again on every Page_Load from the master and the login string. The handlers that
        /// run after load use this instance.
        /// </summary>
        private Valraria.Data.OptionAccess optAccess;
        private Valraria.Data.AbEntryAccess abAccess;


        /// <summary>
        /// Reference to the dialog's CurrentEntry. ShowBasicInfoTab fetches it only when it is
        /// still null, while the competitor and status tabs fetch it again each time they are
        /// built.
        /// </summary>
        private Valraria.Data.Opportunity CurrentOpportunity;

        /// <summary>
        /// Runs on every request in a fixed order: create data access, emit client IDs, cache the
        /// user list, publish UDF definitions, apply rights, save posted data, reload stored data
        /// on a window switch, rebuild the basic info tab and owners, and finally emit the reason
        /// lists.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Created first, because the contact restore in RestoreTabViewState_BI and the picker
            // handlers read entry names through it.
            abAccess = TabDialog.Master.CreateAbEntryAccess(TabDialog.LoginString);

            //Declare client ids for use in JavaScript functions
            Response.Write("<script language=\"JavaScript\">");
            // Writes global JavaScript variables that hold server-generated client IDs, so the
            // status, description and date scripts can find the controls. Response.Write during
            // load puts this block ahead of the rendered markup.
            Response.Write("var fieldRevenue_Status = '" + fieldStatusRevenue.ClientID + "';");
            Response.Write("var dropdownCompetitors = '" + dropdownCompetitors.ClientID + "';");
            Response.Write("var fieldCompletionDate = '" + fieldCompletionDate.ClientID + "';");
            Response.Write("var fieldReason = '" + fieldReason.ClientID + "';");
            Response.Write("var fieldComment = '" + fieldComment.ClientID + "';");
            Response.Write("var hidStatus = '" + hidStatus.ClientID + "';");
            Response.Write("var hidAlreadyClosed = '" + hidAlreadyClosed.ClientID + "';");
            Response.Write("var hidPreviousComment = '" + hidPreviousComment.ClientID + "';");
            Response.Write("var hidCloseDate= '" + hidCloseDate.ClientID + "';");
            // The remove text is placed as-is between single quotes.
            Response.Write("var itemRemoveStr = '" + m_RemoveStr + "';");
            //UI of Clear date control for description
            Response.Write("var btnPickupDescID = '" + btnPickupDesc.ClientID + "';");
            Response.Write("var fieldDescriptionID = '" + fieldDescription.ClientID + "';");
            //UI of Clear date control for close date
            Response.Write("var ddlCloseDateCtrlID= '" + ddlCloseDate.ClientID + "';");
            Response.Write("var hidCloseDateValueCtrlID= '" + hidCloseDateValue.ClientID + "';");
            //UI of Clear date control for start date
            Response.Write("var ddlStartDateCtrlID= '" + ddlStartDate.ClientID + "';");
            Response.Write("var hidStartDateValueCtrlID= '" + hidStartDateValue.ClientID + "';");

            Response.Write("</script>");

            // The declarations are written straight to the response, the same way as the script
            // block above.
            Response.Write(SessionVars.ClientIDDeclaration(hidRevenue_Status));
            Response.Write(SessionVars.ClientIDDeclaration(CurrentStrategyKey));
            Response.Write(SessionVars.ClientIDDeclaration(IsScheduled));
            Response.Write(SessionVars.ClientIDDeclaration(CurrentRevenue));
            //UI of Clear date control (end)
            
            optAccess = TabDialog.Master.CreateOptionAccess(TabDialog.LoginString);
            // Gives optAccess the sorted user list cached from the previous request, then stores
            // back what it now holds, so the list carries across requests. On the first request
            // the session value is still null.
            optAccess.SetSortedUserList(Session["__optionAccessUserCache"]);
            Session["__optionAccessUserCache"] = optAccess.GetSortedUserList();

            // Set up session variable with the regular (not system) UDF definitions
            string SessionID = Valraria.Employee.Dialogs.UDF.UDFSessionID.DefineUDFSessionID(TabDialog.CurrentEntryKey);
            Session[SessionID] = this.TabDialog.RegularUDFs;
            Session[SessionID + "_sys"] = this.TabDialog.SystemUDFs;

            // Sets tab and panel visibility before any tab is built. ShowBasicInfoTab depends on
            // it, since it returns early when btnSubTabBI is hidden.
            SecurityAccess();

            // Each postback writes the posted values into the shared entry before anything is
            // rebound. Doing it later would read controls that have already been reset. A tab
            // switched to has nothing posted: its stored values are restored below.
            if (Custom_IsPostBack)
				// No validation needed
				SaveData();
			
			// The onclick is attached only on a first load or a window switch. WebControl
			// attributes are kept in view state, so it survives later postbacks.
			if( !IsPostBack || TabDialog.IsWindowSwitch )
			{
                // A fresh Opportunity is created only to supply the ParentKey passed as the
                // picker's first argument.
                Valraria.Data.Opportunity opp = new Valraria.Data.Opportunity();
                btnPickupContact.Attributes.Add("onclick",
                    string.Format("return OpenContactIndividualPickerDlg('{0}', '{1}');",
                                    opp.ParentKey, SelectedContactKey.ClientID));
			}

			// On a window switch the stored values are pushed back into the controls: hidden
			// holders first, then the editable fields. The owner list is rebuilt, and the basic
			// info click is simulated so the completion-date sync runs and the basic info panel
			// shows.
			if( TabDialog.IsWindowSwitch )
			{
				// Load the hidden controls data
				LoadDialogHiddenControlsData();

				// If this tab is getting loaded, load all of it's user controls with data
				LoadDialogData();

                ShowLeaders();

				btnSubTabBI_Click(null, null);
			}

			// On a first load the tab is only built. On a postback the lists are rebuilt empty,
			// refilled from storage by RestoreTabViewState_BI, and then the owners are rebuilt.
			if( !IsPostBack )
			{
				ShowBasicInfoTab();
                ShowLeaders();
			}
			else
			{
				ShowBasicInfoTab();
                RestoreTabViewState_BI();
                ShowLeaders();
                // Restored again because ShowLeaders clears and refills fieldOwner after
                // RestoreTabViewState_BI has set it. Without this the owner selection would fall
                // back to the current user.
                RestoreCtrlValue(fieldOwner);
            }

            // Runs last so the reason script sees the posted or stored reason value.
            PrepareReasonsLists();
        }

		/// <summary>
		/// Disable or enable entire blocks
		/// </summary>
		private void SecurityAccess()
		{
			// Every sub tab except UDFs needs OpportunityModify. The UDF tab needs either
			// UdfInsert or UdfModify.
			btnSubTabBI.Visible		= this.TabDialog.CurrentUser.Rights.OpportunityModify.Value;
			btnSubTabUDFs.Visible	= this.TabDialog.CurrentUser.Rights.UdfInsert.Value || 
				this.TabDialog.CurrentUser.Rights.UdfModify.Value;
			btnSales.Visible		= this.TabDialog.CurrentUser.Rights.OpportunityModify.Value;
			btnStatus.Visible		= this.TabDialog.CurrentUser.Rights.OpportunityModify.Value;
			btnCompPartns.Visible	= this.TabDialog.CurrentUser.Rights.OpportunityModify.Value;

			// Without modify rights the basic info panel is hidden as well as its button.
			if( !this.TabDialog.CurrentUser.Rights.OpportunityModify.Value )
			{
				panelBasicInfo.Visible	= false;
			}

			// A user with UDF rights but no modify right gets the UDF tab already selected and
			// filled, since it is the only tab left.
			if( btnSubTabUDFs.Visible && !this.TabDialog.CurrentUser.Rights.OpportunityModify.Value)
			{
				panelViewUDFs.Visible		= true;
				btnSubTabUDFs.CssClass		= CssSelectedTabClass;
				ShowUDFsTab();
			}
		}

        /// <summary>
        /// Load all Hidden fields for this user control (excluding ones instantiated by the base class) with data.
        /// </summary>
        private void LoadDialogHiddenControlsData()
        {
            // MainContentDataStorage may be null, for example before anything was saved, and then
            // nothing is loaded.
            System.Collections.Hashtable htTabData = this.TabDialog.MainContentDataStorage;
            if (htTabData != null)
            {
                foreach (object key in htTabData.Keys)
                {
                    // Each stored key is offered to each of the three hidden controls, so every
                    // key is compared with every control.
                    LoadControlData(key as string, hidContactKey, htTabData);
                    LoadControlData(key as string, CurrentStrategyKey, htTabData);
                    LoadControlData(key as string, hidStatus, htTabData);
                }
            }
        }

        /// <summary>
        /// Load all controls for this user control (excluding ones instantiated by the base class) with data.
        /// </summary>
        private void LoadDialogData()
        {
            // Same pattern as the hidden-field load, for the editable basic info controls. Work
            // grows as stored keys times controls.
            System.Collections.Hashtable htTabData = this.TabDialog.MainContentDataStorage;
            if (htTabData != null)
            {
                foreach (object key in htTabData.Keys)
                {
                    LoadControlData(key as string, mcbObjective, htTabData);
                    LoadControlData(key as string, fieldDescription, htTabData);
                    LoadControlData(key as string, fieldRevenue, htTabData);
                    LoadControlData(key as string, fieldCost, htTabData);
                    LoadControlData(key as string, ddlStartDate, htTabData);
                    LoadControlData(key as string, ddlCloseDate, htTabData);
                    LoadControlData(key as string, fieldRevenueCurrency, htTabData);

                    LoadControlData(key as string, fieldStage, htTabData);
                    LoadControlData(key as string, fieldConfidence, htTabData);
                    LoadControlData(key as string, fieldNextAction, htTabData);
                    LoadControlData(key as string, fieldStage, htTabData);
                    LoadControlData(key as string, fieldSalesTeam, htTabData);
                    LoadControlData(key as string, fieldOwner, htTabData);
                }
            }
        }

        private void ShowBasicInfoTab()
        {
            // Nothing is built when the user may not see the basic info tab.
            if (!btnSubTabBI.Visible) return;

            // Fetched only once per request. The status and competitor tabs fetch CurrentEntry
            // again themselves.
            if (CurrentOpportunity == null)
                CurrentOpportunity = ((Valraria.Web.UI.MaxTabbedOpportunityDialog)this.TabDialog).CurrentEntry;

            /// labelList
            labelContact.Text = CurrentOpportunity.ContactName.FieldLabel + ":";

            // Every label text is the field's own label from the entry followed by a colon.
            labelObjective.Text = CurrentOpportunity.Objective.FieldLabel + ":";

            labelProduct.Text = CurrentOpportunity.Product.FieldLabel + ":";

            labelCategory.Text = CurrentOpportunity.Category.FieldLabel + ":";

            labelDescription.Text = CurrentOpportunity.Comment.FieldLabel + ":";

            labelStage.Text = CurrentOpportunity.Rating.FieldLabel + ":";

            labelConfidence.Text = "Confidence Rating:";
			
            labelStatus.Text = CurrentOpportunity.Status.FieldLabel + ":";
            
			labelStartDate.Text = CurrentOpportunity.StartDate.FieldLabel + ":";
 
			labelCloseDate.Text = CurrentOpportunity.CloseDate.FieldLabel + ":";

			labelRevenue.Text = CurrentOpportunity.ActualRevenue.FieldLabel + ":";

			labelRevenueCurrency.Text = CurrentOpportunity.CorporateActualRevenue.FieldLabel + ":";

            labelCost.Text = CurrentOpportunity.Cost.FieldLabel + ":";

            labelSalesTeam.Text = CurrentOpportunity.Team.FieldLabel + ":";

            labelOwner.Text = CurrentOpportunity.TeamLeader.FieldLabel + ":";


            ShowContactName();

            // Preare dropdowns for Contact name, Objective, Confedence rating, Next action, Revenue $, Start date, Close date

            Data.Opportunity oppDummy = new Data.Opportunity();
            ((Valraria.Web.UI.MaxTabbedOpportunityDialog)TabDialog).oppAccess.RefreshMandatoryFieldProperty(oppDummy);
            // oppDummy is a blank Opportunity used only to learn mandatory flags and labels. The
            // server refreshes its mandatory flags, the confidence UDF definition adds its own
            // flag, and labels come from the address book key in Session["CurrentAddressBookKey"],
            // which must be set or ToString fails.
            oppDummy.SetBasicFieldMandatoryProperty(
                UdfManager.GetMyUdfByID(this.TabDialog.SystemUDFs, 60045).definition);
            oppDummy.SetFieldLabels(Session["CurrentAddressBookKey"].ToString());

            bool bMandatory = oppDummy.Comment.Mandatory;
            // The description's clear control is disabled when the description is mandatory, so a
            // required field cannot be emptied.
            btnPickupDesc.Disabled = bMandatory;

            // Contact name drop down list
            bMandatory = oppDummy.ContactName.Mandatory;
            // In each binding below, the flag after the constant true is the inverse of the
            // mandatory flag. A mandatory field is therefore bound with it off, and an optional
            // one with it on.
            GlobalEditHelper.BindDropDownList(ddlContactName, null, bMandatory,
                true, bMandatory ? false : true, optAccess, m_RemoveStr);

            // Objective drop down list
			bMandatory = oppDummy.Objective.Mandatory;
			// Objective list, bound from the blank opportunity's Objective field with the same
			// remove text.
			GlobalEditHelper.BindDropDownList(mcbObjective, oppDummy.Objective, bMandatory,
				true, bMandatory ? false : true, optAccess, m_RemoveStr);

            // Business probability drop down list
            Valraria.Employee.MyUdf probabilityUdf =
                Valraria.Employee.UdfManager.GetMyUdfByID(this.TabDialog.SystemUDFs,
                60045);
            // The confidence list is bound from the system UDF with ID 60045, read through its
            // TypeId and the system UDF collection, not through optAccess.
            bMandatory = probabilityUdf.definition.Mandatory;
            GlobalEditHelper.BindDropDownList(fieldConfidence, probabilityUdf.definition.TypeId, bMandatory,
                true, bMandatory ? false : true, this.TabDialog.SystemUDFs, m_RemoveStr);

            // Next action drop down list
            bMandatory = oppDummy.NextAction.Mandatory;
			// Next action list, bound from the blank opportunity's NextAction field.
			GlobalEditHelper.BindDropDownList( fieldNextAction, oppDummy.NextAction, bMandatory,
				true, bMandatory ? false : true, optAccess, m_RemoveStr);         

            // Revenue drop down list 
			bMandatory = true;
			// Revenue is always bound as mandatory, whatever the field's own flag says.
			GlobalEditHelper.BindDropDownList(mcbRevenue, oppDummy.ActualRevenue, bMandatory,
				true, bMandatory ? false : true, optAccess, m_RemoveStr);

			           
			// Start date drop down list 
			bMandatory = false;
			// Start date is always bound as optional, with the last flag fixed to true.
			GlobalEditHelper.BindDropDownList(ddlStartDate, oppDummy.StartDate, bMandatory,
				true, true, optAccess, m_RemoveStr);

            // Close date drop down list 
            bMandatory = oppDummy.CloseDate.Mandatory;
            // Close date uses its real mandatory flag.
            GlobalEditHelper.BindDropDownList(ddlCloseDate, oppDummy.CloseDate, bMandatory,
                true, bMandatory ? false : true, optAccess, m_RemoveStr);

            // A completion date synced earlier by btnSubTabBI_Click is kept in hidCloseDate. It is
            // appended here, so the rebuilt close date list still offers it.
            if (!string.IsNullOrEmpty(hidCloseDate.Value))
            {
                ddlCloseDate.Items.Add(hidCloseDate.Value);
            }

            ///fields
            Valraria.Employee.MyUdf productUdf =
               Valraria.Employee.UdfManager.GetMyUdfByID(this.TabDialog.SystemUDFs,
                 60028);

            Valraria.Employee.MyUdf categoryUdf =
                Valraria.Employee.UdfManager.GetMyUdfByID(this.TabDialog.SystemUDFs,
                60025);

			// The product button opens the table UDF editor for the product UDF. The arguments are
			// the entry key, the UDF key, the mode, the product box, and the URL-encoded category
			// key with the category box, so a choice can fill both text boxes.
			fieldProduct.Text = productUdf.DisplayValue;
			string script = "return ShowTableUDFValue('{0}', '{1}', 'edit', '{2}', '{3}', '{4}');";
			script = string.Format(script, this.TabDialog.CurrentEntryKey,
					productUdf.definition.Key, fieldProduct.ClientID,
					Server.UrlEncode(categoryUdf.definition.Key), fieldCategory.ClientID);
			btnProduct.Attributes.Add( "onclick", script);

            fieldCategory.Text = categoryUdf.DisplayValue;
			// The category button uses the same client function with only the category UDF and its
			// own text box.
			script = string.Format("return ShowTableUDFValue('{0}', '{1}', 'edit', '{2}');",
					this.TabDialog.CurrentEntryKey, categoryUdf.definition.Key,
						fieldCategory.ClientID);
			btnCategory.Attributes.Add( "onclick", script);



			// Stage options are sorted by their integer values, and a blank first item means "no
			// change". SaveData's integer conversion then fails on that blank and leaves
			// ProbabilityClosing as it was.
			OptionList optlst = optAccess.ReadList(oppDummy.ProbabilityClosing);
			MaxData.BindOptionList( fieldStage, MaxData.SortOptionListByIntegerValue(optlst, true));
			fieldStage.Items.Insert(0, string.Empty);

            optlst = optAccess.ReadList(oppDummy.RevenueCurrencyKey);
            // Cleared first: the tab is built on every request, and an empty list is not rebound.
            fieldRevenueCurrency.Items.Clear();
            MaxData.BindOptionList(fieldRevenueCurrency, optlst);
            fieldRevenueCurrency.Items.Insert(0, string.Empty);

			// Deal with "Revenue Currency!
			bool showCurrency = ( 0 < ((Valraria.Web.UI.MaxTabbedOpportunityDialog)this.TabDialog).oppAccess.ReadCorporateCurrencyKey().Length );
			fieldRevenueCurrency.Visible = showCurrency;
			labelRevenueCurrency.Visible = showCurrency;


        
                       
			// Read sales team list (cleared first, as the currency list)
			fieldSalesTeam.Items.Clear();
			MaxData.BindOptionList(fieldSalesTeam, ((Valraria.Web.UI.MaxTabbedOpportunityDialog)this.TabDialog).oppAccess.ReadSalesTeamList());
			fieldSalesTeam.Items.Insert(0, new System.Web.UI.WebControls.ListItem(m_StrResMgr.GetString(-1, "MNU_OPPT_SINGLE_USER"), SingleUserValue));

			fieldSalesTeam.Items.Insert(0, string.Empty);
			
		}

        private void ShowContactName()
        {

        }

        /// <summary>
        /// Rebuilds the owner list from the selected sales team. For example, with items [blank,
        /// single user, TeamA] and TeamA selected (index 2), the owner list is enabled, filled with
        /// TeamA's users, and the current user is selected if listed. Index 0 leaves the list empty
        /// and disabled, and index 1 shows only the current user.
        /// </summary>
        private void ShowLeaders()
        {
            string salestm = string.Empty;
			
			// Starts disabled and empty, so each return below leaves a consistent state.
			fieldOwner.Enabled = false;
			fieldOwner.CssClass = "toolbar_entry_disabled";

			fieldOwner.Items.Clear();
						
			// Also covers SelectedIndex -1, when the team list has no selection.
			if( fieldSalesTeam.SelectedIndex < 1 )		// default selected
			{
				return;
			}

			bool bAllowModifyOtherUserPrivateEntries = this.TabDialog.CurrentUser.Rights.AllowModifyOtherUsersPrivateEntries.Value;

			// Initial display?
			if(fieldSalesTeam.SelectedIndex == 1)
			{
                // Single-user mode: the only owner is the current user, shown by display name and
                // keyed by the user key.
                Valraria.Data.UserAccess UserAccessObject = TabDialog.Master.CreateUserAccess(TabDialog.LoginString);

				fieldOwner.Items.Insert(0, new ListItem(MaxData.GetUserDisplayNameByKey(this.Page, UserAccessObject, this.TabDialog.CurrentUser.Key), this.TabDialog.CurrentUser.Key));
				fieldOwner.Enabled = false;
				fieldOwner.CssClass = "toolbar_entry_disabled";
				return;
			}

			// If it's not the initial selection, see if we need an OptionList
			salestm = fieldSalesTeam.SelectedValue;
			if(salestm == SingleUserValue) {
				salestm = string.Empty;
			}

			if( fieldSalesTeam.SelectedIndex == 1)
			{
				fieldOwner.Enabled = false;
				fieldOwner.CssClass = "toolbar_entry_disabled";
			}
			else{			
				fieldOwner.CssClass = "toolbar_entry";
				fieldOwner.Enabled = true;
			}

			// Reads the users of the selected team. Clearing SelectedIndex first keeps an earlier
			// selection from applying to the newly bound items.
			OptionList optlst = ((Valraria.Web.UI.MaxTabbedOpportunityDialog)this.TabDialog).oppAccess.ReadUserList(salestm);			
			fieldOwner.SelectedIndex = -1;
			MaxData.BindOptionList(fieldOwner, optlst);

			// The current user is preselected only when the team contains them. Otherwise the
			// first bound user is the default.
			ListItem currentItem = fieldOwner.Items.FindByValue( this.TabDialog.CurrentUser.Key);
			if( currentItem != null )
			{
				currentItem.Selected = true;
			}
        }


        /// <summary>
        /// UDFs
        /// </summary>
        private void ShowUDFsTab()
        {
            // Draws the regular UDFs into the tree view for the current entry, including hidden
            // ones when chkShowHidden is checked. chkShowHidden_CheckedChanged repeats this same
            // call.
            GlobalEditHelper tabHelper = new GlobalEditHelper(this.Server, Page);
            tabHelper.DisplayUdf(tvwUdfs, this.TabDialog.RegularUDFs, 
                chkShowHidden.Checked, ((Valraria.Web.UI.MaxTabbedDialog)this.TabDialog).CurrentEntryKey);
        }

        /// <summary>
        /// Sales plan
        /// </summary>
        string m_RemoveStr;

        private void ShowSalesTab()
        {
			// The doubled braces are string.Format escapes, so only {0} is replaced with the URL.
			// The emitted script points the iframe ifrActivs at the sales plan page and makes it
			// visible if it exists.
			string script = SessionVars.ScriptEnclose(@"var ifr = document.getElementById(""ifrActivs""); if ( ifr ) {{ifr.src = ""{0}""; ifr.style.display="""";}}");
            string url = @"Tabs/Strategies.aspx?mode={0}&key={1}&currentstrategykey={2}&isscheduled={3}&geMode=1";
            string mode = ModeEDIT;
            
            // Entry key, strategy key and schedule flag are URL-encoded into the query string, and
            // geMode=1 is always added.
            url = string.Format(url, mode, Server.UrlEncode(((Valraria.Web.UI.MaxTabbedDialog)this.TabDialog).CurrentEntryKey), Server.UrlEncode(CurrentStrategyKey.Value), Server.UrlEncode(IsScheduled.Value));

            script = string.Format(script, url);
			// Added at the end of the control's children, so the script follows the panel markup
			// it refers to.
			Controls.Add( new LiteralControl(script));

        }
        
        #region Competitors & Partners
        /// <summary>
        /// Competitors & Partners
        /// </summary>
        /// <returns></returns>
        private void ShowCompetitorsPartnersTab()
        {
            // The entry is fetched again each time this tab is built, rather than reusing a cached
            // one.
            CurrentOpportunity = ((Valraria.Web.UI.MaxTabbedOpportunityDialog)this.TabDialog).CurrentEntry;

            // The onclick stores the picker's return value in competitorKey, then returns true so
            // the postback still reaches btnAssignCompetitor_Click.
            btnAssignCompetitor.Attributes.Add("onclick", "GBI('" + competitorKey.ClientID + "').value=openCompetitorPicker();return true;");

            // Two-column table. Name holds the display text and Key the URL-encoded address book
            // key.
            System.Data.DataTable dtCompetitors = new System.Data.DataTable("Competitors");            
            System.Data.DataColumn[] columns = new System.Data.DataColumn[] 
                    {new System.Data.DataColumn("Name"),
                            new System.Data.DataColumn("Key")};
            dtCompetitors.Columns.AddRange(columns);

            // Null when no competitor keys are stored; the list then binds empty.
            AbEntryList lstCompetitors = GetAbEntryListByKeyList(this.TabDialog.CompetitorsPartnersStorage.Competitors);
            if (lstCompetitors != null)
            {                
                foreach (Data.AbEntry entry in lstCompetitors)
                {
                    // false asks for name plus city and state, unlike the status dropdown, which
                    // shows names only.
                    dtCompetitors.Rows.Add(CreateDataRowFromAbEntry(entry, false));
                }
            }

            listCompetitors.DataSource = dtCompetitors.DefaultView;
            listCompetitors.DataValueField = "Key";
            listCompetitors.DataTextField = "Name";
            listCompetitors.DataBind();

			btnAssignPartner.Attributes.Add("onclick", "GBI('" + partnerKey.ClientID + "').value=openPartnerPicker();return true;");
        
			// The same variable is reused for a new partners table with the same columns.
			dtCompetitors = new System.Data.DataTable("Partners");            
			columns = new System.Data.DataColumn[] 
					{new System.Data.DataColumn("Name"),
							new System.Data.DataColumn("Key")};
			dtCompetitors.Columns.AddRange(columns);

			AbEntryList lstPartners = GetAbEntryListByKeyList(this.TabDialog.CompetitorsPartnersStorage.Partners);
			if (lstPartners != null)
			{                
				foreach (Data.AbEntry entry in lstPartners)
				{
					dtCompetitors.Rows.Add(CreateDataRowFromAbEntry(entry, false));
				}
			}

			listPartners.DataSource = dtCompetitors.DefaultView;
			listPartners.DataValueField = "Key";
			listPartners.DataTextField = "Name";
			listPartners.DataBind();
            
            // Run after both lists are bound, so the counts it checks are current.
            ManageUnassignButtons();
        }
        

        private void ManageUnassignButtons()
        {
            // Both unassign buttons start disabled. Each is enabled only with modify rights and at
            // least one item in its list.
            btnUnassignCompetitor.Enabled = false;
            btnUnassignPartner.Enabled = false;

            if (TabDialog.CurrentUser.Rights.OpportunityModify.Value)
            {
                btnUnassignCompetitor.Enabled = listCompetitors.Items.Count > 0;      
                btnUnassignPartner.Enabled = listPartners.Items.Count > 0;                
            }
        }
        #endregion

        #region Status
        /// <summary>
        /// Status
        /// </summary>
        private void ShowStatusTab()
        {
            // Resets the status helper fields and builds labels. hidStatus gets "-1" for a new
            // opportunity, or otherwise the native code of the entry's status.
            CurrentOpportunity = ((Valraria.Web.UI.MaxTabbedOpportunityDialog)this.TabDialog).CurrentEntry;

            hidPreviousComment.Value = "";
            hidAlreadyClosed.Value = "false";	//"true": this opportunity once deleted once.

            // The status revenue box is limited to numeric input.
            MaxData.RestrictInputForDouble(fieldStatusRevenue);
            

            //labelList
            labelReason.Text = CurrentOpportunity.Reason.FieldLabel + ":";
            // Label text from resources followed by a space, not a colon like the other labels.
            labelCompletionDate.Text = m_StrResMgr.GetString(-1, "FLD_OPPT_DATE") + " ";

            fieldComment.Text = CurrentOpportunity.CompletionComment.Value;
            labelComment.Text = CurrentOpportunity.CompletionComment.FieldLabel + ":";

            if (CurrentOpportunity.Status.Value != (int)OppStatus.RealStatus.statusNew)
                hidStatus.Value = OppStatus.RealToNative(CurrentOpportunity.Status.Value).ToString();
            else
                hidStatus.Value = "-1";

            // Added after the panel, so the client functions run once the status controls exist in
            // the page.
            string strInvoke = SessionVars.ScriptEnclose(@"edit_mode(); disable_new_and_update(); ");
            Controls.Add(new LiteralControl(strInvoke));

            RefreshCompetitorsDropdown(CurrentOpportunity);
        }

        /// <summary>
        /// Builds a key list query for abAccess.ReadList. Keys ["A","B"] give "LIST(A,B," after the
        /// loop, then the last comma is cut and ")" added, giving "LIST(A,B)". An empty list
        /// returns null, which every caller checks. Each item must be a string, or the foreach cast
        /// throws.
        /// </summary>
        private AbEntryList GetAbEntryListByKeyList(System.Collections.ArrayList Keys)
        {
            System.Collections.ArrayList arrlstEntryKeys = Keys;
            if (arrlstEntryKeys.Count > 0)
            {
                string listkeyString = "LIST(";
                foreach (string strKey in arrlstEntryKeys)
                {
                    listkeyString += strKey + ",";
                }
                listkeyString = listkeyString.Substring(0, listkeyString.Length - 1);
                listkeyString += ")";

                return abAccess.ReadList(listkeyString);
            }

            return null;
        }

        /// <summary>
        /// Rebuilds the lost-to competitor dropdown with names only and a blank first item, then
        /// reselects the earlier value if it is still present. For example, if "k2" was selected
        /// and k2 is still stored, it stays selected. If it was removed, the blank item stays the
        /// default.
        /// </summary>
        private void RefreshCompetitorsDropdown(Valraria.Data.Opportunity CurrentOpportunity)
        {
            // keep previous selection
            string strPrevItem = dropdownCompetitors.SelectedValue;
            
            AbEntryList lstCompetitors = GetAbEntryListByKeyList(this.TabDialog.CompetitorsPartnersStorage.Competitors);
            System.Data.DataTable dtCompetitors = new System.Data.DataTable("Competitors");            
            System.Data.DataColumn[] columns = new System.Data.DataColumn[] 
                    {new System.Data.DataColumn("Name"),
                            new System.Data.DataColumn("Key")};
            dtCompetitors.Columns.AddRange(columns);
            
            if (lstCompetitors != null)
            {                
                foreach (Data.AbEntry entry in lstCompetitors)
                {
                    dtCompetitors.Rows.Add(CreateDataRowFromAbEntry(entry, true));
                }
            }

            dropdownCompetitors.DataSource = dtCompetitors.DefaultView;
            dropdownCompetitors.DataValueField = "Key";
            dropdownCompetitors.DataTextField = "Name";
            dropdownCompetitors.DataBind();
            dropdownCompetitors.Items.Insert(0, new ListItem("", ""));

            // reset selection
            if (strPrevItem != string.Empty && strPrevItem != null)
            {
                ListItem item = null;
                item = dropdownCompetitors.Items.FindByValue(strPrevItem);
                if (item != null)			// default selected
                {
                    item.Selected = true;
                }
            }
        }

        #endregion

        /// <summary>
        /// Returns {display text, URL-encoded key}. With ShowJustName false the name is cut by
        /// TrimLongString to 80 before ", City" is added, and the result is cut to 100 before ",
        /// State" is added. Empty city or state parts are skipped. The unassign handlers and
        /// SaveStatus decode the key again.
        /// </summary>
        private object[] CreateDataRowFromAbEntry(Data.AbEntry entry, bool ShowJustName)
        {
            string fullname = entry.FullName.Value;

            if (!ShowJustName)
            {
                if (entry.CurrentAddress.City.Value != "")
                {
                    fullname = MaxData.TrimLongString(fullname, 80);
                    fullname = fullname + ", " + entry.CurrentAddress.City.Value;
                }

                if (entry.CurrentAddress.StateProvince.Value != "")
                {
                    fullname = MaxData.TrimLongString(fullname, 100);
                    fullname = fullname + ", " + entry.CurrentAddress.StateProvince.Value;
                }
            }

            return new object[] { fullname, Server.UrlEncode(entry.Key) };
        }        
        
        /// <summary>
        /// Emits one JavaScript array per real status from statusWon through statusSuspended,
        /// relying on those enum values being consecutive. It is named reasonList_ plus the native
        /// code. Each entry is [HTML-encoded display text, value]; a status with two reasons yields
        /// [0] and [1].
        /// </summary>
        private void PrepareReasonsLists()
        {
            string script = "<script language=\"JavaScript\">";

            for (int i = (int)OppStatus.RealStatus.statusWon; i <= (int)OppStatus.RealStatus.statusSuspended; i++)
            {
                string scriptReasonsList = "";

                OptionList reasons = ((Valraria.Web.UI.MaxTabbedOpportunityDialog)this.TabDialog).oppAccess.GetReasonListForStatus(i);

                string statusReasonList = "reasonList_" + OppStatus.RealToNative(i);

                script += "var " + statusReasonList + " = new Array();";

                int j = 0;
                foreach (Option ritem in reasons)
                {
                    scriptReasonsList += string.Format(statusReasonList + "[{0}] = [\"{1}\",\"{2}\"];", j, Server.HtmlEncode(ritem.DisplayValue), ritem.FieldValue);
                    ++j;
                }

                script += scriptReasonsList;
            }


			// The current reason comes from the posted fieldReason value, or from the entry's
			// Reason when nothing was posted. A posted value that is not an integer skips the
			// variable through the catch.
			try
			{
				string res = Request.Form[fieldReason.UniqueID];
				int val = 0;
				if (!MaxData.IsNullOrIsEmpty(res))
				{
					val = Convert.ToInt32(res);
				}
				else
					val = ((Valraria.Web.UI.MaxTabbedOpportunityDialog)this.TabDialog).CurrentEntry.Reason.Value;

				script += string.Format("var currentReasonValue = \"{0}\";", val);
			}
			catch
			{
			}

            script += "</script>";
            Controls.Add(new LiteralControl(script));
        }

        /// <summary>
        /// Hides all five panels and resets the button classes, then saves the entry. Only after
        /// that does it show and build the chosen tab, so that tab reads values that include the
        /// current post.
        /// </summary>
        private void SetPanelVisible(Panels whichPanel)
        {
            panelBasicInfo.Visible = false;
            panelViewUDFs.Visible = false;
            panelSales.Visible = false;
            panelCompPartns.Visible = false;
            panelStatus.Visible = false;
            btnSubTabBI.CssClass = CssTabClass;
            btnSubTabUDFs.CssClass = CssTabClass;
            btnSales.CssClass = CssTabClass;
            btnCompPartns.CssClass = CssTabClass;
            btnStatus.CssClass = CssTabClass;

            // Save current tab data
            SaveData();

            switch (whichPanel)
            {
                case Panels.BasicInfo:
                    panelBasicInfo.Visible = true;
                    btnSubTabBI.CssClass = CssSelectedTabClass;
                    break;
                case Panels.UDFs:
                    panelViewUDFs.Visible = true;
                    btnSubTabUDFs.CssClass = CssSelectedTabClass;
                    ShowUDFsTab();
                    break;
                case Panels.Sales:
                    panelSales.Visible = true;
                    btnSales.CssClass = CssSelectedTabClass;
                    ShowSalesTab();
                    break;
                case Panels.CompetitorsPartners:
                    panelCompPartns.Visible = true;
                    btnCompPartns.CssClass = CssSelectedTabClass;
                    ShowCompetitorsPartnersTab();
                    break;
                case Panels.Status:
                    panelStatus.Visible = true;
                    btnStatus.CssClass = CssSelectedTabClass;
                    ShowStatusTab();
                    break;
            }
        }

        /// <summary>
        /// Sub tabs selectable through SetPanelVisible, one per sub-tab button.
        /// </summary>
        enum Panels
        {
            BasicInfo,
            UDFs,
            Sales,
            CompetitorsPartners,
            Status
        };

        /// <summary>
        /// SetInterfaceStrings must run before base.OnInit, so captions and the remove text exist
        /// before load, binding and the base class's own initialization.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            SetInterfaceStrings();
            InitializeComponent();

            base.OnInit(e);
        }
		
		#region Web Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{

		}
		#endregion

        /// <summary>
        /// Saves, then mirrors the status into the basic info tab. Empty or "-1" shows no status
        /// and enables the close date. Won shows its name and copies the status revenue into
        /// fieldRevenue. Open re-enables the close date. Lost, abandoned and suspended only show
        /// their names, and every non-new status starts with the close date disabled.
        /// </summary>
        protected void btnSubTabBI_Click(object sender, EventArgs e)
        {
            TabDialog.SaveContentData();
            if (hidStatus.Value == string.Empty || hidStatus.Value == "-1") {
                this.fieldStatus.Text = "";
                ddlCloseDate.Enabled = true;
            } else {
                int nStatus;
                // A hidStatus value that is not an integer ends the request with an exception
                // naming the bad value.
                try {
                    nStatus = OppStatus.NativeToReal( Convert.ToInt32( hidStatus.Value));
                } catch {
                    throw new Exception( "hidStatus has invalid value: " + hidStatus.Value);
                }
                ddlCloseDate.Enabled = false;

                switch ((OppStatus.RealStatus)nStatus) {
                    case OppStatus.RealStatus.statusWon:
                        fieldStatus.Text = interfaceStringWon;
                        fieldRevenue.Text = fieldStatusRevenue.Text;
                        break;
                    case OppStatus.RealStatus.statusLost:
                        fieldStatus.Text = interfaceStringLost;
                        break;
                    case OppStatus.RealStatus.statusAbandoned:
                        fieldStatus.Text = interfaceStringAbandoned;
                        break;
                    case OppStatus.RealStatus.statusSuspended:
                        fieldStatus.Text = interfaceStringSuspended;
                        break;
                    case OppStatus.RealStatus.statusOpen:
                        fieldStatus.Text = interfaceStringInProgress;
                        ddlCloseDate.Enabled = true;
                        break;
                }
            }

            //Completion date is 100% sync with Close date
            if (fieldCompletionDate.Enabled) {

                // Syncs the completion date into the close date list as a short date string D. If
                // the last list item holds a real value, it is overwritten with D. If it is blank
                // or the remove item, D is appended and selected. Empty or unparseable text, or an
                // empty list, lands in the catch and changes nothing.
                try {

                    //get Completion date as text
                    DateTime datetemp = Convert.ToDateTime(fieldCompletionDate.Text);
                    string strCompletionDate = datetemp.ToShortDateString();

                    //get LastItem value of Close Date drop down list
                    int iIdx = ddlCloseDate.Items.Count - 1;

                    string clearValue = ddlCloseDate.Items[iIdx].Value;

                    if (!string.IsNullOrEmpty(clearValue) && !clearValue.Equals("___RemoveItem___"))
                    {
                        //change LastItem
                        ddlCloseDate.Items[iIdx].Value = strCompletionDate;
                        ddlCloseDate.Items[iIdx].Text = strCompletionDate;
                    }
                    else
                    {
                        ddlCloseDate.Items.Add(new ListItem(strCompletionDate, strCompletionDate));
                        ddlCloseDate.SelectedIndex = ddlCloseDate.Items.Count - 1;
                    }

                    // Kept so ShowBasicInfoTab can re-add D after the list is rebuilt on the next
                    // request.
                    hidCloseDate.Value = strCompletionDate;

                } catch {
                    //do nothing (user did not enter any value in the field)
                }
            }

            // Switching panels last saves the now-synced values into the entry.
            SetPanelVisible(Panels.BasicInfo);
        }
        
        protected void btnSubTabUDFs_Click(object sender, EventArgs e)
        {
            // The UDFs, sales and competitors tabs each save the dialog's content data and then
            // switch panels, with no extra syncing.
            TabDialog.SaveContentData();
            SetPanelVisible(Panels.UDFs);
        }
        
        protected void btnSales_Click(object sender, EventArgs e)
        {
            TabDialog.SaveContentData();
            SetPanelVisible(Panels.Sales);
        }
                
        protected void btnCompPartns_Click(object sender, EventArgs e)
        {
            TabDialog.SaveContentData();
            SetPanelVisible(Panels.CompetitorsPartners);
        }      

        protected void btnStatus_Click(object sender, EventArgs e)
        {
            TabDialog.SaveContentData();

            // Unlike the basic info handler, an empty or "-1" status skips this block rather than
            // throwing.
            if (hidStatus.Value != string.Empty && hidStatus.Value != "-1") {
                int nStatus = OppStatus.NativeToReal(Convert.ToInt32(hidStatus.Value));
                // For a won status, the status tab's revenue box is filled from the basic info
                // revenue box before the tab shows.
                if( nStatus == System.Convert.ToInt32(OppStatus.RealStatus.statusWon ))
                {
                    // This will transfer what's in fieldStatusRevenue over to fieldRevenue
                    // iff the opp has been marked as a WON
                    fieldStatusRevenue.Text = fieldRevenue.Text;
                }
            }

            // Copies the close date from hidCloseDate into the completion date. An empty or
            // unparseable value clears the completion date.
            if (fieldCompletionDate.Enabled) {

                // Close date (main) -> Completion date
                string date;
                try {
                    date = Convert.ToDateTime(hidCloseDate.Value).ToShortDateString();
                } catch {
                    date = "";
                }
                fieldCompletionDate.Text = date;
            }

            // Building the status tab resets hidPreviousComment and hidAlreadyClosed and refreshes
            // the competitor dropdown from storage.
            SetPanelVisible(Panels.Status);
        }

        /// <summary>
        /// Ignores an empty key and the "undefined" the picker may return. Otherwise it stores the
        /// raw key, then adds one ListItem to both the assigned list and the lost-to dropdown,
        /// keyed by the encoded key. Picking the same competitor twice adds it twice everywhere.
        /// </summary>
        protected void btnAssignCompetitor_Click(object sender, EventArgs e)
        {
            if (competitorKey.Value != "" && competitorKey.Value != "undefined")
            {
                this.TabDialog.CompetitorsPartnersStorage.Competitors.Add(competitorKey.Value);
                Data.AbEntry entry = MaxData.getEntryByKey(abAccess, competitorKey.Value);
                
                object[] values = CreateDataRowFromAbEntry(entry, false);
                string Value = values[0] as string;
                string Key = values[1] as string;

                ListItem item = new ListItem(Value, Key);
                listCompetitors.Items.Add(item);

                // "Let user pick the competitor lost to from the the competitor lst (no unassigned competitor)."

                if (dropdownCompetitors.Items.Count == 0)
                {
                    dropdownCompetitors.Items.Insert(0, new ListItem("", ""));
                }

                dropdownCompetitors.Items.Add(item);             
            }            
            ManageUnassignButtons();
        }

        /// <summary>
        /// An empty list just disables the button, and no selection shows an alert. Otherwise the
        /// selected key is decoded and its first match is removed from storage, from the list, and
        /// from the lost-to dropdown.
        /// </summary>
        protected void btnUnassignCompetitor_Click(object sender, EventArgs e)
        {
            if (listCompetitors.Items.Count == 0)
            {
                btnUnassignCompetitor.Enabled = false;
                return;
            }
            if (listCompetitors.SelectedIndex == -1)
            {
                SessionVars.Alert(Page, m_StrResMgr.GetString(-1, "MSG_OPPT_UNASSIGN_COMPETITOR"));
                return;
            }
            string strKey = Server.UrlDecode(listCompetitors.SelectedItem.Value);

            for (int i = 0; i < this.TabDialog.CompetitorsPartnersStorage.Competitors.Count; i++)
            {
                string key = this.TabDialog.CompetitorsPartnersStorage.Competitors[i] as string;
                if (key == strKey)
                {
                    this.TabDialog.CompetitorsPartnersStorage.Competitors.RemoveAt(i);
                    break;
                }
            }

            // Looked up before the list item is removed, because the key was taken from the
            // selected item.
            ListItem delCompetitor = dropdownCompetitors.Items.FindByValue(strKey);
            listCompetitors.Items.Remove(listCompetitors.SelectedItem);           
            if (delCompetitor != null)
            {                
                dropdownCompetitors.Items.Remove(delCompetitor);
            }
            
            ManageUnassignButtons();
        }

        /// <summary>
        /// Same as competitor assignment, but partners have no lost-to dropdown to update.
        /// </summary>
        protected void btnAssignPartner_Click(object sender, EventArgs e)
        {
            if (partnerKey.Value != "" && partnerKey.Value != "undefined")
            {
                this.TabDialog.CompetitorsPartnersStorage.Partners.Add(partnerKey.Value);
                Data.AbEntry entry = MaxData.getEntryByKey(abAccess, partnerKey.Value);
                
                object[] values = CreateDataRowFromAbEntry(entry, false);
                string Value = values[0] as string;
                string Key = values[1] as string;

                ListItem item = new ListItem(Value, Key);
                listPartners.Items.Add(item);
            }            
			ManageUnassignButtons();
		}
        
        /// <summary>
        /// Mirrors the competitor unassign. The storage match uses the decoded key and removes only
        /// the first match.
        /// </summary>
        protected void btnUnassignPartner_Click(object sender, EventArgs e)
        {
            if (listPartners.Items.Count == 0)
            {
                btnUnassignPartner.Enabled = false;
                return;
            }
			if (listPartners.SelectedIndex == -1)
            {
				SessionVars.Alert( Page, m_StrResMgr.GetString(-1, "MSG_OPPT_UNASSIGN_PARTNER"));
				return;
            }
			// The list values are URL-encoded, so the key is decoded before matching storage.
			string strKey = Server.UrlDecode(listPartners.SelectedItem.Value);
            for (int i = 0; i < this.TabDialog.CompetitorsPartnersStorage.Partners.Count; i++)
            {
                string key = this.TabDialog.CompetitorsPartnersStorage.Partners[i] as string;
                if (key == strKey)
                {
                    this.TabDialog.CompetitorsPartnersStorage.Partners.RemoveAt(i);
                    break;
                }
            } 
            listPartners.Items.Remove(listPartners.SelectedItem);
            ManageUnassignButtons();
        }       
		        
        protected void btnContact_Click(object sender, EventArgs e)
        {
            ShowContactName();
        }

		/// <summary>
		/// Keeps at most one picked contact in the list. With items [first, ___RemoveItem___, Old],
		/// Old is removed; with [first, Old] and no remove item, Old is removed. The new contact is
		/// then appended by name and key and selected. Empty or "undefined" keys are ignored.
		/// </summary>
		protected void btnPickupContact_Click(object sender, System.EventArgs e)
		{
			if (SelectedContactKey.Value != "" && SelectedContactKey.Value != "undefined")
            {
                string value = "";
                string key = SelectedContactKey.Value;

                value = MaxData.getEntryName(MaxData.getEntryByKey(abAccess, key));

                // check the condition of the list items: wether it has a empty value or not.
                if (ddlContactName.Items.Count > 1 && ddlContactName.Items[1].Value == "___RemoveItem___")
                {
                    if (ddlContactName.Items.Count == 3)
                        ddlContactName.Items.Remove(ddlContactName.Items[2]);
                }
                else
                {
                    if (ddlContactName.Items.Count == 2)
                        ddlContactName.Items.Remove(ddlContactName.Items[1]);
                }


                ddlContactName.Items.Add(new ListItem(value, key));
                ddlContactName.SelectedIndex = ddlContactName.Items.Count - 1;
			}             
		}

        /// <summary>
        /// A team change rebuilds the owner list, so owners always belong to the chosen team.
        /// </summary>
        protected void fieldSalesTeam_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowLeaders();
        }

        #region UDF DataReady Event Handlers

        protected void btnProduct_Click(object sender, EventArgs e)
        {

        }

        protected void btnCategory_Click(object sender, EventArgs e)
        {

        }

        #endregion

        //----------------------------------------------------

		public override bool SaveData()
		{
			// Call base class function to make sure we put our data into the right dsctionary location
			base.SaveData();

            ((Valraria.Web.UI.MaxTabbedOpportunityDialog)this.TabDialog).CurrentEntry.ContactKey.Value = hidContactKey.Value;
            ((Valraria.Web.UI.MaxTabbedOpportunityDialog)this.TabDialog).CurrentEntry.Objective.Value = mcbObjective.Text;

            ((Valraria.Web.UI.MaxTabbedOpportunityDialog)this.TabDialog).CurrentEntry.Comment.Value =
                (fieldDescription.Text.Length > ((Valraria.Web.UI.MaxTabbedOpportunityDialog)this.TabDialog).CurrentEntry.Comment.MaximumCharacters) ?
                fieldDescription.Text.Substring(0, ((Valraria.Web.UI.MaxTabbedOpportunityDialog)this.TabDialog).CurrentEntry.Comment.MaximumCharacters) : fieldDescription.Text;


			// A strategy key other than the "GE_DO_NOT_MODIFY" marker or empty lets the dialog
			// adjust which fields may be modified. This happens before the dates, costs and status
			// below, which check Modifiable.
			if (CurrentStrategyKey.Value != "GE_DO_NOT_MODIFY" && CurrentStrategyKey.Value != string.Empty)
			{
				this.TabDialog.AdjustFieldModifiability( this.CurrentStrategyKey.Value);
			}


            #region *** Close date

			// An empty close date selection leaves the entry's close date untouched, while the
			// start date below is set explicitly.
			if (ddlCloseDate.SelectedValue != string.Empty)
			{
				SaveDate( ((Valraria.Web.UI.MaxTabbedOpportunityDialog)this.TabDialog).CurrentEntry.CloseDate, ddlCloseDate);
			}

            #endregion


            #region *** Start date and Actual revenue & cost

			// An empty start date is written as "1900-01-01". Any error from that write or from
			// SaveDate is ignored.
			if( ddlStartDate.SelectedValue == string.Empty)
			{
				try
				{
                    ((Valraria.Web.UI.MaxTabbedOpportunityDialog)this.TabDialog).CurrentEntry.StartDate.DateValue = "1900-01-01";
				}
				catch
				{
				}
			}
			else
			{               
				try
				{
					SaveDate( ((Valraria.Web.UI.MaxTabbedOpportunityDialog)this.TabDialog).CurrentEntry.StartDate, ddlStartDate);
				}
				catch
				{
				}
			}

            // An empty cost sets 0. Otherwise SaveStringAsDouble parses it, and its format or
            // range exceptions are caught here, so a bad cost leaves the value unchanged.
            if (fieldCost.Text == string.Empty)
			{
				try
				{
					((Valraria.Web.UI.MaxTabbedOpportunityDialog)this.TabDialog).CurrentEntry.Cost.Value = 0;
				}
				catch
				{
				}
			}
			else
			{
				try
				{
					SaveStringAsDouble( ((Valraria.Web.UI.MaxTabbedOpportunityDialog)this.TabDialog).CurrentEntry.Cost, fieldCost);
				}
				catch
				{
				}
			}

			((Valraria.Web.UI.MaxTabbedOpportunityDialog)this.TabDialog).CurrentEntry.NextAction.Value = fieldNextAction.SelectedValue;
            // Uses the same corporate currency test that hides the currency list in
            // ShowBasicInfoTab.
            if (0 < ((Valraria.Web.UI.MaxTabbedOpportunityDialog)this.TabDialog).oppAccess.ReadCorporateCurrencyKey().Length)
            {
                ((Valraria.Web.UI.MaxTabbedOpportunityDialog)this.TabDialog).CurrentEntry.RevenueCurrencyKey.Value = fieldRevenueCurrency.SelectedValue;
            }

            // The blank first stage item does not convert, so the earlier ProbabilityClosing
            // stays.
            try
            {
                ((Valraria.Web.UI.MaxTabbedOpportunityDialog)this.TabDialog).CurrentEntry.ProbabilityClosing.Value = Convert.ToInt32(this.fieldStage.SelectedValue);
            }
            catch
            {
            }

			try
			{
				((Valraria.Web.UI.MaxTabbedOpportunityDialog)this.TabDialog).CurrentEntry.ForecastRevenue.Value = Convert.ToDouble(this.fieldRevenue.Text);
				if( this.fieldRevenue.Text == string.Empty)
					((Valraria.Web.UI.MaxTabbedOpportunityDialog)this.TabDialog).CurrentEntry.ForecastRevenue.Value = 0d;
			}
			catch
			{
			}

            #endregion


            #region *** Team & Team leader

			((Valraria.Web.UI.MaxTabbedOpportunityDialog)this.TabDialog).CurrentEntry.Team.Value = this.fieldSalesTeam.SelectedValue;
			((Valraria.Web.UI.MaxTabbedOpportunityDialog)this.TabDialog).CurrentEntry.TeamLeader.Value = this.fieldOwner.SelectedValue;

            #endregion


			// Any non-empty strategy key is stored, including the "GE_DO_NOT_MODIFY" marker.
			if( CurrentStrategyKey.Value != string.Empty)
			{
				((Valraria.Web.UI.MaxTabbedOpportunityDialog)this.TabDialog).CurrentEntry.Strategy.Value = CurrentStrategyKey.Value;
			}




            #region *** Save status only

			((Valraria.Web.UI.MaxTabbedOpportunityDialog)this.TabDialog).CurrentEntry.CompletionComment.Value = fieldComment.Text;
			
			// Reason from the dropdown's selected value. For closed statuses SaveStatus may later
			// replace it with the raw posted value.
			try
			{
				((Valraria.Web.UI.MaxTabbedOpportunityDialog)this.TabDialog).CurrentEntry.Reason.Value = Convert.ToInt32( fieldReason.SelectedValue);
			}
			catch
			{
			}

            #endregion
                

            // These run last because SaveStatus may overwrite ForecastRevenue, CloseDate, Reason
            // and CompletionComment written above.
            SaveConfidenceRating();
			SaveStatus();


			// We always return true as there is no data to check.
			return true;
		}
		
		/// <summary>
		/// Convert a text string to a double value and save it in a MxDouble field
		/// Find which HTML control to get the string from by its ID
		/// </summary>
		private bool SaveStringAsDouble( MxDouble dblDest, WebControls.TextBox oTextBox)
		{
			// Empty text leaves the field unchanged and counts as success.
			if( oTextBox.Text == string.Empty)
				return true;
            
			double tmp = 0.0;
			try
			{
				// Strips the culture's currency symbol and all spaces, then parses with the
				// current culture. With "$" as symbol, "$ 1 200" becomes "1200", which gives
				// 1200.0. Failure throws a localized format message naming the field.
				tmp = Convert.ToDouble(oTextBox.Text.Replace(Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencySymbol, "").Replace(" ", ""));                
			}
			catch
			{
                throw new Exception(string.Format(m_StrResMgr.GetString(-1, "MSG_OPPT_INVALID_DATA_FORMAT"), dblDest.FieldLabel));
			}

			// Values below MinimumValue or above MaximumValue throw localized messages containing
			// the field label and the bound formatted with grouping and two decimals.
			if( dblDest.MinimumValue > tmp)
			{
                throw new Exception(string.Format(m_StrResMgr.GetString(-1, "MSG_OPPT_RANGE_TOO_SHORT"), dblDest.FieldLabel, dblDest.MinimumValue.ToString("###,###,###,##0.00")));
			}

			if( dblDest.MaximumValue < tmp)
			{
                throw new Exception(string.Format(m_StrResMgr.GetString(-1, "MSG_OPPT_RANGE_TOO_LONG"), dblDest.FieldLabel, dblDest.MaximumValue.ToString("###,###,###,##0.00")));
			}
			
			try
			{
				// A non-modifiable field is silently skipped; the method still returns true.
				if (dblDest.Modifiable)
					dblDest.Value = tmp;
			}
			catch( Exception e )
			{
				throw new Exception( dblDest.FieldLabel, e);
			}
			return true;
		}

        /// <summary>
        /// Save combo that contains dates in ISO format (or empty string) to opportunity field (closing date, etc.).
        /// </summary>
        /// <param name="mxDateTime"></param>
        /// <param name="ddl"></param>
        /// <returns></returns>
        private bool SaveDate(Data.MxDateTime mxDateTime, System.Web.UI.WebControls.TextBox ddl)
        {
            // Text-box form of SaveDate: the whole Text is passed to the string version.
            string dateText = ddl.Text;
            return SaveDate(mxDateTime, dateText);
        }

        /// <summary>
        /// Save combo that contains dates in ISO format (or empty string) to opportunity field (closing date, etc.).
        /// </summary>
        /// <param name="mxDateTime"></param>
        /// <param name="ddl"></param>
        /// <returns></returns>
        private bool SaveDate(Data.MxDateTime mxDateTime, System.Web.UI.WebControls.DropDownList ddl)
        {
            // Dropdown form: the selected value is passed, so the remove item's value would reach
            // the parser like any other text.
            string dateText = ddl.SelectedValue;
            return SaveDate(mxDateTime, dateText);
        }

        /// <summary>
        /// Save text that contains date in ISO format (or empty string) to opportunity field (closing date, etc.).
        /// </summary>
        /// <param name="mxDateTime"></param>
        /// <param name="dateText"></param>
		/// <returns></returns>
        private bool SaveDate(Data.MxDateTime mxDateTime, string dateText)
		{
			// Non-modifiable dates are left alone and count as success. Non-empty text is parsed
			// by ParseStringToMxDate, and a failure is rethrown with the field label. Empty text
			// clears the date, and errors from that clear are ignored.
			if (!mxDateTime.Modifiable)
				return true;
			
			if( dateText != string.Empty)
			{
				try
				{
					mxDateTime.DateValue = MaxData.ParseStringToMxDate(dateText);
				}
				catch( Exception e)
				{
					throw new Exception( mxDateTime.FieldLabel, e);
				}
			}
			else
			{
				try
				{
					mxDateTime.DateValue = string.Empty;
				}
				catch
				{
				}
			}
            
			return true;
		}

		

        /// <summary>
        /// Only a chosen confidence value is saved, into the first system UDF whose TypeId is
        /// 60045. A blank selection leaves it unchanged.
        /// </summary>
        private void SaveConfidenceRating()
        {
            if (fieldConfidence.SelectedValue != string.Empty)
            {
                foreach (Valraria.Data.UdfDefinition u in this.TabDialog.SystemUDFs)
                {
                    if (u.TypeId == 60045)
                    {
                        PrepareConfidenceRatingToSave(u);
                        break;
                    }
                }
            }
        }

		/// <summary>
		/// Writes the status and its dependent fields. Empty or "-1" stores statusNew even if the
		/// status is not modifiable. A non-modifiable status skips everything else. Otherwise
		/// hidStatus is converted to the real status; an invalid value throws.
		/// </summary>
		private void SaveStatus()
		{
			int nStatus;
			if (hidStatus.Value == string.Empty || hidStatus.Value == "-1") {
				((Valraria.Web.UI.MaxTabbedOpportunityDialog)this.TabDialog).CurrentEntry.Status.Value = (int)OppStatus.RealStatus.statusNew;
				return;
            }

			if (!((Valraria.Web.UI.MaxTabbedOpportunityDialog)this.TabDialog).CurrentEntry.Status.Modifiable)
				return;

			try {
				nStatus = OppStatus.NativeToReal( Convert.ToInt32(hidStatus.Value));
			} catch {
				throw new Exception( "hidStatus has invalid value: " + hidStatus.Value);
			}
			((Valraria.Web.UI.MaxTabbedOpportunityDialog)this.TabDialog).CurrentEntry.Status.Value = nStatus;

			// Any status except won copies the status revenue, with currency symbol and spaces
			// stripped, into ForecastRevenue. Parse errors are ignored.
			if ( nStatus != (int)OppStatus.RealStatus.statusWon) {
				try {
					if (((Valraria.Web.UI.MaxTabbedOpportunityDialog)this.TabDialog).CurrentEntry.ForecastRevenue.Modifiable)
						((Valraria.Web.UI.MaxTabbedOpportunityDialog)this.TabDialog).CurrentEntry.ForecastRevenue.Value
                            = System.Convert.ToDouble( fieldStatusRevenue.Text.Replace(Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencySymbol, "").Replace(" ", ""));
				} catch {
				}
			}

			// Won stores the status revenue as ActualRevenue and then mirrors it into
			// ForecastRevenue. Each write is subject to its own Modifiable check.
			if( nStatus == (int)OppStatus.RealStatus.statusWon) {
				try {
					if (((Valraria.Web.UI.MaxTabbedOpportunityDialog)this.TabDialog).CurrentEntry.ActualRevenue.Modifiable)
						((Valraria.Web.UI.MaxTabbedOpportunityDialog)this.TabDialog).CurrentEntry.ActualRevenue.Value = Convert.ToDouble(fieldStatusRevenue.Text.Replace(Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencySymbol, "").Replace(" ", ""));
					if (((Valraria.Web.UI.MaxTabbedOpportunityDialog)this.TabDialog).CurrentEntry.ForecastRevenue.Modifiable)
						((Valraria.Web.UI.MaxTabbedOpportunityDialog)this.TabDialog).CurrentEntry.ForecastRevenue.Value = ((Valraria.Web.UI.MaxTabbedOpportunityDialog)this.TabDialog).CurrentEntry.ActualRevenue.Value;
				} catch {
				}
			} else if( nStatus == (int)OppStatus.RealStatus.statusLost	) {
				try {
					// Lost stores the decoded dropdown value as LostTo. The blank first item
					// decodes to an empty string.
					if( dropdownCompetitors.SelectedIndex != -1)
						((Valraria.Web.UI.MaxTabbedOpportunityDialog)this.TabDialog).CurrentEntry.LostTo.Value = Server.UrlDecode(dropdownCompetitors.SelectedValue);
				} catch {
				}
			}

			// Only closed statuses, not new, open or updated, copy completion data: the completion
			// date into CloseDate, a non-zero posted reason, and a non-empty comment within
			// MaximumCharacters. Each part fails quietly on its own.
			if( nStatus != (int)OppStatus.RealStatus.statusNew &&
				nStatus != (int)OppStatus.RealStatus.statusOpen &&
				nStatus != (int)OppStatus.RealStatus.statusUpdated ) {
				try {
					if( fieldCompletionDate.Text != "" ) {
						((Valraria.Web.UI.MaxTabbedOpportunityDialog)this.TabDialog).CurrentEntry.CloseDate.DateValue = MaxData.ParseStringToMxDate(fieldCompletionDate.Text);
					}
				} catch {
				}

				try {
					// Read from the raw form rather than the dropdown, since the reason options
					// are filled on the client from the reasonList arrays.
					if( Request.Form[fieldReason.UniqueID] != null && Request.Form[fieldReason.UniqueID] != "") {
						int nReason = Convert.ToInt32( Request.Form[fieldReason.UniqueID]);
						if( nReason != 0 ) {
							((Valraria.Web.UI.MaxTabbedOpportunityDialog)this.TabDialog).CurrentEntry.Reason.Value = nReason;
						}
					}
				} catch {
				}

				try {
					if( fieldComment.Text.Length <= ((Valraria.Web.UI.MaxTabbedOpportunityDialog)this.TabDialog).CurrentEntry.CompletionComment.MaximumCharacters
						&& fieldComment.Text != "") {
						((Valraria.Web.UI.MaxTabbedOpportunityDialog)this.TabDialog).CurrentEntry.CompletionComment.Value = fieldComment.Text;
					}
				} catch {
				}
				
			}
		}

        /// <summary>
        /// Prepare confidence rating and other user defined fields (For Save Data procedure).
        /// </summary>
        /// <param name="udfDef"></param>
        private Data.UdfDefinition PrepareConfidenceRatingToSave(Data.UdfDefinition udfDef)
        {
            // Sets bit 2 of UserInt. When the definition has no field, a new empty field is
            // created and bit 1 is set too.
            Data.MxField f = udfDef.Field;

            udfDef.UserInt |= 2;

            if (udfDef.Field == null)
            {
                // our queue entry implementation will create unique MxFields for
                // each entry. This means that updates will always be flagged and
                // sent no matter if the update is the same as the default value.
                f = udfDef.NewEmptyField(true);
                udfDef.UserInt |= 1;
            }

            // The field is treated as a table. It is emptied, then gets every definition item
            // whose FieldValue equals the selected confidence value. For example, items valued 1
            // to 5 with "3" selected leave exactly one item.
            Data.MxTable t = (Data.MxTable)f;

            t.Items.Clear();
            Employee.MyUdf probabilityUdf = Employee.UdfManager.GetMyUdfByID(
                this.TabDialog.SystemUDFs, 60045);

            for (int i = 0; i < probabilityUdf.definition.Items.Count; i++)
            {
                if (probabilityUdf.definition.Items[i].FieldValue == fieldConfidence.SelectedValue)
                {
                    t.Items.Add(probabilityUdf.definition.Items[i]);
                }
            }

            return udfDef;
        }

		/// <summary>
		/// Redraws the UDF tree when the hidden-field box changes, with the same call as
		/// ShowUDFsTab.
		/// </summary>
		protected void chkShowHidden_CheckedChanged(object sender, EventArgs e)
		{
            GlobalEditHelper tabHelper = new GlobalEditHelper(this.Server, Page);
            tabHelper.DisplayUdf(tvwUdfs, this.TabDialog.RegularUDFs,
                chkShowHidden.Checked, ((Valraria.Web.UI.MaxTabbedDialog)this.TabDialog).CurrentEntryKey);
		}


        /*
         * The added next section and the changes to the first few if statements in each if block are needed 
         * because, when the profile is designed to not allow a user
         * to edit 'contact', Valraria code should not the handle the situation as exception by trying to read
         * from the controls that are disabled in browser as well as in Valraria application.
        */
        #region Restore the basic info view state
        protected void RestoreTabViewState_BI()
        {
            // The contact key holder and the basic info controls are restored after
            // ShowBasicInfoTab has rebuilt their lists.
            RestoreCtrlValue(SelectedContactKey);

            RestoreCtrlValue(mcbObjective);
            RestoreCtrlValue(fieldStage);
            RestoreCtrlValue(ddlStartDate);
            RestoreCtrlValue(ddlCloseDate);
            RestoreCtrlValue(fieldConfidence);
            RestoreCtrlValue(fieldRevenue);
            RestoreCtrlValue(fieldCost);
            RestoreCtrlValue(fieldSalesTeam);
            RestoreCtrlValue(fieldOwner);
            RestoreCtrlValue(fieldNextAction);

            // Product and category come from the system UDFs' current display values, not from
            // stored control data.
            this.fieldProduct.Text = UdfManager.GetMyUdfByID(this.TabDialog.SystemUDFs, 60028).DisplayValue;
            this.fieldCategory.Text = UdfManager.GetMyUdfByID(this.TabDialog.SystemUDFs, 60025).DisplayValue;
            
            RestoreCtrlValue(fieldDescription);

            // The rebuilt contact list has no picked contact. A stored key, unless it is the
            // remove item or blank, is looked up by name and added back before its selection is
            // restored.
            if (TabDialog.MainContentDataStorage[CtrlKey(ddlContactName)] != null)
            {
                string strSavedContactItem = TabDialog.MainContentDataStorage[CtrlKey(ddlContactName)].ToString();
                //the saved selected item is removed one item before postback:
                if (string.Compare(strSavedContactItem, "___RemoveItem___", true) != 0 && !string.IsNullOrEmpty(strSavedContactItem.Trim()) )
                {
                    string sName = MaxData.getEntryName(MaxData.getEntryByKey(abAccess, strSavedContactItem));
                    ddlContactName.Items.Add(new ListItem(sName, strSavedContactItem));
                }
                //now restore the dropdown data
                RestoreCtrlValue(ddlContactName);
            }

            // A stored start date missing from the rebuilt list is added back, unless it equals
            // the current selection, which would duplicate it. RestoreCtrlValue runs again because
            // the first call happened before the item existed.
            if (TabDialog.MainContentDataStorage[CtrlKey(ddlStartDate)] != null)
            {
                string strSavedStartDateItem = TabDialog.MainContentDataStorage[CtrlKey(ddlStartDate)].ToString();
                //the saved selected item is removed one item before postback:
                if (string.Compare(strSavedStartDateItem, "___RemoveItem___", true) != 0 && !string.IsNullOrEmpty(strSavedStartDateItem.Trim())
                    && (string.Compare(strSavedStartDateItem, ddlStartDate.SelectedValue, true) != 0))
                {
                    ddlStartDate.Items.Add(new ListItem(strSavedStartDateItem, strSavedStartDateItem));
                }
                //now restore the dropdown data
                RestoreCtrlValue(ddlStartDate);
            }

            // Same rule for the close date. This avoids a second copy of a date that
            // ShowBasicInfoTab already appended from hidCloseDate.
            if (TabDialog.MainContentDataStorage[CtrlKey(ddlCloseDate)] != null)
            {
                string strSavedCloseDateItem = TabDialog.MainContentDataStorage[CtrlKey(ddlCloseDate)].ToString();

                //the saved selected item is removed one item before postback:
                if (string.Compare(strSavedCloseDateItem, "___RemoveItem___", true) != 0 && !string.IsNullOrEmpty(strSavedCloseDateItem.Trim())
                    && (string.Compare(strSavedCloseDateItem, ddlCloseDate.SelectedValue, true) != 0))
                {
                    ddlCloseDate.Items.Add(new ListItem(strSavedCloseDateItem, strSavedCloseDateItem));
                }
                //now restore the dropdown data
                RestoreCtrlValue(ddlCloseDate);
            }
        }
        #endregion
    }
}
