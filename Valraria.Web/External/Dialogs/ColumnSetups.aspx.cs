/*
 * Runs a pop-up page for picking, adding, editing, deleting and retrieving saved column setups for
 * one of four list kinds, chosen by the "windowmode" query value. On each request, Page_Load first
 * validates that value, builds a ColumnSetupAccess from the session's address book and login, and
 * wires client scripts that open ColumnSetupsProperties as a modal dialog. After that it fills the
 * list box on the first request only. The button handlers run after Page_Load, so they rely on the
 * window mode and data access it set up. Their main job is to rebind the list after a client
 * dialog has changed the stored setups.
 */
using System;
using System.Web.UI.WebControls;
using Valraria.Data;
using Valraria.External.StaticClasses;
using System.Collections;

namespace Valraria.External.Dialogs
{
	public partial class ColumnSetups : System.Web.UI.Page
	{
		/// <summary>
		/// These values are the accepted "windowmode" query values; anything else closes the window
		/// with "exception".
		/// </summary>
		const int WINDOWMODE_ABENTRY = 1;
		const int WINDOWMODE_OPPORTUNITY = 2;
		const int WINDOWMODE_CSCASE = 3;
		const int WINDOWMODE_CAMPAIGN = 4;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidSelectedValues;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.ListBox cbColumnSetups;
		protected System.Web.UI.WebControls.Table Table4;
		protected System.Web.UI.WebControls.Table Table3;
		protected System.Web.UI.WebControls.Button AddButton;
		protected System.Web.UI.WebControls.Button PropertiesButton;
		protected System.Web.UI.WebControls.Button SaveButton;
		protected System.Web.UI.WebControls.Button DeleteButton;
		protected System.Web.UI.WebControls.Button RetrieveButton;
		protected System.Web.UI.WebControls.Button CloseButton;
		protected System.Web.UI.WebControls.Table Table2;
		protected System.Web.UI.WebControls.Table Table999;
		protected System.Web.UI.HtmlControls.HtmlForm FavListsForm;

		private AddressBookMaster addressBookMaster;
		private ColumnSetupAccess oColumnSetupAccess;
		/// <summary>
		/// Not kept in ViewState; it is parsed again from the query string on every request,
		/// postbacks included.
		/// </summary>
		int iWindowMode;

