/*
 * Calls the address book's web methods directly on the service classes. The extern alias keeps the
 * service assembly's types, such as Company and UdfDefinition, apart from the Valraria.Data types
 * with the same names. Every call runs through InRequest and returns true on success. A failed
 * call leaves its message in the shared error field, and the tests read that field after the call.
 * Each test starts from two companies, Acme and Globex, with the contact Bob under Acme. Results
 * are checked through the service's own read methods or through master's data access.
 */
extern alias webservice;
using System;
using System.Collections;
using Valraria.Data;
using Xunit;
using Service = webservice::ValrariaWebServiceData;
using EngineService = webservice::Valraria.WebService.Data.ValrariaWebServiceData;
using ErrorMessage = webservice::ErrorMessage;
using WebAddress = webservice::Address;
using WebCompany = webservice::Company;
using WebContact = webservice::Contact;
using WebFavoriteList = webservice::FavoriteList;
using WebSearchCatalog = webservice::SearchCatalog;
using WebUdfDefinition = webservice::UdfDefinition;

namespace Valraria.Tests
{
	/// <summary>The address book's web methods, called on the service classes as a request would.</summary>
	[Collection("data folder")]
	public class WebServiceAddressBookTests : SalesAddressBook
	{
		private readonly Company acme;
		private readonly Company globex;
		private readonly Contact bob;
		/// <summary>
		/// Each web method assigns this through its out parameter, so after a call it describes the
		/// most recent failure, and it is left null on the successful update the address test
		/// checks.
		/// </summary>
		private ErrorMessage error;

		public WebServiceAddressBookTests()
		{
			AbEntryAccess entries = master.CreateAbEntryAccess(login);
			acme = new Company();
			acme.CompanyName.Value = "Acme";
			entries.Insert(acme);
			globex = new Company();
			globex.CompanyName.Value = "Globex";
			entries.Insert(globex);
			bob = new Contact();
			bob.FirstName.Value = "Bob";
			bob.LastName.Value = "Stone";
			// Setting ParentKey to Acme's key puts Bob under Acme, which the move tests rely on.
			bob.ParentKey.Value = acme.Key;
			entries.Insert(bob);
		}

		/// <summary>
		/// Hands the call to WebServiceTests.InRequest and returns its result.
		/// </summary>
		private static bool InRequest(Func<bool> call) { return WebServiceTests.InRequest(call); }

		private WebCompany[] Companies(string search)
		{
			WebCompany[] found = null;
			// Finding no match still returns success; the caller's assertions check the array's
			// length.
			Assert.True(InRequest(() => new Service().AbEntryAccessReadCompanyOnlyList(login, search, 0, ref found, out error)));
			return found;
		}

		[Fact]
		public void CompaniesAndContactsAreFoundByName()
		{
			Assert.Equal("Acme", Assert.Single(Companies(MxSearchString.MakeLIKE("FullName", "A%"))).FullName.Value);
			WebContact[] contacts = null;
			Assert.True(InRequest(() => new Service().AbEntryAccessReadContactOnlyList(login, MxSearchString.MakeLIKE("LastName", "Sto%"), 0, ref contacts, out error)));
			Assert.Equal(bob.Key, Assert.Single(contacts).Key);
			// The contact comes back with its company's name filled in.
			Assert.Equal("Acme", contacts[0].CompanyName.Value);
		}

		[Fact]
		public void AddressIsAddedToAnEntryAndUpdated()
		{
			WebAddress address = new WebAddress();
			address.Description.Value = "Depot";
			address.City.Value = "Nantes";
			Assert.True(InRequest(() => new Service().AddressAccessInsert(login, ref address, acme.Key, out error)));
			WebAddress[] read = null;
			// The address is read back by key, and that copy is the one updated, not the object
			// that was inserted.
			Assert.True(InRequest(() => new Service().AddressAccessReadList(login, MxSearchString.MakeKEY(address.Key), 0, ref read, out error)));
			address = read[0];
			address.City.Value = "Rennes";
			Assert.True(InRequest(() => new Service().AddressAccessUpdate(login, ref address, out error)));
			Assert.Null(error);
			Address stored = master.CreateAddressAccess(login).ReadList(MxSearchString.MakeKEY(address.Key), 0)[0];
			Assert.Equal("Rennes", stored.City.Value);
			// the service's address carries no entry: the one sent back stays on its entry
			Assert.Equal(acme.Key, stored.ParentKey.Value);
		}

