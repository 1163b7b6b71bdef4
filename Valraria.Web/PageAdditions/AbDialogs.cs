using System;
using System.Collections;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Valraria.Data;
using Valraria.Web.UI.MaxGrid;

namespace Valraria.Employee.UtilityClasses { }
namespace Valraria.Configuration { }
namespace Valraria.Employee.Strings { }
namespace Valraria.Web.ServerApi { }
namespace Valraria.Administrator.Dbase2 { }
namespace Valraria.UICommon { }

namespace Valraria.Web.Integration.EmployeePortal.Content
{
	/// <summary>The address book's list (grid abGrid of Content/AddressBook.aspx).</summary>
	public class AddressBook : GridList
	{
		public AddressBook(Page page) : base(page, "abGrid") { }
	}
}

namespace Valraria.Web.UI
{
	/// <summary>The values of a global edit dialog's tab pages, by control id, kept in the session while the dialog is open.</summary>
	[Serializable]
	public class PortalDataStorage : Hashtable
	{
		/// <summary>The stored value of the control of that id; value stays as it is when none is stored.</summary>
		public void ReadCtrlValue(string ctrlId, ref string value)
		{
			object o = this[ctrlId];
			if (o != null) value = o.ToString();
		}

		/// <summary>The stored value of the control of that id, else defaultValue.</summary>
		public void ReadCtrlValue(string ctrlId, ref string value, string defaultValue)
		{
			value = defaultValue;
			ReadCtrlValue(ctrlId, ref value);
		}
	}

	public partial class MaxTabbedDialogContent
	{
		/// <summary>The global edit tab page shown.</summary>
		public MaxGlobalEditContentControl InnerContent
		{
			get { return TabControl as MaxGlobalEditContentControl; }
		}
	}

	/// <summary>
	/// What the global edit dialogs (of entries, cases and opportunities) share: their tab pages keep what the user chose
	/// in the dialog's storage (MainContentDataStorage, saved when a tab is left and read again when it is shown); the
	/// dialog reads them with ReadCtrlValue.
	/// </summary>
	public partial class MaxTabbedDialog
	{
		/// <summary>The name under which the dialog keeps its data in the session.</summary>
		public string SessionTag = "GlobalEditSessionTag";

		/// <summary>Whether the tabs may not be switched while editing (the global edit always edits).</summary>
		public bool DisableTabsOnEdit;

		/// <summary>The tab pages' values; new when the dialog opens.</summary>
		public PortalDataStorage MainContentDataStorage
		{
			get
			{
				string key = "__globalEditStorage_" + SessionTag;
				PortalDataStorage storage = Session[key] as PortalDataStorage;
				if (storage == null || (!IsPostBack && Context.Items[key] == null))
					Session[key] = Context.Items[key] = storage = NewContentDataStorage();
				return storage;
			}
		}

		protected virtual PortalDataStorage NewContentDataStorage() { return new PortalDataStorage(); }

		/// <summary>The page's selection of records (its hidden field hidSelectedValues).</summary>
		public HtmlInputHidden hidSelectedValues { get { return (HtmlInputHidden)FindControl("hidSelectedValues"); } }

		/// <summary>Keeps the values of the global edit tab page shown.</summary>
		public void SaveContentData()
		{
			if (Content != null && Content.InnerContent != null) Content.InnerContent.SaveData();
		}

		public void ReadCtrlValue(string ctrlId, ref string value) { MainContentDataStorage.ReadCtrlValue(ctrlId, ref value); }

		public void ReadCtrlValue(string ctrlId, ref string value, string defaultValue) { MainContentDataStorage.ReadCtrlValue(ctrlId, ref value, defaultValue); }
	}

	/// <summary>The global edit dialog of address-book entries.</summary>
	public class MaxTabbedAbGlobalEditDialog : MaxTabbedAbDialog, IGlobalEditDialog
	{
		public virtual UdfDefinitionList SystemUDFs { get; set; }
		public virtual UdfDefinitionList RegularUDFs { get; set; }
	}

	/// <summary>What the global edit dialogs give their tab pages: the entry, the selection and the tabs' stored values.</summary>
	public partial interface IGlobalEditDialog
	{
		string CurrentEntryKey { get; }
		bool IsWindowSwitch { get; }
		HtmlInputHidden hidSelectedValues { get; }
		PortalDataStorage MainContentDataStorage { get; }
		void SaveContentData();
	}

	public partial class MaxGlobalEditContentControl
	{
		/// <summary>The global edit dialog that shows the tab page.</summary>
		public IGlobalEditDialog TabDialog { get { return Page as IGlobalEditDialog; } }

