using System;
using System.Collections.Generic;
using System.IO;

namespace Valraria.Data
{
	/// <summary>A customer's login to the customer portal, for an address-book entry.</summary>
	[Serializable]
	public partial class ExternalLoginRecord : MxAbObject
	{
		public MxString LoginName = new MxString();
		public MxString PasswordHash = new MxString();
		public MxString AbEntryKey = new MxString();
		public MxString PortalContext = new MxString();
	}

	public partial class AddressBookMaster
	{
		/// <summary>Logs in to the open address book; the Administrator portal (administrator true) admits administrators only.</summary>
		public string Login(string userId, string password, bool administrator)
		{
			if (administrator)
			{
				AbStore store = StoreOf(Current);
				User user = CheckPassword(store, userId, password);
				if (user != null && !user.Rights.Administrator.Value)
					throw new MxAdministratorRoleException("The user is not an administrator of this address book.");
			}
			return Login(userId, password);
		}

		public string LoginAuth(bool administrator) { return LoginAuth(); }

		public string LoginAuthSetup(string userId, string password, bool administrator) { return Login(userId, password, administrator); }

		/// <summary>The customizations of the address book (sets of customised strings).</summary>
		public CustomizationList ReadCustomizationList(string loginString)
		{
			string userKey;
			AbStore store = StoreOfLogin(loginString, out userKey);
			CustomizationList list = new CustomizationList();
			foreach (Customization c in store.ReadAll<Customization>()) list.Add(c);
			return list;
		}

		/// <summary>The customised strings of a customization for a module (its CustomizationType).</summary>
		public CustomizationStringList ReadCustomizationStringList(int customizationId, string moduleName, string loginString)
		{
			string userKey;
			AbStore store = StoreOfLogin(loginString, out userKey);
			CustomizationStringList list = new CustomizationStringList();
			foreach (CustomizationString s in store.ReadAll<CustomizationString>())
				if (s.CustomizationId == customizationId && string.Equals(s.CustomizationType, moduleName, StringComparison.OrdinalIgnoreCase))
					list.Add(s);
			return list;
		}

		/// <summary>Address books are SQLite files.</summary>
		public DatabaseType GetDatabaseType(string loginString)
		{
			string userKey;
			StoreOfLogin(loginString, out userKey);
			return DatabaseType.SQLite;
		}

		/// <summary>The size of the address book's file in megabytes.</summary>
		public int GetDatabaseUsedSize(string loginString)
		{
			string userKey;
			AbStore store = StoreOfLogin(loginString, out userKey);
			return (int)(new FileInfo(store.FilePath).Length / (1024 * 1024));
		}

		// ---- The customer portal's logins: a customer logs in as an address-book entry; the session works as the MASTER user. ----

		private static ExternalLoginRecord FindExternalLogin(AbStore store, string loginName)
		{
			foreach (ExternalLoginRecord r in store.ReadAll<ExternalLoginRecord>())
				if (string.Equals(r.LoginName.Value, (loginName ?? "").Trim(), StringComparison.OrdinalIgnoreCase)) return r;
			return null;
		}

		private string LoginAsPortal(AbStore store)
		{
			User master = FindUser(store, MasterUserId);
			if (master == null) throw new MxLoginException("The address book has no portal user.");
			string loginString = addressBookKey + ":" + Guid.NewGuid().ToString("N");
			store.Execute("INSERT INTO Logins (LoginString, UserKey, Created) VALUES (@p0, @p1, @p2)", loginString, master.Key, DateTime.UtcNow.ToString("o"));
			return loginString;
		}

		/// <summary>Logs a customer in; visitorKey is the key of the customer's address-book entry.</summary>
		public string ExternalLogin(string portalContext, string subContext, string requiredCategory, string loginName, string password, out string visitorKey)
		{
			AbStore store = StoreOf(Current);
			ExternalLoginRecord r = MatchExternalLogin(store, loginName, password);
			if (r == null) throw new MxExternalLoginRetrieveException("Invalid login name or password.");
			visitorKey = r.AbEntryKey.Value;
			return LoginAsPortal(store);
		}

		/// <summary>Windows authentication is not offered to customers either.</summary>
		public string ExternalLoginAuth(string portalContext, string subContext, string requiredCategory, string loginName, string password, out string visitorKey)
		{
			visitorKey = null;
			throw new MxNtAuthenticationException("Enter your login name and password.");
		}

		/// <summary>
		/// Creates a customer's login for the entry with the last name, e-mail address and portal PIN given;
		/// the login name must be new.
		/// </summary>
		public void ExternalLoginCreate(string portalContext, string subContext, string requiredCategory,
			string lastName, string email, string pin, string loginName, string password)
		{
			if (string.IsNullOrEmpty(lastName) || string.IsNullOrEmpty(email) || string.IsNullOrEmpty(loginName) || string.IsNullOrEmpty(password))
				throw new MxExternalLoginCreateException("Last name, e-mail address, login name and password are required.");
			AbStore store = StoreOf(Current);
			AbEntry found = null;
			string emailField = UdfAccess.UdfKeyOf(store, 58850);
			foreach (AbEntry e in AbEntryAccess.AllEntries(store))
				if (string.Equals(EntryLastName(e), lastName.Trim(), StringComparison.OrdinalIgnoreCase)
					&& string.Equals(EntryEmailAddress(store, e, emailField), email.Trim(), StringComparison.OrdinalIgnoreCase)
					&& string.Equals(e.PortalPin.Value, pin ?? "", StringComparison.OrdinalIgnoreCase))
					found = e;
			if (found == null) throw new MxExternalLoginResolveAbEntryException("No address book entry has this last name, e-mail address and PIN.");
			ExternalLoginRecord r = NewExternalLogin(store, loginName, password, portalContext);
			r.AbEntryKey.Value = found.Key;
			store.Save(r);
		}

		private static string EntryLastName(AbEntry e)
		{
			if (e is Individual) return ((Individual)e).LastName.Value;
			if (e is Contact) return ((Contact)e).LastName.Value;
			return "";
		}

		/// <summary>The entry's e-mail address: its own, else the predefined field E-mail Address 1 (emailField) that the entry dialog keeps.</summary>
		private static string EntryEmailAddress(AbStore store, AbEntry e, string emailField)
		{
			if (!e.EmailAddress1.IsEmpty || emailField == null) return e.EmailAddress1.Value;
			UdfValue kept = Udfs.FindValue(store, e.Key, emailField);
			return kept == null ? "" : kept.Value.Value;
		}

		/// <summary>
		/// Mails a customer a new password for the login of the entry with the last name, login name and
		/// e-mail address; the master configuration must name an SMTP server (SMTP_SERVER) and sender (SMTP_FROM).
		/// </summary>
		public void EmailForgottenCredentials(string portalContext, string subContext, string requiredCategory, string addressBookKey,
			string lastName, string loginName, string email)
		{
			EmailForgottenCredentials2(portalContext, subContext, requiredCategory, addressBookKey, lastName, loginName, email,
				new GlobalAccess().GetMaConfigString("", "", "SMTP_FROM"), "Your portal login", "");
		}

		private static AbEntry FindEntry(AbStore store, string key)
		{
			foreach (AbEntry e in AbEntryAccess.AllEntries(store)) if (e.Key == key) return e;
			return null;
		}
	}
}
