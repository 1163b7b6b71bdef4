using System;
using System.Collections;
using System.Data;

namespace Valraria.Data
{
	public partial class ColumnSetupAccess
	{
		/// <summary>The totals of the setup's columns over the cases of the keys, by column key: the columns whose every value is a number.</summary>
		public Hashtable GetCSCaseRunningTotals(string columnSetupKey, ArrayList keys, string cultureName)
		{
			if (keys == null || keys.Count == 0) return new Hashtable();
			return RunningTotals(ReadColumnList(columnSetupKey), ReadCSCaseView(columnSetupKey, MxSearchString.MakeLIST(keys), 0, cultureName), cultureName);
		}
	}

	public partial class CSCaseAccess
	{
		public ArrayList ReadKeyList(string search) { return ReadKeyList(search, 0); }
	}
}
