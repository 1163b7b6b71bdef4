using System;
using Valraria.Data;
using Xunit;

namespace Valraria.Tests
{
	[Collection("data folder")]
	public class ExternalDialogTests : IDisposable
	{
		private readonly DataFolder folder = new DataFolder();

		public void Dispose() { folder.Dispose(); }

		[Fact]
		public void NewEntryMayBeFilledInAndOneWithoutANameIsRefused()
		{
			AddressBookMaster.InitializeAddressBook("sales.db", "Sales", "sales.db", null, AddressBookMaster.MasterUserId, "SECRET", false);
			AddressBookMaster master = new AddressBookMaster(new GlobalAccess().ReadAddressBookList()[0].Key);
			AbEntryAccess entries = master.CreateAbEntryAccess(master.Login("MASTER", "SECRET"));
			Company company = new Company();
			// the entry tab asks this of the entry it shows, a new one too
			Assert.True(entries.IsFullAccessGranted(company.Key));
			Exception refused = Assert.ThrowsAny<MxException>(() => entries.Insert(company));
			Assert.Equal("The entry has no name.", refused.Message);
			Assert.Empty(entries.ReadList(""));
		}
	}
}
