/*
 * Supplies integer codes for kinds of user-defined field and a comparer that orders Option items
 * by their AlternateSortValue, using culture-invariant comparison.
 */
using System;
using System.Collections;
using Valraria.Data;

namespace Valraria.Wireless.Content.UDFs {
    internal class UdfType {
        public const Int32 Table = 0;
        public const Int32 Date = 1;
        public const Int32 Numeric = 2;
        public const Int32 Alphanumeric = 3;
    }
    public class UDFItemComparerBySortIndex : IComparer {
        public Int32 Compare(Object x, Object y) {
            // Both arguments must be Option instances, or the cast throws InvalidCastException.
            Option itemX = (Option)x;
            Option itemY = (Option)y;
            try {
                // DefaultInvariant sorts a null value before any non-null one.
                return Comparer.DefaultInvariant.Compare(itemX.AlternateSortValue, 
                                                         itemY.AlternateSortValue);
            } catch (Exception ex) {
                throw ex;
            }
        }
    }
}
