/*
 * Lists, adds, edits and downloads the documents attached to an address book or contact entry, a
 * case, an opportunity or a campaign, as one tab inside a tabbed dialog. The dialog drives the
 * control through RefreshContent and DoAction, and both call GlobalSetup first. GlobalSetup
 * resolves the parent dialog, the current entry, the user's rights and the data access objects
 * once per request. View mode binds the grid to a DocsGridDataProvider. Edit mode loads or creates
 * a Document and fills the form, which SaveDocument later validates and writes back. SelectedKey,
 * CurrentDoc and ErrorMode carry state between these steps, and the session key
 * DOCS_LAST_SELECTED_KEY remembers the last document opened or inserted.
 */
namespace Valraria.Employee.Dialogs.TabbedDialogs.Tabs
{
    using System;
    using System.Configuration;
    using System.Data;
    using System.IO;
    using System.Linq;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;

    using Valraria.Administrator;
    using Valraria.Data;
    using Valraria.Employee.StaticClasses;
    using Valraria.Portal.Shared;
    using Valraria.Web;
    using Valraria.Web.UI;
    using Valraria.Web.UI.ActionsFooter;
    using Valraria.Web.UI.MaxGrid;
    using Karamasoft.WebControls.UltimateSpell;

    /// <summary>
    /// the documents tab correspond a address book entry
    /// </summary>
    public class ABDocuments : MaxContentControl
    {
        #region Fields

        // more dim properties to distinct viewmode and editmode smoothly
        private const MaxTabbedDialogMode MyViewMode = MaxTabbedDialogMode.View;

        /// <summary>
        /// hidden field to hold data that has been posted
        /// </summary>
        private const string HiddenFieldForSorting = "docSortExpr";

        /// <summary>
        /// documents key session var
        /// </summary>
        private const string DOCS_LAST_SELECTED_KEY = "docs_LAST_SELECTED_KEY";

        /// <summary>
        /// Server controls declared in the matching markup. ASP.NET assigns them by ID, so renaming
        /// a field without renaming the control in the markup leaves it null.
        /// </summary>
        protected MaxGrid2 docsGrid;
        protected View panelView;
        protected Label docLabel;
        protected TableCell tcNameAndDescription;
        protected TableCell tcName;
        protected TextBox docName;
        protected TableCell tcCategory;
        protected DropDownList docCategory;
        protected TableCell tcDescription;
        protected TextBox docDesc;
        protected Table Table2;
        protected TableCell tcProperties;
        protected TableCell tcDate;
        protected MaxDatePicker docDate;
        protected TableCell tcTime;
        protected TextBox docTime;
        protected Table Table3;
        protected TableCell tcDetails;
        protected TableCell tcOwner;
        protected DropDownList docOwner;
        protected TableCell tcCreator;
        protected TextBox docCreator;
        protected Table detailSection;
        protected Label UploadReplaceLabel;
        protected TableCell tcName1;
        protected FileUpload fileAttachment;
        protected TableCell tcUploadLimit;
        protected Table Table5;
        protected TableCell tcName2;
        protected Label NoteLabel;
        protected Table Table6;
        protected Button btnDownload;
        protected Button btnSave;
        protected Button btnCancel;
        protected Table Table1;
        protected View panelEdit;
        protected MultiView DocsMultiView;
        protected HtmlGenericControl winTabContent;

        /// <summary>
        /// Taken from the session in OnInit. Every visible label, button text and alert in this
        /// control comes from it through GetString(-1, key), so it must be set before Page_Load
        /// runs.
        /// </summary>
        private StrResourceMgr m_StrResMgr;

        /// <summary>
        /// document data access
        /// </summary>
        private DocumentAccess docAccess;

        /// <summary>
        /// user data access
        /// </summary>
        private UserAccess userAccess;

        /// <summary>
        /// Used only to resolve display names of group owners in GetFullNameByKey.
        /// </summary>
        private GroupAccess groupAccess;
        /// <summary>
        /// Copied from the tab dialog in GlobalSetup. All rights checks in this control read from
        /// it.
        /// </summary>
        private User CurrentUser;
        /// <summary>
        /// The record whose documents are listed. GlobalSetup sets it only for address book,
        /// contact, my-address-book, case, opportunity and campaign keys. For any other type it
        /// stays null, and ToAddMode, SaveDocument and DisplayInEditMode read its Key.
        /// </summary>
        private MxObject CurrentEntry;

        /// <summary>
        /// CurrentDoc named for s the document holding datae
        /// </summary>
        private Document CurrentDoc;

        /// <summary>
        /// ErrorMode = 1 with Edit Mode set DoAction into Edit Mode after error happened in previous DoAction
        /// </summary>
        private int ErrorMode;

        /// <summary>
        /// SortExpression description this sign how to sort the current Document Grid
        /// </summary>
        private string SortExpression;

        /// <summary>
        /// indicate whether this properties has been set 
        /// </summary>
        private bool GlobalSetupIsDone;

        #endregion

