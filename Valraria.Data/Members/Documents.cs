using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Text;

namespace Valraria.Data
{
	/// <summary>The kinds of a record's document (its Type); nothing in the pages sets another than a file's.</summary>
	public enum DocumentTypes : int
	{
		File = 0,
		Email = 3,
		URL = 4
	}

	public partial class MxAccess
	{
		/// <summary>
		/// At most max records (all when 0) that meet the search; a KEY term (or the field KEY) names the record or
		/// the record it belongs to, so KEY(entry key) gives the entry's notes or documents.
		/// </summary>
		protected TList ReadRecords<T, TList>(string search, int max, Func<T, string> parentOf) where T : MxObject, new() where TList : MxList<T>, new()
		{
			TList list = new TList();
			foreach (T record in Store.ReadAll<T>())
			{
				if (max > 0 && list.Count >= max) break;
				System.Collections.Generic.IDictionary<string, string> values = AbStore.Values(record);
				Document doc = record as Document;
				if (doc != null && !values.ContainsKey("Name")) values["Name"] = doc.Description.Value ?? "";
				if (doc != null) doc.Category.OptionListId = SystemFields.CategoryListOf(doc.ParentKey, false);
				foreach (string key in new string[] { record.Key, parentOf(record) })
				{
					if (string.IsNullOrEmpty(key)) continue;
					values["Key"] = key;
					if (MxSearchString.Matches(search, key, values, InFavoriteList)) { list.Add(record); break; }
				}
			}
			return list;
		}
	}

	[Serializable]
	public class CompanyLibInfoList : MxList<CompanyLibInfo> { }

	public partial class Note
	{
		public const int TypeOptionListId = 82042;
		/// <summary>The address book's note categories (the Administrator's list), which a note offers unless it is made for a record of another kind or the notes tab names the kind.</summary>
		public const int CategoryOptionListId = 60102;

		/// <summary>The note types by the numbers the pages give their notes (manual, printed letter, outgoing call, timer, incoming call).</summary>
		private static readonly string[,] Types = { { "0", "Manual" }, { "1", "Mail Outs" }, { "2", "Outgoing Calls" }, { "3", "Timed Notes" }, { "14", "Incoming Calls" } };

		/// <summary>Gives an address book whose notes have no type list the note types.</summary>
		internal static void EnsureTypes(AbStore store)
		{
			foreach (Option o in store.ReadAll<Option>())
				if (o.OptionListId == TypeOptionListId) return;
			for (int i = 0; i < Types.GetLength(0); i++) store.Save(new Option(TypeOptionListId, Types[i, 1], Types[i, 0]));
		}

		/// <summary>A new note of the parent record that starts with the default note's values.</summary>
		public Note(string parentKey, Note defaultNote) : this(parentKey)
		{
			if (defaultNote == null) return;
			Owner.Value = defaultNote.Owner.Value;
			ReadAccess.Value = defaultNote.ReadAccess.Value;
			Type.Text = defaultNote.Type.Text;
			TypeName.Value = defaultNote.TypeName.Value;
			Category.Value = defaultNote.Category.Value;
			Text.Value = defaultNote.Text.Value;
			RichText.Value = defaultNote.RichText.Value;
			Important.Text = defaultNote.Important.Text;
		}
	}

	public partial class NoteAccess
	{
		public NoteList ReadList(string search, int max) { return WithTypeNames(ReadRecords<Note, NoteList>(search, max, n => n.ParentKey.Value)); }

		/// <summary>The notes with the name of their type (Manual, Mail Outs ...) as the type's list holds it, which the notes grids show.</summary>
		private NoteList WithTypeNames(NoteList list)
		{
			if (list.Count == 0) return list;
			OptionList types = new OptionAccess(LoginString).ReadList(new Note().Type);
			foreach (Note note in list)
				foreach (Option o in types)
					if (o.FieldValue == note.Type.Value.ToString()) note.TypeName.Value = o.DisplayValue;
			return list;
		}

		public DefaultNote ReadDefaultCSCaseNoteText(string userKey) { return ReadDefaultNoteText("CSCase", userKey); }
		public DefaultNote ReadDefaultAbEntryNoteText(string userKey) { return ReadDefaultNoteText("AbEntry", userKey); }

		/// <summary>The number of notes of the record.</summary>
		public int ReadNoteCount(string parentKey)
		{
			int count = 0;
			foreach (Note note in Store.ReadAll<Note>()) if (note.ParentKey.Value == parentKey) count++;
			return count;
		}

