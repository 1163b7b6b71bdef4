/*
 * Runs a dialog page that manages the address book entries an email is logged to, each with a
 * log-to-note and a save-as-document flag. On each request it checks the login, reads the user and
 * string resources from session, and builds a LoggingDetailHelper from the session and the "Id"
 * query value. The helper supplies the assigned grid, and assign and remove actions go back into
 * it. Users search the address book by last name or company, select a result and assign it, or
 * select an assigned entry and remove it. OK and Assign More save the checkbox states through the
 * helper, then register a client script that calls OnWindowClose with a mode code.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Valraria.Administrator;
using Valraria.Employee;
using Valraria.Data;

/// <summary>
/// Needs session state because the user, the string resources, the address book and the logging
/// details all live in Session.
/// </summary>
public class Dialogs_Email_LoggingDetails : System.Web.UI.Page,
    System.Web.SessionState.IRequiresSessionState
{
    #region Controls
    protected ScriptManager ScriptManager1;
    protected HiddenField hdfDialogArgument;
    protected HiddenField hdfDefIncludeBody;
    protected HiddenField hdfDefSaveInDocs;
    protected HiddenField hdfInitialOptions;
    protected LinkButton lnbDoPostBackGenerator;
    protected Label lblEntriesAssignedTitle;
    protected GridView gdvAssigned;
    protected Panel panGridViewAssigned;
    protected Button btnRemove;
    protected Button btnAssignMore;
    protected Panel panAssignedEntries;
    protected Label lblAssignOthers;
    protected Label lblSearchFor;
    protected RadioButton rdLastName;
    protected TextBox txtLastName;
    protected RadioButton rdCompany;
    protected TextBox txtCompany;
    protected CheckBox ckIgnoreLeads;
    protected Button btnSearch;
    protected Panel panSearch;
    protected Label lblSearchResults;
    protected GridView gdvResults;
    protected Panel panGridViewResults;
    protected Button btnAssign;
    protected Panel panEntriesAvaiable;
    protected Panel panAssignMore;
    protected Button btnOK;
    protected Button btnCancel;
    protected Panel panButtons;
    protected HtmlForm form1;
    #endregion Controls

    #region Web Object Accessors
    protected ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)Context.ApplicationInstance; }
    }

    protected DefaultProfile Profile
    {
        get { return (DefaultProfile)Context.Profile; }
    }
    #endregion Web Object Accessors

    #region Privates

    /// <summary>
    /// Set in Page_Load from Session["StringResourceManager"]; used for every caption and button
    /// text.
    /// </summary>
    private StrResourceMgr m_StrResMgr;
    /// <summary>
    /// Rebuilt on every request, postbacks included, because page fields do not survive between
    /// requests; every handler that reads or changes assignments goes through it.
    /// </summary>
    private LoggingDetailHelper m_Helper;
    private User m_CurrentUser;
    /// <summary>
    /// Set when the login check or a session read throws; each event handler tests it and returns
    /// early, because the window is already being closed.
    /// </summary>
    private bool m_SessionExpired;
    #endregion Privates

    #region Events
    protected void Page_Load(object sender, EventArgs e)
    {
        // Any exception here, from CheckLogin or from a failed cast of a session value, is taken
        // to mean the session expired.
        try
        {
            Valraria.Employee.UserAccess.CheckLogin(this);
            AddressBookMaster ma = (AddressBookMaster)Session["maxAb"];
            m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
            m_CurrentUser = (User)Session["loggedInUser"];
            m_SessionExpired = false;
        }
        catch
        {
            Valraria.Employee.StaticClasses.JavaScript.CloseWindow(this, "sessionexpired");
            m_SessionExpired = true;
            return;
        }
        // Stops the browser from caching the dialog, so reopening it shows the current
        // assignments.
        Response.Cache.SetCacheability(System.Web.HttpCacheability.NoCache);

        m_Helper = new LoggingDetailHelper(Session, Request.QueryString["Id"]);

        // Captures, the assigned grid and the key handlers are set only on the first request;
        // postbacks keep them through view state.
        if (!IsPostBack)
        {
            LoadGuiStrings();
            gdvAssigned.DataSource = m_Helper.LoggingDetailView;
            gdvAssigned.DataBind();
            //client onKeyDown event handlers.
            txtCompany.Attributes.Add("onkeydown", string.Format("SetRadioButton('{0}')", rdCompany.ClientID));
            // Typing in either search box calls the client function SetRadioButton with that box's
            // radio button, so the search follows the box the user typed in.
            txtLastName.Attributes.Add("onkeydown", string.Format("SetRadioButton('{0}');", rdLastName.ClientID));
        }

        // This runs after LoadGuiStrings, so on the first request its Assign More text replaces
        // the one LoadGuiStrings set. Outside "Full" mode the search panel is hidden.
        if (!IsFullMode())
        {
            panAssignMore.Visible = false;
            btnAssignMore.Text = m_StrResMgr.GetString(-1, "GEN_EMAILLOGGING_ASSIGN_MORE_2", false);
        }
        else
        {
            panAssignMore.Visible = true;
            btnAssignMore.Text = m_StrResMgr.GetString(-1, "GEN_EMAILLOGGING_ASSIGN_MORE_1", false);
        }
        // Cancel closes the window in the browser; no server handler saves the checkbox states.
        btnCancel.Attributes.Add("onclick", "window.close();");
    }

    #endregion Events

    #region Private Privates

    /// <summary>
    /// Fills the page title, labels, buttons and grid headers from the string resources. Column
    /// indexes 0 to 3 must match the column order declared in the grids' markup.
    /// </summary>
    private void LoadGuiStrings()
    {
        Title = m_StrResMgr.GetString(-1, "GEN_EMAIL_LOGGING_TITLE");

        lblEntriesAssignedTitle.Text = m_StrResMgr.GetString(-1, "FLD_EMAILLOGGING_ENTRIES_ASSIGNED");
        lblAssignOthers.Text = m_StrResMgr.GetString(-1, "FLD_EMAILLOGGING_ASSIGN_OTHERS");
        lblSearchFor.Text = m_StrResMgr.GetString(-1, "FLD_EMAILLOGGING_SEARCH_FOR");
        rdLastName.Text = m_StrResMgr.GetString(-1, "FLD_EMAILLOGGING_LASTNAME");
        rdCompany.Text = m_StrResMgr.GetString(-1, "FLD_EMAILLOGGING_COMPANY");
        ckIgnoreLeads.Text = m_StrResMgr.GetString(-1, "FLD_EMAILLOGGING_IGNORE_LEADS");
        lblSearchResults.Text = m_StrResMgr.GetString(-1, "FLD_EMAILLOGGING_ENTRIES_AVAILABLE");
        btnRemove.Text = m_StrResMgr.GetString(-1, "GEN_EMAILLOGGING_REMOVE");
        if (IsFullMode())
            btnAssignMore.Text = m_StrResMgr.GetString(-1, "GEN_EMAILLOGGING_ASSIGN_MORE_2",false);
        else
            btnAssignMore.Text = m_StrResMgr.GetString(-1, "GEN_EMAILLOGGING_ASSIGN_MORE_1",false);

        btnSearch.Text = m_StrResMgr.GetString(-1, "GEN_EMAILLOGGING_SEARCH");
        btnAssign.Text = m_StrResMgr.GetString(-1, "GEN_EMAILLOGGING_ASSIGN");
        btnOK.Text = m_StrResMgr.GetString(-1, "GEN_OK");
        btnCancel.Text = m_StrResMgr.GetString(-1, "GEN_Cancel");

        gdvAssigned.Columns[0].HeaderText = m_StrResMgr.GetString(-1, "FLD_EMAILLOGGING_NAME");
        gdvAssigned.Columns[1].HeaderText = m_StrResMgr.GetString(-1, "FLD_EMAILLOGGING_EMAIL");
        gdvAssigned.Columns[2].HeaderText = m_StrResMgr.GetString(-1, "FLD_EMAILLOGGING_LOG_NOTE");
        gdvAssigned.Columns[3].HeaderText = m_StrResMgr.GetString(-1, "FLD_EMAILLOGGING_SAVE_DOC");

        gdvResults.Columns[0].HeaderText = m_StrResMgr.GetString(-1, "FLD_EMAILLOGGING_NAME");
        gdvResults.Columns[1].HeaderText = m_StrResMgr.GetString(-1, "FLD_EMAILLOGGING_EMAIL");

    }

    private bool IsFullMode()
    {
        string mode = Request.QueryString["Mode"];
        // The compare ignores case, so "full" and "FULL" count as full mode. A missing, empty or
        // other value such as "Fuller" does not.
        if (string.IsNullOrEmpty(mode) || string.Compare(mode, "Full", true) != 0)
            return false;
        return true;
    }

    private DataTable CreateLoggingDetailsTable()
    {
        DataTable tbl = new DataTable();
        tbl.Columns.Add("Key", typeof(string));
        tbl.Columns.Add("Name", typeof(string));
        tbl.Columns.Add("Email", typeof(string));
        tbl.Columns.Add("LogToNote", typeof(bool));
        tbl.Columns.Add("SaveDoc", typeof(bool));
        tbl.Columns.Add("SendEmail", typeof(string));
        return tbl;
    }

    /// <summary>
    /// Turns user wildcards into LIKE patterns. Only one kind is replaced: "Sm*th" gives "Sm%th",
    /// "Sm?th" gives "Sm_th", and "S*?" gives "S%?" because the "*" branch wins. Text with no
    /// wildcard becomes a prefix match, so "Smith" gives "Smith%". Null or empty gives "%", which
    /// matches everything.
    /// </summary>
    private string GetSearchText(string text)
    {
        if (!string.IsNullOrEmpty(text))
        {
            if (text.IndexOf("*") > -1)
            {
                text = text.Replace("*", "%");
            }
            else if (text.IndexOf("?") > -1)
            {
                text = text.Replace("?", "_");
            }
            else
            {
                text += "%";
            }
            return text;
        }
        else
        {
            return "%";
        }
    }

    #endregion Private Privates

    #region Assigned List Events; ...WithOutEvents.!!

    /// <summary>
    /// Sends mode "1" in full mode and "2" otherwise to the client OnWindowClose. The checkbox
    /// states are saved first so the caller sees them.
    /// </summary>
    protected void btnAssignMore_Click(object sender, EventArgs e)
    {
        if (m_SessionExpired)
            return;
        string mode;
        if (IsFullMode())
        {
            mode = "1";
        }
        else
        {
            mode = "2";
        }
        UpdateLoggingDetailHelper();
        ClientScript.RegisterStartupScript(this.GetType(), "OnWindowClose", SessionVars.ScriptEnclose(string.Format("OnWindowClose('{0}');", mode)));
    }

    protected void btnOK_Click(object sender, EventArgs e)
    {
        if (m_SessionExpired)
            return;
        // Mode "0" tells OnWindowClose that OK was pressed.
        string mode = "0";
        UpdateLoggingDetailHelper();
        ClientScript.RegisterStartupScript(this.GetType(), "OnWindowClose", SessionVars.ScriptEnclose(string.Format("OnWindowClose('{0}');", mode)));
    }

    /// <summary>
    /// Copies each assigned row's note and document checkbox states into the helper by the row's
    /// hidden key, then saves the helper.
    /// </summary>
    private void UpdateLoggingDetailHelper()
    {
        string key;
        foreach (GridViewRow row in gdvAssigned.Rows)
        {
            key = ((HiddenField)row.FindControl("hdfRecvKey")).Value;
            m_Helper.UpdateLoggingAbEntry(key, ((CheckBox)row.FindControl("ckRecvNote")).Checked, ((CheckBox)row.FindControl("ckRecvDocument")).Checked);
        }
        m_Helper.SaveLoggingDetailSession();
    }

    #endregion Assigned List Events; ...Without Events.!!

    #region Search Results List Events; ..WithEvents.!!

    //do the search. rebind the list.
    private void LoadSearchResults(string contactSearchString, int pageIndex)
    {
        // Reads the MaximumRecordsReturned preference and uses 500 when it is absent. A present
        // but non-numeric value makes Int32.Parse throw.
        int maxReturned;
        Preferences prefs = new Preferences(this);
        if(prefs.GetSetting("MaximumRecordsReturned") == null) maxReturned = 500;
        else maxReturned = Int32.Parse(prefs.GetSetting("MaximumRecordsReturned").StringValue.Value);
        
        AbEntryAccess ea = ((AddressBookMaster)Session["maxAb"])
            .CreateAbEntryAccess(Session["loginString"].ToString());
        // Reads matching entries through an access object built from the session's address book
        // and login string.
        AbEntryList list = ea.ReadList(contactSearchString, maxReturned);

        // With a null list the results grid keeps whatever it showed before.
        if (list != null)
        {
            DataTable tbl = new DataTable();
            tbl.Columns.Add("Key", typeof(string));
            tbl.Columns.Add("Name", typeof(string));
            tbl.Columns.Add("Email", typeof(string));

            DataRow row;
            Contact c;
            Individual i;
            Company o;
            // Contacts and individuals are read through their own types. Any other entry is cast
            // to Company, so each row gets Key, Name and Email whatever the entry type.
            foreach (AbEntry ab in list)
            {
                row = tbl.NewRow();
                if (MaxData.IsContact(ab))
                {
                    c = (Contact)ab;
                    row["Key"] = c.Key;
                    row["Name"] = c.FullName.Value;
                    row["Email"] = c.EmailAddress1.Value;
                }
                else if (MaxData.IsIndividual(ab))
                {
                    i = (Individual)ab;
                    row["Key"] = i.Key;
                    row["Name"] = i.FullName.Value;
                    row["Email"] = i.EmailAddress1.Value;
                }
                else
                {
                    o = (Company)ab;
                    row["Key"] = o.Key;
                    row["Name"] = o.FullName.Value;
                    row["Email"] = o.EmailAddress1.Value;
                }
                tbl.Rows.Add(row);
            }
            // A pageIndex of -1 keeps the grid's current page. Searching passes 0 so a new query
            // starts on the first page.
            if (pageIndex != -1)
                gdvResults.PageIndex = pageIndex;
            gdvResults.DataSource = tbl;
            gdvResults.DataBind();
            // Clears the selection and disables Assign after every rebind, so a selection index
            // from the earlier data cannot be assigned.
            gdvResults.SelectedIndex = -1;
            btnAssign.Enabled = false;
        }
    }

    protected void btnSearch_Click(object sender, EventArgs e)
    {
        if (m_SessionExpired)
            return;

        // Starts from City LIKE "%" so every later clause can be joined with Search.AND.
        String searchString = Search.LIKE("City", "%");
        
        string txtSearch;
        // If the last name radio is not checked, the company name is searched, even when neither
        // radio is checked.
        if (rdLastName.Checked)
        {
            txtSearch = GetSearchText(txtLastName.Text);
            searchString = Search.AND(searchString, Search.LIKE("LastName", txtSearch));
        }
        else
        {
            txtSearch = GetSearchText(txtCompany.Text);
            searchString = Search.AND(searchString, Search.LIKE("CompanyName", txtSearch));
        }
        if (ckIgnoreLeads.Checked)
        {
            // Ignore leads keeps only entries whose LeadStatus equals "0".
            searchString = Search.AND(searchString, Search.EQ("LeadStatus", "0"));
        }

        // Stored in view state because gdvResults_PageIndexChanging re-runs the same query on
        // later postbacks.
        ViewState.Add("ContactSearchString", searchString);
        LoadSearchResults(searchString, 0);
    }

    #endregion Search Results List Events; ...However.!!

    #region Buttons Available on Page

    protected void btnAssign_Click(object sender, EventArgs e)
    {
        if (m_SessionExpired)
            return;
        // Without a selected result there is nothing to assign, so the button is disabled again.
        if (gdvResults.SelectedRow == null)
        {
            btnAssign.Enabled = false;
            return;
        }
        // Copies the current checkbox states into the helper before the rebind below, which would
        // otherwise drop any unsaved checks.
        gdvAssigned_UpdateCheckOptions();
        HiddenField key = (HiddenField)gdvResults.SelectedRow.FindControl("hdfUserKey");
        Label name = (Label)gdvResults.SelectedRow.FindControl("lblUserName");
        Label email = (Label)gdvResults.SelectedRow.FindControl("lblUserEmail");
        // The key comes from the selected result's hidden field and the name and email from its
        // labels; the helper is saved and the assigned grid rebound.
        m_Helper.AddLoggingAbEntry(key.Value, name.Text, email.Text);
        m_Helper.SaveLoggingDetailSession();
        gdvAssigned.DataSource = m_Helper.LoggingDetailView;
        gdvAssigned.DataBind();
    }

    /// <summary>
    /// Does the same copy as UpdateLoggingDetailHelper but does not save; callers save after their
    /// own changes.
    /// </summary>
    private void gdvAssigned_UpdateCheckOptions()
    {
        string key;
        bool note, document;
        foreach (GridViewRow row in gdvAssigned.Rows)
        {
            key = ((HiddenField)row.FindControl("hdfRecvKey")).Value;
            note = ((CheckBox)row.FindControl("ckRecvNote")).Checked;
            document = ((CheckBox)row.FindControl("ckRecvDocument")).Checked;
            m_Helper.UpdateLoggingAbEntry(key, note, document);
        }
    }

    #endregion Buttons Available on Page

    #region GridView Events

    #region Assigned GridView

    protected void gdvAssigned_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (m_SessionExpired)
            return;
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // Only the name and email cells post back a Select, so clicking the checkboxes in the
            // other cells toggles them without selecting the row.
            e.Row.Cells[0].Attributes.Add("onClick", this.Page.ClientScript.GetPostBackEventReference(gdvAssigned, "Select$" + e.Row.RowIndex));
            e.Row.Cells[1].Attributes.Add("onClick", this.Page.ClientScript.GetPostBackEventReference(gdvAssigned, "Select$" + e.Row.RowIndex));
            Label lblName = (Label)e.Row.FindControl("lblRecvName");
            if (lblName != null)
            {
                // Display text is cut to 22 characters for names and 26 for emails to fit the
                // dialog.
                lblName.Text = MaxData.TrimLongString(lblName.Text, 22);
            }
            Label lblEmail = (Label)e.Row.FindControl("lblRecvEmail");
            if (lblEmail != null)
            {
                lblEmail.Text = MaxData.TrimLongString(lblEmail.Text, 26);
            }

            CheckBox ckNote = (CheckBox)e.Row.FindControl("ckRecvNote");
            CheckBox ckDocument = (CheckBox)e.Row.FindControl("ckRecvDocument");

            // When the user's logging setting disallows email-to-note, the note box is unchecked
            // and disabled for every row.
            if (!m_CurrentUser.Logging.EmailToNote.Value)
            {
                ckNote.Enabled = ckNote.Checked = false;
            }

            // A row with an empty key gets both checkboxes disabled and skips the rights checks
            // that follow.
            if (string.IsNullOrEmpty(((HiddenField)e.Row.FindControl("hdfRecvKey")).Value))
            {
                ckDocument.Enabled = ckNote.Enabled = false;
                return;
            }
            else if (!m_CurrentUser.Rights.NoteInsert.Value && ckNote != null)
            {
                ckNote.Enabled = false;
            }
            if (!m_CurrentUser.Rights.DocumentInsert.Value && ckDocument != null)
            {
                ckDocument.Enabled = false;
            }
            
        }
    }

    protected void gdvAssigned_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (m_SessionExpired)
            return;
        // Remove is enabled only when a row is selected and the helper does not report its key as
        // a recipient.
        if (gdvAssigned.SelectedIndex != -1
            && !m_Helper.IsRecipient(((HiddenField)gdvAssigned.SelectedRow.FindControl("hdfRecvKey")).Value))
        {
            btnRemove.Enabled = true; ;
        }
        else
        {
            btnRemove.Enabled = false;
        }
        // Scrolls the selected row into view after the postback so the selection stays visible in
        // the scrolled grid.
        ClientScript.RegisterStartupScript(typeof(System.Web.UI.Page), "ScrollIntoView", SessionVars.ScriptEnclose(string.Format("document.getElementById('{0}').scrollIntoView(false);", gdvAssigned.SelectedRow.ClientID)));
    }

    #endregion Assigned GridView

    #region Results GridView

    protected void gdvResults_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (m_SessionExpired)
            return;
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // The whole data row posts back a Select when clicked, which then enables Assign.
            e.Row.Attributes.Add("onClick", this.Page.ClientScript.GetPostBackEventReference(gdvResults, "Select$" + e.Row.RowIndex));
        }
        // Runs for every row type; FindControl returns null on header and footer rows, hence the
        // null checks. Names are cut to 22 characters and emails to 32.
        Label lblName = (Label)e.Row.FindControl("lblUserName");
        if (lblName != null)
        {
            lblName.Text = MaxData.TrimLongString(lblName.Text, 22);
        }
        Label lblEmail = (Label)e.Row.FindControl("lblUserEmail");
        if (lblEmail != null)
        {
            lblEmail.Text = MaxData.TrimLongString(lblEmail.Text, 32);
        }
    }

    protected void gdvResults_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (m_SessionExpired)
            return;
        // Assign is enabled only while a result row is selected.
        if (gdvResults.SelectedIndex != -1)
        {
            btnAssign.Enabled = true;
        }
        else
        {
            btnAssign.Enabled = false;
        }
    }

    protected void gdvResults_PageIndexChanged(object sender, EventArgs e)
    {
    }

    protected void gdvResults_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        if (m_SessionExpired)
            return;
        // Re-runs the query saved in view state by btnSearch_Click, with the requested page,
        // because the results are not kept between requests.
        LoadSearchResults(ViewState["ContactSearchString"].ToString(), e.NewPageIndex);
    }

    #endregion Results GridView

    #endregion GridView Events

    /// <summary>
    /// Saves the checkbox states, removes the selected entry by its hidden key, saves the helper,
    /// and rebinds with no selection. Remove stays disabled until another row is selected.
    /// </summary>
    protected void btnRemove_Click(object sender, EventArgs e)
    {
        if (m_SessionExpired)
            return;
        if (gdvAssigned.SelectedRow != null)
        {
            gdvAssigned_UpdateCheckOptions();
            HiddenField key = (HiddenField)gdvAssigned.SelectedRow.FindControl("hdfRecvKey");
            m_Helper.RemoveLoggingAbEntry(key.Value);
            m_Helper.SaveLoggingDetailSession();
            gdvAssigned.SelectedIndex = -1;
            gdvAssigned.DataSource = m_Helper.LoggingDetailView;
            gdvAssigned.DataBind();
            btnRemove.Enabled = false;
        }
    }
}
