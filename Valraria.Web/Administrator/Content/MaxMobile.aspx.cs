/*
 * Serves an administration page for mobile sync: it stores the sync URL and gateway settings as
 * configuration settings, and assigns per-user licenses with deployment e-mails. Page_Load builds
 * a per-user table from the user view, the enabled-license list and stored deployment times, and
 * keeps it in Session so that postbacks share it. Each row has two flags. "Selected" is the
 * license state already saved, and "Checked" is the pending choice in the editor. The Add, Remove
 * and Cancel handlers change only "Checked". OK and deployment call UpdateMobileLicenses to write
 * the differences, then rebuild the table from storage and rebind the view, edit and advanced
 * panels.
 */
using System;
using System.Collections.Specialized;
using System.Data;
using System.Configuration;
using System.Collections.Generic;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Drawing;
using System.Web.Profile;

using Valraria.Administrator;
using Valraria.License;
using Valraria.Data;
using Valraria.Core;
using Valraria.Web.UI;

/// <summary>
/// This webpage implements the mobile configuration interface.
/// </summary>
public partial class Content_MaxMobile : MaxAdminContentPage
{
    //Private variables

    private StrResourceMgr m_StrResMgr;  /// string resource manager
    /// <summary>
    /// Created on every request in Page_Load. All license queries and updates go through it.
    /// </summary>
    private LicenseControl m_LicenseCtrl = null;  /// license control
    /// <summary>
    /// Null when no license of the wanted type exists. Every license-dependent method then returns
    /// early or reports zero counts.
    /// </summary>
    private LicenseDef m_MobileLicenseDef = null;  /// Max Mobile license definition
    /// <summary>
    /// Reads and writes the sync URL, gateway values and per-user deployment timestamps.
    /// </summary>
    private ConfigSettingAccess m_CfgAccess = null; /// Config Setting Access

    /// <summary>
    /// Working copy of the user table. It is the same object kept under SessionVar_UserSyncTable,
    /// so edits made in one postback survive to the next only if they are written back to Session.
    /// </summary>
    private DataTable m_UserSyncTable = null;
    private string SessionVar_UserSyncTable = "__SessionVar_UserSyncTable__";

    //Constants
    private static string MM_ROOT_FOLDER = "MaxMobileService";  //redirection folder
    /// <summary>
    /// Key for the per-user deployment timestamp. The user id is used as the sub-key, so each user
    /// has their own entry.
    /// </summary>
    const string MaxMobileDeploymentDateTime = "MM_OTA_DEPLOYMENT_EMAIL_SENT";  // the key name of the deployment datetime

    //Config setting accessing constants
    const string MaxMobileSyncUrl = "MAXMOBILE_WIRELESS_SERVER_URL";
    /// <summary>
    /// Configuration keys for the advanced gateway settings, read by AdvSettingPage_Init and
    /// written by btnAdvOK_Click.
    /// </summary>
    const string MaxMobileWapGatewayIP = "MECI_RIM_WAP_GATEWAY_IP";
    const string MaxMobileWapGatewayAPN = "MECI_RIM_WAP_GATEWAY_APN";
    const string MaxMobileWapGatewayPort = "MECI_RIM_WAP_GATEWAY_PORT";
    const string MaxMobileWapUserName = "MECI_RIM_WAP_USERNAME";
    const string MaxMobileWapPassword = "MECI_RIM_WAP_PASSWORD";

    #region Page & Ajax Score & Event Handling

    /// <summary>
    /// Page Loading event handler
    /// </summary>
    /// <param name="sender">Sender</param>
    /// <param name="e">Event arguments</param>
    protected void Page_Load(object sender, System.EventArgs e)
    {
        // The string manager must already be in Session; SetInterfaceStrings dereferences it
        // straight away.
        m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
        // All three helpers are set up before SetInterfaceStrings and the init methods, which
        // depend on them.
        m_CfgAccess = CreateConfigSettingAccess();

        m_LicenseCtrl = new LicenseControl();
        // Must run after the license control is created, because it searches that control's
        // license list.
        m_MobileLicenseDef = GetMaxMobileLicenseDef();

        // Initialize page resources
        SetInterfaceStrings();

        // Register client-side JavaScript functions and variables:
        ClientScript.RegisterClientScriptBlock(GetType(), "register_txtEditSyncUrl", "var txtEditSyncUrl=\"" + txtEditSyncUrl.ClientID + "\";", true);
        // Each script block publishes a control's generated ClientID as a global JavaScript
        // variable, so client script can find the element. The key passed in keeps each block from
        // being emitted twice.
        ClientScript.RegisterClientScriptBlock(GetType(), "register_btnEditInit", "var btnEditInit=\"" + btnEditInit.ClientID + "\";", true);
        ClientScript.RegisterClientScriptBlock(GetType(), "register_btnEditSelAll", "var btnEditSelAll=\"" + btnEditSelAll.ClientID + "\";", true);

        // The client sets this hidden field when a row is clicked; btnEditRemove_Click reads it to
        // know which user to remove.
        ClientScript.RegisterClientScriptBlock(GetType(), "register_hidSelectedKey", "var hidSelectedKey=\"" + hidSelectedKey.ClientID + "\";", true);

        // The first request builds the table from storage and fills every panel. Postbacks reuse
        // the Session copy, so pending Add and Remove choices are kept until OK or Cancel.
        if (!IsPostBack)
        {
            // Storing the table in Session right after it is built lets later postbacks read it
            // back at the cast in the else branch.
            m_UserSyncTable = CreateUserSyncTable();
            Session[SessionVar_UserSyncTable] = m_UserSyncTable;

            // The order matters: the view and edit panels bind grids from m_UserSyncTable, so the
            // table must exist first.
            ViewPage_Init();
            EditPage_Init();
            AdvSettingPage_Init();
            UpdateMaxMobileLicenseInformation();
        }
        else
        {
            m_UserSyncTable = (DataTable)Session[SessionVar_UserSyncTable];
            // Hides any message left from an earlier postback. Handlers that run later in the same
            // request turn it back on when needed.
            lblEditMsgEx.Visible = false;
        }
    }

