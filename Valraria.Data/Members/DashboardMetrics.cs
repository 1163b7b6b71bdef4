using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Text;

namespace Valraria.Data
{
	public partial class MxDouble
	{
		/// <summary>The amount with two decimals in the culture's number format, after the currency prefix.</summary>
		public static string ToCurrencyString(double value, string culture, string prefix)
		{
			CultureInfo ci;
			try { ci = CultureInfo.GetCultureInfo(culture); }
			catch (CultureNotFoundException) { ci = CultureInfo.InvariantCulture; }
			return (prefix ?? "") + value.ToString("N2", ci);
		}
	}

	public partial class SearchCatalog
	{
		/// <summary>The number of a catalog entry's key (its last run of digits); 0 when it has none.</summary>
		public static int ConvertToId(string catalogKey)
		{
			int end = (catalogKey ?? "").Length, start = end;
			while (start > 0 && char.IsDigit(catalogKey[start - 1])) start--;
			int id;
			return start < end && int.TryParse(catalogKey.Substring(start, Math.Min(9, end - start)), out id) ? id : 0;
		}
	}

	public partial class SearchCatalogAccess
	{
		/// <summary>The key of the saved search that a metric stores (its alternate id, as the wizard saves it, or its name); empty when there is none.</summary>
		public string ReadSearchCatalogKey(string name)
		{
			long id;
			if (long.TryParse(name, NumberStyles.None, CultureInfo.InvariantCulture, out id))
			{
				string key = Store.Scalar("SELECT Key FROM MxObjects WHERE rowid = @p0", id) as string;
				if (key != null && new MxKey(key).IsForObject("SearchCatalog")) return key;
			}
			foreach (SearchCatalog c in Store.ReadAll<SearchCatalog>())
				if (string.Equals(c.Name.Value, name, StringComparison.CurrentCultureIgnoreCase)) return c.Key;
			return "";
		}
	}

	public partial class OpportunityAccess
	{
		public string GetSearchMetricValue(string metricId, string savedSearch, string function, string primaryField, string groupBy, string sortBy, int sortOrder)
		{
			return SearchMetric.Value(metricId, SearchMetric.Values(Store.ReadAll<Opportunity>(), SearchMetric.SavedSearch(LoginString, savedSearch)), function, primaryField, groupBy, sortBy, sortOrder);
		}

		public DataTable GetSearchMetricValueForListControl(string savedSearch, string function, string primaryField, string groupBy, int rows, string fields, string sortBy, int sortOrder)
		{
			return SearchMetric.Table(SearchMetric.Values(Store.ReadAll<Opportunity>(), SearchMetric.SavedSearch(LoginString, savedSearch)), rows, fields, sortBy, sortOrder);
		}
	}

	public partial class AbEntryAccess
	{
		public string GetSearchMetricValue(string metricId, string savedSearch, string function, string primaryField, string groupBy, string sortBy, int sortOrder)
		{
			return SearchMetric.Value(metricId, SearchMetric.Values(AllEntries(Store), SearchMetric.SavedSearch(LoginString, savedSearch)), function, primaryField, groupBy, sortBy, sortOrder);
		}

		public DataTable GetSearchMetricValueForListControl(string savedSearch, string function, string primaryField, string groupBy, int rows, string fields, string sortBy, int sortOrder)
		{
			return SearchMetric.Table(SearchMetric.Values(AllEntries(Store), SearchMetric.SavedSearch(LoginString, savedSearch)), rows, fields, sortBy, sortOrder);
		}
	}

	public partial class CampaignAccess
	{
		public string GetSearchMetricValue(string metricId, string savedSearch, string function, string primaryField, string groupBy, string sortBy, int sortOrder)
		{
			return SearchMetric.Value(metricId, SearchMetric.Values(Store.ReadAll<Campaign>(), SearchMetric.SavedSearch(LoginString, savedSearch)), function, primaryField, groupBy, sortBy, sortOrder);
		}

		public DataTable GetSearchMetricValueForListControl(string savedSearch, string function, string primaryField, string groupBy, int rows, string fields, string sortBy, int sortOrder)
		{
			return SearchMetric.Table(SearchMetric.Values(Store.ReadAll<Campaign>(), SearchMetric.SavedSearch(LoginString, savedSearch)), rows, fields, sortBy, sortOrder);
		}
	}

	public partial class CSCaseAccess
	{
		public string GetSearchMetricValue(string metricId, string savedSearch, string function, string primaryField, string groupBy, string sortBy, int sortOrder)
		{
			return SearchMetric.Value(metricId, SearchMetric.Values(Store.ReadAll<CSCase>(), SearchMetric.SavedSearch(LoginString, savedSearch)), function, primaryField, groupBy, sortBy, sortOrder);
		}

