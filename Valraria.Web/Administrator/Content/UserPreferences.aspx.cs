/*
 * Edits one user's stored preferences across four tabbed sections: logging, formats, calendar and
 * hotlist, and the overview page. On the first request it loads the user named by the KEY query
 * string, localizes every caption and copies the user's settings into the controls. A missing or
 * unknown key sends the browser back to Users.aspx instead. Tab clicks switch the MultiView and
 * the subtitle. Save reloads the user, copies the control values back in the same groups, writes
 * the user through UserAccess.Update, then stores the overview-page settings through config
 * settings and returns to the list. hdfUserKey and hdfLastWorkingToIdx carry state between
 * postbacks.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;
using Valraria.Administrator;
using Valraria.Data;
using Valraria.Web.UI;
using System.Web.SessionState;

/// <summary>
/// CreateUserAccess, CreateGroupAccess, CreateColumnSetupAccess and LoginString are used
/// unqualified, so they come from MaxAdminContentPage. IRequiresSessionState gives the handler
/// session access, which Page_Load needs to fetch the string resource manager on every request.
/// </summary>
public class Content_UserPreferences : MaxAdminContentPage, IRequiresSessionState
{
    protected ScriptManager ScriptManagerUsers;
    protected Image SectionImage;
    protected Label SectionTitle;
    /// <summary>
    /// Holds the edited user's key across postbacks. btnSave_Click reloads the user by this value,
    /// and both redirects pass it back to Users.aspx as CurrentKey.
    /// </summary>
    protected HiddenField hdfUserKey;
    protected Label SectionSubTitle;
    protected Controls_PageTabs pgtTabs;
    protected Label Label16;
    protected ImageLinkButton btnLogSave;
    protected ImageLinkButton btnLogCancel;
    protected Label lblLogDocuments;
    protected Label lblLogOpportunities;
    protected Label lblLogLabels;
    protected Label lblLogEnvelopes;
    protected Label lblLogTimers;
    protected RadioButtonList rdlLogDocs;
    protected RadioButtonList rdlLogOpportunities;
    protected RadioButtonList rdlLogLabels;
    protected RadioButtonList rdlLogEnvelopes;
    protected RadioButtonList rdlLogTimers;
    protected Label lblLogSchTasks;
    protected Label lblLogComTasks;
    protected Label lblLogCSs;
    protected Label lblLogCampaigns;
    protected RadioButtonList rdlLogSchTasks;
    protected RadioButtonList rdlLogComTasks;
    protected RadioButtonList rdlLogCS;
    protected RadioButtonList rdlLogCampaigns;
    protected Label lblLogCalls;
    protected Label lblLogEmail;
    protected RadioButtonList rdlLogPhoneCalls;
    protected CheckBox chkLogViewOnHangup;
    protected RadioButtonList rdlLogEmail;
    protected View vueLogging;
    protected Label Label1;
    protected ImageLinkButton btnFormatInsert;
    protected ImageLinkButton btnFormatSave;
    protected ImageLinkButton btnFormatCancel;
    protected Label lblFormatDate;
    protected RadioButton rdoFormatDateLong;
    protected RadioButton rdoFormatDateShort;
    protected Label lblFormatAddr;
    protected TextBox txtFormatAddr;
    protected GridView gdvFormatFields;
    protected Panel panFormatFields;
    protected View vueFormat;
    protected Label Label2;
    protected ImageLinkButton btnCHSave;
    protected ImageLinkButton btnCHCancel;
    protected Label lblCHDefSettings;
    protected Label lblCHOptions;
    protected Label lblCHAlarmLead;
    protected TextBox txtCHAlarmLead;
    protected DropDownList ddlCHAleamLeadUnit;
    protected Label lblCHDefInterval;
    protected DropDownList ddlCHDefInterval;
    protected Label lblCHDefIntervalUnit;
    protected CheckBox chkCHSetAlarm;
    protected Label lblCHDefView;
    protected DropDownList ddlCHDefView;
    protected Label lblCHFirstDay;
    protected DropDownList ddlCHFirstDay;
    protected Label lblCHWorkingFrom;
    protected DropDownList ddlCHWorkingFrom;
    protected Label lblCHWorkingTo;
    protected DropDownList ddlCHWorkingTo;
    /// <summary>
    /// Remembers the last "working to" index that was later than "working from".
    /// ddlCHWorkingTo_SelectedIndexChanged uses it to put the selection back when an earlier or
    /// equal hour is picked.
    /// </summary>
    protected HiddenField hdfLastWorkingToIdx;
    protected CheckBox chkCHNoConflictChecking;
    protected CheckBox chkCHNoAlarms;
    protected CheckBox chkCHEditUserApp;
    protected CheckBox chkCHNoDispHolidays;
    protected CheckBox chkCHCarryOn;
    protected CheckBox chkCHShowNonWorkDays;
    protected CheckBox chkCHSuppressFollowUp;
    protected CheckBox chkCHIncAbEntries;
    protected Label lblCHEmailAppNoti;
    protected DropDownList ddlCHEmailNotification;
    protected Label lblCHAccessCalendar;
    protected Label lblCHFullCal;
    protected DropDownList ddlCHFullCal;
    protected Label lblCHReadCal;
    protected DropDownList ddlCHReadCal;
    protected Label lblCHAccessHotlist;
    protected Label lblCHFullHot;
    protected DropDownList ddlCHFullHot;
    protected Label lblCHReadHot;
    protected DropDownList ddlCHReadHot;
    protected Label lblCHWorkdays;
    protected CheckBox chkCHSunday;
    protected CheckBox chkCHMonday;
    protected CheckBox chkCHTuesday;
    protected CheckBox chkCHWednesday;
    protected CheckBox chkCHThursday;
    protected CheckBox chkCHFriday;
    protected CheckBox chkCHSaturday;
    protected View vueCalendarHotlist;
    protected Label Label3;
    protected ImageLinkButton btnTransSave;
    protected ImageLinkButton btnTransCancel;
    protected View vueTransfer;
    protected Label Label4;
    protected ImageLinkButton btnOverSave;
    protected ImageLinkButton btnOverCancel;
    protected Label lblStarup;
    protected CheckBox chkGoToMWD;
    protected DropDownList ddlGoToMWD;
    protected Label lblOptions;
    protected CheckBox chkShowDashboards;
    protected CheckBox chkShowTasksAndAppts;
    protected CheckBox chkShowAnnouncements;
    protected View vueOverview;
    protected MultiView mtvPreferences;
    protected Label lblErrMsg;
    protected UpdatePanel UpdatePanel1;

    /// <summary>
    /// Fetched from session at the start of every Page_Load, before any method that reads localized
    /// text. Every lookup passes -1 as its first argument.
    /// </summary>
    private StrResourceMgr m_StrResMgr;

    public Content_UserPreferences()
    {
    }

	/// <summary>
	/// Called only on the first load. Radio and dropdown items are addressed by position, so the
	/// item count and order in the markup must match the indexes used here, or an index beyond the
	/// list throws.
	/// </summary>
	private void SetInterfaceStrings()
	{       
		SectionTitle.Text = m_StrResMgr.GetString(-1, "GEN_USER_SECTION_TITLE");
		SectionSubTitle.Text = m_StrResMgr.GetString(-1, "GEN_USER_PREF_SECTION_HEADER");

        btnLogSave.Text = m_StrResMgr.GetString(-1, "GEN_BTN_SAVE");
        btnLogCancel.Text = m_StrResMgr.GetString(-1, "GEN_BTN_CANCEL");
        lblLogDocuments.Text = m_StrResMgr.GetString(-1, "GEN_USER_PREF_DOC");
        lblLogOpportunities.Text = m_StrResMgr.GetString(-1, "GEN_USER_PREF_OPP");
        lblLogLabels.Text = m_StrResMgr.GetString(-1, "GEN_USER_PREF_LBL");
        lblLogEnvelopes.Text = m_StrResMgr.GetString(-1, "GEN_USER_PREF_ENV");
        lblLogTimers.Text = m_StrResMgr.GetString(-1, "GEN_USER_PREF_TIMER");
        lblLogSchTasks.Text = m_StrResMgr.GetString(-1, "GEN_USER_PREF_SCHE_TASK");
        lblLogComTasks.Text = m_StrResMgr.GetString(-1, "GEN_USER_PREF_COMP_TASK");
        lblLogCSs.Text = m_StrResMgr.GetString(-1, "GEN_USER_PREF_CS");
        lblLogCampaigns.Text = m_StrResMgr.GetString(-1, "GEN_USER_PREF_CAMP");
        lblLogCalls.Text = m_StrResMgr.GetString(-1, "GEN_USER_PREF_PHONECALL");
        lblLogEmail.Text = m_StrResMgr.GetString(-1, "GEN_USER_PREF_EMAIL");
        // checkbox
        chkLogViewOnHangup.Text = m_StrResMgr.GetString(-1, "GEN_USER_PREF_VIEW_RESULT_TBL");

        btnFormatInsert.Text = m_StrResMgr.GetString(-1, "GEN_USER_PREF_INSERT");
        btnFormatSave.Text = m_StrResMgr.GetString(-1, "GEN_BTN_SAVE");
        btnFormatCancel.Text = m_StrResMgr.GetString(-1, "GEN_BTN_CANCEL");
        lblFormatDate.Text = m_StrResMgr.GetString(-1, "GEN_USER_PREF_DATE_FORMAT");
        rdoFormatDateLong.Text = m_StrResMgr.GetString(-1, "GEN_USER_PREF_LONG_FORMAT");
        rdoFormatDateShort.Text = m_StrResMgr.GetString(-1, "GEN_USER_PREF_SHORT_FORMAT");
        lblFormatAddr.Text = m_StrResMgr.GetString(-1, "GEN_USER_PREF_ADDR_FORMAT");
		btnCHSave.Text = m_StrResMgr.GetString(-1, "GEN_BTN_SAVE");
		btnCHCancel.Text = m_StrResMgr.GetString(-1, "GEN_BTN_CANCEL");
        lblCHDefSettings.Text = m_StrResMgr.GetString(-1, "GEN_USER_PREF_DEFAULT_SETTING");
        lblCHOptions.Text = m_StrResMgr.GetString(-1, "GEN_USER_PREF_OPTIONS");
        lblCHAlarmLead.Text = m_StrResMgr.GetString(-1, "FLD_PREF_CAL_ALARM_LEAD_TIME");
        lblCHDefInterval.Text = m_StrResMgr.GetString(-1, "FLD_PREF_CAL_DEFAULT_INTERVAL");
        lblCHDefIntervalUnit.Text = m_StrResMgr.GetString(-1, "FLD_PREF_CAL_DEFAULT_INTERVAL_UNIT");
        chkCHSetAlarm.Text = m_StrResMgr.GetString(-1, "GEN_PREF_ALARM_ON");
        lblCHDefView.Text = m_StrResMgr.GetString(-1, "FLD_PREF_CAL_DEFAULT_VIEW");
        lblCHFirstDay.Text = m_StrResMgr.GetString(-1, "FLD_PREF_CAL_FIRST_DAY_MONTHLY_VIEW");
        lblCHWorkingFrom.Text = m_StrResMgr.GetString(-1, "FLD_PREF_CAL_WORKING_HR_FROM");
        lblCHWorkingTo.Text = m_StrResMgr.GetString(-1, "FLD_PREF_CAL_WORKING_HR_TO");
        chkCHNoConflictChecking.Text = m_StrResMgr.GetString(-1, "GEN_PREF_IGNORE_CONFLICT_CHECKING");
        chkCHNoAlarms.Text = m_StrResMgr.GetString(-1, "GEN_PREF_IGNORE_ALARM_NOTIFY");
        chkCHEditUserApp.Text = m_StrResMgr.GetString(-1, "GEN_PREF_ADD_MODIFY_MULTI_USER_APPT");
        chkCHNoDispHolidays.Text = m_StrResMgr.GetString(-1, "GEN_PREF_DONT_DISPLAY_HOLIDAY");
        chkCHCarryOn.Text = m_StrResMgr.GetString(-1, "GEN_PREF_CAL_CARRY_FORWARD");
        chkCHShowNonWorkDays.Text = m_StrResMgr.GetString(-1, "GEN_PREF_CAL_SHOW_NON_WORK_DAYS");
        chkCHSuppressFollowUp.Text = m_StrResMgr.GetString(-1, "GEN_PREF_CAL_SUPPRESS");
        chkCHIncAbEntries.Text = m_StrResMgr.GetString(-1, "GEN_PREF_CAL_INCABS");
        lblCHEmailAppNoti.Text = m_StrResMgr.GetString(-1, "GEN_PREF_EMAIL_APPT_NOTIFICATION");
        lblCHAccessCalendar.Text = m_StrResMgr.GetString(-1, "GEN_PREF_ACCESS_TO_CAL");
        lblCHFullCal.Text = m_StrResMgr.GetString(-1, "GEN_PREF_FULL_ACCESS");
        lblCHReadCal.Text = m_StrResMgr.GetString(-1, "GEN_PREF_READ_ACCESS");
        lblCHAccessHotlist.Text = m_StrResMgr.GetString(-1, "GEN_PREF_ACCESS_TO_HOTLIST");
        lblCHFullHot.Text = m_StrResMgr.GetString(-1, "GEN_PREF_FULL_ACCESS");
        lblCHReadHot.Text = m_StrResMgr.GetString(-1, "GEN_PREF_READ_ACCESS");
        lblCHWorkdays.Text = m_StrResMgr.GetString(-1, "GEN_PREF_WORK_DAYS");
        chkCHSunday.Text = m_StrResMgr.GetString(-1, "GEN_PREF_SUNDAY");
        chkCHMonday.Text = m_StrResMgr.GetString(-1, "GEN_PREF_MONDAY");
        chkCHTuesday.Text = m_StrResMgr.GetString(-1, "GEN_PREF_TUESDAY");
        chkCHWednesday.Text = m_StrResMgr.GetString(-1, "GEN_PREF_WEDNESDAY");
        chkCHThursday.Text = m_StrResMgr.GetString(-1, "GEN_PREF_THURSDAY");
        chkCHFriday.Text = m_StrResMgr.GetString(-1, "GEN_PREF_FRIDAY");
        chkCHSaturday.Text = m_StrResMgr.GetString(-1, "GEN_PREF_SATURDAY");

        btnTransSave.Text = m_StrResMgr.GetString(-1, "GEN_BTN_SAVE");
        btnTransCancel.Text = m_StrResMgr.GetString(-1, "GEN_BTN_CANCEL");

        btnOverSave.Text = m_StrResMgr.GetString(-1, "GEN_BTN_SAVE");
        btnOverCancel.Text = m_StrResMgr.GetString(-1, "GEN_BTN_CANCEL");

        // The logging choices are captioned by position: 0 none, 1 notes, 2 journal, 3 both. These
        // are the same positions GetLoggingIndex produces and GetTabData_Logging reads back. The
        // campaign list is captioned only at positions 0 and 1.
        rdlLogDocs.Items[0].Text = rdlLogOpportunities.Items[0].Text = rdlLogLabels.Items[0].Text =
            rdlLogEnvelopes.Items[0].Text = rdlLogTimers.Items[0].Text = 
            rdlLogSchTasks.Items[0].Text = rdlLogComTasks.Items[0].Text = rdlLogCS.Items[0].Text =
            rdlLogCampaigns.Items[0].Text = rdlLogPhoneCalls.Items[0].Text = rdlLogEmail.Items[0].Text =
            m_StrResMgr.GetString(-1, "GEN_PREF_LOGGING_NONE");
        rdlLogDocs.Items[1].Text = rdlLogOpportunities.Items[1].Text = rdlLogLabels.Items[1].Text =
            rdlLogEnvelopes.Items[1].Text = rdlLogTimers.Items[1].Text =
            rdlLogSchTasks.Items[1].Text = rdlLogComTasks.Items[1].Text = rdlLogCS.Items[1].Text =
            rdlLogCampaigns.Items[1].Text = rdlLogEmail.Items[1].Text = 
            m_StrResMgr.GetString(-1, "GEN_PREF_LOGGING_NOTES");
        // For phone calls, position 1 maps to PhoneCallsToNoteAndPhoneLog, so it gets its own
        // caption instead of the shared notes text.
        rdlLogPhoneCalls.Items[1].Text = m_StrResMgr.GetString(-1, "GEN_PREF_LOGGING_NOTES_PHONE");
        rdlLogDocs.Items[2].Text = rdlLogOpportunities.Items[2].Text = rdlLogLabels.Items[2].Text =
            rdlLogEnvelopes.Items[2].Text = rdlLogTimers.Items[2].Text =
            rdlLogSchTasks.Items[2].Text = rdlLogComTasks.Items[2].Text = rdlLogCS.Items[2].Text =
            rdlLogPhoneCalls.Items[2].Text = rdlLogEmail.Items[2].Text = 
            m_StrResMgr.GetString(-1, "GEN_PREF_LOGGING_JOURNAL");
        rdlLogDocs.Items[3].Text = rdlLogOpportunities.Items[3].Text = rdlLogLabels.Items[3].Text =
            rdlLogEnvelopes.Items[3].Text = rdlLogTimers.Items[3].Text =
            rdlLogSchTasks.Items[3].Text = rdlLogComTasks.Items[3].Text = rdlLogCS.Items[3].Text =
            rdlLogPhoneCalls.Items[3].Text = rdlLogEmail.Items[3].Text = 
            m_StrResMgr.GetString(-1, "GEN_PREF_LOGGING_BOTH");

        // The selected position is stored directly as DefaultAlarmLeadUnits, so reordering these
        // items would change the meaning of saved values.
        ddlCHAleamLeadUnit.Items[0].Text = m_StrResMgr.GetString(-1, "GEN_PREF_MINS");
        ddlCHAleamLeadUnit.Items[1].Text = m_StrResMgr.GetString(-1, "GEN_PREF_HOURS");
        ddlCHAleamLeadUnit.Items[2].Text = m_StrResMgr.GetString(-1, "GEN_PREF_DAYS");
        ddlCHAleamLeadUnit.Items[3].Text = m_StrResMgr.GetString(-1, "GEN_PREF_WEEKS");

        // The selected position is saved as DefaultCalendarView, so these four positions must stay
        // in this order.
        ddlCHDefView.Items[0].Text = m_StrResMgr.GetString(-1, "MNU_PREF_MONTHLY");
        ddlCHDefView.Items[1].Text = m_StrResMgr.GetString(-1, "MNU_PREF_DAILY");
        ddlCHDefView.Items[2].Text = m_StrResMgr.GetString(-1, "MNU_PREF_WEEKLY");
        ddlCHDefView.Items[3].Text = m_StrResMgr.GetString(-1, "MNU_PREF_WEEKLY_LIST");

        // Position 0 is Sunday through position 6 Saturday, and the index is stored as
        // StartOfWeekDay.
        ddlCHFirstDay.Items[0].Text = m_StrResMgr.GetString(-1, "GEN_PREF_SUNDAY");
        ddlCHFirstDay.Items[1].Text = m_StrResMgr.GetString(-1, "GEN_PREF_MONDAY");
        ddlCHFirstDay.Items[2].Text = m_StrResMgr.GetString(-1, "GEN_PREF_TUESDAY");
        ddlCHFirstDay.Items[3].Text = m_StrResMgr.GetString(-1, "GEN_PREF_WEDNESDAY");
        ddlCHFirstDay.Items[4].Text = m_StrResMgr.GetString(-1, "GEN_PREF_THURSDAY");
        ddlCHFirstDay.Items[5].Text = m_StrResMgr.GetString(-1, "GEN_PREF_FRIDAY");
        ddlCHFirstDay.Items[6].Text = m_StrResMgr.GetString(-1, "GEN_PREF_SATURDAY");
        lblStarup.Text = m_StrResMgr.GetString(-1, "GEN_PREF_OVERVIEWPAGE_STARTUP");
        chkGoToMWD.Text = m_StrResMgr.GetString(-1, "GEN_PREF_OVERVIEWPAGE_GO_TO_MWD");
        lblOptions.Text = m_StrResMgr.GetString(-1, "GEN_PREF_OVERVIEWPAGE_OPTIONS");
        chkShowDashboards.Text = m_StrResMgr.GetString(-1, "GEN_PREF_OVERVIEWPAGE_SHOW_DASHBOARDS");
        chkShowTasksAndAppts.Text = m_StrResMgr.GetString(-1, "GEN_PREF_OVERVIEWPAGE_SHOW_TASKS_AND_APPTS");
        chkShowAnnouncements.Text = m_StrResMgr.GetString(-1, "GEN_PREF_OVERVIEWPAGE_SHOW_COMPANY_ANNOUNCEMENTS");
	}

    /// <summary>
    /// Resources and the master title are set on every request. Loading the user and filling the
    /// tabs happens only on the first request. SetReadAccess runs on every request.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
		// If the session holds no resource manager, the cast yields null and the GetString call
		// below throws a NullReferenceException.
		m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
		((LeftPanelMenu)Master).SetTitle(m_StrResMgr.GetString(-1, "GEN_TITLE_USERPREF"));

        if (!IsPostBack)
        {
            SetInterfaceStrings();
            InitPageTabs();
            User user = null;
            // The key is taken as it stands from the query string and validated by loading the
            // user. An unknown key is cleared, so the redirect below does not send it back.
            if (null != Request.QueryString["KEY"])
            {
                hdfUserKey.Value = Request.QueryString["KEY"];

                UserAccess access = CreateUserAccess();
                user = access.GetUser(hdfUserKey.Value);

                if (null == user)
                {
                    hdfUserKey.Value = "";
                }
            }
            if (null == user)
            {
                // Response.Redirect(string) ends the response, so the InitTab calls below only
                // ever run with a loaded user.
                Response.Redirect("Users.aspx?CID=user&CurrentKey=" + hdfUserKey.Value);
            }
            // InitTab_CalendarHotlist must run before SetReadAccess at the end of Page_Load,
            // because SetReadAccess reads the selected items of the access dropdowns that it
            // fills.
            InitTab_Logging(user);
            InitTab_Format(user);
            InitTab_CalendarHotlist(user);
            InitTab_OverviewPage(user);
            // Sets the same subtitle pgtTabs_TabClicked uses for the Logging tab.
            SectionSubTitle.Text = m_StrResMgr.GetString(-1, "GEN_USER_PREF_SECTION_LOG");
        }

        // Also runs on postbacks. It re-attaches the onchange handlers and recomputes the read
        // lists' enabled state from the current full-access selection.
        SetReadAccess();
    }

    /*
        disable the readcalendar and readhotlist dropdown if fullcalendar is all users 
        or fullhotlist is all users respectively. and enable them otherwise.
    */
    private void SetReadAccess()
    {
        // Passes both client IDs to the client-side controlReadAccess function, so the browser can
        // toggle the read list when the full-access choice changes. The server-side checks below
        // set the starting state.
        string scriptCal = "controlReadAccess('" + ddlCHFullCal.ClientID + "','" + ddlCHReadCal.ClientID + "');";
        ddlCHFullCal.Attributes.Add("onchange", scriptCal);

        string scriptHot = "controlReadAccess('" + ddlCHFullHot.ClientID + "','" + ddlCHReadHot.ClientID + "');";
        ddlCHFullHot.Attributes.Add("onchange", scriptHot);

        // Compares the display text, uppercased, not the value. For example, an item shown as "All
        // users" becomes "ALL USERS" and disables the read list.
        if (ddlCHFullCal.SelectedItem.Text.ToUpper().Equals("ALL USERS"))
        {
            ddlCHReadCal.Enabled = false;
        }
        else 
        {
            ddlCHReadCal.Enabled = true;
        }

        if (ddlCHFullHot.SelectedItem.Text.ToUpper().Equals("ALL USERS"))
        {
            ddlCHReadHot.Enabled = false;
        }
        else 
        {
            ddlCHReadHot.Enabled = true;
        }
    }

    /// <summary>
    /// The first argument is the tab id that pgtTabs_TabClicked compares against; the second is the
    /// localized caption.
    /// </summary>
    private void InitPageTabs()
    {
        pgtTabs.Tabs.Add("Logging", m_StrResMgr.GetString(-1, "GEN_PREF_LOGGING"));
        pgtTabs.Tabs.Add("Format", m_StrResMgr.GetString(-1, "GEN_PREF_FORMAT"));
        pgtTabs.Tabs.Add("Calendar/Hotlist", m_StrResMgr.GetString(-1, "GEN_PREF_CALHOTLIST"));
        pgtTabs.Tabs.Add("OverviewPage", m_StrResMgr.GetString(-1, "GEN_PREF_OVERVIEWPAGE"));
    }

    /// <summary>
    /// Each known tab id selects one view and its subtitle. An id that matches no branch leaves
    /// both unchanged.
    /// </summary>
    protected void pgtTabs_TabClicked(object sender, Controls_PageTabs.Tab tab)
    {
        if (tab.Id == "Logging")
        {
            mtvPreferences.SetActiveView(vueLogging);
            SectionSubTitle.Text = m_StrResMgr.GetString(-1, "GEN_USER_PREF_SECTION_LOG");
        }
        else if (tab.Id == "Format")
        {
            mtvPreferences.SetActiveView(vueFormat);
            SectionSubTitle.Text = m_StrResMgr.GetString(-1, "GEN_USER_PREF_SECTION_FORMAT");
        }
        else if (tab.Id == "Calendar/Hotlist")
        {
            mtvPreferences.SetActiveView(vueCalendarHotlist);
            SectionSubTitle.Text = m_StrResMgr.GetString(-1, "GEN_USER_PREF_SECTION_CAL");
        }
        else if (tab.Id == "Transfer")
        {
            mtvPreferences.SetActiveView(vueTransfer);
            SectionSubTitle.Text = m_StrResMgr.GetString(-1, "GEN_USER_PREF_SECTION_TRANSFER");
        }
        else if (tab.Id == "OverviewPage")
        {
            mtvPreferences.SetActiveView(vueOverview);
            SectionSubTitle.Text = m_StrResMgr.GetString(-1, "GEN_USER_PREF_SECTION_OVERVIEW");
        }
    }

