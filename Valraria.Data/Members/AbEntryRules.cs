using System;
using System.Globalization;
using System.Reflection;

namespace Valraria.Data
{
	public partial class AbEntry
	{
		/// <summary>A default entry's key made the key of an entry of no particular kind ("AbEntry-..."); other keys stay.</summary>
		public static string GeneralizeKeyIfDefaultEntry(string key)
		{
			string type = new MxKey(key).ObjectType;
			return type == typeof(DefaultEntry).Name ? typeof(AbEntry).Name + key.Substring(type.Length) : key;
		}
	}

	/// <summary>The basic fields of an address-book entry or an opportunity.</summary>
	public partial class MxAbObject
	{
		/// <summary>Makes the basic field that the definition stands for (by its field name) mandatory or not, as the definition is.</summary>
		public void SetBasicFieldMandatoryProperty(UdfDefinition definition)
		{
			if (definition == null || string.IsNullOrEmpty(definition.FieldName)) return;
			string name = definition.FieldName.Replace(" ", "");
			foreach (FieldInfo f in GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				MxField field = f.GetValue(this) as MxField;
				if (field != null && (string.Equals(f.Name, name, StringComparison.OrdinalIgnoreCase) || string.Equals(field.FieldLabel, definition.FieldName, StringComparison.OrdinalIgnoreCase)))
					field.Mandatory = definition.Mandatory;
			}
		}
	}

	public partial class ColumnSetup
	{
		/// <summary>The key of the column setup with the id: setups are stored under "ColumnSetup-&lt;id&gt;".</summary>
		public static string ConvertToKey(int columnSetupId) { return "ColumnSetup-" + columnSetupId.ToString(CultureInfo.InvariantCulture); }
	}

	public partial class ColoringRule
	{
		/// <summary>The number of a coloring rule from its key ("ColoringRule-&lt;n&gt;"); 0 when the key holds none.</summary>
		public static int ConvertToRecordId(string coloringRuleKey) { return ColumnSetup.ConvertToId(coloringRuleKey); }
	}

	public partial class MxAccess
	{
		/// <summary>The next free number of the objects of type T stored under "&lt;Type&gt;-&lt;n&gt;".</summary>
		internal int NextNumber<T>() where T : MxObject, new()
		{
			int max = 0;
			foreach (T obj in Store.ReadAll<T>()) max = Math.Max(max, ColumnSetup.ConvertToId(obj.Key));
			return max + 1;
		}
	}

	public partial class AbEntryAccess
	{
		/// <summary>
		/// The entries that a new entry would repeat: those of its kind with its name, or with one of
		/// its e-mail addresses; partial matching tells (as "True") that only an e-mail address matched.
		/// </summary>
		public AbEntryList ReadDuplicateAbEntryList(AbEntry entry, string emailAddress2, string emailAddress3, ref string isPartialMatching)
		{
			string name = NameOf(entry).Trim();
			AbEntryList list = new AbEntryList();
			bool byName = false;
			foreach (AbEntry e in AllEntries(Store))
			{
				if (e.Key == entry.Key || e.GetType() != entry.GetType()) continue;
				bool sameName = name.Length > 0 && string.Equals(e.FullName.Value.Trim(), name, StringComparison.OrdinalIgnoreCase);
				string mail = e.EmailAddress1.Value.Trim();
				bool sameMail = mail.Length > 0 && (string.Equals(mail, entry.EmailAddress1.Value.Trim(), StringComparison.OrdinalIgnoreCase)
					|| string.Equals(mail, (emailAddress2 ?? "").Trim(), StringComparison.OrdinalIgnoreCase)
					|| string.Equals(mail, (emailAddress3 ?? "").Trim(), StringComparison.OrdinalIgnoreCase));
				if (sameName || sameMail) list.Add(e);
				byName |= sameName;
			}
			isPartialMatching = (list.Count > 0 && !byName).ToString();
			return list;
		}

		/// <summary>The key-field list the user last chose for entries of the entry's kind.</summary>
		public string ReadKeyFieldSettings(AbEntry entry) { return SettingString(UserKey, "KeyFieldSettings." + entry.GetType().Name); }

		public void SaveKeyFieldSettings(AbEntry entry, string keyFieldListKey) { SaveSettingString(UserKey, "KeyFieldSettings." + entry.GetType().Name, keyFieldListKey); }
	}
}
