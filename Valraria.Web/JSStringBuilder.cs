using System;
using System.Text;
using System.IO;
using Valraria.Administrator;
using Valraria.Employee;

public partial class JSStringBuilder
{
    #region Constants

    /// <summary>
    /// Both tag constants end in CRLF, so the script element's tags sit on their own lines around
    /// the declarations.
    /// </summary>
    private const string JS_TAG_START = "<script type=\"text/javascript\">\r\n";
    private const string JS_TAG_END = "</script>\r\n";

    #endregion

    #region Variables

    /// <summary>
    /// Two-column table: column 0 is the JavaScript variable name, column 1 the resource key whose
    /// text becomes its value.
    /// </summary>
    private string[,] m_StrVarKeyList = null;

    /// <summary>
    /// Set only by the StrResourceMgr constructor; the Write methods pass it to the generator, so
    /// on a key-list-only instance it stays null.
    /// </summary>
    private Valraria.Administrator.StrResourceMgr m_StrResMgr;        

    #endregion    

    #region Constructors

    /// <summary>
    /// Leaves m_StrResMgr null; instances built this way serve as generators that receive a manager
    /// through GetGeneratedString.
    /// </summary>
    public JSStringBuilder(string[,] aStrVarKeyList)
    {
        m_StrVarKeyList = aStrVarKeyList;
    }

    public JSStringBuilder(Valraria.Administrator.StrResourceMgr aStrResMgr)
    {
        m_StrResMgr = aStrResMgr;
    }

    #endregion

    #region Properties

    /// <summary>
    /// Replacing the list changes which declarations the next GetGeneratedString call emits.
    /// </summary>
    public string[,] StringVarKeyList
    {
        get { return m_StrVarKeyList; }
        set { m_StrVarKeyList = value; }
    }

    #endregion

    #region Methods

    /// <summary>
    /// Same output without HTML decoding of the resource text.
    /// </summary>
    public string GetGeneratedString(StrResourceMgr aStrResMgr, bool bJSTagNeeded)
    {
        return GetGeneratedString(aStrResMgr, bJSTagNeeded, false);
    }

    /// <summary>
    /// For a two-dimensional array Length counts every cell, so Length / 2 is the row count: eight
    /// pairs give 16 cells and eight iterations. Any exception, such as a null key list or manager,
    /// is swallowed and the text built so far is returned, which can hold an opening script tag
    /// without its closing one.
    /// </summary>
    public string GetGeneratedString(StrResourceMgr aStrResMgr, bool bJSTagNeeded, bool bDecodeHtml)
    {
        StringBuilder sb = new StringBuilder();
        try
        {            
            if (bJSTagNeeded)
            {
                sb.Append(JS_TAG_START);
            }            
            for (int i = 0; i < m_StrVarKeyList.Length / 2; i++)
            {
                string resString;
                // Decoding turns HTML entities such as &amp; back into characters before
                // JavaScript encoding; it needs a current HttpContext.
                if (bDecodeHtml)   
                {
                    resString = System.Web.HttpContext.Current.Server.HtmlDecode(aStrResMgr.GetString(-1, m_StrVarKeyList[i, 1]));
                }
                else
                {
                    resString = aStrResMgr.GetString(-1, m_StrVarKeyList[i, 1]);
                }
                // A key that resolves to an empty string (or to none) emits no variable at all, so
                // client script must not assume every listed name is defined.
                if (!string.IsNullOrEmpty(resString)) {
                    // The value is encoded as a string literal between double quotes.
                    sb.AppendFormat("var {0} = \"{1}\";\r\n", m_StrVarKeyList[i, 0], System.Web.HttpUtility.JavaScriptStringEncode(resString));
                }
            }
            // Reached only if every lookup succeeded; an exception in the loop skips the closing
            // tag.
            if (bJSTagNeeded)
            {
                sb.Append(JS_TAG_END);
            }
        }
        catch (Exception)
        {
            // ignore the exception
        }
        // Returns an empty string when the first step fails, or the partial output otherwise.
        return sb.ToString();
    }
               
