using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;

using System.Web;
using System.Web.UI;
using System.Web.SessionState;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Dart.PowerTCP.Mail;


using Valraria.Administrator;
using Valraria.Data;
using Valraria.UtilityMethods;
using Valraria.Employee;
using Valraria.Employee.StaticClasses;


namespace Valraria.Employee.Dialogs
{
	/// <summary>
	/// Summary description for CaseSelector.
	/// </summary>
	public class CaseSelector : System.Web.UI.Page, IRequiresSessionState
	{


		/////////////////////////////////////////////////////////////////////
		/////
		///// Member Variables
		/////
		/////////////////////////////////////////////////////////////////////

		//  This is the index of the hidden key column in our DataGrid.
		//  This is used to extract the key from the grid.  The
		//  table header is not counted.
		private const int KeyCellID = 6;

		//  We need to know the ID number of the column that contains
		//  the sorting value.  It is hidden from view for search results,
		//  which is why it's placed after the KeyCellID column.
		private const int SortCellID = 7;

		//  Our array list of columns to display on screen
		private const int colWidthCaseNumber    = 50;
		private const int colWidthParentName    = 100;
		private const int colWidthContactName   = 100;
		private const int colWidthSubject       = 100;
		private const int colWidthStatus        = 70;
		private const int colWidthAssignedTo    = 70;


		protected HtmlGenericControl pageTitle;
		protected HtmlInputHidden currentKey;
		protected RadioButtonList searchForEntry;
		protected CheckBox chkShowUnresolvedOnly;
		protected Label lblCaseNumber;
		protected TextBox txtCaseNumber;
		protected Button searchButton;
		protected Label lblParentName;
		protected TextBox txtParentName;
		protected Label lblContactName;
		protected TextBox txtContactName;
		protected Label lblSubject;
		protected TextBox txtSubject;
		protected Label lblStatus;
		protected DropDownList ddlStatus;
		protected Label lblAssignedTo;
		protected DropDownList ddlAssignedTo;
		protected Panel panelSearch;
		protected HtmlInputButton OkButton;
		protected HtmlInputButton CancelButton;
		protected Label labelForGrid;
		protected DataGrid contactGrid;
		protected HtmlGenericControl pleaseWaitIframe;
		protected HtmlForm Form1;

		private StrResourceMgr m_StrResMgr;
		private string LoginString;
		private string key;
		private AddressBookMaster m_AddressBookMaster;
		private CSCaseAccess m_CaseAccess;

		private Valraria.Employee.Preferences prefs;
		private int maxRecords;


		/////////////////////////////////////////////////////////////////////
		/////
		///// Member Properties
		/////
		/////////////////////////////////////////////////////////////////////



		protected string interfaceStringEntriesAvailable = ""; // filled in by SetInterfaceStrings
		protected string interfaceStringDialogTitle = "";
		protected string interfaceStringSearching = ""; // filled in by SetInterfaceStrings
		// Flag to decide whether page load event should do anything or not
		bool CanContinue = true;

		//  Row ID for dataGrid rows
		private int r_id;

		/// <summary>
		/// Interface text translation
		/// Load here and not in InitializeComponent.
		/// </summary>
		private void SetInterfaceStrings()
		{
			m_StrResMgr = (StrResourceMgr) Session["StringResourceManager"];
			// An expired session holds no string manager; LoadSettings then closes the dialog.
			if (m_StrResMgr == null)
				return;

			interfaceStringEntriesAvailable = m_StrResMgr.GetString(-1, "GEN_CASE_SELECTOR_ENTIRES_AVAILABLE");
			pageTitle.InnerText = m_StrResMgr.GetString(-1, "GEN_CASE_SELECTOR_DIALOG_TITLE");
			interfaceStringSearching = m_StrResMgr.GetString(-1, "GEN_ENTRY_PICKER_SEARCHING");
			searchButton.Text = m_StrResMgr.GetString(-1,"GEN_DIALOG_SEARCH");
			panelSearch.GroupingText = m_StrResMgr.GetString(-1, "GEN_CASE_SELECTOR_DIALOG_SEARCH_GROUPING");
			OkButton.Value = m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
			CancelButton.Value = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");
		} // SetInterfaceStrings


