using System;
using System.Collections;
using System.IO;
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
			prices = f.Key;
		}

		private CompanyLibDocInfo AddDocument(string name)
		{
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
			Assert.Single(items);
			Assert.Equal("Prices 2026", items[0].Name.Value);
			CompanyLibDocInfo read = library.ReadDocumentInfo(doc.Key);
			Assert.Equal(12, read.Size.Value);
			Assert.Equal(Convert.ToDateTime(read.CreationDate.ToString()), Convert.ToDateTime(read.LastAccessDate.ToString()));
		}

		[Fact]
		public void RenamedDocumentIsFoundByAuthorAndAnEmptyNameIsRefused()
		{
			CompanyLibDocInfo doc = library.ReadDocumentInfo(AddDocument("Prices 2026").Key);
			doc.Name.Value = "Prices 2026 final";
			library.Update(doc);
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
			foreach (Option o in library.ReadDocumentOptionList(prices)) types[o.DisplayValue] = o.FieldValue.ToUpper();
			// the library page links a note to its edit dialog when FieldValue reads NOTE
			Assert.Equal("NOTE", types["Price memo"]);
			Assert.NotEqual("NOTE", types["Prices 2026"]);
		}
	}
}
