using System;
using System.Collections;
using System.Globalization;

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

	public partial class UserAccess
	{
		/// <summary>The users shown on the whereabouts board: every user of the address book.</summary>
		public UserList ReadPegboardUsersList()
		{
			return ReadList("");
		}

		/// <summary>
		/// Fills the found-current fields of each user that follows the calendar: the text of the user's
		/// appointment marked for the whereabouts board that runs now; empty when none runs.
		/// </summary>
		public void UpdatePegboardWithCurrentAppointments(ref UserList users)
		{
			string now = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
			System.Collections.Generic.List<Appointment> appointments = Store.ReadAll<Appointment>();
			foreach (User user in users)
			{
				user.Pegboard.FoundCurrentRemarks.Value = "";
				user.Pegboard.FoundCurrentName.Value = "";
				user.Pegboard.FoundCurrentAddressBookEntry.Value = "";
				if (user.Pegboard.StatusOverride.Value != PegboardStatusOverride.Auto) continue;
				foreach (Appointment a in appointments)
				{
					if (a.PegboardState.Value == 0 || a.OwnerId.Value != user.UserId.Value) continue;
					if (string.CompareOrdinal(a.DateTime.Value, now) > 0 || string.CompareOrdinal(a.EndDateTime.Value, now) < 0) continue;
					user.Pegboard.FoundCurrentRemarks.Value = a.Text.Value;
					break;
				}
			}
		}

		/// <summary>Stores the changed user; fails when the user does not exist.</summary>
		public void Update(User user)
		{
			UpdateObject(user);
		}
	}

	public partial class OptionAccess
	{
		/// <summary>
		/// Whether the address book shows each user only the users and groups of the groups the user
		/// belongs to (the AMGR setting UserAndGroupUniverseRestricted); no when unset.
		/// </summary>
		public bool IsUserAndGroupUniverseRestricted()
		{
			foreach (ConfigSetting s in Store.ReadAll<ConfigSetting>())
				if (s.ApplicationCode.Value == "AMGR" && s.TaskCode.Value == "" && s.KeyCode.Value == "UserAndGroupUniverseRestricted")
					return !s.IntegerValue.IsNull && s.IntegerValue.Value != 0;
			return false;
		}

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
