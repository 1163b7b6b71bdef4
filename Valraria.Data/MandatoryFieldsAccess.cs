/*
 * Stores and applies which fields of each kind of record must be filled. Each kind's setting is a
 * comma-separated list of name=number pairs, read through SettingString and written through
 * SaveSettingString. ReadList merges the stored pairs with the public MxField fields found by
 * reflection on the record's type. Update writes back only the entries that are not optional.
 * Apply marks the matching fields of one record as Mandatory. All three map each kind to its
 * record type through RecordType.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Valraria.Data
{
	/// <summary>The fields of one kind of record (its owner) and whether each must be filled.</summary>
	[Serializable]
	public class MandatoryFields
	{
		public MandatoryFieldsOwner Owner;
		public string OwnerName;
		public List<MandatoryFieldDef> Fields = new List<MandatoryFieldDef>();

		public MandatoryFieldDef this[int index] { get { return Fields[index]; } }
	}

	/// <summary>
	/// Which fields of companies, individuals, contacts, opportunities, cases and campaigns must be
	/// filled: an address-book setting per kind ("MandatoryFields.&lt;owner&gt;", field=value pairs).
	/// </summary>
	public partial class MandatoryFieldsAccess : MxAccess
	{
		public MandatoryFieldsAccess(string loginString) : base(loginString) { }

		/// <summary>
		/// Campaign, and any kind not listed, maps to Campaign.
		/// </summary>
		private static Type RecordType(MandatoryFieldsOwner owner)
		{
			switch (owner)
			{
				case MandatoryFieldsOwner.Company: return typeof(Company);
				case MandatoryFieldsOwner.Individual: return typeof(Individual);
				case MandatoryFieldsOwner.Contact: return typeof(Contact);
				case MandatoryFieldsOwner.Opportunity: return typeof(Opportunity);
				case MandatoryFieldsOwner.CS: return typeof(CSCase);
				case MandatoryFieldsOwner.CampaignAuto: return typeof(AutomatedCampaign);
				default: return typeof(Campaign);
			}
		}

		private Dictionary<string, MandatoryDefinition> Stored(MandatoryFieldsOwner owner)
		{
			Dictionary<string, MandatoryDefinition> values = new Dictionary<string, MandatoryDefinition>();
			// The key is "MandatoryFields." plus the enum name, for example
			// "MandatoryFields.Company". An unset or empty setting splits into one "" and adds
			// nothing.
			foreach (string pair in SettingString("", "MandatoryFields." + owner).Split(','))
			{
				int eq = pair.IndexOf('=');
				// "Phone=1,Email=2" gives Phone 1 and Email 2. Pairs without a name before '=' are
				// skipped, a later duplicate name overwrites an earlier one, and a value that is
				// not a number makes int.Parse throw.
				if (eq > 0) values[pair.Substring(0, eq)] = (MandatoryDefinition)int.Parse(pair.Substring(eq + 1));
			}
			return values;
		}

		/// <summary>The fields of each kind of record, each with its stored definition (optional when unset).</summary>
		public List<MandatoryFields> ReadList()
		{
			List<MandatoryFields> list = new List<MandatoryFields>();
			// One entry for each value of MandatoryFieldsOwner, in the enum's order.
			foreach (MandatoryFieldsOwner owner in Enum.GetValues(typeof(MandatoryFieldsOwner)))
			{
				MandatoryFields mf = new MandatoryFields();
				mf.Owner = owner;
				mf.OwnerName = MxObject.Words(RecordType(owner).Name);
				Dictionary<string, MandatoryDefinition> stored = Stored(owner);
				foreach (FieldInfo f in RecordType(owner).GetFields(BindingFlags.Public | BindingFlags.Instance))
				{
					if (!typeof(MxField).IsAssignableFrom(f.FieldType)) continue;
					MandatoryFieldDef d = new MandatoryFieldDef();
					// Index is the position among the record type's MxField fields, in the order
					// reflection returns them.
					d.Index = mf.Fields.Count;
					d.Name = f.Name;
					MandatoryDefinition v;
					// Stored names that match no field of the type do not appear in the list.
					d.Value = stored.TryGetValue(f.Name, out v) ? v : MandatoryDefinition.Optional;
					mf.Fields.Add(d);
				}
				list.Add(mf);
			}
			return list;
		}

		public void Update(MandatoryFields fields)
		{
			List<string> pairs = new List<string>();
			// Optional entries are left out, so a missing name means Optional, and a kind with
			// every field optional saves "".
			foreach (MandatoryFieldDef d in fields.Fields)
				if (d.Value != MandatoryDefinition.Optional) pairs.Add(d.Name + "=" + (int)d.Value);
			SaveSettingString("", "MandatoryFields." + fields.Owner, string.Join(",", pairs.ToArray()));
		}

		/// <summary>Marks mandatory the fields of the record that its kind's setting does not leave optional.</summary>
		internal void Apply(MxObject record)
		{
			foreach (MandatoryFieldsOwner owner in Enum.GetValues(typeof(MandatoryFieldsOwner)))
			{
				// Only the kind whose type is exactly the record's runtime type applies; an object
				// of a derived type matches none.
				if (RecordType(owner) != record.GetType()) continue;
				foreach (KeyValuePair<string, MandatoryDefinition> kv in Stored(owner))
				{
					FieldInfo f = record.GetType().GetField(kv.Key);
					MxField field = f == null ? null : f.GetValue(record) as MxField;
					// Only sets Mandatory, never clears it, so a field already marked mandatory
					// stays mandatory.
					if (field != null && kv.Value != MandatoryDefinition.Optional) field.Mandatory = true;
				}
			}
		}
	}

	public partial class AddressBookMaster
	{
		public MandatoryFieldsAccess CreateMandatoryFieldsAccess(string loginString) { return new MandatoryFieldsAccess(loginString); }
	}
}
