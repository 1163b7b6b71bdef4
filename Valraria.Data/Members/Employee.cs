using System;
using System.Collections;

namespace Valraria.Data
{
	/// <summary>A user's whereabouts setting (User.Pegboard.StatusOverride).</summary>
	public static class PegboardStatusOverride
	{
		/// <summary>In or out follows the user's calendar.</summary>
		public const int Auto = 0;
		public const int In = 1;
		public const int Out = 2;
	}

	public partial class OptionAccess
	{
		/// <summary>The keys that the logged-in user may see: the user, the user's groups and their members.</summary>
		public ArrayList ReadUserAndGroupUniverseKeyList()
		{
			ArrayList keys = new ArrayList();
			keys.Add(UserKey);
			System.Collections.Generic.List<GroupMember> members = Store.ReadAll<GroupMember>();
			foreach (GroupMember m in members)
			{
				if (m.UserKey.Value != UserKey) continue;
				if (!keys.Contains(m.GroupKey.Value)) keys.Add(m.GroupKey.Value);
				foreach (GroupMember other in members)
					if (other.GroupKey.Value == m.GroupKey.Value && !keys.Contains(other.UserKey.Value)) keys.Add(other.UserKey.Value);
			}
			return keys;
		}
	}
}
