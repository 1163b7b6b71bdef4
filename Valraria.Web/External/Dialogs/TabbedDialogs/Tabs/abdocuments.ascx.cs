/*
 * Provides the documents tab of a tabbed dialog, which lists the documents attached to the
 * dialog's current entry and lets the user add, edit, save and download them. Page_Load registers
 * localized strings and reads the grid's sort field. On the first request it calls RefreshContent,
 * which runs GlobalSetup and then fills either the grid panel or the edit panel, depending on
 * TabDialog.Mode. Footer buttons arrive through DoAction, which changes the mode and clears
 * GlobalSetupIsDone so that the next refresh runs setup again. State is shared through
 * SelectedKey, ViewState and several Session keys, and GlobalSetup must run before anything that
 * uses docAccess, CurrentUser or CurrentEntry.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web.Profile;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.IO;
using System.Web;
using Valraria.Data;
using Valraria.Web;
using Valraria.Web.UI;
using Valraria.Web.UI.MaxGrid;

namespace Valraria.External.Dialogs.TabbedDialogs.Tabs
{
    ///<summary>
    ///	Summary description for Documents.
    ///</summary>
    public class ABDocuments : MaxContentControl
    {
        #region Declarations
        /// <summary>
        /// Mode that DoAction falls back to when Edit is pressed with no grid row selected.
        /// </summary>
        private const MaxTabbedDialogMode MyViewMode = MaxTabbedDialogMode.MyDocuments;
        /// <summary>
        /// Name of a hidden form field. Page_Load reads it from the request and DisplayInEditMode
        /// registers it again, so the sort expression survives a round trip.
        /// </summary>
        private const string HiddenFieldForSorting = "docSortExpr";
        /// <summary>
        /// Session key for the last document key. It is written after a new document is inserted
        /// and whenever edit mode opens an existing document, and Download reads it when
        /// SelectedKey is empty.
        /// </summary>
        private const string DOCS_LAST_SELECTED_KEY = "docs_LAST_SELECTED_KEY";
        protected MaxGrid2 docsGrid;
        protected Panel panelView;
        protected Panel panelEdit;
        protected Label docLabel, NoteLabel;
        protected Label UploadReplaceLabel;
        protected System.Web.UI.HtmlControls.HtmlInputFile fieldAttachment;
        protected TextBox docName, docDesc, docDate, docTime;
        protected System.Web.UI.HtmlControls.HtmlGenericControl winTabContent;
        protected TableRow rowUpload;
        /// <summary>
        /// The three access objects are created per request in GlobalSetup and stay null until it
        /// has run.
        /// </summary>
        private DocumentAccess docAccess;
        private Valraria.Data.UserAccess userAccess;
        private GroupAccess groupAccess;
        private User CurrentUser;
        private MxObject CurrentEntry;
        private Document CurrentDoc;
        protected Table Table2, Table3, Table5, Table6, Table1;
        /// <summary>
        /// Set to 1 after a failed save or a download with no grid selection. DisplayInEditMode
        /// then leaves the text boxes alone so the user's input stays visible. DoAction resets it
        /// to 0 on every action.
        /// </summary>
        private int ErrorMode;
        /// <summary>
        /// Null when the hidden sort field is missing from the request (see Page_Load).
        /// </summary>
        private string SortExpression;
        private Valraria.Administrator.StrResourceMgr m_StrMgr;
        /// <summary>
        /// A plain field, so it starts false on every request. It lets GlobalSetup run once per
        /// request, and DoAction clears it after changing the mode so that a later RefreshContent
        /// rebuilds panels and buttons.
        /// </summary>
        private bool GlobalSetupIsDone;

        /// <summary>
        /// These are protected so the control's markup can reach them. They stay empty until
        /// SetInterfaceStrings fills them on each load.
        /// </summary>
        protected string interfaceStringNameDescription = "";
        protected string interfaceStringProp = "";
        protected string interfaceStringUploadFile = "";
        protected string interfaceStringUploadLimit = "";
        protected string interfaceStringReplaceFile = "";
        protected string interfaceStringName = "";
        protected string interfaceStringDescription = "";
        protected string interfaceStringDate = "";
        protected string interfaceStringTime = "";

        /// <summary>
        /// Strongly Typed Profile
        /// </summary>
        protected new DefaultProfile Profile { get { return ( DefaultProfile ) this.Context.Profile; } }

        /// <summary>
        /// Strongly-Typed ApplicationInstance SetupMaxApplication Properties
        /// </summary>
        protected ASP.global_asax ApplicationInstance { get { return ( ASP.global_asax ) this.Context.ApplicationInstance; } }
        #endregion
        #region Hidden Variables
        /// <summary>
        /// Second value kept in ViewState across postbacks. It reads as 0 when it was never set.
        /// DisplayInEditMode sets it and SaveDocument adds it to the parsed date and time.
        /// </summary>
        private int hidSeconds
        {
            get
            {
                // new int() is 0, so a missing entry counts as zero seconds.
                if (this.ViewState[ "hidSecond" ] == null) return new int ();
                return ( int ) this.ViewState[ "hidSecond" ];
            }
            
            set
            {
                this.ViewState[ "hidSecond" ] = value;
            }
        }

        /// <summary>
        /// Looks up the labels for the edit form and emits a client script block that defines the
        /// JavaScript message strings. It runs on every load, because the label fields are not kept
        /// in ViewState.
        /// </summary>
        private void SetInterfaceStrings()
        {
            interfaceStringNameDescription = m_StrMgr.GetString( -1, "GEN_ABOOK_NAME_DESCRIPTION");
            interfaceStringProp = m_StrMgr.GetString( -1, "GEN_ABOOK_PROP");
            interfaceStringUploadFile = m_StrMgr.GetString( -1, "GEN_ABOOK_UPLOAD_FILE");
            interfaceStringUploadLimit = m_StrMgr.GetString( -1, "MSG_ABOOK_UPLOAD_LIMIT");

            interfaceStringName = m_StrMgr.GetString( -1, "GEN_ABOOK_NAME");
            interfaceStringDescription = m_StrMgr.GetString( -1, "GEN_ABOOK_DESCRIPTION");
            interfaceStringDate = m_StrMgr.GetString( -1, "GEN_ABOOK_DATE");
            interfaceStringTime = m_StrMgr.GetString( -1, "GEN_ABOOK_TIME");

            // Each row pairs a client-side variable name with the resource ID whose localized text
            // it receives.
            string [,] stringIDsAndNames = new string [,] {
                { "JSS_MsgConfirmDelDoc",           "MSG_CONFIRM_DEL_SEL_DOC" },
                { "JSS_MsgSelCaseToDel",            "MSG_CONFIRM_DEL_SEL_DOCUMENT" },
                { "JSS_MsgDescripTooLong",          "MSG_DESCRIPTION_REQUIREMENT" }
            };
            JSStringBuilder sb = new JSStringBuilder( stringIDsAndNames );
            // The block is keyed by this control's type and a fixed name, so repeated calls in one
            // request register it only once.
            this.Page.ClientScript.RegisterClientScriptBlock( this.GetType( ), "__JSSTRING_SCRIPT__", sb.GetGeneratedString( m_StrMgr, true ) );
        }

        #endregion
        /// <summary>
        ///		Handles the page load event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load( object sender, System.EventArgs e )
        {
            SetInterfaceStrings();
            // Writes a global script variable holding the date box's client ID straight into the
            // response, ahead of the page output. The next line does the same for the description
            // box through SessionVars.
            Response.Write( " <script>var DocDate=\"" + docDate.ClientID + "\";\t</script>" );
            Response.Write( SessionVars.ClientIDDeclaration( docDesc ) );

            // The request indexer returns null when the field was not posted. Null is not equal to
            // "", so that case takes this branch and SortExpression becomes null.
            if ( Page.Request[ HiddenFieldForSorting ] != "" )
            {
                this.SortExpression = Convert.ToString( Page.Request[ HiddenFieldForSorting ] );
            }
            else
            {
                this.SortExpression = "";
            }
            // Only the first request refreshes here. On postbacks the content is rebuilt by the
            // grid handlers or after DoAction.
            if ( !IsPostBack )
            {
                RefreshContent();
            }
        }
        
        ///<summary>
        ///	Download the selected document and display a messagebox showing the download status
        ///</summary>
        private void Download()
        {
            try
            {
                if ( null == CurrentDoc )
                {
                    // we got to attachments tab diractly, ie not via doc tab
                    if ( null == SelectedKey || string.Empty == SelectedKey )
                    {
                        // hmm, we been away from doc tab since we have no key for 
                        // an doc to download. Go and get the recent one key (we have one in session save at the create stage) as the last viewed 
                        // and set the mode to view
                        SelectedKey = Session[ DOCS_LAST_SELECTED_KEY ].ToString();
                    }
                    // A key search returns at most the matching document. Only the first entry is
                    // used.
                    DocumentList docList = docAccess.ReadList( Search.KEY( this.SelectedKey ) );
                    if ( docList.Count > 0 )
                    {
                        CurrentDoc = docList [ 0 ];
                    }
                }

                string applicationPath = Request.PhysicalApplicationPath;

                // Caches the physical application path in the session the first time a download
                // happens.
                if ( null == Session[ "applicationPath" ] )
                {
                    Session[ "applicationPath" ] = applicationPath;
                }

                // The temp folder is created once per session as "Temp\<SessionID>\" under the
                // application root. CreateSubdirectory also creates Temp itself when it is
                // missing. Only the relative part is stored, so it can be joined with
                // applicationPath below.
                if ( null == Session[ "TempFolder" ] )
                {
                    DirectoryInfo tempFolderParent = new DirectoryInfo( applicationPath );
                    string tempFolderName = "Temp\\" + Session.SessionID + "\\";
                    tempFolderParent.CreateSubdirectory( tempFolderName );
                    Session[ "TempFolder" ] = tempFolderName;
                }

                // The slicing below expects the returned name to start with the exact folder path
                // passed in here.
                string savedFileName = docAccess.Download( CurrentDoc.Key, applicationPath + Session[ "TempFolder" ] );

                //truncate fully specified server filename, leaving only the relative path 
                //and filename to be used in http request URL
                int chopBeginIx = applicationPath.Length + Session[ "TempFolder" ].ToString().Length;
                int savedFileNameLength = savedFileName.Length;
                // Keeps only the part after the root and temp folder and URL-encodes it. For
                // example, with root "C:\site\" (8 characters) and temp "Temp\abc\" (9
                // characters), "C:\site\Temp\abc\report.pdf" is cut at index 17, which leaves
                // "report.pdf".
                string downloadFileName = Server.UrlEncode( savedFileName.Substring( chopBeginIx, savedFileNameLength - chopBeginIx ) );

                
                // Rebuilds the same location as a virtual path with forward slashes under the
                // application's virtual root.
                downloadFileName = Request.ApplicationPath + "/Temp/" + Session.SessionID + "/" + downloadFileName;
                
                // Takes everything in the absolute URI that comes before the path, which is the
                // scheme, host and any explicit port.
                string host = Request.Url.AbsoluteUri.Substring ( 0, Request.Url.AbsoluteUri.IndexOf ( Request.Url.AbsolutePath ) );
                string url = host + Request.ApplicationPath + "/Content/DownloadFile.aspx";
                url = string.Format ( "{0}?file={1}&force=yes", url, downloadFileName );

                // Compares the browser name, upper-cased, with "IE". Only an exact match selects
                // the first script.
                bool isBrowserIE = ( 0 == Page.Request.Browser.Browser.ToString().ToUpperInvariant().CompareTo( "IE" ) );
                if ( isBrowserIE )
                {
                    // Both branches register under the key "dnl", so only one window-opening
                    // script is emitted per request. Other browsers open a blank "docwindow",
                    // navigate it to the URL and close it after 2000 ms.
                    Page.ClientScript.RegisterClientScriptBlock( Page.GetType(), "dnl", "var mywin = window.open(\"" + url + "\", \"docwindow\");", true );                
                }
                else
                {
                    Page.ClientScript.RegisterClientScriptBlock( Page.GetType(), "dnl", "var mywin = window.open(\"\", \"docwindow\"); mywin.location.href=\"" + url + "\"; setTimeout(\"mywin.close();\",2000);", true );                
                }
            }
            catch ( MxSupportedDocumentTypeException )
            {
                SessionVars.Alert( Page, m_StrMgr.GetString( -1, "MSG_ErrorDocumentDownload" ) );
            }
            catch ( MxLinkedDocumentException )
            {
                SessionVars.Alert( Page, m_StrMgr.GetString( -1, "MSG_ErrorLinkedDocumentDownload" ) );
            }
            catch ( Exception )
            {
            }
        }

        /// <summary>
        /// Binds the control to its dialog, works out the current entry and the content style, sets
        /// the buttons from the user's rights, shows the right panel and creates the data access
        /// objects. The flag check makes later calls in the same request do nothing.
        /// </summary>
        private void GlobalSetup()
        {
            #region set up tab dialog and current entry

            if ( true == GlobalSetupIsDone )
            {
                return;
            }

            GlobalSetupIsDone = true;

            // Depends on the dialog being exactly three parents up. If the markup nesting changes,
            // this cast fails.
            TabDialog = ( MaxTabbedDialog ) Parent.Parent.Parent;

            // The attachments and view modes are shown as the documents list.
            if ( MaxTabbedDialogMode.MyAttachments == TabDialog.Mode || MaxTabbedDialogMode.View == TabDialog.Mode )
            {
                TabDialog.Mode = MaxTabbedDialogMode.MyDocuments;
            }

            string winTabContentStyle = "windowTabContentFull";

            // The entry key's object type decides which dialog subclass supplies CurrentEntry.
            // Additional address-book entries also get the narrower "windowTabContent" style. For
            // any other type CurrentEntry is left unset, and later uses of CurrentEntry.Key depend
            // on it.
            if ( ObjectType.GetObjectType ( TabDialog.CurrentEntryKey ) == ObjectType.AdditionalAddress ||
                 ObjectType.GetObjectType ( TabDialog.CurrentEntryKey ) == ObjectType.AdditionalContact ||
                 ObjectType.GetObjectType ( TabDialog.CurrentEntryKey ) == ObjectType.AdditionalOrganization )
            {
                CurrentEntry = ( ( MaxTabbedAbDialog ) TabDialog ).CurrentEntry;                
                winTabContentStyle = "windowTabContent";
            }
            else if ( ObjectType.GetObjectType ( TabDialog.CurrentEntryKey ) == ObjectType.Case )
            {
                CurrentEntry = ( ( MaxTabbedCaseDialog ) TabDialog ).CurrentEntry;
                if ( MaxTabbedDialogMode.Modify == TabDialog.Mode )
                {
                    TabDialog.Mode = MaxTabbedDialogMode.MyDocuments;
                }
            }
            else if ( ObjectType.GetObjectType ( TabDialog.CurrentEntryKey ) == ObjectType.Opportunity )
            {
                CurrentEntry = ( ( MaxTabbedOpportunityDialog ) TabDialog ).CurrentEntry;
                if ( MaxTabbedDialogMode.Modify == TabDialog.Mode )
                {
                    TabDialog.Mode = MaxTabbedDialogMode.MyDocuments;
                }
            }
            else if ( ObjectType.GetObjectType ( TabDialog.CurrentEntryKey ) == ObjectType.Campaign )
            {
                CurrentEntry = ( ( MaxTabbedCampaignDialog ) TabDialog ).CurrentEntry;
            }

            winTabContent.Attributes.Add ( "class", winTabContentStyle );

            #endregion

            // Each right enables or disables one footer button: insert controls Add, delete
            // controls Delete and modify controls Save.
            CurrentUser = TabDialog.CurrentUser;

            if ( false == CurrentUser.Rights.DocumentInsert.Value )
            {
                TabDialog.DisableAddButton();
            }
            else
            {
                TabDialog.EnableAddButton();
            }

            if ( false == CurrentUser.Rights.DocumentDelete.Value )
            {
                TabDialog.DisableDeleteButton();
            }
            else
            {
                TabDialog.EnableDeleteButton();
            }

            if ( false == CurrentUser.Rights.DocumentModify.Value )
            {
                TabDialog.DisableSaveButton();
            }
            else
            {
                TabDialog.EnableSaveButton();
            }
            // Exactly one panel is visible in the two document modes. In any other mode both are
            // hidden.
            panelView.Visible = ( TabDialog.Mode == MaxTabbedDialogMode.MyDocuments );


            panelEdit.Visible = ( TabDialog.Mode == MaxTabbedDialogMode.MyDocumentEdit );

            docAccess = TabDialog.Master.CreateDocumentAccess( TabDialog.LoginString );
            userAccess = TabDialog.Master.CreateUserAccess( TabDialog.LoginString );
            groupAccess = TabDialog.Master.CreateGroupAccess( TabDialog.LoginString );

            // These calls come after the rights checks, so Delete and Edit always end up disabled
            // whatever the rights allow.
            TabDialog.DisableDeleteButton();
            TabDialog.DisableEditButton();            

            SetStylesForDisabledButtons();
        }

        /// <summary>
        /// Walks three levels of the page's control tree. Under any top-level control whose
        /// ClientID contains "Form", grandchildren whose ClientID contains "AFBTN" get the "button"
        /// or "disabledButton" class according to Enabled. A matching control that is not a Button
        /// fails the cast and is skipped.
        /// </summary>
        private void SetStylesForDisabledButtons()
        {
            foreach ( Control myform in Page.Controls )
            {
                if ( -1 < myform.ClientID.IndexOf ( "Form" ) )
                {
                    foreach ( Control mytable in myform.Controls )
                    {
                        foreach ( Control mybutton in mytable.Controls )
                        {
                            if ( -1 < mybutton.ClientID.IndexOf ( "AFBTN" ) )
                            {
                                try
                                {
                                    Button myctrl = ( Button ) mybutton;
                                    myctrl.CssClass = myctrl.Enabled ? "button" : "disabledButton";
                                }
                                catch ( Exception ) { }

                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Switches to entering a new document. Clearing SelectedKey makes SaveDocument treat the
        /// next save as an insert, and the download button is hidden because there is no file yet.
        /// </summary>
        private void ToAddMode()
        {
            this.SelectedKey = "";
            CurrentDoc = new Document( CurrentEntry.Key );
            // Needs Session["CurrentAddressBookKey"] to be set. If it is missing, ToString throws.
            CurrentDoc.SetFieldLabels( Session[ "CurrentAddressBookKey" ].ToString() );            
            TabDialog.Mode = MaxTabbedDialogMode.MyDocumentEdit;
            docLabel.Text = m_StrMgr.GetString( -1, "GEN_AB_DOC_ADD_DOC" );
            UploadReplaceLabel.Text = m_StrMgr.GetString( -1, "GEN_AB_DOC_UPLOAD_FILE" );

            NoteLabel.Visible = false;
            rowUpload.Visible = true;

            panelView.Visible = ( TabDialog.Mode == MaxTabbedDialogMode.MyDocuments );
            panelEdit.Visible = ( TabDialog.Mode == MaxTabbedDialogMode.MyDocumentEdit );
            OnContentUpdate();
            TabDialog.HideDownloadButton();
            TabDialog.DisableDownloadButton();            
            TabDialog.EnableSaveButton();
            
            SetStylesForDisabledButtons();
        }

        /// <summary>
        /// Shared refresh entry point for Page_Load and the grid handlers. Any mode other than the
        /// documents list is shown through the edit panel.
        /// </summary>
        public override void RefreshContent()
        {
            GlobalSetup();

            if ( TabDialog.Mode == MaxTabbedDialogMode.MyDocuments )
            {
                DisplayInViewMode();
            }
            else
            {
                DisplayInEditMode();
            }
        }

        /// <summary>
        /// Checks the form in order: name present, a file required for new documents, a file name
        /// with an extension, a non-empty upload and a valid date. The first failure shows an alert
        /// and returns false. It then copies the form into CurrentDoc and inserts or updates it
        /// through docAccess, returning true only when that succeeds.
        /// </summary>
        private bool SaveDocument()
        {
            //Save the document
            DocumentList list;
            // Only an empty string counts as a new document. Otherwise the stored document is
            // reloaded, so saving edits it rather than a stale copy.
            if ( SelectedKey == "" )
            {
                CurrentDoc = new Document( CurrentEntry.Key );
                CurrentDoc.SetFieldLabels( Session[ "CurrentAddressBookKey" ].ToString() );
            }
            else
            {
                list = docAccess.ReadList( Search.KEY( SelectedKey ) );
                if ( list.Count > 0 )
                {
                    CurrentDoc = list [ 0 ];
                }
            }

            if ( docName.Text.Trim ( ) == "" )
            {
                SessionVars.Alert( this.Page, m_StrMgr.GetString( -1, "MSG_ABOOK_EMTPY_NAME" ) );
                return ( false );
            }

            bool isNewDoc = ( SelectedKey == "" );

            if ( isNewDoc && fieldAttachment.Value.Trim().Length == 0 )
            {
                SessionVars.Alert( this.Page, m_StrMgr.GetString( -1, "MSG_ABOOK_FILE_UPLOAD" ) );
                return ( false );
            }

            if ( fieldAttachment.Value.Trim().Length > 0 )
            {            
                // Rejects names with no dot or with a dot only at index 0. For example, ".pdf"
                // gives 0 and is rejected, while "a.pdf" gives 1 and is accepted.
                if ( 1 > fieldAttachment.Value.IndexOf( "." ) )
                {
                    SessionVars.Alert( this.Page, m_StrMgr.GetString( -1, "MSG_ABOOK_FILE_UPLOAD_EXT" ) );
                    return ( false );
                }

                if ( 0 == fieldAttachment.PostedFile.InputStream.Length )
                {
                    SessionVars.Alert( this.Page, m_StrMgr.GetString( -1, "MSG_ABOOK_FILE_UPLOAD_NOT_FOUND" ) );
                    return ( false );
                }
            }

            DateTime date;
            try
            {
                // Parses with the current culture's rules. A parse failure and a year that is not
                // four digits (for example 999) both land in the catch below.
                date = DateTime.Parse ( docDate.Text + " " + docTime.Text );
                date = date.AddSeconds ( this.hidSeconds );
                if ( 4 != date.Year.ToString().Length )
                {
                    throw new Exception();
                }
            }
            catch ( System.Exception )
            {
                // Formatting Error			
                SessionVars.Alert( this.Page, m_StrMgr.GetString( -1, "MSG_ABOOK_NOTE_INVALID_DATE_TIME" ) );
                return false;
            }

            // The stored description gets the portal and author line in front of it, and the owner
            // is always blank.
            CurrentDoc.Description.Value = docName.Text;
            CurrentDoc.LongDescription.Value = ConstructDocumentDescriptionPrefix () + docDesc.Text;
            // Seconds are always written as 00. For example, 14:30 plus 45 stored seconds becomes
            // 14:30:45 and is saved as "14:30:00.000".
            CurrentDoc.DateTime.Value = date.ToString ( "yyyy-MM-dd HH:mm:00.000" );
            CurrentDoc.Owner.Value = "";
            // The category depends on the entry type. For a campaign, or any type not listed, the
            // document's category is left as it was.
            if ( ObjectType.GetObjectType( CurrentEntry.Key ) == ObjectType.Case )
            {
                CurrentDoc.Category.Value = ExternalSessionManagement.GetCustomerServiceDocCategory ( Page );                
            }
            else if ( ObjectType.GetObjectType( CurrentEntry.Key ) == ObjectType.Opportunity )
            {
                CurrentDoc.Category.Value = ExternalSessionManagement.GetOpportunityDocCategory ( Page );
            }
            else if ( ObjectType.GetObjectType( CurrentEntry.Key ) == ObjectType.AbEntry ||
                      ObjectType.GetObjectType( CurrentEntry.Key ) == ObjectType.AdditionalAddress ||
                      ObjectType.GetObjectType( CurrentEntry.Key ) == ObjectType.AdditionalContact ||
                      ObjectType.GetObjectType( CurrentEntry.Key ) == ObjectType.AdditionalOrganization )
            {
                CurrentDoc.Category.Value = ExternalSessionManagement.GetAbEntryDocCategory ( Page );                
            }            

            try
            {
                // The stream stays empty when no file was chosen. An update then sends only the
                // metadata.
                MemoryStream ms = new MemoryStream();
                if(fieldAttachment.Value!="")
                {
                    Stream s = fieldAttachment.PostedFile.InputStream;
                    // restrict attachment file to be not larger than 4 MB
                    if( s.Length > 4194304L ) 
                    {
                        s.Close();
                        SessionVars.Alert( this.Page, m_StrMgr.GetString ( -1, "MSG_ABOOK_ATTACH_TOO_LARGE" ) );
                        return false;
                    }
                    // A single Read call fills the buffer. The cast to int cannot overflow,
                    // because the size has already been limited to 4 MB.
                    byte[] bytes = new byte [ s.Length ];
                    s.Read( bytes, 0, ( int ) s.Length );
                    ms.Write( bytes, 0, ( int ) s.Length );
                }

                if ( isNewDoc )
                {
                    // The key is read after the insert and kept in the session, so Download can
                    // find the new document once the grid selection is gone.
                    docAccess.Insert( CurrentDoc, fieldAttachment.PostedFile.FileName, ms );
                    Session[ DOCS_LAST_SELECTED_KEY ] = CurrentDoc.Key;                    
                }
                else
                {
                    // The metadata is always updated. The file contents are replaced only when a
                    // new file was chosen.
                    docAccess.Update( CurrentDoc );

                    if ( fieldAttachment.Value != "" )
                    {
                        docAccess.SetData( CurrentDoc.Key , fieldAttachment.PostedFile.FileName , ms );
                    }
                }

            }
            catch
            {
                // Any error while storing returns false with no alert. DoAction then keeps the
                // edit panel open.
                return false;
            }

            return ( true );
        }


        private void PrepareCombos( Document doc )
        {
        }

        /// <summary>
        /// Binds the options and selects the item whose value equals textValue. A non-blank value
        /// that is not in the list is added as a new item and selected by its text, and a blank
        /// value leaves the binding's default selection.
        /// </summary>
        private void FillDocCombo( OptionList optList,
                                    DropDownList dropDownList,
                                    string textValue )
        {
            MaxData.BindOptionList( dropDownList, optList );

            ListItem newItem = dropDownList.Items.FindByValue( textValue );
            if ( null != newItem )
            {
                dropDownList.SelectedIndex = dropDownList.Items.IndexOf( newItem );
            }
            else
            {
                if ( textValue.Trim() != "" )
                {
                    dropDownList.Items.Add( textValue );
                    newItem = dropDownList.Items.FindByText( textValue );
                    dropDownList.SelectedIndex = dropDownList.Items.IndexOf( newItem );
                }
            }
        }

        /// <summary>
        /// Reuses the grid's data provider if one is already registered under the grid's client ID,
        /// so its state carries over between requests. Only a newly created provider resets the
        /// sort direction. ParentKey is set again every time to the current entry.
        /// </summary>
        private void DisplayInViewMode()
        {
			DocsGridDataProvider provider = ( DocsGridDataProvider ) MaxGrid2DataServer.FindDataProvider( Page, docsGrid.ClientID );
			if ( null == provider )
			{
				provider = new DocsGridDataProvider( 
                    ( AddressBookMaster ) Session[ "maxab" ],
                    Session[ "loginstring" ] as string,
                    CurrentUser );
            
                docsGrid.SortDirection = true;
            }
            provider.ParentKey = TabDialog.CurrentEntryKey;            
            docsGrid.CurrentKey = SelectedKey;
            docsGrid.DataProvider = provider;
			docsGrid.AllowSorting = true;

            if ( !CurrentUser.Rights.DocumentInsert.Value )
            {
                TabDialog.LockButton( "Add" );
            }

            if ( !CurrentUser.Rights.DocumentDelete.Value )
            {
                TabDialog.LockButton( "Delete" );
            }

            // Without read rights the Download button is locked and hidden. Otherwise it is shown
            // and enabled.
            if ( !CurrentUser.Rights.DocumentRead.Value )
            {
                TabDialog.LockButton( "Download" );
                TabDialog.HideDownloadButton();                
            }
            else
            {
                TabDialog.ShowDownloadButton();
                TabDialog.EnableDownloadButton();
            }
    
            SetStylesForDisabledButtons();
        }

        /// <summary>
        /// Gives the text "&lt;portal&gt; document entry by &lt;user full name&gt;:" followed by
        /// CRLF.
        /// </summary>
        private string ConstructDocumentDescriptionPrefix ()
        {
            return string.Format ( "{0} document entry by {1}:\r\n", ExternalSessionManagement.GetPortalName ( Page ), ExternalSessionManagement.GetCurrentUserFullName ( Page ) );
        }

        /// <summary>
        /// Fills the edit panel. An existing document is loaded by SelectedKey and its key is
        /// remembered in the session. Otherwise an "Untitled" document dated now is built and the
        /// name text is selected. Rights decide whether the fields can be edited, and the download
        /// button is shown only for existing documents.
        /// </summary>
        private void DisplayInEditMode()
        {            
            Page.RegisterHiddenField( HiddenFieldForSorting, SortExpression );

            Valraria.External.StaticClasses.JavaScript.SetFocusOn( Page, docName.ClientID );        


            bool needInit = false;
            if (SelectedKey != "" && SelectedKey != null)
            {
                Session[ DOCS_LAST_SELECTED_KEY ] = SelectedKey;
            
                DocumentList list = docAccess.ReadList( Search.KEY( SelectedKey ) );
                if ( list.Count > 0 )
                {
                    CurrentDoc = list [ 0 ];
                }
            }
            else
            {
                needInit = true;
                CurrentDoc = new Document( CurrentEntry.Key );
                CurrentDoc.SetFieldLabels( Session[ "CurrentAddressBookKey" ].ToString() );
                CurrentDoc.Description.Value = "Untitled";
                Valraria.External.StaticClasses.JavaScript.SelectContent( Page, docName.ClientID );
                // Builds the current moment from the culture's short date and short time strings,
                // so the seconds are dropped.
                CurrentDoc.DateTime.Value = MaxData.ParseStringToMxDateTime( DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString () );                
            }

            // Skipped after a failed save (ErrorMode 1), so the posted values stay in the boxes.
            // It is also skipped when no stored document matched the key.
            if ( 1 != ErrorMode && null != CurrentDoc )
            {
                docName.Text = CurrentDoc.Description.Value;
                docName.MaxLength = CurrentDoc.Description.MaximumCharacters;				
                docDesc.Text = CurrentDoc.LongDescription.Value;
                docDesc.MaxLength = CurrentDoc.LongDescription.MaximumCharacters;
                // The client-side save handler passes the description's maximum length to
                // checkInput and cancels the postback when that check fails.
                TabDialog.SetSaveButtonOnClick ( string.Format ( "if ( !checkInput({0}) ) return false;", CurrentDoc.LongDescription.MaximumCharacters ) );                
                docDate.Text = DateTime.Parse ( CurrentDoc.DateTime.DateValue ).ToShortDateString();
                docTime.Text = DateTime.Parse ( CurrentDoc.DateTime.Value ).ToShortTimeString();
                // Records the current second so SaveDocument can add it to the minute-only time.
                this.hidSeconds = DateTime.Now.Second;

                // init user rigths
                bool rights = CurrentUser.Rights.DocumentModify.Value;
                if ( needInit )
                {
                    rights = CurrentUser.Rights.DocumentInsert.Value;
                    rowUpload.Visible = true;
                }
                else
                {
                    rowUpload.Visible = false;
                }

                docName.ReadOnly = ! rights;
                docDesc.ReadOnly = ! rights;
                // Date and time are always read-only. The two CSS lines after the rights branch
                // always give them the disabled look.
                docDate.ReadOnly = true;
                docTime.ReadOnly = true;

                if ( !rights )
                {
                    TabDialog.DisableSaveButton();
                    docName.CssClass = "toolbar_entry_white_disabled";

                    docDesc.CssClass = "toolbar_entry_white_disabled";

                    docDate.CssClass = "toolbar_entry_white_disabled";

                    docTime.CssClass = "toolbar_entry_white_disabled";

                }
                else
                {
                    TabDialog.EnableSaveButton();
                    docName.CssClass = "toolbar_entry";
                    docDesc.CssClass = "toolbar_entry";
                    docDate.CssClass = "toolbar_entry";
                    docTime.CssClass = "toolbar_entry";
                }                
                docDate.CssClass = "toolbar_entry_white_disabled";
                docTime.CssClass = "toolbar_entry_white_disabled";
                PrepareCombos ( CurrentDoc );
            }            
            if ( needInit )
            {
                TabDialog.HideDownloadButton();
                TabDialog.DisableDownloadButton();                
            }
            else
            {
                TabDialog.ShowDownloadButton();            
                TabDialog.EnableDownloadButton();
            }
                        
            
            SetStylesForDisabledButtons();
        }

        #region Web Form Designer generated code
        /// <summary>
        /// Calls InitializeComponent before base.OnInit so the string manager is taken from the
        /// session before the load handlers use it.
        /// </summary>
        override protected void OnInit( EventArgs e )
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit( e );
        }

        ///<summary>
        ///	Required method for Designer support - do not modify
        ///	the contents of this method with the code editor.
        ///</summary>
        private void InitializeComponent()
        {
            m_StrMgr = ( Valraria.Administrator.StrResourceMgr ) Session[ "StringResourceManager" ];        
        }
        #endregion

        /// <summary>
        /// Handles footer actions. It returns false only when a save fails. Delete returns true at
        /// once, without GlobalSetup or any other work.
        /// </summary>
        public override bool DoAction( ActionsFooter.MaxActionEnum Action )
        {
            if ( Action != ActionsFooter.MaxActionEnum.Delete )
            {
                GlobalSetup();
            }

            ErrorMode = 0;            
            switch ( Action )
            {
                case ActionsFooter.MaxActionEnum.Delete:
                    {
                        return true;
                    }
                case ActionsFooter.MaxActionEnum.Add:
                    {
                        ToAddMode();
                        break;
                    }
                case ActionsFooter.MaxActionEnum.Download:
                    {
                        // With no grid selection, Download falls back to the last key stored in
                        // the session. Afterwards the tab returns to edit mode with ErrorMode set,
                        // so the edit fields are not repopulated.
                        bool dummySelectionEmpty = ( null == docsGrid.CurrentKey );
                        this.SelectedKey = docsGrid.CurrentKey;
                        Download();                        
                        if ( dummySelectionEmpty )
                        {
                            // dummy selection occurred, restore to initial settings
                            TabDialog.Mode = MaxTabbedDialogMode.MyDocumentEdit;
                            GlobalSetupIsDone = false;
                            ErrorMode = 1;
                            return true;
                        }
                        break;
                    }
                case ActionsFooter.MaxActionEnum.Save:
                    {

                        // After a successful save the client save handler is cleared and the tab
                        // goes back to the list. Clearing the flag makes the next RefreshContent
                        // run setup again.
                        if ( SaveDocument() )
                        {
                            TabDialog.ClearSaveButtonOnClick();
                            TabDialog.Mode = MaxTabbedDialogMode.MyDocuments;
                            GlobalSetupIsDone = false;
                        }
                        else
                        {
                            // After a failed save the edit panel is redrawn at once, with
                            // ErrorMode 1 keeping the user's input.
                            TabDialog.Mode = MaxTabbedDialogMode.MyDocumentEdit;
                            GlobalSetupIsDone = false;
                            ErrorMode = 1;

                            panelView.Visible = ( TabDialog.Mode == MaxTabbedDialogMode.MyDocuments );
                            panelEdit.Visible = ( TabDialog.Mode == MaxTabbedDialogMode.MyDocumentEdit );

                            DisplayInEditMode();
                            return false;
                        }
                    }                    
                    break;
                case ActionsFooter.MaxActionEnum.Cancel:
                    TabDialog.ClearSaveButtonOnClick();
                    TabDialog.Mode = MaxTabbedDialogMode.MyDocuments;
                    GlobalSetupIsDone = false;
                    break;
                case ActionsFooter.MaxActionEnum.DeleteSelected:
                    DeleteDocuments();
                    break;
                case ActionsFooter.MaxActionEnum.Edit:
                    // Edit with no selected row just returns to the list view.
                    if ( string.IsNullOrEmpty( docsGrid.CurrentKey ) )
                    {
                        TabDialog.Mode = MyViewMode;
                        GlobalSetupIsDone = false;
                        break;
                    }
                    // Editing shows the note label and hides the upload row, and the grid's
                    // current row becomes SelectedKey for DisplayInEditMode.
                    docLabel.Text = m_StrMgr.GetString( -1, "GEN_ABOOK_EDIT_DOC" );
                    UploadReplaceLabel.Text = m_StrMgr.GetString( -1, "GEN_ABOOK_REPLACE_DOC" );

                    NoteLabel.Visible = true;
                    rowUpload.Visible = false;

                    this.SelectedKey = docsGrid.CurrentKey;
                    TabDialog.Mode = MaxTabbedDialogMode.MyDocumentEdit;
                    GlobalSetupIsDone = false;
                    break;
            }

            return ( true );
        }

        private void DeleteDocuments()
        {
        }

        /// <summary>
        /// Delete documents
        /// </summary>
        private void DeleteDocument( string DocumentKey )
        {
            // Empty keys are skipped. A failed delete writes an alert containing the exception
            // text straight into the response.
            try
            {                
                if ( DocumentKey != "" )
                {
                    docAccess.Delete( DocumentKey );
                }
            }
            catch ( Exception ex )
            {
                Response.Write( "<script>alert(\"Could not delete Document.\\r\\n" + ex.ToString() + "\");</script>" );
            }

        }

        private void docsGrid_SortCommand( object source, DataGridSortCommandEventArgs e )
        {
            // SortExpressionManager combines the clicked column with the current expression, and
            // the content is then rebuilt.
            this.SortExpression = new SortExpressionManager( e, this.SortExpression ).SortExpression;
            this.OnContentUpdate();
            this.RefreshContent();
        }

        private void docsGrid_RowClick( object sender, EventArgs e )
        {
            // Resolves the dialog again, because this handler can run before GlobalSetup in the
            // request. The grid's current row then becomes the document to edit.
            TabDialog = ( MaxTabbedDialog ) Parent.Parent.Parent;

            this.SelectedKey = docsGrid.CurrentKey;
            TabDialog.Mode = MaxTabbedDialogMode.MyDocumentEdit;

            docLabel.Text = m_StrMgr.GetString( -1, "GEN_ABOOK_EDIT_DOC_COL" );

            OnContentUpdate();
            RefreshContent();
        }

        /// <summary>
        /// Null or empty keys give "Public". User keys resolve to a display name through the user
        /// ID, group keys to the group's display name, and any other type to a localized
        /// invalid-type string.
        /// </summary>
        private string GetFullNameByKey( string key )
        {
            if ( key == null || 0 == key.CompareTo( string.Empty ) )
            {
                return "Public";
            }
            switch ( ObjectType.GetObjectType( key ) )
            {
                case ObjectType.User:
                    return ( MaxData.GetUserDisplayNameByID( Page, userAccess, MaxData.GetUserIDByKey( Page, userAccess, key ) ) );
                case ObjectType.Group:
                    return ( MaxData.GetGroupDisplayNameByKey( groupAccess, key ) );
                default:
                    return ( m_StrMgr.GetString( -1, "GEN_ABOOK_NOTE_INVALID_TYPE" ) );
            }
        }

        private void docsGrid_PageIndexChanged( object source, DataGridPageChangedEventArgs e )
        {
            // Rebuilds the content so the grid shows the new page.
            OnContentUpdate();
            RefreshContent();
        }

        private void btnDownLoad_Click( object sender, System.EventArgs e )
        {

        }
    }
}