    /// <summary>
    /// this function defines the interface strings
    /// </summary>
    private void SetInterfaceStrings()
    {
        // section information
        SectionTitle.Text = m_StrResMgr.GetString(-1, "GEN_SECTION_TITLE_MOBILE");

        ((LeftPanelMenu)this.Master).SetTitle(SectionTitle.Text);

        // Form header
        btnModify.Text = m_StrResMgr.GetString(-1, "GEN_MOBILE_MODIFY_OPTION");

        // modify options
        btnAdvOK.Text = btnEditOK.Text = m_StrResMgr.GetString(-1, "GEN_BTN_OK");
        // One string fills both the advanced-page and edit-page buttons.
        btnAdvCancel.Text = btnEditCancel.Text = m_StrResMgr.GetString(-1, "GEN_BTN_CANCEL");

        // View page 
        lblViewSyncUrlTitle.Text = m_StrResMgr.GetString(-1, "FLD_MOB_SYNC_URL_TITLE");
        // Labels come from the resource manager with -1 as the first argument throughout, for both
        // GetString and GetFieldLabel calls.
        lblViewSyncUrl.Text = m_StrResMgr.GetFieldLabel(-1, "FLD_MOB_URL");
        lblViewUsersTitle.Text = m_StrResMgr.GetFieldLabel(-1, "FLD_MOB_USERS_SELECTED");

        // This text is replaced with real counts by UpdateMaxMobileLicenseInformation on the first
        // request and after OK, Cancel and deployment.
        lblViewLicenseMsg.Text = string.Format(m_StrResMgr.GetString(-1, "MSG_MOB_USER_LICENSE"),
            10, 8);

        // Edit page 
        lblEditSyncUrlTitle.Text = m_StrResMgr.GetString(-1, "FLD_MOB_SYNC_URL_TITLE");
        // The edit page shows the same sync-URL title and field label as the view page.
        lblEditSyncUrl.Text = m_StrResMgr.GetFieldLabel(-1, "FLD_MOB_URL");
        lblEditUserTitle.Text = m_StrResMgr.GetString(-1, "FLD_MOB_USERSECT_TITLE");
        lblEditUserAvaTitle.Text = m_StrResMgr.GetFieldLabel(-1, "FLD_MOB_USERS_AVAILABLE");
        lblEditUserSelTitle.Text = m_StrResMgr.GetFieldLabel(-1, "FLD_MOB_USERS_SELECTED");

        // The arrows show direction: Add moves users from the tree into the selected grid, and
        // Remove moves them back.
        btnEditAdd.Text = m_StrResMgr.GetString(-1, "GEN_MOB_ADD") + " >";
        btnEditRemove.Text = "< " + m_StrResMgr.GetString(-1, "GEN_MOB_REMOVE");
        // Keeps the select-all button text matching the hidden state on every request, and this
        // runs before any click handler. If the state is "1", false is passed: the state stays "1"
        // and the text is the select-all text. If the state is "0" or empty, true is passed: the
        // state becomes "0" and the text is the unselect-all text.
        EditPage_SetEditSelAllBtnState(hdfEditSelAllState.Value != "1");

        // On the first request btnViewModify_Click has not yet run, so the button's enabled state
        // comes only from the markup.
        btnEditInit.Text = m_StrResMgr.GetString(-1, "GEN_MOB_INIMOB_WDEPLOY");

        // Advanced page
        lblAdvTitle.Text = m_StrResMgr.GetString(-1, "FLD_MOB_SETTINGS_BB");
        // Labels for the five gateway settings loaded by AdvSettingPage_Init.
        lblAdvGwName.Text = m_StrResMgr.GetFieldLabel(-1, "FLD_MOB_BB_GW_NAME");
        lblAdvGwIP.Text = m_StrResMgr.GetFieldLabel(-1, "FLD_MOB_BB_GW_IP");
        lblAdvGwPort.Text = m_StrResMgr.GetFieldLabel(-1, "FLD_MOB_BB_GW_PORT");
        lblAdvApnName.Text = m_StrResMgr.GetFieldLabel(-1, "FLD_MOB_BB_APN_USERNAME");
        lblAdvApnPwd.Text = m_StrResMgr.GetFieldLabel(-1, "FLD_MOB_BB_APN_PWD");

        // Explanatory note shown on the advanced settings panel.
        lblAdvNoteMsg.Text = m_StrResMgr.GetString(-1, "MSG_MOB_BB_NOTE");
    }

