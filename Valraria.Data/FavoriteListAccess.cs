using System;

namespace Valraria.Data
{
	public partial class FavoriteListAccess : MxAccess
	{
		public FavoriteListAccess(string loginString) : base(loginString) { }
	}

	public partial class AddressBookMaster
	{
		public FavoriteListAccess CreateFavoriteListAccess(string loginString) { return new FavoriteListAccess(loginString); }
	}
}
