using System;
using System.Data;
using System.Collections;
using System.Collections.Specialized;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Valraria.Data;

public partial class Controls_GroupTeamListCtrl : System.Web.UI.UserControl
{
    private DataTable m_ListTbl;

    public TeamList Teams;
    public GroupList Groups;

    /// <summary>
    /// When page loaded, create the column of datatable,
    /// and save it into session. Also call BindData function.
    /// </summary>
    /// <param name="sender">Object trigered this event.</param>
    /// <param name="e">EventArgs</param>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!this.IsPostBack)
        {
            m_ListTbl = CreateListTable();
            // The table is kept in session under a fixed key, so every instance of this control in
            // one session shares it.
            this.Session["GroupTeamListTable"] = m_ListTbl;

            BindData();
        }
        else
        {
            // Get previous data table.

            m_ListTbl = (DataTable)this.Session["GroupTeamListTable"];
        }
    }

    /// <summary>
    /// After clicked on the sort link on the gridview column, execute the BindGridView.
    /// </summary>
    /// <param name="sender">Object trigered this event.</param>
    /// <param name="e">EventArgs</param>
    protected void gdvGroupTeam_Sorting(object sender, GridViewSortEventArgs e)
    {
        // Change sort diretion each time, and change the field need to be sorted.

        if (this.ViewState["SortField"].ToString().ToUpper() == e.SortExpression.ToUpper())
        {
            // Picking the same column again toggles the direction; picking a new column keeps the
            // current direction.
            if (this.ViewState["SortDirection"].ToString().ToUpper() == "ASC")
            {
                this.ViewState["SortDirection"] = "DESC";
            }
            else
            {
                this.ViewState["SortDirection"] = "ASC";
            }
        }
        else
        {
            // On a first sort ViewState may still be empty only if BindGridView has not run yet,
            // since it sets the defaults.
            this.ViewState["SortField"] = e.SortExpression;
        }

        BindGridView();
    }

    /// <summary>
    /// Bind Valraria data into data table
    /// </summary>    
    public void BindData()
    {
        // Teams and Groups must be set before BindData; a null list adds no rows.
        TeamList tl = this.Teams;        
        GroupList gl = this.Groups;

        // Clearing first lets BindData be called again without adding rows twice; a key seen twice
        // would make Rows.Add throw because Key is the primary key.
        m_ListTbl.Rows.Clear();

        if (tl != null)
        {
            // Add team data into the data table,
            // The number 0 is stand for the Team - Sales, while 1 means Team - Marketing
            foreach (Team t in tl)
            {
                DataRow dr = m_ListTbl.NewRow();
                dr["Key"] = t.Key;
                dr["Name"] = t.Name.Value;
                // Team type 0 shows as sales and any other value as marketing.
                if (t.Type == 0)
                {
                    dr["Type"] = "Team - Sales";
                }
                else
                {
                    dr["Type"] = "Team - Marketing";
                }
                dr["TypeCode"] = t.Type.ToString();

                m_ListTbl.Rows.Add(dr);
            }
        }

        if (gl != null)
        {
            // Add group data into the data table
            foreach (Group g in gl)
            {
                DataRow dr = m_ListTbl.NewRow();
                dr["Key"] = g.Key;
                dr["Name"] = g.Name.Value;
                dr["Type"] = "Security";
                // TypeCode "-1" marks a security group; GetSelectedGroupsAndTeams sorts rows by
                // this value.
                dr["TypeCode"] = "-1";

                m_ListTbl.Rows.Add(dr);
            }
        }

        BindGridView();
    }

    /// <summary>
    /// Return selected items' key in a string collection.
    /// </summary>
    public void GetSelectedGroupsAndTeams(out StringCollection selectedGroups, out StringCollection selectedTeams)
    {
        selectedGroups = new StringCollection();
        selectedTeams = new StringCollection();
        
        // Check each row in the gridview, if it is checked, get the key and type.

        foreach (GridViewRow gvr in this.gdvGroupTeam.Rows)
        {
            if (((CheckBox)gvr.FindControl("chkGroupTeam")).Checked)
            {
                // The hidden type field is compared with "-1", so everything else counts as a
                // team.
                if (((HiddenField)gvr.FindControl("hdfType")).Value == "-1")
                {
                    selectedGroups.Add(((HiddenField)gvr.FindControl("hdfKey")).Value);
                }
                else
                {
                    selectedTeams.Add(((HiddenField)gvr.FindControl("hdfKey")).Value);
                }
            }
        }
    }

    /// <summary>
    /// Select all the items.
    /// </summary>
    public void SelectAll()
    {
        // This only touches rows already bound; a later re-sort keeps these ticks because
        // BindGridView reads them first.
        foreach (GridViewRow gvr in this.gdvGroupTeam.Rows)
        {
            ((CheckBox)gvr.FindControl("chkGroupTeam")).Checked = true;
        }
    }

    /// <summary>
    /// Clear the selected all the items.
    /// </summary>
    public void ClearAll()
    {
        foreach (GridViewRow gvr in this.gdvGroupTeam.Rows)
        {
            ((CheckBox)gvr.FindControl("chkGroupTeam")).Checked = false;
        }
    }

    /// <summary>
    /// Create a data view and bind data source,
    /// and also check all the checked item in the hashtable.
    /// </summary>
    private void BindGridView()
    {
        // Ticks live only in the grid rows, so they are read before DataBind rebuilds the rows and
        // put back after it; without this a re-sort would clear every tick.
        Hashtable check = new Hashtable();

        // Write the key of each checked item into the hashtable.
        foreach (GridViewRow gvr in gdvGroupTeam.Rows)
        {
            if (((CheckBox)gvr.FindControl("chkGroupTeam")).Checked)
            {
                // Keys are unique through the table's primary key, so Hashtable.Add never meets a
                // duplicate here.
                check.Add(((HiddenField)gvr.FindControl("hdfKey")).Value, true);
            }
        }

        // Sort by the name as default.

        if (this.ViewState["SortField"] == null)
        {
            this.ViewState["SortField"] = "Name";
        }

        if (this.ViewState["SortDirection"] == null)
        {
            this.ViewState["SortDirection"] = "ASC";
        }

        // Create data view and bind it.

        DataView dv = new DataView(m_ListTbl);
        // The sort string is column name, a space, then ASC or DESC, for example "Name ASC";
        // SortField must stay a column name from CreateListTable or the DataView rejects it.
        dv.Sort = this.ViewState["SortField"].ToString() + " " + this.ViewState["SortDirection"];

        gdvGroupTeam.DataSource = dv;

        gdvGroupTeam.DataBind();

        // Whether cehck or uncheck the item.

        foreach (GridViewRow gvr in gdvGroupTeam.Rows)
        {
            // A key no longer in the new rows gives null and its row stays unticked.
            if (check[((HiddenField)gvr.FindControl("hdfKey")).Value] != null)
            {
                ((CheckBox)gvr.FindControl("chkGroupTeam")).Checked = true;
            }
        }
    }

    /// <summary>
    /// Create a datatable and its columns.
    /// </summary>
    /// <returns>Datatable</returns>
    private DataTable CreateListTable()
    {
        DataTable tbl = new DataTable();

        // Primary key is unique.
        tbl.Columns.Add("Key", typeof(string));

        // Team / Group name.
        tbl.Columns.Add("Name", typeof(string));

        // Team / Group type.
        tbl.Columns.Add("Type", typeof(string));

        // Store the Team/ Group type code.
        tbl.Columns.Add("TypeCode", typeof(string));

        tbl.PrimaryKey = new DataColumn[] {
            tbl.Columns["Key"]
        };

        return tbl;
    }
}
