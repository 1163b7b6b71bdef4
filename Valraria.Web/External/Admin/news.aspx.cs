/*
 * An admin page that lists the news items for the current portal context in a paged, sortable
 * DataGrid and deletes the items the user has checked. Page_Load pulls the string resource manager
 * and the address book master from session and checks the admin login. It runs a pending delete
 * when the hidden ActionMode field says "Delete", then reads the items into a DataTable whose
 * column names are localized strings, wraps it in a DataView and binds. The hidden SortExpression
 * field carries the sort across postbacks. ItemDataBound hides the helper columns, makes each row
 * open the editor, and writes each item key into a "chkLabel" label, which the delete step reads
 * back.
 */
namespace Valraria.External.Admin
{
	using System;
	using System.Data;
	using System.Drawing;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Web.SessionState;
	using System.Web.Profile;
	using Administrator;
    using Valraria.Web.UI;
    using Valraria.Data;
	using System.Web.Util;
	
	/// <summary>
	/// Every handler depends on session values, so the page asks for session state.
	/// </summary>
	public class News : MaxPageExternal, System.Web.SessionState.IRequiresSessionState
	{
		/// <summary>
		/// Set to the portal name on each load.
		/// </summary>
		public string PageCaption = "";
				
		StrResourceMgr m_StrMgr;
        protected System.Web.UI.HtmlControls.HtmlInputHidden ActionMode;
        protected System.Web.UI.HtmlControls.HtmlInputHidden SortExpression;
		protected System.Web.UI.WebControls.Label Label1; 
        protected System.Web.UI.WebControls.DataGrid DataGrid1;
		protected System.Web.UI.WebControls.Button btnAddStory;
		protected System.Web.UI.WebControls.Button btnDelStory;
		protected System.Web.UI.WebControls.Button btnPurge;

		/// <summary>
		/// Rebuilt on every load, so the sort and paging handlers, which run after Page_Load, work
		/// on this request's data.
		/// </summary>
		private DataView dv;
        private Valraria.Data.NewsItemAccess oNewsAcc;

        /// <summary>
        /// Exposes the context profile as its typed class.
        /// </summary>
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

		protected void Page_Load(object sender, System.EventArgs e)
		{
			m_StrMgr = (StrResourceMgr) Session["StringResourceManager"];
			ExternalSessionManagement.CheckAdminLogin(this, "default.aspx");

			Label1.Text = m_StrMgr.GetString(-1, "GEN_TITLE_NEWSMGR"); 
			PageCaption = ExternalSessionManagement.GetPortalName(this);

            // Init
            AddressBookMaster oMaster = (AddressBookMaster) Session ["maxAb"];
            // The access object is bound to the session's login string and is shared by the list
            // read and the deletes.
            oNewsAcc = oMaster.CreateNewsItemAccess(Session["loginString"].ToString());
			
			// Deleting before the list is read means the grid shows the list after deletion.
			// DataGrid1.Items still holds the rows sent on the previous request, so their
			// checkboxes carry the user's choice.
			if (ActionMode.Value.CompareTo("Delete") == 0)
			{
				// Perform Deletion
				DeleteSelectedItems();
			}
            // Cleared so a later postback, such as a sort, does not repeat the delete.
            ActionMode.Value = "";
			
			// Prepare Search String
            string strSearch = MxSearchString.MakeEQ("UserContext", ExternalSessionManagement.GetPortalExtendedContext(this));
            NewsItemList newsList = oNewsAcc.ReadList(strSearch, 0);

			
			DataTable dtNews        = new DataTable("News");
			// Column order matters: ItemDataBound addresses cells by position, with cell i+1
			// holding column i, so cells 4 to 6 are the hidden number, sort-date and key columns.
			// The column names also serve as sort expressions.
			dtNews.Columns.AddRange(new DataColumn[]
            {
                new DataColumn(m_StrMgr.GetString(-1, "GEN_NewsColumnHeadline")), 
                new DataColumn(m_StrMgr.GetString(-1, "GEN_NewsColumnDate")), 
                new DataColumn(m_StrMgr.GetString(-1, "GEN_NewsColumnImportance")), 
                new DataColumn(m_StrMgr.GetString(-1, "GEN_NewsColumnImportanceNumber")), 
                new DataColumn(m_StrMgr.GetString(-1, "GEN_NewsColumnDateSort")), 
                new DataColumn("\u200B") // a blank header: Mono binds no column whose name is white space
            });
            foreach (NewsItem story in newsList)
			{
				object[] oCampRow = GetNewsItemRow(story);
				dtNews.Rows.Add(oCampRow);
			}
			
			// With no sort yet, the grid is newest first, as "<date sort column> DESC".
			if (SortExpression.Value == "")
				SortExpression.Value = m_StrMgr.GetString(-1, "GEN_NewsColumnDateSort") + " DESC";

			dv = new DataView(dtNews);
			BindGrid();

			btnAddStory.Text			= m_StrMgr.GetString(-1, "GEN_Add");
			btnDelStory.Text			= m_StrMgr.GetString(-1, "GEN_Delete");
			btnPurge.Text				= m_StrMgr.GetString(-1, "GEN_Purge");

			btnAddStory.Attributes.Add("onclick", "showNewsEditor('" + ExternalSessionManagement.GetFullPageUrl(this, "") + "','add',''); return true;");
			btnPurge.Attributes.Add("onclick", "showNewsPurge(); return true;");
			// The button posts back only if the client-side confirmation returns true.
			btnDelStory.Attributes.Add("onclick", "return deleteSelectedNewsItems(\"" + m_StrMgr.GetString(-1, "GEN_DELETE_NEWS_ITEM_CONFIRM") + "\");");
		}

