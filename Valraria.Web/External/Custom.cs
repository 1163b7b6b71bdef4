using System;
using Valraria.Data;

namespace Valraria.External {
    /// <summary>
    /// Handles retrieval and processing of the main Udf Definitions from the UDF table
    /// </summary>
    public class UdfManager {
		#region Range of ID's for SDFs
		/// <summary>
		/// IDs from this start through UDFID_SDF_RANGE_END, both ends included, are treated as
		/// predefined by IsUdfPredefined, except for the five IDs listed below.
		/// </summary>
		public const int UDFID_SDF_RANGE_START = 55000;

		public const int UDFID_SDF_RANGE_END = 59999;

		public const int UDFID_EMAIL_ADDRESS = 58850;

		public const int UDFID_EMAIL_ADDRESS2= 58852;

		public const int UDFID_EMAIL_ADDRESS3 = 58853;
		
		public const int UDFID_WEB_SITE = 58851;

		public const int UDFID_MAX_EXCHANGE = 59900;
		#endregion

        /// <summary>
        /// The stored field name is upper-cased before comparing, but UdfFieldName is compared as
        /// given. Callers must pass the name in upper case, or no definition will match. The first
        /// match in list order wins, and null is returned when nothing matches.
        /// </summary>
        public static UdfDefinition GetUdfDefByName(UdfDefinitionList UdfDefList, string UdfFieldName)
        {
            foreach (UdfDefinition aUdf in UdfDefList)
                if (aUdf.FieldName.ToUpper().CompareTo(UdfFieldName) == 0)
                    return aUdf;
            
            return null;
        }

        /// <summary>
        /// The first definition whose TypeId equals ID wins. Null is returned when nothing matches.
        /// </summary>
        public static UdfDefinition GetUdfDefByID(UdfDefinitionList UdfDefList, int ID)
        {
            foreach (UdfDefinition aUdf in UdfDefList)
                if (aUdf.TypeId == ID)
                    return aUdf;
            
            return null;
        }

        /// <summary>
        /// Retrieves the simplified version of the UDF type from the definition which allows
        /// for easier comparison to the ConversionUdf class constants.
        /// e.g. MxType returns a type of ALPHANUMERIC_GLOBALLIST (5), which is a globallist, which
        /// at the same time is also an alphanumeric, so we then need to convert the globallist into an alpha,
        /// which the GetUdfType function returns as a 2.
        /// </summary>
        /// <param name="udfDef">The definition object from which the type will be retreived</param>
        /// <returns>integer representation of the type</returns>
        public static int GetUdfType(UdfDefinition udfDef){
            return udfDef.DataType;
        }

        /// <summary>
        /// Retrieves the MyUdf object which corresponds to the UdfDefinition object passed to it.
        /// </summary>
        /// <param name="udfDef">an instance of the UdfDefinition object</param>
        /// <returns>Instance of the MyUdf object</returns>
        public static MyUdf GetMyUdf(UdfDefinition udfDef)
        {
            return new MyUdf(udfDef);
        }

        /// <summary>
        /// Retrieves the MyUdf object which corresponds to the UdfDefinition object selected from the UdfDefList
        /// assuming there is a match on the one with the name "UdfFieldName".
        /// </summary>
        /// <param name="UdfDefList">UdfDefinitionList object</param>
        /// <param name="UdfFieldName">name of UDF to fetch (e.g. "Rating")</param>
        /// <returns>Instances of the MyUdf objects or null if $UdfFieldName not found</returns>
        public static MyUdf GetMyUdfByName(UdfDefinitionList UdfDefList, string UdfFieldName)
        {
            UdfDefinition udfDef = GetUdfDefByName(UdfDefList, UdfFieldName);
            return new MyUdf(udfDef);
        }

        /// <summary>
        /// When the ID is not in the list, the returned MyUdf wraps a null definition.
        /// </summary>
        public static MyUdf GetMyUdfByID(UdfDefinitionList UdfDefList, int ID)
        {
            UdfDefinition udfDef = GetUdfDefByID(UdfDefList, ID);
            return new MyUdf(udfDef);
        }