		/// <summary>
		/// Returns false after closing the window whenever the page cannot be used, and Page_Load
		/// then skips list loading.
		/// </summary>
		private bool DoGeneralSettingsOnLoad()
		{
			try
			{
				//Check that this form was opened with a valid windowmode value  
				//(WINDOWMODE_ABENTRY, WINDOWMODE_OPPORTUNITY, WINDOWMODE_CSCASE, WINDOWMODE_CAMPAIGN)
				//in the query string.

				iWindowMode = 0;
				try {
					// A missing parameter is null, so int.Parse throws; that and non-numeric text
					// both become 0 and fail the check below, as does a number such as 5.
					iWindowMode = int.Parse(Request.QueryString["windowmode"]);
				}
				catch (Exception) {
					iWindowMode = 0;
				}
				if (WINDOWMODE_ABENTRY != iWindowMode && WINDOWMODE_OPPORTUNITY != iWindowMode && 
					WINDOWMODE_CSCASE != iWindowMode && WINDOWMODE_CAMPAIGN != iWindowMode ) {
					JavaScript.CloseWindow(this, "exception");
					return false;
				}

				string colsetpreviewkey = "";
				try {
					// The QueryString indexer returns null, not an exception, when the key is
					// absent, so null can be stored in the session.
					colsetpreviewkey = Request.QueryString["colsetpreviewkey"];
				}
				catch (Exception) {
					colsetpreviewkey = "";
				}
				Session["columnSetupPreviewKey"] = colsetpreviewkey;

				// A missing session entry throws NullReferenceException here, which is reported as
				// "exception", not "sessionexpired".
				string loginString = Session["loginString"].ToString();
				this.addressBookMaster = (AddressBookMaster)Session["maxAb"];
				this.oColumnSetupAccess = this.addressBookMaster.CreateColumnSetupAccess(loginString);

                //Set the image folder path
                Images.SetPortalFolderName(Session["PortalRootName"].ToString());
				//allow postback in javascript inserted postbacks. Necessary to avoid losing control values when clicking cancel button
				string strDelConfirmationTemplate = @"<script>
					function allowPostback(v) {
						if (!v && document.all)
							event.returnValue = false;
						return v;
					}
					</script>";
				//General javascript that can be used throughout the html
				RegisterStartupScript("allowPostback", strDelConfirmationTemplate);

				//javascript to url encode keys
				string strEncodecKeyForUrl = @"<script>
					function encodeKeyForUrl(key){
						var temp = key;
						var i = temp.indexOf('+');
						while(i > -1)
						{
							temp = temp.replace('+', '&plus;');
							i = temp.indexOf('+', i + 6);
						}
						return escape(temp);
					}
					</script>";
				// Replaces each '+' with the six-character "&plus;" and resumes the search past
				// it, then escape()s the result; "a+b" becomes "a%26plus%3Bb".
				RegisterStartupScript("encodeKeyForUrl", strEncodecKeyForUrl);

				// Each dialog returns a value, and the postback runs only when that value is
				// neither 'canceled' nor undefined (window closed). The server handler then just
				// reloads the list.
				string sClientScriptADDProps = @"<script>
					function showADDDialog() {
						result = window.showModalDialog('../Dialogs/ColumnSetupsProperties.aspx?mode=ADD&wm=" + Convert.ToString(iWindowMode) + @"', window, 'edge: Raised;help:no;resizable:no; status:yes; scroll:no; dialogWidth:540px; dialogHeight:580px; ');		
						return allowPostback(result != 'canceled' && result != undefined);
					}</script>";
				// Opens the properties dialog in ADD mode but passes the selected key, unlike the
				// plain ADD dialog.
				string sClientScriptSAVEProps = @"<script>
					function showSAVEDialog() {
						key = document.getElementById('cbColumnSetups').value;
						result = window.showModalDialog('../Dialogs/ColumnSetupsProperties.aspx?mode=ADD&wm=" + Convert.ToString(iWindowMode) + @"&key=' + encodeKeyForUrl(key), window, 'edge: Raised;help:no;resizable:no; status:yes; scroll:no; dialogWidth:540px; dialogHeight:580px; ');		
						return allowPostback(result != 'canceled' && result != undefined);
					}</script>";
				string sClientScriptPROPProps = @"<script>
					function showPROPDialog() {
						key = document.getElementById('cbColumnSetups').value;
						result = window.showModalDialog('../Dialogs/ColumnSetupsProperties.aspx?mode=PROP&wm=" + Convert.ToString(iWindowMode) + @"&key=' + encodeKeyForUrl(key), window, 'edge: Raised;help:no;resizable:no; status:yes; scroll:no; dialogWidth:540px; dialogHeight:580px; ');		
						return allowPostback(result != 'canceled' && result != undefined);
					}</script>";

				RegisterStartupScript("showADDDialog", sClientScriptADDProps);
				RegisterStartupScript("showSAVEDialog", sClientScriptSAVEProps);
				RegisterStartupScript("showPROPDialog", sClientScriptPROPProps);			

				string confirmMessage = "javascript: return " + @"allowPostback(confirm('" + "Are you sure you want to delete the selected Column Setup?" + @"'));";
				string saveMessage = "javascript: return showSAVEDialog();";
				string addMessage = "javascript: return showADDDialog();";
				string propertiesMessage = "javascript: return showPROPDialog();";

				// Cancel in the confirm box returns false, so no postback happens and nothing is
				// deleted.
				DeleteButton.Attributes.Add("onclick", confirmMessage);
				SaveButton.Attributes.Add("onclick", saveMessage);
				AddButton.Attributes.Add("onclick", addMessage);
				PropertiesButton.Attributes.Add("onclick", propertiesMessage);
			}
			catch (UnauthorizedAccessException) {
				JavaScript.CloseWindow(this, "sessionexpired");
				return false;
			}
			catch (Exception) {
				JavaScript.CloseWindow(this, "exception");
				return false;
			}

			return true;
		}

