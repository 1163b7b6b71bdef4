/*
 * Runs a dialog page where the user chooses how a CS case or an opportunity is monitored: not at
 * all, by the stored default user list, or by a custom list. The record key in the query string
 * picks the module. In edit mode the choice is written onto the record object kept in session;
 * otherwise the record is read by key and updated when OK is pressed. Between postbacks the
 * working list of user keys lives in Session["monitoringUsers"], and the default list is cached in
 * session per module. MonitorUsers turns a key list into list box items sorted by display name,
 * using MonitorUser and MonitorSorter.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.Configuration;
using Valraria;
using Valraria.Administrator;
using Valraria.Struct;
using Valraria.Constants;
using Valraria.Data;
using Valraria.Employee.Dialogs.TabbedDialogs;

namespace Valraria.Employee.Dialogs.CSCases
{
    /// <summary>
    /// Page_Load sets LoginString, abMaster and uAccess on every request before any event handler
    /// runs, and each handler that writes data checks the login again on its own.
    /// </summary>
    public class MonitorCase : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
	{
        /// <summary>
        /// Session key for the cached default monitoring list. It is read from storage once and
        /// reused by every later opening of this dialog in the same session for the same module.
        /// </summary>
        private const string MonitoringSelectedUsersSessionID = "Monitoring!_DefaultList";
        /// <summary>
        /// Module numbers passed to ObjectType.IsForObject to classify the key, then kept in view
        /// state through the Module property.
        /// </summary>
        private const int ModuleCSCase = 2;
        private const int ModuleOpportunity = 3;

		protected System.Web.UI.WebControls.Label labelTitle;
        protected System.Web.UI.WebControls.RadioButtonList rbListChoice;
        protected System.Web.UI.WebControls.Label labelListTitle;
		protected System.Web.UI.WebControls.ListBox selectedUsers;
		protected System.Web.UI.WebControls.Button btnAdd;
		protected System.Web.UI.WebControls.Button btnDelete;
		protected System.Web.UI.WebControls.Panel panelUsers;
		protected System.Web.UI.WebControls.Button btnOK;
		protected System.Web.UI.WebControls.Button btnCancel;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected new System.Web.Profile.DefaultProfile Profile { get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; } }
        protected new ASP.global_asax ApplicationInstance { get { return (ASP.global_asax)this.Context.ApplicationInstance; } }
        /// <summary>
        /// Filled by SetInterfaceStrings with the CS or opportunity variant of each resource
        /// string.
        /// </summary>
        protected string interfaceStringPageTitle = "";
        protected string interfaceStringSelListUsers = "";
        protected string interfaceStringSelUsers = "";
        private StrResourceMgr m_StrResMgr;

        private string LoginString;
        private AddressBookMaster abMaster;	
		private Valraria.Data.UserAccess uAccess;

        /// <summary>
        /// Setting interface strings
        /// </summary>
        private void SetInterfaceStrings()
        {
            // Runs from OnInit on every request, so the key and module are taken again from the
            // query string each time, not only on first load.
            CurrentKey = Request.QueryString["key"];

            // The opportunity test comes first; when the key matches neither module, Module is not
            // set here and the CS/opportunity choices below fall to their opportunity branches.
            if (ObjectType.IsForObject(CurrentKey, ModuleOpportunity))
                Module = ModuleOpportunity;
            else if (ObjectType.IsForObject(CurrentKey, ModuleCSCase))
                Module = ModuleCSCase;

            m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];

            // Each text is the CS variant only when Module is 2; any other value, including an
            // unset module, gets the opportunity variant.
            interfaceStringPageTitle = (Module == ModuleCSCase) ?
                m_StrResMgr.GetString(-1, "GEN_CS_MONITOR_PAGE_TITLE") :
                m_StrResMgr.GetString(-1, "GEN_OPP_MONITOR_PAGE_TITLE");
            interfaceStringSelListUsers = (Module == ModuleCSCase) ?
                m_StrResMgr.GetString(-1, "GEN_CS_MONITOR_SEL_LIST_USERS") :
                m_StrResMgr.GetString(-1, "GEN_OPP_MONITOR_SEL_LIST_USERS");
            interfaceStringSelUsers = (Module == ModuleCSCase) ?
                m_StrResMgr.GetString(-1, "FLD_CS_MONITOR_SEL_USERS") :
                m_StrResMgr.GetString(-1, "FLD_OPP_MONITOR_SEL_USERS");
            
            btnAdd.Text = m_StrResMgr.GetString(-1, "GEN_CS_ADD");
            btnDelete.Text = m_StrResMgr.GetString(-1, "GEN_CS_DEL");
            btnOK.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
            btnCancel.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");

            string strDeleteMonitorUserConfirm = (Module == ModuleCSCase) ?
                "MSG_CONFIRM_DELETE_CASE_MONITOR_USER" :
                "MSG_CONFIRM_DELETE_OPP_MONITOR_USER";
            // Pairs client-side names with resource keys, and the generated script block is
            // registered under one fixed key so it is emitted once per page.
            JSStringBuilder strBuilder = new JSStringBuilder(new string[,] { 
                { "JSS_ConfirmDeleteMonitorUser", strDeleteMonitorUserConfirm }, 
                { "JSS_MsgSessionExpired", "MSG_SessionExpired" } 
            });
            this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "__JSSTRING_SCRIPT__", strBuilder.GetGeneratedString(m_StrResMgr, true));

            // Runs after the strings are assigned so that binding expressions on the page see the
            // new values.
            this.DataBind();
        }

        private String CurrentKey
        {
            // Backed by view state, so it reads null until assigned.
            get { return this.ViewState["key"] as string; }
            set { this.ViewState["key"] = value; }
        }

        private bool IsEditMode
        {
            // A missing value converts to false, so the page counts as non-edit until Page_Load
            // sets the mode.
            get { return Convert.ToBoolean(this.ViewState["mode"]); }
            set { this.ViewState["mode"] = value; }
        }

        private int Module
        {
            // A missing value converts to 0, which equals neither module number.
            get { return Convert.ToInt16(this.ViewState["module"]); }
            set { this.ViewState["module"] = value; }
        }

		/// <summary>
		/// Page load
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void Page_Load(object sender, System.EventArgs e)
		{
            try
            {
                // Any exception here, from the login check or from a missing address book in
                // session, is treated as an expired session.
                LoginString = UserAccess.CheckLogin(this);
                abMaster = (AddressBookMaster)Session["maxAb"];
                uAccess = abMaster.CreateUserAccess(LoginString);
            }
            catch
            {
                // Sets the dialog's return value to 'sessionexpired' and closes it, then skips all
                // other loading.
                Page.RegisterStartupScript("SessionExpired", SessionVars.ScriptEnclose("window.returnValue='sessionexpired'; window_close('sessionexpired');"));
                return;
            }

			if (!IsPostBack)
			{
				string mode = Request.QueryString["mode"];
				if (mode == null)
					mode = "";

                // Only the exact query value "1" selects edit mode; a missing or other value means
                // the record is read and saved by key.
                IsEditMode = (mode == "1");
                // Drops any key list left in session by an earlier opening of the dialog, so a
                // stale custom list is never shown.
                Session["monitoringUsers"] = null;

                // The radio items must exist before SelectedIndex is set from the notify flag
                // below.
                SetListItems();

                CSCase _case = null;
                Valraria.Data.Opportunity opp = null;

                if (IsEditMode)
                {
                    if (Module == ModuleCSCase)
                    {
                        if (Session["__currentlyEditedCase"] != null)
                        {
                            _case = (CSCase)Session["__currentlyEditedCase"];

                            //first time load only
                            if (Session["__CSMonitoring_FirstTimeFlag"] == null && _case.Creator.Value.Length == 0)
                            {
                                Session["__CSMonitoring_FirstTimeFlag"] = true;

                                UserList lstCaseMonitorDefaultUsers = uAccess.ReadCaseMonitoringUserList();

                                if (lstCaseMonitorDefaultUsers.Count == 0)
                                    _case.NotifyFlag.Value = 0;
                            }

                            // Flag 2 is the custom choice; the record's own user list becomes the
                            // working list.
                            if (_case.NotifyFlag.Value == 2) //custom list
                                Session["monitoringUsers"] = _case.MonitoringUsers;
                        }
                    }
                    else if (Module == ModuleOpportunity)
                    {
                        if (Session["__currentlyEditedOpp"] != null)
                        {
                            opp = (Valraria.Data.Opportunity)Session["__currentlyEditedOpp"];

                            //first time load only
                            if (Session["__OppMonitoring_FirstTimeFlag"] == null && opp.Creator.Value.Length == 0)
                            {
                                Session["__OppMonitoring_FirstTimeFlag"] = true;

                                UserList lstOppMonitorDefaultUsers = uAccess.ReadOppMonitoringUserList();

                                if (lstOppMonitorDefaultUsers.Count == 0)
                                    opp.NotifyFlag.Value = 0;
                            }

                            if (opp.NotifyFlag.Value == 2) //custom list
                                Session["monitoringUsers"] = opp.MonitoringUsers;
                        }
                    }
                }
                else
                {
                    if (Module == ModuleCSCase)
                    {
                        CSCaseAccess caseAcess = abMaster.CreateCSCaseAccess(LoginString);
                        // Reads the stored record by key; when nothing matches, the first choice
                        // stays selected and the default list is shown.
                        CSCaseList caseList = caseAcess.ReadList(Search.KEY(CurrentKey));

                        rbListChoice.Items[0].Selected = true;
                        
                        if (caseList.Count > 0)
                        {
                            _case = caseList[0];
                            // For a stored custom list, only the user keys are kept in session,
                            // matching what the other handlers cast back to ArrayList.
                            if (_case.NotifyFlag.Value == 2)
                            {
                                UserList lstCaseMonitoringUsers = uAccess.ReadCaseMonitoringUserList(_case);
                                ArrayList arrKeys = new ArrayList();
                                foreach (Valraria.Data.User user in lstCaseMonitoringUsers)
                                    arrKeys.Add(user.Key);
                                Session["monitoringUsers"] = arrKeys;
                            }
                        }
                    }
                    else if (Module == ModuleOpportunity)
                    {
                        OpportunityAccess oppAccess = abMaster.CreateOpportunityAccess(LoginString);
                        OpportunityList oppList = oppAccess.ReadList(Search.KEY(CurrentKey));

                        rbListChoice.Items[0].Selected = true;

                        if (oppList.Count > 0)
                        {
                            opp = oppList[0];
                            if (opp.NotifyFlag.Value == 2)
                            {
                                UserList lstOppMonitoringUsers = uAccess.ReadOppMonitoringUserList(opp);
                                ArrayList arrKeys = new ArrayList();
                                foreach (Valraria.Data.User user in lstOppMonitoringUsers)
                                    arrKeys.Add(user.Key);
                                Session["monitoringUsers"] = arrKeys;
                            }
                        }
                    }
                }

                // The notify flag is used directly as the radio index, so it must be 0, 1 or 2 to
                // match the items added by SetListItems.
                if (Module == ModuleCSCase && _case != null)
                    rbListChoice.SelectedIndex = _case.NotifyFlag.Value;
                else if (Module == ModuleOpportunity && opp != null)
                    rbListChoice.SelectedIndex = opp.NotifyFlag.Value;

				// Fills the list box and the panel state from the radio choice just set.
				LoadList();
			}
		}

        private void SetListItems()
        {
            if (Module == ModuleCSCase)
            {
                rbListChoice.Items.AddRange(new ListItem[] { 
                    new ListItem(m_StrResMgr.GetString(-1, "GEN_CS_MONITOR_DONOT"), "0"),
                    new ListItem(m_StrResMgr.GetString(-1, "GEN_CS_MONITOR_DEFAULT_LIST"), "1"),
                    new ListItem(m_StrResMgr.GetString(-1, "GEN_CS_MONITOR_CUSTOM_LIST"), "2") });
            }
            else if (Module == ModuleOpportunity)
            {
                rbListChoice.Items.AddRange(new ListItem[] { 
                    new ListItem(m_StrResMgr.GetString(-1, "GEN_OPP_MONITOR_DONOT"), "0"),
                    new ListItem(m_StrResMgr.GetString(-1, "GEN_OPP_MONITOR_DEFAULT_LIST"), "1"),
                    new ListItem(m_StrResMgr.GetString(-1, "GEN_OPP_MONITOR_CUSTOM_LIST"), "2") });
            }
        }

        /// <summary>
        /// Reads the module's default monitoring list from storage at most once while the cached
        /// module stays the same. A cached case list, for example, is reread and replaced when the
        /// dialog next opens for an opportunity.
        /// </summary>
        private UserList GetDefaultMonitoringSelectedUsers()
        {
            UserList users;

            // Module is boxed as an int, so Equals is true only when the stored module is an int
            // of the same value; a missing entry never matches.
            if (Session[MonitoringSelectedUsersSessionID] == null || !Module.Equals(Session[MonitoringSelectedUsersSessionID + "Module"]))
            {
                if (Module == ModuleCSCase)
                {
                    users = uAccess.ReadCaseMonitoringUserList();
                }
                else
                {
                    users = uAccess.ReadOppMonitoringUserList();
                }
                Session[MonitoringSelectedUsersSessionID] = users;
                Session[MonitoringSelectedUsersSessionID + "Module"] = Module;
            }
            else
            {
                users = (UserList)Session[MonitoringSelectedUsersSessionID];
            }

            return users;
        }

		private void LoadList()
		{
            // The user panel shows for the default and custom choices (index 1 or 2), but only the
            // custom choice (2) enables Add and Delete.
            bool isCustomListAvailable = (rbListChoice.SelectedIndex > 0);
            bool isCustomListSelected = (rbListChoice.SelectedIndex == 2);

            panelUsers.Visible = isCustomListAvailable;
            btnAdd.Enabled = isCustomListSelected;
            btnDelete.Enabled = isCustomListSelected;

            // Example: with index 1 the default list is always shown read-only; with index 2 and a
            // saved key list the custom list is shown. A null session list is also filled from the
            // defaults, even with index 0.
            if ((isCustomListAvailable && !isCustomListSelected) || Session["monitoringUsers"] == null)
            {
                UserList users = GetDefaultMonitoringSelectedUsers();
                ArrayList arrKeys = new ArrayList();
                                    
                foreach (Valraria.Data.User user in users)
                    arrKeys.Add(user.Key);

                MonitorUsers monitoringUsers = new MonitorUsers(this, uAccess, arrKeys);
                arrKeys = monitoringUsers.PopulateListItems(selectedUsers);

                // Seeds the working list with the default users, in display-name order, only when
                // no list exists yet; an existing custom list is kept while the default choice is
                // shown.
                if (Session["monitoringUsers"] == null)
                    Session["monitoringUsers"] = arrKeys;
            }
            else
                DisplayCustomList();
        }

        private void DisplayCustomList()
        {
            // Nothing to show when there is no working list; the list box then keeps its current
            // items.
            if (Session["monitoringUsers"] == null || Session["monitoringUsers"] as string == "") return;

            ArrayList arrKeys = (ArrayList)Session["monitoringUsers"];

            MonitorUsers monitoringUsers = new MonitorUsers(this, uAccess, arrKeys);
            // Stores the keys back in display-name order, so list box positions and positions in
            // the session list stay aligned for delete.
            Session["monitoringUsers"] = monitoringUsers.PopulateListItems(selectedUsers);
            UpdateButtons();
        }

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
            SetInterfaceStrings();
            //
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// Handlers are wired after SetInterfaceStrings, so the module and button texts are set
			// before any event runs.
			rbListChoice.SelectedIndexChanged += new EventHandler(this.rbListChoice_SelectedIndexChanged);
			btnOK.Click += new EventHandler(this.btnOK_Click);
			btnCancel.Click += new EventHandler(this.btnCancel_Click);
			btnAdd.Click += new EventHandler(this.btnAdd_Click);
			btnDelete.Click += new EventHandler(this.btnDelete_Click);
			selectedUsers.SelectedIndexChanged +=new EventHandler(selectedUsers_SelectedIndexChanged);
			base.OnInit(e);
		}

		private void selectedUsers_SelectedIndexChanged(object sender, EventArgs e)
		{
			UpdateButtons();
			// Returns keyboard focus to the list box after the selection postback.
			selectedUsers.Focus();
		}

		private void btnAdd_Click(object sender, System.EventArgs e)
		{
            // Only redraws the list from the session keys and updates the buttons; this handler
            // does not add any key itself.
            DisplayCustomList();
		}

		private void btnDelete_Click(object sender, System.EventArgs e)
		{
			if (Session["monitoringUsers"] == null)	return;

			ArrayList arrKeys = (ArrayList)Session["monitoringUsers"];
			if(arrKeys.Count == 0) return;

			// Example: with three keys and the last row (index 2) selected, removing it leaves two
			// keys, so the selection moves to index 1.
			int index = this.selectedUsers.SelectedIndex;
			if(index > -1)
			{
				// Removes the first key equal to the selected value from the list object held in
				// session, which DisplayCustomList then reads again.
				arrKeys.Remove(selectedUsers.SelectedValue);
				selectedUsers.SelectedIndex = (index > arrKeys.Count-1) ? arrKeys.Count-1 : index;
			}
            DisplayCustomList();
		}
		
		private void UpdateButtons()
		{
			if (Session["monitoringUsers"] == null)
			{
				this.btnDelete.Enabled = false;
				return;
			}

			ArrayList arrUsers = (ArrayList) Session["monitoringUsers"];
			if(arrUsers.Count == 0)
			{
				this.btnDelete.Enabled = false;
				return;
			}
            // Delete needs a non-empty list, a selected row and the custom choice all at once.
            this.btnDelete.Enabled = (this.selectedUsers.SelectedIndex != -1) && (this.rbListChoice.SelectedIndex == 2);
		}

		private void InitializeComponent()
		{
		}
		#endregion

		private void rbListChoice_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
                // Only the login is checked here; uAccess comes from Page_Load on the same
                // postback.
                LoginString = UserAccess.CheckLogin(this);
			}
            catch
            {
                Page.RegisterStartupScript("SessionExpired", SessionVars.ScriptEnclose("window.returnValue='sessionexpired'; window_close('sessionexpired');"));
                return;				
            }
			
			LoadList();
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
            try
            {
                LoginString = UserAccess.CheckLogin(this);
            }
            catch
            {
                Page.RegisterStartupScript("SessionExpired", SessionVars.ScriptEnclose("window.returnValue='sessionexpired'; window_close('sessionexpired');"));
                return;				
            }
			// In edit mode only the session-held record changes and nothing is saved here;
			// otherwise the stored record is read, changed and updated at once.
			if (IsEditMode)
			{
                if (Module == ModuleCSCase)
                {
                    if (Session["__currentlyEditedCase"] != null)
                    {
                        CSCase _case = (CSCase)Session["__currentlyEditedCase"];

                        // The radio index becomes the notify flag, the reverse of the mapping in
                        // Page_Load.
                        _case.NotifyFlag.Value = rbListChoice.SelectedIndex;
                        if (rbListChoice.SelectedIndex == 2)
                        {
                            // Passing the keys through MonitorUsers stores them sorted by display
                            // name; for choices 0 and 1 the record's user list is left as it was.
                            ArrayList arrKeys = (ArrayList)Session["monitoringUsers"];
                            MonitorUsers monitoringUsers = new MonitorUsers(this, uAccess, arrKeys);
                            _case.MonitoringUsers = monitoringUsers.GetKeyList();
                        }
                    }
                }
                else if (Module == ModuleOpportunity)
                {
                    if (Session["__currentlyEditedOpp"] != null)
                    {
                        Opportunity opp = (Opportunity)Session["__currentlyEditedOpp"];

                        opp.NotifyFlag.Value = rbListChoice.SelectedIndex;
                        if (rbListChoice.SelectedIndex == 2)
                        {
                            ArrayList arrKeys = (ArrayList)Session["monitoringUsers"];
                            MonitorUsers monitoringUsers = new MonitorUsers(this, uAccess, arrKeys);
                            opp.MonitoringUsers = monitoringUsers.GetKeyList();
                        }
                    }
                }
			}
			else
			{
                if (Module == ModuleCSCase)
                {
                    CSCaseAccess caseAccess = abMaster.CreateCSCaseAccess(LoginString);
                    CSCaseList caseList = caseAccess.ReadList(Search.KEY(CurrentKey));

                    if (caseList.Count > 0)
                    {
                        CSCase _case = (CSCase)caseList[0];
                        _case.NotifyFlag.Value = rbListChoice.SelectedIndex;
                        if (rbListChoice.SelectedIndex == 2)
                        {
                            ArrayList arrKeys = (ArrayList)Session["monitoringUsers"];
                            MonitorUsers monitoringUsers = new MonitorUsers(this, uAccess, arrKeys);
                            _case.MonitoringUsers = monitoringUsers.GetKeyList();
                        }
                        // Saved only when the key matched a stored case; with no match the dialog
                        // closes with nothing written.
                        caseAccess.Update(_case);
                    }
                }
                else if (Module == ModuleOpportunity)
                {
                    OpportunityAccess oppAccess = abMaster.CreateOpportunityAccess(LoginString);
                    OpportunityList oppList = oppAccess.ReadList(Search.KEY(CurrentKey));

                    if (oppList.Count > 0)
                    {
                        Opportunity opp = (Opportunity)oppList[0];
                        opp.NotifyFlag.Value = rbListChoice.SelectedIndex;
                        if (rbListChoice.SelectedIndex == 2)
                        {
                            ArrayList arrKeys = (ArrayList)Session["monitoringUsers"];
                            MonitorUsers monitoringUsers = new MonitorUsers(this, uAccess, arrKeys);
                            opp.MonitoringUsers = monitoringUsers.GetKeyList();
                        }
                        oppAccess.Update(opp);
                    }
                }
			}
            // Closes the dialog in both modes, including when no record was found.
            jscript.closeDialog(this);
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
            jscript.closeDialog(this);
		}

	}//end class MonitorCase

	/// <summary>
	/// Holds a set of monitoring users sorted by display name, built from user keys, and renders
	/// them into a list box or back into key and user lists.
	/// </summary>
	internal class MonitorUsers
    {
        private ArrayList Users;
		private Valraria.Data.UserAccess userAccess;

        public MonitorUsers(System.Web.UI.Page page, Valraria.Data.UserAccess uAccess, ArrayList unsortedKeys)
        {
			Users = new ArrayList();

			// Display names are looked up one key at a time through MaxData, once per key.
			foreach(string userKey in unsortedKeys)
				Users.Add(new MonitorUser(userKey, MaxData.GetUserDisplayNameByKey(page, uAccess, userKey)));

			// Culture-invariant order by display name; the returned key lists and the list box
			// both follow it.
			Users.Sort(new MonitorSorter()); 
			userAccess = uAccess;
        }

		public ArrayList PopulateListItems(ListBox listBox)
		{
			ArrayList arrKeys = new ArrayList();
			// The old selection is remembered because clearing the items drops it.
			int oldSelectedIndex = listBox.SelectedIndex;

			listBox.Items.Clear();
			foreach(MonitorUser user in Users)
			{
				listBox.Items.Add(user.Item);
				arrKeys.Add(user.Key);
			}
			// The old index is restored only if it is still in range; otherwise the list box has
			// no selection.
			if(listBox.Items.Count > oldSelectedIndex && oldSelectedIndex != -1) 
				listBox.SelectedIndex = oldSelectedIndex;

			// Returns the keys in the same sorted order as the list box items.
			return arrKeys;
		}

        /// <summary>
        /// Same key order as PopulateListItems, but without touching any control.
        /// </summary>
        public ArrayList GetKeyList()
        {
            ArrayList keyList = new ArrayList();

            foreach (MonitorUser user in Users)
                keyList.Add(user.Key);

            return keyList;
        }

		/// <summary>
		/// Looks each user up by key through MaxData, keeping the sorted order.
		/// </summary>
		public UserList GetUserList()
		{
			UserList userList = new UserList();

			foreach(MonitorUser monitorUser in Users)
			{
				Valraria.Data.User user = MaxData.GetUserByKey(userAccess, monitorUser.Key);
				userList.Add(user);
			}
			return userList;
		}
	}//end class MonitorUsers

	internal class MonitorUser
	{
        public string DisplayName;
        public string Key;

        /// <summary>
        /// Built once in the constructor, so later changes to DisplayName or Key are not reflected
        /// in it.
        /// </summary>
        private ListItem item;

        public MonitorUser(string key, string displayName)
		{
			DisplayName = displayName;
			Key = key;
			// The text shown is the display name and the value is the key, which is what
			// SelectedValue returns in the delete handler.
			item = new ListItem(DisplayName, Key);
		}
		
		public ListItem Item
		{
			get {return item;}
		}
	}

	internal class MonitorSorter : IComparer  
	{    
		/// <summary>
		/// Both arguments must be MonitorUser instances, or the casts throw.
		/// </summary>
		public int Compare(Object x, Object y) 
		{
			MonitorUser stringX = (MonitorUser) x;
			MonitorUser stringY = (MonitorUser) y;

			// Culture-invariant string comparison of display names; a null name sorts before any
			// other name.
			return Comparer.DefaultInvariant.Compare(stringX.DisplayName, stringY.DisplayName);
		}
    }

}//end namespace Valraria.Employee.Dialogs.CSCases
