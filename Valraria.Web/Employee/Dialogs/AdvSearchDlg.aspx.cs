/*
 * Runs the advanced search dialog. The user builds a list of field criteria (ValueSet rows) and
 * picks type, status and lead filters, and OK turns all of them into one search string that is
 * handed back to the opener through window_close. The owner type (ABENTRY, CSCASE, OPPORTUNITY or
 * CAMPAIGN) is settled early on every request. It decides which filter cells show, which session
 * keys are used and which search catalog entries are read. Criteria rows live in ViewState and are
 * copied to session and to LastSearchStorage after each add, change, remove or toggle, keeping
 * SearchInputList item i in step with ValueSetRows[i]. OK also writes the search to a "*LAST
 * SEARCH" catalog entry, which LastSearchButton later parses back into the rows and controls.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using System.Text;

using Valraria.Administrator;
using Valraria.Data;
using Valraria.Employee.StaticClasses;
using Valraria.Web;

namespace Valraria.Employee.Dialogs
{
	/// <summary>
	/// Marked as needing session state because login data, data access objects, string resources
	/// and the search strings shared with other pages all come from Session.
	/// </summary>
	public class AdvSearchDlg : System.Web.UI.Page, IRequiresSessionState
	{
		/// <summary>
		/// ViewState key that holds ValueSetRows across postbacks; Page_Load reads it back and each
		/// edit handler stores the list again after changing it.
		/// </summary>
		private const string vwsSearchRows = "AdvSearchRows";
		protected System.Web.UI.HtmlControls.HtmlInputHidden RowCount;
		protected System.Web.UI.HtmlControls.HtmlInputHidden SearchString;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidOwnerType;
		protected System.Web.UI.WebControls.ListBox SearchInputList;
		protected System.Web.UI.WebControls.Label lblColSetup;
		protected System.Web.UI.WebControls.DropDownList ddlColSetups;
		protected System.Web.UI.WebControls.Button ActionAdd;
		protected System.Web.UI.WebControls.Button ActionChange;
		protected System.Web.UI.WebControls.Button ActionRemove;
		protected System.Web.UI.WebControls.Button ActionExpression;
		protected System.Web.UI.WebControls.TableCell Tablecell4;
		protected System.Web.UI.WebControls.TableRow Tablerow4;
		protected System.Web.UI.WebControls.Table SearchInputTable;
		protected System.Web.UI.WebControls.TableCell Tablecell1;
		protected System.Web.UI.WebControls.TableRow Tablerow1;
		protected System.Web.UI.WebControls.RadioButtonList SearchConditions;
		protected System.Web.UI.WebControls.CheckBoxList FindMatchingStatus1;
		protected System.Web.UI.WebControls.CheckBoxList FindMatchingStatus2;
		protected System.Web.UI.WebControls.PlaceHolder FindMatchingStatusPlaceHolder;
		protected System.Web.UI.WebControls.TableCell Tablecell8;
		protected System.Web.UI.WebControls.CheckBoxList FindMatching;
		protected System.Web.UI.WebControls.PlaceHolder FindMatchingPlaceHolder;
		protected System.Web.UI.WebControls.TableCell Tablecell5;
		protected System.Web.UI.WebControls.CheckBoxList FindMatchingOppStatus;
		protected System.Web.UI.WebControls.PlaceHolder FindMatchingOppStatusPlaceHolder;
		protected System.Web.UI.WebControls.TableCell Tablecell9;
		protected System.Web.UI.WebControls.CheckBoxList FindMatchingCampStatus;
		protected System.Web.UI.WebControls.PlaceHolder FindMatchingCampStatusPlaceHolder;
		protected System.Web.UI.WebControls.TableCell Tablecell6;
		protected System.Web.UI.WebControls.RadioButtonList ModifyCurrentListOptions;
		protected System.Web.UI.WebControls.PlaceHolder ModifyCurrentListOptionsPlaceHolder;
		protected System.Web.UI.WebControls.TableCell TablecellMCLO;
		protected System.Web.UI.WebControls.RadioButtonList LeadConditions;
		protected System.Web.UI.WebControls.PlaceHolder LeadsPlaceHolder;
		protected System.Web.UI.WebControls.TableCell Tablecell7;
		protected System.Web.UI.WebControls.Table OptionsTable;
		protected System.Web.UI.WebControls.TableCell Tablecell2;
		protected System.Web.UI.WebControls.TableRow Tablerow2;
		protected System.Web.UI.WebControls.Button LastSearchButton;
		protected System.Web.UI.WebControls.Button CatalogButton;
		protected System.Web.UI.WebControls.Button OkButton;
		protected System.Web.UI.WebControls.Button CancelButton;
		protected System.Web.UI.WebControls.Table ButtonsTable;
		protected System.Web.UI.WebControls.TableCell Tablecell3;
		protected System.Web.UI.WebControls.TableRow Tablerow3;
		protected System.Web.UI.WebControls.Table MainTable;
		protected System.Web.UI.HtmlControls.HtmlInputHidden addResult;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		/// <summary>
		/// Filled by SetInterfaceStrings during OnInit and bound into the markup by its DataBind
		/// call, so they must be set before that call runs.
		/// </summary>
		protected string interfaceStringDialogTitle = "";
		protected string interfaceStringMatchEntries = "";
		protected string interfaceStringSearchCondition = "";
		protected string interfaceStringFindMatchStatus = "";
		protected string interfaceStringFindMatch = "";
		protected string interfaceStringModifyCurrEntriesList = "";
		protected string interfaceStringLeadOptions = "";
		private StrResourceMgr m_StrResMgr;
		/// <summary>
		/// One ValueSet per SearchInputList item, in the same order; handlers index both with
		/// SearchInputList.SelectedIndex, so every insert, replace or removal must touch both.
		/// </summary>
		private ArrayList ValueSetRows;
		private int m_ColumnSetupId;
		private AddressBookMaster m_maxAb;
		private ColumnSetupAccess m_ColSetupAccess;
		private string LoginString;
		/// <summary>
		/// Written unquoted into the add button's callValueSetDlg call as a JavaScript boolean, so
		/// it must stay "true" or "false"; Page_Load derives it from the SearchAllMulti preference.
		/// </summary>
		private string askThere = "true";
		/// <summary>
		/// Key of a new entity of the current owner type, set by SetOwnerType; used to read catalog
		/// entries for that type and to create the last-search entry.
		/// </summary>
		private string CurrentObjectKey;
		private User CurrentUser;
		private SearchCatalogAccess ScAccess;
		/// <summary>
		/// Public so the markup can read them; SetOwnerType overwrites OwnerType on every request,
		/// but OwnerTypeTitle only for CSCASE.
		/// </summary>
		public string OwnerType = "ABENTRY";
		public string OwnerTypeTitle = "Address Book";

		/// <summary>
		/// Set by DisableNarrowListOption and passed to LastSearchStorage.SetModifyCurrentList
		/// whenever stored options are restored into the controls.
		/// </summary>
		private bool IsNarrowListDisabled = false;

		/// <summary>
		/// Runs from OnInit, before Page_Load, because SetListItems and the handlers use
		/// m_StrResMgr, which is assigned only here from the session's StringResourceManager.
		/// </summary>
		private void SetInterfaceStrings() 
		{
			m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];

			interfaceStringDialogTitle = m_StrResMgr.GetString(-1, "GEN_ADV_SEARCH_DIALOG_TITLE");
			interfaceStringMatchEntries = m_StrResMgr.GetString(-1, "GEN_ADV_SEARCH_MATCH_ENTRIES");
			interfaceStringSearchCondition = m_StrResMgr.GetString(-1, "GEN_ADV_SEARCH_CONDITION");
			interfaceStringFindMatchStatus = m_StrResMgr.GetString(-1, "GEN_ADV_SEARCH_FIND_MATCHING_STATUS");
			interfaceStringFindMatch = m_StrResMgr.GetString(-1, "GEN_ADV_SEARCH_FIND_MATCHING");
			interfaceStringModifyCurrEntriesList = m_StrResMgr.GetString(-1, "GEN_ADV_SEARCH_MODIFY_CURR_ENTRIES_LIST");
			interfaceStringLeadOptions = m_StrResMgr.GetString(-1, "GEN_ADV_SEARCH_LEADS_OPTIONS");



			ActionAdd.Text = m_StrResMgr.GetString(-1, "GEN_ADV_SEARCH_ADD");
			ActionChange.Text = m_StrResMgr.GetString(-1, "GEN_ADV_SEARCH_CHANGE");
			ActionRemove.Text = m_StrResMgr.GetString(-1, "GEN_ADV_SEARCH_REMOVE");
			ActionExpression.Text = m_StrResMgr.GetString(-1, "GEN_ADV_SEARCH_NOT_EQUAL");
			LastSearchButton.Text = m_StrResMgr.GetString(-1, "GEN_ADV_SEARCH_LAST_SEARCH");
			CatalogButton.Text = m_StrResMgr.GetString(-1, "GEN_ADV_SEARCH_CATELOG");
			OkButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
			CancelButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");
			lblColSetup.Text = m_StrResMgr.GetFieldLabel(-1, "GEN_COL_SETUP_COLSETUP");
			// Binding the page makes the interfaceString fields appear wherever the markup uses
			// data-binding expressions.
			DataBind();

		}

		/// <summary>
		/// Order matters: the login check must pass first, SetOwnerType must run before anything
		/// keyed by OwnerType (column setups, session tags, status lists), and ValueSetRows is
		/// restored from ViewState before the click handlers, which run after Page_Load, use it.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Turns off caching so the browser asks for a fresh copy each time the dialog is
			// opened.
			Response.Cache.SetCacheability(HttpCacheability.NoCache);
			try
			{
				LoginString = UserAccess.CheckLogin(this);
				m_maxAb = (AddressBookMaster)Session["maxAb"];
				CurrentUser = (User)Session["loggedInUser"];
			}
			catch
			{
                // Any failure above is treated as an expired session: the client closes the window
                // with 'sessionexpired', and m_maxAb stays null so RaisePostBackEvent skips the
                // click handlers.
                RegisterStartupScript("SessionExpired", SessionVars.ScriptEnclose("window_close('sessionexpired');"));
				return;
			}

			Valraria.Employee.Images.SetPortalFolderName(Session["PortalRootName"].ToString());

			Valraria.Employee.Preferences preferences = new Valraria.Employee.Preferences(this);

			// Requesting a postback reference for OkButton makes ASP.NET emit its client postback
			// script on this page.
			Page.ClientScript.GetPostBackEventReference(new PostBackOptions(OkButton));

			ScAccess = m_maxAb.CreateSearchCatalogAccess(LoginString);
			m_ColSetupAccess = m_maxAb.CreateColumnSetupAccess(LoginString);
			preferences.Load(m_maxAb, LoginString,CurrentUser,false);

			ConfigSetting setting = preferences.GetSetting("SearchAllMulti");
			// A SearchAllMulti value of "YES", in any letter case, gives "false"; any other value
			// gives "true".
			askThere = (setting.StringValue.Value.ToUpper() == "YES" ? "false" : "true");

			// List items are added only on the first request; on later postbacks ViewState
			// restores them along with their selections.
			if(!IsPostBack)
			{
				SetListItems();
			}

			SetOwnerType();
			if(!IsPostBack)
			{
				ColumnSetupList cslist = null;
				switch (OwnerType)
				{
					case "ABENTRY":
						cslist = m_ColSetupAccess.ReadAbEntryColumnSetupList();
						break;
					case "CSCASE":
						cslist = m_ColSetupAccess.ReadCSCaseColumnSetupList();
						break;
					case "OPPORTUNITY":
						cslist = m_ColSetupAccess.ReadOpportunityColumnSetupList();
						break;
					case "CAMPAIGN":
						cslist = m_ColSetupAccess.ReadCampaignColumnSetupList();
						break;
					default:
						break;
				}
				// The blank first item has the value "0", which is also the id
				// LastSearch_DBVersion falls back to, so a stored setup that cannot be converted
				// selects no setup.
				cslist = Valraria.Employee.MaxData.SortColumnSetupList(cslist);
				ddlColSetups.Items.Add(new ListItem(string.Empty, "0"));
				foreach(ColumnSetup columnSetup in cslist)
				{
					// The item value is the setup id as text; LastSearch_DBVersion and
					// CatalogButton_Click find the item by comparing this text with
					// m_ColumnSetupId.ToString().
					ListItem item = new ListItem(columnSetup.DisplayValue, columnSetup.ColumnSetupId.Value.ToString());
					ddlColSetups.Items.Add(item);
				}
			}

			ConstructEntryTypeSearchString();
			ValueSetRows = (ArrayList)ViewState[vwsSearchRows];
			if (ValueSetRows == null)
			{
				ValueSetRows = new ArrayList();
			}
			// Copies the current rows into session under advSearchValuesToChange; LastSearch and
			// CatalogButton_Click refresh this entry when they replace the rows.
			Session.Add("advSearchValuesToChange", ValueSetRows);
			SetCallToFieldsDialog();
			// The owner type can come from the query string and is placed inside a quoted script
			// argument, so it is passed through EncodeJsString.
			CatalogButton.Attributes["onclick"] = string.Format("return showCatalog(\"{0}\");", EncodeJsString(OwnerType));
			ListItem selectedItem=SearchInputList.SelectedItem;
			// On click, the script switches the ActionExpression image depending on whether the
			// selected item's text contains ' ='; with an empty list only enableButtons runs.
			if(SearchInputList.Items.Count>0)
			{
				SearchInputList.Attributes.Add("onclick", @"enableButtons(); if(SearchInputList.selectedIndex<0) "
					+ @"	return; document.getElementById(""ActionExpression"").src =  (SearchInputList.options[SearchInputList.selectedIndex].text.indexOf(' =')>0) ? '" 
					+ Valraria.Employee.Images.AdvSearch.NotEqual + @"' : '" + Valraria.Employee.Images.AdvSearch.Equal + @"' ");
			}else
			{
				SearchInputList.Attributes.Add("onclick", "enableButtons(); ");
			}

			Valraria.Employee.StaticClasses.JavaScript.SetDefaultButton(this, OkButton.ID);

			// Disables the Narrow option on the client when there is no current search string for
			// this owner type.
			SetModifyCurrentListOptions();

			// Status check lists are filled only for the owner types whose cells stay visible.
			if(OwnerType == "OPPORTUNITY")
			{
				SetFindMatchingOppStatus();
			}
			else if(OwnerType == "CAMPAIGN")
			{
				SetFindMatchingCampStatus();
			}

			// LastSearchButton is enabled only while a "*LAST SEARCH" catalog entry exists for the
			// current owner type.
			SearchCatalog lastSearchStringFromCatalog = GetLastSearchCatalog();
			if (lastSearchStringFromCatalog == null)
			{
				LastSearchButton.Enabled = false;
			}
			else
			{
				LastSearchButton.Enabled = true;
			}
		}

		/// <summary>
		/// The item values are used elsewhere: SearchConditions "true"/"false" picks AND or OR in
		/// OkButton_Click, FindMatching values become EQ(AbEntryType, ...) terms, and
		/// ModifyCurrentListOptions positions 0 Add, 1 Narrow, 2 Replace are the index passed to
		/// Search.ApplyModifyCurrentListOption.
		/// </summary>
		private void SetListItems()
		{
			SearchConditions.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_SEARCH_MATCH_ALL"), "true"));
			SearchConditions.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_SEARCH_MATCH_ONE_MORE"), "false"));
			// "Match one or more" is the default choice.
			SearchConditions.Items[1].Selected = true;

			FindMatching.Items.AddRange(new ListItem[]{
														  new ListItem(m_StrResMgr.GetString(-1, "GEN_SEARCH_DOC_COMPANIES"), "Company"),
														  new ListItem(m_StrResMgr.GetString(-1, "GEN_SEARCH_DOC_INDIVIDUALS"), "Individual"),
														  new ListItem(m_StrResMgr.GetString(-1, "GEN_SEARCH_DOC_CONTACTS"), "Contact")													 
													  });
			
			// All three entry types start checked, so the default type filter is an OR of three EQ
			// terms.
			foreach (ListItem li in this.FindMatching.Items)
			{
				li.Selected = true;
			}

			ModifyCurrentListOptions.Items.AddRange(new ListItem[]{
																	  new ListItem(m_StrResMgr.GetString(-1, "GEN_SEARCH_ADD_RESULT_TO_LIST"), "Add"),
																	  new ListItem(m_StrResMgr.GetString(-1, "GEN_SEARCH_DOC_NARROW_LIST"), "Narrow"),
																	  new ListItem(m_StrResMgr.GetString(-1, "GEN_SEARCH_DOC_REPLACE_LIST"), "Replace")													 
																  });
			// Replace is the default list option.
			ModifyCurrentListOptions.Items[2].Selected = true;

			LeadConditions.Items.AddRange(new ListItem[]{
															new ListItem(m_StrResMgr.GetString(-1, "GEN_SEARCH_DOC_ENTRIES_NOT_LEADS"), "NonLeads"),
															new ListItem(m_StrResMgr.GetString(-1, "GEN_SEARCH_DOC_ALL_ENTRIES"), "AllEntries"),
															new ListItem(m_StrResMgr.GetString(-1, "GEN_SEARCH_DOC_LEADS"), "LeadsOnly"),
															new ListItem(m_StrResMgr.GetString(-1, "GEN_SEARCH_DOC_MY_LEADS"), "MyLeadsOnly")													 
														});
			// The positions 0 NonLeads, 1 AllEntries, 2 LeadsOnly and 3 MyLeadsOnly are the
			// numbering that ExtractLeadCondition returns and that SaveLastSearchToCatalog
			// compares against.
			this.LeadConditions.Items[0].Selected = true;
			this.LeadConditions.Items[1].Selected = true;
		}

		protected void Page_Unload(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// A missing or empty search string under this owner type's session tag means there is no
		/// current list to narrow. GetCurrentSearchStringSessionTag throws for an unknown owner
		/// type, so such a request fails here.
		/// </summary>
		private void SetModifyCurrentListOptions()
		{
			if(Session[GetCurrentSearchStringSessionTag()] == null || // no searches done yet
				(Session[GetCurrentSearchStringSessionTag()] as string) == string.Empty)
			{
				// no list exists
				DisableNarrowListOption();
			}
		}
		/// <summary>
		/// The script disables the Narrow item through its generated client id
		/// ModifyCurrentListOptions_1. Because the literal is appended to the page's controls, it
		/// renders after the existing markup, so the element exists when the script runs.
		/// </summary>
		private void DisableNarrowListOption()
		{
			this.IsNarrowListDisabled = true;
			this.Controls.Add(new LiteralControl( SessionVars.ScriptEnclose( "document.getElementById('ModifyCurrentListOptions_1').disabled=true;document.getElementById('ModifyCurrentListOptions_1').parentNode.disabled = true;") ));
		}

		/// <summary>
		/// Fills the opportunity status list on the first request only, leaving out the option
		/// whose field value is "1". The counter i advances for every option read, including the
		/// one left out, and serves as the index of the list item to pre-select.
		/// </summary>
		private void SetFindMatchingOppStatus()
		{
			if(!IsPostBack)
			{
				OptionAccess oa = m_maxAb.CreateOptionAccess(LoginString);
				// A user list cached in session is handed to the option access object and the
				// refreshed list is stored back, so later requests can reuse it.
				oa.SetSortedUserList(Session["__optionAccessUserCache"]);
				Session["__optionAccessUserCache"]=oa.GetSortedUserList();
				OptionList statusOptions = oa.ReadList(new Opportunity().Status);
				int i = 0;
				foreach (Option status in statusOptions)
				{
					if (status.FieldValue.CompareTo("1") != 0)
					{
						FindMatchingOppStatus.Items.Add(new ListItem(status.DisplayValue, status.FieldValue));
						if (i < 2)
						{
							FindMatchingOppStatus.Items[i].Selected = true;
						}
					}					
					i++;
				}
			}
		}

		/// <summary>
		/// Every campaign status is added checked, so by default the filter ORs together all
		/// statuses read.
		/// </summary>
		private void SetFindMatchingCampStatus()
		{
			if(!IsPostBack)
			{
				OptionAccess oa = m_maxAb.CreateOptionAccess(LoginString);
				OptionList statusOptions = oa.ReadList(82009,"Status","Status",0);
				foreach (Option status in statusOptions)
				{
					ListItem li = new ListItem(status.DisplayValue, status.FieldValue);
					li.Selected = true;
					FindMatchingCampStatus.Items.Add(li);
				}
			}
		}

		/// <summary>
		/// Besides choosing OwnerType, this shows only the filter cells for that type and sets
		/// CurrentObjectKey, which GetLastSearchCatalog and SaveLastSearchToCatalog use.
		/// </summary>
		private void SetOwnerType()
		{
			// 1. first, we check if it is called with either AbEntry, CSCase, Op, or Camp type
			// 2. If it is not, we check if this dialog is being called more than once (IsPostBack). If yes, we use info in hidden control for ownertype
			// 3. If not, we assume it is at start of searchFrame, therefore we set it to AbEntry.
			if (Request.QueryString["ownertype"]!=null)
			{
				OwnerType = Request.QueryString["ownertype"].ToString().ToUpper();
			}
			else if (hidOwnerType.Value == "")
			{
				OwnerType = "ABENTRY";
			}
			else
			{
				OwnerType = hidOwnerType.Value;
			}
			hidOwnerType.Value = OwnerType;

			// Tablecell5 and Tablecell7 stay visible only for ABENTRY, Tablecell8 only for CSCASE,
			// Tablecell9 only for OPPORTUNITY and Tablecell6 only for CAMPAIGN.
			if (OwnerType != "ABENTRY")
			{
				((WebControl)this.FindControl("Tablecell5")).Visible=false;
				((WebControl)this.FindControl("Tablecell7")).Visible=false;
			}
			if (OwnerType != "CSCASE")
			{
				((WebControl)this.FindControl("Tablecell8")).Visible=false;
			}
			else
			{
				OwnerTypeTitle = m_StrResMgr.GetString(-1, "GEN_ADV_SEARCH_CS_CASE");
			}
			if (OwnerType != "OPPORTUNITY")
			{
				((WebControl)this.FindControl("Tablecell9")).Visible=false;
			}
			if (OwnerType != "CAMPAIGN")
			{
				((WebControl)this.FindControl("Tablecell6")).Visible=false;
			}
			// The width is set on the first request only; ViewState carries it over on postbacks.
			if (OwnerType == "CSCASE" && !IsPostBack)
			{
				this.OptionsTable.Width = Unit.Percentage(60);
			}
			// For an owner type outside the four known ones, CurrentObjectKey stays unset.
			switch (OwnerType)
			{
				case "ABENTRY":
				{
					Valraria.Data.AbEntry v = new AbEntry();
					CurrentObjectKey = v.Key; 
					break;
				}
				case "CSCASE":
				{
					CurrentObjectKey = new CSCase().Key; 
					break;
				}
				case "OPPORTUNITY":
				{
					CurrentObjectKey = new Opportunity().Key;
					break;
				}
				case "CAMPAIGN":
				{
					CurrentObjectKey = new AutomatedCampaign().Key;
					break;
				}
				default:
				{
					break;
				}
			}
		}

		/// <summary>
		/// Scans the catalog entries for the current object key and returns the first one whose
		/// display name, upper-cased, equals "*LAST SEARCH"; returns null when none matches.
		/// </summary>
		private SearchCatalog GetLastSearchCatalog()
		{
			SearchCatalogList list = this.ScAccess.ReadList( Search.KEY(CurrentObjectKey) );
			foreach(SearchCatalog search in list)
			{
				if(search.DisplayName.ToUpper() == "*LAST SEARCH")
				{ return search; }
			}
			return null;
		}

		/// <summary>
		/// Loads the stored last search in stages. Flags from the catalog entry go into
		/// LastSearchStorage, the search string is parsed into ValueSets and saved too, and
		/// LastSearch then copies storage into the controls. If parsing fails for any string other
		/// than "AND()", an alert is shown and the controls keep their values, although the
		/// settings were already saved.
		/// </summary>
		private void LastSearch_DBVersion()
		{
			SearchCatalog lastSearchStringFromCatalog = GetLastSearchCatalog();
			if (lastSearchStringFromCatalog == null) return;

			string sSearchString = this.ScAccess.ReadSearchString(lastSearchStringFromCatalog.Key);

			UdfAccess udfAccess = m_maxAb.CreateUdfAccess(LoginString);
			DetailFieldAccess dfa = m_maxAb.CreateDetailFieldAccess(LoginString);
			MaxDataContainer container = new MaxDataContainer(this, m_maxAb, LoginString, CurrentUser);
			  
			SearchStringParser searchStringParser = new SearchStringParser(container , OwnerType, sSearchString, udfAccess, dfa);

			LastSearchStorage storedSearchSettings = new LastSearchStorage(this, OwnerType);
			// Status flags are saved in the positional order SaveLastSearchToCatalog reads back
			// from Storage.FindMatching; the Or flag becomes 1 or 0, and ExtractLeadCondition
			// turns the lead flags into a LeadConditions index.
			if (OwnerType == "OPPORTUNITY")
			{
				storedSearchSettings.SaveSearchSettings(
					lastSearchStringFromCatalog.PropertyOpportunityOr.Value ? 1 : 0, 
					new object[] { 
									 lastSearchStringFromCatalog.PropertyOpportunityNew.Value, 
									 lastSearchStringFromCatalog.PropertyOpportunityInProgress.Value,
									 lastSearchStringFromCatalog.PropertyOpportunityWon.Value,
									 lastSearchStringFromCatalog.PropertyOpportunityLost.Value,
									 lastSearchStringFromCatalog.PropertyOpportunityAbandoned.Value,
									 lastSearchStringFromCatalog.PropertyOpportunitySuspended.Value
				}, 
					lastSearchStringFromCatalog.ModifyCurrentListOption.Value, 
					ExtractLeadCondition(lastSearchStringFromCatalog));
			}
			else if (OwnerType == "CAMPAIGN")
			{
				storedSearchSettings.SaveSearchSettings(
					lastSearchStringFromCatalog.PropertyCampaignOr.Value ? 1 : 0, 
					new object[] { 
									 lastSearchStringFromCatalog.PropertyCampaignNew.Value, 
									 lastSearchStringFromCatalog.PropertyCampaignInProgress.Value,
									 lastSearchStringFromCatalog.PropertyCampaignCompleted.Value,
									 lastSearchStringFromCatalog.PropertyCampaignAbandoned.Value,
									 lastSearchStringFromCatalog.PropertyCampaignSuspended.Value
								 }, 
					lastSearchStringFromCatalog.ModifyCurrentListOption.Value, 
					ExtractLeadCondition(lastSearchStringFromCatalog));
			}
			else if (OwnerType == "ABENTRY")
			{ 
				storedSearchSettings.SaveSearchSettings(
					lastSearchStringFromCatalog.PropertyAbEntryOr.Value ? 1 : 0, 
					new object[] { 
									 lastSearchStringFromCatalog.PropertyAbEntryCompany.Value, 
									 lastSearchStringFromCatalog.PropertyAbEntryIndividual.Value,
									 lastSearchStringFromCatalog.PropertyAbEntryContact.Value
								 }, 
					lastSearchStringFromCatalog.ModifyCurrentListOption.Value, 
					ExtractLeadCondition(lastSearchStringFromCatalog));
			}
			else // CSCase
			{
				// CSCase stores no find-matching flags and uses -1 as its lead condition.
				storedSearchSettings.SaveSearchSettings(
					lastSearchStringFromCatalog.PropertyCSCaseOr.Value ? 1 : 0, 
					new object[] { }, 
					lastSearchStringFromCatalog.ModifyCurrentListOption.Value, -1);
			}

			try
			{
				// If the stored column setup key cannot be converted, 0 is used, which selects the
				// blank first dropdown item.
				m_ColumnSetupId = ColumnSetup.ConvertToId(lastSearchStringFromCatalog.AssociatedColumnSetup.Value);
			}
			catch (Exception exc)
			{
				m_ColumnSetupId = 0;
			}
			
			// If no item carries the id, the dropdown keeps its current selection.
			for(int i = 0; i < ddlColSetups.Items.Count; i++)
			{
				ListItem item = ddlColSetups.Items[i];
				if(item.Value == m_ColumnSetupId.ToString())
				{
					ddlColSetups.SelectedIndex = i;
					break;
				}
			}
			
			try
			{
				searchStringParser.SetFilters();
			}
			catch(MxProcessSearchStringException)
			{
				// A search stored as "AND()" holds no criteria, so its parse failure is not
				// reported and its empty value list is still saved.
				if(sSearchString != "AND()" )
				{
					SessionVars.Alert(this, m_StrResMgr.GetString(-1, "MSG_ADV_SEARCH_UNABLE_PARSE") + sSearchString);
					return;
				}
			}

			storedSearchSettings.SaveSearchValues(searchStringParser.ValueSetArray);
			LastSearch();
		}

		/// <summary>
		/// Copies LastSearchStorage into the controls: it rebuilds the rows and list items, then
		/// restores match, list, lead and status choices. It does nothing when storage has no saved
		/// search.
		/// </summary>
		private void LastSearch()
		{
			LastSearchStorage Storage = new LastSearchStorage(this, OwnerType);
			if(!Storage.IsSet) { return; }

			SearchInputList.Items.Clear();
			ValueSetRows = Storage.GetSearchValues();
			ViewState.Add(vwsSearchRows, ValueSetRows);
			foreach (ValueSet entry in ValueSetRows)
			{
				string description = entry.BuildListItem();
				// The description is HTML-decoded here because the ListBox encodes item text again
				// when it renders.
				SearchInputList.Items.Add(Server.HtmlDecode(description));
			}

			if(SearchInputList.Items.Count > 0)
			{
				// Selects the first row on the client so the edit buttons have a target.
				Page.ClientScript.RegisterStartupScript(GetType(), "setListBoxIdx", "setListBoxIndex(0);", true);
			}

			Storage.SetMatchAllCondition(this.SearchConditions);
			Storage.SetModifyCurrentList(this.ModifyCurrentListOptions, this.IsNarrowListDisabled);
			Storage.SetLeadCondition(this.LeadConditions);
			// CSCASE has no status check list to restore.
			if(this.OwnerType == "OPPORTUNITY")
			{
				Storage.SetFindMatching(this.FindMatchingOppStatus);
			}
			else if(this.OwnerType == "CAMPAIGN")
			{
				Storage.SetFindMatching(this.FindMatchingCampStatus);
			}
			else if(this.OwnerType == "ABENTRY")
			{
				Storage.SetFindMatching(this.FindMatching);
			}

			Session.Add("advSearchValuesToChange", ValueSetRows);
		}

		/// <summary>
		/// Maps the catalog's lead flags to a LeadConditions index. Example: NotLeadsOnly and
		/// LeadsOnly both true give 1 (AllEntries); only LeadsOnly gives 2; only MyLeadsOnly gives
		/// 3; no flags also give 1.
		/// </summary>
		private int ExtractLeadCondition(SearchCatalog sc)
		{
			if(sc.PropertyAbEntryNotLeadsOnly.Value && sc.PropertyAbEntryLeadsOnly.Value)
			{
				return 1;
			}
			else if(sc.PropertyAbEntryNotLeadsOnly.Value)
			{
				return 0;
			}
			else if(sc.PropertyAbEntryLeadsOnly.Value)
			{
				return 2;
			}
			else if(sc.PropertyAbEntryMyLeadsOnly.Value)
			{
				return 3;
			}
			return 1;
		}

		/// <summary>
		/// Writes the current storage values to the "*LAST SEARCH" catalog entry. The criteria
		/// string is always built with the first argument true, and the match choice is kept
		/// separately in the owner type's Or property.
		/// </summary>
		private void SaveLastSearchToCatalog()
		{
			// [1] construct search string
			LastSearchStorage Storage = new LastSearchStorage(this, OwnerType);
			AdvancedSearch s = new AdvancedSearch( new MaxDataContainer(this, m_maxAb, LoginString, null));
			string sNewSearchString = s.ConstructFieldsSearchString( true, Storage.GetSearchValues() );
			// With no criteria there is nothing to store, so the catalog is left untouched.
			if(sNewSearchString == null || sNewSearchString == "AND()")
			{
				sNewSearchString = string.Empty;
				return;
			}


			SearchCatalog CatalogLastSearch = GetLastSearchCatalog();
			if ( CatalogLastSearch == null)
			{
				// A new entry belongs to, and is readable by, the current user. It is inserted
				// first and then filled and updated below like an existing entry. Later lookups
				// find it only if its display name, upper-cased, is "*LAST SEARCH".
				CatalogLastSearch = new SearchCatalog(CurrentObjectKey);
				CatalogLastSearch.SetFieldLabels(Session["CurrentAddressBookKey"].ToString());
				CatalogLastSearch.Name.Value = m_StrResMgr.GetString(-1, "GEN_ADV_SEARCH_LAST");
				CatalogLastSearch.Owner.Value = CurrentUser.Key;
				CatalogLastSearch.ReadAccess.Value = CurrentUser.Key;
				if(ddlColSetups.SelectedIndex == -1)
				{
					CatalogLastSearch.AssociatedColumnSetup.Value = string.Empty;
				}
				else
				{
					try
					{
						// A setup value that cannot be converted to an int leaves the associated
						// setup empty.
						CatalogLastSearch.AssociatedColumnSetup.Value = ColumnSetup.ConvertToKey(Convert.ToInt32(ddlColSetups.SelectedValue));
					}
					catch (Exception exc)
					{
						CatalogLastSearch.AssociatedColumnSetup.Value = string.Empty;
					}
				}
				ScAccess.Insert(CatalogLastSearch);
			}

			string searchCatalogKey = CatalogLastSearch.Key;
			
			try
			{
				// [2] save search settings
				CatalogLastSearch.ModifyCurrentListOption.Value = Storage.MCLCondition;
				if(OwnerType == "OPPORTUNITY")
				{
					// Flags are read from Storage.FindMatching by position, in the same order
					// LastSearch_DBVersion writes them back.
					object[] matching = (object[])Storage.FindMatching;
					CatalogLastSearch.PropertyOpportunityOr.Value = Storage.MatchAllCondition == 1;
					CatalogLastSearch.PropertyOpportunityNew.Value = (bool)matching[0];
					CatalogLastSearch.PropertyOpportunityInProgress.Value = (bool)matching[1];
					CatalogLastSearch.PropertyOpportunityWon.Value = (bool)matching[2];
					CatalogLastSearch.PropertyOpportunityLost.Value = (bool)matching[3];
					CatalogLastSearch.PropertyOpportunityAbandoned.Value = (bool)matching[4];
					CatalogLastSearch.PropertyOpportunitySuspended.Value = (bool)matching[5];
				}
				else if(OwnerType == "CAMPAIGN")
				{
					object[] matching = (object[])Storage.FindMatching;
					CatalogLastSearch.PropertyCampaignOr.Value = Storage.MatchAllCondition == 1;
					CatalogLastSearch.PropertyCampaignNew.Value = (bool)matching[0];
					CatalogLastSearch.PropertyCampaignInProgress.Value = (bool)matching[1];
					CatalogLastSearch.PropertyCampaignCompleted.Value = (bool)matching[2];
					CatalogLastSearch.PropertyCampaignAbandoned.Value = (bool)matching[3];
					CatalogLastSearch.PropertyCampaignSuspended.Value = (bool)matching[4];
				}
				else if(OwnerType == "ABENTRY")
				{
					object[] matching = (object[])Storage.FindMatching;
					CatalogLastSearch.PropertyAbEntryOr.Value = Storage.MatchAllCondition == 1;
					CatalogLastSearch.PropertyAbEntryCompany.Value = (bool)matching[0];
					CatalogLastSearch.PropertyAbEntryIndividual.Value = (bool)matching[1];
					CatalogLastSearch.PropertyAbEntryContact.Value = (bool)matching[2];
					CatalogLastSearch.PropertyAbEntryMyLeadsOnly.Value = false;
					CatalogLastSearch.PropertyAbEntryNotLeadsOnly.Value = false;
					// SetBoolean then sets each flag true only when LeadCondition equals its
					// index: 3 for MyLeadsOnly, 0 for NotLeadsOnly, 2 for LeadsOnly. For
					// LeadCondition 2 this leaves LeadsOnly true and the other two false.
					if(Storage.LeadCondition == 1)
					{
						CatalogLastSearch.PropertyAbEntryMyLeadsOnly.Value = true;
						CatalogLastSearch.PropertyAbEntryNotLeadsOnly.Value = true;
					}
					SetBoolean(CatalogLastSearch.PropertyAbEntryMyLeadsOnly, Storage.LeadCondition, 3);
					SetBoolean(CatalogLastSearch.PropertyAbEntryNotLeadsOnly, Storage.LeadCondition, 0);
					SetBoolean(CatalogLastSearch.PropertyAbEntryLeadsOnly, Storage.LeadCondition, 2);
				}
				else if(OwnerType == "CSCASE")
				{
					CatalogLastSearch.PropertyCSCaseOr.Value = Storage.MatchAllCondition == 1;
				}
				
				// [3] save associated column setup
				try
				{
					// Also refreshes the setup of an entry that already existed, following the
					// current dropdown choice.
					CatalogLastSearch.AssociatedColumnSetup.Value = ColumnSetup.ConvertToKey(Convert.ToInt32(ddlColSetups.SelectedValue));
				}
				catch (Exception exc)
				{
					CatalogLastSearch.AssociatedColumnSetup.Value = string.Empty;
				}

				// [4] update catalog
				ScAccess.Update(CatalogLastSearch);

				// [5] update search string					
				ScAccess.SetSearchString(CatalogLastSearch.Key, sNewSearchString);
			}
			catch(Exception eParseProblem)
			{
				// A failure in any step is shown with the exception message, unless that message
				// is exactly "AND()".
				if(eParseProblem.Message != "AND()")
				{
					SessionVars.Alert(this, m_StrResMgr.GetString(-1, "MSG_ADV_SEARCH_UNABLE_SET") + eParseProblem.Message);
					return;
				}
			}
		}

		/// <summary>
		/// Sets the flag to whether A equals B; used to turn one lead condition index into separate
		/// catalog flags.
		/// </summary>
		private void SetBoolean(MxBoolean mxBool, int A, int B)
		{
			if(A == B)
			{
				mxBool.Value = true;
			}
			else
			{
				mxBool.Value = false;
			}
		}

		/// <summary>
		/// Appends the ValueSets left in session as advSearchValues, adding each row and its list
		/// item together so both lists stay in step. Both session entries must exist, otherwise
		/// nothing happens. The session list is cleared afterwards so a later postback cannot add
		/// the same values again.
		/// </summary>
		private void ActionAdd_Click(object sender, System.EventArgs e)
		{
			SetCallToFieldsDialog();
			if (Session["advSearchFields"] == null)
			{
				return;
			}
			else
			{
				if (Session["advSearchValues"] == null)
				{
					return;
				}
			}
			ArrayList values = (ArrayList)Session["advSearchValues"];

			foreach (ValueSet valueset in values)
			{
				ValueSetRows.Add(valueset);
				string description = Server.HtmlDecode(valueset.BuildListItem());
				SearchInputList.Items.Add(description);
			}

			ViewState.Add(vwsSearchRows, ValueSetRows);

			LastSearchStorage Storage = new LastSearchStorage(this, OwnerType);
			// Keeps LastSearchStorage in step with the rows after every edit, so OK and LastSearch
			// see the current criteria.
			Storage.SaveSearchValues(ValueSetRows);

			if(SearchInputList.Items.Count > 0)
			{
				// Selects the newest item, the last index, on the client.
				Page.RegisterStartupScript("setListBoxIdx", SessionVars.ScriptEnclose("\tsetListBoxIndex(" + (SearchInputList.Items.Count-1) + ");"));
			}

			
			((ArrayList)Session["advSearchValues"]).Clear();
		}

		/// <summary>
		/// Replaces the selected row with the ValueSet returned in session; the existing comment
		/// below expects exactly one. A ValueSet with no values is handled as a removal through
		/// ActionRemove_Click. The session list is cleared on both paths.
		/// </summary>
		private void ActionChange_Click(object sender, System.EventArgs e)
		{
			SetCallToFieldsDialog();
			if (Session["advSearchValues"] == null)
			{
				return;
			}

			ArrayList values = (ArrayList)Session["advSearchValues"];
			// should be one valueset in the arraylist, since advSearchChange dialog
			// can only return one.
			foreach (ValueSet valueset in values)
			{
				ValueSetRows[SearchInputList.SelectedIndex] = valueset;
				if (valueset.Values.Count == 0)
				{
					ActionRemove_Click(sender, e);
					((ArrayList)Session["advSearchValues"]).Clear();
					return;
				}
				string description = Server.HtmlDecode(valueset.BuildListItem());
				SearchInputList.Items[SearchInputList.SelectedIndex].Text = description;
			}
			ViewState.Add(vwsSearchRows, ValueSetRows);

			LastSearchStorage Storage = new LastSearchStorage(this, OwnerType);
			Storage.SaveSearchValues(ValueSetRows);

			((ArrayList)Session["advSearchValues"]).Clear();
		}

		/// <summary>
		/// Removes the selected row and list item together, then selects a neighbour. Example: with
		/// three items, removing index 2 leaves two items, so the index is clamped to 1. Removing
		/// the only item gives -1, and no selection script is sent.
		/// </summary>
		private void ActionRemove_Click(object sender, System.EventArgs e)
		{
			int currIndex = SearchInputList.SelectedIndex;
			if(SearchInputList.SelectedItem == null) return;
			
			ValueSetRows.RemoveAt(currIndex);
			SearchInputList.Items.Remove(SearchInputList.SelectedItem);
			SetCallToFieldsDialog();

			if ( currIndex > SearchInputList.Items.Count-1 )
			{
				currIndex = SearchInputList.Items.Count - 1;
			}
			if ( currIndex > -1 )
			{
				Page.RegisterStartupScript("setListBoxIdx", "<script language=javascript>" + @"	setListBoxIndex(" + currIndex + ");</script>");
			}
			
			LastSearchStorage Storage = new LastSearchStorage(this, OwnerType);
			Storage.SaveSearchValues(ValueSetRows);
		}

		/// <summary>
		/// Flips the selected row between equal and not-equal and rebuilds its list text. The
		/// button text then shows the opposite operation, the one a further click would apply.
		/// </summary>
		private void ActionExpression_Click(object sender, System.EventArgs e)
		{
			if(SearchInputList.SelectedItem == null) return;

			int index = SearchInputList.SelectedIndex;
			ValueSet valueSet = (ValueSet)ValueSetRows[index];
			valueSet.IsEqual = !valueSet.IsEqual;
			
			ActionExpression.Text = valueSet.IsEqual ? m_StrResMgr.GetString(-1, "GEN_ADV_SEARCH_NOT_EQUAL") : m_StrResMgr.GetString(-1, "GEN_ADV_SEARCH_EQUAL");

			string strItem = valueSet.BuildListItem();
			SearchInputList.Items[index].Text = Server.HtmlDecode(strItem);
			
			ValueSetRows[index] = valueSet;

			LastSearchStorage Storage = new LastSearchStorage(this, OwnerType);
			Storage.SaveSearchValues(ValueSetRows);
		}

		private void SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Sets the client onclick scripts for Add, Change and Cancel; called from Page_Load and
		/// again from edit handlers. The Add call passes askThere as a bare boolean.
		/// </summary>
		private void SetCallToFieldsDialog()
		{
			ActionAdd.Attributes.Add("onclick", string.Format("return callValueSetDlg('', '{0}', {1});", EncodeJsString(OwnerType), askThere));
			ActionChange.Attributes.Add("onclick", string.Format("return callValueSetChangeDlg('{0}');", EncodeJsString(OwnerType)));
			CancelButton.Attributes.Add("onclick", "window_close(); return false;");
		}

		private static string EncodeJsString(string value)
		{
			if (value == null) return string.Empty;
			StringBuilder sb = new StringBuilder(value.Length);
			foreach (char c in value)
			{
				if ((c >= 'A' && c <= 'Z') || (c >= 'a' && c <= 'z') || (c >= '0' && c <= '9') || c == '_' || c == ' ')
					sb.Append(c);
				else
					sb.AppendFormat("\\u{0:x4}", (int)c);
			}
			return sb.ToString();
		}

		/// <summary>
		/// Builds the final search string, stores it and the dialog choices in session and
		/// LastSearchStorage, saves the catalog entry, and closes the window passing the string.
		/// The login is checked again because this runs on a postback.
		/// </summary>
		private void OkButton_Click(object sender, System.EventArgs e)
		{
			try
			{
				LoginString = UserAccess.CheckLogin(this);
				m_maxAb = (AddressBookMaster)Session["maxAb"];
				CurrentUser = (User)Session["loggedInUser"];
			}
			catch
			{
                RegisterStartupScript("SessionExpired", SessionVars.ScriptEnclose("window_close('sessionexpired');"));
				return;
			}

			string entryTypeSearchString = ConstructEntryTypeSearchString();

			AdvancedSearch s = new AdvancedSearch( new MaxDataContainer(this, m_maxAb, LoginString, null));
			string advSearchString = string.Empty;
			// With no rows, ABENTRY closes without a result, while the other owner types go on
			// with their type or status filter alone.
			if(ValueSetRows.Count == 0)
			{
				if(OwnerType == "ABENTRY")
				{
					Page.RegisterStartupScript("", SessionVars.ScriptEnclose("window_close();"));
					return;
				}
			}
			else
			{
				// The SearchConditions value "true" (match all) becomes true, so the criteria are
				// joined with AND; "false" joins them with OR.
				advSearchString = s.ConstructFieldsSearchString(
					SearchConditions.SelectedValue.ToUpper() == true.ToString().ToUpper() ? /* Search.CONDITION.LogicalAnd */ true : /* Search.CONDITION.LogicalOr */ false,
					ValueSetRows);
			}
			string sSearchString = string.Empty;

			// Example: a status filter OR(EQ(Status,2),EQ(Status,3)) plus criteria C gives
			// AND(OR(EQ(Status,2),EQ(Status,3)), C). If both parts are empty, the method returns
			// and the dialog stays open.
			if(entryTypeSearchString != string.Empty && advSearchString != string.Empty)
			{
				sSearchString = "AND(" + entryTypeSearchString + ", " + advSearchString + ")";
			}
			else if(advSearchString != string.Empty)
			{
				sSearchString = advSearchString;
			}
			else if(entryTypeSearchString != string.Empty)
			{
				sSearchString = entryTypeSearchString;
			}
			else
			{
				return;
			}

			string sCurrentSearchString = Session[GetCurrentSearchStringSessionTag()] as string;
			// Merges the new string with the current list according to the selected option: Add,
			// Narrow or Replace.
			sSearchString = Search.ApplyModifyCurrentListOption(this, sCurrentSearchString, sSearchString, ModifyCurrentListOptions.SelectedIndex);

			// Session keys depend on the owner type; for OPPORTUNITY they are "_opp_searchstring"
			// and "_opp_searchstring_ColSetupId".
			Session.Add(GetCurrentSearchStringSessionTag(), sSearchString);
			Session.Add("__SaveListForUndoFlag", true);
			Session.Add(GetCurrentColumnSetupIdSessionTag(), ddlColSetups.SelectedValue.ToString());

			SessionVars.SetPreviouslySelectedMCLItemIndex(Session, ModifyCurrentListOptions.SelectedIndex);
            
			// Chooses the controls whose state is saved: opportunity statuses by default, entry
			// types for ABENTRY, campaign statuses for CAMPAIGN, and nothing for CSCASE.
			CheckBoxList findMatchingCbl = this.FindMatchingOppStatus;
			RadioButtonList leadConditions = this.LeadConditions;

			if(this.OwnerType == "ABENTRY")
			{
				findMatchingCbl = this.FindMatching;
			}
			else if(this.OwnerType == "CSCASE")
			{
				findMatchingCbl = null;
				leadConditions = null;
			}
			else if(this.OwnerType == "CAMPAIGN")
			{
				findMatchingCbl = this.FindMatchingCampStatus;
			}
			LastSearchStorage Storage = new LastSearchStorage(this, OwnerType);
			Storage.SaveSearchSettings(this.SearchConditions, this.ModifyCurrentListOptions, findMatchingCbl, leadConditions);
			Storage.SaveSearchValues(ValueSetRows);

			// Runs after storage is saved, because SaveLastSearchToCatalog builds its data from
			// LastSearchStorage.
			SaveLastSearchToCatalog();
			// Backslashes are doubled before quotes are escaped, so the backslashes added for
			// quotes are not doubled again. Example: a"b\c becomes a\"b\\c.
			Page.ClientScript.RegisterClientScriptBlock(GetType(), "closeOk", "window_close(\"" + sSearchString.Replace(@"\", @"\\").Replace("\"", "\\\"") + "\");", true);
		}

		/// <summary>
		/// Loads a search picked from the catalog, which is expected in session under
		/// __CatalogValueSetRows and __CatalogValueColSetupId. Both entries are removed once read,
		/// so a pick loads only once.
		/// </summary>
		private void CatalogButton_Click(object sender, System.EventArgs e)
		{
			if (Session["__CatalogValueSetRows"] == null)
			{
				return;
			}

			SearchInputList.Items.Clear();
			ValueSetRows = (ArrayList)Session["__CatalogValueSetRows"];
			Session.Remove("__CatalogValueSetRows");
			ViewState.Add(vwsSearchRows, ValueSetRows);
			Session.Add("advSearchValuesToChange", ValueSetRows);

			m_ColumnSetupId = (int)Session["__CatalogValueColSetupId"];
			Session.Remove("__CatalogValueColSetupId");
			
			foreach (ValueSet entry in ValueSetRows)
			{
				string description = entry.BuildListItem();
				SearchInputList.Items.Add(Server.HtmlDecode(description));
			}

			{
				// Restores the stored match, list, lead and status choices, and saves the catalog
				// rows as the current values.
				LastSearchStorage Storage = new LastSearchStorage(this, OwnerType);
				Storage.SetMatchAllCondition(this.SearchConditions);
				Storage.SetModifyCurrentList(this.ModifyCurrentListOptions, this.IsNarrowListDisabled);
				Storage.SetLeadCondition(this.LeadConditions);
				Storage.SaveSearchValues(ValueSetRows);

				if(this.OwnerType == "OPPORTUNITY")
				{
					Storage.SetFindMatching(this.FindMatchingOppStatus);
				}
				else if(this.OwnerType == "ABENTRY")
				{
					Storage.SetFindMatching(this.FindMatching);
				}
				else if(this.OwnerType == "CAMPAIGN")
				{
					Storage.SetFindMatching(this.FindMatchingCampStatus);
				}
			}
			
			// Selects the column setup recorded with the catalog search; if no item matches, the
			// selection stays.
			for(int i = 0; i < ddlColSetups.Items.Count; i++)
			{
				ListItem item = ddlColSetups.Items[i];
				if(item.Value == m_ColumnSetupId.ToString())
				{
					ddlColSetups.SelectedIndex = i;
					break;
				}
			}

			if(SearchInputList.Items.Count > 0)
			{
				RegisterStartupScript ("setListBoxIdx", SessionVars.ScriptEnclose( "\tsetListBoxIndex(0);" ));
			}
		}

		/// <summary>
		/// Returns the type or status filter for the current owner type; an empty string is
		/// returned only for an unknown type.
		/// </summary>
		private string ConstructEntryTypeSearchString()
		{
			// Constructs the static OR() 
			int uncheckedCount = 0;
			string s = string.Empty;
			switch (OwnerType)
			{
				case "ABENTRY":
					// The counter here grows once for each checked box. Example: Company and
					// Contact checked give OR(EQ(AbEntryType, "Company"), EQ(AbEntryType,
					// "Contact")); a single checked box gives its EQ term without OR.
					for(int i = 0; i < FindMatching.Items.Count; i++)
					{
						if(FindMatching.Items[i].Selected)
						{
							if(uncheckedCount > 0) s += ", ";
							s = s + @"EQ(AbEntryType, """ + FindMatching.Items[i].Value + "\")";
							uncheckedCount++;
						}
					}
					if(uncheckedCount == 0) return Search.LIKE("LeadStatus", 99999); // if no boxes are checked, simply return false;
					string orCondition = uncheckedCount > 1 ? "OR(" + s + ")" : s;

					string myUsrKey = ((User)Session["loggedInUser"]).Key;
					string searchLeads = Search.GetLeadsSearchString(LeadConditions, myUsrKey);

					// The lead filter is added with AND when both parts are present; otherwise the
					// non-empty one is returned alone.
					if(orCondition != string.Empty && searchLeads != string.Empty)
					{
						return "AND(" + orCondition + ", " + searchLeads + ")";
					}

					return orCondition + searchLeads;

				case "CSCASE":
					
					// CSCASE has no status choices, so the fixed NEQ condition is its only filter.
					s += "NEQ(Status,-9999)";
					
					return s;

				case "OPPORTUNITY":
					s = string.Empty;
					// Each checked status adds an EQ term followed by a comma, and the last comma
					// is cut off. Example: values 2 and 3 give OR(EQ(Status,2),EQ(Status,3)); with
					// none checked, the fixed NEQ condition is returned.
					foreach(ListItem item in FindMatchingOppStatus.Items)
					{
						if (item.Selected == true)
						{
							s = s + string.Format("EQ(Status,{0})", item.Value) + @",";
						}
					}

					if(s == string.Empty) return "NEQ(Status,-9999)";
					return "OR(" + s.Substring(0, s.Length-1) + ")";

				case "CAMPAIGN":
					s = string.Empty;
					foreach(ListItem item in FindMatchingCampStatus.Items)
					{
						if (item.Selected == true)
						{
							s = s + string.Format("EQ(Status,{0})", item.Value) + @",";
						}
					}

					// Same building as for opportunities, over the campaign status list.
					if(string.IsNullOrEmpty(s)) return "NEQ(Status, -9999)";
					return "OR(" + s.Substring(0, s.Length-1) + ")";

				default:
					return string.Empty;
			}
		}

		/// <summary>
		/// m_maxAb is also null when Session["maxAb"] is simply missing, so in that case no click
		/// handler runs either.
		/// </summary>
		protected override void RaisePostBackEvent(IPostBackEventHandler sourceControl, string eventArgument)
		{
			// After the session has expired Page_Load has already closed the window, so no click
			// is carried out.
			if (m_maxAb != null)
				base.RaisePostBackEvent(sourceControl, eventArgument);
		}

		private void LastSearchButton_Click(object sender, System.EventArgs e)
		{
			LastSearch_DBVersion();
		}

		/// <summary>
		/// Maps each owner type to the session key holding its current search string.
		/// OkButton_Click and SetModifyCurrentListOptions share these keys; any other type throws.
		/// </summary>
		private string GetCurrentSearchStringSessionTag()
		{
			switch (OwnerType)
			{
				case "ABENTRY": return "_ab_searchstring";
				case "CSCASE": return "_cs_searchstring"; 
				case "OPPORTUNITY": return "_opp_searchstring";
				case "CAMPAIGN": return "_camp_searchstring";
			}

			throw new Exception("GetCurrentSearchStringSessionTag(): Unknown Owner Type (\"" + OwnerType + "\").");
		}

		/// <summary>
		/// Example: for ABENTRY this gives "_ab_searchstring_ColSetupId".
		/// </summary>
		private string GetCurrentColumnSetupIdSessionTag()
		{
			return GetCurrentSearchStringSessionTag() + "_ColSetupId";
		}

		/// <summary>
		/// Interface strings are set first so that SetListItems in Page_Load can use m_StrResMgr.
		/// The handlers are wired here so they exist before postback events are raised.
		/// </summary>
		protected override void OnInit(EventArgs e)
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
			this.SearchInputList.SelectedIndexChanged += new System.EventHandler(this.SelectedIndexChanged);
			this.LastSearchButton.Click += new System.EventHandler(this.LastSearchButton_Click);
			this.CatalogButton.Click += new System.EventHandler(this.CatalogButton_Click);
			this.Unload+=new EventHandler(Page_Unload);
			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
		}
	}
}
