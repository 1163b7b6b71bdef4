/*
 * Shows a campaign list in a grid and lets the user sort, page, resize, change column setups and
 * delete campaigns. OnInit takes the string resource manager from session, adds the Edit and View
 * menus and attaches the grid and menu handlers. Page_Load then localizes the menu labels,
 * restores the sort expression from the request, applies the user's grid size and fills the grid
 * on the first request only. Every grid event and menu postback ends in FillGrid, which checks
 * rights, reads the campaign view, sorts and binds it, and stores the sort and status text as
 * hidden fields for the next request.
 */
using System;
using Valraria.Web;
using Valraria.Data;
using System.Collections;
using System.Configuration;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Valraria.Web.UI;
using Valraria.Administrator;

namespace Valraria.External.Content 
{
	public partial class Campaigns : Valraria.Web.UI.MaxPageExternal, System.Web.SessionState.IRequiresSessionState
	{
		/// <summary>
		/// Name of the hidden field that carries the sort expression between requests: FillGrid
		/// registers it and Page_Load reads it back.
		/// </summary>
		private const string HiddenFieldForSorting = "campSortExpr";
		protected Valraria.Web.UI.MaxGridBase campaigns;
		protected System.Web.UI.HtmlControls.HtmlGenericControl ddDeleteCamp;
		protected System.Web.UI.HtmlControls.HtmlGenericControl ddmenucmd005;
		protected System.Web.UI.HtmlControls.HtmlGenericControl ddmenucmd006;
		protected System.Web.UI.HtmlControls.HtmlGenericControl ddmenucmd007;
		protected System.Web.UI.HtmlControls.HtmlGenericControl VIEW_COLUMNSETUP;
		private string SortExpression;
		private CampaignAccess campAccess = null;
		private Preferences prefs = null;
		/// <summary>
		/// Set from session in OnInit; SetInterfaceStrings runs later in Page_Load and depends on
		/// it already being set.
		/// </summary>
		private StrResourceMgr m_StrResMgr;

		protected System.Web.Profile.DefaultProfile Profile
		{
			get { return (System.Web.Profile.DefaultProfile) this.Context.Profile; }
		}
		protected ASP.global_asax ApplicationInstance
		{
			get { return (ASP.global_asax) this.Context.ApplicationInstance; }
		}

		protected void Page_Load(object sender, System.EventArgs e)
		{
			SetInterfaceStrings();
			// A non-empty posted value keeps the previous sort; an empty one lets FillGrid pick a
			// default column.
			if (Page.Request[HiddenFieldForSorting] != "")
				SortExpression = Convert.ToString(Page.Request[HiddenFieldForSorting]);
			else
				SortExpression = "";

			// Preferences must be loaded before SetGridSize and before campaigns_RecPerPageChange
			// saves the page size through them.
			this.prefs = new Preferences(this);
			this.prefs.Load(Master, this.LoginString, this.CurrentUser, false);

			new Common().SetGridSize(this.campaigns, this.prefs);

			// Postbacks are filled by the event handlers instead, each of which calls FillGrid
			// itself.
			if(!this.IsPostBack)
			{
				FillGrid();
			}			
		}

		/// <summary>
		/// Localize the HTML interface strings by getting the text from the resources
		/// </summary>
		private void SetInterfaceStrings()
		{
			ddDeleteCamp.InnerText = m_StrResMgr.GetString(-1, "MNU_DEL_SEL_ENTRIES");
			ddmenucmd005.InnerText = m_StrResMgr.GetString(-1, "MNU_SEL_ALL");
			ddmenucmd006.InnerText = m_StrResMgr.GetString(-1, "MNU_DISSELECT_ALL");
			ddmenucmd007.InnerText = m_StrResMgr.GetString(-1, "MNU_INV_SEL");
			VIEW_COLUMNSETUP.InnerText = m_StrResMgr.GetString(-1, "MNU_CAMP_VIEW_COL_SETUP");
		}

