using Valraria.Data;

namespace Valraria.Util { }

namespace Valraria.Server.NetGate.MobileCompatibility { }

/// <summary>The grids' column report helper, as the global-namespace providers name it.</summary>
public class ColumnReportHelper : Valraria.Web.UI.MaxGrid.ColumnReportHelper
{
	public ColumnReportHelper(System.Web.UI.Page page, AddressBookMaster master, string loginString, string gridId) : base(page, master, loginString, gridId) { }
}