#region Logging

    /// <summary>
    /// Each pair of note and journal flags collapses into one radio index through GetLoggingIndex.
    /// Campaigns have only a note flag, and phone calls use the note-and-phone-log flag as their
    /// note side.
    /// </summary>
    private void InitTab_Logging(User user)
    {
        rdlLogDocs.SelectedIndex = GetLoggingIndex(user.Logging.LettersToNote.Value, user.Logging.LettersToJournal.Value);
        rdlLogOpportunities.SelectedIndex = GetLoggingIndex(user.Logging.OpportunitiesToNote.Value, user.Logging.OpportunitiesToJournal.Value);
        rdlLogLabels.SelectedIndex = GetLoggingIndex(user.Logging.LabelsToNote.Value, user.Logging.LabelsToJournal.Value);
        rdlLogEnvelopes.SelectedIndex = GetLoggingIndex(user.Logging.EnvelopesToNote.Value, user.Logging.EnvelopesToJournal.Value);
        rdlLogTimers.SelectedIndex = GetLoggingIndex(user.Logging.TimersToNote.Value, user.Logging.TimersToJournal.Value);
        rdlLogSchTasks.SelectedIndex = GetLoggingIndex(user.Logging.ScheduleTaskToNote.Value, user.Logging.ScheduleTaskToJournal.Value);
        rdlLogComTasks.SelectedIndex = GetLoggingIndex(user.Logging.CompleteTaskToNote.Value, user.Logging.CompleteTaskToJournal.Value);
        rdlLogCS.SelectedIndex = GetLoggingIndex(user.Logging.CSCaseToNote.Value, user.Logging.CSCaseToJournal.Value);
        // Campaigns map directly: a true note flag selects position 1, false selects position 0.
        rdlLogCampaigns.SelectedIndex = user.Logging.CampaignsToNote.Value == true ? 1 : 0;
        rdlLogPhoneCalls.SelectedIndex = GetLoggingIndex(user.Logging.PhoneCallsToNoteAndPhoneLog.Value, user.Logging.PhoneCallsToJournal.Value);
        chkLogViewOnHangup.Checked = user.Logging.ViewResultOnHangUp.Value;
        rdlLogEmail.SelectedIndex = GetLoggingIndex(user.Logging.EmailToNote.Value, user.Logging.EmailToJournal.Value);
    }

    /// <summary>
    /// Encodes two flags as a radio position. For example, notes true and journal false gives 1,
    /// notes false and journal true gives 2, and both true gives 3.
    /// </summary>
    private int GetLoggingIndex(bool toNotes, bool toJournal)
    {
        if (!toNotes && !toJournal)
        {
            return 0;
        }
        else if (toNotes && !toJournal)
        {
            return 1;
        }
        else if (!toNotes && toJournal)
        {
            return 2;
        }
        else if (toNotes && toJournal)
        {
            return 3;
        }
        else
        {
            return 0;
        }
    }

    /// <summary>
    /// Reverses GetLoggingIndex: position 1 or 3 sets the note flag, and 2 or 3 sets the journal
    /// flag. For example, 3 sets both to true. 0, or -1 when nothing is selected, sets both to
    /// false.
    /// </summary>
    private void GetTabData_Logging(User user)
    {
        user.Logging.LettersToNote.Value = ((rdlLogDocs.SelectedIndex == 1 ||
            rdlLogDocs.SelectedIndex == 3) ? true : false);
        user.Logging.LettersToJournal.Value = ((rdlLogDocs.SelectedIndex == 2 ||
            rdlLogDocs.SelectedIndex == 3) ? true : false);
        user.Logging.OpportunitiesToNote.Value = ((rdlLogOpportunities.SelectedIndex == 1 ||
            rdlLogOpportunities.SelectedIndex == 3) ? true : false);
        user.Logging.OpportunitiesToJournal.Value = ((rdlLogOpportunities.SelectedIndex == 2 ||
            rdlLogOpportunities.SelectedIndex == 3) ? true : false);
        user.Logging.LabelsToNote.Value = ((rdlLogLabels.SelectedIndex == 1 ||
            rdlLogLabels.SelectedIndex == 3) ? true : false);
        user.Logging.LabelsToJournal.Value = ((rdlLogLabels.SelectedIndex == 2 ||
            rdlLogLabels.SelectedIndex == 3) ? true : false);
        user.Logging.EnvelopesToNote.Value = ((rdlLogEnvelopes.SelectedIndex == 1 ||
            rdlLogEnvelopes.SelectedIndex == 3) ? true : false);
        user.Logging.EnvelopesToJournal.Value = ((rdlLogEnvelopes.SelectedIndex == 2 ||
            rdlLogEnvelopes.SelectedIndex == 3) ? true : false);
        user.Logging.TimersToNote.Value = ((rdlLogTimers.SelectedIndex == 1 ||
            rdlLogTimers.SelectedIndex == 3) ? true : false);
        user.Logging.TimersToJournal.Value = ((rdlLogTimers.SelectedIndex == 2 ||
            rdlLogTimers.SelectedIndex == 3) ? true : false);
        user.Logging.ScheduleTaskToNote.Value = ((rdlLogSchTasks.SelectedIndex == 1 ||
            rdlLogSchTasks.SelectedIndex == 3) ? true : false);
        user.Logging.ScheduleTaskToJournal.Value = ((rdlLogSchTasks.SelectedIndex == 2 ||
            rdlLogSchTasks.SelectedIndex == 3) ? true : false);
        user.Logging.CompleteTaskToNote.Value = ((rdlLogComTasks.SelectedIndex == 1 ||
            rdlLogComTasks.SelectedIndex == 3) ? true : false);
        user.Logging.CompleteTaskToJournal.Value = ((rdlLogComTasks.SelectedIndex == 2 ||
            rdlLogComTasks.SelectedIndex == 3) ? true : false);
        user.Logging.CSCaseToNote.Value = ((rdlLogCS.SelectedIndex == 1 ||
            rdlLogCS.SelectedIndex == 3) ? true : false);
        user.Logging.CSCaseToJournal.Value = ((rdlLogCS.SelectedIndex == 2 ||
            rdlLogCS.SelectedIndex == 3) ? true : false);
        user.Logging.CampaignsToNote.Value = ((rdlLogCampaigns.SelectedIndex == 1 ||
            rdlLogCampaigns.SelectedIndex == 3) ? true : false);
        user.Logging.PhoneCallsToNoteAndPhoneLog.Value = ((rdlLogPhoneCalls.SelectedIndex == 1 ||
            rdlLogPhoneCalls.SelectedIndex == 3) ? true : false);
        user.Logging.PhoneCallsToJournal.Value = ((rdlLogPhoneCalls.SelectedIndex == 2 ||
            rdlLogPhoneCalls.SelectedIndex == 3) ? true : false);
        // The hang-up option is a plain checkbox and is copied straight across.
        user.Logging.ViewResultOnHangUp.Value = chkLogViewOnHangup.Checked;
        user.Logging.EmailToNote.Value = ((rdlLogEmail.SelectedIndex == 1 ||
            rdlLogEmail.SelectedIndex == 3) ? true : false);
        user.Logging.EmailToJournal.Value = ((rdlLogEmail.SelectedIndex == 2 ||
            rdlLogEmail.SelectedIndex == 3) ? true : false);
    }

