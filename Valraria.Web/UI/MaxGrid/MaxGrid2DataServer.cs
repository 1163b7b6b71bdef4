using System;
using System.Collections;
using System.Data;
using System.Web.Script.Serialization;
using System.Web.UI;

namespace Valraria.Web.UI.MaxGrid
{
	public partial class MaxGrid2
	{
		/// <summary>Keeps the grid's provider in the session, where the data server page finds it by the grid's ID.</summary>
		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender(e);
			if (DataProvider != null) MaxGrid2DataServer.RegisterDataProvider(Page, ID, DataProvider);
		}
	}

	/// <summary>The data providers of the session's grids, by grid ID.</summary>
	public static class MaxGrid2DataServer
	{
		private static string SessionKey(string gridId) { return "__MaxGrid2DataProvider_" + gridId; }

		public static MaxGrid2DataProvider FindDataProvider(Page page, string gridId)
		{
			return page.Session[SessionKey(gridId)] as MaxGrid2DataProvider;
		}

		public static void RegisterDataProvider(Page page, string gridId, MaxGrid2DataProvider provider)
		{
			page.Session[SessionKey(gridId)] = provider;
		}

		public static void RemoveDataProvider(Page page, string gridId)
		{
			page.Session.Remove(SessionKey(gridId));
		}
	}

	/// <summary>
	/// Answers a grid's requests from its provider: "rows" (the default) gives the columns and one page of rows
	/// (page, pageSize) as JSON; "delete" removes the rows of keys; "pagesize" sets the page size; "client"
	/// (commandId, key, params), "extra" (codeId, key), "toolbar" (id, value), "narrow", "add" and "update"
	/// (key) and "report" (totals, keys) pass the grid's events to the provider and give what it left.
	/// "selection" and "current" set the ticked keys and the current row first; the page key manager keeps the current row
	/// as the key of its kind, which a new record of the calling page takes.
	/// </summary>
	public class MaxGrid2DataServerPage : Page
	{
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			Response.Clear();
			Response.ContentType = "application/json";
			string gridId = Request["gridId"] ?? "";
			MaxGrid2DataProvider provider = MaxGrid2DataServer.FindDataProvider(this, gridId);
			JavaScriptSerializer json = new JavaScriptSerializer();
			if (provider == null)
			{
				Response.StatusCode = 404;
				Response.Write(json.Serialize(new { error = "No grid " + gridId + " in this session." }));
				Response.End();
				return;
			}
			provider.RequestParameters.Clear();
			foreach (string name in Request.Params.AllKeys) if (name != null) provider.RequestParameters[name] = Request.Params[name];
			if (Request["selection"] != null) provider.Selection = Keys(Request["selection"]);
			if (Request["current"] != null) { provider.SetCurrentKey(Request["current"]); new MaxPageKeyManager(this).Update(Request["current"]); }
			string command = (Request["command"] ?? "rows").ToLowerInvariant();
			if (command != "rows") provider.ClearResults();
			if (command == "delete")
			{
				provider.RecordsToRemove.Clear();
				provider.OnDeleteRecords(Keys(Request["keys"]));
				Response.Write(json.Serialize(new { removed = provider.RecordsToRemove }));
			}
			else if (command == "pagesize")
			{
				provider.OnPageSizeChange(int.Parse(Request["pageSize"]));
				Response.Write(json.Serialize(new { pageSize = provider.OnGetDefaultPageSize() }));
			}
			else if (command == "rows")
				Response.Write(json.Serialize(Rows(provider, Request["page"], Request["pageSize"])));
			else
			{
				if (command == "client") provider.OnClientCommand(Request["commandId"] ?? "", Request["key"], Keys(Request["params"]));
				else if (command == "extra") { provider.OnBeforeExtraData(); provider.OnRowExtraData(Request["codeId"] ?? "", Request["key"]); }
				else if (command == "toolbar") provider.ChangeToolbarValue(Request["id"], Request["value"]);
				else if (command == "narrow") provider.OnNarrowBySelection();
				else if (command == "add") provider.OnAddEntry(Request["key"]);
				else if (command == "update") provider.OnUpdateEntry(Request["key"]);
				else if (command == "report") provider.ReportExtraDataInXml(Request["totals"] == "1", Keys(Request["keys"]));
				Response.Write(json.Serialize(Results(provider)));
			}
			Response.End();
		}

		private static ArrayList Keys(string list)
		{
			return new ArrayList((list ?? "").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
		}

		/// <summary>What a command left for the client: its error, extra data, XML and the rows of its tables.</summary>
		public static IDictionary Results(MaxGrid2DataProvider provider)
		{
			Hashtable result = new Hashtable();
			result["error"] = provider.ErrorMessage;
			result["extra"] = provider.ExtraData;
			result["xml"] = provider.ResultXml == null ? null : provider.ResultXml.OuterXml;
			Hashtable tables = new Hashtable();
			foreach (DataTable t in provider.ResultSet.Tables)
			{
				ArrayList rows = new ArrayList();
				foreach (DataRow r in t.Rows) rows.Add(Array.ConvertAll(r.ItemArray, Convert.ToString));
				tables[t.TableName] = rows;
			}
			result["tables"] = tables;
			return result;
		}

		/// <summary>The provider's shown columns and the rows of one page (page counts from 0), with the rows' colours and the errors.</summary>
		public static IDictionary Rows(MaxGrid2DataProvider provider, string page, string pageSize)
		{
			provider.ClearResults();
			provider.OnToolbarData();
			provider.OnColumnData();
			DataTable table = provider.LoadRows();
			int size = string.IsNullOrEmpty(pageSize) ? provider.OnGetDefaultPageSize() : int.Parse(pageSize);
			int first = (string.IsNullOrEmpty(page) ? 0 : int.Parse(page)) * size;
			ArrayList columns = new ArrayList();
			for (int c = 0; c < provider.ColumnSet.Count; c++)
				if (provider.ColumnSet[c].Width != 0) columns.Add(provider.ColumnSet[c].Header);
			ArrayList rows = new ArrayList();
			ArrayList keys = new ArrayList();
			for (int r = first; r < table.Rows.Count && r < first + size; r++) keys.Add(Convert.ToString(table.Rows[r][0]));
			provider.PaintRows(keys);
			Hashtable colors = new Hashtable();
			foreach (string key in keys)
				if (provider.ColorData.StyleOf(key) != null) colors[key] = provider.ColorData.StyleOf(key);
			for (int r = first; r < table.Rows.Count && r < first + size; r++)
			{
				ArrayList row = new ArrayList();
				row.Add(Convert.ToString(table.Rows[r][0]));
				for (int c = 0; c < provider.ColumnSet.Count; c++)
				{
					int data = MaxGrid2.DataColumnOf(table, c);
					if (provider.ColumnSet[c].Width != 0 && data < table.Columns.Count) row.Add(Convert.ToString(table.Rows[r][data]));
				}
				rows.Add(row);
			}
			Hashtable result = new Hashtable();
			result["columns"] = columns;
			result["rows"] = rows;
			result["total"] = table.Rows.Count;
			result["colors"] = colors;
			result["error"] = provider.ColumnSet.ExceptionMessage != string.Empty ? provider.ColumnSet.ExceptionMessage : provider.ErrorMessage;
			return result;
		}
	}
}

namespace Valraria.Web.UI.MaxGrid
{
	public abstract partial class MaxGrid2DataProvider
	{
		private ArrayList shownKeys;

		/// <summary>The keys of all the grid's rows, in order: those it showed last (a search reads its new rows after them), else read.</summary>
		public ArrayList AllKeys
		{
			get
			{
				if (shownKeys != null) return new ArrayList(shownKeys);
				ArrayList keys = new ArrayList();
				// a provider that no grid has shown yet gets its toolbar first (the column setup its rows are read with)
				OnToolbarData();
				foreach (DataRow row in OnInitAll().Rows) keys.Add(Convert.ToString(row[0]));
				return keys;
			}
		}
	}
}
