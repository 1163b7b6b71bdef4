/*
 * Renders a grid of users with their in/out pegboard status, remark and current appointment
 * details inside an iframe page. Page_Load reads session state and the "soo" query flag on every
 * request but builds the grid itself only on first load. Later postbacks rebuild it through a
 * header sort click or the hidden image-button submit. ShowPegBoard reads the users, updates the
 * list with current appointments, fills a DataTable whose column names come from the string
 * resource manager, and binds a sorted DataView. The hidden SortExpression field carries the sort
 * across postbacks, and the item-bound handler uses it to bold the matching header cell.
 */
namespace Valraria.Employee.Dialogs.WAbout 
{
	using System;
	using System.Data;
	using System.Drawing;
	using System.Web;
	using System.Web.Profile;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	using Valraria.Administrator;
	using Valraria.Data;

	public class WhereaboutsIFrame : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
	{
		protected DefaultProfile Profile 
		{
			get 
			{
				return (DefaultProfile) Context.Profile;
			}
		}

		protected ASP.global_asax ApplicationInstance 
		{
			get 
			{
				return (ASP.global_asax) Context.ApplicationInstance;
			}
		}


		protected HtmlInputHidden currentKey;
		protected HtmlInputHidden SelectedRowIndex;
		protected HtmlInputHidden SortExpression;
		protected System.Web.UI.WebControls.DataGrid userGrid;
		protected System.Web.UI.WebControls.ImageButton HiddenSubmit;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		private StrResourceMgr m_StrResMgr;
		private AddressBookMaster m_maxAb;
		private string LoginString;
		/// <summary>
		/// Reset on each request and incremented per data row, so rows get the IDs PrevRow0,
		/// PrevRow1 and so on.
		/// </summary>
		private int RowIndex;
		private bool OutOnly;
		/// <summary>
		/// Set by ShowPegBoard before DataBind, so it is available when userGrid_ItemDataBound
		/// reads the column captions during binding.
		/// </summary>
		private DataView dvView;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			RowIndex = 0;
			// Throws UnauthorizedAccessException if the session holds no "maxAb" entry.
			LoadSettings();
			// On postbacks the grid is rebuilt only by the sort or hidden-submit handlers.
			if(!IsPostBack)
				ShowPegBoard();		
		}

		private void LoadSettings() 
		{
			LoginString = Valraria.Employee.UserAccess.CheckLogin(this);						
			if(Session["maxAb"] != null)
			{
				m_maxAb = (AddressBookMaster) Session["maxAb"];
				Images.SetPortalFolderName(Session["PortalRootName"].ToString());	

				string onlyout = Request.QueryString["soo"];
				// Only the exact value "1" turns on the out-only filter, and a missing or
				// different value shows every user.
				OutOnly = (onlyout == "1");
			}
			else		
				throw new UnauthorizedAccessException();

		}

		private void AddTableColHeaders(DataTable t1)
		{
			// Shared across all columns, so each renamed duplicate gets its own suffix, e.g. a
			// second "Name" header becomes "Name_DuplicateHeaderName_1".
			int duplicateCount = 0;

			DataColumn[] columns = new DataColumn[] {
														new DataColumn(m_StrResMgr.GetString(-1,"GEN_WABOUT_COL_STATUS")),
														new DataColumn(m_StrResMgr.GetString(-1,"GEN_WABOUT_COL_USER")),
														new DataColumn(m_StrResMgr.GetString(-1,"GEN_WABOUT_COL_REMARK")),
														new DataColumn(m_StrResMgr.GetString(-1,"GEN_WABOUT_COL_NAME")),
														new DataColumn(m_StrResMgr.GetString(-1,"GEN_WABOUT_COL_AB_ENTRY")),
														new DataColumn("HiddenKey")
													};

			foreach (DataColumn dc in columns)
			{
				try
				{
					t1.Columns.Add(dc);
				}
				catch (DuplicateNameException)
				{
					duplicateCount++;
					dc.ColumnName = dc.ColumnName + "_DuplicateHeaderName_" + duplicateCount;
					t1.Columns.Add(dc);
					SessionVars.Alert(this, m_StrResMgr.GetString(-1, "MSG_DUPLICATE_COL_HEADER_TEXT"));
				}
			}
		}
		
