/*
 * Lists the company-library documents that match an earlier search on a mobile page, or redirects
 * when a toolbar action was chosen. Page_Load checks access and read rights and records the folder
 * key from the query string. DisplayTombstone then lets ManageActions handle any pending action,
 * and refills the document list only when ManageActions returns false. Matches come from a
 * recursive walk of the folder tree, keeping documents whose keys appear in a hashtable held in
 * session, each shown after its parent folder path. For email, selected keys go into session
 * before the redirect.
 */
namespace Valraria.Wireless.Content.CompanyLibrary {
    using System;
    using System.Collections;
    using System.Data;
    using System.Web;
    using System.Web.Caching;
    using System.Web.Configuration;
    using System.Web.Profile;
    using System.Web.UI.MobileControls;
    using System.Web.Security;
    using System.Web.SessionState;
    using Valraria.Data;
    
    
    public class SearchResults : System.Web.UI.MobileControls.MobilePage, System.Web.SessionState.IRequiresSessionState {
        
        protected System.Web.UI.MobileControls.DeviceSpecific iPhone;
        
        protected System.Web.UI.MobileControls.DeviceSpecific DeviceSpecific2;
        
        protected System.Web.UI.MobileControls.Panel SearchResultsPanel;
        
        protected System.Web.UI.MobileControls.DeviceSpecific DeviceSpecific1;
        
        protected System.Web.UI.MobileControls.Panel DocPanel;
        
        protected System.Web.UI.MobileControls.Image backLink;
        
        protected System.Web.UI.MobileControls.Image mainLink;
        
        protected System.Web.UI.MobileControls.Label lblABSpace;
        
        protected System.Web.UI.MobileControls.Image mainABLink;
        
        protected System.Web.UI.MobileControls.Label lblOppSpace;
        
        protected System.Web.UI.MobileControls.Image mainOppLink;
        
        protected System.Web.UI.MobileControls.Label lblCSCasesSpace;
        
        protected System.Web.UI.MobileControls.Image mainCSCasesLink;
        
        protected System.Web.UI.MobileControls.Image mainCalendarLink;
        
        protected System.Web.UI.MobileControls.Label lblCLibrarySpace;
        
        protected System.Web.UI.MobileControls.Image mainCLibraryLink;
        
        protected System.Web.UI.MobileControls.Label lblDashBoardsSpace;
        
        protected System.Web.UI.MobileControls.Image mainDashboardsLink;
        
        protected System.Web.UI.MobileControls.Form Form1;
        
        /// <summary>
        /// Starts as "-none-", the same value ManageActions compares the result of GetAction
        /// against to mean no action was chosen.
        /// </summary>
        private string CurrentAction = "-none-";
        
        private string LoginString;
        
        private Valraria.Data.AddressBookMaster abMaster;
        
        private Valraria.Data.DocumentAccess docAccess;
        
        private string Title;
        
        private string selectedFolderKey;
        
        private Valraria.Wireless.DetailsOutput.CompanyLibrary.CompanyLibraryDetailsOutputAssistant clDet;
        
        private Valraria.Administrator.StrResourceMgr m_StrMgr;
        
        public const bool DoNotShowEmptyRows = true;
        
