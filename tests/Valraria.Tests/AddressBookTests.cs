/*
 * Tests the address book's data access directly: adding, finding, updating and deleting companies,
 * individuals and contacts, phone and type searches, duplicates, user-defined fields and the
 * advanced search over them, favorite lists, saved searches and startup views, moving contacts,
 * column setup views, login checks and fiscal quarters. Each fact stores what it needs through the
 * access objects that master creates for the inherited login, then reads it back with
 * MxSearchString filters, so an assert checks what was stored rather than the object in hand.
 */
using System;
using System.Collections;
using Valraria.Data;
using Xunit;

namespace Valraria.Tests
{
	[Collection("data folder")]
	public class AddressBookTests : SalesAddressBook
	{
		/// <summary>
		/// Stores a company with the given name in the city Lyon, which the city searches below
		/// match.
		/// </summary>
		private Company AddCompany(string name)
		{
			Company c = new Company();
			c.CompanyName.Value = name;
			c.CurrentAddress.City.Value = "Lyon";
			master.CreateAbEntryAccess(login).Insert(c);
			return c;
		}

		/// <summary>
		/// Stores a contact whose ParentKey is the company's key; the company must already be
		/// stored, as ContactNeedsAnExistingCompany shows.
		/// </summary>
		private Contact AddContact(Company company, string first, string last)
		{
			Contact c = new Contact();
			c.FirstName.Value = first;
			c.LastName.Value = last;
			c.ParentKey.Value = company.Key;
			master.CreateAbEntryAccess(login).Insert(c);
			return c;
		}

		[Fact]
		public void CompanyIndividualAndContactAreAddedAndFoundByName()
		{
			Company acme = AddCompany("Acme");
			Individual ann = new Individual();
			ann.FirstName.Value = "Ann";
			ann.LastName.Value = "Smith";
			AbEntryAccess access = master.CreateAbEntryAccess(login);
			access.Insert(ann);
			Contact bob = AddContact(acme, "Bob", "Stone");

			// Both persons' full names contain S and the company's name does not, so two entries
			// are found, and the individual is listed first.
			AbEntryList found = access.ReadList(MxSearchString.MakeLIKE("FullName", "%S%"));
			Assert.Equal(2, found.Count);
			Assert.IsType<Individual>(found[0]);
			Assert.Equal("Ann Smith", found[0].FullName.Value);
			Contact readBob = (Contact)access.ReadList(MxSearchString.MakeKEY(bob.Key))[0];
			// A contact read back carries its company's name and the number 1, as the company's
			// first contact.
			Assert.Equal("Acme", readBob.CompanyName.Value);
			Assert.Equal(1, readBob.ContactNumber.Value);
			Assert.Equal(bob.Key, access.ReadContactList(acme.Key)[0].Key);
			// Only companies are listed, so the single Lyon result is the company.
			Assert.Single(access.ReadCompanyOnlyList(MxSearchString.MakeEQ("CurrentAddress.City", "Lyon"), 0));
		}

		[Fact]
		public void PhonesMeetAnyOfAnEntrysNumbersAndPersonsAreIndividualsAndContacts()
		{
			Company acme = AddCompany("Acme");
			acme.Phone3.Value = "555-0103";
			AbEntryAccess access = master.CreateAbEntryAccess(login);
			access.Update(acme);
			Contact bob = AddContact(acme, "Bob", "Stone");
			// Phones matches any of an entry's numbers, here the company's third. NLIKE returns
			// the entries with no such number, which is the contact, and NEQ on Person leaves only
			// the company, so contacts count as persons.
			Assert.Equal(acme.Key, ((AbEntry)Assert.Single(access.ReadList(MxSearchString.MakeLIKE("Phones", "%0103")))).Key);
			Assert.Equal(bob.Key, ((AbEntry)Assert.Single(access.ReadList(MxSearchString.MakeNLIKE("Phones", "%0103")))).Key);
			Assert.Equal(acme.Key, ((AbEntry)Assert.Single(access.ReadList(MxSearchString.MakeNEQ("AbEntryType", "Person")))).Key);
		}

