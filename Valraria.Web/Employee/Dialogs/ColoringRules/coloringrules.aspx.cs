/*
 * Drives a dialog that lists the coloring rules for one grid, lets the user pick one and applies
 * it to that grid. Page_Load builds the data access object, loads localized strings, finds the
 * grid's data provider from the gridId query value and maps that grid to an owner type and key.
 * The list box is filled on first load and refilled after the add, properties and save-as
 * postbacks: rules for the owner key are read, sorted, and each rule the user cannot fully modify
 * gets a "READ" prefix on its value. Apply stores the chosen key on the grid provider and, for
 * some grids, in a per-user config setting, then closes the window with "1" to ask for a repaint.
 * Close returns "1" only when the applied rule was edited during the dialog.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using Valraria.Administrator;
using Valraria.Employee;
using Valraria.Web.UI.MaxGrid;
using Valraria.Data;
using Valraria.Employee.StaticClasses;
using Valraria.Employee.Comparers;

public partial class Dialogs_ColoringRules_ColoringRules : Page, IRequiresSessionState
{
    /// <summary>
    /// Protected so the page markup can read it; it is filled in SetInterfaceStrings before
    /// DataBind runs.
    /// </summary>
    protected string interfaceDialogTitle;

	/// <summary>
	/// Sets all the strings on the page
	/// </summary>
	private void SetInterfaceStrings()
	{
		// Must run before any other use of m_StrResMgr, including the delete confirmation text set
		// at the end of Page_Load and the delete error alert.
		m_StrResMgr = (StrResourceMgr) Session["StringResourceManager"];
		interfaceDialogTitle = m_StrResMgr.GetString(-1,"GEN_COLORING_RULES_DIALOG_TITLE");
        Label1.Text = m_StrResMgr.GetString(-1,"GEN_COLORING_RULES_DEFINED_RULES");
		AddButton.Text = m_StrResMgr.GetString(-1,"GEN_COL_SETUP_ADD");
		PropertiesButton.Text = m_StrResMgr.GetString(-1,"GEN_COL_SETUP_PROPERTIES") + "...";
		SaveButton.Text = m_StrResMgr.GetString(-1,"GEN_COL_SETUP_SAVE_AS");
		DeleteButton.Text = m_StrResMgr.GetString(-1,"GEN_COL_SETUP_DEL");
		ApplyButton.Text = m_StrResMgr.GetString(-1,"GEN_COLORING_RULES_APPLY");
		CloseButton.Text = m_StrResMgr.GetString(-1,"GEN_DIALOG_CLOSE");
        // Becomes the text of the first list entry, so it must be set before
        // PopulateColoringRulesListbox runs.
        NotUsingARuleString = m_StrResMgr.GetString(-1, "GEN_COLORING_RULES_NOT_USING_A_RULE");
        DataBind();
	}

    /// <summary>
    /// Kept in view state so it survives postbacks; a missing value is stored and read as false.
    /// </summary>
    private bool Dirty
    {
        get
        {
            if (ViewState["page_dirty"] == null)
                ViewState["page_dirty"] = false;
            return Convert.ToBoolean(ViewState["page_dirty"]);
        }
        set { ViewState["page_dirty"] = value; }
    }

    /// <summary>
    /// Read once from the query string and cached in view state; throws when the query value is
    /// absent and nothing is cached yet.
    /// </summary>
    private string GridId
    {
        get
        {
            if (ViewState["page_gridId"] == null)
            {
                if (Request.QueryString["gridId"] == null)
                    throw new Exception("GridID has not been provided.");
                ViewState["page_gridId"] = Request.QueryString["gridId"];
            }
            return ViewState["page_gridId"] as string;
        }
    }

    private MaxGrid2DataProvider GetGridDataProvider()
    {
        return MaxGrid2DataServer.FindDataProvider(this, GridId);
    }
	protected void Page_Load(object sender, EventArgs e)
	{
        IsSessionExpired = false;
        mda = null;

        try
        {
            // A failure here is treated as an expired session: the window is closed with
            // "sessionexpired" and the flag makes the populate and button methods return early.
            mda = new ValrariaDataAccess(this);
        }
        catch
        {
            JavaScript.CloseWindow(this, "sessionexpired");
            IsSessionExpired = true;
            return;
        }

        SetInterfaceStrings();

        // Assigns and tests in one step; later handlers rely on CurrentGrid being set.
        if ((CurrentGrid = GetGridDataProvider()) == null)
            throw new Exception("Cannot find current grid.");

        SetOwnerType();

        // Only the first request resets Dirty and fills the list; postbacks keep the list from
        // view state unless a handler rebuilds it.
        if (!IsPostBack)
        {
            Dirty = false;
            PopulateColoringRulesListbox();
        }
        
        // Since scripts won't be included on the page if the Delete button is specified as runat=server
        // we need to set the client side action like this.
        DeleteButton.OnClientClick = "return confirm('" + m_StrResMgr.GetString(-1,"MSG_COLORING_RULES_DELETE_CONFIM") + "');";
    }

    /// <summary>
    /// Maps the grid id to an owner-type code for the hidden field and to the key of a new instance
    /// of the matching entity, which becomes the search key for reading rules; an unmatched grid id
    /// leaves both unset.
    /// </summary>
    private void SetOwnerType()
    {
        switch (GridId)
        {
            case "abGrid":
                OwnerTypeHiddenField.Value = "ABENTRY";
                CurrentOwnerKey = (new AbEntry()).Key;
                break;
            case "cases":
                OwnerTypeHiddenField.Value = "CSCASE";
                CurrentOwnerKey = (new CSCase()).Key;
                break;
            case "oppGrid":
                OwnerTypeHiddenField.Value = "OPPORTUNITY";
                CurrentOwnerKey = (new Opportunity()).Key;
                break;
            case "campGrid":
                OwnerTypeHiddenField.Value = "CAMPAIGN";
                CurrentOwnerKey = (new AutomatedCampaign()).Key;
                break;
            case "tasks":
                OwnerTypeHiddenField.Value = "TASK";
                CurrentOwnerKey = (new Task()).Key;
                break;
        }
    }

    private bool IsCurrentRule { get { return CurrentGrid.CurrentColoringRuleKey == ColoringRulesList.SelectedValue; } }

    private string NotUsingARuleString;
    private StrResourceMgr m_StrResMgr;
    private bool IsSessionExpired;
    private string CurrentOwnerKey;
    private ValrariaDataAccess mda;
    private MaxGrid2DataProvider CurrentGrid;

    /// <summary>
    /// Handlers are wired at init so the button clicks raise them on postback after Page_Load has
    /// run.
    /// </summary>
    protected override void  OnInit(EventArgs e)
    {
        base.OnInit(e);

        AddButton.Click +=new EventHandler(AddButton_Click);
        PropertiesButton.Click += new EventHandler(PropertiesButton_Click);
        SaveButton.Click +=new EventHandler(SaveButton_Click);
        DeleteButton.Click += new EventHandler(DeleteButton_Click);
        ApplyButton.Click +=new EventHandler(ApplyButton_Click);
        CloseButton.Click += new EventHandler(CloseButton_Click);
    }
    
	private void CloseButton_Click(object sender, EventArgs e)
	{
		OnCloseButton();
	}

	private void ApplyButton_Click(object sender, EventArgs e)
	{
		OnApplyButton();
	}

	private void DeleteButton_Click(object sender, EventArgs e)
	{
		OnDeleteButton();
	}

	private void SaveButton_Click(object sender, EventArgs e)
	{
		OnSaveAsButton();
	}

	private void PropertiesButton_Click(object sender, EventArgs e)
    {
        OnPropertiesButton();
    }

	private void AddButton_Click(object sender, EventArgs e)
	{
		OnAddButton();
	}

    #region populating rules grid

	/// <summary>
	/// The rule to select is chosen by precedence: the rule applied to the grid, replaced by the
	/// list's current selection if any, replaced by the last added rule key from session if
	/// present.
	/// </summary>
	private void PopulateColoringRulesListbox()
	{
		if (IsSessionExpired)
			return;
        string currentRuleGUID = CurrentGrid.CurrentColoringRuleKey;
        CurrentAppliedRule.Value = currentRuleGUID;

        if (!String.IsNullOrEmpty(ColoringRulesList.SelectedValue))
            currentRuleGUID = ColoringRulesList.SelectedValue;
        // The session key is cleared after reading so a newly added rule is selected only once.
        if (Session["LastAddedColoringRuleKey"] != null)
        {
            currentRuleGUID = Session["LastAddedColoringRuleKey"] as string;
            Session["LastAddedColoringRuleKey"] = null;
        }
        
		// Clear out old listbox
		this.ColoringRulesList.Items.Clear();
        // Add the 'Not using a rule item'
        this.ColoringRulesList.Items.Add(new ListItem(NotUsingARuleString, String.Empty));

        // An empty key selects the "not using a rule" entry, whose value is the empty string.
        if (String.IsNullOrEmpty(currentRuleGUID))
        {
            currentRuleGUID = String.Empty;
            ColoringRulesList.SelectedIndex = 0;
        }
        
		ColoringRuleList outColoringRules = mda.ColoringRuleAccess.ReadList(Search.KEY(CurrentOwnerKey));

        outColoringRules = SortRules(outColoringRules);

		foreach(ColoringRule cRule in outColoringRules)
		{
			ListItem lItem = new ListItem(cRule.Name.Value, cRule.Key);
										
			// if the coloring rule specified by clientGUID is equal to this item
			// set that item to selected.
			if (currentRuleGUID.CompareTo(cRule.Key) == 0)
			{
				lItem.Selected = true;
			}

            // Read-only rules carry a "READ" prefix in their value; OnApplyButton strips it before
            // using the key.
            if (!CheckFullAccess(cRule))
                lItem.Value = "READ" + lItem.Value;

			this.ColoringRulesList.Items.Add(lItem);
		}
	}

    /// <summary>
    /// Copies the rules into an ArrayList, sorts them with the comparer, then refills and returns
    /// the same list instance in sorted order.
    /// </summary>
    private ColoringRuleList SortRules(ColoringRuleList toBeSortedRules)
    {
        ColoringRulesComparer comparer = new ColoringRulesComparer();
        System.Collections.ArrayList sorter = new System.Collections.ArrayList();
        sorter.AddRange(toBeSortedRules);
        sorter.Sort(comparer);
        toBeSortedRules.Clear();
        foreach (ColoringRule obj in sorter)
            toBeSortedRules.Add(obj);

        return toBeSortedRules;
    }

    /// <summary>
    /// Full access when the user owns the rule, the rule has no owner, or the user may modify other
    /// users' private entries.
    /// </summary>
    private bool CheckFullAccess(ColoringRule rule)
    {
        return rule.Owner.Value == mda.CurrentUser.Key ||
            rule.Owner.Value == string.Empty ||
            mda.CurrentUser.Rights.AllowModifyOtherUsersPrivateEntries.Value == true;
    }

	#endregion

	#region button events

	/// <summary>
	/// if Add button is hit, refresh the list of rules
	/// </summary>
	private void OnAddButton()
	{
		// Refreshing lets the newly added rule, whose key is read from session, appear and be
		// selected.
		PopulateColoringRulesListbox();
    }

    /// <summary>
    /// if Properties button is hit, mark the page dirty when the applied rule was edited and refresh the list
	/// </summary>
	private void OnPropertiesButton()
	{
		if (IsSessionExpired)
			return;

        // Only an edit of the rule currently applied to the grid marks the page dirty, because
        // only then does Close need to ask for a repaint.
        if (IsCurrentRule)
            Dirty = true;

		PopulateColoringRulesListbox();
	}

	/// <summary>
	/// if Save As... button is hit, refresh the list of rules
	/// </summary>
	private void OnSaveAsButton()
	{
		PopulateColoringRulesListbox();
	}

	/// <summary>
	/// if Delete Rule button is hit, delete current rule selected
	/// </summary>
	private void OnDeleteButton()
	{
		if (IsSessionExpired)
			return;

        string guid = ColoringRulesList.SelectedValue;

        // The empty value is the "not using a rule" entry, which cannot be deleted.
        if (guid == String.Empty)
            return;

        // The rule currently applied to the grid is never deleted here.
        if (IsCurrentRule)
            return;
        
        ListItem prevSelection = ColoringRulesList.Items[0];
		// Nuke the remote representation.
		try
		{
			// The rule is read by its key and the first match deleted; any exception shows an
			// alert and leaves the list unchanged.
			ColoringRuleList remoteColoringRules = mda.ColoringRuleAccess.ReadList(Search.KEY(guid));
			if(remoteColoringRules.Count > 0)
			{
				mda.ColoringRuleAccess.Delete(remoteColoringRules[0]);
			}
		}
		catch
		{
			SessionVars.Alert(this,m_StrResMgr.GetString(-1,"GEN_COLORING_RULES_ERROR_DELETE"));
			return;
		}

        // Walks the list tracking the previous item; on a match the item is removed and the one
        // before it selected, e.g. with entries none, A, B, deleting B selects A and deleting A
        // selects the none entry.
        foreach (ListItem item in ColoringRulesList.Items)
        {
            if (item.Value == guid)
            {
                ColoringRulesList.Items.Remove(item);
                prevSelection.Selected = true;
                break;
            }
            prevSelection = item;
        }
	}

	/// <summary>
	/// if Apply button is hit, apply the current rule selected and close the window.
	/// </summary>
	private void OnApplyButton()
	{
		if (IsSessionExpired)
			return;
        
        string guid = ColoringRulesList.SelectedValue;
        // The read-only prefix is removed, so "READ" followed by a key becomes that key.
        if (guid.StartsWith("READ"))
            guid = guid.Substring("READ".Length);
		// Record the selection in the current page object so we can read it at the webgrid
		// when the webgrid is written out
		CurrentGrid.CurrentColoringRuleKey = guid;
        // Setting the provider key lets the grid read the selection when it is written out.
        CurrentAppliedRule.Value = guid;

        ConfigSettingAccess csaccess = mda.Master.CreateConfigSettingAccess(mda.LoginString);
        string SubKeyCode = "";
        ConfigSetting setting = new ConfigSetting();
        // Each grid maps to its own subkey; "campGrid" has no case here, so SubKeyCode stays empty
        // and no setting is stored for it.
        switch (GridId)
        {
            case "abGrid":
                setting = csaccess.GetConfigSetting("", mda.CurrentUser.UserId.Value, "SELECTED_COLORING", "ADDRESS_BOOK");
                SubKeyCode = "ADDRESS_BOOK";
                break;
            case "cases":
                setting = csaccess.GetConfigSetting("", mda.CurrentUser.UserId.Value, "SELECTED_COLORING", "CUSTOMER_SERVICE");
                SubKeyCode = "CUSTOMER_SERVICE";
                break;
            case "oppGrid":
                setting = csaccess.GetConfigSetting("", mda.CurrentUser.UserId.Value, "SELECTED_COLORING", "OPPORTUNITY");
                SubKeyCode = "OPPORTUNITY";
                break;
            case "tasks":
                setting = csaccess.GetConfigSetting("", mda.CurrentUser.UserId.Value, "SELECTED_COLORING", "HOTLIST");
                SubKeyCode = "HOTLIST";
                break;
        }
        int selection = ColoringRule.ConvertToRecordId(guid);

        // The setting is written only when the converted id is zero or more and the grid has a
        // subkey.
        if (selection >= 0 && SubKeyCode != "")
        {
            // Inserts a new per-user setting when none exists for this subkey, otherwise updates
            // the stored value.
            if (setting == null)
            {
                setting = new ConfigSetting();
                setting.ApplicationCode.Value = "";
                setting.TaskCode.Value = mda.CurrentUser.UserId.Value;
                setting.KeyCode.Value = "SELECTED_COLORING";
                setting.SubKeyCode.Value = SubKeyCode;
                setting.IntegerValue.Value = selection;
                csaccess.Insert(setting);
            }
            else
            {
                setting.IntegerValue.Value = selection;
                csaccess.Update(setting);
            }
        }
		// Close the window specifying that the webgrid requires a repaint
		JavaScript.CloseWindow(this, "1");
	}

	/// <summary>
	/// if Close button is hit, close the window.
	/// </summary>
	private void OnCloseButton()
	{
		if(IsSessionExpired)
			return;
		
        // Check if the current coloring rule has been updated.
        if (Dirty == true)
        {
            JavaScript.CloseWindow(this,"1");
            return;
        }

        // "0" tells the caller no repaint is needed.
        JavaScript.CloseWindow(this, "0");
        return;
	}
    #endregion
}
