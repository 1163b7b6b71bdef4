/*
 * Builds a board showing whether each user is in or out, for display inside an iframe. Page_Load
 * takes the string resource manager and address book from session, and on the first request
 * ShowPegBoard works out each user's status and remarks, fills a DataTable and binds a sorted
 * DataView to the grid. The hidden SortExpression field keeps the sort across postbacks, and both
 * sort clicks and the hidden submit button rebuild the grid. ItemDataBound uses dvView and
 * RowIndex from the same request to make rows clickable and to bold the sorted header.
 */
namespace Valraria.External.Dialogs.WAbout {
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;

using System.Text;

using Valraria.Administrator;


public partial class WhereaboutsIFrame : System.Web.UI.Page
{
	protected System.Web.UI.HtmlControls.HtmlInputHidden currentKey;
	protected System.Web.UI.HtmlControls.HtmlInputHidden SelectedRowIndex;
	protected System.Web.UI.HtmlControls.HtmlInputHidden SortExpression;

	protected System.Web.UI.WebControls.DataGrid userGrid;
	protected System.Web.UI.WebControls.ImageButton HiddenSubmit;
	protected System.Web.UI.HtmlControls.HtmlForm Form1;

	Valraria.Data.AddressBookMaster m_maxAb;

	string LoginString;
	int RowIndex;
	bool OutOnly;
	DataView dvView;
	StrResourceMgr m_StrMgr;

	protected void Page_Load(object sender, System.EventArgs e)
	{
		m_StrMgr = (StrResourceMgr) Session["StringResourceManager"];
		// Reset on every request so that row IDs run PrevRow0, PrevRow1 and so on for each
		// binding.
		RowIndex = 0;

		LoadSettings();

		if (!IsPostBack)
			ShowPegBoard();
	}

	void LoadSettings()
	{
		LoginString = UserAccess.CheckLogin(this);
		// Without the address book in session the request fails with UnauthorizedAccessException
		// before any grid work.
		if (Session["maxAb"] != null )
		{
			m_maxAb = (Valraria.Data.AddressBookMaster) Session["maxAb"];
			Images.SetPortalFolderName(Session["PortalRootName"].ToString());
			// Passing soo=1 limits the board to users whose status comes out as Out.
			OutOnly = (Request.QueryString["soo"] == "1");
		}
		else
			throw new UnauthorizedAccessException();
	}

	void ShowPegBoard()
	{
		Valraria.Data.UserAccess user = m_maxAb.CreateUserAccess(LoginString);
		Valraria.Data.UserList users = user.ReadPegboardUsersList();
		user.UpdatePegboardWithCurrentAppointments(ref users);
		DataTable tblPegboard = new DataTable("Users");
		DataColumn[] arrColumns = new DataColumn[]
			{	new DataColumn("Status"), new DataColumn("User"),
				new DataColumn("Remarks"), new DataColumn("Name"),
				new DataColumn("Address Book Entry"),
				new DataColumn("HiddenKey")
			};
		tblPegboard.Columns.AddRange(arrColumns);

		string displayResult;
		string displayRemarks;
		foreach (Valraria.Data.User u in users)
		{
			// The In text is the default, so override values other than 0, 1 and 2 show In with
			// the OutDescription remarks.
			displayResult = m_StrMgr.GetString(-1, "GEN_PegboardInStatus");
			displayRemarks = u.Pegboard.OutDescription.Value;

			switch (u.Pegboard.StatusOverride.Value)
			{
				case 2 :
					displayResult = m_StrMgr.GetString(-1, "GEN_PegboardOutStatus");
					break;
				case 1 :
					displayResult = m_StrMgr.GetString(-1, "GEN_PegboardInStatus");
					break;
				// With no override, the found current remarks decide the status: any non-empty
				// remarks mean Out and empty remarks mean In.
				case 0 :
					displayRemarks = u.Pegboard.FoundCurrentRemarks.Value;
					displayResult = (displayRemarks.CompareTo(String.Empty) != 0) ?
						m_StrMgr.GetString(-1, "GEN_PegboardOutStatus") : m_StrMgr.GetString(-1, "GEN_PegboardInStatus");
					break;
			}

			// limit length of remarks
			if (displayRemarks.Length > 42)
				displayRemarks = displayRemarks.Substring(0,42) + "...";

			// The filter compares localized strings, so a row passes only when its status text
			// equals the Out text.
			if ( !OutOnly || displayResult == m_StrMgr.GetString(-1, "GEN_PegboardOutStatus") )
				tblPegboard.Rows.Add(new object[] {	displayResult,
					Server.HtmlEncode(u.DisplayName),
					Server.HtmlEncode(displayRemarks),
					Server.HtmlEncode(u.Pegboard.FoundCurrentName.Value),
					Server.HtmlEncode(u.Pegboard.FoundCurrentAddressBookEntry.Value),
                    Server.UrlEncode(u.Key)
					}
				);
		}

		dvView = new DataView(tblPegboard);

		// On the first bind, sorting defaults to the User column, since a DataColumn's caption
		// defaults to its name.
		if (SortExpression.Value == "")
			SortExpression.Value = arrColumns[1].Caption;
		dvView.Sort = SortExpression.Value;
		userGrid.DataSource = dvView;
		userGrid.DataBind();
	}