    /// <summary>
    /// The file name is appended directly to the temp folder path, so that path has to end in a
    /// separator for the file to land inside the folder.
    /// </summary>
    public void WriteMaxGridStrings(System.Web.UI.Page page) {
        string filename = SessionVars.GetTempFolder(page.Session, page);
        filename += "MaxGridCustomStrings.js";
        // This generator instance carries only the key list; the lookups use m_StrResMgr of the
        // instance this method runs on.
        JSStringBuilder json = new JSStringBuilder(new string[,] {
            {"JSS_MsgSessionExpired","MSG_SESSION_EXPIRED"}, 
            {"JSS_MsgIndicatorLoading","MSG_MAXGRID_LOADING"},
            {"JSS_MsgIndicatorAdding","MSG_MAXGRID_ADDING"},
            {"JSS_MsgIndicatorDeleting","MSG_MAXGRID_DELETING"},
            {"JSS_MsgIndicatorUpdating","MSG_MAXGRID_UPDATING"}, 
            {"JSS_MsgIndicatorColoring","MSG_MAXGRID_COLORING"},
            {"JSS_MsgIndicatorSuccess","MSG_MAXGRID_SUCCESS"},
            {"JSS_MsgQuickFind","MSG_MAXGRID_QUICK_FIND"}
        });

        // Serializes writers that share this instance; the file is recreated in full on every
        // call.
        lock (this) {
            ReplaceJSStrings(filename, json.GetGeneratedString(m_StrResMgr, false));
        }
    }

    /// <summary>
    /// Same pattern as WriteMaxGridStrings, with the calendar key list and its fixed file name used
    /// as given.
    /// </summary>
    public void WriteCalendarStrings(System.Web.UI.Page page) {
        string filename = SessionVars.GetTempFolder(page.Session, page);
        filename += "js1fdwrj5xkiax55aovyjq48.js";
        JSStringBuilder json = new JSStringBuilder(new string[,] {
            {"JSS_CAL_HOTLIST_TASK","GEN_CAL_HOTLIST_TASK"},
            { "JSS_CAL_CALUSERS", "GEN_CAL_CALUSERS" },
            { "JSS_CAL_SHOWMYCAL", "GEN_CAL_SHOWMYCAL" },
            { "JSS_CAL_LOC_RES", "GEN_CAL_LOC_RES" },
            { "JSS_CAL_USERS", "GEN_CAL_USERS" },
            { "JSS_CAL_GOTO_CALDATE", "GEN_CAL_GOTO_CALDATE" },
            { "JSS_CAL_VIEW_ABOOK", "GEN_CAL_VIEW_ABOOK" },
            { "JSS_CAL_TASK_ADDEDBY", "GEN_CAL_TASK_ADDEDBY" },
            { "JSS_CAL_SWITCHTO_TODAY", "GEN_CAL_SWITCHTO_TODAY" },
            { "JSS_CAL_SWITCHTO_DAILY", "GEN_CAL_SWITCHTO_DAILY" },
            { "JSS_CAL_SWITCHTO_WEEKLY","GEN_CAL_SWITCHTO_WEEKLY" },
            { "JSS_CAL_SWITCHTO_WEEKLYLIST","GEN_CAL_SWITCHTO_WEEKLYLIST" },
            { "JSS_CAL_SWITCHTO_MONTHLY","GEN_CAL_SWITCHTO_MONTHLY" },
            { "JSS_CAL_PREV_TOOLTIP","GEN_CAL_PREV_TOOLTIP" },
            { "JSS_CAL_NEXT_TOOLTIP","GEN_CAL_NEXT_TOOLTIP" },
            { "JSS_CAL_REPORT_OF","GEN_CAL_REPORT_OF" },
            { "JSS_CAL_CHECK_ALL","GEN_CAL_CHECK_ALL" },
            { "JSS_CAL_CHECK_ALL_TOOLTIP","GEN_CAL_CHECK_ALL_TOOLTIP" },
            { "JSS_CAL_UNCHECK_ALL","GEN_CAL_UNCHECK_ALL" },
            { "JSS_CAL_UNCHECK_ALL_TOOLTIP","GEN_CAL_UNCHECK_ALL_TOOLTIP" },
            { "JSS_CAL_EDIT_LIST","GEN_CAL_EDIT_LIST" },
            { "JSS_CAL_EDIT_LIST_TOOLTIP","GEN_CAL_EDIT_LIST_TOOLTIP" },
            { "JSS_CAL_SECTION_SHOW_TOOLTIP","GEN_CAL_SECTION_SHOW_TOOLTIP" },
            { "JSS_CAL_SECTION_HIDE_TOOLIP","GEN_CAL_SECTION_HIDE_TOOLTIP" },
            { "JSS_CAL_GOTO_CALDATE_LABEL","GEN_CAL_GOTO_CALDATE_LABEL" },
            { "JSS_CAL_SWITCHTO_TODAY_LABEL","GEN_CAL_SWITCHTO_TODAY_LABEL" },
            { "JSS_CAL_SWITCHTO_DAILY_LABEL","GEN_CAL_SWITCHTO_DAILY_LABEL" },
            { "JSS_CAL_SWITCHTO_WEEKLY_LABEL","GEN_CAL_SWITCHTO_WEEKLY_LABEL" },
            { "JSS_CAL_SWITCHTO_WEEKLYLIST_LABEL","GEN_CAL_SWITCHTO_WEEKLYLIST_LABEL" },
            { "JSS_CAL_SWITCHTO_MONTHLY_LABEL","GEN_CAL_SWITCHTO_MONTHLY_LABEL" },
            { "JSS_CAL_LEGEND","GEN_CAL_LEGEND" },
            { "JSS_CAL_WEEK","GEN_CAL_WEEK" },
            { "JSS_CAL_TO","GEN_CAL_TO" },
            { "JSS_CAL_WITH","GEN_CAL_WITH" },
            { "JSS_CAL_APPOINTMENT_WITH","GEN_CAL_APPOINTMENT_WITH" },
            { "JSS_CAL_PRINT","GEN_CAL_PRINT" },
            { "JSS_CAL_PRINT_OPTIONS","GEN_CAL_PRINT_OPTIONS" },
            { "JSS_CAL_INCLUDE_LEGEND","GEN_CAL_INCLUDE_LEGEND" },
            { "JSS_CAL_PRINT_PREVIEW","GEN_CAL_PRINT_PREVIEW" },
            { "JSS_CAL_WITH_MULTIPLE_AB_ENTRIES","GEN_CAL_WITH_MULTIPLE_AB_ENTRIES" },
            { "JSS_CAL_CLICK_TO_MARK_INCOMPLETE","GEN_CAL_CLICK_TO_MARK_INCOMPLETED" },
            { "JSS_CAL_CLICK_TO_MARK_COMPLETE","GEN_CAL_CLICK_TO_MARK_COMPLETED" },
            { "JSS_CAL_OPEN_APPOINTMENT_TOOLTIP","GEN_CAL_OPEN_APPOINTMENT_TOOLTIP" },
            { "JSS_CAL_CLOSE_TOOLTIP","GEN_CAL_CLOSE_LINK" },
            { "JSS_CAL_TASK_ASSIGNED_TO","GEN_CAL_TASK_ASSIGNED_TO" },
            { "JSS_CAL_TASK_PRIORITY","GEN_CAL_TASK_PRIORITY" },
            { "JSS_CAL_TASK_WITH","GEN_CAL_TASK_WITH" },
            { "JSS_CAL_TASK_PERSONAL","GEN_CAL_TASK_PERSONAL" },
			{ "JSS_CAL_USER_LABEL","GEN_CAL_USER_LABEL" },
			{ "JSS_CAL_USERS_LABEL","GEN_CAL_USERS_LABEL" },
			{ "JSS_CAL_LOCATION_LABEL","GEN_CAL_LOCATION_LABEL" },
			{ "JSS_CAL_RESOURCE_LABEL","GEN_CAL_RESOURCE_LABEL"  },
			{ "JSS_CAL_RESOURCES_LABEL","GEN_CAL_RESOURCES_LABEL" },
			{ "JSS_Ask_Notify_Appointment_Attendees","GEN_APPT_ASK_NOTIFY" }
		});

        // Same per-instance lock and full rewrite as the other writers.
        lock (this) {
            ReplaceJSStrings(filename, json.GetGeneratedString(m_StrResMgr, false));
        }
    }

