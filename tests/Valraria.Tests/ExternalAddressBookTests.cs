using System;
using Valraria.Data;
using Xunit;

namespace Valraria.Tests
{
	[Collection("data folder")]
	public class ExternalAddressBookTests : IDisposable
	{
		private readonly DataFolder folder = new DataFolder();

		public void Dispose() { folder.Dispose(); }

		[Fact]
		public void VisitorsNameSearchListsOnlyTheEntriesWhoseLeadHeIs()
		{
			AddressBookMaster.InitializeAddressBook("sales.db", "Sales", "sales.db", null, AddressBookMaster.MasterUserId, "SECRET", false);
			AddressBookMaster master = new AddressBookMaster(new GlobalAccess().ReadAddressBookList()[0].Key);
			AbEntryAccess entries = master.CreateAbEntryAccess(master.Login("MASTER", "SECRET"));
			Company acme = new Company(), bolt = new Company();
			acme.CompanyName.Value = "Acme Ltd";
			bolt.CompanyName.Value = "Acme Bolts";
			entries.Insert(acme);
			entries.Insert(bolt);
			Individual visitor = new Individual();
			visitor.LastName.Value = "Stone";
			entries.Insert(visitor);
			entries.AddPartnerLink(acme.Key, visitor.Key, true, "Lead");
			// as the address-name search writes it: the visitor's leads, then the name typed
			AbEntryList found = entries.ReadList(MxSearchString.MakeAND(MxSearchString.MakeEQ("PartnerKey", visitor.Key), MxSearchString.MakeLIKE("CompanyName", "Acme%")));
			Assert.Single(found);
			Assert.Equal(acme.Key, found[0].Key);
		}
	}
}
