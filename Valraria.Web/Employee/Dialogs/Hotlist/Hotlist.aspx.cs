/*
 * Creates or edits one task in a dialog window: ordinary tasks, action plan template tasks kept in
 * a session list, and follow-ups of an opportunity strategy step. Each request runs
 * DoGeneralSettingsOnLoad, which reads session objects and query values and decides ReadOnlyMode;
 * on the first request PopulateForm then builds the task with GetTask and fills the controls.
 * Postbacks rebuild the task from the query values, while owner, icon and conflict-check flag
 * travel in hidden inputs and IsFollowUp in view state. GetTask also sets IsActionPlanTask, so it
 * has to run before anything reads that flag. OK saves through SaveInput, which re-reads the
 * controls, runs the conflict check in CCheck and closes the window with result 1, or 2 when a
 * follow-up should be offered.
 */
namespace Valraria.Employee.Dialogs.Hotlist {
	using System;
	using System.Collections;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Resources;
	using System.Data;
	using System.Data.SqlClient;
	using System.Globalization;

	using Dart.PowerTCP.Mail;
	using Valraria.Data;
	using Valraria.Administrator;
	using Valraria.Employee.StaticClasses;
	
	using Valraria.Portal.Shared;
	using ___Portal = Valraria.Portal.Shared;

	public class HotlistForm : System.Web.UI.Page {
		/// <summary>
		/// Radio value that marks the personal-task choice; GetTask and SaveInput compare
		/// RelatedToRadio.SelectedValue with it, while the item showing the related record uses an
		/// empty value.
		/// </summary>
		private const string TaskType_PersonalTask = "PPPP";
		/// <summary>
		/// Longest related name shown in the radio list; a longer name keeps its first 40
		/// characters plus "...", so a 45-character name shows as 43 characters.
		/// </summary>
		private const int CHECKBOX_TEXT_LEN = 40;

		/// <summary>
		/// Login string returned by CheckLogin; every access object is created with it.
		/// </summary>
		string LoginString = "";
		/// <summary>
		/// Key the dialog works on, from the Key query value or, failing that, the parent of the
		/// task named by masterKey; its object type steers GetTask and SaveInput.
		/// </summary>
		string CurrentKey = "";
		string MasterKey = "";
		StrResourceMgr m_StrResMgr;
		/// <summary>
		/// "modify" unless the Mode query value says otherwise; the code compares it with "modify"
		/// and "new" exactly, case included.
		/// </summary>
		string CurrentDialogMode = "";
		/// <summary>
		/// Activity text proposed for a new task: the subject of the mail named by currentEmailId,
		/// or a source tag set in GetTask.
		/// </summary>
		string defaultActivityText = "";
		/// <summary>
		/// Owner the dialog acts for; it becomes the logged-in user when the query gives none.
		/// </summary>
		string forUser = "";
		/// <summary>
		/// Upper-cased src query value, or empty; GetTask compares it with "HOTLIST" and
		/// "PHONETIMER".
		/// </summary>
		string CallSource;
		private string IsFollowUpViewStateKey = "VS_IsFollowUpViewStateKey";
		new protected System.Web.Profile.DefaultProfile Profile {
			get{ return (System.Web.Profile.DefaultProfile)Context.Profile; }
		}
		new protected ASP.global_asax ApplicationInstance { 
			get{ return (ASP.global_asax)Context.ApplicationInstance; }
		}
		protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
		private void SetInterfaceStrings(){
			DateLabel.Text		= this.m_StrResMgr.GetString(-1, "FLD_APPT_DATE");
			TimeLabel.Text = Label9.Text		= this.m_StrResMgr.GetString(-1, "FLD_HOTLIST_TIME");
			this.lblPriorToTask.Text = this.m_StrResMgr.GetString(-1,"FLD_HOTLIST_PRIOR_TO_TASK");
			this.Label6.Text	= this.m_StrResMgr.GetString(-1, "GEN_HOTLIST_TASK_DETAILS");
			this.Label3.Text	= this.m_StrResMgr.GetString(-1, "FLD_HOTLIST_ACTIVITY");
			this.Label4.Text	= this.m_StrResMgr.GetString(-1, "FLD_APPT_PRIORITY");
			this.Label1.Text	= this.m_StrResMgr.GetString(-1, "FLD_APPT_ICON");
			this.Label2.Text	= this.m_StrResMgr.GetString(-1, "FLD_HOTLIST_ASSIGN_TO");
			this.lblMandatoryFld.Text	= this.m_StrResMgr.GetString(-1, "FLD_HOTLIST_MANDATORY_FLD");
			this.NonModifiableLabel.Text	= this.m_StrResMgr.GetString(-1, "MSG_HOTLIST_MODIFY_NOT_ALLOWED");
			this.lblScheAct.Text = m_StrResMgr.GetString(-1, "FLD_HOTLIST_SCHEACTIVITY") + ":";
			this.btnCancel.Text	= this.m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");
			this.CompletedCheck.Text	= this.m_StrResMgr.GetString(-1, "GEN_HOTLIST_COMPLETED");
			this.btnOk.Text		= this.m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
			this.chkSetAlarm.Text	= this.m_StrResMgr.GetString(-1, "GEN_HOTLIST_SET_ALARM");
			this.OpenButton.Text	= this.m_StrResMgr.GetString(-1, "GEN_HOTLIST_OPEN_ABOOK_ENTRY");
		}

		/// <summary>
		/// Set when forUser, or for an existing task its owner, is not among the users whose
		/// hotlist the logged-in user may see or modify; it removes icon clicks and, in modify
		/// mode, disables saving.
		/// </summary>
		bool ReadOnlyMode = false;
		Valraria.Data.AddressBookMaster	addressBookMaster;
		AbEntryAccess		abAccess;
		ActionPlanAccess	apAccess;
		TaskAccess			taskAccess;
		AppointmentAccess	appAccess;
		OptionAccess		optionAccess;
		CSCaseAccess		csCaseAccess;
		OpportunityAccess	oppAccess;
		AppointmentAccess	apptAccess;
		CampaignAccess		caAccess;
		UserAccess			userAccess;


		User aUser;


		/// <summary>
		/// Set from the forActivities request value; it changes the assigned-to default, skips the
		/// CallerIsDialog lookup and suppresses the "To-do" activity text.
		/// </summary>
		bool IsTaskForActivities = false;

		/// <summary>
		/// Kept in view state so it survives postbacks; a missing entry reads as false.
		/// </summary>
		protected bool IsFollowUp {
			get{ 
				if( ViewState[IsFollowUpViewStateKey] == null)
					return false;

				return Convert.ToBoolean( ViewState[ IsFollowUpViewStateKey ] );
			}
			set{ ViewState[ IsFollowUpViewStateKey ] = value; }
		}

