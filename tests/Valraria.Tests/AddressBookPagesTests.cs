using System;
using System.Data;
using Valraria.Data;
using Xunit;

namespace Valraria.Tests
{
	[Collection("data folder")]
	public class AddressBookPagesTests : SalesAddressBook
	{
		[Fact]
		public void AddressBookListShowsEntriesInItsDefaultColumnSetup()
		{
			Company acme = new Company();
			acme.CompanyName.Value = "Acme";
			acme.Phone1.Value = "555-0100";
			master.CreateAbEntryAccess(login).Insert(acme);
			ColumnSetupAccess setups = master.CreateColumnSetupAccess(login);
			ColumnSetup setup = (ColumnSetup)Assert.Single(setups.ReadAbEntryColumnSetupList());
			Assert.Equal(ColumnSetupAccess.DefaultAbEntrySetupName, setup.Name.Value);
			DataTable view = setups.ReadAbEntryView(setup.Key, MxSearchString.MakeLIKE("CompanyName", "Ac%"), 0, "en-US");
			DataRow row = (DataRow)Assert.Single(view.Rows);
			Assert.Contains("Acme", row.ItemArray);
			Assert.Contains("555-0100", row.ItemArray);
		}

		[Fact]
		public void EntryDialogsAccessListsBecomeTheEntrysOwnerAndReadAccess()
		{
			EntityRights rights = new EntityRights("User-ANNA|User-MASTER", "User-BOB");
			AbEntryAccess access = master.CreateAbEntryAccess(login);
			Company acme = new Company();
			acme.CompanyName.Value = "Acme";
			access.Insert(acme, rights);
			AbEntry stored = access.ReadList(MxSearchString.MakeKEY(acme.Key), 0)[0];
			Assert.Equal(rights.GetFullAccessFieldKey(), stored.Owner.Value);
			Assert.Equal("User-BOB", stored.ReadAccess.Value);
			Assert.True(access.IsFullAccessGranted(acme.Key));
		}

		[Fact]
		public void UnreadableSearchIsRefusedAsSuch()
		{
			Assert.Throws<MxProcessSearchStringException>(() => master.CreateAbEntryAccess(login).ReadList("AND(EQ(", 0));
		}
	}
}
