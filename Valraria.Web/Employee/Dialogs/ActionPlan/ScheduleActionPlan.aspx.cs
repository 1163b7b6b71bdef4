/*
 * Drives a dialog that schedules an action plan's appointments and tasks onto one or more entries,
 * using either a stored template or a one-off plan. Page_Load checks the session first, then
 * builds the data-access objects from session state and resolves the target entry keys from the
 * query string. First loads read the stored dialog preferences and bind the template and user
 * lists. Later postbacks are routed by the posted event argument, by control events and by the OK
 * button. The activity lists live in session between requests, and BindActivityTable computes each
 * activity's dates and the user's rights over it. View state carries the dialog mode, the previous
 * valid date and the rights flags, while session carries the activity lists, the one-off plan and
 * the OK guard.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Valraria.Administrator;
using Valraria.Data;
using Valraria.Employee;
using Valraria.Employee.Comparers;
using Valraria.Web.Integration.EmployeePortal.Content;
using Valraria.Web.UI.MaxGrid;
using DataColumn = System.Data.DataColumn;
using Page = System.Web.UI.Page;
using AbEntryList = Valraria.Data.AbEntryList;
using ActionPlan = Valraria.Data.ActionPlan;
using Appointment = Valraria.Data.Appointment;
using AppointmentList = Valraria.Data.AppointmentList;
using Option = Valraria.Data.Option;
using Task = Valraria.Data.Task;
using User = Valraria.Data.User;

/// <summary>
/// Code-behind for the schedule dialog; every handler here assumes the session holds the string
/// resource manager, loginString, maxAb and loggedInUser.
/// </summary>
public class Dialogs_ActionPlan_ScheduleActionPlan : Page
{
	/// <summary>
	/// Grid activity text longer than this is cut to this many characters plus "...", so a
	/// 50-character subject shows its first 40 characters and then "...".
	/// </summary>
	private const int ACTIVITY_TEXT_LENGTH = 40;
	/// <summary>
	/// Base pixel width of the grid and its scroll container; the Unload handler adds 10 px when
	/// there are more rows than fit the visible height.
	/// </summary>
	private const int GRID_WIDTH = 460;
	/// <summary>
	/// Key code and the two sub-key codes under which the per-user dialog preferences are stored as
	/// config settings.
	/// </summary>
	private const string DIALOGPREF_KEYCODE = "ActionPlanScheduleDlg";
	private const string DIALOGPREF_SUBKEYCODE_ADV = "Advanced";
	private const string DIALOGPREF_SUBKEYCODE_SKIPNONWORKDAY = "Skip non-work days";
	/// <summary>
	/// Session-expiry texts loaded in OnInit; they are protected so the page markup can read them.
	/// </summary>
	protected string interfaceStringSessionTimeout = "";
	protected string interfaceStringSessionExpired = "";
	protected string interfaceStringExpireReason = "";
	/// <summary>
	/// Session slot that keeps the one-off plan across requests; its key is also copied into the
	/// OneOffActionPlanKey hidden field so client script can address it.
	/// </summary>
	private const string OneOffActionPlanSessionID = "$_OneOffActionPlanSessionID";

	protected HtmlTitle pageTitle;
	protected HtmlHead Head1;
	protected ScriptManager PreferencesScriptManager;
	protected PlaceHolder scriptHolder;
	protected Panel panelExpiredSession;
	protected HtmlGenericControl ddAddAppointment;
	protected HtmlGenericControl ddAddTask;
	protected HtmlGenericControl ddModify;
	protected HtmlGenericControl ddDelete;
	/// <summary>
	/// Holds the prefixed key ("A__" or "T__" plus the activity key) of the grid row selected on
	/// the client; the delete path strips the three-character prefix.
	/// </summary>
	protected HtmlInputHidden currentActivityKey;
	protected HtmlInputHidden previousActivityKey;
	protected HtmlInputHidden openedActivityKey;
	protected HtmlInputHidden currentActivityRow;
	protected HtmlInputHidden selectedKeyToDel;
	/// <summary>
	/// Posted by client script to name the menu action (ddAdd..., ddModify, ddDelete) behind a
	/// refresh_activities postback.
	/// </summary>
	protected HtmlInputHidden menuCommand;
	protected HtmlInputHidden hidPrevValidDate;
	/// <summary>
	/// When this holds "1", RetrieveAppointmentsAndTasks reports a change and clears the value.
	/// </summary>
	protected HtmlInputHidden UpdateFlag;
	protected HtmlInputHidden OneOffActionPlanKey;
	protected Label lblHeader;
	protected Label lblPlanTemp;
	protected DropDownList lstPlanTemp;
	protected Label lblDescription;
	protected TextBox txtDescription;
	protected Label lblPlanName;
	protected TextBox txtPlanName;
	protected Button btnSaveAs;
	protected Label lblStartPlanOn;
	protected Valraria.Web.UI.MaxDatePicker txtStartPlanOn;
	protected Button btnAdvanced;
	protected HtmlTableRow rowPadding;
	protected Label lblReplaceCurrUserWith;
	protected DropDownList lstUser;
	protected CheckBox chkSkipNonWorkDays;
	protected HtmlTableRow rowAdv;
	protected Label lblDescription1;
	protected TextBox txtDescription1;
	protected HtmlTableRow rowAdv1;
	protected HtmlGenericControl divAdv;
	protected HtmlTableRow rowDetails;
	protected Label lblAPActivity;
	protected Label NoRightsLabel;
	protected DataGrid apActivityGrid;
	protected HtmlGenericControl gridScrollController;
	protected HtmlTableRow rowGrid;
	protected Label lblDenote;
	protected Karamasoft.WebControls.UltimateSpell.UltimateSpell UltimateSpell;
	protected HtmlGenericControl btnSpellDiv;
	protected Button btnMore;
	protected Button btnOk;
	protected Button btnCancel;
	protected Button SelectActivityButton;
	protected HtmlTableRow rowBtn;
	protected UpdatePanel ScheduleAPUpdatePanel;
	protected HtmlForm form1;

	/// <summary>
	/// Shadows the base Profile and ApplicationInstance with typed casts of the current context's
	/// objects.
	/// </summary>
	protected new System.Web.Profile.DefaultProfile Profile
	{
		get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
	}

	protected new ASP.global_asax ApplicationInstance
	{
		get { return (ASP.global_asax)Context.ApplicationInstance; }
	}

	/// <summary>
	/// Per-request references to the activity lists held in session; RetrieveAppointmentsAndTasks
	/// must set them before DeleteEntry, BindActivityTable or the OK handler use them.
	/// </summary>
	TaskList Tasks;
	AppointmentList Appts;
	private ContentModule conMan;
	private StrResourceMgr m_StrResMgr;
	private AddressBookMaster abMaster;
	private ActionPlanAccess apAccess;
	private OptionAccess optAccess;
	/// <summary>
	/// Table behind the grid; AddColumnHeaders replaces it on every bind.
	/// </summary>
	private DataTable dtApActivity;
	/// <summary>
	/// Template list read on every request, so GetSelectedActionPlan and BindPlanTemplateList can
	/// map a selected key back to its plan.
	/// </summary>
	private ActionPlanList apList;
	private AbEntryAccess abAccess;
	private DetailFieldAccess dfAccess;
	private Valraria.Data.UserAccess uAccess;

	/// <summary>
	/// Compact and Advanced are persisted as their integer values (0 and 1); None marks that no
	/// preference has been read.
	/// </summary>
	private enum DialogMode
	{
		Compact,
		Advanced,
		None
	};

	/// <summary>
	/// The mode read from the stored preference, or None when nothing is stored, in which case
	/// SaveDialogPreferences always writes the mode.
	/// </summary>
	private DialogMode InitialDialogAdvancedMode
	{
		get
		{
			if (ViewState["__initDlgAdvMode"] != null)
				return (DialogMode) ViewState["__initDlgAdvMode"];
			else
				return DialogMode.None;
		}
		set { ViewState["__initDlgAdvMode"] = value; }
	}

	/// <summary>
	/// The stored skip-non-work-days value (0 or 1), or -1 when none is stored, which makes
	/// SaveDialogPreferences always write it.
	/// </summary>
	private int InitialDialogSkipNonWorkDayMode
	{
		get
		{
			if (ViewState["__initDlgSkipnonworkdayMode"] != null)
				return (int) ViewState["__initDlgSkipnonworkdayMode"];
			else
				return -1;
		}
		set { ViewState["__initDlgSkipnonworkdayMode"] = value; }
	}

	/// <summary>
	/// Set once the preferences have been loaded, so LoadDialogPreferences runs at most once for
	/// the page's view state.
	/// </summary>
	private bool AlreadyRetrieveDialogPref
	{
		get { return ViewState["alreadyRetrieveDialogPref"] != null && (bool) ViewState["alreadyRetrieveDialogPref"]; }
		set { ViewState["alreadyRetrieveDialogPref"] = value; }
	}

	/// <summary>
	/// Keys of the entries the plan is scheduled for; SetParentKeys rebuilds the list on every
	/// request, the OK handler schedules once per key, and DetermineModule classifies the first
	/// key.
	/// </summary>
	private ArrayList CurrentEntryKeys;
	private string sLoginString;

	/// <summary>
	/// Mode currently shown; it is kept in view state so the Advanced toggle survives postbacks.
	/// </summary>
	private DialogMode CurrentDialogAdvMode
	{
		get
		{
			if (ViewState["__currentDialogMode"] != null)
				return (DialogMode) ViewState["__currentDialogMode"];
			else
				return DialogMode.None;
		}
		set { ViewState["__currentDialogMode"] = value; }
	}

	/// <summary>
	/// Last start date that BindActivityTable accepted, restored into the date box when a typed
	/// date is refused; it falls back to today's short date string.
	/// </summary>
	private string PreviousValidDate
	{
		set { ViewState["__prevValidDate"] = value; }
		get
		{
			if (ViewState["__prevValidDate"] != null)
				return (string) ViewState["__prevValidDate"];
			else
				return DateTime.Now.ToShortDateString();
		}
	}

	/// <summary>
	/// OK proceeds only while this is true; a finished bind sets it, and so do the date-failure
	/// paths of BindActivityTable and the OK handler.
	/// </summary>
	private bool ContinueSave
	{
		get { return ViewState["__continueSave"] != null && (bool) ViewState["__continueSave"]; }
		set { ViewState["__continueSave"] = value; }
	}

	/// <summary>
	/// Kept in session rather than view state so it survives into a fresh, non-postback load, where
	/// a true value stops InitOneOffPlan from wiping the plan and activity lists; Page_Load clears
	/// it right after.
	/// </summary>
	private bool IsPostBackByValidation
	{
		get { return Session["__IsPostBackByValidationScheduleAP"] != null && (bool) Session["__IsPostBackByValidationScheduleAP"]; }
		set { Session["__IsPostBackByValidationScheduleAP"] = value; }
	}

	/// <summary>
	/// Reading with an empty slot creates the plan through the setter, so the session value and the
	/// hidden key field are always set together; the setter needs OneOffActionPlanKey to exist.
	/// </summary>
	private ActionPlan OneOffActionPlan
	{
		get
		{
			if (Session[OneOffActionPlanSessionID] == null)
			{
				OneOffActionPlan = new ActionPlan(true);
			}
			return (ActionPlan) Session[OneOffActionPlanSessionID];
		}

		set
		{
			Session[OneOffActionPlanSessionID] = value;
			OneOffActionPlanKey.Value = value.Key;
		}
	}

	/// <summary>
	/// Counts consecutive non-work days that SkipNonWorkdays has stepped over; it is a field, so it
	/// carries across calls within one request until a working day resets it to 0.
	/// </summary>
	private int recursiveController;
	/// <summary>
	/// Running data-row index for ItemDataBound; it starts at 0 each request, and row 0's key seeds
	/// the current selection.
	/// </summary>
	private int r_id;
	/// <summary>
	/// Stops PrepareJavascript from adding its script twice when both Page_Load and the OK handler
	/// call it in one request.
	/// </summary>
	private bool JavaScriptPrepared;

	// check to see if the User's session has expired, indicate in PageUpdateProgress if true
	// return TRUE if session expired
	private bool CheckSessionExpiry(bool bRefresh)
	{
		// A new session or a missing loginString counts as expired: the expiry panel replaces the
		// update panel, and an alert is added only when bRefresh is true.
		if (Session.IsNewSession || Session["loginString"] == null)
		{
			panelExpiredSession.Visible = true;
			ScheduleAPUpdatePanel.Visible = false;
			if (bRefresh)
			{
				ScriptManager.RegisterClientScriptBlock(ScheduleAPUpdatePanel, GetType(),
				                                        "SessionExpired",
				                                        "alert('" + m_StrResMgr.GetString(-1, "MSG_KEY_INDICATOR_SESSION_EXPIRED") + "');", true);
			}
			return true;
		}
		else
		{
			return false;
		}
	}

	/// <summary>
	/// Session guard against double scheduling: it is cleared on first load and set before
	/// scheduling, so a later OK only closes the dialog; validation failures and exceptions clear
	/// it again.
	/// </summary>
	protected bool IsAlreadyClicked
	{
		get
		{
			if (Session["btnOkAlreadyClicked"] == null)
			{ Session["btnOkAlreadyClicked"] = false; }
			return (bool) Session["btnOkAlreadyClicked"];
		}
		set { Session["btnOkAlreadyClicked"] = value; }
	}

	/// <summary>
	/// Load the UI text and defer the language to the string resource manager
	/// </summary>
	private void SetInterfaceStrings()
	{
		//Set all of the various labels here using the string manager resources
		lblHeader.Text = m_StrResMgr.GetString(-1, "FLD_ACTIONPLAN_DETAILS");
		// Labels take their text from the resource manager; the asterisk marks the plan name as
		// required, matching lblDenote.
		lblPlanTemp.Text = m_StrResMgr.GetString(-1, "FLD_ACTIONPLAN_PLAN_TEMPLATE") + ":";
		lblDescription.Text = m_StrResMgr.GetString(-1, "FLD_ACTIONPLAN_DESCRIPTION") + ":";
		lblPlanName.Text = "*" + m_StrResMgr.GetString(-1, "FLD_ACTIONPLAN_PLAN_NAME") + ":";
		lblStartPlanOn.Text = m_StrResMgr.GetString(-1, "FLD_ACTIONPLAN_STARTPLANON") + ":";
		lblReplaceCurrUserWith.Text = m_StrResMgr.GetString(-1, "FLD_ACTIONPLAN_REPLACECURRENTUSER") + ":";
		lblDescription1.Text = m_StrResMgr.GetString(-1, "FLD_ACTIONPLAN_DESCRIPTION") + ":";
		lblAPActivity.Text = m_StrResMgr.GetString(-1, "FLD_ACTIONPLAN_ACTIVITIES");
		btnMore.Text = m_StrResMgr.GetString(-1, "GEN_ACT_MORE") + ">>";
		btnOk.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
		btnCancel.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");
		btnSaveAs.Text = m_StrResMgr.GetString(-1, "GEN_SCHEDULE_ACTION_PLAN_SAVE_AS");
		chkSkipNonWorkDays.Text = m_StrResMgr.GetString(-1, "FLD_ACTIONPLAN_SKIP_NONWORKDAYS");
		lblDenote.Text = "* " + m_StrResMgr.GetString(-1, "FLD_APPT_REQUIRED_FIELD");
		ddAddAppointment.InnerText = m_StrResMgr.GetString(-1, "GEN_ADD_APPOINTMENT_TITLE") + "...";
		ddAddTask.InnerText = m_StrResMgr.GetString(-1, "GEN_ACTIONPLAN_ADD_TASK") + "...";
		ddModify.InnerText = m_StrResMgr.GetString(-1, "GEN_MAIL_ADDR_MODIFY") + "...";
		ddDelete.InnerText = m_StrResMgr.GetString(-1, "GEN_DIALOG_DEL");
		// Each pair maps a client-side name to a resource key, and JSStringBuilder turns the pairs
		// into a script block for the client confirm and alert messages.
		string[,] jsStringArray = {
		                          	{"JSS_MsgConfirmDelEntries", "MSG_CONFIRM_DEL_ENTRIES"},
		                          	{"JSS_MsgConfirmDelEntry", "MSG_APTEMPLATE_DELCONFIRM"},
		                          	{"JSS_MsgSelEntryToDel", "MSG_DEL_ENTRY_SEL_NONE"},
		                          	{"JSS_SessionExpired", "MSG_KEY_INDICATOR_SESSION_EXPIRED"}
		                          };
		JSStringBuilder jsBuilder = new JSStringBuilder(jsStringArray);
		Page.ClientScript.RegisterClientScriptBlock(GetType(), "__JSSTRING_SCRIPT__", jsBuilder.GetGeneratedString(m_StrResMgr, true));
	}

	/// <summary>
	/// Order matters: the session check comes first because everything after it reads session
	/// values, and SetParentKeys needs abAccess and the resource manager created above it.
	/// </summary>
	protected void Page_Load(object sender, EventArgs e)
	{
		// end the session if it has expired
		if (CheckSessionExpiry(IsPostBack))
		{
			return;
		}

		SetInterfaceStrings();

		this.sLoginString = Session["loginString"].ToString();

		abMaster = (AddressBookMaster)Session["maxAb"];
		apAccess = abMaster.CreateActionPlanAccess(sLoginString);
		optAccess = abMaster.CreateOptionAccess(sLoginString);
		// Seeds the option access with the sorted user list cached in session, then stores back
		// whatever list it holds, so later requests can reuse it.
		optAccess.SetSortedUserList(Session["__optionAccessUserCache"]);
		Session["__optionAccessUserCache"] = optAccess.GetSortedUserList();

		// Read on every request because the template lookup and the list binding both depend on
		// it.
		apList = apAccess.ReadTemplateList("");
		abAccess = abMaster.CreateAbEntryAccess(sLoginString);

		uAccess = abMaster.CreateUserAccess(sLoginString);

		dfAccess = this.abMaster.CreateDetailFieldAccess(this.sLoginString);

		// Set parent key correctly	
		SetParentKeys();

		// First (GET) load: load preferences, reset the OK guard, default the date to today and
		// bind an empty grid.
		if (!IsPostBack)
		{
			if (!AlreadyRetrieveDialogPref)
			{
				// load up the dialog preference
				LoadDialogPreferences();
				AlreadyRetrieveDialogPref = true;
				SetDialogMode(CurrentDialogAdvMode);
			}

			IsAlreadyClicked = false;

			txtStartPlanOn.Text = DateTime.Now.ToShortDateString();

			// A refused validation on the previous request keeps the current one-off plan and its
			// session activities rather than replacing them.
			if (!IsPostBackByValidation)
			{
				InitOneOffPlan();
			}
			IsPostBackByValidation = false;

			// Create the activity table 
			dtApActivity = new DataTable();
			AddColumnHeaders();
			apActivityGrid.DataSource = dtApActivity;
			apActivityGrid.DataBind();
			apActivityGrid.Style.Add("table-layout", "fixed");

			// add elements to the plan template drop down.
			BindPlanTemplateList();

			BindReplaceCurrentUserList();

			// The replace-user list starts on the logged-in user.
			lstUser.SelectedValue = ((User)Session["loggedInUser"]).Key;

			// Clears the rights flag so that a template chosen later starts unrestricted.
			ViewState["__forbiddenState"] = null;

			// Set the text box limit 
			this.txtPlanName.MaxLength = new ActionPlan().Name.MaximumCharacters;

			string strTextAreaLengthCheck = @"function isMaxLength(txtBox) { if(txtBox) { "
			                                + @"return ( txtBox.value.length <=" + new ActionPlan().Description.MaximumCharacters + ");" + @" } }";
			this.txtDescription1.Attributes.Add(@"onkeypress", @"return isMaxLength(this);");
			this.ClientScript.RegisterClientScriptBlock(this.GetType(), @"__txtLength", strTextAreaLengthCheck, true);

			// Modify, Delete and OK start disabled because no activity exists or is selected yet.
			ScriptManager.RegisterStartupScript(ScheduleAPUpdatePanel, GetType(), "__disableMenuItemsWhenNoSelection",
			                                    "document.getElementById('ddModify').disabled=true; " +
			                                    "document.getElementById('ddDelete').disabled=true; " +
			                                    "document.getElementById('btnOk').disabled=true; ", true);
		}
		else
		{
			// postEventArgumentID is the page's event-argument form field; client script posts
			// back with a command string in it.
			String eventTarget = Request[postEventArgumentID];
			if (eventTarget == "validate_startplanondate")
			{
				ValidateStartPlanOnDate();
			}
			else if (eventTarget == "refresh_activities")
			{
				// Reads from session, not the database, so activities added or edited by the child
				// dialogs and kept in the session lists show up.
				RetrieveAppointmentsAndTasks(false);
				if (Request.Form["menuCommand"] != null && Request.Form["menuCommand"] == "ddDelete")
				{
					// Grid keys carry a three-character type prefix, so "T__xyz" is matched
					// against the lists as "xyz".
					if (currentActivityKey.Value.Contains("A__") || currentActivityKey.Value.Contains("T__"))
					{
						DeleteEntry(currentActivityKey.Value.Substring(3));
					}
					else
					{
						DeleteEntry(currentActivityKey.Value);
					}
				}
				BindActivityTable(Appts, Tasks, false, false);
				if (Request.Form["menuCommand"] != null)
				{
					// After a delete or an add, the first row is selected; when the grid is empty,
					// OK and the menu are disabled instead.
					if (Request.Form["menuCommand"] == "ddDelete" || Request.Form["menuCommand"].StartsWith("ddAdd"))
					{
						if (apActivityGrid.Items.Count > 0)
						{
							ScriptManager.RegisterClientScriptBlock(ScheduleAPUpdatePanel, GetType(), 
																	"__selectFirstItemAfterDel", 
								"selectEntry('" + apActivityGrid.Items[0].Cells[6].Text + "', 0);", true);
							DisableMenuItems("__enableMenuItems", false);
						}
						else
						{
							DisableOkButton("__disableDelButton", true);
							DisableMenuItems("__disableMenuItems", true);
						}
					}
				}
				// For modification
				if (Request.Form["menuCommand"] != null && Request.Form["menuCommand"] == "ddModify" && (apActivityGrid.Items.Count > 0))
				{
					for (int i = 0; i < apActivityGrid.Items.Count; i++)
					{
						// After a modify, finds the row whose unprefixed key equals the opened
						// activity's key and reselects it by index on the client.
						if (apActivityGrid.Items[i].Cells[6].Text.Substring(3) == openedActivityKey.Value)
						{
							ScriptManager.RegisterStartupScript(ScheduleAPUpdatePanel, GetType(), "__selectCurrRowAfterModify", "try{selectRow('" + i + "');} catch(e){}", true);
							break;
						}
					}
				}
			}
			else
			{
				// Any other postback: the grid items here come from view state, and an empty grid
				// keeps OK disabled.
				if (apActivityGrid.Items.Count <= 0)
				{
					DisableOkButton("__disableDelButton", true);
				}
			}
		}

		PrepareJavascript();
	}

	// The start date posted with this request was refused (and replaced by the previous valid one), so an OK of the
	// same request schedules nothing.
	private bool startDateRefused;

	/// <summary>
	/// Parses the start date in the current culture and accepts 1900-01-01 through 2999-12-31
	/// inclusive; an unparsable or out-of-range value shows an alert, restores PreviousValidDate
	/// and marks the date refused, but this method never updates PreviousValidDate itself.
	/// </summary>
	private void ValidateStartPlanOnDate()
	{
		try
		{
			DateTime startDate = DateTime.Parse(txtStartPlanOn.Text.Trim());
			if (startDate < DateTime.Parse(@"1900-01-01") || startDate > DateTime.Parse(@"2999-12-31"))
			{
				ScriptManager.RegisterClientScriptBlock(ScheduleAPUpdatePanel, GetType(), "__invalidStartDate", "alert('" + m_StrResMgr.GetString(-1, "MSG_STGY_INVALID_DATE") + "');", true);
				txtStartPlanOn.Text = PreviousValidDate;
				startDateRefused = true;
			}
		}
		catch
		{
			ScriptManager.RegisterClientScriptBlock(ScheduleAPUpdatePanel, GetType(), "__invalidStartDate", "alert('" + m_StrResMgr.GetString(-1, "MSG_STGY_INVALID_DATE") + "');", true);
			txtStartPlanOn.Text = PreviousValidDate;
			startDateRefused = true;
		}
	}

	/// <summary>
	/// entrySelection null or "1" targets one entry from currentEntryKey; "2" takes the grid's
	/// selected keys and "3" all of the grid's keys. A single entry that cannot be read leaves
	/// CurrentEntryKeys empty, so OK schedules nothing.
	/// </summary>
	private void SetParentKeys()
	{
		CurrentEntryKeys = new ArrayList();
		AbEntryList entries = new AbEntryList();
		string entrySelection = Request.QueryString["entrySelection"];

		if (entrySelection == null || entrySelection == "1")
		{
			string entryKey = "";
			if (Request.QueryString["currentEntryKey"] != null)
			{
				entryKey = Request.QueryString["currentEntryKey"].ToString();

				// Accepts a key embedded as "...KEY=value", case-insensitively; for
				// "type=1&key=ABC" everything after "KEY=" is kept, giving "ABC".
				if (entryKey.ToUpper().Contains("KEY"))
				{
					entryKey = entryKey.Substring(entryKey.ToUpper().IndexOf("KEY=") + 4);
				}

				entries = abAccess.ReadList(Search.KEY(entryKey));
			}
			if (entries != null && entries.Count > 0)
			{
				this.pageTitle.Text = m_StrResMgr.GetString(-1, "GEN_ACTIONPLAN_SCHEDULE") + " for " + entries[0].FullName.Value;
				CurrentEntryKeys.Add(entryKey);
				return;
			}
		}
		else
		{
			// Bulk scheduling can take a while, so the OK button first shows a progress message
			// and then returns true so the postback still happens.
			btnOk.OnClientClick = String.Format("progress('{0}');return true;", m_StrResMgr.GetString(-1, "MSG_ACTIONPLAN_SCHEDULING_PLEASEWAIT"));			
			string src = Request.QueryString["src"];
			string gridId = Request.QueryString["gridid"];

			if (entrySelection == "2")
			{
				CurrentEntryKeys = GetListOfSelectedKeys(gridId);
				this.pageTitle.Text = m_StrResMgr.GetString(-1, "GEN_ACTIONPLAN_SCHEDULE") + " for All Selected Entries";
				return;
			}
			if (entrySelection == "3")
			{
				CurrentEntryKeys = GetListOfAllKeys(gridId);
				this.pageTitle.Text = m_StrResMgr.GetString(-1, "GEN_ACTIONPLAN_SCHEDULE") + " for All Entries in the List";
			}
		}
	}

	/// <summary>
	/// Looks up the grid's data provider by grid id; any failure, such as a provider that cannot be
	/// found, yields an empty list. GetListOfAllKeys below does the same but returns all of the
	/// provider's keys.
	/// </summary>
	private ArrayList GetListOfSelectedKeys(string GridID)
	{
		ArrayList keyList = new ArrayList();
		try
		{
			MaxGrid2DataProvider prv = MaxGrid2DataServer.FindDataProvider(this, GridID);
			return prv.Selection;
		}
		catch (Exception) {}
		return keyList;
	}

	private ArrayList GetListOfAllKeys(string CallSource)
	{
		ArrayList keyList = new ArrayList();
		try
		{
			MaxGrid2DataProvider prv = MaxGrid2DataServer.FindDataProvider(this, CallSource);
			return prv.AllKeys;
		}
		catch (Exception) {}
		return keyList;
	}

	/// <summary>
	/// Starts a fresh one-off plan: the access layer initialises it, the property stores it and its
	/// key, and empty session lists make the grid start empty.
	/// </summary>
	private void InitOneOffPlan()
	{
		ActionPlan oneOffPlan = new ActionPlan(true);
		this.apAccess.InitializeOneOffActionPlan(oneOffPlan);
		OneOffActionPlan = oneOffPlan;
		Session["!_CurrentActionPlanAppointments"] = new AppointmentList();
		Session["!_CurrentActionPlanTasks"] = new TaskList();
	}

	private void BindReplaceCurrentUserList()
	{
		// Each option returned for this option list becomes a user list item, with the display
		// value as text and the field value as value; a null list leaves the drop-down empty.
		OptionList optList = optAccess.ReadList(82065, "", "", 0);
		if (optList != null)
		{
			foreach (Option opt in optList)
			{
				lstUser.Items.Add(new ListItem(opt.DisplayValue, opt.FieldValue));
			}
		}
	}

	/// <summary>
	/// Column order is relied on by index everywhere: 0 activity link, 1 date, 2 assignees, 3 sort
	/// number, 4 type prefix plus rights, 5 icon type, 6 prefixed key. ItemDataBound hides columns
	/// 3 to 6.
	/// </summary>
	private void AddColumnHeaders()
	{
		dtApActivity = new DataTable();
		DataColumn[] columnHeaders = {
		                             	new DataColumn(m_StrResMgr.GetString(-1, "GEN_ACTIONPLANLIBRARY_GridCol_Activity")),
		                             	new DataColumn(m_StrResMgr.GetString(-1, "GEN_ACTIONPLANLIBRARY_GridCol_StartDate")),
		                             	new DataColumn(m_StrResMgr.GetString(-1, "GEN_ACTIONPLANLIBRARY_GridCol_AssignedTo")),
		                             	new DataColumn("SortingColumn"),
		                             	new DataColumn("Type"),
		                             	new DataColumn("Icon"),
		                             	new DataColumn("Key")
		                             };

		dtApActivity.Columns.AddRange(columnHeaders);
		// An integer type makes the view sort numerically; as strings, "10000" would sort before
		// "9000".
		dtApActivity.DefaultView.Table.Columns[3].DataType = typeof (Int32);
	}

	/// <summary>
	/// Clears the name and both description boxes, then fills them from the selected plan and
	/// records the name in session; a null plan, such as on an expired session, leaves them blank.
	/// </summary>
	private void ChangeActivity()
	{
		Session["__selectedActionPlanName"] = null;

		txtDescription.Text = txtPlanName.Text = "";
		this.txtDescription1.Text = "";

		//Get the template description and name
		ActionPlan objActionPlan = GetSelectedActionPlan();
		if (objActionPlan != null)
		{
			txtDescription.Text = objActionPlan.Description.Value;
			txtDescription1.Text = objActionPlan.Description.Value;
			txtPlanName.Text = objActionPlan.Name.Value;
			Session["__selectedActionPlanName"] = txtPlanName.Text;
		}
	}

	/// <summary>
	/// A blank selection means the one-off plan; otherwise it searches the template list linearly
	/// and returns null when the session has expired or the key is not found.
	/// </summary>
	private ActionPlan GetSelectedActionPlan()
	{
		// choice sensitive -- making sure that
		// the user choice still remains valid, so ensure
		// that valid date is shown
		if (CheckSessionExpiry(true))
		{ return null; }

		if (lstPlanTemp.SelectedValue == String.Empty)
		{
			return this.OneOffActionPlan;
		}

		ActionPlan retVal = null;
		foreach (ActionPlan plan in apList)
		{
			if (plan.Key == lstPlanTemp.SelectedValue)
			{
				retVal = plan;
				break;
			}
		}
		return retVal;
	}

	/// <summary>
	/// Searches tasks first, then appointments, and removes the first match by index before
	/// returning; a key that is found in neither list changes nothing. The lists are the session
	/// instances, so the removal persists.
	/// </summary>
	private void DeleteEntry(string sKey)
	{
		// choice sensitive, session expiry check
		if (CheckSessionExpiry(true))
		{ return; }

		int i = 0;

		foreach (Task t in Tasks)
		{
			if (t.Key == sKey)
			{
				Tasks.Remove(i);
				return;
			}
			i++;
		}

		i = 0;

		foreach (Appointment a in Appts)
		{
			if (a.Key == sKey)
			{
				Appts.Remove(i);
				return;
			}
			i++;
		}
	}

	/// <summary>
	/// Read the activities from the database if current session contains nothing.
	/// </summary>
	/// <returns>
	/// Returns whether or not the user changed display
	/// </returns>
	private bool RetrieveAppointmentsAndTasks(bool doDatabaseRead)
	{
		// choice sensitive, session expiry check
		if (CheckSessionExpiry(true))
		{ return false; }

		if (!doDatabaseRead && Session["!_CurrentActionPlanAppointments"] != null && Session["!_CurrentActionPlanTasks"] != null)
		{
			Appts = (AppointmentList) Session["!_CurrentActionPlanAppointments"];
			Tasks = (TaskList) Session["!_CurrentActionPlanTasks"];

			if (this.UpdateFlag.Value == "1")
			{
				this.UpdateFlag.Value = String.Empty;
				return true;
			}
			return !(Appts.Count + Tasks.Count == apActivityGrid.Items.Count);
		}

		ActionPlan oActionPlan = GetSelectedActionPlan();

		//When user selects from the template list
		if (lstPlanTemp.SelectedIndex > 0)
		{
			Appts = apAccess.ReadTemplateAppointmentList(oActionPlan.Key);
			Tasks = apAccess.ReadTemplateTaskList(oActionPlan.Key);			
		}
		else
		{
			Appts = (AppointmentList) Session["!_CurrentActionPlanAppointments"];
			Tasks = (TaskList) Session["!_CurrentActionPlanTasks"];

			if (Appts == null) Appts = new AppointmentList();
			if (Tasks == null) Tasks = new TaskList();
		}
		Session["!_CurrentActionPlanAppointments"] = Appts;
		Session["!_CurrentActionPlanTasks"] = Tasks;

		// Clearing the session-backed store drops the data of a previous template, so the OK
		// handler cannot restore stale values.
		ActionAppointmentDataManager actionApptDataManager = new ActionAppointmentDataManager(Session);
		actionApptDataManager.Clear();	// clear up the saved product-category in the active 

		// The one-off plan's appointments have no template data to record.
		if (lstPlanTemp.SelectedIndex == 0)
		{
			return false;
		}

		//Need to fetch and record the product and category for each appointment
		AppointmentAccess appointmentAccess = abMaster.CreateAppointmentAccess(sLoginString);
		// For each template appointment, stores its product and category definitions and its
		// description under the template key, so the OK handler can copy them onto the
		// appointments that scheduling creates.
		foreach (Appointment tempA in Appts)
		{
			UdfDefinitionList tempUdfList = dfAccess.ReadUdfDefinitionAndUdfList(tempA.Key, true);
			UdfDefinition tempProductUdf = null;
			UdfDefinition tempCategoryUdf = null;
			RetrieveProductAndCategory(tempUdfList, ref tempProductUdf, ref tempCategoryUdf);
			actionApptDataManager.Store(tempA.Key, tempProductUdf, tempCategoryUdf, appointmentAccess.GetDescription(tempA.Key));
		}
		return false;
	}

	/// <summary>
	/// Scans the whole definition list; for each of the two type ids the last matching definition
	/// wins, and a ref stays as passed in when nothing matches.
	/// </summary>
	private void RetrieveProductAndCategory(UdfDefinitionList udfs, ref UdfDefinition ProductUdf, ref UdfDefinition CategoryUdf)
	{
		bool bFoundProduct = false;
		bool bFoundCategory = false;

		foreach (UdfDefinition udfDef in udfs)
		{
			if (udfDef.TypeId == 60028)
			{
				ProductUdf = udfDef;
			}
			else if (udfDef.TypeId == 60025)
			{
				CategoryUdf = udfDef;
			}

			if ((bFoundCategory) && (bFoundProduct))
				break;
		}
	}

	private void CalculateNonWorkday()
	{
	}

	/// <summary>
	/// Runs before Page_Load: the resource manager must come from session first because the title
	/// and the expiry texts use it, and the event handlers are wired here rather than in markup.
	/// </summary>
	protected override void OnInit(EventArgs e)
	{
		m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
		conMan = new ContentModule(this, "");
		interfaceStringSessionTimeout = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_TIME_OUT");
		interfaceStringSessionExpired = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_EXPIRED");
		interfaceStringExpireReason = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_EXPIRED_REASON");
		pageTitle.Text = m_StrResMgr.GetString(-1, "GEN_ACTIONPLAN_SCHEDULE");
		btnAdvanced.Click += new EventHandler(btnAdvanced_Click);
		lstPlanTemp.SelectedIndexChanged += new EventHandler(lstPlanTemp_SelectedIndexChanged);
		apActivityGrid.ItemDataBound += new DataGridItemEventHandler(apActivityGrid_ItemDataBound);
		chkSkipNonWorkDays.CheckedChanged += new EventHandler(chkSkipNonWorkDays_CheckedChanged);
		txtPlanName.TextChanged += new EventHandler(txtPlanName_TextChanged);
		txtStartPlanOn.TextChanged += new EventHandler(txtStartPlanOn_TextChanged);
		Unload += new EventHandler(Dialogs_ActionPlan_ScheduleActionPlan_Unload);
		btnCancel.Click += new EventHandler(btnCancel_Click);

	}

	/// <summary>
	/// Validates the new date and then rebuilds the grid; BindActivityTable repeats the range check
	/// and restores the previous date on failure.
	/// </summary>
	void txtStartPlanOn_TextChanged(object sender, EventArgs e)
	{
		ValidateStartPlanOnDate();
		RecalculateGrid(sender);
	}

	/// <summary>
	/// Stores the dialog preferences and then closes the window through a client script.
	/// </summary>
	private void btnCancel_Click(object sender, EventArgs e)
	{
		// session expiry check
		if (CheckSessionExpiry(false))
		{ return; }

		// to save the dialog preference on close dialog
		SaveDialogPreferences();
		this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), @"__close", " window_close(); ",
		                                                 true);
	}

	/// <summary>
	/// Picks the grid width from the row count and the mode: more than 5 rows in Advanced (130 px
	/// tall) or more than 9 in Compact (210 px) gives 470 px, otherwise 460 px.
	/// </summary>
	void Dialogs_ActionPlan_ScheduleActionPlan_Unload(object sender, EventArgs e)
	{
		if (CheckSessionExpiry(false))
		{ return; }

		if (CurrentDialogAdvMode == DialogMode.Advanced)
		{
			if (apActivityGrid.Items.Count > 5)
			{
				apActivityGrid.Width = Unit.Pixel(GRID_WIDTH + 10);
			}
			else
			{
				apActivityGrid.Width = Unit.Pixel(GRID_WIDTH);
			}
		}
		else
		{
			if (apActivityGrid.Items.Count > 9)
			{
				apActivityGrid.Width = Unit.Pixel(GRID_WIDTH + 10);
			}
			else
			{
				apActivityGrid.Width = Unit.Pixel(GRID_WIDTH);
			}
		}
	}

	/// <summary>
	/// The caller's ToString becomes part of the script key, so separate callers register separate
	/// scripts in one response, while a repeated key and type is emitted only once; the flag is
	/// lowercased to give a valid client boolean.
	/// </summary>
	private void DisableOkButton(object sender, bool bDisable)
	{
		ScriptManager.RegisterStartupScript(ScheduleAPUpdatePanel, GetType(), "__disableOkButtonWhenNoActivity" + sender.ToString(),
		                                    "document.getElementById('btnOk').disabled=" + bDisable.ToString().ToLower() + ";", true);
	}

	/// <summary>
	/// Uses the same fixed key as the first-load script, so only the first registration under that
	/// key in a response is emitted.
	/// </summary>
	private void DisableMenuItems(object sender, bool bDisable)
	{
		ScriptManager.RegisterStartupScript(ScheduleAPUpdatePanel, GetType(), "__disableMenuItemsWhenNoSelection",
		                                    "document.getElementById('ddModify').disabled=" + bDisable.ToString().ToLower() + ";" + " document.getElementById('ddDelete').disabled=" + bDisable.ToString().ToLower() + ";", true);
	}

	/// <summary>
	/// The try/catch keeps a missing client function from breaking the rest of the startup script.
	/// </summary>
	private void SelectCurrentRowAfterRefresh(object sender)
	{
		ScriptManager.RegisterStartupScript(ScheduleAPUpdatePanel, GetType(), "__selectCurrRowAfter" + sender.ToString(),
		                                    "try{selectCurRow();} catch(e){}", true);
	}

	/// <summary>
	/// A template change resets the date and the rights flags, loads the name and description, and
	/// starts a new one-off plan for the blank item. It then forces a database read and binds with
	/// bResetUserList true so the assignee returns to the logged-in user; nothing is selected yet,
	/// so the menu is disabled.
	/// </summary>
	private void lstPlanTemp_SelectedIndexChanged(object sender, EventArgs e)
	{
		this.txtStartPlanOn.Text = DateTime.Now.ToShortDateString();
		ViewState["__alreadyPopupRightsAlert"] = false;
		ViewState["__forbiddenState"] = false;
		ChangeActivity();

		if (lstPlanTemp.SelectedIndex == 0)
		{
			InitOneOffPlan();
		}

		RetrieveAppointmentsAndTasks(true);
		BindActivityTable(Appts, Tasks, false, true);

		DisableMenuItems(sender, true);
	}

	/// <summary>
	/// OK is disabled when the grid is empty or any row lacks rights; with rows present it expects
	/// __forbiddenState to hold a bool, which BindActivityTable sets.
	/// </summary>
	private void ChangeButtonStatus(object sender)
	{
		if ((apActivityGrid.Items.Count <= 0) || ((bool) ViewState["__forbiddenState"]))
		{
			DisableOkButton(sender.ToString() + "DisableOkButton", true);
		}
		else
		{
			DisableOkButton(sender.ToString() + "EnableOkButton", false);
		}
	}

	/// <summary>
	/// Rebinding with bUserListSelChange true makes the rights checks and the assignee names use
	/// the newly chosen user.
	/// </summary>
	protected void lstUser_SelectedIndexChanged(object sender, EventArgs e)
	{
		RetrieveAppointmentsAndTasks(false);
		BindActivityTable(Appts, Tasks, true, false);

		if (apActivityGrid.Items.Count > 0)
		{
			SelectCurrentRowAfterRefresh(sender);
		}
		else
		{
			DisableOkButton(sender, true);
		}
	}

	/// <summary>
	/// Keeps the session copy of the plan name in step with the text box.
	/// </summary>
	private void txtPlanName_TextChanged(object sender, EventArgs e)
	{
		Session["__selectedActionPlanName"] = txtPlanName.Text;
	}

	private void chkSkipNonWorkDays_CheckedChanged(object sender, EventArgs e)
	{
		RecalculateGrid(sender);
	}

	/// <summary>
	/// Rebuilds the grid from the session lists, keeping the current user selection, then reselects
	/// the current row or disables OK when no rows remain.
	/// </summary>
	private void RecalculateGrid(object sender)
	{
		RetrieveAppointmentsAndTasks(false);
		BindActivityTable(Appts, Tasks, false, false);

		if (apActivityGrid.Items.Count > 0)
		{
			SelectCurrentRowAfterRefresh(sender);
		}
		else
		{
			DisableOkButton(sender, true);
		}
	}

	/// <summary>
	/// The blank first item stands for the one-off plan; templates follow, sorted by the comparer,
	/// each with the plan key as its value.
	/// </summary>
	private void BindPlanTemplateList()
	{
		lstPlanTemp.Items.Clear();
		lstPlanTemp.Items.Add(new ListItem(String.Empty, String.Empty));

		ArrayList planList = new ArrayList();
		planList.AddRange(apList);
		planList.Sort(new ActionPlanTemplateComparer());
		foreach (ActionPlan plan in planList)
		{
			lstPlanTemp.Items.Add(new ListItem(plan.Name.Value, plan.Key));
		}
	}

	/// <summary>
	/// Drops everything up to and including the first comma, so a long date of the form "weekday,
	/// month day, year" loses its weekday; without a comma IndexOf gives -1 and the whole string is
	/// kept.
	/// </summary>
	private String ProcessDate(object date)
	{
		string s = date.ToString();
		return s.Substring(s.IndexOf(',') + 1);
	}

	/// <summary>
	/// Rebuilds the table and validates the start date again; a bad date alerts, restores the
	/// previous date, sets the flags and returns with the grid left unbound. On success the date
	/// becomes PreviousValidDate, appointments then tasks become rows sorted by date number, and
	/// the rights flags and OK state are refreshed.
	/// </summary>
	private void BindActivityTable(AppointmentList apptList, TaskList taskList, bool bUserListSelChange, bool bResetUserList)
	{
		// choice sensitive, session expiry check
		if (CheckSessionExpiry(true))
		{ return; }

		AddColumnHeaders();
		// Generic key that templates use in place of a concrete user; the rights checks resolve it
		// to the chosen user.
		string specialCurrentUserKey = ActionPlan.ComposeGenericCurrentUserKey();
		string userLoggedInKey = ((User) Session["loggedInUser"]).Key;
		DateTime startPlanOnDateTime = DateTime.Now;

		// Validate for the date first
		try
		{
			startPlanOnDateTime = DateTime.Parse(txtStartPlanOn.Text.Trim());
			if (startPlanOnDateTime < DateTime.Parse(@"1900-01-01") || startPlanOnDateTime > DateTime.Parse(@"2999-12-31"))
			{
				ScriptManager.RegisterClientScriptBlock(ScheduleAPUpdatePanel, GetType(), "__invalidStartDate", "alert('" + m_StrResMgr.GetString(-1, "MSG_STGY_INVALID_DATE") + "');", true);
				txtStartPlanOn.Text = PreviousValidDate;
				IsPostBackByValidation = true;
				ContinueSave = true;
				return;
			}
		}
		catch
		{
			ScriptManager.RegisterClientScriptBlock(ScheduleAPUpdatePanel, GetType(), "__invalidStartDate", "alert('" + m_StrResMgr.GetString(-1, "MSG_STGY_INVALID_DATE") + "');", true);
			txtStartPlanOn.Text = PreviousValidDate;
			ContinueSave = true;
			IsPostBackByValidation = true;
			return;
		}

		PreviousValidDate = this.txtStartPlanOn.Text;

		if (apptList != null)
		{
			foreach (Appointment appt in apptList)
			{
				string tempProfile = "";
				DataRow row = dtApActivity.NewRow();

				string Text = appt.Text.Value;

				if (Text.Length > ACTIVITY_TEXT_LENGTH)
				{
					Text = Text.Substring(0, ACTIVITY_TEXT_LENGTH) + "...";
				}

				row[0] = String.Format("<a href='javascript:void(0)' onclick='return openActivity(\"{0}\",1)'>{1}</a>",
				                       appt.Key,
				                       Server.HtmlEncode(Text));
				// Unit 0 adds days, 1 adds weeks and 2 adds months; any other unit is treated as
				// days.
				DateTime dtType = offsetDate(startPlanOnDateTime, appt.DateOffset.Value, appt.DateOffsetUnit.Value);

				// The long date string is parsed back in the same culture before the non-work-day
				// shift is applied.
				object dtObject = dtType.ToLongDateString();

				// Skip non-work day
				if (chkSkipNonWorkDays.Checked)
				{
					// Shifts using the logged-in user's working days; a null result, when no user
					// is found or no working day is reached, falls back to the unshifted date.
					object skippedDate = SkipNonWorkdays(
						Valraria.Employee.MaxData.GetUserByKey(uAccess, userLoggedInKey),
						DateTime.Parse(dtObject.ToString()));
					row[1] = ProcessDate(skippedDate == null ? dtObject : skippedDate);
				}
				else
				{
					row[1] = ProcessDate(dtObject);
				}

				string strUserModify = "";
				// Rights are checked against the selected user unless a reset was asked for with
				// no rights problem pending; in that case the list snaps back to the logged-in
				// user and the check uses that user.
				if (bUserListSelChange || !bResetUserList || (ViewState["__forbiddenState"] != null && (bool) ViewState["__forbiddenState"]))
				{
					tempProfile = CheckApptAccess(specialCurrentUserKey, lstUser.SelectedValue, uAccess, appt, userLoggedInKey, ref strUserModify);
				}
				else
				{
					lstUser.SelectedValue = userLoggedInKey;
					tempProfile = CheckApptAccess(specialCurrentUserKey, userLoggedInKey, uAccess, appt, userLoggedInKey, ref strUserModify);
				}

				// Names are joined with ", ", so the trailing separator is trimmed; the result is
				// then capped at 15 characters plus "...", so a 20-character list shows 15
				// characters and "...".
				if (strUserModify.EndsWith(", "))
				{
					strUserModify = strUserModify.Substring(0, strUserModify.Length - 2);
				}
				if (strUserModify.Length > 15)
				{
					strUserModify = strUserModify.Substring(0, 15) + "...";
				}
				row[2] = Server.HtmlEncode(strUserModify);

				DateTime dtRelative = new DateTime(1980, 1, 1);
				long slicedMilliseconds = dtRelative.Ticks;

				// Tick difference from a fixed base divided by 86,400,000; a tick is 100 ns, so
				// one day adds 10,000 and a date two days later sorts 20,000 higher. The number
				// only orders rows, and it comes from the date before any non-work-day shift.
				row[3] = (dtType.Ticks - slicedMilliseconds)/1000L/60L/60L/24L;
				// Type prefix plus rights result, for example "A__NORIGHTS"; ItemDataBound reads
				// the prefix to pick the icon and the suffix to colour the row red.
				row[4] = "A__" + tempProfile;
				row[5] = appt.IconType.Value.ToString();

				// The prefix tells client script and the delete path whether a key belongs to an
				// appointment or a task.
				row[6] = "A__" + appt.Key;
				dtApActivity.Rows.Add(row);
			}
		}
		if (taskList != null)
		{
			foreach (Task task in taskList)
			{
				string tempProfile = "";
				DataRow row = dtApActivity.NewRow();

				string Text = task.Text.Value;

				if (Text.Length > ACTIVITY_TEXT_LENGTH)
				{
					Text = Text.Substring(0, ACTIVITY_TEXT_LENGTH) + "...";
				}
				row[0] = String.Format("<a href='javascript:void(0)' onclick='return openActivity(\"{0}\",2)'>{1}</a>",
				                       task.Key,
				                       Server.HtmlEncode(Text));

				DateTime dtType = offsetDate(startPlanOnDateTime, task.DateOffset.Value, task.DateOffsetUnit.Value);

				object date = dtType.ToLongDateString();
				// Skip non-work day
				if (chkSkipNonWorkDays.Checked)
				{
					object skippedDate = SkipNonWorkdays(
						Valraria.Employee.MaxData.GetUserByKey(uAccess, userLoggedInKey),
						DateTime.Parse(date.ToString()));
					row[1] = ProcessDate(skippedDate == null ? date : skippedDate);
				}
				else
				{
					row[1] = ProcessDate(date);
				}

				string strUserModify = "";
				if (bUserListSelChange || !bResetUserList || (ViewState["__forbiddenState"] != null && (bool) ViewState["__forbiddenState"]))
				{
					// Tasks carry a single owner; a blank or generic owner resolves to the chosen
					// user, otherwise the owner's own settings decide.
					tempProfile = CheckTaskAccess(specialCurrentUserKey, task.Owner.Value, lstUser.SelectedValue, userLoggedInKey, uAccess,
					                              ref strUserModify);
				}
				else
				{
					lstUser.SelectedValue = userLoggedInKey;
					tempProfile = CheckTaskAccess(specialCurrentUserKey, task.Owner.Value, userLoggedInKey, userLoggedInKey, uAccess,
					                              ref strUserModify);
				}

				// Only one name is produced for a task, so there is no separator to trim before
				// the 15-character cap.
				if (strUserModify.Length > 15)
				{
					strUserModify = strUserModify.Substring(0, 15) + "...";
				}
				row[2] = Server.HtmlEncode(strUserModify);
				DateTime dtRelative = new DateTime(1980, 1, 1);
				long slicedMilliseconds = dtRelative.Ticks;

				row[3] = (dtType.Ticks - slicedMilliseconds)/1000L/60L/60L/24L;
				row[4] = "T__" + tempProfile;
				row[5] = task.IconType.Value.ToString();

				row[6] = "T__" + task.Key;
				dtApActivity.Rows.Add(row);
			}
		}

		dtApActivity.DefaultView.Sort = "SortingColumn";
		apActivityGrid.DataSource = dtApActivity.DefaultView;
		apActivityGrid.ShowHeader = true;
		apActivityGrid.DataBind();
		apActivityGrid.Style.Add("table-layout", "fixed");

		// Any NORIGHTS row sets the forbidden flag and stops the loop; rows before it reset both
		// flags to false. With an empty table the loop never runs and both flags keep their
		// earlier values.
		for (int i = 0; i < dtApActivity.Rows.Count; i++)
		{
			if (dtApActivity.Rows[i][4].ToString().Contains("NORIGHTS"))
			{
				ViewState["__forbiddenState"] = true;
				break;
			}
			ViewState["__forbiddenState"] = false;
			ViewState["__alreadyPopupRightsAlert"] = false;
		}
		// The no-rights message is placed once per forbidden episode; the label keeps that text
		// across later binds until a clean bind clears it.
		if (((ViewState["__forbiddenState"] != null) && ((bool) ViewState["__forbiddenState"])))
		{
			if ((ViewState["__alreadyPopupRightsAlert"] == null) || !((bool) ViewState["__alreadyPopupRightsAlert"]))
			{
				NoRightsLabel.Text = m_StrResMgr.GetString(-1, "MSG_NORIGHTS_SCHE_APPTTASK");
				ViewState["__alreadyPopupRightsAlert"] = true;
			}
		}
		else
		{
			NoRightsLabel.Text = "";
		}
		// Refreshes OK from the new rows and rights, then allows the OK handler to proceed.
		ChangeButtonStatus("__bind");
		ContinueSave = true;
	}

	/// <summary>
	/// Grants rights when the relevant user's hot-list modify setting is the literal "*", equals
	/// the logged-in key, or names a group the logged-in user belongs to, or when that user is the
	/// logged-in user. It also returns that user's display name through userName, and reads the
	/// group list on every call, which is once per row.
	/// </summary>
	private string CheckTaskAccess(string specialCurrentUserKey, string taskOwnerKey, string selectedUserKey, string currLoggedinUserKey,
	                               Valraria.Data.UserAccess uAccess, ref string userName)
	{
		GroupAccess groupAccess = ((AddressBookMaster) Session["maxAb"]).CreateGroupAccess(Session["loginString"] as string);
		GroupList groupList = groupAccess.ReadList();

		string selectedUserModify =
			Valraria.Employee.MaxData.GetUserByKey(uAccess, selectedUserKey).Calendar.HotlistUserModify.Value;

		if (taskOwnerKey.Equals(specialCurrentUserKey) || taskOwnerKey.Equals(""))
		{
			userName = Valraria.Employee.MaxData.GetUserDisplayNameByKey(this, uAccess, selectedUserKey);
			User selectedUser = Valraria.Employee.MaxData.GetUserByKey(uAccess, selectedUserKey);

			if (selectedUserModify == "*"
				|| selectedUserModify == currLoggedinUserKey
				|| selectedUserKey == currLoggedinUserKey)
			{
				return "HASRIGHTS";
			}

			if (CheckGroupAccess(groupAccess, groupList, selectedUserModify, currLoggedinUserKey))
			{
				return "HASRIGHTS";
			}

			return "NORIGHTS";
		}
		string taskOwnerUserModify =
			Valraria.Employee.MaxData.GetUserByKey(uAccess, taskOwnerKey).Calendar.HotlistUserModify.Value;
		userName = Valraria.Employee.MaxData.GetUserDisplayNameByKey(this, uAccess, taskOwnerKey);
		if (taskOwnerUserModify == "*"
			|| taskOwnerUserModify == currLoggedinUserKey
			|| taskOwnerKey == currLoggedinUserKey)
		{
			return "HASRIGHTS";
		}

		if (CheckGroupAccess(groupAccess, groupList, taskOwnerUserModify, currLoggedinUserKey))
		{
			return "HASRIGHTS";
		}
		return "NORIGHTS";
	}

	/// <summary>
	/// True only when the modify setting equals the key of a listed group that the logged-in user
	/// is a member of.
	/// </summary>
	private bool CheckGroupAccess(GroupAccess grpAccess, GroupList grpList, string modifyAccess, string currLoggedinUserKey)
	{
	    foreach (Group grp in grpList)
	    {
	        if ((modifyAccess == grp.Key) && (grpAccess.IsMemberOf(grp.Key, currLoggedinUserKey)))
	        {
	            return true;
	        }
	    }
	    return false;
	}

	/// <summary>
	/// Walks the appointment's members, and any single member that grants rights makes the result
	/// HASRIGHTS. The generic member resolves to the chosen user, and names are appended with ", "
	/// unless already contained. Appointments use the calendar's UserModify, while tasks use
	/// HotlistUserModify; an exception for one member is swallowed and that member is skipped, and
	/// an empty member list gives NORIGHTS.
	/// </summary>
	private string CheckApptAccess(string specialCurrentUserKey, string selectedUserKey, Valraria.Data.UserAccess uAccess, Appointment appt, string currLoggedinUserKey,
	                               ref string userName)
	{
		bool hasRights = false;

		string selectedUserDisplayName =
			Valraria.Employee.MaxData.GetUserDisplayNameByKey(this, uAccess, selectedUserKey);
		string selectedUserModify = Valraria.Employee.MaxData.GetUserByKey(uAccess, selectedUserKey).Calendar.UserModify.Value;
		AppMemberList appUsers = appt.Users;

		GroupAccess groupAccess = ((AddressBookMaster) Session["maxAb"]).CreateGroupAccess(Session["loginString"] as string);
		GroupList groupList = groupAccess.ReadList();

		foreach (AppMember au in appUsers)
		{
			if (au.Key == specialCurrentUserKey)
			{ // Use currently logged in
				userName = userName + selectedUserDisplayName + ", ";

				if (selectedUserModify == "*"
					|| selectedUserModify == currLoggedinUserKey
					|| selectedUserKey == currLoggedinUserKey)
				{
					hasRights = true;
				}
				else if (CheckGroupAccess(groupAccess, groupList, selectedUserModify, currLoggedinUserKey))
				{
					hasRights = true;
				}
			}
			else
			{ // not use currently logged in, that is, Specified User value
				try
				{
					string apptUserModify = Valraria.Employee.MaxData.GetUserByKey(uAccess, au.Key).Calendar.UserModify.Value;
					if (apptUserModify == "*"
						|| apptUserModify == currLoggedinUserKey
						|| au.Key == currLoggedinUserKey)
					{
						hasRights = true;
					}
					else if (CheckGroupAccess(groupAccess, groupList, apptUserModify, currLoggedinUserKey))
					{
						hasRights = true;
					}
					string apptUserDisplayName = Valraria.Employee.MaxData.GetUserDisplayNameByKey(this, uAccess, au.Key);
					if (!userName.Contains(apptUserDisplayName))
					{
						userName = userName + apptUserDisplayName + ", ";
					}
				}
				catch { }
			}
		}
		if (!hasRights)
		{
			return "NORIGHTS";
		}

		return "HASRIGHTS";
	}

	/// <summary>
	/// Type "0" yields a 15 px spacer: the quote inside the path closes src and adds a width
	/// attribute, giving src='...spacer.gif' width='15px'. Any other type maps to
	/// icon{type}_off.gif.
	/// </summary>
	private string iconType(string iconType)
	{
		string imageURL = "../../images/spacer.gif' width='15px";

		if (iconType != "0")
		{
			string imageURLPattern = "../../images/calendar/icon{0}_off.gif";

			imageURL = String.Format(imageURLPattern, iconType);
		}

		return "<img src='" + imageURL + "' style='margin-right:4px' />";
	}

	/// <summary>
	/// For data rows, prefixes the type image and the icon image and colours rows without rights
	/// red. Every item, header included, hides columns 3 to 6 and fixes the widths; Item and
	/// AlternatingItem rows also get a row id and an onclick that calls selectEntry with the key
	/// and row index.
	/// </summary>
	private void apActivityGrid_ItemDataBound(object sender, DataGridItemEventArgs e)
	{
		if ((e.Item.ItemType == ListItemType.AlternatingItem) ||
			(e.Item.ItemType == ListItemType.Item) ||
			(e.Item.ItemType == ListItemType.SelectedItem))
		{
			// adding in the iconType thingy
			string iconTypeHTML = "";

			if (e.Item.Cells[4].Text.StartsWith("A__"))
			{
				iconTypeHTML = "<img src='../../images/iconAppointment.png' style='margin-right:2px;' />" +
				               iconType(e.Item.Cells[5].Text);
			}
			else
			{
				iconTypeHTML = "<img src='../../images/iconTask.png' style='margin-right:2px' />" + iconType(e.Item.Cells[5].Text);
			}

			if (e.Item.Cells[4].Text.Contains("NORIGHTS"))
			{
				// Inserts the font tag just after the first ">", which is inside the anchor, so
				// the link text turns red.
				e.Item.Cells[0].Text = e.Item.Cells[0].Text.Insert(e.Item.Cells[0].Text.IndexOf(">") + 1, "<font color='red'>");
				e.Item.Cells[1].Style[HtmlTextWriterStyle.Color] = e.Item.Cells[2].Style[HtmlTextWriterStyle.Color] = "red";
			}
			e.Item.Cells[0].Text = "<nobr>" + iconTypeHTML + e.Item.Cells[0].Text + "</nobr>";
		}

		// Don't allow any wrapping!
		e.Item.Cells[2].Text = "<nobr>" + e.Item.Cells[2].Text + "</nobr>";

		e.Item.Cells[3].Visible = false;
		e.Item.Cells[4].Visible = false;
		e.Item.Cells[5].Visible = false;
		e.Item.Cells[6].Visible = false;

		e.Item.Cells[0].Width = Unit.Pixel(270);
		e.Item.Cells[1].Width = Unit.Pixel(95);
		e.Item.Cells[2].Width = Unit.Pixel(100);

		e.Item.Cells[0].Attributes.CssStyle["padding-left"] = "2px";
		e.Item.Cells[0].Attributes.CssStyle["overflow-x"] = "hidden";
		e.Item.Cells[0].Attributes.CssStyle["white-space"] = "nowrap";
		e.Item.Cells[2].Attributes.CssStyle["white-space"] = "nowrap";
		e.Item.Cells[0].Wrap = false;
		e.Item.Cells[2].Wrap = false;

		// Controls[6] is the same cell as Cells[6], the hidden prefixed key.
		TableCell keyCell = (TableCell) e.Item.Controls[6];
		keyCell.Visible = false;

		if ((e.Item.ItemType == ListItemType.Item) ||
			(e.Item.ItemType == ListItemType.AlternatingItem))
		{
			string key = keyCell.Text;

			// The first data row seeds both selection fields, so a bind always starts with a
			// selected key; the row matching the current key records its index in
			// currentActivityRow.
			if (r_id == 0)
			{
				currentActivityKey.Value = key;
				previousActivityKey.Value = key;
			}
			if (key == currentActivityKey.Value)
			{
				e.Item.CssClass = "gridRowCurrentSelected";
				currentActivityRow.Value = r_id.ToString();
			}

			string rowID = "row" + r_id;

			string thenScript = String.Format("selectEntry('{0}', {1});",
			                                  key, r_id);

			TableRow row = (TableRow) keyCell.Parent;

			row.ID = rowID;
			row.Attributes.Add("onclick", thenScript);
			row.Attributes.Add("id", apActivityGrid.ClientID + "_" + rowID);
			row.Style.Add("cursor", "hand");
			row.CssClass = "gridRowNormalUnSelected";
			r_id++;
		}
	}

	protected void SelectActivityButton_Click(object sender, EventArgs e)
	{
	}

	private string HighlightLine(string text)
	{
		return ("");
	}

	/// <summary>
	/// A working day returns its long date string and resets the counter; a non-working day adds
	/// one and retries the next day. Only days checked while the counter is 7 or less count, so at
	/// most eight days are examined before null is returned. Starting on a Saturday with weekends
	/// off: Saturday moves to Sunday (counter 1), Sunday moves to Monday (counter 2), and Monday, a
	/// work day, is returned with the counter reset to 0.
	/// </summary>
	private object SkipNonWorkdays(User user, DateTime currDate)
	{

		if (user == null)
			return null;

		if (recursiveController <= 7)
		{

			switch (currDate.DayOfWeek)
			{
				case DayOfWeek.Monday:
					if ((user.Calendar.WorkMonday.Value))
					{
						recursiveController = 0;
						return currDate.ToLongDateString();
					}
					else
					{
						recursiveController++;
						return SkipNonWorkdays(user, currDate.AddDays(1));
					}
				case DayOfWeek.Tuesday:
					if ((user.Calendar.WorkTuesday.Value))
					{
						recursiveController = 0;
						return currDate.ToLongDateString();
					}
					else
					{
						recursiveController++;
						return SkipNonWorkdays(user, currDate.AddDays(1));
					}
				case DayOfWeek.Wednesday:
					if ((user.Calendar.WorkWednesday.Value))
					{
						recursiveController = 0;
						return currDate.ToLongDateString();
					}
					else
					{
						recursiveController++;
						return SkipNonWorkdays(user, currDate.AddDays(1));
					}
				case DayOfWeek.Thursday:
					if ((user.Calendar.WorkThursday.Value))
					{
						recursiveController = 0;
						return currDate.ToLongDateString();
					}
					else
					{
						recursiveController++;
						return SkipNonWorkdays(user, currDate.AddDays(1));
					}
				case DayOfWeek.Friday:
					if ((user.Calendar.WorkFriday.Value))
					{
						recursiveController = 0;
						return currDate.ToLongDateString();
					}
					else
					{
						recursiveController++;
						return SkipNonWorkdays(user, currDate.AddDays(1));
					}
				case DayOfWeek.Saturday:
					if ((user.Calendar.WorkSaturday.Value))
					{
						recursiveController = 0;
						return currDate.ToLongDateString();
					}
					else
					{
						recursiveController++;
						return SkipNonWorkdays(user, currDate.AddDays(1));
					}
				case DayOfWeek.Sunday:
					if ((user.Calendar.WorkSunday.Value))
					{
						recursiveController = 0;
						return currDate.ToLongDateString();
					}
					else
					{
						recursiveController++;
						return SkipNonWorkdays(
							user,
							currDate.AddDays(1));
					}
			}
		}
		return null;
	}

	/// <summary>
	/// Converts an offset to a day count, with weeks as 7 and months as 30 days, so offset 2 with
	/// unit 2 gives 60; unknown units count as days.
	/// </summary>
	private int offsetValue(int offset, int offsetUnit)
	{
		switch (offsetUnit)
		{
			case 0:
				return offset;
			case 1:
				return offset*7;
			case 2:
				return offset*30;
			default:
				return offset;
		}
	}

	/// <summary>
	/// Months go through AddMonths, so adding one month to the 31st lands on the last day of the
	/// shorter month; offset 3 with unit 1 adds 21 days.
	/// </summary>
	private DateTime offsetDate(DateTime startPoint, int offset, int offsetUnit)
	{
		switch (offsetUnit)
		{
			case 0:
				return startPoint.AddDays(offset);
			case 1:
				return startPoint.AddDays(offset*7);
			case 2:
				return startPoint.AddMonths(offset);
			default:
				return startPoint.AddDays(offset);
		}
	}

	/// <summary>
	/// Compact hides the advanced rows, shows the padding row and uses a 210 px grid; Advanced
	/// shows the rows, leaves the padding row as it was and uses a 130 px grid. None changes
	/// nothing, including CurrentDialogAdvMode.
	/// </summary>
	private void SetDialogMode(DialogMode dMode)
	{
		// compact mode
		if (dMode == DialogMode.Compact)
		{
			this.btnAdvanced.Text = m_StrResMgr.GetString(-1, "GEN_ADV_SEARCH") + " >>";
			rowAdv.Visible = false;
			rowAdv1.Visible = false;
			rowGrid.Height = "210px";
			gridScrollController.Attributes["style"] = "vertical-align top; height: 210px; overflow-x:hidden;overflow-y:scroll;width:" +
			                                           GRID_WIDTH +
			                                           "px;";
			rowPadding.Visible = true;
			btnSpellDiv.Style[HtmlTextWriterStyle.Visibility] = "hidden";
			UltimateSpell.ControlIdsToCheck = "";
			CurrentDialogAdvMode = dMode;
		}
		// advanced mode
		if (dMode == DialogMode.Advanced)
		{
			this.btnAdvanced.Text = m_StrResMgr.GetString(-1, "GEN_ADV_SEARCH") + " <<";
			rowGrid.Height = "130px";
			gridScrollController.Attributes["style"] = "vertical-align top; height: 130px; overflow-x:hidden;overflow-y:scroll;width:" +
			                                           GRID_WIDTH +
			                                           "px;";
			rowAdv.Visible = true;
			rowAdv1.Visible = true;
			btnSpellDiv.Style[HtmlTextWriterStyle.Visibility] = "visible";
			UltimateSpell.ControlIdsToCheck = "";
			CurrentDialogAdvMode = dMode;
		}
	}

	/// <summary>
	/// Toggles the mode, then re-applies the OK state and reselects the current row, because the
	/// partial postback re-renders the panel.
	/// </summary>
	private void btnAdvanced_Click(object sender, EventArgs e)
	{
		if (CheckSessionExpiry(false))
		{ return; }

		if (CurrentDialogAdvMode == DialogMode.Advanced)
		{
			SetDialogMode(DialogMode.Compact);
		}
		else
		{
			SetDialogMode(DialogMode.Advanced);
		}

		ChangeButtonStatus(btnAdvanced.ClientID);
		SelectCurrentRowAfterRefresh(btnAdvanced);
	}

	/// <summary>
	/// Classifies the first target key; the result goes into the appointment dialog URL as src, and
	/// the empty string means no key or no recognised type.
	/// </summary>
	private string DetermineModule()
	{
		if (CurrentEntryKeys.Count > 0)
		{
			string key = CurrentEntryKeys[0] as string;

			if (Valraria.Employee.ObjectType.IsForAbEntryOrCompanyOrContactOrIndividual(key))
			{ return "AB"; }

			if (Valraria.Employee.ObjectType.IsForObject(key, Valraria.Employee.ObjectType.CsCase))
			{ return "CSC"; }

			if (Valraria.Employee.ObjectType.IsForObject(key, Valraria.Employee.ObjectType.Opportunity))
			{ return "OPP"; }

			if (Valraria.Employee.ObjectType.IsForObject(key, Valraria.Employee.ObjectType.Campaign))
			{ return "CAMP"; }
		}

		return "";
	}

	/// <summary>
	/// Emits the client helpers once per request: getPlanKey uses the template key, or the one-off
	/// key from the hidden field when the blank item is selected, and createTask and createAppt
	/// open modal dialogs with that key and return true when the dialog returns "1". The plan-name
	/// client id and the module are written in on the server.
	/// </summary>
	private void PrepareJavascript()
	{
		if (!JavaScriptPrepared)
		{
			User loggedinuser = (User) Session["loggedInUser"];
			String module = DetermineModule();

			string script = @"
				function getPlanKey ()
				{
					var lstPlanTemp = document.getElementById('lstPlanTemp');
					if ( lstPlanTemp.selectedIndex < 0 ) {return '';};
					var key = lstPlanTemp.options[lstPlanTemp.selectedIndex].value;	// this has been set in the .cs code
					if ( lstPlanTemp.selectedIndex == 0 )
					{
						key = document.getElementById('OneOffActionPlanKey').value;
					}
					return escape(key);
				}
				function createTask ()
				{
					var key = getPlanKey ();
					var result = window.showModalDialog(""../Hotlist/HotlistTask.aspx?mode=new&forActivities=1&key=""  + key, window, taskDialogParams );
					if ( result == null ) {result = '';	}	
					return ( result.toString() == '1');
				}

				function createAppt ()
				{
					var key = getPlanKey ();
					var aPlanName = escape(document.getElementById ('" + txtPlanName.ClientID + @"').value);
					var sApptDlgUrl = ""../TabbedDialogs/TabDialogFrame.aspx?TabDialog=Appointment&src=" + module +@"&forActivities=1&aptemplate=1&s=Appointment&linkKey="" + key + ""&__selectedActionPlanName="" + aPlanName;
					var result = window.showModalDialog( sApptDlgUrl, 
						window, apptDialogParams );		
					if ( result == null ) {result = '';}
					return ( result.toString() == '1');
				}
			";
			scriptHolder.Controls.Add(new LiteralControl(SessionVars.ScriptEnclose(script)));

			JavaScriptPrepared = true;
		}
	}

	/// <summary>
	/// Runs only when a bind has finished and the date was not refused. It validates the name,
	/// description, date and user, then schedules the plan once per target entry and restores each
	/// new appointment's saved description and fields. On success the dialog closes with return
	/// value "1"; the click guard is reset on failure, and preferences are saved only when no early
	/// return occurs.
	/// </summary>
	protected void btnOkClick(object sender, EventArgs e)
	{
		if (!ContinueSave || startDateRefused)
		{
			IsPostBackByValidation = true;
			return;
		}

		// After scheduling has run once in this session, a further OK just closes the dialog with
		// the success value instead of scheduling again.
		if (IsAlreadyClicked && btnOk.Enabled)
		{
			ScriptManager.RegisterClientScriptBlock(
				this, GetType(), @"close", @"window.returnValue='1';window_close('1');", true);
			return;
		}
		else
		{
			try
			{
				IsAlreadyClicked = true;
				btnOk.Enabled = false;

				PrepareJavascript();
				int selectedIndex = lstPlanTemp.SelectedIndex;
				// Rebuilds the action-plan access from session if it has not been created.
				if (apAccess == null)
				{
					this.sLoginString = Session["loginString"].ToString();
					abMaster = (AddressBookMaster) Session["maxAb"];
					apAccess = abMaster.CreateActionPlanAccess(sLoginString);
				}

				ActionPlan oActionPlan = GetSelectedActionPlan();
				if (txtPlanName.Text.Trim().Length == 0)
				{
					SessionVars.Alert(this, m_StrResMgr.GetString(-1, "MSG_AP_EMPTY_PLANNAME"));
					PreferencesScriptManager.SetFocus(this.txtPlanName);
					IsPostBackByValidation = true;
					IsAlreadyClicked = false;
					return;
				}
				else if (txtPlanName.Text.Trim().Length > oActionPlan.Name.MaximumCharacters)
				{
					SessionVars.Alert(this, String.Format(m_StrResMgr.GetString(-1, "MSG_AP_LONGPLANNAME"), oActionPlan.Name.MaximumCharacters));
					PreferencesScriptManager.SetFocus(this.txtPlanName);
					IsPostBackByValidation = true;
					IsAlreadyClicked = false;
					return;
				}
				else if (txtDescription1.Text.Trim().Length > oActionPlan.Description.MaximumCharacters)
				{
					SessionVars.Alert(this, String.Format(m_StrResMgr.GetString(-1, "MSG_AP_LONGDESCNAME"), oActionPlan.Description.MaximumCharacters));
					PreferencesScriptManager.SetFocus(this.txtDescription1);
					IsPostBackByValidation = true;
					IsAlreadyClicked = false;
					string strTextAreaLengthCheck = @"function isMaxLength(txtBox) { if(txtBox) { "
					                                + @"return ( txtBox.value.length <=" + new ActionPlan().Description.MaximumCharacters +
					                                ");" + @" } }";
					this.ClientScript.RegisterClientScriptBlock(this.GetType(), @"__txtLength", strTextAreaLengthCheck, true);
					return;
				}
				DateTime startPlanOnDateTime;

				try
				{
					startPlanOnDateTime = DateTime.Parse(txtStartPlanOn.Text.Trim());
					if (startPlanOnDateTime < DateTime.Parse(@"1900-01-01") || startPlanOnDateTime > DateTime.Parse(@"2999-12-31"))
					{
						ScriptManager.RegisterClientScriptBlock(ScheduleAPUpdatePanel, GetType(), "__invalidStartDate", "alert('" + m_StrResMgr.GetString(-1, "MSG_STGY_INVALID_DATE") + "');", true);
						txtStartPlanOn.Text = PreviousValidDate;
						IsPostBackByValidation = true;
						ContinueSave = true;
						IsAlreadyClicked = false;
						return;
					}
				}
				catch
				{
					ScriptManager.RegisterClientScriptBlock(ScheduleAPUpdatePanel, GetType(), "__invalidStartDate", "alert('" + m_StrResMgr.GetString(-1, "MSG_STGY_INVALID_DATE") + "');", true);
					txtStartPlanOn.Text = PreviousValidDate;
					ContinueSave = true;
					IsPostBackByValidation = true;
					IsAlreadyClicked = false;
					return;
				}

				if (lstUser.SelectedIndex == -1)
				{
					SessionVars.Alert(this, m_StrResMgr.GetString(-1, "MSG_AP_UNABLE_SCHEDULE_WITHOUTSELECTED"));
					IsPostBackByValidation = true;
					IsAlreadyClicked = false;
					return;
				}

				// The start date is parsed again and converted to the data layer's date type; the
				// description is HTML-encoded before it is stored.
				oActionPlan.StartDate.Value = MaxData.ParseDateTimeToMxDateTime(DateTime.Parse(txtStartPlanOn.Text));
				oActionPlan.Name.Value = txtPlanName.Text;
				oActionPlan.Description.Value = Server.HtmlEncode(txtDescription1.Text);

				// Only a checked box sets the flag; the template object is read fresh on every
				// request.
				if (chkSkipNonWorkDays.Checked)
				{
					oActionPlan.SkipNonWorkDay = true;
				}

				string userKeyForActivity = lstUser.SelectedValue;

				RetrieveAppointmentsAndTasks(false);

				// Captures the template appointment keys before scheduling, because the loop below
				// treats each appointment's key after Schedule as the new key and pairs it with
				// this list by position.
				System.Collections.ArrayList unchangedTempletKeyList = new System.Collections.ArrayList();

				foreach (Appointment objectRef in Appts)
				{
					unchangedTempletKeyList.Add(objectRef.Key);
				}

				ActionAppointmentDataManager actionApptDataManager = new ActionAppointmentDataManager(Session);

				AppointmentAccess appointmentAccess = abMaster.CreateAppointmentAccess(sLoginString);

				// The same plan object is rescheduled for each entry, with its parent and client
				// keys overwritten each time.
				foreach (string clientKey in CurrentEntryKeys)
				{
					oActionPlan.ParentKey.Value = clientKey;
					oActionPlan.ClientKey.Value = clientKey;

					apAccess.Schedule(oActionPlan, Appts, Tasks, userKeyForActivity);

					int index = 0;
					foreach (Appointment tempAppt in Appts)
					{
						// restore the product & category udf for each appointment
						string templetKey = unchangedTempletKeyList[index++] as string;
						string newAppkey = tempAppt.Key;
						ActionAppointmentData retrievedData = actionApptDataManager.Retrieve(templetKey);
						if (retrievedData != null)
						{
							appointmentAccess.SetDescription(newAppkey, retrievedData.Description, false);
							InsertOneUDF(retrievedData.Product, newAppkey);
							InsertOneUDF(retrievedData.Category, newAppkey);
						}
					}
				}

				// needed for save-as
				Session["ActionPlanLibrary_!newPlanKey"] = oActionPlan.Key;

				ScriptManager.RegisterClientScriptBlock(
				    this, GetType(), @"close", @"window.returnValue='1';window_close('1');", true);
			}
			catch (Exception ex)
			{
				SessionVars.Alert(this, m_StrResMgr.GetString(-1, "MSG_AP_UNABLE_SCHEDULE") + ": " + ex.Message);

				// reset this click flag on error.
				IsAlreadyClicked = false;
			}
			finally
			{
				btnOk.Enabled = true;
			}
		}
		// save the dialog preference
		SaveDialogPreferences();
	}

	/// <summary>
	/// Copies the definition's field value onto the new appointment; a definition without a Field
	/// inserts nothing.
	/// </summary>
	private void InsertOneUDF(UdfDefinition udfDef, string UdfOwnerKey)
	{
		DetailFieldAccess dfAccess = this.dfAccess;

		if (udfDef.Field != null)
		{
			dfAccess.Insert(udfDef.Field, UdfOwnerKey);
		}
	}

	/// <summary>
	/// Acts only when the OK handler recorded a plan key: it reloads and rebinds the template list,
	/// selects that key if present, reloads the activities as a template change would, and then
	/// removes the key from session.
	/// </summary>
	protected void btnSaveAs_Click(object sender, EventArgs e)
	{
		string newPlanKey = Session["ActionPlanLibrary_!newPlanKey"] as string;

		if (!MaxData.IsNullOrIsEmpty(newPlanKey))
		{
			// refresh select
			apList = apAccess.ReadTemplateList("");
			BindPlanTemplateList();

			// select
			ListItem sel = lstPlanTemp.Items.FindByValue(newPlanKey);
			if (sel != null)
			{
				sel.Selected = true;
			}

			// Fill in details for the selected plan
			ChangeActivity();
			if (lstPlanTemp.SelectedIndex == 0)
			{
				InitOneOffPlan();
			}

			RetrieveAppointmentsAndTasks(true);
			BindActivityTable(Appts, Tasks, false, true);

			DisableMenuItems(sender, true);

			// remove now no-longer-used session object
			Session.Remove("ActionPlanLibrary_!newPlanKey");
		}
	}

	/// <summary>
	/// Gets the last setting of the dialog preference
	/// </summary>
	private void LoadDialogPreferences()
	{
		string loggedInUserKey = Session["loggedInUserID"] as string;

		ConfigSettingAccess configAccess = abMaster.CreateConfigSettingAccess(this.sLoginString);

		ConfigSettingList cfgList =
			this.GetConfigSettingList(configAccess, loggedInUserKey, DIALOGPREF_KEYCODE, DIALOGPREF_SUBKEYCODE_ADV);

		if (cfgList.Count > 0)
		{
			InitialDialogAdvancedMode = (DialogMode) cfgList[0].IntegerValue.Value;
			CurrentDialogAdvMode = InitialDialogAdvancedMode;
		}
		else
		{
			CurrentDialogAdvMode = DialogMode.Compact;
		}

		cfgList =
			this.GetConfigSettingList(configAccess, loggedInUserKey, DIALOGPREF_KEYCODE, DIALOGPREF_SUBKEYCODE_SKIPNONWORKDAY);

		if (cfgList.Count > 0)
		{
			InitialDialogSkipNonWorkDayMode = cfgList[0].IntegerValue.Value;
			chkSkipNonWorkDays.Checked = Convert.ToBoolean(this.InitialDialogSkipNonWorkDayMode);
		}
		else
		{
			chkSkipNonWorkDays.Checked = false;
		}
	}


	/// <summary>
	/// Writes each preference only when nothing was stored or the value changed, updating the
	/// existing setting or inserting a new one; for example, a stored Compact that is now Advanced
	/// updates the setting to 1, and the checkbox is stored as 1 or 0.
	/// </summary>
	private void SaveDialogPreferences()
	{
		string loggedInUserKey = Session["loggedInUserID"] as string;

		ConfigSettingAccess configAccess = abMaster.CreateConfigSettingAccess(this.sLoginString);

		// only save if the dialog is not in its initial prefered mode
		if ((this.InitialDialogAdvancedMode == DialogMode.None) || (this.InitialDialogAdvancedMode != CurrentDialogAdvMode))
		{
			ConfigSettingList cfgList = this.GetConfigSettingList(configAccess, loggedInUserKey, DIALOGPREF_KEYCODE,
			                                                      DIALOGPREF_SUBKEYCODE_ADV);
			if (cfgList.Count > 0)
			{
				MaxData.UpdateConfigSetting(configAccess, cfgList[0], "", loggedInUserKey, DIALOGPREF_KEYCODE, DIALOGPREF_SUBKEYCODE_ADV, 1,
				                            (int) CurrentDialogAdvMode, "");
			}
			else
			{
				MaxData.InsertNewConfigSetting(configAccess, "", loggedInUserKey, DIALOGPREF_KEYCODE, DIALOGPREF_SUBKEYCODE_ADV, 1,
				                               (int) CurrentDialogAdvMode, "");
			}
		}

		int checkMode = Convert.ToInt16(chkSkipNonWorkDays.Checked);

		if ((this.InitialDialogSkipNonWorkDayMode == -1) || (this.InitialDialogSkipNonWorkDayMode != checkMode))
		{
			ConfigSettingList cfgList = this.GetConfigSettingList(configAccess, loggedInUserKey, DIALOGPREF_KEYCODE,
			                                                      DIALOGPREF_SUBKEYCODE_SKIPNONWORKDAY);
			if (cfgList.Count > 0)
			{
				MaxData.UpdateConfigSetting(configAccess, cfgList[0], "", loggedInUserKey, DIALOGPREF_KEYCODE,
				                            DIALOGPREF_SUBKEYCODE_SKIPNONWORKDAY, 1, checkMode, "");
			}
			else
			{
				MaxData.InsertNewConfigSetting(configAccess, "", loggedInUserKey, DIALOGPREF_KEYCODE, DIALOGPREF_SUBKEYCODE_SKIPNONWORKDAY, 1,
				                               checkMode, "");
			}
		}
	}

	/// <summary>
	/// Selects the settings whose TaskCode, KeyCode and SubKeyCode all match; callers pass the
	/// logged-in user id as the task code.
	/// </summary>
	private ConfigSettingList GetConfigSettingList(ConfigSettingAccess cfgAccess, string taskCode, string keyCode, string subKeyCode)
	{
		ConfigSettingList cfgList = cfgAccess.ReadList(
				MxSearchString.MakeAND(
						MxSearchString.MakeEQ("TaskCode", taskCode),
						MxSearchString.MakeEQ("KeyCode", keyCode),
						MxSearchString.MakeEQ("SubKeyCode", subKeyCode)));
		return cfgList;
	}
}
