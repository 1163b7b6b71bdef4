/*
 * Shows a dialog in which the logged-in user picks another user to take over a hotlist task. On
 * load it resolves the login, the address book and the user access from session. If any of these
 * fail, it registers script that closes the window with result '2'. On the first request it fills
 * the multi-user tree, grouped by the saved preferences. Selecting a node enables OK with a
 * confirm prompt. OK stores the chosen key in session and closes with '1', first alerting if that
 * user already belongs to the appointment being reassigned. Cancel closes with '0' without posting
 * back.
 */
using System;
using System.Collections;
using System.Data;
using System.Web.SessionState;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Valraria.Employee.StaticClasses;
using Valraria.Administrator;
using Valraria.Data;
using Valraria.Web.UI.MultiUser;

namespace Valraria.Employee.Dialogs.Hotlist
{
	public partial class ReassignTask : System.Web.UI.Page
	{
        protected string interfaceStringPageTitle = "";
        protected string interfaceStringReassignTo = "";
        /// <summary>
        /// Format string whose {0} receives the JavaScript-encoded full name of the selected user
        /// in EnableOKButton.
        /// </summary>
        private string interfaceStringConfirmMessage = "";
        private StrResourceMgr m_StrResMgr;

		private void SetInterfaceStrings()
		{
            // Runs from OnInit, before Page_Load. If session holds no resource manager, the
            // strings stay empty, the buttons keep their markup text and m_StrResMgr stays null.
            m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
            if (m_StrResMgr == null)
            {
                return;
            }

            interfaceStringPageTitle = m_StrResMgr.GetString(-1, "GEN_HOTLIST_REASSIGN_PAGE_TITLE");
            interfaceStringReassignTo = m_StrResMgr.GetString(-1, "GEN_HOTLIST_REASSIGN_TO");
            interfaceStringConfirmMessage = m_StrResMgr.GetString(-1, "MSG_HOTLIST_REASSIGN_WARNING");
            btnOk.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
            btnCancel.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");

            // Evaluates the page's binding expressions so they pick up the strings just loaded.
            DataBind();						
		}

		#region Page Variables
		protected Valraria.Web.UI.MultiUser.MultiUserControl userList;
		protected System.Web.UI.WebControls.Button btnOk;
		protected System.Web.UI.WebControls.Button btnCancel;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		private string		LoginString;
		private string		CurrentUser;
		private Valraria.Data.UserAccess	uAccess;
		private AddressBookMaster abMaster;
		/// <summary>
		/// Key of the entry being reassigned. It is read from the query string on every request,
		/// postbacks included, so btnOk_Click can use it.
		/// </summary>
		private string sEntryKey;
		#endregion

		#region Page Events
		protected void Page_Load(object sender, System.EventArgs e)
		{
            try
            {
                // Any exception from these four steps is treated as an expired session. For
                // example, a missing "maxAb" entry leaves abMaster null and makes CreateUserAccess
                // throw.
                this.LoginString = UserAccess.CheckLogin(this);
                this.CurrentUser = Server.UrlDecode(Request.QueryString["currentUser"]);
                this.abMaster = (AddressBookMaster)Session["maxAb"];
                this.uAccess = abMaster.CreateUserAccess(LoginString);
            }
            catch
            {
                string script = @"
						window.returnValue = '2';
						window_close('2');
					";

                this.Page.ClientScript.RegisterClientScriptBlock(GetType(), "sessionexp", script, true);
                return;
            }



            // The tree and the OK button state are built only on the first request. On postbacks,
            // the selection-change handler updates the button instead.
            if (!this.IsPostBack)
            {
                this.DisplayListOfUsers();
                this.EnableOKButton();
            }

            // Read after the first-request block but still before the click handlers, which run
            // after Page_Load in the page lifecycle.
            if(Request.QueryString["key"] != null)
            {
                this.sEntryKey = Request.QueryString["key"];
            }

            // Returning false stops the postback, so Cancel only closes the window with '0'.
            btnCancel.Attributes.Add("onclick", "window_close('0');return false;");
            JavaScript.SetDefaultButton(this, btnOk.ID);
        }
		#endregion
		#region Helper Functions

