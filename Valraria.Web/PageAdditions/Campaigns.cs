using System;
using Valraria.Data;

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

namespace Valraria.Web.UI
{
	public partial class MaxTabbedDialog
	{

		/// <summary>Whether the tab page was shown again in this request (a tab click, another entry).</summary>
		public bool IsWindowSwitch { get; set; }

		/// <summary>
		/// The client ids of the grids that the dialog's tab pages show (kept in the session): a dialog opened afresh
		/// drops their data providers, so that its grids read the rows of its own entry.
		/// </summary>
		public System.Collections.ArrayList GridManager
		{
			get
			{
				System.Collections.ArrayList grids = Session["__dialogGrids"] as System.Collections.ArrayList;
				if (grids == null) Session["__dialogGrids"] = grids = new System.Collections.ArrayList();
				return grids;
			}
		}

		/// <summary>False keeps the grids' data providers when the dialog opens.</summary>
		protected virtual bool OnBeforeClearGridDataProviders() { return true; }

		protected override void OnPreLoad(EventArgs e)
		{
			base.OnPreLoad(e);
			if (IsPostBack || !OnBeforeClearGridDataProviders()) return;
			foreach (string gridId in GridManager) MaxGrid.MaxGrid2DataServer.RemoveDataProvider(this, gridId);
			GridManager.Clear();
		}

		public void EnableSpellButton(bool enable)
		{
			if (spell != null) spell.Enabled = enable;
		}
	}

	/// <summary>
	/// The campaign dialog: its campaign read from the address book (kept in the session between post-backs); its
	/// tab page stores the campaign on OK, after which the dialog views it again.
	/// </summary>
	public class MaxTabbedCampaignDialog : MaxTabbedDialog
	{
		public CampaignAccess campAccess;

		protected override void OnInit(EventArgs e)
		{
			if (Master != null) campAccess = Master.CreateCampaignAccess(LoginString);
			base.OnInit(e);
		}

		public Valraria.Data.Campaign CurrentEntry
		{
			get { return KeptEntry<Valraria.Data.Campaign>(ReadEntry); }
			set { KeepEntry(value); }
		}

		/// <summary>The stored campaign (traditional or automated) of the key; null when there is none.</summary>
		public Valraria.Data.Campaign ReadEntry(string key)
		{
			if (string.IsNullOrEmpty(key)) return null;
			CampaignList list = campAccess.ReadList(MxSearchString.MakeKEY(key), 0);
			return list.Count == 0 ? null : list[0];
		}

		/// <summary>Opened without a campaign's key, the dialog makes a new automated campaign (stored on OK).</summary>
		protected override void OnLoad(EventArgs e)
		{
			if (!IsPostBack && string.IsNullOrEmpty(Request["key"]))
			{
				Mode = MaxTabbedDialogMode.Edit;
				AutomatedCampaign campaign = new AutomatedCampaign();
				campaign.CreationDate.Value = DateTime.Now.ToString(MxDateTime.MxDateTimePattern);
				CurrentEntry = campaign;
			}
			base.OnLoad(e);
		}

		protected override bool OnActionClick(Valraria.Web.UI.ActionsFooter.MaxActionEventArgs args)
		{
			if (args.ActionButton != Valraria.Web.UI.ActionsFooter.MaxActionEnum.Update && args.ActionButton != Valraria.Web.UI.ActionsFooter.MaxActionEnum.Insert)
				return base.OnActionClick(args);
			// the tab page has stored the campaign (a new one now has its own key)
			CurrentEntryKey = CurrentEntry.Key;
			Dirty = true;
			Mode = MaxTabbedDialogMode.View;
			EnableToolbar(true);
			return true;
		}
	}

	/// <summary>The base of the campaign dialog's tab pages: the dialog they stand in.</summary>
	public class MaxCampaignContentControl : MaxContentControl
	{
		protected MaxTabbedCampaignDialog TabDialog;

		protected override void OnInit(EventArgs e)
		{
			TabDialog = Page as MaxTabbedCampaignDialog;
			base.OnInit(e);
		}
	}
}

