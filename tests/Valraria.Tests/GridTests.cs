using System;
using Valraria.Data;
using Xunit;

namespace Valraria.Tests
{
	[Collection("data folder")]
	public class GridTests : IDisposable
	{
		private readonly DataFolder folder = new DataFolder();
		private readonly AddressBookMaster master;
		private readonly string login;

		public GridTests()
		{
			AddressBookMaster.InitializeAddressBook("sales.db", "Sales", "sales.db", null, AddressBookMaster.MasterUserId, "SECRET", false);
			foreach (AddressBook ab in new GlobalAccess().ReadAddressBookList()) master = new AddressBookMaster(ab.Key);
			login = master.Login("MASTER", "SECRET");
		}

		public void Dispose() { folder.Dispose(); }

		private Company AddCompany(string name)
		{
			Company c = new Company();
			c.CompanyName.Value = name;
			master.CreateAbEntryAccess(login).Insert(c);
			return c;
		}

		[Fact]
		public void RecentEntriesListTheOpenedEntriesLatestFirstWithoutDeletedOnes()
		{
			AbEntryAccess access = master.CreateAbEntryAccess(login);
			Company acme = AddCompany("Acme"), bolt = AddCompany("Bolt"), crane = AddCompany("Crane");
			access.AddToRecentEntryList(acme.Key);
			access.AddToRecentEntryList(bolt.Key);
			access.AddToRecentEntryList(crane.Key);
			access.AddToRecentEntryList(acme.Key);
			access.Delete(bolt.Key);
			AbEntryList recent = access.ReadRecentEntryList();
			Assert.Equal(new[] { acme.Key, crane.Key }, new[] { recent[0].Key, recent[1].Key });
			Assert.Equal(2, recent.Count);
		}

		[Fact]
		public void AMemberWhoIsNoUserCountsAsDisabled()
		{
			UserAccess users = master.CreateUserAccess(login);
			Assert.False(users.IsDisabledUser(User.GetUserKeyFromId("MASTER")));
			Assert.True(users.IsDisabledUser(User.GetUserKeyFromId("NOBODY")));
			Assert.Equal(User.ComposeDeletedUserDisplayName(User.GetUserKeyFromId("NOBODY")), master.CreateResourceAccess(login).GetUserDisplayNameById("NOBODY"));
		}
	}
}