		[Fact]
		public void UdfValueIsSetAndReadWithItsDefinition()
		{
			UdfSetupAlphanumeric region = new UdfSetupAlphanumeric();
			region.Name.Value = "Region";
			region.ForAbEntry = true;
			region.Company.Value = true;
			master.CreateUdfAccess(login).UdfSetupInsert(region);

			// The last argument is passed as null here, as in the other SetFieldValue calls in
			// these tests.
			Assert.True(InRequest(() => new Service().UdfAccessSetFieldValue(login, region.Key, acme.Key, "North", null, out error)));
			WebUdfDefinition[] definitions = null;
			Assert.True(InRequest(() => new Service().UdfAccessReadUdfDefinitionAndUdfList(login, acme.Key, false, ref definitions, out error)));
			// Array.Find returns null when no definition is named Region, and the cast below would
			// then throw.
			WebUdfDefinition d = Array.Find(definitions, x => x.FieldName == "Region");
			Assert.Equal("North", ((webservice::MxString)d.Field).Value);
		}

		[Fact]
		public void AFieldInAnInactiveFolderIsMarkedByTheServiceAndKeepsItsKey()
		{
			UdfAccess udfs = master.CreateUdfAccess(login);
			UdfSetupFolder billing = new UdfSetupFolder(UdfSetupFor.AbEntry);
			billing.Name.Value = "Billing";
			billing.Inactive.Value = true;
			udfs.UdfSetupInsert(billing);
			UdfSetupAlphanumeric code = new UdfSetupAlphanumeric(UdfSetupFor.AbEntry);
			code.Name.Value = "Account Code";
			code.ParentFolder.Value = billing.Key;
			udfs.UdfSetupInsert(code);
			WebUdfDefinition sent = new WebUdfDefinition();
			// Only the key, the folder name and an empty item array are sent; the service works
			// out from storage whether the folder is inactive.
			sent.Key = code.Key;
			sent.Folder = "Billing";
			sent.Items = new webservice::Option[0];
			WebUdfDefinition[] definitions = { sent };

			Assert.True(InRequest(() => new Service().UdfAccessPropagateInactiveFolders(login, ref definitions, out error)));
			Assert.True(definitions[0].InInactiveFolder);
			// Marking the definition changes neither its key nor its folder name.
			Assert.Equal(code.Key, definitions[0].Key);
			Assert.Equal("Billing", definitions[0].Folder);
		}

		[Fact]
		public void TheUsersDefaultEntryValueIsLoadedIntoATextFieldSent()
		{
			UdfSetupAlphanumeric region = new UdfSetupAlphanumeric();
			region.Name.Value = "Region";
			region.ForAbEntry = true;
			region.Company.Value = true;
			master.CreateUdfAccess(login).UdfSetupInsert(region);
			AbEntryAccess entries = master.CreateAbEntryAccess(login);
			entries.SetDefaultEntry(new DefaultEntry(), null, entries.GetLoggedInUserKey());
			// The value is stored on the user's default entry, whose key comes from the user's
			// key, and not on a company.
			master.CreateUdfAccess(login).SetFieldValue(region.Key, DefaultEntry.GetDefaultEntryKey(entries.GetLoggedInUserKey()), "North", null);
			WebUdfDefinition sent = new WebUdfDefinition();
			sent.Key = region.Key;
			sent.Items = new webservice::Option[0];
			sent.Field = new webservice::MxString();
			// The sent field is marked modifiable before the call.
			sent.Field.Modifiable = true;
			WebUdfDefinition[] definitions = { sent };

			Assert.True(InRequest(() => new Service().DetailFieldAccessLoadCurrentUserDefaultEntryValues(login, ref definitions, out error)));
			Assert.Equal("North", ((webservice::MxString)definitions[0].Field).Value);
		}

