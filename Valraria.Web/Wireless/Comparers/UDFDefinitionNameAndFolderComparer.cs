/*
 * Orders UdfDefinition items by folder and then field name, comparing the two strings joined with
 * no separator, so folder "A" with name "BC" ties with folder "AB" with name "C".
 */
using System.Collections;
using System.Web;
using System.Web.UI.MobileControls;
using Valraria.Data;
using Valraria.Administrator;


namespace Valraria.Wireless.Comparers
{
	/// <summary>
	/// Summary description for UDFDefinitionNameAndFolderComparer
	/// </summary>
	public class UDFDefinitionNameAndFolderComparer : System.Collections.IComparer
	{


		#region IComparer Members

		public int Compare(object x, object y)
		{

			UdfDefinition a = (UdfDefinition)x;
			UdfDefinition b = (UdfDefinition)y;

			return Comparer.DefaultInvariant.Compare(a.Folder + a.FieldName, b.Folder + b.FieldName);
		}

		#endregion
	}
}
