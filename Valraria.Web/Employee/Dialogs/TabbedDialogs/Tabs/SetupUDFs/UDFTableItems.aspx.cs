/*
 * Shows the items of one table-type user-defined field, found from the "key" query-string value,
 * in a grid, and lets the user select, add, delete and reorder them. Every request re-reads the
 * field definition, then works out whether the user has full access from ownership and group
 * membership. LoadItems rebuilds the grid from the current item list. EnableButtons then enables
 * toolbar buttons by rights, access, field type and the selected row's position. The selected item
 * key lives in the CurrentItemKey hidden field, which client script writes and the server reads
 * through SelectedKey. OnInit must load the string resource manager before any handler builds a
 * message.
 */
using System;
using System.Collections;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using Valraria.Employee.Comparers;

public class Dialogs_TabbedDialogs_Tabs_SetupUDFs_UDFTableItems : Valraria.Employee.MaxData, System.Web.SessionState.IRequiresSessionState
{
  protected System.Web.UI.HtmlControls.HtmlTitle pageTitle;
  protected System.Web.UI.ScriptManager scriptManager;
  protected System.Web.UI.HtmlControls.HtmlInputHidden hdnScrollTop;

  protected System.Web.UI.WebControls.HiddenField ModifyAccess;
  protected System.Web.UI.WebControls.HiddenField CurrentUdfKey;
  protected System.Web.UI.WebControls.HiddenField CurrentItemKey;
  protected System.Web.UI.WebControls.HiddenField DeleteMessage;
  protected System.Web.UI.WebControls.Label HeaderTitleLabel;
  protected System.Web.UI.WebControls.Label FieldNameLabel;
  protected Valraria.Web.UI.ImageLinkButton imgLinkAddItem;
  protected Valraria.Web.UI.ImageLinkButton imgLinkDelete;
  protected Valraria.Web.UI.ImageLinkButton imgLinkMoveUp;
  protected Valraria.Web.UI.ImageLinkButton imgLinkMoveDown;
  protected Valraria.Web.UI.ImageLinkButton imgLinkClose;
  protected System.Web.UI.WebControls.GridView ItemsGrid;
  protected System.Web.UI.UpdatePanel UdfTableItemsUpdatePanel;
  protected System.Web.UI.HtmlControls.HtmlForm UdfDialogForm;

  #region UI Properties
  protected new System.Web.Profile.DefaultProfile Profile => (System.Web.Profile.DefaultProfile)Context.Profile;
  protected new ASP.global_asax ApplicationInstance => (ASP.global_asax)Context.ApplicationInstance;
  #endregion

  #region Global variables
  /// <summary>
  /// Taken from session in SetInterfaceStrings; every message and label lookup in this class
  /// depends on it having been set there first.
  /// </summary>
  Valraria.Administrator.StrResourceMgr m_StrResMgr;
  
  Valraria.Data.UdfAccess udfAccess;
  Valraria.Data.UserAccess userAccess;

  Valraria.Data.UdfSetup CurrentUdf;

  /// <summary>
  /// Recomputed on every request by CheckFullAccess; it is never kept between postbacks.
  /// </summary>
  bool HasFullAccess;
  #endregion

  #region Methods
  private void SetInterfaceStrings()
  {
    m_StrResMgr = (Valraria.Administrator.StrResourceMgr)Session["StringResourceManager"];
    pageTitle.Text = m_StrResMgr.GetString(-1, "GEN_UDF_TBL_ITEM_DIALOG_TITLE");
    HeaderTitleLabel.Text = m_StrResMgr.GetString(-1, "GEN_UDF_TBL_ITEM_LIST");
    // Replaced by the formatted field name once ReadQueryString runs in Page_Load.
    FieldNameLabel.Text = "[" + m_StrResMgr.GetString(-1, "GEN_UDF_TBL_ITEM_FLD_NAME") + ": ]";
    imgLinkAddItem.Text = m_StrResMgr.GetString(-1, "GEN_UDF_ADD_ITEM");
    imgLinkDelete.Text = m_StrResMgr.GetString(-1, "GEN_SETUP_UDF_DEL");
    imgLinkMoveUp.Text = m_StrResMgr.GetString(-1, "GEN_SETUP_UDF_MOVE_UP");
    imgLinkMoveDown.Text = m_StrResMgr.GetString(-1, "GEN_SETUP_UDF_MOVE_DOWN");
    imgLinkClose.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CLOSE");
  }

  /// <summary>
  /// An empty string means nothing is selected; the value comes from the hidden field, so
  /// client-side row clicks change it without a server round trip.
  /// </summary>
  private string SelectedKey
  {
    get
    {
      return CurrentItemKey.Value;
    }
  }
  #endregion

