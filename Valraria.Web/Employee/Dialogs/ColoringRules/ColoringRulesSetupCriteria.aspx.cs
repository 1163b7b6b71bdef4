using System;
using System.Collections;
using System.Collections.Specialized;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Valraria.Administrator;
using MaxField = Valraria.Employee.MaxField;
using Valraria.Data;
using Valraria.Employee;
using Valraria.Employee.Comparers;
using Valraria.Web.UI;

/// <summary>
/// Summary description for ColoringRulesSetupCriteria.
/// </summary>
public class Dialogs_ColoringRules_ColoringRulesSetupCriteria : Page, IRequiresSessionState
{
    protected HtmlInputHidden ColorPickerUrlHolder;
    protected HtmlInputHidden TextColorField;
    protected HtmlInputHidden BackColorField;
    protected Label DetailsLabel;
    protected Label NameLabel;
    protected TextBox NameTextBox;
    protected CheckBox ckRollingDateRange;
    protected Label ValueLabel;
    protected DropDownList TableValueList;
    protected Panel TableFieldPanel;
    protected MaxDatePicker DateValueTextBox;
    protected HtmlGenericControl divDateValueTextBoxWrapper;
    protected DropDownList ddlRollingDate;
    protected Panel DateFieldPanel;
    protected TextBox RegularValueTextBox;
    protected Panel RegularFieldPanel;
    protected DropDownList BooleanFieldDropdown;
    protected Panel BooleanFieldPanel;
    protected Label ColorSettingsLabel;
    protected Label TextColorLabel;
    protected Button TextColorPickerButton;
    protected Label BackColorLabel;
    protected Button BackColorPickerButton;
    protected Button OkButton;
    protected Button CancelButton;
    protected HtmlForm formColoringRuleSetupCriteria;

    /// <summary>
    /// The title of the dialog
    /// </summary>
    protected string interfaceDialogTitle;