#endregion

#region Format
    private void InitTab_Format(User user)
    {
        // The stored flag decides which of the two radios starts checked.
        if (user.Calendar.UseShortDateFormat.Value)
        {
            rdoFormatDateShort.Checked = true;
        }
        else
        {
            rdoFormatDateLong.Checked = true;
        }

        txtFormatAddr.Text = user.Calendar.AddressFormat.Value;

        btnFormatInsert.Enabled = false;
    }

    /// <summary>
    /// The long format is not stored separately: the flag is true only when the short radio is
    /// checked.
    /// </summary>
    private void GetTabData_Format(User user)
    {
        user.Calendar.UseShortDateFormat.Value = rdoFormatDateShort.Checked;
        user.Calendar.AddressFormat.Value = txtFormatAddr.Text;
    }
    
#endregion

#region CalendarHotList

    /// <summary>
    /// Fills the four access dropdowns from option lists, then copies the calendar settings. The
    /// dropdowns must be filled before GetAccessDdlCtlSelectedIndex searches them for the stored
    /// keys.
    /// </summary>
    private void InitTab_CalendarHotlist(User user)
    {
        ColumnSetupAccess access = CreateColumnSetupAccess();
        //define specific grids for none and all users
        DataTable dt = access.ReadUserView("", "", 0, "");
        DataRow newRow = dt.NewRow();
        newRow["KEY"] = "#";
        newRow["DATA0002"] = "None";
        dt.Rows.InsertAt(newRow, 0);
        newRow = dt.NewRow();
        newRow["KEY"] = "*";
        newRow["DATA0002"] = "All users";
        dt.Rows.InsertAt(newRow, 1);
        //get system groups
        GroupAccess ga = CreateGroupAccess();
        GroupList grps = ga.GetSystemGroupList();        
        foreach (Group g in grps)
        {
            DataRow row = dt.NewRow();
            row["KEY"] = g.Key;
            row["DATA0002"] = "[" + g.Name.Value + "]";
            dt.Rows.Add(row);
        }
        OptionAccess optAccess = ABMaster.CreateOptionAccess(LoginString);
        // Tells the option reader which user is being edited before it reads the four lists.
        optAccess.SetSelectedUserInAdmin(user);
        OptionList modList = optAccess.ReadList(user.Calendar.UserModify,true);
        OptionList busyList = optAccess.ReadList(user.Calendar.UserBusy, true);
        OptionList hmodList = optAccess.ReadList(user.Calendar.HotlistUserModify, true);
        OptionList hbusyList = optAccess.ReadList(user.Calendar.HotlistUserBusy, true);
        int tt;
        // The same index tt reads all four lists, so each must have at least as many entries as
        // modList. A special user found in modList skips that position in all four dropdowns.
        for(tt=0;tt<modList.Count;tt++)
        {
            if (!IsSpecialUser(modList[tt].FieldValue))
            {
                ddlCHFullCal.Items.Add(new ListItem(modList[tt].DisplayValue, modList[tt].FieldValue));
                ddlCHReadCal.Items.Add(new ListItem(busyList[tt].DisplayValue, busyList[tt].FieldValue));
                ddlCHFullHot.Items.Add(new ListItem(hmodList[tt].DisplayValue, hmodList[tt].FieldValue));
                ddlCHReadHot.Items.Add(new ListItem(hbusyList[tt].DisplayValue, hbusyList[tt].FieldValue));
            }
        }

        // Stored integers are used directly as list positions for the unit, view, first day,
        // working hours and email notification lists.
        txtCHAlarmLead.Text = user.Calendar.DefaultAlarmLeadValue.Value.ToString();
        ddlCHAleamLeadUnit.SelectedIndex =  user.Calendar.DefaultAlarmLeadUnits.Value;
        // Setting Text on a list control selects the item whose value equals the stored minutes.
        ddlCHDefInterval.Text = user.Calendar.IntervalMinutes.Value.ToString();
        // The integer flag maps 0 to unchecked and any other value to checked.
        // GetTabData_CalendarHotlist writes it back as 1 or 0, as it does for the other integer
        // flags.
        chkCHSetAlarm.Checked = user.Calendar.DefaultAlarmOn.Value == 0 ? false : true;
        ddlCHDefView.SelectedIndex = user.Calendar.DefaultCalendarView.Value;
        ddlCHFirstDay.SelectedIndex = user.Calendar.StartOfWeekDay.Value;
        ddlCHWorkingFrom.SelectedIndex = user.Calendar.WorkingHoursFrom.Value;
        ddlCHWorkingTo.SelectedIndex = user.Calendar.WorkingHoursTo.Value;
        // Seeds the last valid "to" index that ddlCHWorkingTo_SelectedIndexChanged reverts to.
        hdfLastWorkingToIdx.Value = ddlCHWorkingTo.SelectedIndex.ToString();
        chkCHNoConflictChecking.Checked = user.Calendar.IgnoreConflictChecking.Value == 0 ? false : true;
        chkCHNoAlarms.Checked = user.Calendar.IgnoreAllAlarmsAndNotifications.Value;
        chkCHEditUserApp.Checked = user.Calendar.AddModifyMultiUserAppointments.Value;
        chkCHNoDispHolidays.Checked = user.Calendar.IgnoreHolidays.Value == 0 ? false : true;
        chkCHCarryOn.Checked = user.Calendar.ForwardUnfinished.Value == 0 ? false : true;
        chkCHShowNonWorkDays.Checked = user.Calendar.ShowNonWorkDays.Value;
        chkCHSuppressFollowUp.Checked = user.Calendar.SuppressFollowUp.Value;
        chkCHIncAbEntries.Checked = user.Calendar.IncludeAbsInEmailReminders.Value;
        ddlCHEmailNotification.SelectedIndex = user.Calendar.EmailAppointmentNotification.Value;
        // Each access list selects the stored key through GetAccessDdlCtlSelectedIndex, which may
        // append an item for a key not already listed.
        ddlCHFullCal.SelectedIndex = GetAccessDdlCtlSelectedIndex(ddlCHFullCal, user.Calendar.UserModify.Value);
        ddlCHReadCal.SelectedIndex = GetAccessDdlCtlSelectedIndex(ddlCHReadCal, user.Calendar.UserBusy.Value);
        ddlCHFullHot.SelectedIndex = GetAccessDdlCtlSelectedIndex(ddlCHFullHot, user.Calendar.HotlistUserModify.Value);
        ddlCHReadHot.SelectedIndex = GetAccessDdlCtlSelectedIndex(ddlCHReadHot, user.Calendar.HotlistUserBusy.Value);
        chkCHSunday.Checked = user.Calendar.WorkSunday.Value;
        chkCHMonday.Checked = user.Calendar.WorkMonday.Value;
        chkCHTuesday.Checked = user.Calendar.WorkTuesday.Value;
        chkCHWednesday.Checked = user.Calendar.WorkWednesday.Value;
        chkCHThursday.Checked = user.Calendar.WorkThursday.Value;
        chkCHFriday.Checked = user.Calendar.WorkFriday.Value;
        chkCHSaturday.Checked = user.Calendar.WorkSaturday.Value;
    }

    /// <summary>
    /// Returns true when the key exactly matches the key derived from either the WEBUSER or the
    /// EMAILUSER id. A null key compares as greater and returns false.
    /// </summary>
    private bool IsSpecialUser(string userKey)
    {
        return Valraria.Data.User.GetUserKeyFromId("WEBUSER").CompareTo(userKey) == 0 ||
            0 == Valraria.Data.User.GetUserKeyFromId("EMAILUSER").CompareTo(userKey);
    }

    /// <summary>
    /// Returns 0 for null or "#" and 1 for "*", which relies on those two entries sitting at
    /// positions 0 and 1 of the list. Any other key is searched for and, if absent, appended.
    /// </summary>
    private int GetAccessDdlCtlSelectedIndex(DropDownList ddlCtl, string keyValue)
    {
        //select value
        if (keyValue == null || keyValue == "#")
        {
            return 0;
        }
        else if (keyValue == "*")
        {
            return 1;
        }

        int result = 0;
        //look for it in the list
        bool foundIt = false;
        // The first item whose value equals the key wins, and the comparison is case-sensitive.
        for (int k = 0; k < ddlCtl.Items.Count; k++)
        {
            if (ddlCtl.Items[k].Value == keyValue)
            {
                result = k;
                foundIt = true;
                break;
            }
        }

        //add the item otherwise
        if (!foundIt)
        {
            UserAccess userAccess = CreateUserAccess();
            Valraria.Data.UserList userList = null;
            try
            {
                // Any exception from the user lookup is treated as no match and falls through to
                // the group lookup.
                userList = userAccess.ReadList("KEY(" + keyValue + ")");
            }
            catch (System.Exception)
            {
                userList = new Valraria.Data.UserList();
            }
            if (userList.Count > 0)
            {
                ListItem addItem = new ListItem(userList[0].DisplayName, userList[0].Key);
                ddlCtl.Items.Add(addItem);
                // The appended item is the last one, so IndexOf returns Items.Count - 1.
                result = ddlCtl.Items.IndexOf(addItem);
            }
            else
            {
                GroupAccess groupAccess = CreateGroupAccess();
                GroupList grp = groupAccess.ReadList(MxSearchString.MakeKEY(keyValue));
                if (grp.Count > 0)
                {
                    ListItem addItem = new ListItem("[" + grp[0].Name.Value + "]", grp[0].Key);
                    ddlCtl.Items.Add(addItem);
                    result = ddlCtl.Items.IndexOf(addItem);
                }
                else
                {
                    // When the key matches neither a user nor a group, the raw key stays as the
                    // item value and only the display name is composed.
                    string displayName = Valraria.Data.User.ComposeDeletedUserDisplayName(keyValue);
                    ListItem addItem = new ListItem(displayName, keyValue);
                    ddlCtl.Items.Add(addItem);
                    result = ddlCtl.Items.IndexOf(addItem);
                }
            }
        }
        return result;

    }

    /// <summary>
    /// Alarm lead is parsed and range-checked before any calendar field is written. A bad value
    /// throws and leaves user.Calendar untouched.
    /// </summary>
    private void GetTabData_CalendarHotlist(User user)
    {
        // Convert.ToInt16 throws FormatException for empty or non-numeric text and
        // OverflowException outside -32768..32767. btnSave_Click catches these and shows the
        // message.
        int alarmLeadValue = Convert.ToInt16(txtCHAlarmLead.Text);
        // Accepts 0 through 999. For example, 999 passes, while 1000 or -1 throws with the
        // localized range message.
        if (alarmLeadValue > 999 || alarmLeadValue < 0)
        {
            throw new Valraria.Administrator.InvalidAlarmLeadValueException(m_StrResMgr.GetString(-1, "MSG_PREF_ALARM_LEAD_TIME_RANGE"));
        }
        user.Calendar.DefaultAlarmLeadValue.Value = alarmLeadValue;
        user.Calendar.DefaultAlarmLeadUnits.Value = ddlCHAleamLeadUnit.SelectedIndex;
        user.Calendar.IntervalMinutes.Value = Convert.ToInt16(ddlCHDefInterval.Text);
        user.Calendar.DefaultAlarmOn.Value = chkCHSetAlarm.Checked ? 1 : 0;
        user.Calendar.DefaultCalendarView.Value = ddlCHDefView.SelectedIndex;
        user.Calendar.StartOfWeekDay.Value = ddlCHFirstDay.SelectedIndex;
        user.Calendar.WorkingHoursFrom.Value = ddlCHWorkingFrom.SelectedIndex;
        // The "to" index is saved as it stands. Its order against "from" is kept only by
        // ddlCHWorkingTo_SelectedIndexChanged.
        user.Calendar.WorkingHoursTo.Value = ddlCHWorkingTo.SelectedIndex;
        user.Calendar.IgnoreConflictChecking.Value = chkCHNoConflictChecking.Checked ? 1 : 0;
        user.Calendar.IgnoreAllAlarmsAndNotifications.Value = chkCHNoAlarms.Checked;
        user.Calendar.AddModifyMultiUserAppointments.Value = chkCHEditUserApp.Checked;
        user.Calendar.IgnoreHolidays.Value = chkCHNoDispHolidays.Checked ? 1 : 0;
        user.Calendar.ForwardUnfinished.Value = chkCHCarryOn.Checked ? 1 : 0;
        user.Calendar.ShowNonWorkDays.Value = chkCHShowNonWorkDays.Checked;
        user.Calendar.SuppressFollowUp.Value = chkCHSuppressFollowUp.Checked;
        user.Calendar.IncludeAbsInEmailReminders.Value = chkCHIncAbEntries.Checked;
        user.Calendar.EmailAppointmentNotification.Value = ddlCHEmailNotification.SelectedIndex;
        // SelectedValue stores "#", "*", a user or group key, or the raw key appended for an
        // unresolved entry.
        user.Calendar.UserModify.Value = ddlCHFullCal.SelectedValue;
        user.Calendar.UserBusy.Value = ddlCHReadCal.SelectedValue;
        user.Calendar.HotlistUserModify.Value = ddlCHFullHot.SelectedValue;
        user.Calendar.HotlistUserBusy.Value = ddlCHReadHot.SelectedValue;
        user.Calendar.WorkSunday.Value = chkCHSunday.Checked;
        user.Calendar.WorkMonday.Value = chkCHMonday.Checked;
        user.Calendar.WorkTuesday.Value = chkCHTuesday.Checked;
        user.Calendar.WorkWednesday.Value = chkCHWednesday.Checked;
        user.Calendar.WorkThursday.Value = chkCHThursday.Checked;
        user.Calendar.WorkFriday.Value = chkCHFriday.Checked;
        user.Calendar.WorkSaturday.Value = chkCHSaturday.Checked;
    }
