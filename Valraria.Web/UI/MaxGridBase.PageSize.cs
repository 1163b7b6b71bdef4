namespace Valraria.Web.UI
{
	public partial class MaxGridBase
	{
		/// <summary>The records a page that the page itself sets; -1 when not set.</summary>
		public int PageRecPerPage
		{
			get { object o = ViewState["PageRecPerPage"]; return o == null ? -1 : (int)o; }
			set { ViewState["PageRecPerPage"] = value; }
		}
	}
}
