/*
 * Runs a timer dialog that shows the name of an item chosen in one of several grids, lets the user
 * step through that grid's keys with Prev and Next, and switches a client-side timer between
 * started, paused and stopped states. Page_Load checks the session, takes the grid ID and selected
 * key from the query string (or from the session for calendar views), and FillNameText fills the
 * name box and records the current grid and key. The dialog mode, grid type, current and initial
 * keys and the note key are kept in view state so they survive postbacks. The running timer lives
 * in client script and hidden fields, which RefillFromBasedOnGrid re-seeds after each Prev or Next
 * postback. When the logged-in user's logging setting allows it, starting the timer creates a note
 * on the initial entry and stopping it appends the subject and duration to that note.
 */
#pragma warning disable 1591

using System;
using System.Collections;
using System.Globalization;
using System.Security;
using System.Security.Permissions;
using System.Text;
using System.Web;
using System.Web.Caching;
using System.Web.Profile;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using Valraria.Administrator;

using Valraria.Data;

using Valraria.Employee;

using Valraria.Web.UI.MaxGrid;


public class Content_Timer : Page, IRequiresSessionState {
    
    private const int OPTIONLIST_PHONE_SUBJECT = 82063;
    
    protected HtmlTitle pageTitle;
    protected ScriptManager ScriptManager1;
    protected Label lblName;
    protected TextBox txtName;
    protected Label lblSubject;
    protected TextBox txtSubject;
    protected Button btnSubject;
    protected Button btnPrev;
    protected Button btnNext;
    protected Button btnClose;
    protected Button btnStart;
    protected Button btnPause;
    protected Button btnReset;
    protected Panel mainPanel;
    protected UpdatePanel UpdatePanel1;
    /// <summary>
    /// Holds the login string copied in on the first load; HasSessionExpired compares every later
    /// post against it, so a page posted under a different login is treated as expired.
    /// </summary>
    protected HtmlInputHidden hidSes;
    protected Panel panelExpiredSession;
    protected HtmlInputHidden hidSessionExpired;
    /// <summary>
    /// Timer text posted from the client; after a refill it becomes the page title, and its first 8
    /// characters become the note duration.
    /// </summary>
    protected HtmlInputHidden hidTimer;
    /// <summary>
    /// Client timer state posted back: "1", "2" and "3" are restored as Started, Paused and
    /// Stopped, matching the DialogMode numbers.
    /// </summary>
    protected HtmlInputHidden hidDialogMode;
    protected HtmlInputHidden hidSelectedSubject;
    /// <summary>
    /// Read directly by the client script that RefillFromBasedOnGrid registers, via parseInt on its
    /// value.
    /// </summary>
    protected HtmlInputHidden hidStartTime;
    /// <summary>
    /// Both values are embedded into generated script only after passing through ToScriptNumber.
    /// </summary>
    protected HtmlInputHidden hidPauseTime;
    protected HtmlInputHidden hidTotalPausedTime;
    protected HtmlForm form1;
    
    /// <summary>
    /// Taken from the "maxAb" session value in Page_Load; every access object (entries, cases,
    /// tasks, notes) is created from it with sLoginString.
    /// </summary>
    private AddressBookMaster abMaster;
    private AbEntryAccess abAccess;
    private string sLoginString;
    /// <summary>
    /// Loaded in OnInit rather than Page_Load because HasSessionExpired and SetInterfaceStrings
    /// both need it.
    /// </summary>
    private StrResourceMgr m_StrResMgr;
    /// <summary>
    /// The entry whose name SetAbEntryName writes; the parent lookups for tasks, appointments and
    /// opportunities set it as a side effect.
    /// </summary>
    private MxAbObject currentEntry;
    
    /// <summary>
    /// Filled in OnInit; they are protected so the page markup, which derives from this class, can
    /// read them.
    /// </summary>
    protected string interfaceStringSessionTimeout = "";
    protected string interfaceStringSessionExpired = "";
    protected string interfaceStringExpireReason = "";
    
    public Content_Timer() {
    }
    
    /// <summary>
    /// Kept in view state across postbacks; it reads as Startup until first set, and btnStart_Click
    /// uses it to choose between starting and stopping.
    /// </summary>
    private DialogMode CurrentDialogMode {
        get {
            if (this.ViewState["__currentDialogMode"] != null) {
                return (DialogMode)this.ViewState["__currentDialogMode"];
            }
            return DialogMode.Startup;
        }
        set {
            this.ViewState["__currentDialogMode"] = value;
        }
    }
    
