/*
 * Runs the administration page for listing and managing user accounts, using a MultiView with four
 * views: the user list, a password change, a two-step delete-and-transfer, and
 * add-by-copying-properties. Each request rebuilds a DataTable of all users through
 * LoadUserListTable, adding visibility, display-name and per-license columns, and BindUsersGrid
 * then filters, sorts and binds it. State that must survive postbacks is kept in ViewState:
 * checked users, selected user, sort, and the extra license columns. Page size, search mode,
 * search text and a one-shot preselected user are kept in Session. The extra license columns must
 * be loaded before any user table is built, because LoadUserListTable adds one column per license.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Specialized;
using Valraria.License;
using Valraria.Data;
using Valraria.Administrator;


/// <summary>
/// Session state is required because the string resources, the logged-in user, search settings and
/// page size are all read from Session.
/// </summary>
public class Content_Users : MaxAdminContentPage, IRequiresSessionState
{
  /// <summary>
  /// Session key that keeps the chosen grid page size, so a later first load of the page restores
  /// it.
  /// </summary>
  private const string SessionVar_RecPerPage = "__Users_RecordsPerPage__";
  
  protected System.Web.UI.ScriptManager ScriptManagerUsers;
  protected System.Web.UI.WebControls.Image SectionImage;
  protected System.Web.UI.WebControls.Label SectionTitle;
  protected System.Web.UI.WebControls.Label SectionSubTitle;
  protected System.Web.UI.HtmlControls.HtmlGenericControl lblUserList;
  protected Valraria.Web.UI.ImageLinkButton btnAdd;
  protected Valraria.Web.UI.ImageLinkButton btnDel;
  protected Valraria.Web.UI.ImageLinkButton btnPwd;
  protected Valraria.Web.UI.ImageLinkButton btnPref;
  protected System.Web.UI.WebControls.Label lblSearch;
  protected System.Web.UI.WebControls.TextBox txtSearch;
  protected System.Web.UI.WebControls.RegularExpressionValidator vreSearch;
  protected Valraria.Web.UI.ImageLinkButton btnSearch;
  protected Valraria.Web.UI.ImageLinkButton btnSearchAll;
  protected System.Web.UI.WebControls.GridView gdvUsers;
  protected System.Web.UI.WebControls.ValidationSummary vsmUserList;
  protected System.Web.UI.WebControls.View vueUsers;
  protected System.Web.UI.HtmlControls.HtmlGenericControl lblChangePswd;
  protected Valraria.Web.UI.ImageLinkButton btnPwdSave;
  protected Valraria.Web.UI.ImageLinkButton btnPwdCancel;
  protected System.Web.UI.WebControls.HiddenField hdfPwdUserKey;
  protected System.Web.UI.WebControls.Label lblPwdUserIdTitle;
  protected System.Web.UI.WebControls.Label lblPwdUserId;
  protected System.Web.UI.WebControls.Label lblPwdOldPwd;
  protected System.Web.UI.WebControls.TextBox txtPwdOldPwd;
  protected System.Web.UI.WebControls.Label lblPwdNewPwd;
  protected System.Web.UI.WebControls.TextBox txtPwdNewPwd;
  protected System.Web.UI.WebControls.RequiredFieldValidator rfvNewPwd;
  protected System.Web.UI.WebControls.Label lblPwdConfirmPwd;
  protected System.Web.UI.WebControls.TextBox txtPwdConfirmPwd;
  protected System.Web.UI.WebControls.CompareValidator cpvConfirmPwd;
  protected System.Web.UI.WebControls.ValidationSummary vdsPassword;
  protected System.Web.UI.WebControls.Label lblErrMsgPwd;
  protected System.Web.UI.WebControls.View vuePassword;
  protected System.Web.UI.WebControls.Label lblDelMainTitle;
  protected Valraria.Web.UI.ImageLinkButton btnDelYes;
  protected Valraria.Web.UI.ImageLinkButton btnDelNo;
  protected Valraria.Web.UI.ImageLinkButton btnDelCancel;
  protected System.Web.UI.WebControls.HiddenField hdfDelStepId;
  protected System.Web.UI.WebControls.HiddenField hdfDelUserKey;
  protected System.Web.UI.WebControls.HiddenField hdfDelTransCasesTo;
  protected System.Web.UI.WebControls.HiddenField hdfDelTransNotesTo;
  protected System.Web.UI.WebControls.Label lblDelSubTitle;
  protected System.Web.UI.WebControls.DropDownList ddlDelTransferUserList;
  protected System.Web.UI.WebControls.DropDownList ddlDelTransferCasesUserList;
  protected System.Web.UI.WebControls.View vueDelUser;
  protected System.Web.UI.HtmlControls.HtmlGenericControl lblCopyUserProp;
  protected Valraria.Web.UI.ImageLinkButton btnAddOK;
  protected Valraria.Web.UI.ImageLinkButton btnAddCancel;
  protected System.Web.UI.WebControls.Label lblAddTitle;
  protected System.Web.UI.WebControls.HiddenField hdfAddUserKey;
  protected System.Web.UI.WebControls.DropDownList ddlAddCopyPropUsers;
  protected System.Web.UI.WebControls.Label lblAddSelProps;
  protected System.Web.UI.WebControls.CheckBox chkAddCopyBasicInfo;
  protected System.Web.UI.WebControls.CheckBox chkAddCopyUDFs;
  protected System.Web.UI.WebControls.CheckBox chkAddCopyRights;
  protected System.Web.UI.WebControls.CheckBox chkAddCopyGroupTeams;
  protected System.Web.UI.WebControls.CheckBox chkAddCopyPrefs;
  protected System.Web.UI.WebControls.View vueAddUser;
  protected System.Web.UI.WebControls.MultiView mtvRoot;
  protected System.Web.UI.UpdatePanel updUsersPage;
  
  /// <summary>
  /// Keys of users whose row checkbox is ticked, across all grid pages; it is stored in ViewState
  /// under "CheckedUsers" and drives the Delete button and the delete flow.
  /// </summary>
  StringCollection m_CheckedUsers;
  /// <summary>
  /// Extra license modules shown as additional grid columns; on postbacks it is restored from
  /// ViewState, because LoadUserListTable needs it before any table can be built.
  /// </summary>
  List<LicenseDef> m_ExtraLicCols;
  /// <summary>
  /// Grid row index of the selected user on the current page; it is reset to -1 before binding and
  /// updated by gdvUsers_RowDataBound when the bound row holds ViewState["SelectedUser"].
  /// </summary>
  int m_SelectedIndex;
  LicenseControl m_LicenseCtrl;
  StrResourceMgr m_StrResMgr;
  
  /// <summary>
  /// Strongly typed view of the request's profile, cast from Context.Profile.
  /// </summary>
  protected new System.Web.Profile.DefaultProfile Profile
  {
    get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
  }
  
  /// <summary>
  /// Strongly typed view of the application instance, cast from Context.ApplicationInstance.
  /// </summary>
  protected new ASP.global_asax ApplicationInstance
  {
    get { return (ASP.global_asax)this.Context.ApplicationInstance; }
  }

  /// <summary>
  /// Fills every caption, column header, button label and validator message from the Main resource
  /// set; it runs on every request, so m_StrResMgr must already be loaded from Session.
  /// </summary>
  void SetInterfaceStrings()
  {
    ((LeftPanelMenu)Master).SetTitle(
      m_StrResMgr.GetString(StrResourceMgr.ResType.Main, "GEN_SECTION_TITLE_USER"));
    new Company();
    
    // Column indexes 1–10 are fixed by the grid markup; column 0 is left untouched, and the extra
    // license columns are appended after these.
    gdvUsers.Columns[1].HeaderText = m_StrResMgr.GetString(StrResourceMgr.ResType.Main, "FLD_USERS_COL_USERID");
    gdvUsers.Columns[2].HeaderText = m_StrResMgr.GetString(StrResourceMgr.ResType.Main, "FLD_USERS_COL_DISP_NAME");
    gdvUsers.Columns[3].HeaderText = m_StrResMgr.GetString(StrResourceMgr.ResType.Main, "FLD_USERS_COL_FNAME");
    gdvUsers.Columns[4].HeaderText = m_StrResMgr.GetString(StrResourceMgr.ResType.Main, "FLD_USERS_COL_LNAME");
    gdvUsers.Columns[5].HeaderText = m_StrResMgr.GetString(StrResourceMgr.ResType.Main, "FLD_USERS_COL_DEPT");
    gdvUsers.Columns[6].HeaderText = m_StrResMgr.GetString(StrResourceMgr.ResType.Main, "FLD_USERS_COL_PHONE");
    gdvUsers.Columns[7].HeaderText = m_StrResMgr.GetString(StrResourceMgr.ResType.Main, "FLD_USERS_COL_EXT");
    gdvUsers.Columns[8].HeaderText = m_StrResMgr.GetString(StrResourceMgr.ResType.Main, "FLD_USERS_COL_EMAIL");
    gdvUsers.Columns[9].HeaderText = m_StrResMgr.GetString(StrResourceMgr.ResType.Main, "FLD_USERS_COL_WINACCESS");
    gdvUsers.Columns[10].HeaderText = m_StrResMgr.GetString(StrResourceMgr.ResType.Main, "FLD_USERS_COL_WEBACCESS");

    SectionTitle.Text = m_StrResMgr.GetString(StrResourceMgr.ResType.Main, "GEN_USER_SECTION_TITLE");

    btnAdd.Text = m_StrResMgr.GetString(StrResourceMgr.ResType.Main, "GEN_BTN_ADD1");
    btnDel.Text = m_StrResMgr.GetString(StrResourceMgr.ResType.Main, "GEN_BTN_DEL");
    btnPwd.Text = m_StrResMgr.GetString(StrResourceMgr.ResType.Main, "GEN_BTN_PSWD");
    btnPref.Text = m_StrResMgr.GetString(StrResourceMgr.ResType.Main, "GEN_BTN_PREF");
    
    btnPwdSave.Text = m_StrResMgr.GetString(StrResourceMgr.ResType.Main, "GEN_BTN_SAVE");
    btnPwdCancel.Text = m_StrResMgr.GetString(StrResourceMgr.ResType.Main, "GEN_BTN_CANCEL");
    lblPwdUserIdTitle.Text = m_StrResMgr.GetString(StrResourceMgr.ResType.Main, "FLD_LOGIN_USERID");
    lblPwdOldPwd.Text = m_StrResMgr.GetString(StrResourceMgr.ResType.Main, "GEN_USER_OLD_PSWD");
    lblPwdNewPwd.Text = m_StrResMgr.GetString(StrResourceMgr.ResType.Main, "GEN_USER_NEW_PSWD");
    lblPwdConfirmPwd.Text = m_StrResMgr.GetString(StrResourceMgr.ResType.Main, "GEN_USER_CONFIRM_PSWD");
    
    btnDelYes.Text = m_StrResMgr.GetString(StrResourceMgr.ResType.Main, "GEN_BTN_YES");
    btnDelNo.Text = m_StrResMgr.GetString(StrResourceMgr.ResType.Main, "GEN_BTN_NO");
    btnDelCancel.Text = m_StrResMgr.GetString(StrResourceMgr.ResType.Main, "GEN_BTN_CANCEL");
    
    btnAddOK.Text = m_StrResMgr.GetString(StrResourceMgr.ResType.Main, "GEN_BTN_OK");
    btnAddCancel.Text = m_StrResMgr.GetString(StrResourceMgr.ResType.Main, "GEN_BTN_CANCEL");
    lblAddTitle.Text = m_StrResMgr.GetString(StrResourceMgr.ResType.Main, "GEN_USER_COPY_PROP_FROM");
    lblAddSelProps.Text = m_StrResMgr.GetString(StrResourceMgr.ResType.Main, "GEN_USER_SEL_PROP_TO_COPY");
    chkAddCopyBasicInfo.Text = m_StrResMgr.GetString(StrResourceMgr.ResType.Main, "GEN_USER_BASIC_INFO");
    chkAddCopyUDFs.Text = m_StrResMgr.GetString(StrResourceMgr.ResType.Main, "GEN_USER_UDF");
    chkAddCopyRights.Text = m_StrResMgr.GetString(StrResourceMgr.ResType.Main, "GEN_USER_ACCESS_SETTING");
    chkAddCopyGroupTeams.Text = m_StrResMgr.GetString(StrResourceMgr.ResType.Main, "GEN_USER_GRP_TEAM");
    chkAddCopyPrefs.Text = m_StrResMgr.GetString(StrResourceMgr.ResType.Main, "GEN_USER_PREF");
    
    lblUserList.InnerText = m_StrResMgr.GetString(StrResourceMgr.ResType.Main, "GEN_USER_USERLIST");
    lblCopyUserProp.InnerText = m_StrResMgr.GetString(StrResourceMgr.ResType.Main, "GEN_USER_CP_PROP");
    lblChangePswd.InnerText = m_StrResMgr.GetString(StrResourceMgr.ResType.Main, "GEN_USER_CHANGE_PSWD1");

    // The search label gets a trailing colon after the resource text.
    lblSearch.Text = m_StrResMgr.GetString(StrResourceMgr.ResType.Main, "GEN_USER_SEARCHFOR") + ":";
    btnSearch.Text = m_StrResMgr.GetString(StrResourceMgr.ResType.Main, "GEN_Search");
    btnSearchAll.Text = m_StrResMgr.GetString(StrResourceMgr.ResType.Main, "GEN_USER_SEARCHALL");
    
    vreSearch.ErrorMessage = m_StrResMgr.GetString( StrResourceMgr.ResType.Main, "MSG_USER_SearchText_Validation" );
  }

  /// <summary>
  /// Loads string resources and license control first, because SetInterfaceStrings and the session
  /// check depend on them. A first load then sets up the grid and all tabs, while a postback only
  /// restores state from ViewState.
  /// </summary>
  protected void Page_Load(object sender, EventArgs e)
  {
    m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
    m_LicenseCtrl = new LicenseControl();
    
    SetInterfaceStrings();
    
    // A missing "maxAb" session entry is treated as an expired session and stops the request with
    // SessionExpiredException.
    if (Session["maxAb"] == null)
    {
      throw new SessionExpiredException();
    }

    if (!IsPostBack)
    {
      // Restore "Records per page" number.
      if (Session[SessionVar_RecPerPage] != null)
      {
        // Uses the size saved by gdvUsers_PageSizeChanged; otherwise it falls back to 10 rows per
        // page.
        gdvUsers.PageSize = Convert.ToInt32(Session[SessionVar_RecPerPage]);
      }
      else
      {
        gdvUsers.PageSize = 10;
      }

      // Add extra LicenseDef columns for trial ware code
      m_ExtraLicCols = GetExtraModuleLoginList();
      // Saved so postbacks can restore the list without asking the license control again.
      ViewState["m_ExtraLicCols"] = m_ExtraLicCols;

      if (Session["__UserSearchText__"] != null)
      {
        txtSearch.Text = Session["__UserSearchText__"].ToString();
      }

      // Each extra license gets an 80-unit, left-aligned column bound and sorted on its Prefix,
      // which matches the column LoadUserListTable adds under that name.
      BoundField boundField;
      foreach (LicenseDef ld in m_ExtraLicCols)
      {
        boundField = new BoundField();
        boundField.HeaderText = ld.ShortDescription;
        boundField.DataField = ld.Prefix;
        boundField.SortExpression = ld.Prefix;
        boundField.HeaderStyle.HorizontalAlign = HorizontalAlign.Left;
        boundField.ItemStyle.Width = new Unit(80);
        gdvUsers.Columns.Add(boundField);
      }

      // Initialize all tabs at the start.
      DataTable tblUsers = LoadUserListTable();
      // A single user table feeds the list, the copy-from list and the transfer lists, so all
      // three start from the same data.
      InitTab_UserList(tblUsers);
      InitTab_AddCopyProp(tblUsers);
      InitTab_DelTransfer(tblUsers);
      
      // Pressing Enter (key code 13) in the search box clicks the Search button on the client and
      // returns false, so the browser does not submit the form another way.
      txtSearch.Attributes.Add("onkeydown","if(event.which || event.keyCode){"+
        "if ((event.which == 13) || (event.keyCode == 13)) {"+
        "document.getElementById('"+btnSearch.ClientID+"').click();"+
        "return false;"+
        "}} else {"+
        "return true}; ");
    }
    else
    {
      //Restore myvar
      m_CheckedUsers = (StringCollection)ViewState["CheckedUsers"];
      // Any postback handler that uses m_CheckedUsers or m_ExtraLicCols depends on this restore
      // having run in Page_Load.
      m_ExtraLicCols = (List<LicenseDef>)ViewState["m_ExtraLicCols"];
    }
  }
  
  /// <summary>
  /// Sets the subtitle from the active view; the user list view, and any view not named here, gets
  /// an empty subtitle.
  /// </summary>
  void SetPageTitle()
  {
    if (mtvRoot.Views[mtvRoot.ActiveViewIndex] == vuePassword)
    {
      SectionSubTitle.Text = m_StrResMgr.GetString(StrResourceMgr.ResType.Main, "GEN_USER_CHANGE_PSWD");
    }
    else if (mtvRoot.Views[mtvRoot.ActiveViewIndex] == vueDelUser)
    {
      SectionSubTitle.Text = m_StrResMgr.GetString(StrResourceMgr.ResType.Main, "GEN_USER_DEL_USER");
    }
    else if (mtvRoot.Views[mtvRoot.ActiveViewIndex] == vueAddUser)
    {
      SectionSubTitle.Text = m_StrResMgr.GetString(StrResourceMgr.ResType.Main, "GEN_USER_ADD_USER") + 
                             m_StrResMgr.GetString(StrResourceMgr.ResType.Main, "GEN_USER_COPY_PROP");
    }
    else
    {
      SectionSubTitle.Text = "";
    }
  }

  /// <summary>
  /// method to get list of extra license modules
  /// </summary>
  List<LicenseDef> GetExtraModuleLoginList()
  {
    // Keeps only licenses with at least one installed license for this login whose type is ADDON,
    // EVALUATION or TRIALWARE; other types are never added as columns.
    List<LicenseDef> lds = new List<LicenseDef>();

    foreach (LicenseDef ld in m_LicenseCtrl.GetLicenseList())
    {
      if (m_LicenseCtrl.GetInstalledLicenseCount(LoginString, ld.LicenseType, ld.Prefix) > 0)
      {
        if (ld.LicenseType == LicenseType.ADDON ||
            ld.LicenseType == LicenseType.EVALUATION ||
            ld.LicenseType == LicenseType.TRIALWARE)
        {
          lds.Add(ld);
        }
      }
    }

    return lds;
  }

  #region User list
  
  /// <summary>
  /// Resets the list tab: it clears all checked users, takes the one-shot preselected user from
  /// Session, resets sorting and binds the grid. Because the search buttons and the delete flow
  /// call it, they also drop checks and sort order.
  /// </summary>
  private void InitTab_UserList( DataTable usersTbl )
  {
    m_CheckedUsers = new StringCollection();
    ViewState[ "CheckedUsers" ] = m_CheckedUsers;
    
    if (Session["Content_Users_CurrentSelectedUser"] != null)
    {
      ViewState["SelectedUser"] = (string)Session["Content_Users_CurrentSelectedUser"];
      // The carried-over key is kept only if MxKey reports it as a "User" key; any other key
      // leaves no selection.
      MxKey MyKey = new MxKey(ViewState["SelectedUser"].ToString());
      if (!MyKey.IsForObject("User"))
      {
        ViewState["SelectedUser"] = "";
      }
      // Cleared after reading, so the preselection applies only once.
      Session["Content_Users_CurrentSelectedUser"] = null;
    }
    else
    {
      ViewState[ "SelectedUser" ] = "";
    }
    // Sort field is emptied, so BindUsersGrid applies no sort until a header is clicked.
    ViewState[ "SortDirection" ] = "ASC";
    ViewState[ "SortField"     ] = "";

    // On a first load with a CurrentKey query value, the grid opens on the page that holds that
    // user.
    if(!IsPostBack && !String.IsNullOrEmpty(Request.QueryString["CurrentKey"]))
      {
        BindUsersGrid(usersTbl, Request.QueryString["CurrentKey"]);
      }
    else
      {
        BindUsersGrid(usersTbl);
      }    
  }
  
  /// <summary>
  /// Builds the full user table from ReadUserView and adds computed columns. IsShow is used for row
  /// filtering, IsLnkButton for the grid, DisplayName for the lists, and there is one
  /// "Enabled"/"Disabled" column for each extra license.
  /// </summary>
  DataTable LoadUserListTable()
  {
    ColumnSetupAccess setupAccess = CreateColumnSetupAccess();
    DataTable usersTbl = setupAccess.ReadUserView("", "", 0, "");
    usersTbl.Columns.Add("IsLnkButton", typeof(bool));
    usersTbl.Columns.Add("IsShow", typeof(bool));
    usersTbl.Columns.Add("DisplayName", typeof(string));

    List<List<string>> items = new List<List<string>>();

    // Add extra LicenseDef columns for trial ware code
    for (int i = 0; i < m_ExtraLicCols.Count; i++)
    {
      LicenseDef ld = m_ExtraLicCols[i];
      usersTbl.Columns.Add(ld.Prefix);

      // items[i] holds the enabled user IDs for m_ExtraLicCols[i]; the later per-row loop relies
      // on this index alignment.
      List<string> enabledItems = m_LicenseCtrl.GetEnabledUserList(LoginString, ld.LicenseType, ld.Prefix);
      items.Add(enabledItems);
    }

    User loggedInUser = (User)Session["loggedInUser"];
    foreach( DataRow row in usersTbl.Rows)
    {
      // A user without UserRead rights still sees their own row, because the row key matches their
      // Key.
      if (loggedInUser.Rights.UserRead.Value == true ||
          loggedInUser.Key == row["Key"].ToString())
      {
        row["IsShow"] = true;
      }
      else
      {
        row["IsShow"] = false;
      }

      if (loggedInUser.Rights.UserModify.Value == true)
      {
        row["IsLnkButton"] = true;
      }
      else
      {
        row["IsLnkButton"] = true;
      }
      // DisplayName uses DATA0002 and falls back to DATA0001 when DATA0002 is null or empty, so
      // the drop-down lists never show a blank entry.
      if (row["DATA0002"] == System.DBNull.Value || row["DATA0002"].ToString() == "")
      {
        row["DisplayName"] = row["DATA0001"].ToString();
      }
      else
      {
        row["DisplayName"] = row["DATA0002"].ToString();
      } 
      // Add extra LicenseDef columns for trial ware code
      string userId = row["DATA0001"].ToString();
      for (int j = 0; j < m_ExtraLicCols.Count; j++)
      {
        List<string> list = items[j];
        if (list.Contains(userId))
        {
          row[m_ExtraLicCols[j].Prefix] = "Enabled";
        }
        else
        {
          row[m_ExtraLicCols[j].Prefix] = "Disabled";
        }
      }
    }
    
    return usersTbl;
  }

  void BindUsersGrid(DataTable tblUsers)
  {
    BindUsersGrid(tblUsers, null);
  }
  
  /// <summary>
  /// Filters and sorts a view of the table, binds the grid, restores or sets the selection, then
  /// sets button states from the logged-in user's rights.
  /// </summary>
  void BindUsersGrid(DataTable tblUsers, string currentUserKey)
  {
    // Filter by visibility and search text
    DataView dvw = new DataView(tblUsers);
    // Search filtering applies only when search mode is on in Session and the box has non-blank
    // text; otherwise only the IsShow filter is used.
    if (Session["__UserSearchMode__"] != null && (bool)Session["__UserSearchMode__"] == true && txtSearch.Text.Trim() != "")
    {
      // Makes the LIKE comparison case-insensitive. For example, "smi" matches "Smith" in any of
      // DATA0001–DATA0004, because the pattern is wrapped as '*smi*'.
      tblUsers.CaseSensitive = false;
      dvw.RowFilter = String.Format("IsShow=true AND " +
                                   "(DATA0001 LIKE '*{0}*' OR " +
                                   "DATA0002 LIKE '*{0}*' OR " +
                                   "DATA0003 LIKE '*{0}*' OR " +
                                   "DATA0004 LIKE '*{0}*')", EscapeLikeValue(txtSearch.Text.Trim()));
    }
    else
    {
      dvw.RowFilter = String.Format("IsShow=true");
    }

    // If current selected user not belong to database, clear "SelectedUser" property.
    if (tblUsers.Rows.Find(ViewState["SelectedUser"].ToString()) == null)
    {
      ViewState["SelectedUser"] = "";
    }
    if (ViewState["SortField"].ToString() != "")
    {
      dvw.Sort = ViewState["SortField"].ToString() + " " + ViewState["SortDirection"].ToString();
    }
    
    // Update GridView control
    gdvUsers.DataSource = dvw;
    
    if (string.IsNullOrEmpty(currentUserKey))
      {
        // m_SelectedIndex is reset before DataBind; gdvUsers_RowDataBound sets it during binding
        // if the selected user's row is on this page, so the next line restores or clears the
        // highlight.
        m_SelectedIndex = -1;
        gdvUsers.DataBind();
        gdvUsers.SelectedIndex = m_SelectedIndex;
      }
    else
      {
        //MAKE SURE THE CurrentItem IS DISPLAYED PROPERLY
        int itemIndex = -1;
        // Searches the filtered and sorted view, matching column 0 against the key.
        for (int i = 0; i < dvw.Count; i++)
          {
            if( dvw[i][0].ToString() == currentUserKey)
              {
                itemIndex = i;
                break;
              }
          }
        
        // Finds the page that holds the item and the row within it. For example, item 23 with 10
        // rows per page gives page 2 and row 3. If the key is not found, -1/10 truncates to page 0
        // and the selected row is -1, so nothing is selected.
        gdvUsers.PageIndex = itemIndex / gdvUsers.PageSize;
        gdvUsers.DataBind();
        gdvUsers.SelectedIndex = itemIndex - (gdvUsers.PageSize * gdvUsers.PageIndex);
        ViewState["SelectedUser"] = currentUserKey;
      }
    
    // Show/Hide Password and Prefs button.
    if (ViewState["SelectedUser"] == null || ViewState["SelectedUser"].ToString() == "")
    {
      // Without a selection, Password and Preferences stay disabled; they are enabled in
      // gdvUsers_SelectedIndexChanged.
      btnPref.Enabled = btnPwd.Enabled = false;
    }

    User loggedInUser = (User)Session["loggedInUser"];
    // Delete needs at least one checked user and the UserDelete right.
    if (m_CheckedUsers.Count == 0 || loggedInUser.Rights.UserDelete.Value == false)
    {
      btnDel.Enabled = false;
    }
    else
    {
      btnDel.Enabled = true;
    }
    if (loggedInUser.Rights.UserInsert.Value == false)
    {
      btnAdd.Enabled = false;
    }
    if (loggedInUser.Rights.UserDelete.Value == false)
    {
      btnDel.Enabled = false;
    }
    if (loggedInUser.Rights.UserModify.Value == false)
    {
      btnPref.Enabled = false;
    }
    
    gdvUsers.BottomPagerRow.Visible = true;
    
  }

  /// <summary>
  /// Makes the search text safe inside a DataView LIKE pattern. Wildcard and bracket characters are
  /// wrapped in brackets and single quotes are doubled, so "a*b'c" becomes "a[*]b''c".
  /// </summary>
  static string EscapeLikeValue(string value)
  {
    System.Text.StringBuilder sb = new System.Text.StringBuilder();
    foreach (char ch in value)
    {
      if (ch == '*' || ch == '%' || ch == '[' || ch == ']')
      {
        sb.Append('[').Append(ch).Append(']');
      }
      else if (ch == '\'')
      {
        sb.Append("''");
      }
      else
      {
        sb.Append(ch);
      }
    }
    return sb.ToString();
  }

  /// <summary>
  /// Saves the new size in Session so it outlives this page instance, then rebuilds and rebinds the
  /// list.
  /// </summary>
  protected void gdvUsers_PageSizeChanged(object sender, Int32 newPageSize)
  {
    gdvUsers.PageSize = newPageSize;
    Session[SessionVar_RecPerPage] = gdvUsers.PageSize;

    DataTable tblUsers = LoadUserListTable();
    BindUsersGrid(tblUsers);
  }

  /// <summary>
  /// Records the clicked row's key. Password and Preferences are enabled if the user holds
  /// UserModify, or if the selected row is the logged-in user's own account.
  /// </summary>
  protected void gdvUsers_SelectedIndexChanged(object sender, EventArgs e)
  {
    GridViewRow curRow = gdvUsers.SelectedRow;
    if (curRow != null)
    {
      ViewState["SelectedUser"] = ((HiddenField)curRow.FindControl("hdfUserKey")).Value;

      User loggedInUser = (User)Session["loggedInUser"];
      if (loggedInUser.Rights.UserModify.Value == true)
      {
        btnPwd.Enabled = btnPref.Enabled = true;
      }
      else
      {
        if (loggedInUser.Key == ViewState["SelectedUser"].ToString())
        {
          btnPwd.Enabled = btnPref.Enabled = true;
        }
        else
        {
          btnPwd.Enabled = btnPref.Enabled = false;
        }
      }
    }
  }
  
  /// <summary>
  /// Clicking a new column switches the sort field but keeps the current direction. Clicking the
  /// same column again, compared case-insensitively, flips ASC and DESC.
  /// </summary>
  protected void gdvUsers_Sorting(object sender, GridViewSortEventArgs e)
  {
    if (ViewState["SortField"].ToString().ToUpper() != e.SortExpression.ToUpper())
    {
      ViewState["SortField"] = e.SortExpression;
    }
    else
    {
      if (ViewState["SortDirection"].ToString() == "ASC")
      {
        ViewState["SortDirection"] = "DESC";
      }
      else
      {
        ViewState["SortDirection"] = "ASC";
      }
    }
    
    DataTable tblUsers = LoadUserListTable();
    BindUsersGrid(tblUsers);
  }

  protected void gdvUsers_PageIndexChanging(object sender, GridViewPageEventArgs e)
  {
    gdvUsers.PageIndex = e.NewPageIndex;
    DataTable tblUsers = LoadUserListTable();
    BindUsersGrid(tblUsers);
  }

  /// <summary>
  /// Makes each data row clickable with a "Select$n" postback that raises the grid's select. It
  /// also re-ticks checkboxes from m_CheckedUsers, so checks made on other pages show again when
  /// the user returns to those pages.
  /// </summary>
  protected void gdvUsers_RowDataBound(object sender, GridViewRowEventArgs e)
  {
    if (e.Row.RowType == DataControlRowType.DataRow)
    {
      e.Row.Attributes["onclick"] = ClientScript.GetPostBackEventReference(gdvUsers, "Select$" + (e.Row.RowIndex).ToString());
      e.Row.Style["cursor"] = "pointer";
      
      String userKey = ((HiddenField)e.Row.FindControl("hdfUserKey")).Value;
      ((CheckBox)e.Row.FindControl("chkUser")).Checked = m_CheckedUsers.Contains(userKey);

      if(userKey == ViewState["SelectedUser"].ToString())
        {
          m_SelectedIndex = e.Row.RowIndex;
        }
    }
  }

  /// <summary>
  /// Syncs only the rows on the current page into m_CheckedUsers, so keys checked on other pages
  /// are kept. The collection is saved back to ViewState at the end.
  /// </summary>
  protected void chkUser_CheckedChanged(object sender, EventArgs e)
  {
    foreach (GridViewRow row in gdvUsers.Rows)
    {
      string userKey = ((HiddenField)row.FindControl("hdfUserKey")).Value;
      if (((CheckBox)row.FindControl("chkUser")).Checked == true)
      {
        if (m_CheckedUsers.Contains(userKey) == false)
        {
          m_CheckedUsers.Add(userKey);
        }
      }
      else
      {
        m_CheckedUsers.Remove(userKey);
      }
    }

    User loggedInUser = (User)Session["loggedInUser"];
    if (m_CheckedUsers.Count == 0 || loggedInUser.Rights.UserDelete.Value == false)
    {
      btnDel.Enabled = false;
    }
    else
    {
      btnDel.Enabled = true;
    }

    ViewState["CheckedUsers"] = m_CheckedUsers;
  }

  protected void btnAdd_Click(object sender, EventArgs e)
  {
    // The selected user key is passed into the add view's hidden field, with an empty string when
    // nothing is selected.
    if (ViewState["SelectedUser"] == null)
    {
      hdfAddUserKey.Value = "";
    }
    else
    {
      hdfAddUserKey.Value = ViewState["SelectedUser"].ToString();
    }
    mtvRoot.SetActiveView(vueAddUser);
    SetPageTitle();
  }
  
  /// <summary>
  /// Starts the delete flow at step 0, the notes transfer. The transfer lists are rebuilt so they
  /// exclude the currently checked users.
  /// </summary>
  protected void btnDel_Click(object sender, EventArgs e)
  {
    hdfDelUserKey.Value = ViewState["SelectedUser"].ToString();
    hdfDelStepId.Value = "0";
    
    DataTable tblUsers = LoadUserListTable();
    InitTab_DelTransfer(tblUsers);
    SetTabStage_DelTransfer();
    mtvRoot.SetActiveView(vueDelUser);
    SetPageTitle();
  }
  
  protected void btnPwd_Click(object sender, EventArgs e)
  {
    hdfPwdUserKey.Value = ViewState["SelectedUser"].ToString();

    InitTab_ChangePwd();
    mtvRoot.SetActiveView(vuePassword);
    SetPageTitle();
  }

  protected void btnPref_Click(object sender, EventArgs e)
  {
    // Preferences open on a separate page for the selected user's key.
    Response.Redirect("UserPreferences.aspx?CID=user&KEY=" + ViewState["SelectedUser"].ToString());
  }

  /// <summary>
  /// Search mode and text go into Session so later rebinds and first loads keep the filter. It then
  /// returns to page 0 and re-initialises the list, which clears checks and sorting.
  /// </summary>
  protected void btnSearch_Click(object sender, EventArgs e)
  {
    Session["__UserSearchMode__"] = true;
    Session["__UserSearchText__"] = txtSearch.Text.Trim();
    gdvUsers.PageIndex = 0;
    
    DataTable tblUsers = LoadUserListTable();
    InitTab_UserList(tblUsers);
  }

  protected void btnSearchAll_Click(object sender, EventArgs e)
  {
    Session["__UserSearchMode__"] = false;
    gdvUsers.PageIndex = 0;

    DataTable tblUsers = LoadUserListTable();
    InitTab_UserList(tblUsers);
    // The box and stored text are cleared after rebinding; the filter is already off because
    // search mode is false.
    txtSearch.Text = "";
    Session["__UserSearchText__"] = "";
  }
  
  #endregion User list

  #region Change Password
  
  /// <summary>
  /// Fills the password view for the user in hdfPwdUserKey and clears all password boxes. If the
  /// user key is not in the table, nothing changes.
  /// </summary>
  private void InitTab_ChangePwd()
  {
    DataTable tblUsers = LoadUserListTable();
    DataRow usrRow = tblUsers.Rows.Find(hdfPwdUserKey.Value);

    if (usrRow != null)
    {
      lblPwdUserId.Text = usrRow["DATA0001"].ToString();
      txtPwdOldPwd.Text = "";
      txtPwdNewPwd.Text = txtPwdConfirmPwd.Text = "";

      User mxUser = CurrentUser;

      // The old password is asked for only when users change their own password; for another
      // user's account the field is disabled and greyed out.
      if(mxUser.Key != usrRow["KEY"].ToString() )
      {
        // Administrator change other's password, no need input old password.
        txtPwdOldPwd.Enabled = false;
        txtPwdOldPwd.BackColor = System.Drawing.Color.LightGray;
      }
      else
      {
        // Changing password to the person self, always required input old password.
        txtPwdOldPwd.Enabled = true;
        txtPwdOldPwd.BackColor = System.Drawing.Color.Empty;
      }
    }
  }
  
  /// <summary>
  /// On success it returns to the list. Any exception keeps the password view open and shows its
  /// message in lblErrMsgPwd.
  /// </summary>
  protected void btnPwdSave_Click( object sender, EventArgs e )
  {
    try 
    {
      UserAccess userAccess = CreateUserAccess();
              
      User MyUser = userAccess.GetUser( hdfPwdUserKey.Value );
      userAccess.ChangePassword( MyUser, txtPwdOldPwd.Text, txtPwdNewPwd.Text, ref LoginString, true );
      mtvRoot.SetActiveView(vueUsers);
      SetPageTitle();
    }
    catch( Exception ex )
    {
      lblErrMsgPwd.Text = ex.Message;
    }
  }
  
  protected void btnPwdCancel_Click( object sender, EventArgs e )
  {
    mtvRoot.SetActiveView(vueUsers);
    SetPageTitle();
  }
  
  #endregion Change Password

  #region Delete user
  
  /// <summary>
  /// Fills both transfer lists with every target except the checked users. The notes list contains
  /// users sorted by DATA0002, followed by system groups shown in square brackets. The cases list
  /// contains the AssignedTo options. Only the notes list starts visible.
  /// </summary>
  private void InitTab_DelTransfer( DataTable usersTbl )
  {
    // Sort user list by name
    DataView dvw = new DataView( usersTbl );
    dvw.Sort = "DATA0002 ASC";
    
    String checkedKeys = "";
    foreach( String theKey in m_CheckedUsers )
      {
        if( checkedKeys == "")
        {
          // Each key is quoted with its own single quotes doubled, building a RowFilter such as
          // Key not in ('a', 'b').
          checkedKeys = "'" + theKey.Replace("'", "''") + "'";
        }
        else
        {
          checkedKeys = checkedKeys + ", " + "'" + theKey.Replace("'", "''") + "'";
        }
      }
    
    if( checkedKeys != "")
    {
      dvw.RowFilter = "Key not in (" + checkedKeys + ")";
    }
    
    ddlDelTransferUserList.DataSource = dvw;
    ddlDelTransferUserList.DataValueField = "Key";
    ddlDelTransferUserList.DataTextField = "DisplayName";
    ddlDelTransferUserList.DataBind();
    
    // Groups
    GroupAccess groupAccess = CreateGroupAccess();
    GroupList grps = groupAccess.GetSystemGroupList();
    foreach (Group g in grps)
    {
      ddlDelTransferUserList.Items.Add(
          new ListItem( "[" + g.Name.Value + "]", g.Key ) );
    }
    
    OptionAccess optAccess = CreateOptionAccess();
    CSCase csCase = new CSCase();
    OptionList options = optAccess.ReadList( csCase.AssignedTo );
    int i, j;
    // For each checked key, only the first option whose FieldValue matches is removed.
    foreach( String theKey in m_CheckedUsers )
    {
      i = -1;
      for( j = 0; j < options.Count; j++ )
      {
        if( options[j].FieldValue == theKey )
        {
          i = j;
          break;
        }
      }
      if( i != -1 )
      {
        options.RemoveAt( i );
      }
    }

    ddlDelTransferCasesUserList.DataSource = options;
    ddlDelTransferCasesUserList.DataTextField = "DisplayValue";
    ddlDelTransferCasesUserList.DataValueField = "FieldValue";
    ddlDelTransferCasesUserList.DataBind();
    
    ddlDelTransferCasesUserList.Visible = false;
    ddlDelTransferUserList.Visible = true;
  }

  /// <summary>
  /// Sets the titles for the current step, "0" for notes and anything else for cases. Titles are
  /// left as they are when the notes list has no selected item.
  /// </summary>
  private void SetTabStage_DelTransfer()
  {
    if (ddlDelTransferUserList.SelectedItem != null)
    {
      if (hdfDelStepId.Value == "0")
      {
        lblDelMainTitle.Text = m_StrResMgr.GetString(StrResourceMgr.ResType.Main, "GEN_USER_TRANSFER_NOTE_TO_ANOTHER");
        lblDelSubTitle.Text = m_StrResMgr.GetString(StrResourceMgr.ResType.Main, "GEN_USER_TRANSFER_NOTE");
      }
      else
      {
        lblDelMainTitle.Text = m_StrResMgr.GetString(StrResourceMgr.ResType.Main, "GEN_USER_TRANSFER_CASE_TO_ANOTHER");
        lblDelSubTitle.Text = m_StrResMgr.GetString(StrResourceMgr.ResType.Main, "GEN_USER_TRANSFER_CASE");
      }
    }
  }
  
  /// <summary>
  /// At step 0, "Yes" stores the chosen notes target and moves to the cases step. At step 1, it
  /// stores the cases target and deletes all checked users.
  /// </summary>
  protected void btnDelYes_Click(object sender, EventArgs e)
  {
    if (hdfDelStepId.Value == "0")
    {
      hdfDelStepId.Value = "1";
      hdfDelTransNotesTo.Value = ddlDelTransferUserList.SelectedItem.Value;

      ddlDelTransferUserList.Visible = false;
      ddlDelTransferCasesUserList.Visible = true;
      SetTabStage_DelTransfer();
    }
    else
    {
      hdfDelTransCasesTo.Value = ddlDelTransferCasesUserList.SelectedItem.Value;
      DeleteCheckedUsers(m_CheckedUsers);
      mtvRoot.SetActiveView(vueUsers);
      SetPageTitle();
    }
  }
  
  /// <summary>
  /// Same two steps as btnDelYes_Click, but stores an empty target for the step, so notes or cases
  /// are not sent to anyone.
  /// </summary>
  protected void btnDelNo_Click(object sender, EventArgs e)
  {
    if (hdfDelStepId.Value == "0")
    {
      hdfDelStepId.Value = "1";
      hdfDelTransNotesTo.Value = "";

      ddlDelTransferUserList.Visible = false;
      ddlDelTransferCasesUserList.Visible = true;
      SetTabStage_DelTransfer();
    }
    else
    {
      hdfDelTransCasesTo.Value = "";
      DeleteCheckedUsers(m_CheckedUsers);
      mtvRoot.SetActiveView(vueUsers);
      SetPageTitle();
    }
  }
  
  protected void btnDelCancel_Click(object sender, EventArgs e)
  {
    mtvRoot.SetActiveView(vueUsers);
    SetPageTitle();
  }
  
  /// <summary>
  /// Deletes each checked key with the stored notes and cases targets, then rebuilds the list tab,
  /// which also empties the checked set.
  /// </summary>
  private void DeleteCheckedUsers( StringCollection checkedUsers )
  {
    UserAccess userAccess = CreateUserAccess();
    foreach( string theKey in checkedUsers )
    {
      userAccess.Delete( theKey, hdfDelTransNotesTo.Value, hdfDelTransCasesTo.Value );
    }

    DataTable tblUsers = LoadUserListTable();
    InitTab_UserList(tblUsers);
  }
  
  #endregion Delete user
  
  #region Add/Copy user properties

  /// <summary>
  /// Binds the copy-from list sorted by DATA0002 and puts a "&lt;None&gt;" entry with an empty
  /// value first. The change handler is then called directly so the checkboxes match the initial
  /// selection.
  /// </summary>
  private void InitTab_AddCopyProp(DataTable usersTbl)
  {
    DataView dv = new DataView(usersTbl);
    dv.Sort = "DATA0002 ASC";

    ddlAddCopyPropUsers.DataSource = dv;
    ddlAddCopyPropUsers.DataValueField = "Key";
    ddlAddCopyPropUsers.DataTextField = "DisplayName";
    ddlAddCopyPropUsers.DataBind();

    ListItem li = new ListItem("<None>", "");
    ddlAddCopyPropUsers.Items.Insert(0, li);
    ddlAddCopyPropUsers_SelectedIndexChanged( ddlAddCopyPropUsers, EventArgs.Empty );
  }
  
  /// <summary>
  /// With "&lt;None&gt;" selected, all copy options are cleared and disabled. When moving from no
  /// user to a user, all options are enabled and ticked. Switching between two users keeps the
  /// current ticks.
  /// </summary>
  protected void ddlAddCopyPropUsers_SelectedIndexChanged(object sender, EventArgs e)
  {
    if (ddlAddCopyPropUsers.SelectedItem == null || ddlAddCopyPropUsers.SelectedItem.Value == "")
    {
      chkAddCopyBasicInfo.Enabled = chkAddCopyGroupTeams.Enabled = chkAddCopyPrefs.Enabled = chkAddCopyRights.Enabled = chkAddCopyUDFs.Enabled = false;
      chkAddCopyBasicInfo.Checked = chkAddCopyGroupTeams.Checked = chkAddCopyPrefs.Checked = chkAddCopyRights.Checked = chkAddCopyUDFs.Checked = false;
      ViewState["PreviousSelectedCopyFromUser"] = "";
    }
    else
    {
      chkAddCopyBasicInfo.Enabled = chkAddCopyGroupTeams.Enabled = chkAddCopyPrefs.Enabled = chkAddCopyRights.Enabled = chkAddCopyUDFs.Enabled = true;
      if (ViewState["PreviousSelectedCopyFromUser"] == null || ViewState["PreviousSelectedCopyFromUser"].ToString() == "")
      {
        chkAddCopyBasicInfo.Checked = chkAddCopyGroupTeams.Checked = chkAddCopyPrefs.Checked = chkAddCopyRights.Checked = chkAddCopyUDFs.Checked = true;
      }
      ViewState["PreviousSelectedCopyFromUser"] = ddlAddCopyPropUsers.SelectedItem.Value;
    }
  }
  
  protected void btnCopyPropOK_Click( object sender, EventArgs e )
  {
    String copyFromUser = "";
    if( ddlAddCopyPropUsers.SelectedItem != null )
      {
        copyFromUser = ddlAddCopyPropUsers.SelectedItem.Value;
      }
    
    // The flag starts at 128, and each ticked option adds its own bit. For example, Preferences
    // and Rights give 128|1|4 = 133, which is passed as Flag to UserDetails.aspx together with the
    // source user key.
    int uKeyProps = 128;
    if (chkAddCopyPrefs.Checked)
    {
      uKeyProps |= 1;
    }
    if (chkAddCopyGroupTeams.Checked)
    {
      uKeyProps |= 2;
    }
    if (chkAddCopyRights.Checked)
    {
      uKeyProps |= 4;
    }
    if (chkAddCopyUDFs.Checked)
    {
      uKeyProps |= 8;
    }
    if (chkAddCopyBasicInfo.Checked)
    {
      uKeyProps |= 16;
    }
    
    Response.Redirect("~/Content/UserDetails.aspx?CID=user&Key=" + copyFromUser+"&Flag=" + uKeyProps.ToString());
  }
  
  protected void btnCopyPropCancel_Click(object sender, EventArgs e)
  {
    mtvRoot.SetActiveView( vueUsers );
    SetPageTitle();
  }
  
  #endregion Add/Copy user properties

  #region Processing Async Postback

  /// <summary>
  /// During an async postback error, an expired session clears the pending error and raises
  /// SessionExpiredException instead; other errors are left as they are.
  /// </summary>
  protected void ScriptManagerUsers_OnAsyncPostBackError(object sender, AsyncPostBackErrorEventArgs e)
  {
    if (Session["maxAb"] == null)
    {
      // Session expired. Will redirect to login administration page immediately.
      Server.ClearError();
      throw new SessionExpiredException();
    }
  }
  
  #endregion Processing Async Postback
}
