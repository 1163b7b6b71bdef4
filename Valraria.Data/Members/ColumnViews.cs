using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Reflection;
using System.Text.RegularExpressions;

namespace Valraria.Data
{
	public partial class Column
	{
		/// <summary>The fields of a kind of record that a column's text can merge: "{C.&lt;field&gt;}", shown by their labels.</summary>
		private static OptionList MergeFields(Type type, string addressBookKey)
		{
			MxObject record = (MxObject)Activator.CreateInstance(type);
			if (!string.IsNullOrEmpty(addressBookKey)) record.SetFieldLabels(addressBookKey);
			OptionList list = new OptionList();
			foreach (FieldInfo f in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				MxField field = f.GetValue(record) as MxField;
				// The alternate sort value is the field's kind, which the merge-field lists draw as its icon (1 text, 2 number, 3 date, 4 table, 5 yes/no).
				string kind = field is MxInteger || field is MxDouble ? "2" : field is MxDateTime ? "3" : field is MxTable ? "4" : field is MxBoolean ? "5" : "1";
				if (field != null) list.Add(new Option(0, field.FieldLabel.Length > 0 ? field.FieldLabel : MxObject.Words(f.Name), "C." + f.Name, kind));
			}
			return list;
		}

		public static OptionList GetAbEntryMergeFieldList(string addressBookKey) { return MergeFields(typeof(Contact), addressBookKey); }
		public static OptionList GetCSCaseMergeFieldList(string addressBookKey) { return MergeFields(typeof(CSCase), addressBookKey); }
		public static OptionList GetOpportunityMergeFieldList(string addressBookKey) { return MergeFields(typeof(Opportunity), addressBookKey); }
		public static OptionList GetCampaignMergeFieldList(string addressBookKey) { return MergeFields(typeof(Campaign), addressBookKey); }
		public static OptionList GetTaskMergeFieldList(string addressBookKey) { return MergeFields(typeof(Task), addressBookKey); }
	}

	// The views of the lists: a table with the record's key (KEY), its kind (TYPE, "_Lead" added for
	// a lead entry), and for each column of the setup its text (DATAnnnn) and sort text (SORTnnnn),
	// the column's template with "{C.<field>}" and "{<user-defined field key>}" filled in.
	public partial class ColumnSetupAccess
	{
		private static readonly Regex Merge = new Regex("\\{([^{}]+)\\}");

		private string Fill(string template, string key, Dictionary<string, string> values, Hashtable usersAndGroups)
		{
			return Fill(template, null, key, values, usersAndGroups);
		}

		private string Fill(string template, MxObject record, string key, Dictionary<string, string> values, Hashtable usersAndGroups)
		{
			return Merge.Replace(template ?? "", delegate (Match m)
			{
				string name = m.Groups[1].Value, v;
				if (name.StartsWith("C.", StringComparison.Ordinal) || name.StartsWith("H.", StringComparison.Ordinal)) values.TryGetValue(name.Substring(2), out v);
				else { UdfValue u = Udfs.FindValue(Store, key, name); v = u == null ? "" : u.Value.Value.Replace("\n", ", "); }
				v = v ?? "";
				if (usersAndGroups != null && usersAndGroups.ContainsKey(v)) v = Convert.ToString(usersAndGroups[v]);
				if (OnColFieldMerging != null && record is MxAbObject) OnColFieldMerging((MxAbObject)record, m.Value, ref v);
				return v;
			});
		}

		private DataTable View(string columnSetupKey, IEnumerable records, Hashtable usersAndGroups)
		{
			// the columns the grids read: those with no field (text) left out
			ColumnList columns = ReadColumnList(columnSetupKey, true);
			DataTable table = new DataTable();
			table.Locale = CultureOf();
			table.Columns.Add("KEY");
			table.Columns.Add("TYPE");
			for (int i = 1; i <= columns.Count; i++)
			{
				table.Columns.Add("DATA" + i.ToString("D4", CultureInfo.InvariantCulture));
				table.Columns.Add("SORT" + i.ToString("D4", CultureInfo.InvariantCulture));
			}
			foreach (MxObject record in records)
			{
				Dictionary<string, string> values = AbStore.Values(record);
				// a case's lists (status, type ...) show their values' names
				if (record is CSCase) ((CSCase)record).NameListValues(values);
				// a date shows as the user's culture writes it; its sort text stays the stored one, which sorts by time
				Dictionary<string, string> shown = new Dictionary<string, string>(values, StringComparer.OrdinalIgnoreCase);
				foreach (FieldInfo f in record.GetType().GetFields())
				{
					MxDateTime date = f.GetValue(record) as MxDateTime;
					if (date != null && values.ContainsKey(f.Name)) shown[f.Name] = date.ToFriendlyString(table.Locale.Name);
				}
				DataRow row = table.NewRow();
				row[0] = record.Key;
				AbEntry entry = record as AbEntry;
				row[1] = record.GetType().Name + (entry != null && entry.LeadStatus.Value == 1 ? "_Lead" : "");
				for (int i = 0; i < columns.Count; i++)
				{
					row[2 + 2 * i] = Fill(columns[i].Text.Value, record, record.Key, shown, usersAndGroups);
					row[3 + 2 * i] = columns[i].SortText.IsEmpty ? Fill(columns[i].Text.Value, record, record.Key, values, usersAndGroups) : Fill(columns[i].SortText.Value, record.Key, values, usersAndGroups);
				}
				table.Rows.Add(row);
			}
			return table;
		}

		public DataTable ReadAbEntryView(string columnSetupKey, string search, int max, string cultureName) { return ReadAbEntryView(columnSetupKey, search, max, cultureName, null); }

		/// <summary>The entries that match the search (at most max) in the columns of the setup; user keys shown by the names the table gives.</summary>
		public DataTable ReadAbEntryView(string columnSetupKey, string search, int max, string cultureName, Hashtable usersAndGroups)
		{
			SetObjectCulture(cultureName);
			return View(columnSetupKey, new AbEntryAccess(LoginString).ReadList(search, max), usersAndGroups);
		}

		public DataTable ReadCSCaseView(string columnSetupKey, string search, int max, string cultureName) { return ReadCSCaseView(columnSetupKey, search, max, cultureName, GetUsersAndGroupsHash()); }

		public DataTable ReadCSCaseView(string columnSetupKey, string search, int max, string cultureName, Hashtable usersAndGroups)
		{
			SetObjectCulture(cultureName);
			return View(columnSetupKey, new CSCaseAccess(LoginString).WithDates(ReadRecords<CSCase, CSCaseList>(search, max, c => c.ParentKey)), usersAndGroups);
		}

		public DataTable ReadOpportunityView(string columnSetupKey, string search, int max, string cultureName) { return ReadOpportunityView(columnSetupKey, search, max, cultureName, null); }

		public DataTable ReadOpportunityView(string columnSetupKey, string search, int max, string cultureName, Hashtable usersAndGroups)
		{
			SetObjectCulture(cultureName);
			return View(columnSetupKey, Opportunity.WithStatusNames(ReadRecords<Opportunity, OpportunityList>(search, max, o => o.ParentKey)), usersAndGroups);
		}

		public DataTable ReadCampaignView(string columnSetupKey, string search, int max, string cultureName) { return ReadCampaignView(columnSetupKey, search, max, cultureName, null); }

		public DataTable ReadCampaignView(string columnSetupKey, string search, int max, string cultureName, Hashtable usersAndGroups)
		{
			SetObjectCulture(cultureName);
			return View(columnSetupKey, ReadCampaigns(search, max), usersAndGroups);
		}
	}
}
