/*
 * Shows and edits four families of access rights as tri-state checkboxes in four grids: per-module
 * Read/Insert/Modify/Delete permissions, single-flag privileges, user roles and printing outputs.
 * The constructor builds one keyed DataTable per family, with every right starting as Checked. The
 * BindData overloads sort incoming Right objects by exact type and overwrite matching rows through
 * the Load methods, then fill localized names, bind the grids and adjust checkbox enablement in
 * SetCtrlViewState. The Get methods read the posted checkbox states back into RightList objects.
 * PageState, kept in ViewState between round trips, decides whether the grids can be edited.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Profile;
using Valraria.Administrator;
using Valraria.Data;
using Valraria.Web.UI.Webcontrols;

public partial class Controls_AccessRightsCtrl : System.Web.UI.UserControl
{
    #region Form Members

    //Main DataTables to be binded to gridviews
    private DataTable m_PerTbl;
    /// <summary>
    /// Each table is keyed on its Id column, so Rows.Find by right code locates at most one row.
    /// Row order follows the Init methods, and SetTblRowNames depends on that order because it
    /// names rows by position.
    /// </summary>
    private DataTable m_PriTbl;
    private DataTable m_RolTbl;
    private DataTable m_PrnTbl;

    // determines whether the control allows the user to change the properties
    private PageState m_PageState;

    // languages definition
    private StrResourceMgr m_StrResMgr;

    // Determine whether the control is called from UserDetails.aspx and save to a member variable
    private bool m_isUserMode = false; 
    
    #endregion

    #region Properties

    /// <summary>
    /// Setting ReadOnly disables all four grids, and any other value enables them. The getter
    /// returns only the field, which Page_Load refreshes from ViewState on postback.
    /// </summary>
    public PageState PageState
    {
        get { return m_PageState; }
        set
        {
            m_PageState = value;

            if (m_PageState == PageState.ReadOnly)
            {
                gdvPermission.Enabled = false;
                gdvPrivilege.Enabled = false;
                gdvUserRole.Enabled = false;
                gdvPrinting.Enabled = false;
            }
            else
            {
                gdvPermission.Enabled = true;
                gdvPrivilege.Enabled = true;
                gdvUserRole.Enabled = true;
                gdvPrinting.Enabled = true;
            }

            // The ViewState key is absent until Page_Load or an earlier set stores it. While it is
            // absent, only the grid-level flags change; once it is present, the new flag is also
            // pushed into every row's checkboxes through SetCtrlViewState, so already bound rows
            // follow the new mode.
            if (this.ViewState["RightsPageState"] != null)
            {
                SetCtrlViewState();
            }
            // Stored after the rows are refreshed so that the next postback's Page_Load can
            // restore the same mode.
            this.ViewState["RightsPageState"] = m_PageState;
        }
    }    

    #endregion
    
    #region Constructor

    /// <summary>
    /// Each table gets an enum-typed Id as its primary key and a Name column that SetTblRowNames
    /// fills later. It also gets one CheckState column per flag: four for permissions and a single
    /// Access column for the other three families.
    /// </summary>
    public Controls_AccessRightsCtrl()
    {
        // Create in-memory datatable to be binded to gridview
        // Add columns for identity and names 
        m_PerTbl = new DataTable();
        m_PriTbl = new DataTable();
        m_RolTbl = new DataTable();
        m_PrnTbl = new DataTable();

        m_PerTbl.Columns.Add("Id", typeof(RightCodePermissions));
        m_PerTbl.Columns.Add("Name", typeof(string));
        m_PerTbl.Columns.Add("Read", typeof(TriStateCheckBox.CheckState));
        m_PerTbl.Columns.Add("Insert", typeof(TriStateCheckBox.CheckState));
        m_PerTbl.Columns.Add("Modify", typeof(TriStateCheckBox.CheckState));
        m_PerTbl.Columns.Add("Delete", typeof(TriStateCheckBox.CheckState));
        m_PerTbl.PrimaryKey = new DataColumn[] { m_PerTbl.Columns["Id"] };

        m_PriTbl.Columns.Add("Id", typeof(RightCodePrivileges));
        m_PriTbl.Columns.Add("Name", typeof(string));
        m_PriTbl.Columns.Add("Access", typeof(TriStateCheckBox.CheckState));
        m_PriTbl.PrimaryKey = new DataColumn[] { m_PriTbl.Columns["Id"] };

        m_RolTbl.Columns.Add("Id", typeof(RightCodeUserRoles));
        m_RolTbl.Columns.Add("Name", typeof(string));
        m_RolTbl.Columns.Add("Access", typeof(TriStateCheckBox.CheckState));
        m_RolTbl.PrimaryKey = new DataColumn[] { m_RolTbl.Columns["Id"] };

        m_PrnTbl.Columns.Add("Id", typeof(RightCodePrintings));
        m_PrnTbl.Columns.Add("Name", typeof(string));
        m_PrnTbl.Columns.Add("Access", typeof(TriStateCheckBox.CheckState));
        m_PrnTbl.PrimaryKey = new DataColumn[] { m_PrnTbl.Columns["Id"] };

        // Initialize the datatable with Id and default values (checked)
        InitPermissionGrid();
        // All rows start fully Checked, so any right that the later Load calls do not mention is
        // shown and read back as granted.
        InitPrivilegeGrid();
        InitUserRoleGrid();
        InitPrintingGrid();

        // Only the field is set here, not the property, so the grids' Enabled flags and ViewState
        // stay untouched until a caller assigns PageState.
        m_PageState = PageState.ReadOnly;
    }

    #endregion

    #region Control Evetns

    protected override void OnInit(EventArgs e)
    {
        // Session must hold a StrResourceMgr under this key. If it does not, or holds another
        // type, the cast yields null and the GetString calls in Page_Load and in the BindData
        // overloads throw NullReferenceException. It is read before base.OnInit so that it is in
        // place before the load handlers run.
        m_StrResMgr = Session["StringResourceManager"] as StrResourceMgr;

        base.OnInit(e);
    }

    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);
    }

    /// <summary>
    /// On the first request it localizes the four section captions and records the current mode in
    /// ViewState. On a postback it restores the mode into the field without going through the
    /// setter, so the grid Enabled flags are not recomputed here.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            lblPermission.Text = m_StrResMgr.GetString(-1, "GEN_ACCESSRIGHT_PERMISSIONS");
            Label1.Text = m_StrResMgr.GetString(-1, "GEN_ACCESSRIGHT_PRIVILGES");
            Label2.Text = m_StrResMgr.GetString(-1, "GEN_ACCESSRIGHT_USER_ROLE");
            Label3.Text = m_StrResMgr.GetString(-1, "GEN_ACCESSRIGHT_ALLOW_PRINTING");
            //save the pagestate to viewstate for each postback, client-server round trip
            this.ViewState["RightsPageState"] = this.PageState;
        }
        else
        {

            // With no stored mode, the control falls back to ReadOnly, so a missing key never
            // opens the grids for editing.
            if (this.ViewState["RightsPageState"] == null)
            {
                //safeguard: additional check if the viewstate is empty (not allowed to change).
                m_PageState = PageState.ReadOnly;
            }
            else
            {
                m_PageState = (PageState)this.ViewState["RightsPageState"];
            }
        }

        //Determine weather the page is called from UserDetails.aspx and save into the member variable
        string pagePath = this.Page.AppRelativeVirtualPath;
        // The check runs on every request against the app-relative path, so any hosting page whose
        // path contains that text turns user mode on. Nothing in this class sets the flag back to
        // false.
        if (pagePath.Contains("UserDetails.aspx"))
        {
            m_isUserMode = true;
        }
    }
    
    // Handler for onchange event of Read checkbox
    private void OnPermRead_ValueChanged(RightCodePermissions permId, TriStateCheckBox cbRead, TriStateCheckBox cbInsert, TriStateCheckBox cbModify, TriStateCheckBox cbDelete)
    {
        // A Checked or Unchecked Read is copied into the other flags and locks them; a Grayed Read
        // only unlocks them and keeps their values. For example, setting Read to Unchecked on the
        // Notes row makes Insert, Modify and Delete Unchecked and disabled. Setting Read back to
        // Grayed re-enables all three, but they stay Unchecked until changed. Accounting rows
        // leave Delete alone because SetCtrlViewState keeps that box locked separately.
        if (permId == RightCodePermissions.Accounting)
        {
            if (cbRead.Value != TriStateCheckBox.CheckState.Grayed)
            {
                cbInsert.Value = cbModify.Value = cbRead.Value;
                cbInsert.Enabled = cbModify.Enabled = false;
            }
            else
            {
                cbInsert.Enabled = cbModify.Enabled = true;
            }
        }
        else
        {
            if (cbRead.Value != TriStateCheckBox.CheckState.Grayed)
            {
                cbInsert.Value = cbModify.Value = cbDelete.Value = cbRead.Value;
                cbInsert.Enabled = cbModify.Enabled = cbDelete.Enabled = false;
            }
            else
            {
                cbInsert.Enabled = cbModify.Enabled = cbDelete.Enabled = true;
            }

        }
    }

    // Handler for onchange event of permissions read checkbox
    protected void PerRead_CheckValueChanged(object sender, EventArgs e)
    {
        // The checkbox sits inside a grid row template, so its NamingContainer is the GridViewRow,
        // and the sibling boxes are found there by their template ids.
        TriStateCheckBox cbRead = (TriStateCheckBox)sender;
        GridViewRow row = (GridViewRow)cbRead.NamingContainer;

        // int.Parse throws if the row's hidden id is empty or not numeric. The parsed number is
        // cast back to RightCodePermissions to choose the Accounting or general rule.
        int rightId = int.Parse(((HiddenField)row.FindControl("hdfPerId")).Value);
        TriStateCheckBox cbInsert = (TriStateCheckBox)row.FindControl("tchPerInsert");
        TriStateCheckBox cbModify = (TriStateCheckBox)row.FindControl("tchPerModify");
        TriStateCheckBox cbDelete = (TriStateCheckBox)row.FindControl("tchPerDelete");

        OnPermRead_ValueChanged((RightCodePermissions)rightId, cbRead, cbInsert, cbModify, cbDelete);
    }
    #endregion
    
    #region Init Member Properties

    // Initialize security permissions datatable content
    private void InitPermissionGrid()
    {
        // Adds eighteen rows in a fixed order, each with all four flags Checked. Name stays null
        // until SetTblRowNames, which addresses these rows by index 0 to 17 and therefore relies
        // on this exact order.
        DataRow dr = m_PerTbl.NewRow();
        dr["Id"] = RightCodePermissions.AddressBook;
        dr["Read"] = dr["Insert"] = dr["Modify"] = dr["Delete"] = TriStateCheckBox.CheckState.Checked;
        // Rows.Add enforces the Id primary key, so adding the same right code a second time would
        // throw ConstraintException.
        m_PerTbl.Rows.Add(dr);

        dr = m_PerTbl.NewRow();
        dr["Id"] = RightCodePermissions.UDFs;
        dr["Read"] = dr["Insert"] = dr["Modify"] = dr["Delete"] = TriStateCheckBox.CheckState.Checked;
        m_PerTbl.Rows.Add(dr);

        dr = m_PerTbl.NewRow();
        dr["Id"] = RightCodePermissions.UdfSetup;
        dr["Read"] = dr["Insert"] = dr["Modify"] = dr["Delete"] = TriStateCheckBox.CheckState.Checked;
        m_PerTbl.Rows.Add(dr);

        dr = m_PerTbl.NewRow();
        dr["Id"] = RightCodePermissions.Notes;
        dr["Read"] = dr["Insert"] = dr["Modify"] = dr["Delete"] = TriStateCheckBox.CheckState.Checked;
        m_PerTbl.Rows.Add(dr);

        dr = m_PerTbl.NewRow();
        dr["Id"] = RightCodePermissions.Documents;
        dr["Read"] = dr["Insert"] = dr["Modify"] = dr["Delete"] = TriStateCheckBox.CheckState.Checked;
        m_PerTbl.Rows.Add(dr);

        dr = m_PerTbl.NewRow();
        dr["Id"] = RightCodePermissions.MailingAddress;
        dr["Read"] = dr["Insert"] = dr["Modify"] = dr["Delete"] = TriStateCheckBox.CheckState.Checked;
        m_PerTbl.Rows.Add(dr);

        dr = m_PerTbl.NewRow();
        dr["Id"] = RightCodePermissions.CompanyLibrary;
        dr["Read"] = dr["Insert"] = dr["Modify"] = dr["Delete"] = TriStateCheckBox.CheckState.Checked;
        m_PerTbl.Rows.Add(dr);

        dr = m_PerTbl.NewRow();
        dr["Id"] = RightCodePermissions.OrderDesk;
        dr["Read"] = dr["Insert"] = dr["Modify"] = dr["Delete"] = TriStateCheckBox.CheckState.Checked;
        m_PerTbl.Rows.Add(dr);

        dr = m_PerTbl.NewRow();
        dr["Id"] = RightCodePermissions.Opportunities;
        dr["Read"] = dr["Insert"] = dr["Modify"] = dr["Delete"] = TriStateCheckBox.CheckState.Checked;
        m_PerTbl.Rows.Add(dr);

        dr = m_PerTbl.NewRow();
        dr["Id"] = RightCodePermissions.StrategyLibrary;
        dr["Read"] = dr["Insert"] = dr["Modify"] = dr["Delete"] = TriStateCheckBox.CheckState.Checked;
        m_PerTbl.Rows.Add(dr);

        dr = m_PerTbl.NewRow();
        dr["Id"] = RightCodePermissions.Campaigns;
        dr["Read"] = dr["Insert"] = dr["Modify"] = dr["Delete"] = TriStateCheckBox.CheckState.Checked;
        m_PerTbl.Rows.Add(dr);

        dr = m_PerTbl.NewRow();
        dr["Id"] = RightCodePermissions.CustomerService;
        dr["Read"] = dr["Insert"] = dr["Modify"] = dr["Delete"] = TriStateCheckBox.CheckState.Checked;
        m_PerTbl.Rows.Add(dr);

        dr = m_PerTbl.NewRow();
        dr["Id"] = RightCodePermissions.KnowledgeBase;
        dr["Read"] = dr["Insert"] = dr["Modify"] = dr["Delete"] = TriStateCheckBox.CheckState.Checked;
        m_PerTbl.Rows.Add(dr);

        dr = m_PerTbl.NewRow();
        dr["Id"] = RightCodePermissions.UserAndGroupSetup;
        dr["Read"] = dr["Insert"] = dr["Modify"] = dr["Delete"] = TriStateCheckBox.CheckState.Checked;
        m_PerTbl.Rows.Add(dr);

        dr = m_PerTbl.NewRow();
        // Accounting starts with Delete Checked like the other rows. SetCtrlViewState later forces
        // that box Unchecked and disabled whenever the grid is rendered.
        dr["Id"] = RightCodePermissions.Accounting;
        dr["Read"] = dr["Insert"] = dr["Modify"] = dr["Delete"] = TriStateCheckBox.CheckState.Checked;
        m_PerTbl.Rows.Add(dr);

        dr = m_PerTbl.NewRow();
        dr["Id"] = RightCodePermissions.ActionPlanLibrary;
        dr["Read"] = dr["Insert"] = dr["Modify"] = dr["Delete"] = TriStateCheckBox.CheckState.Checked;
        m_PerTbl.Rows.Add(dr);

        dr = m_PerTbl.NewRow();
        dr["Id"] = RightCodePermissions.Quota;
        dr["Read"] = dr["Insert"] = dr["Modify"] = dr["Delete"] = TriStateCheckBox.CheckState.Checked;
        m_PerTbl.Rows.Add(dr);

        dr = m_PerTbl.NewRow();
        dr["Id"] = RightCodePermissions.Dashboard;
        dr["Read"] = dr["Insert"] = dr["Modify"] = dr["Delete"] = TriStateCheckBox.CheckState.Checked;
        m_PerTbl.Rows.Add(dr);
    }

    // Initialize security privileges datatable content
    private void InitPrivilegeGrid()
    {
        // Fourteen privilege rows, each with Access Checked, in the order that SetTblRowNames
        // names as indexes 0 to 13.
        DataRow dr = m_PriTbl.NewRow();
        dr["Id"] = RightCodePrivileges.AllowGlobalEdit;
        dr["Access"] = TriStateCheckBox.CheckState.Checked;
        m_PriTbl.Rows.Add(dr);

        dr = m_PriTbl.NewRow();
        // The public and private entry rows are the two that the group override in
        // BindData(RightList, RightList, bool) may rewrite before loading.
        dr["Id"] = RightCodePrivileges.AllowPublicEntries;
        dr["Access"] = TriStateCheckBox.CheckState.Checked;
        m_PriTbl.Rows.Add(dr);

        dr = m_PriTbl.NewRow();
        dr["Id"] = RightCodePrivileges.AllowPrivateEntries;
        dr["Access"] = TriStateCheckBox.CheckState.Checked;
        m_PriTbl.Rows.Add(dr);

        dr = m_PriTbl.NewRow();
        dr["Id"] = RightCodePrivileges.AllowTransfer;
        dr["Access"] = TriStateCheckBox.CheckState.Checked;
        m_PriTbl.Rows.Add(dr);

        dr = m_PriTbl.NewRow();
        dr["Id"] = RightCodePrivileges.AllowImport;
        dr["Access"] = TriStateCheckBox.CheckState.Checked;
        m_PriTbl.Rows.Add(dr);

        dr = m_PriTbl.NewRow();
        dr["Id"] = RightCodePrivileges.AllowExport;
        dr["Access"] = TriStateCheckBox.CheckState.Checked;
        m_PriTbl.Rows.Add(dr);

        dr = m_PriTbl.NewRow();
        dr["Id"] = RightCodePrivileges.AllowSyncContacts;
        dr["Access"] = TriStateCheckBox.CheckState.Checked;
        m_PriTbl.Rows.Add(dr);

        dr = m_PriTbl.NewRow();
        dr["Id"] = RightCodePrivileges.ModifySystemTables;
        dr["Access"] = TriStateCheckBox.CheckState.Checked;
        m_PriTbl.Rows.Add(dr);

        dr = m_PriTbl.NewRow();
        dr["Id"] = RightCodePrivileges.ModifyNoteProperties;
        dr["Access"] = TriStateCheckBox.CheckState.Checked;
        m_PriTbl.Rows.Add(dr);

        dr = m_PriTbl.NewRow();
        dr["Id"] = RightCodePrivileges.ModifyDistributionField;
        dr["Access"] = TriStateCheckBox.CheckState.Checked;
        m_PriTbl.Rows.Add(dr);

        dr = m_PriTbl.NewRow();
        dr["Id"] = RightCodePrivileges.ModifyAndDelNotesOfOthers;
        dr["Access"] = TriStateCheckBox.CheckState.Checked;
        m_PriTbl.Rows.Add(dr);

        dr = m_PriTbl.NewRow();
        dr["Id"] = RightCodePrivileges.ModifyPrivateEntriesOfOthers;
        dr["Access"] = TriStateCheckBox.CheckState.Checked;
        m_PriTbl.Rows.Add(dr);

        dr = m_PriTbl.NewRow();
        dr["Id"] = RightCodePrivileges.ModifyGeneralInfoOfOthers;
        dr["Access"] = TriStateCheckBox.CheckState.Checked;
        m_PriTbl.Rows.Add(dr);

        dr = m_PriTbl.NewRow();
        dr["Id"] = RightCodePrivileges.AllowManageCurrrencies;
        dr["Access"] = TriStateCheckBox.CheckState.Checked;
        m_PriTbl.Rows.Add(dr);
    }
    
    // Initialize security userroles content
    private void InitUserRoleGrid()
    {
        // Six role rows, named by SetTblRowNames as indexes 0 to 5.
        DataRow dr = m_RolTbl.NewRow();
        dr["Id"] = RightCodeUserRoles.Administrator;
        dr["Access"] = TriStateCheckBox.CheckState.Checked;
        m_RolTbl.Rows.Add(dr);

        dr = m_RolTbl.NewRow();
        dr["Id"] = RightCodeUserRoles.CustomerServiceManager;
        dr["Access"] = TriStateCheckBox.CheckState.Checked;
        m_RolTbl.Rows.Add(dr);

        dr = m_RolTbl.NewRow();
        dr["Id"] = RightCodeUserRoles.CustomerServiceRepresentative;
        dr["Access"] = TriStateCheckBox.CheckState.Checked;
        m_RolTbl.Rows.Add(dr);

        dr = m_RolTbl.NewRow();
        // This row and the KnowledgeBase permission row are removed by the edition check in
        // BindData(bool) when the knowledge base is not available.
        dr["Id"] = RightCodeUserRoles.KnowledgeBaseApprover;
        dr["Access"] = TriStateCheckBox.CheckState.Checked;
        m_RolTbl.Rows.Add(dr);

        dr = m_RolTbl.NewRow();
        dr["Id"] = RightCodeUserRoles.SalesManager;
        dr["Access"] = TriStateCheckBox.CheckState.Checked;
        m_RolTbl.Rows.Add(dr);
        
        dr = m_RolTbl.NewRow();
        dr["Id"] = RightCodeUserRoles.SalesRepresentative;
        dr["Access"] = TriStateCheckBox.CheckState.Checked;
        m_RolTbl.Rows.Add(dr);
    }

    //Initialize printing security content
    private void InitPrintingGrid()
    {
        // Seven printing rows, each Checked, named by SetTblRowNames as indexes 0 to 6.
        DataRow dr = m_PrnTbl.NewRow();
        dr["Id"] = RightCodePrintings.Printer;
        dr["Access"] = TriStateCheckBox.CheckState.Checked;
        m_PrnTbl.Rows.Add(dr);

        dr = m_PrnTbl.NewRow();
        dr["Id"] = RightCodePrintings.FileRTF;
        dr["Access"] = TriStateCheckBox.CheckState.Checked;
        m_PrnTbl.Rows.Add(dr);

        dr = m_PrnTbl.NewRow();
        dr["Id"] = RightCodePrintings.FilePDF;
        dr["Access"] = TriStateCheckBox.CheckState.Checked;
        m_PrnTbl.Rows.Add(dr);

        dr = m_PrnTbl.NewRow();
        dr["Id"] = RightCodePrintings.Email;
        dr["Access"] = TriStateCheckBox.CheckState.Checked;
        m_PrnTbl.Rows.Add(dr);

        dr = m_PrnTbl.NewRow();
        dr["Id"] = RightCodePrintings.HTML;
        dr["Access"] = TriStateCheckBox.CheckState.Checked;
        m_PrnTbl.Rows.Add(dr);

        dr = m_PrnTbl.NewRow();
        dr["Id"] = RightCodePrintings.Preview;
        dr["Access"] = TriStateCheckBox.CheckState.Checked;
        m_PrnTbl.Rows.Add(dr);

        dr = m_PrnTbl.NewRow();
        dr["Id"] = RightCodePrintings.CustomReport;
        dr["Access"] = TriStateCheckBox.CheckState.Checked;
        m_PrnTbl.Rows.Add(dr);
    }
    #endregion

    #region Member Methods

    //Sets the server control view state.
    public void SetCtrlViewState()
    {
        // Copies each grid's Enabled flag into every checkbox of its rows, then applies per-right
        // rules to the permission grid. Rows whose hidden id is empty get only the Enabled copy
        // and skip those rules.
        foreach (GridViewRow gr in gdvPermission.Rows)
        {
            ((TriStateCheckBox)gr.FindControl("tchPerRead")).Enabled = this.gdvPermission.Enabled;
            ((TriStateCheckBox)gr.FindControl("tchPerInsert")).Enabled = this.gdvPermission.Enabled;
            ((TriStateCheckBox)gr.FindControl("tchPerModify")).Enabled = this.gdvPermission.Enabled;
            ((TriStateCheckBox)gr.FindControl("tchPerDelete")).Enabled = this.gdvPermission.Enabled;

            //Additional settings for specific rights.
            if (((HiddenField)gr.FindControl("hdfPerId")).Value != "") {
                // Convert.ToInt16 throws FormatException for non-numeric text. The result is
                // compared against the enum values as an int.
                int rightId = Convert.ToInt16(((HiddenField)gr.FindControl("hdfPerId")).Value);
                // For Accounting, Delete is locked as Unchecked whatever value was loaded, so
                // after this runs that row reads back Delete as Deny.
                if (rightId == (int)RightCodePermissions.Accounting)
                {
                    TriStateCheckBox tempControl = (TriStateCheckBox)gr.FindControl("tchPerDelete");
                    if (tempControl != null)
                    {
                        tempControl.Enabled = false;
                        tempControl.Value = TriStateCheckBox.CheckState.Unchecked;
                    }
                }
                // Read on this row is locked as Grayed. Because Grayed is neither Checked nor
                // Unchecked, the replay below re-enables Insert, Modify and Delete for this row
                // when editing is allowed.
                if (rightId == 0)//Address Book
                {
                    TriStateCheckBox tempControl = (TriStateCheckBox)gr.FindControl("tchPerRead");
                    if (tempControl != null)
                    {
                        tempControl.Enabled = false;
                        tempControl.Value = TriStateCheckBox.CheckState.Grayed;
                    }
                }
                // The Read rule is replayed only in edit mode, so in ReadOnly mode every box keeps
                // the disabled state set above. Outside Accounting, a non-Grayed Read overwrites
                // Insert, Modify and Delete with its own value. For example, a loaded Notes row
                // with Read Grant and Delete Deny ends with Delete Checked and disabled.
                if (this.gdvPermission.Enabled)
                {
                    // trigger events
                    OnPermRead_ValueChanged((RightCodePermissions)rightId,
                        (TriStateCheckBox)gr.FindControl("tchPerRead"),
                        (TriStateCheckBox)gr.FindControl("tchPerInsert"),
                        (TriStateCheckBox)gr.FindControl("tchPerModify"),
                        (TriStateCheckBox)gr.FindControl("tchPerDelete"));
                }
            }

        }

        // The single-flag grids need only the Enabled copy, since they have no rules that tie one
        // flag to another.
        foreach (GridViewRow gr in gdvPrivilege.Rows)
        {
            ((TriStateCheckBox)gr.FindControl("tchPriAccess")).Enabled = this.gdvPrivilege.Enabled;
        }

        foreach (GridViewRow gr in gdvUserRole.Rows)
        {
            ((TriStateCheckBox)gr.FindControl("tchRolAccess")).Enabled = this.gdvUserRole.Enabled;
        }

        foreach (GridViewRow gr in gdvPrinting.Rows)
        {
            ((TriStateCheckBox)gr.FindControl("tchPrnAccess")).Enabled = this.gdvPrinting.Enabled;
        }
    }

    //Sets description field for each row in the gridview
    private void SetTblRowNames()
    {
        // Names are assigned by row position, so these indexes assume the constructor's order and
        // that no row has been removed yet. If a row were deleted first, the later indexes would
        // point at the wrong rights, and the last index would run past the end of the table.
        m_PerTbl.Rows[0]["Name"] = m_StrResMgr.GetString(-1, "GEN_ACCESSRIGHT_AB");
        m_PerTbl.Rows[1]["Name"] = m_StrResMgr.GetString(-1, "GEN_ACCESSRIGHT_UDF");
        m_PerTbl.Rows[2]["Name"] = m_StrResMgr.GetString(-1, "GEN_ACCESSRIGHT_UDF_SETUP");
        m_PerTbl.Rows[3]["Name"] = m_StrResMgr.GetString(-1, "GEN_ACCESSRIGHT_NOTE");
        m_PerTbl.Rows[4]["Name"] = m_StrResMgr.GetString(-1, "GEN_ACCESSRIGHT_DOC");
        m_PerTbl.Rows[5]["Name"] = m_StrResMgr.GetString(-1, "GEN_ACCESSRIGHT_MAIL_ADDR");
        m_PerTbl.Rows[6]["Name"] = m_StrResMgr.GetString(-1, "GEN_ACCESSRIGHT_CO_LIB");
        m_PerTbl.Rows[7]["Name"] = m_StrResMgr.GetString(-1, "GEN_ACCESSRIGHT_ORDREDESK");
        m_PerTbl.Rows[8]["Name"] = m_StrResMgr.GetString(-1, "GEN_ACCESSRIGHT_OPP");
        m_PerTbl.Rows[9]["Name"] = m_StrResMgr.GetString(-1, "GEN_ACCESSRIGHT_STGY_LIB");
        m_PerTbl.Rows[10]["Name"] = m_StrResMgr.GetString(-1, "GEN_ACCESSRIGHT_CAMP");
        m_PerTbl.Rows[11]["Name"] = m_StrResMgr.GetString(-1, "GEN_ACCESSRIGHT_CS");
        m_PerTbl.Rows[12]["Name"] = m_StrResMgr.GetString(-1, "GEN_ACCESSRIGHT_KB");
        m_PerTbl.Rows[13]["Name"] = m_StrResMgr.GetString(-1, "GEN_ACCESSRIGHT_USER_GRP_SETUP");
        m_PerTbl.Rows[14]["Name"] = m_StrResMgr.GetString(-1, "GEN_ACCESSRIGHT_ACCOUNTING");
        m_PerTbl.Rows[15]["Name"] = m_StrResMgr.GetString(-1, "GEN_ACCESSRIGHT_ACTION_PLAN_LIB");
        m_PerTbl.Rows[16]["Name"] = m_StrResMgr.GetString(-1, "GEN_ACCESSRIGHT_QUOTA");
        m_PerTbl.Rows[17]["Name"] = m_StrResMgr.GetString(-1, "GEN_ACCESSRIGHT_DASHBOARD");
       
        m_PriTbl.Rows[0]["Name"] = m_StrResMgr.GetString(-1, "GEN_ACCESSRIGHT_ALLOW_GLOBAL_EDIT");
        m_PriTbl.Rows[1]["Name"] = m_StrResMgr.GetString(-1, "GEN_ACCESSRIGHT_ALLOW_PUBLIC_ENTRY");
        m_PriTbl.Rows[2]["Name"] = m_StrResMgr.GetString(-1, "GEN_ACCESSRIGHT_ALLOW_PRIV_ENTRY");
        m_PriTbl.Rows[3]["Name"] = m_StrResMgr.GetString(-1, "GEN_ACCESSRIGHT_ALLOW_TRANSFER");
        m_PriTbl.Rows[4]["Name"] = m_StrResMgr.GetString(-1, "GEN_ACCESSRIGHT_ALLOW_IMPORT");
        m_PriTbl.Rows[5]["Name"] = m_StrResMgr.GetString(-1, "GEN_ACCESSRIGHT_ALLOW_EXPORT");
        m_PriTbl.Rows[6]["Name"] = m_StrResMgr.GetString(-1, "GEN_ACCESSRIGHT_ALLOW_SYNC");
        m_PriTbl.Rows[7]["Name"] = m_StrResMgr.GetString(-1, "GEN_ACCESSRIGHT_MODIFY_SYS_TBL");
        m_PriTbl.Rows[8]["Name"] = m_StrResMgr.GetString(-1, "GEN_ACCESSRIGHT_MODIFY_NOTE_PROP");
        m_PriTbl.Rows[9]["Name"] = m_StrResMgr.GetString(-1, "GEN_ACCESSRIGHT_MODIFY_DISTRIBUTION_FLD");
        m_PriTbl.Rows[10]["Name"] = m_StrResMgr.GetString(-1, "GEN_ACCESSRIGHT_MODIFY_OTHER_NOTE");
        m_PriTbl.Rows[11]["Name"] = m_StrResMgr.GetString(-1, "GEN_ACCESSRIGHT_MODIFY_OTHER_PRIV_ENTRY");
        m_PriTbl.Rows[12]["Name"] = m_StrResMgr.GetString(-1, "GEN_ACCESSRIGHT_MODIFY_OTHER_GEN_INFO");
        m_PriTbl.Rows[13]["Name"] = m_StrResMgr.GetString(-1, "GEN_ACCESSRIGHT_ALLOW_MANAGE_CURRENCY");

        m_RolTbl.Rows[0]["Name"] = m_StrResMgr.GetString(-1, "GEN_ACCESSRIGHT_ADMIN");
        m_RolTbl.Rows[1]["Name"] = m_StrResMgr.GetString(-1, "GEN_ACCESSRIGHT_CS_MANAGER");
        m_RolTbl.Rows[2]["Name"] = m_StrResMgr.GetString(-1, "GEN_ACCESSRIGHT_CS_REPRESENTATIVE");
        m_RolTbl.Rows[3]["Name"] = m_StrResMgr.GetString(-1, "GEN_ACCESSRIGHT_KB_APPROVER");
        m_RolTbl.Rows[4]["Name"] = m_StrResMgr.GetString(-1, "GEN_ACCESSRGHT_SALES_MGR");
        m_RolTbl.Rows[5]["Name"] = m_StrResMgr.GetString(-1, "GEN_ACCESSRIGHT_SALES_REPRESENTATIVE");

        m_PrnTbl.Rows[0]["Name"] = m_StrResMgr.GetString(-1, "GEN_ACCESSRIGHT_PRINTER");
        m_PrnTbl.Rows[1]["Name"] = m_StrResMgr.GetString(-1, "GEN_ACCESSRIGHT_FILE_RTF");
        m_PrnTbl.Rows[2]["Name"] = m_StrResMgr.GetString(-1, "GEN_ACCESSRIGHT_FILE_PDF");
        m_PrnTbl.Rows[3]["Name"] = m_StrResMgr.GetString(-1, "GEN_ACCESSRIGHT_EMAIL");
        m_PrnTbl.Rows[4]["Name"] = m_StrResMgr.GetString(-1, "GEN_ACCESSRIGHT_HTML");
        m_PrnTbl.Rows[5]["Name"] = m_StrResMgr.GetString(-1, "GEN_ACCESSRIGHT_PREVIEW");
        m_PrnTbl.Rows[6]["Name"] = m_StrResMgr.GetString(-1, "GEN_ACCESSRIGHT_CUSTOM_REPORT");
    }

    // Binds data to control
    private void BindData()
    {
        // Fills names and headers, binds the four grids in turn, and reapplies enablement last.
        // The enablement step must follow DataBind because binding recreates the rows whose
        // checkboxes it sets.
        SetTblRowNames();
        // Only the permission grid gets localized column headers: indexes 0 to 4 cover Name and
        // the four flags.
        gdvPermission.Columns[0].HeaderText = m_StrResMgr.GetString(-1, "GEN_COL_HEADER_NAME");
        gdvPermission.Columns[1].HeaderText = m_StrResMgr.GetString(-1, "GEN_COL_HEADER_READ");
        gdvPermission.Columns[2].HeaderText = m_StrResMgr.GetString(-1, "GEN_COL_HEADER_INSERT");
        gdvPermission.Columns[3].HeaderText = m_StrResMgr.GetString(-1, "GEN_COL_HEADER_MODIFY");
        gdvPermission.Columns[4].HeaderText = m_StrResMgr.GetString(-1, "GEN_COL_HEADER_DELETE");
        
        
        gdvPermission.DataSource = m_PerTbl;
        gdvPermission.DataBind();

        gdvPrivilege.DataSource = m_PriTbl;
        gdvPrivilege.DataBind();

        gdvUserRole.DataSource = m_RolTbl;
        gdvUserRole.DataBind();

        gdvPrinting.DataSource = m_PrnTbl;
        gdvPrinting.DataBind();

        SetCtrlViewState();
    }

    /// <summary>
    /// Follows the same binding sequence as BindData(), but first drops rows for modules the
    /// current edition lacks. It leaves the permission grid's column headers as they are.
    /// </summary>
    private void BindData(bool kbAvailable)
    {
        // Names are set before any deletion. For example, removing KnowledgeBase at index 12 first
        // would shift Dashboard to index 16, and Rows[17] in SetTblRowNames would then fail.
        SetTblRowNames();
        try
        {
            // Without the knowledge base, both the KnowledgeBase permission and the
            // KnowledgeBaseApprover role are removed. Without quota management, the Quota
            // permission is removed.
            if (!Valraria.Portal.Shared.Editions.IsKnowledgeBaseAvailable())
            {
                for (int i = 0; i < m_PerTbl.Rows.Count; i++)
                {
                    if ((RightCodePermissions)m_PerTbl.Rows[i]["Id"] == RightCodePermissions.KnowledgeBase)
                    {
                        // Calling Delete on a row still in the Added state removes it from the
                        // collection at once, so the loop breaks instead of indexing a shrinking
                        // table. A single removal is enough because the Id key is unique.
                        m_PerTbl.Rows[i].Delete();
                        break;
                    }
                }
                for (int i = 0; i < m_RolTbl.Rows.Count; i++)
                {
                    if ((RightCodeUserRoles)m_RolTbl.Rows[i]["Id"] == RightCodeUserRoles.KnowledgeBaseApprover)
                    {
                        m_RolTbl.Rows[i].Delete();
                        break;
                    }
                }
            }
            if (!Valraria.Portal.Shared.Editions.IsQuotaManagementAvailable()) // Delete some data item in access rights control when corresponding modules is not available
            {
                for (int i = 0; i < m_PerTbl.Rows.Count; i++)
                {
                    if ((RightCodePermissions)m_PerTbl.Rows[i]["Id"] == RightCodePermissions.Quota)
                    {
                        m_PerTbl.Rows[i].Delete();
                        break;
                    }
                }
            }
        }
        catch (Exception)
        {
        }

        // The empty catch swallows any exception from the edition checks or deletions, so binding
        // goes ahead with whatever rows remain at that point.
        gdvPermission.DataSource = m_PerTbl;
        gdvPermission.DataBind();

        gdvPrivilege.DataSource = m_PriTbl;
        gdvPrivilege.DataBind();

        gdvUserRole.DataSource = m_RolTbl;
        gdvUserRole.DataBind();

        gdvPrinting.DataSource = m_PrnTbl;
        gdvPrinting.DataBind();

        SetCtrlViewState();
    }

    /// <summary>
    /// The caller supplies the four families already separated. Each Load call accepts null and
    /// skips it, leaving that table at its Checked defaults before the final bind.
    /// </summary>
    public void BindData(RightList permissionList, RightList privilegeList, RightList userRoleList, RightList printingList)
    {
        // load the data from list
        LoadSecurityPermissions(permissionList);
        LoadSecurityPrivileges(privilegeList);
        LoadSecurityUserRoles(userRoleList);
        LoadSecurityPrintings(printingList);

        // final bind to controls
        BindData();
    }

    /// <summary>
    /// Sorts a mixed list by exact runtime type. Subclasses of the four types and any other Right
    /// are ignored, so their rows keep the Checked default.
    /// </summary>
    public void BindData(RightList rightList)
    {
        // Pass the datatable to the control containing 4 types of data to be processed
        RightList permissionList = new RightList();
        RightList privilegeList = new RightList();
        RightList userRoleList = new RightList();
        RightList printingList = new RightList();

        foreach (Right right in rightList)
        {
            if (right.GetType() == typeof(SecurityPermissions))
            {
                permissionList.Add(right);
            }
            else if (right.GetType() == typeof(SecurityPrivilege))
            {
                privilegeList.Add(right);
            }
            else if (right.GetType() == typeof(SecurityRole))
            {
                userRoleList.Add(right);
            }
            else if (right.GetType() == typeof(SecurityPrinting))
            {
                printingList.Add(right);
            }
        }

        LoadSecurityPermissions(permissionList);
        LoadSecurityPrivileges(privilegeList);
        LoadSecurityUserRoles(userRoleList);
        LoadSecurityPrintings(printingList);

        BindData();
    }

    public void BindData(RightList rightList, bool kbAvailable)
    {
        // Delegates with an empty group list, whose zero Count skips the group override entirely.
        BindData(rightList,new RightList(), kbAvailable);
    }

    /// <summary>
    /// The group list is used only to check its public and private entry privileges. It never
    /// becomes a row in any grid.
    /// </summary>
    public void BindData(RightList rightList, RightList userRightModifyList, bool kbAvailable)
    {
        // Pass the datatable to the control containing 4 types of data to be processed
        RightList permissionList = new RightList();
        RightList privilegeList = new RightList();
        RightList userRoleList = new RightList();
        RightList printingList = new RightList();

        foreach (Right right in rightList)
        {
            if (right.GetType() == typeof(SecurityPermissions))
            {
                permissionList.Add(right);
            }
            else if (right.GetType() == typeof(SecurityPrivilege))
            {
                privilegeList.Add(right);
            }
            else if (right.GetType() == typeof(SecurityRole))
            {
                userRoleList.Add(right);
            }
            else if (right.GetType() == typeof(SecurityPrinting))
            {
                printingList.Add(right);
            }
        }

        // Check for user group's [public and private note entry] rights and set it to user rights.
        if (userRightModifyList.Count > 0)
        {
            // Both flags start true and turn false only on an explicit Deny, so a missing entry or
            // a non-Deny value leaves them true. Every element of userRightModifyList is cast to
            // SecurityPrivilege, and any other Right type there throws InvalidCastException.
            bool hasPrivilege1 = true, hasPrivilege2 = true;
            foreach (SecurityPrivilege privilege in userRightModifyList)
            {
                if (privilege.RightCode == RightCodePrivileges.AllowPublicEntries && privilege.Access == RightValues.Deny)
                {
                    hasPrivilege1 = false;
                }
                if (privilege.RightCode == RightCodePrivileges.AllowPrivateEntries && privilege.Access == RightValues.Deny)
                {
                    hasPrivilege2 = false;
                }
            }

            // The user's list changes only when the group denies both kinds of entry: public
            // becomes Grant and private becomes Default. LoadSecurityPrivileges then shows these
            // as Checked and Grayed. For example, a group with public Deny and private Deny turns
            // a user's two Deny rows into Checked and Grayed. A group that denies only one kind
            // changes nothing.
            if (hasPrivilege1 == false && hasPrivilege2 == false)
            {
                foreach (SecurityPrivilege privilege in privilegeList)
                {
                    if (privilege.RightCode == RightCodePrivileges.AllowPublicEntries)
                    {
                        privilege.Access = RightValues.Grant;
                    }
                    if (privilege.RightCode == RightCodePrivileges.AllowPrivateEntries)
                    {
                        privilege.Access = RightValues.Default;
                    }
                }
            }
        }

        LoadSecurityPermissions(permissionList);
        LoadSecurityPrivileges(privilegeList);
        LoadSecurityUserRoles(userRoleList);
        LoadSecurityPrintings(printingList);

        // Binds through the edition-aware overload, so the affected rows are loaded first and only
        // then removed, and the column headers are not localized.
        BindData(kbAvailable);
    }
    #endregion

    #region Data Retrival Methods

    // Load content for the datanet into the control
    private void LoadSecurityPermissions(RightList permissionList)
    {
        // A null list is allowed and leaves the table as it was.
        if (permissionList == null)
        {
            return;
        }

        // The foreach casts each element to SecurityPermissions, so any other Right in this list
        // throws InvalidCastException.
        foreach (SecurityPermissions permission in permissionList)
        {
            // Find looks up the Id primary key. A right code with no row in the table is skipped
            // without error.
            DataRow dr = m_PerTbl.Rows.Find(permission.RightCode);
            if (dr != null)
            {
                // The mapping is Deny to Unchecked, Default to Grayed and Grant to Checked. A
                // value outside these three has no case, so the column keeps its previous value,
                // which is the Checked default for a fresh table.
                switch (permission.Read)
                {
                    case RightValues.Deny: dr["Read"] = TriStateCheckBox.CheckState.Unchecked; break;
                    case RightValues.Default: dr["Read"] = TriStateCheckBox.CheckState.Grayed; break;
                    case RightValues.Grant: dr["Read"] = TriStateCheckBox.CheckState.Checked; break;
                }

                switch (permission.Insert)
                {
                    case RightValues.Deny: dr["Insert"] = TriStateCheckBox.CheckState.Unchecked; break;
                    case RightValues.Default: dr["Insert"] = TriStateCheckBox.CheckState.Grayed; break;
                    case RightValues.Grant: dr["Insert"] = TriStateCheckBox.CheckState.Checked; break;
                }

                switch (permission.Modify)
                {
                    case RightValues.Deny: dr["Modify"] = TriStateCheckBox.CheckState.Unchecked; break;
                    case RightValues.Default: dr["Modify"] = TriStateCheckBox.CheckState.Grayed; break;
                    case RightValues.Grant: dr["Modify"] = TriStateCheckBox.CheckState.Checked; break;
                }
                switch (permission.Delete)
                {
                    case RightValues.Deny: dr["Delete"] = TriStateCheckBox.CheckState.Unchecked; break;
                    case RightValues.Default: dr["Delete"] = TriStateCheckBox.CheckState.Grayed; break;
                    case RightValues.Grant: dr["Delete"] = TriStateCheckBox.CheckState.Checked; break;
                }
            }
        }
    }

    // Load content for the datanet into the control
    private void LoadSecurityPrivileges(RightList privilegeList)
    {
        if (privilegeList == null)
        {
            return;
        }

        // The same cast and lookup rules apply as for permissions, but only the single Access
        // column is mapped.
        foreach (SecurityPrivilege privilege in privilegeList)
        {
            DataRow dr = m_PriTbl.Rows.Find(privilege.RightCode);
            if (dr != null)
            {
                switch (privilege.Access)
                {
                    case RightValues.Deny: dr["Access"] = TriStateCheckBox.CheckState.Unchecked; break;
                    case RightValues.Default: dr["Access"] = TriStateCheckBox.CheckState.Grayed; break;
                    case RightValues.Grant: dr["Access"] = TriStateCheckBox.CheckState.Checked; break;
                }
            }
        }
    }

    // Load content for the datanet into the control
    private void LoadSecurityUserRoles(RightList userRoleList)
    {
        if (userRoleList == null)
        {
            return;
        }

        foreach (SecurityRole userRole in userRoleList)
        {
            // Role rows follow the same three-value mapping. Unknown role codes are passed over by
            // the null check.
            DataRow dr = m_RolTbl.Rows.Find(userRole.RightCode);
            if (dr != null)
            {
                switch (userRole.Access)
                {
                    case RightValues.Deny: dr["Access"] = TriStateCheckBox.CheckState.Unchecked; break;
                    case RightValues.Default: dr["Access"] = TriStateCheckBox.CheckState.Grayed; break;
                    case RightValues.Grant: dr["Access"] = TriStateCheckBox.CheckState.Checked; break;
                }
            }
        }
    }

    // Load content for the datanet into the control
    private void LoadSecurityPrintings(RightList printingList)
    {
        if (printingList == null)
        {
            return;
        }

        foreach (SecurityPrinting printing in printingList)
        {
            // Printing rows use the same mapping. A null list or an unmatched code leaves the row
            // Checked.
            DataRow dr = m_PrnTbl.Rows.Find(printing.RightCode);
            if (dr != null)
            {
                switch (printing.Access)
                {
                    case RightValues.Deny: dr["Access"] = TriStateCheckBox.CheckState.Unchecked; break;
                    case RightValues.Default: dr["Access"] = TriStateCheckBox.CheckState.Grayed; break;
                    case RightValues.Grant: dr["Access"] = TriStateCheckBox.CheckState.Checked; break;
                }
            }
        }
    }

    // Get the flag informations from gridview
    public RightList GetSecurityPermissionList()
    {
        // Builds one SecurityPermissions per rendered row, so rows removed by the edition checks
        // produce no entry. The reverse mapping is Checked to Grant, Unchecked to Deny and Grayed
        // to Default, and any other state is treated as Deny.
        RightList rightList = new RightList();

        foreach (GridViewRow row in gdvPermission.Rows)
        {
            SecurityPermissions right = new SecurityPermissions();
            // The hidden id must hold a number. Convert.ToInt16 throws FormatException on empty or
            // non-numeric text.
            right.RightCode = (RightCodePermissions)Convert.ToInt16(((HiddenField)row.FindControl("hdfPerId")).Value);
            switch (((TriStateCheckBox)row.FindControl("tchPerRead")).Value)
            {
                case TriStateCheckBox.CheckState.Checked: right.Read = RightValues.Grant; break;
                case TriStateCheckBox.CheckState.Unchecked: right.Read = RightValues.Deny; break;
                case TriStateCheckBox.CheckState.Grayed: right.Read = RightValues.Default; break;
                default: right.Read = RightValues.Deny; break;
            }
            switch (((TriStateCheckBox)row.FindControl("tchPerInsert")).Value)
            {
                case TriStateCheckBox.CheckState.Checked: right.Insert = RightValues.Grant; break;
                case TriStateCheckBox.CheckState.Unchecked: right.Insert = RightValues.Deny; break;
                case TriStateCheckBox.CheckState.Grayed: right.Insert = RightValues.Default; break;
                default: right.Insert = RightValues.Deny; break;
            }
            switch (((TriStateCheckBox)row.FindControl("tchPerModify")).Value)
            {
                case TriStateCheckBox.CheckState.Checked: right.Modify = RightValues.Grant; break;
                case TriStateCheckBox.CheckState.Unchecked: right.Modify = RightValues.Deny; break;
                case TriStateCheckBox.CheckState.Grayed: right.Modify = RightValues.Default; break;
                default: right.Modify = RightValues.Deny; break;
            }
            switch (((TriStateCheckBox)row.FindControl("tchPerDelete")).Value)
            {
                case TriStateCheckBox.CheckState.Checked: right.Delete = RightValues.Grant; break;
                case TriStateCheckBox.CheckState.Unchecked: right.Delete = RightValues.Deny; break;
                case TriStateCheckBox.CheckState.Grayed: right.Delete = RightValues.Default; break;
                default: right.Delete = RightValues.Deny; break;
            }
            rightList.Add(right);
        }

        return rightList;
    }

    // Get the flag informations from gridview
    public RightList GetSecurityPrivilegeList()
    {
        // Reads the single Access box of each privilege row, using the same reverse mapping and
        // Deny fallback.
        RightList rightList = new RightList();

        foreach (GridViewRow row in gdvPrivilege.Rows)
        {
            SecurityPrivilege right = new SecurityPrivilege();
            right.RightCode = ((RightCodePrivileges)Convert.ToInt16(((HiddenField)row.FindControl("hdfPriId")).Value));
            switch (((TriStateCheckBox)row.FindControl("tchPriAccess")).Value)
            {
                case TriStateCheckBox.CheckState.Checked: right.Access = RightValues.Grant; break;
                case TriStateCheckBox.CheckState.Unchecked: right.Access = RightValues.Deny; break;
                case TriStateCheckBox.CheckState.Grayed: right.Access = RightValues.Default; break;
                default: right.Access = RightValues.Deny; break;
            }
            rightList.Add(right);
        }

        return rightList;
    }

    // Get the flag informations from gridview
    public RightList GetSecurityUserRoleList()
    {
        // Produces one SecurityRole per bound role row, so without the knowledge base there is no
        // approver entry.
        RightList rightList = new RightList();

        foreach (GridViewRow row in gdvUserRole.Rows)
        {
            SecurityRole right = new SecurityRole();
            right.RightCode = (RightCodeUserRoles)Convert.ToInt16(((HiddenField)row.FindControl("hdfRolId")).Value);
            switch (((TriStateCheckBox)row.FindControl("tchRolAccess")).Value)
            {
                case TriStateCheckBox.CheckState.Checked: right.Access = RightValues.Grant; break;
                case TriStateCheckBox.CheckState.Unchecked: right.Access = RightValues.Deny; break;
                case TriStateCheckBox.CheckState.Grayed: right.Access = RightValues.Default; break;
                default: right.Access = RightValues.Deny; break;
            }
            rightList.Add(right);
        }

        return rightList;
    }

    public RightList GetSecurityPrintingList()
    {
        RightList rightList = new RightList();

        // Produces one SecurityPrinting per printing row, with the same mapping as the other
        // single-flag grids.
        foreach (GridViewRow row in gdvPrinting.Rows)
        {
            SecurityPrinting right = new SecurityPrinting();
            right.RightCode = (RightCodePrintings)Convert.ToInt16(((HiddenField)row.FindControl("hdfPrnId")).Value);
            switch (((TriStateCheckBox)row.FindControl("tchPrnAccess")).Value)
            {
                case TriStateCheckBox.CheckState.Checked: right.Access = RightValues.Grant; break;
                case TriStateCheckBox.CheckState.Unchecked: right.Access = RightValues.Deny; break;
                case TriStateCheckBox.CheckState.Grayed: right.Access = RightValues.Default; break;
                default: right.Access = RightValues.Deny; break;
            }
            rightList.Add(right);
        }

        return rightList;
    }

    public RightList GetSecurityRightList()
    {
        // Joins the four lists in the order permissions, privileges, roles, printings. The result
        // can be passed back to BindData(RightList), which separates the entries by type again.
        RightList rightList = new RightList();

        foreach (Right right in GetSecurityPermissionList())
        {
            rightList.Add(right);
        }

        foreach (Right right in GetSecurityPrivilegeList())
        {
            rightList.Add(right);
        }

        foreach (Right right in GetSecurityUserRoleList())
        {
            rightList.Add(right);
        }

        foreach (Right right in GetSecurityPrintingList())
        {
            rightList.Add(right);
        }

        return rightList;
    }
    #endregion
}
