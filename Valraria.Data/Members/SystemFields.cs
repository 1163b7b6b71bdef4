using System;
using System.Globalization;

namespace Valraria.Data
{
	/// <summary>
	/// The predefined (system) user-defined fields that every address book has, each under its fixed
	/// type id: the e-mail addresses and web site of entries, their lead status, category, do-not-solicit and
	/// maximum exchange distribution, and the products, categories and confidence rating of cases and
	/// opportunities. A predefined field's key carries its type id ("UdfSetupTable-SYS60028").
	/// </summary>
	internal static class SystemFields
	{
		private const string Prefix = "SYS";

		private sealed class Field
		{
			public int TypeId; public Type SetupType; public string Name; public string Records; public bool Single; public string[] Items;
			public Field(int typeId, Type setupType, string name, string records, bool single, params string[] items)
			{
				TypeId = typeId; SetupType = setupType; Name = name; Records = records; Single = single; Items = items;
			}
		}

		// Records: E = address-book entries, C = cases, O = opportunities, A = campaigns, P = appointments, K = knowledge-base
		// articles, L = none (a list only),
		// empty = the results and subjects of phone calls (read as an entry's field list, on no kind of entry).
		private static readonly Field[] All = new Field[]
		{
			new Field(58850, typeof(UdfSetupAlphanumeric), "E-mail Address 1", "E", false),
			new Field(58851, typeof(UdfSetupAlphanumeric), "Web Site", "E", false),
			new Field(58852, typeof(UdfSetupAlphanumeric), "E-mail Address 2", "E", false),
			new Field(58853, typeof(UdfSetupAlphanumeric), "E-mail Address 3", "E", false),
			new Field(59900, typeof(UdfSetupTable), "Max Exchange Distribution", "E", false),
			new Field(57998, typeof(UdfSetupTable), "Lead Status", "E", true, "New", "Contacted", "Qualified", "Unqualified"),
			new Field(60030, typeof(UdfSetupTable), "Category", "E", false),
			new Field(60031, typeof(UdfSetupTable), "Do Not Solicit By", "E", false, "Phone", "Fax", "E-mail", "Mail"),
			new Field(60002, typeof(UdfSetupTable), "Phone Call Result", "", true),
			new Field(60003, typeof(UdfSetupTable), "Phone Call Subject", "", true),
			new Field(60035, typeof(UdfSetupAlphanumeric), "External Site Login ID", "E", false),
			new Field(60025, typeof(UdfSetupTable), "Categories", "COAPK", false),
			new Field(60028, typeof(UdfSetupTable), "Products", "COAPK", false),
			new Field(60045, typeof(UdfSetupTable), "Confidence Rating", "O", true, "Low", "Medium", "High"),
			// lists that the Administrator's preferences keep, which are no field of a record (L)
			new Field(60101, typeof(UdfSetupTable), "Address Book Document Category", "L", true),
			new Field(60102, typeof(UdfSetupTable), "Address Book Note Category", "L", true),
			new Field(60103, typeof(UdfSetupTable), "Campaign Document Category", "L", true),
			new Field(60104, typeof(UdfSetupTable), "Campaign Note Category", "L", true),
			new Field(60105, typeof(UdfSetupTable), "Company Library Document Category", "L", true),
			new Field(60106, typeof(UdfSetupTable), "Case Document Category", "L", true),
			new Field(60107, typeof(UdfSetupTable), "Case Note Category", "L", true),
			new Field(60108, typeof(UdfSetupTable), "Opportunity Document Category", "L", true),
			new Field(60109, typeof(UdfSetupTable), "Opportunity Note Category", "L", true),
			new Field(60110, typeof(UdfSetupTable), "Billing Type", "L", true, "No charge", "Hourly", "Fixed fee"),
			new Field(60111, typeof(UdfSetupTable), "Subject", "L", true),
			new Field(60112, typeof(UdfSetupTable), "Origin", "L", true),
			new Field(60113, typeof(UdfSetupTable), "Queue", "L", true),
			new Field(60114, typeof(UdfSetupTable), "Reason", "L", true),
			new Field(60115, typeof(UdfSetupTable), "Status", "L", true),
			new Field(60116, typeof(UdfSetupTable), "Type", "L", true),
		};

		private static string KeyOf(Field f) { return MxKey.Make(f.SetupType, Prefix + f.TypeId.ToString(CultureInfo.InvariantCulture)); }

