using System;

namespace Valraria.Data
{
	public class FavoriteListAccess : MxAccess
	{
		public FavoriteListAccess(string loginString) : base(loginString) { }
	}

	public partial class AddressBookMaster
	{
		public FavoriteListAccess CreateFavoriteListAccess(string loginString) { return new FavoriteListAccess(loginString); }
	}
}
