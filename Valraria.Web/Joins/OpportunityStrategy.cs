using System;

namespace Valraria.BusinessRule { }
namespace ValrariaControls { }
namespace ValrariaWebSite { }
namespace Interop.MonthCalendarCtrl { }
namespace Valraria.External.Dialogs.UDF { }
namespace Valraria.External.Dialogs.BasicDialogs { }

namespace Valraria.Employee.Dialogs.TabbedDialogs.Tabs.Strategy
{
	public partial class StrategyDetails
	{
		protected System.Web.UI.WebControls.Label StrategyName;
		protected System.Web.UI.WebControls.Label StrategyDescription;
		protected System.Web.UI.WebControls.Label StrategyCost;
		protected System.Web.UI.WebControls.Label StrategyDuration;
		protected System.Web.UI.WebControls.Label StrategyDurationUnit;
		protected System.Web.UI.WebControls.Button CloseButton;
	}
}