namespace Valraria.Web.UI.Controls { }
namespace Valraria.Integration { }
namespace Valraria.Administrator.Dialogs { }
namespace Valraria.Managers { }
namespace Valraria.BOL { }
namespace Valraria.Data.Metadata { }
namespace Valraria.Employee.COM { }

/// <summary>The kinds of record whose newly added keys the campaign activities grid takes (ObjectType numbers).</summary>
public static class TableType
{
	public const int CampaignActivity = Valraria.Employee.ObjectType.AutoCampaignActivity;
	public const int ProspectCampaignActivity = Valraria.Employee.ObjectType.MarketingPlanActivity;
}

public partial class Dialogs_TabbedDialogs_AutoCampaignActivity
{
	protected System.Web.UI.WebControls.HiddenField hidFakePostbackCmd;
	protected System.Web.UI.WebControls.HiddenField hidFakePostbackParams;
}

namespace Valraria.Administrator
{
	public partial class StrResourceMgr
	{
		/// <summary>The string resources a page names (the Employee portal's own, the default).</summary>
		public enum STR_RESOURCE_ID
		{
			IS_RESOURCE_EMPLOYEE_ASP = -1
		}
	}
}

namespace Valraria.Employee.Dialogs.Campaign
{
	public partial class CampaignMessageProperties
	{
		/// <summary>
		/// Fills the form: the users and groups that may own the message body, and for a stored one (PROP, SAVEAS)
		/// its name without the extension, its description and its owner; a new one is the user's own.
		/// </summary>
		private void PopulateForm()
		{
			MessageBodyTemplate template = hidKey.Value.Length == 0 ? null : ReadMessageBodyTemplate(hidKey.Value);
			optList = oOptionAccess.ReadAllUsersAndGroups(template == null ? new MxString() : template.Owner, template == null);
			MaxData.BindOptionList(fieldFullAccess, optList);
			string owner = template == null ? ((User)Session["loggedInUser"]).Key : template.Owner.Value;
			System.Web.UI.WebControls.ListItem item = fieldFullAccess.Items.FindByValue(owner);
			if (item != null) fieldFullAccess.SelectedIndex = fieldFullAccess.Items.IndexOf(item);
			if (template == null) return;
			txtName.Text = RemoveExtension(template.Name.Value);
			txtDescription.Text = ReadMessageBodyDescription(template.Key);
		}
	}
}

namespace Valraria.Web.UI
{
	/// <summary>
	/// The list grid of the older pages: each row (a view's KEY, TYPE, SORTnnnn/DATAnnnn columns) with a tick box
	/// (Selection) and a radio for the current row (CurrentKey, whose click posts back as RowClick); the column
	/// setups to choose from (ColumnSetupChange) and the records a page (RecPerPageChange) above it; the type's
	/// icon (TypeIcons) before each row; "Access denied." instead of the rows when AccessDenied.
	/// </summary>
	public partial class MaxGridBase
	{
		public event EventHandler RecPerPageChange;
		public event EventHandler ColumnSetupChange;

		public bool AccessDenied;
		public System.Collections.Hashtable TypeIcons;

		public System.Collections.ArrayList Selection
		{
			get
			{
				System.Collections.ArrayList keys = ViewState["__sel"] as System.Collections.ArrayList;
				if (keys == null) ViewState["__sel"] = keys = new System.Collections.ArrayList();
				return keys;
			}
		}

