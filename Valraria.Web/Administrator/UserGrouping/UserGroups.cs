using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.UI.WebControls;
using Valraria;
using Valraria.Data;



namespace Valraria.Administrator.UserGrouping
{
	/// <summary>
	/// One user as shown in the grouping tree; a user in both a department and a division gets a
	/// separate unit in each.
	/// </summary>
	public class UserUnit
	{
		public bool Selected;
		public UserUnitGroup Parent;
		private string m_DisplayName;
        public string DisplayName
        {
            get { return m_DisplayName; }
        }
		private string m_Key;
        public string Key 
        {
            get { return m_Key; }
        }


        public UserUnit(User mxUser)
		{
            m_Key = mxUser.Key;
            m_DisplayName = mxUser.DisplayName;
		}

        public UserUnit(string sKey, string sDisplayName)
        {
            m_Key = sKey;
            m_DisplayName = sDisplayName;
        }

	    internal void SetParent(UserUnitGroup uuGroup)
        {
            Parent = uuGroup;
        }

        /// <summary>
        /// Builds a new node on every read, so edits to a returned node do not change this unit.
        /// </summary>
        public TreeNode Node
        {
            get
            {
                // for the node VALUE, display the Key, so we can identify later
                // for the node TEXT, display the DisplayName
                // within this node type, we don't need to know the department/division
                TreeNode node = new TreeNode(m_DisplayName, m_Key);
                // Selection is disabled so clicks only toggle the check box.
                node.SelectAction = TreeNodeSelectAction.None;
                node.ShowCheckBox = true;
                node.Checked = Selected;
                return node;
            }
        }
	}

    /// <summary>
    /// Orders units by display name with invariant culture, so order does not vary with the request
    /// culture.
    /// </summary>
    internal class UserUnitComparer : IComparer
    {
        public Int32 Compare(Object x, Object y)
        {
            UserUnit userX = (UserUnit)x;
            UserUnit userY = (UserUnit)y;
            return Comparer.DefaultInvariant.Compare(userX.DisplayName, userY.DisplayName);
        }
    }

	/// <summary>
	/// A named department, division or default group with its users keyed by user key.
	/// </summary>
	public class UserUnitGroup
	{
		private UserGroupTypeEnum m_Type;
        public UserGroupTypeEnum Type
        {
            get { return m_Type; }
        }

		private Hashtable m_Users;
        public Hashtable Users { 
            get { return m_Users; } 
        }

        public string Name 
        {
            get { return m_GroupName; }
        }

		private string m_GroupName;

		public UserUnitGroup(string sName, UserGroupTypeEnum enumType)
		{
			m_GroupName = sName;
			m_Type = enumType;
			m_Users = new Hashtable();
		}

        public void Add(UserUnit userUnit)
        {
            userUnit.SetParent(this);
            // Hashtable.Add throws on a duplicate key, so the same user cannot be added twice to
            // one group.
            m_Users.Add(userUnit.Key, userUnit);
        }

		public TreeNode Node
		{
			get
			{
				// Group name is both text and value, so group nodes are told apart from user nodes
				// by having no check box.
				TreeNode node = new TreeNode(m_GroupName,m_GroupName);
                node.ShowCheckBox = false;
				node.SelectAction = TreeNodeSelectAction.SelectExpand;

                ArrayList al = SortUsers();
                foreach (UserUnit thisUser in al)
                {
                    node.ChildNodes.Add(thisUser.Node);
                }
				
				return node;
			}
		}

        /// <summary>
        /// Hashtable order is unspecified, so users are copied out and sorted before building child
        /// nodes.
        /// </summary>
        private ArrayList SortUsers()
        {
            ArrayList userList = new ArrayList();
            foreach (string key in m_Users.Keys)
            {
                userList.Add((UserUnit)m_Users[key]);
            }
            userList.Sort(new UserUnitComparer());

            ArrayList newuserList = new ArrayList();
            foreach (UserUnit user in userList)
            {
                newuserList.Add(user);
            }

            return newuserList;

        }
	}

