/*
 * Shows a reminder dialog listing the logged-in user's due task and appointment alarms, and lets
 * the user snooze them, turn them off or mark them complete. On first load it checks the session
 * and reads the alarms from the data layer. LoadAlarms flattens them into a display table that is
 * cached in Session and bound to a paged grid. The detail row is tracked in hdfCurrentAlarmKey and
 * checked rows in hdfSelectedAlarmKeys, as "type-key" strings, so both survive rebinds and page
 * changes. The action buttons go through WorkOnAlarms, which splits the keys into tasks and
 * appointments and passes them to a pair of worker delegates.
 */
using System;
using System.Text;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections;
using System.Collections.Generic;

using Valraria.Administrator;

namespace Valraria.Employee.Dialogs
{
    /// <summary>
    /// Implements IRequiresSessionState so the page gets read/write session access, which it needs
    /// because it stores the alarm tables and the snooze time in Session.
    /// </summary>
    public class Dialogs_Reminder : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
    {
        /// <summary>
        /// Comma-separated snooze choices. The first character is the unit (m minutes, h hours, d
        /// days, w weeks, n months) and the rest is the count. LoadGuiStrings turns them into
        /// dropdown items and GetSnoozePeriodValue turns the selected one back into a time. For
        /// example "h2" means two hours.
        /// </summary>
        private const string m_SnoozePeriodListString = "m5,m10,m15,m20,m30,m45,h1,h2,h4,h6,h8,d1,d2,d3,d4,w1,w2,w3,w4,n1,n2";
        /// <summary>
        /// Session key under which LoadAlarms caches the display table; paging and WorkOnAlarms
        /// read it back instead of querying the store again.
        /// </summary>
        private const string m_SessionAlarmGuiTbl = "__AlarmGuiDataTable__";

        protected HtmlTitle pageTitle;
        protected HtmlHead Head1;
        /// <summary>
        /// Command written by client script before a postback; Page_Load acts on
        /// "RefreshCurrentAlarm" and "OnLoad" and then clears the value.
        /// </summary>
        protected HtmlInputHidden hdfCommand;
        /// <summary>
        /// Written on first load and later passed to the client ShowAlarmDialog call.
        /// </summary>
        protected HtmlInputHidden hdfCurrentUserKey;
        /// <summary>
        /// "type-key" of the row shown in the detail pane; BindAlarms uses it to reselect that row
        /// after every rebind.
        /// </summary>
        protected HtmlInputHidden hdfCurrentAlarmKey;
        /// <summary>
        /// Pipe-separated "type-key" values of checked rows, for example "0-17|1-42", kept across
        /// page changes because the checkboxes of other pages are not rendered.
        /// </summary>
        protected HtmlInputHidden hdfSelectedAlarmKeys;
        protected LinkButton lnkPostBack;
        protected Label lblHintMsg;
        protected Label AlarmDialogLabel;
        protected Label CurrentDateTimeLabel;
        protected Label lblAlarmDetailsTitle;
        protected GridView gdvAlarms;
        protected Label lblConcerningTitle;
        protected TextBox lblConcerningText;
        protected Label lblScheduledFromTitle;
        protected Label lblScheduledOnTitle;
        protected TextBox lblScheduledFromText;
        protected TextBox lblScheduledOnText;
        protected Label lblAlarmOptionsTitle;
        protected RadioButton rdoApplySelected;
        protected Label lblRdoApplySelected;
        protected RadioButton rdoApplyAll;
        protected Label lblRdoApplyAll;
        protected Label snoozePeriodLabel;
        protected DropDownList ddlSnoozePeriod;
        protected Button btnSnooze;
        protected Button btnAlarmOff;
        protected Button btnComplete;
        protected Button btnClose;
        protected HtmlForm formMain;

