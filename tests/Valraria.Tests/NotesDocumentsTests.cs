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
		private readonly string company;

		public NotesDocumentsTests()
		{
			Company c = new Company();
			c.CompanyName.Value = "Acme Ltd";
			master.CreateAbEntryAccess(login).Insert(c);
			company = c.Key;
		}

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
			var session = EmployeeRequest.Open(new Page(), "Dialogs/TabbedDialogs/Dialog.aspx", master, login);
			AddNote("Called about the order", 1);
			AddNote("Sent the price list", 3);
			NoteGridDataProvider grid = new NoteGridDataProvider(master, login, (User)session["loggedInUser"], (Valraria.Administrator.StrResourceMgr)session["StringResourceManager"]);
			grid.ParentKey = company;
			grid.OnToolbarData();
			Assert.Equal(2, grid.OnInitAll().Rows.Count);
			grid.TypeFilter.Value = "1";
			DataTable calls = grid.OnInitAll();
			Assert.Single(calls.Rows);
			Assert.Contains("Called about the order", calls.Rows[0].ItemArray);
		}

		[Fact]
		public void DocumentsTabUploadIsDownloadedWithTheSameBytesAndReplaced()
		{
			DocumentAccess docs = master.CreateDocumentAccess(login);
			Document doc = new Document(company);
			doc.Description.Value = "Offer";
			byte[] content = { 0x25, 0x50, 0x44, 0x46, 0x00, 0xFF };
			docs.Insert(doc, "offer.pdf", new MemoryStream(content));
			string path = docs.Download(doc.Key, Path.Combine(folder.Path, "dl"));
			Assert.Equal(content, File.ReadAllBytes(path));
			Assert.Equal("offer.pdf", Path.GetFileName(path));
			Document stored = docs.ReadList(MxSearchString.MakeKEY(doc.Key))[0];
			Assert.Equal(".pdf", stored.TypeName.Value);
			Assert.Equal(User.GetUserKeyFromId("MASTER"), stored.Creator.Value);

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
			Assert.Equal(2, entries.ReadList(note).Count);
			AbEntryList companies = entries.ReadList("AND(EQ(AbEntryType, \"Company\"), " + note + ")");
			Assert.Single(companies);
			Assert.Equal(company, companies[0].Key);
			Assert.Empty(entries.ReadList("WNOTE(\"invoice\",\"\",\"\",\"\",\"\",\"\",\"\",\"\")"));
		}
	}
}
