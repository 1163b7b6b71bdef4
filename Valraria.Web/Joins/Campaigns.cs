using System;

/// <summary>The recipients of a campaign activity that the campaign grid's "retrieve entries" commands list.</summary>
public enum MsgRecipientOptions
{
	AllRecipients = 0,
	FailedDelivery = 1,
	OpenedMail = 2,
	ClickedThroughMail = 3,
	Unsubscribed = 4,
}

namespace Valraria.Web.UI.MaxGrid
{
	public partial class MaxGrid2Column
	{
		/// <summary>Whether the column's text is markup, written as it is instead of encoded.</summary>
		public bool SuppressEncode;
	}
}

namespace Valraria.Structures { }
namespace Valraria.DBOperations { }
namespace Valraria.BusinessProcesses { }

public partial class Dialogs_TabbedDialogs_Tabs_Activities_ActionPlanListFilter
{
	protected System.Web.UI.WebControls.Label DateFilterLabel;
	protected System.Web.UI.WebControls.Label DateFilterFromLabel;
	protected System.Web.UI.WebControls.Label DateFilterUntilLabel;
	protected System.Web.UI.WebControls.TextBox DateFilterFromText;
	protected System.Web.UI.WebControls.TextBox DateFilterUntilText;
	protected System.Web.UI.WebControls.Label ModulesFilterLabel;
	protected System.Web.UI.WebControls.CheckBoxList ModulesFilterCheckboxList;
	protected System.Web.UI.WebControls.Label UserSelectorLabel;
	protected System.Web.UI.WebControls.ListBox UserSelector;
	protected System.Web.UI.WebControls.Button btnOk;
	protected System.Web.UI.WebControls.Button btnCancel;
}