		/// <summary>The type id that a predefined field's key carries; 0 for any other key.</summary>
		internal static int TypeIdOf(string key)
		{
			int dash = (key ?? "").IndexOf('-'), id;
			if (dash < 0 || string.CompareOrdinal(key, dash + 1, Prefix, 0, Prefix.Length) != 0) return 0;
			return int.TryParse(key.Substring(dash + 1 + Prefix.Length), NumberStyles.None, CultureInfo.InvariantCulture, out id) ? id : 0;
		}

		/// <summary>The key of the predefined field with the type id; null when no predefined field has it.</summary>
		internal static string KeyOf(long typeId)
		{
			foreach (Field f in All) if (f.TypeId == typeId) return KeyOf(f);
			return null;
		}

		/// <summary>The lists of document categories by the kinds of record the pages number (1 address book, 2 cases, 3 opportunities, 4 campaigns); each kind's list of note categories follows it.</summary>
		internal static readonly int[] DocumentCategoryLists = { 60101, 60101, 60106, 60108, 60103 };

		/// <summary>The list of document (or note) categories of the kind of record that the key names.</summary>
		internal static int CategoryListOf(string key, bool notes)
		{
			MxKey of = new MxKey(key);
			return CategoryList(of.IsOfKind("CSCase") ? 2 : of.IsOfKind("Opportunity") ? 3 : of.IsOfKind("Campaign") ? 4 : 1, notes);
		}

		/// <summary>The list of document (or note) categories of the kind of record by its number.</summary>
		internal static int CategoryList(int kind, bool notes) { return DocumentCategoryLists[kind] + (notes ? 1 : 0); }

		/// <summary>Whether the key is a predefined list that is no field of a record.</summary>
		internal static bool IsListOnly(string key)
		{
			int id = TypeIdOf(key);
			foreach (Field f in All) if (f.TypeId == id) return f.Records == "L";
			return false;
		}

		/// <summary>Whether the key is a predefined field of that kind of records (of appointments 'P' or articles 'K': their products and categories).</summary>
		internal static bool IsFor(string key, char records)
		{
			int id = TypeIdOf(key);
			foreach (Field f in All) if (f.TypeId == id) return f.Records.IndexOf(records) >= 0;
			return false;
		}

		/// <summary>Gives the address book each predefined field (with its items) that it lacks.</summary>
		internal static void Ensure(AbStore store)
		{
			string now = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
			foreach (Field f in All)
			{
				string key = KeyOf(f);
				if (store.TypeOfKey(key) != null) continue;
				UdfSetup s = (UdfSetup)Activator.CreateInstance(f.SetupType);
				s.Key = key;
				s.Name.Value = f.Name;
				s.CreationDate.Text = now;
				s.ForAbEntry = f.Records.IndexOf('E') >= 0;
				s.ToCompany = s.ToIndividual = s.ToContact = s.ForAbEntry;
				s.ForCSCase = f.Records.IndexOf('C') >= 0;
				s.ForOpportunity = f.Records.IndexOf('O') >= 0;
				s.ForCampaign = f.Records.IndexOf('A') >= 0;
				s.Deletable = false;
				if (s is UdfSetupTable) ((UdfSetupTable)s).SingleSelection.Value = f.Single;
				store.Save(s);
				for (int n = 0; n < f.Items.Length; n++)
				{
					UdfSetupTableItem item = new UdfSetupTableItem();
					item.SetupKey.Value = key;
					item.Name.Value = f.Items[n];
					item.AlternateSortValue.Value = n.ToString("D4", CultureInfo.InvariantCulture);
					item.CreationDate.Text = now;
					item.IsSystemField.Value = true;
					store.Save(item);
				}
			}
			CSCase.EnsureStatuses(store);
			Opportunity.EnsureStages(store);
			Note.EnsureTypes(store);
			CompanyLibAccess.EnsureTopFolder(store);
		}
	}

	public partial class UdfAccess
	{
		/// <summary>The key of the field with the type id (a predefined field's, else the field stored under that number); null when none.</summary>
		internal static string UdfKeyOf(AbStore store, long typeId)
		{
			string key = SystemFields.KeyOf(typeId);
			if (key != null) return key;
			key = store.Scalar("SELECT Key FROM MxObjects WHERE rowid = @p0", typeId) as string;
			return SystemFields.TypeIdOf(key) > 0 ? null : key;
		}
	}
}