		[Fact]
		public void CompanyWhoseMailingAddressWasChosenIsNoContactOfItself()
		{
			// the mailing addresses dialog adds the address, the entry dialog's OK makes it the company's address
			Company acme = AddCompany("Acme");
			// The address is stored under the company's key, and Update's second argument then
			// names it as the company's address.
			Address head = new Address(acme.Key);
			head.City.Value = "Leeds";
			master.CreateAddressAccess(login).Insert(head);
			AbEntryAccess access = master.CreateAbEntryAccess(login);
			access.Update(acme, head.Key);
			// Choosing the address does not make the company a contact of itself, and the company
			// is now found by the new city.
			Assert.Empty(access.ReadContactList(acme.Key));
			Assert.Single(access.ReadCompanyOnlyList(MxSearchString.MakeEQ("City", "Leeds"), 0));
		}

		[Fact]
		public void EntryIsUpdatedThenDeletedAndCannotBeReadOrDeletedAgain()
		{
			Company acme = AddCompany("Acme");
			AbEntryAccess access = master.CreateAbEntryAccess(login);
			acme.CompanyName.Value = "Acme Works";
			access.Update(acme);
			Assert.Equal("Acme Works", access.ReadList(MxSearchString.MakeKEY(acme.Key))[0].FullName.Value);

			// After the delete the key reads no entry, and both Delete and IsFullAccessGranted
			// then throw MxRecordNotFoundException instead of doing nothing.
			access.Delete(acme.Key);
			Assert.Empty(access.ReadList(MxSearchString.MakeKEY(acme.Key)));
			Assert.Throws<MxRecordNotFoundException>(() => access.Delete(acme.Key));
			Assert.Throws<MxRecordNotFoundException>(() => access.IsFullAccessGranted(acme.Key));
		}

		[Fact]
		public void CompanyWhoseNameIsClearedIsRefused()
		{
			Company acme = AddCompany("Acme");
			acme.CompanyName.Value = "";
			// Clearing a company's name fails validation on Update.
			Assert.Throws<MxValidationException>(() => master.CreateAbEntryAccess(login).Update(acme));
		}

		[Fact]
		public void DeletingACompanyDeletesItsContacts()
		{
			Company acme = AddCompany("Acme");
			Contact bob = AddContact(acme, "Bob", "Stone");
			AbEntryAccess access = master.CreateAbEntryAccess(login);
			// Deleting the company also removes its contact.
			access.Delete(acme.Key);
			Assert.Empty(access.ReadList(MxSearchString.MakeKEY(bob.Key)));
		}

		[Fact]
		public void DuplicatesAreFoundByNameOrByEmailAddress()
		{
			Company acme = AddCompany("Acme");
			acme.EmailAddress1.Value = "info@acme.example";
			AbEntryAccess access = master.CreateAbEntryAccess(login);
			access.Update(acme);

			Company again = new Company();
			again.CompanyName.Value = "ACME";
			string partial = "";
			// Name matching ignores case: an unsaved company with the name in capitals finds the
			// stored one, and partial is set to the string False.
			Assert.Equal(acme.Key, access.ReadDuplicateAbEntryList(again, "", "", ref partial)[0].Key);
			Assert.Equal("False", partial);

			Company other = new Company();
			other.CompanyName.Value = "Other";
			// An email address differing only in case still matches, and partial becomes True;
			// with a third name and no email address nothing is found.
			Assert.Single(access.ReadDuplicateAbEntryList(other, "INFO@acme.example", "", ref partial));
			Assert.Equal("True", partial);
			other.CompanyName.Value = "Third";
			Assert.Empty(access.ReadDuplicateAbEntryList(other, "", "", ref partial));
		}

		[Fact]
		public void ContactNeedsAnExistingCompany()
		{
			Contact orphan = new Contact();
			orphan.LastName.Value = "Stone";
			orphan.ParentKey.Value = "Company-NONE";
			// The parent key names no stored company, so the insert is refused.
			Assert.Throws<MxValidationException>(() => master.CreateAbEntryAccess(login).Insert(orphan));
		}

