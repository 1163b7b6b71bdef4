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

	public partial class MaxGlobalEditContentControl
	{
		/// <summary>Keeps the value of every input of the tab page in the dialog's storage; a tab page shown afresh in this request (a tab switched to) holds nothing entered, and keeps nothing.</summary>
		public virtual bool SaveData()
		{
			if (TabDialog.IsWindowSwitch) return true;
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
	}

	/// <summary>The global edit of cases: its entry (a new case) holds the values to give the chosen cases.</summary>
	public partial class MaxTabbedCsCaseGlobalEditDialog : IGlobalEditDialog
	{
		public CSCaseAccess cscaseAccess;

		public CSCase CurrentEntry;

		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);
			cscaseAccess = Master.CreateCSCaseAccess(LoginString);
		}

		/// <summary>The tab pages' values; new when the dialog opens.</summary>
		public new ValrariaDomainContext MainContentDataStorage { get { return (ValrariaDomainContext)base.MainContentDataStorage; } }

		protected override PortalDataStorage NewContentDataStorage() { return new ValrariaDomainContext(); }

		/// <summary>
		/// Gives the field the stored value of the control, marking it (Tag) as one to change: 1 to give the cases the
		/// value, -1 to empty it (the list's remove item); a field with no value chosen keeps no mark.
		/// </summary>
		public void ReadCtrlValue(string ctrlId, MxField field) { ReadCtrlValue(ctrlId, field, null); }

		/// <summary>As ReadCtrlValue, a stored value equal to noChangeValue counting as no value chosen.</summary>
		public void ReadCtrlValue(string ctrlId, MxField field, int noChangeValue) { ReadCtrlValue(ctrlId, field, noChangeValue.ToString()); }

		private void ReadCtrlValue(string ctrlId, MxField field, string noChangeValue)
		{
			object o = MainContentDataStorage[ctrlId];
			string value = o == null ? "" : o.ToString();
			field.Tag = null;
			if (value.Length == 0 || value == noChangeValue) return;
			if (value == "___RemoveItem___") { field.Tag = -1; return; }
			field.Text = value;
			field.Tag = 1;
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
	/// <summary>A page's list (its grid of that id) as the session keeps it: the keys ticked and all its keys.</summary>
	public class GridList
	{
		private readonly Page page;
		private readonly string gridId;

		public GridList(Page page, string gridId) { this.page = page; this.gridId = gridId; }

		private MaxGrid2DataProvider Provider { get { return MaxGrid2DataServer.FindDataProvider(page, gridId); } }

		/// <summary>The keys ticked in the list.</summary>
		public ArrayList GetSelectedKeysList()
		{
			MaxGrid2DataProvider provider = Provider;
			return provider == null ? new ArrayList() : new ArrayList(provider.Selection);
		}

		/// <summary>The keys of every record in the list.</summary>
		public ArrayList GetCurrentKeysList()
		{
			MaxGrid2DataProvider provider = Provider;
			return provider == null ? new ArrayList() : provider.AllKeys;
		}
	}

	/// <summary>The cases' list (grid "cases" of Content/CSCases.aspx).</summary>
	public class Case : GridList
	{
		public Case(Page page) : base(page, "cases") { }
	}
}