		private object[] GetNewsItemRow(NewsItem story)
		{
			// The headline is HTML-encoded because the grid writes cell text into the page as is.
			string sHeadline = Server.HtmlEncode(story.Headline.Value);
			string sImportance = ExternalSessionManagement.GetHtmlStarValue(this, story.Importance.Value);
            // Empty star markup is shown as a localized "hidden" message.
            if(sImportance.Length == 0)
            {
                sImportance = m_StrMgr.GetString(-1, "MSG_NewsItemHidden");            
            }
			string dateFormat = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
			string sReleased;

			// The release date goes through a string to a DateTime and is shown in the current
			// culture's short date pattern.
			DateTime dt = DateTime.Parse(story.ReleaseDate.DateValue.ToString());
			sReleased = dt.ToString(dateFormat);

            // Values follow the column order above; the key is last, so it lands in cell 6.
            return new object[] { sHeadline, sReleased, sImportance, story.Importance.ToString(), story.ReleaseDate.DateValue.ToString(), story.Key};
		}

		private void DataGrid1_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			ListItemType type = e.Item.ItemType;

			if (type == ListItemType.Header)
			{
				((TableCell) e.Item.Controls[4]).Style.Add("display", "none");
				((TableCell) e.Item.Controls[5]).Style.Add("display", "none");
			}
			else if (type == ListItemType.Separator ||
                     type == ListItemType.Footer)
			{}
			else
			{
				// Format sort headers bold
				string bSort = SortExpression.Value.Replace("ASC", "").Replace("DESC", "").Trim().ToUpper();
				// The key is read from cell 6 before that cell is hidden.
				string key = ((TableCell) e.Item.Controls[6]).Text;

				// Format visible row
				e.Item.Controls[6].Visible = false;
				((TableCell) e.Item.Controls[6]).Style.Add("display", "none");
				((TableCell) e.Item.Controls[5]).Style.Add("display", "none");
				((TableCell) e.Item.Controls[4]).Style.Add("display", "none");						
				
				int pgIndex = DataGrid1.CurrentPageIndex;
				// Gives an index across all pages, e.g. page 2 with PageSize 10 and item 3 gives
				// 23, used in the row ID "DocRow23".
				int rowKey = pgIndex * DataGrid1.PageSize + e.Item.ItemIndex;

				// Init top level row
				TableRow currentRow = (e.Item);
				currentRow.Attributes.Add("ID", "DocRow" + rowKey);
				currentRow.Attributes.Add("bgcolor", "white");
				// The previous colour is kept in the client variable prevColor so onMouseOut can
				// restore it.
				currentRow.Attributes.Add("onMouseOver", "prevColor=this.style.backgroundColor;this.style.backgroundColor='" + Images.HighLightColor + "'; ");
				currentRow.Attributes.Add("onMouseOut", "this.style.backgroundColor=prevColor;");

				// Iterate through each cell in the row
                Trace.Write("Rowkey(" + rowKey + ") = " + key);
				// Loops over the six table columns: column i pairs with cell i+1, and each cell
				// opens the editor for this row's key.
				for (int i = 0; i < 6; i++)
				{
					// Mark original cell
					string _key = Server.UrlEncode(key.Replace("+", "SDpLuSs"));
					// Plus signs in the key are swapped for a marker before URL encoding, so they
					// do not reach the editor call as a literal "+".
					currentRow.Cells[i + 1].Attributes.Add("onClick", "showNewsEditor('" + ExternalSessionManagement.GetFullPageUrl(this, "") + "','edit','" + _key + "');");
					
					// In row 1 of the grid table, column i is made bold when its upper-cased
					// caption equals bSort, the sort with ASC/DESC removed. For example, "Date
					// DESC" gives "DATE". The importance and date columns are also bolded when the
					// sort uses their hidden number or sort-date columns.
					TableCell tableCell = (TableCell) e.Item.Controls[i];

					// Mark cell that matches the bSort column as bold
					((System.Web.UI.WebControls.Table) tableCell.Parent.Parent).Rows[1].Cells[i + 1].Font.Bold = dv.Table.Columns[i].Caption.ToUpper().CompareTo(bSort) == 0;

					// Case-specific correction for importance
					if (dv.Table.Columns[i].Caption.CompareTo(m_StrMgr.GetString(-1, "GEN_NewsColumnImportance")) == 0 &&
						bSort.ToUpper() == m_StrMgr.GetString(-1, "GEN_NewsColumnImportanceNumber").ToUpper())
					{
						((System.Web.UI.WebControls.Table) tableCell.Parent.Parent).Rows[1].Cells[i + 1].Font.Bold = true;
					}
					// Case-specific correction for date
					if (dv.Table.Columns[i].Caption.CompareTo(m_StrMgr.GetString(-1, "GEN_NewsColumnDate")) == 0 &&
						bSort.ToUpper() == m_StrMgr.GetString(-1, "GEN_NewsColumnDateSort").ToUpper())
					{
						((System.Web.UI.WebControls.Table) tableCell.Parent.Parent).Rows[1].Cells[i + 1].Font.Bold = true;
					}

					// Apply global cell formatting for rows
					tableCell.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
				}

				// Apply column widths
				((TableCell) e.Item.Controls[0]).Width = 0;
				((TableCell) e.Item.Controls[1]).Width = 320;
				((TableCell) e.Item.Controls[2]).Width = 80;
				((TableCell) e.Item.Controls[3]).Width = 80;
				
				// The hand cursor shows that the whole row can be clicked.
				currentRow.Style.Add("cursor", "pointer");
				
				// Mark key description (for finding rows in arrangement)
                Label lblKey = (Label) e.Item.FindControl("chkLabel");
				// Copied into chkLabel so DeleteSelectedItems can find the key on the next
				// postback.
				lblKey.Text = key;
			}
		}
	
