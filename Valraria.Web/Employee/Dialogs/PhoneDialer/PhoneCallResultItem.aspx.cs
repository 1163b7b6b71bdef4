/*
 * Runs a popup dialog that creates or edits one item in a phone-dialer result list and returns the
 * item's key to the opening window through window.returnValue. OnInit loads localized strings from
 * the session's resource manager and wires the buttons. Page_Load then reads the session objects
 * and query string and, in modify mode, loads the existing item into oResultTableItem. The OK and
 * Cancel handlers run after Page_Load on postback and depend on the fields it set. Every entry
 * point first checks the session and shows the expired panel instead of working when it is gone.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using Valraria.Data;

public partial class Dialogs_PhoneDailer_PhoneCallResultItem : System.Web.UI.Page, IRequiresSessionState
{
    #region Private data members
    /// <summary>
    /// Key of the result list that holds the items; empty means no list exists yet, and btnOk_Click
    /// then creates one before inserting.
    /// </summary>
    private string resultListUDFKey = "";
    private string selectedResultItemKey = "";
    private Valraria.Data.AddressBookMaster abMaster;
    private Valraria.Data.UserAccess uAccess;
    /// <summary>
    /// Item being edited; stays null when adding, and btnOk_Click uses that null to choose insert
    /// over update.
    /// </summary>
    private Valraria.Data.UdfSetupTableItem oResultTableItem;
    private Valraria.Data.User currentUser;
    private Valraria.Administrator.StrResourceMgr m_StrResMgr;
    private string selectedResultName;

    /// <summary>
    /// Shared signature of the UdfAccess list readers so ReadUdfSetup can try them in turn from one
    /// array.
    /// </summary>
    private delegate Valraria.Data.UdfSetupList ReadSomeUdfSetupList(string searchString, bool readItems);
    #endregion

    #region Session Expire Variable
    /// <summary>
    /// Session-expiry texts, filled in OnInit from the string resource manager.
    /// </summary>
    protected string interfaceStringSessionTimeout = "";
    protected string interfaceStringSessionExpired = "";
    protected string interfaceStringExpireReason = "";
    #endregion
    #region Event Handler
        /// <summary>
        /// Control Initialization Event Handler
        /// </summary>
    protected override void OnInit(EventArgs e)
    {
        // OnInit runs before Page_Load, so these strings and handlers are ready before any load or
        // click code runs.
        this.m_StrResMgr = (Valraria.Administrator.StrResourceMgr)Session["StringResourceManager"];
        interfaceStringSessionTimeout = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_TIME_OUT");
        interfaceStringSessionExpired = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_EXPIRED");
        interfaceStringExpireReason = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_EXPIRED_REASON");
        this.btnOk.Click += this.btnOk_Click;
        this.btnCancel.Click += this.btnCancel_Click;
    }
        /// <summary>
        /// Cancel Event Handler
        /// </summary>
    private void btnCancel_Click(object sender, System.EventArgs e)
    {
        // Page_Load returning early does not stop postback events, so this check keeps the handler
        // from using state that was never loaded.
        if (this.HasSessionExpired()) return;
        // When an item with a name is loaded, its key goes back to the opener even on cancel;
        // otherwise the window just closes with no return value.
        if (oResultTableItem == null || oResultTableItem.Name.Value.Equals(string.Empty))
        {
            Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "__close", "window.close();", true);
        }
        else
        {
            Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "__close", "window.returnValue='" + oResultTableItem.Key + "'; window.close();", true);
        }
    }
        /// <summary>
        /// Shows the expired session panel when the session is no longer valid.
        /// </summary>
    private bool HasSessionExpired()
    {
        // Any one of a new session or a missing login string or address book master counts as
        // expired.
        if (Session.IsNewSession || Session["loginString"] == null || Session["maxAb"] == null)
        {
            panelExpiredSession.Visible = true;
            return true;
        }
        return false;
    }
        /// <summary>
        /// Page Load Event Handler
        /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (this.HasSessionExpired()) return;
        // Get the currently logged in Valraria user
        abMaster = ((Valraria.Data.AddressBookMaster)Session["maxAb"]);
        uAccess = abMaster.CreateUserAccess((string)Session["loginString"]);
        currentUser = ((Valraria.Data.User)Session["loggedInUser"]);

        // Read before the mode check so that add mode also has the list key to insert into.
        if (Request.QueryString["resultListUdfKey"] != null)
        {
            resultListUDFKey = Request.QueryString["resultListUdfKey"];
        }
        // Check whether it is update or creation request.
        if (Request.QueryString["mode"] != null)
        {
            // Only "_MOD" selects modify; any other mode value means add and shows the current
            // user as creator, and with no mode neither title nor creator is set.
            if (Request.QueryString["mode"] == "_MOD")
            {
                Page.Title = m_StrResMgr.GetString(-1, "GEN_SUBJECT_PROPERTIES_TITLE_MODIFY");
                if (Request.QueryString["selectedResultItemKey"] != null)
                {
                    selectedResultItemKey = Request.QueryString["selectedResultItemKey"];
                }
                if (Request.QueryString["resultListUdfKey"] != null)
                {
                    resultListUDFKey = Request.QueryString["resultListUdfKey"];
                }
                // Loaded on postbacks too, so btnOk_Click sees an existing item and updates
                // instead of inserting a duplicate.
                oResultTableItem = GetUdfSetupTableItem();
            }
            else
            {
                Page.Title = m_StrResMgr.GetString(-1, "GEN_UDF_ADD_ITEM");
                this.txtCreator.Text = currentUser.DisplayName;
            }
        }
        // Fields and the user list are filled only on first display, so postbacks keep what the
        // user typed and picked.
        if (!IsPostBack)
        {
            if (oResultTableItem != null)
            {
                this.txtItem.Text = oResultTableItem.Name.Value;
                this.txtCreator.Text = Valraria.Employee.MaxData.GetUserDisplayNameByKey(Page, uAccess, oResultTableItem.Creator.Value);
                ddlUser.SelectedValue = oResultTableItem.RequestedBy.Value;
            }
            BindUserDropDown();
        }
        btnOk.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
        btnCancel.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");
        lblItemDetails.Text = m_StrResMgr.GetString(-1, "GEN_SUBJECT_PROPERTIES_ITEM_DETAILS");
        lblItem.Text = m_StrResMgr.GetString(-1, "GEN_SUBJECT_PROPERTIES_ITEM");
        lblCreator.Text = m_StrResMgr.GetString(-1, "FLD_ACTIONPLAN_CREATOR") + ":";
        lblReqBy.Text = m_StrResMgr.GetString(-1, "GEN_SETUP_UDF_ITEMS_COL_REQ_BY") + ":";
    }
        /// <summary>
        /// Load the users into the drop down.
        /// </summary>
    private void BindUserDropDown()
    {
        // Preselects the current user for a new item, or the item's RequestedBy user when editing.
        string strUserKey = currentUser.Key;
        if (oResultTableItem != null)
        {
            strUserKey = oResultTableItem.RequestedBy.Value;
        }

        Boolean selectedUserFound = false;
        Valraria.Data.UserList uList;
        // Populate Data from User List
        uAccess = abMaster.CreateUserAccess((string)Session["loginString"]);
        Valraria.Data.OptionAccess oA = abMaster.CreateOptionAccess((string)Session["loginString"]);
        // The blank first entry lets RequestedBy be saved as an empty value.
        this.ddlUser.Items.Add(new ListItem("",""));
        uList = oA.GetAllUsersLight();
        foreach (Valraria.Data.User oEntry in uList)
        {
            // Skips these two system accounts and lists only users that have at least one login
            // right.
            if (oEntry.UserId.ToString() != "EMAILUSER" && oEntry.UserId.ToString() != "WEBUSER")
            {
                if (oEntry.Rights.AllowPortalLogin.Value
                    || oEntry.Rights.AllowValrariaLogin.Value
                    || oEntry.Rights.AllowWirelessLogin.Value
                    || oEntry.Rights.AllowWirelessLogin.Value
                    || oEntry.Rights.AllowWirelessLoginLite.Value)
                {
                    this.ddlUser.Items.Add(new ListItem(oEntry.DisplayName, oEntry.Key));
                    if (oEntry.Key.CompareTo(strUserKey) == 0)
                    {
                        selectedUserFound = true;
                    }
                }
            }
        }
        // Selected user not within list, so just load the information from that user.
        if (!selectedUserFound)
        {
            try
            {
                uList = uAccess.ReadListLight(Valraria.Data.MxSearchString.MakeKEY(strUserKey));
                this.ddlUser.Items.Add(new ListItem(uList[0].DisplayName, uList[0].Key));

            }
            catch (System.Exception)
            {
                // empty select
                strUserKey = "";
            }
        }
        ddlUser.SelectedValue  = strUserKey;
    }
        /// <summary>
        /// OK event Handler
        /// </summary>
    private void btnOk_Click(object sender, System.EventArgs e)
    {
        String loginString;

        if (this.HasSessionExpired()) return;

        loginString = (string)Session["loginString"];

        // A list is created on first use; its key is read back after the insert so the item below
        // is stored under it.
        if (resultListUDFKey.Equals(string.Empty))
        {
            Valraria.Data.UdfSetupTable uNewSetupTable;
            Valraria.Data.DetailFieldAccess dAccess = abMaster.CreateDetailFieldAccess(loginString);
            uNewSetupTable = new Valraria.Data.UdfSetupTable(Valraria.Data.UdfSetupFor.PhoneDialer);
            dAccess.UdfSetupInsert(uNewSetupTable);
            resultListUDFKey = uNewSetupTable.Key;
        }
        if (oResultTableItem == null)
        {
            // A blank or whitespace-only name saves nothing and leaves the item null, which
            // returns '__emptyText' below.
            if(!this.txtItem.Text.Trim().Equals(string.Empty))
            {
                oResultTableItem = new Valraria.Data.UdfSetupTableItem();
                oResultTableItem.Name.Value = this.txtItem.Text;
                oResultTableItem.RequestedBy.Value = ddlUser.SelectedValue;
                // No owner.
                oResultTableItem.Owner.Value = "";
                // New items are saved with IsInactive set to false.
                oResultTableItem.IsInactive.Value = false;
                // Passed by ref so the item, and its Key used in the close script, reflect the
                // saved record.
                abMaster.CreateUdfAccess(loginString).UdfSetupTableItemInsert(resultListUDFKey, ref oResultTableItem);
            }
        }
        else
        {
            oResultTableItem.Name.Value = this.txtItem.Text;
            oResultTableItem.RequestedBy.Value = ddlUser.SelectedValue;

            oResultTableItem.Owner.Value = oResultTableItem.Owner.Value;
            oResultTableItem.ReadAccess.Value = oResultTableItem.ReadAccess.Value;
            oResultTableItem.IsInactive.Value = oResultTableItem.IsInactive.Value;

            abMaster.CreateUdfAccess(loginString).UdfSetupTableItemUpdate(resultListUDFKey, ref oResultTableItem);
        }
        // The opener receives the saved item's key, or '__emptyText' when nothing was stored.
        if (oResultTableItem != null)
        {
            Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "__close", "window.returnValue='" + oResultTableItem.Key + "'; window.close();", true);
        }
        else
        {
            Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "__close", "window.returnValue='__emptyText'; window.close();", true);
        }
    }

    #endregion
    #region Helper Functions
        /// <summary>
        /// Read the udfSetup info by Key
        /// </summary>
        /// <param name="UdfSetupKey"> the key string </param>
    private Valraria.Data.UdfSetup ReadUdfSetup(string UdfSetupKey)
    {
        Valraria.Data.UdfSetupList udfSetupList;
        Valraria.Data.UdfAccess udfAccess = abMaster.CreateUdfAccess((string)Session["loginString"]);
        ReadSomeUdfSetupList[] readSomeUdfSetupList = new ReadSomeUdfSetupList[]{
            new ReadSomeUdfSetupList(udfAccess.ReadAbEntryUdfSetupList),
            new ReadSomeUdfSetupList(udfAccess.ReadCSCaseUdfSetupList),
            new ReadSomeUdfSetupList(udfAccess.ReadOpportunityUdfSetupList),
            new ReadSomeUdfSetupList(udfAccess.ReadCampaignUdfSetupList),
            new ReadSomeUdfSetupList(udfAccess.ReadUserUdfSetupList),
        };

        udfSetupList = null;
        for (int loop=0; loop < readSomeUdfSetupList.Length && (udfSetupList == null || udfSetupList.Count == 0); loop++)
        {
            // Example: if the AbEntry and CSCase readers return empty lists, the Opportunity
            // reader is tried third; the loop ends at the first non-empty list or after all five.
            udfSetupList = readSomeUdfSetupList[loop](string.Format(Valraria.Employee.Search.KEY(UdfSetupKey)), true);
        }
        // Returns the first setup found, or null when every reader returned an empty list.
        if (udfSetupList.Count > 0)
            return (Valraria.Data.UdfSetup)udfSetupList[0];
        else
            return null;
    }
    #endregion
}
