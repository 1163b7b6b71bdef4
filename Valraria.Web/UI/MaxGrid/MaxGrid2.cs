using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Valraria.Web.UI.MaxGrid
{
	/// <summary>
	/// A grid of address-book records fed by a MaxGrid2DataProvider: a table of the shown columns with a
	/// check box a row; the ticked keys post back as the field "&lt;UniqueID&gt;$sel".
	/// </summary>
	public partial class MaxGrid2 : WebControl
	{
		public const string SelectionSuffix = "$sel";
		public MaxGrid2DataProvider DataProvider;

		public MaxGrid2() : base(HtmlTextWriterTag.Table) { }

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

		protected override void RenderContents(HtmlTextWriter writer)
		{
			if (DataProvider == null) return;
			DataProvider.OnColumnData();
			DataTable table = DataProvider.OnInitAll();
			writer.RenderBeginTag(HtmlTextWriterTag.Tr);
			writer.RenderBeginTag(HtmlTextWriterTag.Th);
			writer.RenderEndTag();
			for (int c = 0; c < DataProvider.ColumnSet.Count; c++)
			{
				if (DataProvider.ColumnSet[c].Width == 0) continue;
				writer.AddStyleAttribute(HtmlTextWriterStyle.Width, DataProvider.ColumnSet[c].Width + "px");
				writer.RenderBeginTag(HtmlTextWriterTag.Th);
				writer.WriteEncodedText(DataProvider.ColumnSet[c].Header);
				writer.RenderEndTag();
			}
			writer.RenderEndTag();
			foreach (DataRow row in table.Rows)
			{
				writer.RenderBeginTag(HtmlTextWriterTag.Tr);
				writer.RenderBeginTag(HtmlTextWriterTag.Td);
				writer.AddAttribute(HtmlTextWriterAttribute.Type, "checkbox");
				writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID + SelectionSuffix);
				writer.AddAttribute(HtmlTextWriterAttribute.Value, Convert.ToString(row[0]));
				writer.RenderBeginTag(HtmlTextWriterTag.Input);
				writer.RenderEndTag();
				writer.RenderEndTag();
				for (int c = 0; c < DataProvider.ColumnSet.Count; c++)
				{
					int data = 2 * c + 3;
					if (DataProvider.ColumnSet[c].Width == 0 || data >= table.Columns.Count) continue;
					writer.RenderBeginTag(HtmlTextWriterTag.Td);
					writer.WriteEncodedText(Convert.ToString(row[data]));
					writer.RenderEndTag();
				}
				writer.RenderEndTag();
			}
		}
	}
}