		/// <summary>
		/// With bRefresh false, it binds only on the first request, since ViewState keeps the items
		/// on postbacks. With true, it always reloads from the store and tries to keep the current
		/// selection.
		/// </summary>
		private void PopulateList(bool bRefresh) {
			string oldSelectedValue = "";
			if (bRefresh) {
				try {
					// Read before DataBind, which replaces the items and loses the selection.
					oldSelectedValue = cbColumnSetups.SelectedValue;
				}
				catch (Exception) {
				}
			}

			if (IsPostBack && !bRefresh) {
				return;
			}

			ColumnSetupList oColumnSetupList = new ColumnSetupList();
			// Any other mode leaves the empty list, but DoGeneralSettingsOnLoad has already
			// rejected such modes.
			switch (iWindowMode) {
				case WINDOWMODE_ABENTRY:
					oColumnSetupList = this.oColumnSetupAccess.ReadAbEntryColumnSetupList();
					break;
				case WINDOWMODE_OPPORTUNITY :
					oColumnSetupList = this.oColumnSetupAccess.ReadOpportunityColumnSetupList();
					break;
				case WINDOWMODE_CSCASE :
					oColumnSetupList = this.oColumnSetupAccess.ReadCSCaseColumnSetupList();
					break;
				case WINDOWMODE_CAMPAIGN :
					oColumnSetupList = this.oColumnSetupAccess.ReadCampaignColumnSetupList();
					break;
			}

			//Insert sorted list of items
			cbColumnSetups.DataSource = SortColumnSetupList(oColumnSetupList);
			cbColumnSetups.DataTextField = "DisplayValue";
			cbColumnSetups.DataValueField = "Key";
			cbColumnSetups.DataBind();

			//Select old selected value
			if (bRefresh && 0 < oldSelectedValue.Length && null != cbColumnSetups.Items.FindByValue(oldSelectedValue)) {
				cbColumnSetups.SelectedValue = oldSelectedValue;
			}
			else {
				//Need to select one always
				string lowestDefaultString = "ZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZ";
				foreach (System.Web.UI.WebControls.ListItem li in cbColumnSetups.Items) {
					li.Selected = false;
					if (0 < (li.Text.CompareTo(lowestDefaultString))) {
						lowestDefaultString = li.Text;
					}
				}
				//if 1 or more occurrences found
				if (0 != lowestDefaultString.CompareTo(
					"ZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZ")) {
					// Selects the first item with that text if several share it.
					cbColumnSetups.Items.FindByText(lowestDefaultString).Selected = true;
				}
				else {
					//if nothing found, select first row in list
					if (0 < cbColumnSetups.Items.Count) {
						// Typical names such as "Alpha" and "Beta" compare below the sentinel, so
						// this branch picks the first item in sorted order.
						cbColumnSetups.Items[0].Selected = true;
					}
				}
			}
		}

		protected void Page_Load(object sender, System.EventArgs e)
		{
			if (DoGeneralSettingsOnLoad()) {
				PopulateList(false);
				EnableAndDisableButtons();
			}
			// Runs even when loading failed and the close script was already emitted.
			JavaScript.SetDefaultButton(this, PropertiesButton.ID);
		}

		private void EnableAndDisableButtons()
		{
			// Save, Retrieve, Properties and Delete all need a selected setup; Add and Close stay
			// enabled even with an empty list.
			bool bEnable = !(0 == cbColumnSetups.Items.Count);
			SaveButton.Enabled = bEnable;
			RetrieveButton.Enabled = bEnable;
			PropertiesButton.Enabled = bEnable;
			DeleteButton.Enabled = bEnable;
		}

