/*
 * Orders Task objects chronologically by parsing each DateTime.Value and comparing the tick
 * counts.
 */
using System;
using System.Collections;
using ApptTask = Valraria.Data.Task;

namespace Valraria.Employee.Comparers
{
	public class TaskComparer : IComparer
	{
		public int Compare(object x, object y)
		{
			return this.Compare( (ApptTask) x, (ApptTask) y );
		}
		
		private int Compare(ApptTask x, ApptTask  y )
		{
			// Parsing here passes no culture, so it uses the current thread culture, and the
			// accepted date formats follow that culture.
			DateTime xdtm = System.DateTime.Parse(x.DateTime.Value);
			DateTime ydtm = System.DateTime.Parse(y.DateTime.Value);

			return System.Collections.Comparer.DefaultInvariant.Compare(xdtm.Ticks, ydtm.Ticks);
		}

	}
}