		private void ShowPegBoard()
		{					
			UserAccess m_myUserDAL = m_maxAb.CreateUserAccess(LoginString);
			UserList mylist = m_myUserDAL.ReadPegboardUsersList();
			m_myUserDAL.UpdatePegboardWithCurrentAppointments(ref mylist);			

			DataTable mytable = new DataTable("Users");
			AddTableColHeaders(mytable);			
			
			foreach(User usr in mylist)
			{
				// Defaults to In, so an override value matching no case keeps In with the
				// OutDescription remark.
				String peg = m_StrResMgr.GetString(-1,"GEN_PegboardInStatus");
				String pegremarks = usr.Pegboard.OutDescription.Value;

				switch(usr.Pegboard.StatusOverride.Value)
				{
					case PegboardStatusOverride.Out:
						peg = m_StrResMgr.GetString(-1,"GEN_PegboardOutStatus");
						break;
					case PegboardStatusOverride.In:
						peg = m_StrResMgr.GetString(-1,"GEN_PegboardInStatus");
						break;
					// Auto status is Out exactly when the found current remarks are non-empty.
					case PegboardStatusOverride.Auto:
						pegremarks = usr.Pegboard.FoundCurrentRemarks.Value;
						if(pegremarks.CompareTo(string.Empty) != 0)
							peg = m_StrResMgr.GetString(-1,"GEN_PegboardOutStatus");
						else 
							peg = m_StrResMgr.GetString(-1,"GEN_PegboardInStatus");
						break;
				}


				// The remark is truncated before HTML encoding, e.g. a 50-character remark becomes
				// its first 42 characters plus "...", 45 in all.
				if(pegremarks.Length > 42)
					pegremarks = pegremarks.Substring(0,42) + "...";

				// The filter compares against the localized Out text, so it relies on the same
				// resource string used above.
				if(!OutOnly || peg == m_StrResMgr.GetString(-1,"GEN_PegboardOutStatus"))
					mytable.Rows.Add(new object[] {peg,Server.HtmlEncode(usr.DisplayName),Server.HtmlEncode(pegremarks),Server.HtmlEncode(usr.Pegboard.FoundCurrentName.Value),Server.HtmlEncode(usr.Pegboard.FoundCurrentAddressBookEntry.Value), Server.UrlEncode(usr.Key)});
			}
			
			dvView = new DataView(mytable);
			// With no sort yet, the grid sorts on column 1, the user column, whose Caption
			// defaults to its resource-derived name.
			if(SortExpression.Value == "")
				SortExpression.Value = mytable.Columns[1].Caption;
			
			dvView.Sort = SortExpression.Value;
			
			userGrid.DataSource = dvView;
			userGrid.DataBind();	
		}

		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			m_StrResMgr = (StrResourceMgr) Session["StringResourceManager"];
			// The resource manager must be loaded from session before Page_Load, because
			// ShowPegBoard and AddTableColHeaders use it.
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.userGrid.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.userGrid_ItemDataBound);
			this.userGrid.SortCommand += new System.Web.UI.WebControls.DataGridSortCommandEventHandler(this.userGrid_SortCommand);
			this.HiddenSubmit.Click += new System.Web.UI.ImageClickEventHandler(this.HiddenSubmit_Click);

		}

		private void userGrid_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			// Cell 5 holds the URL-encoded HiddenKey: its text goes to the client-side
			// showUserStatus call, and it is then hidden for every item type, header included.
			System.Web.UI.WebControls.TableCell cell = (TableCell)e.Item.Controls[5];
			System.Web.UI.WebControls.TableRow rw;
			if(e.Item.ItemType == System.Web.UI.WebControls.ListItemType.Item || e.Item.ItemType == System.Web.UI.WebControls.ListItemType.AlternatingItem)
			{
				rw = (TableRow) cell.Parent;	
				rw.Attributes.Add("ID","PrevRow" + RowIndex);
				rw.Attributes.Add("bgcolor","white");
				rw.Attributes.Add("onClick","return showUserStatus('" + cell.Text + "')");
				rw.Style.Add("Cursor", "Hand");
				RowIndex++;
			}

			// Strips the direction to leave the column name, e.g. "User DESC" becomes "USER" for
			// comparison with upper-cased captions.
			string strSortExpression = SortExpression.Value.Replace("ASC","").Replace("DESC","").Trim().ToUpper();
			cell.Visible = false;

			// Each bound item re-sets the bold state on row 0 of the grid's table, its header row,
			// so only the sorted column's header stays bold.
			for(int i = 0; i < dvView.Table.Columns.Count; i++)
			{
				cell = (TableCell)e.Item.Controls[i];
				if(dvView.Table.Columns[i].Caption.ToUpper().CompareTo(strSortExpression) == 0)
				{
					((System.Web.UI.WebControls.Table)cell.Parent.Parent).Rows[0].Cells[i].Font.Bold = true;
				}
				else
				{
					((System.Web.UI.WebControls.Table)cell.Parent.Parent).Rows[0].Cells[i].Font.Bold = false;
				}
			}
		}

		private void userGrid_SortCommand(object source, System.Web.UI.WebControls.DataGridSortCommandEventArgs e)
		{
			// Clicking the sorted column again toggles direction: "User" becomes "User DESC", then
			// "User ASC", then "User DESC"; another column starts with no direction.
			if(SortExpression.Value == e.SortExpression.ToString())
			{
				if(SortExpression.Value.EndsWith("ASC"))
				{					
					SortExpression.Value = SortExpression.Value.Replace("ASC","DESC");				
				}
				else if(SortExpression.Value.EndsWith("DESC"))
				{				
					SortExpression.Value = SortExpression.Value.Replace("DESC","ASC");				
				}
				else
				{
					SortExpression.Value += " DESC";
				}
			}
			else
			{			
				SortExpression.Value = e.SortExpression.ToString();
			}
			ShowPegBoard();
		}
				
		private void HiddenSubmit_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// Rebuilding the grid refreshes the statuses with the current sort.
			ShowPegBoard();			
		}		
	}
}
