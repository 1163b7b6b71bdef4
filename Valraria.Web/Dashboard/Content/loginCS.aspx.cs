/*
 * Renders one dashboard page and keeps its state across postbacks. Page_Load stops early when the
 * session has no address book. Otherwise it sets the menu text, reads the user and database
 * context from Session, and picks a dashboard id from one of these sources: an opened .kin file, a
 * newly saved id, the dropdown, the query string or the cached id. It then asks the session's
 * dashboard generator for the markup held in dashboardsData and rebuilds the name-sorted dropdown.
 * Last, it sets the hidden fields and menu states from the access check. Session keys and hidden
 * inputs carry the state between requests and client script, so each request depends on values the
 * previous render stored.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace Valraria.Dashboard.Content {
    /// <summary>
    /// IRequiresSessionState gives the page read/write access to Session, which Page_Load both
    /// reads and writes.
    /// </summary>
    public class _Default : System.Web.UI.Page, IRequiresSessionState {
        /// <summary>
        /// Hidden inputs are the channel to client script: values set here are rendered, and the
        /// values the client changes come back on the next postback.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidInteractiveDashboard;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidReadOnlyDashboard;
        /// <summary>
        /// Together with hidWidth and hidHeight this names the one indicator the client resized and
        /// its new size. UpdateDashboardProperties applies them and then blanks all of them.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidResizedKeyIndicatorId;
    
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidWidth;
    
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidHeight;
    
        /// <summary>
        /// Holds pipe-separated triples of indicator id, an unread middle value and a floating
        /// flag. Their order gives each indicator's display position.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidOrder;
    
        /// <summary>
        /// Command from the client. The code tests for "openedKINFile", "saveAs" and
        /// "newDashboard". An empty value means the session's saved properties are not merged into
        /// the dashboard.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidRefreshCmd;
    
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidLayoutModified;
    
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidDashboardPropertiesModified;
    
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidIndicatorPropertiesModified;
    
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidDashboardNameChanged;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidframeWidth;
    
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidMode;
    
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidUseCachedDashboard;
    
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidIndicatorNotApplicable;
    
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidDashboardRefreshInterval;
    
        /// <summary>
        /// Set to "1" only when Page_Load finds no address book in Session. In that case nothing
        /// else on the page is filled in.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidSessionExpired;
        protected System.Web.UI.WebControls.DropDownList ddlDashboardsMenu;
        protected System.Web.UI.HtmlControls.HtmlGenericControl topDiv;
    
        protected Valraria.Web.UI.ImageLinkButton mnuImbSave;
    
        protected Valraria.Web.UI.ImageLinkButton mnuImbSaveAs;
    
        protected Valraria.Web.UI.ImageLinkButton mnuImbProperties;
    
        protected Valraria.Web.UI.ImageLinkButton mnuImbPrint;
    
        protected Valraria.Web.UI.ImageLinkButton mnuImbWizard;
    
        protected Valraria.Web.UI.ImageLinkButton mnuImbImport;
    
        protected Valraria.Web.UI.ImageLinkButton mnuImbRefresh;
    
        protected Valraria.Web.UI.ImageLinkButton mnuImbCancel;
        protected System.Web.UI.HtmlControls.HtmlGenericControl toolbarDiv;
        protected System.Web.UI.HtmlControls.HtmlGenericControl dashboardDiv;
        protected System.Web.UI.HtmlControls.HtmlGenericControl bottomDiv;
        protected System.Web.UI.WebControls.Panel DashboardPanel;
        protected System.Web.UI.HtmlControls.HtmlForm DashboardsForm;
    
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
        /// Session login string. It is passed to CreateUserAccess, CreateConfigSettingAccess and
        /// AnalyzeString.
        /// </summary>
        private string LoginString;

        //Currently logged in user
        private Valraria.Data.AddressBookMaster abMaster = null;
        private Valraria.Data.User CurrentUser = null;
        private Valraria.Data.UserAccess userAccess = null;
        /// <summary>
        /// Generator that lives for the whole session, taken from GetDashboardGenerator. Every
        /// dashboard read, list and metric lookup goes through it.
        /// </summary>
        private BrileDor.MaxDashboards DsbG = null;
        private string sDB;
        private string sUID;
        /// <summary>
        /// Parsed from Session on each load. Types 0 and 1 get the styled, possibly interactive
        /// layout. Any other value hides the toolbar and is view-only.
        /// </summary>
        private int dashboardPageType;
        private bool interactiveDashboard;
        
        /// <summary>
        /// Becomes true only inside the postback branch that loads an opened .kin file.
        /// EnableMenuItems reads it later in the same request.
        /// </summary>
        private bool openedKINfile = false;

        private Valraria.Administrator.StrResourceMgr m_StrMgr = null;
        
        /// <summary>
        /// Expects a string resource manager under "stringResourceMgr". Page_Load calls this only
        /// after its expired-session check and CheckAccess.
        /// </summary>
        private void SetInterfaceStrings()
        {
            m_StrMgr = (Valraria.Administrator.StrResourceMgr)Session["stringResourceMgr"];
            
            mnuImbSave.Text = m_StrMgr.GetString((int) Valraria.Administrator.StrResourceMgr.eStringIndex.stringHTML, "MNU_SAVE");
            mnuImbSaveAs.Text = m_StrMgr.GetString((int)Valraria.Administrator.StrResourceMgr.eStringIndex.stringHTML, "MNU_SAVE_AS"); ;
            mnuImbProperties.Text = m_StrMgr.GetString((int)Valraria.Administrator.StrResourceMgr.eStringIndex.stringHTML, "MNU_PROPERTIES"); ;
            mnuImbPrint.Text = m_StrMgr.GetString((int)Valraria.Administrator.StrResourceMgr.eStringIndex.stringHTML, "MNU_PRINT");
            mnuImbWizard.Text = m_StrMgr.GetString((int)Valraria.Administrator.StrResourceMgr.eStringIndex.stringHTML, "MNU_DASHBOARD_WIZARD"); ;
            mnuImbImport.Text = m_StrMgr.GetString((int)Valraria.Administrator.StrResourceMgr.eStringIndex.stringHTML, "MNU_IMPORT"); ;
            mnuImbRefresh.Text = m_StrMgr.GetString((int)Valraria.Administrator.StrResourceMgr.eStringIndex.stringHTML, "MNU_REFRESH");
            mnuImbCancel.Text = m_StrMgr.GetString((int)Valraria.Administrator.StrResourceMgr.eStringIndex.stringHTML, "MNU_CANCEL"); ;

            interfaceStringClickThrough = "";            
            
            // Each row pairs a client-side script variable name with a resource key.
            // JSStringBuilder turns the rows into a script block of translated strings.
            string[,] interfaceStrings = new string[6,2] ;
            interfaceStrings[0, 0] = "JSS_MsgConfirmSaveChanges";
            interfaceStrings[0, 1] = "MSG_CONFIRM_SAVE_CHANGES";
            interfaceStrings[1, 0] = "JSS_MsgConfirmSaveAsNewDashboard";
            interfaceStrings[1, 1] = "MSG_CONFIRM_SAVE_AS_NEW_DASHBOARD";
            interfaceStrings[2, 0] = "JSS_MsgSaveFailed";
            interfaceStrings[2, 1] = "MSG_SAVE_FAILED";
            interfaceStrings[3, 0] = "JSS_MsgUpdateMapFailed";
            interfaceStrings[3, 1] = "MSG_UPDATE_MAP_FAILED";
            interfaceStrings[4, 0] = "JSS_Dashboard";
            interfaceStrings[4, 1] = "GEN_PRINT_DASHBOARD";
            interfaceStrings[5, 0] = "JSS_IndicatorNotApplicable";
            interfaceStrings[5, 1] = "MSG_INDICATOR_NOT_APPLICABLE";

            JSStringBuilder jssb = new JSStringBuilder(interfaceStrings);
            // The fixed key means the block is registered at most once per page type in a request.
            this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "__DASHBOARD_JSSTRING_SCRIPT__", jssb.GetGeneratedString(m_StrMgr, true));
            // Binds the page's binding expressions here. Page_Load binds again after
            // dashboardsData and the dropdown are final.
            this.DataBind();
        }
        
        protected void Page_Load(object sender, System.EventArgs e) {
            // A missing address book counts as an expired session. The flag tells the client, and
            // the return skips the access check and all session reads below.
            if(Session["maxAb"]==null)
            {
                hidSessionExpired.Value = "1";
                return;
            }
            // Runs before the session user data is read below.
            SessionManagement.CheckAccess(this);
            SetInterfaceStrings();

            LoginString = Session["loginString"].ToString();
            abMaster = (Valraria.Data.AddressBookMaster)Session["maxAb"];
            CurrentUser = (Valraria.Data.User)Session["currentUser"];
            userAccess = abMaster.CreateUserAccess(LoginString);
            sDB = abMaster.GetCurrentSqlDatabaseName();
            sUID = CurrentUser.UserId.ToString();

            // decrypt starts empty and stays empty when MxDecrypt returns null. It is passed as
            // the fourth argument to every generator page call.
            string decoded = abMaster.AnalyzeString(LoginString);
            string decrypt = "";
            WebPCrypLib.CryptAxFoClass crypt = new WebPCrypLib.CryptAxFoClass();
            object tmp;
            if (crypt != null)
            {
                tmp = crypt.MxDecrypt(decoded);
                if (tmp != null)
                {
                    decrypt = tmp.ToString();
                }
            }

            // Reset on every request so stale posted values are not reused. The query string or
            // request may overwrite them next.
            hidMode.Value = "";
            hidUseCachedDashboard.Value = "0";
            hidIndicatorNotApplicable.Value = "0";

            // short.Parse throws if "dashboardPageType" is missing or not numeric.
            dashboardPageType = short.Parse(Session["dashboardPageType"].ToString());

            if (!String.IsNullOrEmpty(Request.QueryString["mode"])) hidMode.Value = Request.QueryString["mode"];
            if ((dashboardPageType == 0) || (dashboardPageType == 1))
            {
                // Interactive only outside print mode. For example, ?mode=print on type 0 gives a
                // false value.
                interactiveDashboard = (hidMode.Value != "print");
                DecoratePage();
            }
            else
            {
                //For KPI dashboards, the dashboard action is view only.
                interactiveDashboard = false;
                HideMenu();
            }
            hidInteractiveDashboard.Value = interactiveDashboard.ToString();
            // Print mode never refreshes, so the interval is forced to 0. Otherwise the configured
            // UpdatePeriod is used, and it is 0 when not configured.
            hidDashboardRefreshInterval.Value = ((hidMode.Value == "print") ? 0 : GetRefreshInterval()).ToString();

            DsbG = GetDashboardGenerator();
            BrileDor.DashboardProperties dashboardProp = new BrileDor.DashboardProperties();
            int selectedIndex = 0;
            string currDashboardID = "";
            bool newKeyIndicatorSet = false;
            // "keyIndicatorOrder" is a one-shot value. It is copied into hidOrder and removed.
            // newKeyIndicatorSet then makes the first-load branch merge it and the end of
            // Page_Load clear the resize fields.
            if (Session["keyIndicatorOrder"] != null)
            {
                hidOrder.Value = Session["keyIndicatorOrder"].ToString();
                newKeyIndicatorSet = true;
                Session.Remove("keyIndicatorOrder");
            }
            
            //handle button_onclick
            if (IsPostBack)
            {
                // Page_Load stores this index on every full load. The unboxing cast throws if a
                // postback arrives without it.
                int NewSelectedIndex = (int)Session["dashboardDDLSelectedIndex"];
                int CurrentSelectedIndex = ddlDashboardsMenu.SelectedIndex;
                // ddlDashboardsMenu_OnSelectedIndexChanged, which drops the .kin session keys,
                // runs after Page_Load. Comparing the stored and posted indexes keeps this branch
                // from running when the user has just picked another dashboard.
                if ((hidRefreshCmd.Value == "openedKINFile") && (Session["openedKinFile"] != null) && (NewSelectedIndex == CurrentSelectedIndex))
                {
                    currDashboardID = ddlDashboardsMenu.SelectedValue;
                    BrileDor.DashboardProperties tempDashboardProp = new BrileDor.DashboardProperties();
                    DsbG.GetDashboardPage(dashboardPageType, sDB, sUID, decrypt, currDashboardID, "", ref tempDashboardProp);// get dashboard default layout
                    List<KeyValuePair<string, string>> DashboardsList = DsbG.GetListOfDashboards(dashboardPageType, sDB, sUID);
                    // Sorts by display name with culture-aware string comparison. List.Sort is not
                    // stable, so dashboards with equal names may swap places.
                    DashboardsList.Sort(
                        delegate (KeyValuePair<string, string> x, KeyValuePair<string, string> y)
                        {
                            return x.Value.CompareTo(y.Value);
                        }
                    );
                    // Rebuilds the dropdown. selectedIndex counts positions so the entry whose key
                    // equals the current id becomes selected.
                    selectedIndex = 0;
                    ddlDashboardsMenu.Items.Clear();
                    foreach (KeyValuePair<string, string> Dashboard in DashboardsList)
                    {
                        //load dashboard name & ID into drop down lists
                        ddlDashboardsMenu.Items.Add(new ListItem(Dashboard.Value, Dashboard.Key));

                        if (Dashboard.Key == currDashboardID)
                        {
                            ddlDashboardsMenu.SelectedIndex = selectedIndex;
                        }
                        selectedIndex++;
                    }
                    openedKINfile = true;
                    string currKINfile = Session["openedKinFile"].ToString();
                    // The first postback for a .kin file creates its id. Later postbacks reuse the
                    // id stored in Session, so properties saved under that id still match at the
                    // check below.
                    if (Session["openedKinFileID"] == null)
                    {
                        //For .kin file.  New dashboard ID will be "openedKINFile" + 8 random digits.
                        Random rand = new Random((int)DateTime.Now.Ticks);
                        String random = rand.Next(10000000, 99999999).ToString();
                        currDashboardID = "openedKINFile" + random;
                        Session["openedKinFileID"] = currDashboardID;                        
                        // Indicators are pruned only when the id is first created, so the client
                        // sees the not-applicable flag once per opened file.
                        if (RemoveIndicatorsMissingMetrics(ref currKINfile))
                        {
                            hidIndicatorNotApplicable.Value = "1";
                        }
                    }
                    else
                    {
                        currDashboardID = Session["openedKinFileID"].ToString();
                    }
                    // Session properties are merged only when they belong to this .kin id.
                    // Otherwise the three modification flags are reset for the client.
                    if (Session["dashboardProperties"] != null)
                    {
                        BrileDor.DashboardProperties tempProp = (BrileDor.DashboardProperties)Session["dashboardProperties"];
                        if (tempProp.Dashboard_ID == currDashboardID)
                        {
                            dashboardProp = tempProp;
                            UpdateDashboardProperties(ref dashboardProp);
                        }
                        else
                        {
                            hidLayoutModified.Value = "false";
                            hidDashboardPropertiesModified.Value = "false";
                            hidIndicatorPropertiesModified.Value = "false";
                        }
                    }
                    // The .kin content goes to LoadDashboardPage, and the generated id is then
                    // stamped onto the properties. That is why the session check above can match
                    // them on the next postback.
                    dashboardsData = DsbG.LoadDashboardPage(dashboardPageType, sDB, sUID, decrypt, currDashboardID, "", currKINfile, dashboardProp);
                    dashboardProp.Dashboard_ID = currDashboardID;
                }
                else
                {
                    // After a save-as or a new dashboard, the id stored by that action takes
                    // precedence over the dropdown value.
                    if ((hidRefreshCmd.Value == "saveAs" || hidRefreshCmd.Value == "newDashboard") && Session["newDashboardID"] != null)
                    {
                        currDashboardID = Session["newDashboardID"].ToString();
                        hidRefreshCmd.Value = ""; //Do not trigger the DashboardProperties.Read function when in this state
                    }
                    else
                    {
                        selectedIndex = ddlDashboardsMenu.SelectedIndex;
                        currDashboardID = ddlDashboardsMenu.SelectedValue;
                        if (Session["dashboardProperties"] != null)
                        {
                            BrileDor.DashboardProperties tempProp = (BrileDor.DashboardProperties)Session["dashboardProperties"];
                            // Client edits are merged only when the saved properties are for the
                            // selected dashboard and a command was posted. Choosing a dashboard
                            // with an empty command discards them.
                            if (tempProp.Dashboard_ID == currDashboardID && !String.IsNullOrEmpty(hidRefreshCmd.Value))
                            {
                                dashboardProp = tempProp;
                                UpdateDashboardProperties(ref dashboardProp);
                            }
                            else
                            {
                                hidLayoutModified.Value = "false";
                                hidDashboardPropertiesModified.Value = "false";
                                hidIndicatorPropertiesModified.Value = "false";
                            }
                        }
                    }

                    // Fills dashboardProp by reference. Its Dashboard_ID is then checked against
                    // the current list.
                    dashboardsData = DsbG.GetDashboardPage(dashboardPageType, sDB, sUID, decrypt, currDashboardID, "", ref dashboardProp);

                    List<KeyValuePair<string, string>> DashboardsList = DsbG.GetListOfDashboards(dashboardPageType, sDB, sUID);
                    DashboardsList.Sort(
                        delegate (KeyValuePair<string, string> x, KeyValuePair<string, string> y)
                        {
                            return x.Value.CompareTo(y.Value);
                        }
                    );

                    // Checks whether the loaded dashboard is still among the user's dashboards.
                    bool selectedDashboardFound = false;
                    foreach (KeyValuePair<string, string> Dashboard in DashboardsList)
                    {
                        if (dashboardProp.Dashboard_ID == Dashboard.Key)
                        {
                            selectedDashboardFound = true;
                            break;
                        }
                    }

                    //handles cases of multiple users accessing the same dashboard and 1 user deletes the dashboard currently being accessed.
                    if( !selectedDashboardFound && DashboardsList.Count > 0 )
                    {
                        // Falls back to the first dashboard by name and reloads the list so the
                        // dropdown reflects the change.
                        KeyValuePair<string, string> Dashboard = DashboardsList[0];
                        currDashboardID = Dashboard.Key;
                        dashboardProp = new BrileDor.DashboardProperties();
                        dashboardsData = DsbG.GetDashboardPage(dashboardPageType, sDB, sUID, decrypt, currDashboardID, "", ref dashboardProp);
                        DashboardsList = DsbG.GetListOfDashboards(dashboardPageType, sDB, sUID);
                        DashboardsList.Sort(
                            delegate (KeyValuePair<string, string> x, KeyValuePair<string, string> y)
                            {
                                return x.Value.CompareTo(y.Value);
                            }
                        );
                    }

                    // The dropdown selection follows the generator's current id, not necessarily
                    // the id requested above. That id is stored for later useCachedDashboard
                    // loads.
                    string cachedDashboardID = DsbG.GetCurrentDashboardID(dashboardPageType, sDB, sUID);
                    selectedIndex = 0;
                    ddlDashboardsMenu.Items.Clear();
                    foreach (KeyValuePair<string, string> Dashboard in DashboardsList)
                    {
                        //load dashboard name & ID into drop down lists
                        ddlDashboardsMenu.Items.Add(new ListItem(Dashboard.Value, Dashboard.Key));

                        if (Dashboard.Key == cachedDashboardID)
                        {
                            ddlDashboardsMenu.SelectedIndex = selectedIndex;
                        }
                        selectedIndex++;
                    }
                    Session["cachedDashboardID"] = cachedDashboardID;
                }
            }
            else if (DsbG != null)
            {
                //When the dashboard is selected and saved, the resized key indicator hidden fields are set, clear them once the dashboard has been rendered.
                if (newKeyIndicatorSet)
                {
                    // Assumes "dashboardProperties" is present whenever "keyIndicatorOrder" was
                    // set. UpdateDashboardProperties reads the properties it is given.
                    dashboardProp = (BrileDor.DashboardProperties)Session["dashboardProperties"];
                    UpdateDashboardProperties(ref dashboardProp);
                }

                string dasboardID = "";
                if (!String.IsNullOrEmpty(Request.QueryString["dashboardID"])) dasboardID = Request.QueryString["dashboardID"];
                // The request value is honored only when a cached id exists, because the cached
                // load below reads Session["cachedDashboardID"].
                if (Request["useCachedDashboard"] != null && Session["cachedDashboardID"] != null)
                {
                    hidUseCachedDashboard.Value = Request["useCachedDashboard"].ToString();
                }
                // Print mode always loads the cached page. Otherwise the cached page is used only
                // on request and when the current id lacks the "openedKINFile" prefix.
                if (hidMode.Value == "print" || (hidUseCachedDashboard.Value == "1"  && !DsbG.GetCurrentDashboardID(dashboardPageType, sDB, sUID).Contains("openedKINFile")))
                {
                    // In print mode the Session["cachedDashboardID"] read has no presence check,
                    // so a cached id is expected to exist before a print request.
                    dashboardsData = DsbG.LoadCachedDashboardPage(dashboardPageType, sDB, sUID, decrypt, Session["cachedDashboardID"].ToString(), "", ref dashboardProp, hidMode.Value);
                }
                else
                {
                    // dasboardID is the query-string id, or an empty string when none was given.
                    dashboardsData = DsbG.GetDashboardPage(dashboardPageType, sDB, sUID, decrypt, dasboardID, "", ref dashboardProp);
                }

                List<KeyValuePair<string, string>> DashboardsList = DsbG.GetListOfDashboards(dashboardPageType, sDB, sUID);
                DashboardsList.Sort(
                    delegate (KeyValuePair<string, string> x, KeyValuePair<string, string> y)
                    {
                        return x.Value.CompareTo(y.Value);
                    }
                );

                bool selectedDashboardFound = false;
                foreach (KeyValuePair<string, string> Dashboard in DashboardsList)
                {
                    if (dashboardProp.Dashboard_ID == Dashboard.Key)
                    {
                        selectedDashboardFound = true;
                        break;
                    }
                }
                //handles cases of multiple users accessing the same dashboard and 1 user deletes the dashboard currently being accessed.
                if (!selectedDashboardFound && DashboardsList.Count > 0)
                {
                    KeyValuePair<string, string> Dashboard = DashboardsList[0];
                    currDashboardID = Dashboard.Key;
                    dashboardProp = new BrileDor.DashboardProperties();
                    dashboardsData = DsbG.GetDashboardPage(dashboardPageType, sDB, sUID, decrypt, currDashboardID, "", ref dashboardProp);
                    DashboardsList = DsbG.GetListOfDashboards(dashboardPageType, sDB, sUID);
                    DashboardsList.Sort(
                        delegate (KeyValuePair<string, string> x, KeyValuePair<string, string> y)
                        {
                            return x.Value.CompareTo(y.Value);
                        }
                    );
                }
                else if ((!selectedDashboardFound) && DashboardsList.Count <= 0)
                {
                    dashboardsData = "";
                }
                
                // As on postback, the selected entry is the one matching the generator's current
                // id. That id is also cached in Session.
                string cachedDashboardID = DsbG.GetCurrentDashboardID(dashboardPageType, sDB, sUID);
                selectedIndex = 0;
                foreach (KeyValuePair<string, string> Dashboard in DashboardsList)
                {
                    //load dashboard name & ID into drop down lists
                    ddlDashboardsMenu.Items.Add(new ListItem(Dashboard.Value, Dashboard.Key));

                    if (Dashboard.Key == cachedDashboardID)
                    {
                        ddlDashboardsMenu.SelectedIndex = selectedIndex;
                    }
                    selectedIndex++;

                }
                Session["cachedDashboardID"] = cachedDashboardID;
            }

            // Binding runs after dashboardsData and the dropdown are settled, so any expression
            // bound to them sees this request's values.
            DataBind();

            {
                bool dbNotAvailable = true;
                bool readOnlyDashboard = false;

                //set hidden fields
                if(dashboardProp != null)
                {
                    // A null Dashboard_ID means no dashboard was loaded. That disables most menu
                    // items and removes the background color.
                    dbNotAvailable = (dashboardProp.Dashboard_ID==null);
                    // Read-only when DetermineAccess returns "READ" or the user lacks the
                    // DashboardModify right. A "NOAC" result alone does not set this flag.
                    readOnlyDashboard = (DetermineAccess(dashboardProp.Owner, dashboardProp.ReadAccess)== "READ" || !CurrentUser.Rights.DashboardModify.Value);
                    
                     //set background color
                    SetBackgroundColor(dbNotAvailable, dashboardProp.BackgroundColor);
                }
                hidReadOnlyDashboard.Value = readOnlyDashboard.ToString();

                // Runs before the print-mode block, so print mode's disabling wins over anything
                // enabled here.
                EnableMenuItems(dbNotAvailable, readOnlyDashboard);

                //Save dashboard properties in session
                if (!dbNotAvailable && ! String.IsNullOrEmpty(dashboardProp.Dashboard_ID)) Session["dashboardProperties"] = dashboardProp;

                //Pass dashboard drop down list selected index and render in JavaScript to determine if saved dashboard and selected dashboard are the same.
                Session["dashboardDDLSelectedIndex"] = ddlDashboardsMenu.SelectedIndex;

                //When the dashboard is selected and saved, the resized key indicator hidden fields are set, clear them once the dashboard has been rendered.
                if (newKeyIndicatorSet)
                    ClearHiddenKeyIndicatorProperties();

                //pass dashboard dropdownlist in session
                Session["dashboardDDL"] = ddlDashboardsMenu;

                // Do not allow any changes to be saved when in print mode.
                if (hidMode.Value == "print")
                {
                    ddlDashboardsMenu.Enabled = false;
                    mnuImbSave.Enabled = false;
                    mnuImbSaveAs.Enabled = false;
                    mnuImbProperties.Enabled = false;
                    mnuImbPrint.Enabled = false;
                    mnuImbWizard.Enabled = false;
                    mnuImbImport.Enabled = false;
                    mnuImbRefresh.Enabled = false;
                    mnuImbCancel.Enabled = false;
                }
            }
        
        }
        /// <summary>
        /// Applies inline padding, colors and a border. It is called only for interactive page
        /// types 0 and 1, so other types keep the markup's own styling.
        /// </summary>
        private void DecoratePage()
        {
            topDiv.Style.Add(HtmlTextWriterStyle.PaddingTop, "3px");
            topDiv.Style.Add(HtmlTextWriterStyle.PaddingBottom, "3px");
            topDiv.Style.Add(HtmlTextWriterStyle.PaddingLeft, "10px");
            topDiv.Style.Add(HtmlTextWriterStyle.PaddingRight, "10px");
            topDiv.Style.Add(HtmlTextWriterStyle.BackgroundColor, "#a9bfdd");

            bottomDiv.Style.Add(HtmlTextWriterStyle.Padding, "10px");
            bottomDiv.Style.Add(HtmlTextWriterStyle.BackgroundColor, "#f0f0f0");

            dashboardDiv.Style.Add(HtmlTextWriterStyle.BorderWidth, "1px");
            dashboardDiv.Style.Add(HtmlTextWriterStyle.BorderStyle, "solid");
            dashboardDiv.Style.Add(HtmlTextWriterStyle.BorderColor, "#2a63aa");
        }
        /// <summary>
        /// Creates the generator once per session and configures it only then. The click-through
        /// base URL is set only if the page type was "0" when the generator was first made. A
        /// session whose first request used type 1 keeps a generator without it.
        /// </summary>
        private BrileDor.MaxDashboards GetDashboardGenerator()
        {
            BrileDor.MaxDashboards DashboardG = null;
            if (Session["DashboardAssembly"] != null)
            {
                DashboardG = (BrileDor.MaxDashboards)Session["DashboardAssembly"];
            }
            else
            {
                DashboardG = new BrileDor.MaxDashboards();
                Session["DashboardAssembly"] = DashboardG;

                // image base URL is dashboard image handler "Image.aspx"
                string imageBaseRefURL = "Image.aspx";
                DashboardG.SetImgBaseRefURL(imageBaseRefURL);

                if (Session["dashboardPageType"].ToString() == "0")
                {
                    // Current Apps/Interactive URL need to move up two levels to get back to the root of the web application (for interactvie click through)
                    string clickThruBaseRefURL = "../../";
                    DashboardG.SetClickThruBaseRefURL(clickThruBaseRefURL);
                }
            }
            return DashboardG;
        }
        /// <summary>
        /// Reads the KEY_INDICATORS UpdatePeriod setting. It returns 0 when the setting does not
        /// exist.
        /// </summary>
        private int GetRefreshInterval()
        {
            int interval = 0;
            Valraria.Data.ConfigSettingAccess configAccess = abMaster.CreateConfigSettingAccess(LoginString);
            Valraria.Data.ConfigSetting configS = configAccess.GetConfigSetting("KEY_INDICATORS","", "KEY_INDICATORS", "UpdatePeriod");
            if (configS != null)
            {
                interval = configS.IntegerValue.Value;
            }
            return interval;
        }
        /// <summary>
        /// With no dashboard or an empty dropdown, only Save As (for an open .kin with insert
        /// rights) and Import can be enabled. Wizard is left as it was. Otherwise Save follows the
        /// .kin and read-only state.
        /// </summary>
        private void EnableMenuItems(bool dashboardNotAvailable, bool readOnlyDashboard)
        {
            if (dashboardNotAvailable || ddlDashboardsMenu.Items.Count == 0)
            {
                mnuImbSave.Enabled = false;
                mnuImbSaveAs.Enabled = (openedKINfile && CurrentUser.Rights.DashboardInsert.Value);
                mnuImbProperties.Enabled = false;
                mnuImbPrint.Enabled = false;
                mnuImbImport.Enabled = (CurrentUser.Rights.DashboardInsert.Value);
                mnuImbRefresh.Enabled = false;
                mnuImbCancel.Enabled = false;
                return;
            }

            // An opened .kin has no stored dashboard to overwrite, so Save and Wizard are off, and
            // it can only be kept through Save As. A read-only dashboard disables Save but leaves
            // Wizard unchanged.
            if (openedKINfile)
            {
                mnuImbSave.Enabled = false;
                mnuImbWizard.Enabled = false;
            }
            else if(readOnlyDashboard)
            {
                mnuImbSave.Enabled = false;
            }
            else
            {
                mnuImbSave.Enabled = true;
                mnuImbWizard.Enabled = true;
            }
            mnuImbSaveAs.Enabled = CurrentUser.Rights.DashboardInsert.Value;
            mnuImbProperties.Enabled = true;
            // Print stays disabled while the posted command is "openedKINFile". For example, a
            // .kin opened by a user with insert rights gets Save As, Properties, Import, Refresh
            // and Cancel, but not Print.
            mnuImbPrint.Enabled = (hidRefreshCmd.Value == "openedKINFile") ? false : true;
            mnuImbImport.Enabled = (CurrentUser.Rights.DashboardInsert.Value);
            mnuImbRefresh.Enabled = true;
            mnuImbCancel.Enabled = true;
        }
        /// <summary>
        /// Removes the inline background when no dashboard is loaded, so a previous color does not
        /// remain. Otherwise it applies the stored color string as given.
        /// </summary>
        private void SetBackgroundColor(bool dashboardNotAvailable, string color)
        {
            if(dashboardNotAvailable)
            {
                dashboardDiv.Style.Remove("background-color");
                return;
            }
            dashboardDiv.Style.Add(HtmlTextWriterStyle.BackgroundColor, color);
        }

        /// <summary>
        /// Generator output for the dashboard area. It is empty when nothing can be shown.
        /// </summary>
        protected string dashboardsData = "";
        protected string interfaceStringClickThrough = "";

        /// <summary>
        /// Runs after Page_Load in the page lifecycle, so it affects what is rendered and the next
        /// postback. It drops the .kin keys so the .kin branch no longer runs and blanks the
        /// command so saved properties are not merged.
        /// </summary>
        protected void ddlDashboardsMenu_OnSelectedIndexChanged(object sender, System.EventArgs e)
        {
            ClearHiddenKeyIndicatorProperties();
            Session.Remove("openedKinFile");
            Session.Remove("openedKinFileID");
            hidRefreshCmd.Value = "";
        }
        /// <summary>
        /// Hides the whole toolbar, so its buttons are not rendered for view-only page types.
        /// </summary>
        private void HideMenu()
        {
            toolbarDiv.Visible = false;
        }

        /// <summary>
        /// Empty values mean no pending resize or reorder. An empty hidOrder splits into one
        /// element, so the UpdateDashboardProperties loop does nothing.
        /// </summary>
        private void ClearHiddenKeyIndicatorProperties()
        {
            hidResizedKeyIndicatorId.Value = "";
            hidWidth.Value = "";
            hidHeight.Value = "";
            hidOrder.Value = "";
        }
        /// <summary>
        /// Parses the .kin text and looks up one metric per indicator through the generator.
        /// Indicators whose metric is not found are deleted, and the text is rewritten by
        /// reference. It returns true only if something was removed.
        /// </summary>
        private bool RemoveIndicatorsMissingMetrics(ref string KINfile)
        {
            bool indicatorRemoved = false;
            //Compare metrics between open .kin and the address book.  If metric in .kin doesn't exist in address book, then remove it.
            ArrayList metricsRemovalList = new ArrayList();
            BrileDor.DashboardProperties kinDashboardProp = new BrileDor.DashboardProperties();
            kinDashboardProp.Read(KINfile);
            for (int i = 0; i < kinDashboardProp.GetNumberOfKeyIndicators(); i++)
            {
                BrileDor.KeyIndicatorProperties whichKeyIndicator = kinDashboardProp.GetKeyIndicatorByIndex(i);
                string currMetrics = "";
                // Display types 7 and 8 use the first ';'-separated entry of CompoundIndicators.
                // Split returns at least one element, so for "M1;M2;0" only M1 is looked up.
                if (whichKeyIndicator.IndicatorDisplayType == 7 || whichKeyIndicator.IndicatorDisplayType == 8)
                {
                    //Check to see if the first metric of a compound indicator exists.
                    //  Note - Some compound indicators may have a divisor metric and/or multiplier of 0.  In those cases, it is
                    //         unclear if the metric is not applicable.
                    string[] tmpMetrics = whichKeyIndicator.CompoundIndicators.Split(new char[] { ';' });
                    if (tmpMetrics.Length > 0)
                    {
                        currMetrics = tmpMetrics[0];
                    }
                }
                else
                {
                    currMetrics = whichKeyIndicator.IndicatorID;
                }
                BrileDor.MetricProperties metric = DsbG.GetMetric(dashboardPageType, sDB, sUID, currMetrics);
                if (metric == null)
                {
                    // Ids are collected first and deleted after the loop, so removal does not
                    // shift the indexes GetKeyIndicatorByIndex is walking.
                    metricsRemovalList.Add(whichKeyIndicator.IndicatorID);
                }
            }
            if (metricsRemovalList.Count > 0)
            {
                indicatorRemoved = true;
                //remove from kin and save
                for (int x = 0; x < metricsRemovalList.Count; x++)
                {
                    kinDashboardProp.DeleteKeyIndicator(DsbG, sDB, sUID, dashboardPageType, metricsRemovalList[x].ToString());
                }
                // The text is rewritten only when something was removed. Otherwise KINfile is
                // returned unchanged.
                kinDashboardProp.Write(ref KINfile);
            }
            return indicatorRemoved;
        }

        /// <summary>
        /// Applies the client's layout to the properties. For each triple it sets the order
        /// position and the float style. Only the indicator named in hidResizedKeyIndicatorId gets
        /// new width and height. It then clears the hidden fields so the layout is not applied
        /// again on a later postback.
        /// </summary>
        private void UpdateDashboardProperties(ref BrileDor.DashboardProperties dashboardProp)
        {
            //Manage Display order,  width, height attributes & floating style
            string[] OrderIDPair = hidOrder.Value.Split(new char[] { '|' });
            int pos = 0;
            // For "A|w|0|B|w|1|" the split gives 7 parts. At i=0, A gets order 0 and float style
            // 1. At i=3, B gets order 1 and float style 0. At i=6 the loop stops because 6 is not
            // below 6.
            for (int i = 0; i < OrderIDPair.Length - 1; i += 3)
            {
                string id = OrderIDPair[i];
                string floating = OrderIDPair[i + 2];

                BrileDor.KeyIndicatorProperties kind = dashboardProp.GetKeyIndicatorByID(id);
                if (kind != null)
                {
                    kind.IndicatorOrder = pos;
                    if (floating == "0")
                    {
                        kind.ChartFloatStyle = 1;
                    }
                    else
                    {
                        kind.ChartFloatStyle = 0;
                    }
                    if (kind.IndicatorID == hidResizedKeyIndicatorId.Value)
                    {
                        // Parse errors are ignored. If the width parses but the height does not,
                        // the new width is still kept.
                        try
                        {
                            kind.IndicatorWidth = int.Parse(hidWidth.Value);
                            kind.IndicatorHeight = int.Parse(hidHeight.Value);
                        }
                        catch
                        {
                        }
                    }
                    dashboardProp.UpdateKeyIndicator(kind);
                }
                // pos advances even for ids not found, so order values keep their position in the
                // posted list.
                pos++;
            }
            ClearHiddenKeyIndicatorProperties();
        }

        /// <summary>
        /// Builds the ids the user acts as: their own user id plus each group's internal id. Full
        /// access comes from the modify-others right, ownership or an empty owner. Read access
        /// comes from a listed or empty readAccess. Any other case gives "NOAC". For example, owner
        /// "" always gives "FULL".
        /// </summary>
        private string DetermineAccess(string owner, string readAccess)
        {
            string access = "";
            ArrayList RefIDList = new ArrayList();
            RefIDList.Add(CurrentUser.UserId.Value);
            Valraria.Data.GroupList groupList = userAccess.ReadGroupList(CurrentUser);
            System.Collections.IEnumerator m_Enum = groupList.GetEnumerator();
            while (m_Enum.MoveNext())
            {
                Valraria.Data.Group currentGroup = (Valraria.Data.Group)m_Enum.Current;
                RefIDList.Add(currentGroup.InternalGroupId.Value);
            }

            if (CurrentUser.Rights.AllowModifyOtherUsersPrivateEntries.Value ||
                    RefIDList.Contains(owner) ||  owner == "")
            {
                access = "FULL";
            }
            else if (RefIDList.Contains(readAccess) || readAccess == "")
            {
                access = "READ";
            }
            else
            {
                access = "NOAC";
            }

            return access;
        }

        /// <summary>
        /// InitializeComponent runs before base.OnInit. It is empty, so initialization is the base
        /// page's.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
        }
    }
}