        /// <summary>
        /// Returns true if the ID falls into the range of predefined ID's
        /// that are reserved for predefined UDFs.
        /// These ID's are 1 less than the corresponding tag ID's documented
        /// in the 'UDF Integration Toolkit' documentation
        /// </summary>
        /// <param name="nTypeId"></param>
        public static bool IsUdfPredefined(int nTypeId)
        {
            // Range check first, so any ID below 55000 or above 59999 is rejected before the
            // exclusions. For example, 60025 gives false, 55000 gives true and 58850 gives false.
            if (nTypeId < UDFID_SDF_RANGE_START)
                return false;
            if (UDFID_SDF_RANGE_END < nTypeId)
                return false;
            // The e-mail, web site and exchange IDs lie inside the range but are still reported as
            // not predefined.
            if (UDFID_EMAIL_ADDRESS == nTypeId)
                return false;
            if (UDFID_EMAIL_ADDRESS2 == nTypeId)
                return false;
            if (UDFID_EMAIL_ADDRESS3 == nTypeId)
                return false;
            if (UDFID_WEB_SITE == nTypeId)
                return false;
            if (UDFID_MAX_EXCHANGE == nTypeId)
                return false;

            return true;
        }
    }


	/// <summary>
	/// Provides a simplified interface to manipulating UDFs
	/// </summary>
	public class MyUdf {
		public UdfDefinition definition;
	    public string DisplayValue;
		public string Name;
	    public string Key;
        public string FieldKey;
        public int Type;
        public bool isEmpty = false;
		
		/// <summary>
		/// With a null definition the constructor stops here. Name, Key and DisplayValue stay null
		/// and isEmpty stays false, so isEmpty alone does not mean a value exists.
		/// </summary>
		public MyUdf(UdfDefinition udfDef) {
			definition = udfDef;
            if(udfDef == null) return;
			Name = udfDef.FieldName;
            Type = udfDef.DataType;
            Key = udfDef.Key;

		    if (udfDef.Field != null) {
                // The display text is formatted with the portal culture, so dates and numbers
                // follow the portal setting rather than the thread culture.
                DisplayValue = udfDef.Field.ToFriendlyString(MaxData.GetPortalCultureString());
                FieldKey = udfDef.Field.Key;
                isEmpty = false;
		    } else {
				// An absent field value becomes empty strings, not null, so pages can render it
				// without null checks.
				DisplayValue = "";
                FieldKey = "";
                isEmpty = true;
		    }
		}

		/// <summary>
		/// Returns HTML, not plain text. Mandatory fields get a red superscript asterisk, so the
		/// result must be written to the page unencoded.
		/// </summary>
		public string Label {
			get {
                if(definition == null)
                    return Name;
                string strLabel = Name;
                if(definition.Mandatory) {
                    strLabel += "<sup><font color=red>*</font></sup>";
                }
				return strLabel;
			}
		}

        /// <summary>
        /// Builds a JavaScript call for the page. Multi-select table UDFs open the table editor,
        /// and every other type opens the simple editor.
        /// </summary>
        public string OnClickCode(System.Web.UI.Page page)
        {
            // The key is URL-encoded before being placed in the quoted script argument.
            string strKey = page.Server.UrlEncode(Key);
            string relatedFunction;

            if (Type == UdfType.Table && !definition.SingleSelect) {
                relatedFunction = "ShowTableUDFValue";
            } else {
                relatedFunction = "ShowSimpleUDFValue";
            }
            // Spaces in the field name become underscores, so "Sales Rep" is passed as
            // "Sales_Rep".
            return relatedFunction + String.Format("(\"{0}\",\"{1}\", \"EDIT\");", definition.FieldName.Replace(" ", "_"), strKey);
        }

        /// <summary>
        /// Yields the field only when the type is String, and null otherwise. Assignments to this
        /// property are discarded.
        /// </summary>
        public MxString StringField{
		    get{
                if (definition.Field != null)
                {
                    if (Type == UdfType.String)
                    {
                        return (MxString)definition.Field;
                    }
                    return null;
                }
                return null;
		    }
            set{}     
		}
	}

	/// <summary>
	/// Provides the mapping of friendly type names that correspond to real types in the UdfDefinition class
	/// </summary>
	public partial class UdfType {
        public const int Table = 0;
        public const int Date = 1;
        public const int Alphanumeric = 2;
        public const int String = 3;
	}

