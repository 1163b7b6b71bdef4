/*
 * Drives a modal preferences dialog whose four sub-tabs edit the logged-in user's calendar and
 * hotlist access, activity logging, email options and My Work Day start page. OnInit takes the
 * string resource manager from session, sets the static captions and attaches the control event
 * handlers on every request. Page_Load then checks that the session still holds the login data
 * and, on the first request only, reads the user and fills each tab. That user object is kept in
 * Session["loggedInUser"]; on OK the save methods write the controls back into it before
 * UserAccess.Update, while other settings go straight to per-user config-setting rows, the
 * overview settings and the signature and credential stores. Several control rules (read access
 * locked by full access, the startup list tied to the Show boxes, the result-table box tied to
 * phone logging) are applied both while loading and in the change handlers, so each pair must stay
 * in step.
 */
using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Valraria.Data;
using Valraria.Employee;

public partial class Dialogs_Preferences : System.Web.UI.Page 
{
    /// <summary>
    /// Localized captions filled by SetInterfaceStrings; being protected, the page markup can read
    /// them, and each stays empty until OnInit has run.
    /// </summary>
    protected string interfaceStringFullAccess = "";
    protected string interfaceStringReadAccess = "";
    protected string interfaceStringAlarmLeadTime = "";
    protected string interfaceStringDefaultInterval = "";
    protected string interfaceStringDefaultView = "";
    protected string interfaceStringFirstDayOfMonthView = "";
    protected string interfaceStringWorkingHrFrom = "";
    protected string interfaceStringWorkingHrTo = "";
    protected string interfaceStringDefaultIntervalUnit = "";
    protected string interfaceStringIMAPUserID = "";
    protected string interfaceStringIMAPPassword = "";
    protected string interfaceStringSMTPUserID = "";
    protected string interfaceStringSMTPPassword = "";

    // Interface string for session expire
    protected string interfaceStringSessionTimeout = "";
    /// <summary>
    /// Set in OnInit before Page_Load checks the session, so these captions already exist when the
    /// expired-session panel is the only thing shown.
    /// </summary>
    protected string interfaceStringSessionExpired = "";
    protected string interfaceStringExpireReason = ""; 
    /// <summary>
    /// Positions in startUpOverPageOptions: LoadOverviewTab adds the dashboard item first and the
    /// My Work Day item second, so these indexes hold only while that add order is kept;
    /// SaveOverviewTab turns them into the stored codes 2 and 1.
    /// </summary>
    private static class StartUpOptions
    {
    	public static int DASHBOARD = 0;
    	public static int MYWORKDAY = 1;
    }

    /// <summary>
    /// Fetched from session in OnInit; every lookup on this page passes -1 as the first argument
    /// together with a resource key.
    /// </summary>
    Valraria.Administrator.StrResourceMgr m_StrResMgr;
    /// <summary>
    /// Set by GetNumericConfigSettingValue, which resets it to false on every call and sets it true
    /// only when a matching row was read, so it describes the most recent call alone; LoadEmailTab
    /// reads it right after the folder-width lookup.
    /// </summary>
    private bool recordExists;

    // Set the interface string of this screen.
    private void SetInterfaceStrings()
    {
        // Runs from OnInit on every request, postbacks included, so m_StrResMgr must already be
        // assigned when this is called.
        pageTitle.Text = m_StrResMgr.GetString(-1, "GEN_PREF_TAB");

        pnlDefaultSettingTitle.Text = m_StrResMgr.GetString(-1, "GEN_PREF_DEFAULT_SETTINGS");
        pnlAccessCalTitle.Text = m_StrResMgr.GetString(-1, "GEN_PREF_ACCESS_TO_CAL");
        pnlAccessHotlistTitle.Text = m_StrResMgr.GetString(-1, "GEN_PREF_ACCESS_TO_HOTLIST");
        pnlWorkDaysTitle.Text = m_StrResMgr.GetString(-1, "GEN_PREF_WORK_DAYS");

        Label1.Text = m_StrResMgr.GetString(-1, "GEN_PREF_LOG_DOC");
        Label2.Text = m_StrResMgr.GetString(-1, "GEN_PREF_LOG_OPP");
        Label3.Text = m_StrResMgr.GetString(-1, "GEN_PREF_LOG_LBL");
        Label4.Text = m_StrResMgr.GetString(-1, "GEN_PREF_LOG_ENV");
        Label5.Text = m_StrResMgr.GetString(-1, "GEN_PREF_LOG_TIMER");
        Label6.Text = m_StrResMgr.GetString(-1, "GEN_PREF_LOG_SCHE_TASK");
        Label7.Text = m_StrResMgr.GetString(-1, "GEN_PREF_LOG_COMP_TASK");
        Label8.Text = m_StrResMgr.GetString(-1, "GEN_PREF_LOG_CS");
        Label9.Text = m_StrResMgr.GetString(-1, "GEN_PREF_LOG_CAMP");
        Label10.Text = m_StrResMgr.GetString(-1, "GEN_PREF_PHONE_CALL");
        Label11.Text = m_StrResMgr.GetString(-1, "GEN_PREF_EMAIL");
        
        // Decoded first because a Button renders its Text HTML-encoded, so an entity kept in the
        // resource string would otherwise show literally.
        btnSubTabCalendar.Text = Server.HtmlDecode(m_StrResMgr.GetString(-1, "GEN_PREF_TAB_CAL_HOTLIST"));
        btnSubTabLogging.Text = m_StrResMgr.GetString(-1, "GEN_PREF_TAB_LOGGING");
        btnSubTabEmail.Text = m_StrResMgr.GetString(-1, "GEN_PREF_TAB_EMAIL");

        // Captions for the calendar tab fields, exposed through the protected fields rather than
        // through controls.
        interfaceStringFullAccess = m_StrResMgr.GetString(-1, "GEN_PREF_FULL_ACCESS");
        interfaceStringReadAccess = m_StrResMgr.GetString(-1, "GEN_PREF_READ_ACCESS");
        interfaceStringAlarmLeadTime = m_StrResMgr.GetString(-1, "FLD_PREF_CAL_ALARM_LEAD_TIME");
        interfaceStringDefaultInterval = m_StrResMgr.GetString(-1, "FLD_PREF_CAL_DEFAULT_INTERVAL");
        interfaceStringDefaultView = m_StrResMgr.GetString(-1, "FLD_PREF_CAL_DEFAULT_VIEW");
        interfaceStringFirstDayOfMonthView = m_StrResMgr.GetString(-1, "FLD_PREF_CAL_FIRST_DAY_MONTHLY_VIEW");
        interfaceStringWorkingHrFrom = m_StrResMgr.GetString(-1, "FLD_PREF_CAL_WORKING_HR_FROM");
        interfaceStringWorkingHrTo = m_StrResMgr.GetString(-1, "FLD_PREF_CAL_WORKING_HR_TO");
        interfaceStringDefaultIntervalUnit = m_StrResMgr.GetString(-1, "FLD_PREF_CAL_DEFAULT_INTERVAL_UNIT");

        pnlOptionsTitle.Text = m_StrResMgr.GetString(-1, "GEN_PREF_OPTIONS");

        lblEmailFolderHeader.Text = m_StrResMgr.GetString(-1, "GEN_PREF_EMAIL_FOLDER_SETTING");
        lblWidth.Text = m_StrResMgr.GetString(-1, "GEN_PREF_EMAIL_FOLDER_WIDTH");
        lblUnit.Text = m_StrResMgr.GetString(-1, "GEN_PREF_EMAIL_FOLDER_PIXEL");

        IMAPHeader.Text = m_StrResMgr.GetString(-1, "GEN_PREF_EMAIL_IMAP");
        IMAPUserIDLabel.Text = m_StrResMgr.GetString(-1, "GEN_PREF_EMAIL_USER_ID");
        IMAPPasswordLabel.Text = m_StrResMgr.GetString(-1, "GEN_PREF_EMAIL_PASSWORD");
        btnChangeIMAPPassword.Text = m_StrResMgr.GetString(-1, "GEN_PREF_CHANGE_PASSWORD");

        SMTPHeader.Text = m_StrResMgr.GetString(-1, "GEN_PREF_EMAIL_SMTP");
        SMTPUserIDLabel.Text = m_StrResMgr.GetString(-1, "GEN_PREF_EMAIL_USER_ID");
        SMTPPasswordLabel.Text = m_StrResMgr.GetString(-1, "GEN_PREF_EMAIL_PASSWORD");
        btnChangeSMTPPassword.Text = m_StrResMgr.GetString(-1, "GEN_PREF_CHANGE_PASSWORD");

        btnSubTabOverview.Text = m_StrResMgr.GetString(-1, "GEN_PREF_TAB_OVERVIEW");
        StartUpHeaderLabel.Text = m_StrResMgr.GetString(-1, "GEN_PREF_OVERVIEW_STARTUP");
        StartUpMyWorkPage.Text = m_StrResMgr.GetString(-1, "GEN_PREF_OVERVIEW_STARTUP_SHOW");
        MyWorkDayOptionsLabel.Text = m_StrResMgr.GetString(-1, "GEN_PREF_OVERVIEW_OPTIONS");
        ShowDashboards.Text = m_StrResMgr.GetString(-1, "GEN_PREF_OVERVIEW_OPTIONS_SHOW_DASHBOARDS");
        ShowActivities.Text = m_StrResMgr.GetString(-1, "GEN_PREF_OVERVIEW_OPTIONS_SHOW_ACTIVITIES");
        ShowAnnouncements.Text = m_StrResMgr.GetString(-1, "GEN_PREF_OVERVIEW_OPTIONS_SHOW_ANNOUNCEMENTS");

    }

    /// <summary>
    /// Handles the sub tab switch. 
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void SwitchSubTab(object sender, EventArgs e)
    {
        //
        // Reset web tab style of each button.
        //
        divSubTabCalendar.Attributes["class"] = "mwintb";
        // All four tab wrappers go back to the plain style before the clicked one is marked, so
        // after a click on any of the four buttons exactly one looks selected.
        divSubTabLogging.Attributes["class"] = "mwintb";
        divSubTabEmail.Attributes["class"] = "mwintb";
        divSubTabOverview.Attributes["class"] = "mwintb";

        // The sender must be a Button for this cast; the ClientID comparisons below then decide
        // which tab it was.
        Button preparedButton = (Button)sender;

        if (preparedButton.ClientID == btnSubTabCalendar.ClientID)
        {
            // Views are addressed by position in SubTabMultiView: calendar and hotlist 0, logging
            // 1, email 2, overview 3, so reordering the views needs these numbers changed too.
            SubTabMultiView.ActiveViewIndex = 0;
            divSubTabCalendar.Attributes["class"] = "mwintb_selected";
        }

        if (preparedButton.ClientID == btnSubTabLogging.ClientID)
        {
            SubTabMultiView.ActiveViewIndex = 1;
            divSubTabLogging.Attributes["class"] = "mwintb_selected";
        }

        if (preparedButton.ClientID == btnSubTabEmail.ClientID)
        {
            SubTabMultiView.ActiveViewIndex = 2;
            divSubTabEmail.Attributes["class"] = "mwintb_selected";
        }
        
        if (preparedButton.ClientID == btnSubTabOverview.ClientID)
        {
        	SubTabMultiView.ActiveViewIndex = 3;
        	divSubTabOverview.Attributes["class"] = "mwintb_selected";
        }
    }