    #endregion

    #region Page level data operation functions

    /// <summary>
    /// This function returns LicenseDef of Max Mobile from the license control
    /// </summary>
    /// <returns></returns>
    private LicenseDef GetMaxMobileLicenseDef()
    {
        // Stays null when no definition qualifies. Callers treat null as "no licenses installed".
        LicenseDef mobileDef = null;
        LicenseDefList licenseDefs = m_LicenseCtrl.GetLicenseList();
        foreach (LicenseDef ldef in licenseDefs)
        {
            // The match is by type alone. The first definition whose type is Service is returned,
            // and any later ones are ignored.
            if (ldef.LicenseType == LicenseType.Service)
            {
                mobileDef = ldef;
                break;
            }
        }

        return mobileDef;
    }

    /// <summary>
    /// This function create a user sync table which merges user license and deployment date.
    /// </summary>
    /// <returns>User Sync Table</returns>
    private DataTable CreateUserSyncTable()
    {
        // Reads every user with empty filters, giving one row in the sync table per user.
        ColumnSetupAccess csAccess = CreateColumnSetupAccess();
        DataTable allUserTable = csAccess.ReadUserView("", "", 0, "");
        // Without a license definition the list is empty, so every user starts unselected.
        List<string> mobileUserList;
        if (m_MobileLicenseDef == null)
        {
            mobileUserList = new List<string>();
        }
        else
        {
            // Returns user ids, not keys; the second loop converts each id to a key before looking
            // it up.
            mobileUserList = m_LicenseCtrl.GetEnabledUserList(this.LoginString, m_MobileLicenseDef.LicenseType, m_MobileLicenseDef.Prefix);
        }

        // The "Selected" and "Checked" columns drive all filtering: the view grid shows
        // Selected=true, the edit grid Checked=true, and the tree Checked=false.
        DataTable syncTable = new DataTable();
        syncTable.Columns.Add("UserKey", typeof(string));
        syncTable.Columns.Add("UserId", typeof(string));
        syncTable.Columns.Add("DisplayName", typeof(string));
        syncTable.Columns.Add("Department", typeof(string));
        syncTable.Columns.Add("Email", typeof(string));
        syncTable.Columns.Add("DeploymentDate", typeof(string));
        syncTable.Columns.Add("Selected", typeof(bool));
        syncTable.Columns.Add("Checked", typeof(bool));
        // The primary key is what makes Rows.Find work here and in the edit and deployment
        // handlers. Without it, Find throws.
        syncTable.PrimaryKey = new DataColumn[] { syncTable.Columns["UserKey"] };
        
        foreach (DataRow uv in allUserTable.Rows)
        {
            DataRow uvsync = syncTable.NewRow();
            uvsync["UserKey"] = uv["Key"];
            uvsync["UserId"] = uv["DATA0001"];
            // The display name falls back to the DATA0001 value when DATA0002 is empty, so the
            // tree and grids never show a blank name.
            if (String.IsNullOrEmpty(uv["DATA0002"].ToString()))
            {
                uvsync["DisplayName"] = Server.HtmlEncode(uv["DATA0001"].ToString());
            }
            else
            {
                uvsync["DisplayName"] = Server.HtmlEncode(uv["DATA0002"].ToString());
            }
            uvsync["Department"] = Server.HtmlEncode(uv["DATA0005"].ToString());
            uvsync["Email"] = uv["DATA0008"];
            // Every row starts unlicensed. Only users in the enabled list are flagged by the next
            // loop.
            uvsync["Selected"] = uvsync["Checked"] = false;
            syncTable.Rows.Add(uvsync);
        }

        // Licensed ids that have no matching row in the user view are skipped without error.
        foreach (string userId in mobileUserList)
        {
            string userkey = Valraria.Data.User.GetUserKeyFromId(userId);
            // Find returns null when the key is not among the user-view rows.
            DataRow syncRow = syncTable.Rows.Find(userkey);
            if (syncRow != null)
            {
                // Both flags are set to true, so the saved and pending states match and no license
                // change is pending.
                syncRow["Selected"] = syncRow["Checked"] = true;
                // The deployment time is looked up with the user id as the sub-key, which is the
                // same key InitiateWirelessDeployment writes.
                ConfigSetting configSetting = m_CfgAccess.GetConfigSetting(string.Empty, string.Empty, MaxMobileDeploymentDateTime, userId);
                if (configSetting != null && !String.IsNullOrEmpty(configSetting.StringValue.Value))
                {
                    syncRow["DeploymentDate"] = configSetting.StringValue.Value;
                }
                else
                {
                    // Licensed users without a stored time get an empty string. Unlicensed users
                    // keep DBNull in this column.
                    syncRow["DeploymentDate"] = "";
                }
            }
        }
        // The result has one row per user, with keys unique.
        return syncTable;
    }

