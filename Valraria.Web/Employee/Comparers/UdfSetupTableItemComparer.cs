/*
 * Holds non-generic comparers: one orders UdfSetupTableItem objects by their sort value, and the
 * others order table items, setups, groups, action plans and coloring rules by Name.Value, or
 * members by DisplayName. Every Compare casts both arguments to its single element type, so
 * sorting a list that holds anything else throws InvalidCastException.
 */
using System.Collections;
using Valraria.Data;

namespace Valraria.Employee.Comparers
{
	//Sort UDFs
	public class UdfSetupTableItemComparer : IComparer
	{
		/// <summary>
		/// Sort values are compared as strings, so "10" sorts before "9". When only one of the two
		/// items carries the sentinel, no special case applies and the plain string comparison
		/// decides.
		/// </summary>
		public int Compare(object x, object y)
		{
			UdfSetupTableItem Item1 = (UdfSetupTableItem)x;
			UdfSetupTableItem Item2 = (UdfSetupTableItem)y;

			//Sort the element with the sort value of '999999999999' on CreationDate as A) they haven't been assigned a SortValue yet.
			//Effectively they will be placed at the bottom of the list.
			if(Item1.AlternateSortValue.Value=="999999999999" && Item2.AlternateSortValue.Value=="999999999999")
				return System.Collections.Comparer.DefaultInvariant.Compare(Item1.CreationDate.Value,Item2.CreationDate.Value);
			else
				return System.Collections.Comparer.DefaultInvariant.Compare(Item1.AlternateSortValue.Value,Item2.AlternateSortValue.Value);
		}
	}
	public class UdfSetupTableItemNameComparer : IComparer
	{
		public int Compare(object x, object y)
		{
			UdfSetupTableItem Item1 = (UdfSetupTableItem)x;
			UdfSetupTableItem Item2 = (UdfSetupTableItem)y;

			return System.Collections.Comparer.DefaultInvariant.Compare(Item1.Name.Value,Item2.Name.Value);
		}
	}

	public class UdfSetupComparer : IComparer
	{
		public int Compare(object x, object y)
		{
			UdfSetup Item1 = (UdfSetup)x;
			UdfSetup Item2 = (UdfSetup)y;


			return System.Collections.Comparer.DefaultInvariant.Compare(Item1.Name.Value,Item2.Name.Value);
		}
	}
	public class GroupByNameComparer : IComparer
	{
		public int Compare(object x, object y)
		{
			Group Item1 = (Group)x;
			Group Item2 = (Group)y;

			return System.Collections.Comparer.DefaultInvariant.Compare(Item1.Name.Value,Item2.Name.Value);
		}
	}
	public class AppMemberComparer : IComparer
	{
		public int Compare(object x, object y)
		{
			AppMember Item1 = (AppMember)x;
			AppMember Item2 = (AppMember)y;

			return System.Collections.Comparer.DefaultInvariant.Compare(Item1.DisplayName,Item2.DisplayName);
		}
	}
	/// <summary>
	/// Despite the comparer's name, it orders ActionPlan objects by Name.Value.
	/// </summary>
	public class ActionPlanTemplateComparer : IComparer
	{
		public int Compare(object x, object y)
		{
			ActionPlan Item1 = (ActionPlan)x;
			ActionPlan Item2 = (ActionPlan)y;

			return System.Collections.Comparer.DefaultInvariant.Compare(Item1.Name.Value,Item2.Name.Value);
		}
	}
	public class ColoringRulesComparer : IComparer
	{
		public int Compare(object x, object y)
		{
			ColoringRule Item1 = (ColoringRule)x;
			ColoringRule Item2 = (ColoringRule)y;

			return System.Collections.Comparer.DefaultInvariant.Compare(Item1.Name.Value,Item2.Name.Value);
		}
	}
}
