/*
 * Drives a modal dialog that edits the dashboard held in Session["dashboardProperties"]: its name,
 * full and read access, description, wireless flag, background color and its list of indicators.
 * OnInit loads the localized strings and wires the button handlers, and Page_Load restores
 * per-dialog state from session and fills both tabs. The handlers act on that state. Removed
 * indicator IDs, a snapshot of the original dashboard and the read-only flag are kept in session
 * across postbacks. OK writes changes back into the session copy and Cancel restores the snapshot.
 * Each then closes the window and reports a result string to the opener through
 * window.returnValue.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using Valraria.Data;
using BrileDor;
using Valraria.Dashboard;

namespace Valraria.Dashboard.Dialogs.Properties
{
public partial class DashboardProperties : System.Web.UI.Page
{
    /// <summary>
    /// Option list IDs passed to optionAccess.ReadList to fill the full-access and read-access
    /// drop-downs.
    /// </summary>
    private const int OPTIONLIST_OWNER = 82001;    //OwnerList, ID = 82001
    private const int OPTIONLIST_READACCESS = 82054;   //**PUBLIC READ ACCESS LIST** : 82054

    /// <summary>
    /// Filled in OnInit from the session's resource manager; it stays empty when no manager is in
    /// session.
    /// </summary>
    protected string interfaceStringSessionTimeout = "";

    #region Members

    /// <summary>
    /// These are rebuilt from session on every request in Page_Load and are not kept between
    /// requests.
    /// </summary>
    private string LoginString;
    private AddressBookMaster abMaster;
    private UserAccess userAccess;
    private OptionAccess optionAccess;
    private GroupAccess groupAccess;
    private User CurrentUser;
    /// <summary>
    /// Set by FieldModified and SaveIndicatorsTab while saving. SaveCurrentDashboard then uses it
    /// to decide whether to flag the dashboard as modified and store it back.
    /// </summary>
    private bool modified;
    /// <summary>
    /// The raw "order" query-string value. LoadIndicatorsTab reads every third '|'-separated token
    /// of it as an indicator ID, and btnAdd_OnClick passes it on to the wizard.
    /// </summary>
    private string indicatorOrder;
    /// <summary>
    /// Set only on the first load, from whether the dashboard ID contains "openedKINFile". When
    /// true, EnableControls keeps Delete and Add disabled.
    /// </summary>
    private bool isKINFile;
    /// <summary>
    /// Written by EnableControls and stored in Session["dashboardPropReadOnlyMode"], so postbacks
    /// can restore it. SetbtnPropertiesOnClick and the controlReadAccess script read it.
    /// </summary>
    private int readOnlyMode = 0;       //0 = normal, 1 = read only mode
    /// <summary>
    /// IDs of indicators removed in this dialog, stripped of their four-character access prefix.
    /// The same ArrayList instance lives in session, so Add calls in the remove handlers persist
    /// without reassigning it.
    /// </summary>
    private ArrayList removedIndicatorID;
    /// <summary>
    /// A copy of the dashboard taken on the first load. btnCancel_OnClick puts it back into
    /// Session["dashboardProperties"] to undo edits made through the session object.
    /// </summary>
    private BrileDor.DashboardProperties originalDashboardProp;
    private Valraria.Administrator.StrResourceMgr m_StrMgr;
    #endregion Members
   
    /************************************************************************/
    /* Start of Methods for Page                                            */
    /************************************************************************/
    #region Page Methods
    void SetInterfaceStrings()
    {
        // Called from OnInit only when m_StrMgr is present. Every label, button and tab caption
        // therefore comes from the resource manager with context -1.
        pageTitle.Text = m_StrMgr.GetString(-1, "GEN_DASHBOARD_PROPERTIES");
        
        //Sub Tab labels
        btnSubTabGeneral.Text = Server.HtmlDecode(m_StrMgr.GetString(-1, "GEN_GENERAL"));
        
        //Sub tab General
        lblGeneralSettings.Text = Server.HtmlDecode(m_StrMgr.GetString(-1, "GEN_GENERAL_SETTINGS"));
        lblDashboardName.Text = m_StrMgr.GetString(-1, "GEN_DASHBOARD_NAME");
        lblFullAccess.Text = m_StrMgr.GetString(-1, "GEN_DASHBOARD_FULL_ACCESS");
        lblReadAccess.Text = m_StrMgr.GetString(-1, "GEN_DASHBOARD_READ_ACCESS");
        lblDescription.Text = m_StrMgr.GetString(-1, "GEN_DASHBOARD_DESCRIPTION");
        ckbWireless.Text = m_StrMgr.GetString(-1, "GEN_DASHBOARD_AVAILABLE_FOR_WIRELESS");
        lblBackgroundColor.Text = m_StrMgr.GetString(-1, "GEN_BACKGROUND_COLOR");
        btnDelete.Text = m_StrMgr.GetString(-1, "GEN_DELETE_CURRENT_DASHBOARD");

        
        //Sub tab Indicators
        lblCurrentIndicators.Text = Server.HtmlDecode(m_StrMgr.GetString(-1, "GEN_CURRENT_INDICATORS"));
        // The indicator-tab button texts are HTML-decoded so that entities in the resources render
        // as characters in the button captions.
        btnAdd.Text = Server.HtmlDecode(m_StrMgr.GetString(-1, "GEN_ADD"));
        btnRemove.Text = Server.HtmlDecode(m_StrMgr.GetString(-1, "GEN_REMOVE"));
        btnRemoveAll.Text = Server.HtmlDecode(m_StrMgr.GetString(-1, "GEN_REMOVE_ALL"));
        btnProperties.Text = Server.HtmlDecode(m_StrMgr.GetString(-1, "GEN_PROPERTIES"));
        lblGroupIndicator.Text = Server.HtmlDecode(m_StrMgr.GetString(-1, "GEN_GROUP_INDICATOR"));
        
        btnSubTabIndicators.Text = m_StrMgr.GetString(-1, "GEN_INDICATORS");

        //Set javascript string
        string[,] jsStringTable = new string[,]
        {
            {"JJS_MsgDeleteDashboard", "MSG_CONFIRM_DELETE_DASHBOARD"},
            {"JSS_MsgDeleteFailed","MSG_DELETE_FAILED"}
        };
        // The table's pairs and m_StrMgr are handed to JSStringBuilder. Its generated script is
        // registered once per page under a fixed key, so registering it again on the same request
        // has no effect.
        JSStringBuilder jsStrBuilder = new JSStringBuilder(jsStringTable);
        Page.ClientScript.RegisterClientScriptBlock(GetType(), "__DASHBOARD_JSSTRING_SCRIPT__", jsStrBuilder.GetGeneratedString(m_StrMgr, true));
      
    }
    #endregion Page Methods
    /************************************************************************/
    /* End of Methods for Page                                              */
    /************************************************************************/
    
  
    /************************************************************************/
    /* Start of Methods for Sub Tabs                                        */
    /************************************************************************/
    #region SubTab Methods
    protected void SwitchSubTab(object sender, EventArgs e)
    {
        //Reset style of all sub tabs
        divSubTabGeneral.Attributes["class"] = "mwintb";
        // Both tab divs are reset to the unselected style first, so only the tab chosen below ends
        // up highlighted.
        divSubTabIndicators.Attributes["class"] = "mwintb";

        
        //Switch tab to the one user selected
        Button selectedSubTab = (Button)sender;
        // The clicked button is matched by ClientID. The General button shows view 0 of the
        // MultiView and the Indicators button shows view 1.
        if (selectedSubTab.ClientID == btnSubTabGeneral.ClientID)
        {
            SubTabMultiView.ActiveViewIndex = 0;
            divSubTabGeneral.Attributes["class"] = "mwintb_selected";
        }
        if (selectedSubTab.ClientID == btnSubTabIndicators.ClientID)
        {
            SubTabMultiView.ActiveViewIndex = 1;
            divSubTabIndicators.Attributes["class"] = "mwintb_selected";
        }
    }
    #endregion SubTab Methods
    /************************************************************************/
    /* End of Methods for Sub Tabs                                          */
    /************************************************************************/

    
    /************************************************************************/
    /* Start of Methods for General Sub Tab                                 */
    /************************************************************************/
    #region General Methods
    protected void Page_Load(object sender, EventArgs e)
    {

        
        // A new session or missing login, address book or string manager means the dialog cannot
        // work. It hides the update panel, shows the expired panel and skips all loading.
        if (Session.IsNewSession     ||
            Session["loginString"] == null ||
            Session["maxAb"] == null ||
            m_StrMgr == null)
        {
            panelSessionExpired.Visible = true;
            DashboardPropertiesUpdatePanel.Visible = false;
            return;
        }

        // The user, option and group access objects are created from the session's address book
        // using the login string, and are used later for name lookups and group membership.
        LoginString = Session["loginString"].ToString();
        abMaster = (AddressBookMaster)Session["maxAb"];
        userAccess = abMaster.CreateUserAccess(LoginString);
        optionAccess = abMaster.CreateOptionAccess(LoginString);
        groupAccess = abMaster.CreateGroupAccess(LoginString);
        CurrentUser = (User)Session["currentUser"];
        BrileDor.DashboardProperties currentDashboardProp = (BrileDor.DashboardProperties)Session["dashboardProperties"];

        // When the "order" parameter is absent, Request["order"] is null and ToString throws. The
        // catch turns that into an empty order, which leaves the indicator list empty.
        try
        {
            indicatorOrder = Request["order"].ToString(); 
        }
        catch
        {
            indicatorOrder = "";
        }


        // On the first load the per-dialog state is created and saved in session. On postbacks it
        // is read back, because page fields do not survive between requests.
        if (!IsPostBack)
        {
            removedIndicatorID = new ArrayList();
            // The snapshot is taken before any edits, so Cancel can restore the dashboard exactly
            // as it was when the dialog opened.
            originalDashboardProp = new BrileDor.DashboardProperties(currentDashboardProp);
            isKINFile = (currentDashboardProp.Dashboard_ID.Contains("openedKINFile"));
            Session["dashboardPropRemovedIndicatorID"] = removedIndicatorID;
            Session["dashboardPropOriginal"] = originalDashboardProp;
        }
        else
        {
            removedIndicatorID = (ArrayList)Session["dashboardPropRemovedIndicatorID"];
            originalDashboardProp = (BrileDor.DashboardProperties)Session["dashboardPropOriginal"];
            // The flag is present only after EnableControls has run on a first load. Without it
            // readOnlyMode stays 0, which is the editable mode.
            if (Session["dashboardPropReadOnlyMode"] != null)
            {
                readOnlyMode = (int)Session["dashboardPropReadOnlyMode"];
            }
        }

        if (currentDashboardProp != null)
        {
            // The dashboard ID is escaped with JsStringEncode before being placed inside the
            // quoted argument of the client-side Delete call.
            btnDelete.Attributes.Add("onclick", "return Delete('" + JsStringEncode(currentDashboardProp.Dashboard_ID) + "');");
        }  
        txtDescription.Attributes.Add("style", "overflow:auto");
        btnOk.Text = m_StrMgr.GetString(-1, "GEN_DIALOG_OK");
        btnCancel.Text = m_StrMgr.GetString(-1, "GEN_DIALOG_CANCEL");
        // The general tab must load before the indicators tab. On a first load, EnableControls
        // sets readOnlyMode there, and SetbtnPropertiesOnClick in the indicators tab reads it.
        LoadGeneralTab(currentDashboardProp);    
        LoadIndicatorsTab(currentDashboardProp);
    }


    /// <summary>
    /// Runs before Page_Load. It loads m_StrMgr, which Page_Load relies on, and attaches the button
    /// click handlers.
    /// </summary>
    protected override void OnInit(EventArgs e)
    {
        m_StrMgr = (Valraria.Administrator.StrResourceMgr)Session["stringResourceMgr"];
        if (m_StrMgr != null)
        {
            interfaceStringSessionTimeout = m_StrMgr.GetString(-1, "MSG_SESSION_TIME_OUT");

            SetInterfaceStrings();
        }

        
        // The handlers are attached on every request so that postback click events from these
        // buttons reach their methods.
        this.btnAdd.Click += new EventHandler(btnAdd_OnClick);
        this.btnRemove.Click += new EventHandler(btnRemove_OnClick);
        this.btnRemoveAll.Click += new EventHandler(btnRemoveAll_OnClick);
        this.btnOk.Click += new EventHandler(btnOk_OnClick);
        this.btnCancel.Click += new EventHandler(btnCancel_OnClick);

        // A SessionExpireException from base initialization shows the expired panel instead of
        // failing the request.
        try
        {
            base.OnInit(e);
        }
        catch (Valraria.Web.SessionExpireException)
        {
            panelSessionExpired.Visible = true;
        }
    }


    /// <summary>
    /// On the first load this fills the general controls from the dashboard and decides whether the
    /// dialog is editable. On postbacks it only reapplies the color and the read-access drop-down
    /// state.
    /// </summary>
    private void LoadGeneralTab(BrileDor.DashboardProperties currentDashboardProp)
    {

        if (!IsPostBack)
        {
            
            txtDashboardName.Text = currentDashboardProp.Dashboard_Name;
            string fullAccess = "";
            string readAccess = "";
            OptionList optList = optionAccess.ReadList(OPTIONLIST_OWNER, "", "", 0, true);
            OptionList optList_RA = optionAccess.ReadList(OPTIONLIST_READACCESS, "", "", 0, true);

            // The owner ID is shown as a user's display name when it matches a user. Otherwise it
            // is shown as a group display name in brackets, for example "[Sales]". If the lookup
            // throws, the localized GEN_REMOVED text is shown.
            if (!string.IsNullOrEmpty(currentDashboardProp.Owner))
            {
                try
                {
                    User fullAccessUser = MaxData.GetUserByID(userAccess, currentDashboardProp.Owner);
                    if (fullAccessUser != null)
                    {
                        fullAccess = fullAccessUser.DisplayName;
                    }
                    else
                    {
                        fullAccess = MaxData.GetGroupDisplayNameByID(this, groupAccess, currentDashboardProp.Owner);
                        if (fullAccess != "")
                        {
                            fullAccess = "[" + fullAccess + "]";
                        }
                    }
                }
                catch (Exception)
                {

                    fullAccess = m_StrMgr.GetString(-1, "GEN_REMOVED");
                }
            }

            if (!string.IsNullOrEmpty(currentDashboardProp.ReadAccess))
            {
                try
                {
                    User readAccessUser = MaxData.GetUserByID(userAccess, currentDashboardProp.ReadAccess);
                    if (readAccessUser != null)
                    {
                        readAccess = readAccessUser.DisplayName;
                    }
                    else
                    {
                        readAccess = MaxData.GetGroupDisplayNameByID(this, groupAccess, currentDashboardProp.ReadAccess);
                        if (readAccess != "")
                        {
                            readAccess = "[" + readAccess + "]";
                        }
                    }
                }
                catch (Exception)
                {
                    readAccess = m_StrMgr.GetString(-1, "GEN_REMOVED");
                }
            }

            optList = optionAccess.ReadList(OPTIONLIST_OWNER, "", "", 0, true);
            optList_RA = optionAccess.ReadList(OPTIONLIST_READACCESS , "", "", 0, true);
            

            // FillDropDownList selects the entry whose text equals the resolved name, so the
            // bracketed group form must match the option list's text for the entry to be found.
            FillDropDownList(optList, ddlFullAccess, fullAccess);
            FillDropDownList(optList_RA, ddlReadAccess, readAccess);

            txtDescription.Text = currentDashboardProp.Dashboard_Description;
            ckbWireless.Checked = currentDashboardProp.AvailableForWireless;
            // The color is applied to the preview div and also kept in a hidden field. Postbacks
            // and SaveGeneralTab read it from there.
            divBackColor.Style.Add(HtmlTextWriterStyle.BackgroundColor, currentDashboardProp.BackgroundColor);
            hidDashboardBackgroundColor.Value = currentDashboardProp.BackgroundColor;

            //Disable delete button and controls if userAccess is read only.
            ArrayList groupIDs = new ArrayList();
            groupIDs.Add(CurrentUser.UserId.Value);
            GroupList groupList = userAccess.ReadGroupList(CurrentUser);
            foreach (Group grp in groupList)
            {
                groupIDs.Add(grp.InternalGroupId.Value);
            }

            // The dialog becomes editable, subject to the DashboardModify right, when the user may
            // modify other users' private entries, owns the dashboard directly or through a group,
            // or the dashboard has no owner. Otherwise everything is disabled.
            if (CurrentUser.Rights.AllowModifyOtherUsersPrivateEntries.Value
                || groupIDs.Contains(currentDashboardProp.Owner)
                || currentDashboardProp.Owner == "")
            {
                EnableControls(CurrentUser.Rights.DashboardModify.Value);
            }
            else
            {
                EnableControls(false);
            }

            // readOnlyMode was just set by EnableControls. The same controlReadAccess call runs
            // once at load through the literal script and again whenever the full-access selection
            // changes.
            string readOnlyJavaScript = "controlReadAccess(" + Convert.ToString(readOnlyMode) + ");";
            ddlFullAccess.Attributes.Add("onchange", readOnlyJavaScript);
            Controls.Add(new LiteralControl(SessionManagement.ScriptEnclose(readOnlyJavaScript)));

        }
        else
        {
            // Reapplies the background color from the hidden field, which holds the latest value
            // picked on the client.
            divBackColor.Style.Add(HtmlTextWriterStyle.BackgroundColor, hidDashboardBackgroundColor.Value);

            // Read access is only meaningful with a full-access owner. With no owner selected, the
            // read-access list is disabled and reset to its first entry.
            if (string.IsNullOrEmpty(ddlFullAccess.SelectedValue))
            {
                ddlReadAccess.Enabled = false;
                ddlReadAccess.SelectedIndex = 0;
            }
            else
            {
                ddlReadAccess.Enabled = true;
            }
        }
    }

    /// <summary>
    /// Maps enable to readOnlyMode (true gives 0, false gives 1) and stores it in session. Delete
    /// also requires a dashboard that is not an openedKINFile one and the DashboardDelete right.
    /// Add also requires a dashboard that is not an openedKINFile one.
    /// </summary>
    private void EnableControls(bool enable)
    {
        readOnlyMode = enable ? 0 : 1;
        Session["dashboardPropReadOnlyMode"] = readOnlyMode;
        txtDashboardName.Enabled = enable;
        txtDescription.Enabled = enable;
        ddlFullAccess.Enabled = enable;
        ddlReadAccess.Enabled = enable;
        ckbWireless.Enabled = enable;
        btnBackColorPicker.Enabled = enable;
        btnDelete.Enabled = (enable && !isKINFile && CurrentUser.Rights.DashboardDelete.Value) ? true : false;
        IndicatorsList.Enabled = enable;
        btnAdd.Enabled = (enable && !isKINFile)? true : false;
        btnRemove.Enabled = enable;
        btnRemoveAll.Enabled = enable;
        btnProperties.Enabled = enable;
        btnOk.Enabled = enable;
    }

    /// <summary>
    /// Binds the option list, then selects the entry whose text equals textValue. A name not in the
    /// list, such as a removed or group owner, is appended with value "*" and selected, so the
    /// saved owner stays visible.
    /// </summary>
    private void FillDropDownList(OptionList optList, DropDownList dropDownList, string textValue)
    {
        MaxData.BindOptionList(dropDownList, optList);
        ListItem listItem = dropDownList.Items.FindByText(textValue); //Find the item which has the same text as the passin value
        if (listItem != null)
        {
            dropDownList.SelectedIndex = dropDownList.Items.IndexOf(listItem);
        }
        else
        {       //Add it into the list
            // A blank name adds nothing and leaves the default selection of the bound list.
            if (textValue.Trim() != "")
            {
                dropDownList.Items.Add(new ListItem(textValue, "*"));

                //Position it on the saved one
                listItem = dropDownList.Items.FindByText(textValue);
                dropDownList.SelectedIndex = dropDownList.Items.IndexOf(listItem);
            }
        }
    }


    #endregion General Methods
    /************************************************************************/
    /* End of Methods for General Sub Tab                                   */
    /************************************************************************/

    /************************************************************************/
    /* Start of Methods for Indicators Sub Tab                              */
    /************************************************************************/
    #region Indicators Methods
    private void LoadIndicatorsTab(BrileDor.DashboardProperties currentDashboardProp)
    {

        // On the first load the list is rebuilt from the order string. For example, "a|x|y|b|x|y"
        // yields indicators "a" and "b", because the loop steps by three and skips empty tokens.
        if (!IsPostBack)
        {
            IndicatorsList.Items.Clear();

            string[] orderList = indicatorOrder.Split('|');
            for (int i = 0; i < orderList.Length; i += 3)
            {
                if (!string.IsNullOrEmpty(orderList[i]))
                {
                    // GetKeyIndicatorByID looks the indicator up in the current dashboard by the
                    // ID token taken from the order string.
                    KeyIndicatorProperties keyIndicator = currentDashboardProp.GetKeyIndicatorByID(orderList[i]);
                    string indicatorTitle = keyIndicator.IndicatorTitle;
                    string indicatorID = keyIndicator.IndicatorID;
                    // Indicators of display type 7 or 8 get " *" appended to their title.
                    if ((keyIndicator.IndicatorDisplayType == 7) || (keyIndicator.IndicatorDisplayType == 8))
                    {
                        indicatorTitle += " *";
                    }
                    string access = IndicatorAccess(keyIndicator.Owner, keyIndicator.ReadAccess);
                    if (access == "NOAC")
                    {
                        indicatorTitle = indicatorTitle + " ("  + m_StrMgr.GetString(-1, "GEN_PRIVATE") + ")";
                    }
                   
                    // Each item value is the four-character access code followed by the indicator
                    // ID, for example "READ" plus "42" gives "READ42". The other handlers strip
                    // the first four characters to get the ID back.
                    indicatorID = access + indicatorID;
                    IndicatorsList.Items.Add(new ListItem(indicatorTitle, indicatorID));
                }
            }

            //Make the First Item selected
            if (IndicatorsList.Items.Count > 0 && IndicatorsList.SelectedIndex == -1)
            {
                IndicatorsList.SelectedIndex = 0;
            }

            // Both calls depend on the list just built: an empty list disables the indicator
            // buttons, and otherwise the Properties click script is set for the first item.
            DisableIndicatorsButtons();
            SetbtnPropertiesOnClick();

        }
        else
        {

            // On postbacks only the selected item is rebuilt from the session dashboard, so its
            // title, private marker and access prefix match the current state of that indicator.
            if (currentDashboardProp != null && !string.IsNullOrEmpty(IndicatorsList.SelectedValue))      //For the most case
            {
                //Update the Current Properties
                string indicatorID = IndicatorsList.SelectedValue.Substring(4, IndicatorsList.SelectedValue.Length - 4);
                KeyIndicatorProperties keyIndicator = currentDashboardProp.GetKeyIndicatorByID(indicatorID);
                string indicatorTitle = keyIndicator.IndicatorTitle;
                string indicatorID2 = keyIndicator.IndicatorID;

                if ((keyIndicator.IndicatorDisplayType == 7) || (keyIndicator.IndicatorDisplayType == 8))
                {
                    indicatorTitle += " *";
                }

                string access = IndicatorAccess(keyIndicator.Owner, keyIndicator.ReadAccess);
                if (access == "NOAC")
                {
                    indicatorTitle = indicatorTitle + " (" + m_StrMgr.GetString(-1, "GEN_PRIVATE") + ")";
                }

                indicatorID2 = access + indicatorID2;
                IndicatorsList.SelectedItem.Text = indicatorTitle;
                IndicatorsList.SelectedItem.Value = indicatorID2;

                DisableIndicatorsButtons();
                SetbtnPropertiesOnClick();
            }

        }
    }



    // return "FULL" for current user full access rights rights
    // return "READ" for current user read only rights
    // return "NOAC" for current user no access rights
    private string IndicatorAccess(string owner, string readAccess)
    {
        string returnValue = "";
        
        //Get Current User ID and Group ID
        ArrayList ownerGroupID = new ArrayList();
        ownerGroupID.Add(CurrentUser.UserId.Value);
        GroupList userGroupList = userAccess.ReadGroupList(CurrentUser);
        foreach (Group grp in userGroupList)
        {
            ownerGroupID.Add(grp.InternalGroupId.Value);
        }

        if (CurrentUser.Rights.AllowModifyOtherUsersPrivateEntries.Value
                || ownerGroupID.Contains(owner)
                || owner == "")
        {
            returnValue = "FULL";
        }
        else
        {
            // An empty read-access value grants read rights to everyone who is not a full-access
            // user.
            if (ownerGroupID.Contains(readAccess) || readAccess == "")
            {
                returnValue = "READ";
            }
            else
            {
                returnValue = "NOAC";
            }

        }
        return returnValue;
    }
    #endregion Indicators Methods
    /************************************************************************/
    /* End of Methods for Indicators General Sub Tab                        */
    /************************************************************************/


    /************************************************************************/
    /* Start of Event Handlers needed for sub tabs                          */
    /************************************************************************/
    #region Event Handlers
    protected void IndicatorsList_OnSelectedIndexChanged(object sender, EventArgs e)
    {
        // Selecting another indicator re-evaluates whether Properties is allowed and rebuilds its
        // client click script for that item.
        SetbtnPropertiesOnClick();
    }
    #endregion Event Handlers
    /************************************************************************/
    /* End of Event Handlers needed for sub tabs                            */
    /************************************************************************/


    /************************************************************************/
    /* Start of Private methods Used in Indicator SubTab                    */
    /************************************************************************/
    #region Private methods Used in Indicator SubTab
    
    private void SetbtnPropertiesOnClick()
    {
        // The access prefix decides the button state. A "NOAC" item disables Properties outright,
        // while other items enable it only in editable mode.
        if (IndicatorsList.Items.Count > 0)
        {
            if (IndicatorsList.SelectedValue.Substring(0, 4) == "NOAC")
            {
                btnProperties.Enabled = false;
                return;
            }

            string indicatorID = IndicatorsList.SelectedValue.Substring(4, IndicatorsList.SelectedValue.Length - 4);
            string indicatorType = GetIndicatorType(indicatorID);
            
            btnProperties.Enabled = (readOnlyMode == 0)? true : false;
            // The client call receives the indicator's display type and its URL-encoded ID, taken
            // from the session dashboard through GetIndicatorType.
            btnProperties.Attributes.Add("onclick", "IndicatorProperties('" + indicatorType + "', '" + Server.UrlEncode(indicatorID) + "');");
        }
    }

    private string GetIndicatorType(string indicatorID)
    {
        string returnValue = "";
        // Reads the dashboard from session rather than from a parameter, so it sees the same
        // object that Page_Load loaded the tabs from.
        BrileDor.DashboardProperties currDashboardProp = (BrileDor.DashboardProperties)Session["dashboardProperties"];
        KeyIndicatorProperties keyIndicator = currDashboardProp.GetKeyIndicatorByID(indicatorID);
        returnValue = keyIndicator.IndicatorDisplayType.ToString();
        
        return returnValue;
 
    }



    private void DisableIndicatorsButtons()
    {
        // Only disables buttons and never enables them. Re-enabling follows from EnableControls on
        // a first load, or from the controls' own saved state.
        if (IndicatorsList.Items.Count == 0)
        {
            btnRemove.Enabled = false;
            btnRemoveAll.Enabled = false;
            btnProperties.Enabled = false;
        }

    }

    /// <summary>
    /// Copies every general-tab control into the dashboard, passing each value through
    /// FieldModified so that any real change sets modified.
    /// </summary>
    private void SaveGeneralTab(ref BrileDor.DashboardProperties currentDashboardProp)
    {
        if (currentDashboardProp.Dashboard_Name != txtDashboardName.Text)
        {
            // A name change is flagged separately in session, apart from the general modified
            // flag.
            Session["dashboardNameChanged"] = true;
        }
        currentDashboardProp.Dashboard_Name = FieldModified(currentDashboardProp.Dashboard_Name, txtDashboardName.Text);
        // The selected drop-down keys are converted to user or group IDs through
        // MaxData.GetUserIDByKey before they are compared with the stored owner and read access.
        currentDashboardProp.Owner = FieldModified(currentDashboardProp.Owner, MaxData.GetUserIDByKey(this, userAccess, ddlFullAccess.SelectedValue));
        currentDashboardProp.ReadAccess = FieldModified(currentDashboardProp.ReadAccess, MaxData.GetUserIDByKey(this, userAccess, ddlReadAccess.SelectedValue));
        currentDashboardProp.Dashboard_Description = FieldModified(currentDashboardProp.Dashboard_Description, txtDescription.Text);
        currentDashboardProp.AvailableForWireless = FieldModified(currentDashboardProp.AvailableForWireless, ckbWireless.Checked);
        currentDashboardProp.BackgroundColor = FieldModified(currentDashboardProp.BackgroundColor, hidDashboardBackgroundColor.Value);
            
    }

    /// <summary>
    /// Removed indicators are not deleted from the dashboard. Each one is marked not visible and
    /// written back with UpdateKeyIndicator, and the ID list is also saved in
    /// Session["removedIndicatorID"].
    /// </summary>
    private void SaveIndicatorsTab(ref BrileDor.DashboardProperties currentDashboardProp)
    {
        if (removedIndicatorID.Count > 0)
        {
            modified = true;
            //Save removed indicator IDs
            Session["removedIndicatorID"] = removedIndicatorID;

            foreach (string indicatorID in removedIndicatorID)
            {
                KeyIndicatorProperties keyIndicator = currentDashboardProp.GetKeyIndicatorByID(indicatorID);
                //remove indicator
                keyIndicator.IndicatorVisible = false;
                currentDashboardProp.UpdateKeyIndicator(keyIndicator);
            }
        }
    }

    /// <summary>
    /// Always returns newValue, and sets modified only when the value really changed. A null
    /// original with an empty new value counts as unchanged, so a field that was never set and is
    /// still blank does not mark the dashboard dirty.
    /// </summary>
    private string FieldModified(string originalValue, string newValue)
    {
        if (!(originalValue == null && newValue == ""))
        {
            if (originalValue != newValue)
            {
                modified = true;
            }
        }
        return newValue;
    }

    private bool FieldModified(bool originalValue, bool newValue)
    {
        if (originalValue != newValue)
        {
            modified = true;
        }
        return newValue;
    }

    private static string JsStringEncode(string value)
    {
        if (string.IsNullOrEmpty(value))
        {
            return "";
        }
        StringBuilder sb = new StringBuilder(value.Length);
        foreach (char c in value)
        {
            if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9')
                || c == ' ' || c == '|' || c == '-' || c == '_' || c == '.' || c == ',')
            {
                sb.Append(c);
            }
            else
            {
                sb.Append("\\u").Append(((int)c).ToString("x4"));
            }
        }
        return sb.ToString();
    }


    /// <summary>
    /// Applies both tabs to the dashboard object in session. Only when something changed is it
    /// flagged as Modified and stored again. The return value tells btnOk_OnClick whether to
    /// request a postback.
    /// </summary>
    private bool SaveCurrentDashboard()
    {
        BrileDor.DashboardProperties currentDashboardProp = (BrileDor.DashboardProperties)Session["dashboardProperties"];
        SaveGeneralTab(ref currentDashboardProp);
        SaveIndicatorsTab(ref currentDashboardProp);

        if (modified)
        {
            currentDashboardProp.Modified = true;
            //Put it back into session
            Session["dashboardProperties"] = currentDashboardProp;
            return true;
        }
        return false;
    }



    #endregion Private methods Used in Indicator SubTab
    /************************************************************************/
    /* End of Private methods Used in Indicator SubTab                      */
    /************************************************************************/

    /************************************************************************/
    /* Start of Event Handlers for Buttons at Bottom of Dialog              */
    /************************************************************************/
    #region Bottom Button Event Handlers
    protected void btnOk_OnClick(object sender, EventArgs e)
    {
        // Repeats the session check, because the session may have expired while the dialog stayed
        // open.
        if (Session.IsNewSession     ||
            Session["loginString"] == null ||
            Session["maxAb"] == null)
        {
            panelSessionExpired.Visible = true;
            DashboardPropertiesUpdatePanel.Visible = false;
            return;
        }

        // An empty name is rejected with an alert, and the dialog stays open without saving.
        if(string.IsNullOrEmpty(txtDashboardName.Text))
        {
            SessionManagement.Alert(this,m_StrMgr.GetString(-1, "MSG_SAVE_AS_EMPTY_DASHBOARD_NAME"));
            return;
        }

        // Saved changes give "postback". Otherwise a value left in hidIndicatorsModified is passed
        // through, or "notModified" if it is empty. The result is escaped before being set as
        // window.returnValue for the opener.
        string result = "notModified";
        if (SaveCurrentDashboard())
        {
            result = "postback";
        }
        else if (!string.IsNullOrEmpty(hidIndicatorsModified.Value))
        {
            result = hidIndicatorsModified.Value;
        }

        ClientScript.RegisterStartupScript(
            GetType(),
            "close",
            SessionManagement.ScriptEnclose("window.returnValue='" + JsStringEncode(result) + "'; window.close();"));
    }


    protected void btnCancel_OnClick(object sender, EventArgs e)
    {
        // Restoring the snapshot undoes any change to the session dashboard, including hidden
        // indicators, before the window closes.
        Session["dashboardProperties"] = originalDashboardProp; //Put back the original Dashboard Properties
        ClientScript.RegisterStartupScript(
            GetType(),
            "close",
            SessionManagement.ScriptEnclose("window.returnValue='notModified'; window.close();"));
    }
    #endregion Bottom Button Event Handlers

    /************************************************************************/
    /* End of Event Handlers for Buttons at Bottom of Dialog                */
    /************************************************************************/



    #region Event handles at indicator sub tab
    protected void btnAdd_OnClick(object sender, EventArgs e)
    {
        // Works on a copy of the session dashboard, so pending edits go into
        // Session["tempDashboard"] for the wizard while Session["dashboardProperties"] itself
        // stays unchanged.
        BrileDor.DashboardProperties currentDashboardProp = new BrileDor.DashboardProperties((BrileDor.DashboardProperties)Session["dashboardProperties"]);
        SaveGeneralTab(ref currentDashboardProp);
        SaveIndicatorsTab(ref currentDashboardProp);

        Session["tempDashboard"] = currentDashboardProp;

        // Opens the wizard at its second page with the current order. Any result other than
        // 'notModified' makes this dialog return 'postbackToShowSavedDashboard' and close.
        string script = "var result = window.showModalDialog('../DashboardWizard.aspx?order=" + JsStringEncode(indicatorOrder) + "&startPage=2', window, " +
                                                                "DashboardWizardDialogParams);\r\n" +
                        "\t\t                              if (result && (result != 'notModified'))\r\n" +
                        "\t\t                              {\r\n" +
                        // For avoiding new dashboard is created and AddNewDashboardProp is called again, just postback to load the modified dashboard
                        "\t\t                                  window.returnValue = 'postbackToShowSavedDashboard';\r\n" +
                        "\t\t                                  window.close();\r\n" +
                        "\t\t                              }";

        ClientScript.RegisterStartupScript(GetType(), "add", SessionManagement.ScriptEnclose(script));
    }

    protected void btnRemove_OnClick(object sender, EventArgs e)
    {
        // Records the selected indicator's ID without its access prefix, then removes the item and
        // selects the first remaining one. The dashboard is only changed when OK is pressed.
        string indicatorID = IndicatorsList.SelectedValue.Substring(4, IndicatorsList.SelectedValue.Length - 4);
        removedIndicatorID.Add(indicatorID);
        IndicatorsList.Items.Remove(IndicatorsList.SelectedItem);
        if (IndicatorsList.Items.Count > 0)
        {
            IndicatorsList.SelectedIndex = 0;
        }
        DisableIndicatorsButtons();
    }

    protected void btnRemoveAll_OnClick(object sender, EventArgs e)
    {
        // Every item's ID is collected before the list is cleared, because the IDs are only
        // available from the items.
        foreach (ListItem item in IndicatorsList.Items)
        {
            string indicatorID = item.Value.Substring(4, item.Value.Length - 4);
            removedIndicatorID.Add(indicatorID);
        }
        IndicatorsList.Items.Clear();
        DisableIndicatorsButtons();
    }

    #endregion Event handles at indicator sub tab







    #region Dashboard Generator Handle

    /// <summary>
    /// Returns the MaxDashboards object stored in Session["DashboardAssembly"], or null when none
    /// is stored.
    /// </summary>
    private MaxDashboards GetDashboardGenerator()
    {
        MaxDashboards dashboardGenerator = null;
        if (Session["DashboardAssembly"] != null)
        {
            dashboardGenerator = (MaxDashboards)Session["DashboardAssembly"];
        }
        return dashboardGenerator;
    }
    #endregion Dashboard Generator Handle
}
}