		private void DataGrid1_SortCommand(object sender, System.Web.UI.WebControls.DataGridSortCommandEventArgs e)
		{
			string newSort = e.SortExpression.ToString();
			// Clicking a displayed column sorts by its hidden column, so importance sorts by
			// number and date by the sort-date text.
			if (newSort == m_StrMgr.GetString(-1, "GEN_NewsColumnImportance"))
				newSort = m_StrMgr.GetString(-1, "GEN_NewsColumnImportanceNumber");
			else
				if (newSort == m_StrMgr.GetString(-1, "GEN_NewsColumnDate"))
				newSort = m_StrMgr.GetString(-1, "GEN_NewsColumnDateSort");

			// A column sort starts ascending. Trace: "Date DESC" versus clicked "Headline" gives
			// "Headline"; a second click matches and gets " DESC"; a third no longer matches, so
			// it is "Headline" again.
			if (SortExpression.Value == newSort)
			{
				if (SortExpression.Value.EndsWith("ASC"))
					SortExpression.Value = SortExpression.Value.Replace("ASC", "DESC");
				else
					if (SortExpression.Value.EndsWith("DESC"))
					SortExpression.Value = SortExpression.Value.Replace("DESC", "ASC");
				else
					SortExpression.Value += " DESC";
			}
			else
				SortExpression.Value = newSort;

			dv.Sort = SortExpression.Value;
			BindGrid();
		}

		private void BindGrid()
		{
			dv.Sort = SortExpression.Value;

			DataGrid1.DataSource = dv;			
			// Verify correct page
			int lastPageIndex = Convert.ToInt32(Math.Floor((Convert.ToDouble(dv.Count - 1) / Convert.ToDouble(DataGrid1.PageSize))));
			if (0 <= lastPageIndex && lastPageIndex < DataGrid1.CurrentPageIndex)
				DataGrid1.CurrentPageIndex = lastPageIndex;
            
            DataGrid1.DataBind();
		}
		
		private void DeleteSelectedItems()
		{

            // Delete selected items in DataGrid
            try
            {
                for (int i = 0; i < DataGrid1.Items.Count; i++)
                {
                    CheckBox cb = (CheckBox)DataGrid1.Items[i].FindControl("chkSelection");
                    Label lbl = (Label) DataGrid1.Items[i].FindControl("chkLabel");

                    // If its checked, kill it
                    if (cb.Checked)
                    {
                        string key = lbl.Text;
                        // Re-reads by key so only items that still exist are deleted. Because the
                        // loop is inside the try, the first exception stops the remaining deletes
                        // and shows its message in an alert.
                        NewsItemList lstNews = oNewsAcc.ReadList(Search.KEY(key));
                        if (lstNews.Count > 0)
                        {
                            oNewsAcc.Delete(key);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
				SessionVars.Alert(this, "Exception while deleting entry(-ies): " + ex.Message);
            }
        }

		private void DataGrid1_Page(object sender, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			// Perform paging
			DataGrid1.CurrentPageIndex = e.NewPageIndex;
			// Rebinding uses the data built in this request's Page_Load.
			BindGrid();
		}
		
		private void btnBack_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Response.Redirect("AdminMain.aspx");			
		}

		private void DataGrid1_SelectedIndexChanged(object sender, System.EventArgs e)
		{}

		#region Web Form Designer generated code
		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// The grid handlers are attached before base.OnInit.
			DataGrid1.ItemDataBound += new DataGridItemEventHandler(DataGrid1_ItemDataBound);
			DataGrid1.SortCommand += new DataGridSortCommandEventHandler(DataGrid1_SortCommand);
			DataGrid1.PageIndexChanged += new DataGridPageChangedEventHandler(DataGrid1_Page);
			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
		}
		#endregion
	}
}
