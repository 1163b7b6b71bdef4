using System;
using System.Collections.Specialized;
using System.IO;
using Mono.Data.Sqlite;

namespace Valraria.Data
{
	public partial class TerritoryAccess
	{
		/// <summary>Renames the territory (its name is what describes it).</summary>
		public void SetDescription(string territoryKey, string description)
		{
			Territory t = ReadObject<Territory>(territoryKey);
			t.Name.Value = description;
			Update(t);
		}
	}

	public partial class UserAccess
	{

		/// <summary>
		/// Deletes the user with the user's memberships and rights; the notes the user owns go to the user of
		/// notesTransferTo, the cases the user owns to the user of casesTransferTo (none when no key is given).
		/// </summary>
		public void Delete(string userKey, string notesTransferTo, string casesTransferTo)
		{
			User user = ReadObject<User>(userKey);
			string notesTo = string.IsNullOrEmpty(notesTransferTo) ? null : ReadObject<User>(notesTransferTo).UserId.Value;
			string casesTo = string.IsNullOrEmpty(casesTransferTo) ? null : ReadObject<User>(casesTransferTo).UserId.Value;
			string id = user.UserId.Value;
			foreach (Note n in Store.ReadAll<Note>())
				if (notesTo != null && string.Equals(n.Owner.Value, id, StringComparison.OrdinalIgnoreCase)) { n.Owner.Value = notesTo; SaveObject(n); }
			foreach (CSCase c in Store.ReadAll<CSCase>())
				if (casesTo != null && string.Equals(c.CaseOwner.Value, id, StringComparison.OrdinalIgnoreCase)) { c.CaseOwner.Value = casesTo; SaveObject(c); }
			foreach (GroupMember m in Store.ReadAll<GroupMember>())
				if (m.UserKey.Value == userKey) Store.Delete(typeof(GroupMember), m.Key);
			foreach (TeamMember m in Store.ReadAll<TeamMember>())
				if (m.User == userKey) Store.Delete(typeof(TeamMember), m.Key);
			foreach (Right r in RightAccess.ReadRights(Store, userKey)) Store.Delete(r.GetType(), r.Key);
			DeleteObject<User>(userKey);
		}
	}

	public partial class MECISyncScheduleAccess
	{
		/// <summary>Whether the user has a sync schedule for the table with the parent as its criteria.</summary>
		public bool RecordExists(string userId, string syncTable, string parent)
		{
			foreach (MECISyncSchedule s in Store.ReadAll<MECISyncSchedule>())
				if (string.Equals(s.MaxUserId.Value, userId, StringComparison.OrdinalIgnoreCase) && string.Equals(s.SyncTable.Value, syncTable, StringComparison.OrdinalIgnoreCase)
					&& string.Equals(s.SyncCriteria.Value ?? "", parent ?? "", StringComparison.OrdinalIgnoreCase))
					return true;
			return false;
		}
	}

	public partial class EntityRightsAccess
	{
		private static StringCollection Members(MxString field)
		{
			StringCollection members = new StringCollection();
			if (!field.IsEmpty)
				foreach (string k in field.Value.Split(',')) if (k.Trim().Length > 0) members.Add(k.Trim());
			return members;
		}

		/// <summary>Who may read and who may change the address-book entry (its ReadAccess and Owner members).</summary>
		public EntityRights Read(string entityKey)
		{
			AbEntry entry = (AbEntry)Store.Read<Company>(entityKey) ?? (AbEntry)Store.Read<Individual>(entityKey) ?? (AbEntry)Store.Read<Contact>(entityKey) ?? Store.Read<AbEntry>(entityKey) ?? Store.Read<DefaultEntry>(entityKey);
			// A new entry (no key yet, or only its kind's, "Company-") and a user's default entry not yet stored have no rights: the dialogs then give their own.
			if (entry == null && (string.IsNullOrEmpty(entityKey) || entityKey.EndsWith("-") || new MxKey(entityKey).IsForObject("DefaultEntry"))) return null;
			if (entry == null) throw new MxRecordNotFoundException("The record was not found.");
			EntityRights rights = new EntityRights();
			rights.Type = EntityType.Entity_AbEntry;
			rights.EntityKey = entityKey;
			rights.FullAccessMembers = Members(entry.Owner);
			rights.ReadAccessMembers = Members(entry.ReadAccess);
			return rights;
		}
	}