    /// <summary>
    /// The profile property
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return (System.Web.Profile.DefaultProfile)this.Context.Profile;
        }
    }

    /// <summary>
    /// The Global application instance property
    /// </summary>
    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)this.Context.ApplicationInstance;
        }
    }

    /// <summary>
    /// Member variable to hold the string resource manager
    /// </summary>
    private StrResourceMgr m_StrResMgr;

    /// <summary>
    /// the fields of the current owner type
    /// </summary>
    private MaxFields Fields;

    /// <summary>
    /// value to hold the current coloring rule field
    /// </summary>
    private MaxField CurrentField;

    /// <summary>
    /// the type of data that the user is viewing. For example ABENTRY, CSCASE
    /// </summary>
    private string OwnerType;

    /// <summary>
    /// value to hold the old coloring rule condition
    /// </summary>
    private string OldCondition;

    /// <summary>
    /// Defines the mda variable.
    /// </summary>
    private ValrariaDataAccess mda;

    /// <summary>
    /// variable to show that the session has expired
    /// </summary>
    private bool IsSessionExpired;

    #region SetInterfaceStrings

    /// <summary>
    /// Sets the interface strings.
    /// </summary>
    private void SetInterfaceStrings()
    {
        // The resource manager must already be in session. Page_Load runs this only after
        // data-access creation succeeds, which it treats as the sign of a live session.
        m_StrResMgr = (StrResourceMgr)this.Session["StringResourceManager"];

        this.interfaceDialogTitle = m_StrResMgr.GetString(-1, "GEN_COLORING_RULE_SETUP_DIALOG_TITLE");
        this.NameLabel.Text = m_StrResMgr.GetString(-1, "GEN_COLORING_RULE_SETUP_NAME_LABEL");
        this.ValueLabel.Text = m_StrResMgr.GetString(-1, "GEN_COLORING_RULE_SETUP_VALUE_LABEL");
        this.TextColorLabel.Text = m_StrResMgr.GetString(-1, "GEN_COLORING_RULE_SETUP_TEXT_COLOR_LABEL");
        this.BackColorLabel.Text = m_StrResMgr.GetString(-1, "GEN_COLORING_RULE_SETUP_BACK_COLOR_LABEL");
        this.OkButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
        this.CancelButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");
        this.DetailsLabel.Text = m_StrResMgr.GetString(-1, "GEN_COLORING_RULE_SETUP_DETAILS_LABEL");
        this.ColorSettingsLabel.Text = m_StrResMgr.GetString(-1, "GEN_COLORING_RULE_SETUP_COLOR_SETTINGS_LABEL");

        NameValueCollection PredefinedDateKeys = SearchStringParser.GetPredefinedDateList(m_StrResMgr);

        for (int i = 0; i < PredefinedDateKeys.Count; i++)
        {
            // Each item shows the localized text and carries the predefined key as its value.
            // Rolling-date conditions are stored and matched by that key.
            ddlRollingDate.Items.Add(new ListItem(PredefinedDateKeys[i], PredefinedDateKeys.Keys[i]));
        }
        
        // Set the max length of the DateValueTextBox
        DateValueTextBox.MaxLength = 12;
        
        // Set the max length of the RegularValueTextBox
        RegularValueTextBox.MaxLength = 119;

        // Bind anything else here
        DataBind();
    }

    #endregion

    /// <summary>
    /// The page load.
    /// </summary>
    /// <param name="sender">The parameter sender.</param>
    /// <param name="e">The parameter e.</param>
    protected void Page_Load(object sender, System.EventArgs e)
    {
        this.IsSessionExpired = false;

        try
        {
            mda = new ValrariaDataAccess(this);
        }
        catch
        {
            // Any failure while creating data access is treated as an expired session. The window
            // closes with a marker, and the rest of setup is skipped.
            this.IsSessionExpired = true;
            // session is expired, don't do anything, just close the dialog
            Valraria.Employee.StaticClasses.JavaScript.CloseWindow(this, "sessionexpired");
            return;
        }

        //Setup the String Resources
        this.SetInterfaceStrings();

        //Setup Color Picker URL
        this.ColorPickerUrlHolder.Value = this.ResolveClientUrl("~//Dialogs/Calendar/ColorPicker.aspx");

        // Set the condition
        this.OldCondition = null;
        if (!IsPostBack)
        {
            // Existing colors and condition are read only on the first load when modifying. On
            // postback the hidden fields keep their values across requests.
            if (Request.QueryString["modify"] == "1")
            {
                this.TextColorField.Value = Request.QueryString["t"];
                this.BackColorField.Value = Request.QueryString["b"];
                this.OldCondition = Request.QueryString["c"];
            }
        }

        //Gets the following: OwnerType, Fields, CurrentField, OldValue
        GetCurrentFieldFromInput();

        SetButtons();

        // Make sure that the panels are set depending on the type of field
        if (!IsPostBack)
        {
            this.NameTextBox.Text = CurrentField.Label;

            if (CurrentField.IsBoolean)
            {
                this.DateFieldPanel.Visible = false;
                this.RegularFieldPanel.Visible = false;
                this.BooleanFieldPanel.Visible = true;

                int oldConditionInt = 0;
                try
                {
                    // A missing or non-numeric condition leaves the index at 0, so the first
                    // boolean item is selected. The stored value is the item's index, matching
                    // what OkButton_Click writes back.
                    oldConditionInt = Convert.ToInt32(this.OldCondition);
                }
                catch
                {

                }

                this.BooleanFieldDropdown.Items.Clear();
                MaxBooleanField BoolField = (MaxBooleanField)CurrentField;
                // Only the first two items of the boolean field are offered. Their order decides
                // what index 0 and 1 mean in a saved condition.
                this.BooleanFieldDropdown.Items.Add(new System.Web.UI.WebControls.ListItem(BoolField.Items[0]));
                this.BooleanFieldDropdown.Items.Add(new System.Web.UI.WebControls.ListItem(BoolField.Items[1]));
                this.BooleanFieldDropdown.SelectedIndex = oldConditionInt;
            }
            else if (CurrentField.IsDate)
            {
                this.ckRollingDateRange.Visible = true;
                this.ValueLabel.Visible = false;
                this.DateFieldPanel.Visible = true;
                this.RegularFieldPanel.Visible = false;
                this.BooleanFieldPanel.Visible = false;
                
                if (this.OldCondition != null)
                {
                    try
                    {
                        // The stored condition is shown in the current culture's short date
                        // format. When it parses, the fixed-date input is shown and the rolling
                        // list is hidden on the client.
                        this.DateValueTextBox.Text = DateTime.Parse(this.OldCondition).ToShortDateString();
                        ckRollingDateRange.Checked = false;
                        this.divDateValueTextBoxWrapper.Style.Add("display", "");
                        this.ddlRollingDate.Style.Add("display", "none");
                    }
                    catch
                    {
                        // Anything that does not parse as a date is treated as a rolling-date key.
                        // It must match a value already added to ddlRollingDate, which is why
                        // SetInterfaceStrings runs before this block.
                        this.ddlRollingDate.SelectedValue = this.OldCondition;
                        ckRollingDateRange.Checked = true;
                        this.divDateValueTextBoxWrapper.Style.Add("display", "none");
                        this.ddlRollingDate.Style.Add("display", "");
                    }
                }
            }
            else
            {
                if (IsCurrentFieldTable())
                {
                    FillDropdownWithTableValues();
                    this.TableFieldPanel.Visible = true;
                    this.RegularFieldPanel.Visible = false;
                    this.BooleanFieldPanel.Visible = false;
                }
                else
                {
                    //Set up the textbox
                    if (this.OldCondition != null)
                    {
                        this.RegularValueTextBox.Text = this.OldCondition;
                    }

                    //now set up the panel so that it appears correctly
                    this.DateFieldPanel.Visible = false;
                    this.TableFieldPanel.Visible = false;
                    this.RegularFieldPanel.Visible = true;
                    this.BooleanFieldPanel.Visible = false;
                }
            }
        }
    }

    /// <summary>
    /// Fills the dropdown with table values.
    /// </summary>
    private void FillDropdownWithTableValues()
    {
        // start fresh when adding the items to the dropdown menu
        this.TableValueList.Items.Clear();

        if (CurrentField.Type == 1)
        {
            DisplayUDFTableItems(GetCurrentOwnerTypeKey());
        }
        else
        {
            DisplaySimpleTableItems((MaxFieldUser)CurrentField);
        }
    }

    /// <summary>
    /// Displays the UDF's table items.
    /// </summary>
    /// <param name="parentKey">The parent key.</param>
    private void DisplayUDFTableItems(string parentKey)
    {
        UdfDefinition UdfDef;

        try
        {
            UdfDefinitionList list = UdfManager.ReadUdfDefinitionList(Session, mda.UdfAccess, OwnerType, CurrentField.Key);
            
            if (list.Count == 0)
            {
                // When the session-cached lookup finds nothing, the definition is read directly
                // under the owner type's parent key. Finding none there too counts as a lookup
                // failure and reports the field key.
                list = ((UdfAccess)mda.DetailFieldAccess).ReadUdfDefinitionList(parentKey, CurrentField.Key);

                if (list.Count == 0)
                {
                    throw new Exception();
                }
                else
                {
                    UdfDef = list[0];
                }
            }
            else
            {
                UdfDef = list[0];
            }
        }
        catch
        {
            this.Response.Write(m_StrResMgr.GetString(-1, "MSG_EXP_CANNOT_FIND_UDF_BY_KEY") + CurrentField.Key + ").");
            return;
        }

        // Only forced-choice UDFs have a fixed set of values that can fill the dropdown. Any other
        // UDF type writes a message to the response and leaves the list empty.
        if (UdfDef.DataType != UdfDefinition.UdfUserType.ForcedChoice)
        {
            this.Response.Write(m_StrResMgr.GetString(-1, "MSG_EXP_UDF_TYPE_NOT_TABLE"));
            return;
        }

        this.DisplayItems(UdfDef);
    }

    /// <summary>
    /// displays the inbuilt's table items.
    /// For example Active, Product, Source... Campaigns
    /// </summary>
    /// <param name="field">The field parameter.</param>
    private void DisplaySimpleTableItems(MaxFieldUser field)
    {
        OptionAccess opAccess = mda.OptionAccess;

        // The sorted user list is cached in session across requests. It is loaded before reading
        // and written back afterwards, so later dialogs reuse the cache.
        opAccess.SetSortedUserList(this.Session["__optionAccessUserCache"]);

        this.Session["__optionAccessUserCache"] = opAccess.GetSortedUserList();
        OptionList optList = opAccess.ReadSearchList(field.mxField);

        // Fields whose values form ranges are ordered by value, so adjacent pairs make sensible
        // ranges in DisplayItems. All other lists use the user-name ordering.
        if (field.DoMakeRangeFromPrevious)
        {
            optList = this.SortOptionListByValue(optList);
        }
        else
        {
            optList = this.SortOptionList(optList);
        }

        // Special case for user fields. Need to add in the Current user and the who (-user) options
        if (field.mxField.OptionListId == (int)ValrariaDatabaseFields.OptionListId.AssociatedTeam
            || field.mxField.OptionListId == (int)ValrariaDatabaseFields.OptionListId.Assigned
            || field.mxField.OptionListId == (int)ValrariaDatabaseFields.OptionListId.OwnerId
            || field.mxField.OptionListId == (int)ValrariaDatabaseFields.OptionListId.CreatedBy
            || field.mxField.OptionListId == (int)ValrariaDatabaseFields.OptionListId.FinishedBy)
        {
            // For the user fields, a leading empty option is replaced by the public-user code
            // option. The current-user option is always inserted at index 0, ahead of it, so it is
            // listed first.
            if (optList.Count > 0 && String.IsNullOrEmpty(optList[0].FieldValue))
            {
                // Remove the empty value
                optList.RemoveAt(0);

                // Add the UserCode ('_user') as the user option
                string keyUser = Valraria.Data.User.GetUserKeyFromId(MxSearchString.UserPublicCode);
                Option userOption = new Option(field.mxField.OptionListId,
                                                MxSearchString.UserPublicCode,
                                                keyUser);
                optList.Insert(0, userOption);
            }

            // Add current user to search results
            Option option = new Option(field.mxField.OptionListId,
                                        this.m_StrResMgr.GetString(-1, "GEN_SEARCH_CONST_CUR_USER"),
                                        Valraria.Data.User.GetUserKeyFromId(MxSearchString.UserCurrentCode));
            optList.Insert(0, option);
        }

        DisplayItems(optList, field.DoMakeRangeFromPrevious);
    }

    /// <summary>
    /// Displays the items.
    /// </summary>
    /// <param name="udfDef">The UDF definition.</param>
    private void DisplayItems(UdfDefinition udfDef)
    {
        this.DisplayItems(MaxData.SortUdfTableItems(udfDef), false);
    }

    /// <summary>
    /// Displays the items.
    /// </summary>
    /// <param name="optList">The option list.</param>
    /// <param name="DoMakeRange">if set to <c>true</c> [do make range].</param>
    private void DisplayItems(OptionList optList, bool DoMakeRange)
    {
        Option LastOption = null;

        if (DoMakeRange)
        {
            // Make a temporary option list with the 
            // appropriate ranges.
            OptionList RangedList = new OptionList();

            foreach (Option opt in optList)
            {
                if (LastOption == null)
                {
                    LastOption = opt;
                }

                // The first option pairs with itself, so its value is "v^v"; each later option
                // gets "previous^current". Example: sorted values 10, 20, 30 give 10^10, 10^20,
                // 20^30. The ranged list is then re-sorted for display.
                RangedList.Add(new Option(opt.OptionListId,
                                          opt.DisplayValue,
                                          LastOption.FieldValue + "^" + opt.FieldValue,
                                          opt.Inactive));
                LastOption = opt;
            }

            // Make sure we sorted the items for this range
            optList = this.SortOptionList(RangedList);
        }

        // set up each value
        foreach (Option opt in optList)
        {
            DisplayItem(opt);
        }
    }

    /// <summary>
    /// Displays the item.
    /// </summary>
    /// <param name="option">The option.</param>
    private void DisplayItem(Option option)
    {
        // don't add any blank values to the drop down
        if (option.DisplayValue.Trim().CompareTo(System.String.Empty) != 0)
        {
            // get the text to add
            string itemDisplayValue = option.DisplayValue;

            // get the value to use in the sql
            string itemSqlValue = option.FieldValue;

            // create the item
            ListItem item = new ListItem(itemDisplayValue, itemSqlValue);

            // if the OldCondition equals the current item, set it to selected to be default
            if (option.FieldValue == this.OldCondition)
            {
                item.Selected = true;
            }

            // add the item to the drop down
            TableValueList.Items.Add(item);
        }
    }

    /// <summary>
    /// Sorts the option list.
    /// </summary>
    /// <param name="optList">The option list.</param>
    /// <returns>An OptionList</returns>
    private OptionList SortOptionList(OptionList optList)
    {
        ArrayList sortedList = new ArrayList();

        // Have to do this since option list is a collection
        // and not an array list
        foreach (Option opt in optList)
        {
            sortedList.Add(opt);
        }

        // Pass the data to a custom comparer
        // that knows how to sort users
        sortedList.Sort(new UserComparer());

        OptionList sorted = new OptionList();

        // Create a new list that is containing the items
        // in sorted order
        for (int i = 0; i < sortedList.Count; i++)
        {
            sorted.Add((Option)sortedList[i]);
        }

        return sorted;
    }

    /// <summary>
    /// Sorts the option list by this list.
    /// </summary>
    /// <param name="optList">The option list.</param>
    /// <returns>An option list</returns>
    private OptionList SortOptionListByValue(OptionList optList)
    {
        ArrayList sortedList = new ArrayList();

        // Have to do this since option list is a collection
        // and not an array list
        foreach (Option opt in optList)
        {
            sortedList.Add(opt);
        }

        // Pass the data to a custom comparer
        // that knows how to sort date option values
        sortedList.Sort(new OptionFieldValueComparer());

        OptionList sorted = new OptionList();

        // Create a new list that is containing the items
        // in sorted order
        for (int i = 0; i < sortedList.Count; i++)
        {
            sorted.Add((Option)sortedList[i]);
        }

        return sorted;
    }

    /// <summary>
    /// Sets the buttons.
    /// </summary>
    private void SetButtons()
    {
        // Cancel returns an empty string without a postback. This lets the opener tell a cancel
        // apart from a saved result object.
        CancelButton.OnClientClick = "window.returnValue='';window.close();return false;";
    }

    /// <summary>
    /// Gets the owner type.
    /// </summary>
    private void GetOwnerType()
    {
        if (Request.QueryString["ownertype"] != null)
        {
            OwnerType = Request.QueryString["ownertype"].ToString().ToUpper();
        }
        else
        {
            OwnerType = "ABENTRY";
        }
    }

    /// <summary>
    /// Gets the current field from input.
    /// </summary>
    private void GetCurrentFieldFromInput()
    {
        if (Request.QueryString["fc"] != null)
        {
            string fcQueryStringValue = Request.QueryString["fc"].ToString();
            // The "fc" value carries a one-character prefix before the field index, so "f12"
            // yields index 12. A missing or non-numeric index throws here and fails the page.
            int tempIndex = int.Parse(fcQueryStringValue.Substring(1));

            // this will populate the Fields object and set the OwnerType member variable
            this.GetFields();

            // GetFields must run first, because it sets OwnerType and Fields from the query
            // string. An index with no matching field throws instead of leaving CurrentField null.
            if ((CurrentField = Fields.GetFieldByIndex(tempIndex)) == null)
            {
                throw new Exception(m_StrResMgr.GetString(-1, "MSG_EXP_VAL_SET_CANNOT_GET_CURR_FLD") + tempIndex + ")");
            }
        }
    }

    /// <summary>
    /// Determines whether [is current field table].
    /// </summary>
    /// <returns>
    ///   <c>true</c> if [is current field table]; otherwise, <c>false</c>.
    /// </returns>
    private bool IsCurrentFieldTable()
    {
        // Type 1 fields are UDFs and type 2 fields are user lists. The UDF definition is loaded
        // lazily and cached on the field so it is read once. A UDF with no definition found is not
        // treated as a table.
        if (CurrentField.Type == 1)
        {
            // Get its definition 
            if (CurrentField.Definition == null)
            {
                UdfDefinitionList list = UdfManager.ReadUdfDefinitionList(Session, mda.UdfAccess, OwnerType, CurrentField.Key);

                if (list.Count == 0)
                {
                    // This fallback uses the detail-field access through the session cache.
                    // DisplayUDFTableItems instead reads directly by parent key, so the two
                    // lookups can differ.
                    list = UdfManager.ReadUdfDefinitionList(Session, mda.DetailFieldAccess, OwnerType, CurrentField.Key);

                    if (list.Count == 0)
                    {
                        return false;
                    }
                }

                CurrentField.Definition = list[0];
            }

            if (CurrentField.Definition != null
                && CurrentField.Definition.DataType == UdfDefinition.UdfUserType.ForcedChoice)
            {
                return true;
            }
        }
        else if (CurrentField.Type == 2)
        {
            // All users are lists
            return true;
        }

        return false;
    }

    /// <summary>
    /// Gets the current owner type key.
    /// </summary>
    /// <returns>A string that is the key of the current owner type</returns>
    private string GetCurrentOwnerTypeKey()
    {
        switch (OwnerType)
        {
            // do these first, cause these are the most common instead of try several compares
            case "ABENTRY":
                return new AbEntry().Key;
            case "OPPORTUNITY":
                return new Opportunity().Key;
            case "CAMPAIGN":
                return new AutomatedCampaign().Key;
            case "CSCASE":
                return new CSCase().Key;
            case "TASK":
                return new Task().Key;
            default:
                // Unknown owner types yield an empty parent key. GetFields has already rejected
                // them by this point, so this case is reached only if the two switches fall out of
                // step.
                return "";
        }
    }

    /// <summary>
    /// Gets the fields.
    /// </summary>
    private void GetFields()
    {
        // get the owner type 
        this.GetOwnerType();

        switch (OwnerType)
        {
            // do these first, cause these are the most common instead of try several compares

            case "ABENTRY":
                this.Fields = new MaxAbEntryFields(
                                        this.Session,
                                        mda.Master,
                                        mda.LoginString,
                                        mda.CurrentUser.Rights.UdfRead.Value,
                                        String.Empty);
                break;
            case "CSCASE":
                Fields = new MaxCSCaseFields(Session,
                                             mda.Master,
                                             mda.LoginString,
                                             mda.CurrentUser.Rights.UdfRead.Value);
                break;
            case "OPPORTUNITY":
                Fields = new MaxOpportunityFields(Session,
                                                  mda.Master,
                                                  mda.LoginString,
                                                  mda.CurrentUser.Rights.UdfRead.Value);
                break;
            case "CAMPAIGN":
                Fields = new MaxCampaignFields(Session,
                                               mda.Master,
                                               mda.LoginString,
                                               mda.CurrentUser.Rights.UdfRead.Value);
                break;
            case "TASK":
                Fields = new MaxTaskColoringFields(mda);
                break;
            default:
                // Only these five owner types are supported; any other value aborts the page.
                // OwnerType is upper-cased first, so matching ignores case.
                throw new Exception(String.Format(this.m_StrResMgr.GetString(-1, "MSG_EXP_VAL_SET_OWNER_TYPE_UNKNOWN"), OwnerType));
        }
    }

    /// <summary>
    /// Raises the <see cref="E:System.Web.UI.Control.Init"/> event.
    /// </summary>
    /// <paramref name="e">An <see cref="T:System.EventArgs"/> object that contains the event data.</paramref>
    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);

        // ok button
        OkButton.Click += new System.EventHandler(this.OkButton_Click);
    }

    /// <summary>
    /// The on Ok button click
    /// </summary>
    /// <param name="sender">The parameter sender.</param>
    /// <param name="e">The parameter e.</param>
    private void OkButton_Click(object sender, EventArgs e)
    {
        // Page_Load has already closed the window on an expired session. This guard stops the
        // click handler from touching fields that were never set up.
        if (this.IsSessionExpired)
        {
            return;
        }

        //First gather the "save" values
        string TextColorValue = this.TextColorField.Value;
        string BackColorValue = this.BackColorField.Value;

        // What is displayed to the user.
        string Condition = string.Empty;

        // What is used in the actual database query.  Usually this does not differ
        // from Condition, but for lists with keys in the value field, for example,
        // we want the key for querying, but not for display.
        string ConditionValue = string.Empty;

        //Validate the "value"
        if (this.BooleanFieldPanel.Visible)
        {
            // The selected index, 0 or 1, is stored rather than the text. This keeps the saved
            // condition independent of the display language.
            int tempInt = this.BooleanFieldDropdown.SelectedIndex;
            Condition = tempInt.ToString();
            ConditionValue = Condition;
        }
        else if (this.TableFieldPanel.Visible)
        {
            // Condition holds the displayed text and ConditionValue holds the key used for
            // querying. An empty list leaves SelectedItem null here.
            Condition = this.TableValueList.SelectedItem != null ? this.TableValueList.SelectedItem.Text : string.Empty;
            ConditionValue = this.TableValueList.SelectedValue;
        }
        else if (this.DateFieldPanel.Visible)
        {
            try
            {
                if (ckRollingDateRange.Checked)
                {
                    Condition = ddlRollingDate.SelectedItem.Text;
                    ConditionValue = ddlRollingDate.SelectedItem.Value;
                }
                else
                {
                    DateTime tempTime = DateTime.Parse(this.DateValueTextBox.Text);
                    // The database form of the date is kept in ConditionValue, while Condition
                    // keeps the locale-formatted date for display.
                    ConditionValue = MaxData.ParseDateTimeToMxDate(tempTime);
                    Condition = tempTime.ToShortDateString();
                }
            }
            catch
            {
                SessionVars.Alert(this, m_StrResMgr.GetString(-1, "GEN_EXP_GOTO_DATE_INVALID"));
                return;
            }
        }
        else
        {
            if (CurrentField.IsNumeric)
            {
                // Here we do things a bit differently.  Numerics are always
                // entered as-is, no matter what the locale.  For example,
                // if a field is of type currency, and the locale is French,
                // the user will have to type 2000.00 when the actual value
                // will be displayed as 2 000,00
                Condition = this.RegularValueTextBox.Text.Trim();
                try
                {
                    // The parse only validates the input; its result is discarded and the trimmed
                    // text is stored as typed. The parse follows the server's current culture.
                    double.Parse(Condition);
                }
                catch
                {
                    SessionVars.Alert(this, m_StrResMgr.GetString(-1, "MSG_InvalidNumericValue"));
                    return;                        
                }
            }

            Condition = this.RegularValueTextBox.Text.Trim();
            ConditionValue = Condition;

            // Empty text is rejected with a required-field message. The label's colon is removed
            // so it reads naturally inside that message.
            if (Condition == string.Empty)
            {
                SessionVars.Alert(this, String.Format(this.m_StrResMgr.GetString(-1, "MSG_GEN_FMT_FLD_REQ"), this.ValueLabel.Text.Replace(":", "")));
                return;
            }
        }

        //End validate the "value"
        if (Condition == string.Empty && !this.TableFieldPanel.Visible)
        {
            return;
        }

        ClientScriptManager cs = Page.ClientScript;
        Type cstype = GetType();
        string csname1 = "closeOk";
        // Every value is JavaScript-string-encoded before being embedded in the quoted literal.
        // The caller reads window.returnValue after the window closes.
        cs.RegisterClientScriptBlock(cstype, csname1, "window.returnValue = {textColor:'" + HttpUtility.JavaScriptStringEncode(TextColorValue) + "', backColor:'" + HttpUtility.JavaScriptStringEncode(BackColorValue) + "', condition: \"" + HttpUtility.JavaScriptStringEncode(Condition) + "\", conditionValue: \"" + HttpUtility.JavaScriptStringEncode(ConditionValue) + "\" };\r\n\t\t\t window.close();", true);
    }
}
