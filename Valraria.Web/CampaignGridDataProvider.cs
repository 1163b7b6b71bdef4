using System;
using System.Collections;
using System.Data;
using Valraria.Administrator;
using Valraria.Data;
using Valraria.Employee;
using Valraria.Web.UI.MaxGrid;
using System.Web;
using System.Collections.Generic;

/// <summary>
/// Main data provider for the Campaign grid
/// </summary>
public class CampaignGridDataProvider : MaxGrid2DataProvider
{
    #region private members
    #region consts
    /// <summary>
    /// Key of the queue filter item added when a custom search is active; it is never a real
    /// filter, it selects the search string kept in session.
    /// </summary>
    private const string CUSTOM_SEARCH_DD_ID = "CUSTOM_SEARCH_DD_ID";
    private const string QueueFilter_MyCampaigns = "MyCampaigns";
    private const string QueueFilter_MyCurrentCampaigns = "MyCurrentCampaigns";
    private const string QueueFilter_AllCampaigns = "AllCampaigns";
    private const string QueueFilter_CurrentCampaigns = "CurrentCampaigns";
    /// <summary>
    /// Session key for a column setup id handed in from elsewhere; OnColumnData applies it once and
    /// then removes it.
    /// </summary>
    public const string ColSetupIdSessionID = "_camp_searchstring_ColSetupId";
    private const string DEFAULT_CAMPAIGN_COLUMNSETUP = "*Default Campaign View";
    #endregion consts

    // IMPORTANT: 
    //   We use "_camp_searchstring" (see OnInitAll()) to construct the list of campaigns on the
    //   first load, We don't use "_camp_searchstring_init" as it interferes with other pages.
    // varibales  
    private string m_SearchString; // current search string
    /// <summary>
    /// Cleared whenever a new FLIST( search string is loaded in OnInitAll.
    /// </summary>
    private SearchHistory m_SearchHistory;
    
    private  Valraria.Administrator.StrResourceMgr m_StrResMgr
    {
        get
        {
            return (Valraria.Administrator.StrResourceMgr)Page.Session["StringResourceManager"];
        }
    }

    /// <summary>
    /// whether this data provider used in campaign grid as a dialog window.
    /// </summary>
    private bool IsDialogMode
    {
        get
        {
            // Dialog mode is set by giving ParentKey a value; the constructor starts it empty, so
            // the normal grid is the default.
            return this.ParentKey.Length > 0;
        }
    }
    /// <summary>
    /// whether Custom Search is used in campaign grid which affects the searchstring.
    /// </summary>
    public bool CustomSearchOn;
    /// <summary>
    /// when campaign grid is used as a dialog window, filters the campaigns with contact person key.
    /// </summary>
    public string ParentKey;

    //buttons and separators for grid toobar functions
    private MaxGrid2ToolbarElement RefreshButton;
    private MaxGrid2ToolbarElement AddButtonElement;
    private MaxGrid2ToolbarElement DeleteButtonElement;
    private MaxGrid2ToolbarElement ColumnSetupElement;
    private MaxGrid2ToolbarElement QueueFilterElement;
    private MaxGrid2ToolbarElement SearchByNameElement;
    private MaxGrid2ToolbarElement MessageEditorButton;
    private MaxGrid2ToolbarSeparator Separator1;        //between add add del buttons
    private MaxGrid2ToolbarSeparator Separator2;        //between refresh button and search buttons
    private MaxGrid2ToolbarSeparator Separator3;        //between search buttons and button embeded by integration
    private IntegrationHelper integrationHelper;
    #endregion private members

    #region public methods
    public CampaignGridDataProvider(AddressBookMaster master, string logString, User curUser)
        : base(master, logString, curUser)
    {
        this.ParentKey = string.Empty;
        this.m_SearchHistory = new SearchHistory();
    }
    #endregion

