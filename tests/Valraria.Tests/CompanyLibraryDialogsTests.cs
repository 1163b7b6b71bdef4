/*
 * Exercises the company library's folders and documents through its access object and its move
 * dialog. Each test gets a fresh address book from the base class and a folder made in the
 * constructor. AddDocument uses that folder's key as the parent of an OLE document inserted from a
 * small text file. The move test fills the dialog's hidden input, list and validator fields by
 * reflection, opens it as an employee request and calls its save handler directly.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Valraria.Data;
using Xunit;

namespace Valraria.Tests
{
	[Collection("data folder")]
	public class CompanyLibraryDialogsTests : SalesAddressBook
	{
		private readonly CompanyLibAccess library;
		private readonly string prices;

		public CompanyLibraryDialogsTests()
		{
			library = master.CreateCompanyLibAccess(login);
			CompanyLibFolderInfo f = new CompanyLibFolderInfo();
			f.Name.Value = "Price lists";
			library.Insert(f);
			// The key is read after Insert, so it is the key the stored folder got; documents made
			// by AddDocument go under it.
			prices = f.Key;
		}

		private CompanyLibDocInfo AddDocument(string name)
		{
			// Every call writes the same file; its twelve characters give the 12 bytes the size
			// assertion expects.
			string path = Path.Combine(folder.Path, "prices.txt");
			File.WriteAllText(path, "Widget 10.00");
			CompanyLibDocInfo doc = new CompanyLibDocInfo(LibraryDataType.OLE);
			doc.ParentFolder = prices;
			doc.Name.Value = name;
			library.Insert(doc, path, false);
			return doc;
		}

		[Fact]
		public void NewAddressBooksLibraryHoldsTheTopFolderThatTheNewFolderDialogAddsTo()
		{
			string top = null;
			// The top folder is found by its display name; with several matches the last one wins,
			// and with none top stays null.
			foreach (Option o in library.ReadFolderOptionList(null)) if (o.DisplayValue == "Company Library") top = o.Key;
			Assert.NotNull(top);
			CompanyLibFolderInfo first = new CompanyLibFolderInfo();
			first.ParentFolder = top;
			first.Name.Value = "Offers";
			library.Insert(first);
			// the library page walks up from a new folder to the top, which has no parent
			Assert.Equal(top, library.GetParentFolder(first.Key));
			Assert.Null(library.GetParentFolder(top));
		}

		[Fact]
		public void DocumentAddedFromAFileIsListedInItsFolderWithItsDates()
		{
			CompanyLibDocInfo doc = AddDocument("Prices 2026");
			CompanyLibInfoList items = library.ReadList(prices, null);
			// The folder is new for each test, so this document is its only item.
			Assert.Single(items);
			Assert.Equal("Prices 2026", items[0].Name.Value);
			CompanyLibDocInfo read = library.ReadDocumentInfo(doc.Key);
			Assert.Equal(12, read.Size.Value);
			// Both dates go through their string form, so they are compared only at the precision
			// that form keeps.
			Assert.Equal(Convert.ToDateTime(read.CreationDate.ToString()), Convert.ToDateTime(read.LastAccessDate.ToString()));
		}

		[Fact]
		public void RenamedDocumentIsFoundByAuthorAndAnEmptyNameIsRefused()
		{
			CompanyLibDocInfo doc = library.ReadDocumentInfo(AddDocument("Prices 2026").Key);
			doc.Name.Value = "Prices 2026 final";
			library.Update(doc);
			// The search returns a table from document key to its current name, so the renamed
			// name is what is found.
			Hashtable found = master.CreateDocumentAccess(login).ReadCompanyLibrarySearchHash(MxSearchString.MakeEQ("Creator", doc.Creator.Value), "");
			Assert.Equal("Prices 2026 final", found[doc.Key]);

			doc.Name.Value = "";
			Assert.Throws<MxValidationException>(() => library.Update(doc));
		}

		[Fact]
		public void LibraryPageTellsANoteFromADocumentByTheOptionsFieldValue()
		{
			AddDocument("Prices 2026");
			CompanyLibDocInfo memo = new CompanyLibDocInfo(LibraryDataType.Note);
			memo.Name.Value = "Price memo";
			memo.ParentFolder = prices;
			library.Insert(memo, "<p>Up in May</p>");
			Hashtable types = new Hashtable();
			// Upper-casing makes the check ignore the case FieldValue is stored in; a repeated
			// display name would overwrite the earlier entry.
			foreach (Option o in library.ReadDocumentOptionList(prices)) types[o.DisplayValue] = o.FieldValue.ToUpper();
			// the library page links a note to its edit dialog when FieldValue reads NOTE
			Assert.Equal("NOTE", types["Price memo"]);
			Assert.NotEqual("NOTE", types["Prices 2026"]);
		}

		[Fact]
		public void FolderMovedTogetherWithItsSubfolderKeepsTheSubfolderInside()
		{
			string top = null;
			foreach (Option o in library.ReadFolderOptionList(null)) if (o.DisplayValue == "Company Library") top = o.Key;
			CompanyLibFolderInfo offers = new CompanyLibFolderInfo(), old = new CompanyLibFolderInfo(), archive = new CompanyLibFolderInfo();
			offers.ParentFolder = top;
			offers.Name.Value = "Offers";
			library.Insert(offers);
			old.ParentFolder = offers.Key;
			old.Name.Value = "Old";
			library.Insert(old);
			archive.ParentFolder = top;
			archive.Name.Value = "Archive";
			library.Insert(archive);
			Dialogs_CompanyLibrary_MoveCompanyLibItem page = new Dialogs_CompanyLibrary_MoveCompanyLibItem();
			foreach (FieldInfo f in page.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
				if (f.FieldType == typeof(HtmlInputHidden) || f.FieldType == typeof(DropDownList) || f.FieldType == typeof(CustomValidator)) f.SetValue(page, Activator.CreateInstance(f.FieldType));
			EmployeeRequest.Open(page, "Dialogs/CompanyLibrary/MoveCompanyLibItem.aspx", master, login);
			// HttpUtility.UrlEncode uses UTF-8, so the request decodes the keys with the same
			// encoding.
			HttpContext.Current.Request.ContentEncoding = System.Text.Encoding.UTF8;
			// both the folder and its subfolder are ticked in the library
			((HtmlInputHidden)page.GetType().GetField("hidSelNodeKeys", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(page)).Value = HttpUtility.UrlEncode(offers.Key) + "|" + HttpUtility.UrlEncode(old.Key);
			((DropDownList)page.GetType().GetField("ddlFolderList", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(page)).Items.Add(new ListItem("Archive", archive.Key));
			page.GetType().GetMethod("imgLinkSave_OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { null, EventArgs.Empty });

			Assert.True(((CustomValidator)page.GetType().GetField("vcmError", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(page)).IsValid);
			// The subfolder stays under its folder rather than being moved to the archive on its
			// own.
			Assert.Equal(archive.Key, library.GetParentFolder(offers.Key));
			Assert.Equal(offers.Key, library.GetParentFolder(old.Key));
		}
	}
}