        /// <summary>
        /// Typed access to the application instance, cast from the current HttpContext.
        /// </summary>
        protected new ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)this.Context.ApplicationInstance;
            }
        }
        /// <summary>
        /// Typed access to the profile, cast from the current HttpContext.
        /// </summary>
        protected new System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return (System.Web.Profile.DefaultProfile)this.Context.Profile;
            }
        }

        private Valraria.Data.AddressBookMaster m_AbMaster = null;
        private string m_LoginString = null;
        private StrResourceMgr m_StrResMgr = null;
        /// <summary>
        /// Set at the start of Page_Load; event handlers return early when it is true because the
        /// members set by Initialize are then unusable.
        /// </summary>
        private bool m_SessionExpired = false;
        /// <summary>
        /// Read from Session["loggedInUser"] in Page_Load after Initialize succeeds; used for the
        /// alarm query and the follow-up setting.
        /// </summary>
        private Valraria.Data.User currentUser;
        private int selectedItemCount;
        /// <summary>
        /// Number of checked items, kept in ViewState so it survives postbacks; reads as 0 before
        /// the first write. It is passed to the client followUpPrompt when items are completed.
        /// </summary>
        private int SelectedItemCount
        {
            get
            {
                if (ViewState["__selectedItemCount"] != null)
                {
                    return Convert.ToInt32(ViewState["__selectedItemCount"]);
                }

                return 0;
            }
            set
            {
                ViewState["__selectedItemCount"] = value;
            }
        }

        protected override void OnInitComplete(EventArgs e)
        {
            base.OnInitComplete(e);
        }

        /// <summary>
        /// Rebinds from the cached display table. If the session copy is gone, BindAlarms receives
        /// null and reloads from the store. BindAlarms also clamps the requested page to the last
        /// existing page.
        /// </summary>
        protected void gdvAlarms_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            if (m_SessionExpired)
            {
                return;
            }

            BindAlarms((DataTable)Session[m_SessionAlarmGuiTbl], e.NewPageIndex);
        }

        /// <summary>
        /// Fills the detail pane from the hidden fields of the selected row. It is also called
        /// directly with a null sender after rebinds, where gdvAlarms.SelectedRow reflects the
        /// selection that BindAlarms restored.
        /// </summary>
        protected void gdvAlarms_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_SessionExpired)
            {
                return;
            }

            GridViewRow gvRow = gdvAlarms.SelectedRow;
            if (gvRow != null)
            {
                string concerning = ((HiddenField)(gvRow.FindControl("hdfItemConcerning"))).Value;
                string alarmKey = ((HiddenField)(gvRow.FindControl("hdfItemKey"))).Value;
                string scheduledTime = ((HiddenField)(gvRow.FindControl("hdfItemScheduledTime"))).Value;
                string finishTime = ((HiddenField)(gvRow.FindControl("hdfItemFinishTime"))).Value;
                // Keys look like "1-ABC": the first character is the type digit (0 for task) and
                // everything from index 2 is the record key.
                int alarmType = Convert.ToInt32(alarmKey.Substring(0,1));
                string key = alarmKey.Substring(2);

                lblConcerningText.Text = concerning;
                // Appointments show a start-to-end range. Tasks pass the long date string of
                // DateTime.MaxValue, which GetTimeString recognises as "no end" and answers with
                // the start time only.
                if (alarmType != 0)
                {
                    this.lblScheduledFromText.Text = this.GetTimeString(scheduledTime, finishTime);
                }
                else
                {
                    this.lblScheduledFromText.Text = this.GetTimeString(scheduledTime, DateTime.MaxValue.ToLongDateString());
                }
                lblScheduledOnText.Text = this.GetDateString(scheduledTime);

                // Remember the selected item row key before rebuilding grid view.
                hdfCurrentAlarmKey.Value = alarmKey;
            }
            else
            {
                // With no selected row the detail pane and the remembered current key are cleared,
                // so BindAlarms will not try to reselect a row.
                lblConcerningText.Text = "";
                lblScheduledFromText.Text = "";
                lblScheduledOnText.Text = "";
                hdfCurrentAlarmKey.Value = "";
            }
        }

        /// <summary>
        /// Makes each data row clickable. Every cell outside the first column posts back
        /// "Select$&lt;row index&gt;", which the GridView turns into a selection change and a call
        /// to gdvAlarms_SelectedIndexChanged.
        /// </summary>
        protected void gdvAlarms_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                // Add client side script function calling to each cell's onclick event of all row.
                foreach (DataControlFieldCell cell in e.Row.Cells)
                {
                    // The first column is left out, so a click there does not also post a row
                    // selection.
                    if (cell.ContainingField != gdvAlarms.Columns[0])
                    {
                        cell.Attributes["onclick"] = ClientScript.GetPostBackEventReference(gdvAlarms, "Select$" + e.Row.RowIndex.ToString());
                    }
                }
                
                // The text link posts back on itself and gets the full, untrimmed alarm text as
                // its tooltip, since the grid shows only a shortened version.
                LinkButton lnbText = (LinkButton)(e.Row.FindControl("lnbItemText"));
                lnbText.Attributes["onclick"] = ClientScript.GetPostBackEventReference(lnbText, "");
                lnbText.ToolTip = ((HiddenField)(e.Row.FindControl("hdfItemTooltip"))).Value;
            }
        }

        /// <summary>
        /// Clicking the alarm text first selects its row if needed, so the detail pane matches. It
        /// then registers a client call to ShowAlarmDialog with the type digit, the bare record key
        /// and the current user key.
        /// </summary>
        protected void lnbItemText_Click(object sender, EventArgs e)
        {
            if (m_SessionExpired)
            {
                return;
            }

            LinkButton lnkItemText = (LinkButton)sender;
            GridViewRow gvRow = (GridViewRow)lnkItemText.NamingContainer;
            // This branch only runs when the row differs, which avoids refilling the detail pane
            // for a row that is already selected.
            if (gdvAlarms.SelectedIndex != gvRow.RowIndex)
            {
                gdvAlarms.SelectedIndex = gvRow.RowIndex;
                this.gdvAlarms_SelectedIndexChanged(sender, System.EventArgs.Empty);
            }

            string alarmKey = ((HiddenField)(gvRow.FindControl("hdfItemKey"))).Value;
            string alarmType = alarmKey.Substring(0, 1);
            string key = alarmKey.Substring(2);
            this.ClientScript.RegisterClientScriptBlock(this.Page.GetType(), "ShowAlarmDialog", 
                string.Format("ShowAlarmDialog('{0}', '{1}', '{2}')", alarmType, key, this.hdfCurrentUserKey.Value), 
                true);
        }

        /// <summary>
        /// Keeps hdfSelectedAlarmKeys in step with a row checkbox. A checked row's key is appended
        /// with a "|" separator, and SelectedItemCount goes up only when the key was not already in
        /// the list. An unchecked row's key is removed from the list. The action buttons are
        /// re-evaluated afterwards.
        /// </summary>
        protected void chkItemSelected_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox checkItem = (CheckBox)sender;

            GridViewRow row = (GridViewRow)checkItem.NamingContainer;
            string alarmKey = ((HiddenField)(row.FindControl("hdfItemKey"))).Value;
            if (checkItem.Checked)
            {
                // The duplicate test is a Contains check on the joined string.
                if (!hdfSelectedAlarmKeys.Value.Contains(alarmKey))
                {
                    hdfSelectedAlarmKeys.Value = (hdfSelectedAlarmKeys.Value == "")
                        ? alarmKey : hdfSelectedAlarmKeys.Value + "|" + alarmKey;
                    SelectedItemCount++;
                }
            }
            else
            {
                hdfSelectedAlarmKeys.Value = RemoveSelectedAlarmKeys(hdfSelectedAlarmKeys.Value, alarmKey);
            }

            // Called with a null sender only to re-evaluate whether the action buttons may be
            // enabled.
            rdoApplyAllSelected_CheckedChanged(null, System.EventArgs.Empty);
        }

        /// <summary>
        /// Runs Initialize on every request and stops if the session is unusable. On the first
        /// request it loads the labels and alarms, selects the first row, wires the hint messages
        /// and sets the button state. On postbacks it only acts on the command left in hdfCommand;
        /// the button events then do the remaining work.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            m_SessionExpired = (!Initialize());
            if (m_SessionExpired)
            {
                return;
            }

            currentUser = (Valraria.Data.User)Session["loggedInUser"];
            // Emits a global JavaScript string holding the localized notify-attendees question for
            // client script; it is registered on every request, postbacks included.
            string scriptText = "\nvar JSS_Ask_Notify_Appointment_Attendees=\"" + m_StrResMgr.GetString(-1, "GEN_APPT_ASK_NOTIFY") + "\";";
            this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "jss", scriptText, true);
            
            if (!IsPostBack)
            {
                hdfCurrentUserKey.Value = currentUser.Key;
                LoadGuiStrings();
                ReloadAlarms();

                // Preselects the first alarm so the detail pane is not empty when the dialog
                // opens.
                if (gdvAlarms.Rows.Count > 0)
                {
                    gdvAlarms.SelectedIndex = 0;
                    gdvAlarms_SelectedIndexChanged(this.gdvAlarms, System.EventArgs.Empty);
                }

                // Each action button shows its localized progress hint on the client before its
                // postback starts.
                btnSnooze.Attributes.Add("onclick", SetHintMessageScript(m_StrResMgr.GetString(-1, "MSG_Alarm_Snoozing"), true));
                btnAlarmOff.Attributes.Add("onclick", SetHintMessageScript(m_StrResMgr.GetString(-1, "MSG_Alarm_AlarmingOff"), true));
                btnComplete.Attributes.Add("onclick", SetHintMessageScript(m_StrResMgr.GetString(-1, "MSG_Alarm_Completing"), true));

                // This startup script runs once the page has rendered; it hides the hint label
                // (passing false) and sets its text to the loading message.
                ClientScript.RegisterStartupScript(this.Page.GetType(), "HideHintMsg",
                    SessionVars.ScriptEnclose(SetHintMessageScript(m_StrResMgr.GetString(-1, "MSG_Alarm_Loading"), false)));

                rdoApplyAllSelected_CheckedChanged(null, System.EventArgs.Empty);
            }
            else
            {
                // A refresh keeps the current row and the checked rows that still exist. The
                // command is cleared first because the hidden field posts back, and the refresh
                // would otherwise run again on the next postback.
                if (hdfCommand.Value == "RefreshCurrentAlarm")
                {
                    hdfCommand.Value = "";
                    RefreshAlarms();
                    // Refreshes the detail pane from whatever row RefreshAlarms left selected, or
                    // clears it if none.
                    gdvAlarms_SelectedIndexChanged(null, System.EventArgs.Empty);
                }
                else if (hdfCommand.Value == "OnLoad")
                {
                    // "OnLoad" is handled as a cancel: it closes the dialog the same way the Close
                    // button does.
                    hdfCommand.Value = "";
                    btnClose_Click(null, null);
                }
            }
        }

        /// <summary>
        /// Returns true when the login check passes and the address book master and string
        /// resources are taken from Session. An UnauthorizedAccessException closes the window with
        /// "2". Any other exception registers a script that alerts the localized session-expired
        /// text and closes the window with "0". In both failure cases it returns false.
        /// </summary>
        private bool Initialize()
        {
            try
            {
                m_LoginString = UserAccess.CheckLogin(this);
                m_AbMaster = (Valraria.Data.AddressBookMaster)Session["maxAb"];
                m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
            }
            catch (UnauthorizedAccessException)
            {
                Valraria.Employee.StaticClasses.JavaScript.CloseWindow(this, "2");
                return false;
            }
            catch (Exception ex)
            {
                // The resource manager is read again here because the exception may have come from
                // CheckLogin, before the field was assigned.
                if (m_StrResMgr == null)
                    m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
                string ErrMsg = (m_StrResMgr != null) ? m_StrResMgr.GetString(-1, "MSG_SESSION_EXPIRED") : "";
                string script = "alert('Exception: " + ErrMsg + "');window.returnValue = '0';window_close('0');";
                ClientScript.RegisterClientScriptBlock(this.GetType(), "", SessionVars.ScriptEnclose(script));
                return false;
            }

            return true; ;
        }

        /// <summary>
        /// Builds client script that finds the hint label by its ClientID through GBI and sets its
        /// inner HTML and visibility. The text is placed verbatim inside a single-quoted JavaScript
        /// literal.
        /// </summary>
        private string SetHintMessageScript(string text, bool visible)
        {
            return string.Format("var hintMsg = GBI('{0}'); hintMsg.innerHTML='{1}'; hintMsg.style.visibility='{2}';",
                this.lblHintMsg.ClientID, text, visible ? "visible" : "hidden" );
        }

        /// <summary>
        /// Removes one key from the pipe list, including its separator. Examples: removing "0-1"
        /// from "0-1|1-2" finds it at index 0 and strips "0-1|", leaving "1-2". Removing "1-2"
        /// finds it at index 4 and strips "|1-2", leaving "0-1". When the key is the whole string,
        /// the result is empty.
        /// </summary>
        private string RemoveSelectedAlarmKeys(string selectedKeys, string keyToBeRemoved)
        {
            string result = "";
            int firstIndex = selectedKeys.IndexOf(keyToBeRemoved);
            if (firstIndex != -1)
            {
                if (firstIndex == 0)
                {
                    if (selectedKeys.Length == keyToBeRemoved.Length)
                    {
                        result = "";
                    }
                    else
                    {
                        result = selectedKeys.Replace(keyToBeRemoved + "|", "");
                    }
                    
                }
                else
                {
                    result = selectedKeys.Replace("|" + keyToBeRemoved, "");
                }
            }

            return result;
        }

        /// <summary>
        /// Sets all localized labels and fills the snooze dropdown. The setting
        /// AlarmCheckPeriod_Seconds falls back to 60 when it cannot be parsed. Only snooze periods
        /// strictly longer than the check period are offered. With 600 seconds, for example, "m5"
        /// (300) and "m10" (600) are left out and "m15" (900) is kept.
        /// </summary>
        private void LoadGuiStrings()
        {
            string alarmPeriod = System.Configuration.ConfigurationManager.AppSettings["AlarmCheckPeriod_Seconds"];
            int alarmCheckPeriodSeconds;
            try
            {
                // Convert.ToInt32 returns 0 for a null string, so an absent setting yields 0
                // rather than the fallback; only a malformed value reaches the catch.
                alarmCheckPeriodSeconds = Convert.ToInt32(alarmPeriod);
            }
            catch (Exception)
            {
                alarmCheckPeriodSeconds = 60;
            }

            Valraria.Portal.Shared.TimeZoneHelper userTimeZoneHelper = Valraria.Portal.Shared.TimeZoneHelper.GetLoginUserTimeZoneHelper("loggedInUser");
            // The clock shown in the dialog is in the user's time zone, converted from server
            // time.
            DateTime currentDateTime = userTimeZoneHelper.ConvertServerTimeToUserTime(System.DateTime.Now);

            pageTitle.Text = m_StrResMgr.GetString(-1, "GEN_ALARM_Alarm_Dialog_Title");
            AlarmDialogLabel.Text = m_StrResMgr.GetString(-1, "GEN_ALARM_Alarm_Dialog_Label");
            CurrentDateTimeLabel.Text = m_StrResMgr.GetString(-1, "GEN_ALARM_Current_Date_Time_Label") + " "
                                        + currentDateTime.ToLongDateString() + ", " + currentDateTime.ToShortTimeString();
            lblAlarmDetailsTitle.Text = m_StrResMgr.GetString(-1, "GEN_ALARM_AlarmDetails");
            lblConcerningTitle.Text = m_StrResMgr.GetString(-1, "FLD_ALARM_Concerning");
            lblScheduledFromTitle.Text = m_StrResMgr.GetString(-1, "FLD_ALARM_ScheduledFrom");
            lblScheduledOnTitle.Text = m_StrResMgr.GetString(-1, "FLD_ALARM_ScheduledOn");
            lblAlarmOptionsTitle.Text = m_StrResMgr.GetString(-1, "GEN_ALARM_AlarmOptions");

            this.snoozePeriodLabel.Text = m_StrResMgr.GetString(-1, "GEN_ALARM_Snooze_Period_Label");
            this.btnSnooze.Text = m_StrResMgr.GetString(-1, "GEN_ALARM_Snooze");
            this.btnAlarmOff.Text = m_StrResMgr.GetString(-1, "GEN_ALARM_AlarmOff");
            this.btnComplete.Text = m_StrResMgr.GetString(-1, "GEN_ALARM_Complete");
            this.btnClose.Text = m_StrResMgr.GetString(-1, "GEN_Cancel");

            rdoApplyAll.Text = m_StrResMgr.GetString(-1, "FLD_ALARM_ApplyAll");
            rdoApplySelected.Text = m_StrResMgr.GetString(-1, "FLD_ALARM_ApplySelected");

            string[] snoozePeriodUnits = m_SnoozePeriodListString.Split(',');
            int periodSeconds = 0;
            String unitName;
            String unit;
            int unitValue;
            foreach (String item in snoozePeriodUnits)
            {
                // Each entry is split into its unit letter and its numeric count, for example "w3"
                // becomes "w" and 3.
                unit = item.Substring(0, 1);
                unitValue = Convert.ToInt32(item.Substring(1));
                unitName = "";
                // The seconds computed here are only compared with the check period. A month
                // counts as 30 days here, although GetSnoozePeriodValue later adds calendar
                // months.
                switch (unit.ToLower())
                {
                    case "m":
                        unitName = (unitValue == 1) ? m_StrResMgr.GetString(-1, "GEN_Minute") : m_StrResMgr.GetString(-1, "GEN_Minutes");
                        periodSeconds = unitValue * 60;
                        break;
                    case "h":
                        unitName = (unitValue == 1) ? m_StrResMgr.GetString(-1, "GEN_Hour") : m_StrResMgr.GetString(-1, "GEN_Hours");
                        periodSeconds = unitValue * 60 * 60;
                        break;
                    case "d":
                        unitName = (unitValue == 1) ? m_StrResMgr.GetString(-1, "GEN_Day") : m_StrResMgr.GetString(-1, "GEN_Days");
                        periodSeconds = unitValue * 60 * 60 * 24;
                        break;
                    case "w":
                        unitName = (unitValue == 1) ? m_StrResMgr.GetString(-1, "GEN_Week") : m_StrResMgr.GetString(-1, "GEN_Weeks");
                        periodSeconds = unitValue * 60 * 60 * 24 * 7;
                        break;
                    case "n":
                        unitName = (unitValue == 1) ? m_StrResMgr.GetString(-1, "GEN_Month") : m_StrResMgr.GetString(-1, "GEN_Months");
                        periodSeconds = unitValue * 60 * 60 * 24 * 30;
                        break;
                    default:
                        unitName = "";
                        break;
                }

                if (periodSeconds > alarmCheckPeriodSeconds)
                {
                    // Item text is the count plus a singular or plural unit name, such as "2
                    // Hours"; the item value keeps the raw code for GetSnoozePeriodValue.
                    ddlSnoozePeriod.Items.Add(new ListItem(unitValue.ToString() + " " + unitName, item));
                }
            }
        }

        /// <summary>
        /// Shortens alarm text to one display line. It drops leading CRLF pairs, truncates to
        /// length characters plus "...", then cuts at the first remaining line break and adds "..."
        /// when text followed it. Example with length 40: "\r\nHello\r\nWorld" becomes
        /// "Hello\r\nWorld", the break is at 5 and the last index is 11, so the result is
        /// "Hello...".
        /// </summary>
        private string TrimText(string text, int length)
        {
            int firstPos = 0;
            // Repeats while the text starts with CRLF and stops once the first break is later in
            // the text or missing.
            while (firstPos == 0)
            {
                if ((firstPos = text.IndexOf("\r\n")) == 0)
                {
                    text = text.Remove(0, 2);
                }
            }

            if (text.Length > length)
            {
                text = text.Substring(0, length) + "...";
            }
            if ((firstPos = text.IndexOf("\r\n")) > 0)
            {
                int totalTextLength = text.Length - 1;
                text = text.Substring(0, firstPos);
                if (firstPos < totalTextLength)
                {
                    text += "...";
                }
            }

            return text;
        }

        /// <summary>
        /// Parses with Convert.ToDateTime under the current culture and returns the long date form.
        /// </summary>
        private string GetDateString(string dateValue)
        {
            DateTime date = Convert.ToDateTime(dateValue);
            return date.ToLongDateString();
        }

        /// <summary>
        /// A start at exactly midnight is treated as having no time and returns the localized
        /// "timeless" text. If the end value is not the MaxValue sentinel, the result is "start to
        /// end", using a literal " to ". Otherwise only the short start time is returned.
        /// </summary>
        private string GetTimeString(string startTimeValue, string endTimeValue)
        {
            DateTime startTime = Convert.ToDateTime(startTimeValue);
            if (startTime.Hour == 0 && startTime.Minute == 0)
            {
                return m_StrResMgr.GetString(-1, "MSG_ALARM_Timeless");
            }

            DateTime endTime = DateTime.MaxValue;
            if (endTimeValue != DateTime.MaxValue.ToLongDateString())
            {
                endTime = Convert.ToDateTime(endTimeValue);
                return startTime.ToShortTimeString() + " to " + endTime.ToShortTimeString();
            }

            return startTime.ToShortTimeString();
        }

        /// <summary>
        /// Formats a person's name as "Last, First", or just the last name when there is no first
        /// name.
        /// </summary>
        private string GetAbEntryName(string firstName, string lastName)
        {
            if (!string.IsNullOrEmpty(firstName))
            {
                return lastName + ", " + firstName;
            }

            return lastName;
        }

        /// <summary>
        /// Resolves an address book key to a display name and uses abNameHash as a per-load cache,
        /// so a contact shared by many alarms is read once. Companies give their company name.
        /// Individuals and contacts give their person name, followed by " - company" when a company
        /// is set. The resolved name is cached; a key that finds no entry returns "" and is not
        /// cached.
        /// </summary>
        private string GetAbEntryName(string abKey, Valraria.Data.AbEntryAccess abAccess, Hashtable abNameHash)
        {
            if (abNameHash.ContainsKey(abKey))
            {
                return (String)abNameHash[abKey];
            }
            else
            {
                ArrayList colNames = new ArrayList();
                Valraria.Data.AbEntryList abEntries = abAccess.ReadListFull(Valraria.Data.MxSearchString.MakeKEY(abKey), colNames, 1);
                if ((abEntries != null) && (abEntries.Count > 0))
                {
                    Valraria.Data.AbEntry ab = abEntries[0];
                    string abName = null;
                    if (ab.GetType() == typeof(Valraria.Data.Company))
                    {
                        Valraria.Data.Company company = (Valraria.Data.Company)ab;
                        abName = company.CompanyName.Value;
                    }
                    else if (ab.GetType() == typeof(Valraria.Data.Individual))
                    {
                        Valraria.Data.Individual individual = (Valraria.Data.Individual)abEntries[0];
                        if (string.IsNullOrEmpty(individual.CompanyName.Value))
                        {
                            abName = GetAbEntryName(individual.FirstName.Value, individual.LastName.Value);
                        }
                        else
                        {
                            abName = GetAbEntryName(individual.FirstName.Value, individual.LastName.Value) + " - " + individual.CompanyName.Value;
                        }
                    }
                    else if (ab.GetType() == typeof(Valraria.Data.Contact))
                    {
                        Valraria.Data.Contact contact = (Valraria.Data.Contact)abEntries[0];
                        if (string.IsNullOrEmpty(contact.CompanyName.Value))
                        {
                            abName = GetAbEntryName(contact.FirstName.Value, contact.LastName.Value);
                        }
                        else
                        {
                            abName = GetAbEntryName(contact.FirstName.Value, contact.LastName.Value) + " - " + contact.CompanyName.Value;
                        }
                    }

                    abNameHash[abKey] = abName;
                    return abName;
                }
            }

            return "";
        }

        /// <summary>
        /// Adds the selected snooze period to the current server time. Weeks are added as 7 days
        /// and months as calendar months. For example, "h2" at 10:00 gives 12:00. btnSnooze_Click
        /// converts the result to the user's time zone only when it updates individual alarms.
        /// </summary>
        private DateTime GetSnoozePeriodValue()
        {
            string snoozeValue = ddlSnoozePeriod.SelectedValue;
            string unit = snoozeValue.Substring(0, 1);
            int unitValue = Convert.ToInt32(snoozeValue.Substring(1));

            DateTime newDateTime;
            switch (unit.ToLower())
            {
                case "m":
                    newDateTime = DateTime.Now.AddMinutes(unitValue);
                    break;
                case "h":
                    newDateTime = DateTime.Now.AddHours(unitValue);
                    break;
                case "d":
                    newDateTime = DateTime.Now.AddDays(unitValue);
                    break;
                case "w":
                    newDateTime = DateTime.Now.AddDays(unitValue * 7);
                    break;
                case "n":
                    newDateTime = DateTime.Now.AddMonths(unitValue);
                    break;
                default:
                    newDateTime = DateTime.Now;
                    break;
            }

            return newDateTime;
        }

        /// <summary>
        /// Builds the "Concerning" text. A task (type 0) has at most one key and shows the personal
        /// hotlist message when it has none. An appointment has a pipe list of keys, so "A|B"
        /// becomes "NameA; NameB", and an empty list shows the personal appointment message.
        /// </summary>
        private string GetConcerningStr(int alarmType, string concerningKeys, Valraria.Data.AbEntryAccess abAccess, Hashtable abNameHash)
        {
            string concerning = "";
            if (alarmType == 0)
            {
                if (string.IsNullOrEmpty(concerningKeys))
                {
                    concerning = m_StrResMgr.GetString(-1, "MSG_ALARM_PersonalHotlistTask");
                }
                else
                {
                    concerning = GetAbEntryName(concerningKeys, abAccess, abNameHash);
                }
            }
            else
            {
                string[] abKeys = concerningKeys.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                if (abKeys.Length == 0)
                {
                    concerning = m_StrResMgr.GetString(-1, "MSG_ALARM_PersonalAppointment");
                }
                else
                {
                    string collectedAbNames = "";
                    foreach (string key in abKeys)
                    {
                        if (collectedAbNames == "")
                        {
                            collectedAbNames = GetAbEntryName(key, abAccess, abNameHash);
                        }
                        else
                        {
                            collectedAbNames = collectedAbNames + "; " + GetAbEntryName(key, abAccess, abNameHash);
                        }
                    }

                    concerning = collectedAbNames;
                }
            }

            return concerning;
        }

        /// <summary>
        /// All columns use the default string type, so times are parsed again later. Key is the
        /// primary key, which lets BindAlarms, RefreshAlarms and WorkOnAlarms look up rows with
        /// Rows.Find.
        /// </summary>
        private DataTable CreateGuiAlarmTable()
        {
            DataTable alarmGuiTbl = new DataTable("Alarm");
            DataColumn[] columns = new DataColumn[] { 
                                          new DataColumn("Key"),
                                          new DataColumn("AlarmTypeName"),
                                          new DataColumn("AlarmTypeImage"),
                                          new DataColumn("AlarmIconImage"), 
                                          new DataColumn("AlarmText"),
                                          new DataColumn("Concerning"),
                                          new DataColumn("ScheduledTime"),
                                          new DataColumn("FinishTime"),
                                          new DataColumn("AlarmTooltip")
                                      };

            alarmGuiTbl.Columns.AddRange(columns);
            alarmGuiTbl.PrimaryKey = new DataColumn[] { alarmGuiTbl.Columns["Key"] };
            return alarmGuiTbl;
        }

        /// <summary>
        /// Builds the display table. A null argument makes it read the user's alarms from the store
        /// and cache the raw table in Session["CurrentAlarms"]. Rows are copied in ScheduledTime
        /// order, so table order matches grid order, which RefreshAlarms relies on for page
        /// arithmetic. One address book accessor and name cache serve every row. The result is
        /// cached under m_SessionAlarmGuiTbl.
        /// </summary>
        private DataTable LoadAlarms(DataTable alarmDataTbl)
        {
            if (alarmDataTbl == null)
            {
                Valraria.Data.UserAccess uAccess = m_AbMaster.CreateUserAccess(m_LoginString);
                alarmDataTbl = uAccess.ReadAlarms(currentUser.Key);
                this.Session["CurrentAlarms"] = alarmDataTbl;
            }

            DataView alarmDataView = new DataView(alarmDataTbl);
            alarmDataView.Sort = "ScheduledTime";

            DataTable alarmGuiTbl = this.CreateGuiAlarmTable();
            Valraria.Data.AbEntryAccess abAccess = m_AbMaster.CreateAbEntryAccess(m_LoginString);
            Hashtable abNameHash = new Hashtable();
            for (int i = 0; i < alarmDataView.Count; i++)
            {
                DataRowView srcRow = alarmDataView[i];
                DataRow newRow = alarmGuiTbl.NewRow();

                // The type prefix keeps a task and an appointment with equal record keys apart;
                // all consumers split it again at positions 0 and 2.
                newRow["Key"] = srcRow["Type"].ToString() + "-" + srcRow["Key"];
                newRow["AlarmTypeName"] = (srcRow["Type"].ToString() == "0") ? "Task" : "Appointment";
                newRow["AlarmTypeImage"] = (srcRow["Type"].ToString() == "0") ? "../../../Images/iconTask.png" : "../../../Images/iconAppointment.png";
                newRow["AlarmIconImage"] = srcRow["Text"].ToString();

                if (srcRow["Type"].ToString() == "0")
                {
                    newRow["Concerning"] = GetConcerningStr(0, srcRow["ConcerningKeys"].ToString(), abAccess, abNameHash);
                }
                else
                {
                    newRow["Concerning"] = GetConcerningStr(1, srcRow["ConcerningKeys"].ToString(), abAccess, abNameHash);
                }

                // An IconType of 0 gets a blank spacer image; any other value picks the numbered
                // calendar icon.
                short iconType = Convert.ToInt16(srcRow["IconType"]);
                if (iconType == 0)
                {
                    newRow["AlarmIconImage"] = "../../../Images/spacer.gif";
                }
                else
                {
                    newRow["AlarmIconImage"] = "../../../Images/calendar/icon" + iconType.ToString() + "_off.gif";
                }

                // Grid text is trimmed to 40 characters and HTML-encoded; the tooltip column keeps
                // the full raw text.
                newRow["AlarmText"] = Server.HtmlEncode(TrimText(srcRow["Text"].ToString(), 40));
                newRow["ScheduledTime"] = srcRow["ScheduledTime"];
                newRow["FinishTime"] = srcRow["FinishTime"];
                newRow["AlarmTooltip"] = srcRow["Text"].ToString();
                alarmGuiTbl.Rows.Add(newRow);
            }

            this.Session[m_SessionAlarmGuiTbl] = alarmGuiTbl;
            return alarmGuiTbl;
        }

        /// <summary>
        /// Binds the grid and restores the current row and the checkboxes. A null table is loaded
        /// fresh. A current key that no longer exists is cleared. A pageIndex of -1 keeps the
        /// current page; any other value is clamped, so 25 rows at PageSize 10 give a last page of
        /// 24/10 = 2, and a request for page 5 becomes 2. Returns false, after registering a window
        /// close, when the grid is empty.
        /// </summary>
        private bool BindAlarms(DataTable alarmGuiTbl, int pageIndex)
        {
            if (alarmGuiTbl == null)
            {
                alarmGuiTbl = LoadAlarms(null);
            }

            if (alarmGuiTbl.Rows.Find(this.hdfCurrentAlarmKey.Value) == null)
            {
                hdfCurrentAlarmKey.Value = "";
            }

            if (pageIndex != -1)
            {
                int maxPageIdx = (alarmGuiTbl.Rows.Count - 1) / gdvAlarms.PageSize;
                if (maxPageIdx < 0)
                    maxPageIdx = 0;
                gdvAlarms.PageIndex = (maxPageIdx < pageIndex) ? maxPageIdx : pageIndex;
            }

            gdvAlarms.DataSource = alarmGuiTbl.DefaultView;
            gdvAlarms.DataBind();

            // The selection is reset before the key search so a stale row index from before the
            // rebind cannot stay selected.
            gdvAlarms.SelectedIndex = -1;

            // Restore selected item row.
            string alarmKeyToBeSelected = hdfCurrentAlarmKey.Value;
            string alarmKeysToBeSelected = hdfSelectedAlarmKeys.Value;
            for (int i = 0; i < gdvAlarms.Rows.Count; i++)
            {
                GridViewRow gvRow = gdvAlarms.Rows[i];
                HiddenField hdfKey = (HiddenField)(gvRow.FindControl("hdfItemKey"));
                // The key comparison ignores case; only rows on the current page can be matched,
                // so a current alarm on another page leaves no row selected.
                if (hdfKey != null && String.Compare(hdfKey.Value, alarmKeyToBeSelected, true) == 0)
                {
                    gdvAlarms.SelectedIndex = i;
                }

                // Checkbox state is restored from the pipe list because the rebind created fresh,
                // unchecked controls.
                if (alarmKeysToBeSelected.Contains(hdfKey.Value))
                {
                    CheckBox checkItem = (CheckBox)(gvRow.FindControl("chkItemSelected"));
                    checkItem.Checked = true;
                }
            }

            // When there is no current key the detail pane is cleared through the selection
            // handler.
            if (alarmKeyToBeSelected == "")
            {
                gdvAlarms.SelectedIndex = -1;
                gdvAlarms_SelectedIndexChanged(null, System.EventArgs.Empty);
            }

            // Once no alarms remain the dialog closes itself with "0" and reports false so callers
            // skip the button update.
            if (gdvAlarms.Rows.Count == 0)
            {
                ClientScript.RegisterClientScriptBlock(this.Page.GetType(), "CloseWindow",
                    SessionVars.ScriptEnclose("window_close('0');"));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Clears all checked keys and rebinds from the store on the current page. The buttons are
        /// updated only if the grid still has rows, and without checked keys they stay enabled only
        /// under Apply All.
        /// </summary>
        private void ReloadAlarms()
        {
            hdfSelectedAlarmKeys.Value = "";
            if (this.BindAlarms(null, gdvAlarms.PageIndex))
            {
                rdoApplyAllSelected_CheckedChanged(null, System.EventArgs.Empty);
            }
        }

        /// <summary>
        /// Reloads from the store while keeping the user's context. The current key is kept if that
        /// alarm still exists, and its position sets the page: index 13 at PageSize 10 gives page
        /// 1. Checked keys are filtered to alarms that still exist. If the current alarm is gone,
        /// pageIndex stays -1 and the grid keeps its page.
        /// </summary>
        private void RefreshAlarms()
        {
            string alarmKey = hdfCurrentAlarmKey.Value;
            string alarmKeys = hdfSelectedAlarmKeys.Value;

            char[] delimiter = { '|' };
            // Splitting an empty list yields one empty string, which Rows.Find does not match, so
            // it is dropped below.
            string[] keys = alarmKeys.Split(delimiter);

            DataTable alarmTbl = LoadAlarms(null);
            int currentAlarmIndex = -1;
            for (int i = 0; i < alarmTbl.Rows.Count; i++)
            {
                DataRow aRow = alarmTbl.Rows[i];
                if (aRow["Key"].ToString() == hdfCurrentAlarmKey.Value)
                {
                    currentAlarmIndex = i;
                    break;
                }
            }

            if (currentAlarmIndex == -1)
            {
                hdfCurrentAlarmKey.Value = "";
            }

            hdfSelectedAlarmKeys.Value = "";
            foreach (string key in keys)
            {
                DataRow alarmRow = alarmTbl.Rows.Find(key);
                if (alarmRow != null)
                {
                    if (hdfSelectedAlarmKeys.Value == "")
                        hdfSelectedAlarmKeys.Value = key;
                    else
                        hdfSelectedAlarmKeys.Value = hdfSelectedAlarmKeys.Value + "|" + key;
                }
            }

            int pageIndex = -1;
            if (currentAlarmIndex != -1)
            {
                pageIndex = currentAlarmIndex / gdvAlarms.PageSize;
            }
            BindAlarms(alarmTbl, pageIndex);
        }

        /// <summary>
        /// Returns a complete script element that calls window_close().
        /// </summary>
        private String GetWindowCloseScript()
        {
            StringBuilder sb = new StringBuilder("");
            sb.Append("<script type=\"text/javascript\">");
            sb.Append("window_close()");
            sb.Append("</script>");

            return sb.ToString();
        }

        /// <summary>
        /// With Apply All, no alarm record is changed. The snooze time is stored in
        /// Session["SnoozeToDateTime"] in server time and the window closes. Otherwise the time is
        /// converted to the user's time zone and written only to the selected alarms, after which
        /// the list is reloaded. In both cases the progress hint is hidden afterwards.
        /// </summary>
        protected void btnSnooze_Click(object sender, EventArgs e)
        {
            if (m_SessionExpired)
            {
                return;
            }

            DateTime snoozeTime = this.GetSnoozePeriodValue();
            if (rdoApplyAll.Checked)
            {
                this.Session["SnoozeToDateTime"] = snoozeTime;
                ClientScript.RegisterClientScriptBlock(this.Page.GetType(), "CloseWindow",
                    SessionVars.ScriptEnclose("window_close();"));
            }
            else
            {
                Valraria.Data.UserAccess userAccess = m_AbMaster.CreateUserAccess(m_LoginString);
                Valraria.Portal.Shared.TimeZoneHelper userTimeZoneHelper = Valraria.Portal.Shared.TimeZoneHelper.GetLoginUserTimeZoneHelper("loggedInUser");
                DateTime userSnoozeTime = userTimeZoneHelper.ConvertServerTimeToUserTime(snoozeTime);
                WorkOnAlarms(SnoozeAppointment, SnoozeTask, false, userSnoozeTime);
            }

            ClientScript.RegisterStartupScript(this.Page.GetType(), "HideHintMsg",
                SessionVars.ScriptEnclose(SetHintMessageScript("", false)));
        }

        /// <summary>
        /// Turns off the alarm flag for either all listed alarms or the selected ones; WorkOnAlarms
        /// closes the window or reloads the list afterwards.
        /// </summary>
        protected void btnAlarmOff_Click(object sender, EventArgs e)
        {
            if (m_SessionExpired)
            {
                return;
            }

            WorkOnAlarms(AlarmOffAppointment, AlarmOffTask, this.rdoApplyAll.Checked, null);
            ClientScript.RegisterStartupScript(this.Page.GetType(), "HideHintMsg",
                SessionVars.ScriptEnclose(SetHintMessageScript("", false)));
        }

        /// <summary>
        /// Marks either all listed alarms or the selected ones complete. The workers may also
        /// register client follow-up prompts.
        /// </summary>
        protected void btnComplete_Click(object sender, EventArgs e)
        {
            if (m_SessionExpired)
            {
                return;
            }

            WorkOnAlarms(CompleteAppointment, CompleteTask, rdoApplyAll.Checked, null);
            ClientScript.RegisterStartupScript(this.Page.GetType(), "HideHintMsg",
                SessionVars.ScriptEnclose(SetHintMessageScript("", false)));
        }

        /// <summary>
        /// Appointment workers receive every appointment key in one batch; task workers are called
        /// once per task with the record already read.
        /// </summary>
        private delegate void AppointmentDelegate(ArrayList apptKeyList, object parameter, Valraria.Data.AppointmentAccess apptAccess);
        private delegate void TaskDelegate(Valraria.Data.Task task, object parameter, Valraria.Data.TaskAccess taskAccess);

        /// <summary>
        /// Collects the target keys. With workOnAll that is every row of the display table.
        /// Otherwise it is the union of the hidden key list and the rows checked on the current
        /// grid page, keeping only keys still in the table and skipping duplicates. It then splits
        /// the keys by type, runs the task worker per task and the appointment worker once, and
        /// finally closes the window (all) or reloads the list (selected).
        /// </summary>
        private void WorkOnAlarms(AppointmentDelegate apptWorker, TaskDelegate taskWorker, bool workOnAll, object para)
        {
            List<string> alarmItemKeys = new List<string>();
            DataTable guiAlarmTbl = (DataTable)Session[m_SessionAlarmGuiTbl];
            if (guiAlarmTbl == null)
            {
                guiAlarmTbl = LoadAlarms(null);
            }

            if (workOnAll)
            {
                foreach (DataRow row in guiAlarmTbl.Rows)
                {
                    alarmItemKeys.Add(row["Key"].ToString());
                }
            }
            else
            {
                // Get selected keys from hiden field

                string[] keys = hdfSelectedAlarmKeys.Value.Split("|".ToCharArray());
                foreach (string key in keys)
                {
                    if (key.Trim() != "" && guiAlarmTbl.Rows.Find(key) != null)
                        alarmItemKeys.Add(key);
                }

                // Get keys from every gridview row
                foreach (GridViewRow row in gdvAlarms.Rows)
                {
                    CheckBox chk = (CheckBox)row.FindControl("chkItemSelected");
                    HiddenField hdf = (HiddenField)row.FindControl("hdfItemKey");
                    if (chk.Checked)
                    {
                        if (!alarmItemKeys.Contains(hdf.Value) && guiAlarmTbl.Rows.Find(hdf.Value) != null)
                        {
                            alarmItemKeys.Add(hdf.Value);
                        }
                    }
                }
            }

            Valraria.Data.TaskAccess taskAccess = m_AbMaster.CreateTaskAccess(m_LoginString);
            Valraria.Data.AppointmentAccess apptAccess = m_AbMaster.CreateAppointmentAccess(m_LoginString);

            ArrayList taskKeyList = new ArrayList();
            ArrayList apptKeyList = new ArrayList();
            foreach (string itemKey in alarmItemKeys)
            {
                // A leading "0" marks a task; any other type digit is treated as an appointment.
                // Only the record key after the hyphen is kept.
                if (Convert.ToInt32(itemKey.Substring(0, 1)) == 0)
                {
                    taskKeyList.Add(itemKey.Substring(2));
                }
                else
                {
                    apptKeyList.Add(itemKey.Substring(2));
                }
            }

            foreach (string key in taskKeyList)
            {
                // Each task is read by key; tasks that can no longer be found are skipped without
                // error.
                Valraria.Data.TaskList tasks = taskAccess.ReadList(Valraria.Data.MxSearchString.MakeKEY(key));
                if (tasks != null && tasks.Count > 0)
                {
                    Valraria.Data.Task task = tasks[0];
                    taskWorker(task, para, taskAccess);
                }
            }

            // The appointment worker is only called when there is at least one appointment key.
            if (0 < apptKeyList.Count)
                apptWorker(apptKeyList, para, apptAccess);

            if (workOnAll)
            {
                ClientScript.RegisterClientScriptBlock(this.Page.GetType(), "CloseWindow",
                    SessionVars.ScriptEnclose("window_close();"));
            }
            else
            {
                ReloadAlarms();
            }
        }

        /// <summary>
        /// The parameter must be a DateTime; it is written in the data layer's MxDateTimePattern
        /// format. Failures are shown as a client alert and not rethrown, so the other tasks are
        /// still processed.
        /// </summary>
        private void SnoozeTask(Valraria.Data.Task task, object parameter, Valraria.Data.TaskAccess taskAccess)
        {
            try
            {
                DateTime snoozeTime = (DateTime)parameter;
                task.SnoozeEndDateTime.Value = snoozeTime.ToString(Valraria.Data.MxDateTime.MxDateTimePattern);
                taskAccess.Update(task);
            }
            catch (Exception ex) { SessionVars.Alert(this, ex.Message); }
        }

        /// <summary>
        /// Clears the task's alarm flag and saves it; failures become a client alert, as in
        /// SnoozeTask.
        /// </summary>
        private void AlarmOffTask(Valraria.Data.Task task, object parameter, Valraria.Data.TaskAccess taskAccess)
        {
            try
            {
                task.Alarm.Value = 0;
                taskAccess.Update(task);
            }
            catch (Exception ex) { SessionVars.Alert(this, ex.Message); }
        }

        /// <summary>
        /// Clears the alarm, sets the task completed and saves it. Unless the user suppresses
        /// follow-ups, it registers followUpPrompt with the task key and the item count. That count
        /// is the row count under Apply All and otherwise SelectedItemCount. The script key
        /// includes the task key so each completed task gets its own prompt registration.
        /// </summary>
        private void CompleteTask(Valraria.Data.Task task, object parameter, Valraria.Data.TaskAccess taskAccess)
        {
            int selectedItemCount = 0;
            if (this.rdoApplyAll.Checked)
            {
                selectedItemCount = gdvAlarms.Rows.Count;
            }
            else
            {
                selectedItemCount = SelectedItemCount;
            }

            try
            {
                task.Alarm.Value = 0;
                task.Completed.Value = 1;
                taskAccess.Update(task);

                if (!currentUser.Calendar.SuppressFollowUp.Value)
                {
                    ClientScript.RegisterStartupScript(this.Page.GetType(), "__completeTask" + task.Key,
                        "followUpPrompt('" + task.Key + "', " + selectedItemCount + ");", true);
                }
            }
            catch (Exception ex) { SessionVars.Alert(this, ex.Message); }
        }

        /// <summary>
        /// Requires a DateTime parameter and applies one snooze time to all given appointments in a
        /// single call.
        /// </summary>
        private void SnoozeAppointment(ArrayList apptKeyList, object parameter, Valraria.Data.AppointmentAccess apptAccess)
        {
            if (apptKeyList == null || apptKeyList.Count == 0) return;

            apptAccess.SnoozeAlarms(apptKeyList, (DateTime)parameter);
        }

        /// <summary>
        /// Turns off the alarms of all given appointments in one call; the parameter is not used.
        /// </summary>
        private void AlarmOffAppointment(ArrayList apptKeyList, object parameter, Valraria.Data.AppointmentAccess apptAccess)
        {
            apptAccess.TurnOffAlarm(apptKeyList);
        }

        /// <summary>
        /// Marks all given appointments complete in one call. It then rereads each appointment and,
        /// unless follow-ups are suppressed, registers a followUpPrompt for it, using the same item
        /// count rule as CompleteTask.
        /// </summary>
        private void CompleteAppointment(ArrayList apptKeyList, object parameter, Valraria.Data.AppointmentAccess apptAccess)
        {
            int selectedItemCount = 0;
            if (this.rdoApplyAll.Checked)
            {
                selectedItemCount = this.gdvAlarms.Rows.Count;
            }
            else
            {
                selectedItemCount = this.SelectedItemCount;
            }

            apptAccess.MarkComplete(apptKeyList);
            foreach (string apptKey in apptKeyList)
            {
                // Only appointments that can be read back get a prompt; the script key uses the
                // key returned by the read.
                Valraria.Data.AppointmentList appointments = apptAccess.ReadListSpecial(apptKey, "", "", "", "", false, 1);
                if ((appointments !=null) && (appointments.Count > 0))
                {
                    Valraria.Data.Appointment appt = appointments[0];
                    //If the user hasn't chosen to suppress the follow up messages
                    if (!currentUser.Calendar.SuppressFollowUp.Value)
                    {
                        ClientScript.RegisterStartupScript(this.Page.GetType(), "__completeAppt" + appt.Key,
                            "followUpPrompt('" + appt.Key + "', " + selectedItemCount + ");", true);
                    }
                }
            }
        }

        /// <summary>
        /// The action buttons are enabled when Apply All is chosen or at least one key is checked.
        /// Code calls this with a null sender whenever the selection may have changed.
        /// </summary>
        protected void rdoApplyAllSelected_CheckedChanged(object sender, EventArgs e)
        {
            if (rdoApplyAll.Checked || hdfSelectedAlarmKeys.Value != "")
            {
                btnSnooze.Enabled = btnAlarmOff.Enabled = btnComplete.Enabled = true;
            }
            else
            {
                btnSnooze.Enabled = btnAlarmOff.Enabled = btnComplete.Enabled = false;
            }
        }

        /// <summary>
        /// Makes sure the stored snooze time is at least one minute ahead before the dialog closes.
        /// For example, a stored 10:00:30 with the clock at 10:00:00 becomes 10:01:00, while a
        /// later stored time is kept unchanged.
        /// </summary>
        protected void btnClose_Click(object sender, EventArgs e)
        {
            if (m_SessionExpired)
            {
                return;
            }

            DateTime oneMin = System.DateTime.Now.AddMinutes(1);
            if (this.Session["SnoozeToDateTime"] == null || Convert.ToDateTime(this.Session["SnoozeToDateTime"]) < oneMin)
            {
                this.Session["SnoozeToDateTime"] = oneMin;
            }
            ClientScript.RegisterClientScriptBlock(this.Page.GetType(), "CloseWindow",
                SessionVars.ScriptEnclose("window_close();"));
        }
    }
}
