/*
 * Orders column setups by the value of their Name, using invariant culture comparison.
 */
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Valraria.Web;
using Valraria.Web.UI;
using Valraria.Data;

namespace Valraria.External.Dialogs
{
	//###################################################################
	//###################################################################	
	public class ColumnSetupComparer : IComparer
	{
		#region IComparer Members

		/// <summary>
		/// Non-generic entry point used by sorts; the cast to ColumnSetup throws
		/// InvalidCastException for other types.
		/// </summary>
		public int Compare(object x, object y)
		{
			return Compare((ColumnSetup)x, (ColumnSetup)y);
		}

		#endregion

		public int Compare(Valraria.Data.ColumnSetup x, Valraria.Data.ColumnSetup y) 
		{
			// A null Name.Value sorts before any other.
			return Comparer.DefaultInvariant.Compare(x.Name.Value, y.Name.Value);
		}
	}//eof class /////

}
