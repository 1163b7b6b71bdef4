using System;
using Valraria.Data;
using Xunit;

namespace Valraria.Tests
{
	[Collection("data folder")]
	public class ExtCaseTests : IDisposable
	{
		private readonly DataFolder folder = new DataFolder();
		private readonly AddressBookMaster master;
		private readonly string login;
		private readonly CSCaseAccess access;
		private readonly Contact ann;

		public ExtCaseTests()
		{
			AddressBookMaster.InitializeAddressBook("desk.db", "Desk", "desk.db", null, AddressBookMaster.MasterUserId, "SECRET", false);
			master = new AddressBookMaster(new GlobalAccess().ReadAddressBookList()[0].Key);
			login = master.Login("MASTER", "SECRET");
			Company acme = new Company();
			acme.CompanyName.Value = "Acme";
			master.CreateAbEntryAccess(login).Insert(acme);
			ann = new Contact(acme.Key, null);
			ann.LastName.Value = "Ward";
			master.CreateAbEntryAccess(login).Insert(ann);
			access = master.CreateCSCaseAccess(login);
		}

		public void Dispose() { folder.Dispose(); }

		private CSCase NewCase(string subject)
		{
			CSCase c = new CSCase(ann.Key, access.ReadDefaultCSCaseEntry(AddressBookMaster.MasterUserId), access);
			c.Subject.Value = subject;
			access.Insert(c, "", "");
			return c;
		}

		[Fact]
		public void CaseOfAContactIsAssignedEscalatedAndResolved()
		{
			// a new address book offers its cases' statuses for each step
			Assert.Equal(new[] { "57998", "57997" }, Array.ConvertAll(access.ReadStatusOptionListForAssign().ToArray(), o => o.FieldValue));
			Assert.Equal(new[] { "57994", "57993" }, Array.ConvertAll(access.ReadStatusOptionListForResolve().ToArray(), o => o.FieldValue));
			CSCase c = NewCase("Printer jams");
			access.Assign(c, false, 57998, c.CaseOwner.Value, "Check the tray", false, false, false, false);
			access.Resolve(c, 57994, c.CaseOwner.Value, 0, 0, 0, 0, "", "Cleared the jam", false, false, false, false, false, false);
			CSCase stored = access.ReadList(MxSearchString.MakeKEY(c.Key))[0];
			Assert.Equal("Resolved", stored.StatusName.Value);
			Assert.Equal("Cleared the jam", access.GetSolutionNote(stored));
		}

		[Fact]
		public void NewCaseStartsWithNothingChosenAndIsStoredOnce()
		{
			// the basic tab reads an unset list or amount as 0 and a case without id as new
			CSCase c = new CSCase(ann.Key, access.ReadDefaultCSCaseEntry(AddressBookMaster.MasterUserId), access);
			Assert.Equal("0", c.Status.ToFriendlyString("en-US"));
			Assert.Equal("0.00", c.Fee.ToFriendlyString("en-US"));
			Assert.True(c.CaseId.IsEmpty);
			c.Subject.Value = "Toner low";
			access.Insert(c, "", "");
			Assert.False(access.ReadList(MxSearchString.MakeKEY(c.Key))[0].CaseId.IsEmpty);
		}

		[Fact]
		public void EntryDialogListsTheEntrysCasesByStatus()
		{
			CSCase open = NewCase("Printer jams"), done = NewCase("Toner low");
			access.Resolve(done, 57994, done.CaseOwner.Value, 0, 0, 0, 0, "", "Sent toner", false, false, false, false, false, false);
			Valraria.Web.UI.MaxGridFilter status = new Valraria.Web.UI.MaxGridFilter("StatusFilter", "Filter:", null, "57994");
			status.FilterFormatString = Valraria.External.Search.EQ(new CSCase().Status.FieldName, "{0}");
			ColumnSetupAccess setups = master.CreateColumnSetupAccess(login);
			string setup = setups.ReadCSCaseColumnSetupList()[0].Key;
			Assert.Equal(2, setups.ReadCSCaseView(setup, "KEY(" + ann.Key + ")", 0, "en-US").Rows.Count);
			Assert.Single(setups.ReadCSCaseView(setup, status.FilterString("KEY(" + ann.Key + ")"), 0, "en-US").Rows);
			// a status value is shown as its list value
			Assert.Equal("57994", done.Status.ToFriendlyString("en-US"));
		}
	}
}