	#region Web Form Designer generated code
	override protected void OnInit(EventArgs e)
	{
		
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
	#endregion

	private void userGrid_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
	{
		// Cell 5 holds HiddenKey, the URL-encoded user key; it is hidden for every item, including
		// the header.
		TableCell tc = (TableCell) e.Item.Controls[5];

		if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem )
		{
			TableRow row = (TableRow) tc.Parent;
			row.Attributes.Add("ID","PrevRow" + RowIndex);
			row.Attributes.Add("bgcolor","white");
			// Clicking the row passes the URL-encoded key to the client-side showUserStatus
			// function.
			row.Attributes.Add("onclick",String.Format(@"return showUserStatus('{0}')",tc.Text));
			row.Style.Add("cursor","pointer");
			RowIndex++;
		}

		// Removes the direction so that, for example, "User DESC" becomes "USER" and matches the
		// uppercased caption; the header cell of that column (row 0 of the grid table) is then
		// bolded.
		string currentSortItem = SortExpression.Value.Replace("ASC","").Replace("DESC","").Trim().ToUpper();
		tc.Visible = false;
		for (int i = 0; i < dvView.Table.Columns.Count; i++)
		{
			tc = (TableCell) e.Item.Controls[i];
			if ( dvView.Table.Columns[i].Caption.ToUpper().CompareTo(currentSortItem) == 0 )
				((Table) tc.Parent.Parent).Rows[0].Cells[i].Font.Bold = true;
			else
				((Table) tc.Parent.Parent).Rows[0].Cells[i].Font.Bold = false;
		}
	}

	private void userGrid_SortCommand(object source, System.Web.UI.WebControls.DataGridSortCommandEventArgs e)
	{
		// Clicking the same column again alternates between its plain expression and the DESC
		// form: "User" becomes "User DESC", and the next click no longer matches "User", so the
		// value resets to "User".
		if (SortExpression.Value == e.SortExpression.ToString())
		{
			if (SortExpression.Value.EndsWith("ASC"))
				SortExpression.Value = SortExpression.Value.Replace("ASC","DESC");
			else if (SortExpression.Value.EndsWith("DESC"))
				SortExpression.Value = SortExpression.Value.Replace("DESC","ASC");
			else
				SortExpression.Value += " DESC";
		}
		else 
			SortExpression.Value = e.SortExpression.ToString();
		ShowPegBoard();
	}

	private void HiddenSubmit_Click(object sender, System.Web.UI.ImageClickEventArgs e)
	{
		// Rebinds the grid using the current sort.
		ShowPegBoard();
	}
}
}