    /// <summary>
    /// Retrieve Max Mobile settings from Max DB.
    /// </summary>
    /// <returns>Configuration setting value</returns>
    private string GetMobileSettingValue(string settingName)
    {
        //get setting
        ConfigSetting configSetting = m_CfgAccess.GetConfigSetting(string.Empty, string.Empty, settingName, string.Empty);
        // A missing setting gives an empty string, so the text boxes never receive null.
        return (configSetting != null ? configSetting.StringValue.Value : string.Empty);
    }

    /// <summary>
    /// Update Max Mobile settings to Max DB.
    /// </summary>
    private void UpdateMobileSettingValue(string settingName, string settingValue)
    {
        //update max mobile settings
        ConfigSetting configSetting = m_CfgAccess.GetConfigSetting(string.Empty, string.Empty, settingName, string.Empty);
        // Upsert: a new setting is inserted only when the lookup finds nothing. Otherwise the
        // existing record's value is overwritten.
        if (configSetting == null)
        {
            configSetting = new ConfigSetting();
            configSetting.KeyCode.Value = settingName;
            configSetting.StringValue.Value = settingValue;
            m_CfgAccess.Insert(configSetting);
        }
        else
        {
            configSetting.StringValue.Value = settingValue;
            m_CfgAccess.Update(configSetting);
        }
    }

    /// <summary>
    /// Method to update license againt user-selection.
    /// </summary>
    private void UpdateMobileLicenses()
    {
        // Without a license definition, no changes are written and the pending "Checked" flags are
        // left as they are.
        if (m_MobileLicenseDef == null) return;

        // Only rows where the pending flag differs from the saved flag cause a license call. For
        // example, Selected=false with Checked=true grants a license, and the reverse revokes it.
        foreach (DataRow userRow in m_UserSyncTable.Rows)
        {
            if (Convert.ToBoolean(userRow["Selected"]) != Convert.ToBoolean(userRow["Checked"]))
            {
                // The user id, not the key, identifies the user to the license control.
                m_LicenseCtrl.UpdateUserLicense(this.LoginString,
                    userRow["UserId"].ToString(), m_MobileLicenseDef.LicenseType, m_MobileLicenseDef.Prefix, Convert.ToBoolean(userRow["Checked"]));
                //Delete deployment record if user is removed
                if (!Convert.ToBoolean(userRow["Checked"]))
                {
                    // A revoked user's deployment timestamp is deleted, so it will not appear
                    // again if the user is re-added.
                    ConfigSetting configSetting = m_CfgAccess.GetConfigSetting(string.Empty, string.Empty, MaxMobileDeploymentDateTime, userRow["UserId"].ToString());
                    if (configSetting != null)
                    {
                        m_CfgAccess.Delete(configSetting);
                    }
                }
                // Syncing the saved flag to the pending flag makes the row count as applied. A
                // second call would then change nothing.
                userRow["Selected"] = userRow["Checked"];
            }
        }

        // Writes the updated table back to Session.
        Session[SessionVar_UserSyncTable] = m_UserSyncTable;
    }

    /// <summary>
    /// init the wireless deployment for list of user.
    /// </summary>
    private void InitiateWirelessDeployment(string userKey)
    {
        // Sends the deployment for one user key, using the normalized sync URL and the template
        // file under App_Data.
        UserAccess userAccess = CreateUserAccess();
        userAccess.InitMaxMobileWirelessDeployment(userKey, processDeployURL(txtEditSyncUrl.Text), 
            Server.MapPath(Request.ApplicationPath + "\\App_Data\\MaxMobileOTADeploymentTemplate.txt"));
        
        // userId stays null if the key is not in the table. The timestamp lookup and insert then
        // use a null sub-key.
        string userId = null;
        DataRow userRow = m_UserSyncTable.Rows.Find(userKey);
        if (userRow != null)
        {
            userId = userRow["UserId"].ToString();
        }

        //Save email deployment datetime
        string deploymentDateTime = DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString();
        // The timestamp text comes from the server's current culture, such as date plus long time.
        // It is stored as-is and shown later as plain text.
        ConfigSetting configSetting = m_CfgAccess.GetConfigSetting(string.Empty, string.Empty, MaxMobileDeploymentDateTime, userId);
        // Same upsert pattern as UpdateMobileSettingValue, but with the user id as sub-key.
        if (configSetting == null)
        {
            configSetting = new ConfigSetting();
            configSetting.KeyCode.Value = MaxMobileDeploymentDateTime;
            configSetting.SubKeyCode.Value = userId;
            configSetting.StringValue.Value = deploymentDateTime;
            m_CfgAccess.Insert(configSetting);
        }
        else
        {
            configSetting.StringValue.Value = deploymentDateTime;
            m_CfgAccess.Update(configSetting);
        }
        // Also updates the in-memory row. The caller rebuilds the table afterwards, which reads
        // the stored value back.
        userRow["DeploymentDate"] = deploymentDateTime;
    }