		/// <summary>
		/// Page_Load event handler
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// The assignment is deliberate: it stores the LoadSettings result in CanContinue so
			// that PopulateForm, DoSearch, contactGrid_ItemDataBound and PageChanged can also
			// check whether the session was usable.
			if (CanContinue = LoadSettings())
			{
				prefs = new Valraria.Employee.Preferences(this);
				Valraria.Data.UserAccess userAccess = m_AddressBookMaster.CreateUserAccess(LoginString);
				User oUser = userAccess.ReadLoggedInUser();
				prefs.Load(m_AddressBookMaster, LoginString, oUser, false);
				// 500 is used when the preference is missing. A non-numeric stored value makes
				// Int32.Parse throw.
				maxRecords = 500;
				if (prefs.GetSetting("MaximumRecordsReturned") != null)
					maxRecords = Int32.Parse(prefs.GetSetting("MaximumRecordsReturned").StringValue.Value);

				PopulateForm();

			}
			// The return value of showStatus decides whether the search postback goes ahead in the
			// browser.
			JavaScript.SetDefaultButton(this, OkButton.ID);
			searchButton.Attributes.Add("onclick", "return showStatus();");
		} // Page_Load


		/// <summary>
		/// Common settings between first time and refresh invocation
		/// </summary>
		private bool LoadSettings()
		{

			try
			{
				// Any exception from the login check or the session read is treated as an expired
				// session. The script sets returnValue before closing, so the opener can see why
				// the window closed.
				LoginString = Valraria.Employee.UserAccess.CheckLogin(this);
				m_AddressBookMaster = (AddressBookMaster)Session["maxAb"];
			}
			catch
			{
				string callEclipseScript = SessionVars.ScriptEnclose("window.returnValue='sessionexpired';window_close('sessionexpired');");
				Page.RegisterClientScriptBlock("SessionExpired", callEclipseScript);
				return false;
			}

			key = Request.QueryString["key"];
			m_StrResMgr.GetString(-1, "GEN_ENTRY_PICKER_SEL_ENTRY");
			m_CaseAccess = m_AddressBookMaster.CreateCSCaseAccess(LoginString);
            
			//Initialize Image Resources
			Images.SetPortalFolderName(Session["PortalRootName"].ToString());
			return true;
		} // LoadSettings
        

		/// <summary>
		/// Sets the field labels and runs the search.
		/// </summary>
		private void PopulateForm()
		{
			CSCase currentCase = new CSCase();
			currentCase.SetFieldLabels(Session["CurrentAddressBookKey"].ToString());
			lblCaseNumber.Text = currentCase.CaseNumber.FieldLabel.ToString() + ":";
			lblParentName.Text = currentCase.ParentName.FieldLabel.ToString() + ":";
			lblContactName.Text = currentCase.ContactName.FieldLabel.ToString() + ":";
			lblSubject.Text = currentCase.Subject.FieldLabel.ToString() + ":";
			lblStatus.Text = currentCase.Status.FieldLabel.ToString() + ":";
			lblAssignedTo.Text = currentCase.AssignedTo.FieldLabel.ToString() + ":";
            
			if (!CanContinue)
			{
				return;
			}

			// The mode list and dropdowns are filled only on the first request. On postback, view
			// state keeps their items and selections, and filling them again would duplicate the
			// items.
			if (!IsPostBack)
			{
				ArrangeInputFields();
			}
			EnableDisableSearchModes();
			DoSearch();
		}

