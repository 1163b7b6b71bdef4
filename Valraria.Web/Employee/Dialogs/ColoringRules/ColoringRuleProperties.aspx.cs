/*
 * Code-behind for a dialog that creates, edits or copies a coloring rule, together with its
 * ordered rows of text color, back color and condition on one match field. Page_Load reads the
 * query string, loads any existing rule and sets labels, limits and access. Only the first request
 * fills the form from stored data. After that the rows live as list box items, each holding a
 * pipe-joined value, and are changed by postback handlers that read hidden inputs. OkButton_Click
 * validates the input, inserts or updates the rule, then converts every list row back into a
 * stored search string whose priority is its list position.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Valraria.Data;
using Valraria.Employee;
using Valraria.Employee.StaticClasses;
using Valraria.Web;
using System.Text;
using Valraria.Administrator;
using MaxField = Valraria.Employee.MaxField;

/// <summary>
/// Also implements IRequiresSessionState, since the string resource manager and the last saved rule
/// key are read from and written to Session.
/// </summary>
public class Dialogs_ColoringRules_ColoringRuleProperties : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{   
     // Declare variables.
    private ColoringRule CurrentRule;
    /// <summary>
    /// The rule key from the query string; an empty value means add mode.
    /// </summary>
    private string CurrentRuleKey;
    private string CurrentOwnerType;
    /// <summary>
    /// True when the query string has saveas=1; the loaded rule is then copied into a new rule, not
    /// updated.
    /// </summary>
    private bool IsSaveAs;
    private bool IsAddMode;

    /// <summary>
    /// The field the rows match on, rebuilt from fieldID on each request by GetCurrentField, or
    /// from the first stored row when the form is filled.
    /// </summary>
    private MaxField CurrentField;
    /// <summary>
    /// The field set for the current owner type, created by GetFields; it is null until GetFields
    /// runs.
    /// </summary>
    private MaxFields Fields;

#region protected member variables declaration
    protected HtmlInputHidden  OwnerTypeHiddenField;

    // Define member controls in the aspx file.
    // Use the convention lower Camel Case naming convention to identify member control variables.
    protected HtmlInputHidden  SelectFieldUrlHiddenField;
    /// <summary>
    /// fieldID holds an underscore followed by a numeric field index, with an optional trailing "a"
    /// for an address-book field, for example "_12" or "_12a".
    /// </summary>
    protected HtmlInputHidden  fieldName, fieldID;
    /// <summary>
    /// Posted values for the row being added, changed or removed; LastResultKey is matched against
    /// the first pipe-separated part of each list item value.
    /// </summary>
    protected HtmlInputHidden  LastResultKey, LastResultTextColor, LastResultBackColor, LastResultCondition, LastResultConditionValue;
    /// <summary>
    /// The selected row's position as text; the move handlers parse it with int.Parse and write the
    /// new position back.
    /// </summary>
    protected HtmlInputHidden  RuleDataSelectedIndex;
    /// <summary>
    /// Row count as text, refreshed after every change to RuleDataListBox.
    /// </summary>
    protected HtmlInputHidden  RuleCriteriaSize;
    protected Label          DetailsLabel;
	protected Label          NameLabel;
    protected TextBox        NameTextBox;
    protected Label          DescriptionLabel;
    protected TextBox  DescriptionTextBox;
    protected Label          FullAccessLabel;
    protected DropDownList   FullAccessList;
    protected Label          ReadAccessLabel;
    protected DropDownList   ReadAccessList;
    protected Label          CriteriaLabel;
    protected Label          MatchFieldLabel;
    protected TextBox        MatchFieldTextBox;
    protected Button         FieldPickerButton;
    protected ListBox        RuleDataListBox;
    protected Button         btnMoveUp;
    protected Button         btnMoveDown;
    protected Button         AddButton;
    protected Button         ChangeButton;
    protected Button         RemoveButton;
    
    protected Button         OkButton;
    protected Button         CancelButton;
    /// <summary>
    /// Dialog title chosen by SetInterfaceStrings from the add, save-as or edit mode.
    /// </summary>
    protected string interfaceDialogTitle;

    // String Resource Manager
    private StrResourceMgr m_StrResMgr = null;

    protected HtmlForm       formColoringRuleProperties;
#endregion
    
    /// <summary>
    /// Typed access to the request's profile.
    /// </summary>
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
    }

    protected new ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)this.Context.ApplicationInstance; }
    }

    /// <summary>
    /// Requires Session["StringResourceManager"] to hold a StrResourceMgr, and must run after
    /// ReadQueryString because the title depends on IsAddMode and IsSaveAs. It also stores
    /// m_StrResMgr, which later messages and the save-as suffix use.
    /// </summary>
    private void SetInterfaceStrings()
    {
        // Get a reference to the string resource manager from session variable.
        m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];

        if (IsAddMode)
        {
            interfaceDialogTitle = m_StrResMgr.GetString(-1, "GEN_COLORING_RULE_PROPERTIES_DIALOG_TITLE_ADD_MODE");
        }
        else if ( IsSaveAs )
        {
            interfaceDialogTitle = m_StrResMgr.GetString(-1, "GEN_COLORING_RULE_PROPERTIES_DIALOG_TITLE_SAVE_AS_MODE");
        }
        else
        {
            interfaceDialogTitle = m_StrResMgr.GetString(-1, "GEN_COLORING_RULE_PROPERTIES_DIALOG_TITLE");
        }

        DetailsLabel.Text = m_StrResMgr.GetString(-1, "GEN_COLORING_RULE_PROPERTIES_DETAILS_LABEL");
        NameLabel.Text = m_StrResMgr.GetString(-1, "GEN_COLORING_RULE_PROPERTIES_NAME");
        DescriptionLabel.Text = m_StrResMgr.GetString(-1, "GEN_COLORING_RULE_PROPERTIES_DESCRIPTION");
        FullAccessLabel.Text = m_StrResMgr.GetString(-1, "GEN_COLORING_RULE_PROPERTIES_FULLACCESS");
        ReadAccessLabel.Text = m_StrResMgr.GetString(-1, "GEN_COLORING_RULE_PROPERTIES_READACCESS");
        CriteriaLabel.Text = m_StrResMgr.GetString(-1, "GEN_COLORING_RULE_PROPERTIES_CRITERIA_LABEL");
        MatchFieldLabel.Text = m_StrResMgr.GetString(-1, "GEN_COLORING_RULE_PROPERTIES_MATCH_FIELD");
        
        AddButton.Text = m_StrResMgr.GetString(-1, "GEN_COLORING_RULE_PROPERTIES_ADD");
        ChangeButton.Text = m_StrResMgr.GetString(-1, "GEN_COLORING_RULE_PROPERTIES_CHANGE");
        RemoveButton.Text = m_StrResMgr.GetString(-1, "GEN_COLORING_RULE_PROPERTIES_REMOVE");
         
     
        OkButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
        CancelButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");

        btnMoveUp.Text = m_StrResMgr.GetString(-1, "GEN_TRTY_MOVE_UP");
        btnMoveDown.Text = m_StrResMgr.GetString(-1, "GEN_TRTY_MOVE_DOWN");

        // Each pair links a client script variable name to a resource key, so the browser's
        // confirm and validation messages come from the same resource strings.
        string[,] strInfo = {{ "JSS_MsgConfirmClearColoringRuleData", "MSG_COLORING_RULE_PROPERTIES_FIELD_CHANGE"},
                             { "JSS_MsgConfirmDelColoringRuleData", "MSG_COLORING_RULE_DATA_DELETE_CONFIRM"},
                             { "JSS_MsgNameCannotBeEmpty", "MSG_COLORING_RULE_NAME_CANNOT_BE_EMPTY" },
                             { "JSS_MsgDescriptionTooLong", "MSG_COLORING_RULE_DESCRIPTION_TOO_LONG" }};

        JSStringBuilder b = new JSStringBuilder(strInfo);

        // Registering under the fixed key "__JSSTRING_SCRIPT__" means repeated registration within
        // one request emits the block only once.
        this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "__JSSTRING_SCRIPT__", b.GetGeneratedString(m_StrResMgr, true));
        // Runs after interfaceDialogTitle is set, so any binding expression that reads it sees the
        // mode-specific title.
        DataBind();
    }

    /// <summary>
    /// Set when the data access object cannot be built; every click handler returns at once while
    /// it is true.
    /// </summary>
    bool IsSessionExpired = false;
    // Define a user access class instance that facilitates accessing Max specific data.
    ValrariaDataAccess mda;

    /// <summary>
    /// Order matters here: ReadQueryString loads CurrentRule, which HasFullAccess needs, and
    /// SetMaxLength must run before SetButtons, which embeds the description limit in client
    /// script.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Create the data access class.
        mda = null;
        IsSessionExpired = false;
        try
        {
            // A failure here is taken as an expired session: the window is closed with
            // "sessionexpired" and the rest of the load is skipped.
            mda = new ValrariaDataAccess(this);
        }
        catch
        {
            IsSessionExpired = true;
            JavaScript.CloseWindow(this, "sessionexpired");
            return;
        }

        ReadQueryString();
        SetInterfaceStrings();
        SetMaxLength();
        
        // Only the first request fills the form; on postbacks the list box and text boxes keep
        // their posted and view-state contents, which the click handlers then edit.
        if (!IsPostBack)
        {
            PopulatePropertiesForm();           
        }
        
        // SetButtons and SetAccess run on every request, so the client handlers and the disabled
        // state are reapplied after each postback.
        SetButtons();
        SetAccess();
    }

    /// <summary>
    /// Limits come from a blank ColoringRule's name field and a fixed 8000-character description;
    /// OkButton_Click checks the description against the same MaxLength again on the server.
    /// </summary>
    private void SetMaxLength()
    {
        ColoringRule rule = new ColoringRule();
        NameTextBox.MaxLength = rule.Name.MaximumCharacters;
        DescriptionTextBox.MaxLength = 8000;
    }

    /// <summary>
    /// Without full access, the editable fields, field picker, OK and move buttons are disabled;
    /// OkButton_Click also checks access on the server before saving.
    /// </summary>
    private void SetAccess()
    {
        if (HasFullAccess())
        {
            return;
        }
        NameTextBox.Enabled = false;
        DescriptionTextBox.Enabled = false;
        FullAccessList.Enabled = false;
        ReadAccessList.Enabled = false;
        FieldPickerButton.Enabled = false;
        OkButton.Enabled = false;
        btnMoveDown.Enabled = false;
        btnMoveUp.Enabled = false;
    }

    /// <summary>
    /// Returns true when no rule is loaded, as in add mode. Otherwise the rule's owner decides: an
    /// empty owner or the right to modify other users' private entries grants access at once. For
    /// any owner object type other than 5 or 6, access stays true.
    /// </summary>
    private bool HasFullAccess()
    {
        bool hasFullAccess = true;
        if (CurrentRule != null)
        {
            // corresponds to the System Coloring Rule in SA that's always available for viewing by all end users.
            if (CurrentRule.Owner.Value == string.Empty || mda.CurrentUser.Rights.AllowModifyOtherUsersPrivateEntries.Value)
            {
                return true;
            }

            // The object type is read from the owner key itself with ObjectType.GetObjectType.
            string ownerKey = CurrentRule.Owner.Value;
            int ownerType = ObjectType.GetObjectType(ownerKey);
            // For type 5 the owner key must equal the current user's key; for type 6 the key is
            // loaded as a group and the user must be a member of it.
            if (ownerType == 5)
            {
                hasFullAccess = ownerKey == mda.CurrentUser.Key;
            }
            else if (ownerType == 6)
            {
                Valraria.Data.Group group = mda.GroupAccess.GetGroup(ownerKey);
                hasFullAccess = mda.GroupAccess.IsMemberOf(group.Key, mda.CurrentUser.Key);
            }
        }
        return hasFullAccess;
    }

    /// <summary>
    /// The OK button's client check gets the description limit, 8000, as an argument, for example
    /// "return validateInput(8000);".
    /// </summary>
    private void SetButtons()
    {
        OkButton.OnClientClick = string.Format("return validateInput({0});", DescriptionTextBox.MaxLength);
        CancelButton.OnClientClick = "window_close('0');return false;";
        
    }
    /// <summary>
    /// Runs before SetInterfaceStrings and before any form filling, since both read the mode flags
    /// and CurrentRule set here.
    /// </summary>
    private void ReadQueryString()
    {
        CurrentRuleKey = Request.QueryString["key"];
        CurrentOwnerType = Request.QueryString["ownertype"];
        IsSaveAs = (Request.QueryString["saveas"] == "1");

        // Only an empty key selects add mode; when "key" is missing, CurrentRuleKey is null,
        // IsAddMode stays false and no rule is read.
        IsAddMode = (CurrentRuleKey == string.Empty);
		
		
		// The field picker URL passes the owner type with selectfieldonly=1 and coloring=1, so the
		// picker knows it is choosing a single field for a coloring rule.
		SelectFieldUrlHiddenField.Value = string.Format("{0}?ownertype={1}&selectfieldonly=1&coloring=1", 
			                                            ResolveClientUrl("~//Dialogs/AdvSearch//SelectFieldsDlg.aspx"),
			                                            CurrentOwnerType);	
		
		OwnerTypeHiddenField.Value = CurrentOwnerType;
    
        // Reads at most one rule by key; when none is found, CurrentRule stays null and the form
        // stays empty.
        if ((CurrentRuleKey != null) && (CurrentRuleKey != string.Empty))
        {
            ColoringRuleList rules = mda.ColoringRuleAccess.ReadList(Search.KEY(CurrentRuleKey), 1);
            if (rules.Count > 0)
            {
                CurrentRule = rules[0];
            }
        }
    }

    /// <summary>
    /// Access lists are filled first, so PresetListValue can select the rule's saved owner and read
    /// access among their items.
    /// </summary>
    private void PopulatePropertiesForm()
    {
        PopulateAccessLists();
        
        // No need to continue if we are adding a coloring rule, or if no rule was found.
        if (IsAddMode || CurrentRule == null)
        {
            return;
        }

        // Fill the form fields.
        NameTextBox.Text = CurrentRule.Name.Value;
        
        // Append CopyOf to the name;
        if (IsSaveAs)
        {
            // The suffix is a space plus the trimmed "copy of" resource string, appended after the
            // name.
            string suffix = " " + m_StrResMgr.GetString(-1, "MSG_ACT_COPY_OF").TrimEnd();

            string oldName = NameTextBox.Text.Trim();
            int newLength = CurrentRule.Name.MaximumCharacters;

            // Truncates the old name so name plus suffix fits the maximum. For example, with a
            // limit of 20 and an 8-character suffix, an 18-character name is cut to 12 characters,
            // giving exactly 20.
            if (oldName.Length + suffix.Length > newLength)
            {
                oldName = oldName.Substring(0, newLength - suffix.Length);
            }

            NameTextBox.Text = oldName + suffix;
        }

        // The description is read separately from the rule through the access class and saved with
        // SetDescription in OkButton_Click.
        DescriptionTextBox.Text = mda.ColoringRuleAccess.GetDescription(CurrentRule);
        
        PresetListValue(FullAccessList, CurrentRule.Owner.Value);
        PresetListValue(ReadAccessList, CurrentRule.ReadAccess.Value);

        PopulateColoringRuleDataList(CurrentRule);
    }

    /// <summary>
    /// Uses an ordinal CompareTo match on item values, selects the first match and clears Selected
    /// on every item checked before it.
    /// </summary>
    private void PresetListValue(DropDownList list, string value)
    {
        bool found = false;
        foreach (ListItem item in list.Items)
        {
            found = (item.Value.CompareTo(value) == 0);
            item.Selected = found;
            if (found)
            {
                break;
            }
        }

        // Support non-standard access list, like the owner option "Exclusively Me".
        if (!found)
        {
            // When no item matches, the value is inserted first, labelled with the display name
            // found for that key. The earlier items were all cleared, so the dropdown shows this
            // inserted item.
            list.Items.Insert(0, new ListItem(MaxData.GetUserDisplayNameByKey(this, mda.UserAccess, value), value));
        }

    }

    /// <summary>
    /// Populates items into the Field,(Operator,Value),So the further Listbox
    /// Eg:      ColorCode   =  'www'
    /// </summary>
    /// <param name="Rule">coloring rule</param>
    private void PopulateColoringRuleDataList(ColoringRule Rule)
    {
        // Each stored row carries its own key, colors and priority, but its condition is kept as a
        // search string that must be parsed back below.
        ColoringRuleDataList List = mda.ColoringRuleAccess.ReadColoringRuleDataList(Rule);

        // Fields for the owner type are needed only to resolve the match field, so they are built
        // only when there is at least one row.
        MaxDataContainer dataContainer = new MaxDataContainer(this, mda.Master, mda.LoginString, mda.CurrentUser);
        // this.GetFields(); we should use the Old method instead of the new method.... because
        // some more fields are present in the Advance search fields that coloring rules does not supports. 
        // the reason is WHERE clause cannot understand the TableCode of the given field.
        if (List.Count > 0)
        {
            GetFields(CurrentOwnerType);
        }

        // Only rows whose parsed search string yields at least one ValueSet reach the list; others
        // are skipped without a message.
        foreach (ColoringRuleData item in List)
        {
            string FilterString = mda.ColoringRuleAccess.ReadColoringRuleDataSearchString(item);
            // ConvertFilterStringToValueSet--Starts
            SearchStringParser parser = new SearchStringParser(dataContainer, CurrentOwnerType, FilterString, mda.UdfAccess, mda.DetailFieldAccess, true);
            parser.SetFilters();
            ArrayList tempFilters = parser.ValueSetArray;

            if (tempFilters.Count > 0)
            {
                ValueSet valueSet = (ValueSet)tempFilters[0];

                //Both NonQuotedFrom, NonQuotedFrom from MxBooleanField Eg:('U') 
                string condition = ((ValueRange)valueSet.Values[0]).NonQuotedFrom;

                // For table and boolean fields the condition is taken from the range's upper
                // value, and for other fields from its lower value.
                if (valueSet.IsTable || valueSet.IsBoolean)
                {
                    condition = ((ValueRange)valueSet.Values[0]).NonQuotedTo;
                }
                string display = valueSet.BuildListItem();
                // The item value joins five parts with "|": key, text color, back color, condition
                // and priority. Every handler splits on "|" and reads these positions.
                ListItem Item = new ListItem(display, item.Key + "|" + IntToRgb(item.TextColor) + "|" + IntToRgb(item.BackColor) + "|" + condition + "|" + item.Priority);
                RuleDataListBox.Items.Add(Item);

                // The first resolved row sets the match field, and fieldID is written as "_" plus
                // the field ID without the "a" mark.
                if (CurrentField == null) //For the first time
                {
                    CurrentField = Fields.GetFieldByCleanCode(valueSet.FieldCodeClean);
                    if (CurrentField != null)
                    {
                        MatchFieldTextBox.Text = CurrentField.Label;
                        this.fieldID.Value = "_" + CurrentField.ID;
                    }
                }
            }
        }

        RuleCriteriaSize.Value = RuleDataListBox.Items.Count.ToString();
    }


    /// <summary>
    /// Conver Integer Color to RGB 
    /// </summary>
    /// <param name="mxInteger">Stored RGB</param>
    /// <returns>Converted Integer to RGB String</returns>
    private string IntToRgb(MxInteger mxInteger)
    {
        // The lowest byte is written first. For example 0x5CBA79 gives b=0x79, g=0xBA, r=0x5C and
        // returns "#79BA5C". RgbToInt reverses this exactly.
        long value = mxInteger.Value;
        int b = (int)value & 0xff;
        int g = ((int)(value >> 8)) & 0xff;
        int r = ((int)(value >> 16)) & 0xff;
        return "#" + b.ToString("X2") + g.ToString("X2") + r.ToString("X2");
    }

    /// <summary>
    /// Converts RGB to Integer Color 
    /// </summary>
    /// <param name="rgb">Color</param>
    /// <returns>Converted RGB to Integer</returns>
    private int RgbToInt(string rgb)
    {
        // Accepts an optional "#" and then 3 or 6 hex digits; any other length throws.
        int value = 0;

        if (rgb.StartsWith("#"))
        {
            rgb = rgb.Substring(1);
        }

        if (rgb.Length != 3 && rgb.Length != 6)
        {
            throw new Exception("Unable to convert color (invalid length) #" + rgb);
        }
        // 3 = num of chars to break ; 1
        //    r    g    b     = rgb
        // #79ba5c => #79, #ba, #5c
        // #ddd => #dd, #dd, #dd,
        //  1+1+1 =3
        // 
        int length = rgb.Length == 3 ? 1 : 2;
        string r = rgb.Substring(0, length);
        string g = rgb.Substring(length, length);
        string b = rgb.Substring(length * 2, length);
        // In the three-digit form each digit is doubled, so "ddd" becomes "dd", "dd", "dd".
        if (length == 1)
        {
            r = r + r;
            g = g + g;
            b = b + b;
        }

        try
        {
            int cb = int.Parse(r, System.Globalization.NumberStyles.HexNumber);
            int cg = int.Parse(g, System.Globalization.NumberStyles.HexNumber);
            int cr = int.Parse(b, System.Globalization.NumberStyles.HexNumber);
            // The first hex pair becomes the lowest byte. For example "#79ba5c" gives cb=0x79,
            // cg=0xBA, cr=0x5C, and ((0x5C<<8|0xBA)<<8)|0x79 = 0x5CBA79.
            value = ((((cr << 8) | cg) << 8) | cb);
        }
        catch
        {
            throw new Exception("Unable to convert color #" + rgb);
        }

        return value;
    }

    /// <summary>
    /// Full-access options are read by option number 82066; read-access options come from the
    /// option list tied to a blank rule's ReadAccess field.
    /// </summary>
    private void PopulateAccessLists()
    {
        OptionList fullAccess = mda.OptionAccess.ReadList(
			82066, 
			string.Empty, 
			string.Empty, 
			0, 
			true);
			
		// Public Private Owner
        ColoringRule coloringRule = new ColoringRule();
        OptionList readAccess = mda.OptionAccess.ReadList(coloringRule.ReadAccess, true);
        FillCombo(fullAccess, FullAccessList);
        FillCombo(readAccess, ReadAccessList);
    }

    private void FillCombo(OptionList optList, DropDownList dropDownList)
    {
        MaxData.BindOptionList(dropDownList, optList);
    }

    /// <summary>
    /// Click handlers are wired here rather than in markup; they run after Page_Load, so they rely
    /// on the state it prepared.
    /// </summary>
    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);
        
        FieldPickerButton.Click += new EventHandler(FieldPickerButton_Click);
        OkButton.Click += new EventHandler(OkButton_Click);
        AddButton.Click += new EventHandler(AddButton_Click);
        ChangeButton.Click += new EventHandler(ChangeButton_Click);
        RemoveButton.Click += new EventHandler(RemoveButton_Click);
        btnMoveDown.Click += new EventHandler(MoveDownButton_Click);
        btnMoveUp.Click += new EventHandler(MoveUpButton_Click);
    }

    /// <summary>
    /// Removes the first row whose key part equals LastResultKey; if nothing matches, the list and
    /// the count are left unchanged.
    /// </summary>
    private void RemoveButton_Click(object sender, EventArgs e)
    {
        if (IsSessionExpired)
        {
            return;
        }

         string selectedKey = LastResultKey.Value;
        string value;
        string[] parts;

        foreach (ListItem item in RuleDataListBox.Items)
        {
            value = item.Value;
            parts = value.Split('|');

            if (selectedKey == parts[0])
            {
                RuleDataListBox.Items.Remove(item);
                RuleCriteriaSize.Value = RuleDataListBox.Items.Count.ToString();
                break;
            }
        }
    }

    /// <summary>
    /// An empty fieldID means no field was picked, and nothing changes.
    /// </summary>
    private void FieldPickerButton_Click(object sender, EventArgs e)
    {
        if (IsSessionExpired)
        {
            return;
        }
        if (fieldID.Value != string.Empty)
        {
            // Changing the match field clears every existing row, because each row's condition
            // belongs to the old field.
            RuleDataListBox.Items.Clear(); // Clear the list;
            RuleCriteriaSize.Value = "0";
            // A newly picked field is looked up afresh.
            ViewState.Remove("SpecialField");
            // Resolves the new id into CurrentField; GetCurrentField throws if the id is not
            // found.
            GetCurrentField();
            MatchFieldTextBox.Text = CurrentField.Label;
        }
    }

    /// <summary>
    /// Reads the new row from the hidden inputs, chooses a key not already in use, resolves the
    /// match field and appends the row. Nothing is added when fieldID is empty.
    /// </summary>
    private void AddButton_Click(object sender, EventArgs e)
    {
        if (IsSessionExpired)
        {
            return;
        }
        string TxTColor = LastResultTextColor.Value;
        string BackColor = LastResultBackColor.Value;
        string Condition = LastResultCondition.Value;
        string ConditionValue = LastResultConditionValue.Value;
        // The new row's priority is its position at the time of adding, and its key is the first
        // number from there not used by another row. Neither is updated when rows are moved or removed.
        int index = RuleDataListBox.Items.Count;
        // With rows keyed 0 and 2, index is 2. Key 2 is taken, so newKey becomes 3, and a second
        // scan finds 3 free. The row gets key 3 and priority 2.
        int newKey = index;
        bool keyTaken = true;
        while (keyTaken)
        {
            keyTaken = false;
            foreach (ListItem existing in RuleDataListBox.Items)
            {
                if (existing.Value.Split('|')[0] == newKey.ToString())
                {
                    keyTaken = true;
                    newKey++;
                    break;
                }
            }
        }
        
        GetCurrentField();
        if (CurrentField == null)
        {
            return;
        }
        string displayCondition = Condition;
        // Boolean fields show their display value in the row text, while the item value keeps the
        // posted condition value.
        if (CurrentField.GetType() == typeof(MaxBooleanField))
        {
            displayCondition = ((MaxBooleanField)CurrentField).GetDisplayValue(Condition);
        }
        // The text uses Label=condition and the value follows the five-part
        // key|text|back|condition|priority layout.
        RuleDataListBox.Items.Add(new ListItem(CurrentField.Label + "=" + displayCondition,
            newKey + "|" + TxTColor + "|" + BackColor + "|" + ConditionValue + "|" + index));
        RuleCriteriaSize.Value = RuleDataListBox.Items.Count.ToString();
    }

    /// <summary>
    /// Rewrites the row whose key matches LastResultKey, keeping its key and its fifth part and
    /// replacing its colors, condition and text.
    /// </summary>
    private void ChangeButton_Click(object sender, EventArgs e)
    {
        if (IsSessionExpired)
        {
            return;
        }
        string TxTColor = LastResultTextColor.Value;
        string BackColor = LastResultBackColor.Value;
        string Condition = LastResultCondition.Value;
        string ConditionValue = LastResultConditionValue.Value;
        string selectedKey = LastResultKey.Value;
        
        // CurrentField supplies the label for the new text, so fieldID must resolve to a field
        // before a row is changed.
        GetCurrentField();

        string value;
        string[] parts;

        foreach (ListItem item in RuleDataListBox.Items)
        {
            value = item.Value;
            parts = value.Split('|');

            if (selectedKey == parts[0])
            {
                item.Value = selectedKey + "|" + TxTColor + "|" + BackColor + "|" + ConditionValue + "|" + parts[4];
                item.Text = this.CurrentField.Label + " = '" + Condition + "'";
                break;
            }
        }
    }

    /// <summary>
    /// Saving runs in this order: access and input checks, then the save target, duplicate names
    /// among rules under the owner-type key, the rule and its description, and finally its rows.
    /// The window closes with "1" only when no message was raised.
    /// </summary>
    private void OkButton_Click(object sender, EventArgs e)
    {
        if (IsSessionExpired)
        {
            return;
        }

        // Repeats the access check on the server, because disabled controls alone do not stop a
        // postback.
        if (!HasFullAccess())
        {
            return;
        }

        // Trim the spaces Start and End
        NameTextBox.Text = NameTextBox.Text.Trim();

        string message = string.Empty;
        // Both checks write the same message variable, so when both fail only the description
        // message is shown.
        if (NameTextBox.Text == string.Empty)
        {
            message = m_StrResMgr.GetString(-1, "MSG_COLORING_RULE_NAME_CANNOT_BE_EMPTY");
        }
        if (DescriptionTextBox.Text.Length>DescriptionTextBox.MaxLength)
        {
            message = string.Format(m_StrResMgr.GetString(-1, "MSG_COLORING_RULE_DESCRIPTION_TOO_LONG"),DescriptionTextBox.MaxLength);
        }

        // Throws for any owner type other than the five handled in
        // GetDummyParentKeyBasedOnOwnerType.
        string ownerKey = GetDummyParentKeyBasedOnOwnerType();

        if (message != string.Empty)
        {
            SessionVars.Alert(this, message);
            return;
        }

        // Proceed.        
        ColoringRule c = null;
        
        // Add and save-as create a new rule under the owner-type key; edit rereads the stored
        // rule, and c stays null if it no longer exists.
        if (IsAddMode || IsSaveAs)
        {
			c = new ColoringRule(ownerKey);
        }
        else
        {
            ColoringRuleList list = mda.ColoringRuleAccess.ReadList(Search.KEY(CurrentRuleKey), 1);
            if (list.Count > 0)
            {
                c = list[0];
            }
        }

		// Existing rules are read by the owner-type key, and each has its name compared with the
		// new name.
		ColoringRuleList listOfRulesByOwner = mda.ColoringRuleAccess.ReadList(Search.KEY(ownerKey));

		foreach (ColoringRule c1 in listOfRulesByOwner)
		{
			//Check for the Duplicate Coloring Rule ... started
            if ( ( c1.Name.Value.CompareTo(NameTextBox.Text) == 0 ) &&
                 ( c != null ) && ( c1.Key != c.Key ) )
            {
                message = m_StrResMgr.GetString(-1, "GEN_EXP_COLORING_RULE_NAME_EXISTS");
                SessionVars.Alert(this, message);
                return;
            }
            //Ended
		}

        // The owner comes from the full-access list; read access is copied only when that owner is
        // not empty.
        if (c != null)
        {
            c.Name.Value = NameTextBox.Text;
            c.Owner.Value = FullAccessList.SelectedValue;
            // only set read access if full access is something other than No Owner
            if (c.Owner.Value != string.Empty) 
            {
                c.ReadAccess.Value = ReadAccessList.SelectedValue;
            }
            
            try
            {
                // Insert runs before SetDescription and SaveColoringRuleData, since both take the
                // rule itself.
                if (IsAddMode || IsSaveAs)
                {
                    mda.ColoringRuleAccess.Insert(c);
                }
                else
                {
                    mda.ColoringRuleAccess.Update(c);
                }

                mda.ColoringRuleAccess.SetDescription(c, DescriptionTextBox.Text);
        
                // Replaces the rule's stored rows with the current list box contents.
                SaveColoringRuleData(c);
        
                // Stores the saved key in Session under "LastAddedColoringRuleKey".
                Session["LastAddedColoringRuleKey"] = c.Key;
            }
            catch (Exception ex)
            {
                // Any failure during the save becomes an alert that includes the inner exception's
                // message, and the dialog stays open.
                message = "Error: " + ex.Message + (ex.InnerException != null ? "; " + ex.InnerException.Message : "") + ".";
            }
            
        }
        else
        {
            message = m_StrResMgr.GetString(-1, "MSG_COLORING_RULE_UNABLE_TO_FIND");
        }

        if (message != string.Empty)
        {            
            SessionVars.Alert(this, message);
            return;
        }
        
        JavaScript.CloseWindow(this, "1");
    }

    /// <summary>
    /// Swaps the selected row with the next one and moves the stored index with it; since rows are
    /// saved in list order, this lowers that row's priority.
    /// </summary>
    private void MoveDownButton_Click(object sender, EventArgs e)
    {
        if (IsSessionExpired)
        {
            return;
        }
        int selIndex = int.Parse(RuleDataSelectedIndex.Value);

        // With 3 rows, index 1 moves to 2, while index 2 or any negative index changes nothing.
        if (selIndex < 0 || selIndex + 1 >= RuleDataListBox.Items.Count) // last            
        {
            return;
        }

        ListItem item = RuleDataListBox.Items[selIndex];

        RuleDataListBox.Items.RemoveAt(selIndex);
        selIndex = selIndex + 1;
        RuleDataListBox.Items.Insert(selIndex, item);
        RuleDataSelectedIndex.Value = selIndex.ToString();
    }

    /// <summary>
    /// Moves the selected row one place up; index 0 or lower changes nothing.
    /// </summary>
    private void MoveUpButton_Click(object sender, EventArgs e)
    {
        if (IsSessionExpired)
        {
            return;
        }
        int selIndex = int.Parse(RuleDataSelectedIndex.Value);

        if (selIndex <= 0)
        {
            return;
        }

        ListItem item = RuleDataListBox.Items[selIndex];

        RuleDataListBox.Items.RemoveAt(selIndex);
        selIndex = selIndex - 1;
        RuleDataListBox.Items.Insert(selIndex, item);
        RuleDataSelectedIndex.Value = selIndex.ToString();
    }
    

    /// <summary>
    /// Get a dummy parent key based on the owner type passed in the query string.
    /// Eg., SQ manual entries owner type. Get a key of type ABEntry
    /// All we need is the object type part of the key.         
    /// </summary>
    private string GetDummyParentKeyBasedOnOwnerType()
    {
        // Only the object type encoded in the key is used. The key comes from a new entity of the
        // matching kind, for example a new AbEntry for "ABENTRY".
        switch (CurrentOwnerType)
        {
            case "ABENTRY":
                return new AbEntry().Key;

            case "CSCASE":
                return new CSCase().Key;

            case "OPPORTUNITY":
                return new Opportunity().Key;

            case "CAMPAIGN":
                return new AutomatedCampaign().Key;

            case "TASK":
                return new Valraria.Data.Task().Key;

            default:
                throw new Exception(string.Format(m_StrResMgr.GetString(-1,"MSG_EXP_VAL_SET_OWNER_TYPE_UNKNOWN"), CurrentOwnerType));
        }
    }

    /// <summary>
    /// Rebuilds all rows from the list box; priority comes from list position idx, not from the
    /// stored fifth part, so reordering takes effect here. With an empty fieldID, nothing is saved.
    /// </summary>
    private void SaveColoringRuleData(ColoringRule Rule)
    {
		// sanity check
		if (fieldID.Value == "")
		{
			return;
		}
		
        this.GetCurrentField();

        // Create a Coloring Rule Data.
        ColoringRuleDataList rows = new ColoringRuleDataList();
        int idx = 0;

        string value;
        string[] parts;

        foreach (ListItem item in RuleDataListBox.Items)
        {
            
            value = item.Value;
            parts = value.Split('|');
            string key = parts[0];
            string textColor = parts[1];
            string backColor = parts[2];
            string condition = parts[3];
            string sql = string.Empty;

            ArrayList ValueSetArray = new ArrayList();
            ValueSet valueSet;
            // Each row gets a fresh ValueSet for the current match field, holding that row's
            // condition only.
            valueSet = new ValueSet(this.CurrentField, m_StrResMgr);

            // Table and date fields take the condition as both ends of a range, and other fields
            // take it as the lower end only.
            if (valueSet.IsTable || valueSet.IsDate)
            {
                valueSet.Add(condition, condition);
            }
            else
            {
                valueSet.Add(condition, string.Empty);
            }
            ValueSetArray.Add(valueSet);
            AdvancedSearch AdvSearch = new AdvancedSearch(new MaxDataContainer(this, mda.Master, mda.LoginString, mda.CurrentUser));

            // The search string built here is what PopulateColoringRuleDataList parses back into a
            // condition when the form is next filled.
            sql = AdvSearch.ConstructFieldsSearchString(true, ValueSetArray);

            // Colors go from "#rrggbb" text back to integers through RgbToInt, which throws on a
            // malformed color; the exception is caught in OkButton_Click.
            rows.Add(new ColoringRuleData(Rule, RgbToInt(textColor), RgbToInt(backColor), System.Convert.ToInt16(idx), sql));

            idx++;
        }

        mda.ColoringRuleAccess.SaveColoringRuleDataList(Rule, rows);
    }
    
    /// <summary>
    /// Constructs a MaxField-type object based on the field id.
    /// </summary>
    private void GetCurrentField()
    {
        // Does nothing when fieldID is empty, so CurrentField keeps its earlier value, which is
        // null on a fresh request.
        if (this.fieldID.Value != string.Empty)
        {
            string fid = fieldID.Value;
            string currOwnerType = CurrentOwnerType;
           
            // Are we working with special fields?            
            if (fid.EndsWith("a"))
            {
                // "_12a" becomes "_12", and both the owner-type hidden field and the view-state
                // flag switch to the address-book fields.
                fid = fid.Substring(0,fid.Length -1 );
                 currOwnerType = "ABENTRY";
                 OwnerTypeHiddenField.Value = currOwnerType;
                 // The page keeps the id without its mark, as the criteria dialog reads it; the
                 // view state remembers that it is an address-book field for later postbacks.
                 this.fieldID.Value = fid;
                 ViewState["SpecialField"] = true;
            }
            else if (ViewState["SpecialField"] != null)
            {
                 // On later postbacks the "a" is gone from fieldID, so the view-state flag alone
                 // keeps the address-book field set.
                 currOwnerType = "ABENTRY";
                 OwnerTypeHiddenField.Value = currOwnerType;
            }
            // By convention, a field has an underscore appended.
            int id = int.Parse(fid.Substring(1));
            
            // The index is looked up in the field set for the chosen owner type; for "_12" the id
            // is 12, and a missing index throws.
            this.GetFields(currOwnerType);
            if ((CurrentField = Fields.GetFieldByIndex(id)) == null)
            {
                throw new Exception(m_StrResMgr.GetString(-1, "MSG_EXP_VAL_SET_CANNOT_GET_CURR_FLD") + id + ")");
            }
        }
    }

    /// <summary>
    /// Creates an instance of the MaxFields class used to access all
    /// fields of an entity type.
    /// </summary>
    private void GetFields(string ownerType)
    {
        // Each owner type has its own field set built from the session, master, login and UDF read
        // right; an unknown type throws.
        switch (ownerType)
        {
            case "ABENTRY":
				this.Fields = new MaxAbEntryFields(this.Session, this.mda.Master, this.mda.LoginString, this.mda.CurrentUser.Rights.UdfRead.Value, "");
				break;
            case "CSCASE":
                this.Fields = new MaxCSCaseFields(this.Session, this.mda.Master, this.mda.LoginString, this.mda.CurrentUser.Rights.UdfRead.Value);
                break;
            case "OPPORTUNITY":
                this.Fields = new MaxOpportunityFields(this.Session, this.mda.Master, this.mda.LoginString, this.mda.CurrentUser.Rights.UdfRead.Value);
                break;
            case "CAMPAIGN":
                this.Fields = new MaxCampaignFields(this.Session, this.mda.Master, this.mda.LoginString, this.mda.CurrentUser.Rights.UdfRead.Value);
                break;
          	case "TASK":
          		// Task fields are built only from the data access object.
          		this.Fields = new MaxTaskColoringFields (this.mda);
                break;
            default:
                throw new Exception(string.Format(m_StrResMgr.GetString(-1, "MSG_EXP_VAL_SET_OWNER_TYPE_UNKNOWN"), CurrentOwnerType));
        }
    }
}