    #region public overridden methods
    /// <summary>
    /// Each key is deleted on its own; a failing delete is swallowed and that key is left out of
    /// RecordsToRemove, so the grid keeps only the rows that failed.
    /// </summary>
    public override void OnDeleteRecords(ArrayList ToDelete)
    {
        CampaignAccess access = this.Master.CreateCampaignAccess(LoginString);            
        RecordsToRemove.Clear();
        foreach (string Key in ToDelete)
        {
            try
            {
                access.Delete(Key);
                RecordsToRemove.Add(Key);
            }
            catch { }
        }
    }
    /// <summary>
    /// A column setup change is stored as the user's selection and the column set cleared so
    /// OnColumnData rebuilds the columns from it.
    /// </summary>
    public override void OnToolbarChange(string Id, string Value)
    {
        if (Id == ColumnSetupElement.ID)
        {
            ColumnSetupSelection selection = new ColumnSetupSelection(this.Session,this.Master,this.LoginString,this.CurrentUser);
            selection.Put(ColumnSetupSelection.Grid.Campaign, ColumnSetupElement.Value);
            ColumnSet.Clear();
        }

        if (Id == QueueFilterElement.ID)
        {
            // we'll bypass the restore search process and construct a search string 
            // depending on the selected queue filter
            Page.Session["_camp_searchstring"] = ConstructSearchString();
        }
    }
    public override void OnToolbarElementReload(string Id)
    {
        if (Id == ColumnSetupElement.ID)
        {            
            this.LoadColumnSetupElement();
            //Restore the column setup from the session if the Column Setup was changed by this page's client script.
            //(which the grid toolbar can't detect).
            if (base.Session["UseColumnSetup"] != null)
            {
				ColumnSetupElement.Value = Page.Session["UseColumnSetup"] as String;
            }
            ColumnSet.Clear();
        }    
    }

    /// <summary>
    /// Load the Column Setups for the Grid's Toolbar
    /// </summary>
    private void LoadColumnSetupElement()
    {
        if (this.ColumnSetupElement == null)
        {
            return;
        }
        ColumnSetupAccess colAccess = this.Master.CreateColumnSetupAccess(LoginString);
        ColumnSetupList columnsetuplist = colAccess.ReadCampaignColumnSetupList();

        // An empty list only sets the exception message, which later makes ValidateColumnSetup
        // return null.
        if (columnsetuplist.Count == 0)
        {
            // Alert on PV "The Column Setup for the Campaign grid does not exist."
            ColumnSet.ExceptionMessage  = m_StrResMgr.GetString(-1, "MSG_CAMPAIGN_NO_COLUMN_FOUND");
        }

        ColumnSetupSelection selection = new ColumnSetupSelection(this.Session, this.Master, this.LoginString, this.CurrentUser);
        ColumnSetupElement.Value = selection.Get(ColumnSetupSelection.Grid.Campaign, DEFAULT_CAMPAIGN_COLUMNSETUP);

        ColumnSetupElement.Items.Clear();
        // Order of fallbacks: stored selection, then the user's default setup, then the first
        // entry of the sorted list.
        if (ColumnSetupElement.Value == null || ColumnSetupElement.Value == string.Empty)
        {
            ColumnSetupElement.Value = this.CurrentUser.DefaultColumnSetups.CampaignGrid.Value;
        }

        ColumnSetupElement.Items.Clear();
        columnsetuplist = MaxData.SortColumnSetupList(columnsetuplist);
        foreach (ColumnSetup colSetup in columnsetuplist)
        {
            ColumnSetupElement.AddItem(colSetup.Key, colSetup.Name.Value);

            if (ColumnSetupElement.Value == null || ColumnSetupElement.Value == string.Empty)
            {
                ColumnSetupElement.Value = colSetup.Key;
            }
        }
    }

