/*
 * Declares fields for a partial admin content page class: a string key constant, a separator
 * character constant and an instance resource-manager field.
 */
using System.Web.UI;
using System.Web.UI.WebControls;
using Modules = Valraria.Administrator.ModuleId;
using MI = System.Web.UI.WebControls.MenuItem;
using System.Web;
using Valraria.Administrator;
using Valraria.Web.UI;

public partial class Content_UDFs : MaxAdminContentPage
{
    #region variables

    private const string UdfItemSessionVarID = "UdfItemStorage";
    private const char CHECKEDNODESSEPARATOR = '|';
    private StrResourceMgr m_StrResMgr;
	#endregion
}
