/*
 * Walks through the address-book manager's create job against an empty DataFolder. The server
 * credential is checked, the database is created, and it is then initialised with the book's
 * MASTER login. After that the book is listed and MASTER can log in. Bad credentials or an empty
 * database name create nothing.
 */
using System;
using System.Collections.Specialized;
using Valraria.Data;
using Xunit;

namespace Valraria.Tests
{
	/// <summary>The address-book manager's create job (Content/DBMgrEx.aspx), in the order the page calls the engine.</summary>
	[Collection("data folder")]
	public class AdministratorTests : IDisposable
	{
		private readonly DataFolder folder = new DataFolder();
		public void Dispose() { folder.Dispose(); }

		[Fact]
		public void DatabaseAdministratorCreatesAnAddressBookWithAMasterPassword()
		{
			bool admin;
			Assert.True(AddressBookMaster.ValidateCredential(null, null, "SA", "admin", out admin) && admin);
			string location = AddressBookMaster.CreateAddressBookDB("Sales", "sales", null, "NOCASE", "SA", "admin");
			// the page's first initialisation, with the administrator's login, asks for the book's MASTER login
			Assert.Throws<MxLoginWithoutAdminException>(() => AddressBookMaster.InitializeAddressBook(location, "Sales", "sales", null, "SA", "admin", false));
			AddressBookMaster.InitializeAddressBook(location, "Sales", "sales", null, "MASTER", "SECRET1", false);

			StringCollection idx = null, names = null;
			// GetDBList fills both collections through ref, and names holds the database names, so
			// "sales" must appear.
			AddressBookMaster.GetDBList(null, "SA", "admin", ref idx, ref names);
			Assert.True(names.Contains("sales"));
			AddressBook book = (AddressBook)Assert.Single(new GlobalAccess().ReadAddressBookList());
			Assert.Equal("Sales", book.DisplayName);
			Assert.NotNull(new AddressBookMaster(book.Key).Login("MASTER", "SECRET1"));
		}

		[Fact]
		public void WrongAdministratorPasswordOrEmptyDatabaseNameCreatesNothing()
		{
			bool admin;
			Assert.False(AddressBookMaster.ValidateCredential(null, null, "SA", "wrong", out admin));
			Assert.Throws<MxCheckLoginDbException>(() => AddressBookMaster.CreateAddressBookDB("Sales", "sales", null, "NOCASE", "SA", "wrong"));
			// An empty database name fails with MxCreateDbException even when the credential is
			// valid.
			Assert.Throws<MxCreateDbException>(() => AddressBookMaster.CreateAddressBookDB("Sales", "", null, "NOCASE", "SA", "admin"));
			Assert.Empty(new GlobalAccess().ReadAddressBookList());
		}
	}
}
