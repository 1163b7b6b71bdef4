using System;
using System.Web.UI.WebControls;

namespace Valraria.Web.UI
{
	/// <summary>
	/// The base of the portals' data grids: a DataGrid that pages, with the column setup it shows and
	/// the page size the application sets (-1 when the application leaves it to the user).
	/// </summary>
	public partial class MaxGridBase : DataGrid
	{
		public MaxGridBase()
		{
			AllowPaging = true;
		}

		/// <summary>The key of the column setup that the grid shows; empty for none.</summary>
		public string CurrentColumnSetup
		{
			get { return (string)ViewState["CurrentColumnSetup"] ?? ""; }
			set { ViewState["CurrentColumnSetup"] = value ?? ""; }
		}

		/// <summary>The records a page that the application sets; -1 when not set.</summary>
		public int AppRecPerPage
		{
			get { object o = ViewState["AppRecPerPage"]; return o == null ? -1 : (int)o; }
			set { ViewState["AppRecPerPage"] = value; }
		}

		/// <summary>
		/// The data column that a sort expression of the grid stands for: a bound column's sort
		/// expression names its shown column (DATAnnnn); an unknown expression is returned as it is.
		/// </summary>
		public static string GetRealSortExpression(DataGrid grid, string sortExpression)
		{
			foreach (DataGridColumn column in grid.Columns)
			{
				BoundColumn bound = column as BoundColumn;
				if (bound != null && (bound.SortExpression == sortExpression || bound.HeaderText == sortExpression))
					return bound.DataField;
			}
			return sortExpression;
		}
	}
}
