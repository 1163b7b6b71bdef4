/*
 * A web dialog page that adds or edits one activity of an opportunity strategy kept in the
 * session. OnInit first loads localized captions and the string resource manager, which later
 * steps need. Page_Load then builds data access objects from the session address book, resolves
 * the activity from the query string and, on the first request, fills the form. OkButton_Click
 * validates the inputs, writes them into the activity, attaches new activities to a step, and
 * emits a script that either closes the window with a return value or asks about a follow-up.
 * ViewState keeps the completed state seen when the dialog first loaded.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Karamasoft.WebControls.UltimateSpell;
using System.Data.SqlClient;
using System.Data.Common;

using Valraria;
using Valraria.Data;
using Valraria.Employee;


namespace Valraria.Employee.Dialogs.TabbedDialogs.Tabs.Strategy
{
	/// <summary>
	/// Summary description for StrategyActivity.
	/// </summary>
	public class StrategyActivity : Page, IRequiresSessionState
	{
		/// <summary>
		/// ViewState key for the completed flag captured on the first request; the OK handler
		/// compares against it to detect a task that has just been marked done.
		/// </summary>
		private const string WasCompletedViewStateKey = "__WasCompletedViewStateKey";

		protected HtmlGenericControl Title;
		
		/// <summary>
		/// Holds the selected icon index; the client script's SelectIcon writes it, and the OK
		/// handler parses it with Int32.Parse.
		/// </summary>
		protected HtmlInputHidden currentIcon;
		protected HtmlInputHidden currentKey;
		protected HtmlInputHidden currentRoleKey;
		
		protected TextBox ActivityName;
		protected Valraria.Web.UI.MaxDatePicker ActivityDate;
		protected TextBox ActivityTime;
		
		protected CheckBox chkSetAlarm;
		protected TextBox taskAlarmUnits;
		protected DropDownList taskAlarmUnitType;
		protected Label lblPriorToTask;
		
		protected TextBox ActivityText;
		protected TextBox ActivityEffort;
		protected DropDownList ActivityEffortUnit;
		protected TextBox ActivityCost;

		protected DropDownList ActivityPriority;
		protected CheckBox ActivityDone;
		protected PlaceHolder iconImages;
		protected DropDownList ActivityRole;
		protected Label ActivityContactLabel;
		protected DropDownList ActivityContact;
		protected DropDownList ActivityTeamMember;
		protected UltimateSpell UltimateSpell;
		protected System.Web.UI.HtmlControls.HtmlGenericControl btnSpellDiv;
		protected Button OkButton;
		protected Button CloseButton;

		protected HtmlForm Form1;


		/// <summary>
		/// Filled in SetInterfaceStrings only on the first request; on postbacks they keep their
		/// empty initial values when DataBind runs.
		/// </summary>
		protected string interfaceStringTaskCompleted = "";
		protected string interfaceStringScheFollowUp = "";
		
		protected string interfaceStringName = "";
		protected string interfaceStringScheDateTime = "";
		protected string interfaceStringDate = "";
		protected string interfaceStringTime = "";
		protected string interfaceStringEffort = "";
		protected string interfaceStringDetails = "";
		protected string interfaceStringActivity = "";
		protected string interfaceStringPriority = "";
		protected string interfaceStringCost = "";
		protected string interfaceStringIcon = "";
		protected string interfaceStringActivityScheRoleContact = "";
		protected string interfaceStringRole = "";
		protected string interfaceStringContact = "";
		protected string interfaceStringTeamMemberResponsible = "";

		#region Private Fields
		
		/// <summary>
		/// Read from the session in SetInterfaceStrings on every request, including postbacks;
		/// SetActivity, PopulateForm and the OK handler all use it, so OnInit must set it first.
		/// </summary>
		Valraria.Administrator.StrResourceMgr m_StrResMgr;
		
		/// <summary>
		/// If SetActivity returns before assigning this, it keeps the enum default, Add.
		/// </summary>
		private EditMode CurrentMode;

		private Opportunity CurrentOpportunity;
		private OpportunityActivity CurrentActivity;
		private OpportunityStrategy CurrentStrategy;

		private OptionAccess optAccess;
		private OpportunityAccess oppAccess;
		private Valraria.Data.UserAccess userAccess;
		private Valraria.Data.User CurrentUser;
		#endregion

		/// <summary>
		/// Type safe access to profile
		/// </summary>
		protected new System.Web.Profile.DefaultProfile Profile
		{
			get { return ((System.Web.Profile.DefaultProfile)Context.Profile); }
		}

		/// <summary>
		/// Type safe access to application instance
		/// </summary>
		protected new ASP.global_asax ApplicationInstance
		{
			get { return ((ASP.global_asax)Context.ApplicationInstance); }
		}

		/// <summary>
		/// Runs from OnInit before Page_Load, so m_StrResMgr is set before anything else needs it.
		/// </summary>
		private void SetInterfaceStrings()
		{
			m_StrResMgr 
				= (Valraria.Administrator.StrResourceMgr)Session["StringResourceManager"];
			if(! IsPostBack)
			{
				interfaceStringTaskCompleted = 
					m_StrResMgr.GetString(-1, "MSG_STGY_TASK_COMPLETED");
				interfaceStringScheFollowUp = 
					m_StrResMgr.GetString(-1, "MSG_STGY_SCHE_FOLLOW_UP");
				interfaceStringName = 
					m_StrResMgr.GetString(-1, "GEN_STGY_NAME");
				interfaceStringScheDateTime =
					m_StrResMgr.GetString(-1, "GEN_STGY_SCHE_DATE_TIME");
				interfaceStringDate = 
					m_StrResMgr.GetString(-1, "GEN_STGY_DATE");
				interfaceStringTime = 
					m_StrResMgr.GetString(-1, "GEN_STGY_TIME");
				interfaceStringEffort = 
					m_StrResMgr.GetString(-1, "GEN_STGY_EFFORT");
				interfaceStringDetails = 
					m_StrResMgr.GetString(-1, "GEN_STGY_DETAILS");
				interfaceStringActivity = 
					m_StrResMgr.GetString(-1, "GEN_STGY_ACTIVITY");
				interfaceStringPriority = 
					m_StrResMgr.GetString(-1, "GEN_STGY_PRIORITY");
				interfaceStringCost = 
					m_StrResMgr.GetString(-1, "GEN_STGY_COST");
				ActivityDone.Text = 
					m_StrResMgr.GetString(-1, "GEN_STGY_DONE");
				interfaceStringIcon = 
					m_StrResMgr.GetString(-1, "GEN_STGY_ICON");
				interfaceStringActivityScheRoleContact = 
					m_StrResMgr.GetString(-1, "MSG_STGY_SCHE_ROLE_CONTACT");
				interfaceStringRole = 
					m_StrResMgr.GetString(-1, "GEN_ROLE_CONTACT_ROLE");
				interfaceStringContact = 
					m_StrResMgr.GetString(-1, "GEN_STGY_CONTACT");
				interfaceStringTeamMemberResponsible = 
					m_StrResMgr.GetString(-1, "GEN_STGY_TEAM_MEMBER_RESPONSIBLE");
				OkButton.Text = 
					m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
				CloseButton.Text = 
					m_StrResMgr.GetString(-1, "GEN_DIALOG_CLOSE");
				chkSetAlarm.Text =
					m_StrResMgr.GetString(-1, "GEN_HOTLIST_SET_ALARM");
				lblPriorToTask.Text =
					m_StrResMgr.GetString(-1, "FLD_HOTLIST_PRIOR_TO_TASK");
				// Item values are minutes per unit: minute 1, hour 60, day 1440 (24 × 60), week
				// 10080 (7 × 1440). The OK handler multiplies the entered count by the selected
				// value, so 2 hours is stored as 120 lead minutes.
				taskAlarmUnitType.Items.Add(new ListItem( m_StrResMgr.GetString(-1, "MNU_HOTLIST_MINUTE") , "1" ));
				taskAlarmUnitType.Items.Add(new ListItem( m_StrResMgr.GetString(-1, "MNU_HOTLIST_HOUR") , "60" ));
				taskAlarmUnitType.Items.Add(new ListItem( m_StrResMgr.GetString(-1, "MNU_HOTLIST_DAY") , "1440" ));
				taskAlarmUnitType.Items.Add(new ListItem( m_StrResMgr.GetString(-1, "MNU_HOTLIST_WEEK") , "10080" ));
			}
			// Runs on every request, postbacks included, after the captions above have been set.
			this.DataBind();
		}
			
		/// <summary>
		/// Reads as false when the key was never stored.
		/// </summary>
		private bool WasCompleted
		{
			get
			{
				return (ViewState[WasCompletedViewStateKey] != null) 
					&& ((bool) ViewState[WasCompletedViewStateKey])
					;
			}
			set
			{
				ViewState[WasCompletedViewStateKey] = value;
			}
		}


		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Stops the browser from showing a cached copy of the dialog.
			Response.Cache.SetCacheability(HttpCacheability.NoCache);

			// Check if re-login is required.
			string currentUserKey = UserAccess.CheckLogin(this);
			// The address book master in the session is the source of every access object created
			// below.
			AddressBookMaster abReference = (AddressBookMaster) Session["maxAb"];
			
			//Setup a OptionAccess for the current user.
			optAccess = abReference.CreateOptionAccess(currentUserKey);
			// The previously cached sorted user list is handed to the new OptionAccess, and its
			// list is stored back, so the cache carries over from request to request.
			optAccess.SetSortedUserList(Session["__optionAccessUserCache"]);
			Session["__optionAccessUserCache"] = optAccess.GetSortedUserList();

			//Setup opportunity access
			oppAccess = abReference.CreateOpportunityAccess(currentUserKey);
			//... and a user access
			userAccess = abReference.CreateUserAccess(currentUserKey);

			CurrentUser = (Valraria.Data.User)Session["loggedInUser"];
			
			// Runs on every request, postbacks included, so CurrentActivity is resolved again
			// before the click handler writes into it.
			SetActivity();
			//Only allow if has full rights
			OkButton.Enabled = StrategySession.DoesCurrentUserHaveFullRights(this);
			if (!IsPostBack)
			{
				// Relies on SetActivity having produced an activity. The captured flag survives
				// postbacks in ViewState, while later requests read the live value from the
				// session.
				WasCompleted = CurrentActivity.ActivityTask.Completed.Value == 1;
				PopulateForm();
			}
			// Rebuilt on every request because the icon images are added as dynamic literal
			// controls.
			DisplayIcons();
			CloseButton.Attributes.Add("onclick", "window.close()");
		}

		/// <summary>
		/// Takes the strategy and opportunity from the session. With mode=add it creates a new
		/// activity labelled for the current address book. Otherwise it copies the key query value
		/// into the currentKey hidden field and looks the activity up. It returns without storing a
		/// current activity when there is no strategy, no key, or no match.
		/// </summary>
		private void SetActivity()
		{
			CurrentActivity = null;
			if (Session["___strat__CurrentStrategy"] == null) return;
			
			CurrentStrategy = (OpportunityStrategy)Session["___strat__CurrentStrategy"];
			CurrentOpportunity = (Opportunity)Session["___strat__CurrentOpportunity"];
			CurrentMode = EditMode.Modify;
			
			if(Request.QueryString["mode"] == "add")
			{
				CurrentMode = EditMode.Add;
			}
			if(CurrentMode == EditMode.Modify)
			{
				// m_StrResMgr is already set here because SetInterfaceStrings runs in OnInit.
				Title.InnerText = m_StrResMgr.GetString(-1, "GEN_STGY_MODIFY_ACTIVITY");
				string userKey = Request.QueryString["key"];
				currentKey.Value = userKey;


				if(userKey == null) return;
				CurrentActivity = StrategySession.GetActivityByKey(this, userKey);

				if(CurrentActivity == null) return;
			}
			else
			{
				Title.InnerText = m_StrResMgr.GetString(-1, "GEN_STGY_ADD_ACTIVITY");
				CurrentActivity = new OpportunityActivity();
				CurrentActivity.SetFieldLabels(Session["CurrentAddressBookKey"].ToString());
			}
			StrategySession.SetCurrentActivity(this, CurrentActivity);
		}
		
		/// <summary>
		/// Copies the activity's stored values into the controls, converting stored units into the
		/// most readable display units.
		/// </summary>
		private void PopulateForm()
		{
			ActivityName.Text = CurrentActivity.Name.Value;
			ActivityName.MaxLength = CurrentActivity.Name.MaximumCharacters;
			ActivityDate.Text = MaxData.ParseMxDateToDate(CurrentActivity.ActivityTask.DateTime);
			DateTime dt;
			string sTime;
			// The time box is left empty when there is no date, and is cleared for timeless tasks.
			if(CurrentActivity.ActivityTask.DateTime.ToString() != "")
			{                      
				dt = DateTime.Parse(MaxData.ParseMxDateToDateTime(CurrentActivity.ActivityTask.DateTime));
				sTime = dt.ToShortTimeString();
				if(CurrentActivity.ActivityTask.Timeless.Value) sTime = "";
				ActivityTime.Text = sTime;
			}

			ActivityEffortUnit.Items.Clear();
			// Item values are seconds per unit: hour 3600, day 86400, week 604800, and a 28-day
			// month 2419200 (4 × 604800).
			ActivityEffortUnit.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "MNU_STGY_HOURS"), "3600"));
			ActivityEffortUnit.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "MNU_STGY_DAYS"), "86400"));
			ActivityEffortUnit.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "MNU_STGY_WEEKS"), "604800"));
			ActivityEffortUnit.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "MNU_STGY_MONTHS"), "2419200"));
			ActivityEffort.Text = CurrentActivity.EffortSeconds.Value.ToString();
      MaxData.RestrictInputForDouble(ActivityEffort);
			ListItem i = null;
			// Both GetEffortUnitType calls see the raw seconds text, because the argument is
			// evaluated before the text is replaced. For example, 172800 seconds gives "86400", so
			// Days is selected and the box shows 2. For 0, "1" matches no item, so the box keeps
			// "0".
			i = ActivityEffortUnit.Items.FindByValue(GetEffortUnitType(ActivityEffort.Text));
			if(i!=null)
			{
				i.Selected = true;
				ActivityEffort.Text = (CurrentActivity.EffortSeconds.Value/Convert.ToDouble(GetEffortUnitType(ActivityEffort.Text))).ToString("0.##");
			}

			// When the task text is empty, the activity description is shown instead.
			if (!MaxData.IsEmpty(CurrentActivity.ActivityTask.Text.Value)) 
			{
				ActivityText.Text = CurrentActivity.ActivityTask.Text.Value;
			} 
			else 
			{
				ActivityText.Text = CurrentActivity.Description.Value;
			}
			ActivityText.MaxLength = CurrentActivity.ActivityTask.Text.MaximumCharacters;
		
			MaxData.BindOptionList(ActivityPriority, optAccess.ReadList(CurrentActivity.ActivityTask.Priority));
			ListItem priority = ActivityPriority.Items.FindByValue(CurrentActivity.ActivityTask.Priority.Value);
			if(priority != null) 
			{
				priority.Selected = true;
			}
			else
			{
				// A stored priority that is missing from the option list is added at index 0. A
				// drop-down with no selected item shows its first item, so the saved value is kept
				// on OK.
				ActivityPriority.Items.Insert(0, new ListItem(CurrentActivity.ActivityTask.Priority.Value, CurrentActivity.ActivityTask.Priority.Value));
			}

			// The format uses thousands separators and two decimals. The OK handler's Double.Parse
			// accepts the separators once "$" is removed.
			ActivityCost.Text = CurrentActivity.Cost.Value.ToString("###,###,###,##0.00");
			MaxData.RestrictInputForDouble(ActivityCost);
			ActivityDone.Checked = CurrentActivity.ActivityTask.Completed.Value == 1;

			currentIcon.Value = CurrentActivity.IconType.Value.ToString();
			chkSetAlarm.Checked =( CurrentActivity.ActivityTask.Alarm.Value == 1 );
			// The alarm unit inputs are enabled only when the alarm is set.
			taskAlarmUnits.Enabled = taskAlarmUnitType.Enabled = chkSetAlarm.Checked;
			if (chkSetAlarm.Checked)
			{
				taskAlarmUnits.Text = CurrentActivity.ActivityTask.LeadMinutes.Value.ToString();
				// If the unit returned for the stored lead minutes matches an alarm unit item,
				// that item is selected and the minutes are divided by its value.
				i = taskAlarmUnitType.Items.FindByValue(MaxData.GetUnitType(taskAlarmUnits.Text));
				if(i != null)
				{
					i.Selected = true;
					taskAlarmUnits.Text = (CurrentActivity.ActivityTask.LeadMinutes.Value/Convert.ToInt32(MaxData.GetUnitType(taskAlarmUnits.Text))).ToString();
				}
			}

			ActivityRole.Items.Clear();
			// The empty value means no role; RoleChanged hides the contact list for it.
			ActivityRole.Items.Add(new ListItem("n/a", ""));

			foreach (OpportunityRole role in CurrentStrategy.Roles)
			{
				ListItem item = new ListItem(role.Name.Value, role.Key);
				item.Selected = (CurrentActivity.RoleKey.Value == role.Key);
				ActivityRole.Items.Add(item);
			}
			// Called after the roles are bound, so the contact list matches the preselected role.
			RoleChanged();
			
			if (CurrentOpportunity != null)
			{
				// A team key stored in the session takes precedence over the opportunity's own
				// team.
				string currentTeamKey = (Session["___strat__CurrentTeamKey"] == null) ?
					"" : Session["___strat__CurrentTeamKey"].ToString();
				if (String.IsNullOrEmpty(currentTeamKey))
				{
					currentTeamKey = CurrentOpportunity.Team.Value;
				}
				MaxData.BindOptionList(ActivityTeamMember, oppAccess.ReadUserList(currentTeamKey));
				ListItem currentTMItem = ActivityTeamMember.Items.FindByValue(CurrentActivity.ActivityTask.Owner.Value);
				if(currentTMItem != null)
				{
					currentTMItem.Selected = true;
				}
				else
				{
					// When the task's owner is not among the team members, the logged-in user is
					// preselected if listed.
					currentTMItem = ActivityTeamMember.Items.FindByValue(CurrentUser.Key);
					if(currentTMItem != null) currentTMItem.Selected = true;
				}
			}
		}

		/// <summary>
		/// Rebuilds the contact list from the contacts of the selected role, preselecting the
		/// task's parent contact. An empty role hides the list.
		/// </summary>
		private void RoleChanged()
		{
			string roleKey = ActivityRole.SelectedValue;
			if (roleKey == "")
			{
				ActivityContact.Visible = false;
				ActivityContactLabel.Visible = false;
				return;
			}
			else
			{
				ActivityContact.Visible = true;
				ActivityContactLabel.Visible = false;
				ActivityContact.Items.Clear();
				foreach (OpportunityRole role in CurrentStrategy.Roles)
				{
					if (roleKey == role.Key)
					{
						foreach (AbEntry contact in role.Contacts)
						{
							ListItem item = new ListItem(MaxData.GetRealFullName(contact), contact.Key);
							if (CurrentActivity.ActivityTask.ParentContactKey.Value.Equals(contact.Key))
							{
								item.Selected = true;
							}
							ActivityContact.Items.Add(item);
						}
					}
				}
				// A role without contacts leaves the list disabled, holding one placeholder item
				// with an empty value. The OK handler treats that as no contact.
				ActivityContact.Enabled = (ActivityContact.Items.Count > 0);
				ActivityContact.CssClass = (ActivityContact.Enabled) ? 
					"toolbar_entry_white" : "toolbar_entry_white_disabled";

				if (!ActivityContact.Enabled)
				{
					ActivityContact.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "MNU_STGY_NO_ASSIGNED_CONTACT"), ""));
				}
			}
		}

		/// <summary>
		/// Registers a client script and renders clickable icon images. SelectIcon turns the old
		/// image off and the new one on, then writes the index into currentIcon, so the choice
		/// posts back with the form.
		/// </summary>
		private void DisplayIcons()
		{
			Page.RegisterStartupScript("icons", "\r\n\t\t\t\t<script language=javascript>\r\n\t\t\t\t\tvar curIcon = Form1.currentIcon.value;\r\n\t\t\t\t\tif(curIcon>-1)\r\n\t\t\t\t\t{\r\n\t\t\t\t\t\tSelectIcon(curIcon);\r\n\t\t\t\t\t}\r\n\t\t\t\t\tfunction UnselectIcon()\r\n\t\t\t\t\t{\r\n\t\t\t\t\t\tif(curIcon>-1) {\r\n\t\t\t\t\t\t\teval('Form1.icon_' + curIcon).src = '../../../../images/calendar/icon'+curIcon+'_off.gif';\r\n\t\t\t\t\t\t}\r\n\t\t\t\t\t}\r\n\t\t\t\t\tfunction SelectIcon(i)\r\n\t\t\t\t\t{\r\n\t\t\t\t\t\tUnselectIcon();\r\n\t\t\t\t\t\tcurIcon = i;\r\n\t\t\t\t\t\teval('Form1.icon_' + curIcon).src = '../../../../images/calendar/icon'+curIcon+'_on.gif';\r\n\t\t\t\t\t\tForm1.currentIcon.value = curIcon;\r\n\t\t\t\t\t}\r\n\t\t\t\t</script>\r\n\t\t\t\t");
			string status;
			// Icons 0 through 9; the one matching currentIcon is drawn in its "_on" state.
			for(int i=0;i<10;i++)
			{
				status = (currentIcon.Value == i.ToString()) ? "_on" : "_off";

				iconImages.Controls.Add(new LiteralControl("<img name='icon_"+i+"' src='../../../../images/calendar/icon"+i+status+".gif' onclick='SelectIcon("+i+")'>&nbsp;"));
			}
		}

		/// <summary>
		/// SetInterfaceStrings must run before Page_Load, which uses the resource manager it loads
		/// from the session.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			SetInterfaceStrings();
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			OkButton.Click += new System.EventHandler(this.OkButton_Click);
			ActivityRole.SelectedIndexChanged += new System.EventHandler(this.ActivityRole_SelectedIndexChanged);
		}

		/// <summary>
		/// step is the dialog's result: "1" closes the window with that return value, and "2" asks
		/// about scheduling a follow-up instead.
		/// </summary>
		private void OkButton_Click(object sender, System.EventArgs e)
		{
			string step = "1";
			
			if (CurrentActivity.Name.Mandatory && ActivityName.Text.Trim() == String.Empty)
			{
				SessionVars.Alert(this, String.Format(m_StrResMgr.GetString(-1, "MSG_STGY_MANDATORY"), CurrentActivity.Name.FieldLabel));
				return;
			}
			CurrentActivity.Name.Value = ActivityName.Text;

			// Fields assigned before an early return have already been written to CurrentActivity.
			DateTime dt = new DateTime(DateTime.Today.Ticks, DateTimeKind.Unspecified);
			try 
			{
				if (!MaxData.IsEmpty(ActivityTime.Text))
				{
					// Date and time are joined with a space and parsed together, for example a
					// date followed by " 2:30 PM". Any parse failure shows the invalid date alert.
					dt = DateTime.Parse(ActivityDate.Text + " " + ActivityTime.Text);
				} 
				else 
				{
					dt = DateTime.Parse(ActivityDate.Text);
				}
			} 
			catch 
			{
				SessionVars.Alert(this, m_StrResMgr.GetString(-1, "MSG_STGY_INVALID_DATE_TIME"));
				return;
			}
			CurrentActivity.ActivityTask.DateTime.Value = MaxData.ParseDateTimeToMxDateTime(dt);
			if(CurrentActivity.ActivityTask.Text.Mandatory && ActivityText.Text.Trim() == String.Empty)
			{
				SessionVars.Alert(this, String.Format(m_StrResMgr.GetString(-1, "MSG_STGY_MANDATORY"), CurrentActivity.ActivityTask.Text.FieldLabel));
				return;
			}
			CurrentActivity.ActivityTask.Text.Value = ActivityText.Text;

			try 
			{
				// Only "$" is stripped; Double.Parse already accepts thousands separators, so
				// "1,234.50" parses to 1234.5.
				CurrentActivity.Cost.Value = Double.Parse(ActivityCost.Text.Trim().Replace("$", ""));
			} 
			catch 
			{
				SessionVars.Alert(this, m_StrResMgr.GetString(-1, "MSG_STGY_INVALID_COST_FLD"));
				return;
			}

			CurrentActivity.ActivityTask.Completed.Value = ActivityDone.Checked ? 1 : 0;
			
			// Only an existing activity that was open when the dialog loaded and is now checked as
			// done triggers the follow-up prompt.
			if (CurrentMode == EditMode.Modify && !WasCompleted && CurrentActivity.ActivityTask.Completed.Value == 1)
			{
				step = "2";
			}
			CurrentActivity.IconType.Value = Int32.Parse(currentIcon.Value);
			CurrentActivity.ActivityTask.IconType.Value = CurrentActivity.IconType.Value;
  
			if(ActivityEffort.Text.Trim() == String.Empty && CurrentActivity.EffortSeconds.Mandatory)
			{
				SessionVars.Alert(this, m_StrResMgr.GetString(-1, "MSG_STGY_MANDATORY_EFFORT_FLD"));
				return;
			}
			else
			{
				double iEffortUnits;
				int iEffortUnitType;
				
				try
				{
					iEffortUnits = double.Parse(ActivityEffort.Text);
					iEffortUnitType = Int32.Parse(ActivityEffortUnit.SelectedValue);
					// Units times seconds per unit, truncated by the int cast. For example, 1.5
					// Hours gives 1.5 × 3600 = 5400.
					CurrentActivity.EffortSeconds.Value = (int)(iEffortUnits*iEffortUnitType);
				}
				catch
				{
					SessionVars.Alert(this, m_StrResMgr.GetString(-1, "MSG_STGY_INVALID_EFFORT_VAL"));
					return;
				}
			}

			if(chkSetAlarm.Checked)
			{
				try
				{
					// Only checks that the alarm count is an integer; it is converted again when
					// lead minutes are computed below.
					int iUnits = Convert.ToInt32(taskAlarmUnits.Text);
				}
				catch
				{
					SessionVars.Alert(this, m_StrResMgr.GetString(-1, "MSG_HOTLIST_INVALID_ALARM"));
					return;
				}
			}

			CurrentActivity.ActivityTask.Priority.Value = ActivityPriority.SelectedValue;
			CurrentActivity.RoleKey.Value = ActivityRole.SelectedValue;
			// When no contact is selected (no role, or the empty placeholder), the parent contact
			// falls back to the opportunity's contact or, if that is empty, its parent key.
			if(!String.IsNullOrEmpty(ActivityContact.SelectedValue)) 
			{
				CurrentActivity.ActivityTask.ParentContactKey.Value = ActivityContact.SelectedValue;
			}
			else if(String.IsNullOrEmpty(ActivityRole.SelectedValue) 
						|| String.IsNullOrEmpty(ActivityContact.SelectedValue))
			{
				if (!String.IsNullOrEmpty(CurrentOpportunity.ContactKey.Value))
				{
					CurrentActivity.ActivityTask.ParentContactKey.Value 
						= CurrentOpportunity.ContactKey.Value;
				}
				else
				{
					CurrentActivity.ActivityTask.ParentContactKey.Value 
						= CurrentOpportunity.ParentKey;
				}
			}

			CurrentActivity.ActivityTask.Owner.Value = ActivityTeamMember.SelectedValue;
			CurrentActivity.ActivityTask.Alarm.Value = chkSetAlarm.Checked ? 1 : 0;
			if(chkSetAlarm.Checked) 
			{
				// Count times minutes per unit; for example, 3 days is 3 × 1440 = 4320.
				CurrentActivity.ActivityTask.LeadMinutes.Value = Convert.ToInt32(taskAlarmUnits.Text)*Convert.ToInt32(taskAlarmUnitType.SelectedValue);
			}
			else
			{
				CurrentActivity.ActivityTask.LeadMinutes.Value = 0;
			}

			// Only new activities are attached to a step here; in modify mode nothing is appended.
			if (CurrentMode == EditMode.Add)
			{
				// For a step's key, the step is looked up directly. For an activity's key, the
				// step is found as the one whose activities contain that key.
				string currentStepKey = Request["stepkey"];
				OpportunityStep foundStep = null;
				if (ObjectType.GetObjectType(currentStepKey) == ObjectType.OpportunityStep)
				{
					foundStep = StrategySession.GetStepByKey(this, currentStepKey);
				}
				else if (ObjectType.GetObjectType(currentStepKey) == ObjectType.OpportunityActivity)
				{
					foreach (OpportunityStep step2 in CurrentStrategy.Steps)
					{
						foreach (OpportunityActivity activity in step2.Activities)
						{
							if (activity.Key == currentStepKey)
							{ 
								foundStep = step2;
							}
						}
					}
					if (foundStep == null)
					{
						SessionVars.Alert(this, m_StrResMgr.GetString(-1, "MSG_STGY_UNABLE_FIND_STEP"));
						return;
					}
				}
				// The new activity is appended to the chosen step's activity list.
				foundStep.Activities.Add(CurrentActivity);
			}
			
			if (step == "2")
			{
				// JavaScriptStringEncode escapes the message for the single-quoted script literal;
				// the window stays open for the follow-up prompt.
				Page.ClientScript.RegisterStartupScript(GetType(), "askAboutFollowUp", "askAboutFollowUp('" + HttpUtility.JavaScriptStringEncode(m_StrResMgr.GetString(-1, "MSG_STGY_SCHE_FOLLOW_UP")) + "');", true);
			}
			else
			{
				// Hands "1" back to the opener through window.returnValue, then closes the dialog.
				Page.ClientScript.RegisterStartupScript(GetType(), "close", "window.returnValue='"+step+"';window.close ();", true);
			}
		}
		
		
		/// <summary>
		/// Picks the largest effort unit the seconds value reaches, as a string matching an
		/// ActivityEffortUnit item value. For example, 3000 gives "3600" (shown as 0.83 hours), and
		/// 604800 gives "604800" (one week). For 0 or non-integer text it returns "1", which
		/// matches no item.
		/// </summary>
		public string GetEffortUnitType(string sunits)
		{
			int unit;

			try { unit = int.Parse(sunits); }
			catch { return "1"; }
			
			if (unit == 0)
			{
				return "1";
			}
			if (unit < 86400) //seconds per day
			{
				return string.Format("{0}", 3600);
			}
			if (unit < 604800) //seconds per week
			{
				return string.Format("{0}", 86400);
			}
			if (unit < 2419200)
			{
				return string.Format("{0}", 604800);
			}
			return string.Format("{0}", 2419200);
		}

		private enum EditMode
		{
			Add,
			Modify
		}

		/// <summary>
		/// Records the chosen role key in the hidden field and rebuilds the contact list for it.
		/// </summary>
		private void ActivityRole_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			currentRoleKey.Value = ActivityRole.SelectedValue;
			RoleChanged();
		}
	}
}
