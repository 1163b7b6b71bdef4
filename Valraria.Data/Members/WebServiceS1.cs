using System;
using System.Collections;
using System.Collections.Generic;

namespace Valraria.Data
{
	public partial class FavoriteList
	{
		/// <summary>A new list for members of the kind that keyToSpecifyType's object is; the list keeps no kind of its own.</summary>
		public FavoriteList(string keyToSpecifyType) : this() { }
	}

	public partial class SearchCatalog
	{
		/// <summary>A new saved search for objects of the kind that keyToSpecifyType's object is; the search string names the fields.</summary>
		public SearchCatalog(string keyToSpecifyType) : this() { }
	}
}