		[Fact]
		public void UdfIsDefinedAndItsValueSetAndRead()
		{
			Company acme = AddCompany("Acme");
			UdfAccess udfs = master.CreateUdfAccess(login);
			UdfSetupAlphanumeric region = new UdfSetupAlphanumeric();
			region.Name.Value = "Region";
			region.ForAbEntry = true;
			region.Company.Value = true;
			udfs.UdfSetupInsert(region);

			// A single value takes null as its last argument; the table field below passes ";" to
			// split several values.
			udfs.SetFieldValue(region.Key, acme.Key, "North", null);
			UdfDefinition d = null;
			foreach (UdfDefinition x in udfs.ReadUdfDefinitionAndUdfList(acme.Key, false)) if (x.Key == region.Key) d = x;
			Assert.Equal("Region", d.FieldName);
			Assert.Equal("North", d.Field.Text);
			Assert.Equal("North", master.CreateDetailFieldAccess(login).ReadUdf(d, acme.Key).Text);

			UdfSetupAlphanumeric again = new UdfSetupAlphanumeric();
			again.Name.Value = "region";
			again.ForAbEntry = true;
			// Names are compared without regard to case, so REGION counts as taken and a second
			// field named region is refused.
			Assert.True(udfs.IsAbEntryUdfSetupNameTakenInFolder("", "REGION", null));
			Assert.Throws<MxValidationException>(() => udfs.UdfSetupInsert(again));
		}

		[Fact]
		public void AdvancedSearchOnATextAndATableFieldFindsTheEntriesHoldingTheValue()
		{
			Company acme = AddCompany("Acme"), beta = AddCompany("Beta"), gamma = AddCompany("Gamma");
			UdfAccess udfs = master.CreateUdfAccess(login);
			UdfSetupAlphanumeric region = new UdfSetupAlphanumeric(UdfSetupFor.AbEntry);
			region.Name.Value = "Region";
			region.Company.Value = true;
			udfs.UdfSetupInsert(region);
			UdfSetupTable tier = new UdfSetupTable(UdfSetupFor.AbEntry);
			tier.Name.Value = "Tier";
			tier.Company.Value = true;
			udfs.UdfSetupInsert(tier);
			// First company: North and the tiers Gold and Silver; second company: Silver only;
			// third company: South with no tier.
			udfs.SetFieldValue(region.Key, acme.Key, "North", null);
			udfs.SetFieldValue(region.Key, gamma.Key, "South", null);
			udfs.SetFieldValue(tier.Key, acme.Key, "Gold;Silver", ";");
			udfs.SetFieldValue(tier.Key, beta.Key, "Silver", null);

			// as the value-set dialogs fill the sets and the advanced search writes them: RANGE/LIKE/EQ(UDF, "key", ...)
			System.Web.UI.Page page = new System.Web.UI.Page();
			EmployeeRequest.Open(page, "Dialogs/AdvSearchDlg.aspx", master, login);
			Valraria.Administrator.StrResourceMgr strings = (Valraria.Administrator.StrResourceMgr)page.Session["StringResourceManager"];
			Valraria.Employee.ValueSet text = new Valraria.Employee.ValueSet(new Valraria.Employee.MaxField(udfs.ReadUdfDefinitionList(acme.Key, region.Key)[0]), strings);
			text.Add("North", "");
			Valraria.Employee.ValueSet table = new Valraria.Employee.ValueSet(new Valraria.Employee.MaxField(udfs.ReadUdfDefinitionList(acme.Key, tier.Key)[0]), strings);
			table.Add("Silver", "Silver");
			Valraria.Employee.AdvancedSearch search = new Valraria.Employee.AdvancedSearch(new Valraria.Web.MaxDataContainer(page, master, login, null));
			// Builds the search string from one value set and returns the keys that match, in the
			// access's order.
			Func<Valraria.Employee.ValueSet, string[]> found = set => (string[])master.CreateAbEntryAccess(login).ReadKeyList(search.ConstructFieldsSearchString(true, new ArrayList { set }), 0).ToArray(typeof(string));
			Assert.Equal(new[] { acme.Key }, found(text));
			// Silver is among the tiers of both the first and second companies; with IsEqual
			// false, only the company without Silver, the third, is returned.
			Assert.Equal(new[] { acme.Key, beta.Key }, found(table));
			table.IsEqual = false;
			Assert.Equal(new[] { gamma.Key }, found(table));
		}

		[Fact]
		public void TheAdvancedSearchsLastSearchIsFoundUnderTheNameItIsStoredUnder()
		{
			// as the advanced search stores its last search: a saved search named by the page's resource
			System.Web.UI.Page page = new System.Web.UI.Page();
			EmployeeRequest.Open(page, "Dialogs/AdvSearchDlg.aspx", master, login);
			SearchCatalogAccess catalogs = master.CreateSearchCatalogAccess(login);
			string entries = new AbEntry().Key;
			// No saved entry search bears the last-search name yet; once one is stored under the
			// GEN_ADV_SEARCH_LAST string, IsLastSearch finds it.
			Assert.False(Valraria.Employee.MaxData.IsLastSearch(catalogs, entries));
			SearchCatalog last = new SearchCatalog(entries);
			last.Name.Value = ((Valraria.Administrator.StrResourceMgr)page.Session["StringResourceManager"]).GetString(-1, "GEN_ADV_SEARCH_LAST");
			catalogs.Insert(last);
			Assert.True(Valraria.Employee.MaxData.IsLastSearch(catalogs, entries));
		}

