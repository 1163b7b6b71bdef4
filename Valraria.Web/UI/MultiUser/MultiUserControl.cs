using System;
using System.Collections;
using System.Web.UI.WebControls;
using Valraria.Data;

namespace Valraria.Web.UI.MultiUser
{
	/// <summary>The kinds of user grouping of the multi-user control.</summary>
	public enum MultiUserGroupEnum
	{
		AllUsers,
		User_Department,
		User_Division,
		Security,
		Team,
		Disabled
	}

	/// <summary>
	/// One grouping of the users (all users, departments, teams ...): a root node named GroupName and, under it,
	/// a node a group that the users fall into (the users themselves when the group has no name).
	/// </summary>
	public abstract class MultiUserGroupType
	{
		public readonly MultiUserGroupEnum GroupType;
		public readonly string GroupName;
		/// <summary>The number of groups that GetUserGroupCount found for the last user.</summary>
		protected int StoredUserGroupCount;

		protected MultiUserGroupType(MultiUserGroupEnum groupType, string groupName)
		{
			GroupType = groupType;
			GroupName = groupName;
		}

		/// <summary>The name of the user's group (empty: the user stands under the root).</summary>
		protected virtual string UserGroupCriteria(OptionListUser user) { return ""; }

		protected virtual int GetUserGroupCount(OptionListUser user)
		{
			// The disabled users' grouping holds only the users who may not log in.
			StoredUserGroupCount = GroupType == MultiUserGroupEnum.Disabled && user.bAllowValrariaOrPortalLogin ? 0 : 1;
			return StoredUserGroupCount;
		}

		protected virtual string GetUserGroupByIndex(OptionListUser user, int index) { return UserGroupCriteria(user); }

		/// <summary>The names of the user's groups in this grouping.</summary>
		public ArrayList GroupsOf(OptionListUser user)
		{
			ArrayList groups = new ArrayList();
			int count = GetUserGroupCount(user);
			for (int i = 0; i < count; i++) groups.Add(GetUserGroupByIndex(user, i) ?? "");
			return groups;
		}
	}

	/// <summary>The users of the multi-user control in their groupings, loaded into the control's tree.</summary>
	public partial class MultiUserControlData
	{
		private readonly bool isMaxSyncEnabled;
		private readonly Hashtable maxSyncUsers;
		private readonly ArrayList groupings = new ArrayList();
		private readonly ArrayList nodes = new ArrayList();

		public MultiUserControlData(bool isMaxSyncEnabled, Hashtable maxSyncUsers)
		{
			this.isMaxSyncEnabled = isMaxSyncEnabled;
			this.maxSyncUsers = maxSyncUsers ?? new Hashtable();
		}

		public void AddGrouping(MultiUserGroupType grouping) { groupings.Add(grouping); }

		/// <summary>Builds a root node a grouping, with the groups and users under it.</summary>
		public void GroupUsers(ArrayList users)
		{
			nodes.Clear();
			foreach (MultiUserGroupType grouping in groupings)
			{
				TreeNode root = new TreeNode(grouping.GroupName, grouping.GroupName);
				Hashtable groupNodes = new Hashtable();
				foreach (OptionListUser user in users)
				{
					foreach (string group in grouping.GroupsOf(user))
					{
						TreeNode parent = root;
						if (group.Length > 0)
						{
							parent = groupNodes[group] as TreeNode;
							if (parent == null)
							{
								// A group node's value is the grouping's name followed by the group's.
								parent = new TreeNode(group, grouping.GroupName + group);
								groupNodes[group] = parent;
								root.ChildNodes.Add(parent);
							}
						}
						string text = user.sDisplayName;
						if (isMaxSyncEnabled && maxSyncUsers.ContainsKey(user.sUserKey)) text += " (MaxSync)";
						parent.ChildNodes.Add(new TreeNode(text, user.sUserKey));
					}
				}
				nodes.Add(root);
			}
		}

		public void LoadData(MultiUserControl control)
		{
			control.Nodes.Clear();
			foreach (TreeNode node in nodes) control.Nodes.Add(node);
		}
	}

	/// <summary>
	/// The tree of users by their groupings (value paths separated by '\'): a clicked node is the SelectedNode
	/// (posted back in ASP.NET's form under Mono too), the ticked users are the SelectedNodes.
	/// </summary>
	public class MultiUserControl : ValuePathTreeView
	{
		public MultiUserControl()
		{
			PathSeparator = '\\';
			ShowCheckBoxes = TreeNodeTypes.Leaf;
		}

		/// <summary>The ticked users.</summary>
		public TreeNodeCollection SelectedNodes { get { return CheckedNodes; } }
	}
}