		public DataTable GetSearchMetricValueForListControl(string savedSearch, string function, string primaryField, string groupBy, int rows, string fields, string sortBy, int sortOrder)
		{
			return SearchMetric.Table(SearchMetric.Values(Store.ReadAll<CSCase>(), SearchMetric.SavedSearch(LoginString, savedSearch)), rows, fields, sortBy, sortOrder);
		}
	}

	public partial class AppointmentAccess
	{
		/// <summary>Activities filtered by the metric's criteria (each one empty or a ';' list of allowed values).</summary>
		private List<Dictionary<string, string>> Activities(string activities, string completion, string user, string subject, string products, string categories, string priority, string location, string resources, string dateRange)
		{
			string[,] criteria = { { "Type", activities }, { "Completed", completion }, { "OwnerId", user }, { "Text", subject }, { "Priority", priority } };
			List<Dictionary<string, string>> result = new List<Dictionary<string, string>>();
			foreach (Dictionary<string, string> values in SearchMetric.Values(Store.ReadAll<Appointment>(), null))
			{
				bool keep = true;
				for (int i = 0; i < criteria.GetLength(0) && keep; i++)
					keep = SearchMetric.Allowed(values, criteria[i, 0], criteria[i, 1]);
				if (keep) result.Add(values);
			}
			return result;
		}

		public string GetSearchMetricValue(string metricId, string activities, string completion, string user, string subject, string products, string categories, string priority, string location, string resources, string dateRange, string primaryField, string groupBy, string sortBy, int sortOrder)
		{
			return SearchMetric.Value(metricId, Activities(activities, completion, user, subject, products, categories, priority, location, resources, dateRange), "COUNT", primaryField, groupBy, sortBy, sortOrder);
		}

		public DataTable GetSearchMetricValueForListControl(string activities, string completion, string user, string subject, string products, string categories, string priority, string location, string resources, string dateRange, string primaryField, string groupBy, int rows, string fields, string sortBy, int sortOrder)
		{
			return SearchMetric.Table(Activities(activities, completion, user, subject, products, categories, priority, location, resources, dateRange), rows, fields, sortBy, sortOrder);
		}
	}

	[Serializable]
	public class QuotaList : MxList<Quota> { }

	/// <summary>The sales quotas of the address book.</summary>
	public partial class QuotaAccess : MxAccess
	{
		public QuotaAccess(string loginString) : base(loginString) { }

		private List<Dictionary<string, string>> Quotas(string leaderId)
		{
			List<Dictionary<string, string>> result = new List<Dictionary<string, string>>();
			foreach (Dictionary<string, string> values in SearchMetric.Values(Store.ReadAll<Quota>(), null))
				if (string.IsNullOrEmpty(leaderId) || SearchMetric.Allowed(values, "Owner", leaderId)) result.Add(values);
			return result;
		}

		public string GetSearchMetricValue(string metricId, string leader, string leaderId, string dateRange, string function, string primaryField, string groupBy, string sortBy, int sortOrder)
		{
			return SearchMetric.Value(metricId, Quotas(leaderId), function, primaryField, groupBy, sortBy, sortOrder);
		}

		public DataTable GetSearchMetricValueForListControl(string leader, string leaderId, string dateRange, string function, string primaryField, string groupBy, int rows, string fields, string sortBy, int sortOrder)
		{
			return SearchMetric.Table(Quotas(leaderId), rows, fields, sortBy, sortOrder);
		}
	}

	public partial class AddressBookMaster
	{
		public QuotaAccess CreateQuotaAccess(string loginString) { return new QuotaAccess(loginString); }
	}

	/// <summary>A metric's value over records: a function of a field, over all of them or per group.</summary>
	internal static class SearchMetric
	{
		/// <summary>The search string of the saved search of that name; null (all records) when there is none.</summary>
		internal static string SavedSearch(string loginString, string name)
		{
			SearchCatalogAccess catalogs = new SearchCatalogAccess(loginString);
			string key = catalogs.ReadSearchCatalogKey(name);
			return key.Length == 0 ? null : catalogs.ReadSearchString(key);
		}

		internal static List<Dictionary<string, string>> Values<T>(List<T> records, string search) where T : MxObject
		{
			List<Dictionary<string, string>> result = new List<Dictionary<string, string>>();
			foreach (T obj in records)
			{
				Dictionary<string, string> values = AbStore.Values(obj);
				if (string.IsNullOrEmpty(search) || MxSearchString.Matches(search, obj.Key, values, null)) result.Add(values);
			}
			return result;
		}

