using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Text.RegularExpressions;

namespace Valraria.Data
{
	/// <summary>A key was given for a record of another type than the one the access reads.</summary>
	[Serializable] public class MxKeyTypeException : MxException { public MxKeyTypeException(string m) : base(m) { } }

	public partial class MxAbObject
	{
		/// <summary>The user-defined fields read with the record by ReadListFull (each field's Tag holds its type id).</summary>
		public MxFieldList FieldList = new MxFieldList();
	}

	public partial class Option
	{
		public Option(int optionListId, string displayValue, string fieldValue, string alternateSortValue) : this(optionListId, displayValue, fieldValue)
		{
			AlternateSortValue = alternateSortValue;
		}
	}

	public partial class User
	{
		/// <summary>Gives the object the key of the type and id ("User-&lt;USERID&gt;" for a user).</summary>
		public void ComposeKey(string objectType, string id)
		{
			Key = objectType == "User" ? GetUserKeyFromId(id) : objectType + "-" + id;
		}
	}

	public partial class CSCase
	{
		public CSCase() { SetOptionLists(); }

		/// <summary>A new case of the parent entry with the values of the user's default case.</summary>
		public CSCase(string parentKey, DefaultCSCaseEntry defaults)
		{
			foreach (FieldInfo f in typeof(CSCase).GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				MxField from = f.GetValue(defaults) as MxField, to = f.GetValue(this) as MxField;
				if (from != null && to != null && !from.IsNull) to.Text = from.Text;
			}
			ParentKey = parentKey;
			SetOptionLists();
		}
	}

	public partial class AddressBookMaster
	{
		/// <summary>Logs the user into the address book with the key.</summary>
		public string Login(string addressBookKey, string userId, string password)
		{
			return new AddressBookMaster(addressBookKey).Login(userId, password);
		}
	}

	public partial class MxAccess
	{
		/// <summary>Puts into each record's FieldList its values of the user-defined fields with the type ids.</summary>
		protected TList WithUdfFields<TList>(TList records, ArrayList typeIds) where TList : CollectionBase
		{
			if (typeIds == null || typeIds.Count == 0) return records;
			foreach (MxAbObject record in records)
				foreach (UdfDefinition d in Udfs.Read(Store, record.Key, null, ObjectCulture))
				{
					if (!typeIds.Contains(d.TypeId)) continue;
					MxField field = d.NewEmptyField(false);
					field.Tag = d.TypeId;
					UdfValue v = Udfs.FindValue(Store, record.Key, d.Key);
					if (v != null) field.Text = v.Value.Value;
					record.FieldList.Add(field);
				}
			return records;
		}
	}

	public partial class AbEntryAccess
	{
		/// <summary>The entry's values as searches see them, with its kind (Company, Individual, Contact) and, for an individual or a contact, "Person" as its AbEntryType.</summary>
		private static Dictionary<string, string> SearchValues(AbEntry entry)
		{
			Dictionary<string, string> values = AbStore.Values(entry);
			values["EntryType"] = entry.GetType().Name;
			if (!(entry is Company)) values["EntryKind"] = "Person";
			return values;
		}
	}

	public partial class OpportunityAccess
	{
		public OpportunityList ReadListFull(string search, ArrayList udfList, int max) { return WithUdfFields(ReadObjects<Opportunity, OpportunityList>(search, max), udfList); }
	}

	public partial class CSCaseAccess
	{
		public CSCaseList ReadListFull(string search, ArrayList udfList, int max) { return WithUdfFields(ReadObjects<CSCase, CSCaseList>(search, max), udfList); }

		/// <summary>The user's default case (the values new cases start with); an empty one when the user has none.</summary>
		public DefaultCSCaseEntry ReadDefaultCSCaseEntry(string userKey)
		{
			string key = "DefaultCSCaseEntry-" + userKey;
			DefaultCSCaseEntry d = Store.Read<DefaultCSCaseEntry>(key);
			if (d != null) return d;
			d = new DefaultCSCaseEntry();
			d.Key = key;
			// its lists and amounts read as none chosen (0), as the case dialog that edits it reads them
			d.NoneChosen();
			return d;
		}
	}

	public partial class CampaignAccess
	{
		/// <summary>The automated campaign's activity with the key, of the kind (e-mail, fax, print) it was stored as; null when there is none.</summary>
		public AutoCampaignActivity ReadAutomatedCampaignActivity(string key)
		{
			return (AutoCampaignActivity)Store.Read<AutoCampaignEmailActivity>(key) ?? (AutoCampaignActivity)Store.Read<AutoCampaignFaxActivity>(key)
				?? (AutoCampaignActivity)Store.Read<AutoCampaignPrintActivity>(key) ?? Store.Read<AutoCampaignActivity>(key);
		}
	}

	public partial class UserAccess
	{
		public User ReadLoggedInUserLight() { return ReadLoggedInUser(); }
	}

	/// <summary>An item of a table field that another table field's item depends on (a product of a category).</summary>
	public class UdfItemDependency : MxAbObject
	{
		public MxString MasterItemKey = new MxString();
		public MxString DependentItemKey = new MxString();
	}

