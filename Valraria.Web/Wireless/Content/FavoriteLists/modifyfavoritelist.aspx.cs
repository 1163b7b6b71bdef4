/*
 * A mobile page that adds the current item to one favorite list, or removes it from one. Page_Load
 * checks access, builds the mode, type and key values, loads localized strings and gets data
 * access objects for the session's login. On the first request it fills the "favoriteList"
 * selection with the sorted lists this user may see. OK applies the add or remove to the selected
 * list, then redirects to a parent page chosen by type. Cancel redirects the same way after
 * clearing back-link substitution.
 */
namespace Valraria.Wireless.Content.FavoriteLists {
    using System;
    using System.Web;
    using System.Web.Profile;
    using System.Web.UI.MobileControls;
    using System.Web.SessionState;
    using System.Collections;
    using Valraria.Wireless;
    using Valraria.Administrator; 
    using Valraria.Wireless.Comparers; 
    using Valraria.Data;
    using System.Text;

    public class ModifyFavoriteList : System.Web.UI.MobileControls.MobilePage, IRequiresSessionState   
    {
        protected System.Web.UI.MobileControls.DeviceSpecific iPhone; 
        protected System.Web.UI.MobileControls.DeviceSpecific DeviceSpecific1;
        protected System.Web.UI.MobileControls.Panel ModifyFavoriteListPanel;
        protected System.Web.UI.MobileControls.Command btnOk;
        protected System.Web.UI.MobileControls.Command btnCancel;
        protected System.Web.UI.MobileControls.Form Form1;
        /// <summary>
        /// Mode decides what OK does. Only ADD, in any letter case, adds; every other value,
        /// including an empty one, removes.
        /// </summary>
        private Encodable Mode;
        private Encodable Type;
        private Encodable CurrentKey; 
        private AddressBookMaster abMaster;
        private User CurrentUser;
        private UserAccess pUserAccess; 
        private FavoriteListAccess oFavoriteListAccess;
        private StrResourceMgr m_StrMgr; 

        protected DefaultProfile Profile { get { return (DefaultProfile) base.Context.Profile; } }
        protected ASP.global_asax ApplicationInstance { get { return (ASP.global_asax) base.Context.ApplicationInstance; } }

        private void SetInterfaceStrings()
        {
            // The string manager must already be in session. Mode must be created before this
            // method runs, because the branch below reads Mode.Value.
            m_StrMgr = (StrResourceMgr)Session["StringResourceManager"]; 
            interfaceStringOk = m_StrMgr.GetString(-1, "GEN_TXT_OK");
            interfaceStringCancel = m_StrMgr.GetString(-1, "GEN_TXT_CANCEL");
            interfaceStringFavoriteList = m_StrMgr.GetString(-1, "GEN_TXT_FAVORITE_LIST");

            if(Mode.Value.ToUpper() == "ADD")
            {
                interfaceStringAddRemoveEntries = m_StrMgr.GetString(-1, "GEN_FAVORITE_LIST_ADD_ENTRIES"); 
            }
            else
            {
                interfaceStringAddRemoveEntries = m_StrMgr.GetString(-1, "GEN_FAVORITE_LIST_REMOVE_ENTRIES"); 
            }

            // Binding runs only after all four strings are set, so bound controls get the
            // localized text rather than the empty defaults.
            this.DataBind(); 
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Access is checked before any session-based object is read below.
            SessionManagement.CheckAccess(this);

            //update back link 
            BackLinkManagement.Set(this, "blCalApptsAbEntry");

            Mode = new Encodable(this, "mode");
            Type = new Encodable(this, "type");
            CurrentKey = new Encodable(this, "key"); 
            // This call must come after Mode is created, since SetInterfaceStrings reads it.
            SetInterfaceStrings(); 
            String sLogin = SessionManagement.LoginString(this);
            abMaster = SessionManagement.ABMaster(this);
            CurrentUser = SessionManagement.CurrentUser(this);
            pUserAccess = abMaster.CreateUserAccess(sLogin);
            oFavoriteListAccess = abMaster.CreateFavoriteListAccess(sLogin);

            // The list is filled only on the first request. On postback the existing items stay,
            // so btnOk_OnClick reads the selection the user made.
            if(!IsPostBack)
            {
                PopulateFavoriteList(); 
            }
        }


        //<summary>
        //Populate Favorite List
        //</summary>
        private void PopulateFavoriteList()
        {
            // ArrayU holds the keys that count as this user's own: the user key plus every group
            // key. For example, a user U1 in groups G1 and G2 gives [U1, G1, G2].
            ArrayList ArrayU = new ArrayList();
            ArrayU.Add(CurrentUser.Key);
            GroupList Groups = this.pUserAccess.ReadGroupList(CurrentUser);
            foreach (Group group in Groups)
            {
                ArrayU.Add(group.Key);
            }
            // The type value is the only filter passed to the read. Visibility is decided
            // afterwards, per list, in the loop below.
            FavoriteListList favoriteList = oFavoriteListAccess.ReadList(Search.KEY(Type.Value));

            // The control is cleared and refilled after sorting, so the display order follows
            // FavoriteListComparer.
            favoriteList = SortFavoriteListList(favoriteList);
            ((SelectionList)(this.ModifyFavoriteListPanel.Content.FindControl("favoriteList"))).Items.Clear();
            ((SelectionList)(this.ModifyFavoriteListPanel.Content.FindControl("favoriteList"))).SelectedIndex = 0; 

            foreach (FavoriteList List in favoriteList)
            {
                // A list is shown if the user may modify other users' private entries, if its
                // owner is in ArrayU, or if its owner is empty. With ArrayU = [U1, G1, G2], a list
                // owned by G2 appears. A list owned by U7 appears only with that right.
                bool bCanSee = (CurrentUser.Rights.AllowModifyOtherUsersPrivateEntries.Value || 
                    ArrayU.Contains(List.Owner.Value) || List.Owner.Value == "");
                if(bCanSee)
                {
                    ((SelectionList)(this.ModifyFavoriteListPanel.Content.FindControl("favoriteList"))).Items.Add(new MobileListItem(List.DisplayName, List.Key));                    
                }
            }
        }


