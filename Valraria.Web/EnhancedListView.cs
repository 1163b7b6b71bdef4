namespace Valraria.Web
{
	/// <summary>The codes that a dashboard's list indicator and its layout are saved with, as BrileDor draws them.</summary>
	public static class EnhancedListView
	{
		/// <summary>A column's alignment in a list indicator (BrileDor's DrawTableCell: "0" near, "5" centre, "1" far).</summary>
		public enum ColumnAlignmentType { Left = 0, Right = 1, Center = 5 }

		/// <summary>The sort order of a metric's values: descending reverses them.</summary>
		public enum SortOrderType { Ascending = 0, Descending = 1 }

		/// <summary>An indicator's float style: anything but Left starts a new row.</summary>
		public enum ChartFloatStyleType { Left = 0 }

		/// <summary>The place of an indicator on its dashboard, from the first (0).</summary>
		public enum IndicatorOrder { First = 0 }
	}
}