    /// <summary>
    /// this function update the max mobile license information text in view page and edit page
    /// </summary>
    private void UpdateMaxMobileLicenseInformation()
    {
        // Both counts stay 0 and the installed-count text stays empty when no license definition
        // exists.
        int licenseCount = 0, enabledLicenseCount = 0;
        string licenseCountMsg = "";
        if (m_MobileLicenseDef != null)
        {
            // Installed counts licenses available; enabled counts licenses already assigned to
            // users.
            licenseCount = m_LicenseCtrl.GetInstalledLicenseCount(LoginString, m_MobileLicenseDef.LicenseType, m_MobileLicenseDef.Prefix);
            enabledLicenseCount = m_LicenseCtrl.GetEnabledLicenseCount(LoginString, m_MobileLicenseDef.LicenseType, m_MobileLicenseDef.Prefix);
            // An installed count of exactly 65532 is shown with the unlimited-license text instead
            // of the number.
            if (licenseCount == 65532)
            {
                licenseCountMsg = m_StrResMgr.GetString(-1, "GEN_UNLIMITED_LICENSE");
            }
            else
            {
                // Any other count is shown as its number.
                licenseCountMsg = licenseCount.ToString();
            }
        }

        // The view and edit labels always get the same text.
        lblEditLicenseMsg.Text = lblViewLicenseMsg.Text =
            string.Format(m_StrResMgr.GetString(-1, "MSG_MOB_USER_LICENSE"), licenseCountMsg, enabledLicenseCount);
    }

    #endregion

    #region View Page

    /// <summary>
    /// event handler for edit button
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnViewModify_Click(object sender, EventArgs e)
    {
        // Switches to the editor and resets the select-all state to "1", so the button offers
        // select-all.
        mtvPages.SetActiveView(vueEditPage);

        EditPage_SetEditSelAllBtnState(false);

        // Deployment and select-all need a sync URL, so both buttons stay disabled while the box
        // is empty.
        bool isSyncUrlDefined = txtEditSyncUrl.Text.Length > 0;
        btnEditInit.Enabled = isSyncUrlDefined;
        btnEditSelAll.Enabled = isSyncUrlDefined;

        CheckSelectedUsersWithoutEmail();
    }

    /// <summary>
    /// Shows the no-email warning when any row's checkbox is disabled. The grid template decides
    /// which checkboxes are disabled; this method only reads that state. The loop stops at the
    /// first disabled one, so the message is set once.
    /// </summary>
    private void CheckSelectedUsersWithoutEmail()
    {
        foreach (GridViewRow gvr in gdvEditSelUsers.Rows)
        {
            CheckBox ckUser = (CheckBox)gvr.FindControl("ckEditUser");
            if (!ckUser.Enabled)
            {
                lblEditMsgEx.Visible = true;
                lblEditMsgEx.Text = "*" + m_StrResMgr.GetString(-1, "MSG_MOB_USER_NOEMAIL");
                lblEditMsgEx.ForeColor = System.Drawing.Color.Red;
                break;
            }
        }
    }

    #endregion

    #region View Page Data

    /// <summary>
    /// this function inits the view page data
    /// </summary>
    private void ViewPage_Init()
    {
        // Reloads the URL from storage, so unsaved edits in the edit box do not affect the view
        // panel.
        txtViewSyncUrl.Text = GetMobileSettingValue(MaxMobileSyncUrl);
        BindViewUserDeployTable();
    }

    /// <summary>
    /// Binds the view grid to the users whose license is already saved; pending changes are not
    /// shown there.
    /// </summary>
    private void BindViewUserDeployTable()
    {
        // A new DataView over the shared table. Filtering it does not change m_UserSyncTable.
        DataView gdvSelUsersDS = new DataView(m_UserSyncTable);
        gdvSelUsersDS.RowFilter = "Selected=true";
        gdvViewSelUsers.DataSource = gdvSelUsersDS;
        gdvViewSelUsers.DataBind();
    }

    #endregion

    #region Edit Page

    /// <summary>
    /// this function inits the edit page
    /// </summary>
    private void EditPage_Init()
    {
        // Shared by the first load, OK, Cancel and deployment, so after each of these the edit
        // panel matches storage.
        txtEditSyncUrl.Text = GetMobileSettingValue(MaxMobileSyncUrl);
        BindUsersTree();
        BindEditUserDeployTable();
    }

    /// <summary>
    /// Fills the user tree with users not yet pending selection, grouped by department and then
    /// sorted by display name.
    /// </summary>
    private void BindUsersTree()
    {
        DataView usersDS = new DataView(m_UserSyncTable);
        usersDS.RowFilter = "Checked=false";
        usersDS.Sort = "Department ASC, DisplayName";
        // The second argument is true only on the first request. Add and Remove rebinds pass
        // false.
        if (!IsPostBack)
        {
            utvUsers.BindData(usersDS, true);
        }
        else
        {
            utvUsers.BindData(usersDS, false);
        }
    }