  #region UI Event Handlers
  protected void Page_Load(Object sender, System.EventArgs e)
  {  
    // Publishes the hidden fields' generated client IDs as global script variables, so client
    // functions can find and write them.
    Page.ClientScript.RegisterClientScriptBlock(GetType(), "registerCurrentUdfKLey", "var CurrentUdfKey=\"" + CurrentUdfKey.ClientID + "\";", true);
    Page.ClientScript.RegisterClientScriptBlock(GetType(), "registerCurrentItemKLey", "var CurrentItemKey=\"" + CurrentItemKey.ClientID + "\";", true);
    MaintainScrollPositionOnPostBack = true;

    //create access types
    udfAccess = Master.CreateUdfAccess(LoginString);
    userAccess = Master.CreateUserAccess(LoginString);

    ReadQueryString();

    CheckFullAccess();

    // Handlers rebuild the grid themselves on postback, so the initial load and first-row
    // selection happen only on the first request.
    if(!IsPostBack)
    {
      LoadItems();
      if(ItemsGrid.Rows.Count > 0)
      {
        // This matches LoadItems, which puts the first item's key into CurrentItemKey while no key
        // is selected: the first iteration fills the empty value, and later iterations see it as
        // non-empty.
        ItemsGrid.SelectedIndex = 0;
      }
      EnableButtons();
    }
  }

  private void ReadQueryString()
  {
    string UdfSetupKey = Request.QueryString["key"];
    if(UdfSetupKey == null)
    { 
      //keyparametermissing error
      throw new Exception(m_StrResMgr.GetString(-1, "MSG_UDF_KEY_PARAM_MISSING"));
    }

    try 
    {
      // A key that matches no field makes ReadUdfSetup return null, so reading Key fails and is
      // reported through the same wrapped message below.
      CurrentUdf = ReadUdfSetup(UdfSetupKey);
      CurrentUdfKey.Value = CurrentUdf.Key;
    }
    catch (Exception exception)
    {
      //unable to read udf errors
      throw new Exception(m_StrResMgr.GetString(-1, "MSG_UDF_CANNOT_READ") + exception.Message);
    }

    // display udf Field name
    FieldNameLabel.Text = string.Format(m_StrResMgr.GetString(-1, "MSG_UDF_FLD_NAME"),
      Server.HtmlEncode(CurrentUdf.Name.Value));
  }

  /// <summary>
  /// Builds a list of the user's key plus every group key. Full access is granted by the right to
  /// modify others' private entries, by owning the field directly or through a group, or by the
  /// field having an empty owner. Example: a user in group G, on a field owned by G, gets full
  /// access.
  /// </summary>
  private void CheckFullAccess ()
  {
    ArrayList KeyList = new ArrayList();
    KeyList.Add(CurrentUser.Key);
    Valraria.Data.GroupList GroupMembership = userAccess.ReadGroupList (CurrentUser);
    foreach (Valraria.Data.Group UserGroup in GroupMembership)
      KeyList.Add(UserGroup.Key);
    
    if ((CurrentUser.Rights.AllowModifyOtherUsersPrivateEntries.Value ) || (KeyList.Contains(CurrentUdf.Owner.Value) || (CurrentUdf.Owner.Value == "")))
      HasFullAccess = true;
    else
      HasFullAccess = false;
  }

  private void LoadItems ()
  {
    LoadItems(SelectedKey);
  }

