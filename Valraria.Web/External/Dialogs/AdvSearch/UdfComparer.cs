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

			// Uses the labels when neither field has a sort index, so unindexed fields still get a
			// stable alphabetical order, placed after the indexed fields.
			if (first.SortIndex.Length == 0 && second.SortIndex.Length == 0)
			{
				return Comparer.DefaultInvariant.Compare(first.Label, second.Label);
			}
			else if (first.SortIndex.Length == 0)
			{
				return 1;
			}
			else if (second.SortIndex.Length == 0)
			{
				return -1;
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
