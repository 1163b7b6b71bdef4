using System;
using System.Collections;
using System.Web;
using System.Web.UI.WebControls;
using Valraria.Web.UI;

namespace Valraria.Web.UI
{
	public partial class MaxGridBase : System.Web.UI.IPostBackDataHandler
	{
		private readonly System.Collections.Generic.List<string> changedFilters = new System.Collections.Generic.List<string>();

		/// <summary>Raises FilterChange for the filter once the page has loaded (with the other changes posted), as a list's change is raised.</summary>
		private void RaiseFilterChangeLater(string id)
		{
			if (changedFilters.Contains(id)) return;
			// at the page's LoadComplete: a post-data handler that a page registers while it loads is asked only in its next post-back
			if (changedFilters.Count == 0) Page.LoadComplete += delegate { ((System.Web.UI.IPostBackDataHandler)this).RaisePostDataChangedEvent(); };
			changedFilters.Add(id);
		}

		bool System.Web.UI.IPostBackDataHandler.LoadPostData(string postDataKey, System.Collections.Specialized.NameValueCollection postCollection) { return changedFilters.Count > 0; }

		void System.Web.UI.IPostBackDataHandler.RaisePostDataChangedEvent()
		{
			string[] ids = changedFilters.ToArray();
			changedFilters.Clear();
			foreach (string id in ids) if (FilterChange != null) FilterChange(this, id);
		}

		private readonly System.Collections.Generic.List<object> toolbar = new System.Collections.Generic.List<object>();

		/// <summary>Adds a button to the toolbar above the grid.</summary>
		public void AddToolbarButton(MaxGridToolbarButton button) { toolbar.Add(button); }

		/// <summary>Adds a check box to the toolbar above the grid; a state posted that differs raises FilterChange with its id.</summary>
		public void AddToolbarButton(Valraria.Web.UI.MaxGrid.MaxGridToolbarCheckbox box)
		{
			toolbar.Add(box);
			string posted = Page.IsPostBack ? Page.Request.Form[UniqueID + "$tb$" + box.Id] : null;
			if (posted == null || posted == box.Value) return;
			box.Value = posted;
			RaiseFilterChangeLater(box.Id);
		}

		private void RenderToolbar(System.Web.UI.HtmlTextWriter writer)
		{
			foreach (object part in toolbar)
			{
				MaxGridToolbarButton button = part as MaxGridToolbarButton;
				if (button == null) { ((Valraria.Web.UI.MaxGrid.MaxGridToolbarCheckbox)part).Render(writer, UniqueID); continue; }
				if (string.IsNullOrEmpty(button.ImageUrl))
					writer.Write("<input type=\"button\" value=\"" + HttpUtility.HtmlAttributeEncode(button.ToolTipText) + "\" onclick=\"" + HttpUtility.HtmlAttributeEncode(button.OnClientClick) + "\" />");
				else button.RenderControl(writer);
			}
		}

		/// <summary>
		/// The data source's columns, as the grid makes them; each column made from the data source reads its value by the
		/// column's name as it stands, which a bound column's evaluation would trim or take as a path (the activity lists'
		/// "SORT\t", "Pr.").
		/// </summary>
		protected override ArrayList CreateColumnSet(PagedDataSource dataSource, bool useDataSource)
		{
			ArrayList set = base.CreateColumnSet(dataSource, useDataSource);
			for (int i = Columns.Count; set != null && i < set.Count; i++)
			{
				BoundColumn bound = set[i] as BoundColumn;
				if (bound == null) continue;
				RowValueColumn column = new RowValueColumn(bound.DataField);
				column.HeaderText = bound.HeaderText;
				column.SortExpression = bound.SortExpression;
				set[i] = column;
			}
			return set;
		}

		private class RowValueColumn : DataGridColumn
		{
			private readonly string field;

			public RowValueColumn(string field) { this.field = field; }