		[Fact]
		public void FavoriteListHoldsEntriesThatASearchFinds()
		{
			Company acme = AddCompany("Acme");
			Company other = AddCompany("Other");
			FavoriteListAccess favorites = master.CreateFavoriteListAccess(login);
			FavoriteList list = new FavoriteList();
			list.Name.Value = "Prospects";
			// The list is stored with the first company's key, and that company is then added as
			// its only member.
			favorites.Insert(list, acme.Key);
			favorites.AddEntriesToFavoriteList(list.Key, new ArrayList { acme.Key });

			// FLIST selects the entries that are members of the list; only the first company is.
			AbEntryList members = master.CreateAbEntryAccess(login).ReadList(MxSearchString.MakeFLIST(list.Key));
			Assert.Equal(acme.Key, members[0].Key);
			Assert.Single(members);
			Assert.Equal(1, favorites.GetNumberOfVisibleAbEntries(list.Key));
			// Reading lists by MemberKey finds this list for its member and none for the other
			// company.
			Assert.Single(favorites.ReadList(MxSearchString.MakeEQ("MemberKey", acme.Key)));
			Assert.Empty(favorites.ReadList(MxSearchString.MakeEQ("MemberKey", other.Key)));

			favorites.Delete(list.Key);
			// Once the list is deleted, counting its entries throws MxRecordNotFoundException.
			Assert.Throws<MxRecordNotFoundException>(() => favorites.GetNumberOfVisibleAbEntries(list.Key));
		}

		[Fact]
		public void AFavoriteListNamesItsColumnSetupAsTheFavoriteListsDialogShowsIt()
		{
			FavoriteListAccess favorites = master.CreateFavoriteListAccess(login);
			FavoriteList list = new FavoriteList();
			list.Name.Value = "Prospects";
			// The inherited ColumnSetupWith stores a setup; only its key is kept on the list, and
			// its name comes back on reading.
			list.AssociatedColumnSetup.Value = ColumnSetupWith("Sales view", "AbEntry", "Who", "{C.FullName}").Key;
			favorites.Insert(list);
			Assert.Equal("Sales view", favorites.ReadList()[0].AssociatedColumnSetupName);
		}

		[Fact]
		public void SavedSearchFindsEntriesAndBecomesTheStartupView()
		{
			AddCompany("Acme");
			AddCompany("Other");
			SearchCatalogAccess catalogs = master.CreateSearchCatalogAccess(login);
			SearchCatalog search = new SearchCatalog();
			search.Name.Value = "A companies";
			// Inserted with an empty second argument; the search string is set afterwards by key.
			catalogs.Insert(search, "");
			catalogs.SetSearchString(search.Key, MxSearchString.MakeLIKE("FullName", "A%"));
			// Recording this search as the last search is what makes GetLastSearchCatalog return
			// its key.
			catalogs.SaveABLastSearchHistory(search.Key);

			AbEntryAccess access = master.CreateAbEntryAccess(login);
			Assert.Single(access.ReadList(catalogs.ReadSearchString(search.Key)));
			Assert.Equal(search.Key, access.GetLastSearchCatalog());
			// With SEARCHCATALOG as the startup option and this catalog chosen, the startup view
			// is the catalog's search, whose only match is the company whose name starts with A.
			access.SetDefaultStartupViewOption("SEARCHCATALOG");
			access.SetDefaultStartupViewSearchCatalog(search.Key);
			Assert.Equal("SEARCHCATALOG", access.ReadDefaultStartupViewOption());
			Assert.Equal("Acme", access.ReadList(access.ReadDefaultStartupView())[0].FullName.Value);
		}

