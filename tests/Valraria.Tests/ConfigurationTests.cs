/*
 * Runs checks against address books made from scratch in a data folder that each test disposes of.
 * Login creates a book, finds it by name among all books and logs in as the master user. Import
 * invokes a non-public reader of the import service page on a new instance. The web service
 * project comes in through an extern alias, so its service and error types can be named beside
 * this project's own. The tests cover imports of entries, cases and emails, carrying a
 * customization to another book, formula field recalculation, saved searches and sync schedules.
 */
extern alias webservice;
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Xml;
using Valraria.Data;
using Xunit;
using Service = webservice::ValrariaWebServiceData;
using ErrorMessage = webservice::ErrorMessage;

namespace Valraria.Tests
{
	/// <summary>Imports into the address book, customizations carried to another address book, formula fields and saved searches by entry kind.</summary>
	[Collection("data folder")]
	public class ConfigurationTests : IDisposable
	{
		private readonly DataFolder folder = new DataFolder();
		public void Dispose() { folder.Dispose(); }

		private static string Login(string location, string name, out AddressBookMaster master)
		{
			AddressBookMaster.InitializeAddressBook(location, name, location, null, AddressBookMaster.MasterUserId, "SECRET", false);
			master = null;
			// The book is looked up by name; if none matches, master stays null and the Login call
			// below throws.
			foreach (AddressBook ab in new GlobalAccess().ReadAddressBookList())
				if (ab.Name.Value == name) master = new AddressBookMaster(ab.Key);
			return master.Login("MASTER", "SECRET");
		}

		/// <summary>Runs one of the import service page's readers of a posted document, as its Page_Load does.</summary>
		private static XmlElement Import(string reader, string login, string xml)
		{
			// The reader is a non-public instance method that takes the login and the posted text
			// and returns the result element.
			MethodInfo m = typeof(Valraria.Employee.Services.Import).GetMethod(reader, BindingFlags.NonPublic | BindingFlags.Instance);
			return (XmlElement)m.Invoke(new Valraria.Employee.Services.Import(), new object[] { login, xml });
		}

		[Fact]
		public void ImportServiceAddsTheEntriesCaseAndEmailOfThePostedDocuments()
		{
			AddressBookMaster master;
			string login = Login("sales.db", "Sales", out master);
			AbEntryAccess entries = master.CreateAbEntryAccess(login);
			DefaultEntry defaults = new DefaultEntry();
			defaults.Department.Value = "Research";
			// A default entry for the logged-in user supplies the department that the posted
			// contact leaves out.
			entries.SetDefaultEntry(defaults, null, entries.GetLoggedInUserKey());

			XmlElement result = Import("ImportAbEntryFromXml", login, "<Contact><FirstName>Ada</FirstName><LastName>Lovelace</LastName><CompanyName>Engines</CompanyName></Contact>");
			// The store file is opened straight from the data folder to read what the import
			// wrote.
			AbStore store = new AbStore(Path.Combine(folder.Path, "sales.db"));
			Contact contact = store.Read<Contact>(result.GetAttribute("Key"));
			Assert.Equal("Lovelace", contact.LastName.Value);
			Assert.Equal("Engines", contact.CompanyName.Value);
			Assert.Equal("Research", contact.Department.Value);
			// The contact's company name also produced a company entry, and the contact's parent
			// key points to it.
			Assert.Equal("Engines", store.Read<Company>(contact.ParentKey.Value).CompanyName.Value);

			result = Import("ImportCSCaseFromXml", login, "<CSCase><ABEntryKeys><ABEntryKey>" + contact.Key + "</ABEntryKey></ABEntryKeys><Subject>Jammed</Subject><Description>a\nb</Description></CSCase>");
			CSCase cscase = master.CreateCSCaseAccess(login).ReadList(MxSearchString.MakeEQ("Subject", "Jammed"))[0];
			// The result's first child carries the new case's key in its Value attribute.
			Assert.Equal(((XmlElement)result.FirstChild).GetAttribute("Value"), cscase.Key);
			// The posted line feed is stored as a carriage return followed by a line feed.
			Assert.Equal("a\r\nb", cscase.Description.Value);
			Assert.Equal(contact.Key, cscase.ContactKey.Value);

			// The sender and the subject are posted as base64 of their UTF-8 bytes.
			string from = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes("ada@example.com"));
			result = Import("ImportEmailFromXml", login, "<Email><SaveToKeys><SaveToKey>" + cscase.Key + "</SaveToKey></SaveToKeys><From>" + from + "</From><Subject>" + from + "</Subject></Email>");
			Assert.Equal("1", result.GetAttribute("Inserted"));
		}

