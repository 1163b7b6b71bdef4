using System;
using System.Collections.Generic;

namespace Valraria.Data
{
	/// <summary>
	/// Searches for records with (WNOTE, WDOC) or without (NWNOTE, NWDOC) notes or documents that meet the
	/// criteria given; an empty criterion takes any value. The access evaluates such a term as a list of
	/// records, the way it evaluates a favorite list.
	/// </summary>
	public partial class MxSearchString
	{
		/// <summary>Notes: their text (with mode ANY, any word of it), date range, types (IDs or names, comma-separated), creator, owner, category.</summary>
		public static string MakeWNOTE(string noteText, string startDate, string endDate, string types, string creator, string owner, string category, string mode)
		{
			return Term("WNOTE", noteText, startDate, endDate, types, creator, owner, category, mode);
		}

		public static string MakeNWNOTE(string noteText, string startDate, string endDate, string types, string creator, string owner, string category, string mode)
		{
			return Term("NWNOTE", noteText, startDate, endDate, types, creator, owner, category, mode);
		}

		/// <summary>Documents: their text, date range, description (a LIKE pattern), least size in bytes, creator, owner, category.</summary>
		public static string MakeWDOC(string docText, string startDate, string endDate, string docName, string minimumSize, string creator, string owner, string category)
		{
			return Term("WDOC", docText, startDate, endDate, docName, minimumSize, creator, owner, category);
		}

		public static string MakeNWDOC(string docText, string startDate, string endDate, string docName, string minimumSize, string creator, string owner, string category)
		{
			return Term("NWDOC", docText, startDate, endDate, docName, minimumSize, creator, owner, category);
		}

		private static string RelatedTerm(Node n) { return Term(n.Op.TrimStart('N'), n.Args.ToArray()); }

		private static string Value(IDictionary<string, string> values, string name)
		{
			string v;
			return values.TryGetValue(name, out v) ? v : "";
		}

		private static bool Is(IDictionary<string, string> values, string name, string wanted)
		{
			return wanted.Length == 0 || EqualsValue(Value(values, name), wanted);
		}

		/// <summary>Whether a note's or a document's values meet the criteria of a WNOTE or WDOC term.</summary>
		internal static bool RelatedMatches(Node n, IDictionary<string, string> values)
		{
			bool note = n.Op == "WNOTE";
			string[] a = new string[8];
			for (int i = 0; i < a.Length; i++) a[i] = i < n.Args.Count ? n.Args[i] : "";
			string text = note ? Value(values, "Text") : Value(values, "Description") + " " + Value(values, "LongDescription") + " " + Value(values, "NoteText") + " " + Value(values, "Content");
			if (a[0].Length > 0)
			{
				bool found = false;
				foreach (string w in note && string.Equals(a[7], "ANY", StringComparison.OrdinalIgnoreCase) ? a[0].Split(' ') : new string[] { a[0] })
					found |= w.Length > 0 && (note ? text.IndexOf(w, StringComparison.OrdinalIgnoreCase) >= 0 : Like(text, "%" + w + "%"));
				if (!found) return false;
			}
			if ((a[1].Length > 0 || a[2].Length > 0) && !InRange(Value(values, "DateTime"), a[1], a[2])) return false;
			if (note && a[3].Length > 0 && Array.IndexOf(a[3].Split(','), Value(values, "Type")) < 0 && Array.IndexOf(a[3].Split(','), Value(values, "TypeName")) < 0) return false;
			if (!note && a[3].Length > 0 && !Like(Value(values, "Description"), a[3])) return false;
			if (!note && a[4].Length > 0 && Compare(Value(values, "DocumentBytes").Length > 0 ? Value(values, "DocumentBytes") : "0", a[4]) < 0) return false;
			int c = note ? 4 : 5;
			return Is(values, "Creator", a[c]) && Is(values, "Owner", a[c + 1]) && Is(values, "Category", a[c + 2]);
		}
	}

	public partial class MxAccess
	{
		/// <summary>Whether the record has a note or document that meets the criteria of a WNOTE or WDOC term.</summary>
		private bool HasRelated(string term, string key)
		{
			MxSearchString.Node n = MxSearchString.Parse(term);
			if (n.Op == "WNOTE")
			{
				foreach (Note note in Store.ReadAll<Note>())
					if (note.ParentKey.Value == key && MxSearchString.RelatedMatches(n, AbStore.Values(note))) return true;
			}
			else
				foreach (Document doc in Store.ReadAll<Document>())
				{
					if (doc.ParentKey != key) continue;
					// the text in the document: its file's content
					Dictionary<string, string> values = AbStore.Values(doc);
					string fileName;
					byte[] content = new DocumentAccess(LoginString).Content(doc.Key, out fileName);
					values["Content"] = content == null ? "" : System.Text.Encoding.UTF8.GetString(content);
					if (MxSearchString.RelatedMatches(n, values)) return true;
				}
			return false;
		}
	}
}
