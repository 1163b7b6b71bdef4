namespace Valraria.Employee.Dialogs.Hotlist {
	using System;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Valraria.Administrator;
	using Valraria.Web.UI.MultiUser;
	using Valraria.Web.Expressions;
	using Valraria.Data;
	using Valraria.Employee;
	using Valraria.Employee.WebControls;
	using Valraria.Employee.StaticClasses;
	using System.Collections;

	/// <summary>
	/// Pops up a list of users and allows the logged in user to reassign a task in the
	/// Hotlist. Also created the plan tasks for Action plans
	/// </summary>
	public class SelectAssignUser : System.Web.UI.Page, IRequiresSessionState {
		#region Controls
		protected string interfaceStringPageTitle = "";
		protected string interfaceStringReassignTo = "";

		protected Valraria.Web.UI.MultiUser.MultiUserControl userList;
		protected System.Web.UI.WebControls.Button btnOk;
		protected System.Web.UI.WebControls.Button btnCancel;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		#endregion

		private StrResourceMgr			m_StrResMgr;

		private void SetInterfaceStrings() {
			m_StrResMgr = (StrResourceMgr) Session["StringResourceManager"];
			if (m_StrResMgr == null) return;
			interfaceStringPageTitle = m_StrResMgr.GetString(-1, "GEN_HOTLIST_ASSIGN_PAGE_TITLE");
			interfaceStringReassignTo = m_StrResMgr.GetString(-1, "GEN_HOTLIST_ASSIGN_TO");
			btnOk.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
			btnCancel.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");
			DataBind();
		}

		private string LoginString;
		private User CurrentUser;
		private bool IsForActionPlanTask;

		protected System.Web.Profile.DefaultProfile Profile {
			get { return (System.Web.Profile.DefaultProfile) Context.Profile; }
		}

		protected ASP.global_asax ApplicationInstance {
			get { return (ASP.global_asax) Context.ApplicationInstance; }
		}

		protected void Page_Load(object sender, System.EventArgs e) {
			// Bail out if session timed out
			try {
				LoginString = UserAccess.CheckLogin(this);
				CurrentUser = (User) Session["loggedInUser"];
			} catch {
				// Main window won't recognise there's a session and redirect to login
				string script = @"
					<script language=javascript>
						window.returnValue = '2';
						window.close();
					</script>";
                // Returning '2' tells the opening window the session is gone; nothing else on the
                // page is initialised on this path.
                RegisterStartupScript("", script);
				return;
			}

			// Keep track of scroll position between submits
			MaintainScrollPositionOnPostBack = true;

			IsForActionPlanTask = Request.QueryString["Actionplantask"] != null;

			// Initialize page on first load
			if(!IsPostBack) {
				DisplayListOfUsers();
				EnableOKButton();
			}

			btnCancel.Attributes.Add("onclick", " window_close(); ");

            StaticClasses.JavaScript.SetDefaultButton(this, btnOk.ID);
		}

		private void DisplayListOfUsers() {

			// Reads the address book from session with a direct cast, so this assumes a live
			// session; Page_Load has already returned via the catch branch when the login check
			// failed.
			AddressBookMaster ab = (AddressBookMaster)Session["maxAb"];
			UserAccess userAccess = ab.CreateUserAccess(LoginString);
			OptionAccess optionAccess = ab.CreateOptionAccess(LoginString);
			// Seeds the option access from the session cache before reading it back, so a first
			// visit with an empty cache loads the list once and later dialogs reuse it.
			optionAccess.SetSortedUserList(Session["__optionAccessUserCache"]);
			// Cache the user list so we don't have to hit the database (and get locks) again
			Session["__optionAccessUserCache"] = optionAccess.GetSortedUserList();

			Trace.Write("Preparation done");

			// Find out which users the logged in user can see
			ArrayList AllUsers;
			if (IsForActionPlanTask) {
				AllUsers = optionAccess.GetSortedUsersFiltered();
				var actionPlanUser = new OptionListUser();
				// The action-plan entry is a placeholder keyed by the generic current-user key
				// with every other field blank, so it can be chosen as a task owner without naming
				// a real user.
				actionPlanUser.sUserKey = ActionPlan.ComposeGenericCurrentUserKey();
				actionPlanUser.sUserId = "";
				actionPlanUser.sDisplayName = "";
				actionPlanUser.sHotlistRead = "";
				actionPlanUser.sHotlistModify = "";
				actionPlanUser.sCalendarRead = "";
				actionPlanUser.sCalendarModify = "";
				actionPlanUser.sDepartment = "";
				actionPlanUser.sDivision = "";
				AllUsers.Add(actionPlanUser);
			} else {
				// For ordinary reassignment only users whose hotlist the signed-in person can see
				// or modify are offered, unlike the filtered list used for action plans.
				AllUsers = MaxData.GetListOfUsersLoggedInUserCanSeeOrModifyHotlistOf(Session, true, optionAccess);
			}
			Trace.Write("ConvertOptionListToArrayList done");

			ArrayList croppedUsers = new ArrayList();
			// Sorting happens before cropping and grouping, so every group built from croppedUsers
			// keeps this order.
			AllUsers.Sort();
			Trace.Write("AllUsers sorted");

			foreach (OptionListUser usr in AllUsers) {
				// Exclude the system users here
				if (usr.sUserId == "EMAILUSER" || usr.sUserId == "WEBUSER") continue;
				// Add user to the list
				croppedUsers.Add(usr);
			}
			Trace.Write("AllUsers cropped");

			// Separate the user list into different groups

			bool maxSyncIsInSystem = ab.IsMaxSyncEnabled(LoginString);
			// Grab the MaxKeys of users with "MaxSync" Privilege
			Hashtable MaxSyncUsers = new Hashtable();
			foreach (OptionListUser usr in croppedUsers) {
				if (userAccess.IsMaxSyncUser(usr.sUserKey)) {
					// Hashtable.Add throws on a duplicate key, so this assumes each user key
					// appears only once in croppedUsers.
					MaxSyncUsers.Add(usr.sUserKey, usr);
				}
			}
			Trace.Write("MaxSyncUsers done");

            GroupAccess groupAccess = ab.CreateGroupAccess(LoginString);
            Trace.Write("Pre-MUC done");
            var muc = new MultiUserControlData(maxSyncIsInSystem, MaxSyncUsers);
			var muPrefs = new MultiUserControlPreferences(Session);
			Trace.Write("MUC Constructors done");

			// When grouping is off, or on with no group type enabled, the choice differs: off
			// always yields the single All Users group, while on with nothing selected adds no
			// grouping at all.
			if (muPrefs.DoGrouping.Value) {		// Use the groupings
				if (muPrefs.GroupByAllUsers.Value) {
					muc.AddGrouping(new AllUsersGroupType(m_StrResMgr.GetString(-1, "GEN_MUC_ALL_USERS")));
					Trace.Write("MUC AllUsers Grouping done");
				}
				if (muPrefs.GroupByDepartments.Value) {
					muc.AddGrouping(new DepartmentUserGroupType(m_StrResMgr.GetString(-1, "GEN_MUC_DEPARTMENTS")));
					Trace.Write("MUC DepartmentUser Grouping done");
				}
				if (muPrefs.GroupByDisabledUsers.Value) {
					muc.AddGrouping(new DisabledUserGroupType(m_StrResMgr.GetString(-1, "GEN_MUC_DISABLED_USERS")));
					Trace.Write("MUC DisabledUser Grouping done");
				}
				if (muPrefs.GroupByDivisions.Value) {
					muc.AddGrouping(new DivisionUserGroupType(m_StrResMgr.GetString(-1, "GEN_MUC_DIVISIONS")));
					Trace.Write("MUC DivisionUser Grouping done");
				}
				if (muPrefs.GroupBySecurityGroups.Value) {
					muc.AddGrouping(new SecurityGroupsGroupType(Session, groupAccess, Trace, m_StrResMgr.GetString(-1, "GEN_MUC_SECURITY_GROUPS")));
					Trace.Write("MUC SecurityGroups Grouping done");
				}
				if (muPrefs.GroupByTeams.Value) {
					// Team access is created only when team grouping is wanted, avoiding the extra
					// access object otherwise.
					TeamAccess teamAccess = ab.CreateTeamAccess(LoginString);
					muc.AddGrouping(new TeamsGroupType(teamAccess, userAccess, m_StrResMgr.GetString(-1, "GEN_MUC_TEAMS")));
					Trace.Write("MUC Teams Grouping done");
				}
			} else {
				muc.AddGrouping(new AllUsersGroupType(m_StrResMgr.GetString(-1, "GEN_MUC_ALL_USERS")));
				Trace.Write("MUC AllUsers Grouping done");
			}
			Trace.Write("MUC AddGrouping done");

			// Groupings must all be added before users are grouped, and grouping must finish
			// before the control is loaded.
			muc.GroupUsers(croppedUsers);
			Trace.Write("MUC GroupUsers done");

			muc.LoadData(userList);
			Trace.Write("MUC LoadData done");
		}

		/// <summary>
		/// Helper function : converts an OptionList to an ArrayList
		/// </summary>
		/// <param name="optAccess">The access to entire AB UserList</param>
		/// <param name="opList">The list of users</param>
		/// <returns>An ArrayList of users</returns>
		ArrayList ConvertOptionListToUserList(OptionAccess optAccess, OptionList opList) {
			// Each option value is matched against every user key, so a key listed twice in opList
			// is added twice, and options with no matching user are dropped.
			ArrayList users = optAccess.GetSortedUserList();
			ArrayList newList = new ArrayList();

			foreach (Option opt in opList) {
				string opValue = opt.FieldValue;
				foreach (OptionListUser usr in users) {
					if (usr.sUserKey == opValue) {
						newList.Add(usr);
					}
				}
			}
			return newList;
		}

		void EnableOKButton() {
			// OK stays disabled until a node is chosen; this runs on first load and whenever the
			// selection changes.
			btnOk.Enabled = userList.SelectedNode != null;
		}

		protected void userList_SelectedNodeChanged(Object sender, System.EventArgs e) {
			EnableOKButton();
		}

		private void btnOk_Click( object sender, System.EventArgs e) {
			// Don't do anything if no User is selected in the list 
			if (userList.SelectedNode == null) {
				return;
			}
            // The chosen user is kept in session as well as returned through window.returnValue,
            // so the opener can read it either way.
            Session["NewTaskUser"] = userList.SelectedValue;

            // Reassign the task
            RegisterStartupScript("", SessionVars.ScriptEnclose(String.Format(@"window.returnValue='{0}';{1}",
                userList.SelectedValue, " window_close(); ")));
		}

		#region Web Form Designer generated code
		/// <summary>
		/// Raises the Init event to initialize the page.
		/// </summary>
		/// <param name="e">An <see cref="System.EventArgs"/> that contains the event data.</param>
		protected override void
		OnInit(EventArgs e) {
			// Interface strings are set during Init, before InitializeComponent and before
			// Page_Load, so m_StrResMgr is available when DisplayListOfUsers builds group titles.
			SetInterfaceStrings();
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			btnOk.Click += new System.EventHandler(this.btnOk_Click);
			base.OnInit(e);
		}
		private void InitializeComponent() {    
		}
		#endregion
	}
}
