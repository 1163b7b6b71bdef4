/*
 * Lists the links of one group from table 1 of the shared LinksAdmin.ds DataSet in a paged
 * DataGrid, and deletes the links the admin has checked. OnInit takes the string resource manager
 * from session and wires the event handlers. Page_Load checks the admin login, localizes the
 * headers and reads the action and mode. For delLink in View mode it deletes the checked rows and
 * calls LinksAdmin.oLinksAcc.Save(). It then rebuilds the group's rows and binds them.
 * ItemDataBound copies each row's link id into its label, which the next postback's delete loop
 * reads.
 */
namespace Valraria.External.AdminDialogs
{
    using Administrator;
    using System;
    using System.Data;
    using System.Web;
    using System.Web.Profile;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Collections.Generic;

    /// <summary>
    ///    Manages the Manage Links Dialog
    /// </summary>
    public class LinkList : System.Web.UI.Page, IRequiresSessionState
    {

        /// <summary>
        /// Hidden inputs that carry the mode and action on postback, since the query string is read
        /// only on the first request.
        /// </summary>
        protected HtmlInputHidden cMode;
        protected HtmlInputHidden eDoAction;
        protected System.Web.UI.WebControls.DataGrid DataGrid1;
        protected HtmlForm ifrmLinks;
        DataView dvView;
        string sAction;
        string sMode;
        /// <summary>
        /// Set in OnInit, so it is ready when Page_Load calls GetString; if the session holds no
        /// manager, those calls throw a NullReferenceException.
        /// </summary>
        private StrResourceMgr m_StrMgr;

        protected new DefaultProfile Profile
        {
            get
            {
                return (DefaultProfile)Context.Profile;
            }
        }

