using System;
using System.Web;
using Valraria.Data;
using Xunit;

namespace Valraria.Tests
{
	[Collection("data folder")]
	public class Faults2Tests : IDisposable
	{
		private readonly DataFolder folder = new DataFolder();

		public void Dispose()
		{
			HttpContext.Current = null;
			folder.Dispose();
		}

		[Fact]
		public void NewCaseDefaultEntryHasNoSolutionNote()
		{
			AddressBookMaster.InitializeAddressBook("sales.db", "Sales", "sales.db", null, AddressBookMaster.MasterUserId, "SECRET", false);
			AddressBookMaster master = null;
			foreach (AddressBook ab in new GlobalAccess().ReadAddressBookList()) master = new AddressBookMaster(ab.Key);
			CSCaseAccess cases = master.CreateCSCaseAccess(master.Login("MASTER", "SECRET"));
			Assert.Equal("", cases.GetSolutionNote(cases.ReadDefaultCSCaseEntry("MASTER")));
			Assert.Throws<MxRecordNotFoundException>(() => cases.GetSolutionNote("no such case"));
		}
	}
}
