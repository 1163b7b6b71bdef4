/*
 * Gives NoteAccess a login-string constructor over MxAccess and adds a matching factory method to
 * AddressBookMaster.
 */
using System;

namespace Valraria.Data
{
	public partial class NoteAccess : MxAccess
	{
		public NoteAccess(string loginString) : base(loginString) { }
	}

	public partial class AddressBookMaster
	{
		public NoteAccess CreateNoteAccess(string loginString) { return new NoteAccess(loginString); }
	}
}
