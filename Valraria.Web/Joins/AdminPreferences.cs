namespace Valraria.Portal.Admin { }
namespace Localization { }
namespace Valraria.Administrator.Licensing { }
namespace Valraria.Web.UI.UdfTreeView { }
namespace MaxWebUtility { }
namespace Valraria.Data.Query { }

namespace ASP
{
	public partial class Content_Preferences : global::Content_Preferences
	{
	}
}

namespace Valraria.Administrator.Preferences.KeyFields
{
	// the record types of the key-field lists, numbered as the preferences page's tree values
	public enum EntryTypeEnum
	{
		CompanyLead = 0,
		Company = 1,
		IndividualLead = 2,
		Individual = 3,
		ContactLead = 4,
		Contact = 5,
		Opportunity = 6,
		Campaign = 7,
		CSCase = 8
	}
}