    /// <summary>
    /// Rebinds the pending-selection grid while keeping each row's checkbox state.
    /// </summary>
    private void BindEditUserDeployTable()
    {
        //store check state for data binding
        DataView gdvSelUsersDS = new DataView(m_UserSyncTable);
        gdvSelUsersDS.RowFilter = "Checked=true";

        // DataBind recreates the grid rows and would clear checkboxes the administrator ticked.
        // The keys are collected first and restored after binding.
        List<String> checkedUsers = new List<String>();
        foreach (GridViewRow gvrSelUser in gdvEditSelUsers.Rows)
        {
            if (((CheckBox)gvrSelUser.FindControl("ckEditUser")).Checked)
            {
                string userKey = ((HiddenField)gvrSelUser.FindControl("hdfEditUserKey")).Value;
                checkedUsers.Add(userKey);
            }
        }

        //data bind and restore check state
        gdvEditSelUsers.DataSource = gdvSelUsersDS;
        // After DataBind the grid holds exactly the rows whose Checked flag is true.
        gdvEditSelUsers.DataBind();

        foreach (GridViewRow gvrSelUser in gdvEditSelUsers.Rows)
        {

            string userKey = ((HiddenField)gvrSelUser.FindControl("hdfEditUserKey")).Value;
            // Clicking a row calls the client function SelectEntry with the row's user key and the
            // ClientID of the row's hidden field. That is how hidSelectedKey is set for Remove.
            gvrSelUser.Attributes.Add("onclick", string.Format("SelectEntry('{0}', '{1}')", userKey,
                ((HiddenField)gvrSelUser.FindControl("hdfEditUserKey")).ClientID));
            // Shows a pointer-style cursor on each selectable row.
            gvrSelUser.Style.Add("cursor", "hand");

            // Rows added by this rebind start unchecked; only previously ticked keys are
            // re-checked.
            if (checkedUsers.Contains(userKey))
            {
                ((CheckBox)gvrSelUser.FindControl("ckEditUser")).Checked = true;
            }
        }
    }

    /// <summary>
    /// this function add the "http://" on front of the server URL
    /// and remove terminal "/" characters and append the Service folder string.
    /// </summary>
    /// <param name="baseUrl">input URL</param>
    /// <returns>processed url</returns>
    private string processDeployURL(string baseUrl)
    {
        //Modify Url to correct format
        if (baseUrl.Length > 0)
        {
            // Both indexes come from the untrimmed input. Trimming removes only trailing
            // characters, so the "://" index stays valid.
            int lastSlashMarkIdx = baseUrl.LastIndexOf('/');
            int protocolHeaderIdx = baseUrl.IndexOf("://");
            // Strips every trailing slash. For example, "server.com/" becomes "server.com", and
            // LastIndexOf then returns -1.
            for (; lastSlashMarkIdx == baseUrl.Length - 1; baseUrl = baseUrl.Substring(0, lastSlashMarkIdx), lastSlashMarkIdx = baseUrl.LastIndexOf('/')) ;
            if (lastSlashMarkIdx < 0 || (protocolHeaderIdx > 0 && lastSlashMarkIdx == protocolHeaderIdx + 2))
                baseUrl = baseUrl + "/" + MM_ROOT_FOLDER;
            if (protocolHeaderIdx < 0)
                baseUrl = "http://" + baseUrl;
        }
        // Empty input is returned empty, with no scheme or folder added.
        return baseUrl;
    }

    /// <summary>
    /// event handler for OK button
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnEditOK_Click(object sender, EventArgs e)
    {
        //update Max Mobile Sync URL
        UpdateMobileSettingValue(MaxMobileSyncUrl, processDeployURL(txtEditSyncUrl.Text));

        //update Max Mobile Users
        UpdateMobileLicenses();

        //update Max Mobile User
        m_UserSyncTable = CreateUserSyncTable();
        // The table is rebuilt from storage after licenses are written, so it reflects saved state
        // and fresh deployment dates.
        Session[SessionVar_UserSyncTable] = m_UserSyncTable;

        // The panels are refreshed before switching to the view.
        ViewPage_Init();
        EditPage_Init();
        UpdateMaxMobileLicenseInformation();
        mtvPages.SetActiveView(vueViewPage);
    }

    /// <summary>
    /// event handler for Cancel button
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnEditCancel_Click(object sender, EventArgs e)
    {
        //Clear changes
        foreach (DataRow userRow in m_UserSyncTable.Rows)
        {
            // Discards pending changes by resetting each pending flag to the saved flag.
            userRow["Checked"] = userRow["Selected"];
        }

        // Writes the reset table back to Session.
        Session[SessionVar_UserSyncTable] = m_UserSyncTable;

        // Reloads the saved URL and rebinds the tree and grid from the reset flags.
        EditPage_Init();
        mtvPages.SetActiveView(vueViewPage);
        // Refreshes the license counts shown on both panels.
        UpdateMaxMobileLicenseInformation();
    }

    /// <summary>
    /// Opens the gateway settings panel. The field values stay as AdvSettingPage_Init last loaded
    /// them.
    /// </summary>
    protected void btnEditAdvSet_Click(object sender, EventArgs e)
    {
        mtvPages.SetActiveView(vueAdvancedPage);
        // Sets the section subtitle to the advanced-settings title while that panel is shown.
        SectionSubTitle.Text = m_StrResMgr.GetString(-1, "GEN_MOB_ADV_TITLE");
    }