		//adding the page load code in a separate method so the static analyzing
		//method will skip the code
		private bool DoGeneralSettingsOnLoad()
		{
			// Builds the request state and returns false after closing the window or alerting when
			// anything throws: UnauthorizedAccessException closes with "2", any other exception
			// shows its message and closes with "0".
			try {
				LoginString = Valraria.Employee.UserAccess.CheckLogin( this );

				Images.SetPortalFolderName( Session["PortalRootName"].ToString() );

				addressBookMaster		= (Valraria.Data.AddressBookMaster)Session["maxAb"];
				abAccess				= addressBookMaster.CreateAbEntryAccess(LoginString);
				apAccess				= addressBookMaster.CreateActionPlanAccess(LoginString);
				appAccess				= addressBookMaster.CreateAppointmentAccess(LoginString);
				oppAccess				= addressBookMaster.CreateOpportunityAccess(LoginString);
				caAccess				= addressBookMaster.CreateCampaignAccess(LoginString);
				taskAccess				= addressBookMaster.CreateTaskAccess(LoginString);
				userAccess				= addressBookMaster.CreateUserAccess(LoginString);
				optionAccess			= addressBookMaster.CreateOptionAccess(LoginString);
				// Check if the cached values are missing, and reuse them instead of looking them up in the DB:
				optionAccess.SetSortedUserList(Session["__optionAccessUserCache"]);
				Session["__optionAccessUserCache"] = optionAccess.GetSortedUserList();

				csCaseAccess			= addressBookMaster.CreateCSCaseAccess(LoginString);
				csCaseAccess			= addressBookMaster.CreateCSCaseAccess(LoginString);
				apptAccess				= addressBookMaster.CreateAppointmentAccess(LoginString);
                

				// Case data is formatted with the portal culture.
				csCaseAccess.SetObjectCulture(MaxData.GetPortalCultureString(this));

				aUser = (Valraria.Data.User)Session["loggedInUser"];

				CallSource = "";
				if(Request.QueryString["src"] != null)
					CallSource = Request.QueryString["src"].ToString().ToUpper();

				if (Request.QueryString["Mode"] != null)
					CurrentDialogMode = Request.QueryString["Mode"].ToString();
				else
					CurrentDialogMode = "modify";

				// Plus signs in keys come back as spaces after URL decoding, and "&plus;" is a
				// written-out plus, so both are turned back into "+".
				if (Request.QueryString["Key"] != null)
					CurrentKey = Request.QueryString["Key"].ToString().Replace("&plus;", "+").Replace(" ", "+");

				else if (Request.QueryString["masterKey"] != null)
				{
					// Without Key, masterKey names a task whose parent becomes CurrentKey; the raw
					// value is kept so GetTask can try it as an appointment key when no task
					// matched.
					string sKey = Request.QueryString["masterKey"];
					MasterKey = sKey;
					if(sKey != "")
					{
						TaskList taskList = taskAccess.ReadList(Search.KEY(sKey));
						if(taskList.Count > 0)
						{
							Valraria.Data.Task currentTask = taskList[0];
							CurrentKey = currentTask.ParentKey.Value;
						}
					}
				}
				if(Request.QueryString["forUser"] != null)
					forUser = Request.QueryString["forUser"].ToString();

				// Request[...] also looks at form values, not only the query string.
				if ( Request["forActivities"] != null ) {
					IsTaskForActivities = true;
					// The text is only set on the first request, so a later choice survives
					// postbacks.
					if ( !IsPostBack ) AssignedToTextBox.Text = "Current User";
				}

				// Compared in upper case, so "true" in any letter case turns it on.
				if (Request.QueryString["toCreateFollowUp"] != null && Request.QueryString["toCreateFollowUp"].ToUpper() == "TRUE")
				{
					bToCreateFollowup = true;
				}
				// Prefills the activity with the subject of the mail named by currentEmailId, read
				// over IMAP; any failure is ignored and leaves the text empty. m_StrResMgr is
				// already set here because OnInit runs before Load.
				if(Request["currentEmailId"] != null) {
					try {
						string currentEmailId = Request["currentEmailId"].ToString();
						string sError = "";
						Imap aImap = ImapUtility.GetImapConnection( this, m_StrResMgr, ref sError );
						if( aImap != null && aImap.Connected && currentEmailId.Length > 0 ) {
							ImapMessage currentMail = ImapUtility.FindImapMessageInCollection(aImap.CurrentMailbox.Messages, currentEmailId.ToString(), this);
							currentMail.Get();
							defaultActivityText = currentMail.Message.Subject.ToString();
						}
					} catch(Exception) {
						//ignore - something went wrong and we don't need to worry about this as it's an optional feature
					}
				}
				// set calling form status:
				if ( !IsTaskForActivities ) CallerIsDialog =  ( Request["fromDialog"] != null );
				// Set again from the followUp request value on every request, replacing what view
				// state held; CallerIsDialog on the line before stays false for activity tasks.
				IsFollowUp = ( Request["followUp"] != null );

				// When the owner of the activity is not set ( i.e. when the activity is being created from a chart with a group hotlist selected )
				//  we have to set the owner appropriately.
				if (forUser == "")
				{
					// An empty forUser falls back to the logged-in user before the visibility
					// check below, so the check always compares against a key.
					forUser = aUser.Key;
				}

				{
					// The dialog is read-only unless forUser appears among the users whose hotlist
					// the logged-in user may see or modify.
					bool TaskForUserIsMineOrImVisitingThem = false;
					Option opUser;
					OptionList UserList = MaxData.GetUsersLoggedInUserCanSeeOrModifyHotlistOf(Session, true, optionAccess);
					foreach (Option op in UserList)
					{
						opUser = op;
						if (opUser.FieldValue.CompareTo(forUser) == 0)
						{
							TaskForUserIsMineOrImVisitingThem = true;
							break;
						}
					}
					ReadOnlyMode = !TaskForUserIsMineOrImVisitingThem;
				}

			} catch ( UnauthorizedAccessException ) {
				JavaScript.CloseWindow( this, "2" );
				return false;
			}
			catch(Exception exp)
			{
				string javaStr = "alert(\"Exception: " + exp.Message + "\");window_close('0');";
				this.Page.RegisterStartupScript("", Valraria.Employee.SessionVars.ScriptEnclose(javaStr));
				return false;
			}

			// The list items are added on the first request only; on postbacks the lists keep the
			// items they already hold.
			if (!IsPostBack)	//Optimize scheduling speed by not doing the unneeded ListBind on every round trip.
			{
				ScheduleActivityUnitTypeList.Items.Clear();
				ScheduleActivityUnitTypeList.Items.Add(new ListItem("Day(s)", "0"));
				ScheduleActivityUnitTypeList.Items.Add(new ListItem("Week(s)", "1"));
				ScheduleActivityUnitTypeList.Items.Add(new ListItem("Month(s)", "2"));

				ScheduleActivityPositionList.Items.Clear();
				ScheduleActivityPositionList.Items.Add(new ListItem("After Plan Start Date", "0"));
				ScheduleActivityPositionList.Items.Add(new ListItem("Before Plan Start Date", "1"));
			}

			// Input validation
			Valraria.Employee.MaxData.RestrictInputForInteger(ScheduleActivityUnitText, false);
			// At most two digits, so a schedule offset can reach 99 units.
			ScheduleActivityUnitText.MaxLength = 2;

			// Cancel closes the window on the client and returns false, so the browser does not
			// post back.
			btnCancel.Attributes["onclick"] = "window_close();return false;";

			return true;
		}//DoGeneralSettingsOnLoad

		/// <summary>
		/// Order matters: settings load first, SetInterfaceStrings and PopulateForm need the
		/// resource manager and access objects, and DisplayIcons needs the icon value and
		/// ReadOnlyMode that PopulateForm leaves behind.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e) {
			if( DoGeneralSettingsOnLoad())
			{
				SetInterfaceStrings();
				PopulateForm();
				DisplayIcons();
				OpenButton.Enabled = this.aUser.Rights.AbEntryRead.Value;
			}
			// Added even when loading failed; the client function HasAlreadyClicked decides
			// whether the OK postback goes ahead.
			btnOk.Attributes.Add("onclick","return !HasAlreadyClicked();");
			if( IsPostBack )
			{
				// On postbacks the time box is enabled exactly when the date box is.
				TimeTextBox.Enabled = DateTextBox.Enabled;
			}
		}//page_load