		[Fact]
		public void KeyFieldListKeepsTheFieldAssignedToIt()
		{
			UdfSetupAlphanumeric region = new UdfSetupAlphanumeric();
			region.Name.Value = "Region";
			region.ForAbEntry = true;
			region.Company.Value = true;
			master.CreateUdfAccess(login).UdfSetupInsert(region);
			webservice::KeyFieldDefinitionList list = new webservice::KeyFieldDefinitionList();
			list.Name.Value = "Main";
			WebUdfDefinition assigned = new WebUdfDefinition();
			assigned.Key = region.Key;
			assigned.Items = new webservice::Option[0];
			WebUdfDefinition[] fields = { assigned };

			Assert.True(InRequest(() => new Service().DetailFieldAccessModifyKeyFieldDefinitionList(login, ref list, 1, ref fields, out error)));
			// Reading the list back through UdfAccess finds exactly the one field that was
			// assigned when the list was saved.
			Assert.Equal(region.Key, ((UdfDefinition)Assert.Single(master.CreateUdfAccess(login).ReadKeyFieldList(list.Key))).Key);
		}

		[Fact]
		public void AKeyFieldMovedUpThroughTheServiceTakesThePlaceAboveIt()
		{
			WebUdfDefinition[] fields = new WebUdfDefinition[2];
			for (int n = 0; n < 2; n++)
			{
				fields[n] = new WebUdfDefinition();
				// These keys belong to no stored set-up, so the move works only on the array that
				// is sent.
				fields[n].Key = n == 0 ? "Udf-Region" : "Udf-Code";
				fields[n].Field = new webservice::MxString();
			}
			WebUdfDefinition[] moved = null;

			// Moving Udf-Code with true places it above Udf-Region, and the reordered array comes
			// back in moved.
			Assert.True(InRequest(() => new Service().UdfAccessMoveUdfDefinitionInKeyFieldsList(login, ref fields, "Udf-Code", true, ref moved, out error)));
			Assert.Equal(new[] { "Udf-Code", "Udf-Region" }, Array.ConvertAll(moved, d => d.Key));
		}

		[Fact]
		public void AListFieldsValueIsReadThroughTheServiceByItsKey()
		{
			UdfSetupTable tier = new UdfSetupTable(UdfSetupFor.AbEntry);
			tier.Name.Value = "Tier";
			tier.Company.Value = true;
			master.CreateUdfAccess(login).UdfSetupInsert(tier);
			// The value Gold is stored as text and read back as a table field holding a single
			// item.
			master.CreateUdfAccess(login).SetFieldValue(tier.Key, acme.Key, "Gold", null);
			WebUdfDefinition sent = new WebUdfDefinition();
			sent.Key = tier.Key;
			sent.Field = new webservice::MxTable();
			webservice::MxField value = null;

			Assert.True(InRequest(() => new Service().UdfAccessReadUdf(login, ref sent, acme.Key, ref value, out error)));
			Assert.Equal("Gold", Assert.Single(((webservice::MxTable)value).Items).FieldValue);
			Assert.Equal(tier.Key, sent.Key);
		}

