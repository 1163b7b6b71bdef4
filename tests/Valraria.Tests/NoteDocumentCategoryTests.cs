/*
 * Checks that note and document categories come from the Administrator's per-kind UDF lists. Each
 * test defines list items through Define, stores records with the master's access objects, then
 * reads the options the UI would offer through OptionAccess.ReadList. The second test also reads
 * the site's DialogTabs.xml to confirm that the case and opportunity dialogs carry a documents
 * tab. The last test checks how the opportunity dialog's Mode setter treats Preview. The
 * collection attribute makes xUnit run these tests one after another with the other classes in the
 * same collection, since they share the data folder.
 */
using System.Linq;
using Valraria.Data;
using Valraria.Web.UI;
using Xunit;

namespace Valraria.Tests
{
	/// <summary>The categories that notes and documents offer (the Administrator's lists of each kind), and the opportunity dialog's notes tab.</summary>
	[Collection("data folder")]
	public class NoteDocumentCategoryTests : SalesAddressBook
	{
		/// <summary>
		/// Inserts one table item per name, in the order given, into the UDF list whose key the
		/// setup holds; the assertions below compare the read lists in that same order, e.g. "Call"
		/// then "Visit".
		/// </summary>
		private void Define(UdfSetup list, params string[] names)
		{
			foreach (string name in names)
			{
				UdfSetupTableItem item = new UdfSetupTableItem();
				item.Name.Value = name;
				master.CreateUdfAccess(login).UdfSetupTableItemInsert(list.Key, ref item);
			}
		}

		[Fact]
		public void NotesAndDocumentsOfferTheCategoriesTheAdministratorDefinesForTheirKind()
		{
			UdfAccess udfs = master.CreateUdfAccess(login);
			Define(udfs.ReadAbEntryNoteCategoryUdfSetup(), "Call", "Visit");
			Define(udfs.ReadCSCaseNoteCategoryUdfSetup(), "Escalation");
			Define(udfs.ReadAbEntryDocumentCategoryUdfSetup(), "Contract");
			Company acme = new Company();
			acme.CompanyName.Value = "Acme";
			master.CreateAbEntryAccess(login).Insert(acme);
			// The document is parented on the company's key, so its category list is the
			// address-book entry kind's; that is why "Contract" from
			// ReadAbEntryDocumentCategoryUdfSetup is expected for it.
			Document doc = new Document(acme.Key);
			doc.Description.Value = "Offer";
			master.CreateDocumentAccess(login).Insert(doc, "offer.pdf", new byte[] { 1 });
			OptionAccess options = master.CreateOptionAccess(login);
			Note note = new Note();
			// as the notes tab asks: the record's kind, 1 an address-book entry, 2 a case
			Assert.Equal(new[] { "Call", "Visit" }, options.ReadList(note.Category.OptionListId, note.Category.FieldName, "", 1).Cast<Option>().Select(o => o.FieldValue));
			Assert.Equal(new[] { "Escalation" }, options.ReadList(note.Category.OptionListId, note.Category.FieldName, "", 2).Cast<Option>().Select(o => o.DisplayValue));
			// as the documents tab asks for a stored document
			Document stored = master.CreateDocumentAccess(login).ReadList(MxSearchString.MakeKEY(doc.Key))[0];
			// The stored document's Category field carries its own list, so this overload needs no
			// kind number, unlike the two note reads above.
			Assert.Equal(new[] { "Contract" }, options.ReadList(stored.Category).Cast<Option>().Select(o => o.FieldValue));
		}

		[Fact]
		public void CasesAndOpportunitiesHaveADocumentsTabWhoseNewDocumentOffersTheirKindsCategories()
		{
			UdfAccess udfs = master.CreateUdfAccess(login);
			Define(udfs.ReadCSCaseDocumentCategoryUdfSetup(), "Contract");
			Define(udfs.ReadOpportunityDocumentCategoryUdfSetup(), "Proposal");
			Company acme = new Company();
			acme.CompanyName.Value = "Acme";
			master.CreateAbEntryAccess(login).Insert(acme);
			CSCase cs = new CSCase(acme.Key);
			cs.Subject.Value = "Printer jams";
			master.CreateCSCaseAccess(login).Insert(cs);
			Opportunity deal = new Opportunity(acme.Key, null);
			deal.Objective.Value = "New printers";
			master.CreateOpportunityAccess(login).Insert(deal);
			string tabs = System.IO.File.ReadAllText(OpportunityPagesTests.SiteFile("Employee/config/DialogTabs.xml"));
			OptionAccess options = master.CreateOptionAccess(login);
			// Each row holds the dialog id, the record key and the one category expected; a
			// document built on the case's or the opportunity's key offers only that kind's list,
			// so each assertion expects a single name.
			foreach (string[] kind in new[] { new[] { "cs", cs.Key, "Contract" }, new[] { "opp", deal.Key, "Proposal" } })
			{
				// The tempered pattern consumes any text except a closing dialog tag, so the docs
				// tab must sit inside that kind's own dialog element and not in a later one.
				Assert.Matches("<dialog id=\"" + kind[0] + "\">(?:(?!</dialog>)[\\s\\S])*<tab id=\"docs\" text=\"Documents\" url=\"Documents.ascx\" />", tabs);
				// as the Documents tab's Add offers them (Documents.ascx.cs ToAddMode, PrepareCombos)
				Assert.Equal(new[] { kind[2] }, options.ReadList(new Document(kind[1]).Category).Cast<Option>().Select(o => o.FieldValue));
			}
		}

		private class OppDialog : MaxTabbedOpportunityDialog
		{
			/// <summary>
			/// Binds this dialog to an employee request for the tabbed opportunity page under the
			/// given master and login.
			/// </summary>
			public OppDialog(AddressBookMaster master, string login) { EmployeeRequest.Open(this, "Dialogs/TabbedDialogs/OpportunityTabDlg.aspx", master, login); }
		}

		[Fact]
		public void AStoredOpportunityOpenedInPreviewIsViewedSoItsNotesTabListsItsNotes()
		{
			OppDialog dialog = new OppDialog(master, login);
			// the dialog opens a stored opportunity in Preview; the notes tab lists the notes in View
			dialog.Mode = MaxTabbedDialogMode.Preview;
			Assert.Equal(MaxTabbedDialogMode.View, dialog.Mode);
		}
	}
}
