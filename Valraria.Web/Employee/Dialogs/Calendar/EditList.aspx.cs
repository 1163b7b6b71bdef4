/*
 * Runs a calendar dialog where the user picks which users, locations and resources to show, each
 * with a color, and saves the choices. OnInit loads interface strings and attaches click handlers.
 * Page_Load checks the login, builds data-access objects from the session's AddressBookMaster and,
 * on the first request only, fills the list boxes and the MultiUserControl. The move and color
 * buttons edit list item values of the form "key|color". The OK button writes each member's color
 * back and clears the calendar's session entries.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Valraria.Data;
using Valraria.Web.UI.MultiUser;
using Valraria.Employee.StaticClasses;

namespace Valraria.Employee.Dialogs.Calendar
{
	public class EditList : System.Web.UI.Page
	{
		/// <summary>
		/// Taken from the session in SetInterfaceStrings; InitialLoad and btnOk_Click reuse it
		/// later, so SetInterfaceStrings must run first, which OnInit ensures.
		/// </summary>
		private Valraria.Administrator.StrResourceMgr m_StrResMgr;
		
		// Resource Manager variables
		protected string interfaceStringPageTitle = "";
		protected string interfaceStringUser = "";
		protected string interfaceStringAvaiable = "";
		protected string interfaceStringSelected = "";
		protected string interfaceStringAdd = "";
		protected string interfaceStringLocationRes = "";
		
		/// <summary>
		/// Set by CheckLogin on each request and passed to every Create*Access call on the
		/// AddressBookMaster.
		/// </summary>
		private string LoginString = "";

		/// <summary>
		/// Hidden input whose current value is appended after '|' when items are added or
		/// recolored; GetItemColor reads it back and UpdateList strips any '#'.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden ColorSelection;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label2;
		protected Valraria.Web.UI.MultiUser.MultiUserControl usersAvailable;
		protected System.Web.UI.WebControls.Button usersAdd;
		protected System.Web.UI.WebControls.Button usersRemove;
		protected System.Web.UI.WebControls.Button usersSetColor;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.ListBox usersSelected;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.ListBox locresAvailable;
		protected System.Web.UI.WebControls.Button locresAdd;
		protected System.Web.UI.WebControls.Button locresRemove;
		protected System.Web.UI.WebControls.Button locresSetColor;
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.ListBox locresSelected;
		protected System.Web.UI.WebControls.Button btnOk;
		protected System.Web.UI.WebControls.Button btnCancel;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		
		private void SetInterfaceStrings()
		{
			// Runs from OnInit, before Page_Load's login check, so the session must already hold
			// the string manager when the page initializes.
			m_StrResMgr = (Valraria.Administrator.StrResourceMgr) Session["StringResourceManager"];
			
			interfaceStringPageTitle	= m_StrResMgr.GetString( -1, "GEN_EDIT_LIST_PAGE_TITLE" );
			interfaceStringUser			= m_StrResMgr.GetString( -1, "GEN_EDIT_LIST_USER" );
			interfaceStringAvaiable		= m_StrResMgr.GetString( -1, "FLD_EDIT_LIST_AVAILABLE" );
			interfaceStringSelected		= m_StrResMgr.GetString( -1, "FLD_EDIT_LIST_SELECTED" );
			interfaceStringAdd			= m_StrResMgr.GetString( -1, "GEN_DIALOG_ADD" );
			interfaceStringLocationRes	= m_StrResMgr.GetString( -1, "GEN_EDIT_LIST_LOCATION_RES" );

			usersAdd.Text				= m_StrResMgr.GetString( -1, "GEN_DIALOG_ADD" );
			usersRemove.Text			= m_StrResMgr.GetString( -1, "GEN_DIALOG_REMOVE" );
			usersSetColor.Text			= m_StrResMgr.GetString( -1, "GEN_DIALOG_SET_COLOR" );

			locresAdd.Text				= m_StrResMgr.GetString( -1, "GEN_DIALOG_ADD" );
			locresRemove.Text			= m_StrResMgr.GetString( -1, "GEN_DIALOG_REMOVE" );
			locresSetColor.Text			= m_StrResMgr.GetString( -1, "GEN_DIALOG_SET_COLOR" );

			btnOk.Text					= m_StrResMgr.GetString( -1, "GEN_DIALOG_OK" );
			btnCancel.Text				= m_StrResMgr.GetString( -1, "GEN_DIALOG_CANCEL" );
			
			// Called after the fields are assigned so that binding expressions evaluated by
			// DataBind see the loaded strings.
			this.DataBind();
		}

		/// <summary>
		/// Backed by the session; when the entry is absent the getter returns a new empty list
		/// without storing it, so only assignments through the setter persist.
		/// </summary>
		private AppMemberList CurrentUserList 
		{
			get 
			{ 
				if ( Session["CurrentUserList_EditList"] == null ) 
				{
					return new AppMemberList();
				}
				return (AppMemberList) Session["CurrentUserList_EditList"];
			}
			set 
			{ 
				Session["CurrentUserList_EditList"] = value;
			}
		}

		private AppointmentAccess appAccess;
		private Valraria.Data.UserAccess uAccess;
		private OptionAccess optAccess;
		private User CurrentUser;
		AddressBookMaster m_maxAb;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			try
			{
				LoginString = UserAccess.CheckLogin(this); 
				m_maxAb		= (AddressBookMaster)Session["maxAb"];
			} 

				// if there is no login, must be a bad session
			catch
			{ 
				// Any exception from the login check or the session read counts as an expired
				// session: the script sets returnValue and closes the dialog, and the rest of the
				// load is skipped.
				Page.RegisterStartupScript( "SessionExpired", SessionVars.ScriptEnclose( "window.returnValue='sessionexpired'; window.close();" ) );
				return;
			} // end of exception

			Images.SetPortalFolderName( Session["PortalRootName"] );
			// Get the current user from the session
			CurrentUser = (User) Session["loggedInUser"];

			// Rebuilt on every request, postbacks included, because the button handlers use these
			// objects too.
			appAccess = m_maxAb.CreateAppointmentAccess( LoginString );
			uAccess = m_maxAb.CreateUserAccess( LoginString );
			optAccess = m_maxAb.CreateOptionAccess( LoginString );

			// the optAccess is member scoped at each unique page request,
			// allowing us to store it in a Session variable to avoid
			// having to excessively re-query the underlying data source
			optAccess.SetSortedUserList( Session["__optionAccessUserCache"] );
			// The user list cached by a previous request is fed in first, then the current list is
			// stored back for the next request.
			Session["__optionAccessUserCache"] = optAccess.GetSortedUserList();
				
			if (! IsPostBack)
			{
				// First request only: the member list is stored in the session and the controls
				// are filled; on postbacks the list boxes keep their items through view state.
				CurrentUserList = uAccess.ReadCalendarAppMemberReadList( CurrentUser.Key );
				InitialLoad();
				EnableButtons();
			}

			JavaScript.SetDefaultButton( this, btnOk.ID );
		}
		private void InitialLoad()
		{
			// availableLB is null here, so members with a color go to usersSelected and uncolored
			// members get no list item; the returned list still contains every member, and each is
			// then matched against the sorted option users.
			AppMemberList usersUsed = LoadCombos(CurrentUserList, null, usersSelected);

			ArrayList availableList = ConvertAppMemberListToUserList( optAccess, usersUsed );
			ArrayList availableListCropped = new ArrayList();
			// ArrayList.Sort uses the elements' own comparison, so OptionListUser must be
			// comparable.
			availableList.Sort();

			foreach ( object availableListObject in availableList )
			{
				OptionListUser availableUser = (OptionListUser) availableListObject;
				// Accounts with ids EMAILUSER and WEBUSER are dropped before grouping.
				if ( (availableUser.sUserId != "EMAILUSER" ) && (availableUser.sUserId != "WEBUSER" ) )
				{
					availableListCropped.Add( availableUser );
				}
			}

			bool isMaxSyncEnabled	= m_maxAb.IsMaxSyncEnabled( LoginString );
			// Computed once per session, so later loads reuse the first result.
			Hashtable allMaxSyncUsers = GetMaxSyncUsers( uAccess, availableListCropped ) ;
			Valraria.Data.GroupAccess groupAccess      = m_maxAb.CreateGroupAccess( LoginString );
			MultiUserControlData mucData		= new MultiUserControlData( isMaxSyncEnabled, allMaxSyncUsers );
			MultiUserControlPreferences mucPref = new MultiUserControlPreferences(Session); 

			// Each enabled preference adds a group in the order of these checks; with grouping
			// off, a single all-users group is used.
			if (mucPref.DoGrouping.Value)
			{
				if (mucPref.GroupByAllUsers.Value)
				{
					mucData.AddGrouping(new AllUsersGroupType(m_StrResMgr.GetString(-1,"GEN_MUC_ALL_USERS")));
				}
				if (mucPref.GroupByDepartments.Value)
				{
					mucData.AddGrouping(new DepartmentUserGroupType(m_StrResMgr.GetString(-1, "GEN_MUC_DEPARTMENTS")));
				}
				if (mucPref.GroupByDisabledUsers.Value)
				{
					mucData.AddGrouping(new DisabledUserGroupType(m_StrResMgr.GetString(-1, "GEN_MUC_DISABLED")));
				}
				if (mucPref.GroupByDivisions.Value)
				{
					mucData.AddGrouping(new DivisionUserGroupType(m_StrResMgr.GetString(-1, "GEN_MUC_DIVISIONS")));
				}
				if (mucPref.GroupBySecurityGroups.Value)
				{
					mucData.AddGrouping(new SecurityGroupsGroupType(Session, groupAccess, m_StrResMgr.GetString(-1, "GEN_MUC_SECURITY_GROUPS")));
				}
				if (mucPref.GroupByTeams.Value)
				{
					TeamAccess teamAccess = m_maxAb.CreateTeamAccess( LoginString );
					mucData.AddGrouping(new TeamsGroupType(teamAccess, uAccess, m_StrResMgr.GetString(-1, "GEN_MUC_TEAMS")));
				}
			}
			else
			{
				mucData.AddGrouping(new AllUsersGroupType(m_StrResMgr.GetString(-1,"GEN_MUC_ALL_USERS")));
			}
			// Users must be grouped before LoadData fills the control.
			mucData.GroupUsers(availableListCropped);
			mucData.LoadData(usersAvailable);
            
			// Loads Location and Resource comboboxes
			LoadCombos( appAccess.GetAllLocations(), locresAvailable, locresSelected );
			LoadCombos( appAccess.GetAllResources(), locresAvailable, locresSelected ) ;
		}

		/// <summary>
		/// For each member, scans the whole sorted list and compares sUserKey with the member key
		/// as a string, so the result follows the member order. Example: members 5 and 9, both
		/// present, give [user 5, user 9]. Cost is members × users.
		/// </summary>
		private ArrayList ConvertAppMemberListToUserList(OptionAccess optAccess, Valraria.Data.AppMemberList availableList)
		{
			ArrayList allUsersSorted = optAccess.GetSortedUserList();
			ArrayList availableListCropped = new ArrayList();

			foreach ( AppMember availableUser in availableList )
			{
				string userKey = availableUser.Key.ToString();
				foreach ( object userListObject in allUsersSorted )
				{
					OptionListUser user = (OptionListUser) userListObject;
					if ( user.sUserKey == userKey )
					{
						availableListCropped.Add( user );
					}
				}
			}
			return availableListCropped;
		}
		
		private Hashtable GetMaxSyncUsers(Valraria.Data.UserAccess uAccess, ArrayList allUsersListCropped)
		{
			// Only the list passed on the first call per session is examined; later calls return
			// the cached table even if they pass a different list.
			if ( Session["__AllMaxSyncUsersSession"] == null )
			{
				// build a list of users who are enabled for MaxSync
				Hashtable allMaxSyncUsers = new Hashtable();
				foreach ( object userListObject in allUsersListCropped )
				{
					OptionListUser user = ( OptionListUser ) userListObject;
					if (uAccess.IsMaxSyncUser(user.sUserKey))
					{
						// Hashtable.Add throws on a duplicate key, so a user key appearing twice
						// in the list would raise an exception here.
						allMaxSyncUsers.Add(user.sUserKey, user);
					}

				}
				Session.Add("__AllMaxSyncUsersSession", allMaxSyncUsers);
			}
			return (Hashtable) Session["__AllMaxSyncUsersSession"];
		}

		/// <summary>
		/// Selected items get the value "key|color" and available items the bare key; the rest of
		/// the page splits on '|' to recover the key. Every member iterated is returned, selected
		/// or not.
		/// </summary>
		private AppMemberList LoadCombos( Valraria.Data.AppMemberList list, ListBox availableLB, ListBox selectedLB )
		{
			/* if the Color field is not empty, then the item is selected*/
			
			AppMemberList listSelected = new AppMemberList();

			try
			{	

				foreach( AppMember item in list )
				{
					ListBox target = null;

					// A non-empty ColorRef marks the item as selected. Example: key 12 with
					// ColorRef "ff0000" goes to selectedLB as "12|ff0000"; an empty ColorRef with
					// availableLB null adds no list item.
					if( item.ColorRef.ToString().CompareTo("") != 0 )
						target = selectedLB;
					else if( availableLB != null )
						target = availableLB;

					listSelected.Add( item );
										
					if ( target != null )
					{
						ListItem listItem ;

						if( target == selectedLB )
						{
							listItem = new ListItem(item.DisplayName, 
								item.Key + "|" + item.ColorRef);
						}
						else
						{
							listItem = new ListItem(item.DisplayName, 
								item.Key);
						}

						target.Items.Add( listItem );						
					}
				}
			}
				
			catch ( Exception ex )
			{
				SessionVars.Alert( this, "LoadCombos::Exception: \"" + ex.ToString() + "\"");
				// On any exception an alert is shown and null is returned instead of a partial
				// list.
				return null;
			}
			return listSelected;
		}

		#region Web Form Designer generated code

		/// <summary>
		/// Strings are loaded before the handlers are attached and before base.OnInit raises Init.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			SetInterfaceStrings();
			InitializeComponent();
			base.OnInit(e);
		}

		private void InitializeComponent()
		{    
			this.usersAdd.Click += new System.EventHandler(this.usersAdd_Click);
			this.usersRemove.Click += new System.EventHandler(this.usersRemove_Click);
			this.usersSetColor.Click += new System.EventHandler(this.usersSetColor_Click);
			this.locresAdd.Click += new System.EventHandler(this.locresAdd_Click);
			this.locresRemove.Click += new System.EventHandler(this.locresRemove_Click);
			this.locresSetColor.Click += new System.EventHandler(this.locresSetColor_Click);
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);

		}
		#endregion

		private void btnCancel_Click(object sender, System.EventArgs e)
		{

			// Closes the dialog without saving. Unlike OK, it passes no argument to window_close.
			Page.RegisterStartupScript("", "<script language=javascript> window_close(); </script>");

		}

		private void usersAdd_Click(object sender, System.EventArgs e)
		{
			AddItem(usersAvailable, usersSelected);
			EnableButtons();
		}

		private void usersRemove_Click(object sender, System.EventArgs e)
		{
			RemoveItem(usersSelected, usersAvailable);
			EnableButtons();
		}

		private void locresAdd_Click(object sender, System.EventArgs e)
		{
			AddItem(locresAvailable, locresSelected);
			EnableButtons();
		}

		private void locresRemove_Click(object sender, System.EventArgs e)
		{
			RemoveItem(locresSelected, locresAvailable);
			EnableButtons();
		}

		private void usersSetColor_Click(object sender, System.EventArgs e)
		{
			SetColor(usersSelected);
			EnableButtons();
		}

		private void locresSetColor_Click(object sender, System.EventArgs e)
		{
			SetColor(locresSelected);
			EnableButtons();			
		}

		protected void usersAvailable_SelectedNodeChanged(Object sender, EventArgs e)
		{
			EnableButtons();
		}

		/// <summary>
		/// usersAdd is computed last because its loop returns early when the chosen node's key is
		/// already in usersSelected, which leaves Add disabled; the other buttons must be set
		/// before that return.
		/// </summary>
		private void EnableButtons()
		{
			// REMOVE button enabled only if selected items box has records
			usersRemove.Enabled = false;
			if(usersSelected.Items.Count > 0)
				usersRemove.Enabled = true;
			usersSetColor.Enabled = usersRemove.Enabled;

			// Listbox 3 and its related buttons:
			locresAdd.Enabled = (locresAvailable.Items.Count > 0);
			locresRemove.Enabled = (locresSelected.Items.Count > 0);
			locresSetColor.Enabled = locresRemove.Enabled;


			// Listbox 1 and its assocciated buttons:
			usersAdd.Enabled = false;
			if (usersAvailable.SelectedNode != null)
			{
				String selectedValue = usersAvailable.SelectedValue;
				foreach (ListItem anItem in usersSelected.Items)
				{
					String compareValue = anItem.Value;
					// Only the key part is compared; "12|ff0000" splits to "12".
					if (compareValue.Split('|')[0] == selectedValue)
						return;		// this item is already in the selected list.
				}
				// we passed already-in-selected-list check, enable button
				usersAdd.Enabled = true;
			}
		}
		
		/// <summary>
		/// Builds "key|color" from the chosen node and the hidden color field and returns without
		/// adding if the key is already listed. The display text is looked up by key. Unlike the
		/// list-box overload, nothing is removed from the control.
		/// </summary>
		private void AddItem(MultiUserControl availableMUC, ListBox selectedLB)
		{
			// get the value of the selected listitem in the left list:
			if (availableMUC.SelectedNode != null)
			{
				String selectedValue = availableMUC.SelectedValue;

				selectedValue = selectedValue + "|" + ColorSelection.Value;

				// make sure the selected value doesn't exist in the list box of existing
				// location/resource
				foreach (ListItem anItem in selectedLB.Items)
				{
					String compareValue = anItem.Value;
					if (compareValue.Split('|')[0] == availableMUC.SelectedValue)
						return;		// this item is already in the selected list.
				}

				// Clears the selection so the new item is not added alongside a stale selection.
				selectedLB.SelectedIndex = -1;
				
				selectedLB.Items.Add(
					new ListItem(MaxData.GetUserDisplayNameByKey(this,uAccess, availableMUC.SelectedValue)
					, selectedValue));

			}
		}   	

		private void AddItem(ListBox availableLB, ListBox selectedLB)
		{

			// The loop ends only because each processed item is removed: SelectedIndex then points
			// at the next selected item, or -1. Example: with items 1 and 3 selected, item 1 moves
			// first, then the former item 3.
			while (availableLB.SelectedIndex >= 0)
			{
				ListItem item = availableLB.SelectedItem;

				// Example: "7" with color "#00ff00" becomes "7|#00ff00"; UpdateList removes the
				// '#' on save.
				item.Value = item.Value + "|" + ColorSelection.Value;
				selectedLB.SelectedIndex = -1;
				selectedLB.Items.Add(item);		
				// remove the item from the other box:
				availableLB.Items.Remove(item);	
			}
		}

		private void SetColor(ListBox selectedLB)
		{
			// The loop ends because each item is deselected after recoloring. Example: "7|#00ff00"
			// with a new color "#0000ff" becomes "7|#0000ff"; a bare "7" becomes "7|#0000ff".
			while (selectedLB.SelectedIndex >= 0)
			{	

				ListItem item = selectedLB.SelectedItem;

				string name = item.Value;
				if (item.Value.Split('|').Length>1)
				{	
					name =  item.Value.Split('|')[0];
				}
				item.Value = name + "|" + ColorSelection.Value;
				item.Selected = false;
			}
		}
		
		
		/// <summary>
		/// Strips the color, adds an AppMember built from the key to CurrentUserList, and removes
		/// the item. Removal is what moves SelectedIndex on and ends the loop.
		/// </summary>
		private void RemoveItem(ListBox selectedLB, MultiUserControl availableMUC)
		{
			while (selectedLB.SelectedIndex >= 0)
			{
				ListItem item = selectedLB.SelectedItem;
				
				// if it has color then just remove the color.
				string[] sl = item.Value.Split('|');
				// Split returns at least one element, so sl[0] is always taken; "12|ff0000" gives
				// "12".
				string name = sl.Length > 0 ? sl[0] : item.Value; 
				item.Value =  name;

				AppMember adding = new AppMember(item.Value);

				CurrentUserList.Add(adding);
				// remove the item from the other box:
				selectedLB.Items.Remove(item);	
			}
		}

		/// <summary>
		/// Moves each selected item back to availableLB with its bare key, the form LoadCombos uses
		/// for available items.
		/// </summary>
		private void RemoveItem(ListBox selectedLB, ListBox availableLB)
		{
			while (selectedLB.SelectedIndex >= 0)
			{
				ListItem item = selectedLB.SelectedItem;
				// if it has color then just remove the color.

				string name = item.Value;
				string[] sl = name.Split('|');
				name = sl.Length > 0 ? sl[0] : item.Value; 

				item.Value = name;
				availableLB.SelectedIndex = -1;
				availableLB.Items.Add(item);			
				// remove the item from the other box:
				selectedLB.Items.Remove(item);		
			}
		}

		/// <summary>
		/// Re-reads the members, locations and resources from the data source and reconciles each
		/// one with the selected boxes. Updates made before an exception remain saved; in that case
		/// an alert is shown, and the close script and session clearing are skipped.
		/// </summary>
		private void btnOk_Click(object sender, System.EventArgs e)
		{
			try
			{
				UpdateList( uAccess.ReadCalendarAppMemberReadList( CurrentUser.Key ) );
				UpdateList( appAccess.GetAllLocations() );
				UpdateList( appAccess.GetAllResources() );
				Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "closeOk", "window_close('1');", true);
				// Clears the calendar's cached lists so they are reloaded with the new selection.
				Session.Remove("CalendarSession_Users");
				Session.Remove("CalendarSession_Locations");
				Session.Remove("CalendarSession_Resources");
            Session.Remove("CalendarSession_CalendarUserReadList");
			}
			catch(Exception exp)
			{
				SessionVars.Alert( this, String.Format(m_StrResMgr.GetString(-1, "MSG_EXP_EDIT_LIST"), exp.Message) );
			}
		}

		/// <summary>
		/// A member found in either selected box is updated only when its color differs, with
		/// LegendCheck set to 1; a member not found has its color cleared and is always updated.
		/// Example: ColorRef "ff0000" with item "12|#00ff00" gives "00ff00", so it is updated.
		/// </summary>
		private void UpdateList(AppMemberList list)
		{
			foreach(AppMember member in list)
			{
				ListItem item = null;
				if((item = this.FindInSelectedCombos(member)) != null)
				{
					if(member.ColorRef.CompareTo(GetItemColor(item).Replace("#","")) != 0)
					{
						member.LegendCheck = 1;
						member.ColorRef = GetItemColor(item).Replace("#","");
						appAccess.UpdateAppMember(member);
					}
				}
				else
				{
					member.ColorRef = "";
					appAccess.UpdateAppMember(member);
				}
			}
		}

		private string GetItemColor(ListItem item)
		{
			string[] colorDelimiter = item.Value.Split(new char[]{'|'}, 2);
			// With a count of 2, everything after the first '|' is kept as the color; a value
			// without '|' yields "ffffff".
			return (colorDelimiter.Length > 1) ? colorDelimiter[1] : "ffffff";
		}

		private ListItem FindInSelectedCombos(AppMember member)
		{
			ListItem item = FindInSelected(member, usersSelected);
			// usersSelected is searched first, so a key present in both boxes returns the users
			// item.
			return (item == null) ? FindInSelected(member, locresSelected) : item;
		}

		private ListItem FindInSelected(AppMember member, ListBox listbox)
		{
			string key = member.Key;
			foreach(ListItem item in listbox.Items)
			{
				string[] colorDelimiter = item.Value.Split('|');
				// Matches on the key part before the first '|' only, ignoring the color.
				if(((colorDelimiter.Length > 0) ? colorDelimiter[0] : item.Value).CompareTo(key) == 0)
					return item;
			}

			return null;
		}
	}
}
