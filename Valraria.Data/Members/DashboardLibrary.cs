/*
 * Connects the dashboard component's interfaces to the address-book store. MaConfigClass and
 * MaHostClass find an address book by its database name, check credentials and issue login
 * strings. CreateObject later turns a login string back into its store and wraps that store in a
 * Library, Config, Users or GroupMembers object. The cursor-style classes keep a current item:
 * callers set key fields, call Select, read the properties, and call GetNext while it returns
 * true.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Valraria.Data;

namespace Valraria.Data
{
	/// <summary>An item of the address book's library: a dashboard, metric or indicator template and its data.</summary>
	[Serializable]
	public class LibraryItem : MxAbObject
	{
		public MxInteger ItemType = new MxInteger();
		public MxString Name = new MxString();
		public MxString OwnerId = new MxString();
		public MxInteger Private = new MxInteger();
		public MxString Extension = new MxString();
		public MxInteger Status = new MxInteger();
		public MxInteger Size = new MxInteger();
		public MxString Data = new MxString();
		public MxString Description = new MxString();
	}

	public partial class ConfigSettingAccess
	{
		/// <summary>The setting of an application, task (user id or ""), key and sub-key; null when unset.</summary>
		public ConfigSetting GetConfigSetting(string applicationCode, string taskCode, string keyCode, string subKeyCode)
		{
			// The store filters on application, task and key. The sub-key is compared afterwards,
			// with a null sub-key reading as "", and the first match wins. A null subKeyCode never
			// matches.
			foreach (ConfigSetting s in ReadList(MxSearchString.MakeAND(MxSearchString.MakeEQ("ApplicationCode", applicationCode),
				MxSearchString.MakeEQ("TaskCode", taskCode), MxSearchString.MakeEQ("KeyCode", keyCode))))
				if ((s.SubKeyCode.IsNull ? "" : s.SubKeyCode.Value) == subKeyCode) return s;
			return null;
		}
	}

	public partial class AddressBookMaster
	{
		/// <summary>The address book whose database is named sDB (its file name without ".db").</summary>
		internal static AddressBook FindAddressBookByDatabase(string database)
		{
			// Every ".db" in the path is removed and the comparison ignores case, so a path of
			// "Sales.db" matches "sales". The first match in ReadAll order is returned.
			foreach (AddressBook ab in MasterStore.ReadAll<AddressBook>())
				if (string.Equals(ab.Path.Value.Replace(".db", ""), database, StringComparison.OrdinalIgnoreCase)) return ab;
			return null;
		}

		/// <summary>
		/// The user whose password, or whose password digest as AnalyzeString gives it, is the credential;
		/// null when neither matches.
		/// </summary>
		internal static User CheckCredential(AbStore store, string userId, string credential)
		{
			// The plain password check comes first; the stored digest is tried only when it fails.
			User user = CheckPassword(store, userId, credential);
			if (user != null) return user;
			// The user id is trimmed for this lookup, and a null id becomes "".
			user = FindUser(store, (userId ?? "").Trim());
			// An empty credential never matches a digest.
			if (user == null || string.IsNullOrEmpty(credential)) return null;
			// A stored hash that is not a string, or a user with no Passwords row, compares
			// unequal, so the result is null.
			return credential == store.Scalar("SELECT Hash FROM Passwords WHERE UserKey = @p0", user.Key) as string ? user : null;
		}
	}
}

namespace MaConfigLib
{
	/// <summary>The program's configuration of address-book databases (server, authentication), read from master.db.</summary>
	public interface MaConfig
	{
		void Reset();
		bool GetConfigString(string dsn, string database, string option, out string value);
	}

	public class MaConfigClass : MaConfig
	{
		public void Reset() { }

		public bool GetConfigString(string dsn, string database, string option, out string value)
		{
			// The value stays null whenever the method returns false.
			value = null;
			AddressBook ab = AddressBookMaster.FindAddressBookByDatabase(database);
			if (ab == null) return false;
			// Option names ignore case. Only these two options are known; any other gives false.
			// The dsn argument is not used.
			switch (option.ToUpperInvariant())
			{
				case "DB_SERVER":
					// An unset server still counts as found and gives "".
					value = ab.Server.IsNull ? "" : ab.Server.Value;
					return true;
				case "USE_NT_AUTHENTICATION":
					// An unset setting reads as "no".
					value = !ab.WindowsAuthentication.IsNull && ab.WindowsAuthentication.Value ? "yes" : "no";
					return true;
			}
			return false;
		}
	}
}

namespace MaAccessLib
{
	/// <summary>The data engine's host: checks a login to an address-book database and creates its record objects.</summary>
	public partial interface MaHost
	{
		bool CheckForLoginAccess(uint flags, string server, string userId, string password, string database, out uint status, out object passwordOrFederatedId, out object message, ref object dsn);
		void Init(string application, string dsn, int mode, string user, string password);
		bool DBLoginCheck(string dsn, string userId, string password, out object loginInfo);
		object CreateObject(string name, string loginInfo);
		int ExecuteSQL(string sql, string loginInfo);
	}

	public partial class MaHostClass : MaHost
	{
		/// <summary>
		/// Set in status for a user whose Valraria login is switched off.
		/// </summary>
		private const uint UserDisabled = 0x0200;
		private string addressBookKey;

		public bool CheckForLoginAccess(uint flags, string server, string userId, string password, string database, out uint status, out object passwordOrFederatedId, out object message, ref object dsn)
		{
			status = 0;
			// The password is handed back unchanged.
			passwordOrFederatedId = password;
			message = null;
			AddressBook ab = AddressBookMaster.FindAddressBookByDatabase(database);
			if (ab == null) { message = "The address book was not found."; return false; }
			User user = AddressBookMaster.CheckCredential(AddressBookMaster.StoreOf(ab), userId, password);
			if (user == null) { message = "Invalid User ID or password."; return false; }
			// An unset right counts as allowed. An explicit false sets the bit but the method
			// still returns true, so the caller must test status.
			if (!user.Rights.AllowValrariaLogin.IsNull && !user.Rights.AllowValrariaLogin.Value) status |= UserDisabled;
			// The address-book key goes back in dsn only on success. Init takes it as dsn, and
			// DBLoginCheck needs it, so the order is CheckForLoginAccess, Init, then DBLoginCheck.
			dsn = ab.Key;
			return true;
		}

		public void Init(string application, string dsn, int mode, string user, string password)
		{
			// Only dsn is kept; the other arguments are not used.
			addressBookKey = dsn;
		}

		/// <summary>Logs the user into the address book given to Init; the login string is the login info.</summary>
		public bool DBLoginCheck(string dsn, string userId, string password, out object loginInfo)
		{
			loginInfo = null;
			// The dsn argument is ignored. The address book comes from Init, so Init must have
			// been called first.
			AddressBook ab = AddressBookMaster.FindAddressBook(addressBookKey);
			if (ab == null) return false;
			AbStore store = AddressBookMaster.StoreOf(ab);
			User user = AddressBookMaster.CheckCredential(store, userId, password);
			if (user == null) return false;
			// The login string is the address-book key, a colon and the 32 hex digits of a new
			// GUID. Each successful call adds a new Logins row stamped with the UTC time in
			// round-trip format.
			string loginString = ab.Key + ":" + Guid.NewGuid().ToString("N");
			store.Execute("INSERT INTO Logins (LoginString, UserKey, Created) VALUES (@p0, @p1, @p2)", loginString, user.Key, DateTime.UtcNow.ToString("o"));
			loginInfo = loginString;
			return true;
		}

		public object CreateObject(string name, string loginInfo)
		{
			string userKey;
			// The store comes from the login string; the user key is not used.
			AbStore store = AddressBookMaster.StoreOfLogin(loginInfo, out userKey);
			// Names are matched case-sensitively, and an unknown name gives null.
			switch (name)
			{
				case "Library": return new LibraryClass(store);
				case "Config": return new ConfigClass(store);
				case "Users": return new UsersClass(store);
				case "GroupMembers": return new GroupMembersClass(store);
			}
			return null;
		}

		/// <summary>Runs a metric's SQL statement on the address book and gives its count.</summary>
		public int ExecuteSQL(string sql, string loginInfo)
		{
			string userKey;
			object result = AddressBookMaster.StoreOfLogin(loginInfo, out userKey).Scalar(sql);
			// A null result gives 0. Any other result is converted with the invariant culture, so
			// a long 42 gives 42, and text that is not a number makes Convert throw.
			return result == null ? 0 : Convert.ToInt32(result, CultureInfo.InvariantCulture);
		}
	}

	/// <summary>
	/// The library of the address book, read like a cursor: set the key fields, Select (0 all of the item
	/// type, of the extension when one is set, 1 the one item of that id or name), then GetNext.
	/// </summary>
	public interface Library
	{
		int Item_Type { get; set; }
		string Item_Id { get; set; }
		string Name { get; set; }
		string Owner_Id { get; set; }
		int Private { get; set; }
		string Extension { get; set; }
		int Status { get; set; }
		int Size { get; set; }
		object Data { get; set; }
		void Clear();
		bool Select(int mode);
		bool GetNext();
		void EndSelect();
		bool Insert();
		bool Update();
		void Delete();
		void GetDescription(int kind, out object description);
	}

	public class LibraryClass : Library
	{
		private readonly AbStore store;
		/// <summary>
		/// Holds both the search keys that the caller sets and, after Select or GetNext, the
		/// current row.
		/// </summary>
		private LibraryItem item = new LibraryItem();
		private List<LibraryItem> rows;
		private int row;

		public LibraryClass(AbStore store) { this.store = store; }

		/// <summary>
		/// The getters turn a null field into 0 or "".
		/// </summary>
		public int Item_Type { get { return item.ItemType.IsNull ? 0 : item.ItemType.Value; } set { item.ItemType.Value = value; } }
		public string Item_Id { get { return item.Key; } set { item.Key = value; } }
		public string Name { get { return Text(item.Name); } set { item.Name.Value = value; } }
		public string Owner_Id { get { return Text(item.OwnerId); } set { item.OwnerId.Value = value; } }
		public int Private { get { return item.Private.IsNull ? 0 : item.Private.Value; } set { item.Private.Value = value; } }
		public string Extension { get { return Text(item.Extension); } set { item.Extension.Value = value; } }
		public int Status { get { return item.Status.IsNull ? 0 : item.Status.Value; } set { item.Status.Value = value; } }
		public int Size { get { return item.Size.IsNull ? 0 : item.Size.Value; } set { item.Size.Value = value; } }

		public object Data
		{
			// The bytes are kept as base64 text, so empty data reads as an empty array. The setter
			// accepts only a byte array.
			get { return Convert.FromBase64String(Text(item.Data)); }
			set { item.Data.Value = Convert.ToBase64String((byte[])value); }
		}

		private static string Text(MxString s) { return s.IsNull ? "" : s.Value; }

		/// <summary>
		/// Resets the keys and drops any selection.
		/// </summary>
		public void Clear() { item = new LibraryItem(); rows = null; }

		public bool Select(int mode)
		{
			// The keys are copied first, because GetNext replaces item with the first row.
			int type = Item_Type;
			string id = item.Key, name = Text(item.Name);
			rows = new List<LibraryItem>();
			foreach (LibraryItem i in store.ReadAll<LibraryItem>())
			{
				// The type must match exactly; a row whose type is null reads as 0. The extension
				// is compared only when one has been set.
				if (i.ItemType.Value != type || !item.Extension.IsNull && Text(i.Extension) != item.Extension.Value) continue;
				// In mode 1 an id, when given, wins over the name. Any mode other than 1 acts as
				// 0.
				if (mode == 1 && !(string.IsNullOrEmpty(id) ? Text(i.Name) == name : i.Key == id)) continue;
				rows.Add(i);
			}
			// Starting at -1 makes the first GetNext load row 0, so Select returns whether
			// anything matched and leaves the first match current.
			row = -1;
			return GetNext();
		}

		public bool GetNext()
		{
			// Past the end it returns false and item stays on the last row.
			if (rows == null || ++row >= rows.Count) return false;
			item = rows[row];
			return true;
		}

		/// <summary>
		/// The current item is kept, so its properties stay readable.
		/// </summary>
		public void EndSelect() { rows = null; }

		public bool Insert()
		{
			// The key is cleared so that Save stores a new record; the method always returns true.
			item.Key = null;
			store.Save(item);
			return true;
		}

		public bool Update()
		{
			// Saves only when the item has a key that the store can read back; otherwise it
			// returns false and nothing is written.
			if (string.IsNullOrEmpty(item.Key) || !store.Read(typeof(LibraryItem), item.Key)) return false;
			store.Save(item);
			return true;
		}

		public void Delete() { store.Delete(typeof(LibraryItem), item.Key); }

		/// <summary>
		/// The kind argument is not used.
		/// </summary>
		public void GetDescription(int kind, out object description) { description = Text(item.Description); }
	}

	/// <summary>Values of the configuration by set, user, option and value key.</summary>
	public interface Config
	{
		void GetConfigValueStr(string optionSet, string userId, string option, string valueKey, out string value);
		void SetConfigValueStr(string optionSet, string userId, string option, string valueKey, string value);
	}

	public class ConfigClass : Config
	{
		private readonly AbStore store;
		public ConfigClass(AbStore store) { this.store = store; }

		private ConfigSetting Find(string optionSet, string userId, string option, string valueKey)
		{
			// A linear scan; the first exact, case-sensitive match on all four codes wins, and a
			// null argument never matches.
			foreach (ConfigSetting s in store.ReadAll<ConfigSetting>())
				if (s.ApplicationCode.Value == optionSet && s.TaskCode.Value == userId && s.KeyCode.Value == option && s.SubKeyCode.Value == valueKey) return s;
			return null;
		}

		public void GetConfigValueStr(string optionSet, string userId, string option, string valueKey, out string value)
		{
			ConfigSetting s = Find(optionSet, userId, option, valueKey);
			// An unset setting, or one with no string value, gives null.
			value = s == null || s.StringValue.IsNull ? null : s.StringValue.Value;
		}

		public void SetConfigValueStr(string optionSet, string userId, string option, string valueKey, string value)
		{
			ConfigSetting s = Find(optionSet, userId, option, valueKey);
			// Only a new setting gets a creation date. Both stamps use local time to the second.
			if (s == null)
			{
				s = new ConfigSetting();
				s.ApplicationCode.Value = optionSet;
				s.TaskCode.Value = userId;
				s.KeyCode.Value = option;
				s.SubKeyCode.Value = valueKey;
				s.CreationDate.Value = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
			}
			s.StringValue.Value = value;
			s.LastModifyDate.Value = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
			// Saves either the new setting or the changed existing one.
			store.Save(s);
		}
	}

	/// <summary>The users of the address book, selected by user id; Rights_Dashboard holds the dashboard rights as bits.</summary>
	public interface Users
	{
		string User_Id { get; set; }
		int Rights_Dashboard { get; }
		void Clear();
		bool Select(int mode);
	}

	public class UsersClass : Users
	{
		private readonly AbStore store;
		private User user;
		public UsersClass(AbStore store) { this.store = store; }

		public string User_Id { get; set; }

		/// <summary>1 read, 2 insert, 4 modify, 8 delete.</summary>
		public int Rights_Dashboard
		{
			get
			{
				// Valid only after Select has returned true. With read and modify rights the
				// result is 1 | 4 = 5, and an unset right counts as false.
				User.RightsClass r = user.Rights;
				return (r.DashboardRead.Value ? 1 : 0) | (r.DashboardInsert.Value ? 2 : 0) | (r.DashboardModify.Value ? 4 : 0) | (r.DashboardDelete.Value ? 8 : 0);
			}
		}

		public void Clear() { User_Id = null; user = null; }

		public bool Select(int mode)
		{
			// The mode is not used.
			user = AddressBookMaster.FindUser(store, User_Id);
			return user != null;
		}
	}

	/// <summary>The groups that a user belongs to, read like a cursor.</summary>
	public interface GroupMembers
	{
		string User_Id { get; set; }
		string Original_Group_Id { get; }
		void Clear();
		bool Select(int mode);
		bool GetNext();
		void EndSelect();
	}

	public class GroupMembersClass : GroupMembers
	{
		private readonly AbStore store;
		private List<string> groups;
		private int row;
		public GroupMembersClass(AbStore store) { this.store = store; }

		public string User_Id { get; set; }
		/// <summary>
		/// Valid only while Select or GetNext has just returned true.
		/// </summary>
		public string Original_Group_Id { get { return groups[row]; } }

		public void Clear() { User_Id = null; groups = null; }

		public bool Select(int mode)
		{
			// The list is rebuilt on each Select; an unknown user gives an empty list, so Select
			// returns false.
			groups = new List<string>();
			User user = AddressBookMaster.FindUser(store, User_Id);
			if (user != null)
				foreach (GroupMember m in store.ReadAll<GroupMember>())
					if (m.UserKey.Value == user.Key)
					{
						Group g = store.Read<Group>(m.GroupKey.Value);
						// Uses the group's InternalGroupId when it is set, otherwise its key.
						// Memberships whose group cannot be read are skipped, and duplicate
						// memberships give duplicate entries.
						if (g != null) groups.Add(g.InternalGroupId.IsNull ? g.Key : g.InternalGroupId.Value);
					}
			row = -1;
			return GetNext();
		}

		/// <summary>
		/// Moves only the position; Original_Group_Id reads the entry at that position.
		/// </summary>
		public bool GetNext() { return groups != null && ++row < groups.Count; }

		/// <summary>
		/// After this, GetNext returns false until Select runs again.
		/// </summary>
		public void EndSelect() { groups = null; }
	}
}