		/// <summary>Whether the record's field is one of the ';' separated allowed values (any when none is given).</summary>
		internal static bool Allowed(Dictionary<string, string> values, string field, string allowed)
		{
			if (string.IsNullOrEmpty(allowed)) return true;
			string v;
			values.TryGetValue(field, out v);
			foreach (string a in allowed.Split(';'))
				if (a.Length > 0 && string.Equals(a, v, StringComparison.CurrentCultureIgnoreCase)) return true;
			return false;
		}

		private static double Number(Dictionary<string, string> values, string field)
		{
			string v;
			double d;
			return field != null && values.TryGetValue(field, out v) && double.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? d : 0;
		}

		private static double Apply(string function, List<double> numbers)
		{
			if (numbers.Count == 0) return 0;
			double sum = 0, min = double.MaxValue, max = double.MinValue;
			foreach (double n in numbers) { sum += n; min = Math.Min(min, n); max = Math.Max(max, n); }
			switch ((function ?? "").ToUpperInvariant())
			{
				case "SUM": return sum;
				case "AVG": case "AVERAGE": return sum / numbers.Count;
				case "MIN": case "MINIMUM": return min;
				case "MAX": case "MAXIMUM": return max;
				default: return numbers.Count;
			}
		}

		/// <summary>"metricId=value;" or, grouped, "metricId=group[s|e|p]value[s|e|p]group[s|e|p]value;" (as the dashboard pages read it), sorted by group (or by value when sortBy is "VALUE"); sortOrder 1 sorts down.</summary>
		internal static string Value(string metricId, List<Dictionary<string, string>> records, string function, string primaryField, string groupBy, string sortBy, int sortOrder)
		{
			if (string.IsNullOrEmpty(groupBy))
			{
				List<double> all = new List<double>();
				foreach (Dictionary<string, string> r in records) all.Add(Number(r, primaryField));
				return metricId + "=" + Apply(function, all).ToString(CultureInfo.InvariantCulture) + ";";
			}
			SortedDictionary<string, List<double>> groups = new SortedDictionary<string, List<double>>();
			foreach (Dictionary<string, string> r in records)
			{
				string g;
				if (!r.TryGetValue(groupBy, out g) || string.IsNullOrEmpty(g)) continue;
				if (!groups.ContainsKey(g)) groups[g] = new List<double>();
				groups[g].Add(Number(r, primaryField));
			}
			List<KeyValuePair<string, double>> pairs = new List<KeyValuePair<string, double>>();
			foreach (KeyValuePair<string, List<double>> g in groups) pairs.Add(new KeyValuePair<string, double>(g.Key, Apply(function, g.Value)));
			if (string.Equals(sortBy, "VALUE", StringComparison.OrdinalIgnoreCase)) pairs.Sort((a, b) => a.Value.CompareTo(b.Value));
			if (sortOrder == 1) pairs.Reverse();
			List<string> parts = new List<string>();
			foreach (KeyValuePair<string, double> p in pairs) { parts.Add(p.Key); parts.Add(p.Value.ToString(CultureInfo.InvariantCulture)); }
			return metricId + "=" + string.Join("[s|e|p]", parts) + ";";
		}

		/// <summary>The fields (',' or ';' separated) of at most rows records (all when rows is 0 or less), sorted by sortBy; sortOrder 1 sorts down.</summary>
		internal static DataTable Table(List<Dictionary<string, string>> records, int rows, string fields, string sortBy, int sortOrder)
		{
			DataTable table = new DataTable();
			string[] names = (fields ?? "").Split(new char[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries);
			foreach (string n in names) table.Columns.Add(n.Trim(), typeof(string));
			if (!string.IsNullOrEmpty(sortBy))
				records.Sort((a, b) =>
				{
					string x, y;
					a.TryGetValue(sortBy, out x);
					b.TryGetValue(sortBy, out y);
					return string.Compare(x, y, StringComparison.CurrentCultureIgnoreCase);
				});
			if (sortOrder == 1) records.Reverse();
			foreach (Dictionary<string, string> r in records)
			{
				if (rows > 0 && table.Rows.Count >= rows) break;
				DataRow row = table.NewRow();
				foreach (string n in names) { string v; r.TryGetValue(n.Trim(), out v); row[n.Trim()] = v ?? ""; }
				table.Rows.Add(row);
			}
			return table;
		}
	}
}
