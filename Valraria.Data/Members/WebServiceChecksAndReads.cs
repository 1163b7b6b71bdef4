using System;
using System.Globalization;

namespace Valraria.Data
{
	public partial class AddressBookMaster
	{
		/// <summary>
		/// Makes sure the master database and the address books keep their text as Unicode; SQLite always does
		/// (UTF-8 or UTF-16), so this only confirms the encoding of each database.
		/// </summary>
		public void ForceUnicodeMode()
		{
			CheckUnicode(MasterStore, "master.db");
			foreach (AddressBook ab in MasterStore.ReadAll<AddressBook>()) CheckUnicode(StoreOf(ab), ab.Path.Value);
		}

		private static void CheckUnicode(AbStore store, string name)
		{
			string encoding = Convert.ToString(store.Scalar("PRAGMA encoding"), CultureInfo.InvariantCulture);
			if (!encoding.StartsWith("UTF", StringComparison.OrdinalIgnoreCase)) throw new MxException("The database is not in a Unicode encoding.", name);
		}
	}

	public partial class DocumentAccess
	{
		/// <summary>At most max documents that match the search string (all when max is 0 or less).</summary>
		public DocumentList ReadList(string search, int max) { return ReadRecords<Document, DocumentList>(search, max, d => d.ParentKey); }
	}

	public partial class SearchCatalogAccess
	{
		/// <summary>The alternate id of a saved search: its number in the store.</summary>
		public string ReadSearchCatalogAlternateID(string searchCatalogKey)
		{
			ReadObject<SearchCatalog>(searchCatalogKey);
			return Convert.ToString(Store.Scalar("SELECT rowid FROM MxObjects WHERE Key = @p0", searchCatalogKey), CultureInfo.InvariantCulture);
		}
	}

	public partial class AppointmentAccess
	{
		/// <summary>The text of the note the logged-in user logged last (empty when the user has logged none).</summary>
		public string MostRecentLoggedNote
		{
			get
			{
				Note last = null;
				foreach (Note n in Store.ReadAll<Note>())
					if (n.Creator.Value == UserKey && (last == null || string.CompareOrdinal(n.DateTime.Value, last.DateTime.Value) >= 0)) last = n;
				return last == null ? "" : last.Text.Value;
			}
		}
	}

	public partial class OpportunityAccess
	{
		/// <summary>
		/// Narrows the capabilities ("MODIFY", "EXTRA") to what the logged-in user has in the opportunity's sales team:
		/// the team leader keeps them, a member keeps them as the member's rights allow (Edit all, Standard no EXTRA,
		/// Audit none), anyone else has none.
		/// </summary>
		public void EvaluateCurrentUserInSalesTeam(string salesTeamKey, string salesTeamLeaderKey, ref string properties)
		{
			if (Store.Read<Team>(salesTeamKey) == null) throw new MxKeyTypeException("The key is not a sales team's key.");
			if (UserKey == salesTeamLeaderKey) return;
			TeamMemberRights? right = null;
			foreach (TeamMember m in Store.ReadAll<TeamMember>())
				if (m.Team == salesTeamKey && m.User == UserKey) right = m.MemberRole == TeamMemberRoles.Leader ? TeamMemberRights.Edit : m.MemberRight;
			if (right == TeamMemberRights.Edit) return;
			properties = (properties ?? "").Replace("EXTRA", "");
			if (right != TeamMemberRights.Standard) properties = properties.Replace("MODIFY", "");
		}
	}
}
