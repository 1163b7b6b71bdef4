/*
 * Shows the team list in a sortable grid and lets the user open, add or delete teams. Page_Load
 * reads the logged-in user and the string resource manager from session on every request, and the
 * handlers rely on both. The sort field and direction live in view state, and BindGrid reads them
 * each time it rebinds. Deleting takes two steps: the Delete button swaps the action panel for a
 * confirmation panel, and Yes deletes every checked row and rebinds.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Valraria.Data;
using Valraria.Administrator;

public partial class Content_Teams : MaxAdminContentPage
{
    public string Sales = "Sales.";

	#region Methods

    /// <summary>
    /// Only "0" gives the sales label; every other value, null included, gives the marketing label.
    /// </summary>
    public string GetTeamTypeStr(string typeValue)
    {
        if (typeValue == "0")
        {
            //Sales
            return m_StrResMgr.GetString(-1, "GEN_Sales");
        }
        else
        {
            //Marketing
            return m_StrResMgr.GetString(-1, "GEN_Marketing");
        }
    }

    /// <summary>
    /// The argument must be a Team, or the cast throws InvalidCastException.
    /// </summary>
    public string GetTeamKey(Object teamObj)
    {
        return ((Team)teamObj).Key;
    }

    public string GetTeamName(Object teamObj)
    {
        return ((Team)teamObj).Name.Value;
    }

    #endregion

    /// <summary>
    /// Both fields start empty on each request, so Page_Load must fill them before any postback
    /// handler uses them.
    /// </summary>
    private User m_LoginUser;
    private StrResourceMgr m_StrResMgr;

    #region Event Handlers

    protected void Page_Load(object sender, EventArgs e)
    {
        LeftPanelMenu mp = (LeftPanelMenu)Master;
        mp.SetTitle("Hello");

        // If either session entry is missing, the field is null and later calls throw
        // NullReferenceException.
        m_LoginUser = (User)Session["loggedInUser"];
        m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];

        // This replaces the "Hello" title set just above.
        mp.SetTitle(m_StrResMgr.GetString(-1, "GEN_SECTION_TITLE_TEAM"));

        if (!IsPostBack)
        {
            SectionTitle.Text = m_StrResMgr.GetString(-1, "GEN_TEAM_TITLE");
            lblSubTitle.Text = m_StrResMgr.GetString(-1, "GEN_TEAM_SUBTITLE");

            btnAdd_Header.Text = m_StrResMgr.GetString(-1, "GEN_BTN_ADD1");
            btnDel_Header.Text = m_StrResMgr.GetString(-1, "GEN_BTN_DEL");

            btnDelMsgNo.Text = m_StrResMgr.GetString(-1, "GEN_BTN_NO");
            btnDelMsgYes.Text = m_StrResMgr.GetString(-1, "GEN_BTN_YES");
            lblDelMsg.Text = m_StrResMgr.GetString(-1, "GEN_PREF_DEL_ITEM_CONFIRM") + "<br />";
            panHeader_Message.Visible = false;

            gdvTeams.Columns[1].HeaderText = m_StrResMgr.GetString(-1, "GEN_TEAM_NAME");
            gdvTeams.Columns[2].HeaderText = m_StrResMgr.GetString(-1, "FLD_TEAM_Type");
        }

        // This block runs after the first one, so SetGuiElementStrs overwrites the title, subtitle
        // and button texts set there.
        if (!IsPostBack)
        {
            //Initial the sort, and show the info.
            ViewState["SortDirection"] = "ASC";
            ViewState["SortField"] = "Name";
            BindGrid();
            
            SetGuiElementStrs();
        }
    }

    private void SetGuiElementStrs()
    {
        SectionTitle.Text = m_StrResMgr.GetString(-1, "GEN_Teams");
        lblSubTitle.Text = m_StrResMgr.GetString(-1, "GEN_TEAM_TITLE_TeamList");

        btnAdd_Header.Text = m_StrResMgr.GetString(-1, "GEN_Add");
        btnDel_Header.Text = m_StrResMgr.GetString(-1, "GEN_Delete");
    }

    /// <summary>
    /// Teams are copied into an ArrayList so they can be sorted with the comparer. An empty
    /// SortField falls back to Name ascending, and any direction other than "ASC" sorts descending.
    /// </summary>
    private void BindGrid()
    {
        TeamAccess ta = CreateTeamAccess();
        TeamList tl = ta.ReadList();

        ArrayList alTeam = new ArrayList();
        foreach(Team team in tl)
        {
            alTeam.Add(team);
        }
        Valraria.Administrator.Comparers.TeamComparer tmComparer = new Valraria.Administrator.Comparers.TeamComparer();
        if (ViewState["SortField"].ToString() != "")
        {
            if (ViewState["SortDirection"].ToString() == "ASC")
            {
                tmComparer.Direction = System.Web.UI.WebControls.SortDirection.Ascending;
            }
            else
            {
                tmComparer.Direction = System.Web.UI.WebControls.SortDirection.Descending;
            }
            tmComparer.SortField = ViewState["SortField"].ToString();
        }
        else
        {
            tmComparer.Direction = SortDirection.Ascending;
            tmComparer.SortField = "Name";
        }
        alTeam.Sort(tmComparer);
        gdvTeams.DataSource = alTeam;
        gdvTeams.DataBind();

        btnAdd_Header.Enabled = m_LoginUser.Rights.UserInsert.Value;
        // Rebound rows come back unchecked, so Delete stays off until chkTeam_CheckedChanged finds
        // a checked row.
        btnDel_Header.Enabled = false;
    }

    /// <summary>
    /// Field names are compared without regard to case. Choosing a new field keeps the current
    /// direction, and choosing the same field flips it: with Name ASC, clicking Name gives Name
    /// DESC, and then clicking Type gives Type DESC.
    /// </summary>
    protected void gdvTeams_OnSorting(Object sender, GridViewSortEventArgs e)
    {
        //Must save the Check value first
        Hashtable htCheckedItems = GetCheckedTeamItems();

        if (ViewState["SortField"].ToString().ToUpper() != e.SortExpression.ToUpper())
        {
            ViewState["SortField"] = e.SortExpression;
        }
        else if (ViewState["SortDirection"].ToString() == "ASC")
        {
            ViewState["SortDirection"] = "DESC";
        }
        else
        {
            ViewState["SortDirection"] = "ASC";
        }
        BindGrid();

        SetCheckedTeamItems(htCheckedItems);
    }

    protected void btnAdd_Click(Object sender, EventArgs e)
    {
        Response.Redirect("~/Content/TeamDetails.aspx?CID=team&Key=");
    }

    protected void btnDelete_Click(Object sender, EventArgs e)
    {
        //Use message panel to replace the action panel
        panHeader_Action.Visible = false;
        panHeader_Message.Visible = true;
    }

    protected void btnDelMsgNo_Click(Object sender, EventArgs e)
    {
        panHeader_Action.Visible = true;
        panHeader_Message.Visible = false;
    }

    /// <summary>
    /// Each checked team is deleted on its own. A failure writes its message to lblErrMsg and the
    /// loop goes on, so only the last failure's message stays visible.
    /// </summary>
    protected void btnDelMsgYes_Click(Object sender, EventArgs e)
    {
        TeamAccess ta = CreateTeamAccess();
        foreach (GridViewRow gRow in gdvTeams.Rows)
        {
            if (((CheckBox)gRow.FindControl("chkSelect")).Checked == true)
            {
                try
                {
                    ta.Delete(((HiddenField)gRow.FindControl("hidTeamKey")).Value);
                }
                catch (Exception ex)
                {
                    lblErrMsg.Text = ex.Message;
                }
            }
        }
        BindGrid();

        panHeader_Action.Visible = true;
        panHeader_Message.Visible = false;
    }

    protected void lnbName_Click(Object sender, EventArgs e)
    {
        foreach (GridViewRow gRow in gdvTeams.Rows)
        {
            // The row is found by comparing control references with the sender. Response.Redirect
            // ends the request, so the loop goes no further.
            if((LinkButton)gRow.FindControl("lnbName") == sender)
            {
                //Jump to the Details page.
                Response.Redirect("~/Content/TeamDetails.aspx?CID=team&Key=" + 
                    ((HiddenField)gRow.FindControl("hidTeamKey")).Value);
            }
        }
    }

    /// <summary>
    /// The map is keyed by each row's hidden team key, so checks can be matched to teams after the
    /// rows change order.
    /// </summary>
    private Hashtable GetCheckedTeamItems()
    {
        Hashtable htCheckedItems = new Hashtable();
        foreach (GridViewRow gRow in gdvTeams.Rows)
        {
            if (((CheckBox)gRow.FindControl("chkSelect")).Checked == true)
            {
                htCheckedItems[((HiddenField)gRow.FindControl("hidTeamKey")).Value] = true;
            }
        }
        return htCheckedItems;
    }

    private void SetCheckedTeamItems(Hashtable checkedItems)
    {
        foreach (GridViewRow gRow in gdvTeams.Rows)
        {
            // The lookup goes by key rather than by row position, so each check follows its team
            // to the row it lands in after sorting.
            if (checkedItems[((HiddenField)gRow.FindControl("hidTeamKey")).Value] != null)
            {
                ((CheckBox)gRow.FindControl("chkSelect")).Checked = true;
            }
        }
        // This recomputes the Delete button state for the restored checks, since BindGrid had
        // disabled it.
        chkTeam_CheckedChanged(null, EventArgs.Empty);
    }

    protected void chkTeam_CheckedChanged(Object sender, EventArgs e)
    {
        bool isChecked = false;
        foreach (GridViewRow gRow in gdvTeams.Rows)
        {
            if (((CheckBox)gRow.FindControl("chkSelect")).Checked == true)
            {
                isChecked = true;
                break;
            }
        }

        // Delete is enabled only when a row is checked and the user holds the UserModify right.
        if (isChecked && m_LoginUser.Rights.UserModify.Value)
        {
            btnDel_Header.Enabled = true;
        }
        else
        {
            btnDel_Header.Enabled = false;
        }
    }
    #endregion
}
