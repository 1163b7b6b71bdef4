/*
 * Fills one DataRow of a 13-column task and appointment grid. Most display columns have a
 * "SORT"-prefixed twin just before them, holding the value used for sorting. Row must belong to a
 * table built from ColumnSet, because the setters write by column index.
 */
using System;
using System.Web;
using System.Data;

namespace Valraria.External.Dialogs.TabbedDialogs.Tabs
{
	public class DataDisseminator
	{
		public DataRow Row;

		public DataDisseminator()
		{
		}

		public DataDisseminator(DataRow newRow)
		{
			Row = newRow;
		}

		/// <summary>
		/// The order here fixes the indices the setters use. Each odd index from 1 to 11 is the
		/// SORT twin of the column after it.
		/// </summary>
		public DataColumn[] ColumnSet()
		{
			DataColumn[] dataColumn = new DataColumn[13];
			dataColumn[0] = new DataColumn("Key");
			dataColumn[1] = new DataColumn("SORT\t");
			dataColumn[2] = new DataColumn("\t");
			dataColumn[3] = new DataColumn("SORTTasks and Appointments");
			dataColumn[4] = new DataColumn("Tasks and Appointments");
			dataColumn[5] = new DataColumn("SORTDate/Time");
			dataColumn[6] = new DataColumn("Date/Time");
			dataColumn[7] = new DataColumn("SORTUser");
			dataColumn[8] = new DataColumn("User");
			dataColumn[9] = new DataColumn("SORTPr.");
			dataColumn[10] = new DataColumn("Pr.");
			dataColumn[11] = new DataColumn("SORT<img src='../../../images/calendar/complete.gif' border=0>");
			dataColumn[12] = new DataColumn("<img src='../../../images/calendar/complete.gif' border=0>");
			return dataColumn;
		}

		public void Key(string Value)
		{
			Row[0] = Value;
		}

		/// <summary>
		/// Ignores Value and leaves both columns empty.
		/// </summary>
		public void Type(int Value)
		{
			Row[2] = Row[1] = "";
		}

		public void Text(string Value)
		{
			string text = Value;
			Row[4] = Row[3] = text;
		}

		/// <summary>
		/// The only setter that takes a separate sort value, so dates can sort by SortValue instead
		/// of by display text.
		/// </summary>
		public void DateTime(string SortValue, string Value)
		{
			Row[5] = SortValue;
			Row[6] = Value;
		}

		public void User(string Value)
		{
			string text = Value;
			Row[8] = Row[7] = text;
		}

		public void Priority(string Value)
		{
			string text = Value;
			Row[10] = Row[9] = text;
		}

		public void Complete(string Value)
		{
			string text = Value;
			Row[12] = Row[11] = text;
		}
	}
}
