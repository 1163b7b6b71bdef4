/*
 * A paged admin dialog that lists the links of one group, held in table 1 of the shared QInfo
 * dataset, and deletes the ones the user has checked. OnInit takes the string resource manager
 * from session and wires the event handlers. Page_Load checks the admin login and reads the action
 * and mode, from the query string on the first request or from hidden fields on postback. When
 * asked, it deletes the checked rows and saves, then rebuilds a display table and binds it.
 * ItemDataBound copies a cell's text into each row's chkLabel, which a later delete postback reads
 * back as the LinkID.
 */
namespace Valraria.External.AdminDialogs
{
using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.Profile;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Valraria.Data;
using Valraria.External;

public class QInfoList : System.Web.UI.Page, IRequiresSessionState
{
	protected System.Web.UI.HtmlControls.HtmlInputHidden cMode;
	protected System.Web.UI.HtmlControls.HtmlInputHidden eDoAction;
	protected System.Web.UI.WebControls.DataGrid DataGrid1;
	protected System.Web.UI.HtmlControls.HtmlForm ifrmLinks;
	private System.Data.DataView dvView;
	/// <summary>
	/// Kept in view state, so the page index belongs to each user's own page across postbacks.
	/// </summary>
	private int CurrPageIndex
	{
		// Returns 0 until a value is stored, so the first request starts on page zero.
		get { object o = ViewState["CurrPageIndex"]; return o == null ? 0 : (int)o; }
		set { ViewState["CurrPageIndex"] = value; }
	}
    private string sAction;
    private string sMode;
    private Valraria.Administrator.StrResourceMgr m_StrMgr;
	protected DefaultProfile    Profile { get { return (DefaultProfile)Context.Profile; }}
	protected ASP.global_asax   ApplicationInstance { get { return (ASP.global_asax)Context.ApplicationInstance; }}

    protected void Page_Load(object sender, System.EventArgs e)
    {
        ExternalSessionManagement.CheckAdminLogin(this,"../../PopupTimeOut.aspx");
        ExternalSessionManagement.SetupDialogKeypressEvents(this,"");

        DataGrid1.Columns[1].HeaderText = m_StrMgr.GetString(-1,"GEN_KB_COL_TITLE");
        DataGrid1.Columns[2].HeaderText = m_StrMgr.GetString(-1,"GEN_ABOOK_UDF_FLD");

        // On postback the action and mode come from hidden fields, and the saved page index is
        // restored. The first request takes the action and mode from the query string instead and
        // seeds view state from the grid's default index.
        if (IsPostBack)
        {
            sAction = eDoAction.Value.ToString();
            sMode = cMode.Value.ToString();
            DataGrid1.CurrentPageIndex = CurrPageIndex;
        }
        else
        {
            CurrPageIndex = DataGrid1.CurrentPageIndex;
            sAction = Request.QueryString["action"].ToString();
            sMode = Request.QueryString["mode"].ToString();
        }
        
        // Deletion runs only for the delLink action in View mode, and before the display table is
        // rebuilt, so the grid bound below no longer shows the removed links.
        if (sAction == "delLink" && sMode == "View")
        {
            for(int count=0; DataGrid1.Items.Count > count; count++)
            {
                CheckBox checkbox = (CheckBox)DataGrid1.Items[count].FindControl("chkSelection");
                Label lblLinkID = (Label)DataGrid1.Items[count].FindControl("chkLabel");
                
                if (checkbox.Checked)
                {   
                    // The label text was filled by DataGrid1_ItemDataBound. If it matches no row,
                    // row[0] throws and the empty catch skips that item.
                    DataRow[] row = QInfo.ds.Tables[1].Select("LinkID=" + lblLinkID.Text.ToString());
                    try
                    {
                        row[0].Delete();
                    }
                    catch
                    {}
                }
            }
            // AcceptChanges runs once, after every checked item is handled and before Save, so the
            // deleted rows are removed from the shared table in one step.
            QInfo.ds.Tables[1].AcceptChanges();
            QInfo.oQInfoAcc.Save();
        }
        PrepareLinksDataGrid();

        BindGrid();
    }

