/*
 * Declares the serializable list of Article, plus ArticleAccess over MxAccess and
 * AddressBookMaster's factory that builds it from a login string.
 */
using System;

namespace Valraria.Data
{
	[Serializable]
	public class ArticleList : MxList<Article> { }

	public partial class ArticleAccess : MxAccess
	{
		public ArticleAccess(string loginString) : base(loginString) { }
	}

	public partial class AddressBookMaster
	{
		public ArticleAccess CreateArticleAccess(string loginString) { return new ArticleAccess(loginString); }
	}
}