	/// <summary>
	/// Groups are keyed by name only, so a department and a division with the same name share one
	/// group, whose type is set by whichever was added first.
	/// </summary>
	public class UserGroups
	{
		private Hashtable m_Groups;

        public Hashtable Groups
        {
            get { return m_Groups; }
        }
        public UserGroups(UserList userList)
		{
			m_Groups = new Hashtable();

			foreach (User user in userList) 
			{
                //  If the user's department and division are blank,
                //  assign the user to a default group.
                if (user.Details.Department.Value == String.Empty && 
                    user.Details.Division.Value == String.Empty) 
                {
	        		// A single space names the default group so it is not dropped by the
	        		// blank-name check in AddUser.
	        		AddUser(user, " ", UserGroupTypeEnum.None);
                }
                else
                {
                    AddUser(user, user.Details.Department.Value, UserGroupTypeEnum.Department);
                    AddUser(user, user.Details.Division.Value, UserGroupTypeEnum.Division);
                }
			}
		}

        /// <summary>
        /// Same grouping as the first constructor, but check boxes start ticked for users found in
        /// SelectedUsers; this is a nested scan, number of users times number of selected users.
        /// </summary>
        public UserGroups(UserList userList, UserList SelectedUsers)
        {
            m_Groups = new Hashtable();

            foreach (User user in userList)
            {   
                bool bSelected = false;
                foreach (User sUser in SelectedUsers)
                {
                    // need to distinguish the selected users,
                    // if the user is one of the selected users, then the check box is checked
                    if (sUser.Key == user.Key)
                    {
                        bSelected = true;
                        break;
                    }
                }

                //  If the user's department and division are blank,
                //  assign the user to a default group.
                if (user.Details.Department.Value == String.Empty &&
                    user.Details.Division.Value == String.Empty) 
                {
                    AddUser(user, " ", UserGroupTypeEnum.None, bSelected);
                }
                else
                {
                    AddUser(user, user.Details.Department.Value, UserGroupTypeEnum.Department, bSelected);
                    AddUser(user, user.Details.Division.Value, UserGroupTypeEnum.Division, bSelected);
                }
            }
        }

        /// <summary>
        /// Resets every unit, so users absent from SelectedUsers are unticked rather than left as
        /// they were.
        /// </summary>
        public void ApplySelectedUsers(UserList SelectedUsers)
        {
            foreach (string groupKey in m_Groups.Keys)
            {
                UserUnitGroup group = (UserUnitGroup)m_Groups[groupKey];
                foreach (string userKey in group.Users.Keys)
                {
                    bool bSelected = false;
                    foreach (User sUser in SelectedUsers)
                    {
                        // need to distinguish the selected users again,
                        // because the entire user list was re-selected based on login
                        if (sUser.Key == userKey)
                        {
                            bSelected = true;
                        }
                    }

                    ((UserUnit)group.Users[userKey]).Selected = bSelected;
                }
            }
        }

        private void AddUser(User user, string sGroupName, UserGroupTypeEnum eGroupType)
        {
            AddUser(user, sGroupName, eGroupType, false);
        }

		/// <summary>
		/// When only one of department or division is blank, the user lands only in the non-blank
		/// group.
		/// </summary>
		private void AddUser(User user, string sGroupName, UserGroupTypeEnum eGroupType, bool IsSelected)
		{
			//	Ignore blank group names.  This will happen occasionally if the Department or
			//	Division field are blank.
			if (sGroupName == String.Empty) 
				return;

			//	If the group does not already exist, add it.
			if (!(m_Groups.ContainsKey(sGroupName))) 
			{
				// The group type comes from the first user that creates the group.
				m_Groups.Add(sGroupName, new UserUnitGroup(sGroupName, eGroupType));
			}

			//	A user already in this group (department and division share a name) is not added again.
			if (((UserUnitGroup)(m_Groups[sGroupName])).Users.ContainsKey(user.Key))
				return;

			//	Add the user to the group object.
			UserUnit userUnit = new UserUnit(user);
			userUnit.Selected = IsSelected;
			((UserUnitGroup)(	m_Groups[sGroupName])).Add(userUnit);
		}
	}
}
