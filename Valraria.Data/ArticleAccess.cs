using System;

namespace Valraria.Data
{
	public class ArticleAccess : MxAccess
	{
		public ArticleAccess(string loginString) : base(loginString) { }
	}

	public partial class AddressBookMaster
	{
		public ArticleAccess CreateArticleAccess(string loginString) { return new ArticleAccess(loginString); }
	}
}
