using System;

namespace Valraria.Data
{
	[Serializable]
	public class SearchCatalogList : MxList<SearchCatalog> { }

	public partial class SearchCatalogAccess : MxAccess
	{
		public SearchCatalogAccess(string loginString) : base(loginString) { }
	}

	public partial class AddressBookMaster
	{
		public SearchCatalogAccess CreateSearchCatalogAccess(string loginString) { return new SearchCatalogAccess(loginString); }
	}
}
