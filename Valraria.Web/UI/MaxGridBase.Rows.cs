using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Valraria.Web.UI
{
	/// <summary>
	/// The grid's current row: each row is known by the value of its data's Key column; a click on a row posts
	/// back, makes it the current row and raises RowClick.
	/// </summary>
	public partial class MaxGridBase : IPostBackEventHandler
	{
		public event EventHandler RowClick;

		private readonly List<string> rowKeys = new List<string>();

		public string CurrentKey
		{
			get { return (string)ViewState["CurrentKey"] ?? ""; }
			set { ViewState["CurrentKey"] = value ?? ""; }
		}

		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);
			ItemDataBound += KeepRowKey;
		}

		/// <summary>Keeps the row's key; the Key column is not shown, nor the SORT columns when HideSortingColumns is set.</summary>
		private void KeepRowKey(object sender, DataGridItemEventArgs e)
		{
			DataView view = DataSource as DataView;
			if (view != null && AutoGenerateColumns)
				for (int i = 0; i < view.Table.Columns.Count && Columns.Count + i < e.Item.Cells.Count; i++)
				{
					string name = view.Table.Columns[i].ColumnName;
					if (string.Equals(name, "Key", StringComparison.OrdinalIgnoreCase) || (HideSortingColumns && name.StartsWith("SORT", StringComparison.OrdinalIgnoreCase)))
						e.Item.Cells[Columns.Count + i].Visible = false;
				}
			DataRowView row = e.Item.DataItem as DataRowView;
			if (row != null && row.Row.Table.Columns.Contains("Key")) rowKeys.Add(Convert.ToString(row["Key"]));
			else if (e.Item.ItemIndex >= 0) rowKeys.Add("");
		}

		protected override void Render(HtmlTextWriter writer)
		{
			foreach (DataGridItem item in Items)
			{
				if (item.ItemIndex < 0 || item.ItemIndex >= rowKeys.Count) continue;
				string key = rowKeys[item.ItemIndex];
				item.Attributes["onclick"] = Page.ClientScript.GetPostBackEventReference(this, key, true);
				if (key.Length > 0 && key == CurrentKey) item.BackColor = SystemColors.Highlight;
			}
			if (RenderListControls(writer)) base.Render(writer);
		}

		public void RaisePostBackEvent(string eventArgument)
		{
			// a filter's change (its PostBackChangeValue, posted by the page's script) is raised with the filters' values posted
			if (eventArgument.StartsWith("FilterChange:")) { RaiseFilterChangeLater(eventArgument.Substring("FilterChange:".Length)); return; }
			CurrentKey = eventArgument;
			if (RowClick != null) RowClick(this, EventArgs.Empty);
		}
	}
}