		/// <summary>
		/// Build a search string based on user input within the basic fields.
		/// </summary>
		/// <returns></returns>
		string SearchByBasicFields()
		{
			string sSearch = "";
			ArrayList searchList = new ArrayList();
			string sCaseNumber    = PrepareSearchValue(txtCaseNumber.Text);
			string sParentName    = PrepareSearchValue(txtParentName.Text);
			string sContactName   = PrepareSearchValue(txtContactName.Text);
			string sSubject       = PrepareSearchValue(txtSubject.Text);
			string sStatus        = ddlStatus.SelectedValue;
			string sAssignedTo    = ddlAssignedTo.SelectedValue;

			if (0 < sCaseNumber.Length)
				searchList.Add(MxSearchString.MakeLIKE("CaseNumber", sCaseNumber));
			if (0 < sParentName.Length)
				searchList.Add(MxSearchString.MakeLIKE("ParentName", sParentName));
			if (0 < sContactName.Length)
				searchList.Add(MxSearchString.MakeLIKE("ContactName", sContactName));
			if (0 < sSubject.Length)
				searchList.Add(MxSearchString.MakeLIKE("Subject", sSubject));
			if (0 < sStatus.Length)
				searchList.Add(MxSearchString.MakeEQ("Status", sStatus));
			if (0 < sAssignedTo.Length)
				searchList.Add(MxSearchString.MakeEQ("AssignedTo", sAssignedTo));

			// With no criteria entered, a fixed Status condition is used instead of an empty
			// search string.
			if (0 == searchList.Count)
			{
				sSearch = MxSearchString.MakeEQ("Status", "-257");
			}
			else if (1 == searchList.Count)
			{
				sSearch = searchList[0].ToString();
			}
			else
			{
				// MakeAND takes a string array, so the ArrayList entries are copied across in the
				// order they were added.
				string[] sarr = new string[searchList.Count];
				int i = 0;
				foreach (object o in searchList)
				{
					sarr.SetValue(o.ToString(), i++);
				}
				sSearch = MxSearchString.MakeAND(sarr);
			}
			return sSearch;
		}

		/// <summary>
		/// Enables or disables the search modes and options.
		/// </summary>
		private void EnableDisableSearchModes()
		{
			// Value "1" is the basic-fields mode added in ArrangeInputFields. The unresolved-only
			// checkbox only affects the email mode, so it is enabled exactly when the field inputs
			// are disabled.
			bool bEnable = (0 == searchForEntry.SelectedValue.CompareTo("1"));

			// Disable contromls accordingly
			txtCaseNumber.Enabled = bEnable;
			txtParentName.Enabled = bEnable;
			txtContactName.Enabled = bEnable;
			txtSubject.Enabled = bEnable;
			ddlStatus.Enabled = bEnable;
			ddlAssignedTo.Enabled = bEnable;
			chkShowUnresolvedOnly.Enabled = !bEnable;

			// Refresh the color of the control fields.
			string sColorClass = (bEnable == true ? "toolbar_text" : "toolbar_entry_white_disabled");
			txtCaseNumber.CssClass = sColorClass;
			txtParentName.CssClass = sColorClass;
			txtContactName.CssClass = sColorClass;
			txtSubject.CssClass = sColorClass;
			ddlStatus.CssClass = sColorClass;
			ddlAssignedTo.CssClass = sColorClass;
		}



