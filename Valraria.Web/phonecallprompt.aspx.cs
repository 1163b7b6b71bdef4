/*
 * Shows a phone-call dialog for one record chosen in a grid, then logs the outcome as a note. On a
 * valid session, Page_Load uses the grid ID and key from the query string to find the address-book
 * entry behind the record. That entry's numbers fill the dropdown and a client-side JavaScript
 * array. The session keys "__phoneCurrentEntry" and "__phoneCurrentAbEntry" carry the resolved
 * record from the first request to the button postback, where SaveOnNoAnswer writes the note,
 * clears those keys and closes the window by script. OnInit must load the string resource manager
 * before Page_Load and the handlers use it.
 */
using Valraria.Administrator;
using Valraria.Data;
using Valraria.Employee;
using UserAccess = Valraria.Data.UserAccess;
using System;
using System.Web;
using System.Web.Profile;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public class Dialogs_PhoneDailer_PhoneCallPrompt : Page, IRequiresSessionState
{
    // Fields
    private Valraria.Data.AbEntry currentAbEntry = null;
    /// <summary>
    /// Taken from session "maxAb" in Page_Load; every data access object on the page is created
    /// from it with the login string.
    /// </summary>
    private Valraria.Data.AddressBookMaster abMaster;
    protected Button btnAnswered;
    protected Button btnBusy;
    protected Button btnCancel;
    protected Button btnMessage;
    protected Button btnNoAnswer;
    protected DropDownList ddlPhone;
    protected HtmlForm form1;
    /// <summary>
    /// Receives "True" from SetDoNotSolicitLabel; nothing on this page sets it back.
    /// </summary>
    protected HtmlInputHidden hidDonotSolicit;
    /// <summary>
    /// Echoes the query-string grid ID and key into the form so the client side can read them.
    /// </summary>
    protected HtmlInputHidden hidGridID;
    protected HtmlInputHidden hidSelectedKey;
    /// <summary>
    /// These three strings are loaded in OnInit, before Page_Load runs.
    /// </summary>
    protected string interfaceStringExpireReason = "";
    protected string interfaceStringSessionExpired = "";
    protected string interfaceStringSessionTimeout = "";
    protected Label lblDoNotSolicit;
    protected Label lblInfo;
    private StrResourceMgr m_StrResMgr;
    protected Panel panelExpiredSession;
    protected HtmlTitle pageTitle;
    /// <summary>
    /// Read from session key "loginstring" in Page_Load and reused on postback by SaveOnNoAnswer.
    /// </summary>
    private string sLoginString;
    /// <summary>
    /// Starts empty when the query string has no key; SaveOnNoAnswer may replace it with the
    /// resolved entry's key before writing the note.
    /// </summary>
    private string sSelectedEntryKey = "";

    /// <summary>
    /// Adds up to four numbers to the dropdown and mirrors the item values into the client array
    /// "phoneNumberArray", so server and script see the same list in the same order.
    /// </summary>
    private void BindPhoneList(Valraria.Data.AbEntry abEntry)
    {
        this.ComposePhoneListItem(abEntry.Phone1.Value, abEntry.Phone1Description.Value, abEntry.Phone1Extension.Value);
        this.ComposePhoneListItem(abEntry.Phone2.Value, abEntry.Phone2Description.Value, abEntry.Phone2Extension.Value);
        this.ComposePhoneListItem(abEntry.Phone3.Value, abEntry.Phone3Description.Value, abEntry.Phone3Extension.Value);
        this.ComposePhoneListItem(abEntry.Phone4.Value, abEntry.Phone4Description.Value, abEntry.Phone4Extension.Value);
        // Each value is JavaScript-encoded with surrounding quotes and followed by a comma, e.g.
        // two items give "A","B", before the trailing comma is cut.
        string str = "";
        foreach (ListItem item in this.ddlPhone.Items)
        {
            string strphone = item.Value;
            str = str + string.Format("{0},", HttpUtility.JavaScriptStringEncode(strphone, true));
        }
        // Any non-empty result is at least three characters, so this only skips the empty case,
        // which declares an empty array.
        if (str.Length > 1)
        {
            str = str.Substring(0, str.Length - 1);
        }
        base.ClientScript.RegisterArrayDeclaration("phoneNumberArray", str);
    }

    private void btnBusy_Click(object sender, EventArgs e)
    {
        this.SaveOnNoAnswer(this.m_StrResMgr.GetString(-1, "GEN_PHONE_BUSY"));
    }

    private void btnMessage_Click(object sender, EventArgs e)
    {
        this.SaveOnNoAnswer(this.m_StrResMgr.GetString(-1, "GEN_PHONE_LEFTMSG"));
    }

    private void btnNoAnswer_Click(object sender, EventArgs e)
    {
        this.SaveOnNoAnswer(this.m_StrResMgr.GetString(-1, "GEN_PHONE_NOANSWER"));
    }

    /// <summary>
    /// Empty numbers are skipped. Text and value take the form Desc 'number [ext]', e.g. Work '123
    /// [45]', or Home '123' without an extension. SaveOnNoAnswer later splits a value at the first
    /// quote.
    /// </summary>
    private void ComposePhoneListItem(string phone, string phoneDesc, string phoneExt)
    {
        if (phone != "")
        {
            if (phoneExt != "")
            {
                this.ddlPhone.Items.Add(string.Format("{0} '{1} [{2}]'", phoneDesc, phone, phoneExt));
            }
            else
            {
                this.ddlPhone.Items.Add(string.Format("{0} '{1}'", phoneDesc, phone));
            }
        }
    }

    /// <summary>
    /// Resolves the selected key, by grid type, to the address-book entry used for phones and the
    /// do-not-solicit check. It also stores in session the record the note's display name will come
    /// from.
    /// </summary>
    private void ModuleSelection(string sGridID, string sSelectedEntryKey, string LoginString)
    {
        DetailFieldAccess dataAccess = this.abMaster.CreateDetailFieldAccess(LoginString);
        AbEntryAccess abEntryAccess = this.abMaster.CreateAbEntryAccess(LoginString);
        // Grid IDs are compared uppercased and trimmed; an unmatched ID resolves nothing, but the
        // null entry is still stored at the end.
        switch (sGridID.ToUpper().Trim())
        {
            case "ABGRID":
            {
                // For this grid the key is itself an address-book entry, so both session keys end
                // up holding the same object.
                AbEntryList entryList = abEntryAccess.ReadList(Valraria.Employee.Search.KEY(sSelectedEntryKey));
                if ((entryList != null) && (entryList.Count > 0))
                {
                    this.BindPhoneList(entryList[0]);
                    this.SetDoNotSolicitLabel(entryList[0].Key, dataAccess);
                    this.currentAbEntry = entryList[0];
                    base.Session["__phoneCurrentEntry"] = entryList[0];
                }
                break;
            }
            case "CASES":
            {
                CSCaseList caseList = this.abMaster.CreateCSCaseAccess(LoginString).ReadList(Valraria.Employee.Search.KEY(sSelectedEntryKey));
                if ((caseList != null) && (caseList.Count > 0))
                {
                    AbEntryList caseEntryList = null;
                    try
                    {
                        // A failed read by contact key is swallowed so the parent-key lookup below
                        // still runs.
                        caseEntryList = abEntryAccess.ReadList(Valraria.Employee.Search.KEY(caseList[0].ContactKey.Value));
                    }
                    catch (Exception)
                    {
                    }
                    if ((caseEntryList == null) || (caseEntryList.Count <= 0))
                    {
                        caseEntryList = abEntryAccess.ReadList(Valraria.Employee.Search.KEY(caseList[0].ParentKey));
                    }
                    if ((caseEntryList != null) && (caseEntryList.Count > 0))
                    {
                        this.BindPhoneList(caseEntryList[0]);
                        this.SetDoNotSolicitLabel(caseEntryList[0].Key, dataAccess);
                        this.currentAbEntry = caseEntryList[0];
                    }
                    // The case itself, not its contact, is stored here, so the note's display name
                    // is derived from the case.
                    base.Session["__phoneCurrentEntry"] = caseList[0];
                }
                break;
            }
            case "TASKS":
            {
                // The key is tested to see whether it belongs to an appointment; any other key is
                // read as a task.
                if (new MxKey(sSelectedEntryKey).IsForObject("Appointment"))
                {
                    AppointmentList appointmentList = this.abMaster.CreateAppointmentAccess(LoginString).ReadListSpecial(sSelectedEntryKey, "", "", "", "", false, 1);
                    if ((appointmentList != null) && (appointmentList.Count > 0))
                    {
                        try
                        {
                            AbEntryList appointmentEntryList = new AbEntryList();
                            // Only an appointment linked to exactly one non-empty entry key is
                            // looked up; otherwise the list stays empty and the alert branch runs.
                            if ((appointmentList[0].AbEntryKeys.Count == 1) && !appointmentList[0].AbEntryKeys[0].ToString().Equals(string.Empty))
                            {
                                appointmentEntryList = abEntryAccess.ReadList(Valraria.Employee.Search.KEY(appointmentList[0].AbEntryKeys[0].ToString()));
                            }
                            if ((appointmentEntryList != null) && (appointmentEntryList.Count > 0))
                            {
                                this.BindPhoneList(appointmentEntryList[0]);
                                this.SetDoNotSolicitLabel(appointmentEntryList[0].Key, dataAccess);
                                this.currentAbEntry = appointmentEntryList[0];
                                base.Session["__phoneCurrentEntry"] = appointmentEntryList[0];
                            }
                            else
                            {
                                // Sets a cookie that the phone timer reads, alerts the user and
                                // closes the dialog, because no entry with phones exists.
                                base.ClientScript.RegisterStartupScript(base.GetType(), "__notAssociateWithAbEntry", "CreateCookie('__PHONETIMERSTATUS', 'CLOSE', 1); alert('" + this.m_StrResMgr.GetString(-1, "MSG_PHONE_HOTLISTNOTSUPPORT") + "'); window.close();", true);
                            }
                        }
                        catch
                        {
                        }
                    }
                }
                else
                {
                    TaskList taskList = this.abMaster.CreateTaskAccess(LoginString).ReadList(Valraria.Employee.Search.KEY(sSelectedEntryKey));
                    if ((taskList != null) && (taskList.Count > 0))
                    {
                        AbEntryList taskEntryList = new AbEntryList();
                        // The parent contact key is tried first; the parent key is used only if
                        // that finds nothing.
                        if (taskList[0].ParentContactKey.Value != string.Empty)
                        {
                            taskEntryList = abEntryAccess.ReadList(Valraria.Employee.Search.KEY(taskList[0].ParentContactKey.Value));
                        }
                        if ((taskEntryList.Count <= 0) && (taskList[0].ParentKey.Value != string.Empty))
                        {
                            taskEntryList = abEntryAccess.ReadList(Valraria.Employee.Search.KEY(taskList[0].ParentKey.Value));
                        }
                        if ((taskEntryList != null) && (taskEntryList.Count > 0))
                        {
                            this.BindPhoneList(taskEntryList[0]);
                            this.SetDoNotSolicitLabel(taskEntryList[0].Key, dataAccess);
                            this.currentAbEntry = taskEntryList[0];
                            base.Session["__phoneCurrentEntry"] = taskEntryList[0];
                        }
                        else
                        {
                            base.ClientScript.RegisterStartupScript(base.GetType(), "__notAssociateWithAbEntry", "CreateCookie('__PHONETIMERSTATUS', 'CLOSE', 1); alert('" + this.m_StrResMgr.GetString(-1, "MSG_PHONE_HOTLISTNOTSUPPORT") + "'); window.close();", true);
                        }
                    }
                }
                break;
            }
            case "OPPGRID":
            {
                // Follows the same contact-key-then-parent-key fallback as the case branch, and
                // stores the opportunity itself as the current entry.
                OpportunityList opportunityList = this.abMaster.CreateOpportunityAccess(LoginString).ReadList(Valraria.Employee.Search.KEY(sSelectedEntryKey));
                if ((opportunityList != null) && (opportunityList.Count > 0))
                {
                    AbEntryList opportunityEntryList = null;
                    try
                    {
                        opportunityEntryList = abEntryAccess.ReadList(Valraria.Employee.Search.KEY(opportunityList[0].ContactKey.Value));
                    }
                    catch (Exception)
                    {
                    }
                    if ((opportunityEntryList == null) || (opportunityEntryList.Count <= 0))
                    {
                        opportunityEntryList = abEntryAccess.ReadList(Valraria.Employee.Search.KEY(opportunityList[0].ParentKey));
                    }
                    if ((opportunityEntryList != null) && (opportunityEntryList.Count > 0))
                    {
                        this.BindPhoneList(opportunityEntryList[0]);
                        this.SetDoNotSolicitLabel(opportunityEntryList[0].Key, dataAccess);
                        this.currentAbEntry = opportunityEntryList[0];
                    }
                    base.Session["__phoneCurrentEntry"] = opportunityList[0];
                }
                break;
            }
        }
        // Stored even when null; SaveOnNoAnswer then keeps the original selected key for the note.
        base.Session["__phoneCurrentAbEntry"] = this.currentAbEntry;
    }

    /// <summary>
    /// Runs before Page_Load, so the resource manager and the session-expiry strings are ready for
    /// the markup and the handlers.
    /// </summary>
    protected override void OnInit(EventArgs e)
    {
        this.m_StrResMgr = (StrResourceMgr)base.Session["StringResourceManager"];
        this.interfaceStringSessionTimeout = this.m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_TIME_OUT");
        this.interfaceStringSessionExpired = this.m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_EXPIRED");
        this.interfaceStringExpireReason = this.m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_EXPIRED_REASON");
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // With a new or incomplete session, only the expiry panel is shown; nothing is bound and
        // no click handlers are attached.
        if (((base.Session.IsNewSession || (base.Session["loginString"] == null)) || ((base.Session["maxAb"] == null))))
        {
            this.panelExpiredSession.Visible = true;
        }
        else
        {
            this.btnAnswered.Text = this.m_StrResMgr.GetString(-1, "GEN_PHONE_ANSWERED");
            this.btnBusy.Text = this.m_StrResMgr.GetString(-1, "GEN_PHONE_BUSY");
            this.btnCancel.Text = this.m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");
            this.btnNoAnswer.Text = this.m_StrResMgr.GetString(-1, "GEN_PHONE_NOANSWER");
            this.btnMessage.Text = this.m_StrResMgr.GetString(-1, "GEN_PHONE_MESSAGE");
            this.pageTitle.Text = this.m_StrResMgr.GetString(-1, "GEN_PHONE_PHONECALL");
            this.lblInfo.Text = this.m_StrResMgr.GetString(-1, "GEN_PHONE_LIFT");
            if (base.Request.QueryString["selectedEntryKey"] != null)
            {
                this.sSelectedEntryKey = base.Request.QueryString["selectedEntryKey"];
            }
            this.hidSelectedKey.Value = this.sSelectedEntryKey;
            string sGridID = base.Request.QueryString["gridID"];
            this.hidGridID.Value = sGridID;
            this.abMaster = (AddressBookMaster)base.Session["maxAb"];
            this.sLoginString = base.Session["loginstring"] as string;
            this.ModuleSelection(sGridID, this.sSelectedEntryKey, this.sLoginString);
            // Checked only on the first request: if the user's logging setting is off, the three
            // note-saving buttons are disabled, and that state carries into postbacks through view
            // state.
            if (!(this.IsPostBack || ((Valraria.Data.User)base.Session["loggedInUser"]).Logging.PhoneCallsToNoteAndPhoneLog.Value))
            {
                this.btnMessage.Enabled = this.btnNoAnswer.Enabled = this.btnBusy.Enabled = false;
            }
            // Cancel never posts back; it returns '0' to the opener, while a saved note returns
            // 'save'.
            this.btnCancel.Attributes.Add("onClick", "window.returnValue='0';window.close()");
            // Handlers are attached on every load, ahead of the postback event phase, so a click
            // on these buttons is raised to them.
            this.btnMessage.Click += new EventHandler(this.btnMessage_Click);
            this.btnNoAnswer.Click += new EventHandler(this.btnNoAnswer_Click);
            this.btnBusy.Click += new EventHandler(this.btnBusy_Click);
        }
    }

    /// <summary>
    /// Called by the Busy, No Answer and Message handlers with the localized result text. It relies
    /// on the session entries set during the first request.
    /// </summary>
    private void SaveOnNoAnswer(string sResult)
    {
        string contactNumber = "";
        string desc = "";
        // The value is split at its first quote. For Home '123', IndexOf gives 5, contactNumber
        // becomes "Home" (the space before the quote is dropped) and desc becomes "123". So
        // contactNumber holds the description and desc holds the number.
        if (!this.ddlPhone.SelectedValue.Equals(string.Empty) && this.ddlPhone.SelectedValue.Contains("'"))
        {
            contactNumber = this.ddlPhone.SelectedValue.Substring(0, this.ddlPhone.SelectedValue.IndexOf("'") - 1);
            desc = this.ddlPhone.SelectedValue.Substring(this.ddlPhone.SelectedValue.IndexOf("'")).Trim(new char[] { '\'' });
        }
        NoteAccess noteAccess = this.abMaster.CreateNoteAccess(this.sLoginString);
        AbEntryAccess abEntryAccess = this.abMaster.CreateAbEntryAccess(this.sLoginString);
        UserAccess userAccess = this.abMaster.CreateUserAccess(this.sLoginString);
        // The name comes from whatever record ModuleSelection stored: an entry, a case or an
        // opportunity.
        string displayName = Valraria.Employee.MaxData.GetPhoneCallName(abEntryAccess, (MxObject)base.Session["__phoneCurrentEntry"]);
        // A name ending in a comma is cut at its first comma, so "A, B," becomes "A".
        if (displayName.Trim().EndsWith(","))
        {
            displayName = displayName.Substring(0, displayName.IndexOf(','));
        }
        // Builds lines for the call name, the number called, an optional description line (only
        // when a quoted value was parsed) and the result.
        string noteText = string.Format("{0}: {1}\r\n{2}: {3}\r\n", new object[] { this.m_StrResMgr.GetString(-1, "GEN_PHONE_PHONECALL"), displayName, this.m_StrResMgr.GetString(-1, "GEN_PHONE_NUMBERCALLED"), desc }) + (string.IsNullOrEmpty(contactNumber) ? "" : string.Format("{0}: {1}\r\n", this.m_StrResMgr.GetString(-1, "GEN_PHONE_PHONEDESCRIPTION"), contactNumber)) + string.Format("{0}: {1}", this.m_StrResMgr.GetString(-1, "GEN_BTN_RESULT"), sResult);
        // For object types 1 to 3 the note stays on the selected key; for any other type it moves
        // to the resolved address-book entry, if one was stored.
        switch (Valraria.Employee.ObjectType.GetObjectType(this.sSelectedEntryKey))
        {
            case 1:
            case 2:
            case 3:
                break;
            default:
                if (base.Session["__phoneCurrentAbEntry"] != null)
                {
                    this.sSelectedEntryKey = ((Valraria.Data.AbEntry)base.Session["__phoneCurrentAbEntry"]).Key;
                }
                break;
        }
        try
        {
            // Errors are swallowed so that session cleanup and the window close below still
            // happen.
            Valraria.Employee.MaxData.CreateNote(this.sSelectedEntryKey, noteAccess, userAccess, (Valraria.Data.User)base.Session["loggedInUser"], noteText, 2, this);
        }
        catch (Exception)
        {
        }
        // Clears all phone-related session keys so the next prompt does not pick up this call's
        // records.
        base.Session["__phoneCurrentAbEntry"] = null;
        base.Session["__phoneCurrentEntry"] = null;
        base.Session["__phoneSwitchAbEntry"] = null;
        base.Session["__phoneSwitchEntry"] = null;
        base.Session["__logAbEntryUDFChangeInPhoneNote"] = null;
        base.Page.ClientScript.RegisterClientScriptBlock(base.GetType(), "__close", "window.returnValue='save';window.close();", true);
    }

    /// <summary>
    /// Reads the entry's user-defined fields, picks the one with ID 60031, and flags the entry when
    /// its display value contains "PHONE" in any letter case.
    /// </summary>
    private void SetDoNotSolicitLabel(string entryKey, DetailFieldAccess dfAccess)
    {
        UdfDefinitionList myUdfList = dfAccess.ReadUdfDefinitionAndUdfList(entryKey, true);
        MyUdf myUdf = UdfManager.GetMyUdfByID(myUdfList, 60031);
        if (myUdf.DisplayValue.ToUpper().Contains("PHONE"))
        {
            this.lblDoNotSolicit.Text = this.m_StrResMgr.GetString(-1, "GEN_AB_INF_DONOT_SOLICIT");
            this.hidDonotSolicit.Value = true.ToString();
        }
    }

    // Properties
    protected ASP.global_asax ApplicationInstance
    {
        // Typed access to the application instance of this site.
        get
        {
            return (ASP.global_asax)this.Context.ApplicationInstance;
        }
    }

    protected DefaultProfile Profile
    {
        // Typed access to the current user's profile.
        get
        {
            return (DefaultProfile)this.Context.Profile;
        }
    }
}
