using System;
using System.IO;

namespace Valraria.Data
{
	/// <summary>A document whose content is a link to a file elsewhere, which cannot be downloaded from the address book.</summary>
	[Serializable] public class MxLinkedDocumentException : MxException { public MxLinkedDocumentException(string m) : base(m) { } }

	public partial class Option
	{
		public Option(int optionListId, string displayValue, string fieldValue, string alternateSortValue, bool inactive) : this(optionListId, displayValue, fieldValue, alternateSortValue)
		{
			Inactive = inactive;
		}
	}

	public partial class NoteAccess
	{
		public void SetDefaultOpportunityNote(DefaultNote note, string userKey) { SetDefaultNote("Opportunity", note, userKey); }
	}

	public partial class DocumentAccess
	{
		/// <summary>Stores a new document for its parent record with the file's name and the stream's content.</summary>
		public void Insert(Document document, string fileName, MemoryStream content)
		{
			if (document.TypeName.IsEmpty) document.TypeName.Value = Path.GetExtension(fileName ?? "");
			Insert(document, fileName, content == null ? null : content.ToArray());
		}

		/// <summary>Gives the stored document the file's name and the stream's content.</summary>
		public void SetData(string key, string fileName, MemoryStream content)
		{
			Document document = ReadObject<Document>(key);
			byte[] bytes = content == null ? new byte[0] : content.ToArray();
			document.DocumentBytes.Value = bytes.Length;
			document.TypeName.Value = Path.GetExtension(fileName ?? "");
			UpdateObject(document);
			Store.Execute(FilesTable);
			Store.Execute("INSERT OR REPLACE INTO DocumentFiles (Key, FileName, Content) VALUES (@p0, @p1, @p2)", key, fileName ?? "", bytes);
		}
	}
}

namespace Valraria.Data
{
	public partial class MxObject
	{
		private static readonly System.Collections.Concurrent.ConcurrentDictionary<Type, System.Reflection.FieldInfo[]> fieldsOfType =
			new System.Collections.Concurrent.ConcurrentDictionary<Type, System.Reflection.FieldInfo[]>();

		/// <summary>Names each field of a new object after its member, the name that searches give it (new Note().Type.FieldName is "Type").</summary>
		private void NameFields()
		{
			foreach (System.Reflection.FieldInfo f in fieldsOfType.GetOrAdd(GetType(), t => Array.FindAll(t.GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance), x => typeof(MxField).IsAssignableFrom(x.FieldType))))
			{
				MxField field = f.GetValue(this) as MxField;
				if (field != null && field.FieldName.Length == 0) field.FieldName = f.Name;
			}
		}
	}
}
