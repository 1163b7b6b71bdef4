using System;

namespace Valraria.Employee.Dialogs.OldUserSetupDialogs { }
namespace Valraria.Employee.OLD { }
namespace Valraria.DBConnect { }
namespace Valraria.UdfDBConnect { }
namespace Valraria.Web.Util { }
namespace Valraria.Addon { }
namespace Valraria.Extensions { }
namespace Valraria.Administrator.ModuleId { }

namespace Valraria.Administrator.Preferences.KeyFields
{
	/// <summary>The kinds of record whose key fields are chosen from their user-defined fields.</summary>
	public enum EntryTypeEnum
	{
		Company,
		Individual,
		Contact,
		CompanyLead,
		IndividualLead,
		ContactLead,
		Opportunity,
		Campaign,
		CSCase
	}
}

namespace Valraria.Web.UI
{
	public partial class MaxTabbedDialog
	{
		/// <summary>Enables the toolbar while the dialog views its entry, disables it while it edits.</summary>
		public virtual void EnableToolbarButtons()
		{
			EnableToolbar(Mode == MaxTabbedDialogMode.View);
		}

		/// <summary>Shows the selected tab's page afresh.</summary>
		protected virtual void LoadContent()
		{
			Content.RefreshContent();
		}
	}
}

namespace Valraria.External.Dialogs.UDF
{
	/// <summary>The modules of the records whose field values a dialog keeps, by their object types (Valraria.External.ObjectType).</summary>
	public static class ValrariaModuleCode
	{
		public const int NonPerson = 1, Company = 10, Contact = 11, Home = 12, Cases = 2, Opportunity = 3, Campaign = 4, KnowledgeBase = 13;
	}
}