		public DefaultNote ReadDefaultCampaignNote(string userKey) { return ReadDefaultNote("Campaign", userKey); }

		/// <summary>Keeps the note as the user's default note of the kind (AbEntry, CSCase, Campaign ...).</summary>
		private void SetDefaultNote(string kind, DefaultNote note, string userKey)
		{
			if (Store.Read<User>(userKey) == null) throw new MxRecordNotFoundException("The user was not found.");
			note.Key = "DefaultNote-" + kind + "-" + userKey;
			SaveObject(note);
		}

		public void SetDefaultAbEntryNote(DefaultNote note, string userKey) { SetDefaultNote("AbEntry", note, userKey); }
		public void SetDefaultCSCaseNote(DefaultNote note, string userKey) { SetDefaultNote("CSCase", note, userKey); }
		public void SetDefaultCampaignNote(DefaultNote note, string userKey) { SetDefaultNote("Campaign", note, userKey); }
	}

	public partial class DocumentAccess
	{
		private const string FilesTable = "CREATE TABLE IF NOT EXISTS DocumentFiles (Key TEXT PRIMARY KEY, FileName TEXT NOT NULL, Content BLOB)";

		/// <summary>The number of documents of the record.</summary>
		public int ReadDocumentCount(string parentKey)
		{
			int count = 0;
			foreach (Document d in Store.ReadAll<Document>()) if (d.ParentKey == parentKey) count++;
			return count;
		}

		/// <summary>Stores the document's changed fields; its record and file stay.</summary>
		public void Update(Document document)
		{
			Document stored = ReadObject<Document>(document.Key);
			document.ParentKey = stored.ParentKey;
			if (document.DocumentBytes.IsNull) document.DocumentBytes.Value = stored.DocumentBytes.Value;
			UpdateObject(document);
		}

		/// <summary>Deletes the document (of a record or of the company library) with its file.</summary>
		public void Delete(string key)
		{
			if (Store.Read<CompanyLibDocInfo>(key ?? "") != null) { new CompanyLibAccess(LoginString).DeleteDocument(key); return; }
			DeleteObject<Document>(key);
			Store.Execute(FilesTable);
			Store.Execute("DELETE FROM DocumentFiles WHERE Key = @p0", key);
		}

		/// <summary>The document's stored fields into document and its content into data; the number of bytes.</summary>
		public int DownloadBytes(Document document, ref byte[] data)
		{
			Document stored = ReadObject<Document>(document.Key);
			foreach (FieldInfo f in typeof(Document).GetFields(BindingFlags.Public | BindingFlags.Instance))
				f.SetValue(document, f.GetValue(stored));
			document.OwnerAddressBook = stored.OwnerAddressBook;
			string fileName;
			data = Content(document.Key, out fileName) ?? new byte[0];
			return data.Length;
		}

		/// <summary>The file's content and name of a document of a record, or of the company library.</summary>
		internal byte[] Content(string key, out string fileName)
		{
			fileName = "";
			Store.Execute(FilesTable);
			Store.Execute("CREATE TABLE IF NOT EXISTS CompanyLibFiles (Key TEXT PRIMARY KEY, Path TEXT NOT NULL, Content BLOB)");
			string sql = Store.Read(typeof(Document), key) ? "SELECT FileName, Content FROM DocumentFiles WHERE Key = @p0" : "SELECT Path, Content FROM CompanyLibFiles WHERE Key = @p0";
			using (Mono.Data.Sqlite.SqliteConnection con = Store.Open())
			using (Mono.Data.Sqlite.SqliteCommand cmd = new Mono.Data.Sqlite.SqliteCommand(sql, con))
			{
				cmd.Parameters.AddWithValue("@p0", key ?? "");
				using (Mono.Data.Sqlite.SqliteDataReader r = cmd.ExecuteReader())
				{
					if (!r.Read()) return null;
					fileName = Path.GetFileName((r.GetString(0) ?? "").Replace('\\', '/'));
					return r.IsDBNull(1) ? null : (byte[])r.GetValue(1);
				}
			}
		}

