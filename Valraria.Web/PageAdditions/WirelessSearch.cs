using System;

namespace Valraria.Wireless
{
	/// <summary>The search-string builder of the portals (Valraria.Employee.Search) for the Wireless portal, which joins three terms at once.</summary>
	public class Search : Valraria.Employee.Search
	{
		public static string AND(string a, string b, string c)
		{
			return Valraria.Employee.Search.AND(Valraria.Employee.Search.AND(a, b), c);
		}

		public static string AND(params string[] terms)
		{
			string result = "";
			foreach (string term in terms) result = Valraria.Employee.Search.AND(result, term);
			return result;
		}

		public static string OR(string a, string b, string c)
		{
			return Valraria.Employee.Search.OR(Valraria.Employee.Search.OR(a, b), c);
		}
	}
}
