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

/// <summary>The string resources' language index of the portal's own strings.</summary>
public enum SupportedLanguages
{
	enusLangGlobalIndex = -1,
}

/// <summary>The system fields of an appointment (product, category) and the change flags kept in a field definition's UserInt.</summary>
public enum XUdfUserSettings
{
	uNew = 1,
	uModified = 2,
	uRemoved = 4,
	udfCategory = 60025,
	udfProduct = 60028,
}

/// <summary>The data types of a field definition (DataType), numbered as script variant types.</summary>
public enum mmJScriptVBDataTypes
{
	mmDouble = 5,
	mmDate = 7,
	mmDecimal = 14,
}

/// <summary>The kinds of record that a key names (ObjectType.GetObjectType).</summary>
public enum mmObjectType
{
	mmUser = Valraria.Employee.ObjectType.User,
	mmAppointment = Valraria.Employee.ObjectType.Appointment,
	mmTask = Valraria.Employee.ObjectType.Task,
}

public partial class Dialogs_ActionPlan_ActionPlanTemplateDetails
{
	protected System.Web.UI.WebControls.Label pageTitle;
	protected System.Web.UI.WebControls.Panel MainPanel;
	protected System.Web.UI.WebControls.Panel panelExpiredSession;
	protected System.Web.UI.WebControls.PlaceHolder scriptHolder;
	protected System.Web.UI.ScriptManager ScriptManager1;
	protected Karamasoft.WebControls.UltimateSpell.UltimateSpell UltimateSpell;
	protected System.Web.UI.WebControls.Label TemplateNameLabel;
	protected System.Web.UI.WebControls.TextBox TemplateName;
	protected System.Web.UI.WebControls.Label DescriptionLabel;
	protected System.Web.UI.WebControls.TextBox Description;
	protected System.Web.UI.WebControls.Label TemplateAccessLabel;
	protected System.Web.UI.WebControls.Label FullAccessLabel;
	protected System.Web.UI.WebControls.DropDownList FullAccess;
	protected System.Web.UI.WebControls.Label ReadAccessLabel;
	protected System.Web.UI.WebControls.DropDownList ReadAccess;
	protected System.Web.UI.WebControls.Label TemplateActivitiesLabel;
	protected System.Web.UI.WebControls.DataGrid ActivitiesDataGrid;
	protected System.Web.UI.WebControls.Button AddButton;
	protected System.Web.UI.WebControls.Button ModifyButton;
	protected System.Web.UI.WebControls.Button DeleteButton;
	protected System.Web.UI.WebControls.Button PropertiesButton;
	protected System.Web.UI.HtmlControls.HtmlGenericControl ddAddAppointment;
	protected System.Web.UI.HtmlControls.HtmlGenericControl ddAddTask;
	protected System.Web.UI.WebControls.Label ScheduleActivityLabel;
	protected System.Web.UI.WebControls.TextBox DateOffset;
	protected System.Web.UI.WebControls.DropDownList DateOffsetPosition;
	protected System.Web.UI.WebControls.DropDownList DateOffsetUnit;
	protected System.Web.UI.WebControls.Label AssignedToLabel;
	protected System.Web.UI.WebControls.TextBox AssignedTo;
	protected System.Web.UI.WebControls.Button AssignedToButton;
	protected System.Web.UI.HtmlControls.HtmlInputHidden AssignedToHiddenValue;
	protected System.Web.UI.WebControls.CheckBox PersonalCheckBox;
	protected System.Web.UI.WebControls.Button OKButton;
	protected System.Web.UI.WebControls.Button CancelButton;
	protected System.Web.UI.HtmlControls.HtmlInputHidden __currkey;
	protected System.Web.UI.HtmlControls.HtmlInputHidden IsRequestedByChanged;
	protected System.Web.UI.HtmlControls.HtmlInputHidden confirmationDeleteMessage;
	protected System.Web.UI.HtmlControls.HtmlInputHidden currentActivityKey;
	protected System.Web.UI.HtmlControls.HtmlInputHidden currentActivityRow;
	protected System.Web.UI.HtmlControls.HtmlInputHidden currentActivityType;
	protected System.Web.UI.HtmlControls.HtmlInputHidden currentUserKey;
	protected System.Web.UI.HtmlControls.HtmlInputHidden previousActivityKey;
}

namespace Valraria.Web.Configuration { }
namespace Valraria.Web.UI.PopupWindow { }

namespace Valraria.Employee.Content
{
	public partial class Campaigns
	{
		/// <summary>The session entry of the campaigns' search, which the campaign grid reads.</summary>
		protected string SearchStringSessionID { get { return "_camp_searchstring"; } }
	}
}