#endregion

#region OverviewPage
    /// <summary>
    /// Items are added in order: position 0 is the dashboard shortcut and position 1 the plain one.
    /// A stored option of 1 selects position 1, any other positive value selects position 0, and 0
    /// or less leaves the option off. For example, 2 selects position 0.
    /// </summary>
    private void InitTab_OverviewPage(User user)
    {
        ConfigSettingAccess configSettingAccess = ABMaster.CreateConfigSettingAccess(LoginString);
        ddlGoToMWD.Items.Add(m_StrResMgr.GetString(-1, "GEN_SHORTCUT_TITLE_MWD_DASHBOARD"));
        ddlGoToMWD.Items.Add(m_StrResMgr.GetString(-1, "GEN_SHORTCUT_TITLE_MWD"));

        int startupPageOption = configSettingAccess.GetMyWorkDayForceStartup(user.Key);
        chkGoToMWD.Checked = startupPageOption > 0;
        if (chkGoToMWD.Checked == true)
        {
            if (startupPageOption == 1)
	        {
                ddlGoToMWD.SelectedIndex = 1;
	        }
            else
            {
                ddlGoToMWD.SelectedIndex = 0;
            }
        }
        else
        {
            // With the startup option off, the choice list is disabled and keeps its default
            // selection.
            ddlGoToMWD.Enabled = false;
        }

        chkShowDashboards.Checked = configSettingAccess.GetMyWorkDayShowDashboards(user.Key);
        chkShowTasksAndAppts.Checked = configSettingAccess.GetMyWorkDayShowTasksAndAppointments(user.Key);
        chkShowAnnouncements.Checked = configSettingAccess.GetMyWorkDayShowAnnouncements(user.Key);
    }
    
    /// <summary>
    /// Reverses InitTab_OverviewPage: unchecked saves 0, position 0 saves 2 and position 1 saves 1,
    /// so values round-trip.
    /// </summary>
    private void SaveTabData_OverviewPage(User user)
    {
        ConfigSettingAccess configSettingAccess = ABMaster.CreateConfigSettingAccess(LoginString);
        int shouldStartup = -1;
        if (chkGoToMWD.Checked)
        {
            if (ddlGoToMWD.SelectedIndex == 0)
	        {
                shouldStartup = 2;
	        }
            else
            {
                shouldStartup = 1;
            }
        }
        else
        {
            shouldStartup = 0;
        }
        // These settings are written through config settings keyed by user.Key, separately from
        // the user record saved by access.Update.
        configSettingAccess.SetMyWorkDayForceStartup(user.Key, shouldStartup);
        configSettingAccess.SetMyWorkDayShowDashboards(user.Key, chkShowDashboards.Checked);
        configSettingAccess.SetMyWorkDayShowTasksAndAppointments(user.Key, chkShowTasksAndAppts.Checked);
        configSettingAccess.SetMyWorkDayShowAnnouncements(user.Key, chkShowAnnouncements.Checked);
    }
