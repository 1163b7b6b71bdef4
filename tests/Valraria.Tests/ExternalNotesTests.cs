/*
 * Follows a portal customer from sign-up to a note and a document on an entry it creates. The
 * customer's individual is saved straight to the store with last name, e-mail address and PIN, and
 * ExternalLoginCreate must match those values to create the login. ExternalLogin then returns the
 * session and the visitor's key, and every later access object is made with that session. The
 * document's bytes include 0 and 255, so the round trip through Insert and Download must keep
 * binary content unchanged.
 */
using System;
using System.IO;
using Valraria.Data;
using Valraria.External;
using Xunit;

namespace Valraria.Tests
{
	[Collection("data folder")]
	public class ExternalNotesTests : SalesAddressBook
	{
		[Fact]
		public void CustomerAddsANoteAndADocumentToItsLeadAndReadsThemBack()
		{
			Individual bob = new Individual();
			bob.LastName.Value = "Stone";
			bob.EmailAddress1.Value = "bob@example.com";
			bob.PortalPin.Value = "1234";
			new AbStore(Path.Combine(folder.Path, "sales.db")).Save(bob);
			master.ExternalLoginCreate("MA_CUSTOMER", "", "", "Stone", "bob@example.com", "1234", "bob", "pw");
			string visitor;
			string login = master.ExternalLogin("MA_CUSTOMER", "", "", "bob", "pw", out visitor);
			Company acme = new Company();
			acme.CompanyName.Value = "Acme Ltd";
			master.CreateAbEntryAccess(login).Insert(acme);

			// the tabs take the dialog's entry for each of the address book's kinds of entry
			Assert.Equal(MaxBaseClass.workgroupObjectType, ObjectType.GetObjectType(acme.Key));
			Assert.Equal(ObjectType.AdditionalAddress, ObjectType.GetObjectType(visitor));

			NoteAccess notes = master.CreateNoteAccess(login);
			Note note = new Note(acme.Key);
			note.Text.Value = "Wants a quote";
			notes.Insert(note);
			Assert.Equal("Wants a quote", notes.ReadList(Valraria.Employee.Search.KEY(note.Key))[0].Text.Value);

			DocumentAccess docs = master.CreateDocumentAccess(login);
			Document doc = new Document(acme.Key);
			byte[] content = { 1, 2, 3, 0, 255 };
			docs.Insert(doc, "prices.bin", new MemoryStream(content));
			// Download writes the file under the Temp folder and returns its path, which is read
			// back byte for byte.
			Assert.Equal(content, File.ReadAllBytes(docs.Download(doc.Key, Path.Combine(folder.Path, "Temp"))));
		}
	}
}
