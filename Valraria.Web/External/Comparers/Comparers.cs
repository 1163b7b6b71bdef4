/*
 * Stateless IComparer implementations that order portal data objects for sorts such as
 * ArrayList.Sort. Each Compare casts both arguments to one expected type, so passing any other
 * type throws InvalidCastException. It then hands one or more properties to
 * Comparer.DefaultInvariant, which compares with invariant culture rules and treats a null as
 * smaller than any value. None of the classes hold state, so one instance can be reused across
 * sorts.
 */
using System;
using System.Collections;

using Valraria.Web;
using Valraria.Web.UI;
using Valraria.Data;

namespace Valraria.External.Comparers
{
	//###################################################################
	public class OptionsComparer : IComparer
	{
		public int Compare(object x, object y)
		{
			Valraria.Data.Option optionX = (Valraria.Data.Option)x;
			Valraria.Data.Option optionY = (Valraria.Data.Option)y;
			// Display values compare with invariant culture rules, so the order does not change
			// with the request's culture.
			return Comparer.DefaultInvariant.Compare(optionX.DisplayValue, optionY.DisplayValue);
		}
	}

	//###################################################################
	public class OpportunityStepComparer : IComparer
	{
		public int Compare(object x, object y)
		{
			OpportunityStep stepX = (OpportunityStep)x;
			OpportunityStep stepY = (OpportunityStep)y;
			return Comparer.DefaultInvariant.Compare(stepX.Order.Value, stepY.Order.Value);
		}
	}

	//###################################################################
	/// <summary>
	/// Sorts standings by score, highest first.
	/// </summary>
	public class StandingComparerDesc : IComparer
	{
		public int Compare(object x, object y)
		{
			OpportunityStanding standingX = (OpportunityStanding)x;
			OpportunityStanding standingY = (OpportunityStanding)y;
			// The arguments are passed in reverse to invert the order: for scores 80 and 50,
			// comparing 50 to 80 is negative, so 80 sorts first.
			return Comparer.DefaultInvariant.Compare(standingY.Score.Value, standingX.Score.Value);
		}
	}

	//###################################################################
	/// <summary>
	/// Sorts users: empty values first, bracketed entries last, the rest by display value.
	/// </summary>
	public class UserComparer : IComparer
	{
		public int Compare(object x, object y)
		{
			Valraria.Data.Option userX = (Valraria.Data.Option)x;
			Valraria.Data.Option userY = (Valraria.Data.Option)y;

			// The empty field value check runs before the bracket rule, so an option with an empty
			// field value sorts ahead even of a bracketed one. When both field values are empty,
			// the bracket and display value rules decide.
			if (userX.FieldValue == "" && userY.FieldValue != "")
			{
				return -1;
			}
			if (userY.FieldValue == "" && userX.FieldValue != "")
			{
				return 1;
			}
			// Only a leading '[' in the display value counts; when both or neither start with one,
			// display value order decides.
			if (userX.DisplayValue.StartsWith("[") && !userY.DisplayValue.StartsWith("["))
			{
				return 1;
			}
			if (userY.DisplayValue.StartsWith("[") && !userX.DisplayValue.StartsWith("["))
			{
				return -1;
			}
			return Comparer.DefaultInvariant.Compare(userX.DisplayValue, userY.DisplayValue);
		}
	}

	//###################################################################
	public class UDFComparer : IComparer
	{
		public int Compare(object x, object y)
		{
			UdfDefinition udfX = (UdfDefinition)x;
			UdfDefinition udfY = (UdfDefinition)y;
			return Comparer.DefaultInvariant.Compare(udfX.AlternateSortValue, udfY.AlternateSortValue);
		}
	}

	//###################################################################
	/// <summary>
	/// Sorts fields by sort index; fields with no sort index come last, ordered by label.
	/// </summary>
	public class UDFComparerByLabel : IComparer
	{
		public int Compare(object x, object y)
		{
			MaxField fieldX = (MaxField)x;
			MaxField fieldY = (MaxField)y;
			// If neither field has a sort index, both are compared by label. A field with no
			// sort index sorts after any field that has one.
			if (fieldX.SortIndex.Length == 0 && fieldY.SortIndex.Length == 0)
			{
				return Comparer.DefaultInvariant.Compare(fieldX.Label, fieldY.Label);
			}
			if (fieldX.SortIndex.Length == 0)
			{
				return 1;
			}
			if (fieldY.SortIndex.Length == 0)
			{
				return -1;
			}
			// This line is reached only when both fields have a sort index, so the indexes are
			// compared directly and labels are ignored.
			return Comparer.DefaultInvariant.Compare(fieldX.SortIndex, fieldY.SortIndex);
		}
	}

	//###################################################################
	public class UDFComparerByKey : IComparer
	{
		public int Compare(object x, object y)
		{
			UdfDefinition udfX = (UdfDefinition)x;
			UdfDefinition udfY = (UdfDefinition)y;
			return Comparer.DefaultInvariant.Compare(udfX.Key, udfY.Key);
		}
	}

	//###################################################################
	public class UDFItemComparerBySortIndex : IComparer
	{
		public int Compare(object x, object y)
		{
			Valraria.Data.Option itemX = (Valraria.Data.Option)x;
			Valraria.Data.Option itemY = (Valraria.Data.Option)y;
			return Comparer.DefaultInvariant.Compare(itemX.AlternateSortValue, itemY.AlternateSortValue);
		}
	}

	//###################################################################
	/// <summary>
	/// Sorts tasks by their date and time.
	/// </summary>
	public class TaskComparer : IComparer
	{
		public int Compare(object x, object y)
		{
			// Casts both arguments and delegates to the typed overload below.
			return Compare((Valraria.Data.Task)x, (Valraria.Data.Task)y);
		}

		private int Compare(Valraria.Data.Task x, Valraria.Data.Task y)
		{
			// Each comparison parses both date strings with DateTime.Parse under the current
			// culture, so a value that does not parse throws FormatException and aborts the sort;
			// comparing Ticks gives chronological order.
			return Comparer.DefaultInvariant.Compare(DateTime.Parse(x.DateTime.Value).Ticks, DateTime.Parse(y.DateTime.Value).Ticks);
		}
	}
}