		[Fact]
		public void ContactMovesToAnotherCompanyWithItsNotesAndLists()
		{
			Company acme = AddCompany("Acme");
			Company other = AddCompany("Other");
			Contact bob = AddContact(acme, "Bob", "Stone");
			master.CreateNoteAccess(login).Insert(new Note(bob.Key));
			FavoriteListAccess favorites = master.CreateFavoriteListAccess(login);
			FavoriteList list = new FavoriteList();
			list.Name.Value = "Prospects";
			favorites.Insert(list);
			favorites.AddEntriesToFavoriteList(list.Key, new ArrayList { bob.Key });

			AbEntryAccess access = master.CreateAbEntryAccess(login);
			// MoveContact returns a new key for the moved contact; the old key reads nothing
			// afterwards.
			string moved = access.MoveContact(bob.Key, other.Key, true, true, "Moved: ", false, true, true, false, true);

			Contact readMoved = (Contact)access.ReadList(MxSearchString.MakeKEY(moved))[0];
			Assert.Equal(other.Key, readMoved.ParentKey.Value);
			Assert.Equal("Other", readMoved.CompanyName.Value);
			Assert.Empty(access.ReadList(MxSearchString.MakeKEY(bob.Key)));
			// The first company is left with no contacts, and the favorite list's member is now
			// the new key.
			Assert.Equal(0, access.ReadContactCount(acme.Key));
			Assert.Equal(moved, access.ReadList(MxSearchString.MakeFLIST(list.Key))[0].Key);
			// Moving the contact to the company it is already under is refused.
			Assert.Throws<MxValidationException>(() => access.MoveContact(moved, other.Key, false, false, "", false, false, false, false, false));
		}

		[Fact]
		public void AddressBookViewShowsTheColumnsOfTheSetup()
		{
			Company acme = AddCompany("Acme");
			ColumnSetupAccess setups = master.CreateColumnSetupAccess(login);
			// Each line of the template is one field; the view joins them with CR LF in column
			// DATA0001, next to the KEY and TYPE columns.
			ColumnSetup setup = ColumnSetupWith("Names", "AbEntry", "Name", "{C.FullName}\r\n{C.CurrentAddress.City}");
			System.Data.DataTable view = setups.ReadAbEntryView(setup.Key, MxSearchString.MakeKEY(acme.Key), 0, "en-US");
			Assert.Equal(acme.Key, view.Rows[0]["KEY"]);
			Assert.Equal("Company", view.Rows[0]["TYPE"]);
			Assert.Equal("Acme\r\nLyon", view.Rows[0]["DATA0001"]);
			// An unknown setup key throws rather than returning an empty view.
			Assert.Throws<MxRecordNotFoundException>(() => setups.ReadAbEntryView("ColumnSetup-NONE", "", 0, "en-US"));
		}

		[Fact]
		public void AccessWithALoginStringThatIsNotLoggedInFails()
		{
			// After Logout this login string no longer creates accesses, and neither does a login
			// string that was never logged in.
			master.Logout(login);
			Assert.Throws<MxNotLoggedInException>(() => master.CreateAbEntryAccess(login));
			Assert.Throws<MxNotLoggedInException>(() => master.CreateUdfAccess("nobody:" + Guid.NewGuid()));
		}

		[Fact]
		public void FiscalQuartersFollowTheStartMonth()
		{
			AbEntryAccess access = master.CreateAbEntryAccess(login);
			// A new MxAbAccess, made without master, gives January 1 as the start of the first
			// quarter.
			Assert.Equal("2026-01-01", new MxAbAccess().GetQ1StartDate(2026));
			access.SaveFiscalYearStartMonth(FiscalYearStartMonth.April);
			// The April start saved through one access is read by another: Q1 of 2026 starts
			// 2026-04-01 and Q4 of 2026 ends 2027-03-31, the day before the next fiscal year
			// starts.
			ColumnSetupAccess other = master.CreateColumnSetupAccess(login);
			Assert.Equal(FiscalYearStartMonth.April, other.ReadFiscalYearStartMonth());
			Assert.Equal("2026-04-01", other.GetQ1StartDate(2026));
			Assert.Equal("2027-03-31", other.GetQ4EndDate(2026));
		}

		[Fact]
		public void ObjectTypeOfAnEntryKeyIsItsOwnKind()
		{
			Company company = new Company();
			company.CompanyName.Value = "Hartley Ltd";
			master.CreateAbEntryAccess(login).Insert(company);
			// A stored company's key maps to the Company object type, and MxKey does not count it
			// as a key for AbEntry.
			Assert.Equal(Valraria.Employee.ObjectType.Company, Valraria.Employee.ObjectType.GetObjectType(company.Key));
			Assert.False(new MxKey(company.Key).IsForObject("AbEntry"));
		}
	}
}
