using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.IO;
using System.Text.RegularExpressions;

namespace Valraria.Data
{
	/// <summary>
	/// The database administrator's side: the database files of the data folder, creating, employing
	/// and initialising an address book. The administrator's credentials are the DbAdminUser and
	/// DbAdminPassword app settings.
	/// </summary>
	public partial class AddressBookMaster
	{
		private const string SystemDatabase = "master";

		/// <summary>Whether the login is the database administrator's; the administrator has admin rights.</summary>
		public static bool ValidateCredential(string server, string domain, string login, string password, out bool adminRights)
		{
			string user = ConfigurationManager.AppSettings["DbAdminUser"];
			string pw = ConfigurationManager.AppSettings["DbAdminPassword"];
			adminRights = false;
			if (string.IsNullOrEmpty(user) || string.IsNullOrEmpty(pw)) return false;
			bool ok = string.Equals(login, user, StringComparison.OrdinalIgnoreCase) && password == pw;
			adminRights = ok;
			return ok;
		}

		private static void CheckAdmin(string login, string password)
		{
			bool admin;
			if (!ValidateCredential(null, null, login, password, out admin) || !admin)
				throw new MxCheckLoginDbException("Login failed for the database administrator.");
		}

		/// <summary>The system databases (index list) and the databases of the data folder (name list).</summary>
		public static void GetDBList(string server, string login, string password, ref StringCollection dbIdxList, ref StringCollection dbNameList)
		{
			CheckAdmin(login, password);
			dbIdxList = new StringCollection();
			dbIdxList.Add(SystemDatabase);
			dbNameList = new StringCollection();
			foreach (string f in Directory.GetFiles(DataFolder, "*.db"))
			{
				string name = Path.GetFileNameWithoutExtension(f);
				if (name != SystemDatabase) dbNameList.Add(name);
			}
		}

		public static string[] GetSupportedDBCollations()
		{
			return new string[] { "NOCASE", "BINARY", "RTRIM" };
		}

		private static string DbFile(string dbName)
		{
			if (string.IsNullOrEmpty(dbName) || !Regex.IsMatch(dbName, @"^[A-Za-z0-9_\-]+$") || dbName == SystemDatabase)
				throw new MxCreateDbException("Invalid database name.");
			return dbName + ".db";
		}

		/// <summary>Creates a new, empty address-book database (replacing one of that name); returns its location.</summary>
		public static string CreateAddressBookDB(string abName, string dbName, string server, string collation, string login, string password)
		{
			CheckAdmin(login, password);
			string file = DbFile(dbName);
			string path = Path.Combine(DataFolder, file);
			try { if (File.Exists(path)) File.Delete(path); }
			catch (IOException) { throw new MxRemoveDbException("Cannot remove the database " + dbName + "."); }
			try { new AbStore(path); }
			catch (Exception) { throw new MxCreateDbException("Cannot create the database " + dbName + "."); }
			return file;
		}

		public static string CreateAddressBookDBAuth(string abName, string dbName, string server, string collation)
		{
			throw new MxCheckLoginDbException("Windows authentication is not offered.");
		}

		/// <summary>Takes an existing address-book database into use; returns its location.</summary>
		public static string EmployAddressBookDB(string abName, string dbName, string server, string login, string password)
		{
			CheckAdmin(login, password);
			string file = DbFile(dbName);
			if (!File.Exists(Path.Combine(DataFolder, file))) throw new MxEmployDbException("No database " + dbName + ".");
			try { new AbStore(Path.Combine(DataFolder, file)); }
			catch (Exception) { throw new MxCheckLoginDbException("Not an address-book database."); }
			return file;
		}

		public static string EmployAddressBookDBAuth(string abName, string dbName, string server)
		{
			throw new MxCheckLoginDbException("Windows authentication is not offered.");
		}

		/// <summary>
		/// Lists the address book in master.db and gives it the predefined fields it lacks. A database with no users gets its MASTER user, whose
		/// password is the one given with the MASTER login; in one that has users, the login given must
		/// be an administrator's.
		/// </summary>
		public static void InitializeAddressBook(string location, string abName, string dbName, string server, string login, string password, bool doesCreateAB)
		{
			if (string.IsNullOrEmpty(abName)) throw new MxException("Enter the address book's name.");
			AbStore store = new AbStore(Path.Combine(DataFolder, location));
			if (store.ReadAll<User>().Count == 0)
			{
				if (!string.Equals(login, MasterUserId, StringComparison.OrdinalIgnoreCase))
					throw new MxLoginWithoutAdminException("Log on as " + MasterUserId + " to give the new address book its password.");
				User master = new User();
				master.UserId.Value = MasterUserId;
				master.Details.LastName.Value = MasterUserId;
				master.DisplayName = MasterUserId;
				GrantAllRights(master.Rights);
				store.Save(master);
				SetPassword(store, master.Key, password, false);
				// the groups that the portals ask for by internal ID (".<ID>.00"): the customer and partner portals' administration and configuration
				foreach (string[] g in new string[][] { new[] { "C_ADM", "Customer portal administration" }, new[] { "C_CFG", "Customer portal configuration" },
					new[] { "P_ADM", "Partner portal administration" }, new[] { "P_CFG", "Partner portal configuration" } })
				{
					Group group = new Group();
					group.Id.Value = g[0];
					group.InternalGroupId.Value = "." + g[0] + ".00";
					group.Name.Value = g[1];
					store.Save(group);
					store.Save(new GroupMember(group.Key, master.Key));
				}
			}
			else
			{
				User user = CheckPassword(store, login, password);
				if (user == null) throw new MxCheckLoginDbException("Invalid User ID or password.");
				if (!user.Rights.Administrator.Value) throw new MxLoginWithoutAdminException(login + " is no administrator.");
			}
			SystemFields.Ensure(store);
			AbStore masterStore = MasterStore;
			AddressBook ab = null;
			foreach (AddressBook a in masterStore.ReadAll<AddressBook>())
				if (string.Equals(a.Path.Value, location, StringComparison.OrdinalIgnoreCase)) ab = a;
			if (ab == null) ab = new AddressBook();
			ab.Name.Value = abName;
			ab.Path.Value = location;
			ab.Server.Value = server ?? "";
			ab.Type.Value = "SQLITE";
			ab.WindowsAuthentication.Value = false;
			masterStore.Save(ab);
		}

		public static void InitializeAddressBookAuth(string location, string abName, string dbName, string server, string login, string password, bool doesCreateAB)
		{
			throw new MxCheckLoginDbException("Windows authentication is not offered.");
		}

		/// <summary>Sets every right of the section.</summary>
		internal static void GrantAllRights(object rights)
		{
			foreach (System.Reflection.FieldInfo f in rights.GetType().GetFields())
			{
				MxBoolean b = f.GetValue(rights) as MxBoolean;
				if (b != null) b.Value = true;
			}
		}

		internal static List<ConfigSetting> ReadMasterSettings(string keyCode)
		{
			List<ConfigSetting> list = new List<ConfigSetting>();
			foreach (ConfigSetting s in MasterStore.ReadAll<ConfigSetting>())
				if (string.Equals(s.KeyCode.Value, keyCode, StringComparison.OrdinalIgnoreCase)) list.Add(s);
			return list;
		}

		/// <summary>How many users of the login's address book hold a licence of the type.</summary>
		public static int CountUsersWithLicense(string loginString, string licenseType)
		{
			string userKey;
			AbStore store = StoreOfLogin(loginString, out userKey);
			return Convert.ToInt32(store.Scalar("SELECT COUNT(*) FROM UserLicenses WHERE LicenseType = @p0", licenseType));
		}
	}
}
