/*
 * Exercises the notes and documents of an address-book entry: the notes tab's grid provider and
 * its type filter, note category options, and document upload, download and replacement. It also
 * covers the WDOC and WNOTE search functions, which find entries by a word in a document or a
 * note. The constructor inserts a fresh company for each test, because xUnit builds a new instance
 * per test, and AddNote attaches typed notes to it. The grid tests open an employee request first,
 * so the session holds the logged-in user and the string resource manager that
 * NoteGridDataProvider takes.
 */
using System;
using System.Data;
using System.IO;
using System.Web;
using System.Web.UI;
using Valraria.Data;
using Xunit;

namespace Valraria.Tests
{
	[Collection("data folder")]
	public class NotesDocumentsTests : SalesAddressBook
	{
		/// <summary>
		/// Key of the company the constructor inserts; every note and document in this class hangs
		/// off it unless a test inserts another entry.
		/// </summary>
		private readonly string company;

		public NotesDocumentsTests()
		{
			Company c = new Company();
			c.CompanyName.Value = "Acme Ltd";
			master.CreateAbEntryAccess(login).Insert(c);
			company = c.Key;
		}

		/// <summary>
		/// Attaches a note with the given text and numeric type to the company; the grid's type
		/// filter later selects on the same number, e.g. a type-1 note is listed under filter value
		/// "1".
		/// </summary>
		private void AddNote(string text, int type)
		{
			Note note = new Note(company);
			note.Text.Value = text;
			note.Type.Value = type;
			master.CreateNoteAccess(login).Insert(note);
		}

		[Fact]
		public void NotesTabGridListsTheEntrysNotesOfTheTypeChosen()
		{
			// The returned session supplies the user and string manager that the grid provider
			// needs; the page only hosts the request.
			var session = EmployeeRequest.Open(new Page(), "Dialogs/TabbedDialogs/Dialog.aspx", master, login);
			AddNote("Called about the order", 1);
			AddNote("Sent the price list", 3);
			NoteGridDataProvider grid = new NoteGridDataProvider(master, login, (User)session["loggedInUser"], (Valraria.Administrator.StrResourceMgr)session["StringResourceManager"]);
			grid.ParentKey = company;
			// OnToolbarData runs before any OnInitAll in these tests, and the type filter's items
			// are read only after it.
			grid.OnToolbarData();
			Assert.Equal(2, grid.OnInitAll().Rows.Count);
			// With the filter at "1", the type-3 note drops out, which leaves one row.
			grid.TypeFilter.Value = "1";
			DataTable calls = grid.OnInitAll();
			Assert.Single(calls.Rows);
			Assert.Contains("Called about the order", calls.Rows[0].ItemArray);
		}

		[Fact]
		public void NoteCategoriesOfACaseAreNoListOfUsers()
		{
			Note note = new Note(company);
			// No case note categories are defined here, so the kind-2 list comes back empty even
			// though the note's parent is a company.
			Assert.Empty(master.CreateOptionAccess(login).ReadList(note.Category.OptionListId, note.Category.FieldName, "", 2));
		}

		[Fact]
		public void NotesTabGridShowsEachNotesTypeByName()
		{
			var session = EmployeeRequest.Open(new Page(), "Dialogs/TabbedDialogs/Dialog.aspx", master, login);
			AddNote("Sent the offer", 1);
			var strings = (Valraria.Administrator.StrResourceMgr)session["StringResourceManager"];
			NoteGridDataProvider grid = new NoteGridDataProvider(master, login, (User)session["loggedInUser"], strings);
			grid.ParentKey = company;
			grid.OnToolbarData();
			// the type column (8) shows the type's name, as read with the note
			Assert.Equal(strings.GetString(-1, "GEN_NOTETYPE_MAIL_OUTS"), grid.OnInitAll().Rows[0][8]);
		}

		[Fact]
		public void NotesTabTypeFilterOfANewAddressBookListsAManualNoteUnderManual()
		{
			var session = EmployeeRequest.Open(new Page(), "Dialogs/TabbedDialogs/Dialog.aspx", master, login);
			// This note's Type is never set, yet filter value "0" below lists it, so an untyped
			// note counts as manual.
			Note manual = new Note(company);
			manual.Text.Value = "Met them at the fair";
			master.CreateNoteAccess(login).Insert(manual);
			AddNote("Phone Call: Acme Ltd", 2);
			NoteGridDataProvider grid = new NoteGridDataProvider(master, login, (User)session["loggedInUser"], (Valraria.Administrator.StrResourceMgr)session["StringResourceManager"]);
			grid.ParentKey = company;
			grid.OnToolbarData();
			var values = new System.Collections.Generic.List<string>();
			foreach (Valraria.Web.UI.MaxGrid.MaxGrid2ToolbarElementItem item in grid.TypeFilter.Items) values.Add(item.KeyValue);
			// xUnit's Subset checks that the second set lies within the first, so the filter must
			// offer at least these five keys and may offer more.
			Assert.Subset(new System.Collections.Generic.HashSet<string>(values), new System.Collections.Generic.HashSet<string> { "0", "1", "2", "3", "14" });
			grid.TypeFilter.Value = "0";
			DataTable manuals = grid.OnInitAll();
			Assert.Single(manuals.Rows);
			Assert.Contains("Met them at the fair", manuals.Rows[0].ItemArray);
		}

