/*
 * Supplies the e-mail list grid with its toolbar, columns and rows by reading messages from the
 * current IMAP folder and turning each one into a row of display HTML and sort values.
 * OnToolbarData creates the toolbar elements once and restores their values from session variables
 * or per-user config settings, and OnToolbarChange writes changes back the same way.
 * GetFullDataTable, called through OnInitAll, reads those element values through GetMessages to
 * build an IMAP search, then filters, classifies and formats the results. The row layout built in
 * GetFullDataTable must match the columns added in OnColumnData and the index read by rowPainter.
 * Delete, read-state and flag actions go back to the server through ImapUtility, and the flag
 * actions replace each message with an edited copy.
 */
using System;
using System.Data;
using System.Configuration;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Globalization;

using Valraria;
using Valraria.Administrator;
using Valraria.Data;
using Valraria.Portal.Shared;
using Valraria.Web;
using Valraria.Web.UI;
using Valraria.Web.UI.MaxGrid;
using Valraria.Employee;

using Valraria.Web.Integration;

using Dart.PowerTCP.Mail;

/// <summary>
/// Summary description for EmailGridDataProvider
/// Operating area in the Gridview
/// </summary>
public class EmailGridDataProvider : MaxGrid2DataProvider
{
    // Initial Sort Index is only used when we need to change the sort column
    // -1 means no sort change is desired
    private int initialSortIndex = -1;

    // Toolbar element IDs
    private const string DateRangeFilterID = "DateRangeFilter";
    /// <summary>
    /// OnToolbarData gives these IDs to the elements it creates, and OnToolbarChange matches its Id
    /// argument against each element's ID to decide which setting changed.
    /// </summary>
    private const string SubjectFilterID = "SubjectFilter";
    private const string BuildListButtonElementID = "BuildListBtn";
    private const string ShowUnreadOnlyFilterID = "ShowUnreadOnlyFilter";
    private const string ShowAbEntryFilterID = "ShowAbEntryFilter";
    private const string PreviewFilterID = "PreviewFilter";

    // Toolbar elements
    private MaxGrid2ToolbarElement DateRangeFilter = null;
    /// <summary>
    /// Element fields start null and are created lazily in OnToolbarData. OnToolbarChange,
    /// GetMessages and PrepareStatusLine read them without null checks, so they depend on
    /// OnToolbarData having run earlier on the same object.
    /// </summary>
    private MaxGrid2ToolbarElement SubjectFilter = null;
    /// <summary>
    /// The only public field among the toolbar elements; it is the last element OnToolbarData adds,
    /// behind Separator4.
    /// </summary>
    public MaxGrid2ToolbarElement BuildListButtonElement = null;
    /// <summary>
    /// Checkbox elements whose Checked state feeds the IMAP search (unread only), the column set
    /// and row layout (address book entry) and the PREVIEWMODE reply in OnRowExtraData.
    /// </summary>
    private MaxGrid2ToolbarCheckboxElement ShowUnreadOnlyFilter = null;
    private MaxGrid2ToolbarCheckboxElement ShowAbEntryFilter = null;
    private MaxGrid2ToolbarCheckboxElement PreviewFilter = null;

    //Toolbar Button ID
    private const string ComposeButtonID = "ComposeButton";
    /// <summary>
    /// Button IDs are only passed to the element constructors in OnToolbarData; OnToolbarChange
    /// handles none of them, so button presses reach no code in this class through that method.
    /// </summary>
    private const string DeleteButtonID = "DeleteButton";
    private const string RefreshButtonID = "RefreshButton";
    private const string ReplyButtonID = "ReplyButton";
    private const string ReplyAllButtonID = "ReplyAllButton";
    private const string ForwardButtonID = "ForwardButton";
    private const string AppointmentButtonID = "AppointmentButton";
    private const string TaskButtonID = "TaskButton";
    // Toolbar Buttons
    private MaxGrid2ToolbarElement ComposeButton = null;
    /// <summary>
    /// Button fields follow the same create-once rule as the filter elements, and the order of the
    /// null checks in OnToolbarData is the order in which they are added to Toolbar.
    /// </summary>
    private MaxGrid2ToolbarElement DeleteButton = null;
    private MaxGrid2ToolbarElement RefreshButton = null;
    private MaxGrid2ToolbarElement ReplyButton = null;
    private MaxGrid2ToolbarElement ReplyAllButton = null;
    private MaxGrid2ToolbarElement ForwardButton = null;
    private MaxGrid2ToolbarElement AppointmentButton = null;
    private MaxGrid2ToolbarElement TaskButton = null;

    // Toolbar Separators
    private MaxGrid2ToolbarSeparator Separator1 = null;
    /// <summary>
    /// Four separators split the toolbar into groups: compose and delete; reply, reply all and
    /// forward; appointment, task, the date and unread filters and refresh; then preview, address
    /// book entry and subject before the build button.
    /// </summary>
    private MaxGrid2ToolbarSeparator Separator2 = null;
    private MaxGrid2ToolbarSeparator Separator3 = null;
    private MaxGrid2ToolbarSeparator Separator4 = null;

    // Session vars for filter values
    private const string sessionVarFilterValShowPreview = "_email_filter_show_preview";
    /// <summary>
    /// Session keys that cache filter state for the login session. The three checkbox keys hold the
    /// strings YES or NO, the date range key holds one of the DateRangeFilter item values, and the
    /// subject key holds the subject text to search for, where an empty value means no subject
    /// filter.
    /// </summary>
    private const string sessionVarFilterValShowAbEntry = "_email_filter_show_abentry";
    private const string sessionVarFilterValShowUnreadOnly = "_email_filter_show_unread_only";
    private const string sessionVarFilterValFilterDateRange = "_email_filter_date_range";
    private const string sessionVarFilterValFilterSubject = "_email_filter_subject";
    /// <summary>
    /// Loaded on demand from the StringResourceManager session entry by OnDeleteRecords,
    /// OnToolbarData and OnColumnData. PrepareStatusLine calls GetString on it without loading it
    /// first, and SetFlags and the header methods pass it on as it stands.
    /// </summary>
    StrResourceMgr m_StrResMgr = null;

    /// <summary>
    /// Passes the address book master, login string and current user straight to
    /// MaxGrid2DataProvider; all toolbar and column setup happens later in the overrides.
    /// </summary>
    public EmailGridDataProvider(AddressBookMaster master, string logString, User curUser)
        : base(master, logString, curUser)
    {
    }

    #region MaxGrid2 Data Handler

    /// <summary>
    /// Deletes the IMAP messages whose grid keys are in ToDelete, copying each one to the
    /// deleted-items folder first unless the current folder already is that folder, then calls
    /// Purge. Keys are resolved with ImapUtility.FindImapMessageInCollection, and any key whose
    /// lookup throws is skipped. Whatever happens on the server, including having no connection at
    /// all, every key in ToDelete is added to RecordsToRemove at the end, so the grid drops all
    /// requested rows.
    /// </summary>
    public override void OnDeleteRecords(ArrayList ToDelete)
    {
        if (m_StrResMgr == null)
        {
            m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
        }

        string imapErrorCode = "";
        // The error code is filled in by reference but not read here; a null or disconnected
        // connection skips all server work and goes straight to the grid update.
        Imap imap = ImapUtility.GetImapConnection(Page, m_StrResMgr, ref imapErrorCode);
        if(null != imap && imap.Connected)
        {
            ArrayList messages = new ArrayList();
            if (0 < ToDelete.Count)
            {
                foreach (string key in ToDelete)
                {
                    try
                    {
                        messages.Add(ImapUtility.FindImapMessageInCollection(imap.CurrentMailbox.Messages, key, Page));
                    }
                    catch(Exception)
                    {
                    }
                }
            }
            if (0 < messages.Count)
            {
                string deletedItems = ImapUtility.GetImapDeletedItemsFolder(Page);
                Mailbox deletedItemsMailbox = ImapUtility.FindMailbox(imap, deletedItems, false);
                // String.Compare with ignoreCase true, so a current folder whose name matches the
                // deleted-items folder in another letter case counts as that folder, and its
                // messages are only marked deleted, not copied into themselves.
                bool copyToDeletedItems = (0 != String.Compare(imap.CurrentMailbox.Name, deletedItems, true)) ? true : false;
                foreach (ImapMessage message in messages)
                {
                    // A failing copy or delete mark on one message is swallowed so the rest of the
                    // batch is still processed; if CopyTo throws, Delete is never set for that
                    // message.
                    try
                    {
                        if (copyToDeletedItems)
                        {
                            message.CopyTo(deletedItemsMailbox);
                        }
                        message.Delete = true;
                    }
                    catch (Exception)
                    {
                    }
                }
                // Purge is called once, after every message in the batch has been given its Delete
                // mark, rather than once per message.
                imap.CurrentMailbox.Purge();
            }
        }
        // update GUI list
        RecordsToRemove.AddRange(ToDelete);
    }

    #region Toolbar Handler
    /// <summary>
    /// Reacts to a toolbar value change by comparing Id with each filter element's ID. Checkbox
    /// changes go to the user's EmailSettings config rows and session through SetEmailDbSetting,
    /// the date range goes to its own config row, and the subject selection only adjusts the
    /// session subject. The element fields are dereferenced directly, so OnToolbarData must have
    /// created them first; IDs of buttons fall through without any action.
    /// </summary>
    public override void OnToolbarChange(string Id, string Value)
    {
        if (Id == ShowAbEntryFilter.ID)
        {
            SetEmailDbSetting("ShowAbEntry", sessionVarFilterValShowAbEntry, ShowAbEntryFilter.Checked);
            // Clearing the column set makes OnColumnData rebuild it, adding or dropping the
            // Address Book Entry column to match the new checkbox state; GetFullDataTable reads
            // the same checkbox to decide whether rows carry the extra DATA/SORT pair.
            ColumnSet.Clear();
        }
        if (Id == SubjectFilter.ID)
        {
            // Normalises the subject selector: choosing All erases the stored subject, and the
            // selector is then set to Custom only when non-empty subject text is still in session.
            // Choosing Custom with no subject stored therefore snaps back to All, and the final
            // check clears the session subject whenever the value is not Custom.
            if (SubjectFilter.Value.CompareTo("All") == 0)
            {
                Session[sessionVarFilterValFilterSubject] = "";
            }            
            SubjectFilter.Value = (Session[sessionVarFilterValFilterSubject] != null && 0 < Session[sessionVarFilterValFilterSubject].ToString().Length) ? "Custom" : "All";
            if (SubjectFilter.Value.CompareTo("Custom") != 0)
            {
                Session[sessionVarFilterValFilterSubject] = "";
            }
        }
        if (Id == PreviewFilter.ID)
        {
            SetEmailDbSetting("Preview", sessionVarFilterValShowPreview, PreviewFilter.Checked);
        }
        if (Id == ShowUnreadOnlyFilter.ID)
        {
            SetEmailDbSetting("ShowUnreadOnly", sessionVarFilterValShowUnreadOnly, ShowUnreadOnlyFilter.Checked);
        }
        if (Id == DateRangeFilter.ID)
        {
            // Writes to the database only when no session copy exists or the value differs from
            // it, so reselecting the same range costs no config round trip; the session is updated
            // in every case. SaveDefaultDateRangeFilterValueToDatabase ignores All, so picking All
            // lasts only for the session.
            if (null == Session[sessionVarFilterValFilterDateRange] || 
                0 != Session[sessionVarFilterValFilterDateRange].ToString().CompareTo(DateRangeFilter.Value))
            {
                SaveDefaultDateRangeFilterValueToDatabase(DateRangeFilter.Value);
            }
            Session[sessionVarFilterValFilterDateRange] = DateRangeFilter.Value;
        }
    }