		[Fact]
		public void ImportOfADocumentThatIsNoEntryGivesThePagesMessage()
		{
			AddressBookMaster master;
			string login = Login("sales.db", "Sales", out master);
			XmlElement result = Import("ImportAbEntryFromXml", login, "Name,Phone\nAda,123");
			// Text that is not XML makes the reader return an element whose Exception attribute
			// starts with the XmlException type name, and no entry is stored.
			Assert.StartsWith("System.Xml.XmlException", result.GetAttribute("Exception"));
			Assert.Empty(master.CreateAbEntryAccess(login).ReadList("", 0));
		}

		[Fact]
		public void CustomizationExportedToAFileIsImportedIntoANewAddressBookWithTheSameStrings()
		{
			AddressBookMaster one, two;
			string loginOne = Login("one.db", "One", out one), loginTwo = Login("two.db", "Two", out two);
			int id = 0;
			// The id is passed by reference: 0 goes in and the imported customization's id comes
			// out, and the export then uses it.
			one.ImportXmlToDb(ref id, "<Customization><Customization_ID>3</Customization_ID><Description>Labels</Description><Customization_Strings>"
				+ "<String><Type>MA_SHARED</Type><Resource_ID>FLD_DATE_FROM</Resource_ID><Custom_Value>Starting on</Custom_Value></String>"
				+ "<String><Type>MA_SHARED</Type><Resource_ID>Contact.Department</Resource_ID><Custom_Value>Unit</Custom_Value></String>"
				+ "</Customization_Strings></Customization>", CustomizationAction.Overwrite, loginOne);
			string file = Path.Combine(folder.Path, "labels.xml");
			one.ExportFromDb(id, file, loginOne);

			int newId = 0;
			two.ImportXmlToDb(ref newId, File.ReadAllText(file), CustomizationAction.Reset, loginTwo);
			// After a Reset import, the id from the exported file, 3, comes back.
			Assert.Equal(3, newId);
			CustomizationStringList strings = two.ReadCustomizationStringList(3, "MA_SHARED", loginTwo);
			// The strings come back in the order the document listed them.
			Assert.Equal(new[] { "FLD_DATE_FROM", "Contact.Department" }, new[] { strings[0].ResourceId, strings[1].ResourceId });
			Assert.Equal("Starting on", strings[0].Value);

			Contact contact = new Contact();
			contact.SetFieldLabels(new GlobalAccess().GetAddressBook(null, "two"));
			// The Contact.Department resource id relabels that field in the book the customization
			// reached.
			Assert.Equal("Unit", contact.Department.FieldLabel);

			int other = 0;
			MxValidationException e = Assert.Throws<MxValidationException>(() => two.ImportXmlToDb(ref other, "<Contact><FirstName>Ada</FirstName></Contact>", CustomizationAction.Merge, loginTwo));
			// XML whose root is not a customization is refused with this message.
			Assert.Equal("The XML holds no customization.", e.ErrorMessage);
		}

