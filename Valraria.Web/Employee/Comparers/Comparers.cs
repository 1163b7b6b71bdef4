/*
 * Sorting rules for lists of address book entries, options, opportunity roles, steps, activities,
 * standings, users and web list items. Each class implements the non-generic IComparer and casts
 * both arguments to its one expected type, so mixing types in a list throws InvalidCastException
 * while sorting. Most classes compare a single property through the culture-invariant Comparer,
 * which treats null as lower than any value. The Desc classes swap the two arguments to reverse
 * the order. None of the classes keeps state, so one instance can serve any number of sorts.
 */
using System;
using System.DirectoryServices;
using Valraria.Data;
using Valraria.Employee;

namespace Valraria.Employee.Comparers
{
    public class AddressBookComparer : System.Collections.IComparer
    {
        public int Compare(object x, object y)
        {
            AddressBook left = (AddressBook)x;
            AddressBook right = (AddressBook)y;
            // Display names are compared with invariant-culture string rules, so the order does
            // not change with the server's culture.
            return System.Collections.Comparer.DefaultInvariant.Compare(left.DisplayName, right.DisplayName);
        }
    }

    /// <summary>
    /// Class OptionsComparer
    /// </summary>
    public class OptionsComparer : System.Collections.IComparer
    {
        public int Compare(object x, object y)
        {
            Option left = (Option)x;
            Option right = (Option)y;
            return System.Collections.Comparer.DefaultInvariant.Compare(left.DisplayValue, right.DisplayValue);
        }
    }

    /// <summary>
    /// An option comparer implementation. Compares two MaxObjects based on field values.
    /// </summary>
    public class OptionsComparerByFieldValue : System.Collections.IComparer
    {
        public int Compare(object x, object y)
        {
            Option left = (Option)x;
            Option right = (Option)y;
            // FieldValue is compared as text, so "10" sorts before "9". The integer comparers
            // below convert the values before comparing them.
            return System.Collections.Comparer.DefaultInvariant.Compare(left.FieldValue, right.FieldValue);
        }
    }

    public class OptionsComparerByFieldDisplayValueDesc : System.Collections.IComparer
    {
        public int Compare(object x, object y)
        {
            Option left = (Option)x;
            Option right = (Option)y;
            // Descending on FieldValue, then ascending on DisplayValue when the field values are equal.
            int result = System.Collections.Comparer.DefaultInvariant.Compare(right.FieldValue, left.FieldValue);
            // A nonzero result already settles the order. Only options with equal field values
            // fall through to the display value tie-break.
            if (result != 0)
                return result;
            return System.Collections.Comparer.DefaultInvariant.Compare(left.DisplayValue, right.DisplayValue);
        }
    }

    public class OptionsComparerByFieldValueDesc : System.Collections.IComparer
    {
        public int Compare(object x, object y)
        {
            Option left = (Option)x;
            Option right = (Option)y;
            // The arguments are passed as (right, left), so the largest field value comes first.
            return System.Collections.Comparer.DefaultInvariant.Compare(right.FieldValue, left.FieldValue);
        }
    }

    public class OptionsComparerByFieldIntegerValue : System.Collections.IComparer
    {
        public int Compare(object x, object y)
        {
            Option left = (Option)x;
            Option right = (Option)y;
            // Convert.ToInt32 turns a null string into 0 but throws FormatException on empty or
            // non-numeric text, so every FieldValue in the list must hold an integer. Example:
            // "10" and "9" compare as 10 > 9, so "9" comes first.
            return System.Collections.Comparer.DefaultInvariant.Compare(Convert.ToInt32(left.FieldValue), Convert.ToInt32(right.FieldValue));
        }
    }

    public class OptionsComparerByFieldIntegerValueDesc : System.Collections.IComparer
    {
        public int Compare(object x, object y)
        {
            Option left = (Option)x;
            Option right = (Option)y;
            // Same conversion as the ascending integer comparer, with the arguments swapped so the
            // largest number comes first.
            return System.Collections.Comparer.DefaultInvariant.Compare(Convert.ToInt32(right.FieldValue), Convert.ToInt32(left.FieldValue));
        }
    }

    /// <summary>
    /// An implementation of the IComparer interface for OpportunityRole.
    /// </summary>
    public class OpportunityRoleComparerByWeightDescending : System.Collections.IComparer
    {
        public int Compare(object x, object y)
        {
            OpportunityRole left = (OpportunityRole)x;
            OpportunityRole right = (OpportunityRole)y;
            // Reading Weight.Value on both roles puts the heaviest role first, since right is
            // compared against left.
            return System.Collections.Comparer.DefaultInvariant.Compare(right.Weight.Value, left.Weight.Value);
        }
    }

