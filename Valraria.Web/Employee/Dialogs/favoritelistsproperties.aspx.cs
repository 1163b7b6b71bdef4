/*
 * Serves a dialog page that creates a favorite list or edits the name, description, owner, read
 * access and associated column setup of an existing one, for AbEntry, CSCase or Opportunity
 * records. On every request DoGeneralSettingsOnLoad builds the data-access objects from session
 * values and registers the client-side validation scripts. It also reads the mode, record type and
 * key from the query string into fields that PopulateForm and OkButton_Click then rely on.
 * PopulateForm runs only on the first load and fills the column setup and access drop-downs, using
 * FillCombo to keep a value selected even when it is not among the options. On OK, CheckName
 * rejects duplicate names, then the list is inserted in ADD mode or updated otherwise, and the
 * window is closed with the list key as its result.
 */
namespace Valraria.Employee.Dialogs
{
    using System;
    using System.Text;
    using System.Data;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using System.Collections;
    using Valraria.Data;
    using Valraria.Employee.StaticClasses;
    using Valraria.Administrator;
    using Valraria.Web.UI.MaxGrid;
    using Karamasoft.WebControls;

    /// <summary>
    /// Displays and edits the properties of a Favorite List.
    /// </summary>
    public class FavoriteListsProperties : System.Web.UI.Page, IRequiresSessionState
    {
        /// <summary>
        /// Localized captions filled in SetInterfaceStrings during OnInit; they stay empty until
        /// that runs.
        /// </summary>
        protected string interfaceStringDialogTitle = "";
        protected string interfaceStringWait = "";
        protected string interfaceStringFavListDetails = "";
        protected string interfaceStringName = "";
        protected string interfaceStringDescription = "";
        protected string interfaceStringOwner = "";
        protected string interfaceStringFullAccess = "";
        protected string interfaceStringReadAccess = "";
        
        /// <summary>
        /// Key of the favorite list being edited, taken from the "key" query value with any
        /// four-character READ, FULL or NOAC prefix removed; PopulateForm, CheckName and
        /// OkButton_Click match lists against it.
        /// </summary>
        private string m_sKey = "";
        /// <summary>
        /// Record-type codes chosen from the "usgctx" query value: "1" gives DATATYPE_CSCASE, "2"
        /// gives DATATYPE_OPP, and anything else, including a missing value, gives
        /// DATATYPE_ABENTRY.
        /// </summary>
        private const int DATATYPE_ABENTRY = 0;
        private const int DATATYPE_CSCASE = 1;
        private const int DATATYPE_OPP = 2;
        /// <summary>
        /// Option list identifier passed to OptionAccess.ReadList when filling the full-access
        /// (owner) drop-down.
        /// </summary>
        private const int OPTIONLIST_OWNER_SPECIAL = 82066;

        protected HtmlHead head;
        /// <summary>
        /// Receives, through the client function copySelectedValues, the value of the same-named
        /// hidden field on the window that opened this dialog.
        /// </summary>
        protected HtmlInputHidden hidSelectedValues;
        /// <summary>
        /// Set to "1" or "0" by ddlColSetups_SelectedIndexChanged, depending on whether the chosen
        /// column setup's read access differs from the selected read access.
        /// </summary>
        protected HtmlInputHidden hidDispWarningMsg;
        protected Label Label1;
        protected Label Label2;
        protected TextBox txtName;
        protected Label Label3;
        protected TextBox txtDescription;
        protected Label Label5;
        protected Label labelFullAccess;
        protected DropDownList fieldFullAccess;
        protected Label Label16;
        protected Label labelReadAccess;
        protected DropDownList fieldReadAccess;
        protected Label lblColSetupSectName;
        protected Label lblColSetupTitle;
        protected DropDownList ddlColSetups;
        protected Karamasoft.WebControls.UltimateSpell.UltimateSpell UltimateSpell;
        protected HtmlGenericControl btnSpellDiv;
        protected Button OkButton;
        protected Button CancelButton;

        private StrResourceMgr m_StrResMgr;
        private AddressBookMaster addressBookMaster;
        private FavoriteListAccess oFavoriteListAccess;
        private OptionAccess oOptionAccess;
        private UserAccess userAccess;
        private GroupAccess groupAccess;
        private ColumnSetupAccess m_ColSetupAccess;
        /// <summary>
        /// "ADD" or "PROP" from the "mode" query value; when that value is missing it stays empty,
        /// which PopulateForm treats as neither mode and OkButton_Click treats as an update.
        /// </summary>
        private string m_sMode;
        private int m_iDataType;
        /// <summary>
        /// 1 when the key carried the READ prefix, otherwise 0; the number is written into the
        /// controlReadAccess script call.
        /// </summary>
        private int readOnlyMode;
        /// <summary>
        /// optList and optReadList hold the options bound into the owner and read access drop-downs
        /// by FillCombo.
        /// </summary>
        private OptionList optList;
        private OptionList optReadList;

