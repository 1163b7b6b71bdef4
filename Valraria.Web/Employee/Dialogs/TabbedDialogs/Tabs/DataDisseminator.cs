/*
 * Builds the eleven-column layout of an activity grid and fills one DataRow of it by position. The
 * layout is a key column, then for each of activity, date/time, user, priority and a completion
 * icon, a "SORT" column followed by its display column. The setters index Row by those positions,
 * so Row must come from a table built with ColumnSet, and the two must change together.
 */
using System;
using System.Data;
using Valraria.Administrator;

namespace Valraria.Employee.Dialogs.TabbedDialogs.Tabs
{
	public class DataDisseminator
	{
		public DataRow Row;
		private StrResourceMgr m_StrResMgr;

		public DataDisseminator()
		{
		}

		public DataDisseminator(DataRow newRow)
		{
			Row = newRow;
		}

		public DataColumn[] ColumnSet(StrResourceMgr strResMgr)
		{
			m_StrResMgr = strResMgr;
			string ActivityText =  m_StrResMgr.GetString(-1,"GEN_ACT_COL_TASK_APPT");
			string DateTimeText =  m_StrResMgr.GetString(-1,"GEN_ACT_COL_DATE_TIME");
			string UserText =  m_StrResMgr.GetString(-1,"GEN_ACT_COL_USER");
			string PriorityText =  m_StrResMgr.GetString(-1,"GEN_ACT_COL_PRIORITY");
			return new DataColumn[] {
										new DataColumn("Key"),
										new DataColumn("SORT" + ActivityText), 
										new DataColumn(ActivityText),
										new DataColumn("SORT" + DateTimeText), 
										new DataColumn(DateTimeText),
										new DataColumn("SORT" + UserText), 
										new DataColumn(UserText),
										new DataColumn("SORT" + PriorityText), 
										new DataColumn(PriorityText),
										new DataColumn("SORT" + "<img src='../../../images/calendar/complete.gif' border=0>"),
										new DataColumn("<img src='../../../images/calendar/complete.gif' border=0>")
									};
		}

		public void Key(string Value)
		{
			Row[0] = Value;
		}
		public void Text(string Value)
		{
			Row[1] = Row[2] = Value;
		}
		/// <summary>
		/// Only the date/time pair takes a separate sort value; the other setters write one value
		/// into both columns.
		/// </summary>
		public void DateTime(string SortValue, string Value)
		{
			Row[3] = SortValue;
			Row[4] = Value;
		}
		public void User(string Value)
		{
			Row[5] = Row[6] = Value;
		}
		public void Priority(string Value)
		{
			Row[7] = Row[8] = Value;
		}
		public void Complete(string Value)
		{
			Row[9] = Row[10] = Value;
		}
	}
}
