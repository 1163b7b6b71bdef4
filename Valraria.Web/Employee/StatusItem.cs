/*
 * Counts occurrences of one status type and formats the count with its singular or plural label.
 */
using System;

namespace Valraria.Employee
{
	public class StatusItem
	{
		public string Type;
		public string Plural;
		public string Singular;
		public int Count;

		/// <summary>
		/// Constructor
		/// </summary>
		public StatusItem(string type, string singular, string plural)
		{
			Type = type;
			Plural = plural;
			Singular = singular;
			Count = 0;
		}

		/// <summary>
		/// If this item is a match, increment the count
		/// </summary>
		public bool Add(string type)
		{
			// The return value tells the caller whether this item took the type.
			if (Type == type)
			{
				Count++;
			}
			return Type == type;
		}

		/// <summary>
		/// Returns the formatted string
		/// </summary>
		public string Text
		{
			get
			{
				// Zero gives an empty string and one uses Singular; a larger count uses Plural,
				// e.g. Count 3 with Plural "notes" gives "3 notes".
				if (Count == 0) return "";
				if (Count == 1) return "1 " + Singular;
				return Count.ToString() + " " + Plural;
			}
		}
	}
}