		[Fact]
		public void DocumentSearchFindsTheEntryByAWordInItsFile()
		{
			Document doc = new Document(company);
			doc.Description.Value = "Manifest";
			master.CreateDocumentAccess(login).Insert(doc, "manifest.txt", new MemoryStream(System.Text.Encoding.UTF8.GetBytes("Species on board: zebrafish")));
			// The WDOC queries below look inside the stored file's text, a capability this check
			// confirms first.
			Assert.True(master.CreateDocumentAccess(login).IsFullTextSearchingSupported());
			AbEntryAccess entries = master.CreateAbEntryAccess(login);
			// as the documents search dialog writes it, "zeb*" as "zeb%"
			Assert.Equal(company, ((AbEntry)Assert.Single(entries.ReadList("WDOC(\"zeb%fish\",\"1900-01-01\",\"2035-12-12\",\"\",\"0\",\"\",\"\",\"\")"))).Key);
			// A word that is in no file yields no entries, so the match above comes from the
			// file's text and is not a catch-all.
			Assert.Empty(entries.ReadList("WDOC(\"walrus\",\"1900-01-01\",\"2035-12-12\",\"\",\"0\",\"\",\"\",\"\")"));
		}

		[Fact]
		public void DocumentsTabUploadIsDownloadedWithTheSameBytesAndReplaced()
		{
			DocumentAccess docs = master.CreateDocumentAccess(login);
			Document doc = new Document(company);
			doc.Description.Value = "Offer";
			// The bytes include 0x00 and 0xFF, so the comparison after download shows the file
			// passes through byte for byte and not as text.
			byte[] content = { 0x25, 0x50, 0x44, 0x46, 0x00, 0xFF };
			docs.Insert(doc, "offer.pdf", new MemoryStream(content));
			// Download writes into the given folder under the stored file name, which is why the
			// name check below expects offer.pdf.
			string path = docs.Download(doc.Key, Path.Combine(folder.Path, "dl"));
			Assert.Equal(content, File.ReadAllBytes(path));
			Assert.Equal("offer.pdf", Path.GetFileName(path));
			Document stored = docs.ReadList(MxSearchString.MakeKEY(doc.Key))[0];
			// TypeName takes the uploaded file name's extension, and Creator is the logged-in
			// MASTER user's key.
			Assert.Equal(".pdf", stored.TypeName.Value);
			Assert.Equal(User.GetUserKeyFromId("MASTER"), stored.Creator.Value);

			// SetData replaces the stored bytes under the same document key; the read that follows
			// shows DocumentBytes as the new length, 3.
			docs.SetData(doc.Key, "offer2.txt", new MemoryStream(new byte[] { 1, 2, 3 }));
			Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(docs.Download(doc.Key, Path.Combine(folder.Path, "dl2"))));
			Assert.Equal(3, docs.ReadList(MxSearchString.MakeKEY(doc.Key))[0].DocumentBytes.Value);
		}

		[Fact]
		public void NoteAndDocumentSearchesFindTheEntriesOfTheTypesTicked()
		{
			AddNote("Second call: quote sent", 1);
			Individual ann = new Individual();
			ann.LastName.Value = "Smith";
			AbEntryAccess entries = master.CreateAbEntryAccess(login);
			entries.Insert(ann);
			Note annNote = new Note(ann.Key);
			annNote.Text.Value = "quote for Ann";
			master.CreateNoteAccess(login).Insert(annNote);
			// as the notes search dialog writes it: the notes' criteria, then the entry types ticked
			string note = "WNOTE(\"quote\",\"\",\"\",\"\",\"\",\"\",\"\",\"\")";
			// Two entries match: the company through "Second call: quote sent" and Ann through
			// "quote for Ann".
			Assert.Equal(2, entries.ReadList(note).Count);
			// Wrapping WNOTE in an AND with an entry-type test narrows the result to companies,
			// which leaves only the class's company.
			AbEntryList companies = entries.ReadList("AND(EQ(AbEntryType, \"Company\"), " + note + ")");
			Assert.Single(companies);
			Assert.Equal(company, companies[0].Key);
			Assert.Empty(entries.ReadList("WNOTE(\"invoice\",\"\",\"\",\"\",\"\",\"\",\"\",\"\")"));
		}
	}
}
