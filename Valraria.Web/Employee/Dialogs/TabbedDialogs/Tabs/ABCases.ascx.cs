/*
 * Shows the customer-service cases of an address-book entry in a grid inside a tabbed dialog, and
 * wires the dialog's add, edit and delete buttons to client-side script. Page_Load reads the sort
 * expression posted in a hidden field, builds the status filter, and emits localized message
 * strings and the user's customer-service rights as script. RefreshContent runs only on the first
 * load. It calls GlobalSetup once per request, which finds the owning dialog three parents up,
 * forces view mode, creates the case data access object and applies the user's rights to the
 * buttons. It then binds the grid's data provider to the current entry. The grid handlers each
 * call OnContentUpdate and then RefreshContent.
 */
using System;
using System.Text;
using System.Web;
using System.Collections;
using Valraria.Administrator;
using Valraria.Data;
using Valraria.Web;
using Valraria.Web.UI;
using Valraria.Web.UI.MaxGrid;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Valraria.Employee.Dialogs.TabbedDialogs.Tabs
{
	//MaxContentControl
	public class ABCases : Valraria.Web.UI.MaxContentControl
	{
		/// <summary>
		/// Its ClientID is the key used both to look up an existing data provider and to register
		/// the grid with the dialog's grid manager.
		/// </summary>
		protected global::Valraria.Web.UI.MaxGrid.MaxGrid2 casesDialogGrid;
		protected global::System.Web.UI.WebControls.Panel panelView;
		protected global::System.Web.UI.WebControls.Panel panelEdit;
		/// <summary>
		/// Gets an object tag only when advanced export is enabled; otherwise it stays empty.
		/// </summary>
		protected global::System.Web.UI.WebControls.PlaceHolder ActiveXHolder;

		// Session Data
		private StrResourceMgr m_StrResMgr;

		// Toolbar Buttons
		MaxGridToolbarButton btnExportToExcel;
		MaxGridToolbarButton btnAdvExportToExcel;

		#region Properties

		/// <summary>
		/// The explicit cast throws if the context profile is not a DefaultProfile.
		/// </summary>
		protected new System.Web.Profile.DefaultProfile Profile
		{
			get
			{
				return (System.Web.Profile.DefaultProfile) this.Context.Profile;
			}
		}

		protected new ASP.global_asax ApplicationInstance
		{
			get
			{
				return (ASP.global_asax) this.Context.ApplicationInstance;
			}
		}
		#endregion

		// Private storage
		private User CurrentUser;
		/// <summary>
		/// Copied from the owning dialog in GlobalSetup; its Key becomes the grid provider's
		/// ParentKey.
		/// </summary>
		private MxObject CurrentEntry;
		/// <summary>
		/// Reloaded from the posted hidden field on every request and replaced by the sort handler.
		/// </summary>
		private string SortExpression;
		/// <summary>
		/// Null until SetFilters builds it; a fresh control instance per request means it is
		/// rebuilt on each request.
		/// </summary>
		private MaxGridFilter StatusFilter;
		/// <summary>
		/// Normally created in GlobalSetup, but the status search creates it itself if it is still
		/// null.
		/// </summary>
		private CSCaseAccess caseAccess;

		private const MaxTabbedDialogMode MyViewMode = MaxTabbedDialogMode.View;
		private const string CUSTOM_SEARCH_DD_ID = "CUSTOM_SEARCH_DD_ID";

		private const string MYCASES_FILTER_VALUE = "MYCASES";
		private const string MYCURRENTCASES_FILTER_VALUE = "MYCURRENTCASES";

		/// <summary>
		/// Name of the posted form field that carries the grid's sort expression across postbacks.
		/// </summary>
		private const string HiddenFieldForSorting = "cscSortExpr";

		private const string DateRangeFilterID = "DateRangeFilter";
		private const string CSQueueFilterID = "CSQueueFilter";
		private const string StatusFilterID = "StatusFilter";
		private const string CSCustomRangeSessionID = "CSCustomRangeIsOn";

		#region page life cycle

		/// <summary>
		/// The order matters: the filter and script blocks are prepared before content is
		/// refreshed, and the rights script is registered last, on every request.
		/// </summary>
		protected void Page_Load(Object sender, EventArgs e)
		{
			TabDialog.HideActionsFooter();

			// get current sorting expression for page refresh
			if (Page.Request[HiddenFieldForSorting] != "")
			{
				// An absent field is not equal to the empty string, so a missing value also takes
				// this branch.
				SortExpression = Convert.ToString(Page.Request[HiddenFieldForSorting]);
			}
			else
			{
				SortExpression = "";
			}

			SetFilters();

			String[,] strings = {
				{"JSS_MsgConfirmDelCase", "MSG_CONFIRM_DEL_CASE"}, 
				{"JSS_MsgConfirmDelCases", "MSG_CONFIRM_DEL_SEL_CASE"}, 
				{"JSS_MsgSelCaseToDel", "MSG_SEL_CASE_TO_DEL"}
			};

			// Each pair maps a script variable name to a resource key, resolved through the
			// session resource manager that OnInit loaded.
			JSStringBuilder jsStrBuilder = new JSStringBuilder( strings );
			Page.ClientScript.RegisterClientScriptBlock( this.GetType(), "__JSSTRING_SCRIPT__", jsStrBuilder.GetGeneratedString( m_StrResMgr, true ) );

			// Postbacks do not rebind here; the grid and action handlers call RefreshContent
			// themselves.
			if ( !IsPostBack )
			{
				RefreshContent();
			}

			SendRightsDataToGrid();
		}

		/// <summary>
		/// Registers a script such as "var rightsData = {csRead: ..., csInsert: ..., csModify: ...,
		/// csDelete: ...};" so client code can check the four rights; script tags are added because
		/// the last argument is true.
		/// </summary>
		private void SendRightsDataToGrid()
		{
			jsonObject data = new jsonObject();

			data.AddAttribute("csRead", TabDialog.CurrentUser.Rights.CustomerServiceRead.Value);
			data.AddAttribute("csInsert", TabDialog.CurrentUser.Rights.CustomerServiceInsert.Value);
			data.AddAttribute("csModify", TabDialog.CurrentUser.Rights.CustomerServiceModify.Value);
			data.AddAttribute("csDelete", TabDialog.CurrentUser.Rights.CustomerServiceDelete.Value);

			string curInfo = outputJsonObject("rightsData", data);

			Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "headerData", curInfo, true);
		}

		/// <summary>
		/// For varName "rightsData" the result is a newline, "var rightsData = " plus the JSON text
		/// and ";", and a newline.
		/// </summary>
		private String outputJsonObject(String varName, jsonObject json)
		{
			return String.Format("\nvar {0} = {1};\n", varName, json.ToString());
		}

		#endregion

		/// <summary>
		/// The add handler receives the URL-encoded current entry key, so the key passes intact as
		/// a quoted script argument and URL value.
		/// </summary>
		private void SetButtons()
		{
			if (MaxData.IsAdvancedExportEnabled())
			{
				ActiveXHolder.Controls.Add(new LiteralControl(@"<object id=""MaThinIEActiveX"" classid=""clsid:DD3F0167-1D1A-4898-9F3C-56D726C1D7A0"" codebase=""..\..\..\MaThinIEActiveX.ocx#Version=9,9,9,9"" width=""1px"" height=""1px""></object>"));
			}

			// Returning false from the client handler stops the button from posting back.
			TabDialog.SetDeleteButtonOnClick("deleteCurrentRows(); return false;");

			TabDialog.ClearAddButtonOnClick();
			TabDialog.SetAddButtonOnClick(string.Format("return addNewCase('{0}');", Server.UrlEncode(TabDialog.CurrentEntryKey)));

			TabDialog.ClearEditButtonOnClick();
			TabDialog.SetEditButtonOnClick("return openCase(); ");
		}

		/// <summary>
		/// Set on first use, so later calls in the same request skip setup.
		/// </summary>
		private bool GlobalSetupIsDone = false;

		/// <summary>
		/// Handles all common setup.
		/// </summary>
		private void GlobalSetup()
		{
			if (GlobalSetupIsDone)
			{
				return;
			}

			GlobalSetupIsDone = true;

			// Assumes the control sits exactly three levels below a MaxTabbedDialog; the cast
			// throws otherwise.
			TabDialog = (MaxTabbedDialog)this.Parent.Parent.Parent;

			TabDialog.HideDownloadButton();

			if (TabDialog.Mode == MaxTabbedDialogMode.Edit)
			{
				TabDialog.Mode = MaxTabbedDialogMode.View;
			}

			// The cast requires the dialog to be a MaxTabbedAbDialog.
			CurrentEntry = ((MaxTabbedAbDialog) TabDialog).CurrentEntry;
			CurrentUser = TabDialog.CurrentUser;

			TabDialog.Mode = MaxTabbedDialogMode.View;

			// Mode was just forced to View, so the view panel is shown and the edit panel hidden.
			panelView.Visible = (TabDialog.Mode == MaxTabbedDialogMode.View);
			panelEdit.Visible = (TabDialog.Mode == MaxTabbedDialogMode.Insert);

			caseAccess = TabDialog.Master.CreateCSCaseAccess(TabDialog.LoginString);
			caseAccess.SetObjectCulture(MaxData.GetPortalCultureString(Page));

			// Rights are applied before SetButtons so the buttons' enabled and locked state is set
			// before their click handlers are attached.
			SecurityAccess();

			SetButtons();
		}

		// -----------------------------------------------------------------------------
		private void SecurityAccess()
		{
			// Every button is enabled first and then locked for each missing right; a user with
			// insert but no delete rights keeps Add and loses Delete.
			TabDialog.EnableAddButton();
			TabDialog.EnableEditButton();
			TabDialog.EnableDeleteButton();

			if (!TabDialog.CurrentUser.Rights.CustomerServiceInsert.Value)
			{
				TabDialog.LockButton("ADD");
				TabDialog.DisableAddButton();
			}

			if (!TabDialog.CurrentUser.Rights.CustomerServiceModify.Value)
			{
				TabDialog.LockButton("EDIT");
				TabDialog.DisableEditButton();
			}

			if (!TabDialog.CurrentUser.Rights.CustomerServiceDelete.Value)
			{
				TabDialog.LockButton("DELETE");
				TabDialog.DisableDeleteButton();
			}
		}

		// -----------------------------------------------------------------------------
		public override void RefreshContent()
		{
			// GlobalSetup does nothing if it already ran in this request, but the download button
			// is hidden and disabled on every refresh.
			GlobalSetup();

			TabDialog.HideDownloadButton();
			TabDialog.DisableDownloadButton();

			DisplayInViewMode();
		}

		// -----------------------------------------------------------------------------
		private void DisplayInViewMode()
		{
			// Reuses a provider already registered under the grid's ClientID; a new one is built
			// only when none is found.
			CSGridDataProvider gridDP =(CSGridDataProvider) MaxGrid2DataServer.FindDataProvider(this.Page, this.casesDialogGrid.ClientID);
			
			TabDialog.GridManager.Add(casesDialogGrid.ClientID);

			if(gridDP == null)
			{
				gridDP = new CSGridDataProvider(TabDialog.Master, TabDialog.LoginString, TabDialog.CurrentUser);
			}

			gridDP.ParentKey = CurrentEntry.Key;
			NewlyAddedEntryManager newEntryManager = new NewlyAddedEntryManager(this.Page);
			// When a case was just added, the grid is given its key as the current row.
			if (newEntryManager.HasKey(ContactType.CASE))
			{
				casesDialogGrid.CurrentKey = newEntryManager.GrabKey(ContactType.CASE);
			}

			casesDialogGrid.DefaultReportTitle = m_StrResMgr.GetString(-1, "GEN_AB_CS_REPORT_TITLE");
			casesDialogGrid.EmptyGridReporterErrorText = m_StrResMgr.GetString(-1, "MSG_REPORTER_EMPTY_GRID_ERROR");
			casesDialogGrid.AllowSorting = true;
			casesDialogGrid.DataProvider = gridDP;
		}


		// -----------------------------------------------------------------------------
		private void DisplayCase()
		{
			// Obtains the dialog's save-button postback reference and discards the returned
			// string.
			TabDialog.SaveButtonPostbackReference();
		}
	
		// -----------------------------------------------------------------------------
		private void InsertCase()
		{
			string callback = TabDialog.SaveButtonPostbackReference();

			// Opens a 680 by 560 case dialog for the current entry and runs the save postback
			// reference as its callback.
			jscript.openDialogAndThen(Page, "TabDialogFrame.aspx?TabDialog=CustomerCase&masterKey=" + Server.UrlEncode(TabDialog.CurrentEntryKey), 680, 560, callback);
		}

		#region Web Form Designer generated code

		protected override void OnInit(EventArgs e)
		{
			// Loaded before InitializeComponent and base.OnInit because Page_Load and
			// DisplayInViewMode read the resource manager.
			m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];

			InitializeComponent();
			base.OnInit(e);
		}

		private void InitializeComponent()
		{
		}
		#endregion

		#region Search

		// -----------------------------------------------------------------------------
		private string MyCasesFilterString(string originalSearchString)
		{
			CSCase case1 = new CSCase();

			string filterString = Search.AND(
				Search.OR( Search.EQ( case1.CaseOwner.FieldName, this.CurrentUser.Key),
				Search.EQ( case1.AssignedTo.FieldName, this.CurrentUser.Key) ),
				GetSearchStringForStatusNotResolved());

			if (String.Equals(originalSearchString, "") == true)
			{
				return filterString;
			}

			return Search.AND(filterString, originalSearchString);
		}

		/// <summary>
		/// Returns a search string for all resolve status which are not resolved statii.
		/// </summary>
		/// <returns>String search</returns>
		private string GetSearchStringForStatusNotResolved()
		{
			string returnValue;

			if (Page.Session["CSCaseUnresolvedSearchString"] != null)
			{
				returnValue = Page.Session["CSCaseUnresolvedSearchString"].ToString();
			}
			else
			{
				if (null == caseAccess)
				{
					caseAccess = TabDialog.Master.CreateCSCaseAccess(TabDialog.LoginString);
					caseAccess.SetObjectCulture(MaxData.GetPortalCultureString(Page));
				}

				// Two resolve statuses A and B give Status <> A AND Status <> B.
				ArrayList myList = new ArrayList();
				OptionList caseStatusOptions = MaxData.GetCSCaseResolveStatusList(Page, caseAccess);
				foreach( Option idx in caseStatusOptions )
				{
					myList.Add(MxSearchString.MakeNEQ("Status", idx.FieldValue.ToString()));
				}

				// Copies the list into an array because MakeAND takes a string array.
				string[] statii = new string[ myList.Count ];
				int i = 0;
				foreach( object obj in myList )
				{
					statii[ i++ ] = obj.ToString();
				}

				returnValue = MxSearchString.MakeAND( statii );				
				Session["CSCaseUnresolvedSearchString"] = returnValue;
			}

			return returnValue;
		}
		#endregion

		#region Grid Events

		// -----------------------------------------------------------------------------
		private void casesGrid_SortCommand(object source, DataGridSortCommandEventArgs e)
		{
			// Combines the clicked column from the event with the current expression to get the
			// new sort.
			SortExpressionManager manager = new SortExpressionManager(e, SortExpression);
			SortExpression = manager.SortExpression;

			OnContentUpdate();
			RefreshContent();
		}

		// -----------------------------------------------------------------------------
		private void casesGrid_ColumnSetupChange(object sender, EventArgs e)
		{
			// Resolves the dialog again because a grid event may run before GlobalSetup has set
			// it.
			TabDialog = (MaxTabbedDialog) this.Parent.Parent.Parent;
			// no need to save the result;  we do it for the side

			new ColumnSetupSelection(TabDialog);
			

			OnContentUpdate();
			RefreshContent();
		}

		// -----------------------------------------------------------------------------
		private void casesGrid_RowClick(object sender, EventArgs e)
		{
			TabDialog = (MaxTabbedDialog) this.Parent.Parent.Parent;
			OnContentUpdate();
			RefreshContent();
		}

		// -----------------------------------------------------------------------------
		private void SetFilters()
		{
			// Builds the filter only once per control instance.
			if (StatusFilter == null)
			{
				TabDialog = (MaxTabbedDialog) this.Parent.Parent.Parent;
				OptionAccess list = TabDialog.Master.CreateOptionAccess(TabDialog.LoginString);
				// Passes the session's cached user list in and stores the returned list back, so
				// the cache carries over between requests.
				list.SetSortedUserList(Session["__optionAccessUserCache"]);
				Session["__optionAccessUserCache"] = list.GetSortedUserList();

				OptionList statuses = list.ReadList(new CSCase().Status);
				StatusFilter = new MaxGridFilter(StatusFilterID, "Filter:", statuses, "");

				// The "{0}" placeholder in the status equality condition is filled with the
				// selected filter value.
				StatusFilter.FilterFormatString = Search.EQ(new CSCase().Status.FieldName, "{0}");
				StatusFilter.AllOption = true;
				StatusFilter.AllOptionText = "All";
			}
		}

		// -----------------------------------------------------------------------------
		public override bool DoAction(ActionsFooter.MaxActionEnum Action)
		{
			// View returns at once without setup; every other action needs the dialog and case
			// access first.
			if ( Action != ActionsFooter.MaxActionEnum.View )
			{
				GlobalSetup();
			}

			switch( Action )
			{
				case ActionsFooter.MaxActionEnum.View:
					return true;
				case ActionsFooter.MaxActionEnum.NewEntry:
					TabDialog.Mode = MaxTabbedDialogMode.View;
					OnContentUpdate();
					break;
				case ActionsFooter.MaxActionEnum.OpenEntry:
					TabDialog.Mode = MaxTabbedDialogMode.View;
					break;
				case ActionsFooter.MaxActionEnum.CloseEntry:
					TabDialog.Mode = MaxTabbedDialogMode.View;
					break;
				case ActionsFooter.MaxActionEnum.DeleteEntry:
					DeleteCases();
					break;
				// Saving takes the postback reference and returns the tab to view mode with the
				// view panel shown.
				case ActionsFooter.MaxActionEnum.SaveEntry:
					DisplayCase();
					TabDialog.Mode = MaxTabbedDialogMode.View;
					panelView.Visible = true;
					break;
			}

			return true;
		}

		// -----------------------------------------------------------------------------
		private void casesGrid_FilterChange(object sender, String filterID)
		{
			SetFilters();

			OnContentUpdate();
			RefreshContent();
		}

		// -----------------------------------------------------------------------------
		private void casesGrid_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
		{
			OnContentUpdate();
			RefreshContent();
		}

		// -----------------------------------------------------------------------------
		private void DeleteCases()
		{
		}

		// -----------------------------------------------------------------------------
		// Delete sCase from database.
		// -----------------------------------------------------------------------------
		private void DeleteCase(string sCaseKey)
		{
			// An empty key is skipped, and any exception from the delete is caught and dropped, so
			// the caller gets no error.
			try
			{
				if (sCaseKey != "")
				{
					caseAccess.Delete(sCaseKey);
				}
			}
			catch (Exception)
			{
			}
		}
		#endregion
	}
}