    /// <summary>
    /// Creates each toolbar element the first time it finds its field null and adds it to Toolbar
    /// in a fixed order, so repeated calls add nothing new. Labels come from the string resource
    /// manager, loaded from session here if needed. Filter elements take their starting values from
    /// session first and from per-user config settings when session has none, and values read from
    /// config are copied into session for later requests.
    /// </summary>
    public override void OnToolbarData()
    {        
        if (null == m_StrResMgr)
        {
            m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
        }

        // Email
        if (null == ComposeButton)
        {
            // Each button gets an ID, a localised label, a type string, an enabled icon URL
            // resolved against the application root, and a disabled icon URL, which is left empty
            // for every button except Delete.
            ComposeButton = new MaxGrid2ToolbarElement(ComposeButtonID, m_StrResMgr.GetString(-1, "MNU_EMAIL_TOOLBAR_BUTTON_COMPOSE"), "button",
                Page.ResolveUrl(@"~\images\email\Ico_Email_composeEmail.png"), "");
            Toolbar.AddElement(ComposeButton);
        }
        if (null == DeleteButton)
        {
            DeleteButton = new MaxGrid2ToolbarElement(DeleteButtonID, m_StrResMgr.GetString(-1, "MNU_EMAIL_TOOLBAR_BUTTON_DELETE"), "button",
                Page.ResolveUrl(@"~\images\AllGrids\Ico_delete.png"), Page.ResolveUrl(@"~\images\AllGrids\Ico_Delete_disable.png"));
            Toolbar.AddElement(DeleteButton);
        }
        if (null == Separator1)
        {
            Separator1 = new MaxGrid2ToolbarSeparator();
            Toolbar.AddElement(Separator1);
        }
        if (null == ReplyButton)
        {
            ReplyButton = new MaxGrid2ToolbarElement(ReplyButtonID, m_StrResMgr.GetString(-1, "MNU_EMAIL_TOOLBAR_BUTTON_REPLY"), "button",
                Page.ResolveUrl(@"~\images\email\Ico_Email_reply.png"), "");
            // Only Reply, Reply All and Forward set ShowLabel to true; every other button is
            // constructed without touching ShowLabel.
            ReplyButton.ShowLabel = true;
            Toolbar.AddElement(ReplyButton);
        }
        if (null == ReplyAllButton)
        {
            ReplyAllButton = new MaxGrid2ToolbarElement(ReplyAllButtonID, m_StrResMgr.GetString(-1, "MNU_EMAIL_TOOLBAR_BUTTON_REPLYALL"), "button",
                Page.ResolveUrl(@"~\images\email\Ico_Email_replyAll.png"), "");
            ReplyAllButton.ShowLabel = true;
            Toolbar.AddElement(ReplyAllButton);
        }
        if (null == ForwardButton)
        {
            ForwardButton = new MaxGrid2ToolbarElement(ForwardButtonID, m_StrResMgr.GetString(-1, "MNU_EMAIL_TOOLBAR_BUTTON_FORWARD"), "button",
                Page.ResolveUrl(@"~\images\email\Ico_Email_Forward.png"), "");
            ForwardButton.ShowLabel = true;
            Toolbar.AddElement(ForwardButton);
        }
        if (null == Separator2)
        {
            Separator2 = new MaxGrid2ToolbarSeparator();
            Toolbar.AddElement(Separator2);
        }
        if (null == AppointmentButton)
        {
            AppointmentButton = new MaxGrid2ToolbarElement(AppointmentButtonID, m_StrResMgr.GetString(-1, "MNU_EMAIL_TOOLBAR_BUTTON_APPOINTMENT"), "button",
                Page.ResolveUrl(@"~\images\email\Ico_Email_AddAppointment.png"), "");
            Toolbar.AddElement(AppointmentButton);
        }
        if (null == TaskButton)
        {
            TaskButton = new MaxGrid2ToolbarElement(TaskButtonID, m_StrResMgr.GetString(-1, "MNU_EMAIL_TOOLBAR_BUTTON_TASK"), "button",
                Page.ResolveUrl(@"~\images\email\Ico_Email_AddTask.png"), "");
            Toolbar.AddElement(TaskButton);
        }

        // Create the filter elements        
        if (null == DateRangeFilter)
        {
            // The item values All, Today, Yesterday, ThisWeek and ThisMonth are the exact strings
            // that GetMessages, GetDateFilter, PrepareStatusLine and the stored config setting
            // compare against, so they must stay in step with those comparisons; only the display
            // texts are localised.
            DateRangeFilter = new MaxGrid2ToolbarElement(DateRangeFilterID, m_StrResMgr.GetString(-1, "MNU_EMAIL_FILTER_DATE"), "Select");
            DateRangeFilter.AddItem("All", m_StrResMgr.GetString(-1, "MNU_EMAIL_FILTER_DATE_VALUE_ALL"));
            DateRangeFilter.AddItem("Today", m_StrResMgr.GetString(-1, "MNU_EMAIL_FILTER_DATE_VALUE_TODAY"));
            DateRangeFilter.AddItem("Yesterday", m_StrResMgr.GetString(-1, "MNU_EMAIL_FILTER_DATE_VALUE_YESTERDAY"));
            DateRangeFilter.AddItem("ThisWeek", m_StrResMgr.GetString(-1, "MNU_EMAIL_FILTER_DATE_VALUE_THISWEEK"));
            DateRangeFilter.AddItem("ThisMonth", m_StrResMgr.GetString(-1, "MNU_EMAIL_FILTER_DATE_VALUE_THISMONTH"));
            string dateRangeVal = "Today";
            // Session wins over the database. When session is empty the stored default is read,
            // which yields Today unless a stored value names one of the four ranges other than
            // All, and the result is cached in session so later toolbar rebuilds in the same
            // session skip the database.
            if (Session[sessionVarFilterValFilterDateRange] != null)
            {
                dateRangeVal = Session[sessionVarFilterValFilterDateRange].ToString();
            }
            else
            {
                dateRangeVal = ReadDefaultDateRangeFilterValueFromDatabase();
                Session[sessionVarFilterValFilterDateRange] = dateRangeVal;
            }
            DateRangeFilter.Value = dateRangeVal;
            Toolbar.AddElement(DateRangeFilter);
        }

        if (null == ShowUnreadOnlyFilter)
        {
            ShowUnreadOnlyFilter = new MaxGrid2ToolbarCheckboxElement(ShowUnreadOnlyFilterID, m_StrResMgr.GetString(-1, "MNU_EMAIL_FILTER_SHOW_UNREAD_ONLY"));
            // GetEmailDbSetting caches its result in session under the given key, so only the
            // first build in a session reads the ShowUnreadOnly config row; Preview and
            // ShowAbEntry below work the same way.
            bool unreadOnly = GetEmailDbSetting("ShowUnreadOnly", sessionVarFilterValShowUnreadOnly);
            ShowUnreadOnlyFilter.Checked = unreadOnly;
            Toolbar.AddElement(ShowUnreadOnlyFilter);
        }

        if (null == RefreshButton)
        {
            RefreshButton = new MaxGrid2ToolbarElement(RefreshButtonID, m_StrResMgr.GetString(-1, "GEN_REFRESH"), "button", 
                Page.ResolveUrl(@"~\images\AllGrids\Ico_Refresh.png"), "");
            Toolbar.AddElement(RefreshButton);
        }

        if (null == Separator3)
        {
            Separator3 = new MaxGrid2ToolbarSeparator();
            Toolbar.AddElement(Separator3);
        }

        if (null == PreviewFilter)
        {
            PreviewFilter = new MaxGrid2ToolbarCheckboxElement(PreviewFilterID, m_StrResMgr.GetString(-1, "MNU_EMAIL_FILTER_SHOW_PREVIEW"));
            bool showPreview = GetEmailDbSetting("Preview", sessionVarFilterValShowPreview);
            PreviewFilter.Checked = showPreview;
            Toolbar.AddElement(PreviewFilter);
        }

        if (null == ShowAbEntryFilter)
        {
            ShowAbEntryFilter = new MaxGrid2ToolbarCheckboxElement(ShowAbEntryFilterID, m_StrResMgr.GetString(-1, "MNU_EMAIL_FILTER_SHOW_ADDRESSBOOK_ENTRY"));
            bool showAbEntry = GetEmailDbSetting("ShowAbEntry", sessionVarFilterValShowAbEntry);
            ShowAbEntryFilter.Checked = showAbEntry;
            Toolbar.AddElement(ShowAbEntryFilter);
        }

        if (null == SubjectFilter)
        {
            SubjectFilter = new MaxGrid2ToolbarElement(SubjectFilterID, m_StrResMgr.GetString(-1, "MNU_EMAIL_FILTER_SUBJECT"), "Select");
            SubjectFilter.AddItem("All", "All");
            SubjectFilter.AddItem("Custom", "Custom");
            string val = "All";
            // The selector shows Custom whenever session holds a non-empty subject and All
            // otherwise; the subject text itself lives only in session, where GetMessages reads
            // it.
            if (Session[sessionVarFilterValFilterSubject] != null && 0 < Session[sessionVarFilterValFilterSubject].ToString().Length)
            {
                val = "Custom";
            }
            SubjectFilter.Value = val;
             
            Toolbar.AddElement(SubjectFilter);
        }

        if (null == Separator4)
        {
            Separator4 = new MaxGrid2ToolbarSeparator();
            Toolbar.AddElement(Separator4);
        }

        if (null == BuildListButtonElement)
        {
            BuildListButtonElement = new MaxGrid2ToolbarElement(BuildListButtonElementID, m_StrResMgr.GetString(-1, "GEN_EMAIL_FILTER_BUILD"), "Button",
                Page.ResolveUrl(@"~\images\email\Ico_Email_BuildEmailList.png"), "");
            Toolbar.AddElement(BuildListButtonElement);
        }
    }
    #endregion

