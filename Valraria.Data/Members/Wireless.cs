using System;

namespace Valraria.Data
{
	[Serializable]
	public class NoteList : MxList<Note> { }

	[Serializable]
	public class DocumentList : MxList<Document> { }

	public partial class NoteAccess
	{
		public NoteList ReadList(string search) { return ReadObjects<Note, NoteList>(search); }
	}

	public partial class DocumentAccess
	{
		public DocumentList ReadList(string search) { return ReadObjects<Document, DocumentList>(search); }
	}

	public partial class OptionAccess
	{
		/// <summary>The groups that the logged-in user belongs to; the login string must be this access's login.</summary>
		public GroupList GetGroupListForLoggedInUser(string loginString)
		{
			if (loginString != LoginString) throw new MxNotLoggedInException("Not logged in.");
			return new UserAccess(loginString).ReadGroupList(Store.Read<User>(UserKey));
		}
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
