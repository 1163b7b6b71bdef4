/*
 * Supplies the grouping rules for a multi-user list: each class passes a group kind and display
 * name to MultiUserGroupType and answers, for each OptionListUser, which group or groups that user
 * falls in. The simple types return a single criteria string: empty, the department or the
 * division. The security-group and team types build membership tables once in their constructors
 * and then answer count and index queries from them, and their GetUserGroupCount also records its
 * result in StoredUserGroupCount. SecGroupUsers and TeamUsers each hold one group's member list
 * and build a key lookup on first use.
 */
using System;
using System.Web;
using System.Collections;
using System.Web.SessionState;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Diagnostics;
using Valraria.Data;
using Valraria.Employee.Comparers;
using Valraria.Web.UI.MultiUser;

namespace Valraria.Employee
{
	public class AllUsersGroupType : MultiUserGroupType
	{
		public AllUsersGroupType()
		  : base(MultiUserGroupEnum.AllUsers, "All Users"){}

		public AllUsersGroupType(string GroupName)
			: base(MultiUserGroupEnum.AllUsers, GroupName){}

		/// <summary>
		/// Returns the same empty criteria for every user, so no per-user value is used.
		/// </summary>
		protected override string UserGroupCriteria(OptionListUser user)
		{
			return "";
		}

	}

	public class DepartmentUserGroupType : MultiUserGroupType
	{
		public DepartmentUserGroupType()
		  : base(MultiUserGroupEnum.User_Department, "Departments"){}

		public DepartmentUserGroupType(string GroupName)
			: base(MultiUserGroupEnum.User_Department, GroupName){}

		protected override string UserGroupCriteria(OptionListUser user)
		{
			return user.sDepartment;
		}
	}

	public class DivisionUserGroupType : MultiUserGroupType
	{
		public DivisionUserGroupType()
		  : base(MultiUserGroupEnum.User_Division, "Divisions"){}

		public DivisionUserGroupType(string GroupName)
			: base(MultiUserGroupEnum.User_Division, GroupName){}

		protected override string UserGroupCriteria(OptionListUser user)
		{
			return user.sDivision;
		}
	}

	public class SecurityGroupsGroupType : MultiUserGroupType
	{
        TraceContext Trace;
		private GroupAccess groupAccess;
		private Hashtable m_Members;
		private ArrayList sortedGroups;

		public SecurityGroupsGroupType(HttpSessionState Session, GroupAccess grpAxs, TraceContext trace, string GroupName)
		  : base(MultiUserGroupEnum.Security, GroupName)
		{
			Trace = trace;
			_const(Session, grpAxs);
		}

		public SecurityGroupsGroupType(HttpSessionState Session, GroupAccess grpAxs, string GroupName)
			: base(MultiUserGroupEnum.Security, GroupName)
		{
			Trace = null;
			_const(Session, grpAxs);
		}

		public SecurityGroupsGroupType(HttpSessionState Session, GroupAccess grpAxs, TraceContext trace)
		  : base(MultiUserGroupEnum.Security, "Groups")
		{
			Trace = trace;
			_const(Session, grpAxs);
		}

		public SecurityGroupsGroupType(HttpSessionState Session, GroupAccess grpAxs)
			: base(MultiUserGroupEnum.Security, "Groups")
		{
			Trace = null;
			_const(Session, grpAxs);
		}

		/// <summary>
		/// Builds m_Members, which maps each user key to a table of group key to group name. Only
		/// groups present both in the sorted list and in the result of GetAllGroupsWithMembers are
		/// used, in the order of the sorted list; groups with no member entry are skipped.
		/// Hashtable.Add throws if one user is listed twice under the same group key.
		/// </summary>
		private void _const(HttpSessionState Session, GroupAccess grpAxs)
		{
			WriteTrace("start.");
			groupAccess = grpAxs;
			m_Members = new Hashtable();
			sortedGroups = GetGroupListSorted(Session);
			WriteTrace("GroupList sorted.");

            Hashtable tmpGrpNMmbrs = MaxData.GetAllGroupsWithMembers(Session);
            WriteTrace("GetAllGroupsWithMembers done. (sortedGroups.length=" + sortedGroups.Count + ")");
            string grpKey, grpNm, user;
			foreach (Group grp in sortedGroups)
			{
				grpKey = grp.Key;
				if (tmpGrpNMmbrs.ContainsKey(grpKey))
				{
					grpNm = grp.Name.Value;
					GroupMemberList grpMmbrs = (GroupMemberList) tmpGrpNMmbrs[grpKey];
					foreach (GroupMember m in grpMmbrs)
					{
						user = m.User;
						if (!m_Members.ContainsKey(user))
						{
							// add user in pair with new hash table.
							m_Members.Add(user, new Hashtable());
						}
						((Hashtable) m_Members[user]).Add(grpKey, grpNm);
					}
				}
			}
			WriteTrace("Loop done.");
		}