    /// <summary>
    /// An implementation of the IComparer interface for OpportunityStep.
    /// </summary>
    public class OpportunityStepComparer : System.Collections.IComparer
    {

        #region IComparer Members

        /// <summary>
        /// Steps are ordered by ascending Order value, lowest first.
        /// </summary>
        public int Compare(object x, object y)
        {
            OpportunityStep left = (OpportunityStep)x;
            OpportunityStep right = (OpportunityStep)y;
            return System.Collections.Comparer.DefaultInvariant.Compare(left.Order.Value, right.Order.Value);
        }

        #endregion
    }


    public class OpportunityStepByDateComparer : System.Collections.IComparer
    {
        #region IComparer Members

        public int Compare(object x, object y)
        {
            OpportunityStep left = (OpportunityStep)x;
            OpportunityStep right = (OpportunityStep)y;
            // DateTime.Parse reads StartDate's text with the current culture's date format, so
            // text it cannot parse throws during the sort. Ticks are compared, so the earlier
            // start date comes first.
            return System.Collections.Comparer.DefaultInvariant.Compare(DateTime.Parse(left.StartDate.DateValue).Ticks,
                DateTime.Parse(right.StartDate.DateValue).Ticks);
        }

        #endregion
    }
    /// <summary>
    /// An implementation of the IComparer interface for OpportunityActivity.
    /// </summary>
    public class OpportunityActivityComparer : System.Collections.IComparer
    {

        #region IComparer Members

        public int Compare(object x, object y)
        {
            OpportunityActivity left = (OpportunityActivity)x;
            OpportunityActivity right = (OpportunityActivity)y;
            return System.Collections.Comparer.DefaultInvariant.Compare(left.Order.Value, right.Order.Value);
        }

        #endregion
    }
    /// <summary>
    /// An implementation of the IComparer interface for OpportunityStanding, by descending score.
    /// </summary>
    public class StandingComparerDesc : System.Collections.IComparer
    {
        public int Compare(object x, object y)
        {
            OpportunityStanding left = (OpportunityStanding)x;
            OpportunityStanding right = (OpportunityStanding)y;
            // The highest score comes first, because the arguments are swapped.
            return System.Collections.Comparer.DefaultInvariant.Compare(right.Score.Value, left.Score.Value);
        }
    }

    public class UserComparer : System.Collections.IComparer
    {
        /// <summary>
        /// Compares two user options. Options with an empty field value come first, display values
        /// starting with "[" come last, and all others are ordered by display value.
        /// </summary>
        /// <param name="x">First option to compare.</param>
        /// <param name="y">Second option to compare.</param>
        /// <returns>-1 if x sorts before y, 0 if they are equal, and 1 if x sorts after y.</returns>
        public int Compare(object x, object y)
        {
            Option left = (Option)x;
            Option right = (Option)y;

            try
            {
                // Rules are checked in order, and the first one that decides wins. Example:
                // options ("", "None"), ("3", "Ann") and ("7", "[Group]") sort as None, Ann,
                // [Group]. None leads because its FieldValue is empty. [Group] goes last because
                // its display text starts with "[" and Ann's does not.
                if (left.FieldValue == "" && right.FieldValue != "")
                    return -1;
                // When both field values are empty, neither empty-value check fires, and the
                // display value rules decide the order.
                if (right.FieldValue == "" && left.FieldValue != "")
                    return 1;

                //users start sorting
                if (left.DisplayValue.StartsWith("[") && !right.DisplayValue.StartsWith("["))
                    return 1;
                else if (right.DisplayValue.StartsWith("[") && !left.DisplayValue.StartsWith("["))
                    return -1;
                else
                    return System.Collections.Comparer.DefaultInvariant.Compare(left.DisplayValue, right.DisplayValue);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }

    public class UserObjectComparerByDisplayName : System.Collections.IComparer
    {
        public int Compare(object x, object y)
        {
            User left = (User)x;
            User right = (User)y;
            // User objects are ordered only by DisplayName, so users with equal names keep no
            // defined order between them.
            return System.Collections.Comparer.DefaultInvariant.Compare(left.DisplayName, right.DisplayName);
        }
    }

    public class ListitemTextComparer : System.Collections.IComparer
    {
        public ListitemTextComparer()
        {
        }

        public int Compare(object x, object y)
        {
            // ListItem values are sorted by their visible Text, not by their Value.
            System.Web.UI.WebControls.ListItem firstItem = (System.Web.UI.WebControls.ListItem)x;
            System.Web.UI.WebControls.ListItem secondItem = (System.Web.UI.WebControls.ListItem)y;
            // The comparison is culture-invariant, so sorting does not depend on the server's
            // culture.
            return System.Collections.Comparer.DefaultInvariant.Compare(firstItem.Text, secondItem.Text);
        }
    }
}
