using System;
using Valraria.Data;
using Xunit;

namespace Valraria.Tests
{
	[Collection("data folder")]
	public class ExternalDialogTests : SalesAddressBook
	{
		[Fact]
		public void NewEntryMayBeFilledInAndOneWithoutANameIsRefused()
		{
			AbEntryAccess entries = master.CreateAbEntryAccess(login);
			Company company = new Company();
			// the entry tab asks this of the entry it shows, a new one too
			Assert.True(entries.IsFullAccessGranted(company.Key));
			Exception refused = Assert.ThrowsAny<MxException>(() => entries.Insert(company));
			Assert.Equal("The entry has no name.", refused.Message);
			Assert.Empty(entries.ReadList(""));
		}
	}
}
