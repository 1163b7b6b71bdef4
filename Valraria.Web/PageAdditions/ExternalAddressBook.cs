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

namespace Valraria.External.Content
{
	public partial class AddressBook
	{
		/// <summary>The list shows the visitor's search (the address-name search keeps it as "partner_ss_override": the visitor's leads that meet it), until then the visitor's leads.</summary>
		protected override void OnPreLoad(System.EventArgs e)
		{
			Session[ABGridDataProvider.SearchStringSessionID] = Session["partner_ss_override"] ?? Valraria.Data.MxSearchString.MakeEQ("PartnerKey", Session["visitorKey"] as string);
			base.OnPreLoad(e);
		}
	}
}
