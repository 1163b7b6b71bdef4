/*
 * Orders UdfDefinition items by field name alone with invariant-culture comparison, ignoring
 * folder; equal names compare as zero, so their relative order depends on the sort used.
 */
using System.Collections;
using System.Web;
using System.Web.UI.MobileControls;
using Valraria.Data;
using Valraria.Administrator;


namespace Valraria.Wireless.Comparers
{
	/// <summary>
	/// Summary description for UDFDefinitionNameComparer
	/// </summary>
	public class UDFDefinitionNameComparer : System.Collections.IComparer
	{


		#region IComparer Members

		public int Compare(object x, object y)
		{

			UdfDefinition a = (UdfDefinition)x;
			UdfDefinition b = (UdfDefinition)y;

			return Comparer.DefaultInvariant.Compare(a.FieldName, b.FieldName);
		}

		#endregion
	}
}
