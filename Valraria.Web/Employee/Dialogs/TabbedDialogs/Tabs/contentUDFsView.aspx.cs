using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.SessionState;
using System.Text;

using Valraria.Web.UI.MaxGrid;
using Valraria.Data;
using Valraria.Administrator;
using Valraria.Employee.Dialogs.UDF;
using Valraria.Employee.Comparers;


namespace Valraria.Employee.Dialogs.TabbedDialogs.Tabs
{
    /// <summary>
    /// Summary description for listUDFs.
    /// </summary>
    public class contentUDFsView : System.Web.UI.Page, IRequiresSessionState
    {
        protected MaxGrid2 UdfsHiddenGrid;
        protected Label lblColHeadField;
        protected Label lblColHeadValues;
        protected Table ContentTablehead;
        protected TreeView UDFTreeView;
        protected TableCell TreeViewControlCell;
        protected Table TreeViewTable;
        protected TableCell TreeViewCell;
        protected TableRow ContentRow;
        protected Table ContentTable;
        protected CheckBox chkShowBlanks;
        protected CheckBox chkShowHidden;
        protected HtmlForm contentUDFListForm;

        private void SetInterfaceStrings()
        {
            m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];

            chkShowBlanks.Text = m_StrResMgr.GetString(-1, "GEN_SHOW_BLANK_FLD");
            chkShowHidden.Text = m_StrResMgr.GetString(-1, "GEN_SHOW_HIDDEN_FLD");

            lblColHeadField.Text = m_StrResMgr.GetString(-1, "GEN_UDF_COLHEAD_FIELD");
            lblColHeadValues.Text = m_StrResMgr.GetString(-1, "GEN_UDF_COLHEAD_VALUES");
        }


        #region Web Form Designer generated code
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            // Interface strings are loaded during Init, so the resource manager is set before
            // Page_Load uses it for the script strings.
            SetInterfaceStrings();