		/// <summary>
		/// Picks the title and the schedule label: action plan tasks get an add or modify title,
		/// tasks scheduled by an action plan get a title naming that plan (read by the task's plan
		/// key), and other tasks get the new or edit title. It reads IsActionPlanTask, so GetTask
		/// must have run first.
		/// </summary>
		private void SetDialogTitle( Valraria.Data.Task task )
		{
			string title = "";
			string actionPlanLabel = "";
			if( IsActionPlanTask )
			{
				if( CurrentDialogMode == "new" )
					title = m_StrResMgr.GetString(-1, "GEN_HOTLIST_DIALOGTITLE_ADDPLAN");
				else
					title = m_StrResMgr.GetString(-1, "GEN_HOTLIST_DIALOGTITLE_MODPLAN");
				actionPlanLabel = m_StrResMgr.GetString(-1, "GEN_SCHE_DATE_TIME");
			} 
			else if( task.IsScheduledActionPlanTask )
			{
				ActionPlanAccess ap = addressBookMaster.CreateActionPlanAccess(LoginString);
				ActionPlanList apList = ap.ReadList( task.GetActionPlanKey() );
				if( apList.Count > 0 )
					title = String.Format( m_StrResMgr.GetString(-1, "GEN_HOTLIST_DIALOGTITLE_ACTIONPLAN"), apList[0].Name.Value);
				actionPlanLabel = m_StrResMgr.GetString(-1, "GEN_APPT_SCHED_DATE_TIME");
			} 
			else if( CurrentDialogMode == "new" )
			{
				title = m_StrResMgr.GetString(-1, "GEN_HOTLIST_TASK_ALT_PAGE_TITLE");
				actionPlanLabel = m_StrResMgr.GetString(-1, "GEN_APPT_SCHED_DATE_TIME");
			} 
			else 
			{
				title = m_StrResMgr.GetString(-1, "GEN_HOTLIST_TASK_PAGE_TITLE");
				actionPlanLabel = m_StrResMgr.GetString(-1, "GEN_APPT_SCHED_DATE_TIME");
			}
			this.pageTitle.InnerText = title;
			this.Label5.Text = this.Label7.Text = actionPlanLabel;
		}

		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.Label DateLabel;
		protected Valraria.Web.UI.MaxDatePicker DateTextBox;
		protected System.Web.UI.WebControls.Label TimeLabel;
		protected Valraria.Web.UI.MaxCombo2 TimeTextBox;
		protected System.Web.UI.WebControls.PlaceHolder ShowTaskStartTimePlaceholder;
		protected System.Web.UI.WebControls.Label Label7;
		protected System.Web.UI.WebControls.Label lblScheAct;
		protected System.Web.UI.WebControls.TextBox ScheduleActivityUnitText;
		protected System.Web.UI.WebControls.DropDownList ScheduleActivityUnitTypeList;
		protected System.Web.UI.WebControls.DropDownList ScheduleActivityPositionList;
		protected System.Web.UI.WebControls.Label Label9;
		protected Valraria.Web.UI.MaxCombo2 ScheduleStartTimeText;
		protected System.Web.UI.WebControls.PlaceHolder ShowSchedulingTimePlaceholder;
		protected System.Web.UI.WebControls.CheckBox chkSetAlarm;
		protected System.Web.UI.WebControls.TextBox taskAlarmUnits;
		protected System.Web.UI.WebControls.DropDownList taskAlarmUnitType;
		protected System.Web.UI.WebControls.Label lblPriorToTask;
		protected System.Web.UI.WebControls.PlaceHolder SetAlarmPlaceholder;
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.TextBox ActivityTextbox;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.DropDownList PriorityCombo;
		protected System.Web.UI.WebControls.CheckBox CompletedCheck;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.PlaceHolder iconImages;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.TextBox AssignedToTextBox;
		protected System.Web.UI.WebControls.Button AssignTo;
		protected System.Web.UI.WebControls.PlaceHolder AssignedToPlaceholder;
		protected System.Web.UI.WebControls.CheckBox PersonalTaskCheckbox;
		protected System.Web.UI.WebControls.RadioButtonList RelatedToRadio;
		protected System.Web.UI.WebControls.Button OpenButton;
		protected System.Web.UI.WebControls.Label lblMandatoryFld;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidStartDate;
		protected System.Web.UI.HtmlControls.HtmlInputHidden currentIcon;
		protected System.Web.UI.HtmlControls.HtmlInputHidden CCRequired;
		protected System.Web.UI.HtmlControls.HtmlInputHidden CanAskAboutConflict;
		protected System.Web.UI.HtmlControls.HtmlInputHidden AssignedToHiddenField;
		protected System.Web.UI.HtmlControls.HtmlInputHidden ActionPlanTaskFlag;
		protected Karamasoft.WebControls.UltimateSpell.UltimateSpell UltimateSpell;
		protected System.Web.UI.HtmlControls.HtmlGenericControl btnSpellDiv;
		protected System.Web.UI.WebControls.Label NonModifiableLabel;
		protected System.Web.UI.WebControls.Button btnOk;
		protected System.Web.UI.WebControls.Button btnCancel;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		/// <summary>
		/// Fills all controls on the first request only; postbacks keep the values the user typed.
		/// The task comes from GetTask(false), so modify mode shows stored values and other modes
		/// show a task built with defaults.
		/// </summary>
		private void PopulateForm() {
			// nothing' set - it was probably a postback:
			if ( IsPostBack ) return;

			//Populate alarm controls
			GetAlarmSetting();

			Valraria.Data.Task currentTask = GetTask(false);
			SetDialogTitle( currentTask );
			// Nothing more is filled when GetTask failed and returned null.
			if ( currentTask == null ) return;

			// For an existing owner that is not the generic current-user placeholder, on a task
			// that is not an action plan task, read-only mode is recomputed against the task's own
			// owner instead of forUser.
			if (ReadOnlyMode == false && currentTask.Owner.Value != string.Empty
                && !Valraria.Data.ActionPlan.IsGenericCurrentUser( currentTask.Owner.Value) 
				&& !IsActionPlanTask )
			{
				bool TaskForUserIsMineOrImVisitingThem = false;
				Option opUser;
				OptionList UserList = MaxData.GetUsersLoggedInUserCanSeeOrModifyHotlistOf(Session, true, optionAccess);
				foreach (Option op in UserList)
				{
                    opUser = op;
					if (opUser.FieldValue.CompareTo(currentTask.Owner.Value) == 0)
					{
						TaskForUserIsMineOrImVisitingThem = true;
						break;
					}
				}
				ReadOnlyMode = !TaskForUserIsMineOrImVisitingThem;
			}

			if (CurrentDialogMode == "modify")
			{
				// Stored dates are parsed with the invariant culture and shown in the server
				// culture's short date form; new tasks start on today's date in the user's time
				// zone.
				if( currentTask.DateTime.DateValue.ToString() != string.Empty)
					this.DateTextBox.Text	= ((DateTime.Parse( currentTask.DateTime.DateValue.ToString(), CultureInfo.InvariantCulture )).ToShortDateString());
				else
					this.DateTextBox.Text = string.Empty;
			}
			else 
			{
				___Portal.TimeZoneHelper timeZoneHelper = 
					___Portal.TimeZoneHelper.GetLoginUserTimeZoneHelper("loggedInUser");
				DateTextBox.Text = timeZoneHelper.ConvertServerTimeToUserTime(DateTime.Now).ToShortDateString();
			}
			// Date and time boxes follow the task's DateTime.Modifiable flag.
			DateTextBox.Enabled = currentTask.DateTime.Modifiable;
            
			// Action plan tasks show the offset scheduling controls and the personal checkbox;
			// other tasks show the date and time boxes, the related-to list and the completed
			// checkbox. ActionPlanTaskFlag passes the same choice to the client as "1" or "0".
			this.ShowSchedulingTimePlaceholder.Visible = IsActionPlanTask;
			this.ShowTaskStartTimePlaceholder.Visible = !IsActionPlanTask;
			this.PersonalTaskCheckbox.Visible = IsActionPlanTask;
			this.RelatedToRadio.Visible = !IsActionPlanTask;
			this.CompletedCheck.Visible = !IsActionPlanTask;
            
			this.ActionPlanTaskFlag.Value = IsActionPlanTask ? "1" : "0";
			
			PersonalTaskCheckbox.TextAlign = TextAlign.Right;
			PersonalTaskCheckbox.Text = m_StrResMgr.GetString(-1, "MSG_ALARM_PersonalHotlistTask");
			PersonalTaskCheckbox.Checked = currentTask.PersonalActivity.Value == 1;
			int calendarGranularity = aUser.Calendar.IntervalMinutes.Value;
			
			{
				// Fills both time lists from midnight in steps of the user's calendar interval
				// until the day rolls over; with a 30-minute interval that gives 48 entries, from
				// midnight to half past eleven at night, in the culture's short time form.
				DateTime nextTime = new DateTime(1900, 1, 1, 0, 0, 0);
				do
				{
					TimeTextBox.Items.Add(nextTime.ToShortTimeString());
					ScheduleStartTimeText.Items.Add(nextTime.ToShortTimeString());
					nextTime = nextTime.AddMinutes(calendarGranularity);
				}
				while (nextTime.Day < 2);
			}
			
			if (IsActionPlanTask)
			{
				// DateOffset carries its direction in its sign: the box shows the absolute value
				// and the position list picks "After" for 0 or more and "Before" below 0, so -3
				// shows as 3 Before; SaveInput reverses this.
				ScheduleActivityUnitText.Text = Math.Abs(currentTask.DateOffset.Value).ToString();
				if( currentTask.ScheduledTime.Value != string.Empty)
				{
					// A scheduled time containing "00:00:00" counts as no time and leaves the box
					// empty.
					bool timeEmpty = currentTask.ScheduledTime.Value.Contains( "00:00:00" );
					this.ScheduleStartTimeText.Text = timeEmpty ? "" : ( DateTime.Parse( currentTask.ScheduledTime.Value, CultureInfo.InvariantCulture )).ToShortTimeString();	
				}
				
				if (!IsPostBack)
				{
					ScheduleActivityUnitTypeList.SelectedIndex = currentTask.DateOffsetUnit.Value;
					ScheduleActivityPositionList.SelectedIndex = currentTask.DateOffset.Value >= 0 ? 0 : 1;
				}
				
			}
			else 
			{
				if( currentTask.DateTime.TimeValue.ToString() != string.Empty)
					this.TimeTextBox.Text	= (DateTime.Parse(currentTask.DateTime.TimeValue.ToString(), CultureInfo.InvariantCulture)).ToShortTimeString();
				else
					this.TimeTextBox.Text = string.Empty;

				// A timeless task shows no time even when a stored time exists.
				if (currentTask.Timeless.Value)
					TimeTextBox.Text = "";
			}
			// Outside modify mode the time starts empty.
			if (CurrentDialogMode != "modify")
			{
				// Use default
				TimeTextBox.Text = "";
			}
			TimeTextBox.Enabled = currentTask.DateTime.Modifiable;

			// The alarm box shows because GetAlarmSetting turned IsAlarmControlEnabled on; the
			// unit fields are enabled and styled as active only while the alarm is checked.
			bool alarmOn = currentTask.Alarm.Value == 1;			
			this.SetAlarmPlaceholder.Visible = IsAlarmControlEnabled;
			taskAlarmUnits.Text = currentTask.LeadMinutes.Value.ToString();
			chkSetAlarm.Checked = alarmOn;

			taskAlarmUnits.MaxLength = 3;
			
			if(this.chkSetAlarm.Checked)
			{
				taskAlarmUnits.CssClass = "toolbar_entry_white";
				taskAlarmUnitType.CssClass = "toolbar_entry_white";
				taskAlarmUnits.Enabled = true;
				taskAlarmUnitType.Enabled = true;
			}
			else
			{
				taskAlarmUnits.CssClass = "toolbar_entry_white_disabled";
				taskAlarmUnitType.CssClass = "toolbar_entry_white_disabled";
				taskAlarmUnits.Enabled = false;
				taskAlarmUnitType.Enabled = false;
			}

			// Item values are minutes per unit: 1, 60, 1440 and 10080.
			taskAlarmUnitType.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "MNU_HOTLIST_MINUTE"), "1"));
			taskAlarmUnitType.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "MNU_HOTLIST_HOUR"), "60"));
			taskAlarmUnitType.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "MNU_HOTLIST_DAY"), "1440"));
			taskAlarmUnitType.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "MNU_HOTLIST_WEEK"), "10080"));
			// MaxData.GetUnitType picks a unit for the stored minutes; when its answer matches an
			// item, the minutes are divided by it, so 120 minutes shown in the 60 unit becomes 2.
			// With no match the raw minutes stay.
			ListItem li = taskAlarmUnitType.Items.FindByValue(MaxData.GetUnitType(taskAlarmUnits.Text));
			if(null != li)
			{
				li.Selected = true;
				taskAlarmUnits.Text = (currentTask.LeadMinutes.Value / Convert.ToInt32(MaxData.GetUnitType(taskAlarmUnits.Text))).ToString();
			}
			// New tasks start with the proposed activity text; modify mode shows the stored text
			// instead.
			ActivityTextbox.Text = defaultActivityText;
			if( CurrentDialogMode == "modify")
				ActivityTextbox.Text = currentTask.Text.Value.ToString();

			// The priority options come from the option list tied to the task's priority field;
			// the stored value is selected, or inserted at the top when the list lacks it so it is
			// not lost.
			OptionList priority_list = optionAccess.ReadList(currentTask.Priority);
				ListBind(PriorityCombo, priority_list);

			bool found = false;
			int count;
			for (count=0; count<priority_list.Count; count++)
			{
				if (PriorityCombo.Items[count].Value == currentTask.Priority.Value)
				{
					PriorityCombo.Items[count].Selected = true;
					PriorityCombo.SelectedIndex = count;
					found = true;
					break;
				}
			}
			if(!found)
				PriorityCombo.Items.Insert(0,new ListItem(currentTask.Priority.Value, currentTask.Priority.Value));

			CompletedCheck.Checked = (currentTask.Completed.Value != 0);
			currentIcon.Value = currentTask.IconType.Value.ToString();

			// The user-list lookup may throw MxOptionListDefinedException, which only raises an
			// alert and leaves the owner fields unfilled.
			try {
				priority_list = MaxData.GetUsersLoggedInUserCanSeeOrModifyHotlistOf(Session, true, optionAccess);

				// With no owner, a user chosen earlier in AssignedToHiddenField wins; otherwise
				// action plan tasks get the generic current-user key shown as "Current User", and
				// other tasks the logged-in user. The choice is written back to the task.
				if(currentTask.Owner.Value.Equals(string.Empty))
				{
					if( AssignedToHiddenField.Value != string.Empty )
						AssignedToTextBox.Text = MaxData.GetUserDisplayNameByKey(this, userAccess, AssignedToHiddenField.Value);
					else 
					{
						if ( IsActionPlanTask )
						{
							AssignedToTextBox.Text = "Current User";
							AssignedToHiddenField.Value = Valraria.Data.ActionPlan.ComposeGenericCurrentUserKey();
						} else {
							AssignedToTextBox.Text = MaxData.GetUserDisplayNameByKey(this, userAccess, aUser.Key);
							AssignedToHiddenField.Value = aUser.Key;
						}
						currentTask.Owner.Value = AssignedToHiddenField.Value;
					}
				}
				else
				{
					AssignedToTextBox.Text = MaxData.GetUserDisplayNameByKey(this, userAccess, currentTask.Owner.Value);
					AssignedToHiddenField.Value = currentTask.Owner.Value;

				}

			} catch ( MxOptionListDefinedException ) {
				SessionVars.Alert( this, this.m_StrResMgr.GetString(-1, "MSG_HOTLIST_OPTION_LIST_UNDEFINED") );
			}

			// The related-to list takes one of three shapes: a single disabled personal item for
			// tasks with no parent, no parent contact and no action plan schedule; a single item
			// joining the personal label and the campaign name for campaign parents; otherwise the
			// related record plus, when allowed, a personal choice.
			RelatedToRadio.Items.Clear();
			if(MaxData.IsEmpty(currentTask.ParentKey.Value) && MaxData.IsEmpty(currentTask.ParentContactKey.Value) &&
                !currentTask.IsScheduledActionPlanTask)
			{
				RelatedToRadio.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "MNU_HOTLIST_PERSONAL_TASK"), "")); 
				RelatedToRadio.Enabled = false;
				RelatedToRadio.SelectedIndex = 0;
				OpenButton.Visible = false;
			}
			else if(ObjectType.GetObjectType(currentTask.ParentKey.Value) == ObjectType.Campaign)
			{
				// The ListItem is joined with strings, so one new item is built whose text is the
				// personal label, "<br>" and the campaign name.
				RelatedToRadio.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "MNU_HOTLIST_PERSONAL_TASK"), "") + @"<br>" + GetParentName(currentTask.ParentKey.Value));
				RelatedToRadio.SelectedIndex = 0;
				OpenButton.Visible = false;
			}
			else
			{
				// GetParentName may turn OpenButton on again for address book parents it finds, so
				// the hide comes before that lookup.
				this.OpenButton.Visible = false;
				
                
				string RelatedTo = string.Empty;
				if((currentTask.ParentKey.Value != "") || (currentTask.Parent.Value != ""))
				{
					// With no name from GetParentName the stored Parent text is shown,
					// HTML-encoded.
					RelatedTo = GetParentName(currentTask.ParentKey.Value, currentTask.ParentContactKey.Value);
					if( RelatedTo == "" )
						RelatedTo = Server.HtmlEncode(currentTask.Parent.Value);
				}
				if( RelatedTo != null )
					RelatedToRadio.Items.Add(new ListItem(RelatedTo, ""));
				RelatedToRadio.SelectedIndex = 0;
                
				// The personal choice is offered for non-activity tasks when the parent may switch
				// to personal (it is not a case, opportunity or campaign) or a new task is opened
				// outside a dialog, and also the parent is not an address book entry or the task
				// is not new from a dialog; it is also offered for existing tasks without a parent
				// contact.
				if( !IsTaskForActivities && ( ( IsValidPartnerToSwitchToPersonal( currentTask.ParentKey.Value ) || ( CurrentDialogMode == "new" && !this.CallerIsDialog) ) &&
					( !IsPartnerAbEntry( currentTask.ParentKey.Value ) || !( CurrentDialogMode == "new" && CallerIsDialog) ) )
					|| ( String.IsNullOrEmpty( currentTask.ParentContactKey.Value ) && CurrentDialogMode != "new") )
				{
					RelatedToRadio.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "MNU_HOTLIST_PERSONAL_TASK"), TaskType_PersonalTask));
					// && binds tighter than ||, so the personal choice is preselected either for a
					// new task outside a dialog with no parent key, or whenever there is no parent
					// contact.
					if( CurrentDialogMode == "new" && !CallerIsDialog && MaxData.IsEmpty( currentTask.ParentKey.Value ) 
						|| String.IsNullOrEmpty( currentTask.ParentContactKey.Value ) )
						{ 
						RelatedToRadio.SelectedIndex = RelatedToRadio.Items.Count - 1; 
						}
				}
				// Opened from another dialog, the address book entry is not offered for opening.
				if ( CallerIsDialog ) {
					this.OpenButton.Visible = false;
				}

			}
            

			if(OpenButton.Visible == true)
			{
				// The parent key is URL-encoded for the client openABEntryWindow call.
				OpenButton.Attributes.Add("onclick", "openABEntryWindow('"+Server.UrlEncode(currentTask.ParentKey.Value)+"')");
			}

			// In modify mode OK is enabled only for a modifiable task outside read-only mode;
			// otherwise the direct children of Form1 whose type name is exactly TextBox,
			// DropDownList, RadioButtonList or CheckBox are disabled, so nested controls and
			// subclasses keep their state.
			if(CurrentDialogMode == "modify")
			{
				// we can only update it if:
				//	1. we can modify it, and
				//	2. the task belongs to us and we were not creating a shortcut to the owner's.
				bool allowModify = currentTask.IsModifiable && ( !ReadOnlyMode );
				btnOk.Enabled =	allowModify;
				if ( !allowModify ) {
					// Disable all the available controls:
					foreach ( Control aControl in this.Page.FindControl("Form1").Controls) {
                        if ( aControl.GetType().Name.Equals( "TextBox" ) )
						{
							((TextBox)aControl).Enabled = false;
						}
						if ( aControl.GetType().Name.Equals( "DropDownList" ) ) 
						{
							((DropDownList)aControl).Enabled = false;
						}

						if ( aControl.GetType().Name.Equals( "RadioButtonList") ) 
						{
							((RadioButtonList)aControl).Enabled = false;
						}

						if ( aControl.GetType().Name.Equals( "CheckBox") ) 
						{
							((CheckBox)aControl).Enabled = false;
						}
								

					}
				}
				// in any case - don't let user change the 'owner' of the task:
				AssignedToTextBox.ReadOnly = true;
                // The owner box is read-only in modify mode either way; the assign button follows
                // allowModify.
                AssignTo.Enabled = allowModify;
			}//dialog is of mode 'modify'

			// hide spell checker option on read-only
			btnSpellDiv.Style[HtmlTextWriterStyle.Visibility] = 
				btnOk.Enabled ? "visible" : "hidden";
			// The spell checker is hidden while OK is disabled and only checks the activity box
			// when saving is possible.
			if ( btnOk.Enabled )
				this.UltimateSpell.ControlIdsToCheck = ActivityTextbox.ClientID;
		}

		/// <summary>
		/// True unless the parent is a case, an opportunity or a campaign.
		/// </summary>
		private bool IsValidPartnerToSwitchToPersonal( string sParentKey ) {
			return ObjectType.GetObjectType( sParentKey ) != ObjectType.TYPE_CASECASEOBJECT && 
				ObjectType.GetObjectType( sParentKey ) != ObjectType.TYPE_OPPTOBJECT &&
				!(ObjectType.GetObjectType( sParentKey ) == ObjectType.TYPE_CAMPAIGNOBJECT);
		}

		/// <summary>
		/// True for the four address book kinds: entry, company, contact and individual.
		/// </summary>
		private bool IsPartnerAbEntry( string sParentKey ) {
			return ObjectType.GetObjectType( sParentKey ) == ObjectType.AbEntry 
				|| ObjectType.GetObjectType( sParentKey ) == ObjectType.Company
				|| ObjectType.GetObjectType( sParentKey ) == ObjectType.Contact
				|| ObjectType.GetObjectType( sParentKey ) == ObjectType.Individual;
		}

		#region Alarm

		/// <summary>
		/// Off until GetAlarmSetting runs; PopulateForm and SaveInput call it before reading the
		/// flag.
		/// </summary>
		private bool IsAlarmControlEnabled = false;

		/// <summary>
		/// Turns the alarm controls on whenever it is called.
		/// </summary>
		private void GetAlarmSetting()
		{
			IsAlarmControlEnabled = true;
		}

		#endregion

		/// <summary>
		/// Passes no parent contact key, so the case and opportunity fallbacks below have no
		/// contact to try.
		/// </summary>
		private string GetParentName(string parentKey)
		{
			return GetParentName(parentKey, null);
		}
        
		/// <summary>
		/// Builds the related-to text, partly HTML, for the parent's object type, cutting names to
		/// CHECKBOX_TEXT_LEN. ParentName names the kind of parent and is set in each case before
		/// any lookup, so when a lookup throws the catch reports which kind could not be found.
		/// Types without a case return an empty string.
		/// </summary>
		private string GetParentName(string parentKey, string parentContactKey)
		{
			string ParentName = m_StrResMgr.GetString(-1, "GEN_HOTLIST_PARENT");
			try
			{
				string companyName = "";
				string contactName = "";
				string parentName = "";
				switch(ObjectType.GetObjectType(parentKey))
				{
					// An address book key whose entry cannot be read shows the private-entry text;
					// a readable one continues into case 10.
					case 1:	//if abEntry
						ParentName = m_StrResMgr.GetString(-1, "GEN_HOTLIST_ABOOK_ENTRY");
						Valraria.Data.AbEntry abEntry = Valraria.Employee.MaxData.getEntryByKey(this.abAccess, parentKey);
						if(abEntry == null)
							companyName = m_StrResMgr.GetString(-1, "GEN_HOTLIST_PRIVATE_ENTRY");
						else
							goto case 10;
						break;

						//private entry & salespartners
					case 10: 
					// A name found here is cut to 40 characters plus "...", prefixed with the
					// task-with text and HTML-encoded; finding it also shows OpenButton.
					case 12:
						ParentName = m_StrResMgr.GetString(-1, "GEN_HOTLIST_ABOOK_ENTRY");
						companyName = Valraria.Employee.MaxData.getEntryNameLastFirstDashCompany(this.addressBookMaster, LoginString, MaxData.getEntryByKey(abAccess, parentKey));
						if(companyName != null)
						{
							OpenButton.Visible = true;
							if( companyName.Length > CHECKBOX_TEXT_LEN)
								companyName = companyName.Substring(0, CHECKBOX_TEXT_LEN) + "...";
							companyName = m_StrResMgr.GetString(-1, "GEN_HOTLIST_TASK_WITH") + companyName;
						}
						companyName = Server.HtmlEncode(companyName);
						break;
					// A contact shows "name - parent name" and makes OpenButton visible; when it
					// cannot be read the unidentified-contact text stays.
					case 11:
						ParentName = m_StrResMgr.GetString(-1, "GEN_HOTLIST_ABOOK_ENTRY");
						companyName = m_StrResMgr.GetString(-1, "GEN_HOTLIST_UNIDENTIFIED_CONTACT");
						Valraria.Data.Contact contact = (Valraria.Data.Contact)Valraria.Employee.MaxData.getEntryByKey(abAccess, parentKey);
						if(contact != null)
						{
							contactName = Valraria.Employee.MaxData.getEntryName(contact);
							string parentNameOfContact = Valraria.Employee.MaxData.findParentNameOfContact(abAccess, contact);
							companyName = String.Format( "{0} - {1}", contactName, parentNameOfContact );
							if(companyName.Length > CHECKBOX_TEXT_LEN)
                                companyName = companyName.Substring(0, CHECKBOX_TEXT_LEN) + "...";
							this.OpenButton.Visible = true;
						}
						companyName = m_StrResMgr.GetString(-1, "GEN_HOTLIST_TASK_WITH") + Server.HtmlEncode(companyName);
						break;
					// A case shows contact, company, subject and deadline on separate lines. The
					// contact comes from the case's contact key, then from parentContactKey, and
					// falls back to the case company name when both lookups throw.
					case 2:
						ParentName = m_StrResMgr.GetString(-1, "GEN_HOTLIST_CS_CASE");
						Valraria.Data.CSCase cscase = Valraria.Employee.MaxData.getCSCaseByKey(csCaseAccess, parentKey);
						string caseCompanyName = Valraria.Employee.MaxData.getEntryName(Valraria.Employee.MaxData.getEntryByKey(this.abAccess, cscase.ParentKey));

						if(cscase.ContactKey.Value != string.Empty)
						{
							try
							{
								contactName = Valraria.Employee.MaxData.getEntryName(
									Valraria.Employee.MaxData.getEntryByKey(this.abAccess, cscase.ContactKey.Value ));
								parentName = Valraria.Employee.MaxData.findParentNameOfContact(
									this.abAccess, (Valraria.Data.Contact) Valraria.Employee.MaxData.getEntryByKey(
										this.abAccess, cscase.ContactKey.Value ) );
								contactName = contactName +	" - " + parentName;
							}
							catch
							{
								// Couldn't find case contact. Try getting the task parent key name.
								// This would be the name of a Lead under a Company.
								try
								{
									contactName = Valraria.Employee.MaxData.getEntryName(
										Valraria.Employee.MaxData.getEntryByKey(this.abAccess, parentContactKey ));
									parentName = Valraria.Employee.MaxData.findParentNameOfContact(
										this.abAccess, (Valraria.Data.Contact) Valraria.Employee.MaxData.getEntryByKey(
										this.abAccess, parentContactKey ) );
									contactName = contactName +	" - " + parentName;
								}
								catch
								{
									contactName = caseCompanyName;
								}
							}
						}
						else
						{
							contactName = caseCompanyName;
						}
						if(contactName.Length > CHECKBOX_TEXT_LEN)
                            contactName = contactName.Substring(0, CHECKBOX_TEXT_LEN) + "...";
						// The company name is cut at 50 characters and the subject at 54, apart
						// from the 40-character limit on the contact.
						if(caseCompanyName.Length > 50)
							caseCompanyName = caseCompanyName.Substring(0, 50) + "...";

						string subject = cscase.Subject.Value;
						if(subject.Length > 54)
							subject = subject.Substring(0, 54) + "...";

						companyName = m_StrResMgr.GetString(-1, "GEN_HOTLIST_TASK_WITH") + Server.HtmlEncode(contactName) + "<br>";
						companyName = companyName + m_StrResMgr.GetString(-1, "GEN_HOTLIST_CARE_FOR") + "<font color=#004b8c>" 
							+ Server.HtmlEncode(caseCompanyName) + "</font><br>";
						companyName = companyName + m_StrResMgr.GetString(-1, "GEN_HOTLIST_SUBJECT") + "<font color=#004b8c>" 
							+ Server.HtmlEncode(subject) + "</font><br>";
						companyName = companyName + m_StrResMgr.GetString(-1, "GEN_HOTLIST_FOLLOWUP_DEADLINE") 
							+ "<font color=#004b8c>" + MaxData.ParseMxDateToDateTime(cscase.DeadlineDate) + "</font>";
						break;
					// A campaign shows its name and start date on two lines.
					case 4:
						ParentName = m_StrResMgr.GetString(-1, "GEN_HOTLIST_OPPT");
						Valraria.Data.Campaign campaign = Valraria.Employee.MaxData.getCampaignEntryByKey(caAccess, parentKey);
						companyName = "Campaing name:" + Server.HtmlEncode(campaign.Name.Value) + "<br>";
						companyName = companyName + "Start date:" + 
							MaxData.ParseMxDateToLongDate(campaign.StartDate);
						break;
					// An opportunity shows contact, parent entry and objective; the contact falls
					// back from the opportunity's contact key to parentContactKey to the parent
					// entry name, as for cases, with companyName holding the contact name
					// meanwhile.
					case 3:
						ParentName = m_StrResMgr.GetString(-1, "GEN_HOTLIST_OPPT");
						Valraria.Data.Opportunity opp = Valraria.Employee.MaxData.getOppEntryByKey(this.oppAccess, parentKey);
						string oppParentName = Valraria.Employee.MaxData.getEntryName(Valraria.Employee.MaxData.getEntryByKey(
							this.abAccess, opp.ParentKey));
						contactName = oppParentName;
						if(opp.ContactKey.Value != string.Empty)
						{
							try
							{
								companyName = Valraria.Employee.MaxData.getEntryName(
									Valraria.Employee.MaxData.getEntryByKey(this.abAccess, opp.ContactKey.Value));
								parentName = Valraria.Employee.MaxData.findParentNameOfContact(
									this.abAccess, (Valraria.Data.Contact) Valraria.Employee.MaxData.getEntryByKey(
									this.abAccess, opp.ContactKey.Value ) );
								contactName = companyName +	" - " + parentName;

							}
							catch
							{
									// Couldn't find opp contact. Try getting the task parent key name.
								// This would be the name of a Lead under a Company.
								try
								{
									companyName = Valraria.Employee.MaxData.getEntryName(
										Valraria.Employee.MaxData.getEntryByKey(this.abAccess, parentContactKey ));
									parentName = Valraria.Employee.MaxData.findParentNameOfContact(
										this.abAccess, (Valraria.Data.Contact) Valraria.Employee.MaxData.getEntryByKey(
										this.abAccess, parentContactKey ) );
									contactName = companyName +	" - " + parentName;
								}
								catch
								{
									contactName = oppParentName;
								}
							}
						}
						if(contactName.Length > CHECKBOX_TEXT_LEN)
                            contactName = contactName.Substring(0, CHECKBOX_TEXT_LEN) + "...";
						// The parent entry is cut at 43 characters and the objective at 50; an
						// empty objective line is left out.
						if(oppParentName.Length > 43)
							oppParentName = oppParentName.Substring(0, 43) + "...";

						string objective = opp.Objective.Value;
						if(objective.Length > 50)
							objective = objective.Substring(0, 50) + "...";

						companyName = m_StrResMgr.GetString(-1, "GEN_HOTLIST_TASK_WITH") + Server.HtmlEncode(contactName ) + "<br>";
						companyName = companyName + m_StrResMgr.GetString(-1, "GEN_HOTLIST_OPPT_FOR") + "<font color=#004b8c>" 
							+ Server.HtmlEncode(oppParentName ) + "</font><br>";
						if( objective != "" )
						    companyName = companyName + m_StrResMgr.GetString(-1, "GEN_HOTLIST_OBJECTIVE") 
							    + "<font color=#004b8c>" + Server.HtmlEncode( objective ) + "</font>";
						break;
					// These kinds take the name from the opportunity stored in session for the
					// strategy dialog; without one the text stays empty.
					case 9:
					case 17:
						ParentName = m_StrResMgr.GetString(-1, "GEN_HOTLIST_TASK_ACT");
						Opportunity oppFuTask = (Opportunity)Session["___strat__CurrentOpportunity"];
						if( oppFuTask != null ) {
							companyName = MaxData.getEntryName(MaxData.getEntryByKey(abAccess, oppFuTask.ParentKey) );
							companyName = Server.HtmlEncode(companyName);
						}
						break;
				}
				return companyName;
			}
			catch
			{
				// Any exception yields the not-found message formatted with the parent kind set so
				// far.
				return String.Format( m_StrResMgr.GetString(-1, "GEN_HOTLIST_NOT_FOUND"), ParentName );
			}
		}

		/// <summary>
		/// Runs after the client put the chosen user under NewTaskUser in session; it takes and
		/// removes that value. When the new owner differs from forUser on a task that is not an
		/// action plan task, OK asks for confirmation naming the user (JavaScript-encoded);
		/// otherwise OK proceeds directly.
		/// </summary>
		protected void AssignUser(object sender, System.EventArgs e) {
			// probably came via javascript where we put the value of the user to assign to session:
			if ( Session["NewTaskUser"] != null ) {
				AssignedToHiddenField.Value = Session["NewTaskUser"] as string;
				AssignedToTextBox.Text = MaxData.GetUserDisplayNameByKey(this, userAccess, AssignedToHiddenField.Value);
				Session.Remove("NewTaskUser");
				// Called only for its side effect of setting IsActionPlanTask, which is not kept
				// between postbacks.
				GetTask(false);
				if( forUser != AssignedToHiddenField.Value && !IsActionPlanTask) {
					User assignedUser = MaxData.GetUserByKey(userAccess, AssignedToHiddenField.Value);
					string warningMessage = String.Format( m_StrResMgr.GetString(-1, "MSG_HOTLIST_NEWUSER_WARNING"), System.Web.HttpUtility.JavaScriptStringEncode( assignedUser.DisplayName ) );
					btnOk.Attributes.Add( "onclick", String.Format( "return confirm(\"{0}\");", warningMessage ) );
				} else {
					// it's the original user:
					btnOk.Attributes.Add( "onclick", "return true;");
				}
			}
		}

		#region Internal dialog Support functions

		/// <summary>
		/// Both are recomputed on each request: IsActionPlanTask by GetTask, CallerIsDialog from
		/// the fromDialog value.
		/// </summary>
		private bool IsActionPlanTask = false;
		private bool CallerIsDialog = false;

		/// <summary>
		/// Returns the task the dialog works on. bOnSave is true only from SaveInput, where picking
		/// the personal item for a task not being modified gives a fresh task with no parent.
		/// Modify mode reads the stored task, follow-ups come from the strategy session, and every
		/// other mode builds a new task from CurrentKey's object type with the user's default alarm
		/// lead. An MxException shows an alert and returns null.
		/// </summary>
		private Valraria.Data.Task GetTask(bool bOnSave) {
			try
			{
				//	A personal task: no parent information is supplied, but the CurrentKey is:
				if ( bOnSave && RelatedToRadio.SelectedValue == TaskType_PersonalTask && CurrentDialogMode != "modify" ){
					Valraria.Data.Task personalTask = new Valraria.Data.Task();
					// Field labels are set from the current address book key held in session.
					personalTask.SetFieldLabels(Session["CurrentAddressBookKey"].ToString());
					return personalTask;
				}
				Valraria.Data.Task ct = null;
				string UserAssistSource = "";
				if(CurrentKey != "" && CurrentDialogMode == "modify" && !IsFollowUp )
				{
					Valraria.Data.TaskList tl = new Valraria.Data.TaskList();
					int objTypeOfCurrentKey = ObjectType.GetObjectType(CurrentKey);
					// Ordinary tasks are read from storage; action plan tasks come from the
					// session list of the plan being edited when it holds the key, otherwise from
					// the stored template list.
					if(objTypeOfCurrentKey == ObjectType.TYPE_TASKOBJECT)//task
						tl = taskAccess.ReadList(Search.KEY(CurrentKey));
					else if(objTypeOfCurrentKey == ObjectType.TYPE_ACTIONPLANTASKOBJECT)//actionplan task
					{
						TaskList taskList = null;
						bool TaskFound = false;
						if(Session["!_CurrentActionPlanTasks"] != null)
							taskList = (TaskList)Session["!_CurrentActionPlanTasks"];
						if(taskList != null)
						{
							foreach(Task t in taskList)
							{
								if(CurrentKey.CompareTo(t.Key) == 0)
								{
									tl.Add(t);
									TaskFound = true;
									break;
								}
							}
						}
						if(TaskFound == false)
							tl = apAccess.ReadTemplateTaskList(CurrentKey);
					}
					ct = tl[0];
				}
				else if ( IsFollowUp )
				{
					// A missing follow-up throws a plain exception, which the MxException handler
					// below does not catch.
					ct = TabbedDialogs.Tabs.StrategySession.GetFollowUpByKey( this, CurrentKey );
					if ( ct == null ) {
						throw new System.Exception( m_StrResMgr.GetString(-1, "MSG_EXP_HOTLIST_UNABLE_FIND_FOLLOWUP") );
					}
				}
				else
				{
					// With no CurrentKey but a masterKey naming an appointment, the new task is
					// tied to the appointment's single address book entry; an appointment with
					// more than one entry returns a bare task at once, skipping the owner, alarm
					// and IsActionPlanTask steps below.
					if(CurrentKey == "" && !MasterKey.Equals(string.Empty) )
					{
						Valraria.Data.MxKey masterKey = new Valraria.Data.MxKey(MasterKey);
						if (masterKey.IsForObject(typeof(Valraria.Data.Appointment).Name))
						{
							Valraria.Data.AppointmentAccess apptAccess = addressBookMaster.CreateAppointmentAccess(LoginString);
							Valraria.Data.AppointmentList apptList = apptAccess.ReadListSpecial(MasterKey, "", "", "", "", false, 0);
							if (apptList.Count > 0)
							{
								if (apptList[0].AbEntryKeys.Count > 1)
								{
									return new Valraria.Data.Task();
								}
								if (apptList[0].AbEntryKeys.Count > 0)
								{
									ct = new Valraria.Data.Task(apptList[0].AbEntryKeys[0].ToString(), "");
									ct.SetFieldLabels(Session["CurrentAddressBookKey"].ToString());
								}
							}
						}
					}
					if(CurrentKey != "")
					{
						int parentType = ObjectType.GetObjectType(CurrentKey);
						// Under an opportunity plan task, or an ordinary task when no follow-up is
						// being created, the new task belongs to the parent of the opportunity
						// stored in session.
						if((parentType == ObjectType.TYPE_OPPPLANTASKOBJECT || parentType == ObjectType.TYPE_TASKOBJECT) && !bToCreateFollowup)
						{
							Opportunity opp = (Opportunity)Session["___strat__CurrentOpportunity"];
							ct = new Valraria.Data.Task(opp.ParentKey);
							if(!IsTaskForActivities)
								UserAssistSource = "To-do";
							ct.SetFieldLabels(Session["CurrentAddressBookKey"].ToString());
						}
						else if(parentType == ObjectType.TYPE_ACTIONPLANOBJECT)
						{
							// Under an action plan the task is owned by the generic current-user
							// key and scheduled by Date2StringNextHour from the calendar interval.
							ct = new Valraria.Data.Task(CurrentKey);
							ct.Owner.Value = Valraria.Data.ActionPlan.ComposeGenericCurrentUserKey();
							ct.ScheduledTime.Value=MaxData.Date2StringNextHour(aUser.Calendar.IntervalMinutes.Value);
						}
						else
						{
							// Opportunities and cases with a contact keep the contact key as
							// second argument; campaigns, tasks and appointments follow their own
							// parent rules, and anything else falls back to CurrentKey with an
							// empty contact.
							bool alreadySet = false;
							if(parentType == ObjectType.TYPE_OPPTOBJECT)
							{
								OpportunityList oppList = oppAccess.ReadList(Search.KEY(CurrentKey));
								if( oppList.Count > 0 && oppList[0].ContactKey.Value.Length > 0)
								{
									ct = new Valraria.Data.Task(CurrentKey, oppList[0].ContactKey.Value);
									alreadySet = true;
								}
							}
							else if(parentType == ObjectType.TYPE_CAMPAIGNOBJECT)
							{
								ct = new Valraria.Data.Task(CurrentKey);
								alreadySet = true;
							}
							else if(parentType == ObjectType.TYPE_CASECASEOBJECT)
							{
								CSCaseList csCaseList = csCaseAccess.ReadList(Search.KEY(CurrentKey));
								if(csCaseList.Count > 0 && csCaseList[0].ContactKey.Value.Length > 0)
								{
									ct = new Valraria.Data.Task(CurrentKey, csCaseList[0].ContactKey.Value);
									alreadySet = true;
								}
							}
							else if(parentType == ObjectType.TYPE_TASKOBJECT)
							{
								TaskList taskList = taskAccess.ReadList(Search.KEY(CurrentKey));
								if(taskList.Count > 0)
								{
									if(taskList[0].ParentKey.Value.Length > 0)
										ct = new Valraria.Data.Task(taskList[0].ParentKey.Value);
									else
										ct = new Valraria.Data.Task();
									alreadySet = true;
								}
							}
							else if(parentType == ObjectType.TYPE_APPOINTMENTOBJECT)
							{
								AppointmentList apptList = apptAccess.ReadListSpecial(CurrentKey, "", "", "", "", false, 0);
								if(apptList.Count > 0)
								{
									if(apptList[0].ParentKey.Value.Length > 0)
										ct = new Valraria.Data.Task(apptList[0].ParentKey.Value);
									else if(apptList[0].AbEntryKeys.Count > 0)
										ct = new Valraria.Data.Task(apptList[0].AbEntryKeys[0] as string);
									else
										ct = new Valraria.Data.Task();
									alreadySet = true;
								}
							}
							if(!alreadySet)
								ct = new Valraria.Data.Task(CurrentKey, "");
						
							// New tasks propose "To-do" as activity text unless opened for
							// activities or from the hotlist; calls from the phone timer propose
							// nothing.
							if(!IsTaskForActivities && CallSource !="HOTLIST")
								UserAssistSource = "To-do";

							// do not add any activity text if we know where the call originated
							if ( CallSource.Equals("PHONETIMER") ) UserAssistSource = "";

							ct.SetFieldLabels(Session["CurrentAddressBookKey"].ToString());
						}
					}
					else if(ct == null)
					{
						ct = new Valraria.Data.Task();
						ct.SetFieldLabels(Session["CurrentAddressBookKey"].ToString());
					}
					// A missing owner takes forUser.
					if(ct.Owner.Value == string.Empty)
						ct.Owner.Value = this.forUser;
                    
					// Default lead time from the calendar settings: unit 1 multiplies by 60, 2 by
					// 1440, 3 by 10080 and anything else by 1, so a value of 2 with unit 1 gives
					// 120 minutes. The alarm itself starts off.
					int DefaultAlarmUnit = aUser.Calendar.DefaultAlarmLeadUnits.Value;
					int multiplier = 1;
					if(DefaultAlarmUnit == 1)
						multiplier = 60;
					if(DefaultAlarmUnit == 2)
						multiplier = 1440;
					if(DefaultAlarmUnit == 3)
						multiplier = 10080;
					ct.LeadMinutes.Value = aUser.Calendar.DefaultAlarmLeadValue.Value * multiplier;
					ct.Alarm.Value = 0;	//default is off.
				}
				// Recomputed from the task key on every call, so callers read IsActionPlanTask
				// only after GetTask.
				IsActionPlanTask = ObjectType.GetObjectType(ct.Key) == ObjectType.TYPE_ACTIONPLANTASKOBJECT;
				// The source tag becomes the activity text only when no mail subject was found.
				if( UserAssistSource != string.Empty && defaultActivityText == string.Empty)
					defaultActivityText = UserAssistSource;
				
				return ct;
			}
			catch(MxException mex)
			{
				SessionVars.Alert(this, "GetTask() failed. " + mex.ErrorMessage + mex.ErrorDetail);
				return null;
			}
		}

		/// <summary>
		/// Copies the controls onto the task from GetTask(true) and stores it. Validation failures
		/// set focus, alert and throw; a conflict found by CCheck returns false without storing
		/// anything. askFollowUp is set when, in modify mode, an incomplete task is being marked
		/// completed and the user does not suppress follow-ups.
		/// </summary>
		private bool SaveInput(ref bool askFollowUp) {
			Valraria.Data.Task aTask = GetTask(true);
			if ( aTask == null ) return false;

 			// In modify mode a task that is not modifiable throws before anything is copied.
 			if ( !aTask.IsModifiable && (CurrentDialogMode == "modify" )) 
			{
				throw new System.Exception( m_StrResMgr.GetString(-1, "MSG_EXP_HOTLIST_UNABLE_MODIFY_TASK") );
			}

			if (!IsActionPlanTask)
			{
				try 
				{
					// The date is taken only while its box is enabled, the time only while both
					// its box and the task date are modifiable.
					if ( DateTextBox.Enabled )
						aTask.DateTime.DateValue = Valraria.Employee.MaxData.ParseStringToMxDate( DateTextBox.Text );
				} catch( Exception ex ) {
					JavaScript.SetFocusOn( this, DateTextBox.ClientID );
					SessionVars.Alert( this, m_StrResMgr.GetString(-1, "MSG_HOTLIST_INVALID_DATE") );
					throw ex;
				}
				try 
				{
					if ( TimeTextBox.Enabled && aTask.DateTime.Modifiable ) 
					{
						if(TimeTextBox.Text.Length > 0)
						{
							DateTime timeValue = DateTime.Parse( TimeTextBox.Text );

							//	add one more second if the time is supposed to be 12AM
							if ( timeValue.Hour == 0 && timeValue.Minute == 0 && timeValue.Second == 0 )
								timeValue = timeValue.AddSeconds( 1 );

							aTask.DateTime.TimeValue = Valraria.Employee.MaxData.ParseDateTimeToMxDateTime( timeValue );
						}
						else
						{
							// An empty time box stores "00:00:00", which the midnight bump above
							// keeps apart from a chosen midnight, stored as 00:00:01.
							aTask.DateTime.TimeValue = "00:00:00";
						}
					}
				}catch( Exception ex ) {
					JavaScript.SetFocusOn( this, TimeTextBox.ClientID );
					SessionVars.Alert( this, m_StrResMgr.GetString(-1, "MSG_HOTLIST_INVALID_TIME") );
					throw ex;
				}
			}
			else
			{
				try 
				{
					// The number from the box is negated for "Before Plan Start Date" (value "1"),
					// so 3 Before becomes -3. A non-number alerts and throws.
					int iDateOffset = int.Parse(ScheduleActivityUnitText.Text);
					if ( ScheduleActivityPositionList.SelectedValue == "1" )
						iDateOffset *= -1;
					aTask.DateOffset.Value = iDateOffset;
				}
				catch( Exception ex ) 
				{
					JavaScript.SetFocusOn( this, ScheduleActivityUnitText.ClientID );
					SessionVars.Alert( this, "Invalid Date unit." );
					throw ex;
				}
				// The unit list values 0, 1 and 2 are the day, week and month items added in
				// DoGeneralSettingsOnLoad.
				aTask.DateOffsetUnit.Value = int.Parse(ScheduleActivityUnitTypeList.SelectedValue);

				try
				{
					// The time text is parsed after a fixed date, 2000-01-01, written in the
					// current culture's short date form; a time that does not parse alerts and
					// throws.
					DateTime time = DateTime.Parse(new DateTime(2000, 1, 1).ToShortDateString() + " " + ScheduleStartTimeText.Text);
                    
					aTask.ScheduledTime.Value = Valraria.Employee.MaxData.ParseDateTimeToMxDateTime( time, false );
				}
				catch( Exception ex ) 
				{
					JavaScript.SetFocusOn( this, ScheduleStartTimeText.ClientID );
					SessionVars.Alert( this, m_StrResMgr.GetString(-1, "MSG_HOTLIST_INVALID_TIME") );
					throw ex;
				}   
				aTask.PersonalActivity.Value = PersonalTaskCheckbox.Checked ? 1 : 0;
			}

			//Save alarm settings
			GetAlarmSetting();
			// With the alarm checked, a unit count that does not parse aborts the save; the stored
			// lead is count times minutes per unit, so 2 with the hour unit (60) stores 120. An
			// unchecked alarm keeps the lead time the task had.
			if(IsAlarmControlEnabled || IsActionPlanTask == true)
			{
				if(chkSetAlarm.Checked)
				{
					try
					{
						Convert.ToInt32(taskAlarmUnits.Text);
					}
					catch
					{
						JavaScript.SetFocusOn( this, taskAlarmUnits.ClientID );
						SessionVars.Alert( this, m_StrResMgr.GetString(-1, "MSG_HOTLIST_INVALID_ALARM") );
						throw new System.Exception( m_StrResMgr.GetString(-1, "MSG_HOTLIST_INVALID_ALARM") );
					}
				}
				aTask.Alarm.Value = chkSetAlarm.Checked ? 1 : 0;
				if(chkSetAlarm.Checked)
				{
					int unitInMinutes = Convert.ToInt32(taskAlarmUnits.Text) * Convert.ToInt32(taskAlarmUnitType.SelectedValue);
					aTask.LeadMinutes.Value = unitInMinutes;
				}
			}
			else
				aTask.LeadMinutes.Value = 0;
            
			string sText = ActivityTextbox.Text;
			// The text length must lie within the task's Text field limits; otherwise the message
			// names both limits.
			if ( sText.Length > aTask.Text.MaximumCharacters || 
				 sText.Length < aTask.Text.MinimumCharacters ) 
			{
				JavaScript.SetFocusOn( this, ActivityTextbox.ClientID );
				throw new System.Exception( String.Format( m_StrResMgr.GetString(-1, "MSG_EXP_HOTLIST_INVALID_ACT_TEXT"), aTask.Text.MinimumCharacters, aTask.Text.MaximumCharacters ) );
			}
			aTask.Text.Value = sText;

			if (PriorityCombo.SelectedItem != null)
				aTask.Priority.Value = PriorityCombo.SelectedValue;

			// ask about follow-up when marking task as complete:
			if ( CurrentDialogMode == "modify" && aTask.Completed.Value == 0 
				 && CompletedCheck.Checked && !aUser.Calendar.SuppressFollowUp.Value )
				askFollowUp = true;
			// The follow-up check above reads Completed before this line overwrites it.
			aTask.Completed.Value = this.CompletedCheck.Checked ? 1 : 0;

			// The icon number comes from the hidden input kept by the client icon script, the
			// owner from the hidden input filled on load or by AssignUser.
			if (currentIcon.Value != null)
				aTask.IconType.Value = Int32.Parse(currentIcon.Value);
			aTask.Owner.Value = AssignedToHiddenField.Value;
			// The conflict check runs before any storing; a false result leaves the dialog open
			// with the client confirm script registered.
			if ( this.CCheck( aTask ) == false ) return false;

			if (CurrentDialogMode == "modify") {

				//	here we are updating the appointment for which a follow up has just been changed.
				//	we are NOT updating the actual follow until later when the user closes the
				//	follow up dialog. 
				if ( IsFollowUp ) return true;
				//	When updating, the parent key should not be changed!
                
				if ( RelatedToRadio.SelectedValue == TaskType_PersonalTask ) aTask.ParentContactKey.Value = "";

				// Action plan tasks replace their entry, matched by key, in the session plan list,
				// or start a new list holding only them when none exists; other tasks are updated
				// in storage. The key is kept as LastUpdatedAppointmentKey either way.
				if ( ( ObjectType.GetObjectType( aTask.Key ) == ObjectType.TYPE_ACTIONPLANTASKOBJECT ) 
					 && IsActionPlanTask) 
				{
						TaskList currentActionPlanTasks;
						if(Session["!_CurrentActionPlanTasks"] == null)
						{
							currentActionPlanTasks = new TaskList();
							currentActionPlanTasks.Add(aTask);
						}
						else
						{
							currentActionPlanTasks = (TaskList)Session["!_CurrentActionPlanTasks"];
							int i = 0;
							foreach(Task t in currentActionPlanTasks)
							{
								if(t.Key == aTask.Key)
								{
									currentActionPlanTasks[i] = aTask;
									break;
								}
								i++;
							}
						}

						Session["!_CurrentActionPlanTasks"] = currentActionPlanTasks;
				} else {
					taskAccess.Update( aTask );
				}	
				Session["LastUpdatedAppointmentKey"] = aTask.Key;
			} else {

				// The Task may be an opp task before a new ID has been assigned to it
				if (ObjectType.GetObjectType(CurrentKey) == ObjectType.TYPE_OPPPLANTASKOBJECT)
				{
					// New tasks under an opportunity plan task, or under an ordinary task when no
					// follow-up is being created, go into the strategy step that holds that key;
					// nothing is stored when no step is found. New action plan tasks are appended
					// to the session plan list and all others inserted, both recorded with
					// NewlyAddedEntryManager.
					Valraria.Data.OpportunityStep parentStep =
						TabbedDialogs.Tabs.StrategySession.GetParentStepByActivityKey( this, CurrentKey );
					if ( parentStep != null ) {
						AddFollowUp( parentStep, aTask );
					}
				}
				else if ((ObjectType.GetObjectType(CurrentKey) == ObjectType.TYPE_TASKOBJECT) && !bToCreateFollowup)
				{
					Valraria.Data.OpportunityStep parentStep =
						TabbedDialogs.Tabs.StrategySession.GetParentStepByFollowUpKey( this, CurrentKey );
					if ( parentStep != null )
					{
						AddFollowUp( parentStep, aTask );
					}
				}
                else if (ObjectType.GetObjectType(aTask.Key) == ObjectType.TYPE_ACTIONPLANTASKOBJECT)
				{
					TaskList currentActionPlanTasks;
					if(Session["!_CurrentActionPlanTasks"] == null)
						currentActionPlanTasks = new TaskList();
					else
						currentActionPlanTasks = (TaskList)Session["!_CurrentActionPlanTasks"];

					currentActionPlanTasks.Add(aTask);
					Session["!_CurrentActionPlanTasks"] = currentActionPlanTasks;
					new NewlyAddedEntryManager( this.Page ).AddKey( aTask.Key );
				}
				else
				{
					taskAccess.Insert( aTask );
					new NewlyAddedEntryManager( this.Page ).AddKey( aTask.Key );
				}
			}
			return true;
		}

		/// <summary>
		/// Adds a new follow-up to its step of the opportunity's strategy, which is stored with the opportunity: it gets
		/// a key of its own (the tree and this dialog find it by its key), is modifiable by its owner (as the stored
		/// follow-ups are) and has its date and time as one value (as the tree shows it).
		/// </summary>
		private void AddFollowUp( Valraria.Data.OpportunityStep step, Valraria.Data.Task followUp ) {
			followUp.Key += AbStore.NewKey();
			followUp.IsModifiable = followUp.Owner.Value == aUser.Key;
			// Date and time are joined with a space and the time rewritten in 24-hour form, so a
			// time of 2:30 PM gives "14:30:00".
			followUp.DateTime.Value = followUp.DateTime.DateValue + " " + DateTime.Parse( followUp.DateTime.TimeValue, CultureInfo.InvariantCulture ).ToString( "HH:mm:ss", CultureInfo.InvariantCulture );
			step.FollowUpTasks.Add( followUp );
		}

		/// <summary>
		/// Returns false when the task collides with the user's calendar and the user must confirm
		/// on the client; true otherwise. The check is skipped for users who ignore conflicts, for
		/// action plan tasks and when the CCRequired input holds "No".
		/// </summary>
		private bool CCheck( Valraria.Data.Task currentTask ){
			if ( aUser.Calendar.IgnoreConflictChecking.Value == 1 || IsActionPlanTask) return true;
			if ( IsConflictCheckRequired() )  
			{
				ArrayList conflicts = null;
				ConflictCheck cc = new ConflictCheck();
				// The list box only supplies the logged-in user as the one calendar to check and
				// is disposed after PrepareCheckForTasks.
				using( ListBox lb = new ListBox() ) 
				{
					lb.Items.Add( new ListItem( aUser.DisplayName, aUser.Key ) );
					cc.PrepareCheckForTasks( this, userAccess, appAccess, taskAccess, currentTask, lb.Items );
				}
				// The task's date and time are turned into a DateTime through their MxDate text.
				DateTime tempTime = DateTime.Parse( MaxData.ParseMxDateToDateTime( currentTask.DateTime ) );
				if ( cc.IsThereAConflict( tempTime, ref conflicts ) ) 
				{
					string allJs = "";
					// build js for each conflict:
					for (int i=0;i<conflicts.Count;i++)
					{
						ConflictRecord cr = (ConflictRecord) conflicts[i];
						// Each conflict adds a block that runs only while canAskAboutConflict() is
						// true and calls cancelUpdate() when the user declines; line breaks are
						// removed from the date and activity text, and the activity text is
						// JavaScript-encoded.
						allJs += " if ( (s=canAskAboutConflict()) == true ) {\n";
						string taskString = m_StrResMgr.GetString(-1, "MSG_DIALOG_TASK_CONFLICT_TYPE_TASK");
						string apptString = m_StrResMgr.GetString(-1, "MSG_DIALOG_TASK_CONFLICT_TYPE_APPOINTMENT");
						string type =	    cr.ObjectType.ToUpper().Equals("TASK") ? taskString : apptString; 

						string format = m_StrResMgr.GetString(-1, "MSG_DIALOG_TASK_CONLICT_MESSAGE_FORMAT_STRING");

						string message = string.Format( format, 
							type,
							cr.DateString.Replace("\r\n", ""),
							System.Web.HttpUtility.JavaScriptStringEncode( cr.ActivityText.Replace("\r\n", "") ),
                            CurrentDialogMode == "modify" ? m_StrResMgr.GetString(-1, "MSG_APPT_CONFLICT_MODIFY") : m_StrResMgr.GetString(-1, "MSG_APPT_CONFLICT_CREATE")
                            );

						allJs += String.Format( "res = confirm(\"{0}\");", message );
						allJs += " if ( res ) { /* do nothing */ } else { cancelUpdate(); }\n";
						allJs += "} \n";
					}
					string allJs2 = "{ \n" + allJs + "\n}\n";
					// ccheck_Action() runs after all prompts.
					allJs2 += "ccheck_Action(); \n\n";
					this.Page.RegisterStartupScript( "ccheck", Valraria.Employee.SessionVars.ScriptEnclose( allJs2 ) );
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Any value but "No", including empty, requires the check.
		/// </summary>
		private bool IsConflictCheckRequired() {
			return this.CCRequired.Value != "No";
		}
		#endregion

		/// <summary>
		/// Set by toCreateFollowup=true; a new task under an ordinary task then takes that task's
		/// parent instead of becoming a strategy follow-up.
		/// </summary>
		private bool bToCreateFollowup = false;

		#region Control Events

		/// <summary>
		/// Saves and closes the window with 2 when a follow-up should be offered, else 1, once the
		/// document is ready. Any exception from SaveInput ends in an alert with its message and
		/// leaves the dialog open.
		/// </summary>
		protected void btnOk_Click(object sender, System.EventArgs e) {
			try {
				bool askFollowUp = false;
				if( SaveInput(ref askFollowUp)) {
					TimeTextBox.Visible = false;
					
					string finishJavaScript = @"
					<script type=""text/javascript"">
						$(function (){
                            window_close(" + ( askFollowUp ? "2" : "1" ) + @");
                        });
					</script>";
					this.Page.ClientScript.RegisterClientScriptBlock(GetType(), "close", finishJavaScript, false);
				}
			} catch( Exception ex ) {
				SessionVars.Alert( this, ex.Message );
			}
		}
		/// <summary>
		/// Closes the window without a result value.
		/// </summary>
		protected void btnCancel_Click(object sender, System.EventArgs e)	{
			string finishJavaScript = 
				@"
					<script language=javascript>
						$(function (){window_close()});
					</script>";
            this.Page.ClientScript.RegisterClientScriptBlock(GetType(), "close", finishJavaScript, false);
		}
		#endregion

		#region Helper Methods

		/// <summary>
		/// OptionList binds DisplayValue as text and FieldValue as value; AppMemberList binds
		/// DisplayName and Key. The types are compared exactly, so subclasses get neither mapping.
		/// </summary>
		private void ListBind(ListControl lBox, object theList)
		{
			lBox.DataSource = theList;
			if (theList.GetType() ==  typeof(OptionList) )
			{
				lBox.DataTextField = "DisplayValue";
				lBox.DataValueField = "FieldValue";
			}
			if (theList.GetType() ==  typeof(AppMemberList))
			{
				lBox.DataValueField = "Key";
				lBox.DataTextField = "DisplayName";
			}
			lBox.DataBind();
		}

		/// <summary>
		/// Draws icons 0 to 9 as images whose click selects one through the client script, which
		/// swaps the images and writes the choice to currentIcon for SaveInput.
		/// </summary>
		private void DisplayIcons() {
			this.Page.RegisterStartupScript("icons", @"
				<script language=""javascript"">
					var curIcon = Form1.currentIcon.value;
					if(curIcon>-1 && curIcon != '')
					{
						SelectIcon(curIcon);
					}
					function UnselectIcon()
					{
						if(curIcon>-1 && curIcon != '') {
							eval('Form1.icon_' + curIcon).src = '../../images/calendar/icon'+curIcon+'_off.gif';
						}
					}
					function SelectIcon(i)
					{
						UnselectIcon();
						curIcon = i;
						eval('Form1.icon_' + curIcon).src = '../../images/calendar/icon'+curIcon+'_on.gif';
						Form1.currentIcon.value = curIcon;
					}
				</script>
				");
			for (int i=0; i<10; i++)
			{
				// The icon matching currentIcon uses its "_on" image, so with "3" icon3_on.gif
				// shows and the rest use "_off"; read-only mode drops the click handler.
				string fileNameSuffix = this.currentIcon.Value == i.ToString() ? "_on" : "_off";
				string onClick = String.Format(" onclick='SelectIcon({0})'", i);
				if ( ReadOnlyMode ) onClick = "";
				this.iconImages.Controls.Add(new LiteralControl(String.Format("<img name='icon_{0}' src='../../images/calendar/icon{0}{1}.gif'{2}>&nbsp;", i, fileNameSuffix, onClick )));
			}
		}
		#endregion


		/// <summary>
		/// Mirrors the enabling and styling PopulateForm applies on load.
		/// </summary>
		protected void chkSetAlarm_CheckedChanged(object sender, System.EventArgs e) {
			bool alarmOn = this.chkSetAlarm.Checked;
			// if they just checked it, enable the customization control:
			if ( alarmOn ) {
				taskAlarmUnits.CssClass = "toolbar_entry_white";
				taskAlarmUnitType.CssClass = "toolbar_entry_white";
				taskAlarmUnits.Enabled = true;
				taskAlarmUnitType.Enabled = true;
			} else {
				taskAlarmUnits.CssClass = "toolbar_entry_white_disabled";
				taskAlarmUnitType.CssClass = "toolbar_entry_white_disabled";
				taskAlarmUnits.Enabled = false;
				taskAlarmUnitType.Enabled = false;
			}
		}

		#region Web Form Designer generated code
		/// <summary>
		/// The resource manager is read here because Init runs before Load, and
		/// DoGeneralSettingsOnLoad already needs it for the mail lookup.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
			this.m_StrResMgr = (Valraria.Administrator.StrResourceMgr)Session["StringResourceManager"];
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    

		}

		#endregion

	}
}