		/// <summary>
		/// Constructs a search string based on information from the email.
		/// </summary>
		/// <returns>A mathcing search string</returns>
		private string SearchByEmail()
		{
			// This default search is returned unchanged when IMAP is disconnected, no mailbox is
			// open, the address is empty, no contact matches, or the address-book lookup throws.
			string sSearch          =  MxSearchString.MakeEQ("Status", "-678");
			object oKey             = key;
			string sEmailAddress;

			try
			{
				sEmailAddress = "";
				Imap imap               = (Imap) Session["ImapConnection"];
				if (imap.Connected && null != imap.CurrentMailbox)
				{
					GetMessageResult res = ImapUtility.FindImapMessageInCollection(
						imap.CurrentMailbox.Messages, oKey.ToString(), this);
					MessageStream m      = ((MessageBase)res.Get()).Message;
            
					// In the sent-items folder the other party is the first recipient. Anywhere
					// else it is the sender. The comparison ignores case. An email with no
					// recipients gives an empty address, which keeps the default search.
					if (0 == String.Compare(imap.CurrentMailbox.FullName, ImapUtility.GetImapSentItemsFolder(this), true))
					{
						sEmailAddress = (0 < m.To.Count ? m.To[0].Address.Replace("<", "").Replace(">", "") : "");
					}
					else
					{
						sEmailAddress = m.From.Address.Replace("<", "").Replace(">", "");
					}

					//  This is the ABEntryAccess object that we use to
					//  search for records that will be shown in the Email Picker.
					if (0 < sEmailAddress.Length)
					{
						try
						{
							CreateTable();
							AbEntryAccess abAccess = m_AddressBookMaster.CreateAbEntryAccess(LoginString);
							AbEntryList contacts = abAccess.ReadList(MxSearchString.MakeLIKE("EmailAddresses", sEmailAddress), 0);
							if (0 < contacts.Count)
							{
								//Limit cases to matching contacts that are not resolved
								string s = "";
								if (this.chkShowUnresolvedOnly.Checked)
								{
									OptionList sl = m_CaseAccess.ReadStatusOptionListForResolve();
									// The clause is built as AND(NEQ status..., OR(...)). With two
									// resolve statuses a and b and one contact k, the result is
									// AND(NEQ a,NEQ b,OR(KEY k,EQ ContactKey k)). The extra ")" at
									// the end closes this AND( and is only added when it was
									// opened.
									s = @"AND(";
									foreach (Option O in sl)
									{
										// A comma is added only between items. The string ending
										// in "AND(" or "OR(" marks the first item.
										if (! s.EndsWith("AND("))
											s += ",";
										s += MxSearchString.MakeNEQ("Status", O.FieldValue.ToString());
									}
									// This separates the last status condition from the OR( group
									// that follows.
									if (! s.EndsWith("AND("))
										s += ",";
								}
								//for all matching contacts
								s += @"OR(";
								foreach (AbEntry cur in contacts)
								{
									if (! s.EndsWith("OR("))
										s += ",";
									// Each contact matches either on its own key or on ContactKey.
									// Both terms are added for every contact.
									s += MxSearchString.MakeKEY(cur.Key);
									s += ",";
									s += MxSearchString.MakeEQ("ContactKey", cur.Key);
								} //foreach
								s += ")";
								if (this.chkShowUnresolvedOnly.Checked)
									s += ")";
								sSearch = s;
							} //if 0<contacts.Count

							//Store the email subject and body so we don't have to keep pulling that
							//data from IMAP.
							Session["EmailSubject"] = m.Subject;
							Session["EmailBody"] = m.Text;
						}
						catch(Exception)
						{
						}
					} //Abentry.HasValue
				} //if Imap connected
			}
			catch (Exception)
			{
				// Problem retrieving Imap Session.
				JavaScript.CloseWindow(this, "sessionexpired");
				// After the window-close script is registered, the empty string is still returned
				// to DoSearch as the search.
				return "";
			}

			return sSearch;
		}

		/// <summary>
		/// This escapes double quotes and backslashes with a backslash. For example, a"b\ becomes
		/// a\"b\\.
		/// </summary>
		private string ProcessString(string sInput)
		{
			string s = "";
			string sEscape = sInput;
			foreach (char c in sEscape)
			{
				switch (c)
				{
					case '"':
						s +=  @"\""";
						break;
					case '\\':
						s +=  @"\\";
						break;
					default:
						s += c;
						break;
				}
			}
			return s;
		}


