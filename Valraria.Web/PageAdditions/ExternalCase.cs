using System;
using Valraria.Data;

namespace Valraria.Web.UI
{
	public partial class MaxCaseContentControl
	{
		/// <summary>A case dialog that holds no case (a new case with no entry chosen) shows its own message, not the tab.</summary>
		protected override void OnLoad(EventArgs e)
		{
			try { base.OnLoad(e); }
			catch (UnavailableEntryException) { Visible = false; }
		}
	}
}

namespace Valraria.Web.UI
{
	public partial class MaxTabbedCaseDialog
	{
		/// <summary>Adds the new case to the cases grid (when the grid is open).</summary>
		public void AddEntryToList(string key)
		{
			Valraria.Web.UI.MaxGrid.MaxGrid2DataProvider provider = Valraria.Web.UI.MaxGrid.MaxGrid2DataServer.FindDataProvider(this, "cases");
			if (provider != null) provider.OnAddEntry(key);
		}
	}

	/// <summary>The list filters above a grid: a list each, whose change posts back and raises FilterChange with the filter's id.</summary>
	public partial class MaxGridBase
	{
		public delegate void FilterChangeEventHandler(object sender, string filterID);

		public event FilterChangeEventHandler FilterChange;

		/// <summary>Whether the column setups are offered above the grid.</summary>
		public bool ShowColumnSetupDropDown = true;

		private readonly System.Collections.Generic.List<MaxGridFilter> filters = new System.Collections.Generic.List<MaxGridFilter>();

		/// <summary>Adds the filter with the value chosen before; a value posted that differs raises FilterChange.</summary>
		public void AddFilter(MaxGridFilter filter)
		{
			filters.Add(filter);
			string kept = ViewState["__f" + filter.ID] as string;
			if (kept != null) filter.Value = kept;
			string posted = Page.IsPostBack ? Page.Request.Form[UniqueID + "$f$" + filter.ID] : null;
			if (posted == null || posted == filter.Value) return;
			ViewState["__f" + filter.ID] = filter.Value = posted;
			RaiseFilterChangeLater(filter.ID);
		}

		public static void ColorRow(System.Web.UI.WebControls.DataGridItem row, System.Drawing.Color color) { row.ForeColor = color; }

		protected override void RenderContents(System.Web.UI.HtmlTextWriter writer)
		{
			foreach (MaxGridFilter f in filters)
			{
				writer.Write(System.Web.HttpUtility.HtmlEncode(f.Label) + " <select id=\"" + f.ID + "\" name=\"" + UniqueID + "$f$" + f.ID + "\" onchange=\"this.form.submit()\">");
				if (f.AllOption) writer.Write("<option value=\"" + System.Web.HttpUtility.HtmlAttributeEncode(f.AllOptionValue) + "\">" + System.Web.HttpUtility.HtmlEncode(f.AllOptionText) + "</option>");
				foreach (Option o in f.Options)
					writer.Write("<option value=\"" + System.Web.HttpUtility.HtmlAttributeEncode(o.FieldValue) + "\"" + (o.FieldValue == f.Value ? " selected" : "") + ">" + System.Web.HttpUtility.HtmlEncode(o.DisplayValue) + "</option>");
				writer.Write("</select>");
			}
			RenderToolbar(writer);
			base.RenderContents(writer);
		}
	}
}

namespace Valraria.External
{
	/// <summary>What a tab page does with a user-defined field's value on save (bits of the definition's UserInt).</summary>
	public enum UdfUpdateOperationEnum
	{
		NEW = 1,
		UPDATE = 2,
		DELETE = 4
	}
}

/// <summary>Named in the customer portal's case dialog's usings only.</summary>
namespace Valraria.Web.ProxyService { }

namespace Valraria.Administrator
{
	public partial class StrResourceMgr
	{
		/// <summary>The string to put inside a script's single- or double-quoted string.</summary>
		public string GetJsString(string strResourceId) { return System.Web.HttpUtility.JavaScriptStringEncode(GetString(-1, strResourceId)); }
	}
}

namespace Valraria.Web.UI.MaxGrid
{
	public partial class MaxGrid2
	{
		/// <summary>The name of the posted field that holds the grid's current key.</summary>
		public string CurrentKeyHiddenField { get { return UniqueID + "$cur"; } }
	}
}
