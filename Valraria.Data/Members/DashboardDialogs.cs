using System;
using System.Collections.Generic;

namespace Valraria.Data
{
	public partial class Team
	{
		/// <summary>The id that a team's key holds after its type ("Team-&lt;id&gt;"), as the quota metrics name a team.</summary>
		public static string ConvertToTeamId(string teamKey) { return KeyId(teamKey); }

		internal static string KeyId(string key)
		{
			int dash = (key ?? "").IndexOf('-');
			return dash < 0 ? key ?? "" : key.Substring(dash + 1);
		}
	}

	public partial class Territory
	{
		/// <summary>The id that a territory's key holds after its type, as the quota metrics name a territory.</summary>
		public static string ConvertToTerritoryId(string territoryKey) { return Team.KeyId(territoryKey); }
	}

	public partial class MxSearchString
	{
		/// <summary>The sales teams of the current user, as a quota metric's team.</summary>
		public const string AllMySalesTeamCode = "@MYSALESTEAMS";
	}

	public partial class TerritoryAccess
	{
		/// <summary>The territories that meet the search, at most max of them (all when max is 0 or less).</summary>
		public TerritoryList ReadList(string search, int max)
		{
			TerritoryList all = ReadObjects<Territory, TerritoryList>(search), list = new TerritoryList();
			foreach (Territory t in all) if (max <= 0 || list.Count < max) list.Add(t);
			return list;
		}
	}

	public partial class QuotaAccess
	{
		/// <summary>
		/// The sales teams of the logged-in user, each as its name and key: the teams that the user is
		/// a member of (memberTeams) or leads; userTeams gets the other members of those teams, each
		/// as the user's name and key.
		/// </summary>
		public void ReadSalesTeamsForLoggedInUser(bool memberTeams, ref OptionList salesTeams, ref OptionList userTeams)
		{
			List<string> teams = new List<string>(), users = new List<string>();
			List<TeamMember> members = Store.ReadAll<TeamMember>();
			foreach (TeamMember m in members)
				if (m.UserKey.Value == UserKey && (memberTeams || m.MemberRole == TeamMemberRoles.Leader) && !teams.Contains(m.TeamKey.Value))
					teams.Add(m.TeamKey.Value);
			List<Team> all = new List<Team>(Store.ReadAll<Team>());
			all.AddRange(Store.ReadAll<SalesTeam>());
			foreach (Team t in all)
				if (teams.Contains(t.Key)) salesTeams.Add(new Option(0, t.Name.Value, t.Key));
			foreach (TeamMember m in members)
				if (teams.Contains(m.TeamKey.Value) && m.UserKey.Value != UserKey && !users.Contains(m.UserKey.Value))
				{
					users.Add(m.UserKey.Value);
					User u = Store.Read<User>(m.UserKey.Value);
					userTeams.Add(new Option(0, u == null ? User.GetUserIdFromKey(m.UserKey.Value) : u.DisplayName, m.UserKey.Value));
				}
		}
	}

	public partial class AddressBookMaster
	{
		/// <summary>Logs the user in to this address book.</summary>
		public string LoginValraria(string userId, string password) { return Login(userId, password); }

		/// <summary>Logs the user in to this address book where it asks for the user's own authentication.</summary>
		public string LoginValrariaAuthSetup(string userId, string password) { return LoginAuthSetup(userId, password); }
	}

	public partial class UdfDefinition
	{
		/// <summary>The data types of a user-defined field under the dashboards' names.</summary>
		public enum DATATYPE { NUM = UdfDataType.Numeric }
	}
}