            base.OnInit(e);
        }


        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
        }
        #endregion

        private StrResourceMgr m_StrResMgr;

        private String entryKey;
        private string CurrentMode;

        const string FolderSeparator = @"\";
        private bool bShowBlank;
        private bool bShowHidden;
        private AddressBookMaster	Master;
        private string LoginString;
        private AbEntryAccess	abAccess;
        private UdfAccess eUdfAccess;
        private UdfDefinitionList udfDefList;
        private bool IsPostBackOfParent = false;
        private bool DisableEditing = false;
        private bool DisableFieldEditing = false;
        private bool doExpandEmptyMandatories = true;
        private User aUser = null;	// Used to hold current logged-in user record.


        private string UDFDefListSessionID;

        const int SYSTEM_UDF_RANGE_START = 55000;
        const int SYSTEM_UDF_RANGE_END = 59999;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Check if logged in. If not redirect to login screen. 
            LoginString = UserAccess.CheckLogin(this);
            Master = (AddressBookMaster)Session["maxAb"];
            // Get logged-in user record for checking of rights later on.
            aUser = (User)Session["loggedInUser"];

            // ReadParameters must run first, because ReadUDFList needs entryKey and
            // IsPostBackOfParent to choose between the session list and a fresh read.
            ReadParameters();

            ReadUDFList();

            JavaScriptStrings();

            // Read all UDFs belonging to this address book entry
            if (!IsPostBack)
            {
                chkShowBlanks.Checked = bShowBlank;
                chkShowHidden.Checked = bShowHidden;

                DisplayTree();
                // System definitions are appended after the tree is built. They are marked
                // NotUser, so they would never appear in the tree anyway.
                AddSystemUDFsToSession();
            }
        }

        private void JavaScriptStrings()
        {
            string defaultReportTitleResource = GetDefaultReportTitleResourceId();

            string[,] jsStringArray = {
					{"JSS_REPORT_UDFS_TITLE", defaultReportTitleResource}
				};

            JSStringBuilder jsBuilder = new JSStringBuilder(jsStringArray);
            // A fixed key is used, so the string block is registered only once per page request.
            Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "__JSSTRING_SCRIPT__", jsBuilder.GetGeneratedString(m_StrResMgr, true));
        }

        private string GetDefaultReportTitleResourceId()
        {
            int objectType = ObjectType.GetObjectType(entryKey);
            switch (objectType)
            {
                case ObjectType.ContactHistory:
                    return ("GEN_AB_UDFS_REPORT_TITLE");
                case ObjectType.CsCase:
                    return ("GEN_CS_UDFS_REPORT_TITLE");
                case ObjectType.Opportunity:
                    return ("GEN_OPP_UDFS_REPORT_TITLE");
                case ObjectType.Campaign:
                    return ("GEN_CAMP_UDFS_REPORT_TITLE");
                case ObjectType.Company:            // Intentional fall-through
                case ObjectType.Contact:            // Intentional fall-through
                case ObjectType.Individual:         // Intentional fall-through
                // Companies, contacts, individuals and any unlisted type all use the address book
                // report title.
                default:
                    return ("GEN_AB_UDFS_REPORT_TITLE");
            }
        }

        #region Build Tree Functions
        /// <summary>
        /// Builds the UDF tree on the left
        /// </summary>
        private void DisplayTree()
        {
            UDFTreeView.Nodes.Clear();
            UDFTreeView.ParentNodeStyle.CssClass = "udfTreeNodeBold";
            UDFTreeView.ParentNodeStyle.ForeColor = Color.Black;
            UDFTreeView.RootNodeStyle.CssClass = "udfTreeNodeBold";
            TreeNode UDFRootNode = CreateFolderNode("User-Defined Fields", 0, true, false, -1);
            UDFRootNode.Expanded = true;
            UDFTreeView.Nodes.Add(UDFRootNode);

            // Put the entry key into session, so that the function that reads
            // the UDF list can determine what to get
            Session["currentEntryKey"] = entryKey;

            // Create data access objects for comguthering stuff
            abAccess = Master.CreateAbEntryAccess(LoginString);

            String entryName = "";
            String contactCompanyKey = "";
            AbEntry contactCompany = null;
            String contactCompanyName = "";
            Contact contact;
            String CaseContactKey = "";
            int objType = ObjectType.GetObjectType(entryKey);

            switch (objType)
            {
                // For Companies, Individuals, and Contact Histories
                // Just add the name and the list of UDFs
                case ObjectType.Company:
                case ObjectType.Individual:
                case ObjectType.ContactHistory:
                    entryName = MaxData.getEntryName(this.abAccess, entryKey);

                    // DisableEditing is set before each DisplayUdfsForEntry call, so it reflects
                    // the rights on the entry whose section is being built at that moment.
                    DisableEditing = !UserHasAbEntryEditRights(entryKey);

                    // Just add the udfDefList
                    // In this case, entry udfDefList should already hold the defintion list
                    DisplayUdfsForEntry(UDFRootNode, entryName, udfDefList, true, objType, entryKey);

                    break;
                // For Contacts, add the contact name
                // and the list of UDFs for contact
                // and then add the parent company name
                // and the list of UDFs on the parent company
                case ObjectType.Contact:
                    doExpandEmptyMandatories = false;

                    contact = (Contact)(MaxData.getEntryByKey(this.abAccess, entryKey));

                    if (contact != null)
                    {
                        entryName = MaxData.getEntryName(contact);
                        contactCompanyKey = MaxData.findParentKeyOfContact(this.abAccess, contact);
                    }
                    else
                    {
                        // A contact that cannot be read is treated as new, and its parent must
                        // then come from the query string. Without a parent key the page throws,
                        // because the company section cannot be built.
                        contactCompanyKey = Request["parentKey"];
                        entryName = "<New contact>";
                        if (contactCompanyKey == "" || contactCompanyKey == null)
                        {
                            throw new Exception("UDFs.aspx::'parentKey' parameter has not been supplied.");
                        }
                    }

                    contactCompany = (AbEntry)MaxData.getEntryByKey(this.abAccess, contactCompanyKey);
                    contactCompanyName = MaxData.getEntryName(contactCompany);

                    // Rights are checked on the parent company for its section. They are then
                    // rechecked on the contact itself before the contact's own section is built.
                    DisableEditing = !UserHasAbEntryEditRights(contactCompanyKey);

                    // When the company cannot be read, -2 is passed instead of a type looked up
                    // from a key.
                    if (contactCompany == null)
                        objType = -2;
                    else
                        objType = ObjectType.GetObjectType(contactCompany.Key);
                    DisplayUdfsForEntry(UDFRootNode, contactCompanyName, GetUdfList(contactCompanyKey), false, objType, contactCompanyKey);

                    DisableEditing = !UserHasAbEntryEditRights(entryKey);
                    doExpandEmptyMandatories = true;

                    DisplayUdfsForEntry(UDFRootNode, entryName, this.udfDefList, true, ObjectType.Contact, entryKey);

                    break;
                // For cases, add the case name
                // and the list of UDFs for case
                // and then add the case company name
                // and the list of UDFs for case company
                // and then add the parent company name
                // and the list of UDFs on the parent company
                case ObjectType.CsCase:
                    doExpandEmptyMandatories = false;

                    CSCaseAccess CAccess = Master.CreateCSCaseAccess(LoginString);
                    CAccess.SetObjectCulture(MaxData.GetPortalCultureString(this));
                    CSCase CA = MaxData.getCSCaseByKey(CAccess, entryKey);

                    if (CA != null)
                    {
                        CaseContactKey = CA.ContactKey.Value;
                        contactCompanyKey = CA.ParentKey;
                        contactCompany = (AbEntry)MaxData.getEntryByKey(abAccess, contactCompanyKey);
                        contactCompanyName = MaxData.getEntryName(contactCompany);

                        DisableEditing = !UserHasAbEntryEditRights(contactCompanyKey);

                        string theContactCompanyKey = contactCompanyKey;

                        if (contactCompany == null)
                            objType = -2;
                        else
                        {
                            objType = ObjectType.GetObjectType(contactCompany.Key);
                            theContactCompanyKey = contactCompany.Key;
                        }
                        DisplayUdfsForEntry(UDFRootNode, contactCompanyName, GetUdfList(theContactCompanyKey), false, objType, theContactCompanyKey);

                        // Only perform the following if there is an assoc. contact
                        if (CaseContactKey != "" && CaseContactKey != contactCompanyKey)
                        {
                            int objectType = ObjectType.Contact;
                            string caseContactName = "";
                            AbEntry caseContactCompany = (AbEntry)MaxData.getEntryByKey(this.abAccess, CaseContactKey);
                            string theCaseContactKey = CaseContactKey;

                            // The related entry may be a contact or an individual. The name and
                            // key come from the typed object, and for any other type the name
                            // stays empty and the original key is used.
                            if (caseContactCompany != null)
                            {
                                int objType2 = ObjectType.GetObjectType(caseContactCompany.Key);
                                if (objType2 == ObjectType.Contact)
                                {
                                    contact = (Contact)caseContactCompany;
                                    caseContactName = MaxData.getEntryName(contact);
                                    theCaseContactKey = contact.Key;
                                }
                                else if (objType2 == ObjectType.Individual)
                                {
                                    Individual caseContactIndividual = (Individual)caseContactCompany;
                                    caseContactName = MaxData.getEntryName(caseContactIndividual);
                                    theCaseContactKey = caseContactIndividual.Key;
                                }
                            }
                            DisableEditing = !UserHasAbEntryEditRights(CaseContactKey);

                            DisplayUdfsForEntry(UDFRootNode, caseContactName, GetUdfList(theCaseContactKey), false, objectType, theCaseContactKey);
                        }
                    }

                    // The entry's own case section is built with editing not disabled at this
                    // level. The per-field rights check in BuildOnClickModifyEvent still applies.
                    DisableEditing = false;
                    doExpandEmptyMandatories = true;

                    // And Display the case udfDefList on the tree
                    DisplayUdfsForEntry(UDFRootNode, "this case", udfDefList, true, ObjectType.CsCase, entryKey);

                    break;
                // For opportunities, add the opportunity name
                // and the list of UDFs for opportunity
                // and then add the opportunity company name
                // and the list of UDFs for opportunity company
                // and then add the parent company name
                // and the list of UDFs on the parent company
                case ObjectType.Opportunity:

                    doExpandEmptyMandatories = false;

                    OpportunityAccess OAccess = Master.CreateOpportunityAccess(LoginString);
                    Opportunity Op = null;

                    // There's an exception thrown an normal operations...strange enough, this 
                    // in fact adds ambiguity to the habitual try-catch idiom
                    try
                    {
                        Op = MaxData.getOppEntryByKey(OAccess, entryKey);
                    }
                    catch (Exception) { }

                    if (Op != null)
                    {
                        CaseContactKey = Op.ContactKey.Value;
                        contactCompanyKey = Op.ParentKey;
                        contactCompany = (AbEntry)MaxData.getEntryByKey(abAccess, contactCompanyKey);
                        contactCompanyName = MaxData.getEntryName(contactCompany);

                        DisableEditing = !UserHasAbEntryEditRights(contactCompanyKey);
                        string theContactCompanyKey = contactCompanyKey;
                        if (contactCompany == null)
                            objType = -2;
                        else
                        {
                            objType = ObjectType.GetObjectType(contactCompany.Key);
                            theContactCompanyKey = contactCompany.Key;
                        }
                        DisplayUdfsForEntry(UDFRootNode, contactCompanyName, GetUdfList(theContactCompanyKey), false, objType, theContactCompanyKey);

                        // Only perform the following if there is an assoc. contact
                        if (CaseContactKey != "" && CaseContactKey != contactCompanyKey)
                        {
                            int objectType = ObjectType.Contact; // may also be individual
                            string caseContactName = "";
                            string theContactKey = CaseContactKey;
                            AbEntry caseContactCompany = (AbEntry)MaxData.getEntryByKey(this.abAccess, CaseContactKey);

                            if (caseContactCompany != null)
                            {
                                int objType2 = ObjectType.GetObjectType(caseContactCompany.Key);
                                if (objType2 == ObjectType.Contact)
                                {
                                    contact = (Contact)caseContactCompany;
                                    caseContactName = MaxData.getEntryName(contact);
                                    theContactKey = contact.Key;
                                }
                                else if (objType2 == ObjectType.Individual)
                                {
                                    Individual caseContactIndividual = (Individual)caseContactCompany;
                                    caseContactName = MaxData.getEntryName(caseContactIndividual);
                                    theContactKey = caseContactIndividual.Key;
                                }
                            }
                            DisableEditing = !UserHasAbEntryEditRights(CaseContactKey);

                            DisplayUdfsForEntry(UDFRootNode, caseContactName, GetUdfList(theContactKey), false, objectType, theContactKey);
                        }
                    }

                    DisableEditing = false;
                    doExpandEmptyMandatories = true;

                    DisplayUdfsForEntry(UDFRootNode, "this opportunity", udfDefList, true, ObjectType.Opportunity, entryKey);

                    break;
                // For campaigns
                // add the campaign name
                // and the list of UDFs for the campaign
                case ObjectType.Campaign:
                    doExpandEmptyMandatories = false;

                    CampaignAccess CampAccess = Master.CreateCampaignAccess(LoginString);
                    // The campaign read result is not used, and any exception is ignored. The tree
                    // shows only the campaign's own list.
                    try
                    {
                        MaxData.getCampaignEntryByKey(CampAccess, entryKey);
                    }
                    catch (Exception) { }

                    DisableEditing = false;
                    doExpandEmptyMandatories = true;

                    DisplayUdfsForEntry(UDFRootNode, "this campaign", udfDefList, true, objType, entryKey);

                    break;
            }

            // An existing grid data provider for this page is reused. A new one is built only when
            // none is registered, and in both cases it is pointed at the current entry.
            UdfGridDataProvider udfGridDataProvider = (UdfGridDataProvider)MaxGrid2DataServer.FindDataProvider(this.Page, UdfsHiddenGrid.ClientID);
            if (udfGridDataProvider == null)
            {
                User loggedInUser = (Valraria.Data.User)Session["loggedInUser"];
                udfGridDataProvider = new UdfGridDataProvider(this.Master, LoginString, loggedInUser, m_StrResMgr);
            }
            udfGridDataProvider.ParentKey = entryKey;
            UdfsHiddenGrid.EmptyGridReporterErrorText = m_StrResMgr.GetString(-1, "MSG_REPORTER_EMPTY_GRID_ERROR");
            UdfsHiddenGrid.DataProvider = udfGridDataProvider;
        }

        /// <summary>
        /// Determines whether the UDFs on parent company is read only or not
        /// </summary>
        /// <param name="sEntryKey"></param>
        /// <returns></returns>
        private bool UserHasAbEntryEditRights(string sEntryKey)
        {
            // Without UdfModify rights, editing is always disabled. In "new" mode the per-entry
            // access check is skipped, because the entry does not exist yet.
            bool bHasEditRights = aUser.Rights.UdfModify.Value;
            if (bHasEditRights && Request["mode"] != "new")
            {
                bHasEditRights = abAccess.IsFullAccessGranted(sEntryKey) || aUser.Rights.AllowModifyOtherUsersPrivateEntries.Value;
            }
            return bHasEditRights;
        }

        // Key is stored in Session

        /// <summary>
        /// This function gets the UDF list for a company or a contact
        /// Key is stored in the Session because AddressBook.dll has no
        /// notion to get UdfDefinitionList from the session passing in
        /// and index. 
        /// </summary>
        /// <param name="entryKey"></param>
        /// <returns></returns>
        private UdfDefinitionList GetUdfList(string entryKey)
        {
            // Lists for related entries are cached per key under this prefix. An empty list is not
            // cached, so it is read again on each call. ClearAdditionalUdfLists removes every key
            // with this prefix.
            string keyName = "__addUdfList" + entryKey;
            if (Session[keyName] == null)
            {
                UdfAccess udfAccess = Master.CreateUdfAccess(LoginString);
                udfAccess.SetObjectCulture(MaxData.GetPortalCultureString(this));

                UdfDefinitionList udfDefList = udfAccess.ReadUdfDefinitionAndUdfList(entryKey, true);

                if (udfDefList.Count > 0)
                {
                    // Inactive folder state is propagated before caching, so cached lists already
                    // carry the InInactiveFolder flags that the tree filtering relies on.
                    eUdfAccess.PropagateInactiveFolders(udfDefList);
                    Session.Add(keyName, udfDefList);
                }

                return udfDefList;
            }
            else
            {
                return (UdfDefinitionList)Session[keyName];
            }
        }

        private void ClearAdditionalUdfLists()
        {
            System.Collections.Specialized.NameObjectCollectionBase.KeysCollection c = Session.Keys;

            ArrayList remList = new ArrayList();

            // Keys are collected first and removed in a second pass, because the session key
            // collection cannot be changed while it is being enumerated.
            foreach (String keyName in c)
            {
                if (keyName.StartsWith("__addUdfList"))
                {
                    remList.Add(keyName);
                }
            }

            for (int i = 0; i < remList.Count; ++i)
            {
                Session.Remove((string)remList[i]);
            }
        }

        /// <summary>
        /// This function is used to show UDFs tied to the relevant company / contact / individual / case
        /// 
        /// It shows udfs associated with the parent company for a contact, 
        /// it shows udfs associated with the parent company and the first contact for a 
        /// contact history or for a case, 
        /// it shows udfs associated with the parent company for opportunities,
        /// and only references to campaigns
        /// </summary>
        /// <param name="Root"></param>
        /// <param name="Name"></param>
        /// <param name="udfList"></param>
        /// <param name="Bold"></param>
        /// <param name="objType"></param>
        /// <param name="objKey"></param>
        private void DisplayUdfsForEntry(TreeNode Root, string Name, UdfDefinitionList udfList, bool Bold, int objType, string objKey)
        {
            // If it is not a valid object, do not show it
            if (objType == ObjectType.Unknown)
                return;

            // The section node is expanded only for the entry's own section, which is the one
            // passed with Bold set.
            TreeNode EntryNode = CreateFolderNode("Fields for " + Name, 0, Bold, false, objType);
            EntryNode.Expanded = Bold;
            Root.ChildNodes.Add(EntryNode);

            PrepareUdfTree(EntryNode, udfList, objKey);
        }
        #endregion

        private void ReadParameters()
        {
            // We only read this stuff, when the page is not posted back
            // because once posted back, stuff is already on the form
            // otherwise we will be loosing the user changes whenever
            // the page posts back
            if (!IsPostBack)
            {
                bShowBlank = MaxData.ShowBlankUdfsFlag(this);

                Valraria.Employee.Preferences Prefs = new Valraria.Employee.Preferences(this);
                User LoggedInUser = (Valraria.Data.User)Session["loggedInUser"];
                Prefs.Load(Master, LoginString, LoggedInUser, false);

                // Call whether to show hidden flag
                Common atabCommon = new Common();
                bShowHidden = atabCommon.SetShowHidden("UDF_TAB", Prefs);
            }

            // Set the portal for img customization
            Images.SetPortalFolderName(this);

            entryKey = Request.QueryString["key"];

            // We need to make another check here to see if data is coming from the 
            // New Contact dialog or from the New Sub-Contact dialog.  This alleviates the
            // need to make another "if" check at the top for every dialog.
            MxKey mxKey = new MxKey(entryKey);
            // Keys for companies, individuals and contacts are generalized here, so the
            // new-contact and new-sub-contact dialogs resolve to the same entry key.
            if (mxKey.IsForObject("Company") || mxKey.IsForObject("Individual") || mxKey.IsForObject("Contact"))
            {
                entryKey = AbEntry.GeneralizeKeyIfDefaultEntry(entryKey);
            }

            CurrentMode = Request.QueryString["mode"];

            // No "Blank UDF" switch for the accounts dialog
            if (Request.QueryString["nosbf"] != null)
            {
                chkShowBlanks.Visible = false;
                bShowBlank = true;
            }
            // The parent is treated as posted back when it says so explicitly, or when it is in
            // edit or new mode.
            IsPostBackOfParent = (Request.QueryString["postback"] != null)
                || CurrentMode == "edit"
                || CurrentMode == "new";
        }

        private void ReadUDFList()
        {
            try
            {
                this.UDFDefListSessionID = UDFSessionID.DefineUDFSessionID(this.entryKey);

                this.eUdfAccess = Master.CreateUdfAccess(LoginString);
                this.eUdfAccess.SetObjectCulture(MaxData.GetPortalCultureString(this));

                // On a postback, or when the parent dialog is editing or creating, the definition
                // list comes from the session. That keeps unsaved changes instead of re-reading
                // from the store. The session entry must therefore already exist.
                if (this.IsPostBack || this.IsPostBackOfParent)
                {
                    this.udfDefList = (UdfDefinitionList)Session[this.UDFDefListSessionID];
                }
                else
                {
                    // Get a full list of UDF English Names and ID's
                    // Plus their Field Types, i.e. if they are tables or simple
                    this.udfDefList = this.eUdfAccess.ReadUdfDefinitionAndUdfList(this.entryKey, true);
                    // The freshly read list is stored under the per-entry session id, so later
                    // postbacks reuse it.
                    Session.Add(this.UDFDefListSessionID, this.udfDefList);
                }

                this.eUdfAccess.PropagateInactiveFolders(this.udfDefList);
            }
            catch (Exception x) { Response.Write(x.ToString()); }

        }

        private void AddSystemUDFsToSession()
        {
            bool addUDFsToSession = false;
            // System definitions are appended only the first time, or when the list has grown
            // beyond the stored count. This prevents the same definitions being added again on
            // later loads.
            if (Session["UDFDefListCount"] == null)
            {
                addUDFsToSession = true;
            }
            else
            {
                int prevDefListCount = int.Parse(Session["UDFDefListCount"].ToString());
                if (prevDefListCount < this.udfDefList.Count)
                {
                    addUDFsToSession = true;
                }
            }

            if (addUDFsToSession)
            {
                DetailFieldAccess dfAccess = Master.CreateDetailFieldAccess(LoginString);
                UdfDefinitionList defList = dfAccess.ReadUdfDefinitionAndUdfList(this.entryKey, true);
                foreach (UdfDefinition udfDef in defList)
                {
                    if (!CanShowThisUDF(udfDef))
                    {
                        // Mark the UDFs that should not be available
                        udfDef.UserClass = UserClass.NotUser;
                        this.udfDefList.Add(udfDef);
                    }
                }

                // The stored count includes the appended definitions, so the next load compares
                // against the enlarged list.
                Session.Add("UDFDefListCount", this.udfDefList.Count);
            }
        }

        // Determines if a UDF should be visible for the user to modify
        private bool CanShowThisUDF(UdfDefinition def)
        {
            return CanShowThisUDF(def.TypeId);
        }

        // Determines if a UDF should be visible for the user to modify
        private bool CanShowThisUDF(int iTypeId)
        {
            bool bCanShow = true;
            // Every type id above 59999 is excluded, along with a few specific ids inside the
            // system range. All other ids, including the rest of 55000 to 59999, stay visible.
            if ((SYSTEM_UDF_RANGE_END < iTypeId)
                || (58850 == iTypeId)
                || (58851 == iTypeId)
                || (58852 == iTypeId)
                || (58853 == iTypeId)
                || (59900 == iTypeId)
                || (59950 == iTypeId)
                )
            {
                bCanShow = false;
            }
            return bCanShow;
        }

        #region Creating All Nodes in the Tree
        private TreeNode CreateFolderNode(string Text, int Level, bool Bold, bool Hidden, int objType)
        {
            TreeNode udfNode = new TreeNode();
            udfNode.SelectAction = TreeNodeSelectAction.Expand;

            // The text is trimmed to 50 characters here and to 40 again in SetTreeItemText, so a
            // folder name is shown with at most 40 characters.
            SetTreeItemText("", udfNode, MaxData.TrimLongString(Text, 50), null, Level, Bold, Hidden);
            // -1 marks a plain folder. Any type not listed below leaves the node without an image.
            if (objType == -1)
                udfNode.ImageUrl = Images.UDF.Folder;
            else
            {
                switch (objType)
                {
                    case ObjectType.Company:
                        udfNode.ImageUrl = Images.ABGrid.Company;
                        break;
                    case ObjectType.Individual:
                        udfNode.ImageUrl = Images.ABGrid.Individual;
                        break;
                    case ObjectType.Contact:
                        udfNode.ImageUrl = Images.ABGrid.Contact;
                        break;
                    case ObjectType.CsCase:
                        udfNode.ImageUrl = Images.CSCaseGrid.CSCase;
                        break;
                    case ObjectType.Opportunity:
                        udfNode.ImageUrl = Images.OppGrid.Opportunity;
                        break;
                    case ObjectType.Unknown:
                        udfNode.ImageUrl = Images.ABGrid.Unknown;
                        break;
                }
            }

            udfNode.Expanded = false;

            return udfNode;
        }

        // Called for Companies, Individuals, Contacts,
        //	Opportunities, and Cases
        /// <summary>
        /// Prepares the tree structure from UDF list
        /// </summary>
        /// <param name="RootNode"></param>
        /// <param name="udfList"></param>
        /// <param name="objKey"></param>
        private void PrepareUdfTree(TreeNode RootNode, UdfDefinitionList udfList, string objKey)
        {
            try
            {
                // The list is sorted by name into a new list, so the caller's list keeps its
                // order. Because the sort happens first, folders are created in the order their
                // first field sorts.
                udfList = SortUdfsByName(udfList);

                foreach (UdfDefinition udfDef in udfList)
                {
                    bool CanAdd = (udfDef.UserClass != UserClass.NotUser) &&
                            CanShowThisUDF(udfDef);

                    if (CanAdd)
                    {
                        AddUdfNode(RootNode, udfDef.Folder, udfDef, objKey, 1);
                    }
                }
            }
            catch (Exception x)
            {
                // A failure while building a section is written to the response, and the rest of
                // the page is still rendered.
                Response.Write(m_StrResMgr.GetString(-1, "MSG_UDF_CREATE_TREE") + x.ToString());
            }
        }

        /// <summary>
        /// Adds tree nodes for UDFs
        /// 
        /// This is either going to be a folder (which may have it's own sub-folders), or a udfDef that has no
        /// sub-items....
        /// 
        /// Filtering of folders versus udfDefs has to occur for
        /// the following.
        /// 
        /// 
        /// 1. Blank and hidden udf udfDefs and empty folders that then reference such cases
        /// 2. UDF folders that are marked hidden, that are not being used and should not be shown in the privacy option
        /// 3. UDF folders that are filled with all hidden udfDefs
        /// 
        /// </summary>
        /// <param name="MasterNode"></param>
        /// <param name="sCurrentPath"></param>
        /// <param name="udfDef"></param>
        /// <param name="objKey"></param>
        /// <param name="nLevel"></param>
        private void AddUdfNode(TreeNode MasterNode, String sCurrentPath, UdfDefinition udfDef, String objKey, int nLevel)
        {
            // States if this is a folder, or a item with a value
            bool noFld = (udfDef.Field == null) || ((udfDef.UserInt & UserFieldFlags.ShowFolderOnly) > 0);

            // Hide blank fields unless they are requested
            if (!bShowBlank)
            {
                // Blank entries are dropped only when they are not mandatory, so mandatory fields
                // still appear while blanks are hidden.
                if (noFld && !udfDef.Mandatory)        // blank folder
                {
                    return;
                }
            }

            // If we are not showing hidden udfDefs, then go away and do not show any inactive udfDefs!
            if (!bShowHidden)
            {
                // The && binds tighter than ||, so this reads (Inactive && no field value) ||
                // InInactiveFolder. Anything inside an inactive folder is dropped whether or not
                // it has a value.
                if (udfDef.Inactive && noFld != false || udfDef.InInactiveFolder)
                {
                    return;
                }
            }

            // When hidden fields are off, every inactive definition is dropped at this point,
            // including those with a value that passed the check above.
            if (!bShowHidden && udfDef.Inactive)
                return;

            TreeNode LowestCommonDenominator = null;

            sCurrentPath.Trim();

            if (sCurrentPath.Length == 0)
            {                           // this is the field itself
                LowestCommonDenominator = new TreeNode();
                LowestCommonDenominator.SelectAction = TreeNodeSelectAction.None;

                SetTreeItemText(objKey, LowestCommonDenominator, "", udfDef, nLevel, IsPredefined(udfDef), udfDef.InInactiveFolder);
                LowestCommonDenominator.ImageUrl = UdfTypeImage(udfDef);

                // This is false while the related company or contact sections are built and true
                // for the entry's own section. As a result, only the entry's own empty mandatory
                // fields force their folder open.
                if (this.doExpandEmptyMandatories)
                {
                    if (udfDef.Mandatory)
                    {
                        if (MasterNode.Expanded == false)
                        {
                            if (udfDef.Field == null)
                            {	// is this tree node a mandatory folder?
                                MasterNode.Expanded = true;
                            }
                            else
                            {
                                // Type id 0 is treated as a tabular field, and its Field is cast
                                // to MxTable. The parent folder is expanded only when that table
                                // has no items, so an empty mandatory table is visible at once.
                                if (udfDef.TypeId == 0 &&	/*Is it a tabular? (i.e. Does it have expandable udfDefs?)*/
                                    ((MxTable)udfDef.Field).Items.Count == 0)	/*is it empty?*/
                                {
                                    MasterNode.Expanded = true;
                                }
                            }
                        }
                    }
                }

                MasterNode.ChildNodes.Add(LowestCommonDenominator);
            }
            else
            {
                // sCurrentPath's first item is the thing we are looking for, the title of the folder, and still left is the
                // rest of the path.
                int pathSeperatorAt = sCurrentPath.IndexOf(FolderSeparator);

                string folderMarkup = "{0}";
                string folderName;
                // The folder path is split at the first backslash. For example, "Sales\Region"
                // gives folderName "Sales" and the remaining path "Region". The call recurses with
                // nLevel + 1 until the path is empty, and then the field node itself is added. A
                // path that starts with a backslash (index 0) takes the else branch, so the whole
                // remaining string becomes one folder name.
                if (pathSeperatorAt > 0)
                {
                    folderName = sCurrentPath.Substring(0, pathSeperatorAt);
                    sCurrentPath = sCurrentPath.Substring(
                        /*  begin AFTER the folder marker  */(pathSeperatorAt + 1),
                        /*  this much of the string:       */ (sCurrentPath.Length - pathSeperatorAt - 1)
                    );
                }
                else
                {
                    folderName = sCurrentPath;
                    sCurrentPath = string.Empty;
                }


                // generate html markup for folders...
                string folder = string.Format(folderMarkup, Server.HtmlEncode(MaxData.TrimLongString(folderName, 40)));

                // Check to see if there's already a folder here
                foreach (TreeNode node in (MasterNode.ChildNodes))
                {
                    // Only folder nodes are candidates for reuse. They are recognised by their
                    // folder image.
                    if (node.ImageUrl == Images.UDF.Folder)
                    {
                        string sNodeTitle = node.Text;

                        // Folder nodes are built with an empty object key, so their text is "<span
                        // class='udfTreeNode'>" + name + "</span>". This first pass strips that
                        // outer span. LastIndexOf is used so that a nested closing tag stays
                        // inside the extracted part.
                        int nStartMarker = sNodeTitle.IndexOf("udfTreeNode'>") + "udfTreeNode'>".Length;
                        int nEndMarker = sNodeTitle.LastIndexOf("</span>");
                        if (nStartMarker != -1 && nEndMarker - nStartMarker > 0)
                        {
                            sNodeTitle = sNodeTitle.Substring(nStartMarker, nEndMarker - nStartMarker);
                        }

                        if (sNodeTitle == folder)
                        {
                            LowestCommonDenominator = node;
                            break;
                        }

                        // Hidden folders carry an extra gray span, so after the first pass the
                        // text is still "<span style='color:gray;'>Sales</span>". This second pass
                        // cuts from after ";'>" to the first "</span>", which gives "Sales". Only
                        // then can a hidden folder match the encoded name and be reused rather
                        // than duplicated.
                        nStartMarker = sNodeTitle.IndexOf(";'>") + 3;
                        nEndMarker = sNodeTitle.IndexOf("</span>");
                        if (nStartMarker != -1 && nEndMarker - nStartMarker > 0)
                        {
                            sNodeTitle = sNodeTitle.Substring(nStartMarker, nEndMarker - nStartMarker);
                        }

                        if (sNodeTitle == folder)
                        {
                            LowestCommonDenominator = node;
                            break;
                        }
                    }
                }

                // If the folder has not been found, then create a new one
                if (LowestCommonDenominator == null)
                {
                    LowestCommonDenominator = CreateFolderNode(folderName, nLevel, false, udfDef.InInactiveFolder, -1);
                    MasterNode.ChildNodes.Add(LowestCommonDenominator);
                }

                AddUdfNode(LowestCommonDenominator, sCurrentPath, udfDef, objKey, nLevel + 1);
            }
        }

        /// <summary>
        /// Looks at a udfDef to see if it is a predefined field
        /// </summary>
        /// <param name="udfDef"></param>
        /// <returns></returns>
        private bool IsPredefined(UdfDefinition udfDef)
        {
            // The range is inclusive at both ends: ids 55000 through 59999 count as predefined and
            // are rendered bold.
            if (udfDef.TypeId < SYSTEM_UDF_RANGE_START)	// Before the range
            {
                return false;
            }
            if (udfDef.TypeId > SYSTEM_UDF_RANGE_END)		// After the range
            {
                return false;
            }

            // We are dealing with an UDF in the range
            return true;
        }
        #endregion

        string ExtractFolderTitle(string txt)

        {
            int i = 0;
            if ((i = txt.IndexOf("")) < 0)
                return txt;
            i += "".Length;
            int j;
            if ((j = txt.IndexOf("", i)) < 0)
                return txt;
            return txt.Substring(i, j - i);
        }

        #region Methods used in setting node values
        // General functions for creating, formatting and accessing
        // nodes in a tree
        /// <summary>
        /// This determines the image for the UDF udfDef
        /// </summary>
        /// <param name="udfDef"></param>
        /// <returns></returns>
        private string UdfTypeImage(UdfDefinition udfDef)
        {
            switch (udfDef.DataType)
            {
                case UdfType.Table:
                    if (udfDef.YesNoStyle)
                        return Images.UDF.YesNo;
                    return Images.UDF.Table;

                case UdfType.DateTime:
                    if (udfDef.FormulaStyle)
                        return Images.UDF.Formula;
                    return Images.UDF.Date;

                case UdfType.Double:
                    if (udfDef.FormulaStyle)
                        return Images.UDF.Formula;
                    return Images.UDF.Numeric;

                default:
                    if (udfDef.FormulaStyle)
                        return Images.UDF.Formula;
                    return Images.UDF.AlphaNumeric;
            }
        }

        /// <summary>
        /// Formats the markup for tree node cells
        /// 
        /// This is either going to be a folder (which may have it's own sub-folders), or a udfDef that has no
        /// sub-items....
        /// </summary>
        private void SetTreeItemText(string objKey, TreeNode node, string sFolder, UdfDefinition udfDef, int nLevel, bool Bold, bool Hidden)
        {
            String TextContent;			//  The text to go in this field
            DisableFieldEditing = false;

            string sFolderImage = Images.Tag(Images.Common.SpacerImage);

            // Initializations
            string ColourEntry;
            string Attributes = "";
            string OnClick = "";
            // The name column narrows by 18 px for each level. For example, level 1 gives 260 - 18
            // = 242 px and level 3 gives 206 px.
            int TreeWidth = 260 - 18 * nLevel;	// For some unexplained reason the nested width is diminished!
            bool TypeIsTable;
            string hash = "";

            string TableEntries = "";

            TextContent = sFolderImage;
            if (udfDef == null)
            {
                ColourEntry = Server.HtmlEncode(MaxData.TrimLongString(sFolder, 40));
                ColourEntry = Hidden ? MakeGrayHTML(ColourEntry) : ColourEntry;
            }
            else
            {
                ColourEntry = Server.HtmlEncode(MaxData.TrimLongString(udfDef.FieldName, 40));

                if (udfDef.Mandatory)
                    ColourEntry += "(*)";

                if (udfDef.Field != null)
                {
                    // When ShowFolderOnly is set, the value is shown as empty, even if the field
                    // holds data.
                    if ((udfDef.UserInt & UserFieldFlags.ShowFolderOnly) == 0)			// He's No Folder, he's a User!
                    {
                        TextContent = Server.HtmlEncode(
                                    MaxData.TrimLongString(udfDef.Field.ToFriendlyString(MaxData.GetPortalCultureString(this)), 40));
                    }
                    else
                    {
                        TextContent = ""; // Show empty folder
                    }
                }

                hash = Server.UrlEncode(udfDef.Key);
                TypeIsTable = udfDef.DataType == UdfType.Table && !udfDef.SingleSelect;
                // The JavaScript call is attribute-encoded because it sits inside a single-quoted
                // onclick attribute. The keys inside it are URL-encoded first.
                OnClick = "onclick='" + HttpUtility.HtmlAttributeEncode(BuildOnClickModifyEvent(udfDef, !TypeIsTable, hash, Server.UrlEncode(objKey), Server.UrlEncode(objKey) + hash)) + "'";
            }

            ColourEntry = DecorateCell(ColourEntry);
            TextContent = DecorateCell(TextContent);

            // An empty object key marks a folder node. It gets plain span text with no click
            // handler, and AddUdfNode depends on that span format to find existing folders.
            if (objKey.CompareTo(string.Empty) == 0)
            {
                // no links
                node.Text = "<span class='udfTreeNode'>" + ColourEntry + "</span>";
            }
            else
            {
                node.Text = NodeText(TreeWidth, OnClick, ColourEntry, TextContent, TableEntries, Bold, udfDef.Inactive, HttpUtility.HtmlAttributeEncode(Server.UrlEncode(objKey) + hash));
            }

            // The node value and the cell id are both the URL-encoded object key followed by the
            // encoded definition key. The client call receives the same string as nodeValue, so it
            // can find the cell again.
            node.Value = Server.UrlEncode(objKey) + hash;
        }

        private string NodeText(int nWidth, string sOnClick, string sFirstColumn, string sSecondColumn, string sManImage, bool Bold, bool Hidden, string sId)
        {
            // This template is used when we want to create the node for the
            // Mandatory UDF check-box, etc
            const string NodeTemplate = "<table cellPadding=0 cellspacing=0 width='100%' class=\"udfTreeNode\" onmouseover=\"selectUdfTreeNode(this)\" onmouseout=\"deselectUdfTreeNode(this)\"><tr>"
                + "<td align='left' width='{0}px' {1}>{2}</td>"
                + "<td align='center' width='10px' {1}>{3}</td>"
                + "<td {1} id='{5}'>{4}</td></tr></table>";

            string sBoldFirstColumn = Bold ? MakeBoldHTML(sFirstColumn) : sFirstColumn;
            sBoldFirstColumn = Hidden ? MakeGrayHTML(sBoldFirstColumn) : sBoldFirstColumn;

            string sBoldSecondColumn = Bold ? MakeBoldHTML(sSecondColumn) : sSecondColumn;
            // The value column is grayed when the entry or the field cannot be edited, while the
            // name column is grayed from the inactive flag.
            sBoldSecondColumn = (DisableEditing || DisableFieldEditing) ? MakeGrayHTML(sBoldSecondColumn) : sBoldSecondColumn;

            return string.Format(NodeTemplate, nWidth.ToString(), sOnClick, sBoldFirstColumn, sManImage, sBoldSecondColumn, sId);
        }

        private string MakeBoldHTML(string sInputText)
        {
            return string.Format("<b>{0}</b>", sInputText);
        }

        private string MakeGrayHTML(string sInputText)
        {
            return string.Format("<span style='color:gray;'>{0}</span>", sInputText);
        }

        /// <summary>
        /// Makes the markup tags for the table cells
        /// where the labels are to be put
        /// This is to allow styling of the labels
        /// </summary>
        /// <param name="CellText"></param>
        /// <returns></returns>
        private string DecorateCell(string CellText)
        {
            return CellText;
        }
        // General functions for creating, formatting and accessing
        // nodes in a tree
        #endregion

        private string BuildOnClickModifyEvent(UdfDefinition udfDef, bool bSingleSelection, string sUdfDefKey, string objKey, string nodeValue)
        {
            // Check if the editing is disabled
            if (aUser.Rights.UdfInsert.Value && udfDef.Field == null)
                DisableFieldEditing = false;
            else if (aUser.Rights.UdfModify.Value && udfDef.Field != null)
                DisableFieldEditing = false;
            else
                DisableFieldEditing = true;

            // Override any editable flag when opened in preview mode
            if (CurrentMode != "edit" && CurrentMode != "new")
            {
                DisableEditing = true;
            }

            if (DisableEditing || DisableFieldEditing)
                return "return false;";

            // Multi-select tables open the table editor. Everything else, including single-select
            // tables, opens the simple editor.
            string functionName = "ShowSimpleUDFValue";
            if (!bSingleSelection)
                functionName = "ShowTableUDFValue";

            string mode = CurrentMode;

            return string.Format("{0}(\"{1}\", \"{2}\",\"{3}\",\"{4}\");", functionName, objKey, sUdfDefKey, mode, nodeValue);
        }
        /// <summary>
        /// This is a data-layer generated UDF GUID sub-list, that was not having that much
        /// sort to do with the original UDF definition list ordering.  Since we need to reorder
        /// them by name at least, the first step es to get a new sort list...
        /// </summary>
        private UdfDefinitionList SortUdfsByName( UdfDefinitionList list)
        {
            UdfDefinitionList tempArray	= new UdfDefinitionList();
            // The list is copied into an ArrayList so the comparer can sort it. The result is then
            // moved into a new UdfDefinitionList.
            ArrayList sortedLst = new ArrayList( list );

            sortedLst.Sort(new UDFComparer());

            for ( int i = 0 ; i < sortedLst.Count; i++ )
            {
                tempArray.Add( (UdfDefinition)sortedLst[i] );
            }

            return tempArray;
        }

        protected void chkShowBlanks_CheckedChanged(object sender, System.EventArgs e)
        {
            // The blank-field choice is saved before the tree is rebuilt. Both flags are re-read
            // from the checkboxes, because page fields do not survive postbacks.
            MaxData.SetShowBlankUdfsFlag(this, chkShowBlanks.Checked);
            bShowBlank = chkShowBlanks.Checked;
            bShowHidden = chkShowHidden.Checked;
            DisplayTree();
        }

        protected void chkShowHidden_CheckedChanged(object sender, System.EventArgs e)
        {
            bShowBlank = chkShowBlanks.Checked;
            bShowHidden = chkShowHidden.Checked;

            // The tree is rebuilt with the new flags before the hidden-field preference is saved
            // for the "UDF_TAB" key.
            DisplayTree();

            Valraria.Employee.Preferences Prefs = new Valraria.Employee.Preferences(this);
            User LoggedInUser = (Valraria.Data.User)Session["loggedInUser"];
            Prefs.Load(Master, LoginString, LoggedInUser, false);

            // Call whether to show hidden flag
            Common atabCommon = new Common();
            atabCommon.SaveShowHidden(Master, LoginString, "UDF_TAB", Prefs, bShowHidden);
        }
    }
}
