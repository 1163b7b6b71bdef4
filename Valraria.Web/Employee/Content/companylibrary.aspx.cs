/*
 * Builds the employee company-library page: a folder tree of documents and notes, a preview pane,
 * search highlighting and a delete action. OnInit gets the current user, login string and Master
 * from the data access object and reads the string resource manager from session. If that fails,
 * the resource manager stays null, every handler returns early, and a script sends the top window
 * to the session-expired page. Page_Load checks read rights, runs Initialize to restore the search
 * hash, status manager and preview flag from session, then acts on the command that client script
 * put in hidSubmitCmd. ShowTree2 rebuilds the tree from the root folders, and BuildTree recurses
 * into expanded folders. Expanded and checked states live across requests in a
 * CompanyLibraryStatusManager held in session, and document keys are written out as a client-side
 * search array.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.Profile;
using System.Text;
using System.Web.Configuration;
using Valraria.Data;
using Valraria.Web.UI;
using Valraria.Employee.Comparers;
using Valraria.Administrator;

namespace Valraria.Employee.Content {
    /// <summary>
    /// Implements IRequiresSessionState so the page gets read-write session access, which the
    /// status manager, search hash, preview flag and splitter position all depend on.
    /// </summary>
    public class CompanyLibrary : System.Web.UI.Page, IRequiresSessionState {

        /// <summary>
        /// Profile object for the current user
        /// </summary>
        protected new DefaultProfile Profile
        {
            // Casts the context profile to DefaultProfile; the cast throws if the configured
            // profile is of another type.
            get{ return (DefaultProfile)Context.Profile;}
        }
        /// <summary>
        /// Application object used to access Apps_global class instance.
        /// </summary>
        protected new ASP.global_asax ApplicationInstance
        {
            // Casts the running application instance to the site's global application class; this
            // throws if the instance is of another type.
            get { return (ASP.global_asax)Context.ApplicationInstance; }
        }
        //Constants
        public const string FMT_TreeNodeRootFolder = "<span id='rspan_{0}'><script defer=\"defer\">renameExpander('rspan_{0}', \"{4} {2}\");</script><table " +
                                                     " cellpadding='0' cellspacing='0' style='border-width:0;'>" +
                                                     "<tr><td onclick='tvwCmpLib_NodeImgClick(\"{0}\", \"{3}\", \"0\");'>" +
                                                     "<img src='{1}' alt=''/>" +
                                                     "</td><td></td><td nowrap id='td_{0}' onclick='tvwCmpLib_NodeImgClick(\"{0}\", \"{3}\", \"0\");' " +
                                                     "style='padding-left:2px; padding-right:2px;font-weight:bold;'>{2}</td>" +
                                                     "</tr></table>";

        /// <summary>
        /// Markup for a sub-folder node. It adds a checkbox whose id is ck_ plus the key, so client
        /// script can find the checkbox, the span_ wrapper and the td_ cell by node key. The last
        /// argument to tvwCmpLib_NodeImgClick is "0" for folders and "1" for documents and notes.
        /// </summary>
        public const string FMT_TreeNodeFolder = "<span id='span_{0}'><script defer=\"defer\">renameExpander('span_{0}', \"{4} {2}\");</script></span>" +
                                                 "<table  cellpadding='0' cellspacing='0' style='border-width:0;'>" +
                                                 "<tr><td onclick='tvwCmpLib_NodeImgClick(\"{0}\", \"{3}\", \"0\");'>" +
                                                 "<img src='{1}' alt=''/>" +
                                                 "</td><td>" +
                                                 "<input type='checkbox' id='ck_{0}' onclick='tvwCmpLib_NodeCheckboxClick(\"{0}\");'/>" +
                                                 "</td><td nowrap id='td_{0}' onclick='tvwCmpLib_NodeImgClick(\"{0}\", \"{3}\", \"0\");' style='padding-left:2px; padding-right:2px'>{2}</td>" +
                                                 "</tr></table>";

        /// <summary>
        /// Markup for a document node. The name links to CompanyLibrary/DocDownload.aspx in a new
        /// window. {0} is the URL-encoded key that AddDocsToFolder supplies, so it can go straight
        /// into the query string.
        /// </summary>
        public const string FMT_TreeNodeItem = "<span id='span_{0}'><script defer=\"defer\">renameExpander('span_{0}', \"{4} {2}\");</script></span>" +
                                        "<table  cellpadding='0' cellspacing='0' style='border-width:0;'>" +
                                        "<tr><td onclick='tvwCmpLib_NodeImgClick(\"{0}\", \"{3}\", \"1\");'>" +
                                         "<img src='{1}' alt='' border='0' /></td><td>" +
                                            "<input type='checkbox' id='ck_{0}' onclick='tvwCmpLib_NodeCheckboxClick(\"{0}\");'/>" +
                                        "</td><td nowrap id='td_{0}' onclick='tvwCmpLib_NodeImgClick(\"{0}\", \"{3}\", \"1\");' style='padding-left:2px; padding-right:2px'>" +
                                            "<a "+
                                                "href='CompanyLibrary/DocDownload.aspx?key={0}' target='_blank' "+
                                                "style='color:Black;font-family:Arial;font-size:8pt;text-decoration:underline;'>{2}</a>" +
                                        "</td></tr></table>";
                                                    
        /// <summary>
        /// Markup for a note node. It matches the document template, except that the link calls the
        /// client editNote function with the key instead of downloading.
        /// </summary>
        public const string FMT_TreeNodeNoteItem = "<span id='span_{0}'><script defer=\"defer\">renameExpander('span_{0}', \"{4} {2}\");</script></span>" +
                                                "<table  cellpadding='0' cellspacing='0' style='border-width:0;'>" +
                                                "<tr><td onclick='tvwCmpLib_NodeImgClick(\"{0}\", \"{3}\", \"1\");'>" +
                                                "<img src='{1}' alt='' border='0' /></td><td>" +
                                                "<input type='checkbox' id='ck_{0}' onclick='tvwCmpLib_NodeCheckboxClick(\"{0}\");'/>" +
                                                "</td><td nowrap id='td_{0}' onclick='tvwCmpLib_NodeImgClick(\"{0}\", \"{3}\", \"1\");' style='padding-left:2px; padding-right:2px'>" +
                                                "<a href='javascript:editNote(\"{0}\");' "+
                                                    "style='color:Black;font-family:Arial;font-size:8pt;text-decoration:underline;'>{2}</a>" +
                                                "</td></tr></table>";

        /// <summary>
        /// Session key for the preview checkbox. Page_Load stores a bool here, and Initialize reads
        /// it back with Convert.ToBoolean.
        /// </summary>
        public const string SESSIONVAR_PREVIEW = "__CompanyLibrary_Preview_SessionVar_";
        /// <summary>
        /// Session key for the splitter position. Every postback saves it from hidSplitterLoc, and
        /// the first load of the page restores it there.
        /// </summary>
        public const string SESSIONVAR_SPLITTER_LOC = "__CompanyLibrary_SplitterLoc_SessionVar_";

        //Members
        private User CurrentUser;
        /// <summary>
        /// Login string passed to every Master.Create...Access call; OnInit copies it from mda.
        /// </summary>
        private string LoginString;
        private ValrariaDataAccess mda;
        private AddressBookMaster Master;

        /// <summary>
        /// Set of document keys that match the current search, kept in session under
        /// "companyLibrarySearchHash". Null means no search is active. A non-null value makes
        /// BuildTree recurse into every folder and turns off populate-on-demand in AddFolder.
        /// </summary>
        private Hashtable searchHash;
        /// <summary>
        /// Every document key added to the tree during this request, in tree order. Search hits
        /// carry the "___SELECTED" suffix. ShowTree2 writes the list into the client-side
        /// searchIndexArray, and Initialize starts a new list on each call.
        /// </summary>
        private ArrayList searchArray;
        private Valraria.Data.DocumentAccess oDocAccess;
        private Valraria.Data.CompanyLibAccess clAccess;
        /// <summary>
        /// Per-key expanded and checked state. The same instance is shared across requests through
        /// the session key "companyLibraryStatusManager".
        /// </summary>
        private CompanyLibraryStatusManager clStatusManager;
        
        /// <summary>
        /// Localized expand and collapse labels, filled by SetInterfaceStrings and passed as {4} to
        /// the node templates; they must be set before any tree is built.
        /// </summary>
        private String sExpandLocalized;
        private String sCollapseLocalized;

        /// <summary>
        /// Besides supplying strings, a null value here means OnInit failed, and handlers check it
        /// before doing any work.
        /// </summary>
        private StrResourceMgr m_StrResMgr = null;

        #region Web Form Designer generated code
        override protected void OnInit(EventArgs e)
        {
            try
            {
                mda = new ValrariaDataAccess(this);
                CurrentUser = mda.CurrentUser;
                LoginString = mda.LoginString;
                Master = mda.Master;
                // If session holds no resource manager, this field is null and Page_Load,
                // CompanyLibrary_MenuPostBack and mnuImbDelete_Click all return immediately.
                m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];

                // The delete button's click handler is attached here in code.
                mnuImbDelete.Click += new System.EventHandler(this.mnuImbDelete_Click);

                //
                // CODEGEN: This call is required by the ASP.NET Web Form Designer.
                //
                InitializeComponent();
                base.OnInit(e);
            }
            catch
            {
                // Clearing the resource manager makes every later handler in this request return
                // early, so nothing runs against half-initialized fields.
                m_StrResMgr = null;
                // Sets top.window's location so the redirect replaces the outermost window, not
                // just the frame that holds this page; on this path the method returns without
                // calling base.OnInit.
                string urlExpired = ResolveClientUrl("~/SessionExpired.aspx");
                ClientScript.RegisterClientScriptBlock(this.GetType(), "ExpiredSession",
                   "top.window.document.location.href='" + urlExpired + "'", true);
                return;
            }
        }

        /// <summary>
        ///		Required method for Designer support - do not modify
        ///		the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {

        }
        #endregion

        /// <summary>
        /// Command set by client script before a postback, such as "refresh...", "search",
        /// "ShowPreview", "HidePreview" or "clearsearch". Page_Load reads it and then clears it.
        /// </summary>
        protected HtmlInputHidden hidSubmitCmd;
        protected HtmlInputHidden hidCurrentNodeKey;
        protected HtmlInputHidden hidRootNodeKey;
        protected HtmlInputHidden hidCurrentNodeParentKey;
        protected HtmlInputHidden hidCurrentNodeType;
        /// <summary>
        /// Pipe-separated, URL-encoded keys of the checked nodes; mnuImbDelete_Click reads it.
        /// </summary>
        protected HtmlInputHidden hidSelectedNodeKeys;
        /// <summary>
        /// Pipe-separated, URL-encoded keys of the search hits, rebuilt from searchHash by
        /// SetSearchHash on every Initialize.
        /// </summary>
        protected HtmlInputHidden hidSearchedNodeKeys;
        protected HtmlInputHidden hidTreeViewWidth;
        protected HtmlInputHidden hidSplitterLoc;

        protected CustomValidator vcmError;
        protected System.Web.UI.WebControls.Label labelNew;
        protected ImageLinkButton mnuImbAddDoc;
        protected ImageLinkButton mnuImbAddNote;
        protected ImageLinkButton mnuImbAddFolder;
        protected ImageLinkButton mnuImbDelete; 
        protected ImageLinkButton mnuImbEmailDoc;
        protected ImageLinkButton mnuImbProp; 
        protected ImageLinkButton mnuImbMoveTo; 
        protected CheckBox mnuCkPreview;

        /// <summary>
        /// Handles the "search" and "clearsearch" menu ids with a case-sensitive comparison;
        /// Page_Load compares commands without regard to case. For "clearsearch" it drops the
        /// search from the field, the session and the hidden field before rebuilding, so the new
        /// tree falls back to lazy, state-driven expansion.
        /// </summary>
        private void CompanyLibrary_MenuPostBack(string menuId) {
            if (m_StrResMgr == null) {
                return;
            }

            if(menuId.CompareTo("search") == 0) {
                TreeViewControl.Nodes.Clear();
                ShowTree2();
            }
            if (menuId.CompareTo("clearsearch") == 0) {
                searchHash = null;
                Session.Remove("companyLibrarySearchHash");
                hidSearchedNodeKeys.Value = "";
                TreeViewControl.Nodes.Clear();
                ShowTree2();
            }
        }

        protected PlaceHolder WarningPanel;
        protected ScriptManager TreeViewScriptManager;
        protected TreeView TreeViewControl;
        protected UpdatePanel TreeViewUpdatePanel;
        protected HtmlGenericControl treeDiv;
        protected HtmlTableCell MainCell;

        protected System.Web.UI.WebControls.Label lblNoteText;
        protected TextBox txtNoteText;
        protected HtmlGenericControl divPreview;
        protected HtmlTableCell tdPreview;
        
        protected HtmlInputHidden DocKeyToDownload;
        protected HtmlInputHidden DocFileNameToDownload;
        
        protected HtmlInputHidden CurrentFolderKey;

        protected HtmlGenericControl lblSearchDocs;
        protected HtmlSelect SelectedDocList;
        protected HtmlInputButton DownloadBtn;
        protected HtmlGenericControl divRight;
        
        protected ValidationSummary vsmMessage;
        protected HtmlGenericControl ddCompLibSearchFilename;
        protected HtmlGenericControl ddCompLibSearchAuthor;
        protected HtmlGenericControl ddCompLibSearchCreationDate;
        protected HtmlGenericControl ddCompLibSearchLastModifiedDate;
        protected HtmlGenericControl ddCompLibClearSearch;
        protected HtmlGenericControl ddActions_Download;
        protected HtmlGenericControl ACTION_TIMETASK;
        protected HtmlInputHidden hidTimerStarted;
        protected HtmlForm CompLibraryForm;

        /// <summary>
        /// Fills menu and label text from the resource manager, so m_StrResMgr must not be null. It
        /// also sets sExpandLocalized and sCollapseLocalized, which the tree templates need, so it
        /// has to run before ShowTree2.
        /// </summary>
        void SetInterfaceStrings()
        {
            lblSearchDocs.InnerText = m_StrResMgr.GetString(-1, "GEN_SEL_DOCS"); 
            ddCompLibSearchFilename.InnerText = m_StrResMgr.GetString(-1, "MNU_CO_LIB_FILENAME") + "...";
            ddCompLibSearchAuthor.InnerText = m_StrResMgr.GetString(-1, "MNU_CO_LIB_AUTHOR") + "...";
            ddCompLibSearchCreationDate.InnerText = m_StrResMgr.GetString(-1, "MNU_CO_LIB_CREATION_DATE") + "...";
            ddCompLibSearchLastModifiedDate.InnerText = m_StrResMgr.GetString(-1, "MNU_CO_LIB_LAST_MODIFIED_DATE") + "...";
            ddCompLibClearSearch.InnerText = m_StrResMgr.GetString(-1, "GEN_CO_LIB_CLEAR_SEARCH_RESULTS");
            ddActions_Download.InnerText = m_StrResMgr.GetString(-1, "MNU_CO_LIB_DL_DOC");

            //--- time and task
            ACTION_TIMETASK.InnerText = m_StrResMgr.GetString(-1, "MNU_TIMETASK") + "...";

            sExpandLocalized = m_StrResMgr.GetString(-1, "GEN_EXPAND");
            sCollapseLocalized = m_StrResMgr.GetString(-1, "GEN_COLLAPSE");

            labelNew.Text = m_StrResMgr.GetString(-1, "GEN_CLIB_NewLabel");
            mnuImbAddDoc.Text = m_StrResMgr.GetString(-1, "GEN_CLIB_AddDocument");
            mnuImbAddNote.Text = m_StrResMgr.GetString(-1, "GEN_CLIB_AddNote");
            mnuImbAddFolder.Text = m_StrResMgr.GetString(-1, "GEN_CLIB_AddFolder");
            mnuImbEmailDoc.Text = m_StrResMgr.GetString(-1, "GEN_CLIB_EmailDocument");

            mnuImbAddDoc.ToolTip = m_StrResMgr.GetString(-1, "GEN_CLIB_AddDocument_Tooltip");
            mnuImbAddNote.ToolTip = m_StrResMgr.GetString(-1, "GEN_CLIB_AddNote_Tooltip");
            mnuImbAddFolder.ToolTip = m_StrResMgr.GetString(-1, "GEN_CLIB_AddFolder_Tooltip");
            mnuImbEmailDoc.ToolTip = m_StrResMgr.GetString(-1, "GEN_CLIB_EmailDocument_Tooltip");
            mnuImbDelete.ToolTip = m_StrResMgr.GetString(-1, "GEN_CLIB_Delete");
            mnuImbMoveTo.ToolTip = m_StrResMgr.GetString(-1, "GEN_CLIB_MoveTo");
            mnuImbProp.ToolTip = m_StrResMgr.GetString(-1, "GEN_CLIB_Properties");
            mnuCkPreview.Text = m_StrResMgr.GetString(-1, "GEN_CLIB_Preview");

            // Each pair names a client-side string and the resource key that supplies its text.
            JSStringBuilder sb = new JSStringBuilder(new string[,] {
                                {"JSS_MsgCannotSendNonChecked", "MSG_CLIB_NO_SEL_ITEM_EMAIL"},
                                {"JSS_MsgCannotSendNotSetupEmail", "MSG_CANNOT_SEND_NOT_SETUP_EMAIL"},
                                {"JSS_MsgNoMoreResultFound", "MSG_NO_MORE_RESULT_FOUND"},
                                {"JSS_MsgSelDocDownload", "MSG_SEL_DOC_DOWNLOAD"},
                                {"JSS_EmailSelDoc", "GEN_EMAIL_SEL_DOC"},
                                {"JSS_EmailSelDocs", "GEN_EMAIL_SEL_DOCS"},
                                {"JSS_MsgMultiEmailConfirm", "MSG_CLIB_MULTI_EMAIL_CONFIRM"},
                                {"JSS_MsgMultiDeleteConfirm", "MSG_CLIB_MULTI_DEL_CONFIRM"},
                                {"JSS_MsgSingleDeleteConfirm", "MSG_CLIB_SINGLE_DEL_CONFIRM"},
                                {"JSS_EmailDoc", "GEN_CL_EMAIL_DOC"},
                                {"JSS_MsgNoSelToDel", "MSG_CLIB_NO_SEL_ITEM_DEL"},
                                {"JSS_MsgNoSelToMove", "MSG_CLIB_NO_SEL_ITEM_MOVE"},
                                {"JSS_MsgNoSel4Property", "MSG_CLIB_NO_SEL_ITEM_PROP"},
                                {"JSS_MsgNoSelToEmail", "MSG_CLIB_NO_SEL_ITEM_EMAIL"}
                                });
            // Registered under a fixed key, so the script block is emitted only once per response.
            Page.ClientScript.RegisterClientScriptBlock(GetType(), "__JSSTRING_SCRIPT__", sb.GetGeneratedString(m_StrResMgr, true));

        }

        protected void Page_Load(object sender, System.EventArgs e) {

            
            if (m_StrResMgr == null) {
                return;
            }

            SetInterfaceStrings();
            
            // Without read rights, only the warning from CheckReadRights is shown; the tree is
            // never built, but the timer value below is still copied.
            if (CheckReadRights()){
                Initialize();
                if (!IsPostBack) {
                    if (Session[SESSIONVAR_SPLITTER_LOC] != null) {
                        hidSplitterLoc.Value = Session[SESSIONVAR_SPLITTER_LOC].ToString();
                    }
                    ShowTree2();
                    // Initialize has already set the checkbox from the session flag, so a preview
                    // the user turned on earlier reappears on the first load.
                    if (mnuCkPreview.Checked) ShowPreview();
                } else {
                    //-- this will be for folders
                    if (hidSubmitCmd.Value.StartsWith("refresh") || String.Compare(hidSubmitCmd.Value, "search", true)==0) {
                        // After an add, marks every ancestor of the current node as expanded so
                        // that the new item is visible. For a node C inside B inside root A, the
                        // loop sets B, then A, and stops when GetParentFolder returns null. The
                        // node's own key is not set.
                        if (hidSubmitCmd.Value.StartsWith("refreshByAdd")) {  //-- expand parents
                            string sFolderKey = Server.UrlDecode(hidCurrentNodeKey.Value);
                            Valraria.Data.CompanyLibAccess oTmpCompLibAccess = Master.CreateCompanyLibAccess(LoginString);
                            string sParentKey = oTmpCompLibAccess.GetParentFolder(sFolderKey);
                            while (sParentKey != null) {
                                clStatusManager.SetState(sParentKey, true);
                                sParentKey = oTmpCompLibAccess.GetParentFolder(sParentKey);
                            }
                        }
                        ShowTree2();
                        if (!String.IsNullOrEmpty(hidCurrentNodeKey.Value)) {
                            // Sends the current node's parent key back to the client. The key is
                            // URL-decoded first because node values are stored URL-encoded.
                            hidCurrentNodeParentKey.Value = clAccess.GetParentFolder(Server.UrlDecode(hidCurrentNodeKey.Value));
                        }
                    } else if (String.Compare(hidSubmitCmd.Value, "HidePreview", true) == 0) {
                        // Hiding the preview only records the flag and unchecks the box; the
                        // preview div is left unchanged.
                        Session[SESSIONVAR_PREVIEW] = false;
                        mnuCkPreview.Checked = false;
                    } else if (String.Compare(hidSubmitCmd.Value, "ShowPreview", true) == 0) {
                        Session[SESSIONVAR_PREVIEW] = true;
                        mnuCkPreview.Checked = true;
                        ShowPreview();
                    }
                    else if (String.Compare(hidSubmitCmd.Value, "clearsearch", true)==0) {
                        // Unlike the menu version of clear-search, this also clears the selection
                        // held in the status manager before rebuilding.
                        clStatusManager.ClearSelected();
                        hidSearchedNodeKeys.Value = "";
                        searchHash = null;
                        Session.Remove("companyLibrarySearchHash");
                        ShowTree2();
                    }

                    // Cleared so that the next postback does not repeat the command.
                    hidSubmitCmd.Value = "";
                }
                if (!IsPostBack) {
                    // Menu enablement is set only on the first load and is left alone on later
                    // postbacks. Delete is tied to the insert right, the same right
                    // mnuImbDelete_Click checks.
                    mnuImbDelete.Enabled = CurrentUser.Rights.CompanyLibraryInsert.Value;
                    
                    mnuImbAddDoc.Enabled = 
                    mnuImbAddNote.Enabled = mnuImbAddFolder.Enabled = CurrentUser.Rights.CompanyLibraryInsert.Value;
                    mnuImbMoveTo.Enabled = CurrentUser.Rights.CompanyLibraryModify.Value;
                } else {
                    // Keeps the latest splitter position in session so the next first load of the
                    // page can restore it.
                    Session[SESSIONVAR_SPLITTER_LOC] = hidSplitterLoc.Value;
                }
            }

            // Runs whether or not the user has read rights, copying the session timer flag into
            // the hidden field for client script.
            if (Session["__timerStarted"] != null) {
                //the session variable will be initialized by the
                //Valraria legacy code 
                hidTimerStarted.Value = Session["__timerStarted"] as string;
            }

        }

        /// <summary>
        /// Shows a preview of the document associated with the current
        /// tree node in a specially formatted DIV.
        /// </summary>
        private void ShowPreview() {
            // Shows the current node in the preview div. The node key is URL-decoded because
            // AddDocsToFolder URL-encodes document keys.
            Valraria.Data.CompanyLibAccess clAccess = Master.CreateCompanyLibAccess(LoginString);

            CompanyLibInfoList listItem = null;
            if (!String.IsNullOrEmpty(hidCurrentNodeKey.Value)) {
                listItem = clAccess.ReadList(Search.KEY(Server.UrlDecode(hidCurrentNodeKey.Value)));
            }
            if (listItem != null && listItem.Count > 0) {
                CompanyLibDocInfo doc = null;
                if (listItem[0].DataType != LibraryDataType.Folder) {
                    doc = clAccess.ReadDocumentInfo(listItem[0].Key);
                    // For a document, the description and OleDocType are joined with no separator
                    // and set through InnerText, so they are HTML-encoded. A note is set as HTML:
                    // newlines become <br>, and links opened with "<a " or "<A " get
                    // target="_blank".
                    if (doc.DataType != LibraryDataType.Note) {
                        String preview = String.Format("{0}{1}", doc.Description, doc.OleDocType);
                        divPreview.InnerText = preview;
                    }
                    else {
                        String notePreview = clAccess.ReadDocumentNote(listItem[0].Key);
                        divPreview.InnerHtml = notePreview.Replace("\n", "<br>").Replace("<a ", "<a target=\"_blank\" ").Replace("<A ", "<A target=\"_blank\" ");
                    }
                }
                else {
                    // Folders get a fixed message instead of a resource string.
                    String preview = "No preview available";

                    divPreview.InnerText = preview;
                }
            }else 
                divPreview.InnerText = m_StrResMgr.GetString(-1, "MSG_CMPLIB_ITEM_NOTFOUND");
        }

        /// <summary>
        /// Checks if the logged in user has rights to view the library.
        /// </summary>
        /// <returns></returns>
        private bool CheckReadRights() {
            if (CurrentUser.Rights.CompanyLibraryRead.Value) return true;
            String message = m_StrResMgr.GetString(-1, "MSG_CompanyLibReadNotAllowed");
            String warningString =
                string.Format("<center><br>{0}<br><br>", message);

            // Clears the panel first so that only one warning is ever shown.
            WarningPanel.Controls.Clear();
            WarningPanel.Controls.Add(new LiteralControl(warningString));

            return false;
        }

        /// <summary>
        /// Prepares the per-request state. SetSearchHash must run before any tree building, because
        /// BuildTree and AddFolder read searchHash. SetStatusManager must run before any state
        /// call. PopulateFolderNode calls this method again, so it has to be repeatable: each call
        /// re-reads session and starts a new searchArray.
        /// </summary>
        private void Initialize() {
            EmailAccess emailAccess = Master.CreateEmailAccess(LoginString);
            // Defines the client variable noemail when the logged-in user has no email address, so
            // client script can react before an email action.
            if (!emailAccess.IsEmailAddressDefinedForLoggedInUser())
                ClientScript.RegisterStartupScript(GetType(), "NOEMAIL", "var noemail=true;", true);

            SetSearchHash();
            Valraria.Employee.Images.SetPortalFolderName(this);
            oDocAccess = Master.CreateDocumentAccess(LoginString);
            clAccess = Master.CreateCompanyLibAccess(LoginString);
            SetStatusManager();
            SetTreeStyles();
            searchArray = new ArrayList();

            if (Session[SESSIONVAR_PREVIEW]!=null)
                mnuCkPreview.Checked = Convert.ToBoolean(Session[SESSIONVAR_PREVIEW]);
        }
        /// <summary>
        /// Sets fonts and colors for leaf, parent, root and selected nodes. Most node text is
        /// custom markup from the templates, which renders its own inline styles.
        /// </summary>
        private void SetTreeStyles() {
            TreeViewControl.LeafNodeStyle.Font.Name = "Arial";
            TreeViewControl.LeafNodeStyle.Font.Size = FontUnit.Point(8);
            TreeViewControl.LeafNodeStyle.ForeColor = Color.Black;
            TreeViewControl.LeafNodeStyle.Font.Underline = true;

            TreeViewControl.ParentNodeStyle.Font.Name = "Arial";
            TreeViewControl.ParentNodeStyle.Font.Size = FontUnit.Point(8);
            TreeViewControl.ParentNodeStyle.ForeColor = Color.Black;
            TreeViewControl.ParentNodeStyle.Font.Underline = false;

            TreeViewControl.RootNodeStyle.Font.Name = "Arial";
            TreeViewControl.RootNodeStyle.Font.Bold = true;
            TreeViewControl.RootNodeStyle.Font.Size = FontUnit.Point(9);
            TreeViewControl.RootNodeStyle.ForeColor = Color.Black;

            TreeViewControl.SelectedNodeStyle.BorderColor = Color.FromArgb(0,78,180);
            TreeViewControl.SelectedNodeStyle.BorderWidth = Unit.Pixel(1);
            TreeViewControl.SelectedNodeStyle.BackColor = Color.FromArgb(0, 78, 180);
            TreeViewControl.SelectedNodeStyle.ForeColor = Color.White;
        }
        /// <summary>
        /// A non-Hashtable value in session throws on the cast and is replaced by an empty
        /// Hashtable. That empty table is non-null, so it still counts as an active search. Keys
        /// are URL-encoded and joined with '|'; for example, the keys "a b" and "c" give "a+b|c".
        /// </summary>
        private void SetSearchHash() {
            try {
                searchHash = (Hashtable)Session["companyLibrarySearchHash"];
            } catch (Exception) {
                searchHash = new Hashtable();
            }
            // No search in session: the hidden list is emptied and the tree uses normal lazy
            // expansion.
            if (searchHash == null) {
                hidSearchedNodeKeys.Value = "";
                return;
            }
            
            hidSearchedNodeKeys.Value = "";
            foreach(string key in searchHash.Keys) {
                if (hidSearchedNodeKeys.Value == "") {
                    hidSearchedNodeKeys.Value = Server.UrlEncode(key);
                } else {
                    hidSearchedNodeKeys.Value = hidSearchedNodeKeys.Value +"|"+ Server.UrlEncode(key);
                }
            }
        }
        /// <summary>
        /// The first request creates the manager and stores it in session; later requests reuse the
        /// stored instance. ShowTree2 writes it back again after each rebuild.
        /// </summary>
        private void SetStatusManager() {
            if (Session["companyLibraryStatusManager"] == null) {
                clStatusManager = new CompanyLibraryStatusManager();
                Session["companyLibraryStatusManager"] = clStatusManager;
            } else {
                clStatusManager = (CompanyLibraryStatusManager)Session["companyLibraryStatusManager"];
            }
        }

        /// <summary>
        /// Constructs the tree by mapping the company library tree 
        /// structure onto the corresponding ASP.NET TreeView
        /// </summary>
        private void ShowTree2() {
            // Rebuilds the whole tree. ReadFolderOptionList(null) yields the root folders, and
            // each one becomes a top-level node.
            TreeViewControl.Nodes.Clear();
            
            Valraria.Data.CompanyLibAccess cl_Access = Master.CreateCompanyLibAccess(LoginString);

            //retrieve a specially generated tree of options
            OptionList rootFoldersList = clAccess.ReadFolderOptionList(null);
            ArrayList comparedOptions = SortOptionList(rootFoldersList);
            foreach (Option myRootFolder in comparedOptions) {
                CompanyLibInfoList rootFolderList = cl_Access.ReadList(Search.KEY(myRootFolder.Key));
                TreeNode rootFolderNode = null;
                // Uses the folder's name when the lookup finds it, and the localized library title
                // otherwise.
                if (rootFolderList != null && rootFolderList.Count > 0) {
                    rootFolderNode = new TreeNode(rootFolderList[0].Name.ToString(), myRootFolder.Key);
                }
                else {
                    rootFolderNode = new TreeNode(m_StrResMgr.GetString(-1,"GEN_SHORTCUT_TITLE_LIB"), myRootFolder.Key);
                }
                // With several roots, this ends up holding the key of the last one.
                hidRootNodeKey.Value = myRootFolder.Key;
                // Roots are always expanded, so they use the collapse label and an empty parent
                // key.
                rootFolderNode.Text = String.Format(FMT_TreeNodeRootFolder, myRootFolder.Key, Images.CompanyLibrary.FolderIcon, rootFolderNode.Text, "",sCollapseLocalized);

                rootFolderNode.Expanded = true;
                // SelectAction None means clicks go only to the client handlers in the template,
                // with no server-side selection.
                rootFolderNode.SelectAction = TreeNodeSelectAction.None;
                
                //Populate first level of the Root Folder
                rootFolderNode.PopulateOnDemand = false;
                TreeViewControl.Nodes.Add(rootFolderNode);
                clStatusManager.SetState(myRootFolder.Key, true);

                OptionList docListForTheFolder = clAccess.ReadDocumentOptionList(myRootFolder.Key);
                // Fills the root with sub-folders and documents, recursing as far as the stored
                // expanded state or an active search requires.
                BuildTree(rootFolderNode);
            }
            // Emits searchIndexArray after the tree controls. Each key is HTML-encoded and has '/'
            // replaced by "%2f". MoveToNextSearchResult(true) is added only when the array is not
            // empty.
            this.Controls.Add(new LiteralControl("\r\n<script defer language=\"javascript\">\n var searchIndexArray = new Array ();\r\nvar iSearch=0;\r\n"));
            //--- fill search array
            foreach (object sKey in searchArray) {
                this.Controls.Add(new LiteralControl(String.Format("searchIndexArray[iSearch++]=\"{0}\";\r\n", Server.HtmlEncode(sKey.ToString()).Replace("/", "%2f"))));
            }
            if (0<searchArray.Count) {
                this.Controls.Add(new LiteralControl("\r\nMoveToNextSearchResult(true);</script>\r\n"));
            } else {
                this.Controls.Add(new LiteralControl("</script>\r\n"));
            }
            // Stores the manager back in session so expanded states set during this build persist.
            Session["companyLibraryStatusManager"] = clStatusManager;
        }
        /// <summary>
        /// Populates the tree nodes in a lazy fashion
        /// </summary>
        protected void PopulateFolderNode(object sender, TreeNodeEventArgs e) {
            Initialize();

            if (e.Node.Expanded.HasValue) {
                bool isExpanded = e.Node.Expanded.Value;
                clStatusManager.SetState(e.Node.Value, isExpanded);
            }
            BuildTree(e.Node);
        }
        /// <summary>
        /// Remembers the expanded state of the given node.
        /// </summary>
        protected void ModifyTreeNodeState(object sender, TreeNodeEventArgs e) {
            if (e.Node.Expanded.HasValue) {
                bool isExpanded = e.Node.Expanded.Value;
                clStatusManager.SetState(e.Node.Value, isExpanded);
            }
        }
       
        /// <summary>
        /// Recursively populates TreeNodes with appropriately sorted sub-folders and documents. 
        /// </summary>
        private void BuildTree(TreeNode parentFolderNode) {
            String folderKey = parentFolderNode.Value;
            OptionList subFolderList = clAccess.ReadFolderOptionList(folderKey);
            ArrayList comparedFolders = SortOptionList(subFolderList);
            foreach (Option subFolder in comparedFolders) {
                bool isExpanded = clStatusManager.GetState(subFolder.Key);
                clStatusManager.SetState(subFolder.Key, isExpanded);

                //by default, do not populate sub-folders of the given folder
                parentFolderNode.PopulateOnDemand = false;
                //only populate sub-folders that have been set to expanded previously
                if (null != searchHash || isExpanded) {
                    BuildTree(AddFolder(parentFolderNode, subFolder, isExpanded));
                } else {
                    AddFolder(parentFolderNode, subFolder, isExpanded);
                }
            }
            PopulateFolderWithDocuments(parentFolderNode);
        }
        /// <summary>
        /// Creates and returns a TreeNode that represents the given folder
        /// </summary>
        private TreeNode AddFolder(TreeNode parentFolderNode, Option myFolder, bool bExpandedState) {
            // The Option objects are sorted according to DisplayValue,
            // so that sorting does not have to be done again.
            String subFolderName = Server.HtmlEncode(myFolder.DisplayValue);
            // The key becomes the node value without encoding, unlike document keys. The display
            // name is HTML-encoded before it goes into the template, and the tooltip uses the raw
            // display value.
            string subFolderKey = myFolder.Key;
            TreeNode subFolderNode = new TreeNode(subFolderName, subFolderKey);

            subFolderNode.Text = String.Format(FMT_TreeNodeFolder, subFolderKey, Images.CompanyLibrary.FolderIcon, subFolderName, parentFolderNode.Value, sExpandLocalized);

            // A folder loads on demand only when no search is active and it is collapsed. With a
            // search active, or when expanded, BuildTree has already filled it, so
            // populate-on-demand would load it a second time.
            subFolderNode.Expanded = bExpandedState;
            subFolderNode.ToolTip = myFolder.DisplayValue;

            //if in search mode, always populate folders
            subFolderNode.PopulateOnDemand = searchHash==null&&!bExpandedState;
            subFolderNode.SelectAction = TreeNodeSelectAction.None;

            parentFolderNode.ChildNodes.Add(subFolderNode);
            return subFolderNode;
        }
        /// <summary>
        /// Populates the given folder node with all matching documents that
        /// are directly contained in this folder.
        /// </summary>
        private void PopulateFolderWithDocuments(TreeNode folderNode) {
            // Folders with no documents are skipped; otherwise the documents are sorted and added.
            string folderkey = folderNode.Value;
            OptionList docsInFolderList = clAccess.ReadDocumentOptionList(folderkey);
            if (docsInFolderList.Count > 0) {
                ArrayList comparedDocs = SortDocumentList(docsInFolderList);
                AddDocsToFolder(folderNode, comparedDocs);
            }
        }
        /// <summary>
        /// Add the docs to the parent folder tree node.
        /// </summary>        
        private void AddDocsToFolder(TreeNode folderNode, ArrayList docFolderList) {

            // The node value is the URL-encoded key, so the ids and links in the templates carry
            // the encoded form. This is why other methods URL-decode keys that come back from
            // hidden fields.
            foreach (Option doc in docFolderList) {
                TreeNode documentNode = new TreeNode(Server.HtmlEncode(doc.DisplayValue), Server.UrlEncode(doc.Key));
                documentNode.SelectAction = TreeNodeSelectAction.Expand;
                documentNode.ImageToolTip = documentNode.Value;
                documentNode.Target = "_blank";

                // A FieldValue of "NOTE", in any case, selects the note template and icon; any
                // other value is treated as a document.
                int docType = doc.FieldValue.ToUpper() == "NOTE" ? 1 : 0;
                if (1 == docType)//note
                    documentNode.Text = String.Format(FMT_TreeNodeNoteItem, documentNode.Value, DefineDocImage(docType), documentNode.Text, folderNode.Value,sExpandLocalized);
                else //doc
                    documentNode.Text = String.Format(FMT_TreeNodeItem, documentNode.Value, DefineDocImage(docType), documentNode.Text, folderNode.Value, sExpandLocalized);


                // Every document is added to the search array, not only hits; hits are told apart
                // by a suffix.
                AddEntryToSearchArray(doc.Key);
                // A search hit is wrapped in a normal-weight span, and all its ancestors are
                // expanded so that it is visible.
                if (searchHash != null && searchHash.Contains(doc.Key)) {
                    documentNode.Text = "<span style=\"font-weight:normal\">" + documentNode.Text + "</span>";
                    ExpandAll(folderNode);
                    
                }
                folderNode.ChildNodes.Add(documentNode);
                // Stores the node's Checked value under the raw key. A newly created TreeNode is
                // unchecked, so this records false.
                clStatusManager.SetState(doc.Key, documentNode.Checked);
            }
        }
        /// <summary>
        /// Expands the given folder down to the root folder
        /// </summary>
        private void ExpandAll(TreeNode folderNode) {
            // Marks the folder and every ancestor as expanded, both on the nodes and in the
            // manager. For a hit in C inside B inside A, the nodes C, B and A are all set.
            folderNode.Expanded = true;
            clStatusManager.SetState(folderNode.Value, true);
            for (TreeNode parentNode = folderNode.Parent; parentNode != null; parentNode = parentNode.Parent) {
                clStatusManager.SetState(parentNode.Value, true);
                parentNode.Expanded = true;
            }
        }
        /// <summary>
        /// Returns a reference to the document icon that is appropriate
        /// for the given document type.
        /// </summary>
        private string DefineDocImage(int iType) {
            // Type 0 is a document and 1 is a note; any other value falls back to the document
            // icon.
            switch (iType) {
                case 0: return Valraria.Employee.Images.CompanyLibrary.DocumentIcon; //doc
                case 1: return Valraria.Employee.Images.CompanyLibrary.NoteIcon; //note
                default: return Valraria.Employee.Images.CompanyLibrary.DocumentIcon;
            }
        }
        /// <summary>
        /// Sorts folders by name.
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        private ArrayList SortOptionList(OptionList list) {
            // Copies the list into a new ArrayList before sorting, so the OptionList passed in
            // keeps its order; OptionsComparer decides the order.
            ArrayList comparedList = new ArrayList(list);
            comparedList.Sort(new OptionsComparer());
            return comparedList;
        }
        /// <summary>
        /// Sorts documents in descending order according to the value in the
        /// FieldValue property in Option
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        private ArrayList SortDocumentList(OptionList list) {
            // Sorted with OptionsComparerByFieldDisplayValueDesc; the list passed in is not
            // reordered.
            ArrayList comparedList = new ArrayList(list);
            comparedList.Sort(new OptionsComparerByFieldDisplayValueDesc());
            return comparedList;
        }
        /// <summary>
        /// Stores a folder or document key in an ArrayList keeping
        /// track of search results.
        /// </summary>
        private void AddEntryToSearchArray(string sKey) {
            // A hit gets the suffix, so "K1" becomes "K1___SELECTED"; other keys are stored
            // unchanged.
            if (searchHash != null && searchHash.Contains(sKey))
                searchArray.Add(sKey + "___SELECTED");
            else
                searchArray.Add(sKey);
        }

        protected void TreeViewControl_SelectedNodeChanged(object sender, System.EventArgs e) {
        }

        /// <summary>
        /// Deletes every checked item. It returns silently when the resource manager is missing or
        /// the user lacks the insert right.
        /// </summary>
        protected void mnuImbDelete_Click(object sender, System.EventArgs e) {
            if (m_StrResMgr == null) {
                return;
            }

            if (!CurrentUser.Rights.CompanyLibraryInsert.Value) {
                return;
            }

            try{
                CompanyLibAccess clAccess = Master.CreateCompanyLibAccess(LoginString);
                //-- delete seperately
                string[] selectedKeys = hidSelectedNodeKeys.Value.Split(new char[]{'|'}, StringSplitOptions.RemoveEmptyEntries);
                // Empty segments are dropped. Each key is URL-decoded and looked up, and keys that
                // match nothing are skipped. Folders go to DeleteFolder and everything else to
                // DeleteDocument.
                foreach (string key in selectedKeys) {
                    CompanyLibInfoList ciList = clAccess.ReadList(Search.KEY(Server.UrlDecode(key)));
                    if (ciList != null && ciList.Count > 0) {
                        if (ciList[0].DataType == LibraryDataType.Folder) {
                            clAccess.DeleteFolder(ciList[0].Key, true);
                        } else {
                            clAccess.DeleteDocument(ciList[0].Key);
                        }
                    }
                }
                // Clears the selection and rebuilds the tree so that deleted items disappear.
                hidSelectedNodeKeys.Value = "";
                ShowTree2();
            } catch (Exception ex) {
                // An exception stops the loop, so items deleted before it stay deleted. Its
                // message goes to the validator, which marks the page invalid while the validator
                // itself is hidden.
                vcmError.IsValid = false;
                vcmError.Visible = false;
                vcmError.ErrorMessage = ex.Message;
            }
        }
    }
}