    /// <summary>
    /// Returns the user's stored default date range, falling back to Today. The lookup uses the
    /// address book master and login string from session and matches ApplicationCode MA_EMPLOYEE,
    /// the user's id as TaskCode and the fixed KeyCode. The first row whose value is exactly Today,
    /// Yesterday, ThisWeek or ThisMonth wins; rows holding anything else, All included, are passed
    /// over, and any exception, such as a missing session entry, also leaves Today.
    /// </summary>
    private String ReadDefaultDateRangeFilterValueFromDatabase()
    {
        string val = "Today";
        try
        {
            AddressBookMaster mgr = (AddressBookMaster)Session["maxAb"];
            string loginString = Session["loginString"].ToString();
            ConfigSettingAccess config = mgr.CreateConfigSettingAccess(loginString);

            string searchString = MxSearchString.MakeAND(
                MxSearchString.MakeEQ("ApplicationCode", "MA_EMPLOYEE"),
                MxSearchString.MakeEQ("TaskCode", CurrentUser.UserId.ToString()),
                MxSearchString.MakeEQ("KeyCode", "DefaultEmailDateRangeFilter"));
            ConfigSettingList list = config.ReadList(searchString);
            foreach (ConfigSetting setting in list)
            {
                if (0 == setting.StringValue.Value.CompareTo("Today")
                    || 0 == setting.StringValue.Value.CompareTo("Yesterday")
                    || 0 == setting.StringValue.Value.CompareTo("ThisWeek")
                    || 0 == setting.StringValue.Value.CompareTo("ThisMonth"))
                {
                    val = setting.StringValue.Value;
                    break;
                }
            }
            return val;
        }
        catch(Exception)
        {
        }
        return val;
    }