		/// <summary>Shows the stored value of the control again.</summary>
		protected void RestoreCtrlValue(Control c)
		{
			object o = TabDialog.MainContentDataStorage[CtrlKey(c)];
			if (o != null) SetControlValue(c, o.ToString());
		}
	}

	/// <summary>The tab pages of the address-book global edit.</summary>
	public class MaxAbGlobalEditContentControl : MaxGlobalEditContentControl
	{
		public new MaxTabbedAbGlobalEditDialog TabDialog { get { return (MaxTabbedAbGlobalEditDialog)Page; } }
	}

	public partial class MaxContentControl
	{
		/// <summary>The key of a control's value in a dialog's storage: its id.</summary>
		protected string CtrlKey(Control c) { return c.ID; }

		protected static void SaveControlData(string key, string value, Hashtable storage) { storage[key] = value; }

		/// <summary>The value an input control shows (null for a control that is no input).</summary>
		protected static string ControlValue(Control c)
		{
			if (c is ListControl) return ((ListControl)c).SelectedValue;
			if (c is CheckBox) return ((CheckBox)c).Checked.ToString();
			if (c is TextBox) return ((TextBox)c).Text;
			if (c is HiddenField) return ((HiddenField)c).Value;
			if (c is HtmlInputHidden) return ((HtmlInputHidden)c).Value;
			if (c is HtmlInputText) return ((HtmlInputText)c).Value;
			return null;
		}

		protected static void SetControlValue(Control c, string value)
		{
			if (c is ListControl) { ListControl l = (ListControl)c; if (l.Items.FindByValue(value) != null) l.SelectedValue = value; }
			else if (c is CheckBox) ((CheckBox)c).Checked = string.Equals(value, bool.TrueString, StringComparison.OrdinalIgnoreCase);
			else if (c is TextBox) ((TextBox)c).Text = value;
			else if (c is HiddenField) ((HiddenField)c).Value = value;
			else if (c is HtmlInputHidden) ((HtmlInputHidden)c).Value = value;
			else if (c is HtmlInputText) ((HtmlInputText)c).Value = value;
		}
	}
}

namespace Valraria.Web.UI
{
	/// <summary>The column setup's preview: the grid shows the columns of ColumnList (DATAnnnn of its data source) under their headers.</summary>
	public partial class MaxGridBase
	{
		private readonly ArrayList checkboxColumns = new ArrayList();

		public ColumnSetupList ColumnSetupList;
		public ColumnList ColumnList;

		/// <summary>Whether a click on a row opens its record.</summary>
		public bool MakeClickable = true;

		/// <summary>Whether the sort columns (SORTnnnn) of the data source stay hidden.</summary>
		public bool HideSortingColumns;

		/// <summary>No row is the current one (the sort expression given is the grid's order).</summary>
		public void ResetCurrentRow(string sortExpression) { SelectedIndex = -1; }

		/// <summary>Shows the cells of the column (by its index in the data source's row) as check boxes, ticked for a true value.</summary>
		public void ConvertToCheckbox(int columnIndex, string clientFunction, bool enabled, bool checkedWhenEmpty)
		{
			checkboxColumns.Add(columnIndex);
		}

		public override void DataBind()
		{
			if (ColumnList != null)
			{
				AutoGenerateColumns = false;
				Columns.Clear();
				for (int i = 0; i < ColumnList.Count; i++)
				{
					BoundColumn column = new BoundColumn();
					column.HeaderText = ColumnList[i].Header.Value;
					column.DataField = "DATA" + (i + 1).ToString("D4");
					Columns.Add(column);
				}
			}
			base.DataBind();
		}

		protected override void OnItemDataBound(DataGridItemEventArgs e)
		{
			base.OnItemDataBound(e);
			foreach (int index in checkboxColumns)
			{
				int cell = (index - 2) / 2;
				if (cell < 0 || cell >= e.Item.Cells.Count || e.Item.ItemIndex < 0) continue;
				string text = e.Item.Cells[cell].Text;
				bool ticked = text == "1" || string.Equals(text, bool.TrueString, StringComparison.OrdinalIgnoreCase);
				e.Item.Cells[cell].Text = "<input type=\"checkbox\" disabled=\"disabled\"" + (ticked ? " checked=\"checked\"" : "") + " />";
			}
			AddSelectionCell(e);
		}
	}
}

