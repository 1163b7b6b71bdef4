using System;

namespace Valraria.Data
{
	[Serializable]
	public class DocumentList : MxList<Document> { }

	public partial class NoteAccess
	{
		public NoteList ReadList(string search) { return ReadList(search, 0); }
	}

	public partial class DocumentAccess
	{
		public DocumentList ReadList(string search) { return ReadRecords<Document, DocumentList>(search, 0, d => d.ParentKey); }
	}

	public partial class AddressBookMaster
	{
		/// <summary>
		/// Drops the customised strings kept for the login. This engine keeps none between calls
		/// (ReadCustomizationStringList reads them from the address book each time), so only the
		/// login is checked.
		/// </summary>
		public void ClearCustomizationStrs(string loginString)
		{
			string userKey;
			StoreOfLogin(loginString, out userKey);
		}
	}
}