        //<summary>
        //Sorting of the Favorite Lists based on the FavoriteListComparer class
        //</summary>
        private FavoriteListList SortFavoriteListList(FavoriteListList fList)
        {
            // The lists are copied into an ArrayList so the comparer sort works on the copy; fList
            // keeps its order. A new FavoriteListList is then built in sorted order.
            ArrayList ListTmp = new ArrayList(fList);
            ListTmp.Sort(new FavoriteListComparer()); 
            FavoriteListList RData = new FavoriteListList();
            for(int i = 0; i < ListTmp.Count; i++)
            {
                RData.Add((FavoriteList)ListTmp[i]); 
            }
            return RData;
        }


        /// <summary>
        /// OK handler. It changes data only when an item is selected, and it leaves the page only
        /// if the change did not throw.
        /// </summary>
        protected void btnOk_OnClick(object sender, EventArgs e)
        {
            if(Mode.Value.ToUpper() == "ADD")
            {
                // With no selection nothing is changed, but the redirect below still happens.
                if( ((SelectionList)(this.ModifyFavoriteListPanel.Content.FindControl("favoriteList"))).SelectedIndex > -1)
                {
                    string sFavListKey = ((SelectionList)(this.ModifyFavoriteListPanel.Content.FindControl("favoriteList"))).Selection.Value;
                    ArrayList array = new ArrayList();
                    // Only the current item's key is sent, as a one-element list.
                    array.Add(CurrentKey.Value); 
                    try
                    {
                        this.oFavoriteListAccess.AddEntriesToFavoriteList(sFavListKey, array); 
                    }
                    catch(Exception ex)
                    {
                        ((Label)(this.ModifyFavoriteListPanel.Content.FindControl("errorLabel"))).Text = m_StrMgr.GetString(-1, "MSG_EXP_FAV_LIST_UNABLE_TO_ADD") + ex.ToString();  
                        // Returning skips the redirect, so the page re-renders and shows the error
                        // text together with the exception details.
                        return; 
                    }
                }
            }
            else
            {
                if( ((SelectionList)(this.ModifyFavoriteListPanel.Content.FindControl("favoriteList"))).SelectedIndex > -1)
                {
                    string sFavListKey = ((SelectionList)(this.ModifyFavoriteListPanel.Content.FindControl("favoriteList"))).Selection.Value;
                    ArrayList array = new ArrayList();
                    array.Add(CurrentKey.Value); 
                    try
                    {
                        this.oFavoriteListAccess.RemoveEntriesFromFavoriteList(sFavListKey, array); 
                    }
                    catch(Exception ex)
                    {
                        ((Label)(this.ModifyFavoriteListPanel.Content.FindControl("errorLabel"))).Text = m_StrMgr.GetString(-1, "MSG_EXP_FAV_LIST_UNABLE_TO_REMOVE") + ex.ToString();  
                        return; 
                    }
                }
            }

            // The type is compared with the Key of new AbEntry, CSCase and Opportunity instances.
            // A type that matches none of them gives no redirect, and the page simply re-renders.
            if(Type.Value == new AbEntry().Key)
            {
                RedirectToMobilePage(UrlManagement.ModifyABookFavoriteListParentUrl(CurrentKey));
            }
            else if(Type.Value == new CSCase().Key)
            {
                RedirectToMobilePage(UrlManagement.ModifyCSCaseFavoriteListParentUrl(CurrentKey));
            }
            else if(Type.Value == new Opportunity().Key)
            {
                RedirectToMobilePage(UrlManagement.ModifyOppFavoriteListParentUrl(CurrentKey));
            }
        }

        protected void btnCancel_OnClick(object sender, EventArgs e)
        {
            // Back-link substitution is cleared only on cancel; OK leaves it as it is.
            BackLinkManagement.ClearSubst(this);

            if(Type.Value == new AbEntry().Key)
            {
                RedirectToMobilePage(UrlManagement.ModifyABookFavoriteListParentUrl(CurrentKey));
            }
            else if(Type.Value == new CSCase().Key)
            {
                RedirectToMobilePage(UrlManagement.ModifyCSCaseFavoriteListParentUrl(CurrentKey));
            }
            else if(Type.Value == new Opportunity().Key)
            {
                RedirectToMobilePage(UrlManagement.ModifyOppFavoriteListParentUrl(CurrentKey));
            }
        }

        /// <summary>
        /// These strings stay empty until SetInterfaceStrings sets them during Page_Load.
        /// </summary>
        protected string interfaceStringOk = ""; 
        protected string interfaceStringCancel = ""; 
        protected string interfaceStringFavoriteList = ""; 
        protected string interfaceStringAddRemoveEntries = "";

        #region Web Form Designer generated code
        override protected void OnInit(EventArgs e)
        {
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            InitializeComponent();
            base.OnInit(e);
        }
        
        //<summary>
        //  Required method for Designer support - do not modify
        //  the contents of this method with the code editor.
        //</summary>
        private void InitializeComponent()
        {    
        }
        #endregion
    }
}