		#region Page overrides and initialization
		
		protected override void OnInit(System.EventArgs e)
		{
			// Must run before Page_Load, where SetInterfaceStrings reads every menu label through
			// this manager.
			m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];

			AddMenu(new TopMenu("Edit", "../images/header/dd/edit_ico.gif"));
			AddMenu(new TopMenu("View", "../images/header/dd/view_ico.gif"));
			InitializeComponent();
			base.OnInit(e);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.campaigns.SortCommand += new System.Web.UI.WebControls.DataGridSortCommandEventHandler(this.campaigns_SortCommand);
			this.campaigns.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.campaigns_PageIndexChanged);
			this.campaigns.RecPerPageChange += new System.EventHandler(this.campaigns_RecPerPageChange);
			this.campaigns.ColumnSetupChange += new System.EventHandler(this.campaigns_ColumnSetupChange);

			this.MenuPostBack += new MaxPage.MenuPostBackEventHandler(Campaigns_MenuPostBack);
			this.PersonalizePostBack += new MaxPage.PersonalizePostBackEventHandler(Campaigns_PersonalizePostBack);
		}

		#endregion

		#region Event Handlers

		private void campaigns_SortCommand(object source, DataGridSortCommandEventArgs e)
		{
			// Combines the clicked column with the current expression and refills with the result.
			SortExpression = new SortExpressionManager(e, SortExpression).SortExpression;
			FillGrid();  				
		}
		
		private void campaigns_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			// The page index is set before FillGrid so the rebinding shows the requested page.
			this.campaigns.CurrentPageIndex = e.NewPageIndex;
			FillGrid();
		}

		private void campaigns_RecPerPageChange(object sender, EventArgs e)
		{
			FillGrid();
			// The grid is refilled first, and then its PageSize is saved into the preferences.
			new Common().SaveGridSize(this, this.prefs, this.campaigns.PageSize);
		}

		private void campaigns_ColumnSetupChange(object sender, System.EventArgs e)
		{
			// Stored in session so that GetColumnSetupKey in FillGrid picks this setup on later
			// requests.
			Page.Session["filterSelectionCampaignColumnSetup"] = this.campaigns.CurrentColumnSetup;
			FillGrid();
		}

		#endregion

		#region Main methods
				
		private void FillGrid()
		{			
			// Without read rights no data is read; the grid shows access denied and the menus are
			// disabled.
			if(CurrentUser.Rights.CampaignRead.Value == false )
			{
				campaigns.AccessDenied = true;
				DisableMenus();
				return;
			}

			// Created lazily and kept in the field, so DeleteEntry can reuse the same access
			// object.
			if(campAccess == null)
				campAccess = Master.CreateCampaignAccess(LoginString);

			String fs = GetSearchString();
			if(fs == null)
				fs = String.Empty;
			else if(fs.StartsWith("LIST("))
			{
				// A LIST( search clears the session search string and is converted by
				// Search.FakeListKeyword before use.
				Page.Session[SearchStringSessionID] = String.Empty;//must clear so the client window can open and user can manipulate keywords
				fs = Search.FakeListKeyword(fs);
			}

			ColumnSetupAccess a = Master.CreateColumnSetupAccess(this.LoginString);
			ColumnSetupList list = a.ReadCampaignColumnSetupList();
			// An empty key skips reading the view, so oTable stays null and the "No records
			// found." branch runs.
			string filter = new Common().GetColumnSetupKey(
			  this.campaigns, list,"*Default Campaings View",Page.Session["filterSelectionCampaignColumnSetup"] as string );

			DataTable oTable = null;
			if(filter != "")
			{
				try
				{
					if( System.Configuration.ConfigurationSettings.AppSettings["CacheABEntries"] != null )
						Convert.ToBoolean( System.Configuration.ConfigurationSettings.AppSettings["CacheABEntries"] );

					oTable = a.ReadCampaignView(filter, fs, 
						0, MaxData.GetPortalCultureString(this), MaxData.GetUsersAndGroupsHashForGrids(this, a));
				}
				catch(Exception e)
				{
					// Read errors go to the status line instead of propagating; since StatusLine
					// is then non-empty, the no-records message does not replace it.
					base.StatusLine = "Exception while reading CampaignView: " + e.Message;
					if(e.InnerException != null)
						base.StatusLine += "InnerMessage: " + e.InnerException.Message;					
				}
			}			
			// The column list and icons are set even when the table read failed; any error in this
			// block is ignored.
			if(list != null)
			{
				this.campaigns.ColumnSetupList = list;
				try
				{
					this.campaigns.ColumnList = a.ReadColumnList(filter,true);
					this.campaigns.CurrentColumnSetup = filter;
				
					// Maps campaign status keys to the icon shown for each status in the grid.
					System.Collections.Hashtable hash = new System.Collections.Hashtable();
					hash.Add("Campaign_Abandoned","../images/CampaignGrid/status_abandoned.gif" );
					hash.Add("Campaign_Completed","../images/CampaignGrid/status_complete.gif" );
					hash.Add("Campaign_Fail","../images/CampaignGrid/status_fail.gif" );
					hash.Add("Campaign_New","../images/CampaignGrid/status_new.gif" );
					hash.Add("Campaign_InProgress","../images/CampaignGrid/status_progress.gif" );
					hash.Add("Campaign_Suspended","../images/CampaignGrid/status_suspend.gif" );
					hash.Add("Campaign_Updated","../images/CampaignGrid/status_updated.gif" );
					
					
					this.campaigns.TypeIcons = hash;
				}
				catch(Exception) {}					
			}

			if(oTable != null)
			{
				// With no saved sort, the third column is used when there are more than two, else
				// the first; for columns ID, Type, Name the sort becomes Name.
				if (SortExpression == "")
				{
					if (oTable.Columns.Count > 2)
					{
						SortExpression = oTable.Columns[2].ColumnName;
					}
					else if (oTable.Columns.Count > 0)
					{
						SortExpression = oTable.Columns[0].ColumnName;
					}
				}

				try
				{
					// The view sorts on the matching SORT column, so DATA_Name sorts by SORT_Name;
					// if that fails, the catch falls back to the default column and retries
					// without a further guard.
					oTable.DefaultView.Sort = SortExpression.Replace("DATA", "SORT");
				}				
				catch
				{
					if (oTable.Columns.Count > 2)
					{
						SortExpression = oTable.Columns[2].ColumnName;
					}
					else if (oTable.Columns.Count > 0)
					{
						SortExpression = oTable.Columns[0].ColumnName;
					}
					oTable.DefaultView.Sort = SortExpression.Replace("DATA", "SORT");
				}

				// Stores the DATA form of the expression, which Page_Load reads back on the next
				// postback.
				Page.RegisterHiddenField(HiddenFieldForSorting, SortExpression);
							
				this.campaigns.DataSource=oTable.DefaultView;
				this.campaigns.DataBind();		
				// Called after DataBind so the current row is reset against the freshly bound
				// view.
				campaigns.ResetCurrentRow(SortExpression);

				ResetSearchString(oTable);

				// Counts every row in the table, not only the rows on the shown page.
				this.StatusLine = oTable.Rows.Count + " records found.";
			}
			else
			{
				if (StatusLine == "")
					this.StatusLine = "No records found.";
			}

			// The status text is also passed as a hidden field, whether or not records were found.
			Page.RegisterHiddenField("StatusLineText", StatusLine); 
			DisableMenus();
		}

		/// <summary>
		/// Counts rows by the type string in column 1, adding each row to the first StatusItem
		/// whose Add returns true, then joins the non-empty item texts with commas into "N found
		/// [..]"; an empty table gives "No records found.".
		/// </summary>
		private string PrepareStatusLine(DataTable tblEntries)
		{
			string sFinalStatusText = "No records found.";
			string sEntryText = "";
			if (tblEntries.Rows.Count < 1)
			{
				return sFinalStatusText;
			}

			StatusItem[] sStatusItems = new StatusItem[3];

			// add child for Company
			sStatusItems[0] = new StatusItem("Valraria.Data.Company", "Company", "Companies");
			// add child for Individual
			sStatusItems[1] = new StatusItem("Valraria.Data.Individual", "Individual", "Individuals");
			// add child for Contact
			sStatusItems[2] = new StatusItem("Valraria.Data.Contact", "Contact", "Contacts");

			foreach (DataRow dRow in tblEntries.Rows)
			{
				for (int iCnt = 0; iCnt < sStatusItems.Length; iCnt++)
				{
					if (sStatusItems[iCnt].Add(dRow[1] as string))
					{
						break;
					}
				}
			}

			for (int iCnt = 0; iCnt < sStatusItems.Length; iCnt++)
			{
				if (sStatusItems[iCnt].Text != "" && sEntryText != "")
				{
					sEntryText += ",";
				}
				sEntryText += sStatusItems[iCnt].Text;
			}
			sFinalStatusText = tblEntries.Rows.Count + " found [" + sEntryText + "]";
			return sFinalStatusText;
		}
		#endregion
		
		#region Menu handling
		#region Page Overrides

		/// <summary>
		/// This method evaluates a dynamically generated menu and removes any entries that should not be available to the users.
		/// </summary>
		private void DisableMenus()
		{
			// An empty grid disables delete and all selection commands; missing delete rights
			// disable delete whatever the grid holds.
			if(campaigns.Items.Count == 0)
			{
				DisableMenuCommand("ddDeleteCamp");
				DisableMenuCommand("ddmenucmd005");
				DisableMenuCommand("ddmenucmd006");
				DisableMenuCommand("ddmenucmd007");
			}
			if(CurrentUser.Rights.CampaignDelete.Value != true)
			{
				DisableMenuCommand("ddDeleteCamp");
			}	
		}
		#endregion

		private void Campaigns_MenuPostBack(string menuId)
		{		
			switch(menuId)
			{
				case "ddDeleteCamp":
					DeleteEntries();
					break;
			}
			// Refills after any menu command, so deleted campaigns disappear from the grid.
			FillGrid();
		}

		private void DeleteEntries()
		{
			// Delete rights are checked again here, not only by hiding the menu command.
			if(CurrentUser.Rights.CampaignDelete.Value != true)
			{
				return;
			}
			// An exception from any entry ends the deletion, leaving later entries undeleted, and
			// it is swallowed without a message.
			try
			{
				if (campaigns.Selection.Count > 0)
				{
					// Goes from last to first so the remaining indexes stay valid while keys are
					// removed from the selection.
					for (int cnt = campaigns.Selection.Count - 1; cnt >= 0; cnt--)
					{
						DeleteEntry(campaigns.Selection[cnt] as string);
					}
				}
				else if (campaigns.CurrentKey != "")
				{
					DeleteEntry(campaigns.CurrentKey);
				}
			}
			catch (Exception) 
			{}
		}

		private void DeleteEntry(string key)
		{
			if (campAccess == null)
				campAccess = Master.CreateCampaignAccess(LoginString);
			try
			{
				// The key leaves the grid selection before the delete call, so a failed delete
				// still drops it from the selection.
				campaigns.RemoveSelection(key);
				campAccess.Delete(key);
			}
			catch (Exception ex)
			{					
				throw ex;
			}
		}

		/// <summary>
		/// A personalization change only needs the grid refilled with the updated settings.
		/// </summary>
		private void Campaigns_PersonalizePostBack()
		{
			FillGrid();
		}
		#endregion
	}
}