		/// <summary>Writes the document's file into the folder; its path. A library note is written as an HTML file.</summary>
		public string Download(string key, string folder)
		{
			string fileName;
			byte[] data = Content(key, out fileName);
			if (data == null)
			{
				string body = "", type = "", name = "";
				GetText(key, ref body, ref type, ref name);
				data = Encoding.UTF8.GetBytes(body);
				fileName = key + ".htm";
			}
			Directory.CreateDirectory(folder);
			string path = Path.Combine(folder, string.IsNullOrEmpty(fileName) ? key : fileName);
			File.WriteAllBytes(path, data);
			return path;
		}

		/// <summary>
		/// The text of a company library item: a note's text (format "HTML"), or a document's content as
		/// text with its file type (the extension) and file name.
		/// </summary>
		public void GetText(string key, ref string body, ref string fileType, ref string fileName)
		{
			CompanyLibDocInfo doc = Store.Read<CompanyLibDocInfo>(key ?? "");
			if (doc == null) throw new MxRecordNotFoundException("The document was not found.");
			string name;
			byte[] data = Content(key, out name);
			if (doc.DataType == LibraryDataType.Note || data == null)
			{
				body = ReadDescription<CompanyLibDocInfo>(key);
				fileType = "HTML";
				fileName = doc.Name.Value;
				return;
			}
			body = Encoding.UTF8.GetString(data);
			fileType = (doc.OleDocType.Value ?? Path.GetExtension(name)).TrimStart('.');
			fileName = name;
		}

		/// <summary>The company library's documents whose category (set on the item's properties page) is the one given, as options (name, key).</summary>
		private OptionList ReadListOfCategory(string category)
		{
			OptionList list = new OptionList();
			foreach (CompanyLibDocInfo d in Store.ReadAll<CompanyLibDocInfo>())
				if (string.Equals((d.Category.Value ?? "").Trim(), category, StringComparison.OrdinalIgnoreCase))
					list.Add(CompanyLibAccess.OptionOf(d));
			return list;
		}

		/// <summary>The company announcements: the library documents of the category "Announcement".</summary>
		public OptionList ReadAnnouncementList() { return ReadListOfCategory("Announcement"); }

		/// <summary>The dashboards: the library documents of the category "Dashboard".</summary>
		public OptionList ReadDashboardList() { return ReadListOfCategory("Dashboard"); }

		/// <summary>
		/// The company library's documents that meet the search, in the folder and the folders beneath it (the whole
		/// library when folderKey is empty), by key with their names.
		/// </summary>
		public Hashtable ReadCompanyLibrarySearchHash(string search, string folderKey)
		{
			Hashtable result = new Hashtable();
			foreach (CompanyLibDocInfo d in Store.ReadAll<CompanyLibDocInfo>())
			{
				if (!string.IsNullOrEmpty(folderKey) && !InFolder(d.ParentFolder, folderKey)) continue;
				System.Collections.Generic.IDictionary<string, string> values = AbStore.Values(d);
				values["LastModifyDate"] = d.LastAccessDate.IsNull ? d.CreationDate.Text : d.LastAccessDate.Text;
				if (MxSearchString.Matches(search, d.Key, values, InFavoriteList)) result[d.Key] = d.Name.Value;
			}
			return result;
		}

		/// <summary>Whether the folder is the given one or lies beneath it.</summary>
		internal bool InFolder(string folder, string ancestor)
		{
			for (int depth = 0; !string.IsNullOrEmpty(folder) && depth < 100; depth++)
			{
				if (folder == ancestor) return true;
				CompanyLibFolderInfo f = Store.Read<CompanyLibFolderInfo>(folder);
				folder = f == null ? null : f.ParentFolder;
			}
			return false;
		}

		/// <summary>The folder and the folders above it, the folder first and the top one last, as options (name, key).</summary>
		public OptionList GetParentFolderList(string folderKey)
		{
			OptionList list = new OptionList();
			string key = folderKey ?? "";
			while (key.Length > 0 && list.Count < 100)
			{
				CompanyLibFolderInfo folder = Store.Read<CompanyLibFolderInfo>(key);
				if (folder == null) throw new MxRecordNotFoundException("The folder was not found.");
				list.Add(CompanyLibAccess.OptionOf(folder));
				key = folder.ParentFolder ?? "";
			}
			return list;
		}




	}

	public partial class CompanyLibAccess
	{
		internal static Option OptionOf(CompanyLibInfo item)
		{
			Option o = OptionLists.Of(item.Name.Value, item.Key);
			o.Key = item.Key;
			return o;
		}