    /// <summary>
    /// Runs after OnInit; on a dead session the early return leaves every tab unfilled and only
    /// reveals panelExpiredSession.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Page will not load properly if session is expired
        if (this.Session.IsNewSession ||
            this.Session["loginString"] == null ||
            this.Session["maxAb"] == null)
        {
            // Nothing below runs for this request, so no list is populated and
            // Session["loggedInUser"] isn't refreshed.
            this.panelExpiredSession.Visible = true;
            return;
        }

        // The password boxes never show a stored password: eight asterisks are a fixed
        // placeholder, styled as disabled, and changes go through the Change buttons.
        this.IMAPPassword.Text = "********";
        this.IMAPPassword.CssClass = "toolbar_entry_white_disabled";

        this.SMTPPassword.Text = "********";
        this.SMTPPassword.CssClass = "toolbar_entry_white_disabled";

        // Returning the client function's result lets it cancel the button's postback by returning
        // false.
        btnChangeIMAPPassword.Attributes.Add("onclick", "return ChangePassword('IMAP')");
        btnChangeSMTPPassword.Attributes.Add("onclick", "return ChangePassword('SMTP')");

        // Client-side check on every change of either working-hours list; LoadCalendarHotlistTab
        // registers the last-good-selection client variables next to it.
        this.ddlWorkingHoursFrom.Attributes.Add("onChange", "return ValidateWorkingHourSelection()");
        this.ddlWorkingHoursTo.Attributes.Add("onChange", "return ValidateWorkingHourSelection()");