    /// <summary>
    /// Each element is created and added only while null, so repeated calls never add duplicate
    /// toolbar entries; the order of the blocks is the toolbar order.
    /// </summary>
    public override void OnToolbarData()
    {
       
        if (this.ColumnSetupElement == null)
        {
            this.ColumnSetupElement = new MaxGrid2ToolbarElement("ColumnSetup", this.m_StrResMgr.GetFieldLabel(-1, "FLD_ColumnSetup"), "Select");
                      

            this.LoadColumnSetupElement();

            // 1. Column setup -----------------------------------------------------
            this.Toolbar.AddElement(this.ColumnSetupElement);
        }
        if (this.Separator1 == null)
        {
            this.Separator1 = new MaxGrid2ToolbarSeparator();
            this.Toolbar.AddElement(this.Separator1);
        }

        // 2. Add button        
        if (this.AddButtonElement == null)
        {
            this.AddButtonElement = new MaxGrid2ToolbarElement("AddBtn", this.m_StrResMgr.GetString(-1, "GEN_DIALOG_ADD"), "button", Page.ResolveUrl(@"~\images\AllGrids\Ico_AddEntry.png"), "");
            this.Toolbar.AddElement(this.AddButtonElement);
        }

        // 3. Delete button
        if (this.DeleteButtonElement == null)
        {
            this.DeleteButtonElement = new MaxGrid2ToolbarElement("DeleteBtn", this.m_StrResMgr.GetString(-1, "GEN_DIALOG_DEL"), "button", Page.ResolveUrl(@"~\images\AllGrids\Ico_Delete.png"), Page.ResolveUrl(@"~\images\AllGrids\Ico_Delete_disable.png"));
            this.Toolbar.AddElement(this.DeleteButtonElement);
        }
        // 4. Queue filter selection ---------------------------
        if (this.QueueFilterElement == null)
        {
            this.QueueFilterElement = new MaxGrid2ToolbarElement("QueueFilter", this.m_StrResMgr.GetFieldLabel(-1, "GEN_VIEW") + " ", "Select");            

            // load the drop down list of campaign grid queue filters and use the 
            // stored view
            if (!this.IsDialogMode)
            {                
                this.LoadQueueFilterElement();

                // we have the final list of queue filter, we're ready to create the actual view
                Toolbar.AddElement(this.QueueFilterElement);
            }
        }
        // 5. Refresh button        
        if (this.RefreshButton == null)
        {
            this.RefreshButton = new MaxGrid2ToolbarElement("RefreshBtn", this.m_StrResMgr.GetString(-1, "GEN_DIALOG_REFRESH"), "button", Page.ResolveUrl(@"~\images\AllGrids\Ico_Refresh.png"), "");
             this.Toolbar.AddElement(this.RefreshButton);
        }
        if (this.Separator2 == null)
        {
            this.Separator2 = new MaxGrid2ToolbarSeparator();
            this.Toolbar.AddElement(this.Separator2);
        }            

        // 6. Search by campaign name button --------------------------------
        if (this.SearchByNameElement == null)
        {
            this.SearchByNameElement = new MaxGrid2ToolbarElement("BtnSearchName", this.m_StrResMgr.GetString(-1, "GEN_CAMP_SEARCH_NAME_BTN"), "Button", Page.ResolveUrl(@"~\images\CampaignGrid\Ico_Campaign_SearchByCampaignName.png"), Page.ResolveUrl(@"~\images\CampaignGrid\Ico_Campaign_SearchByCampaignName.png"));

            if (!this.IsDialogMode)
            {
                this.Toolbar.AddElement(this.SearchByNameElement);
            }
        }

        // 7. MessageEditor
        if (MessageEditorButton == null)
        {
            MessageEditorButton = new MaxGrid2ToolbarElement("MessageEditorBtn", this.m_StrResMgr.GetString(-1, "GEN_DIALOG_MESSAGE_EDITOR"), "button", Page.ResolveUrl(@"~\images\CampaignGrid\Ico_Campaign_MessageEditor.png"), "");
            this.Toolbar.AddElement(this.MessageEditorButton);
        }
        // 8. Additional buttons for IntegrationServer
        if (this.Separator3 == null)
        {
            Separator3 = new MaxGrid2ToolbarSeparator();
            this.Toolbar.AddElement(this.Separator3);
        }
        if (integrationHelper == null)
        {
            integrationHelper = new IntegrationHelper(this.Page.Page, Toolbar, m_StrResMgr);
        }
        // Runs on every call, even when the helper already exists.
        integrationHelper.AssignButtons();        
    }    
    