    /// <summary>
    /// Stores value as the user's default date range: it updates the first matching MA_EMPLOYEE
    /// config row if there is one, otherwise inserts a new row with ApplicationCode, TaskCode,
    /// KeyCode and StringValue set. All is never written, so a user whose last choice was All keeps
    /// the earlier stored range, or Today, as default in the next session. Any failure, from the
    /// session lookups to the insert, is swallowed.
    /// </summary>
    private void SaveDefaultDateRangeFilterValueToDatabase(string value)
    {
        if (0 == value.CompareTo("All"))
        {
            // we don't store an All filter
            return;
        }

        bool updateExisting = false;
        try
        {
            AddressBookMaster mgr = (AddressBookMaster)Session["maxAb"];
            string loginString = Session["loginString"].ToString();
            ConfigSettingAccess config = mgr.CreateConfigSettingAccess(loginString);

            string searchString = MxSearchString.MakeAND(
                MxSearchString.MakeEQ("ApplicationCode", "MA_EMPLOYEE"),
                MxSearchString.MakeEQ("TaskCode", CurrentUser.UserId.ToString()),
                MxSearchString.MakeEQ("KeyCode", "DefaultEmailDateRangeFilter"));
            ConfigSettingList list = config.ReadList(searchString);
            // The loop body runs at most once: it rewrites the first returned row and breaks,
            // leaving any further matching rows unchanged.
            foreach (ConfigSetting setting in list)
            {
                // update
                setting.StringValue.Value = value;
                config.Update(setting);
                updateExisting = true;
                break;
            }
            if (!updateExisting)
            {
                // insert
                ConfigSetting setting = new ConfigSetting();
                // The insert path runs only when the search returned no rows; the new row's
                // TaskCode is the user id in upper case.
                setting.ApplicationCode.Value = "MA_EMPLOYEE";
                setting.TaskCode.Value = CurrentUser.UserId.ToString().ToUpper();
                setting.KeyCode.Value = "DefaultEmailDateRangeFilter";
                setting.StringValue.Value = value;

                config.Insert(setting);
            }
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Returns a per-user on/off email setting, preferring the session cache, where YES reads as
    /// true and any other value as false. On a cache miss the EmailSettings row with the given
    /// SubKeyCode for the logged-in user is read; a failing read, including the no-entry case the
    /// catch is written for, yields NO. The result is then stored in session, so a missing row is
    /// looked up only once per session.
    /// </summary>
    private bool GetEmailDbSetting(string subKeyCode, string sessionKey)
    {
        bool settingValue = false;

        if (Session[sessionKey] != null)
        {
            settingValue = (0 == Session[sessionKey].ToString().CompareTo("YES")) ? true : false;
        }
        else
        {
            ConfigSettingAccess access = Master.CreateConfigSettingAccess(LoginString);
            ConfigSetting dbSetting = null;
            string loggedInUserId = ((User)Session["loggedInUser"]).UserId.ToString();
            string searchString = MxSearchString.MakeAND(MxSearchString.MakeEQ("TaskCode", loggedInUserId),
                                    MxSearchString.MakeEQ("KeyCode", "EmailSettings"),
                                    MxSearchString.MakeEQ("SubKeyCode", subKeyCode));
            
            try
            {
                dbSetting = access.ReadList(searchString)[0];
                settingValue = (0 == dbSetting.StringValue.Value.CompareTo("YES")) ? true : false;
            }
            catch (Exception)
            {
                // no entry found - that's ok - assume NO
                settingValue = false;
            }
            Session[sessionKey] = (settingValue) ? "YES" : "NO";
        }

        return settingValue;
    }

    /// <summary>
    /// Stores an on/off email setting for the logged-in user as YES or NO. The first matching
    /// EmailSettings row is updated only if its value differs; if reading or updating throws, which
    /// the code treats as the no-row case, a new row with ApplicationCode MA_EMPLOYEE is inserted.
    /// An insert failure is ignored, and the session cache is set to the new value regardless, so
    /// the toolbar keeps the choice for this session even when the database write failed.
    /// </summary>
    private void SetEmailDbSetting(string subKeyCode, string sessionKey, bool on)
    {
        string settingValue = (on) ? "YES" : "NO";
        ConfigSettingAccess access = Master.CreateConfigSettingAccess(LoginString);
        ConfigSetting dbSetting = null;
        string loggedInUserId = ((User)Session["loggedInUser"]).UserId.ToString();
        string searchString = MxSearchString.MakeAND(MxSearchString.MakeEQ("TaskCode", loggedInUserId),
                                MxSearchString.MakeEQ("KeyCode", "EmailSettings"),
                                MxSearchString.MakeEQ("SubKeyCode", subKeyCode));
        try
        {
            dbSetting = access.ReadList(searchString)[0];
            if (0 != dbSetting.StringValue.Value.CompareTo(settingValue))
            {
                dbSetting.StringValue.Value = settingValue;
                access.Update(dbSetting);
            }
        }
        catch (Exception)
        {
            try
            {
                dbSetting = new ConfigSetting();
                dbSetting.ApplicationCode.Value = "MA_EMPLOYEE";
                dbSetting.TaskCode.Value = loggedInUserId;
                dbSetting.KeyCode.Value = "EmailSettings";
                dbSetting.SubKeyCode.Value = subKeyCode;
                dbSetting.StringValue.Value = settingValue;
                access.Insert(dbSetting);
            }
            catch (Exception)
            {
                // ignoring insert failure
            }
        }

        Session[sessionKey] = (on) ? "YES" : "NO";
    }

    /// <summary>
    /// Builds the IMAP search for the current folder from the toolbar filters, saves it in session
    /// under emailWindowImapCriteria and runs it through ImapUtility. IMAP date criteria work on
    /// whole days, so the SINCE and BEFORE dates are widened by AdjustDateTimeForFilter, and the
    /// exact user-local bounds come back through localSinceTicks and localBeforeTicks for
    /// GetFullDataTable to apply to each message; zero means no bound. Returns null when not
    /// connected or when the folder is not found.
    /// </summary>
    private ImapMessage[] GetMessages(Imap imap, ref long localSinceTicks, ref long localBeforeTicks)
    {
        ImapMessage[] returnVal = null;
        localSinceTicks = 0;
        localBeforeTicks = 0;

        string curMailbox = ImapUtility.GetCurrentFolderName(Page);

        if (imap.Connected)
        {
            Dart.PowerTCP.Mail.Mailbox mab = ImapUtility.FindMailbox(imap, curMailbox, true);
            if (null != mab)
            {
                // today is the server's midnight converted to the user's time zone, while now is
                // the current server time converted and then cut back to midnight below; the IMAP
                // dates are built from today and the local tick bounds from now.
                TimeZoneHelper tzh = TimeZoneHelper.GetLoginUserTimeZoneHelper("loggedInUser");
                DateTime today = tzh.ConvertServerTimeToUserTime(new DateTime(DateTime.Today.Ticks, DateTimeKind.Unspecified));
                DateTime now = tzh.ConvertServerTimeToUserTime(DateTime.Now);

                // Convert now to the start of the day
                int year = now.Year;
                int mon = now.Month;
                int day = now.Day;
                now = new DateTime(year, mon, day);

                ArrayList searchParams = new ArrayList();
                string dateFilterValue = DateRangeFilter.Value;
                // Today sets only a lower bound. With today on the 15th, SINCE goes out as the
                // 14th after adjustment, and messages received before user-local midnight of the
                // 15th are then dropped by the tick check in GetFullDataTable.
                if (0 == "Today".CompareTo(dateFilterValue))
                {
                    // Local time in today
                    localSinceTicks = now.Ticks;

                    // The d-MMM-yyyy pattern with the invariant culture gives the day-month-year
                    // form with English month abbreviations that IMAP date criteria use, whatever
                    // the server's culture is.
                    searchParams.Add(new ImapSearchParameter(ImapCriterion.Since, AdjustDateTimeForFilter(today, true).ToString("d-MMM-yyyy", CultureInfo.InvariantCulture)));
                }
                else if (0 == "Yesterday".CompareTo(dateFilterValue))
                {
                    // Local time in yesterday
                    localSinceTicks = now.AddDays(-1.0).Ticks;
                    localBeforeTicks = now.Ticks;

                    // We need one day before today, and one day after today to make sure we cover all time for yesterday            
                    searchParams.Add(new ImapSearchParameter(ImapCriterion.Since, AdjustDateTimeForFilter(today.AddDays(-1.0), true).ToString("d-MMM-yyyy", CultureInfo.InvariantCulture)));
                    // Yesterday, with today on the 15th: SINCE goes out as the 13th and BEFORE as
                    // the 16th, so the server returns three days, and the tick bounds then keep
                    // only messages from local midnight of the 14th up to and including midnight
                    // of the 15th.
                    searchParams.Add(new ImapSearchParameter(ImapCriterion.Before, AdjustDateTimeForFilter(today, false).ToString("d-MMM-yyyy", CultureInfo.InvariantCulture)));
                }
                else if (0 == "ThisWeek".CompareTo(dateFilterValue))
                {
                    // ThisWeek steps today and now back one day at a time until Monday, at most
                    // six steps; on a Thursday three steps reach Monday. No upper bound is set, so
                    // localBeforeTicks stays zero.
                    while (today.DayOfWeek != DayOfWeek.Monday)
                    {
                        today = today.AddDays(-1.0);
                    }
                    // Convert now to the start of the day
                    while (now.DayOfWeek != DayOfWeek.Monday)
                    {
                        now = now.AddDays(-1.0);
                    }


                    // Local time in this week (Mon start of day (midnight) -> Sun at end of day (midnight))
                    localSinceTicks = now.Ticks;

                    searchParams.Add(new ImapSearchParameter(ImapCriterion.Since, AdjustDateTimeForFilter(today, true).ToString("d-MMM-yyyy", CultureInfo.InvariantCulture)));
                }
                else if (0 == "ThisMonth".CompareTo(dateFilterValue))
                {
                    // Take the day back to 1st day of month as we want the whole month
                    today = today.AddDays(-1.0 * (today.Day - 1));

                    // Same for Now
                    now = now.AddDays(-1.0 * (now.Day - 1));

                    // Local time in this month (First of month -> month end (midnight))
                    localSinceTicks = now.Ticks;

                    // ThisMonth subtracts Day - 1 days to reach the 1st, which on the 15th is 14
                    // days. SINCE then goes out as the last day of the previous month, and the
                    // tick check trims the result back to local midnight of the 1st.
                    searchParams.Add(new ImapSearchParameter(ImapCriterion.Since, AdjustDateTimeForFilter(today, true).ToString("d-MMM-yyyy", CultureInfo.InvariantCulture)));
                }
                else if (0 == "All".CompareTo(dateFilterValue))
                {
                    // all since 1990
                    searchParams.Add(new ImapSearchParameter(ImapCriterion.Since, "1-JAN-1990"));
                }

                // All sends only a fixed early SINCE date and sets no tick bounds, and an
                // unrecognised filter value adds no date criterion at all. With unread only
                // checked, UNSEEN and UNDELETED criteria are appended to the same list.
                if (ShowUnreadOnlyFilter.Checked)
                {
                    searchParams.Add(new ImapSearchParameter(ImapCriterion.Unseen, ""));
                    searchParams.Add(new ImapSearchParameter(ImapCriterion.Undeleted, ""));
                }

                string subject = "";
                try
                {
                    // A missing session subject makes ToString throw on null; the catch turns that
                    // into an empty subject, which adds no criterion.
                    subject = Session[sessionVarFilterValFilterSubject].ToString(); ;
                }
                catch (Exception)
                {
                    subject = "";
                }
                // The subject is sent as one quoted search value, so embedded double quotes are
                // backslash-escaped: an input of a"b goes out as a\"b.
                if (0 < subject.Length)
                {
                    // Escape any quotes in the value so as to not mix up the CommandLine parser
                    searchParams.Add(new ImapSearchParameter(ImapCriterion.Subject, subject.Replace("\"", "\\\"")));
                }
                // Save the search
                Session["emailWindowImapCriteria"] = searchParams;

                // The criteria are saved in session just above, and this call takes only Page;
                // keep the save ahead of the call.
                returnVal = ImapUtility.RunLastSearchOnCurrentMailboxAndGetRough(Page);
            }
        }
        return returnVal;
    }

    /// <summary>
    /// Computes server-local tick bounds for the selected date range without any time-zone
    /// conversion. Today runs from midnight to the next midnight, Yesterday covers the previous
    /// day, ThisWeek runs from the most recent Sunday to tomorrow's midnight, and ThisMonth from
    /// the 1st to tomorrow's midnight; any other value keeps the defaults of a fixed early date up
    /// to one day from now.
    /// </summary>
    private void GetDateFilter(ref long minTicks, ref long maxTicks)
    {
        // Set the filter values
        DateTime minDate = new DateTime(1900, 1, 1);
        DateTime maxDate = DateTime.Now.AddDays(1.0);

        if (0 == DateRangeFilter.Value.CompareTo("Today"))
        {
            minDate = new DateTime(DateTime.Today.Ticks, DateTimeKind.Unspecified);
            maxDate = minDate.AddDays(1.0);
        }
        else if (0 == DateRangeFilter.Value.CompareTo("Yesterday"))
        {
            minDate = DateTime.Today.AddDays(-1.0);
            maxDate = new DateTime(DateTime.Today.Ticks, DateTimeKind.Unspecified);
        }
        else if (0 == DateRangeFilter.Value.CompareTo("ThisWeek"))
        {
            minDate = new DateTime(DateTime.Today.Ticks, DateTimeKind.Unspecified);
            // On a Sunday the loop does not run and the week starts today; on a Saturday it steps
            // back six days.
            while (minDate.DayOfWeek != DayOfWeek.Sunday)
            {
                minDate = minDate.AddDays(-1.0);
            }

            maxDate = new DateTime(DateTime.Today.Ticks, DateTimeKind.Unspecified).AddDays(1.0);

        }
        else if (0 == DateRangeFilter.Value.CompareTo("ThisMonth"))
        {
            minDate = new DateTime(DateTime.Today.Ticks, DateTimeKind.Unspecified);
            // Take the day back to 1st day of month as we want the whole month
            minDate = minDate.AddDays(-1.0 * (minDate.Day - 1));

            // Add 1 day so that we cover off today
            maxDate = new DateTime(DateTime.Today.Ticks, DateTimeKind.Unspecified).AddDays(1.0);
        }
        minTicks = minDate.Ticks;
        maxTicks = maxDate.Ticks;
    }

    /// <summary>
    /// From7Jan10, -1 day from local midnight to give correct EndOfDay and StartOfDay results
    /// </summary>
    /// <param name="dt"></param>
    /// <param name="isSince"></param>
    /// <returns></returns>
    private static DateTime AdjustDateTimeForFilter(DateTime dt, bool isSince)
    {
        // Shifts a date by one day before it is formatted for an IMAP date criterion: a SINCE date
        // moves one day earlier and a BEFORE date one day later. This widens the server's
        // day-granular window on both sides so messages near user-local midnight are not lost, and
        // the callers narrow the result again with exact tick bounds.
        DateTime adjustedDateTime = dt;
        if (false == isSince)
        {
            // BEFORE=local midnight on the day(DD-MMM-YYYY) w/o time given
            // should be from previous day until BEFORE local midnight
            adjustedDateTime = dt.AddDays(1.0);
        }
        else if (true == isSince)
        {
            // SINCE=local midnight on the day(DD-MMM-YYYY) w/o time given
            // should be by 'BEFORE' basis: SINCE 2Jan10 == [ SINCE local midnight on 2Jan10 -1 ]

            adjustedDateTime = dt.AddDays(-1.0);
        }

        return adjustedDateTime;
    }

    /// <summary>
    /// Builds the grid's DataTable for the current folder. Columns are KEY, TYPE and numbered
    /// DATA/SORT pairs, seven or eight of them depending on the address book checkbox, and each row
    /// fills them by position, so the order of assignments below must match both this column list
    /// and OnColumnData. Messages come from GetMessages, are kept only inside the local tick bounds
    /// and are then examined for key, attachments, flags, priority, sender and read state. Errors
    /// end the loop but still return the table with any rows already added.
    /// </summary>
    private DataTable GetFullDataTable(Imap imap)
    {
        // Cleared first so a limit notice from an earlier build does not linger; PrepareStatusLine
        // shows this value in place of the normal count whenever it is non-empty.
        Session["EmailStatusLineSpecial"] = "";
        bool isSentItems = ImapUtility.IsFolderForSentItems(Page, imap);

        // Create the new memory DataTable
        DataTable newTable = new DataTable("emails");
        DataColumn[] newColumnList;
        if (false == ShowAbEntryFilter.Checked)
        {
            newColumnList = new DataColumn[]
                {
                    new DataColumn("KEY"), new DataColumn("TYPE"),
                    new DataColumn("DATA0001"), new DataColumn("SORT0001"),
                    new DataColumn("DATA0002"), new DataColumn("SORT0002"),
                    new DataColumn("DATA0003"), new DataColumn("SORT0003"),
                    new DataColumn("DATA0004"), new DataColumn("SORT0004"),
                    new DataColumn("DATA0005"), new DataColumn("SORT0005"),
                    new DataColumn("DATA0006"), new DataColumn("SORT0006"),
                    new DataColumn("DATA0007"), new DataColumn("SORT0007")
                };
        }
        else
        {
            newColumnList = new DataColumn[]
                {
                    new DataColumn("KEY"), new DataColumn("TYPE"),
                    new DataColumn("DATA0001"), new DataColumn("SORT0001"),
                    new DataColumn("DATA0002"), new DataColumn("SORT0002"),
                    new DataColumn("DATA0003"), new DataColumn("SORT0003"),
                    new DataColumn("DATA0004"), new DataColumn("SORT0004"),
                    new DataColumn("DATA0005"), new DataColumn("SORT0005"),
                    new DataColumn("DATA0006"), new DataColumn("SORT0006"),
                    new DataColumn("DATA0007"), new DataColumn("SORT0007"),
                    new DataColumn("DATA0008"), new DataColumn("SORT0008")
                };
        }
        newTable.Columns.AddRange(newColumnList);

        long localSinceTicks = 0;
        long localBeforeTicks = 0;
        try
        {
            ImapMessage[] msgs = GetMessages(imap, ref localSinceTicks, ref localBeforeTicks);
            if (null != msgs)
            {
                // Constructed final list for dates
                Hashtable msgToAbEntryName = new Hashtable();
                // With the address book column on, the sender address of every message, or the
                // first recipient in a sent-items folder, is collected once as a key of
                // msgToAbEntryName, upper-cased with angle brackets removed. The row loop below
                // looks names up again with the same normalisation.
                if (ShowAbEntryFilter.Checked)
                {
                    foreach (ImapMessage msg in msgs)
                    {
                        string emailAddress = "";
                        if (isSentItems)
                        {
                            if (0 < msg.Message.To.Count)
                            {
                                emailAddress = msg.Message.To[0].Address.ToUpper().Replace("<", "").Replace(">", "");
                            }
                        }
                        else
                        {
                            try
                            {
                                // Any failure reading the From address leaves it empty, and an
                                // empty address adds no key.
                                emailAddress = msg.Message.From.Address.ToUpper().Replace("<", "").Replace(">", "");
                            }
                            catch (Exception)
                            {
                                emailAddress = "";
                            }
                        }
                        if (0 < emailAddress.Length)
                        {
                            if (false == msgToAbEntryName.ContainsKey(emailAddress))
                            {
                                msgToAbEntryName.Add(emailAddress, "");
                            }
                        }
                    }
                    // The address book lookup runs only when at least one address was collected,
                    // and the table is passed by reference so all names are filled in with one
                    // call.
                    if (0 < msgToAbEntryName.Count)
                    {
                        // populate AbEntry Names
                        AddressBookMaster master = (AddressBookMaster)Session["maxAb"];
                        System.String loginString = Session["loginString"].ToString();
                        AbEntryAccess abentryAccess = master.CreateAbEntryAccess(loginString);
                        abentryAccess.PopulateAbEntryNamesInEmailHash(ref msgToAbEntryName);
                    }
                }


                int unreadMessageCount = 0;
                foreach (ImapMessage m in msgs)
                {
                    try
                    {
                        // Reading Message works as a probe: a message whose content cannot be
                        // obtained throws here and is skipped without a row.
                        MessageStream uselessReference = m.Message;
                    }
                    catch (Exception)
                    {
                        continue;
                    }
                    // Messages outside the local window are dropped. A zero bound leaves that side
                    // open, and both bounds are inclusive, so a message stamped exactly at the
                    // BEFORE midnight is kept.
                    DateTime receivedDate = ImapUtility.GetMessageReceivedDate(m.Message, Page);

                    // Check that it fits in with the tick boundaries given
                    if (0 == localSinceTicks  || localSinceTicks <= receivedDate.Ticks)
                    {
                        if (0 == localBeforeTicks  || localBeforeTicks >= receivedDate.Ticks)
                        {
                            string receivedDateString = ImapUtility.GetFriendlyDateTimeString(receivedDate);
                            string receivedDateTickString = receivedDate.ToString(MxDateTime.MxDateTimePattern);
                            // The row key is the IMAP UID. When it is empty, headers are scanned
                            // for Message-ID, taking the text between the first < and the last >,
                            // so a header Message-ID: <abc123> yields abc123. The X-VALRARIA-MID
                            // header is remembered as a fallback, and the scan stops at the first
                            // usable Message-ID.
                            string key = m.Uid;
                            string keyByMessageBoardId = "";
                            if (0 == key.Length)
                            {
                                foreach (string header in (System.Collections.ArrayList)(m.Message.Header))
                                {
                                    string uidType = header.ToUpper();
                                    if (uidType.StartsWith("MESSAGE-ID:"))
                                    {
                                        int openBracket = header.IndexOf("<");
                                        int closeBracket = header.LastIndexOf(">");
                                        // openBracket must be greater than zero, not merely
                                        // present, and must lie before the closing bracket; a
                                        // Message-ID header failing this is passed over and the
                                        // scan continues.
                                        if (0 < openBracket && openBracket < closeBracket)
                                        {
                                            key = header.Substring(openBracket + 1, closeBracket - openBracket - 1);
                                            break;
                                        }
                                    }
                                    else if (uidType.StartsWith("X-VALRARIA-MID:"))
                                    {
                                        // Because uidType is the upper-cased header, the remainder
                                        // after the prefix is upper case too before mmid- is put
                                        // in front of it.
                                        keyByMessageBoardId = "mmid-" + uidType.Replace("X-VALRARIA-MID:", "").Trim(); // removing prefix "X-VALRARIA-MID:" to uniquely identify message by rest of the message interaction id
                                    }
                                }
                            }
                            if (0 == key.Length)
                            {
                                if (0 < keyByMessageBoardId.Length)
                                {
                                    key = keyByMessageBoardId;
                                }
                                else
                                {
                                    // Last resort when there is no UID, no usable Message-ID and
                                    // no X-VALRARIA-MID header: bkid- followed by the received
                                    // date as DateTime.ToString renders it, a bar, and the sender
                                    // address with angle brackets, dots and @ signs removed, so
                                    // the key depends only on those two values.
                                    key = string.Format("bkid-{0}|{1}", receivedDate, m.Message.From.Address.Replace("<", "").Replace(">", "").Replace(".", "").Replace("@", ""));
                                }
                            }
                            bool requestedMdn = false, hasAttachments = false, foundAttachment = false;
                            string priorityString = "",
                                priority = "",
                                flaggedString = "",
                                flagged = "N",
                                from = "";
                            // Get fetches the full message, and fetching can set the seen state;
                            // reading Seen beforehand and writing it back keeps list building from
                            // marking unread mail as read.
                            bool msgSeen = m.Seen;
                            m.Get();
                            m.Seen = msgSeen; // make sure setting to 'Seen' if it is read (i.e. not unread [*UNREAD*/*NEW*])
                            // Attachment detection runs in stages, each later stage tried only
                            // while hasAttachments is still false: first the part types, then the
                            // content types of the simple parts, then Content-Disposition headers,
                            // and last the repeated MIME-Version check further down.
                            foreach (object messagePart in ((ArrayList)m.Message.Parts))
                            {
                                if (messagePart.GetType().Equals(typeof(AttachmentStream)) || 
                                    messagePart.GetType().Equals(typeof(MimeAttachmentStream)))
                                {
                                    hasAttachments = true;
                                    break;
                                }
                            }
                            if (!hasAttachments)
                            {
                                foreach (MessagePartStream messagePart in m.Message.Parts.Simple)
                                {
                                    string contentType = messagePart.ContentType.ToUpper();
                                    // APPLICATION/ and MESSAGE/RFC822 parts count as attachments
                                    // outright. A TEXT/PLAIN part counts only when the message has
                                    // more than one part, the part's encoding name contains BIT,
                                    // and the message type is not exactly multipart/alternative.
                                    if (contentType.StartsWith("APPLICATION/") ||
                                        contentType.StartsWith("MESSAGE/RFC822"))
                                    {
                                        hasAttachments = true;
                                    }
                                    else if (contentType.StartsWith("TEXT/PLAIN") &&
                                        1 < m.Message.Parts.Count && 
                                        messagePart.ContentEncoding.ToString().ToUpper().Contains("BIT") &&
                                        m.Message.Type != "multipart/alternative")
                                    {
                                        //MULTIPART MIME message and if BINARY or 8bit, check if anythign else than an alternative type to check if there's an attachment
                                        hasAttachments = true;
                                    }
                                }
                            }
                            // I was really, really hoping that I could use a standard PowerTCP command
                            // to handle this stuff, but they just aren't 
                            foreach (string header in ((ArrayList)m.Message.Header))
                            {
                                // Header lines are upper-cased before the prefix tests.
                                // X-MESSAGE-FLAG sets foundAttachment and X-MESSAGE-COMPLETED sets
                                // requestedMdn; these two drive the Flag column below, with
                                // completed taking precedence.
                                string h = header.ToUpper();

                                if (false == foundAttachment && h.StartsWith("X-MESSAGE-FLAG:"))
                                {
                                    foundAttachment = true;
                                }
                                else if (false == requestedMdn && h.StartsWith("X-MESSAGE-COMPLETED:"))
                                {
                                    requestedMdn = true;
                                }
                                else if (false == hasAttachments && h.StartsWith("CONTENT-DISPOSITION: ATTACHMENT"))
                                {
                                    // Just in case it keeps sending for more than one set of attachments per message
                                    if (-1 < h.IndexOf("FILENAME"))
                                    {
                                        hasAttachments = true;
                                    }
                                }
                                // Priority. Note: it would be good to use either a CSS or a Class=NAME on the table
                                // but PowerTCP mail doesn't carry the items down through to <td>.
                                else if (h.StartsWith("X-PRIORITY:"))
                                {
                                    // For X-Priority, any 1 or 2 anywhere in the line marks high
                                    // and any 4 or 5 marks low, so X-Priority: 1 gives H and a
                                    // value of 3 leaves priority empty. When several priority or
                                    // Importance headers appear, the last one that sets a value
                                    // wins.
                                    if (-1 < h.IndexOf("1")
                                        || -1 < h.IndexOf("2"))
                                    {
                                        priorityString = "<img border=\"0\" src=\"../Images/Email/EmailMessage_PriorityHigh.gif\" />";
                                        priority = "H";
                                    }
                                    else if (-1 < h.IndexOf("4")
                                        || -1 < h.IndexOf("5"))
                                    {
                                        priorityString = "<img border=\"0\" src=\"../Images/Email/EmailMessage_PriorityLow.gif\" />";
                                        priority = "L";
                                    }
                                }
                                else if (h.StartsWith("IMPORTANCE:"))
                                {
                                    // Importance is matched by HIGH or LOW found after the start
                                    // of the line, so Importance: Normal sets nothing.
                                    if (0 < h.IndexOf("HIGH"))
                                    {
                                        priorityString = "<img border=\"0\" src=\"../Images/Email/EmailMessage_PriorityHigh.gif\" />";
                                        priority = "H";
                                    }
                                    else if (0 < h.IndexOf("LOW"))
                                    {
                                        priorityString = "<img border=\"0\" src=\"../Images/Email/EmailMessage_PriorityLow.gif\" />";
                                        priority = "L";
                                    }
                                }

                            }
                            /* This may be a text/html-only email client where body content is moved to Attachment :( 
                                       (e.g. Outlook may display a few attachments when sender 'Hotmail' email user)           */
                            if (!hasAttachments && m.Message.Parts.Count > 1)
                            {
                                // Final attachment check for multipart messages: take the text of
                                // part 0, or when that is empty the whole message from its first
                                // MIME-Version onwards, and compare its first 42 characters with
                                // the first 42 characters from MIME-Version in each later part.
                                // The first match marks an attachment; parts with no MIME-Version
                                // text, or 42 characters or fewer from it, are skipped.
                                string tmp1stMessagePart = m.Message.Parts[0].ToString(), tmpPartMessagePart;
                                if (0 == tmp1stMessagePart.Length)
                                {
                                    string tmpMessagePart = m.Message.ToString();
                                    if (tmpMessagePart.Contains("MIME-Version"))
                                    {
                                        tmp1stMessagePart = tmpMessagePart.Substring(tmpMessagePart.IndexOf("MIME-Version"));
                                    }
                                }
                                // compare Mime-Version (42 chars) 
                                if (42 < tmp1stMessagePart.Length)
                                {
                                    for (int a = 1; a < m.Message.Parts.Count; a++)
                                    {
                                        tmpPartMessagePart = m.Message.Parts[a].ToString();
                                        string tmpMessage = "";
                                        if (tmpPartMessagePart.Contains("MIME-Version"))
                                        {
                                            tmpMessage = tmpPartMessagePart.Substring(tmpPartMessagePart.IndexOf("MIME-Version"));
                                        }
                                        if (42 < tmpMessage.Length && tmp1stMessagePart.Substring(0, 42) == tmpMessage.Substring(0, 42))
                                        {
                                            hasAttachments = true;
                                            break;
                                        }
                                    }
                                }
                            }
                            // Flag column values: C with the completed icon when
                            // X-Message-Completed was seen, else F with the flag icon when
                            // X-Message-Flag was seen, else empty HTML and N.
                            if (requestedMdn)
                            {
                                flaggedString = "<img border=\"0\" src=\"../Images/Email/EmailMessage_FlagCompleted.gif\" />";
                                flagged = "C";
                            }
                            else if (foundAttachment)
                            {
                                flaggedString = "<img border=\"0\" src=\"../Images/Email/EmailMessage_Flag.gif\" />";
                                flagged = "F";
                            }

                            if (isSentItems)
                            {
                                if (0 < m.Message.To.Count)
                                {
                                    from = "";
                                    // In a sent-items folder the sender column lists all
                                    // recipients joined by a semicolon and space, using each
                                    // friendly name or, when that is empty, the bare address;
                                    // recipients A and B give A; B. Otherwise it holds the
                                    // sender's friendly name or bare address.
                                    foreach (MailAddress to in (System.Collections.ArrayList)(m.Message.To))
                                    {
                                        string recipient = to.Friendly.ToString();
                                        if (0 == recipient.Length)
                                        {
                                            recipient = to.Address.Replace("<", "").Replace(">", "");
                                        }
                                        if (0 < recipient.Length) 
                                        {
                                            if (0 < from.Length)
                                            {
                                                from += "; ";
                                            }
                                            from += recipient;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                from = m.Message.From.Friendly.ToString();
                                if (0 == from.Length)
                                {
                                    from = m.Message.From.Address.Replace("<", "").Replace(">", "");
                                }
                            }
                            string subject = m.Message.Subject.ToString();
                            // Read-state value and icon: READ by default, REPLIED when answered,
                            // NEW when unseen and not answered, and REPLIEDNEW when both; unseen
                            // rows get an icon with an unread attribute. rowPainter tests this
                            // value for a NEW ending.
                            string strVisitedOrUnVisited = "READ"; string senderEmailVisit = "<img border=\"0\" src=\"../Images/Email/EmailMessage_Read.gif\" />";
                            if (m.Answered)
                            {
                                strVisitedOrUnVisited = "REPLIED";
                                senderEmailVisit = "<img border=\"0\" src=\"../Images/Email/EmailMessage_ReadReplied.gif\" />";


                                if (!m.Seen)
                                {
                                    unreadMessageCount++;
                                    strVisitedOrUnVisited += "NEW";
                                    senderEmailVisit = "<img border=\"0\" src=\"../Images/Email/EmailMessage_ReadReplied.gif\" unread=\"1\" />";
                                }
                            }
                            else if (!m.Seen)
                            {
                                unreadMessageCount++;
                                strVisitedOrUnVisited = "NEW";
                                senderEmailVisit = "<img border=\"0\" src=\"../Images/Email/EmailMessage_UnRead.gif\"  unread=\"1\" />";
                            }

                            int col = 0;
                            DataRow newRow = newTable.NewRow();
                            // Positional fill: KEY, an empty TYPE, then an HTML/value pair per
                            // column in the order priority, attachment (T or F), flag, read state,
                            // sender, subject, optional address book name and received date.
                            // rowPainter reads index 9, which is the read-state value.
                            newRow[col++] = key; // except Exchange, new replied email message-id has previous message as reference
                            //key same as message-id (i.e. not exceptional case)
                            newRow[col++] = "";
                            newRow[col++] = priorityString;// HTML Tag
                            newRow[col++] = priority;// value
                            newRow[col++] = (hasAttachments) ? "<img border=\"0\" src=\"../Images/Email/EmailMessage_Attachment.gif\" />" : "";// HTML
                            newRow[col++] = (hasAttachments) ? "T" : "F";// Value
                            newRow[col++] = flaggedString;// HTML
                            newRow[col++] = flagged;// Value
                            newRow[col++] = senderEmailVisit; // HTML
                            newRow[col++] = strVisitedOrUnVisited;// Value
                            // For sender and subject the first column of each pair receives the
                            // HTML-encoded text and the second the raw text.
                            newRow[col++] = HttpUtility.HtmlEncode(from);// Value
                            newRow[col++] = from;// HTML
                            newRow[col++] = HttpUtility.HtmlEncode(subject);// Value
                            newRow[col++] = subject;// HTML
                            // The address book name is looked up with the same upper-cased,
                            // bracket-free address used to fill msgToAbEntryName. A missing key
                            // gives null, ToString then throws, and the catch leaves an empty
                            // name.
                            if (ShowAbEntryFilter.Checked)
                            {
                                string abEntryName = "";
                                try
                                {
                                    if (isSentItems)
                                    {
                                        if (0 < m.Message.To.Count)
                                        {
                                            abEntryName = ((String)msgToAbEntryName[m.Message.To[0].Address.ToUpper().Replace("<", "").Replace(">", "")]).ToString();
                                        }
                                    }
                                    else
                                    {
                                        abEntryName = ((String)msgToAbEntryName[m.Message.From.Address.ToUpper().Replace("<", "").Replace(">", "")]).ToString();
                                    }
                                }
                                catch (Exception)
                                {
                                    abEntryName = "";
                                }
                                newRow[col++] = HttpUtility.HtmlEncode(abEntryName);// HTML
                                newRow[col++] = abEntryName;// Value
                            }
                            // The date pair holds a friendly display string and the date formatted
                            // with MxDateTime.MxDateTimePattern; OnColumnData places the Date
                            // column last to line up with this pair.
                            newRow[col++] = receivedDateString; // HTML
                            newRow[col++] = receivedDateTickString; // Value

                            newTable.Rows.Add(newRow);
                        }
                    }
                }
            }
        }
        catch (ProtocolException)
        {
        }
        catch (Exception exc)
        {
            // Protocol errors are swallowed. Other exceptions only matter when their message
            // contains the marker text tested here; then the status line gets a too-many-messages
            // notice quoting the MaximumNumberOfEmailRecordsToRetrieve app setting, or 1000 when
            // that setting is missing or not a number.
            if (-1 < exc.Message.IndexOf("MAX676767"))
            {
                int maxRecordCount = 1000;
                try
                {
                    maxRecordCount = Convert.ToInt32(ConfigurationSettings.AppSettings["MaximumNumberOfEmailRecordsToRetrieve"].ToString());
                }
                catch (Exception)
                {
                    // default: 1000
                    maxRecordCount = 1000;
                }
                Session["EmailStatusLineSpecial"] = string.Format("More than {0} messages have been found. Change the filter values to be more restrictive.", maxRecordCount);
            }
        }

        return newTable;
    }

    /// <summary>
    /// Scales the relative widths given in OnColumnData by 5: the icon columns get 25, From or To
    /// 100, Subject 400, Address Book Entry 125 and Date 200.
    /// </summary>
    private int ApplyColumnWidthMultiplier(int i)
    {
        return 5 * i;
    }

    /// <summary>
    /// Builds the column set when it is empty, and first empties it when the
    /// emailForceResetColumnSet session flag is yes, removing the flag so the reset happens once.
    /// Column order must match the DATA/SORT pairs of GetFullDataTable: four icon columns, From or
    /// To depending on whether the current folder is a sent-items folder, Subject, the optional
    /// Address Book Entry, then Date.
    /// </summary>
    public override void OnColumnData()
    {
        if (m_StrResMgr == null)
        {
            m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
        }

        if (Page.Session["emailForceResetColumnSet"] != null && 0 == Page.Session["emailForceResetColumnSet"].ToString().CompareTo("yes"))
        {
            try
            {
                // The removal is wrapped so that a failure to remove the flag still lets the
                // column reset go ahead.
                Page.Session.Remove("emailForceResetColumnSet");
            }
            catch (Exception)
            {
            }
            ColumnSet.Clear();
        }
        if (ColumnSet.IsEmpty())
        {
            // Index 6 is the Date column when there is no address book column; adding that column
            // shifts Date to 7, hence the increment below. OnBeforeExtraData applies the index
            // once.
            initialSortIndex = 6;

            string imapErrorCode = "";
            // A separate connection lookup with a null string manager; only whether the folder is
            // a sent-items folder is taken from it.
            bool isSentItems = ImapUtility.IsFolderForSentItems (Page, ImapUtility.GetImapConnection(Page, null, ref imapErrorCode));
            bool showAbEntry = ShowAbEntryFilter.Checked;

            ColumnSet.AddColumn(new MaxGrid2Column("Priority", ApplyColumnWidthMultiplier(5), false, false, true));
            ColumnSet.AddColumn(new MaxGrid2Column("Attachment", ApplyColumnWidthMultiplier(5), false, false, true));
            ColumnSet.AddColumn(new MaxGrid2Column("Flag", ApplyColumnWidthMultiplier(5), false, false, true));
            ColumnSet.AddColumn(new MaxGrid2Column("Received", ApplyColumnWidthMultiplier(5), false, false, true));
            if (isSentItems)
            {
                ColumnSet.AddColumn(new MaxGrid2Column("To", ApplyColumnWidthMultiplier(20), false));
            }
            else
            {
                ColumnSet.AddColumn(new MaxGrid2Column("From", ApplyColumnWidthMultiplier(20), false));
            }
            ColumnSet.AddColumn(new MaxGrid2Column("Subject", ApplyColumnWidthMultiplier(80), false));
            if (showAbEntry)
            {
                ColumnSet.AddColumn(new MaxGrid2Column("Address Book Entry", ApplyColumnWidthMultiplier(25), false));
                initialSortIndex++;
            }
            ColumnSet.AddColumn(new MaxGrid2Column("Date", ApplyColumnWidthMultiplier(40), false));
        }
    }

    /// <summary>
    /// Applies the sort chosen when the columns were rebuilt, with SortDirection false, and resets
    /// initialSortIndex to -1 so later sort choices by the user are not overridden on the next
    /// call.
    /// </summary>
    public override void OnBeforeExtraData()
    {
        if (-1 < initialSortIndex)
        {
            Grid.SortColumnIndex = initialSortIndex;
            Grid.SortDirection = false;
            initialSortIndex = -1;
        }
    }

    #region NewStuff

    /// <summary>
    /// Loads the full row set on each call: it builds the table from a fresh connection lookup,
    /// renames it GridData and passes it with rowPainter to ColorRows.
    /// </summary>
    public override System.Data.DataTable OnInitAll()
    {
        string imapErrorCode = "";
        DataTable returnValue = GetFullDataTable(ImapUtility.GetImapConnection(Page, null, ref imapErrorCode));
        returnValue.TableName = "GridData";
        base.ColorRows(returnValue, new MaxGrid2DataProvider.painterDelegate(rowPainter));
        return returnValue;
    }

    /// <summary>
    /// Styles unseen rows: index 9 holds the read-state value, so NEW and REPLIEDNEW both end in
    /// NEW. When the user shows unread mail in blue, the row key gets a blue-on-white entry in
    /// InternalColorData and bold$; is returned; otherwise only bold$ is returned. Read rows get an
    /// empty string.
    /// </summary>
    private string rowPainter(System.Data.DataRow row)
    {
        if (CurrentUser.Email.ShowUnreadEmailInBlue.Value)
        {
            if (row[9].ToString().EndsWith("NEW"))
            {
                string[] colors = new string[2] { "#0000FF", "white" };
                InternalColorData.Add(row[0].ToString(), colors);
                return "bold$;";
            }
        }
        else
        {
            if (row[9].ToString().EndsWith("NEW"))
            {
                return "bold$";
            }
        }
        return string.Empty;
    }

    #endregion //NewStuff

    //For now there is no implementation - need to narrow data by the key in someway	
    public override void OnNarrowBySelection()
    {
    }

    #region add/update entries
    /// <summary>
    /// This function called after user has clicked OK in the AddEntry Dialog. 
    /// This function creates a new item with the given key.
    /// 
    /// NOTE!! We are overriding MaxGridDataProvider directly here.  MaxGridDataProvider.OnCreateEntryKey
    /// returns a database generated key, which we don't need.
    /// </summary>    
    public override string OnAddEntry(string NewKey)
    {
        // Returns the key unchanged, or null for a null or empty key; nothing is created on the
        // mail server.
        if (null == NewKey || 0 == NewKey.Length)
        {
            return null;
        }
        return NewKey;
    }

    /// <summary>
    /// This function called after user has clicked OK in the UpdateEntry Dialog. This
    /// function updates an existing entry with the given key.
    /// </summary>
    public override void OnUpdateEntry(string UpdateKey)
    {
        // Beyond the empty-key check the call does nothing, so updating an entry changes no mail
        // data.
        if (null == UpdateKey || 0 == UpdateKey.Length)
        {
            return;
        }
    }
    #endregion

    #region Functions used only in this file
    /// <summary>
    /// Builds the HTML status line: the selected folder name (INBOX in any letter case shown as
    /// Inbox, other names HTML-encoded), a localised description picked from the date filter and
    /// the unread checkbox, then either the special text left by GetFullDataTable or the count
    /// format with the literal XXXXTotalEntries passed as its argument. The folder and description
    /// part is added only when emailSelectedMailbox holds a non-empty value.
    /// </summary>
    private String PrepareStatusLine()
    {
        string statusLine = "<span class='emailStatusLineFolderName'>";
        bool unreadOnly = ShowUnreadOnlyFilter.Checked;
        if (null != Session["emailSelectedMailbox"] && 0 < Session["emailSelectedMailbox"].ToString().Length)
        {
            if (0 == string.Compare(Session["emailSelectedMailbox"].ToString(), "INBOX", true))
            {
                statusLine += "Inbox";
            }
            else
            {
                statusLine += HttpUtility.HtmlEncode(Session["emailSelectedMailbox"].ToString());
            }
            string filterValue = DateRangeFilter.Value;
            string dateRangeResId = "";
            // Ten branches cover the five filter values with and without unread only; ThisWeek
            // with unread only checked, for example, selects GEN_EMAIL_HEADER_THISWEEK_UNREAD.
            if (unreadOnly && 0 == filterValue.CompareTo("All"))
            {
                dateRangeResId = "GEN_EMAIL_HEADER_ALL_UNREAD";
            }
            else if (!unreadOnly && 0 == filterValue.CompareTo("All"))
            {
                dateRangeResId = "GEN_EMAIL_HEADER_ALL";
            }
            else if (unreadOnly && 0 == filterValue.CompareTo("Today"))
            {
                dateRangeResId = "GEN_EMAIL_HEADER_TODAY_UNREAD";
            }
            else if (!unreadOnly && 0 == filterValue.CompareTo("Today"))
            {
                dateRangeResId = "GEN_EMAIL_HEADER_TODAY";
            }
            else if (unreadOnly && 0 == filterValue.CompareTo("Yesterday"))
            {
                dateRangeResId = "GEN_EMAIL_HEADER_YESTERDAY_UNREAD";
            }
            else if (!unreadOnly && 0 == filterValue.CompareTo("Yesterday"))
            {
                dateRangeResId = "GEN_EMAIL_HEADER_YESTERDAY";
            }
            else if (unreadOnly && 0 == filterValue.CompareTo("ThisWeek"))
            {
                dateRangeResId = "GEN_EMAIL_HEADER_THISWEEK_UNREAD";
            }
            else if (!unreadOnly && 0 == filterValue.CompareTo("ThisWeek"))
            {
                dateRangeResId = "GEN_EMAIL_HEADER_THISWEEK";
            }
            else if (unreadOnly && 0 == filterValue.CompareTo("ThisMonth"))
            {
                dateRangeResId = "GEN_EMAIL_HEADER_THISMONTH_UNREAD";
            }
            else if (!unreadOnly && 0 == filterValue.CompareTo("ThisMonth"))
            {
                dateRangeResId = "GEN_EMAIL_HEADER_THISMONTH";
            }
            string filterDescription = m_StrResMgr.GetString(-1, dateRangeResId);
            statusLine += "</span>";
            if (0 < filterDescription.Length)
            {
                statusLine += string.Format(" <span class='emailStatusLineFilterDescription'>{0}</span>", filterDescription);
            }
        }
        // EmailStatusLineSpecial is cleared at the start of each GetFullDataTable call, so a limit
        // notice appears only for the most recent build.
        if (null != Session["EmailStatusLineSpecial"] && 0 < Session["EmailStatusLineSpecial"].ToString().Length)
        {
            statusLine += Session["EmailStatusLineSpecial"].ToString();
        }
        else
        {
            statusLine += "[" + string.Format(m_StrResMgr.GetString(-1, "GEN_EMAIL_STATUS_LINE_FORMAT"), "XXXXTotalEntries") + "]";
        }

        return statusLine;
    }
    #endregion //Functions used only in this file

    /// <summary>
    /// Adds flag to, or with neg true removes it from, the selected messages in one Set call on the
    /// current mailbox; MARKASREAD and MARKASUNREAD use it with the Seen flag. Nothing happens
    /// without a connection or when no message is selected.
    /// </summary>
    private void SetFlags(Dart.PowerTCP.Mail.ImapFlags flag, bool neg)
    {
        string imapErrorCode = "";
        Imap imap = ImapUtility.GetImapConnection(Page, m_StrResMgr, ref imapErrorCode);
        if (null != imap && imap.Connected)
        {
            ArrayList messages = GetSelectedImapMessages();
            if (0 < messages.Count)
            {
                imap.CurrentMailbox.Set(messages, (neg) ? ImapFlagModifier.Remove : ImapFlagModifier.Add, flag);
            }
        }
    }

    /// <summary>
    /// Marks the selected messages for follow-up by replacing each one: the message is fetched, its
    /// headers copied without any X-Message-Completed line, X-Message-Flag: Follow up added if no
    /// flag header exists, and the result appended to the current mailbox as seen with the original
    /// internal date. The original is marked deleted, the grid's current key moves to the new UID
    /// when it pointed at the replaced message, and Purge is called once after the loop.
    /// </summary>
    private void SetHeaderFlagged()
    {
        string imapErrorCode = "";
        Imap imap = ImapUtility.GetImapConnection(Page, m_StrResMgr, ref imapErrorCode);
        if (null != imap && imap.Connected)
        {
            ArrayList messages = GetSelectedImapMessages();
            foreach (ImapMessage ourImapMessage in messages)
            {
                ourImapMessage.Get();

                // Checked before the message is replaced, because the appended copy gets its own
                // UID and the old key would no longer match any row.
                bool curKeyMatchesRow = (0 == Grid.CurrentKey.CompareTo(ourImapMessage.Uid));

                DateTime dtReceivedDate;
                try
                {
                    // InternalDate is parsed so the copy keeps the original arrival time; an
                    // unparsable value falls back to the current time.
                    dtReceivedDate = DateTime.Parse(ourImapMessage.InternalDate);
                }
                catch (Exception)
                {
                    dtReceivedDate = DateTime.Now;
                }


                MessageStream ms = ourImapMessage.Message;

                MailHeader header = new MailHeader();
                bool hasFlag = false;

                // Header prefixes are matched case-sensitively here, in exactly the case written
                // below, unlike the upper-cased scan in GetFullDataTable.
                foreach (string s in ((ArrayList)ms.Header))
                {
                    if (!s.StartsWith("X-Message-Completed:"))
                    {
                        if (s.StartsWith("X-Message-Flag:"))
                        {
                            hasFlag = true;
                        }
                        header.Add(s);
                    }
                }
                // Force a header in if there isn't one
                if (!hasFlag)
                {
                    header.Add("X-Message-Flag: Follow up");
                }
                ms.Header = header;

                // The copy is appended with only the Seen flag, so it shows as read and no other
                // flag of the original is passed along.
                ImapMessage storedMessage = imap.CurrentMailbox.Messages.Add(ms, ImapFlags.Seen, dtReceivedDate);
                ourImapMessage.Delete = true;
                if (curKeyMatchesRow)
                {
                    Grid.CurrentKey = storedMessage.Uid;
                }
            }
            imap.CurrentMailbox.Purge();
        }
    }

    /// <summary>
    /// Same replacement steps as SetHeaderFlagged, but after making sure a flag header exists it
    /// appends a fresh X-Message-Completed header stamped with the current time in the RFC 1123
    /// pattern; any older completed header was dropped during the copy, so only one remains.
    /// </summary>
    private void SetHeaderFlaggedCompleted()
    {
        string imapErrorCode = "";
        Imap imap = ImapUtility.GetImapConnection(Page, m_StrResMgr, ref imapErrorCode);
        if (null != imap && imap.Connected)
        {
            ArrayList messages = GetSelectedImapMessages();
            foreach (ImapMessage ourImapMessage in messages)
            {
                ourImapMessage.Get();

                bool curKeyMatchesRow = (0 == Grid.CurrentKey.CompareTo(ourImapMessage.Uid));

                DateTime dtReceivedDate;
                try
                {
                    dtReceivedDate = DateTime.Parse(ourImapMessage.InternalDate);
                }
                catch (Exception)
                {
                    dtReceivedDate = DateTime.Now;
                }


                MessageStream ms = ourImapMessage.Message;

                MailHeader header = new MailHeader();
                bool hasFlag = false;

                foreach (string s in ((ArrayList)ms.Header))
                {
                    if (!s.StartsWith("X-Message-Completed:"))
                    {
                        if (s.StartsWith("X-Message-Flag:"))
                        {
                            hasFlag = true;
                        }
                        header.Add(s);
                    }
                }
                // Force a header in if there isn't one
                if (!hasFlag)
                {
                    header.Add("X-Message-Flag: Follow up");
                }

                header.Add("X-Message-Completed: " + DateTime.Now.ToString("r"));
                ms.Header = header;

                ImapMessage storedMessage = imap.CurrentMailbox.Messages.Add(ms, ImapFlags.Seen, dtReceivedDate);
                ourImapMessage.Delete = true;
                if (curKeyMatchesRow)
                {
                    Grid.CurrentKey = storedMessage.Uid;
                }
            }
            imap.CurrentMailbox.Purge();
        }
    }

    /// <summary>
    /// Same replacement steps, keeping every header except X-Message-Flag and X-Message-Completed,
    /// so GetFullDataTable then shows the message unflagged.
    /// </summary>
    private void ClearHeaderFlagged()
    {
        string imapErrorCode = "";
        Imap imap = ImapUtility.GetImapConnection(Page, m_StrResMgr, ref imapErrorCode);
        if (null != imap && imap.Connected)
        {
            ArrayList messages = GetSelectedImapMessages();
            foreach (ImapMessage ourImapMessage in messages)
            {
                ourImapMessage.Get();
                bool curKeyMatchesRow = (0 == Grid.CurrentKey.CompareTo(ourImapMessage.Uid));

                DateTime dtReceivedDate;
                try
                {
                    dtReceivedDate = DateTime.Parse(ourImapMessage.InternalDate);
                }
                catch (Exception)
                {
                    dtReceivedDate = DateTime.Now;
                }


                MessageStream ms = ourImapMessage.Message;

                MailHeader header = new MailHeader();

                foreach (string s in ((ArrayList)ms.Header))
                {
                    if (!s.StartsWith("X-Message-Flag:") && !s.StartsWith("X-Message-Completed:"))
                    {
                        header.Add(s);
                    }
                }

                ms.Header = header;

                ImapMessage storedMessage = imap.CurrentMailbox.Messages.Add(ms, ImapFlags.Seen, dtReceivedDate);
                ourImapMessage.Delete = true;
                if (curKeyMatchesRow)
                {
                    Grid.CurrentKey = storedMessage.Uid;
                }
            }
            imap.CurrentMailbox.Purge();
        }
    }

    /// <summary>
    /// Resolves the grid's selection to IMAP messages: the selected keys first, without duplicates,
    /// else the current row's key when it is not empty. Keys that fail to resolve are skipped, and
    /// with no connection or no matches an empty list is returned, never null.
    /// </summary>
    private ArrayList GetSelectedImapMessages()
    {
        string imapErrorCode = "";
        Imap imap = ImapUtility.GetImapConnection(Page, m_StrResMgr, ref imapErrorCode);
        if (null != imap && imap.Connected)
        {

            ArrayList msgs = new ArrayList();
            // first - if any selected - operate on those
            //  else - operat on current row
            if (0 < Selection.Count)
            {
                for (int pos = 0; pos < Selection.Count; pos++)
                {
                    try
                    {
                        ImapMessage msg = ImapUtility.FindImapMessageInCollection(imap.CurrentMailbox.Messages, Selection[pos].ToString(), Page);
                        // Contains on an ArrayList uses Equals, so two keys that resolve to an
                        // equal message object add it once.
                        if (!msgs.Contains(msg))
                        {
                            msgs.Add(msg);
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            else if ("" != Grid.CurrentKey)
            {
                try
                {
                    msgs.Add(ImapUtility.FindImapMessageInCollection(imap.CurrentMailbox.Messages, Grid.CurrentKey.ToString(), Page));
                }
                catch (Exception)
                {
                }
            }
            if (0 < msgs.Count)
            {
                return msgs;
            }
        }
        // else - return empty list
        return new ArrayList();
    }

    /// <summary>
    /// Answers extra-data requests named by CodeId, compared after upper-casing so case does not
    /// matter; each branch sends exactly one value back through
    /// SendDataToClientAndMakeSureItIsExpected. The flag and read-state codes change the mail
    /// server first and then reply with an empty string, and an unknown code sends nothing.
    /// </summary>
    public override void OnRowExtraData(string CodeId, string RowKey)
    {
        // RowKey = Unique Id 
        if (0 == CodeId.ToUpperInvariant().CompareTo("PREVIEWMODE"))
        {
            // When the preview checkbox exists its current state is used; otherwise the saved
            // setting is read, which also fills the session cache.
            bool previewMode = (null != PreviewFilter) ? PreviewFilter.Checked : GetEmailDbSetting("Preview", sessionVarFilterValShowPreview);
            SendDataToClientAndMakeSureItIsExpected("ExtraData", previewMode);
        }
        else if (0 == CodeId.ToUpperInvariant().CompareTo("DELETEMESSAGEAVAILABLE"))
        {
            // Deleting is offered only when the ImapDeletedItemsFolder session entry holds a
            // non-empty folder name.
            SendDataToClientAndMakeSureItIsExpected("ExtraData", 
                (null != Session["ImapDeletedItemsFolder"] && 0 < Session["ImapDeletedItemsFolder"].ToString().Length) ? true : false);
        }
        else if (0 == CodeId.ToUpperInvariant().CompareTo("SAVEMESSAGEAVAILABLE"))
        {
            // This and the next two codes report the current user's insert rights for documents,
            // address book entries and customer service cases.
            SendDataToClientAndMakeSureItIsExpected("ExtraData", CurrentUser.Rights.DocumentInsert.Value);
        }
        else if (0 == CodeId.ToUpperInvariant().CompareTo("INSERTABENTRYAVAILABLE"))
        {
            SendDataToClientAndMakeSureItIsExpected("ExtraData", CurrentUser.Rights.AbEntryInsert.Value);
        }
        else if (0 == CodeId.ToUpperInvariant().CompareTo("INSERTCSCASEAVAILABLE"))
        {
            SendDataToClientAndMakeSureItIsExpected("ExtraData", CurrentUser.Rights.CustomerServiceInsert.Value);
        }
        else if (0 == CodeId.ToUpperInvariant().CompareTo("STATUSLINE"))
        {
            string statusLine = PrepareStatusLine();
            SendDataToClientAndMakeSureItIsExpected("ExtraData", statusLine);
        }
        else if (0 == CodeId.ToUpperInvariant().CompareTo("MARKASREAD"))
        {
            string toReturn = "";
            SetFlags(Dart.PowerTCP.Mail.ImapFlags.Seen, false);
            SendDataToClientAndMakeSureItIsExpected("ExtraData", toReturn);
        }
        else if (0 == CodeId.ToUpperInvariant().CompareTo("MARKASUNREAD"))
        {
            string toReturn = "";
            SetFlags(Dart.PowerTCP.Mail.ImapFlags.Seen, true);
            SendDataToClientAndMakeSureItIsExpected("ExtraData", toReturn);
        }
        else if (0 == CodeId.ToUpperInvariant().CompareTo("FLAGCOMPLETED"))
        {
            string toReturn = "";
            SetHeaderFlaggedCompleted();
            SendDataToClientAndMakeSureItIsExpected("ExtraData", toReturn);
        }
        else if (0 == CodeId.ToUpperInvariant().CompareTo("FLAG"))
        {
            string toReturn = "";
            SetHeaderFlagged();
            SendDataToClientAndMakeSureItIsExpected("ExtraData", toReturn);

        }
        else if (0 == CodeId.ToUpperInvariant().CompareTo("CLEARFLAG"))
        {
            string toReturn = "";
            ClearHeaderFlagged();
            SendDataToClientAndMakeSureItIsExpected("ExtraData", toReturn);

        }
        else if (0 == CodeId.ToUpperInvariant().CompareTo("FOLDERWIDTH"))
        {
            string toReturn = GetFolderColumnWidth().ToString();
            SendDataToClientAndMakeSureItIsExpected("ExtraData", toReturn);

        }
    }

    /// <summary>
    /// Returns the stored width of the folder column from the first EMAIL_FOLDER_COLUMN_WIDTH
    /// config row for the current user; 130 is kept when there is no row or the lookup fails.
    /// </summary>
    private int GetFolderColumnWidth()
    {
        int width = 130;
        try
        {
            ValrariaDataAccess access = new ValrariaDataAccess(Page);
            string searchString = MxSearchString.MakeAND(MxSearchString.MakeEQ("TaskCode", access.CurrentUser.UserId.Value),
                                    MxSearchString.MakeEQ("KeyCode", "EMAIL_FOLDER_COLUMN_WIDTH")
                                    );
            ConfigSettingList list = access.ConfigSettingAccess.ReadList(searchString);
            if (0 < list.Count)
            {
                ConfigSetting config = list[0];
                width = config.IntegerValue.Value;
            }
        }
        catch (Exception)
        {
        }

        return width;
    }

    #region ClientCommands
    /// <summary>
    /// Only UPDATEDATAROW is handled: when the row key has a colour entry from rowPainter, it is
    /// replaced by black on white so the row stops showing the unread colour. Other commands, and
    /// keys with no entry, do nothing.
    /// </summary>
    public override void OnClientCommand(string CommandId, string RowKey, ArrayList ExtraParamsArray)
    {
        switch (CommandId.ToUpper())
        {
            case "UPDATEDATAROW":
                if (InternalColorData != null && InternalColorData.ContainsKey(RowKey))
                {
                    string[] colorText = new string[] { "#000000", "white" };
                    InternalColorData[RowKey] = colorText;
                }
                break;
            default:
                // DON'T DO NOTHING!
                break;
        }
    }
    #endregion

    /// <summary>
    /// Uses the session page-size helper with the emails grid name when one is present, otherwise
    /// the base default.
    /// </summary>
    public override int OnGetDefaultPageSize()
    {
        MaxGridPageSizeHelper sizeHelper = (MaxGridPageSizeHelper)Session["__MaxGridSizeHelper"];
        if (null != sizeHelper)
        {
            return sizeHelper.GetDefaultPageSize("emails");
        }

        return base.OnGetDefaultPageSize();
    }

    /// <summary>
    /// Saves the new size through the same helper for the current user under emails; without a
    /// helper the base class handles it.
    /// </summary>
    public override void OnPageSizeChange(int newPageSize)
    {
        MaxGridPageSizeHelper sizeHelper = (MaxGridPageSizeHelper)Session["__MaxGridSizeHelper"];
        if (null != sizeHelper)
        {
            sizeHelper.SetDefaultPageSize(this.Master, this.LoginString, this.CurrentUser.UserId.Value, "emails", newPageSize);
        }
        else
        {
            base.OnPageSizeChange(newPageSize);
        }
    }

    #endregion
}