    /// <summary>
    /// Object types as mapped to the canned 'relationship' instances
    /// </summary>
    public partial class ObjectType {
        public const int Unknown = -1;
        public const int AbEntry = 1;
        public const int Company = 10;
        public const int Contact = 11;
        public const int Individual = 12;
        public const int Article = 13;
        public const int OpportunitySuccessFactor = 14;
        public const int OpportunityRole=15;
		public const int OpportunityStep=16;
		public const int OpportunityActivity=17;

        public const int CsCase = 2;
        public const int Opportunity = 3;
        public const int Campaign = 4;
        public const int User = 5;
        public const int Group = 6;
        public const int Note = 7;
        public const int Appointment = 8;
        public const int Task = 9;

        /// <summary>
        /// A key that MxKey cannot parse, or one that matches no listed object, gives Unknown
        /// instead of throwing. The checks run in order and the first match is returned.
        /// </summary>
        public static int GetObjectType(string key) {
            MxKey mxKey = null;
            try {
                mxKey = new MxKey(key);
            } catch {
                return Unknown;
            }
            if (mxKey.IsForObject("AbEntry")) {
                return AbEntry;
            } else if (mxKey.IsForObject("Company")) {
                return (Company);
            } else if(mxKey.IsForObject("Contact")) {
                return (Contact);
            } else if(mxKey.IsForObject("Individual")) {
                return (Individual);
            } else if (mxKey.IsForObject("CSCase")) {
                return CsCase;
            } else if (mxKey.IsForObject("Opportunity")) {
                return Opportunity;
            } else if (mxKey.IsForObject("Campaign")) {
                return Campaign;
            } else if (mxKey.IsForObject("User")) {
                return User;
            } else if (mxKey.IsForObject("Group")) {
                return Group;
            } else if (mxKey.IsForObject("Note")) {
                return Note;
            } else if (mxKey.IsForObject("Appointment")) {
                return Appointment;
            } else if (mxKey.IsForObject("Task")) {
                return Task;
            } else if (mxKey.IsForObject("Article")) {
                return (Article);
            } else if (mxKey.IsForObject("OpportunitySuccessFactor")) {
                return (OpportunitySuccessFactor);
            } else if (mxKey.IsForObject("OpportunityRole")) {
                return (OpportunityRole);
            } else if (mxKey.IsForObject("OpportunityStep")) {
				return (OpportunityStep);
			} else if (mxKey.IsForObject("OpportunityActivity")) {
				return (OpportunityActivity);
			} else {
                return Unknown;
            }
        }
    }

    /// <summary>
    /// These IDs lie above UDFID_SDF_RANGE_END, so IsUdfPredefined reports them as not predefined.
    /// </summary>
    public class SpecialUDFTypeID {
        public const int Category = 60025;
        public const int Product = 60028;
        public const int ConfidenceRating = 60045;
    }

    /// <summary>
    /// List of possible user/group preferences
    /// </summary>
    public class PreferenceNames {
        public const string ShowTreeView = "bShowTreeView";
        public const string CarryForward = "CarryForward";
        public const string GridSize = "DefaultRecordsPerPage";
        public const string DisplayBlankUDFs = "DisplayBlankUDFs";
        public const string MaximumRecordsReturned = "MaximumRecordsReturned";
        public const string PhoneListPreferredView = "PhoneListPreference";
    }

    /// <summary>
    /// Stores the description of a preference
    /// </summary>
    public class Preference {
        public PreferenceType Type;
        public PreferenceChoiceType ChoiceType;
        public PreferenceBooleanType BooleanType;
        /// <summary>
        /// Holds ListItem objects added through AddChoice. The same instances are handed to the
        /// controls built below.
        /// </summary>
        public System.Collections.ArrayList Choices;
        private string defaultValue = null;
        public string LabelText;