		[Fact]
		public void FavoriteListIsMadeAndItsMembersRead()
		{
			WebFavoriteList list = new WebFavoriteList();
			list.Name.Value = "Prospects";
			Assert.True(InRequest(() => new Service().FavoriteListAccessInsert(login, ref list, acme.Key, out error)));
			// The members are added through master's data access and read through the service's
			// company search on the list.
			master.CreateFavoriteListAccess(login).AddEntriesToFavoriteList(list.Key, new ArrayList { acme.Key, globex.Key });

			Assert.Equal(2, Companies(MxSearchString.MakeFLIST(list.Key)).Length);
			Assert.True(InRequest(() => new Service().FavoriteListAccessRemoveEntriesFromFavoriteList(login, list.Key, new ArrayList { acme.Key }, out error)));
			// After Acme is removed, only Globex is left on the list.
			Assert.Equal("Globex", Assert.Single(Companies(MxSearchString.MakeFLIST(list.Key))).FullName.Value);
			WebFavoriteList[] lists = null;
			Assert.True(InRequest(() => new Service().FavoriteListAccessReadList(login, "", 0, ref lists, out error)));
			Assert.Equal("Prospects", Assert.Single(lists).Name.Value);
		}

		[Fact]
		public void SavedSearchIsMadeAndFindsItsEntries()
		{
			WebSearchCatalog search = new WebSearchCatalog();
			search.Name.Value = "A companies";
			Assert.True(InRequest(() => new Service().SearchCatalogAccessInsert(login, ref search, "", out error)));
			// The search string is set through the engine's service class, while the insert and
			// the read go through the other class.
			Assert.True(InRequest(() => new EngineService().SearchCatalogAccessSetSearchString(login, ref search, MxSearchString.MakeLIKE("FullName", "A%"), out error)));
			string text = null;
			Assert.True(InRequest(() => new Service().SearchCatalogAccessReadSearchString(login, search.Key, ref text, out error)));
			// The saved text works as a search: it finds Acme, because Globex does not start with
			// A and Bob is a contact.
			Assert.Equal(acme.Key, Assert.Single(Companies(text)).Key);
		}

		[Fact]
		public void ContactMovesToAnotherCompanyOnce()
		{
			string moved = null;
			// The contact may come back under a new key, so the moved key is read from moved and
			// not from Bob's key.
			Assert.True(InRequest(() => new Service().AbEntryAccessMoveContact(login, bob.Key, globex.Key, true, false, "", false, true, true, false, true, ref moved, out error)));
			Assert.Equal("Globex", ((Contact)master.CreateAbEntryAccess(login).ReadList(MxSearchString.MakeKEY(moved))[0]).CompanyName.Value);

			// Moving the contact to the company it is already under fails, and the service's
			// message is left in error.
			Assert.False(InRequest(() => new Service().AbEntryAccessMoveContact(login, moved, globex.Key, false, false, "", false, false, false, false, false, ref moved, out error)));
			Assert.Equal("The contact is already under this company.", error.Message);
		}

		[Fact]
		public void ContactMovesToAnIndividualAndIsItsContact()
		{
			Individual ivy = new Individual();
			ivy.FirstName.Value = "Ivy";
			ivy.LastName.Value = "Green";
			ivy.CompanyName.Value = "Green Consulting";
			AbEntryAccess entries = master.CreateAbEntryAccess(login);
			entries.Insert(ivy);
			string moved = null;
			Assert.True(InRequest(() => new Service().AbEntryAccessMoveContact(login, bob.Key, ivy.Key, true, false, "", false, false, false, false, true, ref moved, out error)));
			Contact read = (Contact)Assert.Single(entries.ReadContactList(ivy.Key));
			Assert.Equal(moved, read.Key);
			Assert.Equal("Green Consulting", read.CompanyName.Value);
			// Under an individual, the contact takes the individual's company name, and its parent
			// shows the individual's full name.
			Assert.Equal("Ivy Green", read.Parent.Value);
			// The move leaves no contact under Acme.
			Assert.Equal(0, entries.ReadContactCount(acme.Key));
		}

		[Fact]
		public void ReadWithALoginStringThatIsNotLoggedInGivesTheServiceErrorMessage()
		{
			master.Logout(login);
			WebCompany[] found = null;
			// After a logout, the same login string makes the call fail, and the result array
			// stays null.
			Assert.False(InRequest(() => new Service().AbEntryAccessReadCompanyOnlyList(login, "", 0, ref found, out error)));
			Assert.Equal("Not logged in.", error.Message);
			Assert.Null(found);
		}
	}
}