    public override void OnColumnData()
    {
        // The id is matched against the loaded setup items through ColumnSetup.ConvertToId; if
        // none match, the current setup stays, and the session entry is removed either way.
        if (Session[ColSetupIdSessionID] != null)
        {
            int colSetupId = Convert.ToInt32(Session[ColSetupIdSessionID]);
            foreach (object item in ColumnSetupElement.Items)
            {
               MaxGrid2ToolbarElementItem colSetup = item as MaxGrid2ToolbarElementItem;
                if (ColumnSetup.ConvertToId(colSetup.KeyValue) == colSetupId)
                {
                    ColumnSetupElement.Value = colSetup.KeyValue;
                    OnToolbarChange("ColumnSetup", colSetup.KeyValue);
                    break;
                }
            }
            Session.Remove(ColSetupIdSessionID);
        }
        if (ColumnSet.IsEmpty())
        {
            ColumnSetupAccess columnSetupAccess = Master.CreateColumnSetupAccess(LoginString);
            string MessageColumnSetupDisappeared = m_StrResMgr.GetString(-1, "MSG_ColumnSetupDialogErrorMissing");
            ColumnList totalcolumns = ValidateColumnSetup(ColumnSetupElement.Value, columnSetupAccess, ColumnSetupSelection.Grid.Campaign, DEFAULT_CAMPAIGN_COLUMNSETUP, MessageColumnSetupDisappeared);
            if (totalcolumns != null)
            {
                foreach (Column c in totalcolumns.Values)
                {
                    // Stored widths are multiplied by five for the grid, so a width of 20 becomes
                    // 100.
                    MaxGrid2Column newCol = new MaxGrid2Column(c.Header.Value, c.Width.Value * 5, c.IncludeIcon.Value);
                    if (c.Text.Value.IndexOf("{M.Type}") > -1)
                    {
                        // The type column holds img markup from ColSetup_OnFieldMerging, so it
                        // must not be HTML-encoded.
                        newCol.SuppressEncode = true;
                    }
                    ColumnSet.AddColumn(newCol); 
                }
            }
        }
    }

    /// <summary>
    /// ValidateColumnSetup is used to validate the selected column setup key.
    /// It also tries to switch to the default column setup if needed.
    /// </summary>
    /// <returns>Return the final selected column setup key</returns>
    protected ColumnList ValidateColumnSetup(string ColumnSetupKey, ColumnSetupAccess colSetupAccess, ColumnSetupSelection.Grid gridType, string defaultColumnSetup, string MessageColumnSetupDisappeared)
    {
        // When deleting the last Column Setup: problem found in an invalid state
        // When there are no column setups available, MaxGrid1 will send ColumnSetupElement.Value=null
        // Be sure we never get an invalid state.
        if (ColumnSet.ExceptionMessage != string.Empty)
        {
            return null;
        }

        ColumnList totalcolumns=null;

        if (!string.IsNullOrEmpty(ColumnSetupKey))
        {
            totalcolumns = colSetupAccess.ReadColumnList(ColumnSetupKey, true);
        }
        if (totalcolumns == null || totalcolumns.Count <= 0)
        {                        
            // This either means that there was no session variable specified or 
            // that the column setup the user and/or rep had previously selected is no longer valid.
            // (which can happen when another use deletes a column setup)

            // Attempt to default to the default column setup if the current one is invalid.

            // First validate any default column setup saved for this rep and grid.
            ColumnSetupSelection selection = new ColumnSetupSelection(Session, Master, LoginString, CurrentUser);
            // The stored selection is dropped before falling back to the default for this grid.
            selection.Clear(gridType);

            ColumnSetupElement.Value = selection.Get(gridType, defaultColumnSetup, false);
            if (!string.IsNullOrEmpty(ColumnSetupElement.Value))
            {
                totalcolumns = colSetupAccess.ReadColumnList(ColumnSetupElement.Value, true);
            }
            // Finally set an appropriate message if we have no column setup to use
            if (totalcolumns == null || totalcolumns.Count <= 0)
            {
                // Alert on PV "The Column Setup for the Campaign grid does not exist."                
                ColumnSet.ExceptionMessage = MessageColumnSetupDisappeared;
                return null;
            }
        }
        return totalcolumns;
    }

    public override DataTable OnInitAll()
    {
      
        this.AddIcons();

        // restore the previous search string for this campaign grid        
        if (!this.IsDialogMode)
        {
            if (Page.Session["_camp_searchstring"] != null)
            {
                m_SearchString = Page.Session["_camp_searchstring"].ToString();
            }
        }        
                
        // Null means no search was restored from session (or dialog mode); ConstructSearchString
        // may still return null for a custom search with nothing stored, so empty is used.
        if (m_SearchString == null)
        {
            // construct the search result based on the queue filter
            m_SearchString = this.ConstructSearchString();
            if (m_SearchString == null)
            {
                m_SearchString = ""; // get into try/catch
            }            
        }

        if (m_SearchString.StartsWith ("FLIST(")) {
            m_SearchHistory.Clear ();
        }

        // check overflow - collapse if required
        m_SearchString = Search.OptimizeLIST(m_SearchString, 256);
        
        DataTable table = ReadData(m_SearchString);
        // The search actually used is saved so the next load restores the same campaigns.
        if (!this.IsDialogMode)
        {
            Page.Session["_camp_searchstring"] = ResetSearchString(table);
        }

        return table;
        
    }

