/*
 * Runs a popup dialog that shows the properties of an action plan or an action plan template: its
 * ID, its creation details and its last modification details, plus a requestor choice in template
 * mode. OnInit takes the string resource manager from session and wires the buttons. Page_Load
 * localizes the labels and checks the session, then decides template mode from the entry key's
 * object type. On the first load it fills the fields from a stored entry or from a new ActionPlan.
 * In template mode, OK writes the chosen requestor key to session, and the next first load
 * preselects that key.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.Profile;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Globalization;

using Valraria.Employee;
using Valraria.Administrator;
using Valraria.Data;

public class Dialogs_ActionPlan_ActionPlanProperties : System.Web.UI.Page, IRequiresSessionState
{
	/// <summary>
	/// These are compared with ObjectType.GetObjectType results on the entry key: the first selects
	/// ReadList, the second selects ReadTemplateList and template mode.
	/// </summary>
	private const int ActionPlanObjectType = 18;
	private const int ActionPlanTemplateObjectType = 21;

	protected string interfaceStringSessionTimeout = "";
	protected string interfaceStringSessionExpired = "";
	protected string interfaceStringExpireReason = "";

	private StrResourceMgr m_StrResMgr;
    /// <summary>
    /// Page_Load sets this on every request, before postback events run, so btnOk_Click sees the
    /// value for the current request.
    /// </summary>
    private bool IsTemplate;

	protected override void OnInit(EventArgs e)
	{
        // OnInit runs before Page_Load, so the manager is already set when SetInterfaceString and
        // the title lookups use it.
        m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];

        this.interfaceStringSessionTimeout = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_TIME_OUT");
		this.interfaceStringSessionExpired = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_EXPIRED");
		this.interfaceStringExpireReason = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_EXPIRED_REASON");

        // Cancel closes the window in the browser through this client script.
        btnCancel.Attributes.Add("onclick", "window.close();");
        btnOk.Click += btnOk_Click;
	}

	void btnOk_Click(object sender, EventArgs e)
	{
        if (IsTemplate)
        {
            // Page_Load reads this key back on the dialog's next first load and preselects it in
            // the requestor list.
            Session["ActionPlanTemplate_!RequestedByKey"] = ddlRequestor.SelectedValue;
        }

		Valraria.Employee.StaticClasses.JavaScript.CloseWindow(this, "1");
	}

	void btnCancel_Click(object sender, EventArgs e)
	{
	}

    #region Region: Web Form Controls

    protected System.Web.UI.HtmlControls.HtmlTitle pageTitle;
    protected System.Web.UI.WebControls.Panel panelExpiredSession;
    protected System.Web.UI.WebControls.Label lblBasicProperty;
    protected System.Web.UI.WebControls.Label lblId;
    protected System.Web.UI.WebControls.TextBox txtId;
    protected System.Web.UI.WebControls.Panel panelBasicProperty;
    protected System.Web.UI.WebControls.Label lblCreationDetails;
    protected System.Web.UI.WebControls.Label lblDateCreated;
    protected System.Web.UI.WebControls.TextBox txtDateCreated;
    protected System.Web.UI.WebControls.Label lblTimeCreated;
    protected System.Web.UI.WebControls.TextBox txtTimeCreated;
    protected System.Web.UI.WebControls.Label lblRequestor;
    protected System.Web.UI.WebControls.DropDownList ddlRequestor;
    protected System.Web.UI.WebControls.Label lblCreator;
    protected System.Web.UI.WebControls.DropDownList ddlCreator;
    protected System.Web.UI.WebControls.Panel panelCreationDetails;
    protected System.Web.UI.WebControls.Label lblLastModification;
    protected System.Web.UI.WebControls.Label lblDateModified;
    protected System.Web.UI.WebControls.TextBox txtDateModified;
    protected System.Web.UI.WebControls.Label lblTimeModified;
    protected System.Web.UI.WebControls.TextBox txtTimeModified;
    protected System.Web.UI.WebControls.Label lblModifiedBy;
    protected System.Web.UI.WebControls.TextBox txtModifiedBy;
    protected System.Web.UI.WebControls.Panel panelLastModification;
    protected System.Web.UI.WebControls.Button btnOk;
    protected System.Web.UI.HtmlControls.HtmlInputButton btnCancel;
    protected System.Web.UI.WebControls.Panel panelButton;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    #endregion Region: Web Form Controls

    protected DefaultProfile Profile
    {
        get { return (DefaultProfile)this.Context.Profile; }
    }
    protected ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)this.Context.ApplicationInstance; }
    }

	private void SetInterfaceString()
	{
		lblBasicProperty.Text = m_StrResMgr.GetString(-1, "GEN_ACTIONPLAN_BASIC_PROPERTY");
		lblId.Text = m_StrResMgr.GetString(-1, "FLD_ABOOK_PROP_ID");

		lblCreationDetails.Text = m_StrResMgr.GetString(-1, "GEN_ACTIONPLAN_CREATION_DETAILS");
		lblDateCreated.Text = m_StrResMgr.GetString(-1, "FLD_ACTIONPLAN_DATE_CREATED") + ":";
		lblTimeCreated.Text = m_StrResMgr.GetString(-1, "FLD_ACTIONPLAN_TIME_CREATED") + ":";
		lblCreator.Text = m_StrResMgr.GetString(-1, "FLD_ACTIONPLAN_CREATOR") + ":";
		lblRequestor.Text = m_StrResMgr.GetString(-1, "FLD_ACTIONPLAN_REQUESTOR") + ":";

		lblLastModification.Text = m_StrResMgr.GetString(-1, "GEN_ACTIONPLAN_LAST_MODIFICATION");
		lblDateModified.Text = m_StrResMgr.GetString(-1, "FLD_ACTIONPLAN_DATE_MODIFIED") + ":";
		lblTimeModified.Text = m_StrResMgr.GetString(-1, "FLD_ACTIONPLAN_TIME_MODIFIED") + ":";
		lblModifiedBy.Text = m_StrResMgr.GetString(-1, "FLD_ACTIONPLAN_MODIFIED_BY") + ":";

		btnOk.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
		btnCancel.Value = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");
	}

    /// <summary>
    /// Clears the current selection and then selects the item whose value equals key. If no item
    /// has that value, a new item (name, key) is inserted at the top and selected. For example, a
    /// remembered key missing from the option list shows up as an item with empty text, because
    /// Page_Load passes "" as the name. Outside template mode the list is left untouched.
    /// </summary>
    private void SelectRequestor(string name, string key)
    {
        if (!IsTemplate)
        {
            return;
        }

        ddlRequestor.SelectedIndex = -1;

        var item = ddlRequestor.Items.FindByValue(key);
        if (item != null)
        {
            item.Selected = true;
            return;
        }

        item = new ListItem(name, key);
        ddlRequestor.Items.Insert(0, item);
        ddlRequestor.SelectedIndex = 0;
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        SetInterfaceString();

        // The mode parameter only changes the title; template mode itself comes from the entry key
        // further down.
        if (Request.QueryString["mode"] != null && Request.QueryString["mode"].ToString() == "_template")
        {
            pageTitle.Text = m_StrResMgr.GetString(-1, "GEN_ACTIONPLAN_TEMPLATE_PROPERTIES");
        }
        else
        {
            pageTitle.Text = m_StrResMgr.GetString(-1, "GEN_ACTIONPLAN_PROPERTIES");
        }

        // With a new or incomplete session, the expired-session panel replaces the property panel
        // and the method stops, so no access objects are built and no fields are filled.
        if (Session.IsNewSession
            || Session["loginString"] == null
            || Session["maxAb"] == null)
        {
            panelExpiredSession.Visible = true;
            panelBasicProperty.Visible = false;
            return;
        }
        
        AddressBookMaster maxAb = ((AddressBookMaster)Session["maxAb"]);
        string loginString = Session["loginString"].ToString();

        Valraria.Data.UserAccess ua = maxAb.CreateUserAccess(loginString);
        OptionAccess oa = maxAb.CreateOptionAccess(loginString);

        // The sorted user list is passed through session, so each request reuses the list the
        // previous one stored.
        oa.SetSortedUserList(Session["__optionAccessUserCache"]);
        Session["__optionAccessUserCache"] = oa.GetSortedUserList();

        User loggedInUser = (User)Session["loggedInUser"];

        // now get the key 
        string currentEntryKey = Request.QueryString["currentEntryKey"];

        // A missing or empty key also counts as template mode, so a dialog opened without a key
        // offers the requestor choice.
        IsTemplate = ObjectType.GetObjectType(currentEntryKey) == ActionPlanTemplateObjectType ||
                     String.Empty == currentEntryKey ||
                     null == currentEntryKey;


        // Fields are filled only on the first load; on postback the controls keep their values
        // from view state.
        if (!IsPostBack)
        {
            if (IsTemplate)
            {
                OptionList ol = oa.ReadList((MxField)(new ActionPlan()).RequestedBy);
                ddlRequestor.DataSource = ol;
                ddlRequestor.DataValueField = "FieldValue";
                ddlRequestor.DataTextField = "DisplayValue";
                ddlRequestor.DataBind();
            }

            // For an existing entry, the key's object type picks the read. A key of any other type
            // leaves entries null and the fields empty.
            if (null != currentEntryKey && String.Compare(currentEntryKey, String.Empty) != 0)
            {
                ActionPlanAccess act = maxAb.CreateActionPlanAccess(loginString);
                ActionPlanList entries = null;
                if (ObjectType.GetObjectType(currentEntryKey) == ActionPlanObjectType)
                {
                    entries = act.ReadList(currentEntryKey);
                }
                else if (ObjectType.GetObjectType(currentEntryKey) == ActionPlanTemplateObjectType)
                {
                    entries = act.ReadTemplateList(currentEntryKey);
                }

                if (null != entries && entries.Count > 0)
                {
                    // Only the first entry of the list is shown.
                    txtId.Text = entries[0].PlanId.Value;
                    txtDateCreated.Text = MaxData.ParseMxDateToLongDate(entries[0].CreationDate);
                    // The stored time text is parsed with the invariant culture and then shown in
                    // the short time format of the current culture.
                    txtTimeCreated.Text = DateTime.Parse(entries[0].CreationDate.TimeValue, CultureInfo.InvariantCulture).ToShortTimeString();

                    ddlCreator.Items.Add(Server.HtmlEncode(MaxData.GetUserDisplayNameByKey(this, ua, entries[0].Creator.Value)));

                    txtDateModified.Text = MaxData.ParseMxDateToLongDate(entries[0].LastModifyDate);
                    txtTimeModified.Text = DateTime.Parse(entries[0].LastModifyDate.TimeValue, CultureInfo.InvariantCulture).ToShortTimeString();
                    txtModifiedBy.Text = Server.HtmlEncode(MaxData.GetUserDisplayNameByKey(this, ua, entries[0].ModifiedBy.Value));
                }

                // The requestor cannot be changed for an entry that is already stored.
                ddlRequestor.Enabled = false;
            }
            else
            {
                // A new entry takes its ID from a fresh ActionPlan, the current date and time, and
                // the logged-in user as creator.
                ActionPlan entry = new ActionPlan();
                txtId.Text = entry.PlanId.Value;
                txtDateCreated.Text = DateTime.Today.ToShortDateString();
                txtTimeCreated.Text = DateTime.Now.ToShortTimeString();
                ddlCreator.Items.Add(Server.HtmlEncode(((User)Session["loggedInUser"]).DisplayName));
            }

            // A requestor key remembered from an earlier OK wins over the logged-in user as the
            // default choice.
            string lastRequestedByKey = Session["ActionPlanTemplate_!RequestedByKey"] as string;
            if (null != lastRequestedByKey)
            {
                SelectRequestor("", lastRequestedByKey);
            }
            else
            {
                SelectRequestor(loggedInUser.DisplayName, loggedInUser.Key);
            }

            // The requestor label and list are shown only in template mode, matching
            // SelectRequestor, which acts only there.
            lblRequestor.Visible = IsTemplate;
            ddlRequestor.Visible = IsTemplate;
        }
    }

}
