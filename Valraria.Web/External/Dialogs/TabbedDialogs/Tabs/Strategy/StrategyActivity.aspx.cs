/*
 * Shows one strategy activity in a popup dialog: either a new activity (query mode=add) or an
 * existing one found by the key query value, using the strategy and opportunity held in session.
 * OnInit takes the string resource manager from session before Page_Load runs. Page_Load localises
 * the labels, checks the login, resolves the activity and, on the first request only, fills the
 * form and then locks its inputs and hides the OK button. On OK the posted values are validated
 * and copied into the activity; in add mode the activity is appended to its owning step, and a
 * script sets the window return value and closes the window. Effort is stored in seconds and shown
 * in hour, day, week or four-week units chosen by its size.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Valraria;
using Valraria.Data;
using Valraria.Administrator;

using Interop.MonthCalendarCtrl;

namespace Valraria.External.Dialogs.TabbedDialogs.Tabs.Strategy
{
    /// <summary>
    /// ASP.NET creates a new page instance for each request, so SetActivity refills the activity,
    /// strategy and mode fields from session and the query string every time.
    /// </summary>
    public class StrategyActivity : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
		/// <summary>
		/// Holds the selected icon number as text. PopulateForm and the client SelectIcon script
		/// write it, and OK parses it back as an integer.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden currentIcon;
        /// <summary>
        /// Receives the role key each time the role list raises its change event.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden currentRoleKey;

        protected System.Web.UI.WebControls.TextBox		ActivityName;
		protected System.Web.UI.WebControls.TextBox		ActivityDate;
		protected System.Web.UI.WebControls.TextBox		ActivityTime;
        protected System.Web.UI.WebControls.TextBox		ActivityEffort;
        /// <summary>
        /// Item values are seconds per unit; PopulateForm fills the list.
        /// </summary>
        protected System.Web.UI.WebControls.DropDownList	ActivityEffortUnit;
        protected System.Web.UI.WebControls.TextBox		ActivityText;
        protected System.Web.UI.WebControls.DropDownList	ActivityPriority;
        protected System.Web.UI.WebControls.TextBox		ActivityCost;
        protected System.Web.UI.WebControls.CheckBox		ActivityDone;
        protected System.Web.UI.WebControls.PlaceHolder		iconImages;

        protected System.Web.UI.WebControls.DropDownList	ActivityRole;
        protected System.Web.UI.WebControls.DropDownList	ActivityContact;
        protected System.Web.UI.WebControls.DropDownList	ActivityTeamMember;

		protected System.Web.UI.WebControls.Button OkButton;
        protected System.Web.UI.WebControls.Button CloseButton;

		protected System.Web.UI.HtmlControls.HtmlForm Form1;

        /// <summary>
        /// Holds a Modes value cast to int. It is Modify unless the query string says mode=add.
        /// </summary>
        private int CurrentMode;
        private Opportunity CurrentOpportunity;
        private OpportunityActivity CurrentActivity;
        private OpportunityStrategy CurrentStrategy;

        /// <summary>
        /// Both access objects are created on each request from the address book master in session,
        /// for the logged-in operator.
        /// </summary>
        private OptionAccess optAccess;
        private Valraria.Data.UserAccess uAccess;
        
        /// <summary>
        /// OnInit sets this from session. Every localised string and the page title depend on it,
        /// so it must be set before Page_Load.
        /// </summary>
        private StrResourceMgr m_StrMgr;
        private enum Modes { Add, Modify }

		// interface strings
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

		/// <summary>
		/// The protected strings are read by the page markup, while the Done checkbox and both
		/// buttons get their text set directly here.
		/// </summary>
		private void SetInterfaceStrings() 
		{
			interfaceStringTaskCompleted = m_StrMgr.GetString(-1,"MSG_STGY_TASK_COMPLETED");
			interfaceStringScheFollowUp = m_StrMgr.GetString(-1,"MSG_STGY_SCHE_FOLLOW_UP");
			interfaceStringName = m_StrMgr.GetString(-1,"GEN_STGY_NAME");
			interfaceStringScheDateTime = m_StrMgr.GetString(-1,"GEN_STGY_SCHE_DATE_TIME");
			interfaceStringDate = m_StrMgr.GetString(-1,"GEN_STGY_DATE");
			interfaceStringTime = m_StrMgr.GetString(-1,"GEN_STGY_TIME");
			interfaceStringEffort = m_StrMgr.GetString(-1,"GEN_STGY_EFFORT");
			interfaceStringDetails = m_StrMgr.GetString(-1,"GEN_STGY_DETAILS");
			interfaceStringActivity = m_StrMgr.GetString(-1,"GEN_STGY_ACTIVITY");
			interfaceStringPriority = m_StrMgr.GetString(-1,"GEN_STGY_PRIORITY");
			interfaceStringCost = m_StrMgr.GetString(-1,"GEN_STGY_COST");
            ActivityDone.Text = m_StrMgr.GetString(-1, "GEN_STGY_DONE");
			interfaceStringIcon = m_StrMgr.GetString(-1,"GEN_STGY_ICON");
			interfaceStringActivityScheRoleContact = m_StrMgr.GetString(-1,"MSG_STGY_SCHE_ROLE_CONTACT");
			interfaceStringRole = m_StrMgr.GetString(-1,"GEN_ROLE_CONTACT_ROLE");
			interfaceStringContact = m_StrMgr.GetString(-1,"GEN_STGY_CONTACT");
			interfaceStringTeamMemberResponsible = m_StrMgr.GetString(-1,"GEN_STGY_TEAM_MEMBER_RESPONSIBLE");
            OkButton.Text = m_StrMgr.GetString(-1, "GEN_DIALOG_OK");
            CloseButton.Text = m_StrMgr.GetString(-1, "GEN_DIALOG_CLOSE");
        }
		//--- events

        protected void Page_Load(object sender, System.EventArgs e)
        {
			SetInterfaceStrings();
			
			// disable page caching
			Response.Cache.SetCacheability(HttpCacheability.NoCache);
			
			// check security
            String operatorKey = UserAccess.CheckLogin(this);
            // This expects the session to hold an address book master. CheckLogin runs first so
            // the operator key exists before the access objects are created for it.
            AddressBookMaster abMaster = (AddressBookMaster)Session["maxAb"];
			optAccess = abMaster.CreateOptionAccess(operatorKey);
            uAccess = abMaster.CreateUserAccess(operatorKey);

			// Runs on every request, including postbacks, because the OK handler needs
			// CurrentActivity and CurrentStrategy again.
			SetActivity();
			
            if (!IsPostBack)
            {
                // Runs on the first request only, so values the user posted back are not
                // overwritten by the stored ones.
                PopulateForm();
            }
			// Runs on every request because the icon images are dynamic controls, which are not
			// kept across postbacks.
			DisplayIcons();
			// Wires the Close button to close the window in the browser.
			CloseButton.Attributes.Add("onclick","window.close()");
        }

		private void SetActivity()
		{
			// Reset first so that every early return below leaves CurrentActivity null.
			CurrentActivity  = null;

			// With no strategy in session nothing else is set, including the mode and the title.
			if(Session["___strat__CurrentStrategy"]==null) {
				return;
			}
			CurrentStrategy = (OpportunityStrategy)Session["___strat__CurrentStrategy"];
			CurrentOpportunity = (Opportunity)Session["___strat__CurrentOpportunity"];

			CurrentMode = (int)Modes.Modify;
			// Any value other than exactly "add", including no mode at all, means Modify.
			if(Request.QueryString["mode"]=="add") {
				CurrentMode = (int)Modes.Add;
			}

			if(CurrentMode==(int)Modes.Modify) {
				pageTitle.InnerText = m_StrMgr.GetString(-1,"GEN_STGY_MODIFY_ACTIVITY");
				
				// get the activity
				String activityKey = Request.QueryString["key"];
				// A missing key or an unknown activity returns before SetCurrentActivity is
				// called.
				if(activityKey==null) {
					return;
				}
				CurrentActivity = StrategySession.GetActivityByKey(this, activityKey);
				if (CurrentActivity == null)
				{
					return;
				}
			}
			else 
			{
				pageTitle.InnerText = m_StrMgr.GetString(-1,"GEN_STGY_ADD_ACT");
				CurrentActivity = new OpportunityActivity();
				// A new activity gets its field labels for the address book key stored in session,
				// so that key must be present.
				CurrentActivity.SetFieldLabels(Session["CurrentAddressBookKey"].ToString());
			}
			StrategySession.SetCurrentActivity(this,CurrentActivity);
        }

        private void PopulateForm()
        {
            // populate fields controls
            ActivityName.Text = CurrentActivity.Name.Value;
			ActivityName.MaxLength = CurrentActivity.Name.MaximumCharacters;

			// The date box gets only the date part. The time box is filled separately below and
			// left blank for timeless tasks; a blank time parses on save as the date alone at
			// midnight.
			ActivityDate.Text = MaxData.ParseMxDateToDate(CurrentActivity.ActivityTask.DateTime);
            if (CurrentActivity.ActivityTask.DateTime.ToString() != "")
            {
                DateTime date = DateTime.Parse(MaxData.ParseMxDateToDateTime(CurrentActivity.ActivityTask.DateTime));
                string time = date.ToShortTimeString();

                if (CurrentActivity.ActivityTask.Timeless.Value == true)
                    time = "";

                ActivityTime.Text = time;
            }

            // populate effort units
            ActivityEffortUnit.Items.Clear();
            // Unit values are seconds: 3600 for an hour, 86400 for a day, 604800 for a week, and
            // 2419200 (four weeks) for the month option.
            ActivityEffortUnit.Items.Add(new ListItem(m_StrMgr.GetString(-1, "MNU_CS_SEARCH_HOUR"),            "3600"));
            ActivityEffortUnit.Items.Add(new ListItem(m_StrMgr.GetString(-1, "MNU_CS_SEARCH_DAY"),             "86400"));
            ActivityEffortUnit.Items.Add(new ListItem(m_StrMgr.GetString(-1, "GEN_TIME_WEEKS"),                "604800"));
            ActivityEffortUnit.Items.Add(new ListItem(m_StrMgr.GetString(-1, "MNU_CS_SEARCH_MONTH"),           "2419200"));

            //save for effort
            ActivityEffort.Text = CurrentActivity.EffortSeconds.Value.ToString();

            MaxData.RestrictInputForDouble(ActivityEffort);

            // For 7200 seconds GetEffortUnitType returns "3600", so hours are selected and the box
            // shows 7200/3600 = 2. For 90000 it returns "86400" and the box shows 1.04. Zero maps
            // to "1", which matches no item, so the box keeps 0 and no unit is selected
            // explicitly.
            ListItem item = ActivityEffortUnit.Items.FindByValue(GetEffortUnitType(ActivityEffort.Text));
            if (item != null)
            {
                item.Selected = true;
                ActivityEffort.Text = (CurrentActivity.EffortSeconds.Value /
                                        Convert.ToDouble(GetEffortUnitType(ActivityEffort.Text))).ToString("0.##");
            }

            // check for IM4 use of the text field
            if (CurrentActivity.ActivityTask.Text.Value != "")
            {
                // Task text takes priority, and the description is shown only when the task text
                // is empty. OK always saves into the task text.
                ActivityText.Text = CurrentActivity.ActivityTask.Text.Value;
            }
            else
            {
                ActivityText.Text = CurrentActivity.Description.Value;
            }
			// The length limit always comes from the task text, even when the description is
			// shown.
			ActivityText.MaxLength = CurrentActivity.ActivityTask.Text.MaximumCharacters;
				
			// priority
			MaxData.BindOptionList(ActivityPriority, optAccess.ReadList(CurrentActivity.ActivityTask.Priority));
			// A stored priority that is missing from the option list is inserted at the top so it
			// is still shown. With nothing else selected, the list displays that first item.
			ListItem priorityItem = ActivityPriority.Items.FindByValue(CurrentActivity.ActivityTask.Priority.Value);
			if(priorityItem!=null) {
				priorityItem.Selected = true;
			}
			else {
				ActivityPriority.Items.Insert(0, new ListItem(CurrentActivity.ActivityTask.Priority.Value,CurrentActivity.ActivityTask.Priority.Value));
			}

			// cost
			ActivityCost.Text = CurrentActivity.Cost.Value.ToString("C");
            // Cost is shown in currency format, and OK strips the dollar sign before parsing it
            // back.
            MaxData.RestrictInputForDouble(ActivityCost);

			// is complete
            ActivityDone.Checked = CurrentActivity.ActivityTask.Completed.Value == 1;

			// icon
			currentIcon.Value = CurrentActivity.IconType.Value.ToString();

			// role
            ActivityRole.Items.Clear();
            // The "n/a" entry has an empty value. RoleChanged treats it as no role, and OK saves
            // it as an empty role key.
            ActivityRole.Items.Add(new ListItem("n/a", ""));
            foreach (OpportunityRole role in CurrentStrategy.Roles)
            {
                ListItem roleItem = new ListItem(role.Name.Value, role.Key);
                roleItem.Selected = CurrentActivity.RoleKey.Value == role.Key;
                ActivityRole.Items.Add(roleItem);
            }
			// Rebuilds the contact list for the selected role before the controls are locked
			// below.
			RoleChanged();

			// disable controls and buttons
			ActivityName.ReadOnly = true; 
			// After this block, on the first request, every input is read-only or disabled and
			// styled as disabled, and the OK button is hidden.
			ActivityDate.ReadOnly = true;
			ActivityTime.ReadOnly = true;
			ActivityEffort.ReadOnly = true;
			ActivityEffortUnit.Enabled = false;
			ActivityText.ReadOnly = true;
			ActivityPriority.Enabled = false;
			ActivityCost.ReadOnly = true;
			ActivityRole.Enabled = false;
			ActivityContact.Enabled = false;
			ActivityTeamMember.Enabled = false;
            ActivityDone.Enabled = false;

			ActivityName.CssClass = "toolbar_entry_white_disabled"; 
			ActivityDate.CssClass = "toolbar_entry_white_disabled";
			ActivityTime.CssClass = "toolbar_entry_white_disabled";
			ActivityEffort.CssClass = "toolbar_entry_white_disabled";
			ActivityEffortUnit.CssClass = "toolbar_entry_white_disabled";
			ActivityText.CssClass = "toolbar_entry_white_disabled";
			ActivityPriority.CssClass = "toolbar_entry_white_disabled";
			ActivityCost.CssClass = "toolbar_entry_white_disabled";
			ActivityRole.CssClass = "toolbar_entry_white_disabled";
			ActivityContact.CssClass = "toolbar_entry_white_disabled";
			ActivityTeamMember.CssClass = "toolbar_entry_white_disabled";
			OkButton.Visible = false;
			OkButton.Enabled = false;
			CloseButton.Text = m_StrMgr.GetString(-1,"GEN_DIALOG_CLOSE");
			return;
		}

        /// <summary>
        /// Fills the contact list with the contacts of the role whose key matches the selection. An
        /// empty selection hides the list instead of clearing it.
        /// </summary>
        private void RoleChanged() {
            string roleKey = ActivityRole.SelectedValue;
            if (roleKey == "") {
                ActivityContact.Visible = false;
                return;
            }
            ActivityContact.Visible = true;
            ActivityContact.Items.Clear();
            foreach (OpportunityRole role in CurrentStrategy.Roles)
            {
                if (roleKey == role.Key)
                {
                    foreach (AbEntry ab in role.Contacts)
                    {
                        ListItem item = new ListItem(MaxData.GetRealFullName(ab), ab.Key);
                        ActivityContact.Items.Add(item);
                    }
                }
			}
            // With no contacts the list is disabled and holds one placeholder with an empty value,
            // so OK then stores an empty parent contact key.
            ActivityContact.Enabled = ActivityContact.Items.Count > 0;
			ActivityContact.CssClass = "toolbar_entry_white";
			if (!ActivityContact.Enabled) {
				ActivityContact.CssClass = "toolbar_entry_white_disabled";
				ActivityContact.Items.Add(new ListItem(m_StrMgr.GetString(-1,"GEN_STGY_NO_ASSIGNED_CONTACT"),""));
			}
		}

		private void DisplayIcons() 
		{
			// The client script keeps the selected icon number in the currentIcon hidden field and
			// swaps each image between its _on and _off files. It finds the image by its icon_
			// name on Form1 through eval.
			this.Page.RegisterStartupScript("icons",@"
				<script language=javascript>
					var curIcon = Form1.currentIcon.value;
					if(curIcon>-1)
					{
						SelectIcon(curIcon);
					}
					function UnselectIcon()
					{
						if(curIcon>-1) {
							eval('Form1.icon_' + curIcon).src = '../../../../images/calendar/icon'+curIcon+'_off.gif';
						}
					}
					function SelectIcon(i)
					{
						UnselectIcon();
						curIcon = i;
						eval('Form1.icon_' + curIcon).src = '../../../../images/calendar/icon'+curIcon+'_on.gif';
						Form1.currentIcon.value = curIcon;
					}
				</script>
				");

			// Renders icons 0 to 9 and marks the one equal to currentIcon as on. A value outside
			// that range leaves all of them off.
			const int MaxIcons = 10;
			string onOff;
			for (int i = 0; i < MaxIcons; i++)
			{
				onOff = ((currentIcon.Value==(i).ToString())?"_on":"_off");
                iconImages.Controls.Add(new LiteralControl("<img name='icon_" + i + "' src='../../../../images/calendar/icon" + i + onOff + ".gif'>&nbsp;"));
			}		
		}

		#region Web Form Designer generated code
        protected override void OnInit(EventArgs e)
        {
            // Must run before InitializeComponent and Page_Load, because SetInterfaceStrings and
            // SetActivity both use the resource manager.
            m_StrMgr = (StrResourceMgr)Session["StringResourceManager"];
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
			OkButton.Click += new System.EventHandler(this.OkButton_Click);
            ActivityRole.SelectedIndexChanged += new System.EventHandler(this.ActivityRole_SelectedIndexChanged);
		}
		#endregion

		/// <summary>
		/// Validation stops at the first failure with an alert and leaves the dialog open. Fields
		/// already copied before that failure stay changed on CurrentActivity.
		/// </summary>
		private void OkButton_Click(object sender, System.EventArgs e)
		{
			// validate the input data from the form...
			if(CurrentActivity.Name.Mandatory && ActivityName.Text.Trim()==String.Empty) 
			{
                SessionVars.Alert(this, CurrentActivity.Name.FieldLabel + " is mandatory and cannot be empty.");
				return;
			}
			CurrentActivity.Name.Value = ActivityName.Text;
			DateTime selectedDate = DateTime.Today;
			try
			{
				if(ActivityTime.Text!="") 
				{
					// Date and time are joined with a space and parsed with the current culture. A
					// blank time gives the date at midnight.
					selectedDate = System.DateTime.Parse(ActivityDate.Text + " " +  ActivityTime.Text);
				}
                else
                {
                    selectedDate = System.DateTime.Parse(ActivityDate.Text);
                }
			}
			catch
			{
				SessionVars.Alert(this, "Unable to validate the date/time. Please check the input. ");
				return;
			}
			CurrentActivity.ActivityTask.DateTime.Value = MaxData.ParseDateTimeToMxDateTime(selectedDate);			
			if(CurrentActivity.ActivityTask.Text.Mandatory && ActivityText.Text.Trim()==String.Empty) 
			{
				SessionVars.Alert(this, CurrentActivity.ActivityTask.Text.FieldLabel + " is mandatory and cannot be empty.");
				return;
			}
			CurrentActivity.ActivityTask.Text.Value = ActivityText.Text;
			try
			{
                // Only the dollar sign is removed before the cost is parsed as a double.
                CurrentActivity.Cost.Value = System.Double.Parse(ActivityCost.Text.Trim().Replace("$",""));
			}
			catch
			{
				SessionVars.Alert(this, m_StrMgr.GetString(-1,"MSG_STGY_INVALID_COST_NUM"));
				return;
			}
			CurrentActivity.ActivityTask.Completed.Value = ActivityDone.Checked ? 1 : 0;
			// The icon number comes from the hidden field that the client script updates.
			CurrentActivity.IconType.Value = System.Int32.Parse(currentIcon.Value);
			if (ActivityEffort.Text.Trim() == String.Empty && CurrentActivity.EffortSeconds.Mandatory) 
			{
				SessionVars.Alert(this, m_StrMgr.GetString(-1,"MSG_STGY_EMPTY_EFFORT_FLD"));
				return;
			}
			try
			{
				// Effort becomes seconds: 1.5 with the hour unit gives 1.5 × 3600 = 5400, and the
				// int cast drops any fraction of a second.
				Double numUnits = System.Double.Parse(ActivityEffort.Text);
				int mul = System.Int32.Parse(ActivityEffortUnit.SelectedValue);
				CurrentActivity.EffortSeconds.Value = (int)(numUnits*mul);
			}
			catch
			{
				SessionVars.Alert(this, m_StrMgr.GetString(-1,"MSG_STGY_INVALID_EFFORT_NUM"));
				return;
			}

			// priority
			CurrentActivity.ActivityTask.Priority.Value = ActivityPriority.SelectedValue;

			// role
			CurrentActivity.RoleKey.Value = ActivityRole.SelectedValue;
			// Takes the contact list's value even when the list is hidden or holds only the empty
			// placeholder.
			CurrentActivity.ActivityTask.ParentContactKey.Value = ActivityContact.SelectedValue;

			if(CurrentMode==(int)Modes.Add) {
				// In add mode, stepkey may name a step or an existing activity. For an activity,
				// the step containing it is found by scanning all steps; the last match wins
				// because the loop does not stop early.
				String stepKey = Request["stepkey"];
                OpportunityStep step = null;
                
                if (ObjectType.GetObjectType(stepKey) == ObjectType.OpportunityStep)
                {
                    step = StrategySession.GetStepByKey(this, stepKey);
                }
                else if (ObjectType.GetObjectType(stepKey) == ObjectType.OpportunityActivity)
                {
                    foreach (OpportunityStep checkStep in CurrentStrategy.Steps)
                    {
                        foreach (OpportunityActivity actv in checkStep.Activities)
                        {
                            if (actv.Key == stepKey)
                            {
                                step = checkStep;
                            }
                        }
                    }
                    if (step == null)
                    {
                        SessionVars.Alert(this, m_StrMgr.GetString(-1, "MSG_STGY_UNABLE_FIND_STEP"));
                        return;
                    }
                }
				step.Activities.Add(CurrentActivity);
			}
            // Sets the dialog's return value to '1' for the opener and then closes the window.
            RegisterStartupScript("x", SessionVars.ScriptEnclose("window.returnValue='1';window.close ();"));
		}
        /// <summary>
        /// Chooses the unit by threshold: 3600 below a day, 86400 below a week, 604800 below
        /// 2419200, and 2419200 otherwise, so 100 seconds still maps to hours. Text that is not an
        /// integer, or zero, returns "1", which matches no listed unit.
        /// </summary>
        public string GetEffortUnitType(string sunits)
        {
            int units;

            try
            {
                units = int.Parse(sunits);
            }
            catch (Exception)
            {
                return "1";
            }

            if (units == 0)
                return "1";

            if (units < 86400)
                return string.Format("{0}", 3600);

            if (units < 604800)
                return string.Format("{0}", 86400);

            if (units < 2419200)
                return string.Format("{0}", 604800);
            else
                return string.Format("{0}", 2419200);
        }

        /// <summary>
        /// Stores the chosen role key in the hidden field and rebuilds the contacts to match it.
        /// </summary>
        private void ActivityRole_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            currentRoleKey.Value = ActivityRole.SelectedValue;
            RoleChanged();
        }
    }
}
