/*
 * Gives NewsItemAccess a login-string constructor that calls EnsureLinkTypes after the MxAccess
 * base constructor, and adds a matching AddressBookMaster factory method.
 */
using System;

namespace Valraria.Data
{
	public partial class NewsItemAccess : MxAccess
	{
		public NewsItemAccess(string loginString) : base(loginString) { EnsureLinkTypes(); }
	}

	public partial class AddressBookMaster
	{
		public NewsItemAccess CreateNewsItemAccess(string loginString) { return new NewsItemAccess(loginString); }
	}
}