		private CompanyLibInfoList ReadItems(string parentFolderKey, bool folders, bool documents, string search)
		{
			CompanyLibInfoList list = new CompanyLibInfoList();
			if (folders)
				foreach (CompanyLibFolderInfo f in Store.ReadAll<CompanyLibFolderInfo>())
					if ((f.ParentFolder ?? "") == (parentFolderKey ?? "") && Matches(search, f)) { f.DataType = LibraryDataType.Folder; list.Add(f); }
			if (documents)
				foreach (CompanyLibDocInfo d in Store.ReadAll<CompanyLibDocInfo>())
					if ((d.ParentFolder ?? "") == (parentFolderKey ?? "") && Matches(search, d)) list.Add(d);
			return list;
		}

		private bool Matches(string search, CompanyLibInfo item)
		{
			return string.IsNullOrEmpty(search) || MxSearchString.Matches(search, item.Key, AbStore.Values(item), InFavoriteList);
		}

		public CompanyLibInfoList ReadFolderList(string parentFolderKey) { return ReadItems(parentFolderKey, true, false, null); }
		public CompanyLibInfoList ReadDocumentList(string parentFolderKey) { return ReadItems(parentFolderKey, false, true, null); }

		/// <summary>The folders and documents of the folder that meet the search string.</summary>
		public CompanyLibInfoList ReadList(string parentFolderKey, string searchString) { return ReadItems(parentFolderKey, true, true, searchString); }

		public CompanyLibDocInfo ReadDocumentInfo(string libDocKey) { return ReadObject<CompanyLibDocInfo>(libDocKey); }

		/// <summary>Gives an address book whose library has no folder its top folder, in which the library pages open and add.</summary>
		internal static void EnsureTopFolder(AbStore store)
		{
			if (store.ReadAll<CompanyLibFolderInfo>().Count > 0) return;
			CompanyLibFolderInfo top = new CompanyLibFolderInfo();
			top.Name.Value = "Company Library";
			top.DataType = LibraryDataType.Folder;
			store.Save(top);
		}

		/// <summary>Adds a folder within its parent folder (empty for the top); its name must be given.</summary>
		public void Insert(CompanyLibFolderInfo folder)
		{
			if (folder.Name.IsEmpty) throw new MxValidationException("The folder has no name.");
			if (!string.IsNullOrEmpty(folder.ParentFolder) && Store.Read<CompanyLibFolderInfo>(folder.ParentFolder) == null)
				throw new MxRecordNotFoundException("The folder was not found.");
			folder.DataType = LibraryDataType.Folder;
			InsertObject(folder);
		}

		public void Update(CompanyLibFolderInfo folder)
		{
			if (folder.Name.IsEmpty) throw new MxValidationException("The folder has no name.");
			UpdateObject(folder);
		}

		/// <summary>Adds a note to the library: a document whose content is the note's text (HTML).</summary>
		public void Insert(CompanyLibDocInfo note, string noteText)
		{
			if (note.Name.IsEmpty) throw new MxValidationException("The note has no name.");
			if (!string.IsNullOrEmpty(note.ParentFolder) && Store.Read<CompanyLibFolderInfo>(note.ParentFolder) == null)
				throw new MxRecordNotFoundException("The folder was not found.");
			note.DataType = LibraryDataType.Note;
			if (note.CreationDate.IsNull) note.CreationDate.Value = DateTime.Now.ToString(MxDateTime.MxDateTimePattern);
			if (note.Creator.IsEmpty) note.Creator.Value = UserKey;
			if (note.LastAccessDate.IsNull) note.LastAccessDate.Value = note.CreationDate.Value;
			InsertObject(note);
			SaveDescription<CompanyLibDocInfo>(note.Key, noteText);
		}

		/// <summary>Puts the document or folder into the folder (empty for the top); a folder cannot go into itself or a folder beneath it.</summary>
		public void Move(string itemKey, string parentFolderKey)
		{
			CompanyLibInfo item = (CompanyLibInfo)Store.Read<CompanyLibDocInfo>(itemKey ?? "") ?? Store.Read<CompanyLibFolderInfo>(itemKey ?? "");
			if (item == null) throw new MxRecordNotFoundException("The record was not found.");
			Move(item, parentFolderKey);
		}

