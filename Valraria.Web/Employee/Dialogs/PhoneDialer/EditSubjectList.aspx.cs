/*
 * Runs a dialog page for keeping the ordered list of items in one table-type user-defined field,
 * which holds phone subjects. On each load it checks the session, reads access objects from it and
 * registers client scripts, then fills the grid with the sorted items. It also sets which buttons
 * are enabled. Add and Modify open a modal properties dialog on the client and only rebuild the
 * grid when that dialog reports a change. Delete, Move Up and Move Down change the item on the
 * server and then rebuild the grid. The hidden fields carry the selected key and a "changed" flag
 * between the browser and the server.
 */
namespace Valraria.Employee.Dialogs.PhoneDialer
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Data;
	using System.Text;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Valraria.Administrator;
	using Comparers = Valraria.Employee.Comparers;
	using ES = Valraria.Employee.StaticClasses;
	using EmpSecurity = Valraria.Employee.Security;
	using MxD = Valraria.Data;

	public class EditSubjectList : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
	{
		#region Screen Details
		protected HtmlGenericControl pageTitle;
		protected System.Web.UI.ScriptManager scriptManager;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hdnScrollTop;
		protected Panel panelExpiredSession;
		protected HtmlInputHidden hidSelectedValue;
		protected HtmlInputHidden hidChangeMade;

		protected System.Web.UI.WebControls.TableCell tcItemsList;
		protected System.Web.UI.WebControls.Label lblName;
		protected System.Web.UI.WebControls.TextBox txtSubject;
		protected System.Web.UI.WebControls.GridView subjectGrid;
		protected System.Web.UI.WebControls.Button AddButton;
		protected System.Web.UI.WebControls.Button ModifyButton;
		protected System.Web.UI.WebControls.Button DeleteButton;
		protected System.Web.UI.WebControls.Button PropertiesButton;
		protected System.Web.UI.WebControls.Button MoveUpButton;
		protected System.Web.UI.WebControls.Button MoveDownButton;
		protected System.Web.UI.WebControls.Button CloseButton;
		protected System.Web.UI.UpdatePanel uPanel;
		protected Panel panelSetup;
		protected System.Web.UI.HtmlControls.HtmlForm EditPhoneSubjectForm;
		#endregion Screen Details

		#region Private Members
		/// <summary>
		/// ID that PopulateList looks up among the UDF definitions to find the phone-subject field.
		/// </summary>
		private const int PHONE_SUBJECT_ID = 60003;
		private StrResourceMgr m_StrResMgr;
		private string loginString;
		private MxD.AddressBookMaster abMaster;
		private MxD.DetailFieldAccess dfAccess;
		private MxD.UserAccess uAccess;
		private MxD.User currentUser;
		/// <summary>
		/// Hides the base Profile with a typed cast of the context profile.
		/// </summary>
		new protected System.Web.Profile.DefaultProfile Profile
		{
			get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
		}
		new protected ASP.global_asax ApplicationInstance
		{
			get { return (ASP.global_asax)this.Context.ApplicationInstance; }
		}

		/// <summary>
		/// Shared signature for the five setup-list readers, so ReadUdfSetup can try them in turn.
		/// </summary>
		private delegate MxD.UdfSetupList ReadSomeUdfSetupList(string searchString, bool readItems);
		#endregion Private Members

		#region Methods
		private void SetInterfaceStrings()
		{
			// When the session has no resource manager, every label keeps its markup text and the
			// three interface-string fields stay "".
			m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
			if (m_StrResMgr == null)
				return;
			pageTitle.InnerText = m_StrResMgr.GetString(-1, "GEN_PHONE_SUBJECT_TITLE");
			interfaceStringSessionTimeout = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_TIME_OUT");
			interfaceStringSessionExpired = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_EXPIRED");
			interfaceStringExpireReason = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_EXPIRED_REASON");
			tcItemsList.Text = m_StrResMgr.GetString(-1, "GEN_PHONE_SUBJECT_ITEMS_LIST");
			lblName.Text = m_StrResMgr.GetString(-1, "GEN_PHONE_SUBJECT_NAME");
			txtSubject.Text = m_StrResMgr.GetString(-1, "GEN_PHONE_SUBJECT_SUBJECT");
			AddButton.Text = m_StrResMgr.GetString(-1, "GEN_PHONE_SUBJECT_ADD");
			ModifyButton.Text = m_StrResMgr.GetString(-1, "GEN_PHONE_SUBJECT_MODIFY");
			DeleteButton.Text = m_StrResMgr.GetString(-1, "GEN_PHONE_SUBJECT_DELETE");
			PropertiesButton.Text = m_StrResMgr.GetString(-1, "GEN_PHONE_SUBJECT_PROPERTIES");
			MoveUpButton.Text = m_StrResMgr.GetString(-1, "GEN_PHONE_SUBJECT_MOVEUP");
			MoveDownButton.Text = m_StrResMgr.GetString(-1, "GEN_PHONE_SUBJECT_MOVEDOWN");
			CloseButton.Text = m_StrResMgr.GetString(-1, "GEN_PHONE_SUBJECT_CLOSE");
		}

		private bool HasSessionExpired()
		{
			// A new session, or a missing login string or address book, shows the expired panel
			// and hides the editor; callers then stop before touching session data.
			if (Session.IsNewSession || Session["loginString"] == null || Session["maxAb"] == null)
			{
				this.panelExpiredSession.Visible = true;
				this.panelSetup.Visible = false;
				return true;
			}
			else
				return false;
		}

		private bool DoGeneralSettingsOnLoad()
		{
			try
			{
				// Any missing session value here throws and falls to the general catch below,
				// which closes the window with "exception".
				this.loginString = Session["loginString"].ToString();
				this.abMaster = (MxD.AddressBookMaster)Session["maxAb"];
				dfAccess = (MxD.DetailFieldAccess)this.abMaster.CreateDetailFieldAccess(this.loginString);
				uAccess = (MxD.UserAccess)this.abMaster.CreateUserAccess(this.loginString);
				currentUser = (MxD.User)Session["loggedInUser"];

				Images.SetPortalFolderName(Session["PortalRootName"].ToString());

				// When the argument is false and the browser exposes document.all, the handler
				// clears event.returnValue so the click does not post back; the argument is
				// returned either way.
				string allowPostbackScript = @"<script>
					function allowPostback(v) {
						if (!v && document.all)
							event.returnValue = false;
						return v;
					}
					</script>";
				this.RegisterStartupScript("allowPostback", allowPostbackScript);

				// A result other than '0' or undefined marks hidChangeMade, so AddButton_Click
				// rebuilds the grid. The postback goes ahead unless the dialog returned 'cancel'
				// or nothing.
				string showADDDialogScript = @"<script>
					function showADDDialog()
                    {
						result = window.showModalDialog('SubjectProperties.aspx?mode=ADD', window, dialogWH(400, 220));		

                        if ((result != '0') && (result != undefined))
                        {// JDOE: Indicate if change has been made.
                            document.getElementById('hidChangeMade').value = 'true';
                        }

						return allowPostback((result != 'cancel') && (result != undefined));
					}</script>";
								

				// Same as the Add dialog, but passes the key from hidSelectedValue so the dialog
				// opens on the selected item.
				string showMODDialogScript = @"<script>
					function showMODDialog()
                    {
						key = document.getElementById('hidSelectedValue').value;
						result = window.showModalDialog('SubjectProperties.aspx?mode=MOD&key=' + key, window, dialogWH(400, 220));		

                        if ((result != '0') && (result != undefined))
                        {// JDOE: Indicate if change has been made.
                            document.getElementById('hidChangeMade').value = 'true';
                        }

						return allowPostback((result != 'cancel') && (result != undefined));
					}</script>";

				string checkForDeleteScript = @"<script>
					function checkForDelete() {  
							return allowPostback(confirm('<CONFIRMDELETE>'));
					}</script>";
				// The confirm text is put into the script as literal text, so the localized
				// message shows in the browser's confirm box.
				checkForDeleteScript = checkForDeleteScript.Replace("<CONFIRMDELETE>", this.m_StrResMgr.GetString(-1, "MSG_PHONE_SUBJECT_CONFIRM_DELETE"));

				string showPROPDialogScript = @"<script>
					function showPROPDialog()
                    {
						key = document.getElementById('hidSelectedValue').value;
						result = window.showModalDialog('SubjectProperties.aspx?mode=PROP&key=' + key, window, dialogWH(400, 220));
					}</script>";
				this.RegisterStartupScript("showADDDialog", showADDDialogScript);
				this.RegisterStartupScript("showMODDialog", showMODDialogScript);
				this.RegisterStartupScript("checkForDelete", checkForDeleteScript);
				this.RegisterStartupScript("showPROPDialog", showPROPDialogScript);

				// Each handler is called through "return", so a false result cancels the button's
				// server postback.
				string showAdd = "javascript: return showADDDialog();";
				string showModify = "javascript: return showMODDialog();";
				string showDelete = "javascript: return checkForDelete();";
				string showProperties = "javascript: return showPROPDialog();";
				AddButton.Attributes.Add("onclick", showAdd);
				ModifyButton.Attributes.Add("onclick", showModify);
				DeleteButton.Attributes.Add("onclick", showDelete);
				PropertiesButton.Attributes.Add("onclick", showProperties);
			}
			catch (UnauthorizedAccessException)
			{
				this.panelExpiredSession.Visible = true;
				return false;
			}
			catch (Exception)
			{
				ES.JavaScript.CloseWindow(this, "exception");
				return false;
			}
			return true;
		}
		private void PopulateList()
		{
			try
			{
				// Any failure of the login check shows the expired panel and leaves the grid
				// unbound.
				this.loginString = UserAccess.CheckLogin(this);
			}
			catch
			{
				this.panelExpiredSession.Visible = true;
				return;
			}
			DataTable tbl = new DataTable("PhoneSubjects");
			CreateDataTable(tbl);

			MxD.AbEntry currentEntry = new Valraria.Data.AbEntry();
            MxD.UdfDefinitionList udfDefnList = ((MxD.UdfAccess)this.dfAccess).ReadUdfDefinitionAndUdfList(currentEntry.Key, true);
			MyUdf currentMyUdf = UdfManager.GetMyUdfByID(udfDefnList, PHONE_SUBJECT_ID);
			// With no phone-subject field defined, the method returns before binding, so the grid
			// stays empty.
			if (currentMyUdf.Key == null)
				return;

			MxD.UdfSetupTable udfST = (MxD.UdfSetupTable)ReadUdfSetup(currentMyUdf.Key);
			// Sorted into a new list; the items in udfST.Items keep their order.
			MxD.UdfSetupTableItemList SortedItems = SortUdfSetupTableItemList(udfST.Items);

			int i = 0;
			int preSelectedRow = -1;
			foreach (MxD.UdfSetupTableItem item in SortedItems)
			{
				DataRow dr = tbl.NewRow();
				dr[0] = item.Key;
				// Names are HTML-encoded here, so the grid shows them as text and not as markup.
				dr[1] = Server.HtmlEncode(item.Name.Value);
				dr[2] = Server.HtmlEncode(MaxData.GetUserDisplayNameByKey(this, this.uAccess, item.RequestedBy.Value));
				tbl.Rows.Add(dr);
				// Keeps the selection across rebuilds. If hidSelectedValue holds the key of the
				// second sorted item, preSelectedRow becomes 1.
				if (item.Key == hidSelectedValue.Value)
					preSelectedRow = i;
				i++;
			}

			this.subjectGrid.DataSource = tbl.DefaultView;
			this.subjectGrid.DataKeyNames = new string[] {"key"};
			this.subjectGrid.Columns[0].HeaderText = this.m_StrResMgr.GetString(-1, "GEN_PHONE_SUBJECT_ITEM_VALUE");
			this.subjectGrid.Columns[1].HeaderText = this.m_StrResMgr.GetString(-1, "GEN_PHONE_SUBJECT_REQUESTED_BY");
			this.subjectGrid.DataBind();

			// If the remembered key no longer appears, as after a delete, the first row is
			// selected and its key is written back to hidSelectedValue.
			if (preSelectedRow > -1)
				this.subjectGrid.SelectedIndex = preSelectedRow;
			else
			{
				if (this.subjectGrid.Rows.Count > 0)
				{
					this.subjectGrid.SelectedIndex = 0;
					this.hidSelectedValue.Value = this.subjectGrid.SelectedValue.ToString();
				}
			}
		}


		private void CreateDataTable(DataTable tbl)
		{
			// Column order must match the dr[0], dr[1] and dr[2] indexes used in PopulateList.
			tbl.Columns.Add("KEY", typeof(string));
			tbl.Columns.Add("ItemValue", typeof(string));
			tbl.Columns.Add("RequestedBy", typeof(string));
		}

		private MxD.UdfSetup ReadUdfSetup(string UdfSetupKey)
		{
			MxD.UdfAccess udfAccess = this.abMaster.CreateUdfAccess((string)Session["loginString"]);
			// The readers are tried in this order: address book entry, case, opportunity,
			// campaign, user.
			ReadSomeUdfSetupList[] readSomeUdfSetups = new ReadSomeUdfSetupList[]{
                new ReadSomeUdfSetupList(udfAccess.ReadAbEntryUdfSetupList), 
                new ReadSomeUdfSetupList(udfAccess.ReadCSCaseUdfSetupList),
                new ReadSomeUdfSetupList(udfAccess.ReadOpportunityUdfSetupList),
                new ReadSomeUdfSetupList(udfAccess.ReadCampaignUdfSetupList),
                new ReadSomeUdfSetupList(udfAccess.ReadUserUdfSetupList)
            };

			MxD.UdfSetupList udfSetups = null;
			int i = 0;
			// Stops at the first reader that returns items. If the key belongs to an opportunity
			// setup, the first two calls return 0 items and the loop stops at i = 2.
			while (i < readSomeUdfSetups.Length &&
				(udfSetups = readSomeUdfSetups[i](string.Format(Search.KEY(UdfSetupKey)), true)).Count == 0)
			{
				i++;
			}

			// When all five readers return empty lists, udfSetups holds the last empty result and
			// the method returns null.
			if (udfSetups.Count > 0)
				return udfSetups[0];
			else
				return null;
		}

		private MxD.UdfSetupTableItemList SortUdfSetupTableItemList(MxD.UdfSetupTableItemList oList)
		{
			// Sorting happens in an ArrayList copy, using the item comparer, and the result is
			// then copied into a new typed list.
			System.Collections.ArrayList alist = new System.Collections.ArrayList(oList);
			alist.Sort(new Comparers.UdfSetupTableItemComparer());
			MxD.UdfSetupTableItemList oNewList = new MxD.UdfSetupTableItemList();
			foreach (MxD.UdfSetupTableItem u in alist)
				oNewList.Add(u);
			return oNewList;
		}

		private void EnableAndDisableButtons()
		{
			// An empty grid disables every button except Add and Close.
			bool disableButtons = 0 == subjectGrid.Rows.Count;
			ModifyButton.Enabled = !disableButtons;
			DeleteButton.Enabled = !disableButtons;
			PropertiesButton.Enabled = !disableButtons;
			MoveUpButton.Enabled = !disableButtons;
			MoveDownButton.Enabled = !disableButtons;
			// With three rows and row 2 selected, 2 == 3 - 1, so Move Down is disabled; with a
			// single row both move buttons are disabled.
			if (subjectGrid.SelectedIndex == 0)
				MoveUpButton.Enabled = false;
			if (subjectGrid.SelectedIndex == subjectGrid.Rows.Count - 1)
				MoveDownButton.Enabled = false;
		}
		#endregion Methods

		#region Overrides

		protected override void OnInit(EventArgs e)
		{
			// Interface strings are set before the handlers are wired, when the session's resource
			// manager exists; the other methods use m_StrResMgr as well.
			this.SetInterfaceStrings();

			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// These Click handlers run after Page_Load on a postback, so they see the grid that
			// Page_Load has just filled.
			this.AddButton.Click += new System.EventHandler(this.AddButton_Click);
			this.ModifyButton.Click += new System.EventHandler(this.ModifyButton_Click);
			this.DeleteButton.Click += new System.EventHandler(this.DeleteButton_Click);
			this.PropertiesButton.Click += new System.EventHandler(this.PropertiesButton_Click);
			this.MoveUpButton.Click += new System.EventHandler(this.MoveUpButton_Click);
			this.MoveDownButton.Click += new System.EventHandler(this.MoveDownButton_Click);
			this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);

			base.OnInit(e);
		}
		#endregion Overrides

		#region Web Form Designer generated code
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			
		}
		#endregion Web Form Designer generated code

		#region Page Events

		/// <summary>
		/// Page_Load rebuilds the list on every request, postbacks included, before any button
		/// handler runs.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			if (HasSessionExpired()) { return; }

			if (DoGeneralSettingsOnLoad())
			{
				PopulateList();
				EnableAndDisableButtons();
			}
			ES.JavaScript.SetDefaultButton(this, AddButton.ID);
		}

		protected void subjectGrid_OnSelectedIndexChanged(object sender, EventArgs e)
		{
			// Stores the key so the next rebuild can select the same item again.
			hidSelectedValue.Value = subjectGrid.SelectedValue.ToString();
			EnableAndDisableButtons();
		}
        protected void subjectGrid_OnRowDataBound(object sender, GridViewRowEventArgs e)
        {
            // RowCommand for some reason is not supported. Try to use a javascript workaround.
            //http://aspalliance.com/448
            if (e.Row.RowType == DataControlRowType.DataRow)
                e.Row.Attributes.Add("onClick", this.Page.ClientScript.GetPostBackEventReference(subjectGrid, "Select$" + e.Row.RowIndex));
        }
		#endregion Page Events

		#region Control Events
		private void AddButton_Click(object sender, System.EventArgs e)
		{
			if (HasSessionExpired()) { return; }

			// The client script sets this flag only when the dialog returned a real result, so a
			// cancelled dialog does not cause a second rebuild.
			if (hidChangeMade.Value == "true")
			{
				PopulateList();
				EnableAndDisableButtons();
			}
		}

		private void ModifyButton_Click(object sender, System.EventArgs e)
		{
			if (HasSessionExpired()) { return; }

            if (hidChangeMade.Value == "true")
            {
                PopulateList();
                EnableAndDisableButtons();
            }
		}

		private void DeleteButton_Click(object sender, System.EventArgs e)
		{
			if (HasSessionExpired()) { return; }

			// The grid's selected key is read before the list is rebuilt; rebuilding afterwards
			// drops the deleted row and selects the first row.
			string key = this.subjectGrid.SelectedValue.ToString();
			if (key != "")
			{
				((MxD.UdfAccess)this.dfAccess).UdfSetupTableItemDelete(key);
			}
			PopulateList();
			EnableAndDisableButtons();
			// Setting the flag tells later requests and the caller that the list has changed.
			hidChangeMade.Value = "true";
		}

		private void PropertiesButton_Click(object sender, System.EventArgs e)
		{
		}

		private void MoveUpButton_Click(object sender, System.EventArgs e)
		{
			if (HasSessionExpired()) { return; }

			// A fresh detail-field access is made from the login string and used for the move.
			MxD.DetailFieldAccess dfAccess = (MxD.DetailFieldAccess)this.abMaster.CreateDetailFieldAccess(this.loginString);
			string key = this.subjectGrid.SelectedValue.ToString();
			((MxD.UdfAccess)dfAccess).UdfSetupTableItemMoveUp(key);
			PopulateList();
			EnableAndDisableButtons();
			hidChangeMade.Value = "true";
		}

		private void MoveDownButton_Click(object sender, System.EventArgs e)
		{
			if (HasSessionExpired()) { return; }

			// Moves the selected item one place down, then rebuilds so the order and the button
			// states match the stored list.
			string key = this.subjectGrid.SelectedValue.ToString();
			((MxD.UdfAccess)this.dfAccess).UdfSetupTableItemMoveDown(key);
			PopulateList();
			EnableAndDisableButtons();
			hidChangeMade.Value = "true";
		}

		private void CloseButton_Click(object sender, System.EventArgs e)
		{
			// The selected row index is passed as the window's result when it closes.
			ES.JavaScript.CloseWindow(this, this.subjectGrid.SelectedIndex.ToString());
		}

		#endregion Control Events

		/// <summary>
		/// These initializers run before OnInit, so SetInterfaceStrings overwrites them with
		/// localized text when a resource manager exists.
		/// </summary>
		protected string interfaceStringSessionTimeout = "";
		protected string interfaceStringSessionExpired = "";
		protected string interfaceStringExpireReason = "";
	}
}