#endregion

    /// <summary>
    /// Discards unsaved edits and returns to the user list with the same key.
    /// </summary>
    protected void btnCancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("Users.aspx?CID=user&CurrentKey=" + hdfUserKey.Value);
    }

    protected void btnSave_Click(object sender, EventArgs e)
    {
        try
        {
            // read user object from DB and set props from UI
            UserAccess access = CreateUserAccess();
            // The user is reloaded from storage rather than kept from the first load, so fields
            // this page does not touch keep their stored values.
            User user = access.GetUser(hdfUserKey.Value);

            GetTabData_Logging(user);
            GetTabData_Format(user);
            // Throws on a bad alarm lead, which skips Update and the overview settings, so nothing
            // is stored. The partly changed in-memory user is discarded.
            GetTabData_CalendarHotlist(user);
            access.Update(user);
            // Runs after Update, so if it fails the user record is already saved while the
            // overview settings are not.
            SaveTabData_OverviewPage(user);

            Response.Redirect("Users.aspx?CID=user&CurrentKey=" + hdfUserKey.Value);
        }
        catch (System.Exception x)
        {
            // The page stays open with the posted values, and the message is shown in place.
            lblErrMsg.Text = x.Message;
        }
    }
    /// <summary>
    /// Keeps "to" strictly after "from". For example, with "from" at 9 and a stored "to" of 17,
    /// picking 8 fails 9 &gt;= 8 and reverts to 17, while picking 18 is accepted and remembered.
    /// Changes to "from" are not checked here.
    /// </summary>
    protected void ddlCHWorkingTo_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (this.ddlCHWorkingFrom.SelectedIndex >= this.ddlCHWorkingTo.SelectedIndex)
        {
            this.ddlCHWorkingTo.SelectedIndex = Convert.ToInt16(this.hdfLastWorkingToIdx.Value);
        }
        else
        {
            this.hdfLastWorkingToIdx.Value = this.ddlCHWorkingTo.SelectedIndex.ToString();
        }
    }
}