		public void Move(CompanyLibInfo item, string parentFolderKey)
		{
			string target = parentFolderKey ?? "";
			if (target.Length > 0 && Store.Read<CompanyLibFolderInfo>(target) == null) throw new MxRecordNotFoundException("The folder was not found.");
			if (item is CompanyLibFolderInfo && target.Length > 0 && new DocumentAccess(LoginString).InFolder(target, item.Key))
				throw new MxValidationException("A folder cannot be moved into itself.");
			CompanyLibInfo stored = (CompanyLibInfo)Store.Read<CompanyLibDocInfo>(item.Key ?? "") ?? Store.Read<CompanyLibFolderInfo>(item.Key ?? "");
			if (stored == null) throw new MxRecordNotFoundException("The record was not found.");
			stored.ParentFolder = target;
			item.ParentFolder = target;
			SaveObject(stored);
		}

		public void DeleteFolder(string libFolderKey, bool recursive)
		{
			CompanyLibFolderInfo folder = new CompanyLibFolderInfo();
			folder.Key = libFolderKey;
			Delete(folder, recursive);
		}

		/// <summary>Deletes the folder; recursive deletes what it holds too, else a folder that holds anything is kept.</summary>
		public void Delete(CompanyLibFolderInfo folder, bool recursive)
		{
			if (Store.Read<CompanyLibFolderInfo>(folder.Key ?? "") == null) throw new MxRecordNotFoundException("The folder was not found.");
			CompanyLibInfoList content = ReadItems(folder.Key, true, true, null);
			if (content.Count > 0 && !recursive) throw new MxValidationException("The folder is not empty.");
			foreach (CompanyLibInfo item in content)
			{
				if (item is CompanyLibFolderInfo) Delete((CompanyLibFolderInfo)item, true);
				else DeleteDocument(item.Key);
			}
			DeleteObject<CompanyLibFolderInfo>(folder.Key);
		}
	}

	public partial class OpportunityAccess
	{
		/// <summary>Adds a stage to the opportunity stages table (a probability range from From to To percent).</summary>
		public void InsertOpportunityStage(OpportunityStage stage)
		{
			if (stage.Name.IsEmpty) throw new MxValidationException("The stage has no name.");
			if (stage.From.Value < 0 || stage.To.Value > 100 || stage.From.Value > stage.To.Value) throw new MxValidationException("The stage's range must lie within 0 to 100 percent.");
			InsertObject(stage);
		}
	}

	public partial class OptionAccess
	{
		/// <summary>The user id of a sales team leader's key (empty for none).</summary>
		public string SalesTeamLeaderKeyToString(string key) { return string.IsNullOrEmpty(key) ? "" : UserOrGroupKeyToId(key); }
	}

	public partial class DetailFieldAccess
	{
		/// <summary>Sets the items (keys) of a table field that depend on the master item, replacing those set before.</summary>
		public void SaveDependencies(string masterItemKey, ArrayList dependentItems)
		{
			if (Store.TypeOfKey(masterItemKey ?? "") == null) throw new MxRecordNotFoundException("The item was not found.");
			foreach (UdfItemDependency link in Store.ReadAll<UdfItemDependency>())
				if (link.MasterItemKey.Value == masterItemKey) Store.Delete(typeof(UdfItemDependency), link.Key);
			foreach (object item in dependentItems ?? new ArrayList())
			{
				UdfItemDependency link = new UdfItemDependency();
				link.MasterItemKey.Value = masterItemKey;
				link.DependentItemKey.Value = Convert.ToString(item);
				SaveObject(link);
			}
		}
	}

	public partial class CampaignAccess
	{
		public AutoCampaignTemplate ReadAutomatedCampaignTemplate(string key) { return ReadObject<AutoCampaignTemplate>(key); }
		public void DeleteAutoCampaignTemplate(string key) { DeleteObject<AutoCampaignTemplate>(key); }
	}

	public partial class QuotaAccess
	{
		public string GetDescription(string quotaKey) { return ReadDescription<Quota>(quotaKey); }
	}

	public partial class CSCaseAccess
	{
		/// <summary>The names of the case's product and category.</summary>
		public void ReadProductAndCategory(string caseKey, ref string product, ref string category)
		{
			CSCase c = ReadObject<CSCase>(caseKey);
			product = c.ProductName.IsEmpty ? c.Product.Text : c.ProductName.Value;
			category = c.CategoryName.IsEmpty ? c.Category.Text : c.CategoryName.Value;
		}
	}

	public partial class AbEntryAccess
	{
	}

}