    /// <summary>
    /// event handler for the selcting one user
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnEditAdd_Click(object sender, EventArgs e)
    {
        // Without a license definition no user can be added.
        if (m_MobileLicenseDef == null) return;
        
        // This cap limits how many users can be pending at once, counted from the working table
        // rather than from storage.
        int licenseCount = m_LicenseCtrl.GetInstalledLicenseCount(this.LoginString,
            m_MobileLicenseDef.LicenseType, m_MobileLicenseDef.Prefix);

        //Get count of users with Max Mobile licenses
        DataView checkedRows = new DataView(m_UserSyncTable);
        // Counts rows already pending, including ones not yet saved.
        checkedRows.RowFilter = "Checked=true";
        // Starting count for the cap check in the loop below.
        int totalCheckedUser = checkedRows.Count;

        // Users ticked in the tree, in the order the tree returns them.
        StringCollection checkedTreeUsers = utvUsers.GetCheckedUsers();
        foreach (string userKey in checkedTreeUsers)
        {
            // With 5 licenses and 4 users pending, selecting 3 more adds only the first. The next
            // one hits the cap, shows the warning and ends the loop.
            if (totalCheckedUser >= licenseCount)
            {
                lblEditMsgEx.Visible = true;
                lblEditMsgEx.Text = "*" + m_StrResMgr.GetString(-1, "MSG_MOB_ADD_TOOMANYUSERS");
                lblEditMsgEx.ForeColor = System.Drawing.Color.Red;
                break;
            }

            // The key comes from the tree, which was bound from this table.
            DataRow usersrow = m_UserSyncTable.Rows.Find(userKey);
            if (usersrow != null)
            {
                usersrow["Checked"] = true;
            }

            // The count advances for each processed key, so the cap is checked before each one.
            ++totalCheckedUser;
        }

        // Writes the table back to Session, then rebinds the tree and grid so moved users appear
        // in the grid.
        Session[SessionVar_UserSyncTable] = m_UserSyncTable;
        BindUsersTree();
        BindEditUserDeployTable();
        CheckSelectedUsersWithoutEmail();
    }

    /// <summary>
    /// event handler for removing a user from list
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnEditRemove_Click(object sender, EventArgs e)
    {
        // Removes only the single user whose key matches hidSelectedKey, as set by the row click.
        // Ticked checkboxes play no part here.
        foreach (GridViewRow gvrSelUser in gdvEditSelUsers.Rows)
        {

            // Reads the user key stored in the row's hidden field.
            string userKey = ((HiddenField)gvrSelUser.FindControl("hdfEditUserKey")).Value;

            // The key must belong to a row currently in the grid, so a stale hidden value changes
            // nothing.
            if (userKey == hidSelectedKey.Value)
            {
                // Find returns null if the key is not in the table.
                DataRow usersrow = m_UserSyncTable.Rows.Find(userKey);
                if (usersrow == null)
                    break;

                // Clearing the pending flag moves the user back into the tree on the next rebind.
                usersrow["Checked"] = false;
                break;
            }
        }

        // Writes the table back to Session, then rebinds the tree and grid.
        Session[SessionVar_UserSyncTable] = m_UserSyncTable;
        BindUsersTree();
        BindEditUserDeployTable();
        CheckSelectedUsersWithoutEmail();
    }

    /// <summary>
    /// this function set the edit select all user button text and state value
    /// </summary>
    /// <param name="isUnSelAll"></param>
    private void EditPage_SetEditSelAllBtnState(bool isUnSelAll)
    {
        // "0" means the button offers unselect-all, and "1" means it offers select-all.
        hdfEditSelAllState.Value = isUnSelAll ? "0" : "1";
        if (isUnSelAll)
        {
            // Unselect-all text, used when the state is "0".
            btnEditSelAll.Text = m_StrResMgr.GetString(-1, "GEN_MOB_UNSELALL");
        }
        else
        {
            // Select-all text, used when the state is "1".
            btnEditSelAll.Text = m_StrResMgr.GetString(-1, "GEN_MOB_SELALL");
        }
    }

    /// <summary>
    /// event handler for selecting or removing all users
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnEditSelAll_Click(object sender, EventArgs e)
    {
        //if all is selected, store and toggle the status
        if (hdfEditSelAllState.Value == "0")
        {
            // Toggles the state. When it was "0" it becomes "1", and the loop below unticks the
            // boxes.
            EditPage_SetEditSelAllBtnState(false);
        }
        else
        {
            // When it was "1" or anything else, it becomes "0" and the loop ticks the boxes.
            EditPage_SetEditSelAllBtnState(true);
        }

        // Only enabled checkboxes change; disabled rows keep their state.
        foreach (GridViewRow gvrSelUser in gdvEditSelUsers.Rows)
        {
            // Each enabled checkbox is set to match the new state.
            if (((CheckBox)gvrSelUser.FindControl("ckEditUser")).Enabled)
            {
                ((CheckBox)gvrSelUser.FindControl("ckEditUser")).Checked = hdfEditSelAllState.Value == "0";
            }
        }

        // Re-shows the no-email warning if any row is disabled.
        CheckSelectedUsersWithoutEmail();
    }