    /// <summary>
    /// Key of the note SaveNote created; empty when no note was created or creation failed, in
    /// which case stopping does not update anything.
    /// </summary>
    private string NoteKey {
        get {
            if (this.ViewState["__noteKey"] != null) {
                return (string)this.ViewState["__noteKey"];
            }
            return "";
        }
        set {
            this.ViewState["__noteKey"] = value;
        }
    }
    
    /// <summary>
    /// OTHERS until a grid is resolved; with OTHERS, GetKeyBasedOnGrid returns null and Prev/Next
    /// do nothing.
    /// </summary>
    private GridType CurrentGridType {
        get {
            if (this.ViewState["__currGridType"] != null) {
                return (GridType)this.ViewState["__currGridType"];
            }
            return GridType.OTHERS;
        }
        set {
            this.ViewState["__currGridType"] = value;
        }
    }
    
    /// <summary>
    /// Key of the item shown now; Prev and Next move it along the grid's key list.
    /// </summary>
    private string CurrentEntryKey {
        get {
            if (this.ViewState["__currEntryKey"] != null) {
                return (string)this.ViewState["__currEntryKey"];
            }
            return "";
        }
        set {
            this.ViewState["__currEntryKey"] = value;
        }
    }
    
    /// <summary>
    /// Key the timed note is attached to; for tasks and appointments it is the parent AbEntry key,
    /// and refreshes (bRefresh true) leave it unchanged.
    /// </summary>
    private string InitialEntryKey {
        get {
            if (this.ViewState["__initEntryKey"] != null) {
                return (string)this.ViewState["__initEntryKey"];
            }
            return "";
        }
        set {
            this.ViewState["__initEntryKey"] = value;
        }
    }
    
    private void SetTimerStatus(string cookVal) {
        if (Request.Cookies["__TIMERSTATUS"] == null) {
            HttpCookie cookie = new HttpCookie("__TIMERSTATUS");
            cookie.Value = cookVal;
            cookie.Expires = DateTime.Now.AddDays(1d);
            Response.Cookies.Add(cookie);
            return;
        }
        Response.Cookies["__TIMERSTATUS"].Value = cookVal;
        Response.Cookies["__TIMERSTATUS"].Expires = DateTime.Now.AddDays(1d);
    }
    
    /// <summary>
    /// Treats the request as expired on a new session, a missing login string or address book, or
    /// when hidSes is filled but differs from the session's login string. An empty hidSes skips
    /// that last comparison. On expiry it swaps the main panel for the expired-session panel and
    /// returns true, so callers stop early.
    /// </summary>
    private bool HasSessionExpired() {
        if (Session.IsNewSession || Session["loginString"] == null || Session["maxAb"] == null || (0 < hidSes.Value.Length && hidSes.Value.CompareTo(Session["loginString"].ToString()) != 0)) {
            panelExpiredSession.Visible = true;
            mainPanel.Visible = false;
            pageTitle.Text = m_StrResMgr.GetString(-1, "GEN_TIMER_TITLE");
            return true;
        }
        return false;
    }
    