		/// <summary>
		/// Arrange the search mode options as well as the dropdowns for the status
		/// and assigned to
		/// </summary>
		private void ArrangeInputFields()
		{
			chkShowUnresolvedOnly.Text = m_StrResMgr.GetString(-1, "GEN_CHK_CASE_SELECTOR_SHOWUNRESOLVEDONLY");
			searchForEntry.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "MNU_CASE_SELECTOR_MATCHING_EMAIL_ADDRESS"), "0"));
			searchForEntry.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "MNU_CASE_SELECTOR_BASIC_FIELDS"), "1"));
			searchForEntry.SelectedIndex = 0;

			OptionAccess optionAccess = m_AddressBookMaster.CreateOptionAccess(LoginString);

			// load from the most recent state
			optionAccess.SetSortedUserList(Session["__optionAccessUserCache"]);
			Session["__optionAccessUserCache"] = optionAccess.GetSortedUserList();

			CSCase currentCase = new CSCase();
			OptionList opListUsers = optionAccess.ReadList(currentCase.AssignedTo);
			OptionList opListStatus = optionAccess.ReadList(currentCase.Status);
            
			//Clear values
			ddlStatus.Items.Clear();
			ddlAssignedTo.Items.Clear();
			// The blank first entry means "no filter". SearchByBasicFields skips a criterion whose
			// SelectedValue is empty.
			ddlStatus.Items.Add(new ListItem("", ""));
			ddlAssignedTo.Items.Add(new ListItem("", ""));
            
			foreach (Option opItem in opListStatus)
			{
				ddlStatus.Items.Add(new ListItem(opItem.DisplayValue,opItem.FieldValue));
			}
            
			foreach (Option opItem in opListUsers)
			{
				ddlAssignedTo.Items.Add(new ListItem(opItem.DisplayValue,opItem.FieldValue));
			}
			ddlStatus.SelectedValue = "";
			ddlAssignedTo.SelectedValue = "";
		} // ArrangeInputFields


	
		/// <summary>
		/// Creates a datatable based on our array list of columns to display
		/// </summary>
		/// <returns></returns>
		private System.Data.DataTable CreateTable()
		{
			//  Create the DataTable
			DataTable dataTable = new DataTable("Contacts");
            
			DataColumn[] columnArray = 
				{
					new DataColumn(PrepareCell(m_StrResMgr.GetString(-1, "GEN_EMAILCASEPICKER_COL_CASENUMBER"), colWidthCaseNumber, "")),
					new DataColumn(PrepareCell(m_StrResMgr.GetString(-1, "GEN_EMAILCASEPICKER_COL_PARENTNAME"), colWidthParentName, "")),
					new DataColumn(PrepareCell(m_StrResMgr.GetString(-1, "GEN_EMAILCASEPICKER_COL_CONTACTNAME"), colWidthContactName, "")),
					new DataColumn(PrepareCell(m_StrResMgr.GetString(-1, "GEN_EMAILCASEPICKER_COL_SUBJECT"), colWidthSubject, "")),
					new DataColumn(PrepareCell(m_StrResMgr.GetString(-1, "GEN_EMAILCASEPICKER_COL_STATUS"), colWidthStatus, "")),
					new DataColumn(PrepareCell(m_StrResMgr.GetString(-1, "GEN_EMAILCASEPICKER_COL_ASSIGNEDTO"), colWidthAssignedTo, "")),
					new DataColumn("HiddenKey"),
					new DataColumn("SortVal")
				};
			dataTable.Columns.AddRange(columnArray);
			return dataTable;
		} // CreateTable


		/// <summary>
		/// Loads all the contacts into the datatable. We customize this data and display
		/// it in a pretty manner to the user.
		/// </summary>
		/// <param name="table"></param>
		/// <param name="contactList"></param>
		private void LoadTable(DataTable table, CSCaseList contactList)
		{
			Valraria.Data.UserAccess userAccess            = m_AddressBookMaster.CreateUserAccess(LoginString);
			foreach (CSCase contact in contactList)
			{

				// don't call toString on those as they may be null, when they are, we get and ecxeption.
				string sUserFriendlyName = (contact.AssignedTo.Value.Length == 0 ? "" : userAccess.GetUsersFriendlyNameByKey(contact.AssignedTo.Value));
				string tooltip = m_StrResMgr.GetString(-1, "GEN_EMAILCASEPICKER_COL_CASENUMBER") + " : " + Server.HtmlEncode(contact.CaseNumber.ToString()) + "\r\n";
				tooltip += m_StrResMgr.GetString(-1, "GEN_EMAILCASEPICKER_COL_PARENTNAME") + " : " + Server.HtmlEncode(contact.ParentName.ToString()) + "\r\n";
				tooltip += m_StrResMgr.GetString(-1, "GEN_EMAILCASEPICKER_COL_CONTACTNAME") + " : " + Server.HtmlEncode(contact.ContactName.ToString()) + "\r\n";
				tooltip += m_StrResMgr.GetString(-1, "GEN_EMAILCASEPICKER_COL_SUBJECT") + " : " + Server.HtmlEncode(contact.Subject.ToString()) + "\r\n";
				tooltip += m_StrResMgr.GetString(-1, "GEN_EMAILCASEPICKER_COL_STATUS") + " : " + Server.HtmlEncode(contact.StatusName.ToString()) + "\r\n";
				tooltip += m_StrResMgr.GetString(-1, "GEN_EMAILCASEPICKER_COL_ASSIGNEDTO") + " : " + Server.HtmlEncode(sUserFriendlyName.ToString());
				table.Rows.Add(new object[] {
											PrepareCell(contact.CaseNumber.Value, colWidthCaseNumber, tooltip),
											PrepareCell(contact.ParentName.Value, colWidthParentName, tooltip),
											PrepareCell(contact.ContactName.Value, colWidthContactName, tooltip),
											PrepareCell(contact.Subject.Value, colWidthSubject, tooltip),
											PrepareCell(contact.StatusName.Value, colWidthStatus, tooltip),
											PrepareCell(sUserFriendlyName, colWidthAssignedTo, tooltip),
											contact.Key,
											contact.CaseAgeMinutes.Value
										});
			}
		} // LoadTable


		/// <summary>
		/// Prepares a DataGrid cell.
		/// </summary>
		/// <param name="s"></param>
		/// <param name="widthPixels"></param>
		/// <returns></returns>
		private string PrepareCell(string s, int widthPixels, string tooltip)
		{
			// The cell text is HTML-encoded here but the tooltip is not. LoadTable encodes each
			// case value before building the tooltip, and header cells pass an empty tooltip.
			return string.Format("<div style='overflow:hidden;white-space:nowrap;width:{0};'><a title=\"{2}\">{1}</a></div>", 
					widthPixels.ToString(), 
					Server.HtmlEncode(s),
					tooltip);
		} // PrepareCell


		/// <summary>
		/// Loads all the elemments into the Datagrid
		/// </summary>
		/// <param name="table"></param>
		private void LoadGrid(DataTable table)
		{
			//  Set up DataView
			DataView pageView = new DataView(table);
			contactGrid.DataSource = pageView;
              
			// Integer division gives the last valid page index. For example, 45 rows with PageSize
			// 20 gives (45 - 1) / 20 = 2, so indexes 0 to 2 are kept and a stale index of 3 from an
			// earlier, larger result is reset to 0.
			if (contactGrid.CurrentPageIndex > (table.Rows.Count - 1) / (contactGrid.PageSize))
			{
				contactGrid.CurrentPageIndex = 0;
			}
			// The pager only appears when the rows overflow one page. With 20 rows and PageSize 20
			// there is no pager.
			contactGrid.AllowPaging = table.Rows.Count > contactGrid.PageSize;
			// The sort is applied before DataBind and ToTable, so both the grid and the
			// preselected first row follow SortVal order, which LoadTable fills from
			// CaseAgeMinutes.
			pageView.Sort = "SortVal";

			contactGrid.DataBind();
			if (table.Rows.Count > 0)
			{
				// automatically select the first row if it has at least one entry
				int DEFAULT_SELECTED_ROW_ID = 0; //row 0 is the first row
				// ToTable copies the view in its sorted order, so the first row shown on the
				// current page is found by offsetting by the page start. Its key is read from
				// column KeyCellID (6), which is the HiddenKey column.
				DataTable dt = pageView.ToTable();
				string firstRowKey = dt.Rows[contactGrid.CurrentPageIndex * contactGrid.PageSize + DEFAULT_SELECTED_ROW_ID].ItemArray[KeyCellID].ToString();
				string selectScript = SessionVars.ScriptEnclose(@"selectEntry('" + firstRowKey + @"', " + DEFAULT_SELECTED_ROW_ID + ")");
				Page.RegisterStartupScript("selectFirstEntry", selectScript);
			}
		} // LoadGrid


		/// <summary>
		/// Do the searching for email cases.
		/// </summary>
		private void DoSearch()
		{
			if (CanContinue)
			{
				DataTable table = CreateTable();
				CSCaseList contactList = null;
				string sSearch = MxSearchString.MakeNEQ("Status", "-1");
				// The indexes 0 and 1 follow the order in which ArrangeInputFields adds the mode
				// items. Any other index keeps the NEQ default set above.
				switch (searchForEntry.SelectedIndex)
				{
					case 0:
						sSearch = SearchByEmail();
						break;
					case 1:
						sSearch = SearchByBasicFields();
						break;
				}

				// A null list leaves the grid unbound and nothing is preselected.
				if (null != (contactList = m_CaseAccess.ReadList(sSearch, maxRecords)))
				{
					LoadTable(table, contactList);
					LoadGrid(table);
				}
			}
		} // DoSearch


		/// <summary>
		/// Tacks a wildcard to the incoming string.
		/// </summary>
		/// <param name="s"></param>
		/// <returns></returns>
		private string PrepareSearchValue(string s)
		{
			// Only one kind of wildcard is translated. "*" becomes "%"; otherwise "?" becomes "_";
			// otherwise "%" is appended. For example, "Acme" becomes "Acme%", "A*e" becomes "A%e",
			// "A?e" becomes "A_e" with no trailing "%", and "A*?" becomes "A%?".
			string result = s.Trim();
			if (0 < result.Length)
			{
				if (-1 < result.IndexOf("*"))
				{
					result = result.Replace("*", "%");
				}
				else if (-1 < result.IndexOf("?"))
				{
					result = result.Replace("?", "_");
				}
				else
				{
                    result += "%";
				}
			}
			return result;
		}



		#region Required File Includes

		override protected void OnInit(EventArgs e)
		{
			// The interface strings are set in OnInit, before Page_Load; without
			// "StringResourceManager" in the session they stay unset.
			SetInterfaceStrings();
			InitializeComponent();

			contactGrid.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.contactGrid_ItemDataBound);
			searchButton.Click += new System.EventHandler(this.searchButton_Click);

			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    

		}
		#endregion

		#region WebForm Events

		private void searchButton_Click(object sender, System.EventArgs e)
		{
		}

		private void contactGrid_ItemDataBound(object sender, DataGridItemEventArgs e)
		{
			// make sure has the logged in and has permissions to go ahead
			if (CanContinue)
			{
			    // hide the key and sort columns; the key is still collected
			    // after an entry on the grid is selected
				TableCell tc = ((TableCell)(e.Item.Controls[KeyCellID]));
				tc.Visible = false;
				TableCell tc2 = ((TableCell)(e.Item.Controls[SortCellID]));
				tc2.Visible = false;
			
				ListItemType lit = e.Item.ItemType;
				if ((lit == ListItemType.Item) || (lit == ListItemType.AlternatingItem))
				{
				    // make sure each row can be selected by clicking on it
					string selectedCaseKey = tc.Text;
					// r_id counts only data rows, starting at 0 for each request. This matches the
					// row index 0 that LoadGrid passes to selectEntry.
					string thisRowId = "row" + r_id;
					string thisRowScript = string.Format("selectEntry('{0}', {1})", selectedCaseKey, r_id);
					
					TableRow tr = (TableRow)tc.Parent;
					tr.ID = thisRowId;
					tr.Attributes.Add("onclick", thisRowScript);
					tr.Style.Add("cursor", "hand");
					//set up for next ow
					r_id++;
				}
			}
		}

		protected void PageChanged(object sender, System.EventArgs e)
		{
			if (CanContinue)
			{
				// The grid is rebuilt by running the search again, because the results are not
				// kept between requests.
				contactGrid.CurrentPageIndex = ((DataGridPageChangedEventArgs)e).NewPageIndex; 
				DoSearch();
			}
		}

		#endregion 

	}
}