namespace Valraria.Employee
{
	/// <summary>The kinds of record a folder of the user-defined fields' tree is for (the tag of its first folder).</summary>
	public enum UdfDefFolderClass
	{
		Unknown,
		ABEntry,
		Company,
		Individual,
		Contact,
		CSCase,
		Opportunity,
		Campaign
	}

	/// <summary>The field types of the field lists under the tree items' names: a simple field and a table of options.</summary>
	public struct ACCSortOrderType
	{
		public const int Simple = MaxFieldType.Simple;
		public const int Table = MaxFieldType.SimpleTable;
	}
}

namespace Valraria.Employee.Dialogs.TabbedDialogs.Tabs
{
	public partial class AbGlobalEditRules
	{
		protected System.Web.UI.WebControls.Label lblApplyTo;
		protected System.Web.UI.WebControls.Panel panFullAccess;
		protected System.Web.UI.WebControls.Panel panReadAccess;
		protected System.Web.UI.WebControls.Panel panMxEx;
		protected System.Web.UI.WebControls.RadioButtonList rblFullAccess;
		protected System.Web.UI.WebControls.RadioButtonList rblUpdateOpts;
		protected System.Web.UI.WebControls.RadioButtonList rblDoNot;
		protected System.Web.UI.WebControls.RadioButtonList rblCategory;
		protected System.Web.UI.WebControls.RadioButtonList rblMxEx;
		protected System.Web.UI.WebControls.RadioButtonList rblReadAccess;
		protected System.Web.UI.WebControls.RadioButtonList rblUdf;
		protected System.Web.UI.WebControls.DropDownList ddlRecvMail;
		protected System.Web.UI.WebControls.DropDownList ddlUseAbName;
		protected System.Web.UI.WebControls.Label lblUdf;
		protected System.Web.UI.WebControls.Label lblUpdateOpts;
		protected System.Web.UI.WebControls.Label lblDetailRules;
		protected System.Web.UI.WebControls.Label lblMailingRules;
		protected System.Web.UI.WebControls.Label lblRecvMail;
		protected System.Web.UI.WebControls.Label lblUseAbName;
		protected System.Web.UI.WebControls.Label lblDoNot;
		protected System.Web.UI.WebControls.Label lblCategory;
		protected System.Web.UI.WebControls.Label lblMaxEx;
		protected System.Web.UI.WebControls.Label lblFullAccess;
		protected System.Web.UI.WebControls.Label lblReadAccess;
	}
}

namespace Valraria.Employee.Dialogs.AdvSearch
{
	public partial class SelectFieldsDlg
	{
		protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
		protected System.Web.UI.WebControls.Button OkButton;
		protected System.Web.UI.WebControls.Button CancelButton;
		protected System.Web.UI.HtmlControls.HtmlInputHidden dlgResult;
		protected System.Web.UI.WebControls.PlaceHolder IFramePlaceHolder;
	}
}

public partial class Content_GridPopups_AddressBookPopup
{
	protected System.Web.UI.WebControls.Image EntryIcon;
	protected System.Web.UI.WebControls.Label EntryName;
	protected System.Web.UI.WebControls.Label CompanyInfoHeaderLabel;
	protected System.Web.UI.WebControls.Label AddressHeaderLabel;
	protected System.Web.UI.WebControls.Panel AddressPanel;
	protected System.Web.UI.WebControls.Label PhonesHeaderLabel;
	protected System.Web.UI.WebControls.Panel PhonesPanel;
	protected System.Web.UI.WebControls.Label EmailsHeaderLabel;
	protected System.Web.UI.WebControls.Panel EmailsPanel;
	protected System.Web.UI.WebControls.Label ContactsHeaderLabel;
	protected System.Web.UI.WebControls.Panel ContactsPanel;
	protected System.Web.UI.WebControls.PlaceHolder LinksPlaceHolder;
}

public partial class Dialogs_ColoringRules_ColoringRules
{
	protected System.Web.UI.HtmlControls.HtmlInputHidden OwnerTypeHiddenField;
	protected System.Web.UI.HtmlControls.HtmlInputHidden CurrentAppliedRule;
	protected System.Web.UI.WebControls.Label Label1;
	protected System.Web.UI.WebControls.ListBox ColoringRulesList;
	protected System.Web.UI.WebControls.Button AddButton;
	protected System.Web.UI.WebControls.Button PropertiesButton;
	protected System.Web.UI.WebControls.Button SaveButton;
	protected System.Web.UI.WebControls.Button DeleteButton;
	protected System.Web.UI.WebControls.Button ApplyButton;
	protected System.Web.UI.WebControls.Button CloseButton;
}