		public void RemoveSelection(string key) { Selection.Remove(key); }

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			if (!Page.IsPostBack) return;
			System.Web.HttpRequest request = Page.Request;
			if (request.Form[UniqueID + "$shown"] != null)
			{
				Selection.Clear();
				string ticked = request.Form[UniqueID + "$sel"];
				if (!string.IsNullOrEmpty(ticked)) Selection.AddRange(ticked.Split(','));
			}
			string current = request.Form[UniqueID + "$cur"];
			if (current != null && current != CurrentKey)
			{
				CurrentKey = current;
				if (RowClick != null) RowClick(this, EventArgs.Empty);
			}
			string setup = request.Form[UniqueID + "$cs"];
			if (setup != null && setup != CurrentColumnSetup)
			{
				CurrentColumnSetup = setup;
				if (ColumnSetupChange != null) ColumnSetupChange(this, EventArgs.Empty);
			}
			int size;
			if (int.TryParse(request.Form[UniqueID + "$pp"], out size) && size > 0 && size != PageSize)
			{
				PageSize = size;
				if (RecPerPageChange != null) RecPerPageChange(this, EventArgs.Empty);
			}
		}

		/// <summary>The tick box and the current row's radio before a row of a grid that shows its rows' type icons.</summary>
		private void AddSelectionCell(System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			if (TypeIcons == null) return;
			System.Web.UI.WebControls.TableCell cell = new System.Web.UI.WebControls.TableCell();
			System.Data.DataRowView row = e.Item.DataItem as System.Data.DataRowView;
			if (row != null)
			{
				string key = System.Web.HttpUtility.HtmlAttributeEncode(Convert.ToString(row[0]));
				cell.Text = "<input type=\"checkbox\" name=\"" + UniqueID + "$sel\" value=\"" + key + "\"" + (Selection.Contains(row[0]) ? " checked" : "") + " />"
					+ "<input type=\"radio\" name=\"" + UniqueID + "$cur\" value=\"" + key + "\"" + (CurrentKey == Convert.ToString(row[0]) ? " checked" : "") + " onclick=\"this.form.submit()\" />";
				string icon = TypeIcons == null || row.Row.Table.Columns.Count < 2 ? null : TypeIcons[Convert.ToString(row[1])] as string;
				if (icon != null) cell.Text += "<img src=\"" + System.Web.HttpUtility.HtmlAttributeEncode(icon) + "\" />";
			}
			e.Item.Cells.AddAt(0, cell);
		}

		/// <summary>The column setups and page sizes above a grid that shows its rows' type icons; false when access is denied.</summary>
		private bool RenderListControls(System.Web.UI.HtmlTextWriter writer)
		{
			if (TypeIcons == null && !AccessDenied) return true;
			writer.Write("<input type=\"hidden\" name=\"" + UniqueID + "$shown\" value=\"1\" />");
			if (ColumnSetupList != null && ColumnSetupList.Count > 0)
			{
				writer.Write("<select name=\"" + UniqueID + "$cs\" onchange=\"this.form.submit()\">");
				foreach (ColumnSetup setup in ColumnSetupList)
					writer.Write("<option value=\"" + System.Web.HttpUtility.HtmlAttributeEncode(setup.Key) + "\"" + (setup.Key == CurrentColumnSetup ? " selected" : "") + ">" + System.Web.HttpUtility.HtmlEncode(setup.Name.Value) + "</option>");
				writer.Write("</select>");
			}
			writer.Write("<select name=\"" + UniqueID + "$pp\" onchange=\"this.form.submit()\">");
			foreach (int size in new int[] { 10, 20, 50, 100 })
				writer.Write("<option" + (size == PageSize ? " selected" : "") + ">" + size + "</option>");
			writer.Write("</select>");
			if (AccessDenied) { writer.Write("<div>Access denied.</div>"); return false; }
			return true;
		}
	}
}

namespace Valraria.External.Content
{
	public partial class Campaigns
	{
		/// <summary>Where the campaigns list keeps its search in the session.</summary>
		protected new string SearchStringSessionID { get { return "_camp_searchstring"; } }

		private string GetSearchString() { return Session[SearchStringSessionID] as string; }

		/// <summary>Keeps the rows read (their keys) as the list's search.</summary>
		private void ResetSearchString(System.Data.DataTable table)
		{
			System.Collections.ArrayList keys = new System.Collections.ArrayList();
			foreach (System.Data.DataRow row in table.Rows) keys.Add(Convert.ToString(row[0]));
			Session[SearchStringSessionID] = MxSearchString.MakeLIST(keys);
		}
	}
}