    // This is to write the localized resource strings of client JS.
    public void WriteJSStrings() {
        // The target is resolved from the application root's physical path, so all sessions share
        // this one file.
        System.Web.HttpRequest Request = System.Web.HttpContext.Current.Request;
        string appPath = Request.ApplicationPath;
        string physPath = Request.MapPath(appPath);
        string filename = physPath + @"\ClientScript\JSStrings.js";
        // The flag is stored before generating, so after the first pass in an application's
        // lifetime only a missing file triggers a rewrite.
        if (File.Exists(filename) == false || System.Web.HttpContext.Current.Application.Get("__JSSTRING_FILE_WRITTEN") == null) {   
            System.Web.HttpContext.Current.Application.Add("__JSSTRING_FILE_WRITTEN", true);                
            // Some resource keys are mapped to more than one variable, for example
            // MSG_CONFIRM_DEL_ENTRIES feeds both ARE_YOU_SURE_TO_DELETE and
            // JSS_MsgConfirmDelEntries.
            JSStringBuilder json = new JSStringBuilder(
                new string[,] { 
                {"JSS_MsgConfirmDelMailAddr","MSG_CONFIRM_DEL_MAIL_ADDR"},     
                {"JSS_MsgConfirmDelCases","MSG_CONFIRM_DEL_CASES"},
                {"JSS_MsgSelCaseToDel","MSG_SEL_CASE_TO_DEL"},
                {"JSS_MsgConfirmDelDoc","MSG_CONFIRM_DEL_SEL_DOC"},
                {"JSS_MsgSelDocToDel","MSG_DEL_CASE_NONE_SEL"},
                {"JSS_MsgDescripTooLong","MSG_DESCRIPTION_REQUIREMENT"},
                {"JSS_MsgConfirmDelNote", "MSG_CONFIRM_DEL_NOTE"},
                {"JSS_MsgSelNoteToDel", "MSG_SEL_NOTE_TO_DEL"},                        
                {"CASE_FEE_CALC", "MSG_QUESTION_UPDATE_CASE_FEE"},
                {"ENTER_VALID_INT", "MSG_INVALID_NUM_ENTERED"},                
                {"MANDATORY_FAILED", "MSG_MANDATORY_FLD_VAL_MISSING"},
                {"SELECT_BEFORE_DELETE", "MSG_SEL_ENTRIES_TO_DEL"},
                {"ARE_YOU_SURE_TO_DELETE", "MSG_CONFIRM_DEL_ENTRIES"},
                {"JSS_MsgConfirmDelGroup", "MSG_CONFIRM_DEL_LINKS"},                
                {"NEW_LINK_TEXT", "GEN_CLICK_TO_ADD_LINK"},
                {"NEW_GROUP_TEXT", "GEN_CLICK_TO_ADD_GROUP"},
                {"NEWLY_ADDED_GROUP_TEXT", "GEN_NEW_GROUP"},
                {"NEWLY_ADDED_LINK_TEXT", "GEN_NEW_LINK"},                
                {"JSS_MsgMarkCompNoneSel", "MSG_MARK_COMP_SEL_ONE"},
                {"JSS_MsgConfirmDelEntries", "MSG_CONFIRM_DEL_ENTRIES"},
                {"JSS_MsgConfirmDelEntry", "MSG_SEL_ENTRY_TO_DEL"},

                {"JSS_MsgSelEntryToAddContact", "MSG_SEL_ENTRY_TO_ADD_CONTACT"},
                {"JSS_MsgAddressBookEntryNotDeleted", "MSG_AB_ENTRY_NOT_DELETED"},
                {"JSS_MsgAddressBookEntriesNotDeleted", "MSG_AB_ENTRIES_NOT_DELETED"},                
                
                {"JSS_MsgSelTaskToAssign", "MSG_SEL_TASK_TO_ASSIGN"},

                {"JSS_MsgSelApptToDel", "MSG_SEL_APPT_TO_DEL"},
                {"JSS_MsgConfirmDelAppt", "MSG_CONFIRM_DEL_SEL_APPT"},
                {"JSS_MsgModifyApptCancel", "MSG_MODIFY_APPT_CANCEL"},
                {"JSS_MsgConfirmModifyApptDate", "MSG_CONFIRM_MODIFY_APPT_DATE"},
                {"JSS_MsgModifyApptForCurrUserOnly", "MSG_MODIFY_APPT_CURR_USER_ONLY"},


                {"JSS_MsgAddCSSelAnother", "MSG_ADD_CS_CASE_SEL_ANOTHER"},

                {"JSS_MsgAddOppSelAnother", "MSG_ADD_OPP_SEL_ANOTHER"}                
					
                }
            );

            // Serializes writes made through this instance.
            lock (this) {
                ReplaceJSStrings(filename, json.GetGeneratedString(m_StrResMgr, false));
            }
        }
    }

