/*
 * Sorts UdfDefinition items so that empty field names come first, names beginning with "[" come
 * last, and all others sit between them in invariant alphabetical order.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.UI.MobileControls;
using Valraria.Data;
using Valraria.Administrator;


namespace Valraria.Wireless.Comparers
{
	/// <summary>
    /// Summary description for UDFComparer
	/// </summary>
    public class UDFComparer : System.Collections.IComparer
	{


		#region IComparer Members

		public int Compare(object x, object y)
		{

            UdfDefinition a = (UdfDefinition)x;
            UdfDefinition b = (UdfDefinition)y;

            try
            {
                if (a.FieldName == "" && b.FieldName != "")
                {
                    return -1;
                }
                if (b.FieldName == "" && a.FieldName != "")
                {
                    return 1;
                }
                // Example: "", "Zip" and "[Custom]" sort to "", "Zip", "[Custom]"; two bracketed
                // names, two ordinary ones or two empty ones fall through to the plain comparison
                // below.
                if (a.FieldName.StartsWith("[") && !(b.FieldName.StartsWith("[")))
                {
                    return 1;
                }
                if (b.FieldName.StartsWith("[") && !(a.FieldName.StartsWith("[")))
                {
                    return -1;
                }
                return Comparer.DefaultInvariant.Compare(a.FieldName, b.FieldName);
            }
            catch (Exception e)
            {
                throw e;
            }
		}

		#endregion
	}
}
