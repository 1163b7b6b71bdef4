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
			Assert.Equal(new[] { "Contract" }, options.ReadList(stored.Category).Cast<Option>().Select(o => o.FieldValue));
		}

		private class OppDialog : MaxTabbedOpportunityDialog
		{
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