			public override void InitializeCell(TableCell cell, int columnIndex, ListItemType itemType)
			{
				base.InitializeCell(cell, columnIndex, itemType);
				if (itemType == ListItemType.Item || itemType == ListItemType.AlternatingItem || itemType == ListItemType.SelectedItem || itemType == ListItemType.EditItem)
					cell.DataBinding += delegate(object sender, EventArgs e)
					{
						TableCell c = (TableCell)sender;
						System.Data.DataRowView row = ((DataGridItem)c.NamingContainer).DataItem as System.Data.DataRowView;
						if (row != null) c.Text = Convert.ToString(row[field]);
					};
			}
		}

		/// <summary>No row is ticked any more.</summary>
		public void RemoveSelections() { Selection.Clear(); }

		/// <summary>Puts the image before the text of the cell (row of the page, column of the data source's row).</summary>
		public void AddCustomIcon(int row, int column, string imageUrl)
		{
			if (row < 0 || row >= Items.Count || column < 0 || column >= Items[row].Cells.Count) return;
			Items[row].Cells[column].Text = "<img src=\"" + imageUrl + "\" />" + Items[row].Cells[column].Text;
		}

		/// <summary>Shows the cells of the column (by its index in the data source's row) as the check boxes their code (PrepareCheckboxCodeType2) makes.</summary>
		public void ConvertToCheckboxType2(int column)
		{
			foreach (DataGridItem item in Items)
				if (column >= 0 && column < item.Cells.Count) item.Cells[column].Text = HttpUtility.HtmlDecode(item.Cells[column].Text);
		}

		/// <summary>The HTML of a grid cell's check box: checked for a value other than 0, clickable (calling the script) when enabled.</summary>
		public static string PrepareCheckboxCodeType2(int completed, bool enabled, string onClick)
		{
			return "<input type=\"checkbox\"" + (completed != 0 ? " checked=\"checked\"" : "")
				+ (enabled ? " onclick=\"" + HttpUtility.HtmlAttributeEncode(onClick ?? "") + "\"" : " disabled=\"disabled\"") + " />";
		}
	}

	public partial class MaxGridFilter
	{
		public Unit Width;

		/// <summary>The search joined with the filter's search, its value URL-decoded first (as the page keeps it encoded).</summary>
		public string FilterStringAndDecode(string search, System.Web.UI.Page page)
		{
			string value = Value;
			Value = value == null ? null : page.Server.UrlDecode(value);
			try { return FilterString(search); }
			finally { Value = value; }
		}
	}

	public partial class MaxGridToolbarButton
	{
		/// <summary>Whether the button stands at the right end of the toolbar.</summary>
		public bool AlignToRight;

		/// <summary>A button that shows its text (when textButton) instead of an image.</summary>
		public MaxGridToolbarButton(string id, string text, string onClientClick, bool textButton)
			: this(id, textButton ? "" : text, text, onClientClick)
		{
		}
	}

	public partial class MaxTabbedDialog
	{
		public void HideEditButton() { ActionsFooter.GetButton(Valraria.Web.UI.ActionsFooter.MaxActionEnum.Edit).Visible = false; }
		public void HideOKButton() { ActionsFooter.GetButton(Valraria.Web.UI.ActionsFooter.MaxActionEnum.Update).Visible = false; }
	}
}

public partial class Dialogs_TabbedDialogs_Tabs_Activities
{
	protected MaxTabbedDialog TabDialog { get { return Page as MaxTabbedDialog; } }

	/// <summary>The frame's source is set by script on every showing of the tab, a post-back of the dialog too.</summary>
	protected override void OnLoad(EventArgs e)
	{
		base.OnLoad(e);
		if (IsPostBack) RefreshContent();
	}
}

namespace Valraria.Web.UI.MaxGrid
{
	/// <summary>The grid reads its posted selection, toolbar values and command when it loads; a page may still register it for post data.</summary>
	public partial class MaxGrid2 : System.Web.UI.IPostBackDataHandler
	{
		public bool LoadPostData(string postDataKey, System.Collections.Specialized.NameValueCollection postCollection) { return false; }

		public void RaisePostDataChangedEvent() { }
	}
}