        /// <summary>
        /// Typed accessors over the current context's profile and application instance, hiding the
        /// base Page members with new.
        /// </summary>
        protected new System.Web.Profile.DefaultProfile Profile {get {return (Context.Profile as System.Web.Profile.DefaultProfile);}}
        protected new ASP.global_asax ApplicationInstance {get {return (Context.ApplicationInstance as ASP.global_asax);}}

        /// <summary>
        /// Sets the strings to be used on this page for the current language.
        /// </summary>
        private void SetInterfaceStrings()
        {
            // Resource strings come from the manager kept in session; if the session holds none,
            // the cast yields null and the GetString calls below throw during OnInit.
            m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
            interfaceStringDialogTitle = m_StrResMgr.GetString(-1, "");
            interfaceStringWait = m_StrResMgr.GetString(-1, "");
            interfaceStringFavListDetails = m_StrResMgr.GetString(-1, "GEN_FAV_LIST_DETAILS");
            interfaceStringName = m_StrResMgr.GetString(-1, "GEN_COL_SETUP_NAME");
            interfaceStringDescription = m_StrResMgr.GetString(-1, "GEN_COL_SETUP_DESCRIPTION");
            interfaceStringOwner = m_StrResMgr.GetString(-1, "GEN_FAV_LIST_OWNER");
            interfaceStringFullAccess = m_StrResMgr.GetString(-1, "GEN_COL_SETUP_FULL_ACCESS");
            interfaceStringReadAccess = m_StrResMgr.GetString(-1, "GEN_COL_SETUP_READ_ACCESS");

            OkButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
            CancelButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");

            lblColSetupSectName.Text = m_StrResMgr.GetString(-1, "FLD_FAVLIST_ASS_COL_SETUP_SECT_TITLE");
            lblColSetupTitle.Text = m_StrResMgr.GetFieldLabel(-1, "FLD_FAVLIST_ASS_COL_SETUP_NAME");

            // Registers a script block that maps the client name JSS_MsgColSetupVisibleIssue to
            // the MSG_COL_SETUP_VISIBLE_ISSUE resource text in the current language.
            JSStringBuilder jss = new JSStringBuilder(new string[,]{{"JSS_MsgColSetupVisibleIssue", "MSG_COL_SETUP_VISIBLE_ISSUE"}});
            this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "__JSSTRING_SCRIPT__", jss.GetGeneratedString(m_StrResMgr, true));

            // DataBind resolves the page's binding expressions now that the caption fields have
            // values; it runs during OnInit, before InitializeComponent and base.OnInit.
            DataBind();
        }

