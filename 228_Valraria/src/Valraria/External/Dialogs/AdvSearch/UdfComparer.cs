namespace Valraria.External.Dialogs.AdvSearch {
  using System;
  using System.Collections;
  using Valraria.Data;

  #region Messages class

  /// <summary>
  /// Orders MaxField objects, usually for listing fields in the advanced search dialog.
  /// </summary>
  public class UdfComparer : IComparer
	{
		public int Compare(Object x, Object y)
		{
			MaxField first = (MaxField)x;
			MaxField second = (MaxField)y;

			// Uses the labels when either field has no sort index, so unindexed fields still get a
			// stable alphabetical order.
			if (first.SortIndex.Length == 0 || second.SortIndex.Length == 0)
			{
				return Comparer.DefaultInvariant.Compare(first.Label, second.Label);
			}
			else
			{
				// Sort indexes are compared as strings, so "10" sorts before "9".
				return Comparer.DefaultInvariant.Compare(first.SortIndex, second.SortIndex);
			}
		}
	}	//end class UdfComparer

  #endregion Messages class

}	//end namespace Valraria.External.Dialogs.AdvSearch