	public partial class UdfAccess
	{
		/// <summary>For each item (by code id) of the master table field, the items of the dependent field that depend on it.</summary>
		public Hashtable GetDependencies(string masterUdfKey, string dependentUdfKey)
		{
			Hashtable result = new Hashtable();
			UdfSetupTable dependent = null, master = null;
			foreach (UdfSetup s in Udfs.Setups(Store))
			{
				if (s.Key == dependentUdfKey) dependent = s as UdfSetupTable;
				if (s.Key == masterUdfKey) master = s as UdfSetupTable;
			}
			if (dependent == null || master == null) return result;
			OptionAccess codes = new OptionAccess(LoginString);
			List<UdfItemDependency> links = Store.ReadAll<UdfItemDependency>();
			foreach (UdfSetupTableItem m in TableItems(master.Key))
			{
				OptionList items = new OptionList();
				foreach (UdfSetupTableItem d in TableItems(dependent.Key))
					foreach (UdfItemDependency link in links)
						if (link.MasterItemKey.Value == m.Key && link.DependentItemKey.Value == d.Key)
						{
							items.Add(new Option(0, d.Name.Value, codes.UdfSetupTableItemKeyToInt(d.Key).ToString()) { Key = d.Key });
							break;
						}
				if (items.Count > 0) result[codes.UdfSetupTableItemKeyToInt(m.Key)] = items;
			}
			return result;
		}
	}

	public partial class ColumnSetupAccess
	{
		public User GetLoggedInUser(string loginString) { return Store.Read<User>(UserKey); }

		/// <summary>The currencies' short names by key.</summary>
		public Hashtable GetCurrencyInfoHash()
		{
			Hashtable hash = new Hashtable();
			foreach (Currency c in Store.ReadAll<Currency>()) hash[c.Key] = c.ShortName.Value;
			return hash;
		}

		/// <summary>The territories' names by key.</summary>
		public Hashtable GetTerritoryHash()
		{
			Hashtable hash = new Hashtable();
			foreach (Territory t in Store.ReadAll<Territory>()) hash[t.Key] = t.Name.Value;
			return hash;
		}

		public DataSet GetAbEntryPartnerDataSet(AbEntryList entries) { return PartnerDataSet(entries); }
		public DataSet GetOppEntryPartnerAndCompetitorDataSet(OpportunityList opportunities) { return PartnerDataSet(opportunities); }
		public DataSet GetCsEntryPartnerDataSet(CSCaseList cases) { return PartnerDataSet(cases); }

		/// <summary>The partners of the records: table "Partners" with the record's key, the partner's key and name and how it relates.</summary>
		private DataSet PartnerDataSet(IEnumerable records)
		{
			DataSet ds = new DataSet();
			DataTable table = ds.Tables.Add("Partners");
			table.Columns.Add("ParentKey");
			table.Columns.Add("Key");
			table.Columns.Add("FullName");
			table.Columns.Add("Relationship");
			Hashtable keys = new Hashtable();
			foreach (MxObject r in records) keys[r.Key] = true;
			foreach (PartnerLink p in Store.ReadAll<PartnerLink>())
			{
				if (!keys.ContainsKey(p.ParentKey.Value)) continue;
				AbEntry partner = AbEntryAccess.Find(Store, p.PartnerKey.Value);
				table.Rows.Add(p.ParentKey.Value, p.PartnerKey.Value, partner == null ? "" : partner.FullName.Value, p.Description.Value);
			}
			return ds;
		}
	}

	public partial class Column
	{
		private static readonly Regex MergeField = new Regex("\\{([^{}]+)\\}");

		public void MergeData(MxAbObject record, object a, object b, object c, Hashtable usersAndGroups, Hashtable currencies, Hashtable territories, ref string text, ref string textNotEncoded, string cultureName)
		{
			MergeData(record, a, b, c, usersAndGroups, currencies, territories, ref text, ref textNotEncoded, cultureName, null);
		}

		/// <summary>
		/// The column's text with its merge fields filled from the record: "{X.&lt;field&gt;}" its field, "{U.&lt;type id&gt;}" a
		/// user-defined field read with it, "{&lt;table&gt;.&lt;column&gt;}" the record's rows of a table of the data set
		/// joined by ", "; user, group, currency and territory keys shown by name; a field the record lacks gives "".
		/// </summary>
		public void MergeData(MxAbObject record, object a, object b, object c, Hashtable usersAndGroups, Hashtable currencies, Hashtable territories, ref string text, ref string textNotEncoded, string cultureName, DataSet ds)
		{
			if (record == null) { text = textNotEncoded = ""; return; }
			Dictionary<string, string> values = AbStore.Values(record);
			text = textNotEncoded = MergeField.Replace(Text.Value ?? "", delegate (Match m)
			{
				string name = m.Groups[1].Value, v = null;
				int dot = name.IndexOf('.');
				if (dot < 0) return "";
				string prefix = name.Substring(0, dot), field = name.Substring(dot + 1);
				if (prefix == "U")
				{
					foreach (MxField f in record.FieldList) if (f.Tag != null && f.Tag.ToString() == field) { v = f.Text; break; }
				}
				else if (ds != null && ds.Tables.Contains(prefix) && ds.Tables[prefix].Columns.Contains(field))
				{
					List<string> parts = new List<string>();
					foreach (DataRow row in ds.Tables[prefix].Rows)
						if (!ds.Tables[prefix].Columns.Contains("ParentKey") || Convert.ToString(row["ParentKey"]) == record.Key) parts.Add(Convert.ToString(row[field]));
					v = string.Join(", ", parts.ToArray());
				}
				else if (field == "Key") v = record.Key;
				else values.TryGetValue(field, out v);
				v = v ?? "";
				foreach (Hashtable names in new Hashtable[] { usersAndGroups, currencies, territories })
					if (names != null && names.ContainsKey(v)) { v = Convert.ToString(names[v]); break; }
				return v;
			});
		}
	}
}
