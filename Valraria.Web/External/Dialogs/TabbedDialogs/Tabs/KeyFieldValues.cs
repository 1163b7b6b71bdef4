/*
 * Builds a map from UDF key to the field's value as culture-formatted text, taken from a regular
 * and a system definition list. The constructor fills it right away.
 */
using System.Web;
using Valraria.Web;
using System.Collections;
using Valraria.Data;

namespace Valraria.External.Dialogs.TabbedDialogs.Tabs
{
	public class KeyFieldValues
	{
		public Hashtable Values;

		private UdfDefinitionList regUdfList;
		private UdfDefinitionList sysUdfList;

		public KeyFieldValues(UdfDefinitionList RegUdfList, UdfDefinitionList SysUdfList)
		{
			regUdfList = RegUdfList;
			sysUdfList = SysUdfList;
			Values = new Hashtable();

			SetUDFValues();
		}
		/// <summary>
		/// The regular list is read first, and a key that already has a value is skipped. When both
		/// lists share a key, the regular list's text wins. A definition with no Field maps to an
		/// empty string.
		/// </summary>
		public void SetUDFValues()
		{
			string sText = "";
			foreach (UdfDefinition udf in regUdfList)
			{
				sText = "";
				if ((udf.UserInt & (int)Query.UdfOptions.NoData) > 0)
				{
					sText = "";
				}

				if (udf.Field != null)
				{
					sText = udf.Field.ToFriendlyString(MaxData.GetPortalCultureString());
				}
				else
				{
					sText = "";
				}

				if (Values[udf.Key] == null)
				{
					Values.Add(udf.Key, sText);
				}
			}

			foreach (UdfDefinition udf in sysUdfList)
			{
				sText = "";
				if ((udf.UserInt & (int)Query.UdfOptions.NoData) > 0)
				{
					sText = "";
				}

				if (udf.Field != null)
				{
					sText = udf.Field.ToFriendlyString(MaxData.GetPortalCultureString());
				}
				else
				{
					sText = "";
				}

				if (Values[udf.Key] == null)
				{
					Values.Add(udf.Key, sText);
				}
			}
		}
	}
}
