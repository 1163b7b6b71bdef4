/*
 * Lists the system security groups in a sortable grid with a checkbox on each row, and lets the
 * user open, add or delete groups. Sort field and direction live in ViewState, and BindGrid reads
 * them on every rebind. Sorting saves the checked group keys first and reapplies them after the
 * rebind, because rebinding recreates the rows unchecked. Deletion takes two steps: Delete swaps
 * the action panel for a confirmation panel, and Yes deletes the group of every checked row by its
 * hidden key. The logged-in user's rights in session decide whether Add and Delete are enabled.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Valraria.Data;
using Valraria.Administrator;
using Valraria.Administrator.Comparers;

public partial class Content_Groups : MaxAdminContentPage, System.Web.SessionState.IRequiresSessionState //SecurityGroups
{
	/// <summary>
	/// Taken from session on every Page_Load; every label lookup goes through it, so it must be set
	/// before SetInterfaceStrings runs.
	/// </summary>
	StrResourceMgr m_StrResMgr;
	
    #region Methods
	
	private void SetInterfaceStrings()
	{
		SectionTitle.Text = m_StrResMgr.GetString(-1, "GEN_SECUREGROUP_SG");
		btnAdd.Text = m_StrResMgr.GetString(-1, "GEN_BTN_ADD1");
		btnDelete.Text = m_StrResMgr.GetString(-1, "GEN_BTN_DEL");
		lblTeamList.InnerText = m_StrResMgr.GetString(-1, "GEN_SECUREGROUP_TEAM_LIST");
		btnDelMsgNo.Text = m_StrResMgr.GetString(-1, "GEN_BTN_NO");
		btnDelMsgYes.Text = m_StrResMgr.GetString(-1, "GEN_BTN_YES");
		lblDelMsg.Text = m_StrResMgr.GetString(-1, "GEN_PREF_DEL_ITEM_CONFIRM") + "<br />" ;
		// Index 1 must match the position of the name column in the grid markup.
		gdvGroups.Columns[1].HeaderText = m_StrResMgr.GetString(-1, "GEN_TEAM_NAME");
	}

    /// <summary>
    /// Called from the grid markup with each bound data item; the cast throws if the item is not a
    /// Group.
    /// </summary>
    public string GetGroupKey(object grpObj)
    {
        return ((Group)grpObj).Key;
    }

    public string GetGroupName(object grpObj)
    {
        return ((Group)grpObj).Name.Value;
    }
    #endregion
	
	#region Events
    /// <summary>
    /// The resource manager and the master title are set on every request, postbacks included. The
    /// sort defaults and the first bind happen only on the initial request, and ViewState carries
    /// them after that.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
		m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
		
		LeftPanelMenu mp = (LeftPanelMenu)this.Master;
		mp.SetTitle(m_StrResMgr.GetString(-1, "GEN_SECTION_TITLE_SECGRP"));
		
		if (!IsPostBack)
        {
			SetInterfaceStrings();
			panHeader_Message.Visible = false;
			this.ViewState["SortDirection"] = "ASC";
			this.ViewState["SortField"] =  "Name";
			BindGrid();
        }
    }

    /// <summary>
    /// Copies the groups into an ArrayList so they can be sorted with GroupComparer, then binds the
    /// grid and refreshes the button states. An empty SortField falls back to ascending by Name.
    /// </summary>
    private void BindGrid()
    {
        GroupAccess _GA = base.CreateGroupAccess();
		GroupList grpList = _GA.GetSystemGroupList();
		ArrayList aGrp = new ArrayList();
		
        foreach (Group grpItem in grpList)
        {
			aGrp.Add(grpItem);
        }
		
		GroupComparer _comparer = new GroupComparer();
		if (this.ViewState["SortField"].ToString() != "")
		{
			if (this.ViewState["SortDirection"].ToString() == "ASC")
			{
				_comparer.Direction = SortDirection.Ascending;
			}
			else
			{
				_comparer.Direction = SortDirection.Descending;
			}
			_comparer.SortField = this.ViewState["SortField"].ToString();
		}
		else
		{
			// Set to default sorting 
			_comparer.Direction = SortDirection.Ascending;
			_comparer.SortField = "Name";
		}
		
		aGrp.Sort(_comparer);
		
		gdvGroups.DataSource = aGrp;
        gdvGroups.DataBind();

		// Disable (or enable) Add button
		Valraria.Data.User _user = (Valraria.Data.User)Session["loggedInUser"];
		// The Add button follows the UserInsert right of the user stored in session.
		btnAdd.Enabled = _user.Rights.UserInsert.Value;
		
		// Disable Delete button if no groups are selected.
		chkGroup_CheckedChanged(gdvGroups, EventArgs.Empty);
    }

    /// <summary>
    /// Clicking a different column makes it the sort field but keeps the current direction.
    /// Clicking the same column again, compared without regard to case, flips between ASC and DESC.
    /// For example, Name ASC followed by a click on Name gives Name DESC, and a click on another
    /// column then sorts that column DESC.
    /// </summary>
    protected void gdvGroups_OnSorting(object sender, GridViewSortEventArgs e)
    {
        if (this.ViewState["SortField"].ToString().ToUpper() != e.SortExpression.ToUpper())
        {
			this.ViewState["SortField"] = e.SortExpression;
        }
		else
		{
			if (this.ViewState["SortDirection"].ToString() == "ASC")
			{
			    	this.ViewState["SortDirection"] = "DESC";
			}
			else
			{
				this.ViewState["SortDirection"] = "ASC";				
			}
		}
		// To maintain the checkbox selections after 
		// sorting re-engineer the checked state of the previous page
		Hashtable chkItems = GetCheckedGroupItems();
		// Rebind the grid with sorted items
		BindGrid();
		// Re-establish the check boxes that have been checked
		SetCheckedGroupItems(chkItems);
    }
	
	/// <summary>
	/// Maps each checked row's group key to true. Keys come from the hdfGroupKey hidden field, so
	/// they still identify the group after rows are reordered.
	/// </summary>
	private Hashtable GetCheckedGroupItems()
	{
		Hashtable _htbl = new Hashtable();
		
		foreach (GridViewRow gvr in gdvGroups.Rows)
		{
			if (((CheckBox) gvr.FindControl("chkSelect")).Checked)
			{
				_htbl[((HiddenField) gvr.FindControl("hdfGroupKey")).Value] = true;
			}
		}
		return _htbl;
	}
	
	private void SetCheckedGroupItems(Hashtable checkedItems)
	{
		foreach (GridViewRow gvr in gdvGroups.Rows)
		{
			string key = ((HiddenField) gvr.FindControl("hdfGroupKey")).Value;
			// Rows whose key is not in the table stay unchecked, because BindGrid has just rebuilt
			// them.
			if (checkedItems[key] != null)
			{
				((CheckBox) gvr.FindControl("chkSelect")).Checked = true;
			}
		}
	}
	
	/// <summary>
	/// Finds the row whose lnbName raised the event by comparing references and opens the detail
	/// page for that row's key. Response.Redirect ends the request, so the loop goes no further.
	/// </summary>
	protected void lnbName_Click(object sender, EventArgs e)
	{
		foreach (GridViewRow gvr in gdvGroups.Rows)
		{
			if (sender == gvr.FindControl("lnbName"))
			{
				// This is the actual linkbutton control that called this event
				string key = ((HiddenField) gvr.FindControl("hdfGroupKey")).Value;
				Response.Redirect("SecurityGroupDetails.aspx?CID=secgrp&key=" + key);
			}
		}
	}
	
	protected void btnAdd_Click(object sender, EventArgs e)
	{
		// Opens the same detail page used for editing, with an empty key.
		Response.Redirect("SecurityGroupDetails.aspx?CID=secgrp&key=");
	}
	
	/// <summary>
	/// Only swaps the panels; nothing is deleted until btnDelMsgYes_Click runs.
	/// </summary>
	protected void btnDelete_Click(object sender, EventArgs e)
	{
		panHeader_Action.Visible = false;
		panHeader_Message.Visible = true;
	}
	
	protected void btnDelMsgNo_Click(object sender, EventArgs e)
	{
		panHeader_Action.Visible = true;
		panHeader_Message.Visible = false;
	}
	
	/// <summary>
	/// A failed delete does not stop the loop. Each failure overwrites lblErrMsg, so only the last
	/// message is shown. The grid is then rebound from a fresh read.
	/// </summary>
	protected void btnDelMsgYes_Click(object sender, EventArgs e)
	{
		GroupAccess _GA = base.CreateGroupAccess();
		
		foreach (GridViewRow gvr in gdvGroups.Rows)
		{
			if (((CheckBox) gvr.FindControl("chkSelect")).Checked)
			{
				string key = ((HiddenField) gvr.FindControl("hdfGroupKey")).Value;
				
				try
				{
					_GA.Delete(key);
				}
				catch(Exception ex)
				{
                    lblErrMsg.Text = ex.Message;
				}
			}
		}
		BindGrid();
		panHeader_Action.Visible = true;
		panHeader_Message.Visible = false;
	}
	
	/// <summary>
	/// BindGrid also calls this, passing the grid as sender, to set the initial state. Delete is
	/// enabled only when the user has the UserModify right and at least one row is checked.
	/// </summary>
	protected void chkGroup_CheckedChanged(Object sender, EventArgs e)
	{
		bool anyChecked = false;
		foreach (GridViewRow gvr in gdvGroups.Rows)
		{
			if (((CheckBox) gvr.FindControl("chkSelect")).Checked)
			{
				anyChecked = true;
				break;
			}
		}
		
		// Enable delete button only if the user may modify and at least one item is checked
		Valraria.Data.User _user = (Valraria.Data.User)Session["loggedInUser"];
		if (_user.Rights.UserModify.Value && anyChecked)
		{
			btnDelete.Enabled = true;
		}
		else
		{
			btnDelete.Enabled = false;
		}
		
	}
    #endregion
	
}