        protected new ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)Context.ApplicationInstance;
            }
        }


        /// <summary>
        ///     Page Load of ManageLinks
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Checks the admin login before any links data is read or changed.
            ExternalSessionManagement.CheckAdminLogin(this, "../../PopupTimeOut.aspx");
            ExternalSessionManagement.SetupDialogKeypressEvents(this, "");

            DataGrid1.Columns[1].HeaderText = m_StrMgr.GetString(-1, "GEN_KB_COL_TITLE");
            DataGrid1.Columns[2].HeaderText = m_StrMgr.GetString(-1, "GEN_TXT_URL");


            if (IsPostBack == true)
            {
                sAction = this.eDoAction.Value.ToString();
                sMode = this.cMode.Value.ToString();

                // On postback the page index is restored by the grid from its own view state.
            }
            else
            {
                // A missing action or mode key makes the indexer return null, so ToString throws
                // here.
                sAction = Request.QueryString["action"].ToString();				
                sMode = Request.QueryString["mode"].ToString();				
            }


            // The checkbox and label values come from grid items that the grid restores on
            // postback; the labels were filled by ItemDataBound on the previous render.
            if (sAction == "delLink" && sMode == "View")
            {
                for (int i = 0; i < DataGrid1.Items.Count; i++)
                {
                    CheckBox chkbox = (CheckBox)(DataGrid1.Items[i].FindControl("chkSelection"));
                    Label chkbox_id = (Label)(DataGrid1.Items[i].FindControl("chkLabel"));
                    if (chkbox.Checked == true)
                    {
                        DataRow [] myResult;
                        // If no row matches the label's id, myResult is empty, so myResult[0]
                        // throws and the empty catch skips that link.
                        myResult = LinksAdmin.ds.Tables[1].Select("LinkID=" + chkbox_id.Text.ToString());
                        try 
                        {
                            myResult[0].Delete();
                        }
                        catch
                        {}
                    }
                }
                // After Delete, AcceptChanges removes the deleted rows from the table before Save
                // is called.
                LinksAdmin.ds.Tables[1].AcceptChanges();
                LinksAdmin.oLinksAcc.Save();
            }

            // Rebuilds the rows after any deletion, so deleted links no longer appear in the grid.
            this.PrepareLinksDataGrid();
            this.BindGrid() ;

        }


        /// <summary>
        ///  Prepare links data grid
        /// </summary>
        private void PrepareLinksDataGrid()
        {

            DataTable myLinksDT = new DataTable();

            myLinksDT = new DataTable("Links");
            try 
            {
                // Column order must match objArray below. DisplayText gets source column 2 and URL
                // gets source column 3, both truncated. GroupID gets column 0, LinkID gets column
                // 1 and Img gets the edit-button markup.
                DataColumn[] cols = {new DataColumn("DisplayText"),
                                    new DataColumn("URL"),
                                    new DataColumn("GroupID"),
                                    new DataColumn("LinkID"),
                                    new DataColumn("Img")};

                myLinksDT.Columns.AddRange(cols);

                string myDisplayText;
                string myThirdColValue;
                for (int i = 0; i < LinksAdmin.ds.Tables[1].Rows.Count; i++)
                {
                    // Keeps only rows whose source column 0 equals the groupid query value; a
                    // missing groupid throws, and the catch below reports it.
                    if (Request.QueryString["groupid"].ToString() == LinksAdmin.ds.Tables[1].Rows[i].ItemArray[0].ToString() )
                    {
                        // A 40-character value becomes its first 30 characters plus "...", so 33
                        // characters; the other value is cut at 15 the same way.
                        if (LinksAdmin.ds.Tables[1].Rows[i].ItemArray[3].ToString().Length > 30)
                        {
                            myDisplayText = LinksAdmin.ds.Tables[1].Rows[i].ItemArray[3].ToString().Substring(0,30) + "...";
                        }
                        else 
                        {
                            myDisplayText = LinksAdmin.ds.Tables[1].Rows[i].ItemArray[3].ToString();
                        }

                        if (LinksAdmin.ds.Tables[1].Rows[i].ItemArray[2].ToString().Length > 15)
                        {
                            myThirdColValue = LinksAdmin.ds.Tables[1].Rows[i].ItemArray[2].ToString().Substring(0,15) + "...";
                        }
                        else 
                        {
                            myThirdColValue = LinksAdmin.ds.Tables[1].Rows[i].ItemArray[2].ToString();
                        }
                        
                        
                        // Truncation happens before HtmlEncode, so an encoded entity is never cut
                        // in half.
                        object[] objArray = new object[] {
                                    HttpUtility.HtmlEncode(myThirdColValue),
					                HttpUtility.HtmlEncode(myDisplayText),
                                    LinksAdmin.ds.Tables[1].Rows[i].ItemArray[0].ToString(), 
                                    LinksAdmin.ds.Tables[1].Rows[i].ItemArray[1].ToString(),
                                    "<img src=\"../Images/AdminDialogs/btnEdit_small.gif\" onclick=setParentHidenFields('Edit','editLink'," + LinksAdmin.ds.Tables[1].Rows[i].ItemArray[1].ToString() + ") style=\"cursor:pointer;\">"
                                    };
                        myLinksDT.Rows.Add(objArray);
                    }
                }
                if (dvView == null)
                    dvView = new System.Data.DataView(myLinksDT);
            }
            catch (Exception e)
            {
                // Any failure while building the table is shown to the user with the full
                // exception text.
                SessionVars.Alert(this, e.ToString());
            }
        }

        /// <summary>
        ///  Bind the data grid
        /// </summary>
        private void BindGrid()
        {
            // If building the rows failed, dvView stays null and the call below throws; the empty
            // catch then leaves the grid unbound.
            try
            {
                DataGrid1.DataSource = dvView.Table ;
                // Gives the last valid page index. With 25 rows and PageSize 10, floor(24/10) = 2,
                // so an index of 3 left over after deletions is clamped to 2. With 0 rows the
                // result is -1 and the index is left unchanged.
                int numRows = Convert.ToInt32(System.Math.Floor( Convert.ToDouble(dvView.Table.Rows.Count - 1) / Convert.ToDouble(DataGrid1.PageSize) ) );
                if (numRows >= 0 && numRows < DataGrid1.CurrentPageIndex)
                    DataGrid1.CurrentPageIndex = numRows;

				// Grid column 3 is still bound but is not rendered.
				DataGrid1.Columns[3].Visible = false;
                DataGrid1.DataBind();
            }
            catch {}
        }


        override protected void OnInit(EventArgs e)
        {
            // Read before base.OnInit, so the manager is available to every later page stage.
            m_StrMgr = (StrResourceMgr)Session["StringResourceManager"];

            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);

            // The handlers are attached during Init, before the Load event fires, so Page_Load
            // still runs for this request.
            this.Load += new System.EventHandler(this.Page_Load);
            this.DataGrid1.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.DataGrid1_ItemDataBound);
            this.DataGrid1.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.DataGrid1_PageIndexChanged);
        }
        
        /// <summary>
        ///		Required method for Designer support - do not modify
        ///		the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
        }



        private void DataGrid1_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
        {
            // Header, footer and separator rows have no data cells or chkLabel, so they are
            // skipped.
            switch(e.Item.ItemType ) 
            {
                case ListItemType.Header:
                    return ;

                case ListItemType.Footer:
                    return ;

                case ListItemType.Separator:
                    return ;

                default :
                    break;
            }

            // The fifth cell's text is taken as the link id and placed in chkLabel, which the
            // delete loop passes to Select.
            String linkId = ((TableCell)e.Item.Controls[4]).Text;

            int pageIndex = DataGrid1.CurrentPageIndex;
            // Numbers rows across pages: page 2, PageSize 10, item 3 gives LinkRow23.
            int rowNumber = ((pageIndex * DataGrid1.PageSize) + e.Item.ItemIndex);
            TableRow tr = e.Item;
            tr.Attributes.Add("ID", "LinkRow" + rowNumber);

            Label lbl = (Label)e.Item.FindControl("chkLabel");
            lbl.Text = linkId;
        }

        private void DataGrid1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
        {
            // Page_Load has already bound the grid with the old index; this rebinds it, and
            // BindGrid clamps the new index.
            DataGrid1.CurrentPageIndex = e.NewPageIndex;
            this.BindGrid();
        }
    }
}
