using System;
using System.Collections;
using System.IO;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Xml;
using Valraria.Data;

namespace Valraria.Util { }

namespace Valraria.Server.NetGate.MobileCompatibility { }

namespace Valraria.Web.UI.MaxGrid
{
	public abstract partial class MaxGrid2DataProvider
	{


	}

	public partial class MaxGrid2ToolbarElement
	{

	}

}

namespace Valraria.Web.UI
{
	public partial class MaxGridBase
	{
	}

	public partial class MaxPageKeyManager
	{
	}

	/// <summary>
	/// What the list pages of the Employee portal share: the logged-in user, the search kept in the
	/// session, the header's menus (a command posts back as __doPostBack('__menu', id)) and
	/// clearing the list.
	/// </summary>
	public partial class MaxPage
	{




		private MaxPageKeyManager keyManager;







		/// <summary>Raises MenuPostBack for a menu command posted back, PersonalizePostBack for "__personalize".</summary>
		protected override void OnLoadComplete(EventArgs e)
		{
			base.OnLoadComplete(e);
			if (!IsPostBack) return;
			string target = Request.Form["__EVENTTARGET"];
			if (target == "__menu" && MenuPostBack != null) MenuPostBack(Request.Form["__EVENTARGUMENT"] ?? "");
			else if (target == "__personalize" && PersonalizePostBack != null) PersonalizePostBack();
		}
	}
}

/// <summary>The grids' column report helper, as the global-namespace providers name it.</summary>
public class ColumnReportHelper : Valraria.Web.UI.MaxGrid.ColumnReportHelper
{
	public ColumnReportHelper(System.Web.UI.Page page, AddressBookMaster master, string loginString, string gridId) : base(page, master, loginString, gridId) { }
}
