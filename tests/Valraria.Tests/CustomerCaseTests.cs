using System;
using Valraria.Data;
using Xunit;

namespace Valraria.Tests
{
	[Collection("data folder")]
	public class CustomerCaseTests : SalesAddressBook
	{
		private readonly CSCaseAccess access;
		private readonly Contact ann;

		public CustomerCaseTests()
		{
			Company acme = new Company();
			acme.CompanyName.Value = "Acme";
			master.CreateAbEntryAccess(login).Insert(acme);
			ann = new Contact(acme.Key, null);
			ann.LastName.Value = "Ward";
			master.CreateAbEntryAccess(login).Insert(ann);
			access = master.CreateCSCaseAccess(login);
		}

		[Fact]
		public void NewCaseOfAContactIsStoredAndChanged()
		{
			// the basic tab's OK: a new case from the user's default case, then the stored case changed
			CSCase c = new CSCase(ann.Key, access.ReadDefaultCSCaseEntry(AddressBookMaster.MasterUserId), access);
			c.Subject.Value = "Scanner offline";
			access.Insert(c, "", "");
			c.Subject.Value = "Scanner offline again";
			access.Update(c, "Scanner", "", true);
			CSCase stored = access.ReadList(MxSearchString.MakeKEY(c.Key))[0];
			Assert.Equal("Scanner offline again", stored.Subject.Value);
			Assert.Equal("Scanner", stored.ProductName.Value);
		}

		[Fact]
		public void CaseWithoutSubjectIsRefused()
		{
			CSCase c = new CSCase(ann.Key, access.ReadDefaultCSCaseEntry(AddressBookMaster.MasterUserId), access);
			Assert.Throws<MxValidationException>(() => access.Insert(c, "", ""));
		}
	}
}