        protected System.Web.Profile.DefaultProfile Profile {
            get {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        protected global::ASP.global_asax ApplicationInstance {
            get {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        /// <summary>
        /// Loads the string manager from session before DataBind, so binding expressions and later
        /// GetString calls can use it.
        /// </summary>
        private void SetInterfaceStrings() {
            this.m_StrMgr = ((Valraria.Administrator.StrResourceMgr)(Session["StringResourceManager"]));
            DataBind();
        }
        
        protected void Page_Load(object sender, System.EventArgs e) {
            // Access is checked before anything reads the session's user, manager or library data.
            SessionManagement.CheckAccess(this);
            this.SetInterfaceStrings();
            // Registers this page as the back target and drops the search page's back link.
            BackLinkManagement.Set(this, "blCLibrarySearchResultsPage");
            BackLinkManagement.Clear(this, "blCLibrarySearchPage");
            this.m_StrMgr = ((Valraria.Administrator.StrResourceMgr)(Session["StringResourceManager"]));
            // Without library read rights the user is sent to the no-rights page, and the return
            // skips all list building.
            if ((!SessionManagement.CurrentUser(this).Rights.CompanyLibraryRead.Value)) {
                UrlManagement.NoRights(this, this.m_StrMgr.GetString(-1, "GEN_CLIBRARY_VIEW"));
                return;
            }
            // Defaults to empty so the Encodable values built in ManageActions never get a null
            // key.
            this.selectedFolderKey = "";
            if ((Request.QueryString["key"] != null)) {
                this.selectedFolderKey = Request.QueryString["key"].ToString();
            }
            this.DisplayTombstone();
        }
        
        private void DisplayTombstone() {
            this.abMaster = SessionManagement.ABMaster(this);
            this.LoginString = SessionManagement.LoginString(this);
            // A document access object is made per request from the session login, and every
            // folder and document lookup below goes through it.
            this.docAccess = this.abMaster.CreateDocumentAccess(this.LoginString);
            this.clDet = new Valraria.Wireless.DetailsOutput.CompanyLibrary.CompanyLibraryDetailsOutputAssistant(this.SearchResultsPanel, this.m_StrMgr);
            // False means either no action or an email request with nothing selected; in both
            // cases the list is rebuilt. Clearing it first stops refilling from appending to items
            // the control already holds.
            if ((this.ManageActions() == false)) {
                this.clDet.DoNotShowEmptyRows = true;
                this.clDet.DisplayActions();
                ((SelectionList)(DocPanel.Content.FindControl("docList"))).Items.Clear();
                this.DisplaySearchResults();
            }
        }
        
        private bool ManageActions() {
            // The assignment inside the test keeps the action for the switch. Any action other
            // than "-none-" that has no case below still returns true, so the list is not redrawn.
            if ((this.CurrentAction = this.clDet.GetAction(this)) == "-none-") {
                return false;
            }
            switch (this.CurrentAction) {
                // Each search case clears the search page's back link and redirects with the
                // folder key and the name of the field to search on.
                case "SearchFileName":
                    BackLinkManagement.Clear(this, "blCLibrarySearchPage");
                    this.RedirectToMobilePage(UrlManagement.CLibrarySearchUrl(new Encodable(this, "key", true, this.selectedFolderKey), "filename"));
                    break;
                case "SearchAuthor":
                    BackLinkManagement.Clear(this, "blCLibrarySearchPage");
                    this.RedirectToMobilePage(UrlManagement.CLibrarySearchUrl(new Encodable(this, "key", true, this.selectedFolderKey), "author"));
                    break;
                case "SearchCreationDate":
                    BackLinkManagement.Clear(this, "blCLibrarySearchPage");
                    this.RedirectToMobilePage(UrlManagement.CLibrarySearchUrl(new Encodable(this, "key", true, this.selectedFolderKey), "creationdate"));
                    break;
                case "SearchLastModifiedDate":
                    BackLinkManagement.Clear(this, "blCLibrarySearchPage");
                    this.RedirectToMobilePage(UrlManagement.CLibrarySearchUrl(new Encodable(this, "key", true, this.selectedFolderKey), "lastmodifieddate"));
                    break;
                case "EmailDocuments":
                    // Only redirects when at least one document is selected; otherwise the error
                    // label is already set and false lets the list be redrawn.
                    if (this.GetSelectedDocKeys()) {
                        BackLinkManagement.Clear(this, "blCLibraryEmailPage");
                        this.RedirectToMobilePage(UrlManagement.CLibraryWriteEmailFromSearchResults(new Encodable(this, "folderkey", true, this.selectedFolderKey)));
                    }
                    else {
                        return false;
                    }
                    break;
            }
            return true;
        }
        
        private void DisplaySearchResults() {
            this.Title = "";
            this.clDet.DisplayTitle(this.Title);
            ((Label)(DocPanel.Content.FindControl("lblSearchResult"))).Text = this.m_StrMgr.GetString(-1, "GEN_CLIBRARY_DOC_SEARCH_RESULT");
            // Only the keys of this hashtable are used, through Contains against each document
            // key.
            Hashtable searchHash = ((Hashtable)(this.Session["__clibrary_serach_hash"]));
            // The walk starts from an empty folder key.
            this.DisplayMatchingDocuments("", searchHash);
            this.clDet.DisplayEnd();
        }
        
        /// <summary>
        /// Goes depth first. For each sorted subfolder it lists that subfolder's matching
        /// documents, then recurses into it, so a folder's matches appear before those of its
        /// descendants. Documents are fetched per subfolder, so only documents inside some
        /// subfolder of the starting key are checked.
        /// </summary>
        private void DisplayMatchingDocuments(string folderKey, Hashtable searchHash) {
            Valraria.Data.OptionList subFolderList = this.docAccess.GetSubFolderList(folderKey);
            ArrayList subFolderSortList = this.SortOptionList(subFolderList);
            foreach (Option subFolder in subFolderSortList) {
                Valraria.Data.OptionList documentList = this.docAccess.GetDocumentList(subFolder.Key);
                ArrayList documentSortList = this.SortDocumentList(documentList);
                foreach (Option document in documentSortList) {
                    if (searchHash.Contains(document.Key)) {
                        Valraria.Data.OptionList parentFolderList = new Valraria.Data.OptionList();
                        // The parent chain is looked up once for each matching document, not once
                        // for each folder.
                        parentFolderList = this.docAccess.GetParentFolderList(subFolder.Key);
                        this.DisplayDocument(document.DisplayValue, document.Key, parentFolderList);
                    }
                }
                this.DisplayMatchingDocuments(subFolder.Key, searchHash);
            }
        }
        
        /// <summary>
        /// Walks the parent list from its last entry to its first. For example, a list of "B" then
        /// "A" and a name "x.doc" gives "A / B / x.doc". The document key becomes the item value
        /// that GetSelectedDocKeys later reads.
        /// </summary>
        private void DisplayDocument(string docName, string docKey, Valraria.Data.OptionList parentFolderList) {
            string path = "";
            for (int i = (parentFolderList.Count - 1); (0 <= i); i = (i - 1)) {
                path = (path + (parentFolderList[i].DisplayValue + " / "));
            }
            SelectionList docList = ((SelectionList)(DocPanel.Content.FindControl("docList")));
            docList.Items.Add(new MobileListItem((path + docName), docKey));
        }
        
        /// <summary>
        /// Copies the options into an ArrayList so they can be sorted with the given comparer
        /// without touching the source list.
        /// </summary>
        private ArrayList SortOptionList(Valraria.Data.OptionList list) {
            ArrayList sortList = new ArrayList(list);
            sortList.Sort(new Valraria.Wireless.Comparers.OptionsComparer());
            return sortList;
        }
        
        /// <summary>
        /// Documents use a different comparer from the one used for folders.
        /// </summary>
        private ArrayList SortDocumentList(Valraria.Data.OptionList list) {
            ArrayList sortList = new ArrayList(list);
            sortList.Sort(new Valraria.Wireless.Comparers.OptionsComparerByDisplayValueDesc());
            return sortList;
        }
        
        /// <summary>
        /// Collects the values, which are document keys, of every selected list item. A non-empty
        /// set is stored in session for the email page. An empty set shows the error message and
        /// returns false.
        /// </summary>
        private bool GetSelectedDocKeys() {
            ArrayList subDocKeys = new ArrayList();
            SelectionList docList = ((SelectionList)(DocPanel.Content.FindControl("docList")));
            foreach (MobileListItem item in docList.Items) {
                if (item.Selected) {
                    subDocKeys.Add(item.Value);
                }
            }
            if ((0 < subDocKeys.Count)) {
                this.Session["__clibrary_selected_doc_keys"] = subDocKeys;
                return true;
            }
            else {
                Label errorLabel = ((Label)(DocPanel.Content.FindControl("errorLabel")));
                errorLabel.Visible = true;
                errorLabel.Text = this.m_StrMgr.GetString(-1, "MSG_NO_DOC_SELECTED");
                return false;
            }
        }
        
        /// <summary>
        /// InitializeComponent runs before base.OnInit.
        /// </summary>
        protected override void OnInit(EventArgs e) {
            this.InitializeComponent();
            base.OnInit(e);
        }
        
        private void InitializeComponent() {
        }
    }
}
