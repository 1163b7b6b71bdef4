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
			Insert(document, fileName, content == null ? null : content.ToArray());
		}

		/// <summary>Gives the stored document the file's name and the stream's content.</summary>
		public void SetData(string key, string fileName, MemoryStream content)
		{
			Document document = ReadObject<Document>(key);
			byte[] bytes = content == null ? new byte[0] : content.ToArray();
			document.DocumentBytes.Value = bytes.Length;
			UpdateObject(document);
			Store.Execute(FilesTable);
			Store.Execute("INSERT OR REPLACE INTO DocumentFiles (Key, FileName, Content) VALUES (@p0, @p1, @p2)", key, fileName ?? "", bytes);
		}
	}
}
