/*
 * Checks logging in, logging out, settings and address book setup, each test on a fresh data
 * folder that Dispose removes afterwards. CreateAddressBook initializes a book with the master
 * user and finds its key by name in the global address book list.
 */
using System;
using Valraria.Data;
using Xunit;

namespace Valraria.Tests
{
	[Collection("data folder")]
	public class LoginTests : IDisposable
	{
		private readonly DataFolder folder = new DataFolder();
		public void Dispose() { folder.Dispose(); }

		private static string CreateAddressBook(string name, string file, string masterPassword)
		{
			AddressBookMaster.InitializeAddressBook(file, name, file, null, AddressBookMaster.MasterUserId, masterPassword, false);
			// The book's key is looked up by name, and a name that is not listed throws, so the
			// test fails at setup.
			foreach (AddressBook ab in new GlobalAccess().ReadAddressBookList())
				if (ab.Name.Value == name) return ab.Key;
			throw new Exception("not listed");
		}

		[Fact]
		public void MasterLogsIntoANewAddressBook()
		{
			string key = CreateAddressBook("Sales", "sales.db", "SECRET");
			AddressBookMaster master = new AddressBookMaster(key);
			// Id and password are given in lower case, while the book was created with "SECRET",
			// so both must be matched regardless of case.
			string login = master.Login("master", "secret");

			User user = master.CreateUserAccess(login).ReadLoggedInUser();
			Assert.Equal("MASTER", user.UserId.Value);
			Assert.True(user.Rights.Administrator.Value);
			Assert.Equal("Sales", master.GetCurrentAddressBookName());
		}

		[Fact]
		public void WrongPasswordIsRefused()
		{
			string key = CreateAddressBook("Sales", "sales.db", "SECRET");
			Assert.Throws<MxLoginException>(() => new AddressBookMaster(key).Login("MASTER", "WRONG"));
			// An unknown user with the right password is refused with the same exception as a
			// wrong password.
			Assert.Throws<MxLoginException>(() => new AddressBookMaster(key).Login("NOBODY", "SECRET"));
		}

		[Fact]
		public void LoginStringStopsAtLogout()
		{
			string key = CreateAddressBook("Sales", "sales.db", "SECRET");
			AddressBookMaster master = new AddressBookMaster(key);
			string login = master.Login("MASTER", "SECRET");
			master.Logout(login);
			Assert.Throws<MxNotLoggedInException>(() => master.CreateUserAccess(login));
			// A made-up login string is refused the same way as one that was logged out.
			Assert.Throws<MxNotLoggedInException>(() => master.CreateUserAccess("nobody:" + Guid.NewGuid()));
		}

		[Fact]
		public void SettingsAreStoredPerAddressBookAndFoundBySearch()
		{
			string key = CreateAddressBook("Sales", "sales.db", "SECRET");
			AddressBookMaster master = new AddressBookMaster(key);
			ConfigSettingAccess access = master.CreateConfigSettingAccess(master.Login("MASTER", "SECRET"));
			ConfigSetting setting = new ConfigSetting();
			setting.ApplicationCode.Value = "MA_EMPLOYEE";
			setting.TaskCode.Value = "";
			setting.KeyCode.Value = "SmtpServer";
			setting.StringValue.Value = "mail.example";
			access.Save(setting);

			// The OR matches only SmtpServer among the stored settings, so exactly one comes back,
			// with its CreationDate filled in.
			ConfigSettingList found = access.ReadList(MxSearchString.MakeAND(MxSearchString.MakeEQ("ApplicationCode", "MA_EMPLOYEE"),
				MxSearchString.MakeOR(MxSearchString.MakeEQ("KeyCode", "ImapServer"), MxSearchString.MakeEQ("KeyCode", "SmtpServer"))));
			Assert.Single(found);
			Assert.Equal("mail.example", found[0].StringValue.Value);
			Assert.False(found[0].CreationDate.IsNull);
		}

		[Fact]
		public void UnknownAddressBookIsReportedAsNotFound()
		{
			MxCompatibleDbVersionException ex = Assert.Throws<MxCompatibleDbVersionException>(() => new AddressBookMaster("NOSUCHBOOK"));
			Assert.Equal("SQLONLY", ex.ErrorDetail);
		}

		[Fact]
		public void EmployingABookWithUsersNeedsAnAdministratorLogin()
		{
			CreateAddressBook("Sales", "sales.db", "SECRET");
			// Reinitializing the existing file with true as the last argument is refused with a
			// wrong MASTER password. With the right password it succeeds, and the list still holds
			// one book, not two.
			Assert.Throws<MxCheckLoginDbException>(() => AddressBookMaster.InitializeAddressBook("sales.db", "Again", "sales", null, "MASTER", "WRONG", true));
			AddressBookMaster.InitializeAddressBook("sales.db", "Renamed", "sales", null, "MASTER", "SECRET", true);
			Assert.Single(new GlobalAccess().ReadAddressBookList());
		}
	}
}
