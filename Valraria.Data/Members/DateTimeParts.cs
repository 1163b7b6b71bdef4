using System;
using System.Globalization;

namespace Valraria.Data
{
	public partial class MxDateTime
	{
		/// <summary>Sets the value from DateValue and the time of TimeValue, where a page set those parts (the hot list's task dialog does).</summary>
		internal static void Join(MxDateTime field)
		{
			DateTime date, time;
			if (!DateTime.TryParse(field.DateValue, CultureInfo.InvariantCulture, DateTimeStyles.None, out date)) return;
			if (!DateTime.TryParse(field.TimeValue, CultureInfo.InvariantCulture, DateTimeStyles.None, out time)) time = date;
			field.Value = date.Date.Add(time.TimeOfDay).ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
		}
	}
}