    public override void OnNarrowBySelection()
    {
        m_SearchString = ResetSearchStringBySelection();
    }

    public override void OnUpdateEntry(string UpdateKey)
    {
        if (UpdateKey == null || UpdateKey.Length == 0)
            return;
        string sSearchString = Search.KEY(UpdateKey);
        AddTableToResultSet(ReadData(sSearchString));
    }

    public override string OnAddEntry(string newKey)
    {
        if (newKey == null || newKey.Length == 0)
        {
            // With no key given, the key of a newly added campaign is taken from
            // NewlyAddedEntryManager; if there is none, nothing is added.
            newKey = new NewlyAddedEntryManager(Page).GrabKey(ObjectType.Campaign);
            if (newKey == null)
                return null;
        }
        string sSearchString = Search.KEY(newKey);
        AddTableToResultSet(ReadData(sSearchString));
        return newKey;
    }

      /// <summary>
    ///  Callback function for ColSetup_OnFieldMerging event for ColumnSetupAccess object. 
    /// </summary>
    public static bool ColSetup_OnFieldMerging(MxAbObject campainObj, string fieldId, ref string mergeValue)
    {
        // Static because it is a callback; the string resources come from the current request's
        // session.
        StrResourceMgr strResMgr = (StrResourceMgr)HttpContext.Current.Session["StringResourceManager"];
        //return icon for marketing campaign type        
        Campaign campObj = (Campaign)campainObj;
        if (String.Compare("{M.Type}", fieldId, true) == 0)
        {
            string strTooltip = null;
            // Fixed tooltip text is used when a resource string is missing; any type other than
            // the two automated types gets the traditional icon.
            if (campObj.Type.Value == Convert.ToInt32(CampaignType.AutomatedCampaignOngoing))
            {
                strTooltip = strResMgr.GetString(-1, "GEN_CAMPAIGN_TYPENAME_ONGOING");
                if (String.IsNullOrEmpty(strTooltip))
                    strTooltip = "Ongoing Automated Campaign";
                mergeValue = String.Format("<img border=\"0\" src=\"../Images/CampaignGrid/icoOnGoingCamp.gif\" alt=\"{0}\" />", strTooltip);
            }
            else if (campObj.Type.Value == Convert.ToInt32(CampaignType.AutomatedCampaignFixedDate))
            {
                strTooltip = strResMgr.GetString(-1, "GEN_CAMPAIGN_TYPENAME_FIXDATE");
                if (String.IsNullOrEmpty(strTooltip))
                    strTooltip = "Fixed-Date Automated Campaign";
                mergeValue = String.Format("<img border=\"0\" src=\"../Images/CampaignGrid/icoFixDateCamp.gif\" alt=\"{0}\" />", strTooltip);
            }
            else
            {
                strTooltip = strResMgr.GetString(-1, "GEN_CAMPAIGN_TYPENAME_TRAD");
                if (String.IsNullOrEmpty(strTooltip)) strTooltip = "Traditional Campaign";
                mergeValue = String.Format("<img border=\"0\" src=\"../Images/CampaignGrid/icoTraditionalComp.gif\" alt=\"{0}\" />", strTooltip);
            }
        }
        // Returns true for every field, including ones other than {M.Type}, whose mergeValue is
        // left unchanged.
        return true;
    }