        // The loaders fill lists with Items.Add and AddRange, which append, so running them on a
        // postback would duplicate every item; later requests keep the first-load items and
        // selections through view state.
        if (!IsPostBack)
        {
            AddressBookMaster maxAb = (AddressBookMaster)Session["maxAb"];
            // Every data access object on this page is created from the login string kept in
            // session.
            Valraria.Data.UserAccess maxUA = maxAb.CreateUserAccess(Session["loginString"].ToString());
            EmailAccess emailAccess = maxAb.CreateEmailAccess(Session["loginString"].ToString());

            Valraria.Data.User currentUser = maxUA.GetLoggedInUser((string)Session["loginString"]);

            // Connect to mail server
            string appPath = Request.ApplicationPath;
            // Per-session temporary folder under the application's Temp directory, passed to the
            // signature reader together with the virtual application path.
            string tempAttachmentPath = Request.PhysicalApplicationPath + "Temp\\" + Session.SessionID;
            string SignatureHtml = emailAccess.GetEmailSignatureHtmlForEdit(false, appPath, tempAttachmentPath);
   
            Boolean EnableAutoSignature = false;
            Boolean EnableForFwdReply = false;
            // Both flags start false and are filled through the ref parameters.
            emailAccess.GetEmailSignatureOptions(ref EnableAutoSignature, ref EnableForFwdReply);

            // Kept in session because SaveCurrentUser writes these three values back on OK, so
            // whatever they hold at that moment is what gets saved.
            this.Session["_emailsignature"] = SignatureHtml;
            this.Session["_emailenableAutoSignature"] = EnableAutoSignature;
            this.Session["_emailenableForForwardReply"] = EnableForFwdReply;

            // This is the object that SaveLoggingTab, SaveEmailTab and SaveCalendarHotlistTab
            // modify in place and SaveCurrentUser reads back for UserAccess.Update.
            Session["loggedInUser"] = currentUser;

            // Set only on the first request; the button texts then carry over postbacks through
            // view state.
            btnOk.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
            btnCancel.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");
            // Cancel calls the client window_close without an argument, whereas a successful OK
            // passes 'preferencesClosed'.
            btnCancel.Attributes.Add("onclick", "window_close();");

            // Each loader builds its lists before selecting stored values in them; the four tabs
            // don't depend on each other's results.
            LoadCalendarHotlistTab(currentUser); // Handle Calendar and Hotlist.
            LoadLoggingTab(currentUser);
            LoadEmailTab(currentUser);
            LoadOverviewTab(currentUser);
        }

    }

    /// <summary>
    /// Runs before Page_Load on every request, including one whose session has expired.
    /// </summary>
    protected override void OnInit(EventArgs e)
    {
        // The session must already hold the resource manager, since the calls right below use it
        // directly.
        m_StrResMgr = (Valraria.Administrator.StrResourceMgr)Session["StringResourceManager"];

        interfaceStringSessionTimeout = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_TIME_OUT");
        interfaceStringSessionExpired = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_EXPIRED");
        interfaceStringExpireReason = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_EXPIRED_REASON");

        SetInterfaceStrings();

        // Handlers are attached on each request because delegate wiring isn't kept between
        // requests, and they must be in place before postback events are raised.
        btnOk.Click += new EventHandler(btnOk_OnClick);
        ddlCalFullAccess.SelectedIndexChanged += new EventHandler(ddlCalFullAccess_SelectedIndexChanged);
        ddlHotlistFullAccess.SelectedIndexChanged += new EventHandler(ddlHotlistFullAccess_SelectedIndexChanged);
        rblPhoneCall.SelectedIndexChanged += new EventHandler(rblPhoneCall_SelectedIndexChanged);
        StartUpMyWorkPage.CheckedChanged += new EventHandler(StartUpMyWorkPage_CheckedChanged);
        ShowDashboards.CheckedChanged += new EventHandler(ShowDashboards_CheckedChanged);
        ShowActivities.CheckedChanged += new EventHandler(ShowActivities_CheckedChanged);
        ShowAnnouncements.CheckedChanged += new EventHandler(ShowAnnouncements_CheckedChanged);

        // base.OnInit raises the Init event; a SessionExpireException from it only reveals the
        // expired-session panel, and Page_Load makes its own session check later.
        try
        {
            base.OnInit(e);
        }
        catch (global::Valraria.Web.SessionExpireException)
        {
            this.panelExpiredSession.Visible = true;
        }
    }

	/// <summary>
	/// Rule shared by the announcement and activity boxes: with both off only the dashboard can be
	/// the start page, so the list is forced to DASHBOARD (index 0) and locked; otherwise it is
	/// unlocked.
	/// </summary>
	private void enableStartupDropdownList()
	{
		if (false == ShowAnnouncements.Checked && false == ShowActivities.Checked)
		{
			startUpOverPageOptions.Enabled = false;
			startUpOverPageOptions.SelectedIndex = StartUpOptions.DASHBOARD;
		}
		else
		{
			startUpOverPageOptions.Enabled = true;
		}
	}
    /// <summary>
    /// Ties the start-page list to the start-up checkbox alone; the Show boxes aren't consulted
    /// here.
    /// </summary>
    protected void StartUpMyWorkPage_CheckedChanged(object sender, EventArgs e)
    {
    	startUpOverPageOptions.Enabled = StartUpMyWorkPage.Checked;
    }

    protected void ShowAnnouncements_CheckedChanged(object sender, EventArgs e)
    {
    	enableStartupDropdownList();
    }

    protected void ShowActivities_CheckedChanged(object sender, EventArgs e)
    {
    	enableStartupDropdownList();
    }

    /// <summary>
    /// Without dashboards the only remaining start page is My Work Day, so the list is forced to
    /// index 1 and locked.
    /// </summary>
    protected void ShowDashboards_CheckedChanged(object sender, EventArgs e)
    {
    	if (false == ShowDashboards.Checked)
		{
			startUpOverPageOptions.Enabled = false;
			startUpOverPageOptions.SelectedIndex = StartUpOptions.MYWORKDAY;
		}
		else
		{
			startUpOverPageOptions.Enabled = true;
		}
    }

    /// <summary>
    /// Index 0 is the None item, added first in LoadLoggingTab.
    /// </summary>
    private void rblPhoneCall_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (rblPhoneCall.SelectedIndex == 0)
        {
            // If the log phone call to "None", this should be disabled
            cbViewResultTbl.Enabled = false;
        }
        else
        {
            // While the box is disabled SaveLoggingTab skips it, so the stored ViewResultOnHangUp
            // value stays as it was.
            cbViewResultTbl.Enabled = true;
        }
    }

    /// <summary>
    /// Index 1 of the access lists is the entry GetAccessDdlCtlSelectedIndex associates with the
    /// '*' key; choosing it for full access forces read access to its index 1 as well and locks
    /// that list, while any other choice unlocks read access and leaves its selection.
    /// </summary>
    private void ddlHotlistFullAccess_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (ddlHotlistFullAccess.SelectedIndex == 1)
        {   // if second item is selected, disabled the ReadAccess dropdownlist
            ddlHotlistReadAccess.SelectedIndex = 1;
            ddlHotlistReadAccess.Enabled = false;
        }
        else
        {
            ddlHotlistReadAccess.Enabled = true;
        }
    }

    /// <summary>
    /// Same rule as the hotlist handler, applied to the calendar access lists.
    /// </summary>
    private void ddlCalFullAccess_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (ddlCalFullAccess.SelectedIndex == 1)
        {   // if second item is selected, disabled the ReadAccess dropdownlist
            ddlCalReadAccess.SelectedIndex = 1;
            ddlCalReadAccess.Enabled = false;
        }
        else
        {
            ddlCalReadAccess.Enabled = true;
        }
    }

    /// <summary>
    /// Fills the calendar and hotlist tab from the user's calendar settings; most stored values are
    /// list positions, so the item order built here is also the storage format
    /// SaveCalendarHotlistTab writes back.
    /// </summary>
    private void LoadCalendarHotlistTab(Valraria.Data.User currentUser)
    {
        // Calendar
        txtAlarmLeadTimeField.Text = currentUser.Calendar.DefaultAlarmLeadValue.Value.ToString();

        // Unit order minutes, hours, days, weeks; DefaultAlarmLeadUnits stores the position, e.g.
        // 2 selects days.
        ListItemCollection lic = this.ddlAlarmLeadTimeUnit.Items;
        lic.AddRange(new ListItem[]{
            new ListItem(m_StrResMgr.GetString(-1, "GEN_PREF_MINUTES")),
            new ListItem(m_StrResMgr.GetString(-1, "GEN_PREF_HOURS")),
            new ListItem(m_StrResMgr.GetString(-1, "GEN_PREF_DAYS")),
            new ListItem(m_StrResMgr.GetString(-1, "GEN_PREF_WEEKS"))});

        this.ddlAlarmLeadTimeUnit.SelectedIndex = currentUser.Calendar.DefaultAlarmLeadUnits.Value;

        lic = this.ddlDefaultInterval.Items;
        lic.AddRange(new ListItem[] {
            new ListItem("60"),
            new ListItem("30"),
            new ListItem("20"),
            new ListItem("15"),
            new ListItem("10"),
            new ListItem("5"),
        });

        // Text on a list control selects the item whose value equals the string, and items built
        // from text alone use that text as value, so only 60, 30, 20, 15, 10 or 5 can match;
        // saving parses the selected text back, e.g. '15' stores 15.
        this.ddlDefaultInterval.Text = currentUser.Calendar.IntervalMinutes.Value.ToString();
        this.cbSetAlarmOnWhenAddingAppt.Text = m_StrResMgr.GetString(-1, "GEN_PREF_ALARM_ON");
        // Stored as a number: Convert.ToBoolean treats any nonzero value as checked, and the save
        // writes it back as 1 or 0.
        this.cbSetAlarmOnWhenAddingAppt.Checked = Convert.ToBoolean(currentUser.Calendar.DefaultAlarmOn.Value);

        lic = this.ddlDefaultView.Items;
        lic.AddRange(new ListItem[] {
            new ListItem(m_StrResMgr.GetString(-1, "GEN_PREF_MONTHLY")),
            new ListItem(m_StrResMgr.GetString(-1, "GEN_PREF_DAILY")),
            new ListItem(m_StrResMgr.GetString(-1, "GEN_PREF_WEEKLY")),
            new ListItem(m_StrResMgr.GetString(-1, "GEN_PREF_WEEKLY_LIST")),
        });
        // The order monthly, daily, weekly, weekly list is the stored DefaultCalendarView code.
        this.ddlDefaultView.SelectedIndex = currentUser.Calendar.DefaultCalendarView.Value;

        lic = this.ddlFirstDayOfMonthlyView.Items;
        lic.AddRange(new ListItem[] {
            new ListItem(m_StrResMgr.GetString(-1, "GEN_CAL_SUNDAY")),
            new ListItem(m_StrResMgr.GetString(-1, "GEN_CAL_MONDAY")),
            new ListItem(m_StrResMgr.GetString(-1, "GEN_CAL_TUESDAY")),
            new ListItem(m_StrResMgr.GetString(-1, "GEN_CAL_WEDNESDAY")),
            new ListItem(m_StrResMgr.GetString(-1, "GEN_CAL_THURSDAY")),
            new ListItem(m_StrResMgr.GetString(-1, "GEN_CAL_FRIDAY")),
            new ListItem(m_StrResMgr.GetString(-1, "GEN_CAL_SATURDAY")),
        });
        // StartOfWeekDay is the day position with Sunday as 0.
        this.ddlFirstDayOfMonthlyView.SelectedIndex = currentUser.Calendar.StartOfWeekDay.Value;

        // Both working-hours lists get the same 48 half-hour slots, so an index means the same
        // time in either; slot n starts n times 30 minutes after midnight, e.g. 0 is 12:00 AM, 17
        // is 8:30 AM, 24 is 12:00 PM.
        this.ddlWorkingHoursFrom.Items.Add(new ListItem("12:00 AM"));
        this.ddlWorkingHoursTo.Items.Add(new ListItem("12:00 AM"));
        this.ddlWorkingHoursFrom.Items.Add(new ListItem("12:30 AM"));
        this.ddlWorkingHoursTo.Items.Add(new ListItem("12:30 AM"));

        // Populate the working hours drop down list
        for (int i = 1; i <= 11; ++i)
        {
            // For morning hour i the full hour lands at index 2i and the half hour at 2i+1, e.g. i
            // = 9 gives 18 and 19.
            this.ddlWorkingHoursFrom.Items.Add(new ListItem(i + ":00 AM"));
            this.ddlWorkingHoursTo.Items.Add(new ListItem(i + ":00 AM"));
            this.ddlWorkingHoursFrom.Items.Add(new ListItem(i + ":30 AM"));
            this.ddlWorkingHoursTo.Items.Add(new ListItem(i + ":30 AM"));
        }
        this.ddlWorkingHoursFrom.Items.Add(new ListItem("12:00 PM"));
        this.ddlWorkingHoursTo.Items.Add(new ListItem("12:00 PM"));
        this.ddlWorkingHoursFrom.Items.Add(new ListItem("12:30 PM"));
        this.ddlWorkingHoursTo.Items.Add(new ListItem("12:30 PM"));
        for (int i = 1; i <= 11; ++i)
        {
            // Afternoon hour i lands at 24 + 2i and 25 + 2i, e.g. 5:00 PM at 34; the last item,
            // 11:30 PM, is index 47.
            this.ddlWorkingHoursFrom.Items.Add(new ListItem(i + ":00 PM"));
            this.ddlWorkingHoursTo.Items.Add(new ListItem(i + ":00 PM"));
            this.ddlWorkingHoursFrom.Items.Add(new ListItem(i + ":30 PM"));
            this.ddlWorkingHoursTo.Items.Add(new ListItem(i + ":30 PM"));
        }
        // Set the selections
        this.ddlWorkingHoursFrom.SelectedIndex = currentUser.Calendar.WorkingHoursFrom.Value;
        // Stored working hours are slot indexes from the table built above, not clock values.
        this.ddlWorkingHoursTo.SelectedIndex = currentUser.Calendar.WorkingHoursTo.Value;

        // Register a script block to remember the last good selection now
        this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "__lastGoodSelWorkHoursFrom", "var lastGoodSelectionWorkHourFrom = " + this.ddlWorkingHoursFrom.SelectedIndex + ";", true);
        // Writes two global client variables holding the initial slot indexes for the
        // ValidateWorkingHourSelection handler attached in Page_Load; being on the first-request
        // path, they are registered only then.
        this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "__lastGoodSelWorkHoursTo", "var lastGoodSelectionWorkHourTo = " + this.ddlWorkingHoursTo.SelectedIndex + ";", true);

        // Each option's value string is the key SaveCalendarHotlistTab passes to FindByValue, so
        // the caption may change but the value must match on both sides.
        ListItem item = new ListItem(m_StrResMgr.GetString(-1, "GEN_PREF_IGNORE_CONFLICT_CHECKING"), "__IGNORE_CONFLICT_CHECKING");
        // Stored as a number; any nonzero value checks the item.
        item.Selected = Convert.ToBoolean(currentUser.Calendar.IgnoreConflictChecking.Value);
        this.cblCalOptions.Items.Add(item);

        item = new ListItem(m_StrResMgr.GetString(-1, "GEN_PREF_IGNORE_ALARM_NOTIFY"), "__IGNORE_ALL_ALARM_NOTIFY");
        item.Selected = currentUser.Calendar.IgnoreAllAlarmsAndNotifications.Value;
        this.cblCalOptions.Items.Add(item);

        item = new ListItem(m_StrResMgr.GetString(-1, "GEN_PREF_ADD_MODIFY_MULTI_USER_APPT"), "__ADD_MODIFY_MULTI_USER_APPT");
        item.Selected = currentUser.Calendar.AddModifyMultiUserAppointments.Value;
        // Only administrators can change this item; for anyone else SaveCalendarHotlistTab ignores
        // the box and keeps the value read afresh from the database.
        item.Enabled = currentUser.Rights.Administrator.Value;
        this.cblCalOptions.Items.Add(item);

        item = new ListItem(m_StrResMgr.GetString(-1, "GEN_PREF_DONT_DISPLAY_HOLIDAY"), "__DO_NOT_DISPLAY_HOLIDAYS");
        item.Selected = Convert.ToBoolean(currentUser.Calendar.IgnoreHolidays.Value);
        this.cblCalOptions.Items.Add(item);

        item = new ListItem(m_StrResMgr.GetString(-1, "GEN_PREF_CAL_CARRY_FORWARD"), "__CARRY_FORWARD_UNFINISHED_ACT");
        item.Selected = Convert.ToBoolean(currentUser.Calendar.ForwardUnfinished.Value);
        this.cblCalOptions.Items.Add(item);

        item = new ListItem(m_StrResMgr.GetString(-1, "GEN_PREF_CAL_SHOW_NON_WORK_DAYS"), "__SHOW_NON_WORKDAYS_IN_WKLY_VIEW");
        item.Selected = currentUser.Calendar.ShowNonWorkDays.Value;
        this.cblCalOptions.Items.Add(item);

        item = new ListItem(m_StrResMgr.GetString(-1, "GEN_PREF_CAL_SUPPRESS"), "__SUPPRESS_FOLLOWUP_ACT_PROMPT");
        item.Selected = currentUser.Calendar.SuppressFollowUp.Value;
        this.cblCalOptions.Items.Add(item);

        item = new ListItem(m_StrResMgr.GetString(-1, "GEN_PREF_CAL_INC_ABS_IN_APPTEMAILREMINDERS"), "__INC_ABS_IN_EMAIL_REMINDERS");
        item.Selected = currentUser.Calendar.IncludeAbsInEmailReminders.Value;
        this.cblCalOptions.Items.Add(item);

        // New Item for Week Number
        item = new ListItem(m_StrResMgr.GetString(-1, "GEN_PREFERENCES_WEEK_NUMBER"), "__SHOW_WEEK_NUMBER");
        // Week numbers count as on when FirstWeekOfYear is nonzero; the same field carries the
        // chosen rule as 1 to 3, handled further down.
        item.Selected = !(0 == currentUser.Calendar.FirstWeekOfYear.Value);
        this.cblCalOptions.Items.Add(item);
        this.lblEmailNotification.Text = m_StrResMgr.GetString(-1, "GEN_PREF_CAL_EMAIL_NOTIFICATION");
        this.ddlEmailNotification.Items.Clear();
        this.ddlEmailNotification.Items.Add(m_StrResMgr.GetString(-1, "GEN_PREF_CAL_EMAIL_NOTIFICATION_NEVER"));
        this.ddlEmailNotification.Items.Add(m_StrResMgr.GetString(-1, "GEN_PREF_CAL_EMAIL_NOTIFICATION_ASK"));
        this.ddlEmailNotification.Items.Add(m_StrResMgr.GetString(-1, "GEN_PREF_CAL_EMAIL_NOTIFICATION_ALWAYS"));
        // The order never, ask, always is the stored EmailAppointmentNotification code.
        this.ddlEmailNotification.SelectedIndex = currentUser.Calendar.EmailAppointmentNotification.Value;
        this.lblFirstWeekOfYear.Text = m_StrResMgr.GetString(-1, "GEN_PREFERENCES_FIRST_WEEK_OF_YEAR");
        this.ddlFirstWeekOfYear.Items.Clear();
        this.ddlFirstWeekOfYear.Items.Add(m_StrResMgr.GetString(-1, "GEN_PREFERENCES_WEEK_NUMBER_OPTION_FIRST_FOUR"));
        this.ddlFirstWeekOfYear.Items.Add(m_StrResMgr.GetString(-1, "GEN_PREFERENCES_WEEK_NUMBER_OPTION_FIRST_FULL"));
        this.ddlFirstWeekOfYear.Items.Add(m_StrResMgr.GetString(-1, "GEN_PREFERENCES_WEEK_NUMBER_OPTION_JANUARY_FIRST"));
        // FirstWeekOfYear 1 to 3 maps to list index 0 to 2, e.g. 2 selects the first-full-week
        // rule; 0 means week numbers are off and the list is disabled without an explicit
        // selection.
        if (currentUser.Calendar.FirstWeekOfYear.Value > 0)
        {
            this.ddlFirstWeekOfYear.SelectedIndex = currentUser.Calendar.FirstWeekOfYear.Value - 1;
            this.ddlFirstWeekOfYear.Enabled = true;
        }
        else
        {
            this.ddlFirstWeekOfYear.Enabled = false;
        }
        // a Option List from Valraria database
        Valraria.Data.AddressBookMaster maxAb = (AddressBookMaster)Session["maxAb"];
        Valraria.Data.OptionAccess optAccess = maxAb.CreateOptionAccess(Session["loginString"].ToString());
        // The sorted user list is cached in session: any earlier list is handed in first and the
        // result stored back, so later loads in the same session can reuse it.
        optAccess.SetSortedUserList(Session["__optionAccessUserCache"]);
        Session["__optionAccessUserCache"] = optAccess.GetSortedUserList(); // save cached user options

        // One option list for each access setting, each read with that setting's stored value.
        OptionList userFullAccess = optAccess.ReadList(currentUser.Calendar.UserModify, true);
        OptionList userReadAccess = optAccess.ReadList(currentUser.Calendar.UserBusy, true);
        OptionList hotlistFullAccess = optAccess.ReadList(currentUser.Calendar.HotlistUserModify, true);
        OptionList hotlistReadAccess = optAccess.ReadList(currentUser.Calendar.HotlistUserBusy, true);

        // The returned indexes are discarded; these calls matter for their side effect of
        // appending an entry for a stored user key missing from a list, so the loops below can
        // still show and select it.
        this.GetAccessDdlCtlSelectedIndex(userFullAccess, currentUser.Calendar.UserModify.Value);
        this.GetAccessDdlCtlSelectedIndex(userReadAccess, currentUser.Calendar.UserBusy.Value);
        this.GetAccessDdlCtlSelectedIndex(hotlistFullAccess, currentUser.Calendar.HotlistUserModify.Value);
        this.GetAccessDdlCtlSelectedIndex(hotlistReadAccess, currentUser.Calendar.HotlistUserBusy.Value);

        // Get Current Setting of Calendar Full Access
        string UserModify = currentUser.Calendar.UserModify.Value;
        // The stored key is translated before being compared with item values: '#' compares as the
        // empty string and '*' as the key GetUserKeyFromId returns for '*'.
        if (UserModify == "#")
            UserModify = "";
        if (UserModify == "*")
            UserModify = Valraria.Data.User.GetUserKeyFromId("*");

        // WEBUSER and EMAILUSER keys are never offered. The matching item is marked selected; with
        // no match the list keeps its default first item.
        for (int i = 0; i < userFullAccess.Count; ++i)
        {
            if (false == IsSpecialUser(userFullAccess[i].FieldValue))
            {
                ListItem ddlListItem = new ListItem(userFullAccess[i].DisplayValue, userFullAccess[i].FieldValue);
                ddlCalFullAccess.Items.Add(ddlListItem);
                if (string.Compare(ddlListItem.Value, UserModify) == 0)
                {
                    ddlListItem.Selected = true;
                }
            }
        }
        // Get Current Setting of Calendar Read Access
        string UserBusy = currentUser.Calendar.UserBusy.Value;
        if (UserBusy == "#")
            UserBusy = "";
        if (UserBusy == "*")
            UserBusy = Valraria.Data.User.GetUserKeyFromId("*");
        for (int i = 0; i < userReadAccess.Count; ++i)
        {
            if (false == IsSpecialUser(userReadAccess[i].FieldValue))
            {
                ListItem ddlListItem = new ListItem(userReadAccess[i].DisplayValue, userReadAccess[i].FieldValue);
                ddlCalReadAccess.Items.Add(ddlListItem);
                if (string.Compare(ddlListItem.Value, UserBusy) == 0)
                {
                    ddlListItem.Selected = true;
                }
            }
        }
        // Get Current Setting of HotList Full Access
        string HotlistUserModify = currentUser.Calendar.HotlistUserModify.Value;
        if (HotlistUserModify == "#")
            HotlistUserModify = "";
        if (HotlistUserModify == "*")
            HotlistUserModify = Valraria.Data.User.GetUserKeyFromId("*");
        for (int i = 0; i < hotlistFullAccess.Count; ++i)
        {
            if (false == IsSpecialUser(hotlistFullAccess[i].FieldValue))
            {
                ListItem ddlListItem = new ListItem(hotlistFullAccess[i].DisplayValue, hotlistFullAccess[i].FieldValue);
                ddlHotlistFullAccess.Items.Add(ddlListItem);
                if (string.Compare(ddlListItem.Value, HotlistUserModify) == 0)
                {
                    ddlListItem.Selected = true;
                }
            }
        }
        // Get Current Setting of User Busy Access
        string HotlistUserBusy = currentUser.Calendar.HotlistUserBusy.Value;
        if (HotlistUserBusy == "#")
            HotlistUserBusy = "";
        if (HotlistUserBusy == "*")
            HotlistUserBusy = Valraria.Data.User.GetUserKeyFromId("*");
        for (int i = 0; i < hotlistReadAccess.Count; ++i)
        {
            if (false == IsSpecialUser(hotlistReadAccess[i].FieldValue))
            {
                ListItem ddlListItem = new ListItem(hotlistReadAccess[i].DisplayValue, hotlistReadAccess[i].FieldValue);
                ddlHotlistReadAccess.Items.Add(ddlListItem);
                if (string.Compare(ddlListItem.Value, HotlistUserBusy) == 0)
                {
                    ddlListItem.Selected = true;
                }
            }
        }

        // Same rule as ddlCalFullAccess_SelectedIndexChanged, applied to the loaded selection so
        // the form opens in the state the handler would produce.
        if (ddlCalFullAccess.SelectedIndex == 1)
        {   // if second item is selected, disabled the ReadAccess dropdownlist
            ddlCalReadAccess.Enabled = false;
            ddlCalReadAccess.SelectedIndex = 1;
        }
        else
        {
            ddlCalReadAccess.Enabled = true;
        }

        // Same rule for the hotlist access lists.
        if (ddlHotlistFullAccess.SelectedIndex == 1)
        {   // if second item is selected, disabled the ReadAccess dropdownlist
            ddlHotlistReadAccess.Enabled = false;
            ddlHotlistReadAccess.SelectedIndex = 1;
        }
        else
        {
            ddlHotlistReadAccess.Enabled = true;
        }

        // Work Days Panel
        item = new ListItem("1. " + m_StrResMgr.GetString(-1, "GEN_CAL_SUNDAY"), "__SUNDAY");
        // Labels are numbered 1 to 7 from Sunday; the __SUNDAY style values are what
        // SaveCalendarHotlistTab looks up.
        item.Selected = currentUser.Calendar.WorkSunday.Value;
        this.cblWorkDays.Items.Add(item); // Sunday

        item = new ListItem("2. " + m_StrResMgr.GetString(-1, "GEN_CAL_MONDAY"), "__MONDAY");
        item.Selected = currentUser.Calendar.WorkMonday.Value;
        this.cblWorkDays.Items.Add(item); // Monday
        
        item = new ListItem("3. " + m_StrResMgr.GetString(-1, "GEN_CAL_TUESDAY"), "__TUESDAY");
        item.Selected = currentUser.Calendar.WorkTuesday.Value;
        this.cblWorkDays.Items.Add(item); // Tuesday

        item = new ListItem("4. " + m_StrResMgr.GetString(-1, "GEN_CAL_WEDNESDAY"), "__WEDNESDAY");
        item.Selected = currentUser.Calendar.WorkWednesday.Value;
        this.cblWorkDays.Items.Add(item); // Wednesday

        item = new ListItem("5. " + m_StrResMgr.GetString(-1, "GEN_CAL_THURSDAY"), "__THURSDAY");
        item.Selected = currentUser.Calendar.WorkThursday.Value;
        this.cblWorkDays.Items.Add(item); // Thursday
        
        item = new ListItem("6. " + m_StrResMgr.GetString(-1, "GEN_CAL_FRIDAY"), "__FRIDAY");
        item.Selected = currentUser.Calendar.WorkFriday.Value;
        this.cblWorkDays.Items.Add(item); // Friday

        item = new ListItem("7. " + m_StrResMgr.GetString(-1, "GEN_CAL_SATURDAY"), "__SATURDAY");
        item.Selected = currentUser.Calendar.WorkSaturday.Value;
        this.cblWorkDays.Items.Add(item); // Saturday
    }

    /// <summary>
    /// True when the key equals the user key derived from the WEBUSER or EMAILUSER id; the
    /// access-list loops use it to leave those accounts out.
    /// </summary>
    private bool IsSpecialUser(string userKey)
    {
        bool bRtn = (0 == Valraria.Data.User.GetUserKeyFromId("WEBUSER").CompareTo(userKey) ||
                    0 == Valraria.Data.User.GetUserKeyFromId("EMAILUSER").CompareTo(userKey));

        return bRtn;
    }

    /// <summary>
    /// Maps a stored access key to a list position: null or '#' gives 0 and '*' gives 1 without
    /// looking at the list. Any other key is searched by FieldValue; when absent, the user's
    /// display name is looked up and a new Option appended to aList, which changes the caller's
    /// list, and that position is returned. Example: a five-entry list without the key gains it at
    /// index 5 and returns 5.
    /// </summary>
    private int GetAccessDdlCtlSelectedIndex(OptionList aList, string keyValue)
    {
        if (keyValue == null || keyValue == "#")
        {
            return 0; // the first value in list is "Full" or "Read"
        }
        else if (keyValue == "*")
        {
            return 1; // the second vlaue in list is "All"
        }
        else
        {
            // -1 marks not found until the search below succeeds.
            int index = -1;

            // Try the key of sortedUser first
            for (int i = 0; i < aList.Count; i++)
                if (aList[i].FieldValue == keyValue)
                {
                    index = i;
                    break;
                }

            if (index < 0)
            {
                AddressBookMaster maxAb = (AddressBookMaster)Session["maxAb"];
                Valraria.Data.UserAccess maxUA = maxAb.CreateUserAccess(Session["loginString"].ToString());

                // Display name resolved from the key through a freshly created UserAccess; the
                // appended Option carries 0 as its first argument.
                string displayName = global::Valraria.Employee.MaxData.GetUserDisplayNameByKey(this, maxUA, keyValue);
                aList.Add(new Option(0, displayName, keyValue));
                index = aList.Count - 1;
            }
            return index;
        }
    }

    /// <summary>
    /// Each logging radio list offers None, Notes, Journal, Both in that order, and SelectedItem
    /// turns the stored note and journal flags into that position; SaveLoggingTab reads positions
    /// back, not the item values.
    /// </summary>
    private void LoadLoggingTab(Valraria.Data.User currentUser)
    {
        // Document Logging
        ListItemCollection lic = this.rblDoc.Items;
        lic.AddRange(new ListItem[]{
            new ListItem(m_StrResMgr.GetString(-1, "GEN_PREF_LOG_NONE"), "__DOC_NONE"),
            new ListItem(m_StrResMgr.GetString(-1, "GEN_PREF_LOG_NOTES"), "__DOC_NOTES"),
            new ListItem(m_StrResMgr.GetString(-1, "GEN_PREF_LOG_JOURNAL"), "__DOC_JOURNAL"),
            new ListItem(m_StrResMgr.GetString(-1, "GEN_PREF_LOG_BOTH"), "__DOC_BOTH"),});
        // Example: note true and journal false select index 1, Notes.
        this.rblDoc.SelectedIndex = this.SelectedItem(currentUser.Logging.LettersToNote.Value, currentUser.Logging.LettersToJournal.Value);
        // Opportunity Logging
        lic = this.rblOpp.Items;
        lic.AddRange(new ListItem[]{
            new ListItem(m_StrResMgr.GetString(-1, "GEN_PREF_LOG_NONE"), "__OPP_NONE"),
            new ListItem(m_StrResMgr.GetString(-1, "GEN_PREF_LOG_NOTES"), "__OPP_NOTES"),
            new ListItem(m_StrResMgr.GetString(-1, "GEN_PREF_LOG_JOURNAL"), "__OPP_JOURNAL"),
            new ListItem(m_StrResMgr.GetString(-1, "GEN_PREF_LOG_BOTH"), "__OPP_BOTH"),});
        this.rblOpp.SelectedIndex = this.SelectedItem(currentUser.Logging.OpportunitiesToNote.Value, currentUser.Logging.OpportunitiesToJournal.Value);
        // Label Logging
        lic = this.rblLabel.Items;
        lic.AddRange(new ListItem[]{
            new ListItem(m_StrResMgr.GetString(-1, "GEN_PREF_LOG_NONE"), "__LBL_NONE"),
            new ListItem(m_StrResMgr.GetString(-1, "GEN_PREF_LOG_NOTES"), "__LBL_NOTES"),
            new ListItem(m_StrResMgr.GetString(-1, "GEN_PREF_LOG_JOURNAL"), "__LBL_JOURNAL"),
            new ListItem(m_StrResMgr.GetString(-1, "GEN_PREF_LOG_BOTH"), "__LBL_BOTH"),});
        this.rblLabel.SelectedIndex = this.SelectedItem(currentUser.Logging.LabelsToNote.Value, currentUser.Logging.LabelsToJournal.Value);
        // Envelope Logging
        lic = this.rblEnvelope.Items;
        lic.AddRange(new ListItem[]{
            new ListItem(m_StrResMgr.GetString(-1, "GEN_PREF_LOG_NONE"), "__ENV_NONE"),
            new ListItem(m_StrResMgr.GetString(-1, "GEN_PREF_LOG_NOTES"), "__ENV_NOTES"),
            new ListItem(m_StrResMgr.GetString(-1, "GEN_PREF_LOG_JOURNAL"), "__ENV_JOURNAL"),
            new ListItem(m_StrResMgr.GetString(-1, "GEN_PREF_LOG_BOTH"), "__ENV_BOTH"),});
        this.rblEnvelope.SelectedIndex = this.SelectedItem(currentUser.Logging.EnvelopesToNote.Value, currentUser.Logging.EnvelopesToJournal.Value);
        // Timers Logging
        lic = this.rblTimer.Items;
        lic.AddRange(new ListItem[]{
            new ListItem(m_StrResMgr.GetString(-1, "GEN_PREF_LOG_NONE"), "__TIMER_NONE"),
            new ListItem(m_StrResMgr.GetString(-1, "GEN_PREF_LOG_NOTES"), "__TIMER_NOTES"),
            new ListItem(m_StrResMgr.GetString(-1, "GEN_PREF_LOG_JOURNAL"), "__TIMER_JOURNAL"),
            new ListItem(m_StrResMgr.GetString(-1, "GEN_PREF_LOG_BOTH"), "__TIMER_BOTH"),});
        this.rblTimer.SelectedIndex = this.SelectedItem(currentUser.Logging.TimersToNote.Value, currentUser.Logging.TimersToJournal.Value);
        // Schedule Task Logging
        lic = this.rblScheTask.Items;
        lic.AddRange(new ListItem[]{
            new ListItem(m_StrResMgr.GetString(-1, "GEN_PREF_LOG_NONE"), "__SCHETASK_NONE"),
            new ListItem(m_StrResMgr.GetString(-1, "GEN_PREF_LOG_NOTES"), "__SCHETASK_NOTES"),
            new ListItem(m_StrResMgr.GetString(-1, "GEN_PREF_LOG_JOURNAL"), "__SCHETASK_JOURNAL"),
            new ListItem(m_StrResMgr.GetString(-1, "GEN_PREF_LOG_BOTH"), "__SCHETASK_BOTH"),});
        this.rblScheTask.SelectedIndex = this.SelectedItem(currentUser.Logging.ScheduleTaskToNote.Value, currentUser.Logging.ScheduleTaskToJournal.Value);
        // Compete Task Logging
        lic = this.rblCompTask.Items;
        lic.AddRange(new ListItem[]{
            new ListItem(m_StrResMgr.GetString(-1, "GEN_PREF_LOG_NONE"), "__COMPTASK_NONE"),
            new ListItem(m_StrResMgr.GetString(-1, "GEN_PREF_LOG_NOTES"), "__COMPTASK_NOTES"),
            new ListItem(m_StrResMgr.GetString(-1, "GEN_PREF_LOG_JOURNAL"), "__COMPTASK_JOURNAL"),
            new ListItem(m_StrResMgr.GetString(-1, "GEN_PREF_LOG_BOTH"), "__COMPTASK_BOTH"),});
        this.rblCompTask.SelectedIndex = this.SelectedItem(currentUser.Logging.CompleteTaskToNote.Value, currentUser.Logging.CompleteTaskToJournal.Value);
        // Case Log
        lic = this.rblCS.Items;
        lic.AddRange(new ListItem[]{
            new ListItem(m_StrResMgr.GetString(-1, "GEN_PREF_LOG_NONE"), "__CS_NONE"),
            new ListItem(m_StrResMgr.GetString(-1, "GEN_PREF_LOG_NOTES"), "__CS_NOTES"),
            new ListItem(m_StrResMgr.GetString(-1, "GEN_PREF_LOG_JOURNAL"), "__CS_JOURNAL"),
            new ListItem(m_StrResMgr.GetString(-1, "GEN_PREF_LOG_BOTH"), "__CS_BOTH"),});
        this.rblCS.SelectedIndex = this.SelectedItem(currentUser.Logging.CSCaseToNote.Value, currentUser.Logging.CSCaseToJournal.Value);
        // Campaigns Log
        lic = this.rblCamp.Items;
        lic.AddRange(new ListItem[]{
            new ListItem(m_StrResMgr.GetString(-1, "GEN_PREF_LOG_NONE"), "__CAMP_NONE"),
            new ListItem(m_StrResMgr.GetString(-1, "GEN_PREF_LOG_NOTES"), "__CAMP_NOTES"),});
        // Campaigns only have None and Notes, so false is passed for the journal flag and the
        // result is 0 or 1.
        this.rblCamp.SelectedIndex = this.SelectedItem(currentUser.Logging.CampaignsToNote.Value, false);
        // Phone Call Log
        lic = this.rblPhoneCall.Items;
        lic.AddRange(new ListItem[]{
            new ListItem(m_StrResMgr.GetString(-1, "GEN_PREF_LOG_NONE"), "__PHONE_CALL_NONE"),
            new ListItem(m_StrResMgr.GetString(-1, "GEN_PREF_LOG_NOTES_PHONE"), "__PHONE_CALL_NOTES"),
            new ListItem(m_StrResMgr.GetString(-1, "GEN_PREF_LOG_JOURNAL"), "__PHONE_CALL_JOURNAL"),
            new ListItem(m_StrResMgr.GetString(-1, "GEN_PREF_LOG_BOTH"), "__PHONE_CALL_BOTH"),});
        // Phone calls use their own Notes caption but the same four positions.
        this.rblPhoneCall.SelectedIndex = this.SelectedItem(currentUser.Logging.PhoneCallsToNoteAndPhoneLog.Value, currentUser.Logging.PhoneCallsToJournal.Value);

        // Mirrors rblPhoneCall_SelectedIndexChanged for the loaded value; no else branch is needed
        // because the box starts enabled.
        if (this.rblPhoneCall.SelectedIndex == 0)
        {
            // If the log phone call to "None", this should be disabled
            this.cbViewResultTbl.Enabled = false;
        }

        this.cbViewResultTbl.Text = m_StrResMgr.GetString(-1, "GEN_PREF_CAL_VIEW_RESULT_TBL");
        // The stored state is loaded even while the box is disabled, so it still shows.
        this.cbViewResultTbl.Checked = currentUser.Logging.ViewResultOnHangUp.Value;

        // Email Log
        lic = this.rblEmail.Items;
        lic.AddRange(new ListItem[]{
            new ListItem(m_StrResMgr.GetString(-1, "GEN_PREF_LOG_NONE"), "__EMAIL_NONE"),
            new ListItem(m_StrResMgr.GetString(-1, "GEN_PREF_LOG_NOTES"), "__EMAIL_NOTES"),
            new ListItem(m_StrResMgr.GetString(-1, "GEN_PREF_LOG_JOURNAL"), "__EMAIL_JOURNAL"),
            new ListItem(m_StrResMgr.GetString(-1, "GEN_PREF_LOG_BOTH"), "__EMAIL_BOTH"),});
        this.rblEmail.SelectedIndex = this.SelectedItem(currentUser.Logging.EmailToNote.Value, currentUser.Logging.EmailToJournal.Value);
    }

    /// <summary>
    /// Fills the email tab: some options come from the user object, others from per-user
    /// config-setting rows keyed by user id and key code, and the user ids from ImapUtility.
    /// </summary>
    private void LoadEmailTab(Valraria.Data.User currentUser)
    {
        AddressBookMaster maxAB = (AddressBookMaster)Session["maxAb"];
        string loginString = Session["loginString"].ToString();

        ConfigSettingAccess configSettingAccess = maxAB.CreateConfigSettingAccess(loginString);

        this.btnAutoSignature.Text = m_StrResMgr.GetString(-1, "GEN_PREF_AUTO_SIG");
        this.lblOptionsHeader.Text = m_StrResMgr.GetString(-1, "GEN_PREF_OPTIONS");
        this.lblMinutesIndicator.Text = m_StrResMgr.GetString(-1, "FLD_PREF_CAL_DEFAULT_INTERVAL_UNIT");
        // Opens the signature setup page as a modal dialog with this window as its argument.
        this.btnAutoSignature.Attributes.Add("onclick", "window.showModalDialog(\"../Email/SignatureSetup.aspx\", window, \"edge: Raised;help:0;resizable:0; status:1; scroll:0; dialogWidth:690px; dialogHeight:400px;\");");
        
        // The cblOptions values are the keys IsSelected looks up when saving, either in
        // SaveEmailTab or in SaveCurrentUser.
        ListItem item = new ListItem(m_StrResMgr.GetString(-1, "GEN_PREF_EMAIL_SHOW_UNREAD_BLUE"), "SHOWUNREADCOLOR");
        item.Selected = currentUser.Email.ShowUnreadEmailInBlue.Value;
        this.cblOptions.Items.Add(item);

        item = new ListItem(m_StrResMgr.GetString(-1, "GEN_PREF_EMAIL_SAVE_COPY_TO_DOC"), "SAVECOPYTODOC");
        item.Selected = currentUser.Logging.DefaultSaveEmailToDocuments.Value;
        this.cblOptions.Items.Add(item);
        
        item = new ListItem(m_StrResMgr.GetString(-1, "GEN_PREF_EMAIL_INCLUDE_EMAIL_BODY"), "MESSAGEBODYINNOTE");
        item.Selected = currentUser.Logging.DefaultSaveEmailBodyToNote.Value;
        this.cblOptions.Items.Add(item);
        
        item = new ListItem(m_StrResMgr.GetString(-1, "GEN_PREF_EMAIL_DISP_WARNING"), "WARNINGNOEMAIL");  
        // Config-backed option: a stored nonzero number checks it, and a missing row reads as 0,
        // so it starts unchecked.
        item.Selected = 0 != GetNumericConfigSettingValue(currentUser.UserId.ToString(), "EMAIL_WARN_IF_NO_LOGGERS");
        this.cblOptions.Items.Add(item);

        item = new ListItem(m_StrResMgr.GetString(-1, "GEN_PREF_EMAIL_SEND_FROM_DOC_TAB"), "LOGONLYTOCURRENT");
        item.Selected = 0 != GetNumericConfigSettingValue(currentUser.UserId.ToString(), "EMAIL_CUR_ENTRY_ONLY_FOR_DOCS");
        this.cblOptions.Items.Add(item);

        item = new ListItem(m_StrResMgr.GetString(-1, "GEN_PREF_EMAIL_SEND_SEPARATELY"), "SENDSEPARATELY");
        item.Selected = 0 != GetNumericConfigSettingValue(currentUser.UserId.ToString(), "EMAIL_SEND_SEPARATELY");
        this.cblOptions.Items.Add(item);

        item = new ListItem(m_StrResMgr.GetString(-1, "GEN_PREF_EMAIL_DEL_EMAIL_FROM_SP"), "DELETEAFTERSAVE");
        item.Selected = currentUser.Email.DeleteMessageAfterSaveToDocument.Value;
        this.cblOptions.Items.Add(item);

        item = new ListItem(m_StrResMgr.GetString(-1, "GEN_PREF_EMAIL_COMPOSE_IN_HTML"), "COMPOSEHTML");

        // Read with GetConfigSetting instead of the numeric helper so a missing row can be told
        // apart: no row means HTML compose is on by default, while a row holding 0 turns it off.
        Valraria.Data.ConfigSetting cs = configSettingAccess.GetConfigSetting("", currentUser.UserId.Value, "EMAIL_COMPOSE_HTML", "");

        if (cs != null)
        {
            item.Selected = (cs.IntegerValue.Value == 0 ? false : true);
        }
        else
        {
            item.Selected = true;
        }

        this.cblOptions.Items.Add(item);
        
        cbAutoSaveTime.Visible = false;

        // recordExists must be read right after this call, because every config lookup overwrites
        // it; without a row the width shows 130, while a stored 0 shows as 0.
        int itemVal2 = GetNumericConfigSettingValue(currentUser.UserId.ToString(), "EMAIL_FOLDER_COLUMN_WIDTH");

        if (this.recordExists)
            this.txtWidth.Text = itemVal2.ToString();
        else
            this.txtWidth.Text = "130";

        GetCredentials("IMAP");
        GetCredentials("SMTP");
    }

    /// <summary>
    /// Fills the overview tab. The stored start-up code is 0 for no forced start page, 1 for My
    /// Work Day and any other positive value for dashboards, which SaveOverviewTab writes as 2.
    /// </summary>
    private void LoadOverviewTab(Valraria.Data.User currentUser)
    {
        AddressBookMaster maxAB = (AddressBookMaster)Session["maxAb"];
        string loginString = Session["loginString"].ToString();

        ConfigSettingAccess configSettingAccess = maxAB.CreateConfigSettingAccess(loginString);
        if (Session["OverwriteMyWorkDayTitle"] != null)
        {
        	StartUpMyWorkPage.Text = m_StrResMgr.GetString(-1, "GEN_PREF_OVERVIEW_STARTUP_SHOW");
        } 
        // The My Work Day item uses the resource title unless session holds a different override
        // title.
        string myWorkDayTitle = m_StrResMgr.GetString(-1, "GEN_SHORTCUT_TITLE_MWD");
        if (Session["OverwriteMyWorkDayTitle"] != null
        	&& !Session["OverwriteMyWorkDayTitle"].Equals(myWorkDayTitle))
        {
        	myWorkDayTitle =  Session["OverwriteMyWorkDayTitle"].ToString();
        }
		
	// Dashboard item first, My Work Day second, matching the StartUpOptions positions.
	startUpOverPageOptions.Items.Add(m_StrResMgr.GetString(-1, "GEN_SHORTCUT_TITLE_MWD_DASHBOARD"));
        startUpOverPageOptions.Items.Add(myWorkDayTitle);
        // Example: 1 checks the start-up box and selects My Work Day, 2 selects the dashboard, and
        // 0 leaves the box unchecked and the list disabled.
        int showOptionsValue = configSettingAccess.GetMyWorkDayForceStartup(currentUser.Key);
        this.StartUpMyWorkPage.Checked = (showOptionsValue > 0);
        if (StartUpMyWorkPage.Checked)
        {
	        if (showOptionsValue == 1)
	        {
	        	startUpOverPageOptions.SelectedIndex = StartUpOptions.MYWORKDAY;
	        }
	        else
	        {
	        	startUpOverPageOptions.SelectedIndex = StartUpOptions.DASHBOARD;
	        }
        }
        else
        {
        	startUpOverPageOptions.Enabled = false;
        }
	this.ShowDashboards.Checked = configSettingAccess.GetMyWorkDayShowDashboards(currentUser.Key);
        this.ShowActivities.Checked = configSettingAccess.GetMyWorkDayShowTasksAndAppointments(currentUser.Key);
        this.ShowAnnouncements.Checked = configSettingAccess.GetMyWorkDayShowAnnouncements(currentUser.Key);
        // These rules run after the stored start page is selected, so they take precedence:
        // without dashboards the list is forced to My Work Day, and with neither activities nor
        // announcements it is forced to the dashboard, both locked, as in the change handlers.
        if (!ShowDashboards.Checked)
        {
        	startUpOverPageOptions.Enabled = false;
        	startUpOverPageOptions.SelectedIndex = StartUpOptions.MYWORKDAY;
        }
        else if (!ShowActivities.Checked && !ShowAnnouncements.Checked)
        {
        	startUpOverPageOptions.Enabled = false;
        	startUpOverPageOptions.SelectedIndex = StartUpOptions.DASHBOARD;
        }
        
        // Dashboards need the DashboardRead right; when session names a workspace and the right is
        // present, GlobalAccess must also report dashboards enabled for that workspace.
        bool canViewDashboards = currentUser.Rights.DashboardRead.Value;
        string currWorkspaceName = Session["WorkspaceName"] as string;
        if (currWorkspaceName != null)
        {
        	if (canViewDashboards)
        	{
	        	GlobalAccess gAccess = new GlobalAccess();
	        	canViewDashboards = gAccess.IsDashboardEnabled(currWorkspaceName);
        	}
        }        
        // When dashboards can't be viewed the box is cleared and locked, so saving stores false
        // for it.
        if (!canViewDashboards)
        {
            ShowDashboards.Checked = false;
            ShowDashboards.Enabled = false;
        }
    }

    /// <summary>
    /// Save setting for calendar and hotlist tab.
    /// </summary>
    /// <param name="currentUser"></param>
    /// <returns>Return 1 on success; -1 on failure.</returns>
    private int SaveCalendarHotlistTab(Valraria.Data.User currentUser)
    {
        // Returns -1 after alerting and focusing the field on bad input, before any calendar value
        // of currentUser is written; the alarm lead must parse as Int16 and lie in 0 to 999.
        int alarmLeadTime = -1;
        AddressBookMaster maxAb = (AddressBookMaster)Session["maxAb"];

        try
        {
            // Convert.ToInt16 throws on non-numeric text and on values beyond the Int16 range such
            // as 40000; each of these ends in the same invalid-number alert.
            alarmLeadTime = Convert.ToInt16(this.txtAlarmLeadTimeField.Text);
        }
        catch
        {
            // The alert script is written straight into the response, followed by a focus call for
            // the field.
            this.Response.Write("<script>alert('" + m_StrResMgr.GetString(-1, "MSG_PREF_INVALID_ALARM_LEAD_TIME") + "')</script>");
            Valraria.Employee.StaticClasses.JavaScript.SetFocusOn(this, this.txtAlarmLeadTimeField.ClientID);
            return -1;
        }

        // A value such as 1000 or -5 converts fine but fails this range check.
        if (alarmLeadTime > 999 || alarmLeadTime < 0)
        {
            this.Response.Write("<script>alert('" + m_StrResMgr.GetString(-1, "MSG_PREF_ALARM_LEAD_TIME_RANGE") + "')</script>");
            Valraria.Employee.StaticClasses.JavaScript.SetFocusOn(this, this.txtAlarmLeadTimeField.ClientID);
            return -1;
        }
        currentUser.Calendar.DefaultAlarmLeadValue.Value = alarmLeadTime;

        // Index-coded settings are stored as the selected positions built in
        // LoadCalendarHotlistTab.
        currentUser.Calendar.DefaultAlarmLeadUnits.Value = this.ddlAlarmLeadTimeUnit.SelectedIndex;
        // Parses the selected interval text, e.g. '20' becomes 20.
        currentUser.Calendar.IntervalMinutes.Value = Convert.ToInt16(ddlDefaultInterval.Text);
        currentUser.Calendar.DefaultAlarmOn.Value = Convert.ToInt16(cbSetAlarmOnWhenAddingAppt.Checked);
        currentUser.Calendar.DefaultCalendarView.Value = this.ddlDefaultView.SelectedIndex;
        currentUser.Calendar.StartOfWeekDay.Value = this.ddlFirstDayOfMonthlyView.SelectedIndex;
        currentUser.Calendar.WorkingHoursFrom.Value = this.ddlWorkingHoursFrom.SelectedIndex;
        currentUser.Calendar.WorkingHoursTo.Value = this.ddlWorkingHoursTo.SelectedIndex;
        currentUser.Calendar.EmailAppointmentNotification.Value = this.ddlEmailNotification.SelectedIndex;

        // Calendar Options
        currentUser.Calendar.IgnoreConflictChecking.Value = Convert.ToInt16(cblCalOptions.Items.FindByValue("__IGNORE_CONFLICT_CHECKING").Selected);
        currentUser.Calendar.IgnoreAllAlarmsAndNotifications.Value = cblCalOptions.Items.FindByValue("__IGNORE_ALL_ALARM_NOTIFY").Selected;

        // Administrators save the checkbox; for anyone else the value comes from a freshly read
        // logged-in user, so the disabled item can't change it.
        if (currentUser.Rights.Administrator.Value)
            currentUser.Calendar.AddModifyMultiUserAppointments.Value = cblCalOptions.Items.FindByValue("__ADD_MODIFY_MULTI_USER_APPT").Selected;
        else
        {
            // Sacrifice performance on easier-to-code
            Valraria.Data.UserAccess isoUA = maxAb.CreateUserAccess(Session["loginString"].ToString());
            Valraria.Data.User isoLoggedInUser = isoUA.GetLoggedInUser((string)Session["loginString"]);
            currentUser.Calendar.AddModifyMultiUserAppointments.Value = isoLoggedInUser.Calendar.AddModifyMultiUserAppointments.Value;
        }

        currentUser.Calendar.IgnoreHolidays.Value = Convert.ToInt16(cblCalOptions.Items.FindByValue("__DO_NOT_DISPLAY_HOLIDAYS").Selected);
        currentUser.Calendar.ForwardUnfinished.Value = Convert.ToInt16(cblCalOptions.Items.FindByValue("__CARRY_FORWARD_UNFINISHED_ACT").Selected);
        currentUser.Calendar.ShowNonWorkDays.Value = cblCalOptions.Items.FindByValue("__SHOW_NON_WORKDAYS_IN_WKLY_VIEW").Selected;

        // Old value kept so a change of the follow-up prompt setting can be detected after the
        // overwrite below.
        bool bPriorSuppValue = currentUser.Calendar.SuppressFollowUp.Value;
        currentUser.Calendar.SuppressFollowUp.Value = cblCalOptions.Items.FindByValue("__SUPPRESS_FOLLOWUP_ACT_PROMPT").Selected;

        currentUser.Calendar.IncludeAbsInEmailReminders.Value = cblCalOptions.Items.FindByValue("__INC_ABS_IN_EMAIL_REMINDERS").Selected;
        // Week numbers off store 0; on store the rule index plus one, e.g. index 2, the
        // January-first rule, stores 3.
        currentUser.Calendar.FirstWeekOfYear.Value = cblCalOptions.Items.FindByValue("__SHOW_WEEK_NUMBER").Selected ? this.ddlFirstWeekOfYear.SelectedIndex + 1 : 0;
        // When the follow-up setting changed, a session flag requests clearing the related cache,
        // and a script reloads the opener window reached through dialogArguments if its
        // upper-cased address contains MYWORKDAY.ASPX or CALENDAR.ASPX.
        if (bPriorSuppValue != cblCalOptions.Items.FindByValue("__SUPPRESS_FOLLOWUP_ACT_PROMPT").Selected)
        {
            this.Session["__ClearSuppressFollowUpCache"] = true;
            // Refresh the parent window if it is the My Work Day or Calendar page.
            Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "__reloadParent",
                "var wndLoc=window.dialogArguments.window.location; if( /*wndLoc.href.toUpperCase().indexOf('HOTLIST.ASPX') > -1 || JDOE did it */wndLoc.href.toUpperCase().indexOf('MYWORKDAY.ASPX') > -1 || wndLoc.href.toUpperCase().indexOf('CALENDAR.ASPX') > -1 ) window.dialogArguments.window.location=wndLoc;", 
                true);
        }

        AddressBookMaster ab = (AddressBookMaster)Session["maxAb"];
        OptionAccess optAccess = ab.CreateOptionAccess(Session["loginString"].ToString());
        // The saved access values are the selected items' values, the same form the load compared
        // against after its '#' and '*' translation.
        currentUser.Calendar.UserModify.Value = this.ddlCalFullAccess.SelectedValue;
        currentUser.Calendar.UserBusy.Value = this.ddlCalReadAccess.SelectedValue;
        currentUser.Calendar.HotlistUserModify.Value = this.ddlHotlistFullAccess.SelectedValue;
        currentUser.Calendar.HotlistUserBusy.Value = this.ddlHotlistReadAccess.SelectedValue;

        // Work days are found by the value keys added in LoadCalendarHotlistTab.
        currentUser.Calendar.WorkSunday.Value = cblWorkDays.Items.FindByValue("__SUNDAY").Selected;
        currentUser.Calendar.WorkMonday.Value = cblWorkDays.Items.FindByValue("__MONDAY").Selected;
        currentUser.Calendar.WorkTuesday.Value = cblWorkDays.Items.FindByValue("__TUESDAY").Selected;
        currentUser.Calendar.WorkWednesday.Value = cblWorkDays.Items.FindByValue("__WEDNESDAY").Selected;
        currentUser.Calendar.WorkThursday.Value = cblWorkDays.Items.FindByValue("__THURSDAY").Selected;
        currentUser.Calendar.WorkFriday.Value = cblWorkDays.Items.FindByValue("__FRIDAY").Selected;
        currentUser.Calendar.WorkSaturday.Value = cblWorkDays.Items.FindByValue("__SATURDAY").Selected;

        // The session entry is the same user object SaveCurrentUser passes to UserAccess.Update.
        Session["loggedInUser"] = currentUser;

        return 1;
    }

    /// <summary>
    /// Converts the note and journal flags to a radio position: neither 0, note only 1, journal
    /// only 2, both 3; e.g. note false and journal true give 2.
    /// </summary>
    private int SelectedItem(bool bItem1, bool bItem2)
    {
        if (bItem1 == false && bItem2 == false)
        {
            return 0;
        }
        else if (bItem1 == true && bItem2 == false)
        {
            return 1;
        }
        else if (bItem2 == true && bItem1 == false)
        {
            return 2;
        }
        else if ((bItem1 == true && bItem2 == true))
        {
            return 3;
        }
        return 0;
    }

    private bool IsSelected(RadioButtonList aRbtnList, string aVal)
    {
        bool bSelected = false;
        try
        {
            bSelected = aRbtnList.Items.FindByValue(aVal).Selected;
        }
        catch (Exception)
        {
            bSelected = false;
        }
        return bSelected;
    }
    
    
    /// <summary>
    /// Inverse of SelectedItem: positions 1 and 3 set the note flag, 2 and 3 the journal flag.
    /// Example: 3 sets both, while 0, or -1 with nothing selected, clears both.
    /// </summary>
    private void SetLoggingOptionValue(Valraria.Data.MxBoolean bNote, Valraria.Data.MxBoolean bJournal, RadioButtonList aRbtnList)
    {
        bNote.Value = (aRbtnList.SelectedIndex == 1 || aRbtnList.SelectedIndex == 3) ? true : false;
        bJournal.Value = (aRbtnList.SelectedIndex == 2 || aRbtnList.SelectedIndex == 3) ? true : false;
    }

    /// <summary>
    /// Save settings for Logging tab.
    /// </summary>
    /// <param name="currentUser"></param>
    private void SaveLoggingTab(Valraria.Data.User currentUser)
    {
        // Document
        SetLoggingOptionValue(currentUser.Logging.LettersToNote, currentUser.Logging.LettersToJournal, this.rblDoc);
        // Oppertunity
        SetLoggingOptionValue(currentUser.Logging.OpportunitiesToNote, currentUser.Logging.OpportunitiesToJournal, this.rblOpp);
        // Label
        SetLoggingOptionValue(currentUser.Logging.LabelsToNote, currentUser.Logging.LabelsToJournal, this.rblLabel);
        // Envelope
        SetLoggingOptionValue(currentUser.Logging.EnvelopesToNote, currentUser.Logging.EnvelopesToJournal, this.rblEnvelope);
        // Timer
        SetLoggingOptionValue(currentUser.Logging.TimersToNote, currentUser.Logging.TimersToJournal, this.rblTimer);
        // Schedule Task
        SetLoggingOptionValue(currentUser.Logging.ScheduleTaskToNote, currentUser.Logging.ScheduleTaskToJournal, this.rblScheTask);
        // Compelete Task
        SetLoggingOptionValue(currentUser.Logging.CompleteTaskToNote, currentUser.Logging.CompleteTaskToJournal, this.rblCompTask);
        // Case Log
        SetLoggingOptionValue(currentUser.Logging.CSCaseToNote, currentUser.Logging.CSCaseToJournal, this.rblCS);
        // Campaigns Log
        currentUser.Logging.CampaignsToNote.Value = (this.rblCamp.SelectedIndex == 1) ? true : false;
        // Phone Call
        SetLoggingOptionValue(currentUser.Logging.PhoneCallsToNoteAndPhoneLog, currentUser.Logging.PhoneCallsToJournal, this.rblPhoneCall);
        // Email to Journal and/or Note
        SetLoggingOptionValue(currentUser.Logging.EmailToNote, currentUser.Logging.EmailToJournal, this.rblEmail);

        //
        // Phone Call Option - view result table on hang up
        // The check box may be disabled, don't save its value in this case.
        //
        if (this.cbViewResultTbl.Enabled)
        {
            // Written only while the box is enabled, i.e. phone logging isn't None, so otherwise
            // the previous value is kept; the logging lists above are all written from their
            // positions, campaigns being true only at position 1.
            currentUser.Logging.ViewResultOnHangUp.Value = this.cbViewResultTbl.Checked;
        }

        // These changes live only in memory until SaveCurrentUser calls UserAccess.Update.
        Session["loggedInUser"] = currentUser;
    }

    /// <summary>
    /// Writes one integer config setting for a user, matching rows on TaskCode equal to the user id
    /// and KeyCode equal to the key. The first matching row is updated only when its value differs;
    /// with no row a new one is inserted with an empty application code. Any exception is
    /// swallowed, so a failed write doesn't reach the caller.
    /// </summary>
    private void SetNumericConfigSettingValue(string userId, string keyCode, int intVal)
    {
        AddressBookMaster maxAB = (AddressBookMaster)Session["maxAb"];
        string loginString = Session["loginString"].ToString();
        ConfigSettingAccess configSettingAccess = maxAB.CreateConfigSettingAccess(loginString);

        try
        {
            string whereStr = MxSearchString.MakeAND(global::Valraria.Data.MxSearchString.MakeEQ("TaskCode", userId),
                                                   global::Valraria.Data.MxSearchString.MakeEQ("KeyCode", keyCode));

            ConfigSettingList cs_list = configSettingAccess.ReadList(whereStr);
            if (0 < cs_list.Count)
            {
                ConfigSetting cs = cs_list[0];
                // An unchanged value skips the update, e.g. saving width 130 over a stored 130.
                if (cs.IntegerValue.Value != intVal)
                {
                    cs.IntegerValue.Value = intVal;
                    configSettingAccess.Update(cs);
                }
            }
            else
            {
                ConfigSetting cs = new ConfigSetting();
                cs.ApplicationCode.Value = "";
                cs.TaskCode.Value = userId;
                cs.KeyCode.Value = keyCode;
                cs.IntegerValue.Value = intVal;
                configSettingAccess.Insert(cs);
            }
        }
        catch (Exception) {}
    }

    /// <summary>
    /// Returns the integer of the first row matching user id and key, or 0 when there is no row or
    /// the read throws; recordExists lets callers tell a stored 0 from a missing row.
    /// </summary>
    private int GetNumericConfigSettingValue(string userId, string keyCode)
    {
        int iVal = 0;
        // Reset first so an empty or failed read leaves it false.
        this.recordExists = false;

        AddressBookMaster maxAB = (AddressBookMaster)Session["maxAb"];
        string loginString = Session["loginString"].ToString();
        ConfigSettingAccess configSettingAccess = maxAB.CreateConfigSettingAccess(loginString);

        try
        {
            string whereStr = MxSearchString.MakeAND(global::Valraria.Data.MxSearchString.MakeEQ("TaskCode", userId),
                                                   global::Valraria.Data.MxSearchString.MakeEQ("KeyCode", keyCode));

            ConfigSettingList cs_list = configSettingAccess.ReadList(whereStr);
            if (0 < cs_list.Count)
            {
                ConfigSetting cs = cs_list[0];
                iVal = cs.IntegerValue.Value;
                this.recordExists = true;
            }           
        }
        catch (Exception){}

        return iVal;
        
    }

    /// <summary>
    /// Handles the OK button click event.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnOk_OnClick(object sender, EventArgs e)
    {
        // Need validate if all the check boxes have been unchecked
        if (false == ShowAnnouncements.Checked && false == ShowActivities.Checked && false == ShowDashboards.Checked)
        {
            // one of 3 boxes must not be blank.
            Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "warning", "alert('" + m_StrResMgr
            	.GetString(-1, "MSG_NO_MY_WORK_DAY_COMPONENT_ENABLED") + "');", true);
        }
        else
        {
            // At least one of the three Show boxes must be checked, otherwise only an alert is
            // registered and nothing is saved; the dialog closes only when SaveCurrentUser reports
            // success, and stays open otherwise.
            if (SaveCurrentUser())
            {
                Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "closeWindow", "window_close('preferencesClosed');", true);
            }
        }

    }

    /// <summary>
    /// Looks up an email option by value in cblOptions; a value with no item makes FindByValue
    /// return null, and the resulting exception becomes false.
    /// </summary>
    private bool IsSelected(string item)
    {
        bool bSelected = false;

        try
        {
            bSelected = cblOptions.Items.FindByValue(item).Selected;
        }
        catch (Exception)
        {
            return false;
        }

        return bSelected;
    }

    /// <summary>
    /// Saves email tab preferences.
    /// 
    /// </summary>
    /// <param name="currentUser"></param>
    /// <returns>Returns 1 if success. Otherwise -1.</returns>
    private int SaveEmailTab(Valraria.Data.User currentUser)
    {
        // These options go onto currentUser and reach the database only through UserAccess.Update
        // in SaveCurrentUser.
        currentUser.Email.ShowUnreadEmailInBlue.Value = IsSelected("SHOWUNREADCOLOR");
        currentUser.Logging.DefaultSaveEmailToDocuments.Value =IsSelected("SAVECOPYTODOC");
        currentUser.Logging.DefaultSaveEmailBodyToNote.Value = IsSelected("MESSAGEBODYINNOTE");
        currentUser.Email.DeleteMessageAfterSaveToDocument.Value = IsSelected("DELETEAFTERSAVE");

        // This setting is written to the database right away, before the width check below, so it
        // is stored even when this method then returns -1.
        int val = IsSelected("COMPOSEHTML") == true ? 1 : 0;
        SetNumericConfigSettingValue(currentUser.UserId.Value, "EMAIL_COMPOSE_HTML", val);
        
        // auto sign - being handled in popup

        int intVal = -1;
        try
        {
            // Int16.Parse throws on non-numeric text and on values above 32767; such input and
            // anything outside 0 to 999 get the same alert and -1.
            intVal = Int16.Parse(txtWidth.Text);
        }
        catch
        {
            this.Response.Write("<script>alert('" + m_StrResMgr.GetString(-1, "MSG_PREF_INVALID_EMAIL_FOLDER_WIDTH") + "')</script>");
            Valraria.Employee.StaticClasses.JavaScript.SetFocusOn(this, this.txtWidth.ClientID);
            return -1;
        }

        if (intVal > 999 || intVal < 0)
        {
            this.Response.Write("<script>alert('" + m_StrResMgr.GetString(-1, "MSG_PREF_INVALID_EMAIL_FOLDER_WIDTH") + "')</script>");
            Valraria.Employee.StaticClasses.JavaScript.SetFocusOn(this, this.txtWidth.ClientID);
            return -1;
        }
        // Only a valid width reaches this write, e.g. 250 is stored as 250.
        SetNumericConfigSettingValue(currentUser.UserId.Value, "EMAIL_FOLDER_COLUMN_WIDTH", intVal);

        // Credentials are saved here, before SaveCalendarHotlistTab runs, so they are stored even
        // if that later validation fails.
        SaveEmailCredentials();

        Session["loggedInUser"] = currentUser;
        

        return 1;
    }
    
    /// <summary>
    /// Saves the overview tab straight to config settings; unlike the other tabs it doesn't go
    /// through the user object.
    /// </summary>
    private void SaveOverviewTab(Valraria.Data.User currentUser)
    {
        AddressBookMaster maxAB = (AddressBookMaster)Session["maxAb"];
        string loginString = Session["loginString"].ToString();

        ConfigSettingAccess configSettingAccess = maxAB.CreateConfigSettingAccess(loginString);

		// Start-up code: 0 when the start-up box is unchecked, 2 for the dashboard item and 1 for
		// My Work Day, the codes LoadOverviewTab reads back.
		int startupOption = -1;
		if (StartUpMyWorkPage.Checked)
		{
			if (startUpOverPageOptions.SelectedIndex == StartUpOptions.DASHBOARD)
			{
				startupOption = 2;
			}
			else
			{
				startupOption = 1;
			}
		}
		else
		{
			startupOption = 0;
		}
		// The stored values are compared with the new ones before the Set calls below overwrite
		// them; the session flag records the outcome as the string 'true' or 'false'.
		if (configSettingAccess.GetMyWorkDayForceStartup(
				currentUser.Key) != startupOption ||
			configSettingAccess.GetMyWorkDayShowAnnouncements(currentUser.Key) 
				!= this.ShowAnnouncements.Checked ||
				configSettingAccess.GetMyWorkDayShowTasksAndAppointments(
				currentUser.Key) != this.ShowActivities.Checked ||
				configSettingAccess.GetMyWorkDayShowDashboards(
				currentUser.Key) != this.ShowDashboards.Checked)
		{
			Session["MWDSettingAltered"] = "true";
		}
		else
		{
			Session["MWDSettingAltered"] = "false";
		}

        configSettingAccess.SetMyWorkDayForceStartup(
            currentUser.Key, startupOption);
        configSettingAccess.SetMyWorkDayShowDashboards(
            currentUser.Key, this.ShowDashboards.Checked);
        configSettingAccess.SetMyWorkDayShowTasksAndAppointments(
            currentUser.Key, this.ShowActivities.Checked);
        configSettingAccess.SetMyWorkDayShowAnnouncements(
            currentUser.Key, this.ShowAnnouncements.Checked);
            
        // Session.Add replaces an existing entry, so these keys hold the flags just saved.
        Session.Add("MWDShowAnnouncements", 
            this.ShowAnnouncements.Checked);
        Session.Add("MWDShowTasksAndAppointments", 
            this.ShowActivities.Checked);
        Session.Add("MWDShowDashboards",            
            this.ShowDashboards.Checked);
    }

    /// <summary>
    /// Saves in a fixed order: logging, then email, then calendar and hotlist, the last two able to
    /// stop with false after validation. Edits land on the session user object in place, so a stop
    /// leaves them on it without UserAccess.Update, though the email step may already have written
    /// its config rows and credentials.
    /// </summary>
    private bool SaveCurrentUser()
    {
        try
        {
            Valraria.Data.User currentUser = (Valraria.Data.User)Session["loggedInUser"];
            AddressBookMaster maxAB = (AddressBookMaster)Session["maxAb"];

            string loginString = Session["loginString"].ToString();
            Valraria.Data.UserAccess usrAccess = maxAB.CreateUserAccess(loginString);
            EmailAccess emailAccess = maxAB.CreateEmailAccess(loginString);


            this.SaveLoggingTab(currentUser);
            if (this.SaveEmailTab(currentUser) < 0)
            {
                return false;
            }
            if (this.SaveCalendarHotlistTab(currentUser) < 0)
            {
                return false;
            }
            
            // All in-memory edits from the three tab savers are written in this one update; the
            // overview settings follow separately because they don't use the user object.
            usrAccess.Update(currentUser);
            this.SaveOverviewTab(currentUser);
            
            // Re-read from the database so the session holds the user as stored.
            currentUser = usrAccess.ReadLoggedInUser();
            Session["loggedInUser"] = currentUser;

            //Save EMail Check Params
            string appPath = Request.PhysicalApplicationPath;
            // Signature and its options come from the session entries set on the first load, so
            // their values at this moment are what gets written.
            emailAccess.SetEmailSignature(Session["_emailsignature"].ToString(), appPath);

            Boolean AutoSignature = (Boolean)Session["_emailenableAutoSignature"];
            Boolean FwdReply = (Boolean)Session["_emailenableForForwardReply"];
            emailAccess.SetEmailSignatureOptions(AutoSignature, FwdReply);

            // These three config options are written only after the user update went through.
            SetNumericConfigSettingValue(currentUser.UserId.Value, "EMAIL_WARN_IF_NO_LOGGERS", IsSelected("WARNINGNOEMAIL") == true ? 1 : 0);
            SetNumericConfigSettingValue(currentUser.UserId.Value, "EMAIL_CUR_ENTRY_ONLY_FOR_DOCS", IsSelected("LOGONLYTOCURRENT") == true ? 1 : 0);
            SetNumericConfigSettingValue(currentUser.UserId.Value, "EMAIL_SEND_SEPARATELY", IsSelected("SENDSEPARATELY") == true ? 1 : 0);

            Session["loggedInUser"] = currentUser;

            return true;
        }
        catch (Valraria.Web.SessionExpireException)
        {
            // An expired session or any other exception ends the save with false, which keeps the
            // dialog open without a message from here.
            return false;
        }
        catch (Exception)
        {
            return false;
        }
    }

    /// <summary>
    /// Copies the current passwords held in session to the keys the credential writer uses, applies
    /// the user ids from the text boxes and writes both protocols to the database; a missing
    /// CurrentIMAPPassword or CurrentSMTPPassword entry throws on ToString, which SaveCurrentUser
    /// catches.
    /// </summary>
    void SaveEmailCredentials()
    {
        // Want to make sure the session holds the password when we save the user id and password to db
        Session["ImapPassword"] = Session["CurrentIMAPPassword"].ToString();
        Session["SmtpPassword"] = Session["CurrentSMTPPassword"].ToString();

        Valraria.Employee.ImapUtility.SetImapUserId(this, this.IMAPUserID.Text);
        Valraria.Employee.ImapUtility.SetSmtpUserId(this, this.SMTPUserID.Text);

        Valraria.Employee.ImapUtility.WriteEmailCredentialsFromSessionToDatabase(this, true, true);
    }

    void GetCredentials(string protocol)
    {
        // Loads the IMAP and SMTP credentials from the database into session, then shows only the
        // user ids; the password boxes keep their placeholder.
        Valraria.Employee.ImapUtility.ReadEmailCredentialsFromDatabaseToSession(this, true, true);

        this.IMAPUserID.Text = Valraria.Employee.ImapUtility.GetImapUserId(this);
        this.SMTPUserID.Text = Valraria.Employee.ImapUtility.GetSmtpUserId(this);
    }
}
