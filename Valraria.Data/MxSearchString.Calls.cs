using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Valraria.Data
{
	/// <summary>
	/// The portals' form of search strings, OP(arg, "quoted arg", OP(...)), as Search.EQ/AND/... write
	/// them; the predefined date constants; and the walk over a search string that parsers subclass.
	/// </summary>
	public partial class MxSearchString
	{
		/// <summary>The value that stands for "no value assigned": EQ(field, code) matches an empty field.</summary>
		public const string NoValueAssignedCode = "#NOVALUE#";

		/// <summary>The text shown for "no value assigned".</summary>
		public const string NoValueAssignedValue = "<No Value>";
		/// <summary>User ids that stand for the current user and for public (everyone).</summary>
		public const string UserCurrentCode = "@CUSER";
		public const string UserPublicCode = "@PUBLIC";

		public const string DateCurrentCalendarYearCode = "#CURCALYEAR#";
		public const string DateNextCalendarYearCode = "#NEXTCALYEAR#";
		public const string DateLastCalendarYearCode = "#LASTCALYEAR#";
		public const string DateYear2DateCode = "#YEAR2DATE#";
		public const string DateTodayCode = "#TODAY#";
		public const string DateBeforeTodayCode = "#BEFORETODAY#";
		public const string DateTomorrowCode = "#TOMORROW#";
		public const string DateBeforeTomorrowCode = "#BEFORETOMORROW#";
		public const string DateYesterdayCode = "#YESTERDAY#";
		public const string DateThisWeekCode = "#THISWEEK#";
		public const string DateNextWeekCode = "#NEXTWEEK#";
		public const string DateLastWeekCode = "#LASTWEEK#";
		public const string DateWeek2DateCode = "#WEEK2DATE#";
		public const string DateThisMonthCode = "#THISMONTH#";
		public const string DateNextMonthCode = "#NEXTMONTH#";
		public const string DateLastMonthCode = "#LASTMONTH#";
		public const string DateMonth2DateCode = "#MONTH2DATE#";
		public const string DateCurrentFiscalQuarterCode = "#CURFISCALQ#";
		public const string DateNextFiscalQuarterCode = "#NEXTFISCALQ#";
		public const string DateLastFiscalQuarterCode = "#LASTFISCALQ#";
		public const string DateCurrentFiscalYearCode = "#CURFISCALYEAR#";
		public const string DateNextFiscalYearCode = "#NEXTFISCALYEAR#";
		public const string DateLastFiscalYearCode = "#LASTFISCALYEAR#";
		public const string DateFiscalYear2DateCode = "#FISCALYEAR2DATE#";

		public static bool IsPredefinedDateConstant(string value)
		{
			DateTime from, to;
			return DateConstantRange(value, DateTime.Today, out from, out to);
		}

		/// <summary>The days [from, to) that a date constant stands for on the given day (fiscal year = calendar year).</summary>
		public static bool DateConstantRange(string code, DateTime today, out DateTime from, out DateTime to)
		{
			DateTime week = today.AddDays(-(int)today.DayOfWeek);
			DateTime month = new DateTime(today.Year, today.Month, 1);
			DateTime quarter = new DateTime(today.Year, (today.Month - 1) / 3 * 3 + 1, 1);
			DateTime year = new DateTime(today.Year, 1, 1);
			from = to = today;
			switch ((code ?? "").ToUpperInvariant())
			{
				case DateTodayCode: from = today; to = today.AddDays(1); return true;
				case DateBeforeTodayCode: from = DateTime.MinValue; to = today; return true;
				case DateTomorrowCode: from = today.AddDays(1); to = today.AddDays(2); return true;
				case DateBeforeTomorrowCode: from = DateTime.MinValue; to = today.AddDays(1); return true;
				case DateYesterdayCode: from = today.AddDays(-1); to = today; return true;
				case DateThisWeekCode: from = week; to = week.AddDays(7); return true;
				case DateNextWeekCode: from = week.AddDays(7); to = week.AddDays(14); return true;
				case DateLastWeekCode: from = week.AddDays(-7); to = week; return true;
				case DateWeek2DateCode: from = week; to = today.AddDays(1); return true;
				case DateThisMonthCode: from = month; to = month.AddMonths(1); return true;
				case DateNextMonthCode: from = month.AddMonths(1); to = month.AddMonths(2); return true;
				case DateLastMonthCode: from = month.AddMonths(-1); to = month; return true;
				case DateMonth2DateCode: from = month; to = today.AddDays(1); return true;
				case DateCurrentFiscalQuarterCode: from = quarter; to = quarter.AddMonths(3); return true;
				case DateNextFiscalQuarterCode: from = quarter.AddMonths(3); to = quarter.AddMonths(6); return true;
				case DateLastFiscalQuarterCode: from = quarter.AddMonths(-3); to = quarter; return true;
				case DateCurrentFiscalYearCode: from = year; to = year.AddYears(1); return true;
				case DateNextFiscalYearCode: from = year.AddYears(1); to = year.AddYears(2); return true;
				case DateLastFiscalYearCode: from = year.AddYears(-1); to = year; return true;
				case DateFiscalYear2DateCode: from = year; to = today.AddDays(1); return true;
				case DateCurrentCalendarYearCode: from = year; to = year.AddYears(1); return true;
				case DateNextCalendarYearCode: from = year.AddYears(1); to = year.AddYears(2); return true;
				case DateLastCalendarYearCode: from = year.AddYears(-1); to = year; return true;
				case DateYear2DateCode: from = year; to = today.AddDays(1); return true;
			}
			return false;
		}

		/// <summary>Whether the value equals the wanted one; a yes/no field ("1" or "0") equals "True" or "Yes", "False" or "No".</summary>
		private static bool EqualsValue(string v, string wanted)
		{
			if (string.Equals(wanted, NoValueAssignedCode, StringComparison.OrdinalIgnoreCase)) return string.IsNullOrEmpty(v);
			DateTime from, to, d;
			if (DateConstantRange(wanted, DateTime.Today, out from, out to))
				return v != null && DateTime.TryParse(v, CultureInfo.InvariantCulture, DateTimeStyles.None, out d) && d >= from && d < to;
			string w = wanted.ToLowerInvariant();
			if ((v == "1" || v == "0") && (w == "true" || w == "yes" || w == "false" || w == "no")) return (v == "1") == (w == "true" || w == "yes");
			if (wanted.IndexOf('%') >= 0) return Like(v ?? "", wanted);
			return Compare(v ?? "", wanted) == 0;
		}

		/// <summary>Parses OP(arg, ...) at pos: an argument is a quoted string (\" escapes a quote), a bare word or a term.</summary>
		private static Node ParseCall(string s, ref int pos)
		{
			Node n = new Node();
			int start = pos;
			while (pos < s.Length && (char.IsLetterOrDigit(s[pos]) || s[pos] == '_')) pos++;
			n.Op = s.Substring(start, pos - start).ToUpperInvariant();
			SkipSpace(s, ref pos);
			if (n.Op.Length == 0 || pos >= s.Length || s[pos] != '(') throw new MxProcessSearchStringException("Invalid search string: " + s);
			pos++;
			SkipSpace(s, ref pos);
			if (pos < s.Length && s[pos] == ')') { pos++; return n; }
			while (true)
			{
				SkipSpace(s, ref pos);
				if (pos >= s.Length) throw new MxProcessSearchStringException("Invalid search string: " + s);
				if (s[pos] == '"') n.Args.Add(ReadQuoted(s, ref pos));
				else if (s[pos] == '(') n.Children.Add(ParseNode(s, ref pos));
				else
				{
					int p = pos;
					while (p < s.Length && (char.IsLetterOrDigit(s[p]) || s[p] == '_')) p++;
					int q = p;
					SkipSpace(s, ref q);
					if (p > pos && q < s.Length && s[q] == '(' && IsOperator(s.Substring(pos, p - pos))) n.Children.Add(ParseCall(s, ref pos));
					else
					{
						int b = pos;
						while (pos < s.Length && s[pos] != ',' && s[pos] != ')') pos++;
						n.Args.Add(s.Substring(b, pos - b).Trim());
					}
				}
				SkipSpace(s, ref pos);
				if (pos >= s.Length) throw new MxProcessSearchStringException("Invalid search string: " + s);
				if (s[pos] == ',') { pos++; continue; }
				// a user-defined field is named by the word UDF and its key, OP(UDF, "key", ...): the one field UDF:key
				if (s[pos] == ')' && n.Args.Count > 1 && string.Equals(n.Args[0], "UDF", StringComparison.OrdinalIgnoreCase)) { n.Args[1] = UdfFieldPrefix + n.Args[1]; n.Args.RemoveAt(0); }
				if (s[pos] == ')') { pos++; return n; }
				throw new MxProcessSearchStringException("Invalid search string: " + s);
			}
		}

		private static bool IsOperator(string word)
		{
			switch (word.ToUpperInvariant())
			{
				case "AND": case "OR": case "EQ": case "NEQ": case "LIKE": case "NLIKE": case "RANGE": case "NRANGE":
				case "KEY": case "LIST": case "FLIST": return true;
			}
			return false;
		}

		private static string ReadQuoted(string s, ref int pos)
		{
			StringBuilder sb = new StringBuilder();
			pos++;
			while (pos < s.Length && s[pos] != '"')
			{
				if (s[pos] == '\\' && pos + 1 < s.Length && s[pos + 1] == '"') pos++;
				sb.Append(s[pos++]);
			}
			if (pos >= s.Length) throw new MxProcessSearchStringException("Invalid search string: " + s);
			pos++;
			return sb.ToString();
		}

		// ---- The walk that parsers subclass: each term of the search string is handed to a Do* method. ----

		private string searchText = "";

		public MxSearchString() { }

		public MxSearchString(string search) { InitString(search); }

		public void InitString(string search) { searchText = search ?? ""; }

		public override string ToString() { return searchText; }

		/// <summary>Whether date constants are kept as they are (true) or handed to the filters as written.</summary>
		protected virtual bool IsParsingSearchConstant { get { return false; } }

		/// <summary>The field name that a term names; a subclass may map it and describe the field.</summary>
		protected virtual string VerifyField(string fieldName, int fieldType, ref MxFieldInfo fieldInfo)
		{
			fieldInfo = null;
			return fieldName;
		}

		protected virtual void DoStartFilter(int type) { }
		protected virtual void DoEndFilter() { }
		protected virtual void DoKeyFilter(string key) { }
		protected virtual void DoEqualFilter(string friendlyField, string field, string search, bool negated) { }
		protected virtual void DoEqualFilterUDF(string fieldKey, string search, bool negated) { }
		protected virtual void DoLikeFilter(string friendlyField, string field, string search, bool negated) { }
		protected virtual void DoLikeFilterUDF(string fieldKey, string search, bool negated) { }
		protected virtual void DoRangeFilter(string friendlyField, string field, string min, string max, bool negated) { }
		protected virtual void DoRangeFilterUDF(string fieldKey, string min, string max, bool negated) { }

		/// <summary>The prefix of a field that names a user-defined field by its key (UDF:key), as the parser reads OP(UDF, "key", ...).</summary>
		public const string UdfFieldPrefix = "UDF:";

		/// <summary>Walks the search string given to InitString, calling the Do* method of each term.</summary>
		public void SetFilters() { SetFiltersGeneric(); }

		/// <summary>Walks the search string given to InitString, calling the Do* method of each term.</summary>
		protected void SetFiltersGeneric()
		{
			Node n = Parse(searchText);
			if (n != null) Walk(n);
		}

		private void Walk(Node n)
		{
			switch (n.Op)
			{
				case "AND":
				case "OR":
					DoStartFilter(n.Op == "AND" ? 1 : 0);
					foreach (Node c in n.Children) Walk(c);
					DoEndFilter();
					return;
				case "KEY":
					DoKeyFilter(n.Args.Count > 0 ? n.Args[0] : "");
					return;
				case "LIST":
				case "FLIST":
					foreach (string k in n.Args) DoKeyFilter(k);
					return;
			}
			if (n.Args.Count < 2) throw new MxException("Invalid search term: " + n.Op);
			bool neg = n.Op.StartsWith("N");
			string friendly = n.Args[0];
			bool udf = friendly.StartsWith(UdfFieldPrefix, StringComparison.OrdinalIgnoreCase);
			string udfKey = udf ? friendly.Substring(UdfFieldPrefix.Length) : null;
			MxFieldInfo info = null;
			string field = udf ? udfKey : VerifyField(friendly, 0, ref info);
			switch (neg ? n.Op.Substring(1) : n.Op)
			{
				case "EQ":
					if (udf) DoEqualFilterUDF(udfKey, n.Args[1], neg); else DoEqualFilter(friendly, field, n.Args[1], neg);
					return;
				case "LIKE":
					if (udf) DoLikeFilterUDF(udfKey, n.Args[1], neg); else DoLikeFilter(friendly, field, n.Args[1], neg);
					return;
				case "RANGE":
					string max = n.Args.Count > 2 ? n.Args[2] : "";
					if (udf) DoRangeFilterUDF(udfKey, n.Args[1], max, neg); else DoRangeFilter(friendly, field, n.Args[1], max, neg);
					return;
			}
			throw new MxException("Unknown search term: " + n.Op);
		}
	}
}
