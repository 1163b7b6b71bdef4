namespace Valraria.Wireless.Content.Documents {
    
    
    /// <summary>
    ///Details
    ///</summary>
    /// <remarks>
    ///To accomodate design-time page preview, this class should not contain any initialization 
    ///logic (constructors or variable initializations).
    ///</remarks>
    public class Details : System.Web.UI.MobileControls.MobilePage, System.Web.SessionState.IRequiresSessionState {
        
        /// <summary>
        /// Passed to the details helper in DisplayTombstone; true means rows with no value are left
        /// out of the output.
        /// </summary>
        public const bool DoNotShowEmptyRows = true;
        
        /// <summary>
        ///Control iPhone.
        ///</summary>
        /// <remarks>
        ///Auto-generated field.
        ///To modify move field declaration from designer file to code-behind file.
        ///</remarks>
        protected global::System.Web.UI.MobileControls.DeviceSpecific iPhone;
        
        /// <summary>
        ///Control DeviceSpecific1.
        ///</summary>
        /// <remarks>
        ///Auto-generated field.
        ///To modify move field declaration from designer file to code-behind file.
        ///</remarks>
        protected global::System.Web.UI.MobileControls.DeviceSpecific DeviceSpecific1;
        
        /// <summary>
        ///Control detailsPanel.
        ///</summary>
        /// <remarks>
        ///Auto-generated field.
        ///To modify move field declaration from designer file to code-behind file.
        ///</remarks>
        protected global::System.Web.UI.MobileControls.Panel detailsPanel;
        
        /// <summary>
        ///Control backLink.
        ///</summary>
        /// <remarks>
        ///Auto-generated field.
        ///To modify move field declaration from designer file to code-behind file.
        ///</remarks>
        protected global::System.Web.UI.MobileControls.Image backLink;
        
        /// <summary>
        ///Control mainLink.
        ///</summary>
        /// <remarks>
        ///Auto-generated field.
        ///To modify move field declaration from designer file to code-behind file.
        ///</remarks>
        protected global::System.Web.UI.MobileControls.Image mainLink;
        
        /// <summary>
        ///Control lblABSpace.
        ///</summary>
        /// <remarks>
        ///Auto-generated field.
        ///To modify move field declaration from designer file to code-behind file.
        ///</remarks>
        protected global::System.Web.UI.MobileControls.Label lblABSpace;
        
        /// <summary>
        ///Control mainABLink.
        ///</summary>
        /// <remarks>
        ///Auto-generated field.
        ///To modify move field declaration from designer file to code-behind file.
        ///</remarks>
        protected global::System.Web.UI.MobileControls.Image mainABLink;
        
        /// <summary>
        ///Control lblOppSpace.
        ///</summary>
        /// <remarks>
        ///Auto-generated field.
        ///To modify move field declaration from designer file to code-behind file.
        ///</remarks>
        protected global::System.Web.UI.MobileControls.Label lblOppSpace;
        
        /// <summary>
        ///Control mainOppLink.
        ///</summary>
        /// <remarks>
        ///Auto-generated field.
        ///To modify move field declaration from designer file to code-behind file.
        ///</remarks>
        protected global::System.Web.UI.MobileControls.Image mainOppLink;
        
        /// <summary>
        ///Control lblCSCasesSpace.
        ///</summary>
        /// <remarks>
        ///Auto-generated field.
        ///To modify move field declaration from designer file to code-behind file.
        ///</remarks>
        protected global::System.Web.UI.MobileControls.Label lblCSCasesSpace;
        
        /// <summary>
        ///Control mainCSCasesLink.
        ///</summary>
        /// <remarks>
        ///Auto-generated field.
        ///To modify move field declaration from designer file to code-behind file.
        ///</remarks>
        protected global::System.Web.UI.MobileControls.Image mainCSCasesLink;
        
        /// <summary>
        ///Control mainCalendarLink.
        ///</summary>
        /// <remarks>
        ///Auto-generated field.
        ///To modify move field declaration from designer file to code-behind file.
        ///</remarks>
        protected global::System.Web.UI.MobileControls.Image mainCalendarLink;
        
        /// <summary>
        ///Control lblCLibrarySpace.
        ///</summary>
        /// <remarks>
        ///Auto-generated field.
        ///To modify move field declaration from designer file to code-behind file.
        ///</remarks>
        protected global::System.Web.UI.MobileControls.Label lblCLibrarySpace;
        
        /// <summary>
        ///Control mainCLibraryLink.
        ///</summary>
        /// <remarks>
        ///Auto-generated field.
        ///To modify move field declaration from designer file to code-behind file.
        ///</remarks>
        protected global::System.Web.UI.MobileControls.Image mainCLibraryLink;
        
        /// <summary>
        ///Control lblDashBoardsSpace.
        ///</summary>
        /// <remarks>
        ///Auto-generated field.
        ///To modify move field declaration from designer file to code-behind file.
        ///</remarks>
        protected global::System.Web.UI.MobileControls.Label lblDashBoardsSpace;
        
        /// <summary>
        ///Control mainDashboardsLink.
        ///</summary>
        /// <remarks>
        ///Auto-generated field.
        ///To modify move field declaration from designer file to code-behind file.
        ///</remarks>
        protected global::System.Web.UI.MobileControls.Image mainDashboardsLink;
        
        /// <summary>
        ///Control Form1.
        ///</summary>
        /// <remarks>
        ///Auto-generated field.
        ///To modify move field declaration from designer file to code-behind file.
        ///</remarks>
        protected global::System.Web.UI.MobileControls.Form Form1;
        
        /// <summary>
        /// "-none-" is the sentinel that ManageActions compares against to mean no action was
        /// chosen.
        /// </summary>
        private string CurrentAction = "-none-";
        
        private string Title;
        
        private Valraria.Wireless.Encodable CurrentKey;
        
        private Valraria.Wireless.Encodable ParentKey;
        
        private Valraria.Data.Document CurrentEntry;
        
        private Valraria.Data.DocumentAccess eAccess;
        
        private Valraria.Wireless.DetailsOutput.Documents.DocumentDetailsOutputAssistant docDet;
        
        private Valraria.Administrator.StrResourceMgr m_StrMgr;
        
        /// <summary>
        ///Patterns used in synthesized code to encourage strong typing of objects accessible in the Page.
        ///</summary>
        /// <remarks>
        ///These fake declarations exist to support patterns (like strongly-typed Master pages) that are not 
        ///typically supported in Web Pages, but can be when synthesized in Web Sites.
        ///</remarks>
        protected System.Web.Profile.DefaultProfile Profile {
            get {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        protected ASP.global_asax ApplicationInstance {
            get {
                return ((ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        /// <summary>
        ///Page_Load
        ///</summary>
        /// <param name="sender">Event generator</param>
        /// <param name="e">Event data</param>
        protected void Page_Load(object sender, System.EventArgs e) {
            // Tracing is switched off here, so the Warn and Write calls in this page produce
            // output only if this line is changed.
            this.Trace.IsEnabled = false;
            this.Trace.TraceMode = System.Web.TraceMode.SortByTime;
            this.Trace.Warn("PageLoad started...");
            // Access is checked before anything reads the session or query string, so later steps
            // run only after CheckAccess returns.
            Valraria.Wireless.SessionManagement.CheckAccess(this);
            // Substitutions are cleared before this page registers its own back link, so the entry
            // set next is not affected by a previous page.
            Valraria.Wireless.BackLinkManagement.ClearSubst(this);
            Valraria.Wireless.BackLinkManagement.Set(this, "blDocDetailsPage");
            // The string manager comes from session; every label and title below depends on it
            // being present there.
            m_StrMgr = ((Valraria.Administrator.StrResourceMgr)(this.Session["StringResourceManager"]));
            if ((this.Request.QueryString["key"] != null)) {
                // Encodable reads the named query parameter itself; it is constructed only when
                // that parameter exists.
                CurrentKey = new Valraria.Wireless.Encodable(this, "key");
            }
            if ((this.Request.QueryString["parentkey"] != null)) {
                ParentKey = new Valraria.Wireless.Encodable(this, "parentkey");
            }
            this.Trace.Write("PageLoad init ended...");
            // The document is loaded and shown only when both "key" and "parentkey" are present;
            // with either missing the page renders no details, and CurrentKey or ParentKey stays
            // null.
            if (((this.Request.QueryString["key"] != null) 
                        && (this.Request.QueryString["parentkey"] != null))) {
                this.DisplayTombstone();
            }
            this.Trace.Warn("PageLoad ended...");
        }
        
        /// <summary>
        /// Looks for user actions selected (email, delete) and redirects accordingly, returns false if no action was selected.
        /// </summary>
        /// <returns></returns>
        private bool ManageActions() {
            // CurrentAction is reassigned from the helper's reading of the request before the
            // comparison; "-none-" is the same sentinel the field starts with, so no action means
            // the page is drawn normally.
            if ((this.CurrentAction = this.docDet.GetAction(this)) == "-none-") {
                return false;
            }
            switch (this.CurrentAction) {
                case "EmailDocument":
                    // The back link for the target page is cleared before redirecting, so the
                    // email page starts with no stale back-navigation entry.
                    Valraria.Wireless.BackLinkManagement.Clear(this, "blDocEmailPage");
                    // The email page receives the document's own key under "dockey", taken from
                    // the loaded entry rather than from the query string, plus the parent key for
                    // returning.
                    this.RedirectToMobilePage(Valraria.Wireless.UrlManagement.DocWriteEmail(new Valraria.Wireless.Encodable(this, "dockey", true, CurrentEntry.Key), ParentKey));
                    break;
                case "DELETE":
                    Valraria.Wireless.BackLinkManagement.Clear(this, "blDocDeletePage");
                    // Delete passes the key from the query string unchanged, together with the
                    // parent key.
                    this.RedirectToMobilePage(Valraria.Wireless.UrlManagement.DocDeleteUrl(CurrentKey, ParentKey));
                    break;
            }
            return true;
        }
        
        /// <summary>
        /// DisplayTombstone
        /// </summary>
        private void DisplayTombstone() {
            Valraria.Data.AddressBookMaster abMaster = Valraria.Wireless.SessionManagement.ABMaster(this);
            string login = Valraria.Wireless.SessionManagement.LoginString(this);
            // Document access is tied to the current login, so getDocumentByKey looks up documents
            // through this user's access object.
            eAccess = abMaster.CreateDocumentAccess(login);
            CurrentEntry = Valraria.Wireless.MaxData.getDocumentByKey(eAccess, CurrentKey.Value);
            // The helper is built around CurrentEntry before ManageActions runs, because GetAction
            // is read from it and the email case uses CurrentEntry.Key.
            docDet = new Valraria.Wireless.DetailsOutput.Documents.DocumentDetailsOutputAssistant(this.detailsPanel, CurrentEntry, true, m_StrMgr);
            // A selected action redirects away, so the details are not rendered; returning here
            // skips DisplayActions and DisplayDocument for that request.
            if (ManageActions()) {
                return;
            }
            // Empty-row suppression must be set before DisplayActions and the field output that
            // follow.
            this.docDet.DoNotShowEmptyRows = DoNotShowEmptyRows;
            this.docDet.DisplayActions();
            this.Trace.Write("Tombstone init ended");
            this.DisplayDocument();
        }
        
        private void DisplayViewActionsCombos() {
        }
        
        /// <summary>
        /// Shows all the properties of the requested document 
        /// </summary>
        private void DisplayDocument() {
            Valraria.Data.Document currDoc = CurrentEntry;
            Valraria.Data.AddressBookMaster abMaster = Valraria.Wireless.SessionManagement.ABMaster(this);
            string login = Valraria.Wireless.SessionManagement.LoginString(this);
            abMaster.CreateUserAccess(login);
            // The title joins the localized prefix with the parent's name kept in session under
            // "__doc_parentname"; the prefix must carry its own trailing space if one is wanted.
            this.Title = (m_StrMgr.GetString(-1, "GEN_DOC_FOR") + Valraria.Wireless.SessionManagement.GetSessionString(this, "__doc_parentname"));
            this.docDet.DisplayTitle(this.Title);
            this.docDet.DisplayField(m_StrMgr.GetString(-1, "FLD_DOC_NAME"), currDoc.Description);
            // Date and time are both taken from the same DateTime value and formatted separately
            // for the current page.
            this.docDet.DisplayField(m_StrMgr.GetString(-1, "FLD_DOC_DATE"), Valraria.Wireless.Common.WriteDate(this, currDoc.DateTime.Value));
            this.docDet.DisplayField(m_StrMgr.GetString(-1, "FLD_DOC_TIME"), Valraria.Wireless.Common.WriteTime(this, currDoc.DateTime.Value));
            this.docDet.DisplayField(m_StrMgr.GetString(-1, "FLD_DOC_CATEGORY"), currDoc.Category);
            // The long description goes through DisplayLongTextField rather than DisplayField,
            // keeping it apart from the short fields above.
            this.docDet.DisplayLongTextField(m_StrMgr.GetString(-1, "FLD_DOC_DESCRIPTION"), currDoc.LongDescription.Value);
            // DisplayEnd closes the output after all fields; fields added later belong above it.
            this.docDet.DisplayEnd();
        }
        
        /// <summary>
        ///Required method for Designer support - do not modify
        ///the contents of this method with the code editor.
        ///</summary>
        protected override void OnInit(System.EventArgs e) {
            // Components are set up before base initialization runs.
            this.InitializeComponent();
            base.OnInit(e);
        }
        
        /// <summary>
        ///Required method for Designer support - do not modify
        ///the contents of this method with the code editor.
        ///</summary>
        private void InitializeComponent() {
        }
    }
}
