using System;
using System.Collections;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using Valraria.Data;
using Valraria.Web.UI.MaxGrid;

namespace Valraria.Web.UI
{
	/// <summary>The values of a global edit's tab pages as the cases' global edit names them.</summary>
	[Serializable]
	public class ValrariaDomainContext : PortalDataStorage
	{
	}

	/// <summary>What a global edit's tab pages read of their dialog: the stored values, the dialog's entry and the page's selection.</summary>
	public interface IGlobalEditDialog
	{
		Hashtable MainContentDataStorage { get; }
		string CurrentEntryKey { get; }
		HtmlInputHidden hidSelectedValues { get; }
		bool IsWindowSwitch { get; }
	}

	public partial class MaxGlobalEditContentControl
	{
		public new IGlobalEditDialog TabDialog { get { return Page as IGlobalEditDialog; } }

		/// <summary>Keeps the value of every input of the tab page in the dialog's storage.</summary>
		public virtual bool SaveData()
		{
			SaveControls(this, TabDialog.MainContentDataStorage);
			return true;
		}

		private void SaveControls(Control parent, Hashtable storage)
		{
			foreach (Control c in parent.Controls)
			{
				string value = ControlValue(c);
				if (value != null && !string.IsNullOrEmpty(c.ID)) SaveControlData(CtrlKey(c), value, storage);
				if (c.HasControls()) SaveControls(c, storage);
			}
		}

		/// <summary>Shows the stored value of the control again.</summary>
		protected void RestoreCtrlValue(Control c)
		{
			object o = TabDialog.MainContentDataStorage[CtrlKey(c)];
			if (o != null) SetControlValue(c, o.ToString());
		}
	}

	/// <summary>
	/// The global edit of cases: its entry (a new case) holds the values to give the chosen cases; its tab pages keep
	/// what the user chose in the dialog's storage, saved when a tab is left, and the dialog reads them with ReadCtrlValue.
	/// </summary>
	public partial class MaxTabbedCsCaseGlobalEditDialog : IGlobalEditDialog
	{
		public CSCaseAccess cscaseAccess;

		/// <summary>The name under which the dialog keeps its data in the session.</summary>
		public string SessionTag = "GlobalEditSessionTag";

		/// <summary>Whether the tabs may not be switched while editing.</summary>
		public bool DisableTabsOnEdit;

		/// <summary>Whether this request shows a tab that the user switched to (its page restores its values).</summary>
		public bool IsWindowSwitch { get; set; }

		public CSCase CurrentEntry;

		public string CurrentEntryKey
		{
			get { return ViewState["__entryKey"] as string; }
			set { ViewState["__entryKey"] = value; }
		}

		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);
			cscaseAccess = Master.CreateCSCaseAccess(LoginString);
		}

		/// <summary>The tab pages' values; new when the dialog opens.</summary>
		public ValrariaDomainContext MainContentDataStorage
		{
			get
			{
				string key = "__globalEditStorage_" + SessionTag;
				ValrariaDomainContext storage = Session[key] as ValrariaDomainContext;
				if (storage == null || (!IsPostBack && Context.Items[key] == null))
				{
					Session[key] = storage = new ValrariaDomainContext();
					Context.Items[key] = storage;
				}
				return storage;
			}
		}

		Hashtable IGlobalEditDialog.MainContentDataStorage { get { return MainContentDataStorage; } }

		/// <summary>The page's selection of cases (the hidden field hidSelectedValues).</summary>
		public HtmlInputHidden hidSelectedValues { get { return (HtmlInputHidden)FindControl("hidSelectedValues"); } }

		/// <summary>Keeps the values of the tab page shown.</summary>
		public void SaveContentData()
		{
			if (Content != null && Content.InnerContent != null) Content.InnerContent.SaveData();
		}

		public void ReadCtrlValue(string ctrlId, ref string value)
		{
			object o = MainContentDataStorage[ctrlId];
			if (o != null) value = o.ToString();
		}

		public void ReadCtrlValue(string ctrlId, ref string value, string defaultValue)
		{
			object o = MainContentDataStorage[ctrlId];
			value = o != null ? o.ToString() : defaultValue;
		}

		/// <summary>Gives the field the stored value of the control (as the field stores text); an empty value leaves it empty.</summary>
		public void ReadCtrlValue(string ctrlId, MxField field)
		{
			object o = MainContentDataStorage[ctrlId];
			if (o != null) field.Text = o.ToString();
		}

		/// <summary>As ReadCtrlValue, a stored value equal to emptyValue (the list's "no change" item) leaving the field empty.</summary>
		public void ReadCtrlValue(string ctrlId, MxInteger field, int emptyValue)
		{
			object o = MainContentDataStorage[ctrlId];
			if (o == null || o.ToString() == emptyValue.ToString()) field.SetNull();
			else field.Text = o.ToString();
		}

		protected override void OnWindowTabClick()
		{
			SaveContentData();
			IsWindowSwitch = true;
			base.OnWindowTabClick();
		}
	}

	/// <summary>The tab pages of the cases' global edit.</summary>
	public partial class MaxCsCaseGlobalEditContentControl
	{
		public new MaxTabbedCsCaseGlobalEditDialog TabDialog { get { return (MaxTabbedCsCaseGlobalEditDialog)Page; } }
	}
}

namespace Valraria.Web.Integration.EmployeePortal.Content
{
	/// <summary>The cases' list (grid "cases" of Content/CSCases.aspx) as the session keeps it.</summary>
	public class Case
	{
		private readonly Page page;

		public Case(Page page) { this.page = page; }

		private MaxGrid2DataProvider Provider { get { return MaxGrid2DataServer.FindDataProvider(page, "cases"); } }

		/// <summary>The keys ticked in the list.</summary>
		public ArrayList GetSelectedKeysList()
		{
			MaxGrid2DataProvider provider = Provider;
			return provider == null ? new ArrayList() : new ArrayList(provider.Selection);
		}

		/// <summary>The keys of every case in the list.</summary>
		public ArrayList GetCurrentKeysList()
		{
			MaxGrid2DataProvider provider = Provider;
			return provider == null ? new ArrayList() : provider.AllKeys;
		}
	}
}