    private void PrepareLinksDataGrid() 
    {
        System.Data.DataTable dt = new System.Data.DataTable("Links");
        try
        {
            System.Data.DataColumn[] columns = new DataColumn[]{ 
                                new DataColumn("DisplayText"),
                                new DataColumn("TypeID"),
                                new DataColumn("GroupID"), 
                                new DataColumn("LinkID"),
                                new DataColumn("Img") };
			dt.Columns.AddRange(columns);
			
            //We need to determine the Udf display names
            OptionAccess opt = ((AddressBookMaster)Session["maxAb"]).CreateOptionAccess(Session["loginString"].ToString());
            OptionList udfNames = opt.ReadUdfNames();

            string sUdfName;
            string sGroupName;
            for (int i=0;i<QInfo.ds.Tables[1].Rows.Count;i++)
            {   
                // Only show rows for editing the linked udf's
                if (Request.QueryString["groupid"].ToString() == QInfo.ds.Tables[1].Rows[i].ItemArray[0].ToString())
                {
                    sUdfName = GetUdfName(udfNames, Convert.ToInt32(QInfo.ds.Tables[1].Rows[i].ItemArray[3].ToString()));
                    // A 40-character UDF name becomes its first 30 characters plus "...", 33
                    // characters in all; group names are cut the same way at 15.
                    if (30 < sUdfName.Length)
                    {
                        sUdfName = sUdfName.Substring(0,30) + "...";
                    }

                    if (15 < QInfo.ds.Tables[1].Rows[i].ItemArray[2].ToString().Length)
                    {
                        sGroupName = QInfo.ds.Tables[1].Rows[i].ItemArray[2].ToString().Substring(0,15) + "...";
                    }
                    else
                    {
                        sGroupName = QInfo.ds.Tables[1].Rows[i].ItemArray[2].ToString();
                    }
                    
                    
                    // Values fill the columns in order, so DisplayText holds the group name and
                    // TypeID holds the UDF name. The Img markup passes the LinkID to
                    // setParentHidenFields on click.
                    object[] data = new object[]{
                                    HttpUtility.HtmlEncode(sGroupName), 
                                    HttpUtility.HtmlEncode(sUdfName),
                                    QInfo.ds.Tables[1].Rows[i].ItemArray[0].ToString(),
                                    QInfo.ds.Tables[1].Rows[i].ItemArray[1].ToString(),
                                    "<img src=\"../Images/AdminDialogs/btnEdit_small.gif\" onclick=setParentHidenFields('Edit','editLink'," + QInfo.ds.Tables[1].Rows[i].ItemArray[1].ToString() + ") style=\"cursor:pointer;\">"
                                    };
                    
                    dt.Rows.Add(data);
                }
            } 
            
            // dvView is a field of this page instance, so on each request it is null here and
            // wraps the table just built.
            if (dvView == null)
            {
                dvView = new System.Data.DataView(dt);
            }
        }
        catch (System.Exception ex)
        {
            SessionVars.Alert(this,ex.ToString());
        }		
    }

    private string GetUdfName(OptionList list,int iTypeId)
    {
        // Returned when no option's FieldValue equals the type id. A non-numeric FieldValue makes
        // Convert.ToInt32 throw into the caller's catch.
        string sUdfName = "*Visibility-Restricted*";
        foreach(Option opt in list)
        {
            if (iTypeId == Convert.ToInt32(opt.FieldValue))
            {
                sUdfName = opt.DisplayValue;
                break;
            }
        }

        return sUdfName;
    }
            
    private void BindGrid()
    {
        // If dvView is null because PrepareLinksDataGrid failed, the resulting exception is
        // swallowed and the grid stays unbound.
        try
        {
            DataGrid1.DataSource = dvView.Table;
            //Adjust the current index so that it does not point past the last page
            int iPageNum = Convert.ToInt32(Math.Floor(Convert.ToDouble(dvView.Table.Rows.Count-1) / Convert.ToDouble(DataGrid1.PageSize)));
            // With no rows the result is floor(-1 / PageSize) = -1, and the current index is left
            // as it is.
            if (iPageNum >= 0)
            {
                if (iPageNum < DataGrid1.CurrentPageIndex)
                {
                    DataGrid1.CurrentPageIndex = iPageNum;
                }
            }
            
            DataGrid1.Columns[3].Visible = false;
            DataGrid1.DataBind();
        }
        catch
        {}
    }

	#region Web Form Designer generated code
	/// <summary>
	/// m_StrMgr is read from session here because Page_Load uses it for the column headers. The
	/// grid handlers are attached after base.OnInit.
	/// </summary>
	override protected void OnInit(EventArgs e)
	{
        // Strings
        m_StrMgr = (Valraria.Administrator.StrResourceMgr)Session["StringResourceManager"];
        
		//
		// CODEGEN: This call is required by the ASP.NET Web Form Designer.
		//
		InitializeComponent();
		base.OnInit(e);
        this.Load += new System.EventHandler(this.Page_Load);
        DataGrid1.ItemDataBound += new DataGridItemEventHandler(DataGrid1_ItemDataBound);
        DataGrid1.PageIndexChanged += new DataGridPageChangedEventHandler(DataGrid1_PageIndexChanged);
	}
	
	/// <summary>
	///		Required method for Designer support - do not modify
	///		the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{    

	}
	#endregion

    private void DataGrid1_ItemDataBound(object sender, DataGridItemEventArgs e)
    {
        
        // Only data rows are handled; header, separator and footer rows are skipped.
        if ((e.Item.ItemType != ListItemType.Header) &&
            (e.Item.ItemType != ListItemType.Separator) &&
            (e.Item.ItemType != ListItemType.Footer))
        {
            
            // The text of cell 4 becomes the label text, which the delete loop later filters on as
            // LinkID.
            string sValue = ((System.Web.UI.WebControls.TableCell)e.Item.Controls[4]).Text;

            int iCurrentPageIndex = DataGrid1.CurrentPageIndex;
            // Gives an index across all pages: page index 2 with PageSize 10 and item 3 yields the
            // row ID LinkRow23.
            int iRecordCounter = iCurrentPageIndex * DataGrid1.PageSize + e.Item.ItemIndex;
            
            TableRow oRow = e.Item;
            oRow.Attributes.Add("ID","LinkRow" + iRecordCounter);

            Label chkLabel = (Label)e.Item.FindControl("chkLabel");           
            chkLabel.Text = sValue;
        }
    }

    private void DataGrid1_PageIndexChanged(Object source,DataGridPageChangedEventArgs e)
    { 
        // Stored in view state so that the next postback restores this page before the delete loop
        // reads the items. The grid is rebound because Page_Load already bound the old page.
        CurrPageIndex = e.NewPageIndex;
        DataGrid1.CurrentPageIndex = CurrPageIndex;
        BindGrid();
    }    

    }
}
