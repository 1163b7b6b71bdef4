using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Xml;
using Valraria.Data;

namespace Valraria.Web.UI.MaxGrid
{
	/// <summary>The text and back colours of rows, by key (colours as Win32 RGB values).</summary>
	public class MaxGrid2ColorData
	{
		private readonly Hashtable colors = new Hashtable();

		public void AddColor(ArrayList keys, int textColor, int backColor)
		{
			foreach (string key in keys)
				if (!colors.ContainsKey(key)) colors[key] = new int[] { textColor, backColor };
		}

		public void Clear() { colors.Clear(); }

		/// <summary>The CSS colours "color:#..;background-color:#.." of the key's row, or null.</summary>
		public string StyleOf(string key)
		{
			int[] c = colors[key] as int[];
			if (c == null) return null;
			return "color:" + ColorTranslator.ToHtml(ColorTranslator.FromWin32(c[0])) + ";background-color:" + ColorTranslator.ToHtml(ColorTranslator.FromWin32(c[1]));
		}
	}

	public abstract partial class MaxGrid2DataProvider
	{
		public readonly MaxGrid2Toolbar Toolbar = new MaxGrid2Toolbar();
		public readonly MaxGrid2ColorData ColorData = new MaxGrid2ColorData();
		/// <summary>The keys ticked in the grid.</summary>
		public ArrayList Selection = new ArrayList();
		/// <summary>The coloring rule whose colours paint the rows (none when empty).</summary>
		public string CurrentColoringRuleKey;
		/// <summary>The search string that shows no rows, put in the session when a search finds nothing.</summary>
		protected string SearchStringToClearGrid;
		/// <summary>The extra tables of the last request (icons, added rows ...), the error, the data and XML for the client.</summary>
		public readonly DataSet ResultSet = new DataSet();
		public string ErrorMessage = "";
		public readonly Hashtable ExtraData = new Hashtable();
		public XmlDocument ResultXml;

		internal string currentKey;
		[NonSerialized] private MaxGrid2 grid;

		/// <summary>The grid that shows the provider's rows.</summary>
		public MaxGrid2 Grid
		{
			get
			{
				if (grid == null) grid = new MaxGrid2(this);
				return grid;
			}
		}

		internal void Attach(MaxGrid2 owner) { grid = owner; }

		/// <summary>The page of the current request.</summary>
		public Page Page { get { return HttpContext.Current.Handler as Page; } }

		/// <summary>Makes the key's row the grid's current row.</summary>
		public void SetCurrentKey(string key) { currentKey = key; }

		/// <summary>Forgets the results of the last request.</summary>
		public void ClearResults()
		{
			ResultSet.Tables.Clear();
			ErrorMessage = "";
			ExtraData.Clear();
			ResultXml = null;
			ColorData.Clear();
		}

		protected void AddTableToResultSet(DataTable table)
		{
			if (ResultSet.Tables.Contains(table.TableName)) ResultSet.Tables.Remove(table.TableName);
			if (table.DataSet != null) table = table.Copy();
			ResultSet.Tables.Add(table);
		}

		protected void SetError(string message) { ErrorMessage = message; }

		protected void SetResultXml(XmlDocument xml) { ResultXml = xml; }

		protected void SendDataToClientAndMakeSureItIsExpected(string name, params object[] data) { ExtraData[name] = data; }

		/// <summary>Puts the search for the rows read (their keys) in the session, or the search that shows none.</summary>
		protected void ResetSearchString(string sessionId, DataTable table)
		{
			Session[sessionId] = ResetSearchString(table);
		}

		/// <summary>Narrows the session's search to the ticked keys.</summary>
		protected void ResetSearchStringBySelection(string sessionId)
		{
			Session[sessionId] = ResetSearchStringBySelection();
		}

		public virtual void OnToolbarData() { }
		public virtual void OnToolbarChange(string Id, string Value) { }
		public virtual void OnBeforeExtraData() { }
		public virtual void OnRowExtraData(string CodeId, string RowKey) { }
		public virtual void OnClientCommand(string CommandId, string RowKey, ArrayList ExtraParamsArray) { }
		public virtual void OnRowsColorData(ArrayList KeysToPaint) { }
		public virtual void OnNarrowBySelection() { }
		public virtual string OnAddEntry(string NewKey) { return NewKey; }
		public virtual void OnUpdateEntry(string UpdateKey) { }
		public virtual string OnIntegrationGetColumnSetupKey() { return null; }
		protected virtual void OnReportExtraDataInXml(bool doShowTotals, ArrayList Keys) { }

		/// <summary>Asks the provider for the running totals (or other report data) of the keys.</summary>
		public void ReportExtraDataInXml(bool doShowTotals, ArrayList keys) { OnReportExtraDataInXml(doShowTotals, keys); }

		/// <summary>Sets the toolbar list Id to the value and lets the provider know, when the value changed.</summary>
		public void ChangeToolbarValue(string id, string value)
		{
			MaxGrid2ToolbarElement element = Toolbar.Find(id);
			if (element == null || value == null || element.Value == value) return;
			if (!element.HasItem(value)) element.AddNewItem(value, value);
			element.Value = value;
			OnToolbarChange(id, value);
		}

		/// <summary>Paints the keys' rows with the current coloring rule.</summary>
		public void PaintRows(ArrayList keys)
		{
			if (!string.IsNullOrEmpty(CurrentColoringRuleKey) && keys.Count > 0) OnRowsColorData(keys);
		}
	}
}