        /// <summary>
        /// Constructor for preferences that need more than a boolean setting
        /// </summary>
        /// <param name="type">Where this setting was created when?</param>
        /// <param name="choiceType">Must be a choicetype other than YES_NO</param>
        public Preference(PreferenceType type, PreferenceChoiceType choiceType) {
            // Choice preferences must not be YesNo. The three-argument constructor is the only way
            // to set a BooleanType.
            if (choiceType == PreferenceChoiceType.YesNo) {
                throw new Exception("Invalid constructor used. Use the one with three parameters.");
            }
            this.Type = type;
            this.ChoiceType = choiceType;
            this.BooleanType = PreferenceBooleanType.None;
            this.Choices = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Constructor for basic yes/no preferences
        /// </summary>
        /// <param name="type">Where this setting was created when?</param>
        /// <param name="choiceType">must be YesNo</param>
        /// <param name="booleanType"></param>
        public Preference(PreferenceType type, PreferenceChoiceType choiceType, PreferenceBooleanType booleanType) {
            if (choiceType != PreferenceChoiceType.YesNo) {
                throw new Exception("Invalid constructor used. Use the one with two parameters.");
            }
            this.Type = type;
            this.ChoiceType = choiceType;
            this.BooleanType = booleanType;
            this.Choices = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Create a "label/value" pair which will be used in the drop-down list
        /// </summary>
        /// <param name="Text">The description of the preference as it will appear in the dropdown</param>
        /// <param name="Value">The hidden value for the tiven text item</param>
        public void AddChoice(string Text, string Value) {
            Choices.Add(new System.Web.UI.WebControls.ListItem(Text, Value));
        }

        public void SetDefaultValue(string DefaultValue) {
            this.defaultValue = DefaultValue;
        }

        /// <summary>
        /// Marks each item whose Value equals the default as selected. Because the ListItems are
        /// shared with Choices, the Selected flag stays on them for later controls. With no default
        /// set, no item is marked.
        /// </summary>
        public System.Web.UI.WebControls.DropDownList CreateDropDown(string id) {
            System.Web.UI.WebControls.DropDownList dd = new System.Web.UI.WebControls.DropDownList();
            dd.ID = id;
            for (int i = 0; i < Choices.Count; i++) {
                System.Web.UI.WebControls.ListItem li = (System.Web.UI.WebControls.ListItem)Choices[i];
                if (defaultValue == li.Value) {
                    li.Selected = true;
                }
                dd.Items.Add(li);
            }
            dd.CssClass = "toolbar_text";
            return dd;
        }

        public System.Web.UI.WebControls.RadioButtonList CreateRadioButtons(string id) {
            System.Web.UI.WebControls.RadioButtonList radioButtons = new System.Web.UI.WebControls.RadioButtonList();
            radioButtons.ID = id;
            // When no choices exist, Yes and No are added to Choices itself, so later calls and
            // CreateDropDown see them too.
            if (Choices.Count == 0) {
                Choices.Add(new System.Web.UI.WebControls.ListItem("Yes", "Yes"));
                Choices.Add(new System.Web.UI.WebControls.ListItem("No", "No"));
            }
            for (int i = 0; i < Choices.Count; i++) {
                System.Web.UI.WebControls.ListItem li = (System.Web.UI.WebControls.ListItem)Choices[i];
                if (defaultValue == li.Value) {
                    li.Selected = true;
                }
                radioButtons.Items.Add(li);
            }
            radioButtons.RepeatDirection = System.Web.UI.WebControls.RepeatDirection.Horizontal;
            radioButtons.CssClass = "toolbar_text";
            return radioButtons;
        }

        /// <summary>
        /// Adds a trailing colon unless the trimmed text already ends with one. "Name" becomes
        /// "Name:", while "Name: " is left as is. LabelText must be set before calling.
        /// </summary>
        public System.Web.UI.WebControls.Label CreateLabel() {
            System.Web.UI.WebControls.Label label = new System.Web.UI.WebControls.Label();
            label.Text = LabelText + (LabelText.Trim().EndsWith(":") ? "" : ":");
            label.CssClass = "toolbar_text";
            return label;
        }

        /// <summary>
        /// Only the left cell is filled. The right cell is left for the caller to add an input
        /// control.
        /// </summary>
        public System.Web.UI.WebControls.TableRow CreateRowWithLabel() {
            System.Web.UI.WebControls.TableRow row = new System.Web.UI.WebControls.TableRow();
            row.Cells.Add(new System.Web.UI.WebControls.TableCell());
            row.Cells.Add(new System.Web.UI.WebControls.TableCell());
            row.Cells[0].Width = System.Web.UI.WebControls.Unit.Percentage(50);
            row.Cells[1].Width = System.Web.UI.WebControls.Unit.Percentage(50);
            row.Cells[0].HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
            row.Cells[1].HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
            row.Cells[0].Controls.Add(CreateLabel());
            return row;
        }
    }

    /// <summary>
    /// Handles loading and saving of user/group preferences
    /// </summary>
    public class Preferences {
        private const string sessionID = "__prefs__";
        private System.Collections.ArrayList Settings; // Holds the ConfigSetting generic objects that are user/group preferences
        private System.Web.UI.Page Page;
        private string UserID;      // UserID passed in with Load method

        public Preferences(System.Web.UI.Page page) {
            this.Page = page;
            Settings = new System.Collections.ArrayList();
        }

        public void Load(AddressBookMaster Master, string LoginString, User user, bool ForceDBRead) {
            this.UserID = user.UserId.Value;
            // The database is read only when nothing is cached or ForceDBRead is set. Otherwise
            // the cached list replaces Settings.
            if (Page.Session[sessionID] == null || ForceDBRead) {
                // User preference rows are those with an empty ApplicationCode, the user's ID as
                // TaskCode and "Preferences" as KeyCode.
                string sCriteria = Search.AND(
                                        Search.AND(
                                        Search.EQ("ApplicationCode", ""),
                                        Search.EQ("TaskCode", UserID)),
                                        Search.EQ("KeyCode", "Preferences"));
                ConfigSettingAccess configSettingAccess = Master.CreateConfigSettingAccess(LoginString);
                ConfigSettingList cl = configSettingAccess.ReadList(sCriteria);
                // Copy ConfigSettingList over to the Settings collection
                foreach (ConfigSetting c in cl) {
                    Settings.Add(c);
                }

                // The icon bar row is kept in its own KeyCode with no SubKeyCode. It is found by
                // KeyCode through the fallback in getSettingIndex.
                sCriteria = Search.AND(
                                        Search.AND(
                                        Search.EQ("ApplicationCode", ""),
                                        Search.EQ("TaskCode", UserID)),
                                        Search.EQ("KeyCode", "HIDE_ICONBAR_COMPONENT_TABS"));
                cl = configSettingAccess.ReadList(sCriteria);
                // Copy ConfigSettingList over to the Settings collection
                foreach (ConfigSetting c in cl) {
                    Settings.Add(c);
                }

                StoreSettingsInSession();
            } else {
                Settings = (System.Collections.ArrayList)Page.Session[sessionID];
            }
        }

        /// <summary>
        /// Every setting is written on each save, with no change tracking.
        /// </summary>
        public void Save(AddressBookMaster Master, string LoginString) {
            ConfigSettingAccess configSettingAccess = Master.CreateConfigSettingAccess(LoginString);
            for (int i = 0; i < Settings.Count; i++) {
                ConfigSetting c = (ConfigSetting)Settings[i];
                // "NEW" marks rows created by NewSetting. It is cleared before the insert so the
                // stored row matches the Load criteria, and so the next Save updates the row
                // instead of inserting it again.
                if (c.ApplicationCode.Value == "NEW") {
                    c.ApplicationCode.Value = "";
                    configSettingAccess.Insert(c);
                } else {
                    configSettingAccess.Update(c);
                }
            }
            StoreSettingsInSession();
        }

        /// <summary>
        /// A setting is named by its SubKeyCode, or by its KeyCode when SubKeyCode is empty. The
        /// first match wins, and -1 means not found.
        /// </summary>
        private int getSettingIndex(string settingKey) {
            for (int i = 0; i < Settings.Count; i++) {
                string settingName = ((ConfigSetting)Settings[i]).SubKeyCode.Value;
                if (settingName == "") {
                    settingName = ((ConfigSetting)Settings[i]).KeyCode.Value;
                }
                if (settingName == settingKey) {
                    return i;
                }
            }
            return -1;
        }

        public ConfigSetting GetSetting(string settingKey) {
            int i;
            if ((i = getSettingIndex(settingKey)) != -1) {
                return (ConfigSetting)Settings[i];
            }
            return null;
        }

        /// <summary>
        /// An existing setting is changed in place. A missing one is created and marked for insert
        /// on the next Save. Nothing reaches the database until Save is called.
        /// </summary>
        public void SetSetting(string settingKey, int intValue) {
            int i;
            if ((i = getSettingIndex(settingKey)) != -1) {
                ((ConfigSetting)Settings[i]).IntegerValue.Value = intValue;
            } else {
                NewSetting(settingKey, intValue);
            }
            StoreSettingsInSession();
        }

        public void SetSetting(string settingKey, string stringValue) {
            int i;
            if ((i = getSettingIndex(settingKey)) != -1) {
                ((ConfigSetting)Settings[i]).StringValue.Value = stringValue;
            } else {
                NewSetting(settingKey, stringValue);
            }
            StoreSettingsInSession();
        }

        /// <summary>
        /// The name is resolved the same way as in getSettingIndex, so an equal setting held in
        /// Settings is the one updated.
        /// </summary>
        public void SetSetting(ConfigSetting setting, int intValue) {
            string settingName = setting.SubKeyCode.Value;
            if (settingName == "") {
                settingName = setting.KeyCode.Value;
            }
            SetSetting(settingName, intValue);
        }

        public void SetSetting(ConfigSetting setting, string stringValue) {
            string settingName = setting.SubKeyCode.Value;
            if (settingName == "") {
                settingName = setting.KeyCode.Value;
            }
            SetSetting(settingName, stringValue);
        }

        /// <summary>
        /// The integer form also clears StringValue to an empty string.
        /// </summary>
        private void NewSetting(string settingKey, int intValue) {
            ConfigSetting setting = new ConfigSetting();
            setting.ApplicationCode.Value = "NEW";
            setting.SubKeyCode.Value = settingKey;
            setting.KeyCode.Value = "Preferences";
            setting.TaskCode.Value = UserID;
            setting.IntegerValue.Value = intValue;
            setting.StringValue.Value = "";
            Settings.Add(setting);
        }

        /// <summary>
        /// The string form sets only StringValue. IntegerValue keeps the ConfigSetting default.
        /// </summary>
        private void NewSetting(string settingKey, string stringValue) {
            ConfigSetting setting = new ConfigSetting();
            setting.ApplicationCode.Value = "NEW";
            setting.SubKeyCode.Value = settingKey;
            setting.KeyCode.Value = "Preferences";
            setting.TaskCode.Value = UserID;
            setting.StringValue.Value = stringValue;
            Settings.Add(setting);
        }

        private void StoreSettingsInSession() {
            // Session.Add overwrites any value already stored under the key.
            Page.Session.Add(sessionID, Settings);
        }
    }

    /// <summary>
    /// Access the Session data as set by Valraria Administrator
    /// </summary>
    public class UserAccess
    {

        public const string DATABASE_NAME = "EsconaTutorial";
        private const string MA_DSN_STRING = "DSN=MAS_EsconaTutorial";

        /// <summary>
        /// Checks run in this order: a new session, then a missing login string, then an empty one.
        /// Each throws UnauthorizedAccessException, with a localized message when the session holds
        /// a string resource manager. Only a non-empty login
        /// string is returned.
        /// </summary>
        public static String CheckLogin(System.Web.UI.Page p)
        {
            // The string resource manager is read from the same session, before any check runs.
            Valraria.Administrator.StrResourceMgr langMgr = (Valraria.Administrator.StrResourceMgr)(p.Session["StringResourceManager"]);
            if (p.Session.IsNewSession)
                throw new System.UnauthorizedAccessException(langMgr == null ? null : @langMgr.GetString(-1, "MSG_EXP_NEW_SESSION_LOGIN_AGAIN"));
            if (p.Session["loginString"] == null)
                throw new System.UnauthorizedAccessException(langMgr == null ? null : langMgr.GetString(-1, "MSG_EXP_STRING_NULL_LOGIN_AGAIN"));
            if (p.Session["loginString"].ToString().CompareTo("") == 0)
                throw new System.UnauthorizedAccessException(langMgr == null ? null : langMgr.GetString(-1, "MSG_EXP_STRING_EMPTY_LOGIN_AGAIN"));
            return p.Session["loginString"].ToString();
        }
    }
}
