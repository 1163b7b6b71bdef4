/*
 * Sorts address book entries alphabetically by full name with invariant-culture comparison,
 * through the non-generic IComparer that sorts such as ArrayList.Sort accept.
 */
using System.Collections;
using System.Web;
using System.Web.UI.MobileControls;
using Valraria.Data;
using Valraria.Administrator;


namespace Valraria.Wireless.Comparers
{
	/// <summary>
	/// Summary description for AbEntryFullNameComparer
	/// </summary>
	public class AbEntryFullNameComparer : System.Collections.IComparer 
	{


		#region IComparer Members

		public int Compare(object x, object y)
		{
			AbEntry a = (AbEntry)x;
			AbEntry b = (AbEntry)y;

			return Comparer.DefaultInvariant.Compare(a.FullName.Value, b.FullName.Value);

		}

		#endregion
	}
}