		void WriteTrace(string Text)
		{
			if (Trace != null)
			{
				Trace.Write("SecurityGroup class:" + Text);
			}
		}

		/// <summary>
		/// Caches the group list, sorted with GroupByNameComparer, in session under
		/// secgrp_sortedGroups. When nothing is cached and either maxAb or loginString is missing
		/// from session, an empty list is returned and nothing is stored, so the next call tries
		/// again.
		/// </summary>
		private ArrayList GetGroupListSorted(HttpSessionState Session)
		{
			sortedGroups = new ArrayList();
			if (Session["secgrp_sortedGroups"] == null)
			{
				AddressBookMaster maxAb = (AddressBookMaster) Session["maxAb"];
				if (maxAb != null && Session["loginString"] != null)
				{
					GroupAccess gAx = maxAb.CreateGroupAccess(Session["loginString"] as string);
					GroupList grpList = gAx.ReadList();
					foreach (Group grp in grpList)
					{
						sortedGroups.Add(grp);
					}
					sortedGroups.Sort(new GroupByNameComparer());
					Session.Add("secgrp_sortedGroups", sortedGroups);
				}
			}
			else
			{
				sortedGroups = (ArrayList) Session["secgrp_sortedGroups"];
			}
			return sortedGroups;
		}

		/// <summary>
		/// Caches each group's member list in session under GroupMemberList plus the group key,
		/// reading it through groupAccess only on the first request.
		/// </summary>
		private GroupMemberList GetGroupMemberList(HttpSessionState Session, string grpKey)
		{
			GroupMemberList grpMembers = null;
			string sKey = "GroupMemberList" + grpKey;
			object cachedMembers = Session[sKey];
			if (cachedMembers == null)
			{
				grpMembers = groupAccess.GetGroupMemberList(grpKey);
				Session[sKey] = grpMembers;
			}
			else
			{
				grpMembers = (GroupMemberList) cachedMembers;
			}
			return grpMembers;
		}

		/// <summary>
		/// The index selects among the user's groups in the hashtable's key enumeration order, not
		/// the sorted group order. Example: a user in two groups has cnt 2, so index 0 and 1 return
		/// names and index 2 returns an empty string. A user absent from m_Members always gets an
		/// empty string.
		/// </summary>
		protected override string GetUserGroupByIndex(OptionListUser user, int index)
		{
			string uKey = user.sUserKey;
			if (!m_Members.ContainsKey(uKey))
			{
				return "";
			}
			Hashtable groupsOfUser = (Hashtable) m_Members[uKey];
			int cnt = groupsOfUser.Keys.Count;
			if (index >= cnt)
			{
				return "";
			}
			string[] keys = new string[cnt];
			groupsOfUser.Keys.CopyTo(keys, 0);
			return groupsOfUser[keys[index]] as string;
		}

		protected override int GetUserGroupCount(OptionListUser user)
		{
			int cnt = 0;
			if (m_Members.ContainsKey(user.sUserKey))
			{
				Hashtable groups = (Hashtable) m_Members[user.sUserKey];
				cnt = groups.Count;
			}
			StoredUserGroupCount = cnt;
			return StoredUserGroupCount;
		}
	}

	public class TeamsGroupType : MultiUserGroupType
	{
		public TeamsGroupType(TeamAccess tmAccess, Valraria.Data.UserAccess uAccess)
		  : base(MultiUserGroupEnum.Team, "Teams")
		{
			constr(tmAccess, uAccess);
		}

		public TeamsGroupType(TeamAccess tmAccess, Valraria.Data.UserAccess uAccess, string GroupName)
			: base(MultiUserGroupEnum.Team, GroupName)
		{
			constr(tmAccess, uAccess);
		}