		[Fact]
		public void FormulaFieldIsWorkedOutAgainWhenAFieldItUsesChanges()
		{
			AddressBookMaster master;
			string login = Login("sales.db", "Sales", out master);
			UdfAccess udfs = master.CreateUdfAccess(login);
			UdfSetupNumeric price = new UdfSetupNumeric(), quantity = new UdfSetupNumeric();
			price.Name.Value = "Price"; quantity.Name.Value = "Quantity";
			price.ForAbEntry = quantity.ForAbEntry = price.ToIndividual = quantity.ToIndividual = true;
			udfs.UdfSetupInsert(price);
			udfs.UdfSetupInsert(quantity);
			string quantityId = udfs.ReadUdfDefinitionAlternateID(quantity.Key);
			UdfSetupNumericFormula total = new UdfSetupNumericFormula();
			total.Name.Value = "Total";
			total.ForAbEntry = total.ToIndividual = true;
			total.DecimalPlaces.Value = 2;
			// The formula names fields by alternate id: {U.id} for user fields and {C.LastName}
			// for the contact field. With price 2.5, quantity 4 and a seven-letter last name, the
			// total is 2.5 * 4 + 7 = 17.
			total.Formula.Value = "{U." + udfs.ReadUdfDefinitionAlternateID(price.Key) + "} * {U." + quantityId + "} + LEN({C.LastName})";
			udfs.UdfSetupInsert(total);
			Individual entry = new Individual();
			entry.LastName.Value = "Babbage";
			master.CreateAbEntryAccess(login).Insert(entry);
			udfs.SetFieldValue(price.Key, entry.Key, "2.5", null);
			udfs.SetFieldValue(quantity.Key, entry.Key, "4", null);

			ErrorMessage error = null;
			// Only the quantity's numeric id is named as changed; the total uses it, so the total
			// is recalculated.
			ArrayList changed = new ArrayList { int.Parse(quantityId) };
			Assert.True(WebServiceTests.InRequest(() => new Service().UdfAccessCalculateAffectedFormulaUDFs(login, entry.Key, changed, out error)));
			Assert.Equal("17", udfs.GetFieldValue(int.Parse(udfs.ReadUdfDefinitionAlternateID(total.Key)), entry.Key, ""));

			udfs.SetFieldValue(quantity.Key, entry.Key, "many", null);
			// A non-numeric quantity makes the recalculation fail, returning false and an error
			// that names the formula field.
			Assert.False(WebServiceTests.InRequest(() => new Service().UdfAccessCalculateAffectedFormulaUDFs(login, entry.Key, changed, out error)));
			Assert.StartsWith("The formula of Total cannot be worked out", error.Message);
		}

		[Fact]
		public void SavedSearchStringForAnEntryKindKeepsOnlyThatKind()
		{
			AddressBookMaster master;
			string login = Login("sales.db", "Sales", out master);
			SearchCatalogAccess catalogs = master.CreateSearchCatalogAccess(login);
			SearchCatalog catalog = new SearchCatalog();
			catalog.Name.Value = "A names";
			catalogs.Insert(catalog);
			catalogs.SetSearchString(catalog.Key, MxSearchString.MakeLIKE("FullName", "A%"));

			string search = null;
			ErrorMessage error = null;
			Assert.True(WebServiceTests.InRequest(() => new Service().SearchCatalogAccessReadSearchStringForObjectType(login, catalog.Key, 10, ref search, out error)));
			// For object type 10 the service ANDs the saved search with a Company entry type test;
			// type 1 below gets the stored string unchanged.
			Assert.Equal(MxSearchString.MakeAND(MxSearchString.MakeLIKE("FullName", "A%"), MxSearchString.MakeEQ("AbEntryType", "Company")), search);
			Assert.Equal(MxSearchString.MakeLIKE("FullName", "A%"), catalogs.ReadSearchStringForObjectType(catalog.Key, 1));
		}

		[Fact]
		public void SyncScheduleIsReadBackForItsUserAndTable()
		{
			AddressBookMaster master;
			string login = Login("sales.db", "Sales", out master);
			MECISyncSchedule schedule = new MECISyncSchedule();
			schedule.MaxUserId.Value = "MASTER";
			schedule.SyncTable.Value = "AbEntry";
			schedule.RecurType.Value = 2;
			// The schedule is saved straight into the store, and the access object then finds it.
			new AbStore(Path.Combine(folder.Path, "sales.db")).Save(schedule);

			MECISyncScheduleAccess access = master.CreateMECISyncScheduleAccess(login);
			Assert.Equal(2, access.ReadList(MxSearchString.MakeEQ("MaxUserId", "MASTER"), 0)[0].RecurType.Value);
			// The lower-case user id still finds the schedule saved for MASTER, while a different
			// table finds none.
			Assert.True(access.RecordExists("master", "AbEntry", ""));
			Assert.False(access.RecordExists("master", "CSCase", ""));
		}
	}
}
