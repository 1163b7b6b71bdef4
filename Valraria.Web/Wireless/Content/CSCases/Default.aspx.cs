/*
 * Mobile search page for customer-service cases. On first load it fills the status and assigned-to
 * lists from option data and lists the favorite lists the user may see. On postback it turns the
 * selections into a search expression, stores it in session under "__cscase_srchstr" and redirects
 * to SearchResults.aspx. A "key" query value narrows the search to one address-book record and
 * hides the favorite-list section. Page_Load creates the access objects before PreparePage,
 * BindList and PopulateFavoriteList run, because those methods use them.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.MobileControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using System.Data.SqlClient;
using System.Text;
using PlaceHolder = System.Web.UI.WebControls.PlaceHolder;

using Valraria;
using Valraria.Administrator;
using Valraria.Data;

namespace Valraria.Wireless.Content.CSCases
{
    public class _Default : MobilePage, IRequiresSessionState
    {
        protected DeviceSpecific iPhone;
        protected DeviceSpecific devSpec;
        protected Panel SearchPanel;
        protected Form SearchForm;

        private AddressBookMaster abMaster;
        private User CurrentUser;
        private UserAccess userAccess;
        private OptionAccess optAccess;
        private FavoriteListAccess favoriteListAccess;
        private StrResourceMgr m_StrMgr;

        protected DefaultProfile Profile { get { return this.Context.Profile as DefaultProfile; } }
        protected ASP.global_asax ApplicationInstance { get { return this.Context.ApplicationInstance as ASP.global_asax; } }

        protected string interfaceStringSearchCSCases = "";
        protected string interfaceStringSearchColumn = "";
        protected string interfaceStringAssignedTo = "";
        protected string interfaceStringSearch = "";
        protected string interfaceStringFavoriteList = "";

        /// <summary>
        /// Reads the string manager from session, so it must already be stored there, then fills
        /// the label fields used by the page.
        /// </summary>
        private void SetInterfaceStrings()
        {
            m_StrMgr = (StrResourceMgr)Session["StringResourceManager"];

            interfaceStringSearchCSCases = m_StrMgr.GetString(-1, "GEN_CSCASES_SEARCH_CSCASES");
            interfaceStringSearchColumn = m_StrMgr.GetString(-1, "GEN_CSCASES_STATUS");
            interfaceStringAssignedTo = m_StrMgr.GetString(-1, "GEN_CSCASES_ASSIGNED_TO");
            interfaceStringSearch = m_StrMgr.GetString(-1, "GEN_TXT_SEARCH");
            interfaceStringFavoriteList = m_StrMgr.GetString(-1, "GEN_TXT_FAVORITE_LIST");

            // Binds after all the strings are set, so any binding expressions on the page see the
            // loaded values rather than the empty defaults.
            Page.DataBind();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            SessionManagement.CheckAccess(this);
            SetInterfaceStrings();

            // Records this page as a back-link target and clears the results page's back link, so
            // a later search starts a fresh navigation chain.
            BackLinkManagement.Set(this, SearchPanel, "blCSCaseDefaultPage");
            BackLinkManagement.Clear(this, "blCSCaseSearchResultsPage");
            // Users without customer-service read rights stop here, before any access objects or
            // lists are created.
            if (!SessionManagement.CurrentUser(this).Rights.CustomerServiceRead.Value)
            {
                UrlManagement.NoRights(this, m_StrMgr.GetString(-1, "GEN_CSCASES_VIEW"));
                return;
            }

            String str = SessionManagement.LoginString(this);
            abMaster = SessionManagement.ABMaster(this);
            CurrentUser = SessionManagement.CurrentUser(this);
            userAccess = abMaster.CreateUserAccess(str);
            optAccess = abMaster.CreateOptionAccess(str);
            favoriteListAccess = abMaster.CreateFavoriteListAccess(str);
            // The key is re-read from the query string on every request, because both the first
            // load and the postback search depend on it.
            CurrentKey = null;
            if (Request.QueryString["key"] != null)
                CurrentKey = new Encodable(this, "key");

            // A postback means the user submitted the form, so the search runs and the lists are
            // not rebuilt.
            if (IsPostBack)
                DoCSCasesSearch();
            else
            {
                PreparePage();
                PopulateFavoriteList();
            }
        }

        Encodable CurrentKey;

        void PreparePage()
        {
            CSCase cscase = new CSCase();
            // Field labels are set from the current address-book key in session, and this fails if
            // that session entry is missing.
            cscase.SetFieldLabels(this.Session["__CurrentAddrBookKey__"].ToString());
            SelectionList ddList = (SelectionList)SearchPanel.Content.FindControl("searchBy");
            BindList(ddList, cscase.Status, new MobileListItem(m_StrMgr.GetString(-1, "GEN_CSCASES_ALL"), "ALL"));
            // Preselects the status item whose value is the fixed code 57998. If no item matches,
            // the default selection stays.
            foreach (MobileListItem item in ddList.Items)
                if (item.Value == "57998")
                    ddList.SelectedIndex = item.Index;
            ddList = (SelectionList)SearchPanel.Content.FindControl("assignedTo");
            // A blank first item lets the user search without an assigned-to filter. The current
            // user's own entry is then preselected if it is present.
            BindList(ddList, cscase.AssignedTo, new MobileListItem("", ""));
            foreach (MobileListItem item in ddList.Items)
                if (item.Value == CurrentUser.Key)
                    ddList.SelectedIndex = item.Index;

            // When a record key narrows the search, the favorite-list divider, header and list are
            // all hidden.
            PlaceHolder phHR = (PlaceHolder)SearchPanel.Content.FindControl("phHR");
            phHR.Visible = CurrentKey == null;
            PlaceHolder phFavoriteListHeader = (PlaceHolder)SearchPanel.Content.FindControl("phFavoriteListHeader");
            phFavoriteListHeader.Visible = CurrentKey == null;
            SelectionList ddFavoriteList = (SelectionList)SearchPanel.Content.FindControl("favoriteList");
            ddFavoriteList.Visible = CurrentKey == null;

            // The "filter for" caption is shown only when a parent name is in session and a record
            // key is present. Otherwise the generic caption is used and the stale parent name is
            // removed.
            if ((SessionManagement.GetSessionString(this, "__cscase_parentname")).Length > 0 && !(CurrentKey == null))
            {
                Label label = (Label)SearchPanel.Content.FindControl("Label1");
                label.Text = m_StrMgr.GetString(-1, "GEN_CSCASES_FILTER_FOR") + SessionManagement.GetSessionString(this, "__cscase_parentname");
            }    
            else
            {
                Label label = (Label)SearchPanel.Content.FindControl("Label1");
                label.Text = m_StrMgr.GetString(-1, "GEN_CSCASES_SEARCH_CASE");
                Session.Remove("__cscase_parentname");
            }
            

            // On Symbian and Android sessions the submit command is aligned left.
            if (Convert.ToBoolean(Session["__IsSymbian__"]) || Convert.ToBoolean(Session["__IsAndroid__"]))
            {
                Command enterLink;
                enterLink = (Command)SearchPanel.Content.FindControl("enterLink");
                enterLink.Alignment = Alignment.Left;
            }
        }

        /// <summary>
        /// Reads the option list for the field, sorts it and binds the display and stored values.
        /// The optional first item is inserted at index 0, ahead of the sorted options.
        /// </summary>
        void BindList(SelectionList ddList, MxField field, MobileListItem firstItem)
        {
            OptionList optList = optAccess.ReadList(field);
            optList = MaxData.SortOptionList(optList);
            // With no options, the selection is reset before the items are cleared.
            if (optList.Count < 1) ddList.SelectedIndex = -1;
            ddList.Items.Clear();
            ddList.DataSource = optList;
            ddList.DataTextField = "DisplayValue";
            ddList.DataValueField = "FieldValue";
            ddList.DataBind();
            if (firstItem != null) ddList.Items.Insert(0, firstItem);
        }

        private void PopulateFavoriteList()
        {
            // The owner set holds the user's key plus the key of each group the user belongs to,
            // and the visibility checks below match against it.
            ArrayList owners = new ArrayList();
            owners.Add(CurrentUser.Key);
            GroupList groupList = userAccess.ReadGroupList(CurrentUser);
            foreach (Group grp in groupList) owners.Add(grp.Key);

            FavoriteListList fList = favoriteListAccess.ReadList(Search.KEY(new CSCase().Key));
            fList = SortFavoriteListList(fList);
            SelectionList favList = (SelectionList)SearchPanel.Content.FindControl("favoriteList");
            favList.Items.Clear();
            favList.Items.Add("");
            favList.SelectedIndex = 0;
            foreach (FavoriteList item in fList)
            {
                // A list is visible if the user may modify others' private entries, owns it
                // directly or through a group, or the list has an empty owner.
                bool ownerAllowed = 
                    CurrentUser.Rights.AllowModifyOtherUsersPrivateEntries.Value
                    || owners.Contains(item.Owner.Value)
                    || item.Owner.Value == "";
                    
                // Read access also grants visibility when it names the user or one of the user's
                // groups, or is empty.
                bool readAllowed = 
                    owners.Contains(item.ReadAccess.Value)
                    || item.ReadAccess.Value == "";
                    
                    
                if( ownerAllowed || readAllowed)
                {
                    favList.Items.Add(new MobileListItem(item.DisplayName, item.Key));
                }
            }
            // A count of one means only the blank placeholder was added, so the whole
            // favorite-list section is hidden.
            if (favList.Items.Count == 1)
            {
                PlaceHolder phHR = (PlaceHolder)SearchPanel.Content.FindControl("phHR");
                phHR.Visible = false;
                PlaceHolder phFavoriteListHeader = (PlaceHolder)SearchPanel.Content.FindControl("phFavoriteListHeader");
                phFavoriteListHeader.Visible = false;
                favList.Visible = false;
            }
        }
        
        /// <summary>
        /// Copies the lists into an ArrayList, sorts them with the favorite-list comparer and
        /// rebuilds a typed list in that order.
        /// </summary>
        private FavoriteListList SortFavoriteListList(FavoriteListList fList)
        {
            ArrayList arlist = new ArrayList(fList);
            arlist.Sort(new Wireless.Comparers.FavoriteListComparer());

            FavoriteListList sortedList = new FavoriteListList();
            for (int i = 0; i < arlist.Count; ++i)
                sortedList.Add((FavoriteList)arlist[i]);

            return sortedList;
        }

        void DoCSCasesSearch()
        {
            String searchStatus = ((SelectionList)SearchPanel.Content.FindControl("searchBy")).Selection.Value;
            String searchAssignedTo = ((SelectionList)SearchPanel.Content.FindControl("assignedTo")).Selection.Value;

            String searchString = null;
            searchString = ConstructSearchString(searchStatus, searchAssignedTo);

            // A chosen favorite list replaces the status, assigned-to and key filters entirely
            // with an FLIST expression built from the list's key.
            if (((SelectionList)SearchPanel.Content.FindControl("favoriteList")).Selection.Value != "")
                searchString = String.Format("FLIST({0})", ((SelectionList)SearchPanel.Content.FindControl("favoriteList")).Selection.Value);

            // The search string is stored and the user redirected only when it is non-empty.
            if (searchString.CompareTo(String.Empty) != 0)
            {
                Session.Add("__cscase_srchstr", searchString);
                RedirectToMobilePage("SearchResults.aspx");
            }
        }

        /// <summary>
        /// Builds a status condition, then ANDs on assigned-to and record-key conditions when each
        /// is present. For example, "ALL", " u1 " and a key k give AND(AND(NEQ(Status, 9997),
        /// EQ(AssignedTo, "u1")), KEY(k)).
        /// </summary>
        private String ConstructSearchString(String SearchStatus, String SearchAssignedTo)
        {
            String searchStatusString = "";
            String searchAssignedToString = "";
            String addrBookKeyString = "";
            // An empty or "ALL" status becomes a not-equal condition against the fixed value 9997
            // instead of no condition.
            if (SearchStatus.CompareTo(String.Empty) == 0
                 || SearchStatus.CompareTo("ALL") == 0)
            {
                searchStatusString = Search.NEQ("Status", "9997");
            }
            else
            {
                // The parse throws on non-numeric text. A value such as "007" is normalised to "7"
                // before it is used in the condition.
                int status = Int32.Parse(SearchStatus);
                searchStatusString = Search.EQ("Status", status.ToString());
            }
            String searchAssignedToWord = SearchAssignedTo;
            searchAssignedToWord = SearchAssignedTo.Trim();
            // The value is trimmed first, so a blank or whitespace-only selection adds no
            // assigned-to condition.
            if (searchAssignedToWord != String.Empty)
                searchAssignedToString = Search.EQ("AssignedTo", searchAssignedToWord);
            if (CurrentKey != null)
                addrBookKeyString = Search.KEY(CurrentKey.Value);

            String searchStr = searchStatusString;
            if (searchAssignedToString != String.Empty)
                searchStr = Search.AND(searchStr, searchAssignedToString);
            if (addrBookKeyString != String.Empty)
                searchStr = Search.AND(searchStr, addrBookKeyString);

            return searchStr;
        }

        #region Web Form Designer generated code
        /// <summary>
        /// The component setup runs before the base class raises Init.
        /// </summary>
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        ///		Required method for Designer support - do not modify
        ///		the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {

        }
        #endregion
    }
}