		private void DisplayListOfUsers()
		{
			TaskAccess taskAccess = abMaster.CreateTaskAccess(LoginString);

			OptionAccess optAccess = abMaster.CreateOptionAccess(this.LoginString);

            // Retrieve user list to check for user promotion/demotion in the logged-in user's division/area
            optAccess.SetSortedUserList(Session["__optionAccessUserCache"]);

            // Writes the access object's current sorted list back to the same cache key, so later
            // requests start from it.
            Session["__optionAccessUserCache"] = optAccess.GetSortedUserList();

            // Get the list of users logged-in user can see
            OptionList optionListOfUsers = MaxData.GetUsersLoggedInUserCanSeeOrModifyHotlistOf(Session, true, optAccess);

			// Create the user list according to the order of the sorted user list.
			ArrayList orderedUserList			= ConvertOptionListToUserList(optAccess, optionListOfUsers);

			// Exclude the current user and email / web user
			ArrayList userListWithoutCurrentUserOrEmailOrWebUsers = new ArrayList();
			// ArrayList.Sort relies on the items' own comparison, so this ordering replaces the
			// order produced by ConvertOptionListToUserList.
			orderedUserList.Sort();
			foreach (OptionListUser optList in orderedUserList)
			{
				// Drops the two system accounts by user id, and drops the user whose key came in
				// the currentUser query value.
				if ( optList.sUserId != "EMAILUSER" && optList.sUserId != "WEBUSER" && optList.sUserKey != CurrentUser)
				{
					userListWithoutCurrentUserOrEmailOrWebUsers.Add(optList);
				}
			}

            bool isMaxSyncEnabled = abMaster.IsMaxSyncEnabled(LoginString);
            Hashtable maxSyncUsersByKey = new Hashtable();

            foreach (OptionListUser optList in userListWithoutCurrentUserOrEmailOrWebUsers)
			{
                // Hashtable.Add throws on a repeated key, so each user key must occur only once in
                // the filtered list.
                if (uAccess.IsMaxSyncUser(optList.sUserKey))
                {
                    maxSyncUsersByKey.Add(optList.sUserKey, optList);
                }
			}

            // Create user list
            GroupAccess secAccess = this.abMaster.CreateGroupAccess(this.LoginString);
            MultiUserControlData data = new MultiUserControlData(isMaxSyncEnabled, maxSyncUsersByKey);
            MultiUserControlPreferences prefs = new MultiUserControlPreferences(Session);

            // Groupings are added in this fixed order, whatever the preference order. With
            // grouping off, a single all-users group is used.
            if (prefs.DoGrouping.Value)
            {
                if (prefs.GroupByAllUsers.Value)
                {
                    data.AddGrouping(new AllUsersGroupType(m_StrResMgr.GetString(-1, "GEN_MUC_ALL_USERS")));
                }

                if (prefs.GroupByDepartments.Value)
                {
                    data.AddGrouping(new DepartmentUserGroupType(m_StrResMgr.GetString(-1, "GEN_MUC_DEPARTMENTS")));
                }

                if (prefs.GroupByDisabledUsers.Value)
                {
                    data.AddGrouping(new DisabledUserGroupType(m_StrResMgr.GetString(-1, "GEN_MUC_DISABLED_USERS")));
                }

                if (prefs.GroupByDivisions.Value)
                {
                    data.AddGrouping(new DivisionUserGroupType(m_StrResMgr.GetString(-1, "GEN_MUC_DIVISIONS")));
                }

                if (prefs.GroupBySecurityGroups.Value)
                {
                    data.AddGrouping(new SecurityGroupsGroupType(Session, secAccess, m_StrResMgr.GetString(-1, "GEN_MUC_SECURITY_GROUPS")));
                }

                if (prefs.GroupByTeams.Value)
                {
                    TeamAccess teamAccess = this.abMaster.CreateTeamAccess(this.LoginString);

                    data.AddGrouping(
                        new TeamsGroupType(teamAccess, this.uAccess, m_StrResMgr.GetString(-1, "GEN_MUC_TEAMS")));
                }
            }
            else
            {
                data.AddGrouping(new AllUsersGroupType(m_StrResMgr.GetString(-1, "GEN_MUC_ALL_USERS")));
            }

            // Users must be grouped before LoadData fills the tree control from the grouped data.
            data.GroupUsers(userListWithoutCurrentUserOrEmailOrWebUsers);
            data.LoadData(userList);
		}