    /// <summary>
    /// FileMode.Create truncates an existing file, so anything outside the markers is lost; the
    /// result is the start marker, CRLF, the declarations each ending in CRLF, then the end marker
    /// with no trailing newline. FileShare.None makes a concurrent open of the same file fail while
    /// it is written.
    /// </summary>
    private void ReplaceJSStrings(string aFileName, string newStrings)
    {
        FileStream fs = null;
        StreamWriter sw = null;
        try
        {                        
            string aBeginStringKey = "// [ AUTO-GENERATED START ]";
            string aEndStringKey = "// [ AUTO-GENERATED END ]";
            // Buffer size comes from the character count plus 500, so a 1,200-character block
            // gives a 1,700-byte buffer.
            int aBufferSize = newStrings.Length + 500;
            fs = new FileStream(aFileName, FileMode.Create, System.Security.AccessControl.FileSystemRights.Write, FileShare.None, aBufferSize, FileOptions.None);
            sw = new StreamWriter(fs);             
            sw.Write(aBeginStringKey + "\r\n" + newStrings + aEndStringKey);
            sw.Close();
            fs.Close();
        }
        catch (Exception exc)
        {
            // Errors are printed to the console and not rethrown, so callers never learn that a
            // write failed.
            Console.Write(exc.ToString());
            // ignore
        }        
    }            
    #endregion
}
