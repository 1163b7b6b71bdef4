/*
 * Exercises the shop login of AddressBookMaster against a fresh address book that each test opens
 * through OpenShop. Each test first creates a login with EStoreLoginCreate, which hands back the
 * new entry's key and a login string through its ref parameters. It then calls EStoreLogin or
 * EmailForgottenCredentials2 on the same instance and checks either the result or the exception
 * type. The DataFolder field exists only for the life of one test, and the shared xUnit collection
 * keeps these tests from running in parallel with other tests that use the data folder.
 */
using System;
using Valraria.Data;
using Xunit;

namespace Valraria.Tests
{
	/// <summary>The store login: sign-up, login and the forgotten-credentials mail, as its pages call them.</summary>
	[Collection("data folder")]
	public class EStoreTests : IDisposable
	{
		/// <summary>
		/// xUnit builds one class instance per test, so every test gets its own folder, and Dispose
		/// releases it afterwards.
		/// </summary>
		private readonly DataFolder folder = new DataFolder();
		public void Dispose() { folder.Dispose(); }

		private static AddressBookMaster OpenShop()
		{
			// After building the book, OpenShop takes element 0 of the book list, so it returns
			// this book only while it is the first one listed.
			AddressBookMaster.InitializeAddressBook("shop.db", "Shop", "shop", null, AddressBookMaster.MasterUserId, "SECRET", false);
			return new AddressBookMaster(new GlobalAccess().ReadAddressBookList()[0].Key);
		}

		[Fact]
		public void SignedUpShopperLogsInAsTheNewEntry()
		{
			AddressBookMaster shop = OpenShop();
			string createdKey = "", createdLogin = "";
			// The two ref strings start empty and come back holding the new entry's key and a
			// login string.
			shop.EStoreLoginCreate("MA_CUSTOMER", "", "", true, "jane", "pw1", ref createdKey, ref createdLogin);
			Assert.StartsWith("Company-", createdKey);

			string entryKey = "", login = "";
			// The name and password are given in upper case, so the test expects both to match
			// regardless of case, and the key returned must be the one created above.
			shop.EStoreLogin("MA_CUSTOMER", "", "", "JANE", "PW1", ref entryKey, ref login);
			Assert.Equal(createdKey, entryKey);
			// The returned login string must be accepted as a session for entry access on the shop
			// book.
			Assert.NotNull(shop.CreateAbEntryAccess(login));
		}

		[Fact]
		public void WrongPasswordAndTakenNameAreRefused()
		{
			AddressBookMaster shop = OpenShop();
			string key = "", login = "";
			shop.EStoreLoginCreate("MA_CUSTOMER", "", "", false, "jane", "pw1", ref key, ref login);
			// A known name with a wrong password and an unknown name both raise the same exception
			// type, so a caller cannot tell which of the two failed.
			Assert.Throws<MxLoginException>(() => shop.EStoreLogin("MA_CUSTOMER", "", "", "jane", "pw2", ref key, ref login));
			Assert.Throws<MxLoginException>(() => shop.EStoreLogin("MA_CUSTOMER", "", "", "john", "pw1", ref key, ref login));
			// Signing up again with a name that differs only in case is refused as a duplicate,
			// which agrees with the case-blind login in the first test.
			Assert.Throws<MxExternalLoginUniqueIdException>(() => shop.EStoreLoginCreate("MA_CUSTOMER", "", "", true, "Jane", "x", ref key, ref login));
		}

		[Fact]
		public void LoginNeedsTheRequiredCategory()
		{
			AddressBookMaster shop = OpenShop();
			string key = "", login = "";
			// The third argument is a comma-separated category list given to the new entry. Login
			// succeeds when the required category is in that list (Retail) and throws when it is
			// not (Trade).
			shop.EStoreLoginCreate("MA_CUSTOMER", "", "Web,Retail", false, "jane", "pw1", ref key, ref login);
			shop.EStoreLogin("MA_CUSTOMER", "", "Retail", "jane", "pw1", ref key, ref login);
			Assert.Throws<MxExternalLoginCategoryRequirementException>(() => shop.EStoreLogin("MA_CUSTOMER", "", "Trade", "jane", "pw1", ref key, ref login));
		}

		[Fact]
		public void ReminderNeedsEveryFieldAMailServerAndAMatchingEntry()
		{
			AddressBookMaster shop = OpenShop();
			string key = "", login = "";
			shop.EStoreLoginCreate("MA_CUSTOMER", "", "", false, "jane", "pw1", ref key, ref login);
			// With the fifth argument empty, the call is refused for missing fields before any
			// mail configuration is looked at.
			Assert.Throws<MxForgottenCredentialMandatoryFieldsException>(() =>
				shop.EmailForgottenCredentials2("MA_CUSTOMER", "", "", "", "", "jane", "jane@example.com", "store@example.com", "Login", "Text"));
			// Once that field is filled, the missing SMTP_SERVER setting is the next refusal, so
			// the checks run fields first and configuration second.
			Assert.Throws<MxForgottenCredentialMandatoryConfigurationException>(() =>
				shop.EmailForgottenCredentials2("MA_CUSTOMER", "", "", "", "Doe", "jane", "jane@example.com", "store@example.com", "Login", "Text"));
			// Sets SMTP_SERVER to the loopback address. The call then gets past configuration and
			// fails in retrieval, because the values given match no entry created above.
			new GlobalAccess().SetMaConfigString("", "", "SMTP_SERVER", "127.0.0.1");
			Assert.Throws<MxExternalLoginRetrieveException>(() =>
				shop.EmailForgottenCredentials2("MA_CUSTOMER", "", "", "", "Doe", "jane", "jane@example.com", "store@example.com", "Login", "Text"));
		}
	}
}