    /// <summary>
    /// Runs after OnInit and before the button click handlers, so the fields it sets here are ready
    /// when a handler runs.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e) {
        if (HasSessionExpired()) {
            return;
        }
        // Only the first load stores the login string; later posts carry it back, and
        // HasSessionExpired checks them against it.
        if (hidSes.Value.Length == 0) {
            hidSes.Value = Session["loginString"].ToString();
        }
        SetInterfaceStrings();
        string gridID = "";
        string selectedEntryKey = "";
        bool startTimer = false;
        // Instance fields do not survive between requests, so the login string and access objects
        // are rebuilt on every load, postbacks included.
        sLoginString = Session["loginString"] as string;
        abMaster = (AddressBookMaster)Session["maxAb"];
        abAccess = abMaster.CreateAbEntryAccess(sLoginString);
        if (Request.QueryString["gridID"] != null) {
            gridID = Request.QueryString["gridID"];
        }
        if (Request.QueryString["selectedEntryKey"] != null) {
            selectedEntryKey = Request.QueryString["selectedEntryKey"];
        }
        // Calendar and My Workday launches ignore the query-string key and use the last AbEntry
        // key stored in the session, when one is present.
        if (gridID.ToUpper() == "CALENDAR" || gridID.ToUpper() == "MYWORKDAY") {
            if (Session["__lastSelectedAbEntryKey"] != null) {
                selectedEntryKey = Session["__lastSelectedAbEntryKey"] as string;
            }
        }
        // Any startTimer value except "false" (case-insensitive) starts the timer: a script that
        // calls Start() is registered in a $(function(){...}) wrapper.
        if (Request.QueryString["startTimer"] != null && !Request.QueryString["startTimer"].ToUpper().Equals("FALSE")) {
            this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "__startTimer", "$(function() { Start(); });", true);
            startTimer = true;
        }
        // Only the first load with both a grid ID and a key fills the name; postbacks rely on the
        // view-state keys instead.
        if (!gridID.Equals(string.Empty) && !IsPostBack && !selectedEntryKey.Equals(string.Empty)) {
            FillNameText(gridID, selectedEntryKey, false);
            if (startTimer) {
                // Must follow FillNameText, because SaveNote needs the InitialEntryKey and name
                // text that call sets.
                SaveNote();
            } else if (Session["__TimerSubjectText"] != null) {
                // Restores the subject that btnStart_Click saved into the session when the
                // previous timer was stopped.
                txtSubject.Text = Session["__TimerSubjectText"] as string;
            }
        }
        if (!IsPostBack) {
            if (startTimer) {
                SetButtonStatus(DialogMode.Started);
            } else {
                SetButtonStatus(DialogMode.Startup);
            }
        }
        // Each row pairs a name in column 0 with a resource key in column 1; JSStringBuilder turns
        // the table into a script block using m_StrResMgr.
        string[,] jsStrings = new string[3, 2];
        jsStrings[0, 0] = "JSS_BtnTextResume";
        jsStrings[0, 1] = "GEN_BTN_RESUME";
        jsStrings[1, 0] = "JSS_BtnTextPause";
        jsStrings[1, 1] = "GEN_BTN_PAUSE";
        jsStrings[2, 0] = "JSS_TimerTitle";
        jsStrings[2, 1] = "GEN_TIMER_TITLE";
        JSStringBuilder jsBuilder = new JSStringBuilder(jsStrings);
        this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "__JSSTRING_SCRIPT__", jsBuilder.GetGeneratedString(m_StrResMgr, true));
        // Caps subject input at 1023 characters in the rendered text box.
        txtSubject.MaxLength = 1023;
    }
    
    /// <summary>
    /// Startup and Stopped disable Pause and Reset, and Started enables them, and each of these
    /// three records the mode. Paused changes only the Start and Pause texts and leaves
    /// CurrentDialogMode as it was.
    /// </summary>
    private void SetButtonStatus(DialogMode dMode) {
        switch (dMode) {
        case DialogMode.Startup:
            btnPause.Enabled = false;
            btnReset.Enabled = false;
            CurrentDialogMode = DialogMode.Startup;
            break;
        case DialogMode.Stopped:
            btnPause.Enabled = false;
            btnReset.Enabled = false;
            btnStart.Text = m_StrResMgr.GetString(-1, "GEN_BTN_START");
            CurrentDialogMode = DialogMode.Stopped;
            break;
        case DialogMode.Started:
            btnPause.Enabled = true;
            btnReset.Enabled = true;
            btnStart.Text = m_StrResMgr.GetString(-1, "GEN_BTN_STOP");
            btnPause.Text = m_StrResMgr.GetString(-1, "GEN_BTN_PAUSE");
            CurrentDialogMode = DialogMode.Started;
            break;
        case DialogMode.Paused:
            btnPause.Text = m_StrResMgr.GetString(-1, "GEN_BTN_RESUME");
            btnStart.Text = m_StrResMgr.GetString(-1, "GEN_BTN_STOP");
            break;
        }
    }
    
    private void SetInterfaceStrings() {
        pageTitle.Text = m_StrResMgr.GetString(-1, "GEN_TIMER_TITLE");
        lblName.Text = m_StrResMgr.GetString(-1, "GEN_TXT_NAME") + ":";
        lblSubject.Text = m_StrResMgr.GetString(-1, "GEN_TIMER_SUBJECT") + ":";
        btnPrev.Text = m_StrResMgr.GetString(-1, "GEN_BTN_PREV");
        btnNext.Text = m_StrResMgr.GetString(-1, "GEN_BTN_NEXT");
        btnClose.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CLOSE");
        btnStart.Text = m_StrResMgr.GetString(-1, "GEN_BTN_START");
        btnReset.Text = m_StrResMgr.GetString(-1, "GEN_BTN_RESET");
        btnPause.Text = m_StrResMgr.GetString(-1, "GEN_BTN_PAUSE");
    }
    
    /// <summary>
    /// Fewer than two keys disables both buttons. Otherwise the first key disables only Prev, the
    /// last disables only Next, and any other key (including one not in the list) enables both.
    /// Example: keys [a,b,c] with c selected gives Prev enabled and Next disabled.
    /// </summary>
    private void AlterPrevNextButtonStatus(ArrayList sKeys, string currSelectedKey) {
        if (sKeys.Count < 2) {
            btnNext.Enabled = false;
            btnPrev.Enabled = false;
            return;
        }
        if (currSelectedKey.Equals(sKeys[0])) {
            btnPrev.Enabled = false;
            btnNext.Enabled = true;
            return;
        }
        if (currSelectedKey.Equals(sKeys[sKeys.Count - 1])) {
            btnPrev.Enabled = true;
            btnNext.Enabled = false;
            return;
        }
        btnPrev.Enabled = true;
        btnNext.Enabled = true;
    }
    
    /// <summary>
    /// Builds the display name according to the key's object type: company name, "Last, First
    /// Middle - Company" for individuals (just the last name when first and middle are empty), or
    /// "Last, First Middle" for contacts. Any other type gives an empty name.
    /// </summary>
    private void SetAbEntryName() {
        MxKey key = new MxKey(currentEntry.Key);
        string name = "";
        if (key.IsForObject("Company")) {
            name = ((Company)currentEntry).CompanyName.Value;
        } else if (key.IsForObject("Individual")) {
            Individual individual = (Individual)currentEntry;
            string firstName = individual.FirstName.Value;
            string middleName = individual.MiddleName.Value;
            if (firstName.Equals(string.Empty) && middleName.Equals(string.Empty)) {
                name = individual.LastName.Value;
            } else {
                name = string.Format("{0}, {1} {2} - {3}", individual.LastName.Value, firstName, middleName, individual.CompanyName.Value);
            }
        } else if (key.IsForObject("Contact")) {
            Contact contact = (Contact)currentEntry;
            name = string.Format("{0}, {1} {2}", contact.LastName.Value, contact.FirstName.Value, contact.MiddleName.Value);
        }
        // Strips a dangling separator left by an empty field. Example: "Last, First Mid - " ends
        // with "-" after trimming, so it is cut to "Last, First Mid ". A contact "Last,  " is cut
        // at its first comma to "Last".
        if (name.Trim().EndsWith("-")) {
            name = name.Substring(0, name.LastIndexOf('-'));
        }
        if (name.Trim().EndsWith(",")) {
            name = name.Substring(0, name.IndexOf(','));
        }
        txtName.Text = name;
    }
    
    /// <summary>
    /// Resolves the grid ID to that grid's key list and its name setter, writes the name, stores
    /// the grid type and key, then updates Prev/Next from the list. bRefresh true (used by
    /// navigation) keeps InitialEntryKey unchanged.
    /// </summary>
    private void FillNameText(string sGridID, string sSelectedEntryKey, bool bRefresh) {
        ArrayList keys = null;
        switch (sGridID.ToUpper()) {
        case "ABGRID":
            keys = GetKeys("abGrid");
            // An empty key falls back to the first key of the grid, so the grid's list must then
            // hold at least one key.
            if (sSelectedEntryKey.Equals(string.Empty)) {
                sSelectedEntryKey = keys[0] as string;
            }
            SetNameForAbEntry(sSelectedEntryKey, bRefresh);
            CurrentGridType = GridType.AB;
            break;
        case "CASES":
            keys = GetKeys("cases");
            if (sSelectedEntryKey.Equals(string.Empty)) {
                sSelectedEntryKey = keys[0] as string;
            }
            SetNameForCSCase(sSelectedEntryKey, bRefresh);
            CurrentGridType = GridType.CS;
            break;
        case "OPPGRID":
            keys = GetKeys("oppGrid");
            if (sSelectedEntryKey.Equals(string.Empty)) {
                sSelectedEntryKey = keys[0] as string;
            }
            SetNameForOpportunity(sSelectedEntryKey, bRefresh);
            CurrentGridType = GridType.OPP;
            break;
        case "TASKS":
            keys = GetKeys("tasks");
            // Tasks have no empty-key fallback; the key's object type chooses between the task and
            // appointment name setters, and other types leave the name as it was.
            MxKey key = new MxKey(sSelectedEntryKey);
            if (key.IsForObject("Task")) {
                SetNameForTask(sSelectedEntryKey, bRefresh);
            } else if (key.IsForObject("Appointment")) {
                SetNameForAppointment(sSelectedEntryKey, bRefresh);
            }
            CurrentGridType = GridType.HOTLIST;
            break;
        case "MYWORKDAY":
        case "CALENDAR":
            // An empty key returns before CurrentEntryKey is set, so the previous key and grid
            // type stay in place.
            if (MaxData.IsEmpty(sSelectedEntryKey)) {
                return;
            }
            // Here the grid type comes from the key's object type rather than the grid ID.
            keys = SetNameForCalendarOrMWD(sSelectedEntryKey, bRefresh);
            break;
        }
        // Stored for every grid except the early return above, so later Prev/Next clicks start
        // from this key.
        CurrentEntryKey = sSelectedEntryKey;
        if (keys != null) {
            AlterPrevNextButtonStatus(keys, sSelectedEntryKey);
        }
    }
    
    /// <summary>
    /// Maps the key's object type to the matching grid list and name setter and sets
    /// CurrentGridType to match. It returns null when no type matches, which leaves the Prev/Next
    /// buttons untouched.
    /// </summary>
    private ArrayList SetNameForCalendarOrMWD(string sSelectedEntryKey, bool bRefresh) {
        MxKey key = new MxKey(sSelectedEntryKey);
        ArrayList keys = null;
        if (key.IsForObject("Appointment") || key.IsForObject("Task")) {
            keys = GetKeys("tasks");
            if (key.IsForObject("Appointment")) {
                SetNameForAppointment(sSelectedEntryKey, bRefresh);
            } else {
                SetNameForTask(sSelectedEntryKey, bRefresh);
            }
            CurrentGridType = GridType.HOTLIST;
        } else if (key.IsForObject("AbEntry") || key.IsForObject("Company") || key.IsForObject("Individual") || key.IsForObject("Contact")) {
            keys = GetKeys("abGrid");
            SetNameForAbEntry(sSelectedEntryKey, bRefresh);
            CurrentGridType = GridType.AB;
        } else if (key.IsForObject("Opportunity")) {
            keys = GetKeys("oppGrid");
            SetNameForOpportunity(sSelectedEntryKey, bRefresh);
            CurrentGridType = GridType.OPP;
        } else if (key.IsForObject("CSCase")) {
            keys = GetKeys("cases");
            SetNameForCSCase(sSelectedEntryKey, bRefresh);
            CurrentGridType = GridType.CS;
        }
        return keys;
    }
    
    /// <summary>
    /// Reads the entry by key; when nothing is found, the name and keys stay as they were.
    /// </summary>
    private void SetNameForAbEntry(string sSelectedEntryKey, bool bRefresh) {
        AbEntryList entries = abAccess.ReadList(Search.KEY(sSelectedEntryKey));
        if (entries != null && entries.Count > 0) {
            if (!bRefresh) {
                InitialEntryKey = entries[0].Key;
            }
            currentEntry = entries[0];
            SetAbEntryName();
        }
    }
    
    /// <summary>
    /// Shows the case number as the name; the case key itself becomes InitialEntryKey on a
    /// non-refresh call.
    /// </summary>
    private void SetNameForCSCase(string sSelectedEntryKey, bool bRefresh) {
        CSCaseAccess caseAccess = abMaster.CreateCSCaseAccess(sLoginString);
        CSCaseList cases = caseAccess.ReadList(Search.KEY(sSelectedEntryKey));
        if (cases != null && cases.Count > 0) {
            AbEntryList entries = abAccess.ReadList(Search.KEY(cases[0].ParentKey));
            if (entries.Count <= 0) {
                entries = abAccess.ReadList(Search.KEY(cases[0].ContactKey.Value));
            }
            txtName.Text = cases[0].CaseNumber.Value;
            if (!bRefresh) {
                InitialEntryKey = cases[0].Key;
            }
        }
    }
    
    /// <summary>
    /// Looks up the opportunity's parent entry, falling back to its contact key when the parent
    /// read is empty. The name is the GEN_TXT_OPPWITH text plus that entry's full name, or the text
    /// alone when no entry was found.
    /// </summary>
    private void SetNameForOpportunity(string sSelectedEntryKey, bool bRefresh) {
        OpportunityAccess oppAccess = abMaster.CreateOpportunityAccess(sLoginString);
        OpportunityList opportunities = oppAccess.ReadList(Search.KEY(sSelectedEntryKey));
        if (opportunities != null && opportunities.Count > 0) {
            AbEntryList entries = abAccess.ReadList(Search.KEY(opportunities[0].ParentKey));
            if (entries.Count <= 0) {
                entries = abAccess.ReadList(Search.KEY(opportunities[0].ContactKey.Value));
            }
            if (entries != null && entries.Count > 0) {
                currentEntry = entries[0];
            }
            txtName.Text = m_StrResMgr.GetString(-1, "GEN_TXT_OPPWITH") + " " + (currentEntry != null ? ((AbEntry)currentEntry).FullName.Value : "");
            if (!bRefresh) {
                InitialEntryKey = opportunities[0].Key;
            }
        }
    }
    
    /// <summary>
    /// Prefers the task's parent contact and falls back to its parent key, skipping empty keys. It
    /// sets currentEntry as a side effect that SetNameForTask relies on. Any exception, or a task
    /// with no linked entry, yields "".
    /// </summary>
    private string GetTaskParentAbEntryKey(string sSelectedEntryKey) {
        TaskAccess taskAccess = abMaster.CreateTaskAccess(sLoginString);
        TaskList tasks = taskAccess.ReadList(Search.KEY(sSelectedEntryKey));
        if (tasks != null && tasks.Count > 0) {
            try {
                AbEntryList entries = new AbEntryList();
                if (!tasks[0].ParentContactKey.Value.Equals(string.Empty)) {
                    entries = abAccess.ReadList(Search.KEY(tasks[0].ParentContactKey.Value));
                }
                if (entries.Count <= 0 && !tasks[0].ParentKey.Value.Equals(string.Empty)) {
                    entries = abAccess.ReadList(Search.KEY(tasks[0].ParentKey.Value));
                }
                if (entries != null && entries.Count > 0) {
                    currentEntry = entries[0];
                    return entries[0].Key;
                }
            } catch {
            }
        }
        return "";
    }
    
    /// <summary>
    /// Resolves a parent only when the appointment links exactly one non-empty AbEntry key; zero or
    /// several links, or any exception, yield "".
    /// </summary>
    private string GetAppointmentParentAbEntryKey(string sSelectedEntryKey) {
        AppointmentAccess apptAccess = abMaster.CreateAppointmentAccess(sLoginString);
        AppointmentList appointments = apptAccess.ReadListSpecial(sSelectedEntryKey, "", "", "", "", false, 1);
        if (appointments != null && appointments.Count > 0) {
            try {
                AbEntryList entries = new AbEntryList();
                if (appointments[0].AbEntryKeys.Count == 1 && !appointments[0].AbEntryKeys[0].ToString().Equals(string.Empty)) {
                    entries = abAccess.ReadList(Search.KEY(appointments[0].AbEntryKeys[0].ToString()));
                }
                if (entries != null && entries.Count > 0) {
                    currentEntry = entries[0];
                    return entries[0].Key;
                }
            } catch {
            }
        }
        return "";
    }
    
    /// <summary>
    /// On success it writes the parent's name via currentEntry; otherwise it clears the name and
    /// leaves InitialEntryKey unchanged.
    /// </summary>
    private void SetNameForTask(string sSelectedEntryKey, bool bRefresh) {
        string parentKey = GetTaskParentAbEntryKey(sSelectedEntryKey);
        if (!parentKey.Equals(string.Empty)) {
            if (!bRefresh) {
                InitialEntryKey = parentKey;
            }
            SetAbEntryName();
            return;
        }
        txtName.Text = "";
    }
    
    private void SetNameForAppointment(string sSelectedEntryKey, bool bRefresh) {
        string parentKey = GetAppointmentParentAbEntryKey(sSelectedEntryKey);
        if (!parentKey.Equals(string.Empty)) {
            if (!bRefresh) {
                InitialEntryKey = parentKey;
            }
            SetAbEntryName();
            return;
        }
        txtName.Text = "";
    }
    
    /// <summary>
    /// Wires the click handlers during Init so postback events reach them. The string manager and
    /// session-expiry texts are read here from the session.
    /// </summary>
    protected override void OnInit(EventArgs e) {
        m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
        interfaceStringSessionTimeout = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_TIME_OUT");
        interfaceStringSessionExpired = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_EXPIRED");
        interfaceStringExpireReason = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_EXPIRED_REASON");
        btnStart.Click += new EventHandler(btnStart_Click);
        btnPrev.Click += new EventHandler(btnPrev_Click);
        btnNext.Click += new EventHandler(btnNext_Click);
        base.OnInit(e);
    }
    
    /// <summary>
    /// Returns the key list for the stored grid type, or null for OTHERS, which stops Prev and Next
    /// early.
    /// </summary>
    private ArrayList GetKeyBasedOnGrid() {
        ArrayList keys = null;
        if (CurrentGridType == GridType.AB) {
            keys = GetKeys("abGrid");
        } else if (CurrentGridType == GridType.CS) {
            keys = GetKeys("cases");
        } else if (CurrentGridType == GridType.OPP) {
            keys = GetKeys("oppGrid");
        } else if (CurrentGridType == GridType.HOTLIST) {
            keys = GetKeys("tasks");
        }
        return keys;
    }
    
    /// <summary>
    /// Parses with invariant culture and re-emits with round-trip formatting, so only a number or
    /// "0" reaches generated script. Example: "1e3" becomes "1000", "12.5" stays "12.5" and "abc"
    /// becomes "0".
    /// </summary>
    private static string ToScriptNumber(string value) {
        double number;
        if (double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number)) {
            return number.ToString("R", CultureInfo.InvariantCulture);
        }
        return "0";
    }
    
    /// <summary>
    /// After navigation it re-runs FillNameText with bRefresh true for the stored grid, which also
    /// recomputes Prev/Next from the full key list.
    /// </summary>
    private void RefillFromBasedOnGrid() {
        if (CurrentGridType == GridType.AB) {
            FillNameText("ABGRID", CurrentEntryKey, true);
        } else if (CurrentGridType == GridType.CS) {
            FillNameText("CASES", CurrentEntryKey, true);
        } else if (CurrentGridType == GridType.OPP) {
            FillNameText("OPPGRID", CurrentEntryKey, true);
        } else if (CurrentGridType == GridType.HOTLIST) {
            FillNameText("TASKS", CurrentEntryKey, true);
        }
        // The postback re-renders the page, so the client timer variables are rebuilt on
        // window.onload from the hidden fields. Which branch runs depends on the posted dialog
        // mode.
        string totalPausedTime = ToScriptNumber(hidTotalPausedTime.Value);
        if (hidDialogMode.Value == "1") {
            this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "__maintainTimerRunning", "window.onload=function() { tStart=new Date(); tStart.setTime(parseInt(document.getElementById('hidStartTime').value)); setTimeout('UpdateTimer()', 0); totalPausedTime=" + totalPausedTime + ";}", true);
            SetButtonStatus(DialogMode.Started);
        } else if (hidDialogMode.Value == "2") {
            string pauseTime = ToScriptNumber(hidPauseTime.Value);
            this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "__maintainTimerPaused", "window.onload=function() { tStart=new Date(); tStart.setTime(parseInt(document.getElementById('hidStartTime').value));tPaused=new Date(); tPaused.setTime(parseInt(" + pauseTime + ")); totalPausedTime=" + totalPausedTime + "; }", true);
            SetButtonStatus(DialogMode.Paused);
        } else if (hidDialogMode.Value == "3") {
            this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "__maintainTimerStopped", "window.onload=function() { tStart=new Date(); tStart.setTime(parseInt(document.getElementById('hidStartTime').value)); }", true);
            SetButtonStatus(DialogMode.Stopped);
        }
        // A posted timer text replaces the page title; without one, the resource title is used.
        if (!hidTimer.Value.Equals(string.Empty)) {
            pageTitle.Text = hidTimer.Value;
            return;
        }
        pageTitle.Text = m_StrResMgr.GetString(-1, "GEN_TIMER_TITLE");
    }
    
    /// <summary>
    /// Finds the current key in the grid list and moves to the one after it. Example: keys
    /// [k1,k2,k3] with k1 current moves to k2 and enables Prev. On the last key, or a key not in
    /// the list, the current key stays.
    /// </summary>
    private void btnNext_Click(object sender, EventArgs e) {
        if (HasSessionExpired()) {
            RegisterStartupScript("alert_msg", SessionVars.ScriptEnclose("alert(\"Booboo\");"));
            return;
        }
        ArrayList keys = GetKeyBasedOnGrid();
        if (keys == null) {
            return;
        }
        int index = 0;
        foreach (string key in keys) {
            if (key == CurrentEntryKey) {
                if (index + 1 >= keys.Count) {
                    break;
                }
                CurrentEntryKey = keys[index + 1] as string;
                if (CurrentEntryKey == keys[keys.Count - 1] as string) {
                    btnNext.Enabled = false;
                } else if (keys.Count > 1) {
                    btnPrev.Enabled = true;
                }
                break;
            }
            index++;
        }
        RefillFromBasedOnGrid();
    }
    
    /// <summary>
    /// Mirror of btnNext_Click: the key seen just before the current one becomes current. On the
    /// first key, previousKey is still empty and nothing moves. The refill then runs either way.
    /// </summary>
    private void btnPrev_Click(object sender, EventArgs e) {
        if (HasSessionExpired()) {
            return;
        }
        ArrayList keys = GetKeyBasedOnGrid();
        if (keys == null) {
            return;
        }
        string previousKey = "";
        foreach (string key in keys) {
            if (key == CurrentEntryKey) {
                if (previousKey == "") {
                    break;
                }
                CurrentEntryKey = previousKey;
                if (CurrentEntryKey == keys[0] as string) {
                    btnPrev.Enabled = false;
                } else if (keys.Count > 1) {
                    btnNext.Enabled = true;
                }
                break;
            }
            previousKey = key;
        }
        RefillFromBasedOnGrid();
    }
    
    /// <summary>
    /// Runs after Page_Load has rebuilt the access objects. It starts the timer from Startup or
    /// Stopped and stops it from Started; in Paused mode neither branch runs.
    /// </summary>
    private void btnStart_Click(object sender, EventArgs e) {
        if (HasSessionExpired()) {
            return;
        }
        if (CurrentDialogMode == DialogMode.Startup || CurrentDialogMode == DialogMode.Stopped) {
            this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "__startTimer", "window.onload=function() { return onStart(); }", true);
            SetButtonStatus(DialogMode.Started);
            // The note attaches to the parent AbEntry for tasks and appointments, and to the
            // current key itself for every other type.
            MxKey key = new MxKey(CurrentEntryKey);
            if (key.IsForObject("Task")) {
                InitialEntryKey = GetTaskParentAbEntryKey(CurrentEntryKey);
            } else if (key.IsForObject("Appointment")) {
                InitialEntryKey = GetAppointmentParentAbEntryKey(CurrentEntryKey);
            } else {
                InitialEntryKey = CurrentEntryKey;
            }
            // Creates the timed note now, and its key is kept in NoteKey for the stop branch.
            SaveNote();
            return;
        }
        if (CurrentDialogMode == DialogMode.Started) {
            this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "__stopTimer", "window.onload=function() { return onStop(); }", true);
            SetButtonStatus(DialogMode.Stopped);
            pageTitle.Text = m_StrResMgr.GetString(-1, "GEN_TIMER_TITLE");
            // Saved so the next launch of the dialog for the same kind of item can restore the
            // subject in Page_Load.
            Session["__TimerSubjectText"] = txtSubject.Text;
            // The duration is appended only when a note exists and the user's TimersToNote setting
            // is still on.
            if (NoteKey != null && !NoteKey.Equals(string.Empty) && ((User)Session["loggedInUser"]).Logging.TimersToNote.Value) {
                UpdateNote();
            }
        }
    }
    
    /// <summary>
    /// Does nothing without an InitialEntryKey or when the user's TimersToNote setting is off. The
    /// note text starts with "Timed Note:" and the name, plus a subject line when one was entered.
    /// </summary>
    private void SaveNote() {
        if (InitialEntryKey != null && InitialEntryKey != string.Empty && ((User)Session["loggedInUser"]).Logging.TimersToNote.Value) {
            try {
                NoteAccess noteAccess = abMaster.CreateNoteAccess(sLoginString);
                Valraria.Data.UserAccess userAccess = abMaster.CreateUserAccess(sLoginString);
                User user = (User)Session["loggedInUser"];
                string noteText = "Timed Note: " + txtName.Text + (txtSubject.Text.Equals(string.Empty) ? "" : "\r\nSubject: " + txtSubject.Text);
                NoteKey = MaxData.CreateNote(InitialEntryKey, noteAccess, userAccess, user, noteText, 3, this);
            } catch {
                NoteKey = "";
            }
        }
    }
    
    /// <summary>
    /// Re-reads the note by NoteKey and appends a subject line, but only when the text has none yet
    /// and either subject source is filled. It then always appends a duration line. Update failures
    /// are ignored.
    /// </summary>
    private void UpdateNote() {
        NoteAccess noteAccess = abMaster.CreateNoteAccess(sLoginString);
        NoteList notes = noteAccess.ReadList(Search.KEY(NoteKey));
        if (notes.Count > 0) {
            if (!txtSubject.Text.Equals(string.Empty) || !hidSelectedSubject.Value.Equals(string.Empty)) {
                if (!notes[0].Text.Value.Contains("\r\nSubject: ")) {
                    notes[0].Text.Value += "\r\nSubject: " + txtSubject.Text;
                }
            }
            // Example: a hidTimer value of "00:12:34 x" records "Duration: 00:12:34"; shorter
            // values record 00:00:00.
            if (hidTimer.Value.Length > 8) {
                notes[0].Text.Value += "\r\nDuration: " + hidTimer.Value.Substring(0, 8);
            } else {
                notes[0].Text.Value += "\r\nDuration: 00:00:00";
            }
            try {
                noteAccess.Update(notes[0]);
            } catch {
            }
        }
    }
    
    /// <summary>
    /// Looks up the grid's data provider by module ID for this page and returns all its keys, or an
    /// empty list when no provider is found.
    /// </summary>
    private ArrayList GetKeys(string sModuleID) {
        MaxGrid2DataProvider provider = MaxGrid2DataServer.FindDataProvider(this, sModuleID);
        if (provider != null) {
            return provider.AllKeys;
        }
        return new ArrayList();
    }
    
    /// <summary>
    /// Numeric values match the hidDialogMode strings that the client posts back ("1" Started, "2"
    /// Paused, "3" Stopped).
    /// </summary>
    private enum DialogMode {
        Startup = 0,
        Started = 1,
        Paused = 2,
        Stopped = 3,
    }
    
    /// <summary>
    /// OTHERS is the default before any grid is resolved; the other four values each map to one key
    /// list in GetKeyBasedOnGrid.
    /// </summary>
    private enum GridType {
        AB = 0,
        CS = 1,
        OPP = 2,
        HOTLIST = 3,
        OTHERS = 4,
    }
}
