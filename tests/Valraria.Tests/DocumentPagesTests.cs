/*
 * Tests notes, record documents and the company library, both through the direct access classes
 * and through the web service. The web service types are reached through the extern alias
 * webservice, because the same type names exist in Valraria.Data. The constructor adds a company
 * record, and every note and record document is attached to its key. Web service calls run inside
 * WebServiceTests.InRequest and must return true.
 */
extern alias webservice;
using System;
using System.Collections;
using System.IO;
using Valraria.Data;
using Xunit;
using Service = webservice::ValrariaWebServiceData;
using ErrorMessage = webservice::ErrorMessage;
using WebNote = webservice::Note;
using WebDocument = webservice::Document;
using WebOption = webservice::Option;
using WebLibInfo = webservice::CompanyLibInfo;

namespace Valraria.Tests
{
	[Collection("data folder")]
	public class DocumentPagesTests : SalesAddressBook
	{
		private readonly string company;

		public DocumentPagesTests()
		{
			Company c = new Company();
			c.CompanyName.Value = "Acme Ltd";
			master.CreateAbEntryAccess(login).Insert(c);
			company = c.Key;
		}

		/// <summary>
		/// Inserts a note of the given type on the company through the web service, and returns the
		/// note as the service left it after the by-ref insert.
		/// </summary>
		private WebNote AddNote(string text, int type)
		{
			WebNote note = new WebNote();
			note.Text.Value = text;
			note.Type.Value = type;
			WebNote none = null;
			ErrorMessage error = null;
			Assert.True(WebServiceTests.InRequest(() => new Service().NoteAccessInsert(login, ref note, company, ref none, out error)));
			return note;
		}

		private WebNote[] ReadNotes(string search)
		{
			WebNote[] notes = null;
			ErrorMessage error = null;
			Assert.True(WebServiceTests.InRequest(() => new Service().NoteAccessReadList(login, search, 0, ref notes, out error)));
			return notes;
		}

		[Fact]
		public void NoteIsAddedEditedListedByTypeAndDeleted()
		{
			WebNote call = AddNote("Called about the order", 1);
			AddNote("Sent the price list", 3);
			ErrorMessage error = null;
			call.Text.Value = "Called back about the order";
			Assert.True(WebServiceTests.InRequest(() => new Service().NoteAccessUpdate(login, ref call, out error)));

			// The company key together with type 1 selects only the edited call and leaves out the
			// type 3 note, although the company holds 2 notes.
			WebNote[] calls = ReadNotes(Valraria.Employee.Search.AND(Valraria.Employee.Search.EQ("KEY", company), Valraria.Employee.Search.EQ("Type", "1")));
			Assert.Single(calls);
			Assert.Equal("Called back about the order", calls[0].Text.Value);
			Assert.Equal(2, master.CreateNoteAccess(login).ReadNoteCount(company));

			Assert.True(WebServiceTests.InRequest(() => new Service().NoteAccessDelete(login, call.Key, out error)));
			// After the delete, one note remains on the company.
			Assert.Single(ReadNotes(MxSearchString.MakeKEY(company)));
		}

		[Fact]
		public void UploadedDocumentIsDownloadedWithTheSameBytes()
		{
			// The content includes a zero byte and a 0xFF byte, so the download must return the
			// raw bytes unchanged, with their length in count.
			byte[] content = { 0x25, 0x50, 0x44, 0x46, 0x00, 0xFF, 0x10 };
			Document doc = new Document(company);
			doc.Description.Value = "Offer";
			master.CreateDocumentAccess(login).Insert(doc, "offer.pdf", content);

			WebDocument download = new WebDocument();
			download.Key = doc.Key;
			byte[] bytes = null;
			int count = 0;
			ErrorMessage error = null;
			Assert.True(WebServiceTests.InRequest(() => new Service().DocumentAccessDownloadBytes(login, ref download, ref bytes, ref count, out error)));
			Assert.Equal(content, bytes);
			Assert.Equal(content.Length, count);
			Assert.Equal("Offer", download.Description.Value);
		}

		[Fact]
		public void RecordDocumentsAreFoundByTheirNameWithinTheRecord()
		{
			Document doc = new Document(company);
			doc.Description.Value = "Renewal offer";
			master.CreateDocumentAccess(login).Insert(doc, "offer.pdf", new byte[] { 1 });
			DocumentAccess documents = master.CreateDocumentAccess(login);
			// Ren% matches the description but not the file name, so the Name searched here
			// follows the description. A pattern that matches nothing gives an empty list.
			Assert.Single(documents.ReadList(Valraria.Wireless.Search.AND(Valraria.Wireless.Search.KEY(company), MxSearchString.MakeLIKE("Name", "Ren%"))));
			Assert.Empty(documents.ReadList(Valraria.Wireless.Search.AND(Valraria.Wireless.Search.KEY(company), MxSearchString.MakeLIKE("Name", "Zebra%"))));
		}