        /// <summary>
        /// Called by the Page framework when the page is first loaded.
        /// In this method, the general settings are made that will be made the same way on every call to Page_Load.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // DoGeneralSettingsOnLoad runs on every request, postbacks included, because
            // OkButton_Click runs after Page_Load and needs the access objects, mode, key and
            // record type it sets; when it returns false the window is already being closed and
            // nothing is populated.
            if (DoGeneralSettingsOnLoad())
            {
                if (!IsPostBack)   // This is the first time we have loaded the control - so do this things that only need to be done once
                    PopulateForm();
            }
        }


        /// <summary>
        /// Populate the dialog.
        /// </summary>
        private void PopulateForm()
        {
            try
            {
                // Column setups offered for association are read for the current record type only;
                // m_iDataType is always one of the three codes because DoGeneralSettingsOnLoad
                // falls back to DATATYPE_ABENTRY.
                ColumnSetupList columnSetupList = null;

                switch (m_iDataType)
                {
                    case DATATYPE_ABENTRY:
                    {
                        columnSetupList = m_ColSetupAccess.ReadAbEntryColumnSetupList();
                        break;	
                    }
                    case DATATYPE_CSCASE:
                    {
                        columnSetupList = m_ColSetupAccess.ReadCSCaseColumnSetupList();
                        break;
                    }
                    case DATATYPE_OPP:
                    {
                        columnSetupList = m_ColSetupAccess.ReadOpportunityColumnSetupList();
                        break;
                    }
                }

                // The item with value "0" stands for no associated column setup and is always
                // first, so index 0 means none both here and in ddlColSetups_SelectedIndexChanged;
                // the sorted setups follow, each with its numeric ColumnSetupId as the value.
                ddlColSetups.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_COLSETUP_NO_ASSO_COLSETUP"), "0"));
                columnSetupList = MaxData.SortColumnSetupList(columnSetupList);
                foreach (ColumnSetup columnSetup in columnSetupList)
                {
                    ListItem item = new ListItem(columnSetup.DisplayValue, columnSetup.ColumnSetupId.Value.ToString());
                    ddlColSetups.Items.Add(item);
                }

                // In ADD mode the defaults come from a fresh FavoriteList: its name length limit
                // sizes txtName, and its Owner and ReadAccess values choose the initial
                // selections.
                if (m_sMode.CompareTo("ADD") == 0)
                {
                    JavaScript.DialogCaption(this, m_StrResMgr.GetString(-1, "GEN_FAV_LIST_ADD_LIST"));

                    FavoriteList aFavoriteList = new FavoriteList();
                    aFavoriteList.SetFieldLabels(Session["CurrentAddressBookKey"].ToString());

                    txtName.MaxLength = aFavoriteList.Name.MaximumCharacters;
                    txtDescription.MaxLength = 2047;
                    // controlReadAccess is attached to the owner drop-down's change event and also
                    // emitted once as a page script so it also runs at load; both pass
                    // readOnlyMode, e.g. "controlReadAccess(1);" for a READ key.
                    String scriptControlAccess = "controlReadAccess(" + Convert.ToString(readOnlyMode) + ");";
                    fieldFullAccess.Attributes.Add("onchange", scriptControlAccess);
                    Controls.Add(new LiteralControl(SessionVars.ScriptEnclose(scriptControlAccess)));

                    String ownerText = "";
                    String readText = "";

                    // The owner's display text is resolved as a user's friendly name first, then
                    // as a group name wrapped in brackets, e.g. "[Sales]"; any exception during
                    // lookup shows the MNU_REMOVED text instead, and an empty owner on a new list
                    // shows the logged-in user.
                    if ("" != aFavoriteList.Owner.Value)
                    {
                        try
                        {
                            ownerText = userAccess.GetUsersFriendlyNameByKey(aFavoriteList.Owner.Value);
                            if ("" == ownerText)
                            {
                                ownerText = groupAccess.GetGroup(aFavoriteList.Owner.Value).Name.Value;
                                if ("" != ownerText)
                                    ownerText = "[" + ownerText + "]";
                            }
                        }
                        catch(Exception)
                        {
                            ownerText = m_StrResMgr.GetString(-1, "MNU_REMOVED");
                        }
                    }
                    else
                        ownerText = ((User)(Session["loggedInUser"])).ToString();

                    // Read access text is resolved the same way as the owner text, with the same
                    // fallback to the logged-in user when empty.
                    if ("" != aFavoriteList.ReadAccess.Value)
                    {
                        try 
                        {
                            readText = userAccess.GetUsersFriendlyNameByKey(aFavoriteList.ReadAccess.Value);
                            if ("" == readText)
                            {
                                readText = groupAccess.GetGroup(aFavoriteList.ReadAccess.Value).Name.Value;
                                if ("" != readText)
                                    readText = "[" + readText + "]";
                            }
                        }
                        catch(Exception)
                        {
                            readText = m_StrResMgr.GetString(-1, "MNU_REMOVED");
                        }
                    }
                    else
                        readText = ((User)(Session["loggedInUser"])).ToString();

        			// FillCombo selects the option whose text equals the resolved name, or appends
        			// that name with value "*" when no option matches.
        			optList = oOptionAccess.ReadList(OPTIONLIST_OWNER_SPECIAL, "", "", 0, true);
                    optReadList = oOptionAccess.ReadList(aFavoriteList.ReadAccess, true);
        			FillCombo(optList, fieldFullAccess, ownerText);
        			FillCombo(optReadList, fieldReadAccess, readText);
                }
                else if (m_sMode.CompareTo("PROP") == 0)
                {
                    // In PROP mode the list is found by reading the favorite lists of the current
                    // record type and matching each key to m_sKey; if none matches, the fields
                    // stay empty and only the column setup drop-down is filled.
                    JavaScript.DialogCaption(this, m_StrResMgr.GetString(-1, "GEN_FAV_LIST_PROPERTIES"));

                    string KeyColumnSetupsContainIn = "";
                    // KeyColumnSetupsContainIn is the key of an empty record of the chosen type,
                    // passed through Search.KEY to ReadList as the search value.
                    if (m_iDataType == DATATYPE_ABENTRY)
                        KeyColumnSetupsContainIn = new AbEntry().Key;
                    else if (m_iDataType == DATATYPE_CSCASE)
                        KeyColumnSetupsContainIn = new CSCase().Key;
                    else if (m_iDataType == DATATYPE_OPP)
                        KeyColumnSetupsContainIn = new Opportunity().Key;

                    FavoriteListList FavoriteColumnSetupList = oFavoriteListAccess.ReadList(Search.KEY(KeyColumnSetupsContainIn));
                    FavoriteList FavoriteColumnSetup = null;
                    foreach (FavoriteList col in FavoriteColumnSetupList)
                    {
                        if (col.Key.CompareTo(m_sKey) == 0)
                        {
                            FavoriteColumnSetup = col;
                            txtName.Text = FavoriteColumnSetup.Name.ToString();
                            // The description is fetched separately through GetDescription rather
                            // than from the list object, and OkButton_Click saves it separately
                            // with SetDescription.
                            txtDescription.Text = oFavoriteListAccess.GetDescription(FavoriteColumnSetup.Key);

                            txtName.MaxLength = FavoriteColumnSetup.Name.MaximumCharacters;
                            txtDescription.MaxLength = 2047;
                            String scriptControlAccess = "controlReadAccess(" + Convert.ToString(readOnlyMode) + ");";
                            fieldFullAccess.Attributes.Add("onchange", scriptControlAccess);
                            Controls.Add(new LiteralControl(SessionVars.ScriptEnclose(scriptControlAccess)));

                            String ownerText = "";
                            String readText = "";

                            // Unlike ADD mode, an empty owner or read access here leaves the text
                            // empty, so FillCombo adds no placeholder entry for it.
                            if ("" != FavoriteColumnSetup.Owner.Value)
                            {
                                try
                                {
                                    ownerText = userAccess.GetUsersFriendlyNameByKey(FavoriteColumnSetup.Owner.Value);
                                    if ("" == ownerText)
                                    {
                                        ownerText = groupAccess.GetGroup(FavoriteColumnSetup.Owner.Value).Name.Value;
                                        if ("" != ownerText)
                                            ownerText = "[" + ownerText + "]";
                                    }
                                }
                                catch(Exception)
                                {
                                    ownerText = m_StrResMgr.GetString(-1, "MNU_REMOVED");
                                }
                            }

                            if ("" != FavoriteColumnSetup.ReadAccess.Value)
                            {
                                try 
                                {
                                    readText = userAccess.GetUsersFriendlyNameByKey(FavoriteColumnSetup.ReadAccess.Value);
                                    if ("" == readText)
                                    {
                                        readText = groupAccess.GetGroup(FavoriteColumnSetup.ReadAccess.Value).Name.Value;
                                        if ("" != readText)
                                            readText = "[" + readText + "]";
                                    }
                                }
                                catch(Exception)
                                {
                                    readText = m_StrResMgr.GetString(-1, "MNU_REMOVED");
                                }
                            }

        					// The owner list is read here with the list's own owner field name and
        					// value and false as the last argument, where ADD mode passes empty
        					// strings and true.
        					optList = oOptionAccess.ReadList(OPTIONLIST_OWNER_SPECIAL, FavoriteColumnSetup.Owner.FieldName, FavoriteColumnSetup.Owner.Value, 0, false);
                            optReadList = oOptionAccess.ReadList(FavoriteColumnSetup.ReadAccess, false);
        					FillCombo(optList, fieldFullAccess, ownerText);
        					FillCombo(optReadList, fieldReadAccess, readText);

                            int selectColumnSetupId = 0;
                            try
                            {
                                // ConvertToId turns the stored column setup key into the numeric
                                // id used as drop-down values; a missing or unconvertible key
                                // falls back to 0, the no-association item.
                                selectColumnSetupId = ColumnSetup.ConvertToId(FavoriteColumnSetup.AssociatedColumnSetup.Value);
                            }
                            catch(Exception )
                            {
                                selectColumnSetupId = 0;
                            }
                            // Selects the item whose value equals that id; e.g. id 12 selects the
                            // item with value "12", while id 0 keeps the first item.
                            for(int i = 0; i < ddlColSetups.Items.Count; ++i)
                            {
                                if (selectColumnSetupId == Convert.ToInt32(ddlColSetups.Items[i].Value))
                                {
                                    ddlColSetups.SelectedIndex = i;
                                    break;
                                }
                            }

                            // Example: a stored id 37 that matches none of the listed setups
                            // leaves SelectedIndex at 0, so "(Private)" with value "37" is
                            // inserted at index 1 and selected, and OkButton_Click converts 37
                            // back to a key on save.
                            if (selectColumnSetupId != 0 && ddlColSetups.SelectedIndex == 0)
                            {
                                // There is an associated column setup on this records favorite list and no matching option is
                                // in the drop down.  We need to add a disabled option to the drop down and select it so that the value 
                                // is not lost if the form is updated and saved
                                ListItem i = new ListItem("(Private)", selectColumnSetupId.ToString());
                                ddlColSetups.Items.Insert(1, i);
                                ddlColSetups.SelectedIndex = 1;
                            }

                            // The loop stops at the first list whose key matches.
                            break;
                        }
                    }
                }
            }
            catch (MxException appEx)
            {
                // A load failure is reported as a client alert prefixed with
                // GEN_EXP_FAV_LIST_LOADING; MxException shows its error message and detail, other
                // exceptions their message followed by the full exception text.
                SessionVars.Alert(this, m_StrResMgr.GetString(-1, "GEN_EXP_FAV_LIST_LOADING") + appEx.ErrorMessage + appEx.ErrorDetail);
            }
            catch (Exception sysEx)
            {
                SessionVars.Alert(this, m_StrResMgr.GetString(-1, "GEN_EXP_FAV_LIST_LOADING") + sysEx.Message + sysEx.ToString());
            }
        }

        /// <summary>
        /// Hook up this forms events to their response routines.
        /// Inject client-side script that will implement client-side behaviours.
        /// Register response routines on the client-side.
        /// </summary>
        private bool DoGeneralSettingsOnLoad()
        {
            try
            {
                // Every access object is created from the session's login string and address book
                // master; a missing session value throws here and is handled by the outer catch
                // blocks, which close the window.
                string loginString = Session["loginString"].ToString();

                addressBookMaster = ((AddressBookMaster)(Session["maxAb"]));
                oFavoriteListAccess = addressBookMaster.CreateFavoriteListAccess(loginString);
                oOptionAccess = addressBookMaster.CreateOptionAccess(loginString);
                // The sorted user list is seeded from session and whatever OptionAccess then holds
                // is stored back, so it carries over to later requests in the same session.
                oOptionAccess.SetSortedUserList(Session["__optionAccessUserCache"]);
                Session["__optionAccessUserCache"] = oOptionAccess.GetSortedUserList();
                userAccess = addressBookMaster.CreateUserAccess(loginString);
                groupAccess = addressBookMaster.CreateGroupAccess(loginString);
                m_ColSetupAccess = addressBookMaster.CreateColumnSetupAccess(loginString);

                Images.SetPortalFolderName(Session["PortalRootName"].ToString());                
                // allowPostback returns its argument, and when that is false in browsers exposing
                // document.all it also sets event.returnValue to false so the click does not
                // submit the form.
                string allowPostbackScript = 
                    @"<script language=""JavaScript"">
					function allowPostback(v) {
						if (!v && document.all)
							event.returnValue = false;
						return v;
					}
					</script>";
                
                RegisterStartupScript("allowPostback", allowPostbackScript);

                // copySelectedValues uses dialogArguments, the value handed to a modal dialog by
                // its opener, to copy the opener's hidSelectedValues into this page's hidden field
                // before the postback.
                string selectedValuesScript =
                    @"<script language=""JavaScript"">
					function copySelectedValues() {
						var callee = dialogArguments;
						var myhidden = callee.document.getElementById('hidSelectedValues').value;
						document.getElementById('hidSelectedValues').value = myhidden;
					}
					</script>";
                
                RegisterStartupScript("selectedValues", selectedValuesScript);

                // Client-side check that txtName is not empty; CheckName repeats the emptiness
                // check on the server.
                RegisterStartupScript("checkForMandatoryName", 
                                      @"<script language=""JavaScript"">" +
                                      @"function checkForMandatoryName()" +
                                      @"{" +
	                                  @"bOk = false; if ('' == document.getElementById('txtName').value)" +
		                              @"{alert('The Name field is mandatory for a Favorite List.');}" +
	                                  @" else " +
		                              @"{bOk = true;}" +
	                                  @" return bOk;" +
                                      @"}" +
                                      @"</script>");

                // Client-side limit of 2047 characters for the description, the same value
                // PopulateForm sets as txtDescription.MaxLength; a 2048-character description
                // alerts and cancels.
                RegisterStartupScript("checkForDescriptionCharacterCount", 
                    @"<script language=""JavaScript"">" +
                    @"function checkForDescriptionCharacterCount()" +
                    @"{" +
                    @"bOk = false; if (2047 < document.getElementById('txtDescription').value.length)" +
                    @"{alert('The Description field cannot have a length greater than 2047 characters.');}" +
                    @" else " +
                    @"{bOk = true;}" +
                    @" return bOk;" +
                    @"}" +
                    @"</script>");

                // onOkButton shows the wait message, copies the selected values, then runs both
                // checks; if either fails it removes the wait message, and its result goes through
                // allowPostback so a false result cancels the submit.
                RegisterStartupScript("onOkButton",
                                        @"<script language=""JavaScript"">" +
                                        @"function onOkButton()" +
                                        @"{" +
                                        @"showWaitMessage ( 'Please wait...' ); " +
                                        @"bOk = false; copySelectedValues(); if (checkForMandatoryName() && checkForDescriptionCharacterCount()){bOk = true;} else {unShowWaitMessage();} return allowPostback(bOk);" +
                                        @"}" +
                                        @"</script>");

                // The OK button's onclick returns onOkButton's result, so the postback to
                // OkButton_Click is cancelled when the client checks fail; Cancel closes the
                // window in the browser.
                String okScript = "return onOkButton();";
                String cancelScript = "window.close();";
                OkButton.Attributes.Add("onclick", okScript);
                CancelButton.Attributes.Add("onclick", cancelScript);                
                
                // Load the passed in parameters...
                m_sMode = "";
                // Defaults used when a query value is missing; each read below sits in its own try
                // so one missing value neither stops the others nor reaches the outer catch
                // blocks.
                m_sKey = "";
                m_iDataType = DATATYPE_ABENTRY;                
                
                try 
                {
                    // A missing "usgctx" value throws on ToString and is caught, which also yields
                    // DATATYPE_ABENTRY.
                    if (Request.QueryString["usgctx"].ToString().CompareTo("1") == 0)
                        m_iDataType = DATATYPE_CSCASE;
                    else if (Request.QueryString["usgctx"].ToString().CompareTo("2") == 0)
                        m_iDataType = DATATYPE_OPP;
                    else
                        m_iDataType = DATATYPE_ABENTRY;
                }
                catch (Exception) {m_iDataType = DATATYPE_ABENTRY;}
                
                try { m_sMode = Request.QueryString["mode"].ToString();         }
                catch (Exception) {}
                try 
                { 
                    // Server.UrlDecode turns a bare plus into a space, so a literal plus in the
                    // key travels as "&plus;" and is restored after decoding.
                    m_sKey = Server.UrlDecode(Request.QueryString["key"].ToString()).Replace("&plus;", "+");
                    // The first four characters may carry an access prefix: "READ" disables
                    // editing and sets readOnlyMode to 1, while "FULL" and "NOAC" are only
                    // stripped; e.g. "READ1234" leaves m_sKey "1234" with the inputs and OK
                    // disabled, and a key without a prefix is kept unchanged.
                    if (m_sKey.IndexOf("READ") == 0)
                    {
                        readOnlyMode = 1;
                        txtName.Enabled = false;
                        txtDescription.Enabled = false;
                        fieldFullAccess.Enabled = false;
                        fieldReadAccess.Enabled = false;
                        OkButton.Enabled = false;
                        m_sKey = m_sKey.Substring(4, m_sKey.Length-4);
                    }
                    else if (m_sKey.IndexOf("FULL") == 0 || m_sKey.IndexOf("NOAC") == 0)
                    {
                        m_sKey = m_sKey.Substring(4, m_sKey.Length-4);
                    }
                }
                catch (Exception) {}
            }
            catch (UnauthorizedAccessException)
            {
                // Closes the window with "sessionexpired" as its result; returning false stops
                // Page_Load from populating the form.
                Valraria.Employee.StaticClasses.JavaScript.CloseWindow(this, "sessionexpired");
                return false;
            }
            catch (Exception)
            {
                // Any other setup failure closes the window with "exception" as its result.
                Valraria.Employee.StaticClasses.JavaScript.CloseWindow(this, "exception");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Overrides the Init method of the Page class
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            // Strings and bindings are set before InitializeComponent, the click handler wiring
            // and base.OnInit.
            SetInterfaceStrings();
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();

            // Click handlers are attached on every request during init, so a postback from either
            // button reaches its handler after Page_Load.
            OkButton.Click += new System.EventHandler(this.OkButton_Click);
            CancelButton.Click += new System.EventHandler(this.CancelButton_Click);

            base.OnInit(e);
        }
		
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
        }

        #region Event Handlers
        /// <summary>
        /// Checks that a name has been entered and that no other favorite list of the same kind already uses it.
        /// </summary>
        /// <returns>True if the name may be used; false otherwise.</returns>
        private bool CheckName()
        {
            // An empty name fails without an alert; the alert for that case comes from the
            // client-side checkForMandatoryName.
            if (txtName.Text.Length < 1)
                return false;

            string KeyColumnSetupsContainIn = "";
            if (m_iDataType == DATATYPE_ABENTRY)
                KeyColumnSetupsContainIn = new AbEntry().Key;
            else if (m_iDataType == DATATYPE_CSCASE)
                KeyColumnSetupsContainIn = new CSCase().Key;
            else if (m_iDataType == DATATYPE_OPP)
                KeyColumnSetupsContainIn = new Opportunity().Key;

            // Names are compared after trimming with a case-sensitive comparison, skipping the
            // list whose key equals m_sKey so saving a list under its own name succeeds; an
            // existing "Leads" blocks " Leads " but not "leads".
            FavoriteListList FavoriteFavoriteListList = oFavoriteListAccess.ReadList(Search.KEY(KeyColumnSetupsContainIn));
            foreach (FavoriteList col in FavoriteFavoriteListList)
            {
                if ((txtName.Text.Trim().CompareTo(col.Name.Value.Trim()) == 0) 
                    && (col.Key != m_sKey))
                {
                    SessionVars.Alert(this, m_StrResMgr.GetString(-1, "GEN_EXP_FAV_LIST_NAME_EXISTS"));
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Event handler for the window's OK button.  This event handler creates or updates the favorite list
        /// and then closes the window.
        /// </summary>
        private void OkButton_Click(object sender, System.EventArgs e)
        {
            // Nothing is saved and the window stays open when CheckName fails.
            if (CheckName())
            {
                if (m_sMode.CompareTo("ADD") == 0)	
                {
                    // Entries for a new list come from the grid data provider FindDataProvider
                    // returns for the record type's grid name ("abGrid", "cases" or "oppGrid"), or
                    // a newly constructed one when none is found; its selection is used, or every
                    // key in AllKeys when nothing is selected.
                    System.Collections.ArrayList selectedItems = new System.Collections.ArrayList();

                    String loginString = Session["loginString"].ToString();
                    Valraria.Data.User loggedInUser = (Valraria.Data.User)Session["loggedInUser"];

                    if (m_iDataType == DATATYPE_ABENTRY)
                    {
                        ABGridDataProvider provider = (ABGridDataProvider) (MaxGrid2DataServer.FindDataProvider(this,"abGrid"));
                        if (provider == null)
                            provider = new ABGridDataProvider(addressBookMaster, loginString, loggedInUser);
                        if (provider.Selection.Count > 0)
                            selectedItems = provider.Selection;
                        else
                            selectedItems = provider.AllKeys;
                    }
                    else if (m_iDataType == DATATYPE_CSCASE)                    
                    {
                        CSGridDataProvider provider = (CSGridDataProvider) (MaxGrid2DataServer.FindDataProvider(this,"cases"));
                        if (provider == null)
                            provider = new CSGridDataProvider(addressBookMaster, loginString, loggedInUser);
                        if (provider.Selection.Count > 0)
                            selectedItems = provider.Selection;
                        else
                            selectedItems = provider.AllKeys;
                    }
                    else if (m_iDataType == DATATYPE_OPP)
                    {
                        OppGridDataProvider provider = (OppGridDataProvider) (MaxGrid2DataServer.FindDataProvider(this,"oppGrid"));
                        if (provider == null)
                            provider = new OppGridDataProvider(addressBookMaster, loginString, loggedInUser);
                        if (provider.Selection.Count > 0)
                            selectedItems = provider.Selection;
                        else
                            selectedItems = provider.AllKeys;
                    }

                    String addKeyColumnSetupsContainIn = "";
                    if (m_iDataType == DATATYPE_ABENTRY)
                        addKeyColumnSetupsContainIn = new AbEntry().Key;
                    else if (m_iDataType == DATATYPE_CSCASE)
                        addKeyColumnSetupsContainIn = new CSCase().Key;
                    else if (m_iDataType == DATATYPE_OPP)
                        addKeyColumnSetupsContainIn = new Opportunity().Key;

                    // The new list is constructed with the key of an empty record of the chosen
                    // type, the same key used for searching in PopulateForm and CheckName.
                    FavoriteList aFavoriteList = new FavoriteList(addKeyColumnSetupsContainIn);
                    aFavoriteList.SetFieldLabels(Session["CurrentAddressBookKey"].ToString());
                    aFavoriteList.Name.Value = txtName.Text;
                    // Drop-down values map to stored values: an empty value clears the field, "*"
                    // (the placeholder FillCombo appends) leaves it as it is, and any other value
                    // becomes the new owner or read access.
                    if (fieldFullAccess.SelectedValue.ToString().Length == 0)
                        aFavoriteList.Owner.Value = "";
                    else if (fieldFullAccess.SelectedValue.ToString().CompareTo("*") != 0)
                        aFavoriteList.Owner.Value = fieldFullAccess.SelectedValue.ToString();
                    if (fieldReadAccess.SelectedValue.ToString().Length == 0)
                        aFavoriteList.ReadAccess.Value = "";
                    else if (fieldReadAccess.SelectedValue.ToString().CompareTo("*") != 0)
                        aFavoriteList.ReadAccess.Value = fieldReadAccess.SelectedValue.ToString();                    

                    try
                    {
                        // The selected id is turned back into a column setup key; if the
                        // conversion throws, the association is cleared to an empty string.
                        aFavoriteList.AssociatedColumnSetup.Value = ColumnSetup.ConvertToKey(Convert.ToInt32(ddlColSetups.SelectedValue));
                    }
                    catch(Exception)
                    {
                        aFavoriteList.AssociatedColumnSetup.Value = "";
                    }

                    // The description and entries are written by key after Insert, once the list
                    // exists; entries are only added when at least one key was gathered.
                    oFavoriteListAccess.Insert(aFavoriteList);
                    oFavoriteListAccess.SetDescription(aFavoriteList.Key, txtDescription.Text);
                    if (0 < selectedItems.Count)                    
                        oFavoriteListAccess.AddEntriesToFavoriteList(aFavoriteList.Key, selectedItems);
                    
                    // The new key is kept in session under favoriteListNewListKey and also passed
                    // as the window result.
                    Session["favoriteListNewListKey"] = aFavoriteList.Key;
                    JavaScript.CloseWindow(this, aFavoriteList.Key);
                    return;
                }


                // Update path, reached for any mode other than ADD: the list with key m_sKey is
                // found among lists of the current record type, changed in place and saved; if no
                // list has that key, nothing is saved and the window stays open.
                String KeyColumnSetupsContainIn = "";
                if (m_iDataType == DATATYPE_ABENTRY)
                    KeyColumnSetupsContainIn = new AbEntry().Key;
                else if (m_iDataType == DATATYPE_CSCASE)
                    KeyColumnSetupsContainIn = new CSCase().Key;
                else if (m_iDataType == DATATYPE_OPP)
                    KeyColumnSetupsContainIn = new Opportunity().Key;

                FavoriteListList FavoriteFavoriteListList = oFavoriteListAccess.ReadList(Search.KEY(KeyColumnSetupsContainIn));
                foreach (FavoriteList col in FavoriteFavoriteListList)
                {
                    if (col.Key.CompareTo(m_sKey) == 0)
                    {
                        // The name is replaced only when non-empty, while the description is
                        // always overwritten, so an empty txtDescription stores an empty
                        // description.
                        if (0 < txtName.Text.Length)
                            col.Name.Value = txtName.Text;
        	            // Same mapping as in ADD mode: "*" keeps the stored value, such as a
        	            // removed user shown with the MNU_REMOVED text, while an empty value
        	            // clears it and any other value replaces it.
        	            if (fieldFullAccess.SelectedValue.ToString().Length == 0)
                            col.Owner.Value = "";
        		        else if (fieldFullAccess.SelectedValue.ToString().CompareTo("*") != 0)
                            col.Owner.Value = fieldFullAccess.SelectedValue.ToString();
        	            if (fieldReadAccess.SelectedValue.ToString().Length == 0)
                            col.ReadAccess.Value = "";
                        else if (fieldReadAccess.SelectedValue.ToString().CompareTo("*") != 0)
                            col.ReadAccess.Value = fieldReadAccess.SelectedValue.ToString();

                        try
                        {
                            col.AssociatedColumnSetup.Value = ColumnSetup.ConvertToKey(Convert.ToInt32(ddlColSetups.SelectedValue));
                        }
                        catch(Exception)
                        {
                            col.AssociatedColumnSetup.Value = "";
                        }                        

                        oFavoriteListAccess.Update(col);
                        oFavoriteListAccess.SetDescription(col.Key, txtDescription.Text);
                        JavaScript.CloseWindow(this, col.Key);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Event handler for the window's Cancel button.  The window is closed on the client side.
        /// No information is retrieved from or persisted to the database by this handler.
        /// </summary>
        private void CancelButton_Click(object sender, System.EventArgs e)
        {
        }
        #endregion

        #region Convenience Methods
        /// <summary>
        /// Sets the label's text to the field's label when a field is given, then appends a colon
        /// and applies the toolbar_text style; with a null field the colon is appended to the
        /// label's existing text.
        /// </summary>
        private static void DecorateLabel(Label label, MxField field)
        {
            if (label != null)
            {
                if (field != null)
                    label.Text = field.FieldLabel;
                label.Text += ":";
                label.CssClass = "toolbar_text";
            }
        }

        /// <summary>
        /// Binds the options and selects the one whose text equals textValue; when none matches and
        /// textValue is not blank, textValue is appended with value "*" and selected, so the
        /// current holder stays visible and OkButton_Click keeps the stored value. Example: a
        /// removed owner shown as the MNU_REMOVED text becomes the last item, with value "*".
        /// </summary>
        private void FillCombo(OptionList optList, DropDownList dropDownList, String textValue)
        {
            MaxData.BindOptionList(dropDownList, optList);
            
            ListItem item = dropDownList.Items.FindByText(textValue);

            if (item != null)
            {
                dropDownList.SelectedIndex = dropDownList.Items.IndexOf(item);
            }
            else
            {
                // Since this item is not in the list box, add a new entry at the end and highlight it, to show that
                // the undefined value is still selected.
                if (textValue.Trim() != "")
                {
                    dropDownList.Items.Add( new ListItem(textValue, "*") );
                    item = dropDownList.Items.FindByText(textValue);
                    dropDownList.SelectedIndex = dropDownList.Items.IndexOf(item);
                }
            }
        }

        #endregion

        /// <summary>
        /// Sets hidDispWarningMsg to "1" only when the chosen column setup has its own read access
        /// that differs, ignoring case, from the selected read access value; the no-association
        /// item, a setup without read access or a matching value give "0", and a setup that cannot
        /// be found leaves the value unchanged.
        /// </summary>
        protected void ddlColSetups_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ddlColSetups.SelectedIndex == 0)
            {
                hidDispWarningMsg.Value = "0";
                return;
            }

            // The selected id is turned back into a key and the setup is read by that key; only
            // the first result is examined.
            ColumnSetupList tmpList = m_ColSetupAccess.ReadList( MxSearchString.MakeKEY(ColumnSetup.ConvertToKey(Convert.ToInt32(ddlColSetups.SelectedValue))) );
            if (tmpList != null && tmpList.Count > 0)
            {
                // found column setup
                ColumnSetup selectedColSetup = tmpList[0];
                if (!string.IsNullOrEmpty(selectedColSetup.ReadAccess.Value))
                {                    
                    // Example: setup read access "grpA" and selected value "GRPA" compare equal
                    // ignoring case, giving "0", while "grpB" gives "1".
                    if (String.Compare(fieldReadAccess.SelectedValue, selectedColSetup.ReadAccess.Value, true) != 0)
                    {
                        hidDispWarningMsg.Value = "1";
                        return;
                    }
                    else 
                    {
                        hidDispWarningMsg.Value = "0";
                        return;
                    }
                }
                else
                {
                    hidDispWarningMsg.Value = "0";
                    return;
                }
            }

        }
    }
}
