using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace Valraria.Data
{
	/// <summary>
	/// Builds the search strings that the Read*List methods take, and tests an object's values against
	/// one. A search string is a term such as (EQ =field =value), (AND term term ...), each value escaped after its '='.
	/// </summary>
	public partial class MxSearchString
	{
		private static string Term(string op, params string[] args)
		{
			StringBuilder sb = new StringBuilder("(").Append(op);
			foreach (string a in args) sb.Append(" =").Append(Uri.EscapeDataString(a ?? ""));
			return sb.Append(')').ToString();
		}

		private static string Group(string op, string[] terms)
		{
			StringBuilder sb = new StringBuilder("(").Append(op);
			foreach (string t in terms) if (!string.IsNullOrEmpty(t)) sb.Append(' ').Append(t);
			return sb.Append(')').ToString();
		}

		public static string MakeEQ(string field, string value) { return Term("EQ", field, value); }
		public static string MakeNEQ(string field, string value) { return Term("NEQ", field, value); }
		/// <summary>'%' matches any run of characters, '_' any one character; case does not count.</summary>
		public static string MakeLIKE(string field, string pattern) { return Term("LIKE", field, pattern); }
		public static string MakeNLIKE(string field, string pattern) { return Term("NLIKE", field, pattern); }
		public static string MakeRANGE(string field, string low, string high) { return Term("RANGE", field, low, high); }
		public static string MakeNRANGE(string field, string low, string high) { return Term("NRANGE", field, low, high); }
		public static string MakeKEY(string key) { return Term("KEY", key); }
		public static string MakeFLIST(string favoriteListKey) { return Term("FLIST", favoriteListKey); }
		public static string MakeAND(params string[] terms) { return Group("AND", terms); }
		public static string MakeOR(params string[] terms) { return Group("OR", terms); }

		public static string MakeLIST(IEnumerable keys)
		{
			List<string> list = new List<string>();
			foreach (object k in keys) list.Add(Convert.ToString(k));
			return Term("LIST", list.ToArray());
		}

		/// <summary>A parsed search term.</summary>
		public class Node
		{
			public string Op;
			public List<string> Args = new List<string>();
			public List<Node> Children = new List<Node>();
		}

		public static Node Parse(string search)
		{
			if (search == null || search.Trim().Length == 0) return null;
			int pos = 0;
			return ParseNode(search, ref pos);
		}

		private static Node ParseNode(string s, ref int pos)
		{
			SkipSpace(s, ref pos);
			if (pos < s.Length && s[pos] != '(') return ParseCall(s, ref pos);
			if (pos >= s.Length || s[pos] != '(') throw new MxException("Invalid search string: " + s);
			pos++;
			Node n = new Node();
			n.Op = ReadWord(s, ref pos).ToUpperInvariant();
			while (true)
			{
				SkipSpace(s, ref pos);
				if (pos >= s.Length) throw new MxException("Invalid search string: " + s);
				if (s[pos] == ')') { pos++; return n; }
				if (s[pos] == '(') n.Children.Add(ParseNode(s, ref pos));
				else n.Args.Add(Uri.UnescapeDataString(ReadWord(s, ref pos).TrimStart('=')));
			}
		}

		private static void SkipSpace(string s, ref int pos) { while (pos < s.Length && s[pos] == ' ') pos++; }

		private static string ReadWord(string s, ref int pos)
		{
			int start = pos;
			while (pos < s.Length && s[pos] != ' ' && s[pos] != ')' && s[pos] != '(') pos++;
			return s.Substring(start, pos - start);
		}

		/// <summary>
		/// Whether the values match the search; favoriteMembers answers whether a key is in a favorite list.
		/// </summary>
		public static bool Matches(string search, string key, IDictionary<string, string> values, Func<string, string, bool> favoriteMembers)
		{
			Node n = Parse(search);
			return n == null || Matches(n, key, values, favoriteMembers);
		}

		/// <summary>Names that stand for several of an entry's values: its phone numbers, its e-mail address and its kinds (AbEntryAccess.SearchValues).</summary>
		private static readonly Dictionary<string, string[]> FieldGroups = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase)
		{
			{ "Phones", new[] { "Phone1", "Phone2", "Phone3", "Phone4" } }, { "EmailAddresses", new[] { "EmailAddress1" } }, { "AbEntryType", new[] { "EntryType", "EntryKind" } }
		};

		private static bool Matches(Node n, string key, IDictionary<string, string> values, Func<string, string, bool> inList)
		{
			string[] group;
			// a term on such a name is met when one of its values meets it, a negated term when none does
			if (n.Args.Count > 1 && Regex.IsMatch(n.Op, "^N?(EQ|LIKE|RANGE)$") && FieldGroups.TryGetValue(n.Args[0], out group))
			{
				bool negated = n.Op[0] == 'N';
				Node one = new Node { Op = negated ? n.Op.Substring(1) : n.Op, Args = new List<string>(n.Args) };
				foreach (string field in group) { one.Args[0] = field; if (Matches(one, key, values, inList)) return !negated; }
				return negated;
			}
			string v = null;
			// an entry's address fields are searched by their own names (City, ZipCode, ...): they are its current address's
			// (the address's ParentKey, which names the entry, is none of them: a company has no parent)
			if (n.Args.Count > 0 && n.Op != "KEY" && n.Op != "LIST" && n.Op != "FLIST" && !values.TryGetValue(n.Args[0], out v) && n.Args[0] != "ParentKey")
				values.TryGetValue("CurrentAddress." + n.Args[0], out v);
			// a table field's value holds its items one a line: a term on it is met when one item meets it, a negated term when none does
			if (v != null && v.IndexOf('\n') >= 0 && n.Args[0].StartsWith(UdfFieldPrefix, StringComparison.OrdinalIgnoreCase) && Regex.IsMatch(n.Op, "^N?(EQ|LIKE|RANGE)$"))
			{
				Node one = new Node { Op = n.Op.TrimStart('N'), Args = n.Args };
				foreach (string item in v.Split('\n')) if (Matches(one, key, new Dictionary<string, string> { { n.Args[0], item } }, inList)) return n.Op[0] != 'N';
				return n.Op[0] == 'N';
			}
			switch (n.Op)
			{
				case "AND": foreach (Node c in n.Children) if (!Matches(c, key, values, inList)) return false; return true;
				case "OR": foreach (Node c in n.Children) if (Matches(c, key, values, inList)) return true; return n.Children.Count == 0;
				case "EQ": return EqualsValue(v, n.Args[1]);
				case "NEQ": return !EqualsValue(v, n.Args[1]);
				case "LIKE": return Like(v ?? "", n.Args[1]);
				case "NLIKE": return !Like(v ?? "", n.Args[1]);
				case "RANGE": return InRange(v, n.Args[1], n.Args[2]);
				case "NRANGE": return !InRange(v, n.Args[1], n.Args[2]);
				case "KEY": return string.Equals(key, n.Args[0], StringComparison.OrdinalIgnoreCase);
				case "LIST": foreach (string k in n.Args) if (string.Equals(key, k, StringComparison.OrdinalIgnoreCase)) return true; return false;
				case "FLIST": return inList != null && inList(n.Args[0], key);
				case "WNOTE": case "NWNOTE": case "WDOC": case "NWDOC": return (n.Op[0] == 'W') == (inList != null && inList(RelatedTerm(n), key));
			}
			throw new MxException("Unknown search term: " + n.Op);
		}

		/// <summary>Numbers and dates compare by value, other text without regard to case.</summary>
		public static int Compare(string a, string b)
		{
			double x, y;
			if (double.TryParse(a, NumberStyles.Float, CultureInfo.InvariantCulture, out x) && double.TryParse(b, NumberStyles.Float, CultureInfo.InvariantCulture, out y))
				return x.CompareTo(y);
			DateTime d1, d2;
			if (a.Length >= 8 && b.Length >= 8 && DateTime.TryParse(a, CultureInfo.InvariantCulture, DateTimeStyles.None, out d1) && DateTime.TryParse(b, CultureInfo.InvariantCulture, DateTimeStyles.None, out d2))
				return d1.CompareTo(d2);
			return string.Compare(a, b, StringComparison.OrdinalIgnoreCase);
		}

		private static bool InRange(string v, string low, string high)
		{
			if (v == null) return false;
			if (low.Length > 0 && Compare(v, low) < 0) return false;
			if (high.Length > 0)
			{
				// A bare date as the upper bound takes in the whole of that day.
				DateTime d;
				if (high.Length == 10 && DateTime.TryParseExact(high, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out d))
					return Compare(v, d.AddDays(1).ToString("yyyy-MM-dd")) < 0;
				return Compare(v, high) <= 0;
			}
			return true;
		}

		private static bool Like(string v, string pattern)
		{
			string re = "^" + Regex.Escape(pattern).Replace("%", ".*").Replace("_", ".") + "$";
			return Regex.IsMatch(v, re, RegexOptions.IgnoreCase | RegexOptions.Singleline);
		}
	}
}