    /// <summary>
    /// event handler for Initiate Wireless Deployment button
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnEditInit_Click(object sender, EventArgs e)
    {
        // Deployment stops before saving anything when the logged-in administrator has no e-mail
        // address.
        EmailAccess emailAccess = this.CreateEmailAccess();
        if (!emailAccess.IsEmailAddressDefinedForLoggedInUser())
        {
            // The warning shows and nothing is saved.
            lblEditMsgEx.Visible = true;
            lblEditMsgEx.Text = "*" + m_StrResMgr.GetString(-1, "MSG_MOB_INIT_NO_EMAIL");
            lblEditMsgEx.ForeColor = System.Drawing.Color.Red;
            return;
        }

        //update Max Mobile Sync URL
        UpdateMobileSettingValue(MaxMobileSyncUrl, processDeployURL(txtEditSyncUrl.Text));

        //update Max Mobile Users
        UpdateMobileLicenses();

        //update email display
        bool isUserEmailSent = false;
        // The grid rows still come from the previous binding, so ticked rows are the users chosen
        // for deployment. A user ticked but not licensed because of the null check still gets a
        // deployment call.
        foreach (GridViewRow gvrSelUser in gdvEditSelUsers.Rows)
        {
            // Only ticked rows are sent a deployment.
            if (((CheckBox)gvrSelUser.FindControl("ckEditUser")).Checked)
            {
                string userKey = ((HiddenField)gvrSelUser.FindControl("hdfEditUserKey")).Value;
                // Each ticked user gets one deployment call and one timestamp.
                InitiateWirelessDeployment(userKey);
                isUserEmailSent = true;
            }
        }
        
        //refresh User Sync Table
        m_UserSyncTable = CreateUserSyncTable();
        // The table is rebuilt after deployment, so the dates shown come from storage.
        Session[SessionVar_UserSyncTable] = m_UserSyncTable;

        // The panels are refreshed before the result message is set.
        ViewPage_Init();
        EditPage_Init();
        UpdateMaxMobileLicenseInformation();

        // The message is set last so that the init calls above cannot hide it.
        lblEditMsgEx.Visible = true;
        if (isUserEmailSent)
        {
            lblEditMsgEx.Text = m_StrResMgr.GetString(-1, "MSG_MOB_INIT_CONFIRM");
            // Color.Empty drops the red used by the warnings, so the confirmation uses the default
            // color.
            lblEditMsgEx.ForeColor = System.Drawing.Color.Empty;
        }
        else
        {
            // Shown when no row was ticked, even though the URL and licenses were already saved.
            lblEditMsgEx.Text = "*" + m_StrResMgr.GetString(-1, "MSG_MOB_INIT_NOUSERS");
            lblEditMsgEx.ForeColor = System.Drawing.Color.Red;
        }
    }

    #endregion

    #region AdvancedSettinPage

    /// <summary>
    /// this function inits the advanced setting page
    /// </summary>
    private void AdvSettingPage_Init()
    {
        //Blackberry Gateway Settings
        txtAdvGwName.Text = GetMobileSettingValue(MaxMobileWapGatewayAPN);
        // The gateway-name box uses MaxMobileWapGatewayAPN. The other four boxes use the key
        // matching their label.
        txtAdvGwIP.Text = GetMobileSettingValue(MaxMobileWapGatewayIP);
        // Read as a string; no numeric check is done.
        txtAdvGwPort.Text = GetMobileSettingValue(MaxMobileWapGatewayPort);
        // The APN user name and password use the username and password keys.
        txtAdvApnName.Text = GetMobileSettingValue(MaxMobileWapUserName);
        // The stored password is placed back into the text box as plain text.
        txtAdvApnPwd.Text = GetMobileSettingValue(MaxMobileWapPassword);
    }

    /// <summary>
    /// Saves all five values as typed, with no validation, and returns to the editor.
    /// </summary>
    protected void btnAdvOK_Click(object sender, EventArgs e)
    {
        //Blackberry Gateway Settings
        UpdateMobileSettingValue(MaxMobileWapGatewayAPN, txtAdvGwName.Text);
        // Saved with the same upsert as the sync URL.
        UpdateMobileSettingValue(MaxMobileWapGatewayIP, txtAdvGwIP.Text);
        // The port is stored as the text typed in.
        UpdateMobileSettingValue(MaxMobileWapGatewayPort, txtAdvGwPort.Text);
        // The user name is stored as the text typed in.
        UpdateMobileSettingValue(MaxMobileWapUserName, txtAdvApnName.Text);
        // The password is stored as typed.
        UpdateMobileSettingValue(MaxMobileWapPassword, txtAdvApnPwd.Text);

        // Returns to the edit panel.
        mtvPages.SetActiveView(vueEditPage);
        // A single space clears the subtitle that btnEditAdvSet_Click set.
        SectionSubTitle.Text = " ";
    }

    /// <summary>
    /// Discards typed values by reloading all five settings from storage.
    /// </summary>
    protected void btnAdvCancel_Click(object sender, EventArgs e)
    {
        // Returns to the edit panel.
        mtvPages.SetActiveView(vueEditPage);
        // Clears the subtitle the same way btnAdvOK_Click does.
        SectionSubTitle.Text = " ";

        // Reloading the values here means reopening the panel shows the saved values, not the
        // discarded ones.
        AdvSettingPage_Init();
    }

    #endregion

}
