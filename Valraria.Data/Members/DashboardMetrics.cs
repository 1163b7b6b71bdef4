/*
 * Turns stored records of several kinds (opportunities, address book entries, campaigns, cases,
 * appointments and tasks, quotas) into the values that dashboard metrics show. Each access class
 * reads all its records from the store and narrows them, either by the search string of a saved
 * search or by a metric's own criteria. It hands them to SearchMetric as field-name-to-text
 * dictionaries. SearchMetric.Value folds a numeric field with an aggregate function, over all
 * records or per group, into one encoded string. SearchMetric.Table copies chosen fields of the
 * sorted records into a DataTable for list controls.
 */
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
			// An unknown culture name throws CultureNotFoundException, which is caught so the
			// amount is still formatted, in the invariant format.
			try { ci = CultureInfo.GetCultureInfo(culture); }
			catch (CultureNotFoundException) { ci = CultureInfo.InvariantCulture; }
			// A null prefix counts as empty. N2 gives group separators and two decimals, e.g.
			// 1234.5 with "de-DE" and prefix "€ " gives "€ 1.234,50".
			return (prefix ?? "") + value.ToString("N2", ci);
		}
	}

	public partial class SearchCatalog
	{
		/// <summary>The number of a catalog entry's key (its last run of digits); 0 when it has none.</summary>
		public static int ConvertToId(string catalogKey)
		{
			// Walks back from the end while the characters are digits, so start marks the final
			// digit run. A null key acts as empty and gives 0. For "SearchCatalog12", start lands
			// on "12".
			int end = (catalogKey ?? "").Length, start = end;
			while (start > 0 && char.IsDigit(catalogKey[start - 1])) start--;
			int id;
			// At most the first nine digits of the run are parsed, so int.TryParse cannot
			// overflow. A ten-digit run "1234567890" yields 123456789.
			return start < end && int.TryParse(catalogKey.Substring(start, Math.Min(9, end - start)), out id) ? id : 0;
		}
	}

	public partial class SearchCatalogAccess
	{
		/// <summary>The key of the saved search that a metric stores (its alternate id, as the wizard saves it, or its name); empty when there is none.</summary>
		public string ReadSearchCatalogKey(string name)
		{
			long id;
			// NumberStyles.None accepts digits only, so names such as "-5" or " 12" go straight to
			// the name lookup below.
			if (long.TryParse(name, NumberStyles.None, CultureInfo.InvariantCulture, out id))
			{
				string key = Store.Scalar("SELECT Key FROM MxObjects WHERE rowid = @p0", id) as string;
				// The row must hold a SearchCatalog key, so a number that is the row id of some
				// other kind of object is not taken as a saved search.
				if (key != null && new MxKey(key).IsForObject("SearchCatalog")) return key;
			}
			// Falls back to the name, ignoring case in the current culture; the first catalog with
			// that name wins.
			foreach (SearchCatalog c in Store.ReadAll<SearchCatalog>())
				if (string.Equals(c.Name.Value, name, StringComparison.CurrentCultureIgnoreCase)) return c.Key;
			return "";
		}
	}

	public partial class OpportunityAccess
	{
		public string GetSearchMetricValue(string metricId, string savedSearch, string function, string primaryField, string groupBy, string sortBy, int sortOrder)
		{
			// Every opportunity is read, kept when it matches the saved search (all when none is
			// found) and aggregated by SearchMetric.Value.
			return SearchMetric.Value(metricId, SearchMetric.Values(Store.ReadAll<Opportunity>(), SearchMetric.SavedSearch(LoginString, savedSearch)), function, primaryField, groupBy, sortBy, sortOrder);
		}

		public DataTable GetSearchMetricValueForListControl(string savedSearch, string function, string primaryField, string groupBy, int rows, string fields, string sortBy, int sortOrder)
		{
			// The same matching opportunities are listed as table rows instead of being
			// aggregated.
			return SearchMetric.Table(SearchMetric.Values(Store.ReadAll<Opportunity>(), SearchMetric.SavedSearch(LoginString, savedSearch)), rows, fields, sortBy, sortOrder);
		}
	}

	public partial class AbEntryAccess
	{
		public string GetSearchMetricValue(string metricId, string savedSearch, string function, string primaryField, string groupBy, string sortBy, int sortOrder)
		{
			// Address book entries come from AllEntries rather than a single ReadAll, then follow
			// the same saved-search path.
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
			// Campaigns follow the same path: read all, match the saved search, aggregate.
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
			// Cases follow the same path: read all, match the saved search, aggregate.
			return SearchMetric.Value(metricId, SearchMetric.Values(Store.ReadAll<CSCase>(), SearchMetric.SavedSearch(LoginString, savedSearch)), function, primaryField, groupBy, sortBy, sortOrder);
		}

		public DataTable GetSearchMetricValueForListControl(string savedSearch, string function, string primaryField, string groupBy, int rows, string fields, string sortBy, int sortOrder)
		{
			return SearchMetric.Table(SearchMetric.Values(Store.ReadAll<CSCase>(), SearchMetric.SavedSearch(LoginString, savedSearch)), rows, fields, sortBy, sortOrder);
		}
	}

	public partial class AppointmentAccess
	{
		/// <summary>
		/// Appointments, tasks or both ("appointments", "tasks", "appointmentsandtasks") filtered by the metric's criteria (each
		/// one empty or a ';' list of allowed values): completed ("1") or not ("0"), the user (its id, or the current user's
		/// code) who holds them, subject, priority and the date constant of their date.
		/// </summary>
		private List<Dictionary<string, string>> Activities(string activities, string completion, string user, string subject, string products, string categories, string priority, string location, string resources, string dateRange)
		{
			List<Dictionary<string, string>> records = new List<Dictionary<string, string>>();
			// Appointments are read for any value except "tasks", so null or an unknown value
			// still yields appointments.
			if (activities != "tasks") records.AddRange(SearchMetric.Values(Store.ReadAll<Appointment>(), null));
			if (activities == "tasks" || activities == "appointmentsandtasks")
				foreach (Dictionary<string, string> values in SearchMetric.Values(Store.ReadAll<Task>(), null))
				{
					// Tasks keep their holder in "Owner". Copying it to "OwnerId" lets the holder
					// filter below test one field for both kinds.
					values["OwnerId"] = SearchMetric.Text(values, "Owner");
					records.Add(values);
				}
			User holder = string.IsNullOrEmpty(user) || user == MxSearchString.UserCurrentCode ? null : AddressBookMaster.FindUser(Store, user);
			// A null holderKey means no holder filter. An unknown user gives "", which matches
			// only records whose OwnerId is missing or empty.
			string holderKey = string.IsNullOrEmpty(user) ? null : user == MxSearchString.UserCurrentCode ? UserKey : holder == null ? "" : holder.Key;
			DateTime from, to, date;
			// When the date constant gives no range, no date filter applies. Otherwise the range
			// is half-open, from inclusive and to exclusive.
			bool dated = MxSearchString.DateConstantRange(dateRange, DateTime.Today, out from, out to);
			// Each pair maps a record field to its ';' list of allowed values: subject is tested
			// against "Text", priority against "Priority".
			string[,] criteria = { { "Text", subject }, { "Priority", priority } };
			List<Dictionary<string, string>> result = new List<Dictionary<string, string>>();
			foreach (Dictionary<string, string> values in records)
			{
				// Templated records are always dropped. Completion "1" keeps completed records,
				// and any other non-empty value keeps those whose Completed is not "1". The date
				// must parse in the invariant culture.
				bool keep = SearchMetric.Text(values, "IsTemplated") != "True"
					&& (string.IsNullOrEmpty(completion) || (SearchMetric.Text(values, "Completed") == "1") == (completion == "1"))
					&& (holderKey == null || SearchMetric.Text(values, "OwnerId") == holderKey)
					&& (!dated || DateTime.TryParse(SearchMetric.Text(values, "DateTime"), CultureInfo.InvariantCulture, DateTimeStyles.None, out date) && date >= from && date < to);
				// Stops at the first criterion that fails, since keep is already false.
				for (int i = 0; i < criteria.GetLength(0) && keep; i++)
					keep = SearchMetric.Allowed(values, criteria[i, 0], criteria[i, 1]);
				if (keep) result.Add(values);
			}
			return result;
		}

		public string GetSearchMetricValue(string metricId, string activities, string completion, string user, string subject, string products, string categories, string priority, string location, string resources, string dateRange, string primaryField, string groupBy, string sortBy, int sortOrder)
		{
			// Activity metrics always count. "COUNT" is not a case in Apply, so it falls to the
			// default and returns the number of records.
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
		/// <summary>
		/// The login string goes to MxAccess, which supplies Store, UserKey and the sales-team
		/// reads used below.
		/// </summary>
		public QuotaAccess(string loginString) : base(loginString) { }

		/// <summary>
		/// The quotas of the recipients that the metric names (leader "LEAD" a user, "TEAM" a sales team, "TERR" a territory;
		/// leaderId its id, or the current user's code, or the code of the user's salespeople, sales teams or territories),
		/// each with its value ("QuotaValue") for the months of its fiscal year that the date constant covers.
		/// </summary>
		private List<Dictionary<string, string>> Quotas(string leader, string leaderId, string dateRange)
		{
			// Collects parent keys of quotas to include besides the one that leader and leaderId
			// name directly.
			List<string> recipients = new List<string>();
			OptionList salesTeams = new OptionList(), salesPeople = new OptionList();
			// Fills the user's sales teams and salespeople. The first argument is true only for
			// the all-my-sales-teams code.
			ReadSalesTeamsForLoggedInUser(leaderId == MxSearchString.AllMySalesTeamCode, ref salesTeams, ref salesPeople);
			if (leaderId == MxSearchString.UserCurrentCode) recipients.Add(UserKey);
			// The option values of the chosen list are the recipient keys; any other code adds
			// none here.
			foreach (Option o in leaderId == MxSearchString.AllMySalesTeamCode ? salesTeams : leaderId == MxSearchString.AllMySalespeopleCode ? salesPeople : new OptionList())
				recipients.Add(o.FieldValue);
			if (leaderId == MxSearchString.AllMyTerritoriesCode)
				foreach (Territory t in Store.ReadAll<Territory>())
					if (t.AccountManager.Value == UserKey) recipients.Add(t.Key);
			DateTime from, to;
			// Without a date constant every month qualifies, so the whole fiscal year's quota is
			// summed.
			if (!MxSearchString.DateConstantRange(dateRange, DateTime.Today, out from, out to)) { from = DateTime.MinValue; to = DateTime.MaxValue; }
			// Adding 1 turns the value read into the month number DateTime takes for the first
			// fiscal month.
			int startMonth = (int)ReadFiscalYearStartMonth() + 1;
			List<Dictionary<string, string>> result = new List<Dictionary<string, string>>();
			foreach (Quota q in Store.ReadAll<Quota>())
			{
				string recipient = q.ParentKey.Value ?? "";
				MxKey key = new MxKey(recipient);
				// A LEAD user id is compared ignoring case, while team and territory ids must
				// match exactly. Any other leader value names nothing.
				bool named = leader == "LEAD" ? key.IsForObject("User") && string.Equals(User.GetUserIdFromKey(recipient), leaderId, StringComparison.OrdinalIgnoreCase)
					: leader == "TEAM" ? key.IsForObject("SalesTeam") && Team.ConvertToTeamId(recipient) == leaderId
					: leader == "TERR" && key.IsForObject("Territory") && Territory.ConvertToTerritoryId(recipient) == leaderId;
				// Skips templates and quotas without a fiscal year, as well as those that are
				// neither named nor among the recipients.
				if (q.IsTemplate.Value || q.FiscalYear.IsNull || !(named || recipients.Contains(recipient))) continue;
				double[] weights = q.MonthWeights();
				double value = 0;
				for (int m = 0; m < 12; m++)
				{
					// Month m of the fiscal year: with start month 4, m = 9 is January of the
					// following calendar year.
					DateTime month = new DateTime(q.FiscalYear.Value, startMonth, 1).AddMonths(m);
					// A null quota value counts as 0. Example: quota 1200 with weights of 1/12
					// each and a range covering three months gives 300.
					if (month >= from && month < to) value += (q.QuotaValue.IsNull ? 0 : q.QuotaValue.Value) * weights[m];
				}
				Dictionary<string, string> values = AbStore.Values(q);
				// Overwrites QuotaValue with invariant text, so Number parses it back when the
				// metric is aggregated.
				values["QuotaValue"] = value.ToString(CultureInfo.InvariantCulture);
				result.Add(values);
			}
			return result;
		}

		public string GetSearchMetricValue(string metricId, string leader, string leaderId, string dateRange, string function, string primaryField, string groupBy, string sortBy, int sortOrder)
		{
			return SearchMetric.Value(metricId, Quotas(leader, leaderId, dateRange), function, primaryField, groupBy, sortBy, sortOrder);
		}

		public DataTable GetSearchMetricValueForListControl(string leader, string leaderId, string dateRange, string function, string primaryField, string groupBy, int rows, string fields, string sortBy, int sortOrder)
		{
			return SearchMetric.Table(Quotas(leader, leaderId, dateRange), rows, fields, sortBy, sortOrder);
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
			// An empty key gives a null search, which makes Values keep every record.
			return key.Length == 0 ? null : catalogs.ReadSearchString(key);
		}

		internal static List<Dictionary<string, string>> Values<T>(List<T> records, string search) where T : MxObject
		{
			List<Dictionary<string, string>> result = new List<Dictionary<string, string>>();
			foreach (T obj in records)
			{
				Dictionary<string, string> values = AbStore.Values(obj);
				// Records are converted to dictionaries first because the search matches against
				// those field values.
				if (string.IsNullOrEmpty(search) || MxSearchString.Matches(search, obj.Key, values, null)) result.Add(values);
			}
			return result;
		}

		/// <summary>Whether the record's field is one of the ';' separated allowed values (any when none is given).</summary>
		internal static bool Allowed(Dictionary<string, string> values, string field, string allowed)
		{
			// An empty list allows everything. A missing field leaves v null, which equals no
			// entry, so the record is rejected.
			if (string.IsNullOrEmpty(allowed)) return true;
			string v;
			values.TryGetValue(field, out v);
			foreach (string a in allowed.Split(';'))
				if (a.Length > 0 && string.Equals(a, v, StringComparison.CurrentCultureIgnoreCase)) return true;
			return false;
		}

		/// <summary>The record's field as text; empty when it has no value.</summary>
		internal static string Text(Dictionary<string, string> values, string field)
		{
			string v;
			return values.TryGetValue(field, out v) ? v : "";
		}

		private static double Number(Dictionary<string, string> values, string field)
		{
			string v;
			double d;
			// A null field, a missing value or non-numeric text counts as 0, so such records still
			// add to COUNT and AVG.
			return field != null && values.TryGetValue(field, out v) && double.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? d : 0;
		}

		private static double Apply(string function, List<double> numbers)
		{
			// Every function gives 0 on no records, including the count.
			if (numbers.Count == 0) return 0;
			double sum = 0, min = double.MaxValue, max = double.MinValue;
			foreach (double n in numbers) { sum += n; min = Math.Min(min, n); max = Math.Max(max, n); }
			// Case-insensitive. Null or an unknown name counts. For 2, 5, 8: SUM 15, AVG 5, MIN 2,
			// MAX 8, otherwise 3.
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
				// Without grouping, e.g. "M1=15;" in invariant number format.
				return metricId + "=" + Apply(function, all).ToString(CultureInfo.InvariantCulture) + ";";
			}
			// The SortedDictionary orders groups by key with the default string comparer. Records
			// with a missing or empty group value are left out.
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
			// Sorting by value is ascending and replaces the group order; otherwise the key order
			// stays.
			if (string.Equals(sortBy, "VALUE", StringComparison.OrdinalIgnoreCase)) pairs.Sort((a, b) => a.Value.CompareTo(b.Value));
			// With groups A→3 and B→1, sortBy "VALUE" and sortOrder 1, the result is
			// "M=A[s|e|p]3[s|e|p]B[s|e|p]1;".
			if (sortOrder == 1) pairs.Reverse();
			List<string> parts = new List<string>();
			foreach (KeyValuePair<string, double> p in pairs) { parts.Add(p.Key); parts.Add(p.Value.ToString(CultureInfo.InvariantCulture)); }
			// When no group has a value, the result is "M=;".
			return metricId + "=" + string.Join("[s|e|p]", parts) + ";";
		}

		/// <summary>The fields (',' or ';' separated) of at most rows records (all when rows is 0 or less), sorted by sortBy; sortOrder 1 sorts down.</summary>
		internal static DataTable Table(List<Dictionary<string, string>> records, int rows, string fields, string sortBy, int sortOrder)
		{
			DataTable table = new DataTable();
			// Names are trimmed when used, so "Name, City" yields columns "Name" and "City".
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
			// Reversal happens even without sortBy, so sortOrder 1 alone reverses the read order.
			if (sortOrder == 1) records.Reverse();
			foreach (Dictionary<string, string> r in records)
			{
				// Stops once rows rows are filled. Zero or less lists every record.
				if (rows > 0 && table.Rows.Count >= rows) break;
				DataRow row = table.NewRow();
				// Missing fields become empty strings, so every cell is filled.
				foreach (string n in names) { string v; r.TryGetValue(n.Trim(), out v); row[n.Trim()] = v ?? ""; }
				table.Rows.Add(row);
			}
			return table;
		}
	}
}