		[Fact]
		public void LibraryFolderHoldsADocumentThatIsMovedAndDeletedWithTheFolder()
		{
			CompanyLibAccess library = master.CreateCompanyLibAccess(login);
			CompanyLibFolderInfo contracts = new CompanyLibFolderInfo();
			contracts.Name.Value = "Contracts";
			library.Insert(contracts);
			CompanyLibFolderInfo archive = new CompanyLibFolderInfo();
			archive.Name.Value = "Archive";
			library.Insert(archive);
			string file = Path.Combine(folder.Path, "terms.txt");
			File.WriteAllText(file, "Terms");
			CompanyLibDocInfo terms = new CompanyLibDocInfo(LibraryDataType.EmbededDocument);
			terms.ParentFolder = contracts.Key;
			library.Insert(terms, file, false);

			library.Move(terms.Key, archive.Key);
			WebLibInfo[] inArchive = null;
			ErrorMessage error = null;
			Assert.True(WebServiceTests.InRequest(() => new Service().CompanyLibAccessReadDocumentList(login, archive.Key, ref inArchive, out error)));
			Assert.Equal("terms.txt", Assert.Single(inArchive).Name.Value);
			Assert.Empty(library.ReadDocumentList(contracts.Key));

			// A folder that still holds a document cannot be deleted without the flag; with the
			// flag set, the document goes too.
			Assert.Throws<MxValidationException>(() => library.DeleteFolder(archive.Key, false));
			library.DeleteFolder(archive.Key, true);
			Assert.Empty(library.ReadList(MxSearchString.MakeKEY(terms.Key)));
		}

		[Fact]
		public void FolderCannotBeMovedIntoItsOwnSubfolder()
		{
			CompanyLibAccess library = master.CreateCompanyLibAccess(login);
			CompanyLibFolderInfo top = new CompanyLibFolderInfo();
			top.Name.Value = "Top";
			library.Insert(top);
			CompanyLibFolderInfo sub = new CompanyLibFolderInfo();
			sub.Name.Value = "Sub";
			sub.ParentFolder = top.Key;
			library.Insert(sub);
			Assert.Throws<MxValidationException>(() => library.Move(top.Key, sub.Key));
			// The rejected move leaves the hierarchy intact: the parent list of Sub runs from the
			// folder itself up to Top.
			Assert.Equal(new[] { "Sub", "Top" }, Names(master.CreateDocumentAccess(login).GetParentFolderList(sub.Key)));
		}

		/// <summary>
		/// Returns the options' display values in list order.
		/// </summary>
		private static string[] Names(OptionList list)
		{
			ArrayList names = new ArrayList();
			foreach (Option o in list) names.Add(o.DisplayValue);
			return (string[])names.ToArray(typeof(string));
		}

		[Fact]
		public void LibrarySearchFindsDocumentsByNameBeneathTheFolder()
		{
			CompanyLibAccess library = master.CreateCompanyLibAccess(login);
			CompanyLibFolderInfo top = new CompanyLibFolderInfo();
			top.Name.Value = "Top";
			library.Insert(top);
			CompanyLibDocInfo report = new CompanyLibDocInfo(LibraryDataType.Note);
			report.Name.Value = "Quarter report";
			report.ParentFolder = top.Key;
			library.Insert(report, "<p>Up</p>");
			CompanyLibDocInfo other = new CompanyLibDocInfo(LibraryDataType.Note);
			other.Name.Value = "Quarter plan";
			library.Insert(other, "<p>Plan</p>");

			// Both notes match Quarter%, but only the one under Top lies beneath that folder; the
			// results are keyed by document key.
			Hashtable found = master.CreateDocumentAccess(login).ReadCompanyLibrarySearchHash(MxSearchString.MakeLIKE("Name", "Quarter%"), top.Key);
			Assert.Equal(new[] { report.Key }, new ArrayList(found.Keys).ToArray());
		}

		[Fact]
		public void AnnouncementsAreTheLibraryDocumentsOfThatCategoryWithTheirText()
		{
			CompanyLibAccess library = master.CreateCompanyLibAccess(login);
			CompanyLibDocInfo news = new CompanyLibDocInfo(LibraryDataType.Note);
			news.Name.Value = "Office closed on Friday";
			news.Category.Value = "Announcement";
			library.Insert(news, "<p>Closed</p>");
			CompanyLibDocInfo plain = new CompanyLibDocInfo(LibraryDataType.Note);
			plain.Name.Value = "Notes";
			library.Insert(plain, "x");

			WebOption[] list = null;
			ErrorMessage error = null;
			// Only the note in the Announcement category is listed.
			Assert.True(WebServiceTests.InRequest(() => new Service().DocumentAccessReadAnnouncementList(login, ref list, out error)));
			Assert.Equal(news.Key, Assert.Single(list).Key);
			string body = "", type = "", name = "";
			// GetText fills in the stored body, and its type must come back as HTML.
			master.CreateDocumentAccess(login).GetText(news.Key, ref body, ref type, ref name);
			Assert.Equal("<p>Closed</p>", body);
			Assert.Equal("HTML", type);
		}
	}
}
