/*
 * Shows the favorite lists stored for one kind of record (address book entries, cases or
 * opportunities, picked by the usgctx query value) in a pageable grid, and lets the user retrieve,
 * overwrite or delete one or mark it as the startup default. The current choice lives in three
 * hidden inputs: the bare list key, a four-character access code and the associated column setup
 * key. Every request starts with DoGeneralSettingsOnLoad, which builds the data access objects
 * from session values and closes the window if that fails. Button handlers read the hidden inputs
 * and act on them, then call BindFavListGrid(-1) followed by FavList_SelectedItemChanged, because
 * the latter reads the grid selection that binding sets.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Valraria.Employee;
using Valraria.Employee.StaticClasses;
using Valraria.Data;
using Valraria.Administrator;
using MaxGrid = Valraria.Web.UI.MaxGrid;

namespace Valraria.Employee.Dialogs
{
    public class FavoriteLists : Page, IRequiresSessionState
    {
        /// <summary>
        /// Codes for the kind of record held in m_iDataType; the usgctx value "1" maps to the case
        /// code, "2" to the opportunity code and anything else to the address book code.
        /// </summary>
        private const int DATATYPE_ABENTRY = 0;
        private const int DATATYPE_CSCASE = 1;
        private const int DATATYPE_OPP = 2;

        #region Fields

        protected System.Web.UI.HtmlControls.HtmlHead head;
        protected HtmlInputHidden hidUSGCTX;

        /// <summary>
        /// Bare key of the selected list, without the access code prefix; an empty value means no
        /// list is selected and disables the list buttons.
        /// </summary>
        protected HtmlInputHidden hidCurrentFavListKey;
        protected HtmlInputHidden hidCurrentFavListColSetupKey;
        /// <summary>
        /// Access code of the selected list, "FULL", "READ" or "NOAC"; Save and Delete are enabled
        /// only for "FULL".
        /// </summary>
        protected HtmlInputHidden hidCurrentFavListAccCtl;
        protected HtmlInputHidden hidSelectedValues;

        protected Label lblAvailableFavList;

        protected GridView gdvFList;
        protected CheckBox ckRetrieve;
        protected CheckBox ckNoColSetup;

        protected Table Table4;

        // Fav list properties
        protected Table Table3;
        protected Table Table6;
        protected Label lblFavListDetails;
        protected Label lblVisEntriesNum;
        protected TextBox txtEntries;
        protected Label lblDesc;
        protected TextBox txtDescription;

        protected Table Table8;
        protected Table Table7;

        protected Button AddButton;
        protected Button SaveButton;
        protected Button RetrieveButton;
        protected Button PropertiesButton;
        protected Button DeleteButton;
        protected Button CloseButton;

        protected Table Table2;
        protected Table Table999;
        
        protected Button DummyButton;
        protected HtmlForm FavListsForm;

        private StrResourceMgr m_StrResMgr;
        private AddressBookMaster m_AbMaster;
        private AbEntryAccess m_AbAccess;
        private ConfigSettingAccess m_CfgAccess;
        private FavoriteListAccess m_FavoriteListAccess;
        private Valraria.Data.UserAccess m_UserAccess;
        private User m_CurrentUser;
        private ColumnSetupAccess m_ColSetupAccess;
        /// <summary>
        /// Keys that count as the current user when a list's Owner or ReadAccess is matched: the
        /// user's own key first, then the key of every group the user belongs to.
        /// </summary>
        private ArrayList m_UserGroupList;

        /// <summary>
        /// One of the DATATYPE_ constants, set from the query string on every request, so it is not
        /// kept between postbacks.
        /// </summary>
        private int m_iDataType;
        /// <summary>
        /// True when the query string carries a fromPanel value of any kind; Add and Save are then
        /// disabled.
        /// </summary>
        private bool isFromPanel;
        /// <summary>
        /// True when DoGeneralSettingsOnLoad failed; Page_Load then skips all grid work.
        /// </summary>
        private bool m_SessionExpired;
        #endregion

        #region General Functions

        protected ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)this.Context.ApplicationInstance; }
        }

        /// <summary>
        /// Fills captions from m_StrResMgr, so it can only run after that field has been read from
        /// session.
        /// </summary>
        private void SetInterfaceStrings()
        {
            this.Title = m_StrResMgr.GetString(-1, "GEN_FAV_LIST_DIALOG_TITLE");
            lblAvailableFavList.Text = m_StrResMgr.GetString(-1, "GEN_FAV_LIST_AVAILABLE");
            lblFavListDetails.Text = m_StrResMgr.GetString(-1, "GEN_FAV_LIST_DETAILS");
            lblVisEntriesNum.Text = m_StrResMgr.GetString(-1, "FLD_FAV_LIST_NUMBER");
            lblDesc.Text = m_StrResMgr.GetString(-1, "FLD_FAV_LIST_DESCRIPTION");
            this.interfaceStringWait = m_StrResMgr.GetString(-1, "GEN_FAV_LIST_WAIT");
            AddButton.Text = m_StrResMgr.GetString(-1, "GEN_FAV_LIST_ADD_DOT");
            SaveButton.Text = m_StrResMgr.GetString(-1, "GEN_FAV_LIST_SAVE");
            RetrieveButton.Text = m_StrResMgr.GetString(-1, "GEN_FAV_LIST_RETRIEVE");
            PropertiesButton.Text = m_StrResMgr.GetString(-1, "GEN_FAV_LIST_PROPERTY");
            DeleteButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_DEL");
			CloseButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CLOSE");
            ckRetrieve.Text = m_StrResMgr.GetString(-1, "MSG_RETRIEVE_THIS_LIST");
            ckNoColSetup.Text = m_StrResMgr.GetString(-1, "MSG_NOT_WITH_COLSETUP");
            // The pairs hand string resource keys to JSStringBuilder; its output is registered
            // under one fixed type and key, so a second registration in the same request is
            // ignored.
            JSStringBuilder jsSB = new JSStringBuilder(
                                                new string[4, 2] 
                                                {
                                                    {"JSS_MsgDelConfirm", "MSG_CONFIRM_DEL_FAV_LIST"},
                                                    {"JSS_MsgDelStatus", "GEN_STATUS_DEL_FAV_LIST"},
                                                    {"JSS_MsgSaveConfirm", "MSG_CONFIRM_UPDATE_FAV_LIST"},
                                                    {"JSS_MsgSaveStatus", "MSG_STATUS_SAVE_FAV_LIST"}
                                                }
                                                );
            Page.ClientScript.RegisterClientScriptBlock(GetType(), "__JSSTRING_SCRIPT__", jsSB.GetGeneratedString(m_StrResMgr, true));
        }

        /// <summary>
        /// Any failure here, including a missing session value whose ToString call throws, closes
        /// the window: an UnauthorizedAccessException sends "sessionexpired", everything else
        /// "exception", and the method returns false. The string manager is read first because
        /// SetInterfaceStrings needs it.
        /// </summary>
        private bool DoGeneralSettingsOnLoad()
        {
            try
            {
                m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
                SetInterfaceStrings();
                string loginString = Session["loginString"].ToString();

				m_AbMaster		  = (AddressBookMaster)Session["maxAb"];
                m_AbAccess        = m_AbMaster.CreateAbEntryAccess(loginString);
                m_CfgAccess       = m_AbMaster.CreateConfigSettingAccess(loginString);
                m_FavoriteListAccess = m_AbMaster.CreateFavoriteListAccess(loginString);
                m_UserAccess      = m_AbMaster.CreateUserAccess(loginString);
                m_CurrentUser     = (User)Session["loggedInUser"];
                m_ColSetupAccess  = m_AbMaster.CreateColumnSetupAccess(loginString);
                
                // Images sometimes needs its custom path to function
                Images.SetPortalFolderName(Session["PortalRootName"].ToString());
                
                // build user-group list (used to determine access rights)
                m_UserGroupList = new ArrayList();
                // The user's own key goes in first, so lists the user owns directly match, not
                // only those owned by one of the user's groups.
                m_UserGroupList.Add(m_CurrentUser.Key);

                GroupList groupList = m_UserAccess.ReadGroupList(m_CurrentUser);
                foreach (Group grp in groupList)
                {    
                    m_UserGroupList.Add(grp.Key);
                }
                isFromPanel = Request.QueryString["fromPanel"] != null;
                
                // A missing or unknown usgctx value falls to the address book case; the
                // retrieve-on-startup checkbox is hidden for cases and opportunities. hidUSGCTX
                // echoes the chosen code to the client.
                switch (Request.QueryString["usgctx"])
                {
                    case "1": m_iDataType = DATATYPE_CSCASE;
                              ckRetrieve.Visible = false;
                              break;
                    case "2": m_iDataType = DATATYPE_OPP;
                              ckRetrieve.Visible = false;
                              break;
                    default:  m_iDataType = DATATYPE_ABENTRY;
                              break;
                }
                hidUSGCTX.Value = m_iDataType.ToString();
            }
            #region Exception handling
            catch (System.UnauthorizedAccessException)
            {
                JavaScript.CloseWindow(this, "sessionexpired");
                return false;
            }
            catch (System.Exception)
            {
                JavaScript.CloseWindow(this, "exception");
                return false;
            }
            #endregion
            
            return true;
        }// DoGeneralSettingsOnLoad()
        #endregion

        #region Events

        protected void gdvFList_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Only data rows get the click handler; header, footer and pager rows are left alone.
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                foreach (DataControlFieldCell dcc in e.Row.Cells)
                {
                    // Every cell posts back "Select$" plus the row index within the current page,
                    // so a click anywhere in a row selects it and raises SelectedIndexChanged.
                    dcc.Attributes["onclick"] = ClientScript.GetPostBackEventReference(this.gdvFList, "Select$" + e.Row.RowIndex.ToString());
                }
            }
        }

        protected void gdvFList_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool isView = string.Compare(Request.QueryString["mode"], "view", true) == 0;
            GridViewRow gvr = gdvFList.SelectedRow;

            if(gvr != null)
            {
                // hdfKey holds the access code followed by the list key, as built in
                // BindFavListGrid; for "FULLabc" the key stored is "abc" and the access code
                // "FULL".
                string lblFavListKey      = ((HiddenField)gvr.FindControl("hdfKey")).Value;
                string lblFavListAccCtrl  = ((Label)gvr.FindControl("lblName")).Text;

                this.hidCurrentFavListKey.Value     = lblFavListKey.Length >= 4 ? lblFavListKey.Substring(4) : "";
                this.hidCurrentFavListAccCtl.Value  = lblFavListKey.Substring(0, 4);
                this.hidCurrentFavListColSetupKey.Value = ((HiddenField)gvr.FindControl("hdfColSetupKey")).Value;
            }
            else
            {
                // With no selected row all three hidden inputs are cleared, so the button states
                // set afterwards fall into the disabled branch.
                this.hidCurrentFavListKey.Value     = "";
                this.hidCurrentFavListAccCtl.Value  = "";
                this.hidCurrentFavListColSetupKey.Value = "";
            }
            FavList_SelectedItemChanged();
        }

        protected void gdvFList_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            // The selection survives paging only when the selected list sits on the new page; see
            // the page arithmetic in BindFavListGrid.
            BindFavListGrid(e.NewPageIndex);
        }

        /// <summary>
        /// Sets the details boxes and button states from the hidden inputs. It needs both a key and
        /// a grid selection, so a key whose row is on another page counts as no selection.
        /// </summary>
        private void FavList_SelectedItemChanged()
        {
            string curFavListKey = this.hidCurrentFavListKey.Value;
            string favListAccCtl = this.hidCurrentFavListAccCtl.Value;

            // it this is view-only, then disable whatever needs to be disabled

            bool isView = string.Compare(Request.QueryString["mode"], "view", true) == 0;

            if (! String.IsNullOrEmpty(curFavListKey)
                && gdvFList.SelectedIndex > -1)
            {
                try
                {
                    // Fills the visible entry count for the record kind; a failed lookup is
                    // swallowed and leaves the box with its previous text, as does a failed
                    // description read below.
                    if (m_iDataType == DATATYPE_ABENTRY)
                    {
                        this.txtEntries.Text = m_FavoriteListAccess.GetNumberOfVisibleAbEntries(curFavListKey).ToString();
                    }
                    else if (m_iDataType == DATATYPE_CSCASE)
                    {
                        this.txtEntries.Text = m_FavoriteListAccess.GetNumberOfVisibleCSCases(curFavListKey).ToString();
                    }
                    else if (m_iDataType == DATATYPE_OPP)
                    {
                        this.txtEntries.Text = m_FavoriteListAccess.GetNumberOfVisibleOpportunities(curFavListKey).ToString();
                    }
                }
                catch
                {
                }

                try
                {
                    this.txtDescription.Text = m_FavoriteListAccess.GetDescription(curFavListKey);
                }
                catch
                {
                }
                // Save and Delete need a non-view mode and full access; Properties, Retrieve and
                // both checkboxes only need a selection.
                SaveButton.Enabled   = DeleteButton.Enabled = !isView && favListAccCtl == "FULL";
                PropertiesButton.Enabled = RetrieveButton.Enabled = true;
                ckNoColSetup.Enabled = ckRetrieve.Enabled   = true;

                // For cases GetDefaultFavListKey returns null, so the box is never checked there.
                ckRetrieve.Checked   = this.GetDefaultFavListKey(m_iDataType) == curFavListKey;
            }
            else
            {
                SaveButton.Enabled   = false;
                RetrieveButton.Enabled   = false;
                PropertiesButton.Enabled = false;
                DeleteButton.Enabled = false;
                ckNoColSetup.Enabled = ckRetrieve.Enabled = false;
            }

            //
            // Don't allow adding fav lists in management panel
            //
            if (!isFromPanel)
            {
                // Outside the panel Add depends on view mode only, whatever is selected; inside it
                // Add and Save stay off even when the branch above enabled Save.
                AddButton.Enabled    = !isView;
            }
            else
            {
                this.AddButton.Enabled = false;
                this.SaveButton.Enabled = false;
            }
        }

        /// <summary>
        /// Address book lists take their default from the entry access object, opportunity lists
        /// from the per-user configuration under "Opportunities"; cases have no default and get
        /// null.
        /// </summary>
        private string GetDefaultFavListKey(int dataType)
        {
            if (dataType == DATATYPE_ABENTRY)
            {
                return m_AbAccess.ReadDefaultStartupFavoriteList();
            }
            if (DATATYPE_OPP == dataType)
            {
                return m_CfgAccess.GetDefaultStartupFavoriteList(m_CurrentUser.Key, "Opportunities");
            }
            return null;
        }

        /// <summary>
        /// Reads the list by key and returns the column setup of the first match; an empty key or
        /// no match gives null.
        /// </summary>
        private string GetFavListColSetupKey(string favListKey)
        {
            if (string.IsNullOrEmpty(favListKey))
            {
                return null;
            }
			FavoriteListList fl = m_FavoriteListAccess.ReadList(MxSearchString.MakeKEY(favListKey));
            if (fl != null && fl.Count > 0)
            {
                return fl[0].AssociatedColumnSetup.Value;
            }
            return null;
        }

        /// <summary>
        /// Returns a four-character code: "FULL" when the user may modify other users' private
        /// entries, owns the list directly or through a group, or the list has no owner; otherwise
        /// "READ" when read access names the user or one of the groups or is empty; otherwise
        /// "NOAC". BindFavListGrid and row selection rely on the fixed length of four to split code
        /// and key.
        /// </summary>
        private string GetFavListAccessCtrlStr(FavoriteList oList)
        {
            // can modify if assigned to them or if everyone is able to modify. 
            // if setting is true, then they can modify assigned to someone else     
            if(m_CurrentUser.Rights.AllowModifyOtherUsersPrivateEntries.Value
                || m_UserGroupList.Contains(oList.Owner.Value)
                || oList.Owner.Value == "")
            {
                return "FULL";
            }
            else
            {
                if(m_UserGroupList.Contains(oList.ReadAccess.Value) 
                    || oList.ReadAccess.Value == "")
                {
                    return "READ";
                }
                else
                {
                    return "NOAC";
                }
            }
        }

        /// <summary>
        /// Sorts a copy with FavoriteListComparer and returns a new collection, leaving the one
        /// passed in untouched.
        /// </summary>
        private FavoriteListList SortFavoriteListList(FavoriteListList fList)
        {
            //
            // Sort in memory
            //
            ArrayList arr = new ArrayList(fList);
            arr.Sort(new Valraria.Employee.Comparers.FavoriteListComparer());
            FavoriteListList newOne = new FavoriteListList();
            for (int i = 0; i < arr.Count; i++)
            {
                newOne.Add((FavoriteList)arr[i]);
            }
            return newOne;
        }

        /// <summary>
        /// Rebuilds the grid data for the current record kind and re-selects the list named in
        /// hidCurrentFavListKey. A newPageIndex of -1 means show the page that holds the selected
        /// list; any other value is the page the user asked for.
        /// </summary>
        protected void BindFavListGrid(int newPageIndex)
        {
            string objType = "";
            string curFavListKey = this.hidCurrentFavListKey.Value;
            string favListAccCtl = "";
            int itemToBeSelected = -1;

            // build fav list type
            if (m_iDataType == DATATYPE_ABENTRY)
            {
                // The key of a new, empty record object serves as the search key that finds
                // favorite lists of that record kind.
                objType = (new AbEntry()).Key;
            }
            else if (DATATYPE_CSCASE == m_iDataType)
            {
                objType = (new CSCase()).Key;
            }
            else if (DATATYPE_OPP == m_iDataType)
            {
                objType = (new Opportunity()).Key;
            }

            GetDefaultFavListKey(m_iDataType);

            FavoriteListList flList = m_FavoriteListAccess.ReadList(Search.KEY(objType));
            //
            // Don't sort the server side data. ArrayList.Sort(IComparer) is performed
            // on a copy, and afterwards a new FavoriteListList is built from the sorted
            // ArrayList, as there is currently no method to sort the server side data
            // copy into it.
            //
            flList = SortFavoriteListList(flList);

            // prepare data table for FavList grid
            DataTable dt = new DataTable("FavList");
            dt.Columns.Add("Key",  typeof(System.String));
            dt.Columns.Add("Name", typeof(System.String));
            dt.Columns.Add("ColSetupKey",  typeof(System.String));
            dt.Columns.Add("ColSetupName", typeof(System.String));

            // Key is the primary key, so two lists producing the same prefixed key would make
            // Rows.Add throw.
            dt.PrimaryKey = new DataColumn[]{dt.Columns["Key"]};

            

            for (int i = 0; i < flList.Count; i++)
            {
                FavoriteList oList = flList[i];

                string key = oList.Key;
                // The grid key is the access code joined to the list key; "READ" and "k1" give
                // "READk1", which row selection splits again.
                key = string.Format("{0}{1}", GetFavListAccessCtrlStr(oList), oList.Key);

                // Matching is case-insensitive. The access code goes into the hidden input only if
                // that input is empty, which Page_Load, AddButton_Click and DeleteButton_Click
                // ensure before rebinding.
                if (string.Compare(oList.Key, curFavListKey, true) == 0)
                {
                    itemToBeSelected = i;
                    favListAccCtl = key.Substring(0, 4);
                    if (String.IsNullOrEmpty(this.hidCurrentFavListAccCtl.Value))
                    {
                        this.hidCurrentFavListAccCtl.Value = favListAccCtl;
                    }
                }

                DataRow dr = dt.NewRow();
                dr["Key"]   = key;
                dr["Name"]  = oList.DisplayName;
                dr["ColSetupKey"]  = oList.AssociatedColumnSetup.Value;
                dr["ColSetupName"] = oList.AssociatedColumnSetupName;
                dt.Rows.Add(dr);                  
            }
            
            gdvFList.DataSource  = dt;

            if (newPageIndex == -1)
            {
                if (itemToBeSelected != -1)
                {
                    // Jumps to the page holding the match: with item 23 and a page size of 10 the
                    // grid shows page 2 and selects row 3.
                    gdvFList.PageIndex = itemToBeSelected / gdvFList.PageSize;
                    gdvFList.SelectedIndex = itemToBeSelected % gdvFList.PageSize;
                }
                else
                {
                    // default
                    if (flList.Count > 0)
                    {
                        // With no match the first list becomes the selection and its key, access
                        // code and column setup fill the hidden inputs; an empty list leaves the
                        // inputs as they are.
                        gdvFList.SelectedIndex = 0;
                        gdvFList.PageIndex = 0;

                        this.hidCurrentFavListKey.Value = flList[0].Key;
                        this.hidCurrentFavListAccCtl.Value = GetFavListAccessCtrlStr(flList[0]);
                        this.hidCurrentFavListColSetupKey.Value = flList[0].AssociatedColumnSetup.Value;
                    }
                }
            }
            else
            {
                gdvFList.PageIndex = newPageIndex;
                // With no match itemToBeSelected is -1; integer division gives -1 / 10 = 0 and -1
                // % 10 = -1, so on page 0 the selection is cleared as well.
                if (newPageIndex == itemToBeSelected / gdvFList.PageSize)
                {
                    gdvFList.SelectedIndex = itemToBeSelected % gdvFList.PageSize;
                }
                else
                {
                    gdvFList.SelectedIndex = -1;
                }
            }

            gdvFList.DataBind();

        }// BindFavListGrid()

        #endregion

        #region Event Handlers

        /// <summary>
        /// Settings load on every request because the access objects and record kind are not kept
        /// between postbacks.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            m_SessionExpired = !DoGeneralSettingsOnLoad();

            if (!m_SessionExpired)
            {
                if (!IsPostBack)
                {
                    gdvFList.Columns[0].HeaderText = m_StrResMgr.GetString(-1, "FLD_FLIST_COL_NAME");
                    gdvFList.Columns[1].HeaderText = m_StrResMgr.GetString(-1, "FLD_FLIST_COL_COLSETUP");
                    // On the first request the startup default list is preselected, its column
                    // setup looked up, and the access code cleared so BindFavListGrid supplies it.
                    this.hidCurrentFavListKey.Value = GetDefaultFavListKey(m_iDataType);
                    this.hidCurrentFavListColSetupKey.Value = GetFavListColSetupKey(this.hidCurrentFavListKey.Value);
                    this.hidCurrentFavListAccCtl.Value = "";
                    BindFavListGrid(-1);
                    FavList_SelectedItemChanged();
                    
                }
                //
                // Don't allow adding fav lists in management panel
                //
                if (this.isFromPanel)
                {
                    // Repeated on every request because FavList_SelectedItemChanged, which also
                    // disables these buttons, does not run on every postback.
                    this.AddButton.Enabled = false;
                    this.SaveButton.Enabled = false;
                }
            }

            // Runs even after a failed load, so Enter triggers Retrieve.
            JavaScript.SetDefaultButton(this, RetrieveButton.ID);
        }// Page_Load()

        /// <summary>
        /// Hands the chosen list to the calling page through session values: a force-read flag, a
        /// search string of the form FLIST(key) and, unless ckNoColSetup is checked, the column
        /// setup id, which is 0 when the list has none. The window then closes with the key as its
        /// result. Session.Add replaces any earlier value of the same name.
        /// </summary>
        protected void RetrieveButton_Click(object sender, EventArgs e)
        {
            string curFavListKey = this.hidCurrentFavListKey.Value;
            if (!string.IsNullOrEmpty(curFavListKey))
            {
                if (m_iDataType == DATATYPE_ABENTRY)
                {
                    // Address book retrieval also flags the recent favorite lists for refresh.
                    Session["recentFavoriteListsRefresh"] = bool.TrueString;
                    Session["ForceABRead"] = true;
                    Session.Add("_ab_searchstring", string.Format("FLIST({0})", curFavListKey));
                    if (!this.ckNoColSetup.Checked)
                    {
                        Session.Add("_ab_searchstring_ColSetupId", 
                                    string.IsNullOrEmpty(hidCurrentFavListColSetupKey.Value) ? 0 
                                        : ColumnSetup.ConvertToId(hidCurrentFavListColSetupKey.Value)
                                   );
                    }
                    JavaScript.CloseWindow(this, curFavListKey);
                }
                else if (m_iDataType == DATATYPE_CSCASE)
                {
                    Session["ForceCSRead"] = true;
                    Session.Add("_cs_searchstring", string.Format("FLIST({0})", curFavListKey));
                    if (!this.ckNoColSetup.Checked)
                    {
                        Session.Add("_cs_searchstring_ColSetupId", 
                                    string.IsNullOrEmpty(hidCurrentFavListColSetupKey.Value) ? 0 
                                        : ColumnSetup.ConvertToId(hidCurrentFavListColSetupKey.Value)
                                   );
                    }
                    JavaScript.CloseWindow(this, curFavListKey);
                }
                else if (m_iDataType == DATATYPE_OPP)
                {
                    Session["ForceOPPRead"] = true;
                    Session.Add("_opp_searchstring", string.Format("FLIST({0})", curFavListKey));
                    if (!this.ckNoColSetup.Checked)
                    {
                        Session.Add("_opp_searchstring_ColSetupId", 
                                    string.IsNullOrEmpty(hidCurrentFavListColSetupKey.Value) ? 0 
                                        : ColumnSetup.ConvertToId(hidCurrentFavListColSetupKey.Value)
                                   );
                    }
                    JavaScript.CloseWindow(this, curFavListKey);
                }
                else
                {
                    JavaScript.CloseWindow(this, curFavListKey);
                }
            }
        }

        protected void CloseButton_Click(object sender, EventArgs e)
        {        
            // Closes with "canceled" instead of a list key.
            JavaScript.CloseWindow(this, "canceled");
        }

        protected void AddButton_Click(object sender, EventArgs e)
        {
            // A new list's key arrives under favoriteListNewListKey; it becomes the selection, and
            // the value is removed afterwards, so a later click with nothing waiting does nothing.
            if (Session["favoriteListNewListKey"] != null)
            {
                this.hidCurrentFavListKey.Value = Session["favoriteListNewListKey"] as string;
                this.hidCurrentFavListColSetupKey.Value = GetFavListColSetupKey(this.hidCurrentFavListKey.Value);
                this.hidCurrentFavListAccCtl.Value = "";
                BindFavListGrid(-1);
                FavList_SelectedItemChanged();
                Session.Remove("favoriteListNewListKey");
            }
        }

        /// <summary>
        /// Overwrites the selected list: all its entries are removed first, then the keys selected
        /// in the record kind's grid data provider are added, or every key the provider holds when
        /// nothing is selected. The provider is looked up by a grid name that depends on the record
        /// kind.
        /// </summary>
        protected void SaveButton_Click(object sender, EventArgs e)
        {
            string curFavListKey = this.hidCurrentFavListKey.Value;

            if (!string.IsNullOrEmpty(curFavListKey))
            {
                m_FavoriteListAccess.RemoveAllEntriesFromFavoriteList(curFavListKey);
                MaxGrid.MaxGrid2DataProvider mgDataProvider;
                switch (m_iDataType)
                {
                    case DATATYPE_ABENTRY:
                        mgDataProvider = MaxGrid.MaxGrid2DataServer.FindDataProvider(this, "abGrid");
                        break;
                    case DATATYPE_CSCASE:
                        mgDataProvider = MaxGrid.MaxGrid2DataServer.FindDataProvider(this, "cases");
                        break;
                    case DATATYPE_OPP:
                        mgDataProvider = MaxGrid.MaxGrid2DataServer.FindDataProvider(this, "oppGrid");
                        break;
                    default:
                        throw new Exception("Invalid datatype: " + m_iDataType);
                }

                ArrayList keys = new ArrayList();
                if (mgDataProvider.Selection.Count > 0)
                {
                    keys.AddRange(mgDataProvider.Selection);
                }
                else
                {
                    keys.AddRange(mgDataProvider.AllKeys);
                }
                m_FavoriteListAccess.AddEntriesToFavoriteList(curFavListKey, keys);
                this.BindFavListGrid(-1);
                this.FavList_SelectedItemChanged();
            }
        }

        protected void PropertiesButton_Click(object sender, EventArgs e)
        {
            // Re-reads the column setup from storage, then rebinds so the grid shows current
            // names.
            this.hidCurrentFavListColSetupKey.Value = GetFavListColSetupKey(this.hidCurrentFavListKey.Value);
            this.BindFavListGrid(-1);
            this.FavList_SelectedItemChanged();
        }

        protected void DeleteButton_Click(object sender, EventArgs e)
        {
            if (!String.IsNullOrEmpty(this.hidCurrentFavListKey.Value))
            {
                // After deleting, all hidden inputs are cleared so BindFavListGrid selects the
                // first remaining list, or nothing when none remain.
                m_FavoriteListAccess.Delete(this.hidCurrentFavListKey.Value);
                this.hidCurrentFavListKey.Value = "";
                this.hidCurrentFavListAccCtl.Value = "";
                this.hidCurrentFavListColSetupKey.Value = "";
                this.BindFavListGrid(-1);
                this.FavList_SelectedItemChanged();
            }
        }

        /// <summary>
        /// Stores or clears the startup default for the selected list. For opportunities it writes
        /// the key, or null when unchecked, to the user's configuration; cases are left unchanged.
        /// </summary>
        protected void ckRetrieve_CheckedChanged(object sender, EventArgs e)
        {
            string curFavListKey = this.hidCurrentFavListKey.Value;

            if (!string.IsNullOrEmpty(curFavListKey))
            {
                if (DATATYPE_OPP == m_iDataType)
                {
                    if (!ckRetrieve.Checked)
                    {
                        m_CfgAccess.SetDefaultStartupFavoriteList(m_CurrentUser.Key, "Opportunities", null);
                    }
                    else
                    {
                        m_CfgAccess.SetDefaultStartupFavoriteList(m_CurrentUser.Key, "Opportunities", curFavListKey);
                    }
                }
                else if (m_iDataType == DATATYPE_ABENTRY)
                {
                    // Unchecking clears the address book default only if it is the selected list
                    // (compared without case), so unchecking any other list changes nothing;
                    // checking sets the startup view to favorite list mode and records the key in
                    // both default settings.
                    string defKey = m_AbAccess.ReadDefaultStartupFavoriteList();

                    if (!ckRetrieve.Checked)
                    {
                        if (string.Compare(defKey, curFavListKey, true) == 0)
                        {
                            m_AbAccess.ClearDefaultStartupFavoriteList();
                        }
                        return;
                    }
                    m_AbAccess.SetDefaultStartupViewOption("FAVORITELIST");
                    m_AbAccess.SetDefaultStartupViewFavoriteList(curFavListKey);
                    m_AbAccess.SetDefaultStartupFavoriteList(curFavListKey);
                }
            }
        }
        #endregion

		/// <summary>
		/// Wait message taken from resources in SetInterfaceStrings.
		/// </summary>
		protected string interfaceStringWait = "";
    }
}
