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

namespace Valraria.Administrator.Dialogs
{
	// the kinds of records whose merge fields the list shows (its ownertype parameter)
	public enum MergeFieldTypes
	{
		Contact = 1,
		Opportunity = 2,
		Case = 3,
		Campaign = 4,
		Task = 5
	}

	public partial class MergeFieldList
	{
		protected System.Web.UI.WebControls.TreeView TreeViewControl;
		protected System.Web.UI.HtmlControls.HtmlGenericControl lblWait;
	}
}

namespace Valraria.License
{
	public static partial class SessionVars
	{
		public static string ScriptEnclose(string script) { return Valraria.Employee.SessionVars.ScriptEnclose(script); }

		public static void Alert(System.Web.UI.Page page, string msg) { Valraria.Employee.SessionVars.Alert(page, msg); }
	}
}