  private void LoadItems (string SelectedValue)
  {
    // A separate user access object, used only for the display-name lookups in the loop.
    Valraria.Data.UserAccess Sharedudfaccess;
    Sharedudfaccess = Master.CreateUserAccess(LoginString);

    //All the elements in all the udfs are stored as strings in this dtset.  On edits etc, we mostly work with
    //actual udf objects.
    DataTable dtItems = new DataTable("Items");
    string strColor;
    DataColumn[] columns = { new DataColumn("key"),
                                 new DataColumn("ItemName"),
                                 new DataColumn("RequestedBy"),
                                 new DataColumn("CreateDateTime"),
                                 new DataColumn("Creator")};

    Valraria.Data.UdfSetupTableItemList ItemsList = null;
    dtItems.Columns.AddRange(columns);

    // This is an exact type test, so any other type, including one derived from the yes/no table,
    // takes the UdfSetupTable cast.
    if (CurrentUdf.GetType().Equals(typeof(Valraria.Data.UdfSetupYesNoTable)))
    {
      ItemsList = ((Valraria.Data.UdfSetupYesNoTable)CurrentUdf).Items;
      // The grid shows the comparer's order, and the row index passed to editItem follows this
      // order.
      ItemsList = SortUdfSetupItemList(ItemsList);
    }
    else
    {
      ItemsList = ((Valraria.Data.UdfSetupTable)CurrentUdf).Items;
      ItemsList = SortUdfSetupItemList(ItemsList);
    }
     
    int indexNumber = 0;
    // Stays -1 when SelectedValue matches no item; the grid selection is then left unchanged.
    int iSelectedIndex = -1;

    ArrayList iKeys = new ArrayList();

    foreach (Valraria.Data.UdfSetupTableItem Item in ItemsList)
    {
      if (Item.Key == SelectedValue)
        iSelectedIndex = indexNumber;

      // Inactive items are drawn in grey.
      if (Item.IsInactive.Value)
        strColor = "#808080";
      else
        strColor = "#000";

      DataRow dr = dtItems.NewRow();
      iKeys.Add(Item.Key);
      if (SelectedKey == string.Empty)
        CurrentItemKey.Value = Item.Key;
      // now fill the dataset with the retreived item list values
      string strDisplayName = Item.Name.Value;

      //if this is the default, add the default indicator to its name.
      if (1 == Item.Default.Value)
      {
        strDisplayName += " (" + m_StrResMgr.GetString(-1, "GEN_SETUP_UDF_ITEM_DEFAULT_VALUE_INDICATOR") + ")";
      }
      dr[0] = Item.Key;
      // The link calls the client function editItem with the URL-encoded field and item keys and
      // the row index. The index is incremented here, so it equals the row's position; for
      // example, the third item gets 2.
      dr[1] = string.Format(@"<a href='javascript:void(0)' style='text-decoration:none;color:{4}' onmouseover='this.style.textDecoration=""underline"";' onmouseout='this.style.textDecoration=""none"";' onclick='editItem(""{0}"",""{1}"", {3})'>{2}</a>", Server.UrlEncode(CurrentUdf.Key), Server.UrlEncode(Item.Key), Server.HtmlEncode(strDisplayName), indexNumber++, strColor);

      dr[2] = Server.HtmlEncode(Valraria.Employee.MaxData.GetUserDisplayNameByKey(this,Sharedudfaccess, Item.RequestedBy.Value));
      // The time string loses its last four characters when it is longer than four; shorter
      // strings are kept whole.
      string Formatted_DateTime = Item.CreationDate.TimeValue.ToString(); 
      if (Formatted_DateTime.Length > 4)
        Formatted_DateTime = Formatted_DateTime.Substring (0, Formatted_DateTime.Length - 4);
      dr[3] = Item.CreationDate.ToFriendlyString () + ", " + Formatted_DateTime;
      dr[4] = Server.HtmlEncode(Valraria.Employee.MaxData.GetUserDisplayNameByKey(this,Sharedudfaccess,Item.Creator.Value.ToString ()));
      dtItems.Rows.Add (dr);
    }

    /////////////////////////////////////////////////////////////////////////////
    // Build the data grid for display - edit, delete, move up.
    ItemsGrid.DataSource = dtItems.DefaultView;
    // Setting "key" as the data key lets DataKeys[i].Value return the item key, which the edit and
    // move handlers compare against.
    ItemsGrid.DataKeyNames = new string[]{"key"};

    // Headers are set by column position, so they must keep the order ItemName, RequestedBy,
    // CreateDateTime, Creator.
    ItemsGrid.Columns[0].HeaderText = m_StrResMgr.GetString(-1, "GEN_SETUP_UDF_ITEM_NAME");
    ItemsGrid.Columns[1].HeaderText = m_StrResMgr.GetString(-1, "GEN_SETUP_UDF_REQ_BY");
    ItemsGrid.Columns[2].HeaderText = m_StrResMgr.GetString(-1, "GEN_SETUP_UDF_CREATE_DATE_TIME");
    ItemsGrid.Columns[3].HeaderText = m_StrResMgr.GetString(-1, "GEN_SETUP_UDF_CREATOR");
    
    ItemsGrid.DataBind();
    
    if (iSelectedIndex > -1)
      ItemsGrid.SelectedIndex = iSelectedIndex;
  }

  /// <summary>
  /// Matches the signature of each per-entity setup-list read on UdfAccess.
  /// </summary>
  private delegate Valraria.Data.UdfSetupList ReadSomeUdfSetupList (string searchString, bool readItems);

