/*
 * Runs a dialog that edits a territory (its name, description, account manager and list of search
 * rules) or creates one when no stored territory can be loaded. Page_Load reads the login and data
 * objects from session, then SetTerritoryInfo loads the territory and sends its stored search
 * string through RetrieveCatalog and LastSearch, which turn it into ValueSet rows shown in
 * SearchInputList. The rows are kept in ViewState under vwsSearchRows and are also saved to
 * LastSearchStorage and session. The Add and Change buttons open a client dialog that leaves its
 * chosen ValueSets in Session["advSearchValues"], and the click handlers read them on the next
 * postback. The territory object stays in Session["currentTerritoryForEditing"] across postbacks
 * until OK or Cancel removes it and closes the window with a return value.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using Valraria;
using Valraria.Administrator;
using Valraria.Employee;

namespace Valraria.Employee.Dialogs.Territory
{
	/// <summary>
	/// Summary description for TerritoryProperties, codebehind for TerritoryProperties.aspx
	/// </summary>
	public class TerritoryProperties : System.Web.UI.Page, IRequiresSessionState
	{
		// for cross-dialog use
		protected string interfaceStringDialogTitle = "";
		/// <summary>
		/// Set from the string resource manager in SetInterfaceStrings; they are protected so the
		/// page markup can bind them when DataBind runs.
		/// </summary>
		protected string interfaceStringMatchFld = "";
		protected string interfaceStringSearchCondition = "";
		protected string interfaceStringDetails = "";
		protected string interfaceStringNames = "";
		protected string interfaceStringDescription = "";
		protected string interfaceStringAcctMgr = "";
		protected string interfaceStringChg = "";
		protected string interfaceStringNotEqual = "";

		private bool IsNarrowListDisabled;
    
		/// <summary>
		/// ViewState key that keeps the ValueSet rule list across postbacks.
		/// </summary>
		private const string vwsSearchRows = "AdvSearchRows";
  
		/// <summary>
		/// Taken from Session["StringResourceManager"]; every localized text and message on the
		/// page is read through GetString(-1, key).
		/// </summary>
		private Administrator.StrResourceMgr m_StrResMgr = null;
  
		protected System.Web.UI.HtmlControls.HtmlInputHidden RowCount;
		protected System.Web.UI.HtmlControls.HtmlInputHidden SearchString;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidOwnerType;
		protected System.Web.UI.HtmlControls.HtmlInputHidden addResult;
		protected System.Web.UI.WebControls.TextBox txtTerritoryName;
		protected System.Web.UI.WebControls.TextBox txtTerritoryDescription;
		protected System.Web.UI.WebControls.DropDownList cbTerritoryAccountManager;
		protected System.Web.UI.WebControls.ListBox SearchInputList;
		/// <summary>
		/// Holds the ValueSet rules in the same order as SearchInputList, so item i of the list
		/// describes ValueSetRows[i]; Change, Remove and Expression rely on this shared index.
		/// </summary>
		private System.Collections.ArrayList ValueSetRows;
		protected System.Web.UI.WebControls.RadioButtonList SearchConditions;
		protected System.Web.UI.WebControls.Table OptionsTable;
		protected System.Web.UI.WebControls.Button ActionAdd;
		protected System.Web.UI.WebControls.Button ActionChange;
		protected System.Web.UI.WebControls.Button ActionRemove;
		protected System.Web.UI.WebControls.Button ActionExpression;
		protected System.Web.UI.WebControls.TableCell Tablecell4;
		protected System.Web.UI.WebControls.TableRow Tablerow4;
		protected System.Web.UI.WebControls.Table SearchInputTable;
		protected System.Web.UI.WebControls.TableCell Tablecell1;
		protected System.Web.UI.WebControls.TableRow Tablerow1;
		protected System.Web.UI.WebControls.Label ErrorMessage;
		protected System.Web.UI.WebControls.Button OkButton;
		protected System.Web.UI.WebControls.Button CancelButton;
		protected System.Web.UI.WebControls.Table ButtonsTable;
		protected System.Web.UI.WebControls.TableCell Tablecell3;
		protected System.Web.UI.WebControls.TableRow Tablerow3;
		protected System.Web.UI.WebControls.Table MainTable;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
	
		/// <summary>
		/// Set in Page_Load from session (the address book master and user) or from CheckLogin (the
		/// login string), and used to create every access object.
		/// </summary>
		private Valraria.Data.AddressBookMaster m_maxAb;
		private string LoginString;
		private string CurrentObjectKey;
		private Valraria.Data.User CurrentUser;
		private Valraria.Data.SearchCatalogAccess ScAccess;
		private Valraria.Data.TerritoryAccess TerrAccess;
		private Valraria.Data.Territory CurrentTerritory;

		// for now, assume only one owner type for all controls on the user's page  
		public string OwnerType   = "ABENTRY";
		public string OwnerTypeTitle = "Address Book";
		/// <summary>
		/// Text inserted literally into the client call in SetCallToFieldsDialog, so it must stay
		/// the JavaScript literal "true" or "false".
		/// </summary>
		private string askThere = "true";

        #region Generate page methods
        /// <summary>
        /// Typed view of the request's profile object.
        /// </summary>
        protected new System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
        }

        /// <summary>
        /// Typed view of the running application instance.
        /// </summary>
        protected new ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)this.Context.ApplicationInstance; }
        }
        #endregion

		#region Set Method
		/// <summary>
		/// Called from OnInit, before Page_Load. If the session has no resource manager it returns
		/// early, so the strings stay empty and the button texts are left as they are.
		/// </summary>
		private void SetInterfaceStrings()
		{
			// set interface strings from resource file
			m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
			if (m_StrResMgr == null)
				return;

			interfaceStringDialogTitle = m_StrResMgr.GetString(-1, "GEN_TRTY_PROPERTY_DIALOG_TITLE");
			interfaceStringMatchFld = m_StrResMgr.GetString(-1, "GEN_TRTY_MATCH_FLD");
			interfaceStringSearchCondition = m_StrResMgr.GetString(-1, "GEN_TRTY_SEARCH_CONDITION");
			interfaceStringDetails = m_StrResMgr.GetString(-1, "GEN_TRTY_DETAILS");
			interfaceStringNames = m_StrResMgr.GetString(-1, "GEN_TRTY_NAMES");
			interfaceStringDescription = m_StrResMgr.GetString(-1, "GEN_TRTY_DESCRIPTION");
			interfaceStringAcctMgr = m_StrResMgr.GetString(-1, "GEN_TRTY_ACCT_MGR");
			ActionAdd.Text = m_StrResMgr.GetString(-1, "GEN_TRTY_ADD");
			ActionChange.Text = m_StrResMgr.GetString(-1, "GEN_TRTY_CHG");
			ActionRemove.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_REMOVE");
			ActionExpression.Text = m_StrResMgr.GetString(-1, "GEN_TRTY_NOT_EQUAL");
			OkButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
			CancelButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");

			// Binds the markup expressions after the interface strings are filled, so the markup
			// shows the localized values.
			DataBind();
		}
		#endregion


		#region System Methods
		/// <summary>
		/// The order matters: session objects, then access objects, then preferences, then the
		/// territory, and only after that the rows restored from ViewState and the client scripts
		/// that depend on them.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Turns off caching so the dialog is built again on every open instead of showing an
			// old copy.
			Response.Cache.SetCacheability(HttpCacheability.NoCache);

			// Get settings from session variables
			try
			{
				// If reading the login or the session objects throws, the startup script sets
				// returnValue to 'sessionexpired', closes the window and skips the rest of the
				// load.
				LoginString = Valraria.Employee.UserAccess.CheckLogin(this);
				m_maxAb = (Valraria.Data.AddressBookMaster)Session["maxAb"];
				CurrentUser = (Valraria.Data.User) Session["loggedInUser"];
			}
			catch
			{
				this.Page.RegisterStartupScript("SessionExpired", SessionVars.ScriptEnclose("window.returnValue='sessionexpired'; window.close();"));
				return;
			}

			// User session parameter
			Valraria.Employee.Images.SetPortalFolderName(Session["PortalRootName"].ToString());

			// Load Preferences 
			Valraria.Employee.Preferences prefer = new Valraria.Employee.Preferences(this);
			// Created before SetTerritoryInfo, which needs TerrAccess to read or create the
			// territory.
			ScAccess = m_maxAb.CreateSearchCatalogAccess(LoginString);
			TerrAccess = m_maxAb.CreateTerritoryAccess(LoginString);

			prefer.Load(m_maxAb, LoginString, CurrentUser, false);
			// Search All Multi
			Valraria.Data.ConfigSetting setting = prefer.GetSetting("SearchAllMulti");
			// The comparison ignores case: a setting of "yes" becomes "YES" and gives askThere
			// "false"; any other value gives "true".
			askThere = (setting.StringValue.Value.ToUpper() == "YES" ? "false" : "true");

			// OwnerType setting
			SetOwnerType();
			// Runs on every request. When the territory is already in session the text boxes are
			// not filled again, so their postback values are kept.
			SetTerritoryInfo();

			if(!Page.IsPostBack)
			{
				// The values "true" and "false" are compared with bool.TrueString, ignoring case,
				// in OkButton_Click; "true" selects matching all rules.
				SearchConditions.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_TRTY_SERACH_MATCH_ALL"), "true"));
				SearchConditions.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_TRTY_MATCH_ONE_MORE"), "false"));
				SearchConditions.Items[0].Selected = true;
			}

			// 'OR' search criteria entity type search string
			ConstructEntryTypeSearchString();

			// preserve a ValueSetRow array - for Change, Remove, Add
			ValueSetRows = (ArrayList)ViewState[vwsSearchRows];
			// Normally already set on the first request, because LastSearch, called through
			// SetTerritoryInfo, puts the rows in ViewState; an empty list is used only when no
			// rows were stored.
			if (ValueSetRows == null) 
				ValueSetRows = new ArrayList();
			// Session.Add replaces any earlier value under this key, so other dialogs see this
			// page's current row list.
			Session.Add("advSearchValuesToChange", ValueSetRows);

			// modify dialog add, modify scripts
			SetCallToFieldsDialog();

			// Client-side warning shown when the rule list is empty at the time OK is clicked.
			string okBtnScript = string.Format("if (0 == theList.options.length) alert(\"{0}\");", m_StrResMgr.GetString(-1, "MSG_TerritoryDialogNoRules"));
			OkButton.Attributes.Add("onclick", okBtnScript);

			// modify action clicking script
			if(SearchInputList.Items.Count > 0)
			{
				// After enabling the buttons, picks the Equal or NotEqual image for
				// ActionExpression by checking whether the selected item's text contains " ="
				// after its first character.
				SearchInputList.Attributes["onclick"] = "enableButtons(); if(SearchInputList.selectedIndex<0) " + 
					"\t" +
					"return; document.getElementById(\"ActionExpression\").src = " + 
					" (SearchInputList.options[SearchInputList.selectedIndex].innerHTML.indexOf(' =')>0) ? '" +Images.AdvSearch.NotEqual + "' : '" + Images.AdvSearch.Equal + "' ";
			}
			else
			{
				SearchInputList.Attributes["onclick"] = "enableButtons(); ";
			}

			// Makes the Enter key act as the OK button.
			StaticClasses.JavaScript.SetDefaultButton(this, OkButton.ID);
		}

		protected void Page_Unload(object sender, EventArgs e)
		{
		}
		#endregion

		#region Modify Methods
		/// <summary>
		/// Sets the flag and emits a script that disables the client element
		/// ModifyCurrentListOptions_1 and its parent node.
		/// </summary>
		private void DisableNarrowListOption()
		{
			IsNarrowListDisabled = true;
			Controls.Add(new LiteralControl(SessionVars.ScriptEnclose("document.getElementById('ModifyCurrentListOptions_1').disabled=true;" +
				"document.getElementById('ModifyCurrentListOptions_1').parentNode.disabled = true;")));    			
		}

		/// <summary>
		/// Fixes the owner type to ABENTRY, copies it to a hidden field for client scripts and
		/// takes the object key from a new AbEntry.
		/// </summary>
		private void SetOwnerType()
		{
			OwnerType = "ABENTRY";
			hidOwnerType.Value = OwnerType;
			CurrentObjectKey = (new Valraria.Data.AbEntry()).Key;
		}

		/// <summary>
		/// Returns false with ErrorMessage set when validation fails, or false with no message when
		/// a data call throws. For example, a 1025-character description is rejected and a
		/// 1024-character one is accepted.
		/// </summary>
		private bool SaveTerritoryInfo()
		{
			bool res = false;
			try
			{
				// the territory name validation
				if(txtTerritoryName.Text.Length == 0)
				{
					ErrorMessage.Text = m_StrResMgr.GetString(-1, "MSG_TRTY_NAME_MISSING");
					return false;
				}

				// check length of description
				if (txtTerritoryDescription.Text.Length > 1024)
				{
					ErrorMessage.Text = 
						String.Format(m_StrResMgr.GetString(-1, "MSG_TRTY_DESCRIPTION_LENGTH"), 1024);
					return false;
				}

				CurrentTerritory.Name.Value = txtTerritoryName.Text;
				CurrentTerritory.AccountManager.Value = cbTerritoryAccountManager.SelectedValue;

				// A territory with no creator value is treated as never stored and is inserted;
				// otherwise it is updated.
				if(CurrentTerritory.Creator.Value.Length == 0)
				{
					TerrAccess.Insert (CurrentTerritory);
				}
				else
				{
					TerrAccess.Update (CurrentTerritory);
				}

				// The description is written after the insert or update, so the territory record
				// is stored first.
				TerrAccess.SetDescription(CurrentTerritory, txtTerritoryDescription.Text);

				res = true;
			}
			catch(Exception)
			{
				res = false;
			}

			return res;
		}

		/// <summary>
		/// Three paths: reuse the session territory; load it by the "key" query parameter and fill
		/// the controls; or otherwise build a new territory in the catch block. A failed lookup
		/// also falls through to the new territory.
		/// </summary>
		private void SetTerritoryInfo()
		{
			Valraria.Data.TerritoryList myTerrList;

			try
			{
				// if territory was already saved in the user's session
				if(Session["currentTerritoryForEditing"] != null)
				{
					CurrentTerritory = (Valraria.Data.Territory)Session["currentTerritoryForEditing"];
				}
					// if territory key was passed in the request parameters
				else if(Request.QueryString["key"] != null)
				{
					ErrorMessage.Text = "";
					string territoryKey = Request.QueryString["key"].ToString();

					// Setting up current territory and storing it to user's session
					myTerrList = TerrAccess.ReadList((Valraria.Data.MxSearchString.MakeKEY(territoryKey)));
					// Takes the first match for the key; an empty result throws and leads to the
					// new-territory branch.
					CurrentTerritory = myTerrList[0];

					Session["currentTerritoryForEditing"] = CurrentTerritory;

					// fill text boxes
					txtTerritoryName.Text = CurrentTerritory.Name.Value;
					txtTerritoryName.MaxLength = CurrentTerritory.Name.MaximumCharacters;
					txtTerritoryDescription.Text = TerrAccess.GetDescription(CurrentTerritory);

					BindTerritoryAccountManager(CurrentTerritory.AccountManager);

					RetrieveCatalog(TerrAccess.ReadSearchStringForTerritory(CurrentTerritory.Key));
				}
				else
				{
					// Sends the request with no key into the catch block, which builds a new
					// territory.
					throw new Exception();
				}
			}
			catch(Exception)
			{
				ErrorMessage.Text = "";
				CurrentTerritory = new Valraria.Data.Territory();
				// A new territory defaults its account manager to the logged-in user.
				CurrentTerritory.AccountManager.Value = CurrentUser.Key;
				Session["currentTerritoryForEditing"] = CurrentTerritory;

				// fill text boxes
				txtTerritoryName.Text = CurrentTerritory.Name.Value;
				txtTerritoryName.MaxLength = CurrentTerritory.Name.MaximumCharacters;
				txtTerritoryDescription.Text = "";

				BindTerritoryAccountManager(CurrentTerritory.AccountManager);

				RetrieveCatalog(TerrAccess.ReadSearchStringForTerritory(CurrentTerritory.Key));
			}
		}

		/// <summary>
		/// The sorted user list is cached under Session["__optionAccessUserCache"]: it is handed to
		/// OptionAccess and then stored back. The option matching the account manager is selected;
		/// if none matches, an extra item is added using the name looked up by key.
		/// </summary>
		private void BindTerritoryAccountManager(Valraria.Data.MxString accountManager)
		{
			Valraria.Data.OptionAccess optAccess = m_maxAb.CreateOptionAccess(LoginString);

			optAccess.SetSortedUserList(Session["__optionAccessUserCache"]);
			Session["__optionAccessUserCache"] = optAccess.GetSortedUserList();

			Valraria.Data.OptionList optList = 
				optAccess.ReadList(accountManager);

			cbTerritoryAccountManager.Items.Clear();
			bool selected = false;

			foreach (Valraria.Data.Option opt in optList)
			{
				ListItem item = new ListItem(opt.DisplayValue, opt.FieldValue);
				// String.CompareTo does a culture-sensitive comparison, and 0 means the values are
				// equal.
				if(opt.FieldValue.CompareTo(accountManager.Value) == 0)
				{
					item.Selected = true;
					selected = true;
				}
				else
				{
					item.Selected = false;
				}
				cbTerritoryAccountManager.Items.Add(item);
			}
			if(!selected)
			{
				Valraria.Data.UserAccess uAccess = m_maxAb.CreateUserAccess(LoginString);
				string displayName = Valraria.Employee.MaxData.GetUserDisplayNameByKey(this, uAccess, accountManager.Value);
				ListItem selectedItem = new ListItem(displayName, accountManager.Value);
				selectedItem.Selected = true;
				cbTerritoryAccountManager.Items.Add(selectedItem);
			}
		}

		/// <summary>
		/// Parses the territory search string into ValueSets through the storage for OwnerType. The
		/// first setting saved is 0 when s starts with "AND" and 1 otherwise, so "AND(...)" gives 0
		/// and "OR(...)" gives 1.
		/// </summary>
		private void RetrieveCatalog(string s)
		{
			Valraria.Data.UdfAccess us = m_maxAb.CreateUdfAccess(LoginString);
			Valraria.Data.DetailFieldAccess dfa = m_maxAb.CreateDetailFieldAccess(LoginString);

			Valraria.Web.MaxDataContainer mdc = new Valraria.Web.MaxDataContainer(this, m_maxAb, LoginString, CurrentUser);

			Valraria.Employee.SearchStringParser ssp = new Valraria.Employee.SearchStringParser(mdc, OwnerType, s , us ,dfa);
			LastSearchStorage myStorage = new LastSearchStorage(this, OwnerType);

			myStorage.SaveSearchSettings(s.StartsWith("AND")?0:1, new object[]{true, true, true}, 0, 1);
			
			try
			{
				ssp.SetFilters();
			}
			catch (Valraria.Data.MxProcessSearchStringException)
			{
				// "AND()" is an empty rule set, so a parse failure on it is ignored and its empty
				// values are still stored. Any other failure shows an alert containing the string
				// and leaves the list unfilled.
				if(s != "AND()")
				{
					SessionVars.Alert(this, m_StrResMgr.GetString(-1, "MSG_TRTY_UNABLE_PARSE_STRING") + s);
					return;
				}		
			}

			// Stores the parsed values, then LastSearch reloads them into the list, ViewState and
			// session.
			myStorage.SaveSearchValues(ssp.ValueSetArray);
			LastSearch();
		}

		/// <summary>
		/// Does nothing unless the storage holds settings. Otherwise it rebuilds the list from the
		/// stored ValueSets, applies the stored match condition to SearchConditions and selects the
		/// first row.
		/// </summary>
		private void LastSearch()
		{
			// restore the last search criteria, no conversion needed, they are ValueSets' array
			LastSearchStorage myStorage = new LastSearchStorage(this, OwnerType);
			if(!myStorage.IsSet)
				 return;  
		
			SearchInputList.Items.Clear();
			ValueSetRows = myStorage.GetSearchValues();
			ViewState.Add(vwsSearchRows, ValueSetRows);

			foreach(Valraria.Employee.ValueSet vs in ValueSetRows)
			{
				string itemText = vs.BuildListItem();
				// The text is HTML-decoded because the ListBox HTML-encodes item text when it
				// renders, so the text is not encoded twice.
				SearchInputList.Items.Add(Server.HtmlDecode(itemText));
			}

			// set the item select, can only use startup script, cannot use attributes, since javascript need the items to be fully constructed
			if(SearchInputList.Items.Count > 0) 
			{
				// page not ready, clientscript will not be able to get all elements
				this.Page.RegisterStartupScript("setListBoxIdx", SessionVars.ScriptDeferredEnclose("\tsetListBoxIndex(0);"));
			}
         
			// the search conditions (match all, match any)
			myStorage.SetMatchAllCondition(SearchConditions);

			// save it in session for future use
			Session.Add("advSearchValuesToChange", ValueSetRows);
		}

		#endregion
		#region Action Events

		/// <summary>
		/// The client dialog leaves its result in Session["advSearchValues"]; both session keys
		/// must exist or nothing is added. Each returned ValueSet is appended to ValueSetRows and
		/// to the list together, which keeps their indexes matched, and the last row is then
		/// selected.
		/// </summary>
		private void ActionAdd_Click(object sender, EventArgs e)
		{
			SetCallToFieldsDialog();	// important, otherwise the ListItem client attributes cannot be added dynamically

			if(Session["advSearchFields"] == null || Session["advSearchValues"] == null)
				return;

			// get returned value from value selection
			ArrayList myArray = (ArrayList)Session["advSearchValues"];
			foreach(Valraria.Employee.ValueSet vs in myArray)
			{
				ValueSetRows.Add(vs);
				string itemText = Server.HtmlDecode(vs.BuildListItem());
				SearchInputList.Items.Add(itemText);
			}

			// so it does not get clicked again if there are postback events		
			ViewState.Add(vwsSearchRows, ValueSetRows);
			new LastSearchStorage(this, OwnerType).SaveSearchValues(ValueSetRows);

			// set the item select
			if(SearchInputList.Items.Count > 0) 
			{
				// page not ready, clientscript will not be able to get all elements
				this.Page.RegisterStartupScript("setListBoxIdx", SessionVars.ScriptEnclose("\tsetListBoxIndex(" + (SearchInputList.Items.Count - 1) + ");"));
			}

			// clear one time usage session variables
			((ArrayList)Session["advSearchValues"]).Clear();
		}

		/// <summary>
		/// Each returned ValueSet overwrites the row at the selected index, so when several come
		/// back the last one stays. The session list is cleared afterwards so a repeated postback
		/// changes nothing.
		/// </summary>
		private void ActionChange_Click(object sender, EventArgs e)
		{
			SetCallToFieldsDialog();	// important, otherwise the ListItem client attributes cannot be added dynamically

			if(Session["advSearchValues"] == null)
			{
				return;
			}

			// get returned value from value selection
			ArrayList ValueSetRowsGotChanged = (ArrayList)Session["advSearchValues"];
			foreach(Valraria.Employee.ValueSet vs in ValueSetRowsGotChanged)
			{
				ValueSetRows[SearchInputList.SelectedIndex] = vs;
				string itemText = Server.HtmlDecode(vs.BuildListItem());
				SearchInputList.Items[SearchInputList.SelectedIndex].Text = itemText;
			}

			// so it does not get clicked again if there are postback events		
			ViewState.Add(vwsSearchRows, ValueSetRows);
			new LastSearchStorage(this, OwnerType).SaveSearchValues(ValueSetRows);

			// clear one time usage session variables
			((ArrayList)Session["advSearchValues"]).Clear();
		}

		/// <summary>
		/// Removes the row from both ValueSetRows and the list, then moves the selection back
		/// inside the range. For example, removing index 2 of 3 items leaves 2 items and selects
		/// index 1; removing the only item gives -1 and no script is emitted.
		/// </summary>
		private void ActionRemove_Click(object sender, EventArgs e)
		{
			int currIdx = SearchInputList.SelectedIndex;
			if(SearchInputList.SelectedItem == null)
				return;

			ValueSetRows.RemoveAt(currIdx);
			SearchInputList.Items.Remove(SearchInputList.SelectedItem);

			SetCallToFieldsDialog();	// important, otherwise the ListItem client attributes cannot be added dynamically

			if(currIdx > SearchInputList.Items.Count - 1)
				currIdx = SearchInputList.Items.Count - 1;

			if(currIdx > -1)
			{
				this.Page.RegisterStartupScript("setListBoxIdx", "<script language=javascript>" +
					"\tsetListBoxIndex(" + currIdx + ");" +
					"</script>");
			}

			new LastSearchStorage(this, OwnerType).SaveSearchValues(ValueSetRows);
		}

		/// <summary>
		/// Switches the selected rule between equal and not equal. When IsEqual becomes true the
		/// button reads "Not Equal", otherwise "Equal". The list item text is rebuilt and the rows
		/// are saved again.
		/// </summary>
		private void ActionExpression_Click(object sender, EventArgs e)
		{
			if( SearchInputList.SelectedItem == null) return;

			int currIdx = SearchInputList.SelectedIndex;
			Valraria.Employee.ValueSet vs = (Valraria.Employee.ValueSet) ValueSetRows[currIdx];

			vs.IsEqual = !vs.IsEqual;
			ActionExpression.Text = vs.IsEqual ? "Not Equal" : "Equal";

			string itemText = vs.BuildListItem();
			SearchInputList.Items[currIdx].Text = Server.HtmlDecode(itemText);

			ValueSetRows[currIdx] = vs;
			new LastSearchStorage(this, OwnerType).SaveSearchValues(ValueSetRows);
		}

		private void SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// With OwnerType ABENTRY and askThere "true", the Add button gets callValueSetDlg('',
		/// 'ABENTRY', true); and the Change button gets callValueSetChangeDlg('ABENTRY');.
		/// </summary>
		private void SetCallToFieldsDialog()
		{
			ActionAdd.Attributes.Add("onclick", string.Format("callValueSetDlg(\'\', \'{0}\', {1});", OwnerType, askThere));
			ActionChange.Attributes.Add("onclick", string.Format("callValueSetChangeDlg(\'{0}\');", OwnerType));
		}

		/// <summary>
		/// Saves the territory first and stops, keeping any error message, if that fails. It then
		/// builds the field string from the stored rules, using match-all when the selected
		/// condition is "true". Empty groups such as "AND()" or "OR()" count as no rules.
		/// </summary>
		private void OkButton_Click(object sender, System.EventArgs e)
		{
			if(!SaveTerritoryInfo())
				return;

			string entryTypeString = ConstructEntryTypeSearchString();
			AdvancedSearch advancedSearch = new AdvancedSearch(new Web.MaxDataContainer(this, m_maxAb, LoginString, null));
			LastSearchStorage myStorage = new LastSearchStorage(this, OwnerType);
			string fieldString = advancedSearch.ConstructFieldsSearchString(
				SearchConditions.SelectedValue.ToUpper() == bool.TrueString.ToUpper(), myStorage.GetSearchValues());

			if(fieldString == "AND()" || fieldString == "OR()")
				fieldString = "";

			string searchString;
			// When both parts exist they are joined as AND(entry, fields). When only one exists,
			// the concatenation equals that part, because the other is empty.
			if(entryTypeString != "" && fieldString != "")
			{
				searchString = "AND(" + entryTypeString + ", " + fieldString + ")";
			}
			else if(fieldString != "" || entryTypeString != "")
			{
				searchString = fieldString + entryTypeString;
			}
			else
			{
				// for case when search-all catalog search string is empty
				return;
			}

			// Stores fieldString under the territory key; RetrieveCatalog reads it back through
			// ReadSearchStringForTerritory the next time the territory is opened.
			TerrAccess.SaveSearchStringForTerritory(CurrentTerritory.Key, fieldString);
			// The dialog is done with the territory: the next one opens the territory of its own key, or a new one.
			Session.Remove("currentTerritoryForEditing");

			// The "success" return value tells the opening window that the territory was saved.
			this.Page.RegisterStartupScript("", SessionVars.ScriptEnclose("window.returnValue=\"success\"; window.close();")); 

		}

		/// <summary>
		/// Always returns the same OR of the three entry types Company, Individual and Contact.
		/// </summary>
		private string ConstructEntryTypeSearchString()
		{
			return "OR(EQ(AbEntryType, Company), EQ(AbEntryType, Individual), EQ(AbEntryType, Contact))";
		}
		#endregion

		#region Miscellaneous
		#region Web Form Designer generated code
		/// <summary>
		/// SetInterfaceStrings runs before the click handlers are attached and before base.OnInit.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
			SetInterfaceStrings();
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			this.ActionAdd.Click += new System.EventHandler(this.ActionAdd_Click);
			this.ActionChange.Click += new System.EventHandler(this.ActionChange_Click);
			this.ActionRemove.Click += new System.EventHandler(this.ActionRemove_Click);
			this.ActionExpression.Click += new System.EventHandler(this.ActionExpression_Click);
			this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
			this.CancelButton.Click += new System.EventHandler(this.CancelButton_Click);
			this.SearchInputList.SelectedIndexChanged += new System.EventHandler(this.SelectedIndexChanged);
			this.Unload += new System.EventHandler(this.Page_Unload);
			base.OnInit(e);
		}

		/// <summary>
		/// Removes the session territory so the next dialog starts again from its query key, then
		/// closes with a return value other than "success".
		/// </summary>
		private void CancelButton_Click(object sender, System.EventArgs e)
		{ 
			Session.Remove("currentTerritoryForEditing");
			this.Page.RegisterStartupScript("", SessionVars.ScriptEnclose("window.returnValue=\"successBlaBlaBla\"; window.close();"));
		}

		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
		}
		#endregion
		#endregion
	}
}
