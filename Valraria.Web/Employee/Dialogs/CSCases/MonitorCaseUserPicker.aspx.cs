/*
 * Shows a popup dialog where the user builds a list of users to monitor. It loads users, minus
 * EMAILUSER and WEBUSER, into the grouped userList, and the Assign and Unassign buttons move them
 * into and out of the AssignedUsers list box. OK saves the assigned keys to
 * Session["monitoringUsers"] and closes the window with code "1". Page_Load checks the login and
 * reads session objects, and builds the list and seeds the assigned box only on the first request.
 * Every handler that changes a selection calls EnableAssignButtons, so the Assign, Unassign and OK
 * buttons stay consistent.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Valraria.Data;
using Valraria.Employee;
using Valraria.Employee.StaticClasses;
using Valraria.Web.UI.MultiUser;
using Valraria.Employee.Controls;

using Valraria.Administrator;

public partial class Dialogs_CSCases_MonitorCaseUserPicker : System.Web.UI.Page
{
    //Resources
    protected string interfaceStringPageTitle = "";
    /// <summary>
    /// Both strings are filled by SetInterfaceStrings and reach the markup through its DataBind
    /// call.
    /// </summary>
    protected string interfaceStringReassignTo = "";

    /// <summary>
    /// Taken from the session in SetInterfaceStrings and used later by userList_SelectedNodeChanged
    /// and DisplayListOfUsers, so SetInterfaceStrings must run before either.
    /// </summary>
    private StrResourceMgr m_StrResMgr;

    private String LoginString;
    private User CurrentUser;
    /// <summary>
    /// Created in Page_Load on every request, including postbacks, because the user lookups in the
    /// event handlers run after Page_Load and need it.
    /// </summary>
    private Valraria.Data.UserAccess uAccess;
    private AddressBookMaster abMaster;


    private void SetInterfaceStrings()
    {
        m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
        interfaceStringPageTitle = m_StrResMgr.GetString(-1, "GEN_HOTLIST_ASSIGN_PAGE_TITLE");
        interfaceStringReassignTo = m_StrResMgr.GetString(-1, "GEN_MULTI_ASSIGN_TO");

        btnOk.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
        btnCancel.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");

        // DataBind runs after the strings are set so the page's binding expressions pick up the
        // loaded values.
        DataBind();
    }


    protected void Page_Load(object sender, EventArgs e)
    {
        // Any exception from the login check or the session casts closes the dialog with code "2"
        // and returns, so nothing after it runs for that request.
        try
        {
            LoginString = Valraria.Employee.UserAccess.CheckLogin(this);
            CurrentUser = (User)Session["loggedInUser"];
            abMaster = (AddressBookMaster)Session["maxAb"];
        }
        catch
        {
            JavaScript.CloseWindow(this, "2");
            return;
        }

        SetInterfaceStrings();

        uAccess = abMaster.CreateUserAccess(LoginString);

        MaintainScrollPositionOnPostBack = true;
        // The user list and the assigned list are built only on the first request.
        if (!IsPostBack)
        {
            DisplayListOfUsers();
            EnableAssignButtons();
        }

        // Posting back on every selection lets AssignedUsers_SelectedIndexChanged enable or
        // disable Unassign at once.
        AssignedUsers.AutoPostBack = true;

        btnCancel.Attributes.Add("onclick", " window_close(); ");
        // Pressing Enter in the dialog triggers OK.
        JavaScript.SetDefaultButton(this, btnOk.ID);
    }

    protected void userList_SelectedNodeChanged(Object sender, EventArgs e)
    {
        try
        {
            LoginString = Valraria.Employee.UserAccess.CheckLogin(this);
        }
        catch
        {
            JavaScript.CloseWindow(this, "2");
            return;
        }

        EnableAssignButtons();
        // The email warning from an earlier selection is cleared before it is decided again for
        // the new user.
        AssignButton.OnClientClick = "";

        if (AssignButton.Enabled)
        {
            String userSelectedKey = userList.SelectedValue;
            String userSelected = "";
            Boolean hasEmail = true;

            // Any failure during the lookup, such as an unknown key or missing details, is
            // replaced by one generic exception that propagates.
            try
            {
                User userSelectedInfo = MaxData.GetUserByKey(uAccess, userSelectedKey);
                hasEmail = (userSelectedInfo.Details.EmailAddress.Value.Length != 0);
                userSelected = userSelectedInfo.DisplayName;
            }
            catch
            {
                throw new Exception("Error retrieving user's information.");
            }

            // For a user whose email address is empty, the formatted message goes into the hidden
            // field, and Assign first runs checkEmail(). If that returns false, the click and its
            // postback are cancelled.
            if (!hasEmail)
            {
                NoEmailMessageField.Value = string.Format(m_StrResMgr.GetString(-1, "MSG_USER_HAS_NO_EMAIL"), userSelected);
                AssignButton.OnClientClick = "return checkEmail();";
            }
        }
    }

    private void EnableAssignButtons()
    {
        String userSelected = userList.SelectedValue;

        // Assign needs a non-empty selection in userList that is not already assigned. For
        // example, selecting key "K1" while AssignedUsers holds an item valued "K1" leaves Assign
        // disabled.
        AssignButton.Enabled = !(userSelected == "") && userSelected != null;
        UnassignButton.Enabled = AssignedUsers.SelectedIndex > -1;

        foreach (ListItem li in AssignedUsers.Items)
        {
            if (li.Value == userSelected) { AssignButton.Enabled = false; }
        }

        EnableOKButton();
    }

    private void EnableOKButton()
    {
        // OK stays disabled while no user is assigned, so an empty list cannot be saved through
        // OK.
        btnOk.Enabled = (AssignedUsers.Items.Count > 0);
    }

    protected void AssignedUsers_SelectedIndexChanged(Object sender, EventArgs e)
    {
        EnableAssignButtons();
    }

    protected void UnassignButton_Click(Object sender, EventArgs e)
    {
        try
        {
            ListItem toRemove = AssignedUsers.Items.FindByValue(AssignedUsers.SelectedValue);

            if (toRemove != null) { AssignedUsers.Items.Remove(toRemove); }
        }
        catch { }

        EnableAssignButtons();
    }

    protected void AssignButton_Click(Object sender, EventArgs e)
    {
        String userSelected = userList.SelectedValue;

        if (userSelected != null && userSelected != "")
        {
            String userText = MaxData.GetUserDisplayNameByKey(this, uAccess, userSelected);
            ListItem newUser = new ListItem(userText, userSelected);
            // The existing selection is cleared so that only the new item ends up selected, which
            // lets EnableAssignButtons enable Unassign for it. Duplicates are kept out here only
            // by Assign being disabled.
            AssignedUsers.SelectedIndex = -1;
            newUser.Selected = true;
            AssignedUsers.Items.Add(newUser);
        }

        EnableAssignButtons();
    }


    private void DisplayListOfUsers()
    {

        Trace.Write("Preparation done");

        // Cache the UsersList in the OptionAccess object
        OptionAccess optionAccess = abMaster.CreateOptionAccess(LoginString);
        // Whatever list the session already caches is passed in, which is null on first use. The
        // list returned by GetSortedUserList is then stored back for later calls.
        optionAccess.SetSortedUserList(Session["__optionAccessUserCache"]);
        Session["__optionAccessUserCache"] = optionAccess.GetSortedUserList();

        // Get the sorted list of users
        ArrayList AllUsers = optionAccess.GetSortedUsersFiltered();
        ArrayList croppedUsers = new ArrayList();   // exclude Web and Email users

        // Sorts with the default comparison of the list's elements.
        AllUsers.Sort();

        Trace.Write("AllUsers sorted");

        // Don't allow WEBUSER or EMAILUSER to be selected
        foreach (OptionListUser u in AllUsers)
        {
            if (u.sUserId != "EMAILUSER" && u.sUserId != "WEBUSER")
            {
                croppedUsers.Add(u);
            }
        }

        Trace.Write("AllUsers cropped");

        /** UserControl Start **/

        Boolean maxSync = abMaster.IsMaxSyncEnabled(LoginString);

        // Keyed by user key, and Hashtable.Add throws on a repeated key, so croppedUsers must hold
        // each key only once.
        Hashtable maxSyncUsers = new Hashtable();

        foreach (OptionListUser u in croppedUsers)
        {
            if (uAccess.IsMaxSyncUser(u.sUserKey))
            {
                maxSyncUsers.Add(u.sUserKey, u);
            }
        }

        Trace.Write("MaxSyncUsers done");

        GroupAccess groupAccess = abMaster.CreateGroupAccess(LoginString);
        Trace.Write("Pre-MUC done");


        MultiUserControlData MUCData = new MultiUserControlData(maxSync, maxSyncUsers);
        Valraria.Employee.MultiUserControlPreferences MUCPref = new Valraria.Employee.MultiUserControlPreferences(Session);

        Trace.Write("MUC Constructors done");

        // When grouping is on, each enabled preference adds one grouping, in this fixed order.
        // When grouping is off, a single All Users grouping is used.
        if (MUCPref.DoGrouping.Value)
        {
            if (MUCPref.GroupByAllUsers.Value)
            {
                MUCData.AddGrouping(new AllUsersGroupType(m_StrResMgr.GetString(-1, "GEN_MUC_ALL_USERS")));

                Trace.Write("MUC AllUsers Grouping done");
            }

            if (MUCPref.GroupByDepartments.Value)
            {
                MUCData.AddGrouping(new DepartmentUserGroupType(m_StrResMgr.GetString(-1, "GEN_MUC_DEPARTMENTS")));

                Trace.Write("MUC DepartmentUser Grouping done");
            }

            if (MUCPref.GroupByDisabledUsers.Value)
            {
                MUCData.AddGrouping(new DisabledUserGroupType(m_StrResMgr.GetString(-1, "GEN_MUC_DISABLED_USERS")));

                Trace.Write("MUC DisabledUser Grouping done");
            }

            if (MUCPref.GroupByDivisions.Value)
            {
                MUCData.AddGrouping(new DivisionUserGroupType(m_StrResMgr.GetString(-1, "GEN_MUC_DIVISIONS")));

                Trace.Write("MUC DivisionUser Grouping done");
            }

            if (MUCPref.GroupBySecurityGroups.Value)
            {
                MUCData.AddGrouping(new SecurityGroupsGroupType(Session, groupAccess, Trace, m_StrResMgr.GetString(-1, "GEN_MUC_SECURITY_GROUPS")));

                Trace.Write("MUC SecurityGroups Grouping done");
            }

            if (MUCPref.GroupByTeams.Value)
            {
                TeamAccess teamAccess = abMaster.CreateTeamAccess(LoginString);

                MUCData.AddGrouping(new TeamsGroupType(teamAccess, uAccess, m_StrResMgr.GetString(-1, "GEN_MUC_TEAMS")));

                Trace.Write("MUC Teams Grouping done");
            }
        }
        else
        {
            MUCData.AddGrouping(new AllUsersGroupType(m_StrResMgr.GetString(-1, "GEN_MUC_ALL_USERS")));

            Trace.Write("MUC AllUsers Grouping done");
        }

        Trace.Write("MUC AddGrouping done");

        // Groupings must all be added before GroupUsers runs, and LoadData then fills userList
        // from the grouped result.
        MUCData.GroupUsers(croppedUsers);

        Trace.Write("MUC GroupUsers done");

        MUCData.LoadData(userList);

        Trace.Write("MUC LoadData done");

        if (!IsPostBack)
        {
            // Fill assigned listbox with existing users
            ArrayList temp = new ArrayList();

            // Seeds the assigned box from the keys saved by a previous OK. Without them, the box
            // starts empty.
            if (Session["monitoringUsers"] != null) { temp = (ArrayList)Session["monitoringUsers"]; }

            foreach (String userKey in temp)
            {
                ListItem newUser = new ListItem(MaxData.GetUserDisplayNameByKey(this, uAccess, userKey), userKey);
                AssignedUsers.Items.Add(newUser);
            }
        }
        /** UserControl End **/
    }


    protected override void OnInit(EventArgs e)
    {
        // The handlers are attached during initialisation, ahead of the postback event stage.
        btnOk.Click += new EventHandler(btnOk_Click);
        btnCancel.Click += new EventHandler(btnCancel_Click);

        base.OnInit(e);
    }

    private void btnCancel_Click(object sender, EventArgs e)
    {
        JavaScript.CloseWindow(this, "0");
    }

    private void btnOk_Click(object sender, EventArgs e)
    {
        // Keys are collected in list order into a new list that replaces the session value.
        // DisplayListOfUsers reads this same value the next time the dialog opens.
        ArrayList users = new ArrayList();

        foreach (ListItem li in AssignedUsers.Items)
        {
            users.Add(li.Value);
        }

        Session["monitoringUsers"] = users;

        JavaScript.CloseWindow(this, "1");
    }

}