		/// <summary>
		/// Loads every team and its member list up front; when two teams share a key, only the
		/// first is kept.
		/// </summary>
		private void constr(TeamAccess tmAccess, Valraria.Data.UserAccess uAccess)
		{
			teamAccess = tmAccess;
			userAccess = uAccess;
			teams = new Hashtable();
			TeamList teamList = teamAccess.ReadList();
			TeamUsers usersOfTeam;
			foreach (Team tm in teamList)
			{
				usersOfTeam = new TeamUsers();
				usersOfTeam.TeamName = tm.Name.Value;
				usersOfTeam.Members = teamAccess.GetTeamMemberList(tm.Key);
				if (!teams.ContainsKey(tm.Key))
				{
					teams.Add(tm.Key, usersOfTeam);
				}
			}
		}

		/// <summary>
		/// Walks teams in enumeration order, counting only the teams the user belongs to. Example:
		/// if the user is in the first and third teams walked, index 0 returns the first team's
		/// name, index 1 the third's, and index 2 an empty string.
		/// </summary>
		protected override string GetUserGroupByIndex(OptionListUser user, int index)
		{
			int index2 = 0;
			TeamUsers tm;
			foreach (string tmKey in teams.Keys)
			{
				tm = (TeamUsers) teams[tmKey];
				if (tm.IsMemberOfMe(user))
				{
					if (index == index2)
					{
						return tm.TeamName;
					}
					index2++;
				}
			}
			return "";
		}

		/// <summary>
		/// Uses the same walk as GetUserGroupByIndex, so for a given teams table the count and the
		/// valid index range agree.
		/// </summary>
		protected override int GetUserGroupCount(OptionListUser user)
		{
			int cnt = 0;
			TeamUsers tm;
			foreach (string tmKey in teams.Keys)
			{
				tm = (TeamUsers) teams[tmKey];
				if (tm.IsMemberOfMe(user))
				{
					cnt++;
				}
			}
			StoredUserGroupCount = cnt;
			return StoredUserGroupCount;
		}

		private Valraria.Data.TeamAccess teamAccess;
		private Valraria.Data.UserAccess userAccess;
		private Hashtable teams;
	}
    
    public class DisabledUserGroupType : MultiUserGroupType
    {
        public DisabledUserGroupType()
            : base(MultiUserGroupEnum.Disabled, "Disabled Users") { }

        public DisabledUserGroupType(string GroupName)
            : base(MultiUserGroupEnum.Disabled, GroupName) { }

        /// <summary>
        /// Returns empty criteria for every user, the same as AllUsersGroupType.
        /// </summary>
        protected override string UserGroupCriteria(OptionListUser user)
        {
            return "";
        }

    }

    /// <summary>
    /// Contains Users which are members of Security Group.
    /// UserKey is used as Hashtable-Key in HashedMembers.
    /// </summary>
    public class SecGroupUsers
    {
        public string GroupName;
        public GroupMemberList Members;
        private Hashtable HashedMembers;

        /// <summary>
        /// Looks up user.Key among the member User values stored by ConstructHash.
        /// </summary>
        public Boolean IsMemberOfMe(User user)
        {
            if (HashedMembers == null)
            {
                ConstructHash();
            }
            return HashedMembers.ContainsKey(user.Key);
        }

        /// <summary>
        /// Built once from Members on the first lookup, so later changes to Members are not seen. A
        /// user listed twice in Members makes Hashtable.Add throw.
        /// </summary>
        private void ConstructHash()
        {
            HashedMembers = new Hashtable();
            foreach (GroupMember member in Members)
            {
                HashedMembers.Add(member.User, "" );
            }
        }
    }

    /// <summary>
    /// Contains Users which are members of a Team.
    /// UserKey is used as Hashtable-Key in HashedMembers.
    /// </summary>
    public class TeamUsers
    {
        public string TeamName;
        public TeamMemberList Members;
        private Hashtable HashedMembers;

        /// <summary>
        /// The first call builds the lookup, so Members must be set before then; a null Members
        /// makes the foreach in ConstructHash throw.
        /// </summary>
        public Boolean IsMemberOfMe(OptionListUser user)
        {
            if (HashedMembers == null)
            {
                ConstructHash();
            }
            return HashedMembers.ContainsKey(user.sUserKey);
        }

        /// <summary>
        /// Keys are the members' User values and are matched against OptionListUser.sUserKey; a
        /// duplicate User in Members makes Add throw.
        /// </summary>
        private void ConstructHash()
        {
            HashedMembers = new Hashtable();
            foreach (TeamMember member in Members)
            {
                HashedMembers.Add(member.User, "");
            }
        }
    }
}
