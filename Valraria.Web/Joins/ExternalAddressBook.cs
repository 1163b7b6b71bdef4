namespace Valraria.Shared { }
namespace Valraria.Data.Views { }
namespace Valraria.External.UserAndGroupControls { }
namespace Valraria.External.DateTimeControls { }
namespace Valraria.Addins.Tags { }

namespace Valraria.Web.UI.MaxGrid
{
	public partial class MaxGrid2
	{
		/// <summary>The rows the grid shows a page (its provider's page size).</summary>
		public int PageSize { get { return dataProvider == null ? 0 : dataProvider.OnGetDefaultPageSize(); } }
	}
}
