using System;
using System.Web.UI;
using Valraria.Data;

namespace Valraria.Web.UI
{
	/// <summary>
	/// The base of the portals' content pages: the address book and login of the session
	/// (Session["maxAb"], Session["loginString"]) and the page's id for its stored settings.
	/// </summary>
	public partial class MaxPage : Page
	{
		/// <summary>The address book of the logged-in session.</summary>
		public new AddressBookMaster Master
		{
			get { return Session["maxAb"] as AddressBookMaster; }
		}

		public string LoginString
		{
			get { object o = Session["loginString"]; return o == null ? "" : o.ToString(); }
			set { Session["loginString"] = value; }
		}

		/// <summary>Writes the page without indenting: Mono's writer puts its tabs before a multi-line box's text, which the browser keeps and posts back as part of the value.</summary>
		protected override HtmlTextWriter CreateHtmlTextWriter(System.IO.TextWriter tw)
		{
			return new HtmlTextWriter(tw, string.Empty);
		}

		/// <summary>The page's id: its path in the application, without extension, for example "Content/AddressBook".</summary>
		public string PageID
		{
			get
			{
				string path = Request.AppRelativeCurrentExecutionFilePath ?? GetType().Name;
				path = path.TrimStart('~', '/');
				int dot = path.LastIndexOf('.');
				return dot > 0 ? path.Substring(0, dot) : path;
			}
		}
	}
}