        #region Properties do Not WILL BE DELETED
        /// <summary>
        /// Gets Profile
        /// </summary>
        protected System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                // Casts the context profile to the default profile type that the site's profile
                // configuration generates.
                return (System.Web.Profile.DefaultProfile)this.Context.Profile;
            }
        }

        /// <summary>
        /// Gets ApplicationInstance
        /// </summary>
        protected ASP.global_asax ApplicationInstance
        {
            get
            {
                // Casts the running application object to the class generated from the site's
                // global.asax.
                return (ASP.global_asax)this.Context.ApplicationInstance;
            }
        }

        #endregion Properties do Not WILL BE DELETED

        #region Set Interface Strings
        /// <summary>
        /// set the interface labels display on page.
        /// </summary>
        private void SetInterfaceStrings()
        {
            // Table 2                
            this.tcName.Text = this.m_StrResMgr.GetString(-1, "GEN_ABOOK_NAME");
            this.tcCategory.Text = this.m_StrResMgr.GetString(-1, "GEN_ABOOK_CATEGORY");
            this.tcDescription.Text = this.m_StrResMgr.GetString(-1, "GEN_ABOOK_DESCRIPTION");

            // Table 3
            this.tcDate.Text = this.m_StrResMgr.GetString(-1, "GEN_ABOOK_DATE");
            this.tcTime.Text = this.m_StrResMgr.GetString(-1, "GEN_ABOOK_TIME");
            this.tcOwner.Text = this.m_StrResMgr.GetString(-1, "GEN_ABOOK_OWNER");
            this.tcCreator.Text = this.m_StrResMgr.GetString(-1, "GEN_ABOOK_CREATOR");

            // Table 4
            this.tcNameAndDescription.Text = this.m_StrResMgr.GetString(-1, "GEN_DOC_NAME_DESCRIPTION");
            this.tcProperties.Text = this.m_StrResMgr.GetString(-1, "GEN_DOC_PROPERTIES");
            this.tcDetails.Text = this.m_StrResMgr.GetString(-1, "GEN_DOC_DETAILS");
            this.UploadReplaceLabel.Text = this.m_StrResMgr.GetString(-1, "GEN_DOC_UPLOAD");
            this.tcUploadLimit.Text = this.m_StrResMgr.GetString(-1, "MSG_DOC_SIZE_LIMITATION");
            this.NoteLabel.Text = this.m_StrResMgr.GetString(-1, "MSG_DOC_REPLACE");

            // Table5
            this.tcName1.Text = this.m_StrResMgr.GetString(-1, "GEN_ABOOK_NAME");
            // tcName1 and tcName2 reuse the same name resource as tcName, so all three name labels
            // always read the same.
            this.tcName2.Text = this.m_StrResMgr.GetString(-1, "GEN_ABOOK_NAME");
        }
        #endregion

        #region Properties

        /// <summary>
        /// Seconds of the logged-in user's current time, kept in ViewState so they survive the
        /// postback. The time box shows only hours and minutes, so SaveDocument adds these seconds
        /// back. For example, a user time of 14:05:37 shows as 14:05, stores 37 here, and is saved
        /// as 14:05:37.
        /// </summary>
        private int hidSeconds
        {
            get 
            {
                // On the first request nothing is stored yet, so the property reads as 0 and no
                // seconds are added.
                if (this.ViewState["hidSecond"] == null)
                {
                    return 0;
                }
                return (int)this.ViewState["hidSecond"];
            }

            set 
            {
                this.ViewState["hidSecond"] = value;
            }
        }

        #endregion

        #region Dialog Events
        /// <summary>
        /// Initializes the Load event handler for the page
        /// </summary>
        /// <param name="sender">object that sent event</param>
        /// <param name="e">arguments associated with the event</param>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Written straight into the response ahead of the page markup, so client scripts can
            // find the date picker through the global DocDate.
            this.Response.Write(" <script type=\"text/javascript\">var DocDate=\"" + this.docDate.ClientID + "\";\t</script>");
            this.Response.Write(SessionVars.ClientIDDeclaration(this.docDesc));

            // Reads back the hidden field that DisplayInEditMode registers, so the grid's sort
            // expression survives a round trip through the edit form.
            if (this.Page.Request[HiddenFieldForSorting] != "")
            {
                this.SortExpression = Convert.ToString(this.Page.Request[HiddenFieldForSorting]);
            }
            else
            {
                this.SortExpression = string.Empty;
            }

            // Each row pairs a JavaScript variable name with a resource key. JSStringBuilder turns
            // the table into a script block that declares these variables with the localized
            // confirmation texts that the client delete code uses.
            string[,] strings = new string[3, 2] {                                
                                    { "JSS_MsgConfirmDelDoc" , "MSG_CONFIRM_DELETE_DOCUMENT"}, 
                                    { "JSS_MsgConfirmDelDocs" , "MSG_CONFIRM_DELETE_DOCUMENTS"}, 
                                    { "JSS_MsgDelEntrySelNone" , "GEN_ABOOK_DEL_DOC"}};

            JSStringBuilder jssb = new JSStringBuilder(strings);
            // Registered under a fixed key per control type, so the block is emitted only once
            // even if Page_Load runs for several instances.
            this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "__JSSTRING_SCRIPT__", jssb.GetGeneratedString(this.m_StrResMgr, true));

            this.SetInterfaceStrings();

            // The grid or form is built only on the first load. Postbacks rely on DoAction, or on
            // a later RefreshContent call from the dialog, to set the view.
            if (!this.IsPostBack)
            {
                this.RefreshContent();
            }

            // The footer's delete button runs the client function deleteCurrentRows and returns
            // false, so clicking it does not submit the form by itself.
            this.TabDialog.SetDeleteButtonOnClick("deleteCurrentRows(); return false;");

            this.btnDownload.Text = this.m_StrResMgr.GetString(-1, "GEN_DIALOG_DOWNLOAD");
            this.btnSave.Text = this.m_StrResMgr.GetString(-1, "GEN_DIALOG_SAVE");
            this.btnCancel.Text = this.m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");

            // Hide the EditView/ViewView toggle button. The Documents Pane's editor view is inline so
            // no need for this button. Note that calling HideActionsFooter() on every Page_Load is OK.
            this.TabDialog.HideActionsFooter();

            // Declare JS variable regarding using rights
            string rightsScript = "var rightsData = {{ docInsert:{0}, docDelete: {1}, docRead: {2} }};";

            // The doubled braces in the template are Format escapes for literal braces. Each bool
            // right becomes "True" or "False" and is lower-cased into a JavaScript literal. For
            // example, insert and read allowed but delete denied gives "var rightsData = {
            // docInsert:true, docDelete: false, docRead: true };".
            rightsScript = string.Format(
                rightsScript, 
                this.TabDialog.CurrentUser.Rights.DocumentInsert.Value.ToString().ToLower(), 
                this.TabDialog.CurrentUser.Rights.DocumentDelete.Value.ToString().ToLower(), 
                this.TabDialog.CurrentUser.Rights.DocumentRead.Value.ToString().ToLower());

            // The last argument asks ASP.NET to wrap the text in script tags itself.
            this.Page.ClientScript.RegisterClientScriptBlock(this.Page.GetType(), "rightsData", rightsScript, true);
        }

        #endregion

        /// <summary>
        /// Download
        /// </summary>
        private void Download()
        {
            try
            {
                // Resolves which document to download. It uses SelectedKey, or the key last stored
                // in the session when SelectedKey is empty. If the session holds no key, the
                // ToString call throws and the general catch below ends the download without a
                // message.
                if (this.CurrentDoc == null)
                {
                    // rescue selected key if it is null or empty 
                    if (this.SelectedKey == null || string.Empty == this.SelectedKey)
                    {
                        this.SelectedKey = this.Session[DOCS_LAST_SELECTED_KEY].ToString();
                    }

                    // Only the first match of the key search is used. With no match CurrentDoc
                    // stays null, the Type read below throws, and again the general catch ends the
                    // call.
                    DocumentList docList = this.docAccess.ReadList(Search.KEY(this.SelectedKey));
                    if (0 < docList.Count)
                    {
                        this.CurrentDoc = docList[0];
                    }
                }

                // Code in the page to download to browse
                string portalAppPath = this.Request.PhysicalApplicationPath;

                // Stored once per session and not read in this control.
                if (this.Session["applicationPath"] == null)
                {
                    this.Session["applicationPath"] = portalAppPath;
                }

                // Each session gets its own folder, "Temp\<SessionID>\", under the site's physical
                // root. It is created on the first download and its relative path is kept in the
                // session, so later downloads reuse it.
                if (this.Session["TempFolder"] == null)
                {
                    // Create a temporary sub-directory where the data can be downloaded in a secure space
                    DirectoryInfo di = new DirectoryInfo(portalAppPath);
                    string dirName = "Temp\\" + this.Session.SessionID + "\\";
                    di.CreateSubdirectory(dirName);

                    // record this temporary folder to session
                    this.Session["TempFolder"] = dirName;
                }

                // This is an Email ... Created in code
                string attachmentFolder = string.Empty;
                // Holds the length of the extra subfolder name so that the file name can be cut
                // out of the path returned by Download further below.
                int attachmentLength = 0;    // attachmentFolderLength - to help later

                // Documents of type 3 each get a fresh subfolder named by
                // ImapUtility.GetNewMessageId inside the session folder, and are later opened
                // through the email view page instead of the file download page.
                if (3 == this.CurrentDoc.Type.Value)
                {
                    // this will be a subdirectory too
                    attachmentFolder = ImapUtility.GetNewMessageId() + "\\";
                    attachmentLength = attachmentFolder.Length;

                    DirectoryInfo di = new DirectoryInfo(portalAppPath + this.Session["TempFolder"]);
                    di.CreateSubdirectory(attachmentFolder);
                }

                // Download
                string url =
                    this.docAccess.Download(this.CurrentDoc.Key, portalAppPath + this.Session["TempFolder"] + attachmentFolder);

                // Convert fully path to local temp path, 
                // Path to open below
                int begPos = portalAppPath.Length + this.Session["TempFolder"].ToString().Length + attachmentLength;
                // Download returns the full local path of the written file. Skipping the known
                // prefix leaves the bare file name. For example, app path "C:\site\" (8
                // characters) plus "Temp\abc\" (9) gives begPos 17, so
                // "C:\site\Temp\abc\report.pdf" yields "report.pdf".
                int length = url.Length; 
                // Server.UrlEncode turns spaces into "+" and escapes other reserved characters, so
                // a name like "my file.pdf" becomes "my+file.pdf".
                string pureFileName = this.Server.UrlEncode(url.Substring(begPos, length - begPos));
                
                // encode ' into \'
                if (pureFileName.Contains("'"))
                {
                    // The name ends up inside a single-quoted JavaScript string in the startup
                    // script, so any apostrophe is backslash-escaped to keep that string intact.
                    pureFileName = pureFileName.Replace("'", "\\'");
                }

                // For type 3 the path stays relative to the site: "/Temp/<SessionID>/<message
                // folder>/<name>", with backslashes turned into slashes and each "+" from the
                // encoding replaced by "&plus;". The email view page receives it as dataPath,
                // together with the entry key as parentKey, in a 740 by 580 window.
                if (3 == this.CurrentDoc.Type.Value)
                {
                    // The email viewer page takes care of adding the portal root name in
                    // the ifame it includes. But we still need to supply the temp segments.
                    pureFileName = "/Temp/" + this.Session.SessionID + "/" + attachmentFolder.Replace("\\", "/") + pureFileName.Replace("+", "&plus;");

                    // open new window to display
                    this.Page.RegisterStartupScript(string.Empty, SessionVars.ScriptEnclose("var dwin = top.window.open('../Email/View.aspx?dataPath=" + pureFileName + "&parentKey=" + this.CurrentEntry.Key + "', '_blank', 'width=740,height=580,resizable=1,status=1'); if (dwin != null) dwin.focus();"));
                }
                else
                {
                    // application path    + temp            +session id+ pure file name
                    pureFileName = this.Session["PortalRootName"].ToString() + "/Temp/" + this.Session.SessionID + "/" + pureFileName;

                    // Other documents go through the site's DownloadFile page. With portal root R
                    // and session S, report.pdf gives
                    // "<app>/Content/DownloadFile.aspx?file=R/Temp/S/report.pdf&force=yes", opened
                    // in the window named docwindow, so repeated downloads reuse that window.
                    string downloadUrl = this.Request.ApplicationPath + "/Content/DownloadFile.aspx";

                    downloadUrl = string.Format("{0}?file={1}&force=yes", downloadUrl, pureFileName);

                    // open new window to display
                    this.Page.RegisterStartupScript(string.Empty, SessionVars.ScriptEnclose("var dwin = top.window.open('" + downloadUrl + "', 'docwindow'); if (dwin != null) dwin.focus();"));
                }
            }
            catch (MxSupportedDocumentTypeException)
            {
                // Document types that the data layer refuses, and linked documents, each get their
                // own localized alert instead of a download.
                SessionVars.Alert(this.Page, this.m_StrResMgr.GetString(-1, "MSG_ErrorDocumentDownload"));
            }
            catch (MxLinkedDocumentException)
            {
                SessionVars.Alert(this.Page, this.m_StrResMgr.GetString(-1, "MSG_ErrorLinkedDocumentDownload"));
            }
            catch (Exception)
            {
                // Exception caught
            }
        }

        /// <summary>
        /// initialize doc tab page one time
        /// </summary>
        private void GlobalSetup()
        {
            // DoAction resets the flag after Update and after an empty-key Download, so the next
            // RefreshContent in the same request runs the setup again with the changed dialog
            // mode.
            if (this.GlobalSetupIsDone)
            {
                // Exit this sub if it has already been run
                return;
            }

            this.GlobalSetupIsDone = true;
            // The tab dialog is found exactly three levels up the control tree. If the markup
            // nesting changes, this cast fails and nothing on the tab works.
            this.TabDialog = (MaxTabbedDialog)this.Parent.Parent.Parent;

            // In case Documents tab is the default active tab, the mode will be undefined when
            // the control loads, so set it explicitly to View
            if (this.TabDialog.Mode == MaxTabbedDialogMode.Undefined)
            {
                // When this tab is the dialog's default tab, the mode is still Undefined here, so
                // it is forced to View to make RefreshContent show the grid.
                this.TabDialog.Mode = MaxTabbedDialogMode.View;
            }

            // styles for CRM tab or normal tab
            string tabContentClass = "windowTabContentFull";
            // The entry's object type decides which dialog subclass to cast to in order to reach
            // CurrentEntry. Address book, contact and my-address-book entries also get the
            // narrower "windowTabContent" style, while every other type keeps
            // "windowTabContentFull".
            if (ObjectType.GetObjectType(this.TabDialog.CurrentEntryKey) == MxTypeObject.AbEntry 
                || ObjectType.GetObjectType(this.TabDialog.CurrentEntryKey) == MxTypeObject.ContactEntry
                || ObjectType.GetObjectType(this.TabDialog.CurrentEntryKey) == MxTypeObject.MyAbEntry)
            {
                this.CurrentEntry = ((MaxTabbedAbDialog)this.TabDialog).CurrentEntry;
                tabContentClass = "windowTabContent";
            }
            else if (ObjectType.GetObjectType(this.TabDialog.CurrentEntryKey) == MxTypeObject.Case)
            {
                this.CurrentEntry = ((MaxTabbedCaseDialog)this.TabDialog).CurrentEntry;
            }
            else if (ObjectType.GetObjectType(this.TabDialog.CurrentEntryKey) == MxTypeObject.Opp)
            {
                this.CurrentEntry = ((MaxTabbedOpportunityDialog)this.TabDialog).CurrentEntry;
            }
            else if (ObjectType.GetObjectType(this.TabDialog.CurrentEntryKey) == MxTypeObject.Campaign)
            {
                this.CurrentEntry = ((MaxTabbedCampaignDialog)this.TabDialog).CurrentEntry;
            }

            this.winTabContent.Attributes.Add("class", tabContentClass);
 
            // Rights for the footer buttons and for edit mode are read from this user.
            this.CurrentUser = this.TabDialog.CurrentUser;

            // Assign specialized OnClick for Dialog's Footer Buttons
            this.TabDialog.ClearAddButtonOnClick();
            // Removes any client-side handlers that other tabs set on the shared Add and Edit
            // footer buttons.
            this.TabDialog.ClearEditButtonOnClick();

            // The Add and Delete footer buttons follow the insert and delete rights, and are set
            // again every time setup runs because the footer is shared between tabs.
            if (!this.CurrentUser.Rights.DocumentInsert.Value)
            {
                this.TabDialog.DisableAddButton();
            }
            else
            {
                this.TabDialog.EnableAddButton();
            }

            if (!this.CurrentUser.Rights.DocumentDelete.Value)
            {
                this.TabDialog.DisableDeleteButton();
            }
            else
            {
                this.TabDialog.EnableDeleteButton();
            }

            // All document, user and group reads in this control go through these access objects,
            // built from the dialog's login string. Every path sets them up by calling GlobalSetup
            // first, except DoAction with Copy.
            this.docAccess = this.TabDialog.Master.CreateDocumentAccess(this.TabDialog.LoginString);
            this.userAccess = this.TabDialog.Master.CreateUserAccess(this.TabDialog.LoginString);
            this.groupAccess = this.TabDialog.Master.CreateGroupAccess(this.TabDialog.LoginString);
        }

        /// <summary>
        /// ToAddMode
        /// </summary>
        private void ToAddMode() 
        {
            // An empty SelectedKey is what DisplayInEditMode and SaveDocument use to tell a new
            // document from an existing one.
            this.SelectedKey = string.Empty;
            // The new document is tied to the current entry's key. SetFieldLabels reads the
            // address book key from the session, and that read throws if the key is absent.
            this.CurrentDoc = new Document(this.CurrentEntry.Key);
            this.CurrentDoc.SetFieldLabels(this.Session["CurrentAddressBookKey"].ToString());

            this.TabDialog.Mode = MaxTabbedDialogMode.Edit;

            this.docLabel.Text = this.m_StrResMgr.GetString(-1, "GEN_AB_DOC_ADD_DOC");
            this.UploadReplaceLabel.Text = this.m_StrResMgr.GetString(-1, "GEN_AB_DOC_UPLOAD_FILE");
            // Hides the note about replacing the stored file, since a new document has nothing to
            // replace.
            this.NoteLabel.Visible = false;

            this.DocsMultiView.SetActiveView(this.panelEdit);
            this.OnContentUpdate();

            this.btnDownload.Visible = false;
            this.TabDialog.DisableDownloadButton();
            // Hide the EditView/ViewView Go-back toggle button (not applicable in editing mode)
            this.TabDialog.HideActionsFooter();

            // Because SelectedKey is now empty, DisplayInEditMode builds its own default document,
            // named "untitled" and stamped with the user's current time.
            this.DisplayInEditMode();
        }


        /// <summary>
        /// implement RefreshContent 
        /// </summary>
        public override void RefreshContent()
        {
            this.GlobalSetup();

            // The dialog mode alone chooses the panel: View shows the grid, and any other mode
            // shows the edit form for SelectedKey.
            if (this.TabDialog.Mode == MaxTabbedDialogMode.View)
            {
                this.DocsMultiView.SetActiveView(this.panelView);
                this.DisplayInViewMode();
            } 
            else 
            {
                this.DocsMultiView.SetActiveView(this.panelEdit);
                this.DisplayInEditMode();
            }
        }

        /// <summary>
        /// add a new document
        /// </summary>
        /// <returns>
        /// Boolean value indicate whether it has been done well
        /// </returns>
        private bool SaveDocument()
        {
            // An empty SelectedKey means an insert. Otherwise the document is reloaded from the
            // store, so the edits apply to its current stored fields.
            if (this.SelectedKey == string.Empty)
            {
                // Add New
                CurrentDoc = new Document(this.CurrentEntry.Key);
                this.CurrentDoc.SetFieldLabels(Session["CurrentAddressBookKey"].ToString());
            }
            else
            {
                DocumentList docList = docAccess.ReadList(Search.KEY(this.SelectedKey));
                if (0 < docList.Count)
                {
                    this.CurrentDoc = docList[0];
                }
            }

            // The document was deleted after the form opened. The method returns true, so DoAction
            // still switches back to the grid after the alert.
            if (this.CurrentDoc == null)
            {
                SessionVars.Alert(this.Parent.Page, this.m_StrResMgr.GetString(-1, "MSG_ABOOK_MODIFY_DOC_DEL"));
                return true;
            }

            // Validation steps run in order and each failure shows one alert and returns false,
            // which makes DoAction keep the form open with the typed values.
            if (this.docName.Text.Trim() == string.Empty)
            {
                SessionVars.Alert(this.Page, this.m_StrResMgr.GetString(-1, "MSG_ABOOK_EMTPY_NAME"));
                return false;
            }

            if (this.docDesc.Text.Length > CurrentDoc.LongDescription.MaximumCharacters)
            {
                SessionVars.Alert(this.Page, this.m_StrResMgr.GetString(-1, "MSG_ABOOK_DESCRIPTION_TOO_LONG") + CurrentDoc.LongDescription.MaximumCharacters);
                return false;
            }

            bool isNewDoc = this.SelectedKey == string.Empty;

            // A new document must come with an uploaded file. An existing document may be saved
            // without one, and then its stored content is kept.
            if (isNewDoc && this.fileAttachment.FileName.Trim().Length == 0)
            {
                SessionVars.Alert(this.Page, this.m_StrResMgr.GetString(-1, "MSG_ABOOK_FILE_UPLOAD"));
                return false;
            }

            if (0 < this.fileAttachment.FileName.Trim().Length)
            {
                // IndexOf returns -1 without a dot and 0 for a leading dot, so "readme" and ".env"
                // are rejected while "a.txt" (index 1) passes.
                if (1 > this.fileAttachment.FileName.IndexOf("."))
                {
                    SessionVars.Alert(this.Page, this.m_StrResMgr.GetString(-1, "MSG_ABOOK_FILE_UPLOAD_EXT"));
                    return false;
                }

                // A file name with an empty posted stream is treated as a file that was not found.
                if (0 == this.fileAttachment.PostedFile.InputStream.Length)
                {
                    SessionVars.Alert(this.Page, this.m_StrResMgr.GetString(-1, "MSG_ABOOK_FILE_UPLOAD_NOT_FOUND"));
                    return false;
                }
            }

            DateTime dateTime;

            try
            {
                // Parsed with the server culture, matching how DisplayInEditMode formats the two
                // boxes. Any parse failure, or a year that does not have four digits, such as year
                // 205, lands in the catch below as an invalid date.
                dateTime = DateTime.Parse(this.docDate.Text + " " + this.docTime.Text);

                dateTime = dateTime.AddSeconds(this.hidSeconds);

                if (dateTime.Year.ToString().Length != 4)
                {
                    throw new Exception();
                }
            }
            catch (Exception)
            {
                SessionVars.Alert(this.Page, this.m_StrResMgr.GetString(-1, "MSG_ABOOK_NOTE_INVALID_DATE_TIME"));
                return false; 
            }

            // The name is checked against the maximum length of the Description field, which is
            // where the document name is stored.
            if (docName.Text.Length > CurrentDoc.Description.MaximumCharacters)
            {
                SessionVars.Alert(this.Page, this.m_StrResMgr.GetString(-1, "MSG_ABOOK_NAME_TOO_LONG") + CurrentDoc.Description.MaximumCharacters);
                return false;
            }

            this.CurrentDoc.Description.Value = this.docName.Text;
            // A DropDownList's Text is its selected value, so the category key, not its display
            // text, is stored.
            this.CurrentDoc.Category.Value = this.docCategory.Text;

            if (docDesc.Text.Length > CurrentDoc.LongDescription.MaximumCharacters)
            {
                SessionVars.Alert(this.Page, this.m_StrResMgr.GetString(-1, "MSG_ABOOK_DESCRIPTION_TOO_LONG") + CurrentDoc.LongDescription.MaximumCharacters);
                return false;
            }
            
            this.CurrentDoc.LongDescription.Value = this.docDesc.Text;

            // Stored as "yyyy-MM-dd HH:mm:ss.000", with the milliseconds always written as zero.
            this.CurrentDoc.DateTime.Value = dateTime.ToString("yyyy-MM-dd HH:mm:ss.000");
            
            // The owner is written only when the document allows it to change. Otherwise the owner
            // already stored is kept.
            if (this.CurrentDoc.Owner.Modifiable)
            {
                this.CurrentDoc.Owner.Value = this.docOwner.SelectedValue;
            }

            try
            {
                // Stays empty when no file was posted. For updates it is then never written,
                // because SetData runs only with a file.
                MemoryStream contentStream = new MemoryStream();

                if (this.fileAttachment.FileName != string.Empty)
                {
                    // File size limitation
                    long fileLength = this.fileAttachment.FileContent.Length;
                    // 4194304 bytes is 4 × 1048576, so files over 4 MB are rejected before their
                    // content is read.
                    if (fileLength > 4194304) // 4 M (1M=1048576)
                    {
                        SessionVars.Alert(this.Page, this.m_StrResMgr.GetString(-1, "MSG_ABOOK_ATTACH_TOO_LARGE"));
                        return false; 
                    }

                    // Then convert content from file to a byte array
                    byte[] Buffer = new byte[(int)fileLength];
                    Stream myStream = this.fileAttachment.FileContent;
                    myStream.Read(Buffer, 0, (int)fileLength);
                    contentStream.Write(Buffer, 0, (int)fileLength);
                }

                // A new document is inserted together with its content. Its key is remembered in
                // the session so that a later download can fall back to it.
                if (isNewDoc)
                {
                    this.docAccess.Insert(this.CurrentDoc, this.fileAttachment.PostedFile.FileName, contentStream);
                    this.Session[DOCS_LAST_SELECTED_KEY] = this.CurrentDoc.Key;
                }
                else
                {
                    // For an existing document the fields are updated first, and the stored file
                    // is replaced only when a new one was uploaded.
                    this.docAccess.Update(this.CurrentDoc);

                    if (this.fileAttachment.FileName != string.Empty)
                    {
                        this.docAccess.SetData(CurrentDoc.Key, this.fileAttachment.PostedFile.FileName, contentStream);
                    }
                }

                // Points the grid at the saved document, so it is the selected row when the view
                // panel is shown again.
                this.SelectedKey = this.CurrentDoc.Key;
                this.docsGrid.CurrentKey = this.SelectedKey;
            }
            catch (MxException me)
            {
                // Errors from the data layer and any other exceptions both become alerts that
                // append the exception message, and the form stays open.
                SessionVars.Alert(this.Page, this.m_StrResMgr.GetString(-1, "MSG_ABOOK_SAVING_DOC_MX") + me.Message);
                return false;
            }
            catch (Exception ex)
            {
                SessionVars.Alert(this.Page, this.m_StrResMgr.GetString(-1, "MSG_ABOOK_SAVING_DOC") + ex.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// PrepareCombos
        /// </summary>
        /// <param name="doc">doc as Valraria.Data.Document</param>
        /// <param name="bNewDoc">whether this document is new or not</param>
        private void PrepareCombos(Document doc, bool bNewDoc)
        {
            OptionAccess optionAccess = this.TabDialog.Master.CreateOptionAccess(this.TabDialog.LoginString);

            // Passes the session's cached sorted user list into the option access, then stores its
            // list back, so later calls in the session can reuse it.
            optionAccess.SetSortedUserList(this.Session["__optionAccessUserCache"]);

            this.Session["__optionAccessUserCache"] = optionAccess.GetSortedUserList();

            // The owner choices depend on whether the document is new, which is passed through as
            // bNewDoc.
            OptionList ownerOptions = optionAccess.ReadList(doc.Owner, bNewDoc);

            User usr = this.CurrentUser;

            // Users without the private-entries right get a single owner choice. An existing
            // document offers only its current owner, and a new one offers only the option whose
            // display text is "Public".
            if (!usr.Rights.AllowPrivateEntries.Value)
            {
                this.docOwner.Items.Clear();
                if (this.SelectedKey != string.Empty)
                {
                    foreach (Option o in ownerOptions)
                    {
                        if (o.FieldValue == doc.Owner.Value)
                        {
                            this.docOwner.Items.Add(new ListItem(o.DisplayValue, o.FieldValue));
                        }
                    }
                }
                else
                {
                    foreach (Option o in ownerOptions)
                    {
                        if (o.DisplayValue == "Public")
                        {
                            this.docOwner.Items.Add(new ListItem(o.DisplayValue, o.FieldValue));
                        }
                    }
                }
            }
            else
            {
                // Owner select list
                this.FillDocCombo(ownerOptions, this.docOwner, doc.Owner.Value);
            }

            // Category selection
            OptionList docCategories = optionAccess.ReadList(doc.Category);
            // Categories always come from the full option list, whatever the user's rights.
            this.FillDocCombo(docCategories, this.docCategory, doc.Category.Value);
        }

        /// <summary>
        /// FillDocCombo to make drop down list compact
        /// </summary>
        /// <param name="optList">optList as OptionList</param>
        /// <param name="dropDownList">dropDownList as DropDownList</param>
        /// <param name="textValue">textValue as Valraria.Data.Object</param>
        private void FillDocCombo(OptionList optList, DropDownList dropDownList, string textValue)
        {
            // Binds the options, then selects the entry whose value equals textValue, so the
            // dropdown shows the stored owner or category.
            MaxData.BindOptionList(dropDownList, optList);
            ListItem listItem = dropDownList.Items.FindByValue(textValue);

            if (listItem != null)
            {
                dropDownList.SelectedIndex = dropDownList.Items.IndexOf(listItem);
            }
            else
            {
                // A stored value missing from the options still gets an entry so that saving keeps
                // it. A non-empty value shows as the localized "removed" text, and an empty value
                // shows as "Public". For example, category "Old" with no option yields a selected
                // item labeled with MNU_REMOVED and valued "Old".
                if (textValue.Trim() != string.Empty)
                {
                    listItem = new ListItem(this.m_StrResMgr.GetString(-1, "MNU_REMOVED"), textValue);
                }
                else
                {
                    listItem = new ListItem("Public", textValue);
                }

                listItem.Selected = true;
                dropDownList.Items.Add(listItem);
            }
        }
        #region Display Modes

        /// <summary>
        /// display in View mode
        /// </summary>
        private void DisplayInViewMode()
        {
            // Reuses the data provider already registered for this grid's client ID on the page.
            // Only when none exists is a new one built from the session's address book master,
            // login string and current user, and only then is the sort direction reset.
            DocsGridDataProvider dataProvider = (DocsGridDataProvider)MaxGrid2DataServer.FindDataProvider(this.Page, this.docsGrid.ClientID);
            docsGrid.AllowSorting = true;

            // set doc grid to masterGridManager
            this.TabDialog.GridManager.Add(this.docsGrid.ClientID);
            
            if (dataProvider == null)
            {
                dataProvider = new DocsGridDataProvider(
                    (AddressBookMaster)this.Session["maxab"],
                    this.Session["loginstring"] as string,
                    this.CurrentUser);

                docsGrid.SortDirection = false;
            }

            // The report title defaults to the address book text and is replaced for
            // opportunities, cases and campaigns.
            string type = this.m_StrResMgr.GetString(-1, "GEN_AB_DOCS_REPORT_TITLE");
            switch (ObjectType.GetObjectType(this.TabDialog.CurrentEntryKey))
            {
                case MxTypeObject.Opp: type = this.m_StrResMgr.GetString(-1, "GEN_OPP_DOCS_REPORT_TITLE"); break;
                case MxTypeObject.Case: type = this.m_StrResMgr.GetString(-1, "GEN_CS_DOCS_REPORT_TITLE"); break;
                case MxTypeObject.Campaign: type = this.m_StrResMgr.GetString(-1, "GEN_CAMP_DOCS_REPORT_TITLE"); break;
            }
            
            this.docsGrid.DefaultReportTitle = type;
                       
            this.docsGrid.EmptyGridReporterErrorText = this.m_StrResMgr.GetString(-1, "MSG_REPORTER_EMPTY_GRID_ERROR");
            // ParentKey limits the grid to the current entry's documents, and CurrentKey keeps the
            // last selected document highlighted.
            dataProvider.ParentKey = this.TabDialog.CurrentEntryKey;
            this.docsGrid.CurrentKey = this.SelectedKey;
            dataProvider.ForcePageSwitch = true;
            this.docsGrid.DataProvider = dataProvider;
        }

        /// <summary>
        /// Display in edit mode
        /// </summary>
        private void DisplayInEditMode()
        {
            // Carries the sort expression through the edit form, so Page_Load can read it back
            // when the form posts.
            this.Page.RegisterHiddenField(HiddenFieldForSorting, this.SortExpression);
            
            // Set focus into doc name
            JavaScript.SetFocusOn(this.Page, this.docName.ClientID);

            // Current time in the logged-in user's time zone, used for a new document's default
            // date and for the seconds kept in hidSeconds.
            TimeZoneHelper timeZoneHelper = TimeZoneHelper.GetLoginUserTimeZoneHelper("loggedInUser");
            DateTime loggedInUserTime = timeZoneHelper.ConvertServerTimeToUserTime(DateTime.Now);

            bool isNewDoc = true;
            // An existing document's key is saved in the session for Download to fall back to. If
            // the key no longer matches a document, CurrentDoc keeps whatever it held before,
            // which on a fresh request is null.
            if (this.SelectedKey != string.Empty && this.SelectedKey != null)
            {
                this.Session[DOCS_LAST_SELECTED_KEY] = this.SelectedKey;
                DocumentList docList = this.docAccess.ReadList(Search.KEY(this.SelectedKey));
                if (0 < docList.Count)
                {
                    this.CurrentDoc = docList[0];
                }

                isNewDoc = false;
            } 
            else 
            {
                // A new document starts with the localized "untitled" name, preselected so that
                // typing replaces it. Its date is the user's current time to the minute, and users
                // without the public-entries right are made its owner.
                this.CurrentDoc = new Document(this.CurrentEntry.Key);
                this.CurrentDoc.SetFieldLabels(this.Session["CurrentAddressBookKey"].ToString());
                this.CurrentDoc.Description.Value = this.m_StrResMgr.GetString(-1, "GEN_AB_DOC_UL_UNTITLED_FILE_NAME");
                // select the file name for search and replace
                JavaScript.SelectContent(this.Page, this.docName.ClientID);
                this.CurrentDoc.DateTime.Value = MaxData.ParseStringToMxDateTime(loggedInUserTime.ToShortDateString() + " " + loggedInUserTime.ToShortTimeString());

                if (!this.CurrentUser.Rights.AllowPublicEntries.Value)
                {
                    this.CurrentDoc.Owner.Value = this.CurrentUser.Key;
                }
            }

            // Do not initialize values in case of error
            if (ErrorMode != 1 && this.CurrentDoc != null)
            {
                this.docName.Text = this.CurrentDoc.Description.Value;
                this.docDesc.Text = this.CurrentDoc.LongDescription.Value;

                // to limit the max length of the description
                string script = "function isMaxLength(txtBox) { if(txtBox) { return ( txtBox.value.length < '" + this.CurrentDoc.LongDescription.MaximumCharacters + "'); } }";

                docDesc.Attributes.Add("onkeypress", "return isMaxLength(this);");
                this.Page.ClientScript.RegisterStartupScript(
                    this.GetType(), "__txtLength", script, true);

                this.docName.MaxLength = this.CurrentDoc.Description.MaximumCharacters;

                this.TabDialog.ClearSaveButtonOnClick();
                // The Save button first runs the client checkInput with the same description limit
                // and cancels the submit if it fails.
                this.TabDialog.SetSaveButtonOnClick(string.Format(
                    "if ( !checkInput({0}, \"" + this.m_StrResMgr.GetString(-1, "MSG_DESCRIPTION_REQUIREMENT") + "\") ) return false;",
                    this.CurrentDoc.LongDescription.MaximumCharacters));

                // The stored value is parsed with the invariant culture and shown in the server
                // culture's short date and time formats. The seconds, which the time box drops,
                // come from the user's current time.
                this.docDate.Text = DateTime.Parse(
                    this.CurrentDoc.DateTime.DateValue, 
                    System.Globalization.CultureInfo.InvariantCulture).ToShortDateString();
                this.docTime.Text = DateTime.Parse(
                    this.CurrentDoc.DateTime.Value, 
                    System.Globalization.CultureInfo.InvariantCulture).ToShortTimeString();
                this.hidSeconds = loggedInUserTime.Second;

                // An empty creator means a document not yet saved, so the current user's name is
                // shown.
                if (this.CurrentDoc.Creator.Value == string.Empty)
                {
                    this.docCreator.Text = this.CurrentUser.DisplayName;
                }
                else
                {
                    this.docCreator.Text = MaxData.GetUserDisplayNameByKey(this.Page, this.userAccess, this.CurrentDoc.Creator.Value);
                }

                // Despite its name, isReadOnly is true when the user may edit: it is the modify
                // right for existing documents and the insert right for new ones. The fields below
                // are made read-only when it is false.
                bool isReadOnly = this.CurrentUser.Rights.DocumentModify.Value;

                if (isNewDoc)
                {
                    isReadOnly = this.CurrentUser.Rights.DocumentInsert.Value;
                }

                this.docName.ReadOnly = !isReadOnly;
                this.docCategory.Enabled = isReadOnly;
                this.docDesc.ReadOnly = !isReadOnly;
                this.docDate.ReadOnly = !isReadOnly;
                this.docTime.ReadOnly = !isReadOnly;
                // The creator box is always read-only, whatever the rights.
                this.docCreator.ReadOnly = true;
                this.docOwner.Enabled = isReadOnly;
                this.fileAttachment.Enabled = isReadOnly;

                if (!isReadOnly)
                {
                    this.TabDialog.DisableSaveButton();
                    this.docName.CssClass = "toolbar_entry_white_disabled";
                    this.docDesc.CssClass = "toolbar_entry_white_disabled";
                    this.docDate.CssClass = "toolbar_entry_white_disabled";
                    this.docTime.CssClass = "toolbar_entry_white_disabled";
                    this.docDate.Enabled = false;
                }
                else
                {
                    this.TabDialog.EnableSaveButton();
                    this.docName.CssClass = "toolbar_entry";
                    this.docDesc.CssClass = "toolbar_entry";
                    this.docDate.CssClass = "toolbar_entry";
                    this.docTime.CssClass = "toolbar_entry";
                    this.docDate.Enabled = true;
                }

                // The dropdowns are filled only on this branch, so after a failed save they keep
                // their posted state instead of being rebound.
                PrepareCombos(this.CurrentDoc, isNewDoc);
            }
            else
            {
                // The selected document no longer exists, so the tab returns to the grid and tells
                // the user it was deleted.
                if (this.CurrentDoc == null)
                {
                    this.TabDialog.Mode = MaxTabbedDialogMode.View;
                    this.DisplayInViewMode();
                    this.DocsMultiView.SetActiveView(this.panelView);
                    this.OnContentUpdate();
                    SessionVars.Alert(this.Parent.Page, this.m_StrResMgr.GetString(-1, "MSG_ABOOK_READ_DOC_DEL"));
                    return;
                }
            }

            // A new document has no stored file, so download stays hidden and the detail section
            // is always shown.
            if (isNewDoc)
            {
                this.TabDialog.HideDownloadButton();
                this.TabDialog.DisableDownloadButton();
                this.detailSection.Visible = true;
            }
            else
            {
                this.TabDialog.ShowDownloadButton();
                this.TabDialog.EnableDownloadButton();

                // Show details only to admins, the entry owner and System
                this.detailSection.Visible = this.CurrentUser.Rights.AllowPublicEntries.Value
                    || !this.CurrentDoc.Owner.Value.Equals(string.Empty);
            }

            this.btnDownload.Visible = !isNewDoc;

            // Limits the dialog's spell checker to the name and description boxes.
            this.TabDialog.spell.ControlIdsToCheck = this.docName.ClientID + "," + this.docDesc.ClientID;

        }

        #endregion

        #region Overridden submethods from MaxContentControl

        /// <summary>
        /// Raises the Init event
        /// </summary>
        /// <param name="e">Arguments associated with the event</param>
        protected override void OnInit(EventArgs e)
        {
            // The string resource manager must be read here, before Page_Load and the display
            // methods use it.
            this.m_StrResMgr = (StrResourceMgr)this.Session["StringResourceManager"];
            InitializeComponent();
            this.Error += new EventHandler(ABDocuments_Error);
            base.OnInit(e);
        }

        /// <summary>
        /// panel Edit errors happened.
        /// </summary>
        /// <param name="sender">error object</param>
        /// <param name="e">arguments associated with the event.</param>
        private void ABDocuments_Error(object sender, EventArgs e)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Initialize the page components. 
        /// </summary>
        private void InitializeComponent()
        {
        }

        #endregion

        /// <summary> 
        /// Gateway method that allows handling of the selected action.
        /// </summary>
        /// <param name="Action">the Enum ActionFooter Action indicate diffrent Action</param>
        /// <returns>
        /// Bool value indicate whether the Action has been done well 
        /// </returns>
        public override bool DoAction(MaxActionEnum Action)
        {
            // Copy is the only action that skips the setup, so it must not rely on the access
            // objects or CurrentEntry.
            if (Action != MaxActionEnum.Copy)
            {
                this.GlobalSetup();
            }

            // Cleared on every action so that only a failed save or an empty-key download leaves
            // the form in its error-restore state.
            this.ErrorMode = 0;

            switch (Action)
            {
                case MaxActionEnum.Add:
                    this.ToAddMode();
                    break;

                case MaxActionEnum.Download:
                    // Remember before the Download call overwrote the CurrentKey value
                    bool isOriginalGridCurrentKeyEmpty = this.docsGrid.CurrentKey == string.Empty;

                    this.SelectedKey = this.docsGrid.CurrentKey;
                    this.Download();
                
                    // With no grid selection the tab is put into Edit mode with ErrorMode 1 and
                    // setup reset, then returns early without calling the base DoAction.
                    if (isOriginalGridCurrentKeyEmpty)
                    {
                        // The current key value may have been emptied by the Download operaion above.
                        // Setting the mode to Edit, then globalsetup and finally ErrorMode=1 ensures the grid gets restored
                        this.TabDialog.Mode = MaxTabbedDialogMode.Edit;
                        this.GlobalSetupIsDone = false;
                        this.ErrorMode = 1;
                        return true;
                    }

                    break;

                case MaxActionEnum.Update:
                    // After a successful save the tab goes back to the grid. Going by the ternary,
                    // index 0 is the view panel and index 1 is the edit panel.
                    if (this.SaveDocument())
                    {
                        this.TabDialog.ClearSaveButtonOnClick();
                        this.TabDialog.Mode = MaxTabbedDialogMode.View;
                        this.GlobalSetupIsDone = false;
                        this.DocsMultiView.ActiveViewIndex = (this.TabDialog.Mode == MaxTabbedDialogMode.View ? 0 : 1);
                    }
                    else
                    {
                        // After a failed save the form is redrawn with ErrorMode 1, so the typed
                        // values are kept, and false is returned so the dialog can tell the save
                        // failed.
                        this.TabDialog.Mode = MaxTabbedDialogMode.Edit;
                        this.GlobalSetupIsDone = false;
                        this.ErrorMode = 1;
                        this.DocsMultiView.ActiveViewIndex = (this.TabDialog.Mode == MaxTabbedDialogMode.View ? 0 : 1);
                        this.DisplayInEditMode();
                        return false;
                    }

                    break;

                // Cancel discards the form without saving and goes back to the grid.
                case MaxActionEnum.Cancel:
                    this.TabDialog.ClearSaveButtonOnClick();
                    this.TabDialog.Mode = MaxTabbedDialogMode.View;
                    this.OnContentUpdate();
                    this.DocsMultiView.SetActiveView(this.panelView);
                    break;

                case MaxActionEnum.Delete:
                    this.DeleteDocuments();
                    break;

                // Edit opens the row selected in the grid, with labels for replacing the file and
                // the replace note visible.
                case MaxActionEnum.Edit:
                    this.docLabel.Text = this.m_StrResMgr.GetString(-1, "GEN_ABOOK_EDIT_DOC");
                    this.UploadReplaceLabel.Text = this.m_StrResMgr.GetString(-1, "GEN_ABOOK_REPLACE_DOC"); 
                    this.NoteLabel.Visible = true;
                    this.SelectedKey = this.docsGrid.CurrentKey;
                    this.TabDialog.Mode = MaxTabbedDialogMode.Edit;
                    this.OnContentUpdate();
                    this.DisplayInEditMode();
                    this.DocsMultiView.SetActiveView(this.panelEdit);
                    break;
            }
            
            // Every action that reaches this point is also passed to the base class, and the
            // method reports success.
            base.DoAction(Action);
            return true;
        }

        /// <summary>
        /// delete documents
        /// </summary>
        private void DeleteDocuments()
        {
        }

        /// <summary>
        /// delete a specific file by its key in the data base
        /// </summary>
        /// <param name="DocumentKey">Document key</param>
        private void DeleteDocument(string DocumentKey)
        {
            // Not used but kept for backwards-code compatibility
        }

        /// <summary>
        /// Gets Full Name By its Key
        /// </summary>
        /// <param name="key">an object key</param>
        /// <returns>return user name by key </returns>
        private string GetFullNameByKey(string key)
        {
            // A null or empty key is an unowned entry and shows as "Public".
            if (key == null || key.CompareTo(string.Empty) == 0)
            {
                return "Public";
            }

            // The key's object type decides the lookup. A user key is turned into a user ID and
            // then a display name, a group key becomes a group display name, and any other type
            // returns the localized invalid-type text.
            switch (ObjectType.GetObjectType(key))
            {
                case MxTypeObject.User:
                    return MaxData.GetUserDisplayNameByID(
                               this.Page, 
                               this.userAccess, 
                               MaxData.GetUserIDByKey(this.Page, this.userAccess, key));
                case MxTypeObject.Group:
                    return MaxData.GetGroupDisplayNameByKey(this.Page, this.groupAccess, key);
                default:
                    return this.m_StrResMgr.GetString(-1, "GEN_ABOOK_NOTE_INVALID_TYPE");
            }
        }

        /// <summary>
        /// Handling download button click event
        /// </summary>
        /// <param name="sender">The object which triggered the event</param>
        /// <param name="e">arguments associated with the event</param>
        private void btnDownLoad_Click(object sender, EventArgs e)
        {
        }
    }
}
