using System;
using System.Data;
using System.Web.UI;
using Valraria.Data;

namespace Valraria.Web.UI.MaxGrid
{
	public partial class MaxGrid2ToolbarElement
	{
		/// <summary>The element's width in pixels (0: as wide as it needs).</summary>
		public int Width;
		/// <summary>"right" puts the element at the toolbar's right end.</summary>
		public string Alignment;

		public string ID { get { return Id; } }

		/// <summary>Adds an option (its display value and field value) as a choice of the list.</summary>
		public void AddItem(Option option) { AddItem(option.FieldValue, option.DisplayValue); }
	}

	/// <summary>
	/// A toolbar check box: posts "1" or "0" as "&lt;grid&gt;$tb$&lt;Id&gt;" (a hidden field that the box sets), so a
	/// click raises the provider's OnToolbarChange like a changed list.
	/// </summary>
	public class MaxGrid2ToolbarCheckboxElement : MaxGrid2ToolbarElement
	{
		public MaxGrid2ToolbarCheckboxElement(string id, string label) : base(id, label, "Checkbox")
		{
			Value = "0";
		}

		public bool Checked
		{
			get { return Value == "1"; }
			set { Value = value ? "1" : "0"; }
		}

		public override void Render(HtmlTextWriter writer, string gridName)
		{
			string field = gridName + "$tb$" + Id;
			writer.AddAttribute(HtmlTextWriterAttribute.Type, "hidden");
			writer.AddAttribute(HtmlTextWriterAttribute.Name, field);
			writer.AddAttribute(HtmlTextWriterAttribute.Value, Value);
			writer.RenderBeginTag(HtmlTextWriterTag.Input);
			writer.RenderEndTag();
			writer.AddAttribute(HtmlTextWriterAttribute.Type, "checkbox");
			if (Checked) writer.AddAttribute(HtmlTextWriterAttribute.Checked, "checked");
			if (!Enabled) writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "disabled");
			writer.AddAttribute("onclick", "this.form.elements['" + field + "'].value=this.checked?'1':'0';this.form.submit()");
			writer.RenderBeginTag(HtmlTextWriterTag.Input);
			writer.RenderEndTag();
			writer.WriteEncodedText(Label ?? "");
		}
	}

	public partial class MaxGrid2Column
	{
		/// <summary>Whether the column shows the row's type icon (IncludeIcon).</summary>
		public bool HasIcon
		{
			get { return IncludeIcon; }
			set { IncludeIcon = value; }
		}

		/// <summary>Whether the column's value ("1|..." or "0|...") shows as a check box.</summary>
		public bool HasCheckbox;
	}

	public partial class MaxGrid2
	{
		/// <summary>The shown column (counted from 1, as SORTnnnn) whose sort values order the rows; 0 keeps the provider's order.</summary>
		public int SortColumnIndex;

		/// <summary>The table's rows ordered by the sort column's values.</summary>
		public DataTable Sort(DataTable table)
		{
			string column = "SORT" + SortColumnIndex.ToString("D4");
			if (SortColumnIndex <= 0 || !table.Columns.Contains(column)) return table;
			DataView view = new DataView(table);
			view.Sort = column + (SortDirection ? "" : " DESC");
			return view.ToTable();
		}
	}

	public abstract partial class MaxGrid2DataProvider
	{
		private bool loaded;

		/// <summary>The parameters of the grid's current request (by name: the data server's form and query values).</summary>
		public readonly System.Collections.Hashtable RequestParameters = new System.Collections.Hashtable();

		/// <summary>Whether the grid's rows have not been read yet.</summary>
		public bool IsFirstLoad { get { return !loaded; } }

		/// <summary>The grid's rows: OnBeforeExtraData, then OnInitAll, ordered by the grid's sort column.</summary>
		public DataTable LoadRows()
		{
			OnBeforeExtraData();
			DataTable table = OnInitAll();
			loaded = true;
			shownKeys = new System.Collections.ArrayList();
			foreach (DataRow row in table.Rows) shownKeys.Add(Convert.ToString(row[0]));
			if (InitData != null) InitData(table);
			return Grid.Sort(table);
		}
	}
}