  private Valraria.Data.UdfSetup ReadUdfSetup (string UdfSetupKey)
  {
    ReadSomeUdfSetupList[] DaReads = 
    {
      udfAccess.ReadAbEntryUdfSetupList,
      udfAccess.ReadCSCaseUdfSetupList,
      udfAccess.ReadOpportunityUdfSetupList,
      udfAccess.ReadCampaignUdfSetupList,
      udfAccess.ReadUserUdfSetupList
    };

    Valraria.Data.UdfSetupList udfs = null;

    // Tries each entity kind in order and stops at the first non-empty result. For example, an
    // opportunity field's key gives empty lists for address book entries and cases, and the loop
    // ends at the third read.
    for (int i = 0; i < DaReads.Length && (udfs == null || udfs.Count == 0); i++)
    {
      udfs = DaReads[i](String.Format(Valraria.Employee.Search.KEY(UdfSetupKey)), true);
    }

    if (udfs.Count > 0)
      return udfs[0];
    else
      return null;
  }

  private void EnableButtons()
  {
    // The ModifyAccess value is used in the client side function closeDialog()
    ModifyAccess.Value = ((CurrentUser.Rights.SetupUdfModify.Value && HasFullAccess).ToString().ToLower());

    // With no selection, Add depends only on the insert right. The early return leaves
    // DeleteMessage unset.
    if (SelectedKey == "")
    {
      imgLinkAddItem.Enabled = CurrentUser.Rights.SetupUdfInsert.Value;
      imgLinkAddItem.OnClientClick = imgLinkAddItem.Enabled ? "return addUdfItem();" : "return false;";

      imgLinkDelete.Enabled = false;
      imgLinkDelete.OnClientClick = "return false;";

      imgLinkMoveUp.Enabled = false;
      imgLinkMoveUp.OnClientClick = "return false;";
      imgLinkMoveDown.Enabled = false;
      imgLinkMoveDown.OnClientClick = "return false;";
      return;
    }
    else
    {
      imgLinkAddItem.Enabled = CurrentUser.Rights.SetupUdfInsert.Value  && HasFullAccess && !CurrentUdf.GetType().Equals(typeof(Valraria.Data.UdfSetupYesNoTable));
      imgLinkAddItem.OnClientClick = imgLinkAddItem.Enabled ? "return addUdfItem();" : "return false;";

      imgLinkDelete.Enabled = CurrentUser.Rights.SetupUdfDelete.Value && HasFullAccess && !CurrentUdf.GetType().Equals(typeof(Valraria.Data.UdfSetupYesNoTable));
      imgLinkDelete.OnClientClick = imgLinkDelete.Enabled ? "return confirmDelete();" : "return false;";

      // Move up needs a row above the selected one, so row 0 cannot move up.
      imgLinkMoveUp.Enabled = (ItemsGrid.SelectedIndex > 0)
        && CurrentUser.Rights.SetupUdfModify.Value && HasFullAccess;

      // With three rows and row 2 selected, 2 < 2 is false, so Move down is disabled; index -1 is
      // excluded as well.
      imgLinkMoveDown.Enabled = (ItemsGrid.SelectedIndex < (ItemsGrid.Rows.Count - 1))
        && (ItemsGrid.SelectedIndex > -1)
        && CurrentUser.Rights.SetupUdfModify.Value && HasFullAccess;
    }
    DeleteMessage.Value = string.Format(m_StrResMgr.GetString(-1, "MSG_UDF_DEL_CONFIRM"), GetEntryTypeFriendlyName());

    if(CurrentUdf.GetType().Equals(typeof(Valraria.Data.UdfSetupYesNoTable)))
    {
      imgLinkAddItem.Enabled = false; 
      imgLinkDelete.Enabled = false;
    }
  }

  /// <summary>
  /// Returns the name for the first entity flag that is set, checked in this order, or an empty
  /// string when none is set or the field is null.
  /// </summary>
  private string GetEntryTypeFriendlyName()
  {
    if(CurrentUdf != null)
    {
      if(CurrentUdf.ForAbEntry)
      {
        return m_StrResMgr.GetString(-1, "GEN_UDF_ABOOK_ENTRY");
      }
      else if(CurrentUdf.ForCSCase)
      {
        return m_StrResMgr.GetString(-1, "GEN_UDF_CS_CASE");
      }
      else if(CurrentUdf.ForOpportunity)
      {
        return m_StrResMgr.GetString(-1, "GEN_UDF_OPPT");
      }
      else if(CurrentUdf.ForCampaign)
      {
        return m_StrResMgr.GetString(-1, "GEN_UDF_CAMP");
      }
      else if(CurrentUdf.ForUser)
      {
        return m_StrResMgr.GetString(-1, "GEN_UDF_USER");
      }
    }
    return "";
  }
  #endregion