		#region Web Form Designer generated code
		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			RetrieveButton.Click += new System.EventHandler(this.RetrieveButton_Click);
			CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
			AddButton.Click += new System.EventHandler(this.AddButton_Click);
			SaveButton.Click += new System.EventHandler(this.SaveButton_Click);
			PropertiesButton.Click += new System.EventHandler(this.PropertiesButton_Click);
			DeleteButton.Click += new System.EventHandler(this.DeleteButton_Click);
			cbColumnSetups.SelectedIndexChanged += new System.EventHandler(this.cbColumnSetups_SelectedIndexChanged);
			base.OnInit(e);
		}
		private void InitializeComponent()
		{
            
		}
		#endregion

		private void RetrieveButton_Click(object sender, System.EventArgs e)
		{
			// SelectedIndex is -1 when nothing is selected, so the click then does nothing.
			if (0 <= cbColumnSetups.SelectedIndex) {
				//Store the selected filter in session for selection next time screen/list is opened
				switch (iWindowMode) {
					case WINDOWMODE_ABENTRY :
						// Each mode keeps its own session key, so a choice in one list kind does
						// not change another's remembered selection.
						Session.Add("filterSelectionAbEntryColumnSetup", this.cbColumnSetups.SelectedValue);
						break;
                    case WINDOWMODE_OPPORTUNITY :
                        Session.Add("filterSelectionOpportunityColumnSetup", this.cbColumnSetups.SelectedValue);
						break;
					case WINDOWMODE_CSCASE :
						Session.Add("filterSelectionCSCaseColumnSetup", this.cbColumnSetups.SelectedValue);
						break;
					case WINDOWMODE_CAMPAIGN :
						Session.Add("filterSelectionCampaignColumnSetup", this.cbColumnSetups.SelectedValue);
						break;
				}
				// The selected key is passed as the window's return value to whatever opened this
				// dialog.
				JavaScript.CloseWindow(this, this.cbColumnSetups.SelectedValue);
			}
		}

		private void CloseButton_Click(object sender, System.EventArgs e)
		{
			JavaScript.CloseWindow(this, "canceled");
		}

		/// <summary>
		/// Copies the items into an ArrayList to sort them with ColumnSetupComparer, then builds a
		/// new list in that order. ArrayList.Sort is not stable, so items the comparer rates equal
		/// may change order.
		/// </summary>
		private ColumnSetupList SortColumnSetupList(ColumnSetupList fList) {
			ArrayList tempArray = new ArrayList(fList);
			tempArray.Sort(new ColumnSetupComparer() );
			ColumnSetupList returnList = new ColumnSetupList();
			for (int i = 0; i < tempArray.Count; i++) {
				returnList.Add((ColumnSetup)tempArray[i]);
			}
			return returnList;
		}

		private void cbColumnSetups_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			
		}

		private void AddButton_Click(object sender, System.EventArgs e)
		{
			// The client ADD dialog has already stored the new setup; this only reloads the list
			// and button states.
			PopulateList(true);
			EnableAndDisableButtons();
		}

		private void SaveButton_Click(object sender, System.EventArgs e)
		{
			PopulateList(true);
			EnableAndDisableButtons();
		}

		private void PropertiesButton_Click(object sender, System.EventArgs e)
		{
			if (0 <= cbColumnSetups.SelectedIndex) {
				// The list is reloaded because the dialog may have renamed the setup, which can
				// move it in the sorted order.
				PopulateList(true);
			}
		}

		private void DeleteButton_Click(object sender, System.EventArgs e)
		{
			if (0 <= cbColumnSetups.SelectedIndex) {
				this.oColumnSetupAccess.Delete(cbColumnSetups.SelectedValue);
				// Clears the selection, so the refresh reads an empty old value and falls back to
				// the default pick instead of the deleted key.
				cbColumnSetups.SelectedValue = null;
				PopulateList(true);
				EnableAndDisableButtons();
			}
		}

		public ColumnSetups()
		{
		}
	}
}
