/*
 * Counts the items of one type and renders the count with a singular or plural label.
 */
using System;

namespace Valraria.External
{
	public class StatusItem
	{
		public string Type;
		public string Plural;
		public string Singular;
		public int Count;

		public StatusItem(string type, string singular, string plural)
		{
			Type = type;
			Plural = plural;
			Singular = singular;
			Count = 0;
		}


		/// <summary>
		/// Adds to Count only when the type matches, and returns whether it matched.
		/// </summary>
		public bool Add(string type)
		{
			if (Type == type)
			{
				Count++;
			}
			return (Type == type);
		}

		public string Text
		{
			get
			{
				// Examples: 0 gives an empty string, 1 gives "1 " plus Singular, and 3 gives "3 "
				// plus Plural.
				if (Count == 0)
				{
					return "";
				}
				else if (Count == 1)
				{
					return "1 " + Singular;
				}
				else
				{
					return Count.ToString() + " " + Plural;
				}
			}
		}

	}
}