	public partial class AddressBookMaster
	{
		/// <summary>The mobile login takes the address book's ID and password like the others (no Windows authentication).</summary>
		public string LoginMaxMobileAuth() { return LoginAuth(); }

		/// <summary>The system databases and the address-book databases of the data folder; SQLite files have no server login.</summary>
		public static void GetDBListAuth(string server, ref StringCollection dbIdxList, ref StringCollection dbNameList)
		{
			dbIdxList = new StringCollection();
			dbIdxList.Add(SystemDatabase);
			dbNameList = new StringCollection();
			foreach (string f in Directory.GetFiles(DataFolder, "*.db"))
				if (Path.GetFileNameWithoutExtension(f) != SystemDatabase) dbNameList.Add(Path.GetFileNameWithoutExtension(f));
		}

		/// <summary>Whether the database of the data folder is an address-book database.</summary>
		public static bool IsValrariaDBAuth(string server, string dbName)
		{
			string path = Path.Combine(DataFolder, DbFile(dbName));
			if (!File.Exists(path)) return false;
			using (SqliteConnection con = new SqliteConnection("Data Source=" + path + ";Version=3;Read Only=True;"))
			using (SqliteCommand cmd = new SqliteCommand("SELECT COUNT(*) FROM sqlite_master WHERE type = 'table' AND name = 'MxObjects'", con))
			{
				con.Open();
				return Convert.ToInt32(cmd.ExecuteScalar()) > 0;
			}
		}

		/// <summary>Logs in to the address book kept in the database that the data source names.</summary>
		public string LoginValrariaDSN(string dsn, string userId, string password)
		{
			foreach (AddressBook ab in new GlobalAccess().ReadAddressBookList())
				if (string.Equals(Path.GetFileNameWithoutExtension(ab.Path.Value), dsn, StringComparison.OrdinalIgnoreCase))
					return new AddressBookMaster(ab.Key).Login(userId, password);
			throw new MxNotLoggedInException("No address book is kept in " + dsn + ".");
		}

		/// <summary>Whether the master configuration turns security off (SECURITY_DISABLED = YES).</summary>
		public bool IsSecurityDisabled()
		{
			return string.Equals(new GlobalAccess().GetMaConfigString("", "", "SECURITY_DISABLED"), "YES", StringComparison.OrdinalIgnoreCase);
		}
	}
}

namespace Valraria.Data
{
	public partial class AddressBookMaster
	{
		private static System.Resources.ResourceManager alternateFieldStrings, alternateCommonStrings, alternateExceptionStrings;

		/// <summary>Field labels by "&lt;Type&gt;.&lt;Field&gt;" where the address book has no customised label.</summary>
		public void SetAlternateFieldStringsResourceManager(System.Resources.ResourceManager rm) { alternateFieldStrings = rm; }

		/// <summary>Common strings, such as the month names by their English names.</summary>
		public void SetAlternateCommonStringsResourceManager(System.Resources.ResourceManager rm) { alternateCommonStrings = rm; }

		/// <summary>Error messages by the name of the exception's type.</summary>
		public void SetAlternateExceptionStringsMessagesResourceManager(System.Resources.ResourceManager rm) { alternateExceptionStrings = rm; }

		internal static string AlternateFieldString(string name) { return AlternateString(alternateFieldStrings, name); }
		internal static string AlternateCommonString(string name) { return AlternateString(alternateCommonStrings, name); }
		internal static string AlternateExceptionString(string name) { return AlternateString(alternateExceptionStrings, name); }

		private static string AlternateString(System.Resources.ResourceManager rm, string name)
		{
			if (rm == null) return null;
			try { return rm.GetString(name); }
			catch (System.Resources.MissingManifestResourceException) { return null; }
		}
	}
}
