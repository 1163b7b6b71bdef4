/*
 * Declares a serializable MxList of Territory items, gives TerritoryAccess a login-string
 * constructor over MxAccess, and adds its AddressBookMaster factory.
 */
using System;

namespace Valraria.Data
{
	[Serializable]
	public class TerritoryList : MxList<Territory> { }

	public partial class TerritoryAccess : MxAccess
	{
		public TerritoryAccess(string loginString) : base(loginString) { }
	}

	public partial class AddressBookMaster
	{
		public TerritoryAccess CreateTerritoryAccess(string loginString) { return new TerritoryAccess(loginString); }
	}
}
