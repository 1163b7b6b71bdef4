using System;
using System.Net.Mail;

namespace Valraria.Data
{
	/// <summary>The categories of the entry that a customer's login was created for (comma-separated).</summary>
	public partial class ExternalLoginRecord
	{
		public MxString Categories = new MxString();
	}

	/// <summary>
	/// The store's logins: a shopper logs in (or signs up) with a customer login of the address book,
	/// the same logins as the customer portal's; the session works as the MASTER user.
	/// </summary>
	public partial class AddressBookMaster
	{
		/// <summary>Logs a shopper in; entryKey is the key of the shopper's address-book entry.</summary>
		public void EStoreLogin(string portalContext, string subContext, string requiredCategory, string loginName, string password,
			ref string entryKey, ref string loginString)
		{
			AbStore store = StoreOf(Current);
			ExternalLoginRecord r = MatchExternalLogin(store, loginName, password);
			if (r == null) throw new MxLoginException("Invalid login name or password.");
			if (!string.IsNullOrEmpty(requiredCategory) && Array.IndexOf(r.Categories.Value.Split(','), requiredCategory) < 0)
				throw new MxExternalLoginCategoryRequirementException("The login is not in the category " + requiredCategory + ".");
			entryKey = r.AbEntryKey.Value;
			loginString = LoginAsPortal(store);
		}

		/// <summary>
		/// Signs a new shopper up: a new company or individual entry, and its login with the name and
		/// password given (the name must be new); logs the shopper in.
		/// </summary>
		public void EStoreLoginCreate(string portalContext, string subContext, string categories, bool isCompany,
			string loginName, string password, ref string entryKey, ref string loginString)
		{
			if (string.IsNullOrEmpty(loginName) || string.IsNullOrEmpty(password))
				throw new MxExternalLoginCreateException("Login name and password are required.");
			AbStore store = StoreOf(Current);
			ExternalLoginRecord r = NewExternalLogin(store, loginName, password, portalContext);
			AbEntry entry = isCompany ? (AbEntry)new Company() : new Individual();
			store.Save(entry);
			r.AbEntryKey.Value = entry.Key;
			r.Categories.Value = categories ?? "";
			store.Save(r);
			entryKey = entry.Key;
			loginString = LoginAsPortal(store);
		}

		/// <summary>The customer login with the name and password; null when none matches. Fails when its entry is gone.</summary>
		private static ExternalLoginRecord MatchExternalLogin(AbStore store, string loginName, string password)
		{
			ExternalLoginRecord r = FindExternalLogin(store, loginName);
			if (r == null || r.PasswordHash.Value != Hash(r.Key, (password ?? "").ToUpperInvariant())) return null;
			if (FindEntry(store, r.AbEntryKey.Value) == null)
				throw new MxExternalLoginResolveAbEntryException("The address book entry of this login was not found.");
			return r;
		}

		/// <summary>A new customer login (not yet stored, with no entry); the login name must be new.</summary>
		private static ExternalLoginRecord NewExternalLogin(AbStore store, string loginName, string password, string portalContext)
		{
			if (FindExternalLogin(store, loginName) != null) throw new MxExternalLoginUniqueIdException("This login name is taken.");
			ExternalLoginRecord r = new ExternalLoginRecord();
			r.Key = MxKey.Make(typeof(ExternalLoginRecord), AbStore.NewKey());
			r.LoginName.Value = loginName.Trim();
			r.PasswordHash.Value = Hash(r.Key, password.ToUpperInvariant());
			r.PortalContext.Value = portalContext ?? "";
			return r;
		}

		/// <summary>
		/// Mails a customer a new password for the login of the entry with the last name, login name and
		/// e-mail address, from the sender with the subject and text given; the master configuration
		/// must name an SMTP server (SMTP_SERVER).
		/// </summary>
		public void EmailForgottenCredentials2(string portalContext, string subContext, string requiredCategory, string addressBookKey,
			string lastName, string loginName, string email, string from, string subject, string body)
		{
			if (string.IsNullOrEmpty(lastName) || string.IsNullOrEmpty(loginName) || string.IsNullOrEmpty(email))
				throw new MxForgottenCredentialMandatoryFieldsException("Last name, login name and e-mail address are required.");
			string server = new GlobalAccess().GetMaConfigString("", "", "SMTP_SERVER");
			if (server.Length == 0 || string.IsNullOrEmpty(from))
				throw new MxForgottenCredentialMandatoryConfigurationException("No mail server or sender is set up.");
			AddressBook ab = FindAddressBook(string.IsNullOrEmpty(addressBookKey) ? this.addressBookKey : addressBookKey);
			if (ab == null) throw new MxLoginAddressBookDefinitionException("The address book was not found.");
			AbStore store = StoreOf(ab);
			ExternalLoginRecord r = FindExternalLogin(store, loginName);
			AbEntry entry = r == null ? null : FindEntry(store, r.AbEntryKey.Value);
			if (entry == null || !string.Equals(EntryLastName(entry), lastName.Trim(), StringComparison.OrdinalIgnoreCase)
				|| !string.Equals(entry.EmailAddress1.Value, email.Trim(), StringComparison.OrdinalIgnoreCase))
				throw new MxExternalLoginRetrieveException("No login matches this last name, login name and e-mail address.");
			string newPassword = Guid.NewGuid().ToString("N").Substring(0, 8).ToUpperInvariant();
			using (SmtpClient smtp = new SmtpClient(server))
				smtp.Send(from, email.Trim(), subject, (string.IsNullOrEmpty(body) ? "" : body + "\r\n\r\n") + "Login name: " + r.LoginName.Value + "\r\nNew password: " + newPassword + "\r\n");
			r.PasswordHash.Value = Hash(r.Key, newPassword);
			store.Save(r);
		}
	}
}
