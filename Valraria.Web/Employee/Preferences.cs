namespace Valraria.Employee
{
    using Valraria.Data;
    using System;
    using System.Collections;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.WebControls;

    /// <summary>
    /// Key names stored in the config settings table; the values here are the stored keys and can
    /// differ from the constant names.
    /// </summary>
    public class PreferenceNames
    {
        public struct Calendar
        {
            public const string WorkingHourStart = "WorkingHour_Start";
            public const string WorkingHourEnd = "WorkingHour_End";
        }

        // Summary:
        //     4.6 - Record of integer type. Non-zero value indicates the "My Work" treeview
        //     is displayed in Classic Employee Portal, when the user logs in, and zero
        //     means that the treeview is not displayed. Stored as the Integer value.
        public const string ShowTreeView              = "bShowTreeView";

        // Summary:
        //     4.6 - Record of integer type. Non-zero value indicates that the application
        //     is to carry forward all search condition to next record browsing within
        //     the Record Detail View, and zero...vice versa. Stored as the Integer value.
        public const string CarryForward              = "CarryForward";

        // Summary:
        //     4.6 - Record of integer type. Value indicates the default number of records
        //     displayed in the Grid View. Stored as the Integer value, and by default
        //     this setting is recorded in the key, DefaultRecordsPerPage.
        public const string GridSize                  = "DefaultRecordsPerPage";

        // Summary:
        //     4.6 - Record of integer type. Value indicates whether to show inactive UDF
        //     labels or not with data display. Non-zero value indicates inactive labels
        //     are displayed, and zero...vice versa. Stored as the Integer value.
        public const string DisplayInactiveUDFs       = "DisplayInactiveUDFs";

        // Summary:
        //     4.6 - Record of integer type. Value indicates whether to show UDF labels
        //     with no data or not in the Record Detail View. Non-zero value indicates
        //     blank labels are displayed, and zero...vice versa. Stored as the Integer
        //     value.
        public const string DisplayBlankUDFs          = "DisplayBlankUDFs";

        // Summary:
        //     4.6 SP1 - Record of integer type. Value indicates the maximum number of
        //     records returned by a query, if the query has no "top" defined. Stored
        //     as the Integer value, and by default this setting is set to zero, meaning
        //     unlimited query results.
        public const string MaximumRecordsReturned    = "MaximumRecordsReturned";

        // Summary:
        //     4.6 SP1 - Record of integer type. Value indicates the preferred view of
        //     the Phone List. Non-zero value indicates the "Multi-Line list" is displayed,
        //     and zero indicates the "Line-Separated list" is displayed. Stored as the
        //     Integer value.
        public const string PhoneListPreferredView    = "PhoneListPreference";

        public const string SearchAllMulti = "SearchAllMulti";

        public const string CheckABSizeOnLogin        = "CheckDBSizeOnLogin";

        // Summary:
        //     4.6 SP3 - Record of integer type. Value indicates if all notes entered
        //     into Valraria Enterprise must be checked for spelling or not. Non-zero
        //     value indicates spell checking is done to notes, and zero tells the application
        //     not to do that.
        public const string AlwaysSpellCheck          = "AutoSpellCheckOn";
    }

    /// <summary>
    /// One preference editor entry; the constructor used must match the choice type, YesNo needing
    /// a boolean type and all others not.
    /// </summary>
    public class Preference
    {
        private string defaultValue;
        public string LabelText;
        public PreferenceBooleanType BooleanType;
        public PreferenceChoiceType ChoiceType;
        public ArrayList Choices;
        public PreferenceType Type;

        public Preference(PreferenceType type, PreferenceChoiceType choiceType)
        {
            if (choiceType == PreferenceChoiceType.YesNo)
            {
                throw new Exception("Invalid constructor used. Use the one with three parameters.");
            }
            this.Type = type;
            this.ChoiceType = choiceType;
            this.BooleanType = PreferenceBooleanType.None;
            this.Choices = new ArrayList();
        }

        public Preference(PreferenceType type, PreferenceChoiceType choiceType, PreferenceBooleanType booleanType)
        {
            if (choiceType != PreferenceChoiceType.YesNo)
            {
                throw new Exception("Invalid constructor used. Use the one with two parameters.");
            }
            this.Type = type;
            this.ChoiceType = choiceType;
            this.BooleanType = booleanType;
            this.Choices = new ArrayList();
        }

        public void AddChoice(string Text, string Value)
        {
            this.Choices.Add(new ListItem(Text, Value));
        }

        /// <summary>
        /// Marks the choice whose value equals the default as selected; the same ListItem objects
        /// are reused, so a Selected flag set here stays on them.
        /// </summary>
        public DropDownList CreateDropDown(string id)
        {
            DropDownList list = new DropDownList();
            list.ID = id;
            for (int i = 0; i < this.Choices.Count; i++)
            {
                ListItem item = (ListItem)this.Choices[i];
                if (this.defaultValue == item.Value)
                {
                    item.Selected = true;
                }
                list.Items.Add(item);
            }
            list.CssClass = "toolbar_text";
            return list;
        }

        // Summary:
        //     Creates a row with two cells, the first holding the label.
        //
        // Returns:
        //     The new row.
        public TableRow CreateRowWithLabel()
        {
            // Two half-width cells; the second is left empty for the caller's input control.
            TableRow row = new TableRow();
            row.Cells.Add(new TableCell());
            row.Cells.Add(new TableCell());
            row.Cells[0].Width = Unit.Percentage(50.0);
            row.Cells[1].Width = Unit.Percentage(50.0);
            row.Cells[0].HorizontalAlign = HorizontalAlign.Left;
            row.Cells[1].HorizontalAlign = HorizontalAlign.Left;
            row.Cells[0].Controls.Add(this.CreateLabel());
            return row;
        }

        public void SetDefaultValue(string DefaultValue)
        {
            this.defaultValue = DefaultValue;
        }

        public RadioButtonList CreateRadioButtons(string id, bool bStringValues, String aYes, String aNo)
        {
            RadioButtonList list = new RadioButtonList();
            list.ID = id;
            // Yes/No choices are filled only on the first call, so later calls keep the first
            // call's texts and value style ("Yes"/"No" or "1"/"0").
            if (this.Choices.Count == 0)
            {
                if (bStringValues == true)
                {
                    this.Choices.Add(new ListItem(aYes, "Yes"));
                    this.Choices.Add(new ListItem(aNo, "No"));
                }
                else
                {
                    this.Choices.Add(new ListItem(aYes, "1"));
                    this.Choices.Add(new ListItem(aNo, "0"));
                }
            }
            for (int i = 0; i < this.Choices.Count; i++)
            {
                ListItem item = (ListItem)this.Choices[i];
                if (defaultValue == item.Value)
                {
                    item.Selected = true;
                }
                list.Items.Add(item);
            }
            list.RepeatDirection = RepeatDirection.Horizontal;
            list.CssClass = "toolbar_text";
            return list;
        }

        public Label CreateLabel()
        {
            Label label = new Label();
            // Adds a trailing colon unless the text already ends with one; LabelText must not be
            // null.
            label.Text = this.LabelText + (this.LabelText.Trim().EndsWith(":") ? "" : ":");
            label.CssClass = "toolbar_text";
            return label;
        }

        public CheckBox CreateCheckBox(string id)
        {
            CheckBox box = new CheckBox();
            box.ID = id;
            // Checked only when the default is "yes" in any case; a null default throws here.
            if (this.defaultValue.ToUpperInvariant() == "YES")
            {
                box.Checked = true;
            }
            else
            {
                box.Checked = false;
            }
            return box;
        }
    }

    /// <summary>
    /// Per-user preference settings cached in the session under one key and read from or saved to
    /// the config settings store.
    /// </summary>
    public class Preferences
    {
        public const string KeyCode_Preferences = "Preferences";
        private const string sessionID = "__prefs__";
        private ArrayList Settings;
        private Page Page;
        private string UserID;
        private string m_sKeyCode;
        private string m_CurrentApplicationCode;

        public Preferences(Page page)
        {
            Page = page;
            Settings = new ArrayList();
            m_sKeyCode = Preferences.KeyCode_Preferences;
            m_CurrentApplicationCode = "MA_EMPLOYEE";
        }

        public Preferences(Page page, string KeyCode)
        {
            Page = page;
            Settings = new ArrayList();
            m_sKeyCode = KeyCode;
            m_CurrentApplicationCode = "MA_EMPLOYEE";
        }

        public void LoadFromSession()
        {
            Load(null, null, null, false);
        }

        /// <summary>
        /// Without a user, the logged-in user is taken from the session, which must then hold one.
        /// A cached list is used as is unless ForceDBRead is set, and the database is read only
        /// when both Master and LoginString are given.
        /// </summary>
        public void Load(AddressBookMaster Master, string LoginString, User user, bool ForceDBRead)
        {
            if (user != null)
            {
                UserID = user.UserId.Value;
            }
            else
            {
                UserID = ((User)Page.Session["loggedInUser"]).UserId.Value;
            }
            if (Page.Session["__prefs__"] != null)
            {
                Settings = (ArrayList)Page.Session["__prefs__"];
                if (!ForceDBRead)
                {
                    return;
                }
            }
            if ((Master != null) && (LoginString != null))
            {
                // Reads this user's spell-check setting for the AMGR application, plus settings
                // under this key code with an empty or the current application code.
                string Query = Search.OR(Search.AND(Search.AND(Search.EQ("TaskCode", UserID), Search.EQ("KeyCode", "AutoSpellCheckOn")), Search.EQ("ApplicationCode", "AMGR")),
                Search.AND(Search.AND(Search.EQ("TaskCode", UserID), Search.EQ("KeyCode", m_sKeyCode)), Search.OR(Search.EQ("ApplicationCode", ""), Search.EQ("ApplicationCode", m_CurrentApplicationCode))));
                ConfigSettingAccess access = Master.CreateConfigSettingAccess(LoginString);
                ConfigSettingList list = access.ReadList(Query);
                foreach (ConfigSetting setting in list)
                {
                    // Rows already in the list, matched on application, task, key and subkey, take
                    // the new values in place, so a forced reread does not add duplicates.
                    ConfigSetting setting2 = NoDupes(setting);
                    if (setting2 == null)
                    {
                        Settings.Add(setting);
                    }
                    else
                    {
                        setting2.IntegerValue.Value = setting.IntegerValue.Value;
                        setting2.StringValue.Value = setting.StringValue.Value;
                    }
                }
                StoreSettingsInSession();
            }
        }

        /// <summary>
        /// Returns the existing setting with the same four codes, or null when there is none.
        /// </summary>
        private ConfigSetting NoDupes(ConfigSetting NewSetting)
        {
            foreach (ConfigSetting setting in Settings)
            {
                if ((setting.ApplicationCode.Value == NewSetting.ApplicationCode.Value) && (setting.TaskCode.Value == NewSetting.TaskCode.Value) && (setting.KeyCode.Value == NewSetting.KeyCode.Value) && (setting.SubKeyCode.Value == NewSetting.SubKeyCode.Value))
                {
                    return setting;
                }
            }
            return null;
        }

        /// <summary>
        /// Each setting is tried as an update first and inserted if the update throws; an insert
        /// failure reports the update's error message.
        /// </summary>
        public void Save(AddressBookMaster Master, string LoginString)
        {
            try
            {
                ConfigSettingAccess access = Master.CreateConfigSettingAccess(LoginString);
                for (int i = 0; i < this.Settings.Count; i++)
                {
                    ConfigSetting setting = (ConfigSetting)this.Settings[i];
                    try
                    {
                        access.Update(setting);
                        continue;
                    }
                    catch (Exception exception)
                    {
                        try
                        {
                            access.Insert(setting);
                            continue;
                        }
                        catch (Exception)
                        {
                            throw new Exception("Unable to insert a preference setting (KeyCode: " + setting.KeyCode.Value + "). " + exception.Message);
                        }
                    }
                }
                // The session is refreshed only after every setting has been written.
                this.StoreSettingsInSession();
            }
            catch (Exception exception)
            {
                throw new Exception("Preferences::Save exception: " + exception.Message);
            }
        }

        #region setSetting_getSetting

        private int getSettingIndex(string settingKey)
        {
            return getSettingIndex(null, settingKey);
        }

        /// <summary>
        /// The subkey names a setting, falling back to the key code when the subkey is empty. A
        /// null appCode matches any application and returns the first hit.
        /// </summary>
        private int getSettingIndex(string appCode, string settingKey)
        {
            for (int i = 0; i < Settings.Count; i++)
            {
                ConfigSetting setting = (ConfigSetting)Settings[i];
                string key = setting.SubKeyCode.Value;
                if (key == "")
                    key = setting.KeyCode.Value;
                if (appCode == null) 
                {
                    if (key == settingKey)
                        return i;
                }                
                else
                {
                    if (key == settingKey && setting.ApplicationCode.Value == appCode)
                        return i;                    
                }
            }
            return -1;
        }

        public ConfigSetting GetSetting(string settingKey)
        {
            int index;
            if ((index = getSettingIndex(settingKey)) != -1) 
                return (ConfigSetting)Settings[index];
            return null;
        }

        public ConfigSetting GetSetting(string appCode, string settingKey)
        {
            int index;
            if ((index = getSettingIndex(appCode, settingKey)) != -1)
                return (ConfigSetting)Settings[index];
            return null;
        }

        public ConfigSetting SetSetting(string settingKey, int intValue) 
        {
            return SetSetting(m_CurrentApplicationCode, settingKey, intValue);
        }

        /// <summary>
        /// The lookup ignores appCode, so an existing setting with this key under another
        /// application is changed instead of a new one being made.
        /// </summary>
        public ConfigSetting SetSetting(string appCode, string settingKey, int intValue) 
        {
            int index;
            ConfigSetting s;
            if ((index = getSettingIndex(settingKey)) != -1)
            {
                s = (ConfigSetting)Settings[index];
                s.IntegerValue.Value = intValue;
            }
            else
            {
                s = NewSetting(appCode, settingKey, intValue);
            }
            // Changes are stored only in the session until Save writes them to the database.
            StoreSettingsInSession();
            return s;
        }

        public ConfigSetting SetSetting(string settingKey, string stringValue)
        {
            return SetSetting(m_CurrentApplicationCode, settingKey, stringValue);
        }

        public ConfigSetting SetSetting(string appCode, string settingKey, string stringValue)
        {
            int index;
            ConfigSetting s;
            if ((index = getSettingIndex(settingKey)) != -1)
            {                
                s = (ConfigSetting)Settings[index];
                s.StringValue.Value = stringValue;
            }
            else
            {
                s = NewSetting(appCode, settingKey, stringValue);
            }
            StoreSettingsInSession();
            return s;
        }

        /// <summary>
        /// Looks up by name only, so the change goes to the first setting with that name, which may
        /// not be the setting passed in.
        /// </summary>
        public ConfigSetting SetSetting(ConfigSetting setting, int intValue)
        {
            string key = setting.SubKeyCode.Value;
            if (key == "")
                key = setting.KeyCode.Value;
            return SetSetting(key, intValue);
        }

        public ConfigSetting SetSetting(ConfigSetting setting, string stringValue)
        {
            string key = setting.SubKeyCode.Value;
            if (key == "")
                key = setting.KeyCode.Value;
            return SetSetting(key, stringValue);
        }

        private ConfigSetting NewSetting(string appCode, string settingKey, int intValue)
        {
            ConfigSetting setting = new ConfigSetting();
            setting.ApplicationCode.Value = appCode;
            setting.SubKeyCode.Value = settingKey;
            setting.KeyCode.Value = m_sKeyCode;
            setting.TaskCode.Value = UserID;
            setting.IntegerValue.Value = intValue;
            setting.StringValue.Value = "";
            Settings.Add(setting);
            return setting;
        }

        private ConfigSetting NewSetting(string appCode, string settingKey, string stringValue)
        {
            ConfigSetting setting = new ConfigSetting();
            setting.ApplicationCode.Value = appCode;
            setting.SubKeyCode.Value = settingKey;
            setting.KeyCode.Value = m_sKeyCode;
            // An empty task code is used when no user has been loaded yet; the integer version
            // stores UserID as is.
            setting.TaskCode.Value = UserID == null? "": UserID;
            setting.StringValue.Value = stringValue;
            Settings.Add(setting);
            return setting;
        }
        #endregion

        private void StoreSettingsInSession()
        {
            // Session.Add replaces an existing entry, so the session always holds this instance's
            // list.
            Page.Session.Add(sessionID, Settings);
        }
    }
}
