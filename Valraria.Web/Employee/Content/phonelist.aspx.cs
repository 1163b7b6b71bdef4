/*
 * Builds a phone list of users for a grid. Each load checks the session login and reads a column
 * layout for the requested list type from Config/PhoneList.xml. It fills a table shaped by that
 * layout with the users the caller may see, then binds it to a sortable, paged grid. The layout
 * table named by the "type" query value is copied into DS as its only table, so DS.Tables[0] is
 * what the grid binds. The sort order is kept in a hidden input so it survives postbacks, and
 * header text and widths are set while the header row binds.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Resources;
using System.Text;
using Valraria;
using Valraria.Administrator;
using Valraria.Data;

namespace Valraria.Employee.Content
{
	public partial class PhoneList : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
		protected System.Web.UI.WebControls.DataGrid dgPhoneList;
		protected System.Web.UI.WebControls.Table Table1;
		/// <summary>
		/// Holds the current DataView sort string across postbacks; an empty value leaves rows in
		/// the order they were added.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden SortExpression;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		private Valraria.Administrator.StrResourceMgr m_StrResMgr;
		private System.Data.DataSet DS;
		private System.Data.DataSet plStructureDataset;
		private System.Data.DataView dv;
		private System.Data.DataTable plStructureTable;
		private string sListType;

		private void SetInterfaceStrings()
		{
			// OnInit calls this before Page_Load, so m_StrResMgr is ready for the catch block
			// below and for PrepareDataTable.
			m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
			pageTitle.InnerText = m_StrResMgr.GetString(-1, "GEN_PHONE_LIST_PAGE_TITLE");
		}

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Get the login ID and fetch the restrictions for the user
			string loginID="";
			
			try
			{
				// If the login check or reading PortalRootName throws, the page writes the expired
				// message and a script that resubmits the opener's form and closes this window,
				// then stops.
				loginID = UserAccess.CheckLogin(this);
				Images.SetPortalFolderName(Session["PortalRootName"].ToString());
			}
			catch
			{
				Controls.Add(new LiteralControl(m_StrResMgr.GetString(-1, "MSG_SESSION_EXPIRED") + "<script language=javascript>" +
					"\topener.document.forms[0].submit();" +
					"\twindow.close();" +
					"</script>"
					));
				return;
			}

			// Getting the Data
			AddressBookMaster abMaster;
			abMaster = (AddressBookMaster)Session["maxAb"];
			Valraria.Data.UserAccess userAccess = abMaster.CreateUserAccess(loginID);
			// Load Option Access
			OptionAccess optionAccess = abMaster.CreateOptionAccess(loginID);
			// The sorted user list cached in session is handed in and the result is written back,
			// so later loads start from the cached list.
			optionAccess.SetSortedUserList(Session["__optionAccessUserCache"]);
			Session["__optionAccessUserCache"] = optionAccess.GetSortedUserList();

			DS = new DataSet("DSPhoneList");
			dv = new DataView();
			plStructureDataset = new DataSet("phoneList");
			plStructureDataset.ReadXml(Request.PhysicalApplicationPath + "/Config/PhoneList.xml");

			//Populate the dataset
			sListType = Request.QueryString["type"].ToString();

			// The "type" value must name a table in the structure XML, or PrepareDataTable throws;
			// the XML also holds the colSizeLong and colSizeShort width tables.
			PrepareDataTable(plStructureDataset, sListType);

			// Read records from source
			string OR1 = "";
			// For a restricted caller, only the keys for User objects go into the OR filter. For
			// example, two user keys and one group key give an OR over the two user keys.
			// Otherwise OR1 stays empty.
			if(optionAccess.IsUserAndGroupUniverseRestricted())
			{
				System.Collections.ArrayList keyList = optionAccess.ReadUserAndGroupUniverseKeyList();
				foreach(string key in keyList)
				{
					MxKey keyObj = new MxKey(key);
					if(keyObj.IsForObject("User"))
					{
						if(OR1.Length>0) OR1+=",";
						OR1 += MxSearchString.MakeKEY(key);
					}
				}
				OR1 = MxSearchString.MakeOR(OR1);
			}
			UserList userList = userAccess.ReadList(OR1, 0);

			//Insert the records into the dataSet
			DS.Tables[0].Rows.Clear();
			foreach (User u in userList)	
			{
				if (!InExcludeList(u))
				{
					DS.Tables[0].Rows.Add(ArrangeColumns(u));
					DS.AcceptChanges();				
				}
			}

			//Bind the Grid
			BindGrid();
			if (sListType.CompareTo("long")==0)
			{
				dgPhoneList.Width = 650;
			}
			else
			{
				dgPhoneList.Width = 450;
			}
		}
		
		/// <summary>
		/// True when the first row's value in the given column contains "EXT" in any letter case;
		/// the table needs at least one row.
		/// </summary>
		private bool IncludeExtension(System.Data.DataTable theTable, System.Data.DataColumn col)
		{
			return (theTable.Rows[0][col.ColumnName].ToString().ToUpper().IndexOf("EXT")>-1);
		}
		
		/// <summary>
		/// Skips the EMAILUSER and WEBUSER accounts, users whose first and last names are both
		/// blank after trimming, and users lacking all four login rights.
		/// </summary>
		private bool InExcludeList(User user)
		{
			switch(user.UserId.Value)
			{
				case "EMAILUSER":
				case "WEBUSER":
					return true;

			}
			//no names
			if (user.Details.FirstName.Value.Trim().CompareTo(string.Empty)==0 && user.Details.LastName.Value.Trim().CompareTo(string.Empty)==0)
				return true;

			//neither portal/wireless/valraria login rights
			if (!user.Rights.AllowPortalLogin.Value && !user.Rights.AllowValrariaLogin.Value && 
				!user.Rights.AllowWirelessLogin.Value && !user.Rights.AllowWirelessLoginLite.Value)
				return true;

			return false;
		}

		#region DatasetOperations
		/// <summary>
		/// use the structure to make a custom dataset
		/// </summary>
		/// <param name="dsStructure"></param>
		/// <param name="listType"></param>
		private void PrepareDataTable(System.Data.DataSet dsStructure, string listType)
		{
			System.Data.DataTable sourceTable = dsStructure.Tables[listType];

			if (sourceTable == null)
				throw new Exception(string.Format(m_StrResMgr.GetString(-1, "MSG_CANNOT_FIND_TABLE"), listType));

			// A DataTable can belong to only one DataSet, so a copy is added instead of the table
			// owned by plStructureDataset.
			plStructureTable = sourceTable.Copy();

			DS.Tables.Add(plStructureTable);
		}
		#endregion

		private void dgPhoneList_Sort(Object sender, DataGridSortCommandEventArgs e) 
		{

			// Clicking the same column toggles the direction: "Name" becomes "Name DESC", then
			// "Name ASC", then "Name DESC" again. Clicking another column resets the sort to that
			// column's expression.
			if (SortExpression.Value== e.SortExpression.ToString())
			{
				if (SortExpression.Value.EndsWith("ASC"))
				{
					SortExpression.Value = SortExpression.Value.Replace("ASC","DESC");
				}
				else if (SortExpression.Value.EndsWith("DESC"))
				{
					SortExpression.Value = SortExpression.Value.Replace("DESC","ASC");
				}
				else SortExpression.Value += " DESC";
			}
			else SortExpression.Value = e.SortExpression.ToString();
				
			BindGrid();
		}

		private void dgPhoneList_PageIndexChanged(Object sender, DataGridPageChangedEventArgs e) 
		{
			dgPhoneList.CurrentPageIndex = e.NewPageIndex;
			// BindGrid sets the same sort again, so this assignment does not change the result.
			dv.Sort = SortExpression.Value;
			BindGrid();
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			SetInterfaceStrings();
			InitializeComponent();
			base.OnInit(e);
			// The handlers are attached on every request, so sort and paging events fire on
			// postback.
			this.dgPhoneList.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dgPhoneList_ItemDataBound);
			this.dgPhoneList.SortCommand += new System.Web.UI.WebControls.DataGridSortCommandEventHandler(this.dgPhoneList_Sort);
			this.dgPhoneList.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.dgPhoneList_PageIndexChanged);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
		}
		#endregion

		private void BindGrid() 
		{
			// The view is rebuilt from the rows loaded in this request's Page_Load, and sorting is
			// applied before paging.
			dv.Table = DS.Tables[0];
			dv.Sort = SortExpression.Value;
			dgPhoneList.DataSource = dv;
			dgPhoneList.DataBind();
		}


		private void dgPhoneList_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			if (e.Item.ItemType == ListItemType.Header) 
			{
				System.Data.DataTable plTable;
				if (sListType.CompareTo("long")==0)
				{
					plTable = plStructureDataset.Tables["colSizeLong"];
				}
				else
				{
					plTable = plStructureDataset.Tables["colSizeShort"];
				}
						
				// Header cells hold column names, which become resource keys built from
				// GEN_PHONELIST_ plus the uppercased name. The fourth column of the long list uses
				// the GEN_PHONELIST_LONG prefix instead. A non-empty width in row 0 of the size
				// table, such as "120", sets that cell's width.
				for (int i=0; i<plStructureDataset.Tables[sListType].Columns.Count; i++)
				{
					//add Res_ID to field name to get field column header
					if (sListType=="long" && i==3)
						e.Item.Cells[i].Text = "<nobr>" + m_StrResMgr.GetString(-1, "GEN_PHONELIST_LONG" + e.Item.Cells[i].Text.ToUpper()) + "</nobr>";
					else
						e.Item.Cells[i].Text = "<nobr>" + m_StrResMgr.GetString(-1, "GEN_PHONELIST_" + e.Item.Cells[i].Text.ToUpper()) + "</nobr>";
					if (plTable.Columns.Count>i && plTable.Rows[0][i]!=null && plTable.Rows[0][i].ToString()!="")
						e.Item.Cells[i].Width = int.Parse(plTable.Rows[0][i].ToString());
				}
			}

		}
	}
}
