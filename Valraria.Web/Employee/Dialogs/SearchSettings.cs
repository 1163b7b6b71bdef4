/*
 * Stores four search settings in fixed ArrayList slots: SetSettings clears the list and appends
 * them in order, and GetSettings reads them back by casting indexes 0 to 3.
 */
namespace Valraria.Employee.Dialogs
{
	/// <summary>
	/// A single class for all other search settings
	/// </summary>
	public class SearchSettings : System.Collections.ArrayList
	{
		public SearchSettings()
			: base()
		{
		}

		public void SetSettings(int iConditions, object[] sFindMatching, int iModifyCurList, int iLeadConditions)
		{
			// Clearing first keeps each value in its fixed slot when SetSettings is called again.
			Clear();
			Add(iConditions);
			Add(sFindMatching);
			Add(iModifyCurList);
			Add(iLeadConditions);
		}

		public void GetSettings(ref int iConditions, ref object[] sFindMatching, ref int iModifyCurList, ref int iLeadConditions)
		{
			// Calling GetSettings before SetSettings throws ArgumentOutOfRangeException, and a
			// slot holding the wrong type throws InvalidCastException.
			iConditions = (int)this[0];
			sFindMatching = (object[])this[1];
			iModifyCurList = (int)this[2];
			iLeadConditions = (int)this[3];
		}
	}
}
