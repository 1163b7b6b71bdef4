/*
 * Non-generic IComparer implementations for ArrayList.Sort and similar calls. Each one casts both
 * objects to a single data type and compares one field through Comparer.DefaultInvariant. Passing
 * an object of any other type throws InvalidCastException. Two of them swap their arguments to
 * sort in descending order.
 */
using System;
using System.Collections;
using Valraria.Data;

namespace Valraria.External.Comparers
{

	// Comparer for sorting appointments
	public class ApptComparer 	: IComparer
	{
		public int Compare( object x, object y )
		{
			// Delegates to the typed overload; an appointment whose DateTime string cannot be
			// parsed makes DateTime.Parse throw FormatException.
			return this.Compare( ( Appointment )x, ( Appointment )y );
		}

		/// <summary>
		/// Parses each appointment's DateTime string with the current culture and compares tick
		/// counts, so the order is chronological rather than textual.
		/// </summary>
		private int Compare( Appointment x, Appointment y ) {

			// return a integer based on the result of comparing two DateTime

			// x < y: < 0
			// x == y: 0
			// x > y: > 0

			return Comparer.DefaultInvariant.Compare( DateTime.Parse( x.DateTime.Value ).Ticks, 
                                       DateTime.Parse( y.DateTime.Value ).Ticks );
		}

	}

	// Comparer for sorting announcements
    public class AnnouncementsComparer : IComparer
	{
		public int Compare( object x, object y )
		{
			Option option1 = ( Option )x;
			Option option2 = ( Option )y;
			// The arguments are swapped, so Options with a larger AlternateSortValue sort first.
			return Comparer.DefaultInvariant.Compare( option2.AlternateSortValue, option1.AlternateSortValue );
		}
	}

	// Comparer for sorting ColumnSetups
    public class ColumnSetupComparer : IComparer
	{
		public int Compare( object x, object y )
		{
			return this.Compare( ( ColumnSetup )x, ( ColumnSetup )y );
		}
		public int Compare( ColumnSetup colSetup1, ColumnSetup colSetup2 )
		{
			// Names are compared with invariant-culture rules, so the order is the same under any
			// request culture.
			return Comparer.DefaultInvariant.Compare( colSetup1.Name.Value, colSetup2.Name.Value );
		}
	}

// Comparer for sorting FavoriteLists
	public class FavoriteListComparer 	: IComparer
	{
		public int Compare( object x, object y )
		{
			return this.Compare( ( FavoriteList )x, ( FavoriteList )y );
		}
		public int Compare( FavoriteList x, FavoriteList y )
		{
			return Comparer.DefaultInvariant.Compare( x.DisplayName, y.DisplayName );
		}
	}

	public class OptionsComparerByFieldIntegerValue : IComparer
	{
		public OptionsComparerByFieldIntegerValue()
		{
		
		}
		
		public int Compare( object x, object y )
		{
			Option option1 = ( Option )x;
			Option option2 = ( Option )y;
			// Convert.ToInt32 gives 0 for a null FieldValue and throws FormatException for
			// non-numeric text; because the comparison is numeric, "9" sorts before "10", unlike a
			// string sort.
			return Comparer.DefaultInvariant.Compare( Convert.ToInt32( option1.FieldValue ), Convert.ToInt32( option2.FieldValue ) );
		}

	}

	public class OptionsComparerByFieldIntegerValueDesc : IComparer
	{
		public OptionsComparerByFieldIntegerValueDesc()
		{
		
		}
		
		public int Compare( object x, object y )
		{
			Option option1 = ( Option )x;
			Option option2 = ( Option )y;
			// Same comparison as the ascending comparer with the arguments swapped, so "10" sorts
			// before "9".
			return Comparer.DefaultInvariant.Compare( Convert.ToInt32( option2.FieldValue), Convert.ToInt32( option1.FieldValue ) );
		}

	}
}
