using System;
using System.Collections;
using System.Collections.Specialized;
using System.Configuration;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Valraria.Data
{
	/// <summary>
	/// Opens an address book and logs users in and out of it; creates the *Access objects for a login.
	/// Each address book is a SQLite file in the data folder; master.db lists them.
	/// A login string is the address book's key, a colon and a token of the Logins table.
	/// </summary>
	[Serializable]
	public partial class AddressBookMaster
	{
		public const string MasterUserId = "MASTER";
		private string addressBookKey;

		/// <summary>The data folder: the VALRARIA_DATA variable, else the DataFolder app setting, else App_Data.</summary>
		public static string DataFolder
		{
			get
			{
				string folder = Environment.GetEnvironmentVariable("VALRARIA_DATA");
				if (string.IsNullOrEmpty(folder)) folder = ConfigurationManager.AppSettings["DataFolder"];
				if (string.IsNullOrEmpty(folder)) folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App_Data");
				Directory.CreateDirectory(folder);
				return folder;
			}
		}

		internal static AbStore MasterStore { get { return new AbStore(Path.Combine(DataFolder, "master.db")); } }

		public AddressBookMaster() { }

		public AddressBookMaster(string addressBookKey)
		{
			if (FindAddressBook(addressBookKey) == null)
				throw new MxCompatibleDbVersionException("The address book was not found.", "SQLONLY");
			this.addressBookKey = addressBookKey;
		}

		internal static AddressBook FindAddressBook(string key)
		{
			if (string.IsNullOrEmpty(key)) return null;
			return MasterStore.Read<AddressBook>(key);
		}

		internal static AbStore StoreOf(AddressBook ab)
		{
			return new AbStore(Path.Combine(DataFolder, ab.Path.Value));
		}

		/// <summary>The store of the address book that a login string names; fails unless the login is live.</summary>
		internal static AbStore StoreOfLogin(string loginString, out string userKey)
		{
			int colon = loginString == null ? -1 : loginString.IndexOf(':');
			AddressBook ab = colon > 0 ? FindAddressBook(loginString.Substring(0, colon)) : null;
			if (ab == null) throw new MxNotLoggedInException("Not logged in.");
			AbStore store = StoreOf(ab);
			userKey = store.Scalar("SELECT UserKey FROM Logins WHERE LoginString = @p0", loginString) as string;
			if (userKey == null) throw new MxNotLoggedInException("Not logged in.");
			return store;
		}

		private AddressBook Current
		{
			get
			{
				AddressBook ab = FindAddressBook(addressBookKey);
				if (ab == null) throw new MxException("No address book is open.");
				return ab;
			}
		}

		public string GetCurrentAddressBookName() { return Current.Name.Value; }
		public string GetCurrentSqlDatabaseName() { return Current.Path.Value.Replace(".db", ""); }
		public bool GetCurrentRequiresAuthentication() { return Current.WindowsAuthentication.Value; }

		internal static string Hash(string userKey, string password)
		{
			using (SHA256 sha = SHA256.Create())
				return Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(userKey + "|" + (password ?? "").ToUpperInvariant())));
		}

		internal static void SetPassword(AbStore store, string userKey, string password, bool mustChange)
		{
			store.Execute("INSERT OR REPLACE INTO Passwords (UserKey, Hash, MustChange) VALUES (@p0, @p1, @p2)", userKey, Hash(userKey, password), mustChange ? 1 : 0);
		}

		internal static User FindUser(AbStore store, string userId)
		{
			foreach (User u in store.ReadAll<User>())
				if (string.Equals(u.UserId.Value, userId, StringComparison.OrdinalIgnoreCase)) return u;
			return null;
		}

		/// <summary>Checks the user's password; passwords do not depend on case.</summary>
		internal static User CheckPassword(AbStore store, string userId, string password)
		{
			User user = FindUser(store, (userId ?? "").Trim());
			if (user == null) return null;
			string hash = store.Scalar("SELECT Hash FROM Passwords WHERE UserKey = @p0", user.Key) as string;
			return hash == Hash(user.Key, password) ? user : null;
		}

		/// <summary>Logs the user into the open address book and returns the login string.</summary>
		public string Login(string userId, string password)
		{
			AbStore store = StoreOf(Current);
			User user = CheckPassword(store, userId, password);
			if (user == null) throw new MxLoginException("Invalid User ID or password.");
			if (!user.Rights.AllowValrariaLogin.IsNull && !user.Rights.AllowValrariaLogin.Value)
				throw new MxLoginDisabledException("The login of this user is disabled.");
			object mustChange = store.Scalar("SELECT MustChange FROM Passwords WHERE UserKey = @p0", user.Key);
			if (Convert.ToInt32(mustChange) == 1)
				throw new MxDbPasswordPolicyException("The password has expired.", addressBookKey + ":" + user.Key);
			SystemFields.Ensure(store);
			string loginString = addressBookKey + ":" + Guid.NewGuid().ToString("N");
			store.Execute("INSERT INTO Logins (LoginString, UserKey, Created) VALUES (@p0, @p1, @p2)", loginString, user.Key, DateTime.UtcNow.ToString("o"));
			return loginString;
		}

		public string LoginWireless(string userId, string password) { return Login(userId, password); }

		/// <summary>Windows authentication is not offered: the address book asks for a user ID and password.</summary>
		public string LoginAuth()
		{
			throw new MxNtAuthenticationException("Enter your User ID and password for this address book.");
		}

		public string LoginAuthSetup(string userId, string password) { return Login(userId, password); }

		public void Logout(string loginString)
		{
			string userKey;
			AbStore store = StoreOfLogin(loginString, out userKey);
			store.Execute("DELETE FROM Logins WHERE LoginString = @p0", loginString);
		}

		/// <summary>Sets the new password of a user whose password had to be changed; the token names the user.</summary>
		public void CompleteForcedPasswordChange(string token, string newPassword)
		{
			int colon = token == null ? -1 : token.IndexOf(':');
			AddressBook ab = colon > 0 ? FindAddressBook(token.Substring(0, colon)) : null;
			if (ab == null) throw new MxValidPasswordPolicyTokenException("The password change has expired. Log in again.");
			AbStore store = StoreOf(ab);
			string userKey = token.Substring(colon + 1);
			if (store.Scalar("SELECT MustChange FROM Passwords WHERE UserKey = @p0", userKey) == null)
				throw new MxValidPasswordPolicyTokenException("The password change has expired. Log in again.");
			SetPassword(store, userKey, newPassword, false);
			addressBookKey = ab.Key;
		}

		/// <summary>A digest of the login's password entry, for handing on to the calendar's sharing pages.</summary>
		public string AnalyzeString(string loginString)
		{
			string userKey;
			AbStore store = StoreOfLogin(loginString, out userKey);
			return store.Scalar("SELECT Hash FROM Passwords WHERE UserKey = @p0", userKey) as string;
		}
	}
}
