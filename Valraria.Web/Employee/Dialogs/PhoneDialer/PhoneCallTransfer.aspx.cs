/*
 * Builds a list of other users who have at least one login right and shows their display names and
 * extensions in a grid to pick a transfer target. When the option settings restrict the user and
 * group universe, only users sharing a qualifying group with the logged-in user are listed.
 * Page_Load runs on every request, postbacks included, and rebuilds both the grid table and a
 * client-side array of extensions. The OK handler reads that fresh state and hands either the
 * picked name or the typed text back to the opener through window.returnValue, then closes the
 * window.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Valraria.Data;
using Valraria.Employee;
using UserAccess = Valraria.Data.UserAccess;
using Valraria.Employee.Comparers;

public class Dialogs_PhoneDailer_PhoneCallTransfer : System.Web.UI.Page
{
	protected HtmlTitle pageTitle;
	protected Panel panelExpiredSession;
	protected Label lblTransferTo;
	protected Label lblExt;
	protected TextBox txtExt;
	protected DataGrid gdvUser;
	protected HtmlTable mainTable;
	protected Button btnOk;
	protected Button btnCancel;
	protected HtmlTable buttonTable;
	protected HtmlInputHidden hidSelRow;
	protected HtmlForm form1;

	protected System.Web.Profile.DefaultProfile Profile
	{
		get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
	}
	protected ASP.global_asax ApplicationInstance
	{
		get { return (ASP.global_asax)this.Context.ApplicationInstance; }
	}

	/// <summary>
	/// Zero-based counter of data rows in bind order; it becomes each row's ID suffix and the index
	/// passed to selectEntry.
	/// </summary>
	int r_id;
    DataTable contactTbl;
	/// <summary>
	/// Quoted extensions joined by commas, such as "101","102", emitted as a client array and also
	/// searched by the OK handler.
	/// </summary>
	private string extArray = "";
	
	#region Interface string variables
	protected string interfaceStringSessionTimeout = "";
	protected string interfaceStringSessionExpired = "";
	protected string interfaceStringExpireReason = "";
	Valraria.Administrator.StrResourceMgr m_StrResMgr;
	#endregion
	

	/// <summary>
	/// Runs before Page_Load's expired-session check, so the resource manager must already be in
	/// session here; every later method uses m_StrResMgr.
	/// </summary>
	protected override void OnInit(EventArgs e)
	{
		m_StrResMgr = (Valraria.Administrator.StrResourceMgr)Session["StringResourceManager"];
		
		interfaceStringSessionTimeout = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_TIME_OUT");
		interfaceStringSessionExpired = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_EXPIRED");
		interfaceStringExpireReason = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_EXPIRED_REASON");
	}

	private void SetInterfaceStrings()
	{
		pageTitle.Text = m_StrResMgr.GetString(-1, "GEN_PHONE_USEREXT_TITLE");
		btnOk.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
		btnCancel.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");
		lblExt.Text = m_StrResMgr.GetString(-1,"FLD_EXTENSION") + ":";
		lblTransferTo.Text = m_StrResMgr.GetString(-1, "GEN_PHONE_TRANSFERCALLTO");
	}
	
    protected void Page_Load(object sender, EventArgs e)
    {
		// On an expired session the dialog shows only the notice and returns before the OK handler
		// is wired, so no OK click is processed on that request.
		if(Session.IsNewSession || (Session["loginString"] == null) 
         || (Session["maxAb"] == null))
		{
			panelExpiredSession.Visible = true;
			mainTable.Visible = false;
			buttonTable.Visible = false;
			return;
		}
		
		SetInterfaceStrings();
		
		// Handlers are attached on every load; ASP.NET raises postback events after Load, so the
		// click still reaches btnOk_Click.
		gdvUser.ItemDataBound += new DataGridItemEventHandler(gdvUser_ItemDataBound);
		btnOk.Click += new EventHandler(btnOk_Click);
        //
        // read from user extensions
        //
        AddressBookMaster md = (AddressBookMaster)Session["maxAb"];

        string loginstring = Session["loginstring"] as string;
        UserAccess uAccess = md.CreateUserAccess(loginstring);
        UserList users = uAccess.ReadList();
        UserList userList = new UserList();

        // The logged-in user is left out of both branches below, so nobody can transfer a call to
        // themselves.
        string curretUserKey = ((MxAbAccess)uAccess).GetLoggedInUserKey();
        OptionAccess optionAccess = md.CreateOptionAccess(loginstring);
        // In the restricted case a user is listed only if they belong to at least one group whose
        // Id is not in the skipped set below.
        if (optionAccess.IsUserAndGroupUniverseRestricted())
        {
            GroupAccess groupAccess = md.CreateGroupAccess(loginstring);
            GroupList groupList = ((MxAccess)groupAccess).GetGroupListForLoggedInUser(loginstring);
            // Holds keys already added, so a user who is in two qualifying groups appears once
            // rather than twice.
            Hashtable userKeys = new Hashtable();
            foreach (Group group in groupList)
            {
                if (group.Id.Value.CompareTo("KEYIND") != 0
                    && group.Id.Value.CompareTo("EMPADM") != 0
                    && group.Id.Value.CompareTo("P_ADM") != 0
                    && group.Id.Value.CompareTo("P_CFG") != 0
                    && group.Id.Value.CompareTo("C_ADM") != 0
                    && group.Id.Value.CompareTo("C_CFG") != 0
                    && group.Id.Value.CompareTo("A_CAA") != 0
                    && group.Id.Value.CompareTo("R_CRU") != 0
                    && group.Id.Value.CompareTo("ACCTNG") != 0)
                {
                    foreach (User user in users)
                    {
                        // Filters out the two named service accounts and the current user, and
                        // requires at least one of the four login rights.
                        if (user.UserId.ToString() != "EMAILUSER"
                            && user.UserId.ToString() != "WEBUSER"
                            && user.Key != curretUserKey
                            && (user.Rights.AllowPortalLogin.Value == true
                                    || user.Rights.AllowValrariaLogin.Value == true
                                    || user.Rights.AllowWirelessLogin.Value == true
                                    || user.Rights.AllowWirelessLoginLite.Value == true)
                                    && groupAccess.IsMemberOf(group.Key, user.Key)
                                    && !userKeys.ContainsKey(user.Key))
                        {
                            userList.Add(user);
                            userKeys.Add(user.Key, null);
                        }
                    }
                }
            }
        }
        else
        {
            foreach (User user in users)
            {
                if (user.UserId.ToString() != "EMAILUSER" 
                    && user.UserId.ToString() != "WEBUSER" 
                    && user.Key != curretUserKey
                    && (user.Rights.AllowPortalLogin.Value == true
                            || user.Rights.AllowValrariaLogin.Value == true
                            || user.Rights.AllowWirelessLogin.Value == true
                            || user.Rights.AllowWirelessLoginLite.Value == true))
                {
                    userList.Add(user);
                }
            }
        }
        //sort users by display name
        ArrayList contactList = new ArrayList(userList);
        // Sorting happens before the table is built, so table row order, grid row order and r_id
        // numbering all agree.
        contactList.Sort(new UserObjectComparerByDisplayName());
        contactTbl = CreateUserExtTable();
        foreach (object obj in contactList)
        {
            User user = (User)obj;
            DataRow addRow = contactTbl.NewRow();
            addRow["Key"] = user.Key;
            string name = user.DisplayName;
            // Names longer than 15 characters are cut before encoding; a 20-character name becomes
            // its first 15 characters plus "...", 18 in all.
            if (name.Length > 15)
            {
                name = name.Substring(0, 15) + "...";
            }
            // Columns are addressed by index because the column names come from localized
            // resources in CreateUserExtTable.
            addRow[1] = Server.HtmlEncode(name);
            addRow[2] = Server.HtmlEncode(user.Details.Phone1Extension.Value);
            contactTbl.Rows.Add(addRow);

            // The raw extension, not the HTML-encoded one, goes into the client array; values
            // holding a backslash or double quote go through MaxData.ProcessString first.
            string sUserExt = user.Details.Phone1Extension.Value;
            if (sUserExt.Contains("\\") || sUserExt.Contains("\""))
            {
                sUserExt = MaxData.ProcessString(sUserExt);
            }

            extArray += string.Format("\"{0}\",", sUserExt);
        }
        // Removes the trailing comma, so "101","102", becomes "101","102"; with no users the
        // string stays empty.
        extArray = extArray.Length > 1 ? extArray.Substring(0, extArray.Length - 1) : extArray;
        ClientScript.RegisterArrayDeclaration("extArray", extArray);
        
        gdvUser.DataSource = contactTbl;
        gdvUser.DataBind();
    }

    private void btnOk_Click(object sender, EventArgs e)
    {
		// This handler runs after Page_Load, which rebuilds extArray and contactTbl on every
		// request, so both hold the current list here. An empty box or text found in the extension
		// list is treated as a pick from the grid rather than a typed number. The Contains check
		// matches a whole quoted entry in the joined list.
		if (txtExt.Text.Equals(string.Empty) || extArray.Contains("\"" + txtExt.Text + "\""))
        {
            //send back to the client side that user selected an extension
            string sUserName = m_StrResMgr.GetString(-1, "GEN_PHONE_TRANSFER_UNKNOWN_TRANSFEREE");
            
            // With no listed users the resource text for an unknown transferee is returned;
            // otherwise hidSelRow must hold a valid numeric row index into contactTbl.
            if(contactTbl.Rows.Count > 0)
                sUserName = contactTbl.Rows[Convert.ToInt16(hidSelRow.Value)][1].ToString();

            // Both branches register under the same key, and only one runs per click, so exactly
            // one close script is emitted.
            Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "__close", "window.returnValue='" + MaxData.ProcessString(sUserName) + "'; window.close();", true);
        }
        else
        {
            Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "__close", "window.returnValue='" + MaxData.ProcessString(txtExt.Text) + "'; window.close();", true);
        }
    }

    /// <summary>
    /// Fires for header, footer and data rows alike; only data rows get the click wiring, while
    /// every row gets its key column hidden and fixed widths.
    /// </summary>
    private void gdvUser_ItemDataBound(object sender, DataGridItemEventArgs e)
    {
        // The first cell holds the user key from the table's Key column; hiding it keeps the key
        // out of view while its text is still read below.
        TableCell keyCell = (TableCell)e.Item.Controls[0];
        keyCell.Visible = false;
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            string sKey = keyCell.Text;
            string sRowID = "row" + r_id;
            string sOnClick = string.Format("selectEntry('{0}', {1})", sKey, r_id);

            TableRow row = (TableRow)keyCell.Parent;
            row.ID = sRowID;
            row.Attributes.Add("onclick", sOnClick);
            // The explicit id combines the grid's client ID with rowN, for example gdvUser_row0,
            // giving client script a predictable handle for each row.
            row.Attributes.Add("id", gdvUser.ClientID + "_" + sRowID);
            row.Style.Add("cursor", "hand");
            // Rows start in the unselected style; client code is expected to swap it when a row is
            // chosen.
            row.CssClass = "gridRowNormalUnSelected";
            r_id++;
        }
        e.Item.Cells[0].Visible = false;
        // Name and extension cells get a fixed width with overflow hidden, so long values cannot
        // widen the grid.
        e.Item.Cells[1].Attributes.CssStyle["width"] = "140px";
        e.Item.Cells[2].Attributes.CssStyle["width"] = "140px";
        e.Item.Cells[1].Attributes.CssStyle["overflow"] = "hidden";
        e.Item.Cells[2].Attributes.CssStyle["overflow"] = "hidden";
    }
    
    /// <summary>
    /// Column order is fixed: index 0 is the key, 1 the display name, 2 the extension, which
    /// Page_Load and btnOk_Click rely on.
    /// </summary>
    private DataTable CreateUserExtTable()
    {
        DataTable dt = new DataTable();
		dt.Columns.Add("Key", typeof(String));
		dt.Columns.Add(m_StrResMgr.GetString(-1,"GEN_TXT_NAME"), typeof(String));
		dt.Columns.Add(m_StrResMgr.GetString(-1, "FLD_EXTENSION"), typeof(String));
		
		return dt;
    }
}
