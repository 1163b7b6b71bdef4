/*
 * Four IComparer implementations sort Option items: by DisplayValue ascending or descending, and
 * by FieldValue read as an integer, ascending or descending. The descending variants reverse the
 * order by passing the second argument first to the same invariant comparison.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.UI.MobileControls;
using Valraria.Data;

namespace Valraria.Wireless.Comparers
{
	/// <summary>
	/// Summary description for OptionsComparer
	/// </summary>
	public class OptionsComparer : System.Collections.IComparer 
	{


		#region IComparer Members

		public int Compare(object x, object y)
		{
			Option a = (Option)x;
			Option b = (Option)y;

			return Comparer.DefaultInvariant.Compare(a.DisplayValue, b.DisplayValue);
		}

		#endregion
	}


	/// <summary>
	/// Summary description for OptionsComparerByDisplayValueDesc
	/// </summary>
	public class OptionsComparerByDisplayValueDesc : System.Collections.IComparer 
	{


		#region IComparer Members

		public int Compare(object x, object y)
		{
			Option a = (Option)x;
			Option b = (Option)y;

			// Arguments are swapped, so an item shown as "B" sorts before one shown as "A".
			return Comparer.DefaultInvariant.Compare(b.DisplayValue, a.DisplayValue);
		}

		#endregion
	}


	/// <summary>
	/// Summary description for OptionsComparerByFieldIntegerValue
	/// </summary>
	public class OptionsComparerByFieldIntegerValue : System.Collections.IComparer 
	{


		#region IComparer Members

		public int Compare(object x, object y)
		{
			Option a = (Option)x;
			Option b = (Option)y;

			// Converting to int gives numeric order, so FieldValue "9" sorts before "10", whereas
			// a string comparison would put "10" first; a non-numeric value makes Convert.ToInt32
			// throw FormatException.
			return Comparer.DefaultInvariant.Compare(Convert.ToInt32(a.FieldValue), Convert.ToInt32(b.FieldValue));
		}

		#endregion
	}


	/// <summary>
	/// Summary description for OptionsComparerByFieldIntegerValueDesc
	/// </summary>
	public class OptionsComparerByFieldIntegerValueDesc : System.Collections.IComparer 
	{


		#region IComparer Members

		public int Compare(object x, object y)
		{
			Option a = (Option)x;
			Option b = (Option)y;

			return Comparer.DefaultInvariant.Compare(Convert.ToInt32(b.FieldValue), Convert.ToInt32(a.FieldValue));
		}

		#endregion
	}




}
