/*
 * Orders Appointment objects chronologically: each DateTime.Value string is parsed with the
 * invariant culture and the two tick counts are compared, so text that does not parse throws
 * FormatException.
 */
using System;
using System.Collections;
using System.Globalization;
using Valraria.Data;

namespace Valraria.Employee.Comparers
{
	public class ApptComparer : IComparer
	{
		public int Compare(object x, object y)
		{
			return this.Compare( (Appointment) x, (Appointment) y  );
		}

		private int Compare(Appointment x, Appointment y)
		{
			DateTime xdtm = System.DateTime.Parse(x.DateTime.Value, CultureInfo.InvariantCulture);
			DateTime ydtm = System.DateTime.Parse(y.DateTime.Value, CultureInfo.InvariantCulture);
			return System.Collections.Comparer.DefaultInvariant.Compare(xdtm.Ticks, ydtm.Ticks);
		}

	}

}
