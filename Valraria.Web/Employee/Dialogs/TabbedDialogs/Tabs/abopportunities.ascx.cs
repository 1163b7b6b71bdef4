/*
 * Shows the opportunities linked to the dialog's current entry in a grid inside a tabbed dialog,
 * always in view mode. OnInit takes the string resource manager from session, then Page_Load
 * registers client strings, builds the export toolbar buttons and publishes the user's opportunity
 * rights as a script variable; on a first load RefreshContent runs GlobalSetup and binds the
 * grid's data provider. GlobalSetup, guarded by a per-instance flag, finds the owning dialog,
 * opens opportunity access and wires the dialog's add, edit and delete buttons to client script.
 * DoAction routes footer actions, running GlobalSetup first for every action except Close.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using Valraria;
using Valraria.Data;
using Valraria.Administrator;
using Valraria.Employee;
using Valraria.Web.UI;
using Valraria.Web.UI.MaxGrid;

namespace Valraria.Employee.Dialogs.TabbedDialogs.Tabs
{
	public partial class ABOpportunities : MaxContentControl
	{
		public ABOpportunities() { }

		const MaxTabbedDialogMode MyViewMode = MaxTabbedDialogMode.View;
		/// <summary>
		/// Name of the posted request field whose value Page_Load copies into SortExpression.
		/// </summary>
		private const string HiddenFieldForSorting = "oppSortExpr";

		protected MaxGrid2 oppsDialogGrid;

		protected Panel panelView;
		protected Panel panelEdit;
		protected PlaceHolder ActiveXHolder;
		protected HiddenField hidOpportunityTabSelected;
		/// <summary>
		/// Set in OnInit, before Page_Load and DisplayInViewMode read it; if the session holds no
		/// manager, the GetString calls below throw NullReferenceException.
		/// </summary>
		private StrResourceMgr m_StrResMgr = null;

		/// <summary>
		/// Both export buttons start null on every request because the control instance is rebuilt,
		/// so Page_Load creates them afresh each time.
		/// </summary>
		private MaxGridToolbarButton btnExportToExcel = null;
		private MaxGridToolbarButton btnAdvExportToExcel = null;

		User CurrentUser;
        MxObject CurrentEntry;
		private string SortExpression;

		private void SetInterfaceStrings()
		{
			m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
		}

		protected void Page_Load(object sender, EventArgs e)
		{
			// Copies the posted sort field when its value differs from the empty string, otherwise
			// falls back to an empty sort expression.
			if(Page.Request[HiddenFieldForSorting] != "")
			{
				SortExpression = Convert.ToString(Page.Request[HiddenFieldForSorting]);
			}else{
				SortExpression = "";
			}
			// Each pair maps a client-side variable name to a resource key, so confirmation texts
			// reach the script in the user's language.
			JSStringBuilder _jsStr = new JSStringBuilder(new string[,] {
                                                    {"JSS_MsgConfirmDelOpp", "MSG_CONFIRM_DEL_OPP"},
                                                    {"JSS_MsgConfirmDelOpps", "MSG_CONFIRM_DEL_OPPS"},
                                                    {"JSS_MsgSelOppToDel", "MSG_SEL_OPP_TO_DEL"}
                                                });
			Page.ClientScript.RegisterClientScriptBlock(this.GetType(),
				   "__JSSTRING_SCRIPT__", _jsStr.GetGeneratedString(m_StrResMgr, true));

			// Only the first load binds the grid here; on postbacks the grid is refreshed through
			// DoAction, for example by Find or Delete.
			if (!IsPostBack)
			{
				RefreshContent();
			}

			if (btnExportToExcel == null)
			{
				// The button's click calls the client ExportToExcel with the '_Opportunities'
				// suffix; the advanced variant below also passes 'true'.
				btnExportToExcel = new MaxGridToolbarButton("ExportToExcel", "..\\..\\images\\Grid\\btn_exportToExcel.gif",
					m_StrResMgr.GetString(-1, "MNU_EXPORTTO_EXCEL"), "ExportToExcel('_Opportunities')");

				btnExportToExcel.Disabled = false;
				btnExportToExcel.DisabledImageUrl = "..\\.\\images\\Grid\\btn_exportToExcel.gif";
			}

			// The formatted-export button is created only when advanced export is enabled, and the
			// ActiveX object it relies on is added under the same check.
			if (btnAdvExportToExcel == null && MaxData.IsAdvancedExportEnabled())
			{
				btnAdvExportToExcel = new MaxGridToolbarButton("ExportToExcel", "..\\..\\images\\Grid\\btn_advExportToExcel.gif",
					m_StrResMgr.GetString(-1, "MNU_EXPORTTO_EXCEL_WITHFORMAT"), "ExportToExcel('_Opportunities', 'true')");

				btnAdvExportToExcel.Disabled = false;
				btnAdvExportToExcel.DisabledImageUrl = "..\\.\\images\\Grid\\btn_exportToExcel.gif";
			}

			if (MaxData.IsAdvancedExportEnabled())
			{
				//HTML markup needed for the Advanced Export activeX
				ActiveXHolder.Controls.Add(new LiteralControl("<object id=\"MaThinIEActiveX\" classid=\"clsid:DD3F0167-1D1A-4898-9F3C-56D726C1D7A0\" codebase=\"..\\..\\..\\MaThinIEActiveX.ocx#Version=9,9,9,9\" width=\"1px\" height=\"1px\"></object>"));
			}
			
			// Reads TabDialog, which this class assigns only in GlobalSetup, so the dialog must
			// already be resolved by this point.
			SendRightsDataToGrid();
		}
		private void SendRightsDataToGrid() {
			jsonObject json = new jsonObject();

			// The four booleans become properties of the rightsData object, for example {oppRead:
			// true, oppInsert: false, ...}, letting client script match the server's button locks.
			json.AddAttribute("oppRead", TabDialog.CurrentUser.Rights.OpportunityRead.Value);
			json.AddAttribute("oppInsert", TabDialog.CurrentUser.Rights.OpportunityInsert.Value);
			json.AddAttribute("oppModify", TabDialog.CurrentUser.Rights.OpportunityModify.Value);
			json.AddAttribute("oppDelete", TabDialog.CurrentUser.Rights.OpportunityDelete.Value);

			string data = outputJsonObject("rightsData", json);

			// The registration key ties this block to this control type, so a second registration
			// under the same key is ignored; the final true wraps the text in script tags.
			Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "headerData", data, true);
			return;
		}

		private string outputJsonObject(string varName, jsonObject json) {
			// For varName "rightsData" this yields a line such as "var rightsData = {...};",
			// framed by newlines.
			return String.Format("\nvar {0} = {1};\n", varName, json.ToString());
		}

		bool GlobalSetupIsDone = false;
		private OpportunityAccess oppAccess;

		private void GlobalSetup()
		{
			// Makes repeated calls from RefreshContent and DoAction within one request do the
			// setup work only once.
			if (GlobalSetupIsDone)
				return;

			GlobalSetupIsDone = true;

			// Assumes this control sits exactly three levels below a MaxTabbedDialog that is also
			// a MaxTabbedAbDialog, otherwise the casts throw InvalidCastException.
			TabDialog = (MaxTabbedDialog)Parent.Parent.Parent;
			TabDialog.HideDownloadButton();

			if (TabDialog.Mode == MaxTabbedDialogMode.New)
				TabDialog.Mode = MaxTabbedDialogMode.View;

			CurrentEntry = ((MaxTabbedAbDialog)TabDialog).CurrentEntry;

			oppAccess = TabDialog.Master.CreateOpportunityAccess(TabDialog.LoginString);
			CurrentUser = TabDialog.CurrentUser;

			// Mode is View from here on, so panelView is shown and panelEdit hidden.
			TabDialog.Mode = MaxTabbedDialogMode.View;

			panelView.Visible = TabDialog.Mode == MaxTabbedDialogMode.View;
			panelEdit.Visible = TabDialog.Mode == MaxTabbedDialogMode.Edit;

			SecurityAccess();

			TabDialog.SetDeleteButtonOnClick("deleteCurrentRows(); return false;");

			TabDialog.ClearAddButtonOnClick();
            // The entry key is URL-encoded so it can be passed as a query value when a new
            // opportunity is added.
            TabDialog.SetAddButtonOnClick(String.Format("return addNewOpportunity('{0}');", Server.UrlEncode(((MaxTabbedAbDialog)TabDialog).CurrentEntryKey)));

			TabDialog.ClearEditButtonOnClick();
            TabDialog.SetEditButtonOnClick("return openOpportunity();");
		}

		private void SecurityAccess()
		{
			// All three buttons are enabled first, then each one the user lacks the right for is
			// locked and disabled, so the result depends only on the current rights.
			TabDialog.EnableAddButton();
			TabDialog.EnableEditButton();
			TabDialog.EnableDeleteButton();

			if (!TabDialog.CurrentUser.Rights.OpportunityInsert.Value)
			{
				TabDialog.LockButton("ADD");
				TabDialog.DisableAddButton();
			}
			if (!TabDialog.CurrentUser.Rights.OpportunityModify.Value)
			{
				TabDialog.LockButton("EDIT");
				TabDialog.DisableEditButton();
			}
			if (!TabDialog.CurrentUser.Rights.OpportunityDelete.Value)
			{
				TabDialog.LockButton("DELETE");
				TabDialog.DisableDeleteButton();
			}
		}

		public override void RefreshContent()
		{
			GlobalSetup();

			TabDialog.HideDownloadButton();
			TabDialog.DisableDownloadButton();

			TabDialog.HideActionsFooter();

            DisplayInViewMode();
		}

		private void DisplayInViewMode()
		{
			// Reuses a provider already registered for this grid's client ID, and creates a new
			// one only when none is found.
			OppGridDataProvider dp = (OppGridDataProvider)MaxGrid2DataServer.FindDataProvider(Page, oppsDialogGrid.ClientID);
			oppsDialogGrid.AllowSorting = true;
            TabDialog.GridManager.Add(oppsDialogGrid.ClientID);

			if (null == dp)
			{
				dp = new OppGridDataProvider(TabDialog.Master, TabDialog.LoginString, TabDialog.CurrentUser);
			}

			// Scopes the grid's rows to the dialog's current entry.
			dp.ParentKey = CurrentEntry.Key;
			NewlyAddedEntryManager _newlyAddedEntryManager = new NewlyAddedEntryManager(Page);
			// When the page carries a newly added entry under key 3, that key becomes the grid's
			// current key.
			if (_newlyAddedEntryManager.HasKey(3)) {
				oppsDialogGrid.CurrentKey = _newlyAddedEntryManager.GrabKey(3);
			}

			oppsDialogGrid.DefaultReportTitle = m_StrResMgr.GetString(-1, "GEN_AB_OPP_REPORT_TITLE");
			oppsDialogGrid.EmptyGridReporterErrorText = m_StrResMgr.GetString(-1, "MSG_REPORTER_EMPTY_GRID_ERROR"); 

			oppsDialogGrid.DataProvider = dp;
		}  

		override protected void OnInit(EventArgs e)
		{
			SetInterfaceStrings();
			InitializeComponent();
			base.OnInit(e);
		}

		private void InitializeComponent()
		{
		}

		public override bool DoAction(Valraria.Web.UI.ActionsFooter.MaxActionEnum Action)
		{
			// Close needs no dialog setup and returns at once; every other action resolves
			// TabDialog first.
			if (Action != Valraria.Web.UI.ActionsFooter.MaxActionEnum.Close)
				GlobalSetup();

			switch (Action)
			{
				case Valraria.Web.UI.ActionsFooter.MaxActionEnum.Close:
					return true;

				case Valraria.Web.UI.ActionsFooter.MaxActionEnum.Find:
					TabDialog.Mode = MaxTabbedDialogMode.View;
					OnContentUpdate();
					break;

				case Valraria.Web.UI.ActionsFooter.MaxActionEnum.Save:
					TabDialog.Mode = MaxTabbedDialogMode.View;
					break;

				case Valraria.Web.UI.ActionsFooter.MaxActionEnum.New:
					TabDialog.Mode = MaxTabbedDialogMode.View;
					break;

				case Valraria.Web.UI.ActionsFooter.MaxActionEnum.Delete:
					DeleteOpps();
					break;

				case Valraria.Web.UI.ActionsFooter.MaxActionEnum.Cancel:
					TabDialog.Mode = MaxTabbedDialogMode.View;
					panelView.Visible = true;
					break;
			}
			// Every action reports success to the caller.
			return true;
		}

		private void DisplayOpportunity()
		{
			TabDialog.SaveButtonPostbackReference();
		}

		private void InsertOpportunity()
		{
			string webUrl = TabDialog.SaveButtonPostbackReference();
			jscript.openDialogAndThen(Page, "TabDialogFrame.aspx?TabDialog=Opportunity&masterKey=" + Server.UrlEncode(((MaxTabbedAbDialog)TabDialog).CurrentEntryKey), 682, 570, webUrl);
		}

		private void DeleteOpps()
		{
			RefreshContent();
		}

		private void DeleteOpp(string sOppKey)
		{
			try
			{
				if (sOppKey != "")
				{
					oppAccess.Delete(sOppKey);
				}
			}
			catch (Exception)
			{ }
		}
	}

}