  #region udf grid events

  protected void ItemsGrid_OnSelectedIndexChanged(object sender, System.EventArgs e)
  {
    // Rebinding restores the selection from the key that the client wrote into the hidden field.
    LoadItems();
    EnableButtons();
  }

  protected void ItemsGrid_OnRowEditing(object sender, GridViewEditEventArgs e)
  {
  // This local variable hides the SelectedKey property; the key comes from the data key of the row
  // being edited.
  string SelectedKey = ItemsGrid.DataKeys[e.NewEditIndex].Value  as string;

  ReadQueryString();
  // The second EnableButtons call sees the grid as rebuilt by LoadItems.
  EnableButtons(); // some edit privileges are linked to these buttons
  LoadItems(SelectedKey);
  EnableButtons();
} 

  protected void ItemsGrid_OnRowDataBound(object sender, GridViewRowEventArgs e)
  {
    // add events to each row, whenever a row is clicked, it is selected
    // this is to make sure users can't select 2 things up down.
    if (e.Row.DataItem != null)
    {
      // Passes the row's key, column 0 of the bound row, to the client function selectRow.
      e.Row.Attributes.Add("onclick", "selectRow(this, '" + ((DataRowView)e.Row.DataItem).Row[0] +"');");
    }
  }

  protected void MoveItemUp(object sender, System.EventArgs e)
  {
    // Re-read before the move so CurrentUdf is current, and again after it so the reload shows the
    // new order.
    ReadQueryString();

    if (SelectedKey != "")
    {
      string SelectedValue = SelectedKey;

      udfAccess.UdfSetupTableItemMoveUp (SelectedValue);

      ReadQueryString();
      LoadItems();

      //select the moved row in the grid
      for (int i = 0; i < ItemsGrid.DataKeys.Count; i++)
      {
        if (0 == ItemsGrid.DataKeys[i].Value.ToString().CompareTo(SelectedValue))
        {
          ItemsGrid.SelectedIndex = i;
          break;
        }
      }

      EnableButtons();
    }
  }

    protected void MoveItemDown(Object sender, System.EventArgs e)
    {
      // Follows the same sequence as MoveItemUp, using the move-down call.
      ReadQueryString();

      if (SelectedKey != "") // lets not try and move a null value, hey?
      {
        string SelectedValue = SelectedKey;

        udfAccess.UdfSetupTableItemMoveDown (SelectedValue);

        ReadQueryString();
        LoadItems();

        //select the moved row in the grid
        for (int i = 0; i < ItemsGrid.DataKeys.Count; i++)
        {
          if (0 == ItemsGrid.DataKeys[i].Value.ToString().CompareTo(SelectedValue))
          {
            ItemsGrid.SelectedIndex = i;
            break;
          }
        }

        EnableButtons();
    }
  }

  protected void DeleteItem(Object sender, System.EventArgs e)
    {
    if (SelectedKey != "")
    {

      // Deletion happens only when a key is selected; the list is refreshed either way.
      udfAccess.UdfSetupTableItemDelete(SelectedKey);
    }
    // refresh the list
    ReadQueryString();
    EnableButtons();
    LoadItems();
  }

  /// <summary>
  /// Performs no insert itself; it re-reads the field and rebuilds the grid and buttons so newly
  /// added items appear.
  /// </summary>
  protected void AddItem(object sender, System.EventArgs e)
  {
    ReadQueryString();
    LoadItems();
    EnableButtons();
  }
#endregion
  #region Standard Overrides
  protected override void OnInit(EventArgs e) 
  { 
    // Runs before base initialization and before Page_Load, so the resource manager is ready for
    // ReadQueryString's messages.
    SetInterfaceStrings();
    base.OnInit(e); 
    OpenDB(); 
  }
  #endregion

  /// <summary>
  /// Copies the items into an ArrayList, sorts it with the comparer and returns a new list, so the
  /// field's own list keeps its order.
  /// </summary>
  private Valraria.Data.UdfSetupTableItemList SortUdfSetupItemList(Valraria.Data.UdfSetupTableItemList oList)
  {
    ArrayList sortedList = new ArrayList(oList);
    sortedList.Sort(new UdfSetupTableItemComparer());
    Valraria.Data.UdfSetupTableItemList newList = new Valraria.Data.UdfSetupTableItemList();
    foreach  (Valraria.Data.UdfSetupTableItem item in sortedList)
    {
      newList.Add(item);
    }
    return newList;
  }
}
