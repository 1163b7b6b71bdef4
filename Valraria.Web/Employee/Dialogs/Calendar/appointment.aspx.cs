/*
 * Runs the appointment edit dialog. On the first request it picks or builds an appointment: from
 * the query-string key, from a linked parent record, or blank. It stores that appointment and a
 * conflict-check snapshot in the session, then fills the form. On postbacks it reads the
 * appointment and calendar user back from the session instead of the database. Saving goes from
 * ValidateInput, which may stop the save and hand conflicts to client confirm prompts, to
 * SaveInput. SaveInput copies the form into the session appointment through GetInputData and
 * writes it with DatabaseSave and SaveUdfs. Hidden fields carry state between requests, and
 * ManageDialogControls runs last on every load, hiding OK and disabling inputs when the logged-in
 * user may not change the calendars involved.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Timers;
using System.Globalization;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;


using Valraria.Data;
using Valraria.Employee;
using Valraria.Web.UI;
using Valraria.Web.UI.MultiUser;
using Valraria.Employee.StaticClasses;

namespace Valraria.Employee.Dialogs.Calendar
{
	/// <summary>
	/// A page object lives for one request only. Anything this dialog needs on a later postback is
	/// therefore kept in Session, ViewState or the hidden input fields, never in the private fields
	/// below.
	/// </summary>
	public class AppointmentDlg : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
		protected System.Web.UI.ScriptManager AJAAXScriptManager;
		protected System.Web.UI.WebControls.TextBox UserName;
		/// <summary>
		/// Carries NewAppointment across postbacks as the lowercase text of the bool. Page_Load
		/// reads it back at its very end.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden newAppt;
		protected System.Web.UI.HtmlControls.HtmlInputHidden currentIcon;
		/// <summary>
		/// SaveInput reads a posted value of "2" as a request to update every attendee's copy. Any
		/// other value limits the update.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidChangeGroupAppt;
		/// <summary>
		/// For a recurring appointment, any non-empty posted value makes SaveInput update all
		/// recurrences.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidChangeReccurAppt;
		/// <summary>
		/// Filled at the end of PopulateForm with a snapshot string of the main field values. The
		/// server only checks whether the posted value is ALLTRUE, which forces the group-wide
		/// update in SaveInput.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidCurrentValues;
		/// <summary>
		/// Any value other than "No" keeps conflict checking on. "No" makes ConflictCheck pass at
		/// once and changes the skip rule in ValidateInput.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden CCRequired;
		protected System.Web.UI.HtmlControls.HtmlInputHidden CanAskAboutConflict;
		protected System.Web.UI.HtmlControls.HtmlInputHidden CurrentCalendarUserKey;
		/// <summary>
		/// When non-empty on a request, SetParentDescription adopts this posted key as the
		/// appointment's new parent.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden NewParentKey;
		protected System.Web.UI.WebControls.TextBox appDate;
		protected System.Web.UI.WebControls.TextBox appFrom;
		protected System.Web.UI.WebControls.Button btnRecurring;
		protected System.Web.UI.WebControls.TextBox appUntil;
		protected System.Web.UI.WebControls.CheckBox appPegBoard;
		protected System.Web.UI.WebControls.DropDownList appLocation;
		protected System.Web.UI.WebControls.Button btnLocation;
		protected System.Web.UI.WebControls.TextBox appResources;
		protected System.Web.UI.WebControls.Button btnThreeDots;
		protected System.Web.UI.WebControls.CheckBox chkSetAlarm;
		protected System.Web.UI.WebControls.TextBox appAlarmUnits;
		protected System.Web.UI.WebControls.DropDownList appAlarmUnitType;
        protected System.Web.UI.WebControls.PlaceHolder SetAlarmPlaceholder;
		protected System.Web.UI.WebControls.CheckBox chkEmailRem;
		protected System.Web.UI.WebControls.TextBox appEmailRemUnits;
		protected System.Web.UI.WebControls.DropDownList appEmailRemUnitType;
        protected System.Web.UI.WebControls.PlaceHolder PlaceHolder1;
		protected Valraria.Web.UI.MultiUser.MultiUserControl	appOtherUsers;
		protected System.Web.UI.WebControls.Button btnAssign;
		protected System.Web.UI.WebControls.Button btnUnassign;
		protected System.Web.UI.WebControls.ListBox appSelectedUsers;
		protected System.Web.UI.WebControls.DropDownList appMyResponse;
		protected System.Web.UI.WebControls.TextBox appActivity;
		protected System.Web.UI.WebControls.DropDownList appPriority;
		protected System.Web.UI.WebControls.CheckBox appPrivate;
		protected System.Web.UI.WebControls.CheckBox appCompleted;
		protected System.Web.UI.WebControls.PlaceHolder iconImages;
		protected System.Web.UI.WebControls.RadioButtonList appWith;
		protected System.Web.UI.WebControls.Label ParentNamePlaceHolder;
		protected System.Web.UI.WebControls.Button ChangeParentButton;
		protected System.Web.UI.WebControls.TextBox fieldEditProduct;
		protected System.Web.UI.WebControls.Button btnProduct;
		protected System.Web.UI.WebControls.TextBox fieldEditCategory;
		protected System.Web.UI.WebControls.Button btnCategory;
		protected System.Web.UI.WebControls.Button btnOk;
		protected System.Web.UI.WebControls.Button btnCancel;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.UpdatePanel UsersUpdatePanel;
        protected System.Web.UI.WebControls.PlaceHolder phMyResponse;

		private const string AppointmentSystemUdfs = "__AppointmentSystemUdfs";
		/// <summary>
		/// Session key for the date the calendar was showing. PrepareNewAppointment falls back to
		/// it when sParam does not parse as a start time.
		/// </summary>
		private const string CurrentDateSessionID = "CDA_CurrentDate";
		private const string DATETIME_FORMAT = "hh:mm:ss";
		private const string APPOINTMENTS_XML = "appointments.xml";
		/// <summary>
		/// Format written into a new appointment's start: four-digit year, a 24-hour clock and
		/// fixed zero milliseconds.
		/// </summary>
		private const string MXDATETIME_FORMAT = "yyyy-MM-dd HH:mm:ss.000";
		/// <summary>
		/// Session key for the calendar user. Postbacks restore the user from it, overriding
		/// whatever SetCurrentCalendarUser derived from the query string.
		/// </summary>
		private const string CurrentCalendarUserSessionVariable = "__CurrentCalendarUserSessionVariable__";
		
		Valraria.Administrator.StrResourceMgr m_StrResMgr;

		protected string	interfaceStringPageTitle = "";
		protected string	interfaceStringScheDateTime = "";
		protected string	interfaceStringDate = "";
		protected string	interfaceStringFrom = "";
		protected string	interfaceStringUntil = "";
		protected string	interfaceStringLocation = "";
		protected string	interfaceStringResource = "";
		protected string	interfaceStringPrior = "";
		protected string	interfaceStringOtherUser = "";
		protected string	interfaceStringSelectedUser = "";
		protected string	interfaceStringMyResponse = "";
		protected string	interfaceStringDetails = "";
		protected string	interfaceStringActivity = "";
		protected string	interfaceStringPriority = "";
		protected string	interfaceStringIcon = "";
		protected string	interfaceStringPersonal = "";
		protected string	interfaceStringWith = "";
		protected string	interfaceStringProdServ = "";
		protected string	interfaceStringCatetory = "";
		protected string	interfaceStringRequiredField = "";
		protected string	interfaceStringRecurring = "";
		protected string	interfaceStringSignOut = "";
		protected string	interfaceStringSetAlarm = "";
		protected string	interfaceStringEmailReminder = "";
		protected string	interfaceStringAssign = "";
		protected string	interfaceStringUnassign = "";
		protected string	interfaceStringPrivate = "";
		protected string    interfaceStringCompleted = "";
		
		private string	CurrentOwnerKey = "";
		private bool	bIsCurrentAppointmentReadOnly = false;

		//
		private Appointment currentAppt;
		private AppointmentAccess appAccess;
		private TaskAccess taskAccess;
		private AbEntryAccess abEntryAccess;
		private CSCaseAccess csCaseAccess;
		private OpportunityAccess oppAccess;
		private CampaignAccess campaignAccess;
		private OptionAccess optionAccess;
		private UdfAccess udfAccess;
		private DetailFieldAccess dfAccess;
		private Valraria.Data.UserAccess uAccess;
		/// <summary>
		/// True only for operation type "Appointment" with no key. It is computed on the first
		/// request and restored from newAppt at the end of every Page_Load.
		/// </summary>
		private bool NewAppointment;
		private bool IsRecurring;
		private User CurrentUser;
		private User CurrentCalendarUser;
		private bool IsAppointmentForActivities;
		private bool IsAlarmControlEnabled;
		/// <summary>
		/// Minutes added to From to fill Until. For a new appointment PopulateForm replaces it with
		/// the user's calendar interval.
		/// </summary>
		private double DEFAULT_APP_DURATION = 30;
		//

		//Access Variables
		string Key = "";
		/// <summary>
		/// Value of the s query parameter. Only "Appointment" together with an empty key marks a
		/// new appointment.
		/// </summary>
		string operationType = "";
		/// <summary>
		/// The sParam query value, parsed by PrepareNewAppointment as the proposed start of a new
		/// appointment.
		/// </summary>
		string parameter = "";
		//

		//database variables
		string LoginString;
		AddressBookMaster m_maxAb;

		/// <summary>
		/// Called from OnInit before any Page_Load, so m_StrResMgr is ready when Page_Load uses it
		/// on its first line. The DataBind at the end resolves the page's binding expressions over
		/// the interfaceString fields.
		/// </summary>
		private void SetInterfaceStrings()
		{
			m_StrResMgr = (Valraria.Administrator.StrResourceMgr) Session["StringResourceManager"];
			interfaceStringPageTitle = m_StrResMgr.GetString(-1, "GEN_APPT_PAGE_TITLE");
			interfaceStringScheDateTime = m_StrResMgr.GetString(-1, "GEN_APPT_SCHED_DATE_TIME");
			interfaceStringDate = m_StrResMgr.GetString(-1, "FLD_APPT_DATE");
			interfaceStringFrom = m_StrResMgr.GetString(-1, "FLD_APPT_FROM");
			interfaceStringUntil = m_StrResMgr.GetString(-1, "FLD_APPT_UNTIL");
			interfaceStringLocation = m_StrResMgr.GetString(-1, "FLD_APPT_LOCATION");
			interfaceStringResource = m_StrResMgr.GetString(-1, "FLD_APPT_RESOURCE");
			interfaceStringPrior = m_StrResMgr.GetString(-1, "FLD_APPT_PRIOR");
			interfaceStringOtherUser = m_StrResMgr.GetString(-1, "GEN_APPT_OTHER_USER_ATTEND");
			interfaceStringSelectedUser = m_StrResMgr.GetString(-1, "GEN_APPT_SELECTED_USER");
			interfaceStringMyResponse = m_StrResMgr.GetString(-1, "GEN_APPT_MY_RESPONSE");
			interfaceStringDetails = m_StrResMgr.GetString(-1, "GEN_APPT_DETAILS");
			interfaceStringActivity = m_StrResMgr.GetString(-1, "FLD_APPT_ACTIVITY");
			interfaceStringPriority = m_StrResMgr.GetString(-1, "FLD_APPT_PRIORITY");
			interfaceStringIcon = m_StrResMgr.GetString(-1, "FLD_APPT_ICON");
			interfaceStringPersonal	= m_StrResMgr.GetString(-1, "FLD_APPT_PERSONAL");
			interfaceStringWith	= m_StrResMgr.GetString(-1, "FLD_APPT_WITH");
			interfaceStringProdServ = m_StrResMgr.GetString(-1, "FLD_APPT_PROD_SERV");
			interfaceStringCatetory	= m_StrResMgr.GetString(-1, "FLD_APPT_CATEGORY");
			interfaceStringRequiredField = " " + m_StrResMgr.GetString(-1, "FLD_APPT_REQUIRED_FIELD");
			interfaceStringRecurring = m_StrResMgr.GetString(-1, "GEN_APPT_RECURRING");
			interfaceStringSignOut = m_StrResMgr.GetString(-1, "GEN_APPT_SIGN_OUT");
			interfaceStringSetAlarm = m_StrResMgr.GetString(-1, "FLD_APPT_SET_ALARM");
			interfaceStringEmailReminder = m_StrResMgr.GetString(-1, "FLD_APPT_EMAIL_REMINDER");
			interfaceStringAssign = m_StrResMgr.GetString(-1, "GEN_APPT_ASSIGN");
			interfaceStringUnassign = m_StrResMgr.GetString(-1, "GEN_APPT_UNASSIGN");
			interfaceStringPrivate = m_StrResMgr.GetString(-1, "FLD_APPT_PRIVATE");
			interfaceStringCompleted = m_StrResMgr.GetString(-1, "FLD_APPT_COMPLETED");

			btnOk.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
			btnCancel.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");

			this.DataBind();
		}
        
		/// <summary>
		/// Falls back to the current time when the calendar has stored no date in the session.
		/// </summary>
		private DateTime CurrentDate
		{
			get
			{
				if (Session[CurrentDateSessionID] == null)
					return DateTime.Now;
				else
					return (DateTime)Session[CurrentDateSessionID];
			}
		}

		/// <summary>
		/// Gets/Sets #(Not Personal). Cant hardcode tho, as users are able to move elements.
		/// This variable will store a value, 0 or 1, of the index of the not personal 
		/// radio button.
		/// </summary>
		private int NotPersonalIndex{
			// Defaults to 1, the index of the "with" option while the personal option stays first.
			// SetParentDescription sets it to 0 when only one option is left, so SaveInput can
			// tell whether the linked option is the one chosen.
			get{
				if(this.ViewState["NotPersonalIndex"]==null){
					return Convert.ToInt32(1);
				}
				else{
					return Convert.ToInt32(this.ViewState["NotPersonalIndex"]);
				}
			}
			set{
				this.ViewState["NotPersonalIndex"] = value;
			}
		}

		/// <summary>
		/// Kept in ViewState so a linked parent key survives postbacks. ReadQueryString sets it
		/// from linkKey on each request, and SetParentDescription may replace it with NewParentKey.
		/// It is null when never set.
		/// </summary>
		protected string parentKey
		{
			get
			{
				return this.ViewState["parentKey_Property"] as string;
			}

			set
			{
				this.ViewState["parentKey_Property"] = value;
			}
		}

		/// <summary>
		/// Order matters here. CheckSession must set LoginString and m_maxAb before the access
		/// objects are created. The calendar user must be known before GetAppointmentByKey resolves
		/// the key, because the calendar user's copy is tried first.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// m_StrResMgr is already available because OnInit ran SetInterfaceStrings before this
			// handler.
			pageTitle.InnerText = m_StrResMgr.GetString(-1, "GEN_APPT_PAGE_TITLE");

			//check session and set database variables
			if (!CheckSession() ) { return; }

			//set database access obj
			SetValrariaDataAccessObjects();

			// Emits script built from the hidden NewParentKey field. SetParentDescription reads
			// that field back when a new parent has been picked.
			ClientScript.RegisterStartupScript(this.GetType(), "id_decl", SessionVars.ClientIDDeclaration(NewParentKey));

			// Read alarm setting.
			ReadAlarmSetting();

			// Set the portal file name in order to use it later
			Images.SetPortalFolderName(Session["PortalRootName"].ToString());

			// Must run before ReadQueryString's key is resolved, since GetAppointmentByKey tries
			// the calendar user's copy of the appointment first.
			SetCurrentCalendarUser();
			ReadQueryString();

			// Guards OK against a double submit. RememberToAskAboutOtherUsers may replace this
			// handler later in the load.
			btnOk.Attributes.Add("onclick", "return !HasAlreadyClicked()");
			btnCancel.Attributes.Add("onclick", "cancelAction()");

			// The client functions' return values decide whether these buttons post back.
			btnThreeDots.Attributes.Add("onclick", "return showResourcesDlg()");
			btnLocation.Attributes.Add("onclick", "return showLocationsDlg()");

			// The icons are rebuilt on every request because dynamically added controls are not
			// restored from view state.
			DisplayIcons();

			if (IsPostBack)
			{
				// ResourcesDlg writes its choice back into the session's CurrentAppointment, so
				// reading the appointment from the session here picks up resources changed in that
				// dialog.
				currentAppt = (Appointment) Session["CurrentAppointment"];
				CurrentCalendarUser = (User) Session[CurrentCalendarUserSessionVariable];

				appResources.Text = GetResourcesList(currentAppt.Resources);
				// Restores a free-text location held by the session appointment when the drop-down
				// does not yet contain it.
				UpdateLocationsList();
				SetParentDescription();
			}
			else
			{
				// The response and "with" lists must be filled before PopulateForm, which binds,
				// selects or removes their items.
				SetListItems();

				// A query-string key loads an existing appointment. Otherwise a linkKey parent
				// builds a linked one, and otherwise a blank one is made. For example, no Key plus
				// a linkKey of an opportunity goes through ConstructNewAppointment's opportunity
				// case.
				currentAppt = Key != "" ?
					GetAppointmentByKey(Key) :
					!MaxData.IsNullOrIsEmpty(this.parentKey) ?
					ConstructNewAppointment(this.parentKey) :
					new Appointment();

				if (currentAppt != null) 
					currentAppt.SetFieldLabels(Session["CurrentAddressBookKey"].ToString());

				if (bIsCurrentAppointmentReadOnly)
					btnOk.Enabled = false;
				
				// A linked appointment counts as new only when s is "Appointment". A non-empty key
				// always means an existing one.
				NewAppointment = operationType.CompareTo("Appointment") == 0 && Key == "";
				
				newAppt.Value = NewAppointment.ToString().ToLower();

				if (NewAppointment)
				{
					PrepareNewAppointment();
				}
				else
				{
					// Only an existing appointment can be null at this point. A new one has an
					// empty Key, so the choice above built it.
					if (currentAppt == null)
					{
						DisplayTerminalMessage(m_StrResMgr.GetString(-1, "MSG_APPT_RECORD_CANNOT_FOUND") +
							m_StrResMgr.GetString(-1, "MSG_APPT_RECORD_CANNOT_FOUND_CAUSE"));
						return;
					}
				}

				// When the appointment dialog starts, remove the previously loaded udf def in session.
				Session.Remove(Dialogs.UDF.UDFSessionID.DefineSystemUDFSessionID(currentAppt.Key));

				// The UDF definitions are removed from the session first so GetProductAndCategory
				// reads them fresh. The conflict-check snapshot stored here is what
				// IsCCDataTheSame compares against when OK is pressed, and btnOk_Click clears it
				// after a save.
				new AppointmentCCData().Store(Session, currentAppt);
				Session.Add("CurrentAppointment", currentAppt);
				// store current calendar user
				Session.Add(CurrentCalendarUserSessionVariable, CurrentCalendarUser);

				// PopulateForm runs before SetUDFButtons because it can copy a parent's product
				// and category options into the cached definitions that the button text is built
				// from.
				PopulateForm();
				SetUDFButtons();
			}

			// need to remember to ask about saving all other appointments 
			// when a recurring appointment is changed
			// or when an appointment for many users is changed.
			RememberToAskAboutOtherUsers(currentAppt);
			
			// Until this line a postback still sees NewAppointment at its default of false, so
			// SetParentDescription on a postback always takes the existing-appointment path. The
			// click handlers run after Page_Load and see the restored value.
			NewAppointment = newAppt.Value == true.ToString().ToLower();
			
			// set control states based on user's 'append only right'
			ManageDialogControls();
		}

        /// <summary>
        /// The response values 0 to 3 are what GetInputData parses into Rsvp. appWith puts personal
        /// at index 0 and "with" at index 1, which the default of NotPersonalIndex assumes. For
        /// existing appointments with a visible response list, PopulateForm rebinds that list from
        /// the option list.
        /// </summary>
        private void SetListItems()
        {
            //Adds items in code because the text must be localized
            appMyResponse.Items.Clear();
            appMyResponse.Items.AddRange(new ListItem[]
            {
                new ListItem(m_StrResMgr.GetString(-1, "GEN_ApptResponse_None"), "0"),
                new ListItem(m_StrResMgr.GetString(-1, "GEN_ApptResponse_Accepted"), "1"),
                new ListItem(m_StrResMgr.GetString(-1, "GEN_ApptResponse_Declined"), "2"),
                new ListItem(m_StrResMgr.GetString(-1, "GEN_ApptResponse_Tentative"), "3")
            });
            appWith.Items.Clear();
            appWith.Items.AddRange(new ListItem[]
            {
                new ListItem(m_StrResMgr.GetString(-1, "GEN_APPT_PERSONAL_APPT"), "0"),
                new ListItem(m_StrResMgr.GetString(-1, "GEN_APPT_APPT_WITH"), "1")
            });
        }

		/// <summary>
		/// Any exception from CheckLogin counts as an expired session. The dialog then hands
		/// 'sessionexpired' back to its opener and closes, and every caller returns at once on
		/// false. The as casts give null rather than throw.
		/// </summary>
		private bool CheckSession()
		{
			//check session
			try
			{
				LoginString = UserAccess.CheckLogin(this);
				m_maxAb = Session["maxAb"] as AddressBookMaster;
				this.CurrentUser = Session["loggedInUser"] as User;
			}
			catch
			{
				this.Page.RegisterStartupScript("SessionExpired", SessionVars.ScriptEnclose("window.returnValue='sessionexpired'; window.close();"));
				return false;
			}

			return true;
		}

		/// <summary>
		/// Creates every data-access object for this request from the login string. All of them
		/// must exist before PopulateForm or any click handler runs.
		/// </summary>
		private void SetValrariaDataAccessObjects()
		{
			//create access objects
			appAccess = m_maxAb.CreateAppointmentAccess(LoginString);
			taskAccess = m_maxAb.CreateTaskAccess(LoginString);
			abEntryAccess = m_maxAb.CreateAbEntryAccess(LoginString);
			oppAccess = m_maxAb.CreateOpportunityAccess(LoginString);
			csCaseAccess = m_maxAb.CreateCSCaseAccess(LoginString);
			csCaseAccess.SetObjectCulture(MaxData.GetPortalCultureString(this));
			campaignAccess = m_maxAb.CreateCampaignAccess(LoginString);
			optionAccess = m_maxAb.CreateOptionAccess(LoginString);
			// The sorted user list is seeded from the session cache and stored back, so later
			// requests and other dialogs avoid re-reading it.
			optionAccess.SetSortedUserList(Session["__optionAccessUserCache"]);
			Session["__optionAccessUserCache"] = optionAccess.GetSortedUserList();
			uAccess = m_maxAb.CreateUserAccess(LoginString);
			udfAccess = m_maxAb.CreateUdfAccess(LoginString);
			dfAccess = m_maxAb.CreateDetailFieldAccess(LoginString);
		}

		/// <summary>
		/// Turns the alarm controls on unconditionally, so every IsAlarmControlEnabled branch in
		/// this class runs.
		/// </summary>
		private void ReadAlarmSetting()
		{
			IsAlarmControlEnabled = true;
		}

		/// <summary>
		/// The calendar_user query value is a user id. If it is unknown, or missing, the logged-in
		/// user is used instead.
		/// </summary>
		private void SetCurrentCalendarUser()
		{
			if (Request.QueryString["calendar_user"] != null)
			{
				string user_id = Request.QueryString["calendar_user"].ToString();

				CurrentCalendarUser = MaxData.GetUserByID(uAccess, user_id);

				if (CurrentCalendarUser == null)
					CurrentCalendarUser = CurrentUser;
			}
			else
				CurrentCalendarUser = CurrentUser;

			CurrentCalendarUserKey.Value = CurrentCalendarUser.Key;
		}
		
		/// <summary>
		/// Sets the defaults of a new appointment: start time, pegboard state, duration and the
		/// alarm controls. It works on the appointment built in Page_Load before PopulateForm shows
		/// it.
		/// </summary>
		private void PrepareNewAppointment()
		{
			DateTime startTime;

			try
			{
				// An unparsable or empty sParam falls back to the calendar's stored date, then to
				// the current time.
				startTime = DateTime.Parse(parameter);
			}
			catch
			{
				try
				{
					startTime = CurrentDate;
				}
				catch
				{
					startTime = DateTime.Now;
				}
			}

			// A start at exactly midnight is treated as a bare date and moved to the next half
			// hour of the current time. At 14:10 it becomes 14:30. At 14:40 it becomes 15:00. At
			// 14:00 it becomes 14:30.
			if (startTime.Hour == 0 && startTime.Minute == 0 && startTime.Second == 0)
			{
				DateTime now = DateTime.Now;
				startTime = startTime.AddHours(now.Hour);

				int minutes = DateTime.Now.Minute;

				if (minutes < 30)
					minutes = 30;
				else
				{
					minutes = 00;
					startTime = startTime.AddHours(1);
				}

				startTime = startTime.AddMinutes(minutes);
			}
			
			currentAppt.PegboardState.Value = 1;
			currentAppt.DateTime.Value = startTime.ToString(MXDATETIME_FORMAT);
            // GetInputData recomputes the duration from From and Until on save, and the form shows
            // Until from the calendar interval.
            currentAppt.DurationMinutes.Value = 30;

			ReadAlarmSetting();
			if (IsAlarmControlEnabled)
			{
				SetAlarmControls(currentAppt.Alarm.Value == 1, currentAppt.LeadMinutes.Value);
			}
		}

		/// <summary>
		/// Reads s, Key, sParam, linkKey and forActivities. Missing values become empty strings
		/// through EqualTo.
		/// </summary>
		private void ReadQueryString()
		{
			operationType = EqualTo(Request.QueryString["s"], "");
			Key = Server.UrlDecode(EqualTo(Request.QueryString["Key"], ""));
			// UrlDecode turns '+' into a space, so spaces and the &plus; escape are mapped back to
			// '+'. A key sent as ab+cd decodes to ab cd and is restored to ab+cd.
			Key = Key.Replace("&plus;", "+");
			Key = Key.Replace(" ", "+");
			parameter = EqualTo(Request.QueryString["sParam"], "");
			if (Request.QueryString["linkKey"] != null)
			{
				this.parentKey = Request.QueryString["linkKey"].ToString();
			}

			// Any forActivities value, even an empty one, marks the dialog as opened for
			// activities. SetParentDescription then hides the personal option.
			if (Request["forActivities"] != null)
			{
				this.IsAppointmentForActivities = true;
			}

		}

		/// <summary>
		/// True when the appointment's OwnerId matches an attendee's Id. As a side effect it
		/// records that attendee's key in CurrentOwnerKey.
		/// </summary>
		private bool IsCurrentOwnerAUser(Appointment appt)
		{
			string name = appt.OwnerId.Value;
			bool bIsOwnerUser = false;
			foreach (AppMember tmp_user in appt.Users)
			{
				if (name == tmp_user.Id)
				{
					name = tmp_user.DisplayName;
					CurrentOwnerKey = tmp_user.Key; 
					bIsOwnerUser = true;
					break;
				}
			}
			return bIsOwnerUser;
		}

		private void RememberToAskAboutOtherUsers(Appointment appt)
		{
			if (appt == null)
				return;

			// Only recurring appointments or those with more than one attendee ask the user about
			// the other copies before saving.
			if (appt.IsRecurring.Value == 1 || appt.Users.Count > 1)
			{
				string name = appt.OwnerId.Value;
				// When the owner is not among the attendees, the calendar user's name and key are
				// used instead.
				if (IsCurrentOwnerAUser(appt) == false)
				{
					CurrentOwnerKey = CurrentCalendarUser.Key;
					name = CurrentCalendarUser.DisplayName;
				}

				string js_string = "return askAboutOthers({0},{1},\"{2}\");";			//{0} = number of users, {1} = isrecurring, (bool) {2} = name
				btnOk.Attributes.Remove ("onclick");
				// Replaces the double-submit guard with the prompt. For two attendees, not
				// recurring, the handler becomes return askAboutOthers(2,0,"…") with the
				// URL-encoded name, so a space turns into '+'.
				btnOk.Attributes.Add ("onclick", String.Format(js_string, 
                    appt.Users.Count, appt.IsRecurring.Value, Server.UrlEncode(name))); 
			}
		}


		/// <summary>
		/// Fills every form control from currentAppt. It runs on the first request only, since
		/// Page_Load calls it from the non-postback branch.
		/// </summary>
		private void PopulateForm()
		{
			ReadAlarmSetting();
			if (currentAppt != null)
			{
				if (CheckPrivacy() == false)
				{
					// A private appointment seen by someone who is not an attendee replaces the
					// whole page with a notice. Nothing else is filled in.
					this.Controls.Clear();
					this.Controls.Add(new LiteralControl("<form runat=\"server\"><table align=center width=\"100%\" height=\"100%\"><tr><td align=center valign=center>This is private appointment.</td></tr><tr><td valign=botton align=right>"));
					this.Controls.Add(new LiteralControl("</td></tr></table></form>"));
					return;
				}

				appActivity.Text = currentAppt.Text.Value;
				appActivity.MaxLength = currentAppt.Text.MaximumCharacters;

				if (!IsPostBack)
				{
					// The email reminder box and unit list are enabled together only when the
					// appointment has email reminders on. Their styles switch to match.
					bool check_for_email_reminder = currentAppt.Email.Value == 1;
					appEmailRemUnits.Text = currentAppt.LeadEmailMinutes.Value.ToString();
					chkEmailRem.Checked = check_for_email_reminder;
					appEmailRemUnits.MaxLength = 3;
					if (check_for_email_reminder)
					{
						appEmailRemUnits.CssClass = "toolbar_entry_white";
						appEmailRemUnitType.CssClass = "toolbar_entry_white";
						appEmailRemUnits.Enabled = true;
						appEmailRemUnitType.Enabled = true;
					}
					else
					{
						appEmailRemUnits.CssClass = "toolbar_entry_white_disabled";
						appEmailRemUnitType.CssClass = "toolbar_entry_white_disabled";
						appEmailRemUnits.Enabled = false;
						appEmailRemUnitType.Enabled = false;
					}
					appEmailRemUnitType.Items.Add(new ListItem("minute(s)", "1"));
					appEmailRemUnitType.Items.Add(new ListItem("hour(s)", "60"));
					appEmailRemUnitType.Items.Add(new ListItem("day(s)", "1440"));
					appEmailRemUnitType.Items.Add(new ListItem("week(s)", "10080"));
					// The unit is picked by GetUnitType from the minutes and the count is divided
					// by it. If GetUnitType gives "60" for 120 minutes, the box shows 2 with
					// hour(s) selected. Without a match the raw minutes stay with no unit
					// selected.
					ListItem unittype_item = appEmailRemUnitType.Items.FindByValue(MaxData.GetUnitType(appEmailRemUnits.Text));
					if (unittype_item != null)
					{
						unittype_item.Selected = true;
						appEmailRemUnits.Text = (currentAppt.LeadEmailMinutes.Value / Convert.ToInt32(MaxData.GetUnitType(appEmailRemUnits.Text))).ToString();
					}
				}
				
				if (!IsPostBack)
				{
					SetAlarmControls(currentAppt.Alarm.Value == 1, currentAppt.LeadMinutes.Value);
				}
				
				try
				{
					// The stored date is parsed with the invariant culture and shown in the server
					// culture's short date format. A bad stored date becomes a localized
					// exception.
					appDate.Text = DateTime.Parse(currentAppt.DateTime.DateValue, System.Globalization.CultureInfo.InvariantCulture).ToShortDateString();
				}
				catch
				{
					throw new Exception(String.Format(m_StrResMgr.GetString(-1, "GEN_APPT_INVALID_DATE"), currentAppt.DateTime.DateValue));
				}

				// The date of a recurring appointment cannot be edited here, on the server and
				// through the deferred client call.
				if (currentAppt.IsRecurring.Value == 1)
				{
					appDate.Enabled = false;
					appDate.CssClass = "toolbar_entry_white_disabled";
					this.Page.RegisterClientScriptBlock("_hideDB", SessionVars.ScriptDeferredEnclose("disableAppDate();"));
				}

				appFrom.Text = DateTime.Parse(currentAppt.DateTime.TimeValue, System.Globalization.CultureInfo.InvariantCulture).ToShortTimeString();

				// End Date/Time is easier to read, this way we don't have to
				// calculate times
				if (NewAppointment == false)
				{
					// An existing appointment shows its stored end time, so no arithmetic is
					// needed.
					appUntil.Text = DateTime.Parse(currentAppt.EndDateTime.TimeValue.ToString(), System.Globalization.CultureInfo.InvariantCulture).ToShortTimeString();
				}
				else
				{
					// A new appointment ends one calendar interval after its start. With a
					// 15-minute interval and a 09:00 start, Until shows 09:15.
					DEFAULT_APP_DURATION = (double)CurrentUser.Calendar.IntervalMinutes.Value;
					appUntil.Text = DateTime.Parse(currentAppt.DateTime.TimeValue.ToString(), System.Globalization.CultureInfo.InvariantCulture).AddMinutes(DEFAULT_APP_DURATION).ToShortTimeString();
				}
				
				appPegBoard.Checked = !(0 == currentAppt.PegboardState.Value);
				appCompleted.Checked = !(0 == currentAppt.Completed.Value);

				IsRecurring = false;
				// Existing appointments that do not recur hide the recurring button. New
				// appointments always show it, and IsRecurring is true only for an existing
				// recurring one.
				if (currentAppt.IsRecurring.Value == 0 && NewAppointment != true)
				{
					btnRecurring.Visible = false;
				}//endif notReccuring
				else if (currentAppt.IsRecurring.Value == 1  && NewAppointment != true)
				{
					IsRecurring = true;
				}//endif RecurMore

				// The client dialog receives 'true' when the appointment is not yet recurring. The
				// button posts back only when showRecurringDlg returns true.
				btnRecurring.Attributes.Add(
                    "onclick",
                    "if (showRecurringDlg('" + (!IsRecurring).ToString().ToLower() + "') ) " +
                    this.Page.GetPostBackEventReference(btnRecurring)
                );

				if (NewAppointment)
				{
					MaxPageKeyManager keyManger = new MaxPageKeyManager(this.Page);
					// A new appointment without a parent is tied to the personal address book key
					// from MaxPageKeyManager, when that key is not empty.
					if (this.parentKey == "" || this.parentKey == null) 
					{
						string parentAddressBookKey = keyManger.GetKey((int)AddressBookType.Personal);
						if (parentAddressBookKey != "")
						{
							this.parentKey = parentAddressBookKey;
							currentAppt.ParentKey.Value = this.parentKey;
						}
					}
				}
				SetParentDescription();

			}
			// The icon index goes into the hidden field that the DisplayIcons script reads to
			// highlight the icon. GetInputData parses it back on save.
			currentIcon.Value = currentAppt.IconType.Value.ToString();

			appPrivate.Checked = !(currentAppt.Private.Value == 0);
			// Only an attendee matching the logged-in user, or anyone when there are no attendees,
			// may change the private flag.
			appPrivate.Enabled = IsCurrentUserOwnerOfAppointment(currentAppt);

			// Fill the Priority drop down list
			OptionList priorityOptionList = optionAccess.ReadList(currentAppt.Priority);

			ListBind(appPriority, priorityOptionList);
			ListItem selectedPriorityItem = appPriority.Items.FindByValue(currentAppt.Priority.Value);
			if (selectedPriorityItem != null)
			{
				selectedPriorityItem.Selected = true;
			}

			// Read MyResponse drop down list.
			if (!NewAppointment)
			{
                // The response list is hidden for new appointments, and for unlinked appointments
                // with a single attendee. GetInputData skips Rsvp when the list is hidden.
                if (currentAppt.ParentKey.Value == String.Empty
                    && currentAppt.Users.Count == 1)
                {
                    phMyResponse.Visible = false;
                }
                else
                {
                    OptionList responseOptionList = optionAccess.ReadList(currentAppt.Rsvp); 
                    ListBind(appMyResponse, responseOptionList);
                    appMyResponse.Items.FindByValue(currentAppt.Rsvp.Value.ToString()).Selected = true;
                }
			}
			else
			{
                phMyResponse.Visible = false;
			}
			
			AppMemberList locationsList = appAccess.GetAllLocations();
			ListBind(appLocation, locationsList);

			// The blank first item lets the user choose no location. Its empty value makes
			// GetInputData add no location.
			ListItem item = new ListItem("", "");
			appLocation.Items.Insert(0, item);

			if (currentAppt.Locations.Count > 0)
			{
				object appLocationObject = currentAppt.Locations[0];

				// A location is either an AppMember, selected by key among the bound locations, or
				// a plain string. The string is added as a free-text item whose value equals its
				// text, which is how GetInputData tells the two apart.
				if (appLocationObject.GetType().ToString().CompareTo("Valraria.Data.AppMember") == 0)
				{
					AppMember appLocationAppMember = (AppMember) currentAppt.Locations[0];

					ListItem selAppLocation = appLocation.Items.FindByValue(appLocationAppMember.Key.ToString());
					if (selAppLocation != null)
						selAppLocation.Selected = true;
				}
				else
				{
					ListItem selAppLocation = new ListItem((string) appLocationObject);
					appLocation.Items.Add(selAppLocation);
					selAppLocation.Selected = true;
				}
			}

			// The same filtering as EditList.InitialLoad: users are sorted and the EMAILUSER and
			// WEBUSER accounts are left out.
			ArrayList optionListUsers = OptionListUser.From(optionAccess.GetSortedUserList());
			ArrayList userListUsers = new ArrayList();
			optionListUsers.Sort();

			// leave out the email and web accounts
			foreach(Object obj in optionListUsers)
			{
				OptionListUser curUser = (OptionListUser)obj;
				if ((curUser.sUserId != "EMAILUSER") && (curUser.sUserId != "WEBUSER"))
					userListUsers.Add(curUser);
			}
			bool synced = m_maxAb.IsMaxSyncEnabled(LoginString);
			// Unlike EditList.GetMaxSyncUsers, this table is rebuilt on every call and not cached
			// in the session.
			Hashtable maxSyncUsers = new Hashtable();
			foreach (Object p in userListUsers)
			{
				OptionListUser optionlistUsr = (OptionListUser)p;
				if (uAccess.IsMaxSyncUser(optionlistUsr.sUserKey))
				{
					maxSyncUsers.Add(optionlistUsr.sUserKey, optionlistUsr);
				}
			}
			//MultiUserControl setting
			GroupAccess groupAccess = m_maxAb.CreateGroupAccess(LoginString);
			MultiUserControlData mucData = new MultiUserControlData(synced, maxSyncUsers);
			MultiUserControlPreferences mucPreferences = new MultiUserControlPreferences(Session);

			// Without grouping enabled, all users still appear under a single all-users group.
			if (mucPreferences.DoGrouping.Value)
			{
				if (mucPreferences.GroupByAllUsers.Value)
				{
					mucData.AddGrouping(new AllUsersGroupType(m_StrResMgr.GetString(-1, "GEN_MUC_ALL_USERS")));
				}

				if (mucPreferences.GroupByDepartments.Value)
				{
					mucData.AddGrouping(new DepartmentUserGroupType(m_StrResMgr.GetString(-1, "GEN_MUC_DEPARTMENTS")));
				}
				
				if (mucPreferences.GroupByDisabledUsers.Value)
				{
					mucData.AddGrouping(new DisabledUserGroupType(m_StrResMgr.GetString(-1, "GEN_MUC_DISABLED_USERS")));
				}

				if (mucPreferences.GroupByDivisions.Value)
				{
					mucData.AddGrouping(new DivisionUserGroupType(m_StrResMgr.GetString(-1, "GEN_MUC_DIVISIONS")));
				}

				if (mucPreferences.GroupBySecurityGroups.Value)
				{
					mucData.AddGrouping(new SecurityGroupsGroupType(Session, groupAccess, m_StrResMgr.GetString(-1, "GEN_MUC_SECURITY_GROUPS")));
				}

				if (mucPreferences.GroupByTeams.Value)
				{
					TeamAccess teamAccess = m_maxAb.CreateTeamAccess(LoginString);
					mucData.AddGrouping(new TeamsGroupType(teamAccess, uAccess, m_StrResMgr.GetString(-1, "GEN_MUC_TEAMS")));
				}
			}
			else
			{
				mucData.AddGrouping(new AllUsersGroupType(m_StrResMgr.GetString(-1, "GEN_MUC_ALL_USERS")));
			}

			mucData.GroupUsers(userListUsers);
			mucData.LoadData(appOtherUsers);

			// Attendees are bound with the user key as the value. GetInputData turns those keys
			// back into AppMembers, and btnUnassign compares them with the calendar user's key.
			ListBind(appSelectedUsers, currentAppt.Users);

			if (NewAppointment)
			{
				User forceUser = CurrentUser;

                if (CurrentUser.Key == CurrentCalendarUser.Key)
					forceUser = CurrentCalendarUser;

				// A new appointment always starts with the logged-in user's key at the top of the
				// attendee list, unless it is already there.
				if (appSelectedUsers.Items.FindByValue(forceUser.Key) == null)
				{
					new AppMember(forceUser.Key);
					appSelectedUsers.Items.Insert(0, new ListItem(forceUser.DisplayName, forceUser.Key));
				}
			}

			ExcludeSelectedUsers(appOtherUsers, appSelectedUsers);

			appResources.Text = GetResourcesList(currentAppt.Resources);

			//Store values for comparison later to check for changes
			string s = appDate.Text + appFrom.Text + appPegBoard.Checked.ToString().ToLower() + 
				appMyResponse.SelectedIndex.ToString().ToLower() + appActivity.Text + appPriority.SelectedIndex.ToString().ToLower() + appCompleted.Checked.ToString().ToLower() + appPrivate.Checked.ToString().ToLower();
			// The snapshot joins the date, From, pegboard, response index, activity, priority
			// index, completed and private values. An unselected response adds -1.
			hidCurrentValues.Value = s;
		}

		/// <summary>
		/// Fills the alarm controls from an on/off flag and a lead time in minutes. The box and
		/// unit list are enabled only when the alarm is on.
		/// </summary>
		private void SetAlarmControls(bool AlarmOn, int LeadMinutes)
		{
			bool check_for_alarm = AlarmOn;	
			
			SetAlarmPlaceholder.Visible = IsAlarmControlEnabled;
			appAlarmUnits.Text = LeadMinutes.ToString();
			chkSetAlarm.Checked = check_for_alarm;
			appAlarmUnits.MaxLength = 3;
			if (check_for_alarm)
			{
				appAlarmUnits.CssClass = "toolbar_entry_white";
				appAlarmUnitType.CssClass = "toolbar_entry_white";
				appAlarmUnits.Enabled = true;
				appAlarmUnitType.Enabled = true;
			}
			else
			{
				appAlarmUnits.CssClass = "toolbar_entry_white_disabled";
				appAlarmUnitType.CssClass = "toolbar_entry_white_disabled";
				appAlarmUnits.Enabled = false;
				appAlarmUnitType.Enabled = false;
			}
			// Clearing first matters because a new appointment passes through here twice on the
			// first request, from PrepareNewAppointment and from PopulateForm.
			appAlarmUnitType.Items.Clear();
			appAlarmUnitType.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_APPT_MINUTE"), "1"));
			appAlarmUnitType.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_APPT_HOUR"), "60"));
			appAlarmUnitType.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_APPT_DAY"), "1440"));
			appAlarmUnitType.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_APPT_WEEK"), "10080"));
			ListItem alarmunittype_item = appAlarmUnitType.Items.FindByValue(MaxData.GetUnitType(appAlarmUnits.Text));

			if (alarmunittype_item != null)
			{
				alarmunittype_item.Selected = true;
				// With 1440 lead minutes, and GetUnitType returning "1440", the box shows 1 with
				// the day unit selected.
				appAlarmUnits.Text = (LeadMinutes / Convert.ToInt32( MaxData.GetUnitType(appAlarmUnits.Text))).ToString();
			}
		}

		/// <summary>
		/// A change of selection in the user tree re-checks the session and then updates the Assign
		/// button.
		/// </summary>
		protected void appOtherUsers_SelectedNodeChanged(object sender, EventArgs e)
		{
			//check session
			if (!CheckSession()) { return; }

			EnableAssignButton();
		}

		/// <summary>
		/// Assign is disabled when the user selected in the tree is already in the attendee list,
		/// compared by key.
		/// </summary>
		private void EnableAssignButton()
		{
			// Check to see if the selected User is already in the assigned list and if so 
			// disable assign button
			bool bFirstFound = false;		//Flag to determine fist fo item found.

			foreach (ListItem item in appSelectedUsers.Items)
			{
				if (item.Value == appOtherUsers.SelectedValue)
				{
					bFirstFound = true;
					break;
				}
			}

			if (bFirstFound)
			{
				btnAssign.Enabled = false;
			}
			else
			{
				btnAssign.Enabled = true;
			}
		}

		/// <summary>
		/// Shows whom the appointment is with and decides which appWith options exist. It sets the
		/// option index that SaveInput later uses to tell a personal appointment from a linked one.
		/// </summary>
		private void SetParentDescription()
		{
			if (currentAppt.ParentKey.Value == String.Empty || 
                (NewAppointment && this.parentKey == ""))
			{
				// On the first request the "with" option is removed, leaving only personal. View
				// state keeps the shorter list on postbacks.
				if (!IsPostBack)
					appWith.Items.Remove(appWith.Items[1]);
			}
			else
			{

				string nextParentKey;
				// The parent key comes from a newly picked NewParentKey first, then from parentKey
				// for a new appointment, then from the stored parent. Adopting NewParentKey also
				// updates the ViewState key and the appointment.
				if (NewParentKey.Value != String.Empty)
				{
					nextParentKey = NewParentKey.Value;
					this.parentKey = NewParentKey.Value;
					currentAppt.ParentKey.Value = this.parentKey;
				}
				else if (this.NewAppointment)
					nextParentKey = this.parentKey;
				else
					nextParentKey = currentAppt.ParentKey.Value;
					
				string parentName = GetParentName(nextParentKey);

                try
                {
				    // When the "with" option was removed earlier, Items[1] does not exist. The
				    // parent text then goes on the only option, and NotPersonalIndex becomes 0 so
				    // that option counts as linked.
				    appWith.Items[1].Text = String.Format("<div class='parentDesc'>{0}</div>", parentName);
                }
                catch
                {
                    NotPersonalIndex = 0;
                    appWith.Items[0].Text = String.Format("<div class='parentDesc'>{0}</div>", parentName);
                }
				// Dialogs for activities, and case, opportunity or campaign parents, cannot switch
				// to personal. The radio list is hidden and the parent is shown in
				// ParentNamePlaceHolder instead.
				if (this.IsAppointmentForActivities || !IsValidPartnerToSwitchToPersonal(nextParentKey))
				{
					if (!IsPostBack)
					{
						appWith.Items.Remove(appWith.Items[0]);
						appWith.Visible = false;
					}

					ParentNamePlaceHolder.Text = String.Format("<div class='parentDescSpecial toolbar_text'>{0}</div>", parentName);
				}
				
				// Product and category options are copied from the parent only once, on the first
				// request.
				if (!IsPostBack)
				{
					PopulateProductAndCategory();
				}
			}

			// On the first request the index resets to 1. A single remaining option is selected as
			// is, otherwise the linked option at index 1 is selected.
			if (!IsPostBack)
			{
				NotPersonalIndex = Convert.ToInt32(1);
				if (this.appWith.Items.Count == 1)
				{
					this.appWith.Items[0].Selected = true;
					this.appWith.SelectedIndex = 0;
				} 
				else
				{
					this.appWith.Items[NotPersonalIndex].Selected = true;
					this.appWith.SelectedIndex = NotPersonalIndex;
				}
			}
		}


		/// <summary>
		/// Only opportunity and case parents supply product and category values. Missing
		/// definitions on either side end the method early.
		/// </summary>
		private void PopulateProductAndCategory()
		{
			string parentKey = currentAppt.ParentKey.Value;

			if (parentKey == String.Empty)
				return;

			bool ParentSupportsProductAndCategor =
				(ObjectType.GetObjectType(parentKey) == ObjectType.Opportunity) ||
				(ObjectType.GetObjectType(parentKey) == ObjectType.CsCase);

			if (!ParentSupportsProductAndCategor)
				return;

			UdfDefinitionList definitionList = dfAccess.ReadUdfDefinitionAndUdfList(parentKey, true);

			UdfDefinition appProduct = null;
			UdfDefinition appCategory = null;

			GetProductAndCategory(ref appProduct, ref appCategory);

			if (appProduct == null || appCategory == null) 
				return;

			// Each parent definition with the type id that GetProductAndCategory maps to product,
			// or to category, feeds the appointment's matching definition.
			foreach (UdfDefinition udfDef in definitionList)
			{
				if (udfDef.TypeId == 60028)
				{
					SetUdfValues(appProduct, udfDef);
				}

				if (udfDef.TypeId == 60025)
				{
					SetUdfValues(appCategory, udfDef);
				}
			}
		}

		/// <summary>
		/// Options are appended, not merged: any already present stay and duplicates are not
		/// filtered. A parent definition without a field adds nothing. A destination without one
		/// first gets an empty field.
		/// </summary>
		private void SetUdfValues(UdfDefinition DestUdf, UdfDefinition udf)
		{
			if (udf.Field == null) 
				return;

			if (DestUdf.Field == null)
			{
				DestUdf.NewEmptyField(true);
			}

			foreach (Option option in ((MxTable)udf.Field).Items)
			{
				((MxTable)DestUdf.Field).Items.Add(option);
			}
		}

		/// <summary>
		/// Shows the product and category values and wires their buttons to the client editor. A
		/// missing definition leaves its button unchanged.
		/// </summary>
		private void SetUDFButtons()
		{
			UdfDefinition appProduct = null;
			UdfDefinition appCategory = null;

			GetProductAndCategory(ref appProduct, ref appCategory);

			if (appProduct != null)
			{
				fieldEditProduct.Text = ShowUdfText(appProduct);

				// The product editor also receives the category key, empty when there is no
				// category definition, and the category box id.
				this.btnProduct.OnClientClick = string.Format(
					@"portalStart='../..';var res=ShowTableUDFValue('{0}', '{1}','edit','{2}', '{3}', '{4}');portalStart='';return res;",
					Server.UrlEncode(currentAppt.Key),
					Server.UrlEncode(appProduct.Key),
					this.fieldEditProduct.ClientID,
					Server.UrlEncode(appCategory != null ? appCategory.Key : ""),
					this.fieldEditCategory.ClientID);
			}

			if (appCategory != null)
			{
				fieldEditCategory.Text = ShowUdfText(appCategory);

				this.btnCategory.OnClientClick = string.Format(
					@"portalStart='../..';var res=ShowTableUDFValue('{0}', '{1}','edit','{2}');portalStart='';return res;",
					Server.UrlEncode(currentAppt.Key),
					Server.UrlEncode(appCategory.Key),
					this.fieldEditCategory.ClientID);
			}
		}

		/// <summary>
		/// Joins the option display values with commas. Options A and B build ",A,B", and the
		/// leading comma is dropped to give "A,B". A null field gives an empty string.
		/// </summary>
		private string ShowUdfText(UdfDefinition udf)
		{
			if (udf.Field == null) 
				return "";

			OptionList options = ((MxTable)udf.Field).Items;

			string text = "";
			foreach (Option option in options)
			{
				text += "," + option.DisplayValue;
			}
			if (text.Length > 0) 
			{
				return text.Substring(1);
			}
			else
			{
				return text;
			}
		}



		
		/// <summary>
		/// Definitions are cached in the session under a key derived from the appointment key, so
		/// later calls reuse and share the same list. When several definitions match a type id, the
		/// last one wins.
		/// </summary>
		private void GetProductAndCategory(ref UdfDefinition ProductUdf, ref UdfDefinition CategoryUdf)
		{
			UdfDefinitionList defs = null;
			string key = UDF.UDFSessionID.DefineSystemUDFSessionID(this.currentAppt.Key);

			if (Session[key] == null)
			{
				defs = dfAccess.ReadUdfDefinitionAndUdfList(currentAppt.Key, true);
				Session[key] = defs;
			}
			else
			{
				defs = (UdfDefinitionList) Session[key];
			}

			foreach (UdfDefinition udfDef in defs)
			{
				if (udfDef.TypeId == 60028) ProductUdf = udfDef;
				if (udfDef.TypeId == 60025) CategoryUdf = udfDef;
			}
		}

		/// <summary>
		/// Joins resource display names with ", ". Resources A, B and C give "A, B, C", and an
		/// empty list gives "".
		/// </summary>
		private string GetResourcesList(AppMemberList res)
		{
			string list = "";

			for (int i = 0; i < res.Count; i++)
			{
				if (i > 0)
					list += ", ";

				list += res[i].DisplayName;
			}
			
			return list;
		}

		/// <summary>
		/// Builds the markup describing the parent record for the appWith item. Most types get the
		/// localized "with" prefix, and the result passes through MakeChangeable.
		/// </summary>
		private string GetParentName(string parentKey) 
		{
			string textWith = m_StrResMgr.GetString(-1, "GEN_APPT_WITH");
			string name = "";
			string name2 = "";
			switch (ObjectType.GetObjectType(parentKey)) 
			{
				// A personal entry that cannot be read returns the private-entry text directly,
				// without the picker.
				case (int)AddressBookType.Personal:
					AbEntry personalEntry = MaxData.getEntryByKey(abEntryAccess, parentKey);
					if (personalEntry != null)
					{
						name = MaxData.getEntryName(personalEntry);
						break;
					} 
					else 
					{
						return textWith + m_StrResMgr.GetString(-1, "GEN_APPT_PRIVATE_ENTRY");
					}
				case (int)AddressBookType.Company:
				case (int)AddressBookType.Group:
                    name = MaxData.getEntryName(MaxData.getEntryByKey(abEntryAccess, parentKey));
					break;
				
				// A contact starts as the unidentified text and becomes "contact - parent" when
				// the entry is found.
				case (int)AddressBookType.Contact:
					name = m_StrResMgr.GetString(-1, "GEN_APPT_UNINDENTIFIED_CONTACT");
					Contact con = (Contact) MaxData.getEntryByKey(abEntryAccess, parentKey);
					if( con != null) 
					{
						string contactName = MaxData.getEntryName(con);
                        string parentName = MaxData.findParentNameOfContact(abEntryAccess, con);
						name = string.Format("{0} - {1}", contactName, parentName); 
					}
					break;
				
				// Case and opportunity parents hide the personal option, build several HTML lines
				// and enlarge the activity box. Values placed into that markup are HTML-encoded.
				case (int)AddressBookType.Case:
					appWith.Items[0].Attributes.Add( "style", "display:none" );
					CSCase pCase = MaxData.getCSCaseByKey(csCaseAccess, parentKey);
				
					string pCompanyName = "";
					
					pCompanyName = Server.HtmlEncode(MaxData.getEntryName(MaxData.getEntryByKey(abEntryAccess, pCase.ParentKey)));
					if( pCase.ContactKey.Value != String.Empty ) 
					{
						string contactName = MaxData.getEntryName(
							MaxData.getEntryByKey(abEntryAccess, pCase.ContactKey.Value)
							);
						string cName = MaxData.findParentNameOfContact(abEntryAccess, (Contact) MaxData.getEntryByKey(abEntryAccess, pCase.ContactKey.Value));
						name2 = Server.HtmlEncode(contactName + " - " + cName);
					}
					else
					{
						name2 = pCompanyName;
					}
				
					name = name2;
					name += "<br>Case for <font color=#004b8c>" + pCompanyName + "</font> ";
					name += "<br>Subject: <font color=#004b8c>" + Server.HtmlEncode(pCase.Subject.Value) + "</font>";
					name += "<br>Follow-up deadline: <font color=#004b8c>" + MaxData.ParseMxDateToLongDate(pCase.DeadlineDate) + "</font> ";
					appActivity.Rows = 6;
					break;
				
				case (int)AddressBookType.Opportunity:
					appWith.Items[0].Attributes.Add( "style", "display:none" );
					Opportunity opp = MaxData.getOppEntryByKey(oppAccess, parentKey);
					// Both names stay as the encoded "<Unavailable>" text when the opportunity
					// cannot be read.
					string pOppName = "&lt;Unavailable&gt;";
					string pObjName = "&lt;Unavailable&gt;";

					if (opp != null) 
					{
						pOppName = Server.HtmlEncode(MaxData.getEntryName(MaxData.getEntryByKey(abEntryAccess, opp.ParentKey))); 
						name2 = pOppName;
						if(opp.ContactKey.Value != String.Empty) 
						{
							string contactName = MaxData.getEntryName(
								MaxData.getEntryByKey(abEntryAccess, opp.ContactKey.Value)
								);
							string cName = MaxData.findParentNameOfContact(abEntryAccess, (Contact) MaxData.getEntryByKey(abEntryAccess, opp.ContactKey.Value));
							name2 = Server.HtmlEncode(contactName + " - " + cName);
						}
						pObjName = Server.HtmlEncode(opp.Objective.Value);

					}
					name = name2;
					name += "<br>Opportunity for <font color=#004b8c>" + pOppName + "</font> ";
					if(pObjName != String.Empty)
						name += "<br>Objective: <font color=#004b8c>" + pObjName + "</font>";

					appActivity.Rows = 6;
					break;
				
				// Any failure reading the campaign shows the not-supported text. Campaigns get no
				// "with" prefix.
				case (int)AddressBookType.Campaign:
                    try
                    {
                        Valraria.Data.Campaign campaign = MaxData.getCampaignEntryByKey(campaignAccess, parentKey);
                        name = "Campaign name: <font color=#004b8c>" + Server.HtmlEncode(campaign.Name.Value) + "</font> ";
                        name += "<br>Start date: <font color=#004b8c>" + MaxData.ParseMxDateToLongDate(campaign.StartDate) + "</font>";
                    }
                    catch
                    {
                        name = m_StrResMgr.GetString(-1, "MSG_EXP_APPT_NOT_SUPPORTED");
                    }
					appActivity.Rows = 6;
					textWith = "";
					break;
			}
			return textWith + MakeChangeable(parentKey, name);
		}

		/// <summary>
		/// Only personal, company, contact and group parents become a read-only text box plus a
		/// "..." button. Both call openEntryPicker with the URL-encoded key. Other types return the
		/// name unchanged.
		/// </summary>
		private string MakeChangeable(string sParentKey, string sParentName)
		{
			switch (ObjectType.GetObjectType(sParentKey)) 
			{
				case (int)AddressBookType.Personal:
				case (int)AddressBookType.Company:
				case (int)AddressBookType.Contact:
				case (int)AddressBookType.Group:
					break;
				default:
					return sParentName;
			}

			string onclickEvent = string.Format("return openEntryPicker (\"{0}\");", Server.UrlEncode(sParentKey));

			HtmlTag textParentTag = new HtmlTag("input");
			textParentTag.AddAttribute("value", sParentName);
			textParentTag.AddAttribute("class", "toolbar_entry_white");
			textParentTag.AddAttribute("size", "50");
			textParentTag.AddAttribute("type", "text");
			textParentTag.AddAttribute("readonly", "readonly");
			textParentTag.AddAttribute("onclick", onclickEvent);

			HtmlTag buttonOpenPickerTag = new HtmlTag("input");
			buttonOpenPickerTag.AddAttribute("value", "...");
			buttonOpenPickerTag.AddAttribute("class", "button");
			buttonOpenPickerTag.AddAttribute("type", "button");
			buttonOpenPickerTag.AddAttribute("style", "width:20px");
			buttonOpenPickerTag.AddAttribute("onclick", onclickEvent);

			return  "&nbsp;" + textParentTag.Code + "&nbsp;" + buttonOpenPickerTag.Code;
		}


		/// <summary>
		/// Runs on postbacks only. The drop-down's bound items come back from view state, so only a
		/// free-text location missing from it has to be added. Any other selection is cleared
		/// first.
		/// </summary>
		private void UpdateLocationsList()
		{
			if (currentAppt.Locations.Count > 0)
			{
				object appLocationObject = currentAppt.Locations[0];

				if (appLocationObject.GetType().ToString().CompareTo("Valraria.Data.AppMember") != 0)
				{
					string locationText = (string) appLocationObject;

					if (appLocation.Items.FindByValue(locationText) == null)
					{
						if (appLocation.SelectedItem != null)
							appLocation.SelectedItem.Selected = false;

						ListItem selAppLocation = new ListItem(locationText);
						appLocation.Items.Add(selAppLocation);
						selAppLocation.Selected = true;
					}
				}
			}
		}

		/// <summary>
		/// Null attendees give false, and an empty list gives true. Otherwise the logged-in user
		/// must match an attendee by UserId; OwnerId is not consulted.
		/// </summary>
		private bool IsCurrentUserOwnerOfAppointment(Appointment appt)
		{
			if (appt.Users != null)
			{
				if (appt.Users.Count == 0)
					return true;

				string CurrentUserID = CurrentUser.UserId.Value;
				foreach (AppMember user in appt.Users)
				{
					if (user.Id == CurrentUserID)
						return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Non-private appointments are always visible. Private ones are visible only under the
		/// attendee rule of IsCurrentUserOwnerOfAppointment.
		/// </summary>
		private bool CheckPrivacy()
		{
			if (currentAppt.Private.Value != 1)
				return true;
			else
				return IsCurrentUserOwnerOfAppointment(currentAppt);

		}

		private void MoveCurrentUserToSelectedGroup()
		{
		}

		/// <summary>
		/// Case, opportunity and campaign parents cannot be turned into personal appointments.
		/// Every other type can.
		/// </summary>
		private bool IsValidPartnerToSwitchToPersonal(string sParentKey)
		{
			return !((ObjectType.GetObjectType(sParentKey) == (int)AddressBookType.Case) ||	
					(ObjectType.GetObjectType(sParentKey) == (int)AddressBookType.Opportunity) ||
					(ObjectType.GetObjectType(sParentKey) == (int)AddressBookType.Campaign));
		}

		private void ExcludeSelectedUsers(MultiUserControl OrigList, ListControl SelList)
		{
		}

		private bool FindAndRemove(TreeNodeCollection nodes, string p)
		{
			foreach (TreeNode node in nodes)
			{
				if (node.Value == p)
				{
					nodes.Remove(node);
					return false;
				}
				else
				{
					if (node.ChildNodes.Count > 0)
						while (!FindAndRemove(node.ChildNodes, p));
				}
			}

			return true;
		}

		/// <summary>
		/// Case, opportunity and campaign appointments are built from the record read by key. Every
		/// other type is built from the key alone.
		/// </summary>
		private Appointment ConstructNewAppointment(string sParentKey)
		{
			switch (ObjectType.GetObjectType(sParentKey))
			{
				case (int)AddressBookType.Personal:
				case (int)AddressBookType.Contact:
				case (int)AddressBookType.Company:
				case (int)AddressBookType.Group:
					return new Appointment(sParentKey);
                
				case (int)AddressBookType.Case:
					return new Appointment(MaxData.getCSCaseByKey(csCaseAccess, sParentKey));
					
				case (int)AddressBookType.Opportunity:
					return new Appointment(MaxData.getOppEntryByKey(oppAccess, sParentKey));
					
				case (int)AddressBookType.Campaign:
					return new Appointment(MaxData.getCampaignEntryByKey(campaignAccess, sParentKey));

				default:
					return new Appointment(sParentKey);
			}
		}

		private Appointment GetAppointment(string inpKey)
		{
			return GetAppointment(inpKey, "");
		}

		/// <summary>
		/// A non-empty user id maps the key to that user's copy of the appointment. No match, or an
		/// empty key, throws. Callers rely on that exception to try the next candidate.
		/// </summary>
		private Appointment GetAppointment(string inpKey, string userID)
		{
			string keyToOpen = inpKey;
			if(userID != "" && inpKey != "")
				keyToOpen = appAccess.TranslateKeyForUser(inpKey, userID);

			if(keyToOpen != "")	
			{
				AppointmentList AppList = appAccess.ReadListSpecial(keyToOpen, "", "", "", "", false, 0);
				if (AppList.Count > 0)
				{
					return AppList[0];
				}
			}
			throw new Exception(String.Format(m_StrResMgr.GetString(-1, "MSG_EXP_APPT_CANNOT_FIND_BY_KEY"), keyToOpen));
		}

		/// <summary>
		/// Tries the calendar user's copy, then the logged-in user's, then the key as given. When a
		/// copy is found for a user other than the first, CurrentCalendarUser switches to that
		/// user. Returns null when nothing can be read.
		/// </summary>
		private Appointment GetAppointmentByKey(string inpKey)
		{
			Appointment appResult = null;

			if (inpKey.CompareTo("") == 0)				
				return null;

			try
			{
				appResult = GetAppointment(inpKey, CurrentCalendarUser.UserId.Value);
				return appResult;
			}
			catch
			{
			}

			try
			{
				appResult = GetAppointment(inpKey, CurrentUser.UserId.Value);
				CurrentCalendarUser = CurrentUser;
				return appResult;
			}
			catch
			{
			}

			try
			{
				// Reaching this point means neither user has a copy. The plain key must still
				// load, so its attendee list can be searched below.
				appResult = GetAppointment(inpKey);
			}
			catch
			{
				return null;
			}

			// try to find any user that appointment's key exists for
			/////////////////////////////////////////////////////////
			OptionList logUsers = optionAccess.GetUsersLoggedInUserCanSeeOrModifyCalendarOf(true);

			// Only attendees whose calendars the logged-in user may see or modify are tried. Those
			// with LegendCheck 1, the flag EditList.UpdateList sets when it saves a colour, are
			// tried as soon as they are met.
			ArrayList users = new ArrayList();
			foreach (AppMember member in appResult.Users)
			{
				foreach (Option opt in logUsers)
				{
					if (opt.FieldValue != member.Id)
					{
						continue;
					}

					if (member.LegendCheck == 1)
					{
						try
						{
							appResult = GetAppointment(inpKey, member.Id);
							try 
							{
								CurrentCalendarUser = MaxData.GetUserByID(uAccess, member.Id);
							}
							catch {}
							return appResult;
						}
						catch
						{
						}
					}

					users.Add(member.Id);
				}
			}

			if (users.Count == 0)					
				bIsCurrentAppointmentReadOnly = true;
			bIsCurrentAppointmentReadOnly = false;

			// Falls back to each matched attendee in list order, and the first readable copy wins.
			for (int i = 0; i < users.Count; i++)
			{
				try
				{
					appResult = GetAppointment(inpKey, users[i].ToString());
					CurrentCalendarUser = MaxData.GetUserByID(uAccess, users[i].ToString());
					return appResult;
				}
				catch
				{
					continue;
				}
			}

			return null;
		}

		/// <summary>
		/// Registers the icon script and adds ten clickable icon images, numbered 0 to 9.
		/// </summary>
		private void DisplayIcons()
		{ 
            Page page = this.Page;
			string scriptKey = "iconsScript";
			// The doubled braces are string.Format escapes. {0} is the image folder, {1} the name
			// prefix, and {2} and {3} the normal and highlighted classes. A negative index in
			// currentIcon means no icon is selected.
			string scriptFormat = @"
				<script language=""javascript"">
					var curIcon = Form1.currentIcon.value;
					function getIconObj ( )
					{{
						if ( curIcon >= 0 )
						{{
							return eval('Form1.{1}_' + curIcon);
						}}
						else
						{{
							return null;
						}}
					}}
					function getOffIconUrl ()
					{{
						return ""{0}{1}"" + curIcon + ""_off.gif"";
					}}
					function getOnIconUrl ()
					{{
						return ""{0}{1}"" + curIcon + ""_off.gif"";
					}}

					function UnselectIcon()
					{{
						if ( getIconObj () )
						{{
							getIconObj () .src = getOffIconUrl ();
							getIconObj () .className = ""{2}"";
						}}
					}}

					function SelectIcon(i)
					{{
						UnselectIcon();
						curIcon = i;
						getIconObj () .src = getOnIconUrl ();
						getIconObj () .className = ""{3}"";
						Form1.currentIcon.value = curIcon;
					}}

					if ( curIcon >= 0 )
					{{
						SelectIcon ( curIcon );
					}}
				</script>";
			page.RegisterStartupScript(scriptKey, string.Format(scriptFormat, "../../images/calendar/", "icon", "appointmentIcon", "appointmentIcon_Highlighted"));
			System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();

			for (int index = 0; index < 10; index++)
			{
				string dataID;
				if (this.currentIcon.Value == index.ToString())
					dataID = "_off";
				else
					dataID = "_off";

				string imageFile = string.Format("{0}{1}{2}{3}.gif", "../../images/calendar/", "icon", index, dataID);
				
				//Guarantee that only selected icon has event and cannot be changed for Read-Only appointment
				ImageTag img;
				// Read-only appointments get images without a click handler, so SelectIcon cannot
				// change the hidden icon value.
				if (!bIsCurrentAppointmentReadOnly) 
				{
					img = new ImageTag(imageFile, string.Format("SelectIcon({0})", index));
				}
				else 
				{
					img = new ImageTag(imageFile);
				}

				// The name icon_N is what the script's Form1.icon_ plus index lookup finds.
				img.AddAttribute("name", string.Format("{0}_{1}", "icon", index));
				img.AddAttribute("class", "appointmentIcon");

				this.iconImages.Controls.Add(img.Control);

			}
		}

		/// <summary>
		/// Returns false after showing an alert for the first failed check. It may also return the
		/// ConflictCheck result, which stops the save while the client asks about conflicts.
		/// </summary>
		private bool ValidateInput()
		{
			string fieldWithProblem = "";

			if (appActivity.Text == "" && currentAppt.Text.Mandatory)
			{
				SessionVars.Alert(this, m_StrResMgr.GetString(-1, "MSG_APPT_EMPTY_ACTIVITY_TEXT"));
				return false;
			}

			fieldWithProblem = "Start Date";
			DateTime oStartDate;

			try
			{
				oStartDate = GetStartDate(appDate.Text);
			}
			catch
			{
				SessionVars.Alert(this, String.Format(m_StrResMgr.GetString(-1, "MSG_APPT_INVALID_DATE_FORMAT"), fieldWithProblem));
				return false;
			}

			DateTime oStartTime;
			DateTime oEndTime;

			try
			{
				fieldWithProblem = "From";
				// From and Until are combined with the parsed start date in the server culture.
				// fieldWithProblem names the box that failed to parse.
				oStartTime = DateTime.Parse(oStartDate.ToShortDateString() + " " + appFrom.Text);
				
				fieldWithProblem = "Until";
				oEndTime = DateTime.Parse(oStartDate.ToShortDateString() + " " + appUntil.Text);
			}
			catch (Exception)
			{
				SessionVars.Alert(this, String.Format(m_StrResMgr.GetString(-1, "MSG_APPT_INVALID_TIME_FORMAT"), fieldWithProblem));
				return false;
			}

			// An end equal to the start passes. From 10:00 with Until 09:30 fails.
			if (oEndTime.Ticks < oStartTime.Ticks)
			{
				SessionVars.Alert(this, m_StrResMgr.GetString(-1, "MSG_APPT_INVALID_DATE_ORDER"));
				return false;
			}

			// The activity length must lie within the field's bounds. With bounds 0 to 10, a
			// 12-character text fails.
			int totalCharacters = appActivity.Text.Length;
			if (totalCharacters < currentAppt.Text.MinimumCharacters ||
				totalCharacters > currentAppt.Text.MaximumCharacters)
			{
				SessionVars.Alert(this, String.Format(m_StrResMgr.GetString(-1, "MSG_APPT_INVALID_ACTIVITY_TEXT_LENGTH"), currentAppt.Text.MinimumCharacters, currentAppt.Text.MaximumCharacters));
				return false;
			}

			// Conflicts are checked unless the user ignores them. They are also skipped when an
			// existing appointment keeps the same times, attendees and location while checking is
			// required.
			if (CurrentUser.Calendar.IgnoreConflictChecking.Value != 1 &&
				!(NewAppointment == false && IsCCDataTheSame(oStartTime, oEndTime) == true && IsConflictCheckRequired()))
			{
				return ConflictCheck(oStartTime, oEndTime);
			}

			return true;
		}

		/// <summary>
		/// Compares the times, attendees and location text with the snapshot stored on the first
		/// request.
		/// </summary>
		bool IsCCDataTheSame(DateTime dtStart, DateTime dtEnd)
		{
			string location = "";
			if (appLocation.SelectedItem != null)
				location = appLocation.SelectedItem.Text;

			return new AppointmentCCData().Compare(Session, dtStart, dtEnd, appSelectedUsers.Items, location);
		}

		/// <summary>
		/// Returns true when there is no conflict or checking is off. Otherwise it registers one
		/// confirm per conflict and returns false, so this request saves nothing.
		/// </summary>
		private bool ConflictCheck(DateTime dtStart, DateTime dtEnd)
		{
			string location = "";          
			ArrayList resultList = null;

			if (!IsConflictCheckRequired())
				return true;

			Employee.ConflictCheck oChecker = new Employee.ConflictCheck();

			if (appLocation.SelectedItem != null)
				location = appLocation.SelectedItem.Text;

			// The conflict checker reads users through appAccess, so it receives the cached sorted
			// list first.
			appAccess.SetSortedUserList(Session["__optionAccessUserCache"]);
			oChecker.PrepareCheckForAppointments(
				this,
				uAccess, appAccess, taskAccess,
				currentAppt,
				appSelectedUsers.Items,
				CurrentCalendarUser.Key,
				location);
			if (oChecker.IsThereAConflict(dtStart, dtEnd, ref resultList))
			{
				string jsHandlers = "";
				string js = "";
				// Each conflict adds a block that, while canAskAboutConflict returns true, calls
				// cancelUpdate when the user declines. Two conflicts give two such blocks,
				// followed by one ccheck_Action call.
				for (int index = 0; index < resultList.Count; index++)
				{
					Employee.ConflictRecord rec = (Employee.ConflictRecord) resultList[index];

					// ask to save the entry
					jsHandlers += " if ( (s=canAskAboutConflict()) == true ) {\n";
					jsHandlers += String.Format(" if ( !confirm(\"{0}\") )\n", rec.GetCCMessage (m_StrResMgr));
					jsHandlers += "\t\tcancelUpdate();\n";
					jsHandlers += "} \n";
				}

                js  = "{ \n" + jsHandlers + "\n}\n";
                js += "ccheck_Action(); \n\n";

				//This addition is to wait to call for information about conflicts to the user,
				//until the page is completely loaded
                this.Page.RegisterStartupScript("ccheck", SessionVars.ScriptDeferredEnclose(js));
				
				return false;
			}

			return true;
		}

		/// <summary>
		/// Reads the date box. For a new appointment a recurring start date already stored in the
		/// session takes priority. Parse failures become a localized exception naming the text.
		/// </summary>
		private DateTime GetStartDate(string inpText)
		{
			String strDate = "";
			try 
			{
				strDate = appDate.Text;

				if (Session["CurrentAppointment"] != null && NewAppointment)
				{
					Appointment oCurrAppointment = (Appointment) Session["CurrentAppointment"];
					if( oCurrAppointment.RecurringStartDate != null && oCurrAppointment.RecurringStartDate.DateValue != "" ) 
					{
						// this section just checks to see if the recurring dates have already been set in the UI, if so change the date in see on the UI
						// As Recurring Dates set should have High priority; 
						strDate = oCurrAppointment.RecurringStartDate.DateValue;  
					}
				}
				DateTime oDate = DateTime.Parse(strDate);
				// A parsed year below 100 is moved into the current century: year 24 becomes 2024.
				if ( oDate.Year <100 ) 
				{
					oDate = oDate.AddYears(2000);
				}
				return oDate;
			} 
			catch (Exception )
			{
				throw new Exception(m_StrResMgr.GetString(-1, "MSG_APPT_CANNOT_PARSE_DATE_STRING") + strDate);
			}
		}

		private bool IsConflictCheckRequired()
		{
			return CCRequired.Value != "No";
		}

		/// <summary>
		/// Copies the form into the session appointment and returns it. Callers must run
		/// ValidateInput first, because unparsable dates or numbers throw here.
		/// </summary>
		private Appointment GetInputData()
		{
			currentAppt.Text.Value = appActivity.Text;

			DateTime oStartTime = DateTime.Parse(GetStartDate(appDate.Text).ToShortDateString() + " " + appFrom.Text);

			// The start is stored with seconds forced to 00.
			currentAppt.DateTime.Value = oStartTime.ToString("yyyy-MM-dd") + " " + oStartTime.ToString("HH:mm:00");

			DateTime oFromTime = DateTime.Parse(appFrom.Text);
			DateTime oEndTime = DateTime.Parse(appUntil.Text);
			// Duration is the difference of the clock times in minutes. From 09:15 and Until 10:45
			// give 645 - 555 = 90.
			currentAppt.DurationMinutes.Value = (oEndTime.Hour * 60 + oEndTime.Minute) - (oFromTime.Hour * 60 + oFromTime.Minute);

			currentAppt.PegboardState.Value = CheckValue(appPegBoard);
			currentAppt.Completed.Value = CheckValue(appCompleted);
			currentAppt.Private.Value = CheckValue(appPrivate);			
			currentAppt.IconType.Value = int.Parse(currentIcon.Value);

			// Save the alarm setting.
			ReadAlarmSetting();
			if (IsAlarmControlEnabled)
			{
				currentAppt.Alarm.Value = chkSetAlarm.Checked ? 1 : 0;
				// An unchecked alarm keeps the previous lead minutes. A checked one stores units
				// times unit minutes, so 2 hours give 2 × 60 = 120.
				if (chkSetAlarm.Checked)
				{
					//Value of appAlarmUnitType.SelectedValue is Minute = 1 Hour = 60; Day = 1440, Week = 10080
					//Value of appAlarmUnits.Text is 1, 2, 3, 4, 5, 6, 7, 8, 9,..
					int iLeadMin = Convert.ToInt32(appAlarmUnits.Text) * Convert.ToInt32(appAlarmUnitType.SelectedValue);
					currentAppt.LeadMinutes.Value = iLeadMin;
				}
			}
			// Save EmailReminder setting.
			currentAppt.Email.Value = chkEmailRem.Checked ? 1 : 0;
			// Same rule for email reminders: 3 days give 3 × 1440 = 4320 minutes.
			if (chkEmailRem.Checked)
			{
				//Value of appEmRemUnitType.SelectedValue is Minute = 1 Hour = 60; Day = 1440, Week = 10080
				//Value of appEmRemUnits.Text is 1, 2, 3, 4, 5, 6, 7, 8, 9,..
				int iEmailRemLeadMin = Convert.ToInt32(appEmailRemUnits.Text) * Convert.ToInt32(appEmailRemUnitType.SelectedValue);
				currentAppt.LeadEmailMinutes.Value = iEmailRemLeadMin;
			}

			if( appPriority.SelectedItem != null) {
				currentAppt.Priority.Value = appPriority.SelectedItem.Value;
			}

			// Read MyResponse drop dpown list.
			if (!NewAppointment && phMyResponse.Visible)
			{
				// Rsvp is read only for existing appointments whose response list is visible.
				currentAppt.Rsvp.Value = int.Parse(appMyResponse.SelectedItem.Value);
			}

			//for dhlist compactness, need to add them individually
			currentAppt.Locations.Clear();
			
			// A bound location has a key value different from its text and is stored as an
			// AppMember. A free-text entry has equal value and text and is stored as a string. The
			// blank item is skipped.
			if (appLocation.SelectedItem != null && appLocation.SelectedValue.Length > 0)
			{
				if (appLocation.SelectedItem.Value != appLocation.SelectedItem.Text)
				{
					AppMember loc = new AppMember(appLocation.SelectedValue);
					currentAppt.Locations.Add(loc);	
				} 
				else 
				{
                    currentAppt.Locations.Add(appLocation.SelectedValue);
                }
			} 

			// Attendees are rebuilt from the list box keys, so the saved list matches the box
			// exactly.
			currentAppt.Users.Clear();

			for (int index = 0; index < appSelectedUsers.Items.Count; index++)
			{
				//if new appmember found, add it
				AppMember tmp_user = new AppMember(appSelectedUsers.Items[index].Value);
				currentAppt.Users.Add(tmp_user);

			}
			return currentAppt;
		}

		/// <summary>
		/// Reads the user's choices about other copies, validates the reminder numbers, copies the
		/// form in, clears the parent for personal appointments, then saves the appointment and its
		/// UDFs in that order.
		/// </summary>
		private void SaveInput()
		{
			bool bForAllGroup = false;
			bool bForAllRecurring = false;

			//get current apointment from session
			if (Session["CurrentAppointment"] == null)
			{
				throw new Exception(m_StrResMgr.GetString(-1, "MSG_EXP_CURR_APPT_NOT_IN_SESSION"));
			}

			currentAppt = (Appointment) Session["CurrentAppointment"]; 

			// The group-wide flag is read only when there is more than one attendee, and "2" means
			// all copies.
			if (currentAppt.Users.Count > 1)
			{
				if (hidChangeGroupAppt.Value != null)
				{
					bForAllGroup = hidChangeGroupAppt.Value.CompareTo("2") == 0;
				}
				else
					throw new Exception(m_StrResMgr.GetString(-1, "MSG_EXP_APPT_NULL_VALUE"));
			}

			// Check for error in the Alarm Type or Time or Stringtoinvaliddate
			ReadAlarmSetting();
			// The numeric checks run before GetInputData so a bad alarm or reminder count gives
			// its own localized message.
			if (IsAlarmControlEnabled && chkSetAlarm.Checked)
			{
				try
				{
					//Conversion just to make sure the time is an integer value.
					Convert.ToInt32(appAlarmUnits.Text);
				}
				catch
				{
					throw new Exception(m_StrResMgr.GetString(-1, "MSG_EXP_INVALID_ALARM_TIME"));
				}
			}

			// Check for error in the Email Remainder Time or Strigtoinvalidtime
			if (chkEmailRem.Checked)
			{
				try
				{
					//Conversion just to make sure the time is an integer value.
					Convert.ToInt32(appEmailRemUnits.Text);
				}
				catch
				{
					throw new Exception(m_StrResMgr.GetString(-1, "MSG_EXP_INVALID_EMAIL_REMINDER_TIME"));
				}
			}

			if (currentAppt.IsRecurring.Value == 1)
			{
				if (hidChangeReccurAppt.Value != null)
				{
					bForAllRecurring = hidChangeReccurAppt.Value.CompareTo("") != 0;	
				}
				else
				{
					throw new Exception(m_StrResMgr.GetString(-1, "MSG_EXP_APPT_NULL_VALUE_2"));
				}
			}

			//get input data form this dialog
			try
			{
				currentAppt = GetInputData();
			}
			catch (Exception exc)
			{
				throw new Exception(String.Format(m_StrResMgr.GetString(-1, "MSG_EXP_APPT_GET_INPUT_DATE"), exc.ToString()));
			}

			// ALLTRUE in the snapshot field forces the update for all attendees, whatever
			// hidChangeGroupAppt held.
			if (hidCurrentValues.Value == "ALLTRUE")
			{
				bForAllGroup = true;
			}

			// reset the ParentKey to empty if the user switched to personal
			if (appWith.SelectedIndex != NotPersonalIndex)
			{
				// Choosing the option that is not at NotPersonalIndex makes the appointment
				// personal. With personal at 0 and "with" at 1, selecting 0 drops the parent and
				// address-book links.
				currentAppt.ParentKey.Value = "";
				currentAppt.AbEntryKeys.Clear();
			}

			//do database access time
			DatabaseSave(bForAllGroup, bForAllRecurring);

			//Save UDF information associated with this entry
			SaveUdfs();
		}

		/// <summary>
		/// Writes the cached product and category definitions against the saved appointment's key.
		/// </summary>
		private void SaveUdfs()
		{
			UdfDefinition appProduct = null;
			UdfDefinition appCategory = null;

			GetProductAndCategory(ref appProduct, ref appCategory);

			this.SaveOneUDF(appProduct, this.currentAppt.Key);
			this.SaveOneUDF(appCategory, this.currentAppt.Key);
		}

		/// <summary>
		/// UserInt bit 1 inserts, bit 4 deletes and bit 2 updates, checked in that order. A value
		/// of 3 only inserts and 6 only deletes.
		/// </summary>
		private void SaveOneUDF(UdfDefinition udfDef, string UdfOwnerKey)
		{
			DetailFieldAccess dfAccess = this.dfAccess;

			if (udfDef != null && udfDef.Field != null)
			{
				//Insert udf

				if ((udfDef.UserInt & 1) > 0)
				{
					dfAccess.Insert(udfDef.Field, UdfOwnerKey);
				}
				else
					//Delete udf
					if ((udfDef.UserInt & 4) > 0)
				{
					dfAccess.Delete(udfDef.Field, UdfOwnerKey);
				}
					//Update udf
				else if ((udfDef.UserInt & 2) > 0)
				{
					bool isEmptyUdf = false;


					// An empty date or empty text value turns the update into a delete. Table and
					// yes/no fields are always updated.
					switch (udfDef.DataType)
					{
						case (int)UdfType.InputDate:
							if (((MxDateTime)udfDef.Field).Value == "")
							{
								isEmptyUdf = true;
							}
							break;
						case (int)UdfType.InputTable:
							break;
						case (int)UdfType.InputYesNo:
							break;
						default:
							if (((MxString)udfDef.Field).Value == "")
							{
								isEmptyUdf = true;
							}
							break;
					}

					if (isEmptyUdf)
					{
						try
						{
							dfAccess.Delete(udfDef.Field, UdfOwnerKey);
						}
						catch (Exception exc)
						{							
							throw exc;
						}
					}
					else
					{
						dfAccess.Update(udfDef.Field, UdfOwnerKey);
					}
				}	
			}
		}

		/// <summary>
		/// New appointments are inserted and registered with NewlyAddedEntryManager. Existing ones
		/// are updated with the chosen scope, and their key is stored as the last updated
		/// appointment. Failures are rethrown with localized text.
		/// </summary>
		private void DatabaseSave(bool bForAllGroup, bool bForAllRecurring)
		{
			if (NewAppointment)
			{
				try
				{
					appAccess.Insert(currentAppt);
				}
				catch (Exception exc)
				{
					throw new Exception(String.Format(m_StrResMgr.GetString(-1, "MSG_EXP_APPT_INPUT_METHOD"), exc.ToString()));					
				}

				new NewlyAddedEntryManager(this.Page).AddKey(currentAppt.Key);
			}
			else
			{
				try
				{
					appAccess.Update(currentAppt, bForAllGroup, bForAllRecurring);
					
					Session["LastUpdatedAppointmentKey"] = currentAppt.Key;
				}
				catch (Exception exc)
				{
					throw new Exception(String.Format(m_StrResMgr.GetString(-1, "MSG_EXP_APPT_UPDATE_METHOD"), exc.ToString()));
				}
			}
		}

		//
		int CheckValue(CheckBox chk) 
		{
			if (chk.Checked == false)
				return 0;
			else
				return 1;
		}
		
		/// <summary>
		/// Field names are chosen by the exact runtime type. A list of any other type binds with no
		/// text or value field set.
		/// </summary>
		void ListBind(ListControl lBox, Object theList) 
		{
			lBox.DataSource = theList;
			if (theList.GetType() == typeof(OptionList)) 
			{
				lBox.DataTextField= "DisplayValue";
				lBox.DataValueField= "FieldValue";
			}
			if (theList.GetType() == typeof(AppMemberList)) 
			{
				lBox.DataValueField= "Key";
				lBox.DataTextField="DisplayName";
			}
			if (theList.GetType() == typeof(UserList))
			{
				lBox.DataValueField= "Key";
				lBox.DataTextField="DisplayName";
			}
			lBox.DataBind();
		}
		//

		string EqualTo(Object s, string defaultValue) 
		{
			// A missing query value gives the default, so absent parameters read as empty strings.
			if (s != null) 
			{
				return s.ToString();
			}
			return defaultValue;
		}

		string GetCurrentABEntryKey()
		{
			return "";

		}

		/// <summary>
		/// Returns the client call that posts back as the OK button.
		/// </summary>
		protected string getPostBack()
		{
			return this.Page.GetPostBackEventReference ( btnOk, "" );
		}

		/// <summary>
		/// Replaces every control on the page with the message and a button that returns '1' to the
		/// opener and closes.
		/// </summary>
		private void DisplayTerminalMessage(string TerminalMessage)
		{
			this.Controls.Clear();
			this.Controls.Add(new LiteralControl("<form runat=\"server\"><table align=center width=\"100%\" height=\"100%\"><tr><td align=center valign=center>"));
			this.Controls.Add(new LiteralControl(TerminalMessage + "<br><br>" ));
			this.Controls.Add(new LiteralControl("<input type=button class=button value=\"Close Window\" onclick=\"window.returnValue='1'; window.close();\">"));			
			this.Controls.Add(new LiteralControl("</td></tr></table></form>" ));	
		}

		public AppointmentDlg()
		{
		}

		/// <summary>
		/// OK is shown only when an attendee, or for a new appointment the calendar user, matches a
		/// calendar the logged-in user may see or modify. Otherwise the dialog switches to
		/// read-only.
		/// </summary>
		private void ManageDialogControls()
		{
			btnOk.Visible = false;

			OptionList users = optionAccess.GetUsersLoggedInUserCanSeeOrModifyCalendarOf(true);
			foreach (Option user in users)
			{
				if (NewAppointment == false)
				{
					foreach (AppMember M in this.currentAppt.Users)
					{
						if (M.Id == user.FieldValue)
						{
							btnOk.Visible = true;
							break;
						}
					}
				}
				else
				{
					if (CurrentCalendarUser.Key == user.FieldValue)
					{
						btnOk.Visible = true;
						break;
					}
				}
			}

			if (btnOk.Visible)
			{
				// enable default button functionality when the window isn't read-only
				Valraria.Employee.StaticClasses.JavaScript.SetDefaultButton(this, this.btnOk.ID);
			}
			else
			{
				// Signal that this dialog is read-only
				bIsCurrentAppointmentReadOnly = true;

				//disable all controls on the page for 'read only' mode
				foreach (System.Web.UI.Control c in this.FindControl("Form1").Controls)
				{
					// Only the form's direct child controls are visited, matched by type name.
					if (c.GetType().Name.IndexOf("TextBox") > -1)
					{
						((System.Web.UI.WebControls.TextBox)c).Enabled = false;
					}
					if (c.GetType().Name.IndexOf("ListBox") > -1)
					{
						((System.Web.UI.WebControls.ListBox)c).Enabled = false;
					}

					if (c.GetType().Name.IndexOf("DropDownList") > -1)
					{
						((System.Web.UI.WebControls.DropDownList)c).Enabled = false;
					}

					if (c.GetType().Name == "Button")
					{
						((System.Web.UI.WebControls.Button)c).Enabled = false;
					}

					if (c.GetType().Name.IndexOf("CheckBox") > -1)
					{
						((System.Web.UI.WebControls.CheckBox)c).Enabled = false;
					}

					if (c.GetType().Name == "RadioButtonList")
					{
						((System.Web.UI.WebControls.RadioButtonList)c).Enabled = false;
					}
				}

				// Cancel stays usable, relabelled as Close, so a read-only dialog can still be
				// dismissed.
				this.btnCancel.Enabled = true;
				this.btnCancel.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CLOSE");
				//disable date picker if read-only
				this.Controls.Add(new LiteralControl(SessionVars.ScriptEnclose("GBI('dateButton').style.display='none';")));
			}
		}
		//

		#region Web Form Designer generated code
		protected override void OnInit(EventArgs e)
		{
			//CODEGEN: This call is required by the ASP.NET Web Form Designer.
			SetInterfaceStrings();
			// The strings load before the handlers are wired, and all wiring happens before
			// base.OnInit.
			InitializeComponent();

			btnAssign.Click += new System.EventHandler(this.btnAssign_Click);
			btnUnassign.Click += new System.EventHandler(this.btnUnassign_Click);
			btnOk.Click += new System.EventHandler(this.btnOk_Click);
			chkEmailRem.CheckedChanged += new System.EventHandler(this.chkEmailRem_CheckedChanged);
			chkSetAlarm.CheckedChanged += new System.EventHandler(this.chkSetAlarm_CheckedChanged);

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

		#region Event Handler
		/// <summary>
		/// Re-checks the session, validates, and saves only when ValidateInput passes, so a
		/// conflict prompt or a bad field leaves everything unsaved.
		/// </summary>
		private void btnOk_Click(object sender, System.EventArgs e)
		{
			//check session
			if (!CheckSession()) { return; }

			if (ValidateInput())
			{
				try
				{
					try
					{

						// The close script is registered and the conflict snapshot cleared only
						// after the save returns without an exception.
						SaveInput();	//Calls this one only if there are no conflicts

						//Close this dialog
						Valraria.Employee.StaticClasses.JavaScript.CloseWindow(this, "1");

						new AppointmentCCData().Clear(Session);
					}
					catch (MxMaAccessUpdateException exc)
					{
						// Each typed failure shows its own alert and is rethrown to the outer
						// catch, which shows the saving alert too, so the user can see two
						// messages.
						SessionVars.Alert(this, exc.ErrorMessage + " " + exc.ErrorDetail);
						throw exc;
					}
					catch (MxMaAccessInsertException exc)
					{
						SessionVars.Alert(this, exc.ErrorMessage + " " + exc.ErrorDetail);
						throw exc;
					}
					catch (MxFindObjectException exc)
					{
						SessionVars.Alert(this, "Error: " + exc.ErrorMessage);
						throw exc;
					}
					catch (Exception exc)
					{
						SessionVars.Alert(this, String.Format(m_StrResMgr.GetString(-1, "MSG_EXP_APPT_GENERAL"), exc.Message));
						throw exc;
					}
				}
				catch (Exception exc)
				{
					//Message maybe displayed already, but for unhandled errors still show something.
					SessionVars.Alert(this, String.Format(m_StrResMgr.GetString(-1, "MSG_EXP_APPT_SAVING"), exc.Message));
				}
			}
		}

		/// <summary>
		/// Selected tree nodes are assigned one by one. Otherwise the single selection is assigned.
		/// Afterwards Assign is disabled and the list selection cleared.
		/// </summary>
		private void btnAssign_Click(object sender, System.EventArgs e)
		{
			//check session
			if (!CheckSession()) { return; }

			if (appOtherUsers.SelectedNode != null)
			{
				TreeNodeCollection nodes = appOtherUsers.SelectedNodes;

				if (nodes != null && nodes.Count > 0)
				{
					foreach (TreeNode node in nodes)
					{
						AssignAUser(node.Value, node.Text);
					}
				}
				else
				{
					AssignAUser(appOtherUsers.SelectedValue, appOtherUsers.SelectedNode.Text);
				}
				btnAssign.Enabled = false;
				appSelectedUsers.SelectedIndex = -1;
			}
		}

		/// <summary>
		/// A key already in the attendee list is skipped, so repeated assigns add nothing.
		/// </summary>
		private void AssignAUser(string sUserKey, string sUserName)
		{
			foreach (ListItem item in appSelectedUsers.Items)
			{
				if (item.Value == sUserKey)
				{
					return;
				}
			}

			appSelectedUsers.Items.Add(new ListItem(sUserName, sUserKey));
		}

		private void btnUnassign_Click(object sender, System.EventArgs e)
		{
			//check session
			if (!CheckSession()) { return; }

			// Removes only the first selected attendee. The calendar user can never be removed
			// this way.
			if (appSelectedUsers.SelectedItem != null && appSelectedUsers.SelectedItem.Value != CurrentCalendarUser.Key)
				appSelectedUsers.Items.Remove(appSelectedUsers.SelectedItem);

			EnableAssignButton();
		}

		/// <summary>
		/// Enables and styles the reminder units together with the checkbox, matching what
		/// PopulateForm does on the first request.
		/// </summary>
		private void chkEmailRem_CheckedChanged(object sender, System.EventArgs e)
		{
			bool check_for_email_reminder = chkEmailRem.Checked;
			if (check_for_email_reminder)
			{
				appEmailRemUnits.CssClass = "toolbar_entry_white";
				appEmailRemUnitType.CssClass = "toolbar_entry_white";
				appEmailRemUnits.Enabled = true;
				appEmailRemUnitType.Enabled = true;
			}
			else
			{
				appEmailRemUnits.CssClass = "toolbar_entry_white_disabled";
				appEmailRemUnitType.CssClass = "toolbar_entry_white_disabled";
				appEmailRemUnits.Enabled = false;
				appEmailRemUnitType.Enabled = false;
			}
		}

		/// <summary>
		/// Same pattern for the alarm controls, matching SetAlarmControls.
		/// </summary>
		private void chkSetAlarm_CheckedChanged(object sender, System.EventArgs e)
		{
			bool check_for_alarm = chkSetAlarm.Checked;
			if (check_for_alarm)
			{
				appAlarmUnits.CssClass = "toolbar_entry_white";
				appAlarmUnitType.CssClass = "toolbar_entry_white";
				appAlarmUnits.Enabled = true;
				appAlarmUnitType.Enabled = true;
			}
			else
			{
				appAlarmUnits.CssClass = "toolbar_entry_white_disabled";
				appAlarmUnitType.CssClass = "toolbar_entry_white_disabled";
				appAlarmUnits.Enabled = false;
				appAlarmUnitType.Enabled = false;
			}
		}
		#endregion
	}
}
