using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Valraria.Web.UI.MaxGrid
{
	/// <summary>
	/// A grid of address-book records fed by a MaxGrid2DataProvider: its toolbar, then a table of the shown
	/// columns with a check box and a current-row choice a row. On a postback the ticked keys (the field
	/// "&lt;UniqueID&gt;$sel") become the provider's Selection, the chosen row ("$cur") its current key, a changed
	/// toolbar list ("$tb$&lt;Id&gt;") raises OnToolbarChange and a toolbar button ("$cmd") OnClientCommand (its parameters
	/// the "$params" fields posted with it, in order);
	/// "$page" picks the page shown.
	/// </summary>
	public partial class MaxGrid2 : WebControl
	{
		public const string SelectionSuffix = "$sel";
		private MaxGrid2DataProvider dataProvider;
		/// <summary>Whether the rows are shown a page at a time (else all).</summary>
		public bool ShowPaging = true;

		public MaxGrid2() : base(HtmlTextWriterTag.Table) { }

		internal MaxGrid2(MaxGrid2DataProvider provider) : this() { dataProvider = provider; }

		public MaxGrid2DataProvider DataProvider
		{
			get { return dataProvider; }
			set
			{
				dataProvider = value;
				if (value != null) value.Attach(this);
			}
		}

		/// <summary>The key of the grid's current row.</summary>
		public string CurrentKey
		{
			get { return dataProvider == null ? null : dataProvider.currentKey; }
			set { if (dataProvider != null) dataProvider.currentKey = value; }
		}

		/// <summary>The keys ticked in the grid gridId of the page (in every grid when gridId is empty).</summary>
		public static ArrayList SelectedKeysOf(Page page, string gridId)
		{
			ArrayList keys = new ArrayList();
			HttpRequest request = page.Request;
			foreach (string name in request.Form.AllKeys)
			{
				if (name == null || !name.EndsWith(SelectionSuffix)) continue;
				string id = name.Substring(0, name.Length - SelectionSuffix.Length);
				if (gridId.Length > 0 && id != gridId && !id.EndsWith("$" + gridId)) continue;
				foreach (string key in request.Form.GetValues(name))
					if (key.Length > 0 && !keys.Contains(key)) keys.Add(key);
			}
			return keys;
		}

		/// <summary>
		/// The keys a menu command of the page acts on in the grid gridId: its ticked rows, else its current row (as the
		/// posted form gives them: a menu's post-back is handled before the grid reads them).
		/// </summary>
		public static ArrayList ChosenKeysOf(Page page, string gridId)
		{
			ArrayList keys = SelectedKeysOf(page, gridId);
			string current = page.Request.Form[gridId + "$cur"];
			if (keys.Count == 0 && !string.IsNullOrEmpty(current)) keys.Add(current);
			return keys;
		}

		/// <summary>The index of the data column of the shown column c: DATAnnnn by name, else the one after its sort column.</summary>
		public static int DataColumnOf(DataTable table, int c)
		{
			string name = "DATA" + (c + 1).ToString("D4");
			return table.Columns.Contains(name) ? table.Columns[name].Ordinal : 2 * c + 3;
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			if (dataProvider == null && Page.IsPostBack) DataProvider = MaxGrid2DataServer.FindDataProvider(Page, ID);
			if (dataProvider == null || !Page.IsPostBack) return;
			dataProvider.Attach(this);
			HttpRequest request = Page.Request;
			dataProvider.Selection = SelectedKeysOf(Page, UniqueID);
			if (request.Form[UniqueID + "$cur"] != null) CurrentKey = request.Form[UniqueID + "$cur"];
			dataProvider.OnToolbarData();
			foreach (object part in dataProvider.Toolbar.Elements)
			{
				MaxGrid2ToolbarElement element = part as MaxGrid2ToolbarElement;
				if (element == null) continue;
				string value = request.Form[UniqueID + "$tb$" + element.Id];
				// "$new" marks a choice that the page added to the list anew (a new search): it is raised as a new item again.
				if (value != null && request.Form[UniqueID + "$tb$" + element.Id + "$new"] == "1") { element.RemoveItemByKey(value); element.Value = null; }
				dataProvider.ChangeToolbarValue(element.Id, value);
			}
			string command = request.Form[UniqueID + "$cmd"];
			// the toolbar's delete button (the address book's is DeleteButton) deletes the ticked rows (else the current one), as the data server's delete does
			if (command == "DeleteBtn" || command == "DeleteButton") dataProvider.OnDeleteRecords(dataProvider.Selection.Count > 0 || string.IsNullOrEmpty(CurrentKey) ? dataProvider.Selection : new ArrayList(new string[] { CurrentKey }));
			else if (!string.IsNullOrEmpty(command)) dataProvider.OnClientCommand(command, CurrentKey, request.Form[UniqueID + "$params"] == null ? new ArrayList() : new ArrayList(request.Form.GetValues(UniqueID + "$params")));
		}

		protected override void RenderContents(HtmlTextWriter writer)
		{
			if (dataProvider == null) return;
			dataProvider.ClearResults();
			dataProvider.OnToolbarData();
			dataProvider.OnColumnData();
			DataTable table = dataProvider.LoadRows();
			int shown = 0;
			for (int c = 0; c < dataProvider.ColumnSet.Count; c++)
				if (dataProvider.ColumnSet[c].Width != 0) shown++;
			if (dataProvider.Toolbar.Elements.Count > 0)
			{
				writer.RenderBeginTag(HtmlTextWriterTag.Tr);
				writer.AddAttribute(HtmlTextWriterAttribute.Colspan, (shown + 2).ToString());
				writer.RenderBeginTag(HtmlTextWriterTag.Td);
				foreach (MaxGrid2ToolbarPart part in dataProvider.Toolbar.Elements) part.Render(writer, UniqueID);
				writer.RenderEndTag();
				writer.RenderEndTag();
			}
			string error = dataProvider.ColumnSet.ExceptionMessage != string.Empty ? dataProvider.ColumnSet.ExceptionMessage : dataProvider.ErrorMessage;
			if (!string.IsNullOrEmpty(error))
			{
				writer.RenderBeginTag(HtmlTextWriterTag.Tr);
				writer.AddAttribute(HtmlTextWriterAttribute.Colspan, (shown + 2).ToString());
				writer.AddAttribute(HtmlTextWriterAttribute.Class, "MaxGridError");
				writer.RenderBeginTag(HtmlTextWriterTag.Td);
				writer.WriteEncodedText(error);
				writer.RenderEndTag();
				writer.RenderEndTag();
			}
			writer.RenderBeginTag(HtmlTextWriterTag.Tr);
			writer.RenderBeginTag(HtmlTextWriterTag.Th);
			writer.RenderEndTag();
			writer.RenderBeginTag(HtmlTextWriterTag.Th);
			writer.RenderEndTag();
			for (int c = 0; c < dataProvider.ColumnSet.Count; c++)
			{
				if (dataProvider.ColumnSet[c].Width == 0) continue;
				writer.AddStyleAttribute(HtmlTextWriterStyle.Width, dataProvider.ColumnSet[c].Width + "px");
				writer.RenderBeginTag(HtmlTextWriterTag.Th);
				writer.WriteEncodedText(dataProvider.ColumnSet[c].Header);
				writer.RenderEndTag();
			}
			writer.RenderEndTag();

			int size = ShowPaging ? Math.Max(1, dataProvider.OnGetDefaultPageSize()) : Math.Max(1, table.Rows.Count);
			int pages = (table.Rows.Count + size - 1) / size;
			int page = 0;
			if (ShowPaging && Page != null && Page.IsPostBack) int.TryParse(Page.Request.Form[UniqueID + "$page"], out page);
			if (dataProvider.ForcePageSwitch)
				for (int r = 0; r < table.Rows.Count; r++) if (Convert.ToString(table.Rows[r][0]) == CurrentKey) page = r / size;
			page = Math.Max(0, Math.Min(page, pages - 1));
			ArrayList keys = new ArrayList();
			for (int r = page * size; r < table.Rows.Count && r < (page + 1) * size; r++) keys.Add(Convert.ToString(table.Rows[r][0]));
			dataProvider.PaintRows(keys);
			Hashtable icons = new Hashtable();
			if (dataProvider.ResultSet.Tables.Contains("IconData"))
				foreach (DataRow icon in dataProvider.ResultSet.Tables["IconData"].Rows) icons[Convert.ToString(icon[0])] = Convert.ToString(icon[1]);
			for (int r = page * size; r < table.Rows.Count && r < (page + 1) * size; r++)
			{
				DataRow row = table.Rows[r];
				string key = Convert.ToString(row[0]);
				string style = dataProvider.ColorData.StyleOf(key);
				if (style != null) writer.AddAttribute(HtmlTextWriterAttribute.Style, style);
				writer.RenderBeginTag(HtmlTextWriterTag.Tr);
				RenderInput(writer, "checkbox", SelectionSuffix, key, dataProvider.Selection.Contains(key));
				RenderInput(writer, "radio", "$cur", key, key == CurrentKey);
				for (int c = 0; c < dataProvider.ColumnSet.Count; c++)
				{
					int data = DataColumnOf(table, c);
					if (dataProvider.ColumnSet[c].Width == 0 || data >= table.Columns.Count) continue;
					writer.RenderBeginTag(HtmlTextWriterTag.Td);
					string icon = dataProvider.ColumnSet[c].IncludeIcon ? icons[Convert.ToString(row[1])] as string : null;
					if (icon != null)
					{
						writer.AddAttribute(HtmlTextWriterAttribute.Src, icon);
						writer.RenderBeginTag(HtmlTextWriterTag.Img);
						writer.RenderEndTag();
					}
					if (dataProvider.ColumnSet[c].HasCheckbox)
					{
						writer.AddAttribute(HtmlTextWriterAttribute.Type, "checkbox");
						writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "disabled");
						if (Convert.ToString(row[data]).StartsWith("1")) writer.AddAttribute(HtmlTextWriterAttribute.Checked, "checked");
						writer.RenderBeginTag(HtmlTextWriterTag.Input);
						writer.RenderEndTag();
					}
					else if (dataProvider.ColumnSet[c].IsHtml) writer.Write(Convert.ToString(row[data]));
					else if (dataProvider.ColumnSet[c].SuppressEncode) writer.Write(Convert.ToString(row[data]));
					else writer.WriteEncodedText(Convert.ToString(row[data]));
					writer.RenderEndTag();
				}
				writer.RenderEndTag();
			}
			if (ShowPaging && pages > 1)
			{
				writer.RenderBeginTag(HtmlTextWriterTag.Tr);
				writer.AddAttribute(HtmlTextWriterAttribute.Colspan, (shown + 2).ToString());
				writer.RenderBeginTag(HtmlTextWriterTag.Td);
				for (int p = 0; p < pages; p++)
				{
					writer.AddAttribute(HtmlTextWriterAttribute.Type, "submit");
					writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID + "$page");
					writer.AddAttribute(HtmlTextWriterAttribute.Value, p.ToString());
					if (p == page) writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "disabled");
					writer.RenderBeginTag(HtmlTextWriterTag.Input);
					writer.RenderEndTag();
				}
				writer.RenderEndTag();
				writer.RenderEndTag();
			}
		}

		private void RenderInput(HtmlTextWriter writer, string type, string suffix, string key, bool isChecked)
		{
			writer.RenderBeginTag(HtmlTextWriterTag.Td);
			writer.AddAttribute(HtmlTextWriterAttribute.Type, type);
			writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID + suffix);
			writer.AddAttribute(HtmlTextWriterAttribute.Value, key);
			if (isChecked) writer.AddAttribute(HtmlTextWriterAttribute.Checked, "checked");
			writer.RenderBeginTag(HtmlTextWriterTag.Input);
			writer.RenderEndTag();
			writer.RenderEndTag();
		}
	}
}
