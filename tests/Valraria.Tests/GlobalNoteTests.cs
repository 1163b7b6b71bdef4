/*
 * Runs the global edit's note step against a real address book through a minimal dialog. The
 * constructor gives the dialog the base class's master and login and reads the logged-in user.
 * Each test creates companies and fills the dialog's storage the way the note tab does. It then
 * calls AddGlobalNote once per entry key, and NotesOf reads the notes back for one parent.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI.HtmlControls;
using Valraria.Data;
using Valraria.Web.UI;
using Xunit;

namespace Valraria.Tests
{
	[Collection("data folder")]
	public class GlobalNoteTests : SalesAddressBook
	{
		/// <summary>
		/// xUnit builds a new test class instance for each test, so every test gets its own dialog
		/// with an empty storage.
		/// </summary>
		private readonly Dialog dialog = new Dialog();

		/// <summary>A global edit dialog as the note tab sees it: its storage, address book and user.</summary>
		private class Dialog : IGlobalEditDialog
		{
			public string CurrentEntryKey { get { return ""; } }
			public bool IsWindowSwitch { get { return false; } }
			public HtmlInputHidden hidSelectedValues { get { return null; } }
			public PortalDataStorage MainContentDataStorage { get; } = new PortalDataStorage();
			public void SaveContentData() { }
			public AddressBookMaster Master { get; set; }
			public string LoginString { get; set; }
			public User CurrentUser { get; set; }
		}

		public GlobalNoteTests()
		{
			dialog.Master = master;
			dialog.LoginString = login;
			dialog.CurrentUser = dialog.Master.CreateUserAccess(dialog.LoginString).ReadLoggedInUser();
		}

		private string NewCompany(string name)
		{
			Company c = new Company();
			c.CompanyName.Value = name;
			dialog.Master.CreateAbEntryAccess(dialog.LoginString).Insert(c);
			return c.Key;
		}

		private Note[] NotesOf(string key)
		{
			// Reads the whole note list and filters by parent key, so notes on other entries never
			// count toward Single or Empty.
			return dialog.Master.CreateNoteAccess(dialog.LoginString).ReadList("", 0).Cast<Note>().Where(n => n.ParentKey.Value == key).ToArray();
		}

		[Fact]
		public void GlobalEditAddsTheNoteToEveryChosenEntry()
		{
			string a = NewCompany("Acme"), b = NewCompany("Bolt");
			// as the note tab keeps it: the editor HTML-encoded under its client id plus "h"
			dialog.MainContentDataStorage["Content_UltimateEditor1h"] = HttpUtility.HtmlEncode("<b>Price list sent</b>");
			dialog.MainContentDataStorage["Content$hidMarkImportant"] = "ON";
			foreach (string key in new[] { a, b }) MaxGlobalEditContentControl.AddGlobalNote(dialog, key);
			foreach (string key in new[] { a, b })
			{
				Note note = Assert.Single(NotesOf(key));
				Assert.Equal("<b>Price list sent</b>", note.RichText.Value);
				Assert.True(note.Important.Value);
			}
		}

		[Fact]
		public void GlobalEditWithoutNoteTextOrRightAddsNoNote()
		{
			string a = NewCompany("Acme");
			// The first call runs with no editor text. The second has text, but the user lacks the
			// note insert right. Neither call may add a note.
			MaxGlobalEditContentControl.AddGlobalNote(dialog, a);
			dialog.MainContentDataStorage["Content_UltimateEditor1h"] = "Call back";
			dialog.CurrentUser.Rights.NoteInsert.Value = false;
			MaxGlobalEditContentControl.AddGlobalNote(dialog, a);
			Assert.Empty(NotesOf(a));
		}
	}
}
