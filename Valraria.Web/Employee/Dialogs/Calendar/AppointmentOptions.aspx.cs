/*
 * Lets the user edit the alarm lead time, e-mail reminder lead time, sign-out peg board flag and
 * the e-mail reminder option of the appointment held in session under "CurrentAppointment".
 * Page_Load loads localized text, requires a "maxAb" session entry, then on first load only copies
 * the appointment's values into the controls and enables each group based on the appointment's
 * alarm and e-mail states. Save, on postback, parses the lead times, multiplies them by the chosen
 * unit's minute factor, writes them back to the same appointment object, stores it in session
 * again and closes the dialog window.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using Valraria.Employee;
using StaticClasses = Valraria.Employee.StaticClasses;

public class Dialogs_Calendar_AppointmentOptions : System.Web.UI.Page, IRequiresSessionState
{
    protected Label AlarmLeadTimeLabel;
    protected TextBox AlarmLeadTimeText;
    protected DropDownList AlarmLeadTimeUnitList;
    protected Label ReminderLeadTimeLabel;
    protected TextBox ReminderLeadTimeText;
    protected DropDownList ReminderLeadTimeUnitList;
    protected CheckBox NotifyOthersCheckbox;
    protected CheckBox ckIncAbsInReminders;
    protected CheckBox PegBoardCheckbox;
    protected Button btnOk;
    protected Button btnCancel;
    protected HtmlForm Form1;

    private void SetInterfaceStrings()
    {
        // The string resource manager must already be in session under "StringResourceManager";
        // every label and list item text comes from it.
        m_StrResMgr = (Valraria.Administrator.StrResourceMgr)Session["StringResourceManager"];

        interfaceStringDialogTitle = m_StrResMgr.GetString(-1, "GEN_APPT_OPTIONS");
        interfaceStringTitle = m_StrResMgr.GetString(-1, "GEN_APPT_OPTIONS");
   
        AlarmLeadTimeLabel.Text = m_StrResMgr.GetString(-1, "FLD_ALARM_LEAD_TIME");
        ReminderLeadTimeLabel.Text = m_StrResMgr.GetString(-1, "FLD_REMINDER_LEAD_TIME");
        NotifyOthersCheckbox.Text = m_StrResMgr.GetString(-1, "GEN_APPT_NOTIFY_OTHER_USER");
        PegBoardCheckbox.Text = m_StrResMgr.GetString(-1, "GEN_APPT_SIGN_OUT");
        ckIncAbsInReminders.Text = m_StrResMgr.GetString(-1, "GEN_PREF_CAL_INC_ABS_IN_EMAILREMINDERS");
        btnOk.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
        btnCancel.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");

        // Runs after the title fields are filled, so any binding expressions that read them get
        // the localized text.
        this.DataBind();
    }

	protected string interfaceStringDialogTitle = "";
	protected string interfaceStringTitle = "";

    /// <summary>
    /// Loaded from session on every request, including postbacks, so Save edits the same object
    /// Page_Load read.
    /// </summary>
    private Valraria.Data.Appointment currentAppt;
    private Valraria.Administrator.StrResourceMgr m_StrResMgr;
    #region event handlers
    protected void Page_Load(object sender, EventArgs e)
    {
		// Runs before the login check, so it needs only the resource manager in session.
		SetInterfaceStrings();

        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        if (Session["maxAb"] != null)
        {
            UserAccess.CheckLogin(this);
            Valraria.Data.AddressBookMaster ab;
            ab = (Valraria.Data.AddressBookMaster)Session["maxAb"];
        }
        else
        {
            // Without "maxAb" in session the request fails here, before the appointment is read.
            throw new UnauthorizedAccessException();
        }

        currentAppt = (Valraria.Data.Appointment)Session["CurrentAppointment"];

        // The unit lists and Enabled flags are set only on first load; on postback they come back
        // from view state, which Save relies on when it reads the Enabled flags and SelectedValue.
        if (!IsPostBack)
        {
            EnableAlarmControls(currentAppt.Alarm.Value == (int)AlarmStates.Show);
            AlarmLeadTimeText.Text = currentAppt.LeadMinutes.Value.ToString();
            AlarmLeadTimeText.MaxLength = 3;
            // Each unit's value is its length in minutes, for example 1440 for a day, and Save
            // multiplies by it.
            AlarmLeadTimeUnitList.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_APPT_MINUTE"), "1"));
            AlarmLeadTimeUnitList.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_APPT_HOUR"), "60"));
            AlarmLeadTimeUnitList.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_APPT_DAY"), "1440"));
            AlarmLeadTimeUnitList.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_APPT_WEEK"), "10080"));

            // The unit comes from MaxData.GetUnitType applied to the raw minute count. If that
            // value matches none of the four list values, nothing is selected and the text stays
            // in plain minutes.
            ListItem timeUnit = AlarmLeadTimeUnitList.Items.FindByValue(MaxData.GetUnitType(AlarmLeadTimeText.Text));

            if (timeUnit != null)
            {
                timeUnit.Selected = true;
                // Integer division turns the stored minutes into the selected unit. For example,
                // with unit "60" and 120 minutes the box shows 2, and any remainder is dropped.
                AlarmLeadTimeText.Text = (currentAppt.LeadMinutes.Value / Convert.ToInt32(MaxData.GetUnitType(AlarmLeadTimeText.Text))).ToString();
            }

            // Reminder controls are enabled for either the Show or the Send e-mail state. The
            // checkbox below is ticked only for Send.
            EnableReminderControls(currentAppt.Email.Value == (int)ReminderStates.Show || currentAppt.Email.Value == (int)ReminderStates.Send);
            ReminderLeadTimeText.Text = currentAppt.LeadEmailMinutes.Value.ToString();
            ReminderLeadTimeText.MaxLength = 3;
            ReminderLeadTimeUnitList.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_APPT_MINUTE"), "1"));
            ReminderLeadTimeUnitList.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_APPT_HOUR"), "60"));
            ReminderLeadTimeUnitList.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_APPT_DAY"), "1440"));
            ReminderLeadTimeUnitList.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_APPT_WEEK"), "10080"));

            timeUnit = ReminderLeadTimeUnitList.Items.FindByValue(MaxData.GetUnitType(ReminderLeadTimeText.Text));

            if (timeUnit != null)
            {
                timeUnit.Selected = true;
                ReminderLeadTimeText.Text = (currentAppt.LeadEmailMinutes.Value / Convert.ToInt32(MaxData.GetUnitType(ReminderLeadTimeText.Text))).ToString();
            }

            NotifyOthersCheckbox.Visible = false;
            PegBoardCheckbox.Checked = currentAppt.PegboardState.Value == (int)AppointmentStatePegs.On;
            ckIncAbsInReminders.Checked = currentAppt.Email.Value == (int)ReminderStates.Send;
        }
    }

    /// <summary>
    /// Enabled must be set before SetControlStyle runs, because the style is picked from the
    /// control's current Enabled value.
    /// </summary>
    private void EnableAlarmControls(bool doEnable)
    {
        AlarmLeadTimeLabel.Enabled = doEnable;
        AlarmLeadTimeText.Enabled = doEnable;
        AlarmLeadTimeUnitList.Enabled = doEnable;
        SetControlStyle(AlarmLeadTimeText);
        SetControlStyle(AlarmLeadTimeUnitList);
    }

    private void EnableReminderControls(bool doEnable)
    {
        ReminderLeadTimeText.Enabled = doEnable;
        ReminderLeadTimeLabel.Enabled = doEnable;
        ReminderLeadTimeUnitList.Enabled = doEnable;
        ckIncAbsInReminders.Enabled = doEnable;

        SetControlStyle(ReminderLeadTimeText);
        SetControlStyle(ReminderLeadTimeUnitList);
    }

    /// <summary>
    /// Gives enabled and disabled inputs different CSS classes.
    /// </summary>
    private void SetControlStyle(WebControl ctrl)
    {
        ctrl.CssClass = ctrl.Enabled ? "toolbar_entry_white" : "toolbar_entry_white_disabled";
    }

    /// <summary>
    /// Postback handler for the OK button.
    /// </summary>
    protected void Save(Object sender, EventArgs e)
    {
        int alarmTime;

        // Input that Convert.ToInt32 cannot parse, such as empty text or letters, shows a
        // localized alert and returns without saving or closing the window.
        try
        {
            alarmTime = Convert.ToInt32(AlarmLeadTimeText.Text);
        }
        catch
        {
            SessionVars.Alert(this, m_StrResMgr.GetString(-1, "MSG_INVALID_ALARM_LEAD_TIME"));
            return;
        }

        int reminderTime;

        try
        {
            reminderTime = Convert.ToInt32(ReminderLeadTimeText.Text);
        }
        catch
        {
            SessionVars.Alert(this, m_StrResMgr.GetString(-1, "MSG_INVALID_REMAINDER_LEAD_TIME"));
            return;
        }

        // If no appointment is in session, nothing is saved and the window stays open.
        if (currentAppt != null)
        {
            // A disabled unit list leaves the stored minutes untouched. For example, 2 with "60"
            // selected stores 120 minutes.
            if (AlarmLeadTimeUnitList.Enabled)
            {
                currentAppt.LeadMinutes.Value = Convert.ToInt32(AlarmLeadTimeUnitList.SelectedValue) * alarmTime;
            }

            if (ReminderLeadTimeUnitList.Enabled)
            {
                currentAppt.LeadEmailMinutes.Value = Convert.ToInt32(ReminderLeadTimeUnitList.SelectedValue) * reminderTime;
            }

            currentAppt.PegboardState.Value = PegBoardCheckbox.Checked ? (int)AppointmentStatePegs.On : (int)AppointmentStatePegs.Off;

            // Unchecked maps back to Show, so saving from the Send state can switch the reminder
            // to Show. A disabled checkbox keeps the current e-mail state.
            if (ckIncAbsInReminders.Enabled)
            {
                currentAppt.Email.Value = ckIncAbsInReminders.Checked ? (int)ReminderStates.Send : (int)ReminderStates.Show;
            }

            Session["CurrentAppointment"] = currentAppt;
            // Runs only after the appointment is back in session, and passes "1" to the
            // window-closing script.
            StaticClasses.JavaScript.CloseWindow(this, "1");
        }
    }
    #endregion

}