    private DataTable ReadData(string sSearchString)
    {
        if (sSearchString == null)
            sSearchString = string.Empty;
                      
        ColumnSetupAccess columnSetupAccess = Master.CreateColumnSetupAccess(LoginString);
        // subscribe call back to handle campaign type icon
        columnSetupAccess.OnColFieldMerging += new ColumnSetup_FieldMergingHandler(ColSetup_OnFieldMerging);
        DataTable dtable = new DataTable("GridData");

        // fake a list keyword either for lists which are lower cased or LIST() which is upper 
        // cased (is not really a keyword, but to the server its the same, except that it will 
        // not work on Campaigns
        if (sSearchString.ToUpper().StartsWith("LIST(") && !sSearchString.StartsWith("FLIST("))
        {
            sSearchString = Search.FakeListKeyword(sSearchString.Replace("List(", "LIST("));
        }
        string MessageColumnSetupDisappeared = m_StrResMgr.GetString(-1, "MSG_ColumnSetupDialogErrorMissing");
        ColumnList totalcolumns = ValidateColumnSetup(ColumnSetupElement.Value, columnSetupAccess, ColumnSetupSelection.Grid.Campaign, DEFAULT_CAMPAIGN_COLUMNSETUP, MessageColumnSetupDisappeared);
        if (totalcolumns != null)
        {
            dtable = columnSetupAccess.ReadCampaignView(ColumnSetupElement.Value, sSearchString, 0, System.Globalization.CultureInfo.CurrentCulture.ToString());
            dtable.TableName = "GridData";
            
        }
        else if (ColumnSet.ExceptionMessage == string.Empty)
        {
            SetError(m_StrResMgr.GetString(-1, "MSG_ColumnSetupDialogErrorMissing"));
        }
        return dtable;
    }
    public override void OnClientCommand(string CommandId, string RowKey, ArrayList ExtraParamsArray)
    {
        if (CommandId.ToUpper()=="REFRESHCOLUMNSETUP")
        {
            this.LoadColumnSetupElement();
            this.ColumnSet.Clear();
        }

        if (String.Compare(CommandId, "RetrieveAbs", true) == 0)
        {       
            #region Initialize variables

            // Parameters come from the client in a fixed order: option, campaign key, queue key,
            // comma-separated URLs; the text "null" is treated as null.
            Int16 retrieveOption = Convert.ToInt16(ExtraParamsArray[0]);
            string campaignKey = ExtraParamsArray[1].ToString();
            string queueKey = ExtraParamsArray[2] == null || ExtraParamsArray[2].ToString() == "null" ? null : ExtraParamsArray[2].ToString();
            string urlsString = ExtraParamsArray[3] == null || ExtraParamsArray[3].ToString() == "null" ? null : ExtraParamsArray[3].ToString();

            CampaignAccess campAccess = this.Master.CreateCampaignAccess(LoginString);
            string[] campRecipientKeys = null;
            #endregion
            #region load camp recipients- states is based on chosen opiton
            switch (retrieveOption)
            {
                case (int)MsgRecipientOptions.AllRecipients:
                    // Without a queue, all recipients are the campaign's auto-campaign
                    // subscribers.
                    if (string.IsNullOrEmpty(queueKey))
                    {
                        AutoCampaignSubscriberList subscribers = campAccess.ReadAutoCampaignSubscriberList(campaignKey, false);
                        List<string> AbEntryKeys = new List<string>();
                        foreach (AutoCampaignSubscriber subscriber in subscribers)
                        {
                            AbEntryKeys.Add(subscriber.Subscriber);
                        }
                        campRecipientKeys = AbEntryKeys.ToArray();
                    }
                    else
                    {
                        campRecipientKeys = campAccess.RetrieveAllAbEntryKeys(campaignKey, queueKey);
                    }
                    break;
                case (int)MsgRecipientOptions.FailedDelivery:
                    campRecipientKeys = campAccess.RetrieveUnsuccessfulAbEntryKeys(campaignKey, queueKey);
                    break;
                case (int)MsgRecipientOptions.OpenedMail:
                    campRecipientKeys = campAccess.RetrieveOpenedEmailAbEntryKeys(campaignKey, queueKey);
                    break;
                case (int)MsgRecipientOptions.ClickedThroughMail:
                    // Empty entries are dropped from the URL list, so "a,,b" gives two URLs.
                    campRecipientKeys = campAccess.RetrieveClickedThroughAbEntryKeys(campaignKey, queueKey,
                        urlsString == null ? null : urlsString.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
                    break;
                case (int)MsgRecipientOptions.Unsubscribed:
                    campRecipientKeys = campAccess.RetrieveUnsubscribedAbEntryKeys(campaignKey, queueKey);
                    break;

            }
            #endregion
            #region Construct the searchString used TreeOpenAddressBook/address.aspx
            // With no recipients, the address book is given a search for a new, unsaved entry's
            // key, so it shows an empty list instead of everything.
            if (campRecipientKeys.Length != 0)
                this.Session[@"_" + "ab" + "_SearchString"] = MxSearchString.MakeLIST(campRecipientKeys);
            else
                this.Session[@"_" + "ab" + "_SearchString"] = MxSearchString.MakeKEY(new AbEntry().Key);

            #endregion
            #region mark treeopenaddressbook/address.aspx as its first time open
            Session["openAddressBookFirstTime"] = false;
            #endregion
        }        
    }

    #endregion

    #region private methods
    private void AddIcons()
    {
        /*
         * This method was added to achieve an Icon that is 
         * placed besides the Description/Name by way of P/V messaging 
         * entry 
         */
        // (<CellText>&iType;&subject;</CellText>)
        DataTable table = new DataTable("IconData");
        // Maps each status type name to the icon URL the grid shows beside the name.
        table.Columns.AddRange(new DataColumn[] { new DataColumn("Type"), new DataColumn("Url") });

        string[][] icons 
            = new string[][] {
                new string[]{
                        "AutomatedCampaign_Abandoned",
                        Page.ResolveClientUrl("~/images/CampaignGrid/status_abandoned.png")
                },
                new string[]{
                        "AutomatedCampaign_InProgress",
                        Page.ResolveClientUrl("~/images/CampaignGrid/status_progress.png")
                },
                new string[]{
                        "AutomatedCampaign_New",
                        Page.ResolveClientUrl("~/images/CampaignGrid/status_new.png")
                },
                new string[]{
                        "AutomatedCampaign_Updated",
                        Page.ResolveClientUrl("~/images/CampaignGrid/status_updated.png")
                },
                new string[]{
                        "AutomatedCampaign_Suspended",
                        Page.ResolveClientUrl("~/images/CampaignGrid/status_suspend.png")
                },
                new string[]{
                        "AutomatedCampaign_Completed",
                        Page.ResolveClientUrl("~/images/CampaignGrid/status_complete.png")
                },
                new string[]{
                        "AutomatedCampaign_Fail",
                        Page.ResolveClientUrl("~/images/CampaignGrid/status_fail.png")
                }
            };
        foreach (string[] urls in icons)
        {
            DataRow row = table.NewRow();
            row[0] = urls[0];
            // The URL, already resolved as a client URL, is passed through ResolveUrl again.
            row[1] = Page.ResolveUrl(urls[1]);
            table.Rows.Add(row);
        }

        this.AddTableToResultSet(table);        
    }

    public override string OnIntegrationGetColumnSetupKey()
    {
        return ColumnSetupElement.Value;
    }

    // constructs a search string to be used in executing an FQL against the server
    // this search string depends on the queue filter selected
    // the custom search string is stored in a session object
    // 
    // the value returned determines what is currently in the campaign grid, if the search string
    // used hre doesn't rturn any campaign the grid will be empty
    private string ConstructSearchString()
    {
        // in dialog mode, don't filter campaigns by owner
        if (this.IsDialogMode)
        {
            // In dialog mode the grid is restricted by the ParentKey through a KEY search.
            string Key = this.ParentKey;            
            return Search.KEY(Key);
        }

        string sSearchString = "";

        Campaign cmp = new AutomatedCampaign();

        switch (QueueFilterElement.Value)
        {
            case QueueFilter_MyCampaigns:
                {                    
                    sSearchString = Search.EQ(cmp.Owner.FieldName, this.CurrentUser.Key);
                }
                break;

            case QueueFilter_MyCurrentCampaigns:
                {                    
                    sSearchString = Search.AND
                    (
                        Search.EQ(cmp.Owner.FieldName, this.CurrentUser.Key),
                        GetSearchStringForCurrentCampaign()
                    );
                }
                break;

            case QueueFilter_CurrentCampaigns:
                {                    
                    sSearchString = GetSearchStringForCurrentCampaign();
                }
                break;

            case CUSTOM_SEARCH_DD_ID:                
                {                                    
                    sSearchString = Page.Session["_camp_searchstring"] as string;
                }
                break;
            // AllCampaigns falls here and returns an empty search, which is not filtered.
            default:
                break;
        }
        return sSearchString;
    }

    /// <summary>
    /// Return the search string for current campaign
    /// Current campaign means 2 statues campaign:
    /// New and In Progress
    /// </summary>
    /// <returns>The search string</returns>
    private string GetSearchStringForCurrentCampaign()
    {
        // Status values 1 and 2 are the ones the summary above calls New and In Progress.
        return Search.OR
        (
            Search.EQ("Status", "2"),
            Search.EQ("Status", "1")

        );
    }

    //load options for user current selection
    private void LoadQueueFilterElement()
    {
        #region first, load all available options
        string OldCampaignViewName = this.QueueFilterElement.Value;

        // Without a stored view, the grid starts on current campaigns.
        if (string.IsNullOrEmpty(OldCampaignViewName))
            OldCampaignViewName = QueueFilter_CurrentCampaigns;
        #endregion

        #region then add all available options to user
        QueueFilterElement.Value = OldCampaignViewName;
        QueueFilterElement.AddItem(QueueFilter_MyCampaigns, m_StrResMgr.GetString(-1, "MNU_CAMP_FILTER_MYCAMPS"));
        QueueFilterElement.AddItem(QueueFilter_MyCurrentCampaigns, m_StrResMgr.GetString(-1, "MNU_CAMP_FILTER_MYCURCAMPS"));
        QueueFilterElement.AddItem(QueueFilter_AllCampaigns, m_StrResMgr.GetString(-1, "MNU_CAMP_FILTER_ALLCAMPS"));
        QueueFilterElement.AddItem(QueueFilter_CurrentCampaigns, m_StrResMgr.GetString(-1, "MNU_CAMP_FILTER_CURCAMPS"));

        // An active custom search is added as an extra item and selected, overriding the stored
        // view.
        if (CustomSearchOn)
        {
            this.QueueFilterElement.AddItem(CUSTOM_SEARCH_DD_ID, m_StrResMgr.GetString(-1, "MNU_OPP_SEARCH_OPTION"));
            QueueFilterElement.Value = CUSTOM_SEARCH_DD_ID;
        }


        QueueFilterElement.NewItem += new Valraria.Web.UI.MaxGrid.MaxGrid2ToolbarElement.MaxGrid2ToolbarElementNewItemActionHandler(this.QueueFilterElement_NewItem);
        QueueFilterElement.RemoveItem += new Valraria.Web.UI.MaxGrid.MaxGrid2ToolbarElement.MaxGrid2ToolbarElementRemoveItemActionHandler(this.QueueFilterElement_RemoveItem);

        #endregion
    }
    #endregion
    #region queue filter element event handlers

    private void QueueFilterElement_RemoveItem(MaxGrid2ToolbarElement Element, string Key)
    {
        if (Key == CUSTOM_SEARCH_DD_ID)
        {                        
            this.CustomSearchOn = false;
        }
    }
    private void QueueFilterElement_NewItem(MaxGrid2ToolbarElement Element, string Key, string Value)
    {
        if (Key == CUSTOM_SEARCH_DD_ID)
        {                        
            this.CustomSearchOn = true;
        }
    }

    #endregion

    protected override void OnReportExtraDataInXml(bool doShowTotals, ArrayList Keys)
    {
        // Totals are read for the given keys with the current setup and culture and returned as
        // result XML.
        if (doShowTotals)
        {
            ColumnReportHelper columnReportHelper = new ColumnReportHelper(Page.Page, Master, LoginString, "");
            ColumnSetupAccess columnSetupAccess = Master.CreateColumnSetupAccess(LoginString);
            //Query for values for each element and write them into the XML
            Hashtable values = columnSetupAccess.GetCampaignRunningTotals(ColumnSetupElement.Value, Keys, System.Globalization.CultureInfo.CurrentCulture.ToString());
            SetResultXml(columnReportHelper.GetTotals(columnSetupAccess.ReadColumnList(ColumnSetupElement.Value), values));
        }
    }
    /// <summary>
    /// Return default pagesize for this grid
    /// </summary>
    /// <returns>Return default pagesize used in MaxGrid2.js</returns>
    public override int OnGetDefaultPageSize()
    {
        // Page size is kept per grid under "campaigns"; without the session helper the base
        // behaviour applies.
        MaxGridPageSizeHelper oHelper = (MaxGridPageSizeHelper)Session["__MaxGridSizeHelper"];
        if (oHelper != null)
        {
            return oHelper.GetDefaultPageSize("campaigns");
        }
        return base.OnGetDefaultPageSize();
    }
    /// <summary>
    /// Update the Default Page Size in database and session
    /// </summary>
    /// <param name="newPageSize">new page size will be used</param>
    public override void OnPageSizeChange(int newPageSize)
    {
        MaxGridPageSizeHelper oHelper = (MaxGridPageSizeHelper)Session["__MaxGridSizeHelper"];
        if (oHelper != null)
        {
            oHelper.SetDefaultPageSize(Master, LoginString, CurrentUser.UserId.Value, "campaigns", newPageSize);
        }
        else
        {
            base.OnPageSizeChange(newPageSize);
        }
    }
}
