/*
 * Lets a user edit which address-book contacts are assigned to one strategy role, chosen by the
 * "key" request value, and the comment kept for each of them. On the first request the role's
 * stored descriptions are copied into a session hashtable keyed by contact key, the contacts are
 * listed and the first one is selected. The single Comments box shows the selected contact's
 * comment, and before the selection changes its text is saved under the contact it was showing,
 * which is tracked in view state across postbacks. New and Modify read a contact key that the
 * client-side picker writes into the hidden contactKey field. OK rebuilds the role's contacts,
 * descriptions and joined contact names from the list and the hashtable, then closes the window.
 */
namespace Valraria.Employee.Dialogs.TabbedDialogs.Tabs.Strategy
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Collections;
	using Valraria.Data;
	using Valraria.Administrator;
	using Valraria.Employee;
	using Valraria.Employee.StaticClasses;

	/// <summary>
	/// web/dialogs/tabbeddialogs/tabs/strategy/rolecontact.aspx.cs
	///
	/// Description: 	Code-behind class for assigning Contacts with descriptions in a Strategy Role to an Opp
	/// </summary>
	public class RoleContact : Page,System.Web.SessionState.IRequiresSessionState
	{
		/// <summary>
		/// View-state key for the contact whose comment the Comments box is showing, so that a
		/// selection change can save the box text under the old contact.
		/// </summary>
		private const string PreviouslySelectedContactKey_ViewStateID	= "__PreviouslySelectedContactKey";

		/// <summary>
		/// Filled on the client by the New and Modify onclick scripts with the key returned by
		/// openPartnerPicker, and read by their click handlers on postback.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden	contactKey;
		protected System.Web.UI.WebControls.Label				RoleName;
		protected System.Web.UI.WebControls.ListBox				ContactList;
		protected System.Web.UI.WebControls.Button				NewButton;
		protected System.Web.UI.WebControls.Button				ModifyButton;
		protected System.Web.UI.WebControls.Button				DeleteButton;
		protected System.Web.UI.WebControls.TextBox				Comments;
		protected System.Web.UI.WebControls.Button				OkButton;
		protected System.Web.UI.WebControls.Button				CloseButton;
		protected System.Web.UI.HtmlControls.HtmlForm			Form1;

		private StrResourceMgr								m_StrResMgr;
		protected string									interfaceStringRoleContactTitle	= "";
		protected string									interfaceStringRole 			= "";
		protected string									interfaceStringAssigned			= "";
		protected string									interfaceStringComments			= "";
		/// <summary>
		/// Read again from session on every load; the page does not keep these between requests.
		/// </summary>
		private OpportunityStrategy							CurrentStrategy;
		private Opportunity									CurrentOpp;
		private AbEntryAccess								abAccess;

		/// <summary>
		/// Session key of the Hashtable that maps contact key to comment text; it lasts across
		/// postbacks, so edits to several contacts survive until OK writes them to the role.
		/// </summary>
		private const string CommentsHashtableSessionId = "CommentsHashtableSessionId";
		
		/// <summary>
		/// Runs from OnInit, before Page_Load, and needs the string manager to be in session
		/// already; DataBind then binds the page with the new strings.
		/// </summary>
		private void SetInterfaceStrings()
		{
						
			// Retrieve string manager from the session
			m_StrResMgr                 = (StrResourceMgr)Session["StringResourceManager"];

			// Get all the initial strings
			interfaceStringRoleContactTitle		= m_StrResMgr.GetString( -1, "GEN_ROLE_CONTACT_DIALOG_TITLE" );
			interfaceStringRole					= m_StrResMgr.GetString( -1, "GEN_ROLE_CONTACT_ROLE" );
			interfaceStringAssigned				= m_StrResMgr.GetString( -1, "GEN_ROLE_CONTACT_ASSIGNED" );
			interfaceStringComments				= m_StrResMgr.GetString( -1, "GEN_ROLE_CONTACT_COMMENTS" );
			NewButton.Text						= m_StrResMgr.GetString( -1, "GEN_ROLE_CONTACT_NEW" );
			ModifyButton.Text					= m_StrResMgr.GetString( -1, "GEN_ROLE_CONTACT_MODIFY" );
			DeleteButton.Text					= m_StrResMgr.GetString( -1, "GEN_ROLE_CONTACT_DEL" );
			OkButton.Text						= m_StrResMgr.GetString( -1, "GEN_DIALOG_OK" );
			CloseButton.Text					= m_StrResMgr.GetString( -1, "GEN_DIALOG_CLOSE" );

			// Enable localization.
			DataBind();
		}

		/// <summary>
		/// Returns null when nothing has been stored yet, for example when the role had no contacts
		/// on the first load.
		/// </summary>
		private string PreviouslySelectedContactKey
		{
			get { return ViewState[PreviouslySelectedContactKey_ViewStateID] as string; }
			set { ViewState[PreviouslySelectedContactKey_ViewStateID] = value; }
		}

		/// <summary>
		/// Executes on page load
		/// </summary>
		protected void Page_Load(object sender, EventArgs e)
		{
			// CheckLogin throws when the user is not logged in; the dialog then closes itself and
			// nothing else in the load runs.
			try
			{
				Valraria.Employee.UserAccess.CheckLogin(this);
			}
			catch
			{
				JavaScript.CloseWindow(this, "1");
				return;
			}

			Response.Cache.SetCacheability(HttpCacheability.NoCache);

			CurrentStrategy = (OpportunityStrategy) Session["___strat__CurrentStrategy"];
			// The second call returns the current user's key, which scopes the address-book
			// lookups made by New, Modify and OK.
			string currentUserKey = Valraria.Employee.UserAccess.CheckLogin(this);
			AddressBookMaster ab = (AddressBookMaster)Session["maxAb"];
			abAccess = ab.CreateAbEntryAccess(currentUserKey);
			
            CurrentOpp = (Opportunity)Session["___strat__CurrentOpportunity"];
			
			// add client side event notification on ListBox so as to 
			// allow MI create listbox cursor selection event by javascript dynamically
			ContactList.Attributes["onclick"] = this.Page.GetPostBackEventReference(ContactList);
			
			// The list and the comment table are built only on the first request; postbacks rely
			// on view state and the session hashtable.
			if (!IsPostBack)
			{
				ReadContactComments(); // Must do this FIRST
				FillRolesDropdown();
				// Selects the first contact and records it as previously selected; ChangeButtons
				// and SetCurrentContactComment then read that selection.
				OnDropdownSelect();
				ChangeButtons();
				SetCurrentContactComment();
			}
		}

		/// <summary>
		/// Only fills the RoleName label, HTML-encoded, from the strategy role whose key matches
		/// the request; if no role matches, the label is left as it is.
		/// </summary>
		private void FillRolesDropdown()
		{
			foreach (OpportunityRole role in CurrentStrategy.Roles)
			{
                if (role.Key == Request["key"])
				{
					RoleName.Text = Server.HtmlEncode(role.Name.Value);
                    break;  //No need to keep looping, we found the one we were looking for.
				}
			}
		}

		private void OnDropdownSelect()
		{
			string sRoleKey = Request["key"];
            OpportunityRole role = StrategySession.GetRoleByKey(this, sRoleKey);
			
			ContactList.Items.Clear();

			if (role != null)
			{
				foreach (AbEntry contact in role.Contacts)
				{
					ListItem item = new ListItem(MaxData.GetRealFullName(contact), contact.Key);
					ContactList.Items.Add(item);
				}
				
				// Selecting item 0 and storing its key means the first selection change saves the
				// box text under that contact.
				if (ContactList.Items.Count > 0)
				{
					ContactList.SelectedIndex = 0;
					PreviouslySelectedContactKey = ContactList.Items[0].Value;
				}
			}
		}

		private void SaveCurrentContactComment(string sContactKey)
		{
			if (! MaxData.IsNullOrIsEmpty(sContactKey))
			{
				SaveComment(sContactKey, Comments.Text);
			}
		}

		/// <summary>
		/// Updates the entry if the key is already present and adds it otherwise, creating the
		/// table on first use; in either case the table is stored back in session.
		/// </summary>
		private void SaveComment(string sContactKey, string sCommentText)
		{
			Hashtable htCommentsHashtable = new Hashtable();
			if (Session[CommentsHashtableSessionId] != null)
			{
				htCommentsHashtable = (Hashtable) Session[CommentsHashtableSessionId];
				//make sure the contact is in the comments list, if not add a new entry
				foreach (string contactKey in htCommentsHashtable.Keys)
				{
					if (contactKey == sContactKey)
					{
						htCommentsHashtable[contactKey] = sCommentText;
						Session[CommentsHashtableSessionId] = htCommentsHashtable;
						return;
					}
				}
			}

			//if we get here it wasn't in the current list, add it
			htCommentsHashtable.Add(sContactKey, sCommentText);
			Session[CommentsHashtableSessionId] = htCommentsHashtable;
		}
	
		/// <summary>
		/// Entries for the role's contacts are overwritten with their stored descriptions, while
		/// keys for other contacts already in the session table stay as they are.
		/// </summary>
		private void ReadContactComments()
		{
			string sRoleKey = Request["key"];
            OpportunityRole role = StrategySession.GetRoleByKey(this, sRoleKey);

			if (role != null)
			{
				foreach (AbEntry contact in role.Contacts)
				{
					// A contact with no description is stored with a null value, which
					// GetContactComment reads back as empty.
					SaveComment(contact.Key, role.ContactDescriptions[AbEntry.ToAbEntryKey(contact.Key)] as string);
				}
			}
		}

		private string GetContactComment(string sContactKey)
		{
			if (Session[CommentsHashtableSessionId] == null) { return string.Empty; }

			Hashtable htCommentsHashtable = (Hashtable) Session[CommentsHashtableSessionId];
			if (! htCommentsHashtable.ContainsKey(sContactKey)) { return string.Empty; }
			
			string sCommentText = htCommentsHashtable[sContactKey] as string ?? string.Empty;
			int length = sCommentText.Length;
			// A null stored value becomes empty, and the text is cut to 253 characters: a
			// 300-character comment returns only its first 253.
			if(length > 253)  //hard-coded maximum length of COMMENTS field
				length = 253;
			return sCommentText.Substring(0,length);
		}

		private void SetCurrentContactComment()
		{
			Comments.Text = GetContactComment(ContactList.SelectedValue);
		}

		private void ChangeButtons()
		{
			// Both buttons get enabled="true" when an item is selected or the list is empty, and
			// "false" only when the list has items but none is selected.
			if (ContactList.SelectedIndex != -1 || ContactList.Items.Count < 1)
			{
				ModifyButton.Attributes.Add("enabled","true");
				DeleteButton.Attributes.Add("enabled","true");
			}
			else
			{
				ModifyButton.Attributes.Add("enabled","false");
				DeleteButton.Attributes.Add("enabled","false");
			}

			// The script stores the picker's result in the hidden contactKey field and returns
			// true, so the button still posts back.
			NewButton.Attributes.Add("onclick", "GBI('contactKey').value=openPartnerPicker('" + Server.UrlEncode(CurrentOpp.ParentKey) + "');return true;");
			ModifyButton.Attributes.Add("onclick", "GBI('contactKey').value=openPartnerPicker('" + Server.UrlEncode(CurrentOpp.ParentKey) + "');return true;");
			CloseButton.Attributes.Add("onclick", "window.close();");
		}

		protected override void OnInit(EventArgs e)
		{
			SetInterfaceStrings();  //Do this first
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.ContactList.SelectedIndexChanged += new System.EventHandler(this.ContactList_SelectedIndexChanged);
		}

		protected void NewButton_Click(object sender, EventArgs e)
		{
			// The box still shows the selected contact's comment, so it is saved before the
			// selection may move to the new contact.
			SaveCurrentContactComment(ContactList.SelectedValue);

			if (contactKey.Value != "")
			{
				AbEntry chosenContact = MaxData.getEntryByKey(abAccess, contactKey.Value);
				// An unknown key, or a contact that is already listed, leaves the list and the
				// selection unchanged.
				if (chosenContact != null && ContactList.Items.FindByValue(chosenContact.Key) == null)
				{
					ListItem item = new ListItem(MaxData.GetRealFullName(chosenContact), chosenContact.Key);

					// Clearing the selection first leaves only the new item selected; it is added
					// at the end of the list.
					ContactList.SelectedIndex = -1;
					item.Selected = true;
					PreviouslySelectedContactKey = chosenContact.Key;
					ContactList.Items.Add(item);
				}
			}
			SetCurrentContactComment();
		}

		protected void ModifyButton_Click(object sender, EventArgs e)
		{
			if (contactKey.Value != "" && ContactList.SelectedIndex > -1)
			{
				AbEntry modifiedContact = MaxData.getEntryByKey(abAccess, contactKey.Value);
				if (modifiedContact != null && ContactList.Items.FindByValue(modifiedContact.Key) == null)
				{
					ListItem item = new ListItem(MaxData.GetRealFullName(modifiedContact), modifiedContact.Key);

					// The picked contact takes the selected contact's place at the same position.
					int iSelectedIndex = ContactList.SelectedIndex;
					ContactList.Items.Remove(ContactList.SelectedItem);
					ContactList.SelectedIndex = -1;
					item.Selected = true;
					ContactList.Items.Insert(iSelectedIndex, item);

					// SelectedValue is now the new contact's key, so the box text shown for the
					// old contact carries over: replacing A with B stores A's comment under B. A's
					// entry stays in the table, but OK ignores it because A is no longer listed.
					SaveCurrentContactComment(ContactList.SelectedValue);
					PreviouslySelectedContactKey = modifiedContact.Key;
				}
			}
			SetCurrentContactComment();
		}

		/// <summary>The listed contacts, with their comments, become the role's; the window closes.</summary>
		protected void OkButton_Click(object sender, EventArgs e)
		{
			// Saves the box first so that the selected contact's latest text is included.
			SaveCurrentContactComment(ContactList.SelectedValue);
			OpportunityRole role = StrategySession.GetRoleByKey(this, Request["key"]);
			if (role != null)
			{
				// The role is rebuilt from the list rather than merged, and items whose key no
				// longer resolves are skipped.
				role.Contacts.Clear();
				role.ContactDescriptions.Clear();
				ArrayList names = new ArrayList();
				foreach (ListItem item in ContactList.Items)
				{
					AbEntry contact = MaxData.getEntryByKey(abAccess, item.Value);
					if (contact == null) continue;
					role.Contacts.Add(contact);
					role.ContactDescriptions[AbEntry.ToAbEntryKey(contact.Key)] = GetContactComment(contact.Key);
					names.Add(item.Text);
				}
				// For listed contacts A and B, the role's contact name becomes "A, B".
				role.ContactName.Value = string.Join(", ", (string[])names.ToArray(typeof(string)));
			}
			// The window closes whether or not the role was found.
			JavaScript.CloseWindow(this, "1");
		}

		protected void DeleteButton_Click(object sender, EventArgs e)
		{
			// The removed contact's comment is not saved, and its table entry is left unused; with
			// no item selected afterwards, the box is refilled from the empty selected value.
			if (ContactList.SelectedIndex > -1)
			{
				ContactList.Items.Remove(ContactList.SelectedItem);
			}
			SetCurrentContactComment();
		}

		private void ContactList_SelectedIndexChanged(object sender, EventArgs e)
		{
			// SelectedValue already holds the new choice here, so the box text is saved under the
			// contact kept in view state, which is the one the box was showing.
			SaveCurrentContactComment(PreviouslySelectedContactKey);

			ChangeButtons();

			PreviouslySelectedContactKey = ContactList.SelectedValue;
			SetCurrentContactComment();
		}
	}
}
