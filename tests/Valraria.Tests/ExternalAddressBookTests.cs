using System;
using Valraria.Data;
using Xunit;

namespace Valraria.Tests
{
	[Collection("data folder")]
	public class ExternalAddressBookTests : SalesAddressBook
	{
		[Fact]
		public void VisitorsNameSearchListsOnlyTheEntriesWhoseLeadHeIs()
		{
			AbEntryAccess entries = master.CreateAbEntryAccess(login);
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