		/// <summary>
		/// With no node selected, OK is disabled. Otherwise the user is looked up by the selected
		/// key, and the confirm text is built with their name. For example, a quote in a last name
		/// is escaped, so it cannot end the double-quoted confirm argument.
		/// </summary>
		private void EnableOKButton()
		{
			if(userList.SelectedNode == null)
			{
				btnOk.Enabled = false;
			}
			else
			{
				btnOk.Enabled = true;

				User user = MaxData.GetUserByKey(uAccess, userList.SelectedValue);
				string confirmMessage = string.Format(interfaceStringConfirmMessage, HttpUtility.JavaScriptStringEncode(user.Details.FirstName.Value + " " + user.Details.LastName.Value));
				btnOk.Attributes.Add("onclick", string.Format("return confirm(\"{0}\");", confirmMessage));
			}
		}

		/// <summary>
		/// Output order follows the option list, not the sorted list. Each option's FieldValue is
		/// compared with every cached user's key. Options without a match are skipped, and repeated
		/// matches are added once per match.
		/// </summary>
		private ArrayList ConvertOptionListToUserList(OptionAccess optAccess, OptionList opList)
		{
			ArrayList OptListUsers = optAccess.GetSortedUserList();
			ArrayList userList		= new ArrayList();

			foreach(Option option in opList)
			{
				string userKey = option.FieldValue;
				foreach(OptionListUser optListUser in OptListUsers)
				{
					if (optListUser.sUserKey == userKey)
					{	
						userList.Add(optListUser);
					}
				}
			}
			return userList;
		}

		#endregion
		protected void userList_SelectedNodeChanged(object sender, System.EventArgs e)
		{
			EnableOKButton();
		}

		/// <summary>
		/// Wired to btnOk in OnInit.
		/// </summary>
		private void btnOk_Click(object sender, System.EventArgs e)
		{
			if(userList.SelectedNode != null)
			{
                if (!string.IsNullOrEmpty(sEntryKey))
                {
                    // Only appointment entries are checked for the chosen user already being a
                    // member.
                    if (ObjectType.GetObjectType(sEntryKey).Equals(ObjectType.Appointment))   //Check User list only for Activity
                    {
                        AppointmentAccess apAccess = abMaster.CreateAppointmentAccess(this.LoginString);
                        // Only the first returned appointment is examined.
                        AppointmentList apList = apAccess.ReadListSpecial(sEntryKey, "", "", "", "", false, 1);
                        if (apList.Count > 0)
                        {
                            foreach (AppMember appMember in apList[0].Users)
                            {
                                if (appMember.Key == userList.SelectedValue)
                                {
                                    string formatedDateTime = MaxData.ParseMxDateToLongDate(apList[0].DateTime);
                                    // The resource text is placed inside single quotes and
                                    // receives {0} the encoded display name, {1} the long date and
                                    // {2} the long time. The loop stops at the first matching
                                    // member.
                                    Page.ClientScript.RegisterClientScriptBlock(GetType(), "__duplicate",
                                                                          String.Format("alert('" + m_StrResMgr.GetString(-1, "MSG_HOTLIST_REASSIGN_DUP_USER") + "');",
                                                                            HttpUtility.JavaScriptStringEncode(appMember.DisplayName), formatedDateTime, Convert.ToDateTime(apList[0].DateTime.Value).ToLongTimeString()), true);
                                    break;
                                }
                            }
                        }
                    }
                }

                // Runs whether or not the alert was registered. The alert appears, and then the
                // close script below also runs with '1'. HttpSessionState.Add replaces any earlier
                // value under this key.
                Session.Add("ReassignToUser", userList.SelectedValue);
				
                Page.ClientScript.RegisterClientScriptBlock(GetType(), "closeOk", "window_close('1');", true);

			}
		}

		#region Web Form Designer generated code
		/// <summary>
		/// Loads the interface strings before InitializeComponent and base.OnInit, then attaches
		/// the OK click handler in code.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			SetInterfaceStrings();
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();

			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    

		}
		#endregion
	}
}
