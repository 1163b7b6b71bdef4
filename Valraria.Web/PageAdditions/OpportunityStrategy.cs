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

namespace Valraria.Employee.Dialogs.TabbedDialogs.Tabs
{
	public partial class ABOpportunities
	{
		private Valraria.Web.UI.MaxTabbedDialog tabDialog;

		/// <summary>The address-book dialog the tab stands in (its page, until the tab's set-up names it).</summary>
		protected Valraria.Web.UI.MaxTabbedDialog TabDialog
		{
			get { return tabDialog ?? Page as Valraria.Web.UI.MaxTabbedDialog; }
			set { tabDialog = value; }
		}
	}
}

namespace Valraria.Web.UI
{
	using Valraria.Web.UI.ActionsFooter;

	public partial class MaxTabbedDialog
	{
		public void SetAddButtonOnClick(string script) { ActionsFooter.GetButton(MaxActionEnum.Insert).OnClientClick = script; }
		public void SetEditButtonOnClick(string script) { ActionsFooter.GetButton(MaxActionEnum.Edit).OnClientClick = script; }

		/// <summary>Disables the footer's button named ADD, EDIT, DELETE or SAVE, which the user's rights do not allow.</summary>
		public void LockButton(string button)
		{
			if (button == "DELETE") DisableDeleteButton();
			else ActionsFooter.GetButton(button == "ADD" ? MaxActionEnum.Insert : button == "EDIT" ? MaxActionEnum.Edit : MaxActionEnum.Save).Enabled = false;
		}

		/// <summary>The client script that posts the dialog back as its OK button does.</summary>
		public string SaveButtonPostbackReference()
		{
			return ClientScript.GetPostBackEventReference(ActionsFooter.GetButton(MaxActionEnum.Update), "");
		}
	}
}

