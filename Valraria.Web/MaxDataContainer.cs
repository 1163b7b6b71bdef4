using System;
using System.Web.UI;
using Valraria.Data;

namespace Valraria.Web
{
	/// <summary>What the search helpers need of a page: the page, its address book, login and user.</summary>
	public class MaxDataContainer
	{
		public readonly Page Page;
		public readonly AddressBookMaster MasterBook;
		public readonly string LoginString;
		public readonly User CurrentUser;

		public MaxDataContainer(Page page, AddressBookMaster masterBook, string loginString, User currentUser)
		{
			Page = page;
			MasterBook = masterBook;
			LoginString = loginString;
			CurrentUser = currentUser;
		}
	}
}
