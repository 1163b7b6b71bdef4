/*
 * Runs the personal preferences dialog: it checks the login, builds the preference controls from
 * stored settings, and on Save writes the posted values back and closes the window. OnInit fills
 * the captions from the session's string resource manager before Page_Load runs. On the first
 * request, Page_Load takes a snapshot of the email column width and builds the preference rows.
 * Save and Cancel both end by registering a call to window_close with "1" when something changed
 * and "0" otherwise. The icon bar lists and their activation flag are passed through Session keys
 * shared with the icon bar dialog.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using System.Text;

using Valraria.Data;
using Valraria.Administrator;
using Valraria.Web;



namespace Valraria.Employee.Dialogs.Preferences
{
    /// <summary>
    /// Code-behind page. Its controls are declared as protected fields, and its per-request
    /// data-access objects are created from Session objects in Page_Load.
    /// </summary>
    public class Preferences : System.Web.UI.Page
    {
        protected HtmlGenericControl pageTitle;
        protected Panel panelExpiredSession;
        protected TableCell tcPref;
        protected Table Table1;
        protected Label lblDispUsersByGroups;
        protected CheckBox cbDispUsersByGroups;
        protected CheckBoxList cbListGroup1;
        protected CheckBoxList cbListGroup2;
        protected HtmlTable table2;
        protected Button btnIconBarProperties;
        protected Label lblTmHeader;
        protected Label lblTmLabel;
        protected DropDownList ddlTimezone;
        protected CheckBox ckTmAdjustDTS;
        protected Button btnOtherPrefs;
        protected Button btnPassword;
        protected Button btnSave;
        protected Button btnCancelSave;
        protected Panel formPanel;
        protected HtmlForm Form1;

        /// <summary>
        /// Filled from the string resource manager in SetInterfaceStrings during OnInit; they stay
        /// empty if that lookup never runs.
        /// </summary>
        protected string interfaceStringDialogTitle = String.Empty;
        protected string interfaceStringSessionTimeout = String.Empty;
        protected string interfaceStringSessionExpired = String.Empty;
        protected string interfaceStringExpireReason = String.Empty;

        /// <summary>
        /// First set by the login check, then replaced by the "loginString" Session value. That
        /// value is what every data-access object on this page is created with.
        /// </summary>
        private string LoginString = String.Empty;
        /// <summary>
        /// These four objects are rebuilt on each request in Page_Load from the "maxAb" and
        /// "loggedInUser" Session entries. Event handlers rely on Page_Load having set them.
        /// </summary>
        private AddressBookMaster abMaster;
        private AbEntryAccess abAccess;
        private Valraria.Data.UserAccess m_UserAccess;
        private User currentUser;
        private ConfigSettingAccess cfgAccess;

        private Valraria.Administrator.StrResourceMgr m_StrResMgr;

        #region App Context
        /// <summary>
        /// Typed view of the request's profile, cast from Context.Profile.
        /// </summary>
        protected System.Web.Profile.DefaultProfile Profile {
          get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
        }

        protected ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)Context.ApplicationInstance; }
        }
        #endregion

        /// <summary>
        /// Runs in OnInit, before Page_Load, so it reads Session directly and does not go through
        /// the login check. It also caches m_StrResMgr, which DisplayPreferences uses later for its
        /// labels.
        /// </summary>
        private void SetInterfaceStrings()
        {
             m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
             interfaceStringSessionTimeout = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_TIME_OUT");
             interfaceStringSessionExpired = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_EXPIRED");
             interfaceStringExpireReason = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_EXPIRED_REASON");

             btnPassword.Text = m_StrResMgr.GetString(-1, "GEN_PREF_PSWD");
             btnOtherPrefs.Text = m_StrResMgr.GetString(-1, "GEN_PREF_OTHERPREFS");

             btnSave.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_SAVE");
             btnCancelSave.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");

             pageTitle.InnerText = m_StrResMgr.GetString(-1, "GEN_PREF_PERSONAL");
             tcPref.Text = m_StrResMgr.GetString(-1, "GEN_PREF_TAB");
             lblTmHeader.Text = m_StrResMgr.GetString(-1, "GEN_PREF_DLG_TIMEZONE");
             lblTmLabel.Text = m_StrResMgr.GetFieldLabel(-1, "GEN_TimeZone");
             ckTmAdjustDTS.Text = m_StrResMgr.GetString(-1, "MSG_AutoAdjustDTS");
        }

        /// <summary>
        /// Runs before the Save and Cancel click handlers, so those handlers see the fields set
        /// here.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            //Clear cache when user press back button to view this page from other page
            Response.Cache.SetCacheability(HttpCacheability.NoCache);

            // If CheckLogin throws, the expired-session panel is shown in place of the form. The
            // method then returns before any Session value is cast.
            try
            {
                LoginString = UserAccess.CheckLogin(this);
            }
            catch
            {
                panelExpiredSession.Visible = true;
                formPanel.Visible = false;
                return;
            }

            // These casts assume the login check succeeded, so the Session entries are present.
            currentUser = (User)Session["loggedInUser"];
            abMaster = (AddressBookMaster)Session["maxAb"];
            LoginString = Session["loginString"].ToString();
            abAccess = abMaster.CreateAbEntryAccess(LoginString);
            m_UserAccess = abMaster.CreateUserAccess(LoginString);

            // The controls are built only on the first request. On postback, btnSave_Click reads
            // the built fields back from Request by the names given to them in DisplayPreferences.
            if (!IsPostBack)
            {
                // get email list column width from db. save in viewstate
                ViewState["EmailColWidth"] = GetEmailColWidth();

                // set up button to open dialog on server side
                btnPassword.Attributes.Add("onclick", "return ChangePassword()");
                // Each onclick returns the script function's result, so the browser posts back
                // only when that function does not return false.
                btnOtherPrefs.Attributes.Add("onclick", "return OtherPreferencesDlg()");

                // The email width snapshot above is stored before this call, so a failure inside
                // DisplayPreferences does not lose it.
                DisplayPreferences();
            }
        }

        /// <summary>
        /// Builds one table row per preference and fills the grouping and time zone controls. Any
        /// exception stops the build and its full text is shown in an alert. Rows added before the
        /// failure stay on the page.
        /// </summary>
        private void DisplayPreferences()
        {
            try
            {
                //create arrays for open sections
                ArrayList iconBarHidden = new ArrayList();
                ArrayList iconBarOrder = new ArrayList();

                //call function to retrieve saved user settings for iconbar
                IconBarSections.GetIconBarUserSettings(this, currentUser, ref iconBarOrder, ref iconBarHidden);

                // Hands the stored icon bar order and hidden lists to the icon bar dialog through
                // Session. The activation flag starts at "false", so btnSave_Click skips saving
                // the icon bar unless the flag is changed to "true" in the meantime.
                Session["iconBarPropertyToSave_Order"] = iconBarOrder;
                Session["iconBarPropertyToSave_Hidden"] = iconBarHidden;
                Session["iconBarPropertyToSave_DialogActivated"] = "false";

                // get user preferences
                Valraria.Employee.Preferences pref = new Valraria.Employee.Preferences(this);
                // Loads the user's current settings. Each GetSetting below returns null when a key
                // has never been saved, and that null selects the hard-coded default.
                pref.Load(abMaster, LoginString, currentUser, true);

                //=== iconbar ====
                btnIconBarProperties.Text = m_StrResMgr.GetString(-1,"GEN_CUSTOMIZE_ICONBAR");
                // The icon bar dialog is opened on the client; this button only carries the script
                // hook.
                btnIconBarProperties.Attributes.Add("onclick", "return OpenIconBarPropertiesDlg()");
                //===============

                // === size of return addr ==
                Preference p1 = new Preference(PreferenceType.String,
                                PreferenceChoiceType.MultipleChoice);
                p1.LabelText = m_StrResMgr.GetString(-1,"GEN_PREF_MAX_RETURN");

                // If "MaximumRecordsReturned" has no stored value, "500" is preselected; otherwise
                // the stored string is used as it is.
                if (pref.GetSetting("MaximumRecordsReturned") == null)
                    p1.SetDefaultValue("500");  // default
                else
                    p1.SetDefaultValue(pref.GetSetting("MaximumRecordsReturned").StringValue.Value);

                // The value and the text of each choice are the same number, so the posted
                // "maxRecToRead" value is saved directly as the setting string.
                p1.AddChoice("100", "100");
                p1.AddChoice("500", "500");
                p1.AddChoice("1000", "1000");
                p1.AddChoice("2000", "2000");

                // The input control goes into the second cell of the row that CreateRowWithLabel
                // returns.
                TableRow row = p1.CreateRowWithLabel();
                // "maxRecToRead" is the form field name that btnSave_Click reads back from
                // Request.
                row.Cells[1].Controls.Add(p1.CreateDropDown("maxRecToRead"));
                Table1.Rows.Add(row);

                //=== blank udfs ===
                string strAnswerYes = m_StrResMgr.GetString(-1, "GEN_PREF_OPTION_YES");
                string strAnswerNo  = m_StrResMgr.GetString(-1, "GEN_PREF_OPTION_NO");
                Preference p2 = new Preference(PreferenceType.String,
                                 PreferenceChoiceType.YesNo,
                                 PreferenceBooleanType.YesNo);
                p2.LabelText = m_StrResMgr.GetString(-1, "GEN_PREF_DISP_BLANK_UDF");

                // Defaults to "No". On save, only an exact posted "Yes" turns the blank-UDF
                // display flag on.
                if (pref.GetSetting("DisplayBlankUDFs") == null)
                    p2.SetDefaultValue("No");  // default
                else
                    p2.SetDefaultValue(pref.GetSetting("DisplayBlankUDFs").StringValue.Value);

                row = p2.CreateRowWithLabel();
                // The radio group is named "displayBlankUDFs". Its posted value is both stored as
                // the setting and compared with "Yes" in btnSave_Click.
                row.Cells[1].Controls.Add(p2.CreateRadioButtons ("displayBlankUDFs", true, strAnswerYes, strAnswerNo));
                Table1.Rows.Add(row);

                //=== multi-select ===
                Preference p3 = new Preference(PreferenceType.String,
                                 PreferenceChoiceType.YesNo,
                                 PreferenceBooleanType.YesNo);
                p3.LabelText = m_StrResMgr.GetString(-1, "GEN_PREF_ALLOW_MULTI_SEL");

                // Same pattern as the blank-UDF row, defaulting to "No".
                if (pref.GetSetting("SearchAllMulti") == null)
                    p3.SetDefaultValue("No");  // default
                else
                    p3.SetDefaultValue(pref.GetSetting("SearchAllMulti").StringValue.Value);

                row = p3.CreateRowWithLabel();
                row.Cells[1].Controls.Add(p3.CreateRadioButtons ("searchAllMulti", true, strAnswerYes, strAnswerNo));
                Table1.Rows.Add(row);

                //=== ask addrbook startup ===
                Preference p4 = new Preference(PreferenceType.String,
                                 PreferenceChoiceType.EnableDisable);
                // The checkbox shows the inverse of whether a default startup view is stored. With
                // no view stored it is checked ("YES"); with a view stored it is unchecked ("NO").
                p4.LabelText = m_StrResMgr.GetString(-1, "GEN_PREF_ASK_AB_WHEN_START");

                // in settings, exists means not to show
                if (!abAccess.DefaultStartupViewExists())
                    p4.SetDefaultValue("YES");  // default
                else
                    p4.SetDefaultValue("NO");

                // Named "askAddressBookStartupListToView". btnSave_Click treats a posted "on" as
                // checked and a missing value as unchecked.
                row = p4.CreateRowWithLabel();
                row.Cells[1].Controls.Add(p4.CreateCheckBox("askAddressBookStartupListToView"));
                Table1.Rows.Add(row);

                //=== check database backup size on login ===
                if (abMaster.GetDatabaseType(LoginString) == DatabaseType.Pervasive) {
                    Preference p5 = new Preference(PreferenceType.String,
                        PreferenceChoiceType.EnableDisable);
                    p5.LabelText = m_StrResMgr.GetString(-1, "GEN_PREF_CHECK_ABSIZE_ON_LOGIN");

                    // This setting has an empty first key part and an integer value. A missing
                    // setting gives "YES", 1 gives "YES", and any other integer gives "NO".
                    if (pref.GetSetting("", "CheckDBSizeOnLogin") == null) {
                        p5.SetDefaultValue("YES");
                    }
                    else {
                        p5.SetDefaultValue(pref.GetSetting("", "CheckDBSizeOnLogin").IntegerValue.Value == 1 ? "YES" : "NO");
                    }

                    row = p5.CreateRowWithLabel();
                    row.Cells[1].Controls.Add(p5.CreateCheckBox("checkABSizeOnLogin"));
                    Table1.Rows.Add(row);
                }

                // ========== groups by ===============
                // display users by groups
                lblDispUsersByGroups.Text = m_StrResMgr.GetString(-1, "GEN_PREF_DISPUSERSBYGROUPS") + ":";
                // The item order matters. btnSave_Click maps index 0 to all users, 1 to disabled
                // users and 2 to departments, and maps the second list to divisions, security
                // groups and teams. Reordering these items would swap the saved keys.
                cbListGroup1.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_PREF_GRP_ALLUSERS"), "0"));
                cbListGroup1.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_PREF_GRP_DISABLEDUSERS"), "1"));
                cbListGroup1.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_PREF_GRP_DEPARTMENTS"), "2"));
                cbListGroup1.CellSpacing = 5;

                cbListGroup2.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_PREF_GRP_DIVISIONS"), "3"));
                cbListGroup2.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_PREF_GRP_SECURITYGROUPS"), "4"));
                cbListGroup2.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_PREF_GRP_TEAMS"), "5"));

                // Kept in the field so UpdateConfigSettingValue can use it later.
                cfgAccess = abMaster.CreateConfigSettingAccess(LoginString);
                cbListGroup2.CellSpacing = 4;

                MultiUserControlPreferences cfgPerferences = new MultiUserControlPreferences(Session);

                // Selects this user's "AMGR" rows whose KeyCode starts with "DisplayUsersBy".
                // btnSave_Click builds the same query, so both see the same set of rows.
                String strSearch = MxSearchString.MakeAND(MxSearchString.MakeEQ("ApplicationCode", "AMGR"),
                        MxSearchString.MakeEQ("TaskCode", currentUser.UserId.ToString()), MxSearchString.MakeLIKE("KeyCode", "DisplayUsersBy%"));

                ConfigSettingList cfgList = cfgAccess.ReadList(strSearch);

                // Every returned row is passed to all seven preference objects.
                foreach (ConfigSetting cfg in cfgList)
                {
                    cfgPerferences.DoGrouping.Load(cfg);
                    cfgPerferences.GroupByAllUsers.Load(cfg);
                    cfgPerferences.GroupByDepartments.Load(cfg);
                    cfgPerferences.GroupByDisabledUsers.Load(cfg);
                    cfgPerferences.GroupByDivisions.Load(cfg);
                    cfgPerferences.GroupBySecurityGroups.Load(cfg);
                    cfgPerferences.GroupByTeams.Load(cfg);
                }

                // With no stored rows, each checkbox takes whatever value
                // MultiUserControlPreferences starts with.
                cbDispUsersByGroups.Checked = cfgPerferences.DoGrouping.Value;
                cbListGroup1.Items[0].Selected = cfgPerferences.GroupByAllUsers.Value;
                cbListGroup1.Items[1].Selected = cfgPerferences.GroupByDisabledUsers.Value;
                cbListGroup1.Items[2].Selected = cfgPerferences.GroupByDepartments.Value;

                cbListGroup2.Items[0].Selected = cfgPerferences.GroupByDivisions.Value;
                cbListGroup2.Items[1].Selected = cfgPerferences.GroupBySecurityGroups.Value;
                cbListGroup2.Items[2].Selected = cfgPerferences.GroupByTeams.Value;

                // Timezone
                if (ddlTimezone.Items.Count == 0)
                {
                    Portal.Shared.TimeZoneHelper tzh = Portal.Shared.TimeZoneHelper.GetLoginUserTimeZoneHelper("loggedInUser");
                    foreach (TimeZoneInfo systemtimezone in TimeZoneInfo.GetSystemTimeZones())
                    {
                        ListItem tz = new ListItem(systemtimezone.DisplayName, systemtimezone.Id);
                        ddlTimezone.Items.Add(tz);
                        // The ids are compared case-insensitively, and the system zone matching
                        // the user's stored zone is preselected.
                        if (String.Compare(systemtimezone.Id, tzh.TimeZoneInfo.Id, true) == 0) {
                            tz.Selected = true;
                        }
                    }
                    // The daylight-saving checkbox reflects the user's stored setting.
                    ckTmAdjustDTS.Checked = tzh.AutoAdjustDaylightSavingTime;
                }
            }
            catch (Exception ex)
            {
                //message to user
                SessionVars.Alert(this, ex.ToString());
            }
        }

        /// <summary>
        /// read email list display column width
        /// </summary>
        /// <returns></returns>
        private int GetEmailColWidth()
        {
            // 130 is returned when no setting row exists or the read throws (as it does once the
            // session has ended), so both old and new reads fall back to the same value.
            int intOutWidth = 130;

            try
            {
                // Reads Session directly rather than the page fields, but still needs currentUser
                // from Page_Load for the TaskCode filter.
                AddressBookMaster m_abMaster = (AddressBookMaster)Session["maxAb"];
                string LoginString = Session["loginString"].ToString();
                ConfigSettingAccess settingAccess = m_abMaster.CreateConfigSettingAccess(LoginString);
                string strSearch = "";
                strSearch = MxSearchString.MakeAND(
                    MxSearchString.MakeEQ("TaskCode", currentUser.UserId.ToString()),
                    MxSearchString.MakeEQ("KeyCode", "EMAIL_FOLDER_COLUMN_WIDTH"));

                ConfigSettingList resultLst = settingAccess.ReadList(strSearch);

                // Only the first matching row is used. For example, with no row the result stays
                // 130, and with a stored 200 it returns 200.
                if (resultLst.Count > 0)
                {
                    ConfigSetting resultSetting = resultLst[0];
                    intOutWidth = resultSetting.IntegerValue.Value;
                }
            }
            catch (Exception)
            {}

            return intOutWidth;

        }

        /// <summary>
        /// SetInterfaceStrings runs before base.OnInit, so captions are set before later page
        /// events. The click handlers are attached here so they exist when postback events are
        /// raised.
        /// </summary>
        override protected void OnInit(EventArgs e)
        {
            // interface translation...
            SetInterfaceStrings();

            // required by the control server side designer
            InitializeComponent();
            base.OnInit(e);

            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.btnCancelSave.Click += new System.EventHandler(this.btnCancelSave_Click);
        }
        private void InitializeComponent() {
        }

        /// <summary>
        /// Saves every section in turn, then tells the opener whether to refresh. The result is "1"
        /// when icon bar, MWD, time zone or email width settings changed, and "0" otherwise.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // if server timeout
            if ((Session.IsNewSession)
                || (Session["loginString"] == null)
                || (Session["maxAb"] == null)) {

                // A new session or missing login data stops the save. Only the expired panel is
                // shown, and no close script is registered.
                panelExpiredSession.Visible = true;
                return;
            }

            // Becomes true only after icon bar settings are written without an exception. A failed
            // write is swallowed and leaves it false.
            bool bUpdated = false;
            // save iconbar properties
            // edit array order first
            if (Session["iconBarPropertyToSave_DialogActivated"] != null
                && Session["iconBarPropertyToSave_DialogActivated"].ToString().CompareTo("true") == 0) {

                try {
                    ArrayList hideData   = (ArrayList)Session["iconBarPropertyToSave_Hidden"];
                    ArrayList orderData = (ArrayList)Session["iconBarPropertyToSave_Order"];
                    IconBarSections.SetIconBarUserSettings(this, currentUser, orderData, hideData);
                    // and the displayed IconBarData must be cleared to make the view match the order
                    Session["IconBarData"] = null;
                    bUpdated = true;
                }
                catch (Exception) {
                }
            }
            // This class only reads the "MWDSettingAltered" flag; a value of "true" forces a "1"
            // result.
            bool bMWDSettingModified = false;
            if (Session["MWDSettingAltered"] != null
                 && Session["MWDSettingAltered"].ToString().CompareTo("true") == 0)
            {
                bMWDSettingModified = true;
            }
            // save general application settings
            Valraria.Employee.Preferences pref = new Valraria.Employee.Preferences(this);
            // Reloads the stored settings so that saving writes the existing keys together with
            // the changed ones.
            pref.Load(abMaster, LoginString, currentUser, true);

            // The posted strings are stored as they arrive. The blank-UDF flag is true only for an
            // exact "Yes".
            MaxData.SetShowBlankUdfsFlag(this, Request["displayBlankUDFs"] == "Yes");
            pref.SetSetting("MaximumRecordsReturned", Request["maxRecToRead"]);
            pref.SetSetting("DisplayBlankUDFs", Request["displayBlankUDFs"]);
            pref.SetSetting("SearchAllMulti", Request["SearchAllMulti"]);

            // A checked box posts "on". Clearing the stored view makes the startup prompt appear,
            // which matches how DisplayPreferences reads it.
            string strValue = Request["askAddressBookStartupListToView"];
            if (strValue == "on")
            {
                abAccess.ClearDefaultStartupView();
            }
            else
            {
                // When the box is unchecked and no view is stored, an empty list is stored.
                // DefaultStartupViewExists then reports a view, so the box shows unchecked next
                // time.
                if (abAccess.ReadDefaultStartupView() == "")
                    abAccess.SetDefaultStartupViewEmptyList();
            }

            // check database backup size on login
            if (abMaster.GetDatabaseType(LoginString) == DatabaseType.Pervasive) {
                // Stores 1 when the box is checked and 0 otherwise. DisplayPreferences reads 1
                // back as "YES".
                pref.SetSetting("", "CheckDBSizeOnLogin",
                        Request["checkABSizeOnLogin"] == "on" ? 1 : 0);
            }

            // save static data to database
            pref.Save(abMaster, LoginString);

            // A new UserAccess is created here, and currentUser is written back through it.
            Valraria.Data.UserAccess userAccess = abMaster.CreateUserAccess(LoginString);
            userAccess.Update(currentUser);

            cfgAccess = abMaster.CreateConfigSettingAccess(LoginString);

            // save display users by group
            MultiUserControlPreferences cfgPerferences
                = new MultiUserControlPreferences(Session);
            string strSearch = MxSearchString.MakeAND(MxSearchString.MakeEQ("ApplicationCode", "AMGR"),
                   MxSearchString.MakeEQ("TaskCode", currentUser.UserId.ToString()), MxSearchString.MakeLIKE("KeyCode", "DisplayUsersBy%"));

            // With no rows yet, all seven keys are inserted. Otherwise only the rows that exist
            // are updated, so a key with no row gets none on this path.
            ConfigSettingList cfgList = cfgAccess.ReadList(strSearch);
            if (cfgList.Count <= 0)
            {
                InsertNewDispUserConfigSetting(cfgAccess, "DisplayUsersByGroups", cbDispUsersByGroups.Checked);
                InsertNewDispUserConfigSetting(cfgAccess, "DisplayUsersByAllUsers", cbListGroup1.Items[0].Selected);
                InsertNewDispUserConfigSetting(cfgAccess, "DisplayUsersByDisabled", cbListGroup1.Items[1].Selected);
                InsertNewDispUserConfigSetting(cfgAccess, "DisplayUsersByDep", cbListGroup1.Items[2].Selected);

                InsertNewDispUserConfigSetting(cfgAccess, "DisplayUsersByDiv", cbListGroup2.Items[0].Selected);
                InsertNewDispUserConfigSetting(cfgAccess, "DisplayUsersBySecGroups", cbListGroup2.Items[1].Selected);
                InsertNewDispUserConfigSetting(cfgAccess, "DisplayUsersByTeams", cbListGroup2.Items[2].Selected);
            }
            else
            {
                foreach (ConfigSetting cfgSetting in cfgList)
                {
                    if (cfgSetting.KeyCode.Value.Equals("DisplayUsersByGroups"))
                    {
                        UpdateConfigSettingValue(cfgSetting, cbDispUsersByGroups.Checked);
                        cfgPerferences.DoGrouping.Load(cfgSetting);
                    }
                    else if (cfgSetting.KeyCode.Value.Equals("DisplayUsersByAllUsers"))
                    {
                        UpdateConfigSettingValue(cfgSetting, cbListGroup1.Items[0].Selected);
                        cfgPerferences.GroupByAllUsers.Load(cfgSetting);

                    }
                    else if (cfgSetting.KeyCode.Value.Equals("DisplayUsersByDisabled"))
                    {
                        UpdateConfigSettingValue(cfgSetting, cbListGroup1.Items[1].Selected);
                        cfgPerferences.GroupByDisabledUsers.Load(cfgSetting);
                    }
                    else if (cfgSetting.KeyCode.Value.Equals("DisplayUsersByDep"))
                    {
                        UpdateConfigSettingValue(cfgSetting, cbListGroup1.Items[2].Selected);
                        cfgPerferences.GroupByDepartments.Load(cfgSetting);
                    }
                    else if (cfgSetting.KeyCode.Value.Equals("DisplayUsersByDiv"))
                    {
                        UpdateConfigSettingValue(cfgSetting, cbListGroup2.Items[0].Selected);
                        cfgPerferences.GroupByDivisions.Load(cfgSetting);
                    }
                    else if (cfgSetting.KeyCode.Value.Equals("DisplayUsersBySecGroups"))
                    {
                        UpdateConfigSettingValue(cfgSetting, cbListGroup2.Items[1].Selected);
                        cfgPerferences.GroupBySecurityGroups.Load(cfgSetting);
                    }
                    else if (cfgSetting.KeyCode.Value.Equals("DisplayUsersByTeams"))
                    {
                        UpdateConfigSettingValue(cfgSetting, cbListGroup2.Items[2].Selected);
                        cfgPerferences.GroupByTeams.Load(cfgSetting);
                    }
                }
                // Runs only on the update path, after each updated row has been loaded into
                // cfgPerferences. The insert path does not call it.
                cfgPerferences.Save();
            }

            // email list column width configurations are at small window, not on the pereference dialog's client page
            // here is just a check

            string retValue = "0";

            // timezone has been set.
            {
                // The comparison ignores case. A new zone id or a new daylight-saving choice is
                // written and forces "1".
                Portal.Shared.TimeZoneHelper tzh = Portal.Shared.TimeZoneHelper.GetLoginUserTimeZoneHelper("loggedInUser");
                if (String.Compare(tzh.TimeZoneInfo.Id, ddlTimezone.SelectedValue, true) != 0 || tzh.AutoAdjustDaylightSavingTime != ckTmAdjustDTS.Checked)
                {
                    tzh.UpdateTimeZoneInfo(m_UserAccess, ddlTimezone.SelectedValue, ckTmAdjustDTS.Checked);
                    retValue = "1";
                }
            }

            // An icon bar save or an MWD change also reports "1".
            if (bUpdated || bMWDSettingModified)
            {
                retValue = "1";
            }

            // The width is checked only when nothing else changed. For example, a snapshot of 130
            // against a current 180 gives "1".
            if (retValue != "1")
            {
                // check if email list column width has been modified
                int intWidth = GetEmailColWidth();
                int intOldwidth = Convert.ToInt32(ViewState["EmailColWidth"]);
                if (intWidth != intOldwidth)
                    retValue = "1";
            }

            // Registers a script block that calls window_close with the result.
            this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "closeme", "window_close(\"" + retValue + "\");", true);
        }

        /// <summary>
        /// Inserts one grouping row for the user under "AMGR", with flag and integer value set to 0
        /// and the choice stored as lowercase "yes" or "no".
        /// </summary>
        private void InsertNewDispUserConfigSetting(ConfigSettingAccess cfgAccess, string keyCode, bool bChecked)
        {
            ConfigSetting cfgSetting = new ConfigSetting();
            cfgSetting.ApplicationCode.Value = "AMGR";
            cfgSetting.TaskCode.Value = currentUser.UserId.ToString();
            cfgSetting.KeyCode.Value = keyCode;
            cfgSetting.Flag.Value = 0;
            cfgSetting.IntegerValue.Value = 0;
            cfgSetting.StringValue.Value = bChecked ? "yes" : "no";
            cfgAccess.Insert(cfgSetting);

        }

        /// <summary>
        /// Uses the cfgAccess field, which btnSave_Click sets before calling this; the value is
        /// stored as lowercase "yes" or "no".
        /// </summary>
        private void UpdateConfigSettingValue(ConfigSetting cfgSetting, bool bChecked)
        {
            cfgSetting.StringValue.Value = bChecked ? "yes" : "no";
            cfgAccess.Update(cfgSetting);
        }

        /// <summary>
        /// Nothing is saved. The dialog still reports "1" when the email column width changed since
        /// the first load, for example when it was adjusted in another window.
        /// </summary>
        private void btnCancelSave_Click(object sender, EventArgs e)
        {
            // check if email list column width has been modified
            string retValue = "0";

            int intWidth = GetEmailColWidth();
            int intOldwidth = Convert.ToInt32(ViewState["EmailColWidth"]);
            if (intWidth != intOldwidth)
                retValue = "1";

            this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "closeme", "window_close(\"" + retValue + "\");", true);
        }
    }
}
