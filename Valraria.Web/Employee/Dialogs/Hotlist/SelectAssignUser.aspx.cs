/*
 * A dialog page that lets the user build a list of user keys and returns that list to the opening
 * window as a comma-separated returnValue. On first load it fills a grouped user picker from the
 * session's address book, and it seeds the assigned list from the "keys" query string, or with a
 * generic current-user entry when that is absent. Assign and Unassign postbacks move entries into
 * and out of the assigned list. After each move, EnableAssignButtons reruns so that Assign,
 * Unassign and OK follow the current selections. Page_Load must set LoginString, abMaster and
 * uAccess before any handler runs.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Valraria.Employee;
using Valraria.Employee.StaticClasses;
using Valraria.Administrator;
using Valraria.Data;
using Valraria.Web.UI.MultiUser;

namespace Valraria.Employee.Dialogs.Hotlist
{
	public class SelectAssignUser : System.Web.UI.Page
	{
        protected System.Web.UI.ScriptManager ScriptManager1;
		protected MultiUserControl userList;
        protected System.Web.UI.WebControls.Button AssignButton;
        protected System.Web.UI.WebControls.Button UnassignButton;
        protected System.Web.UI.WebControls.ListBox AssignedUsers;
        protected System.Web.UI.WebControls.Button btnOk;
		protected System.Web.UI.WebControls.Button btnCancel;
        protected System.Web.UI.UpdatePanel updatePanel;
        protected HtmlForm Form1;



		/// <summary>
		/// Read from the session in SetInterfaceStrings and used later to label the user groupings.
		/// </summary>
		private StrResourceMgr m_StrResMgr;

		private string LoginString;
		private User CurrentUser;
		private Valraria.Data.UserAccess uAccess;
		private AddressBookMaster abMaster;

		protected override void OnInit(EventArgs e)
        {
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//

            this.SetInterfaceStrings();

			InitializeComponent();
			// OK is wired up in code here, so without this line a click would never reach
			// btnOk_Click.
			this.btnOk.Click += new EventHandler(this.btnOk_Click);



			base.OnInit(e);
		}

		private void SetInterfaceStrings()
		{
			// grab instance of string resource mgr for current session.
			this.m_StrResMgr = (StrResourceMgr)this.Session[ "StringResourceManager" ];
			// With no resource manager in the session, the captions keep their markup defaults and
			// DataBind is skipped.
			if ( this.m_StrResMgr == null )
				return;

			this.interfaceStringPageTitle   = this.m_StrResMgr.GetString( -1, "GEN_HOTLIST_ASSIGN_PAGE_TITLE" );
			this.interfaceStringReassignTo  = this.m_StrResMgr.GetString( -1, "GEN_MULTI_ASSIGN_TO" );
			this.btnOk.Text                 = this.m_StrResMgr.GetString( -1, "GEN_DIALOG_OK" );
			this.btnCancel.Text             = this.m_StrResMgr.GetString( -1, "GEN_DIALOG_CANCEL" );

			// Runs only after the caption fields are set, so any binding expressions see the
			// localized text rather than the empty defaults.
			this.DataBind();
		}

		

		protected void Page_Load(object sender, EventArgs e)
		{

            try
            {

                // If the login check or a session cast throws, the dialog closes itself with
                // returnValue '2' and renders nothing else.
                LoginString = UserAccess.CheckLogin(this);
                CurrentUser = (User)Session["loggedInUser"];
                abMaster = (AddressBookMaster)Session["maxAb"];

            }
            catch
            {
                string script = @"
					<script language=javascript>
						window.returnValue = '2';
						window.close();
					</script>";

                Page.RegisterStartupScript("", script);
                return;
            }

            // Rebuilt on every request, postbacks included, because AssignButton_Click needs it to
            // resolve display names.
            uAccess = abMaster.CreateUserAccess(LoginString);

			this.MaintainScrollPositionOnPostBack = true;
			// The picker and the assigned list are filled only on the first load; after that both
			// are carried between requests by their own state.
			if(!IsPostBack)
            {
				DisplayListOfUsers();
				EnableAssignButtons();
			}
            // Selecting an assigned entry posts back so that Unassign can be enabled for it.
            AssignedUsers.AutoPostBack = true;
            this.btnCancel.Attributes.Add("onclick", " window_close(); ");		
			Valraria.Employee.StaticClasses.JavaScript.SetDefaultButton(this, btnOk.ID);

		}


		/// <summary>
		/// Assign is enabled only when the picker has a non-empty selection that is not already
		/// assigned. For example, if the selected key is "K1" and the list holds "K1", Assign ends
		/// up disabled. Unassign needs a selected row in the assigned list, and OK is updated last.
		/// </summary>
		private void EnableAssignButtons()
		{
			string selectedUserKey = userList.SelectedValue;
			//If no user selected - disable "Assign>" button
			AssignButton.Enabled = selectedUserKey != "" && selectedUserKey != null;
			UnassignButton.Enabled = AssignedUsers.SelectedIndex > -1;

			//Disable Assign button if selected user is already assigned)
			foreach(ListItem itm in this.AssignedUsers.Items)
			{
				if(itm.Value == selectedUserKey)
				{
					AssignButton.Enabled = false;
				}
			}

            this.EnableOKButton();

		}


        private void DisplayListOfUsers()
        {
            Trace.Write("Preparation done");

            // The session cache under "__optionAccessUserCache" is handed to optionAccess before
            // reading, and the sorted list it then reports is written back for the next request.
            OptionAccess optionAccess = abMaster.CreateOptionAccess(LoginString);
            optionAccess.SetSortedUserList(Session["__optionAccessUserCache"]);
            Session["__optionAccessUserCache"] = optionAccess.GetSortedUserList();
            ArrayList allUsers = optionAccess.GetSortedUsersFiltered();
            ArrayList users = new ArrayList();

            // A synthetic entry carrying the generic current-user key and empty fields is added
            // before sorting, so the picker also offers the current user as a choice.
            OptionListUser abstractUser = new OptionListUser();
            abstractUser.sUserKey = ActionPlan.ComposeGenericCurrentUserKey();
            abstractUser.sUserId = "";
            abstractUser.sDisplayName = "";
            abstractUser.sHotlistRead = "";
            abstractUser.sHotlistModify = "";
            abstractUser.sCalendarRead = "";
            abstractUser.sCalendarModify = "";
            abstractUser.sDepartment = "";
            abstractUser.sDivision = "";
            allUsers.Add(abstractUser);
            allUsers.Sort();

            Trace.Write("AllUsers sorted");

            foreach (object item in allUsers)
            {
                OptionListUser user = (OptionListUser)item;
                // The EMAILUSER and WEBUSER accounts are removed from the list the picker shows.
                if ((user.sUserId != "EMAILUSER") && (user.sUserId != "WEBUSER"))
                {
                    users.Add(user);
                }
            }


            Trace.Write("AllUsers cropped");

            // Get MaxSync Users
            bool isMaxSyncEnabled = abMaster.IsMaxSyncEnabled(LoginString);


            // Keyed by user key. Hashtable.Add throws if the same key appears twice among the
            // filtered users.
            Hashtable maxSyncUsers = new Hashtable();

            foreach (object item in users)
            {
                OptionListUser user = (OptionListUser)item;

                if (uAccess.IsMaxSyncUser(user.sUserKey))
                {
                    maxSyncUsers.Add(user.sUserKey, user);
                }

            }

            Trace.Write("MaxSyncUsers done");
            GroupAccess groupAccess = abMaster.CreateGroupAccess(this.LoginString);
            Trace.Write("Pre-MUC done");
            MultiUserControlData muControlData = new MultiUserControlData(isMaxSyncEnabled, maxSyncUsers);

            MultiUserControlPreferences muPref = new MultiUserControlPreferences(this.Session);
            Trace.Write("MUC Constructors done");
            // Groupings are added in this fixed order when grouping is on. When it is off, a
            // single All Users grouping is used instead.
            if (muPref.DoGrouping.Value)
            {
                if (muPref.GroupByAllUsers.Value)
                {
                    muControlData.AddGrouping(new AllUsersGroupType(m_StrResMgr.GetString(-1, "GEN_MUC_ALL_USERS")));
                    Trace.Write("MUC AllUsers Grouping done");
                }

                if (muPref.GroupByDepartments.Value)
                {
                    muControlData.AddGrouping(new DepartmentUserGroupType(m_StrResMgr.GetString(-1, "GEN_MUC_DEPARTMENT")));
                    Trace.Write("MUC DepartmentUser Grouping done");
                }

                if (muPref.GroupByDisabledUsers.Value)
                {
                    muControlData.AddGrouping(new DisabledUserGroupType(m_StrResMgr.GetString(-1, "GEN_MUC_DISABLED_USERS")));
                    Trace.Write("MUC DisabledUser Grouping done");
                }

                if (muPref.GroupByDivisions.Value)
                {
                    muControlData.AddGrouping(new DivisionUserGroupType(m_StrResMgr.GetString(-1, "GEN_MUC_DIVISIONS")));
                    Trace.Write("MUC DivisionUser Grouping done");
                }

                if (muPref.GroupBySecurityGroups.Value)
                {
                    muControlData.AddGrouping(new SecurityGroupsGroupType(Session, groupAccess, Trace, m_StrResMgr.GetString(-1, "GEN_MUC_SECURITY_GROUPS")));
                    Trace.Write("MUC SecurityGroups Grouping done");
                }

                if (muPref.GroupByTeams.Value)
                {

                    TeamAccess teamAccess = abMaster.CreateTeamAccess(this.LoginString);
                    muControlData.AddGrouping(new TeamsGroupType(teamAccess, uAccess, m_StrResMgr.GetString(-1, "GEN_MUC_TEAMS")));
                    Trace.Write("MUC Teams Grouping done");
                }
            }
            else
            {
                muControlData.AddGrouping(new AllUsersGroupType(m_StrResMgr.GetString(-1, "GEN_MUC_ALL_USERS")));
                Trace.Write("MUC AllUsers Grouping done");
            }



            Trace.Write("MUC AddGrouping done");


            // Users must be grouped before LoadData pushes the result into the picker control.
            muControlData.GroupUsers(users);


            Trace.Write("MUC GroupUsers done");


            muControlData.LoadData(userList);
            Trace.Write("MUC LoadData done");


            if (!IsPostBack)
            {
                // An empty "keys" value gives one "Current User" entry. A value containing a comma
                // is split into one entry per key, so "A,B" yields entries A and B, each with its
                // display name looked up. Any other value becomes a single entry.
                String usersToDisplayKey = Request.QueryString["keys"];
                if (MaxData.IsNullOrIsEmpty(usersToDisplayKey))
                {
                    ListItem li = new ListItem("Current User", ActionPlan.ComposeGenericCurrentUserKey());
                    this.AssignedUsers.Items.Add(li);
                    return;
                }
                if (usersToDisplayKey.IndexOf(",") > -1)
                {
                    String[] addresses = usersToDisplayKey.Split(Splitter());
                    foreach (String singleUserKey in addresses)
                    {
                        ListItem li2 = new ListItem(MaxData.GetUserDisplayNameByKey(this, uAccess, singleUserKey), singleUserKey);
                        this.AssignedUsers.Items.Add(li2);
                    }
                    return;
                }

                ListItem li1 = new ListItem(MaxData.GetUserDisplayNameByKey(this , uAccess , usersToDisplayKey), usersToDisplayKey);
                this.AssignedUsers.Items.Add(li1);
            }


        }


        /// <summary>
        /// Resolves each option's FieldValue against the full sorted user list. The result follows
        /// the option order and holds one copy of a user for each matching option.
        /// </summary>
        private ArrayList ConvertOptionListToUserList(OptionAccess optAccess, OptionList opList)
        {
            //This function takes array of options, fileds of which contain unique userKeys" and tries to return list of all users
            //with properties (e.g. email"

            ArrayList allUsers = optAccess.GetSortedUserList();
            ArrayList users = new ArrayList();


            foreach (Option op in opList)
            {
                string userKey = op.FieldValue;
                foreach (object item in allUsers)
                {
                    OptionListUser user = (OptionListUser)item;
                    if (user.sUserKey == userKey)
                    {
                        users.Add(user);
                    }
                }
            }

            return users;
        }

        private void EnableOKButton()
        {
            // OK is usable only while at least one user is assigned.
            this.btnOk.Enabled = this.AssignedUsers.Items.Count > 0;
        }

        protected void userList_SelectedNodeChanged(object sender, EventArgs e)
        {
            EnableAssignButtons();
        }

		/// <summary>
		/// Joins the assigned keys with commas and trims the trailing comma, so "K1" and "K2"
		/// become "K1,K2". The value is JavaScript-encoded so that quotes in a key cannot end the
		/// script's string literal early. The script then sets returnValue and closes the window.
		/// </summary>
		private void btnOk_Click(object sender, EventArgs e)
		{
            if (this.AssignedUsers.Items.Count < 1)
                return;

			string result = "";
			foreach(ListItem li in this.AssignedUsers.Items)
			{
				result += li.Value + ",";
			}
			if(result.Length > 0)
				result = result.Substring(0, result.Length -1);

			this.RegisterStartupScript("", SessionVars.ScriptEnclose(String.Format("window.returnValue='{0}';{1}", HttpUtility.JavaScriptStringEncode(result), " window_close(); ")));

		}
		#region Web Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{


		}
		#endregion



		/// <summary>
		/// Localized captions filled by SetInterfaceStrings; they stay empty when no resource
		/// manager is in the session.
		/// </summary>
		protected string interfaceStringPageTitle = "";
		protected string interfaceStringReassignTo = "";

        protected void AssignedUsers_SelectedIndexChanged(object sender, EventArgs e)
        {
            EnableAssignButtons();
        }
        /// <summary>
        /// Removes the first entry whose value matches the selected value. Any exception is
        /// swallowed, and the buttons are refreshed either way.
        /// </summary>
        protected void UnassignButton_Click(object sender, EventArgs e)
        {
            try
            {
                ListItem selectetItem = this.AssignedUsers.Items.FindByValue(AssignedUsers.SelectedValue);
                if (selectetItem != null)
                {
                    AssignedUsers.Items.Remove(selectetItem);
                }

            }
            catch {}
            EnableAssignButtons();

        }
        /// <summary>
        /// The existing selection is cleared before the new entry is added selected, so the new
        /// entry is the only selected row. The refresh that follows therefore enables Unassign and
        /// disables Assign, because the picked key is now a duplicate.
        /// </summary>
        protected void AssignButton_Click(object sender, EventArgs e)
        {
            string userToAssign = userList.SelectedValue;
			if( userToAssign != null && userToAssign != "" )
            {
				
				//Get user name by key
				string userName = MaxData.GetUserDisplayNameByKey(this , uAccess , userToAssign);
				ListItem li = new ListItem(userName, userToAssign);
                AssignedUsers.SelectedIndex = -1;
				li.Selected = true;
				AssignedUsers.Items.Add(li);
			}
			
			EnableAssignButtons();
		}


        /// <summary>
        /// Returns a new one-element separator array on every call.
        /// </summary>
        private char[] Splitter()
        { 
            return new char[] {','};
        }
    }
}
