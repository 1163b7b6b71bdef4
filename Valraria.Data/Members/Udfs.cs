using System;
using System.Collections.Generic;
using System.Globalization;

namespace Valraria.Data
{
	/// <summary>The value of a user-defined field of a record.</summary>
	[Serializable]
	public class UdfValue : MxAbObject
	{
		public MxString ParentKey = new MxString();
		public MxString UdfKey = new MxString();
		public MxString Value = new MxString();
	}

	/// <summary>The user-defined fields (UdfSetup) of the records of an address book, as definitions, and their values.</summary>
	internal static class Udfs
	{
		/// <summary>The kinds of entry an entry field applies to, as the bits of its definition's UserClass.</summary>
		internal const int AppliesToCompany = 1, AppliesToIndividual = 2, AppliesToContact = 4;

		/// <summary>The record type that an owner key stands for: the type of the key, its record's kind for a user's default record ("DefaultOpportunity-", "DefaultCSCaseEntry-"), AbEntry for an empty key or the default entry.</summary>
		internal static string OwnerType(string ownerKey)
		{
			string t = new MxKey(ownerKey).ObjectType;
			if (t.StartsWith("Default", StringComparison.Ordinal)) t = t.Substring("Default".Length).Replace("Entry", "");
			return t.Length == 0 ? "AbEntry" : t;
		}

		internal static bool AppliesTo(UdfSetup s, string ownerType)
		{
			if (SystemFields.IsListOnly(s.Key)) return false;
			switch (ownerType)
			{
				case "CSCase": return s.ForCSCase;
				case "Opportunity": return s.ForOpportunity;
				case "Campaign":
				case "AutomatedCampaign": return s.ForCampaign;
				case "User": return s.ForUser;
				case "ActionPlanAppointment":
				case "ActionPlanTemplateAppointment":
				case "Appointment": return SystemFields.IsFor(s.Key, 'P');
				case "Article": return SystemFields.IsFor(s.Key, 'K');
				case "Company": return s.ForAbEntry && (s.ToCompany || s.Company.Value);
				case "Individual": return s.ForAbEntry && (s.ToIndividual || s.Individual.Value);
				case "Contact": return s.ForAbEntry && (s.ToContact || s.Contact.Value);
				default: return s.ForAbEntry || (!s.ForCSCase && !s.ForOpportunity && !s.ForCampaign && !s.ForUser);
			}
		}

		internal static UdfDefinition Definition(UdfSetup s)
		{
			UdfDefinition d = new UdfDefinition();
			d.Key = s.Key;
			d.FieldName = s.Name.Value;
			d.AlternateSortValue = s.AlternateSortValue.Value;
			d.Owner = s.Owner.Value;
			d.Folder = s.ParentFolder.Value;
			d.Mandatory = s.Mandatory.Value;
			d.Inactive = s.Inactive.Value;
			d.Modifiable = true;
			if (s is UdfSetupDate || s is UdfSetupDateFormula) d.DataType = (int)UdfDataType.Date;
			else if (s is UdfSetupNumeric || s is UdfSetupNumericFormula) d.DataType = (int)UdfDataType.Numeric;
			else if (s is UdfSetupTable || s is UdfSetupYesNoTable) d.DataType = (int)UdfDataType.Table;
			else d.DataType = (int)UdfDataType.Text;
			d.FormulaStyle = s is UdfSetupAlphanumericFormula || s is UdfSetupNumericFormula || s is UdfSetupDateFormula;
			d.YesNoStyle = s is UdfSetupYesNoTable;
			d.UserClass = (s.ToCompany || s.Company.Value ? AppliesToCompany : 0) | (s.ToIndividual || s.Individual.Value ? AppliesToIndividual : 0)
				| (s.ToContact || s.Contact.Value ? AppliesToContact : 0);
			d.Field = d.NewEmptyField(true);
			return d;
		}

		/// <summary>The setups of every kind, in the order added.</summary>
		internal static List<UdfSetup> Setups(AbStore store)
		{
			List<UdfSetup> all = new List<UdfSetup>();
			all.AddRange(store.ReadAll<UdfSetup>());
			foreach (UdfSetupAlphanumeric s in store.ReadAll<UdfSetupAlphanumeric>()) all.Add(s);
			foreach (UdfSetupAlphanumericFormula s in store.ReadAll<UdfSetupAlphanumericFormula>()) all.Add(s);
			foreach (UdfSetupNumeric s in store.ReadAll<UdfSetupNumeric>()) all.Add(s);
			foreach (UdfSetupNumericFormula s in store.ReadAll<UdfSetupNumericFormula>()) all.Add(s);
			foreach (UdfSetupDate s in store.ReadAll<UdfSetupDate>()) all.Add(s);
			foreach (UdfSetupDateFormula s in store.ReadAll<UdfSetupDateFormula>()) all.Add(s);
			foreach (UdfSetupFolder s in store.ReadAll<UdfSetupFolder>()) all.Add(s);
			foreach (UdfSetupTable s in store.ReadAll<UdfSetupTable>()) all.Add(s);
			foreach (UdfSetupYesNoTable s in store.ReadAll<UdfSetupYesNoTable>()) all.Add(s);
			return all;
		}

		/// <summary>The definitions for the owner (or the one with the key), by sort value or name in the culture's order.</summary>
		internal static UdfDefinitionList Read(AbStore store, string ownerKey, string udfKey, string cultureName)
		{
			string ownerType = OwnerType(ownerKey);
			List<UdfDefinition> found = new List<UdfDefinition>();
			List<UdfSetup> all = Setups(store);
			foreach (UdfSetup s in all)
				if ((udfKey == null || s.Key == udfKey) && !(s is UdfSetupFolder) && AppliesTo(s, ownerType))
				{
					UdfDefinition d = Definition(s);
					bool inInactive = false;
					d.Folder = FolderPath(all, s.ParentFolder.Value, ref inInactive);
					d.TypeId = UdfAccess.UdfTypeId(store, s.Key);
					if (d.DataType == (int)UdfDataType.Table) Items(store, d, cultureName);
					found.Add(d);
				}
			CompareInfo compare = Culture(cultureName).CompareInfo;
			found.Sort(delegate (UdfDefinition a, UdfDefinition b) { return compare.Compare(SortValue(a), SortValue(b), CompareOptions.IgnoreCase); });
			UdfDefinitionList list = new UdfDefinitionList();
			foreach (UdfDefinition d in found) list.Add(d);
			return list;
		}

		/// <summary>The names of the folder and the folders above it, from the top, joined by "\", as the pages show a field's folder; anyInactive is set when one of them is inactive.</summary>
		internal static string FolderPath(List<UdfSetup> all, string folderKey, ref bool anyInactive)
		{
			List<string> names = new List<string>();
			for (int guard = 0; !string.IsNullOrEmpty(folderKey) && guard < 64; guard++)
			{
				UdfSetup folder = all.Find(delegate (UdfSetup f) { return f.Key == folderKey; });
				if (folder == null) break;
				names.Insert(0, folder.Name.Value);
				if (folder.Inactive.Value) anyInactive = true;
				folderKey = folder.ParentFolder.Value;
			}
			return string.Join("\\", names.ToArray());
		}

		/// <summary>The table items of the definition's field as its options (value and text the item's name), in their order.</summary>
		internal static void Items(AbStore store, UdfDefinition d, string cultureName)
		{
			List<UdfSetupTableItem> items = new List<UdfSetupTableItem>();
			foreach (UdfSetupTableItem i in store.ReadAll<UdfSetupTableItem>()) if (i.SetupKey.Value == d.Key) items.Add(i);
			CompareInfo compare = Culture(cultureName).CompareInfo;
			items.Sort(delegate (UdfSetupTableItem a, UdfSetupTableItem b) { return compare.Compare(a.AlternateSortValue.IsEmpty ? a.Name.Value : a.AlternateSortValue.Value, b.AlternateSortValue.IsEmpty ? b.Name.Value : b.AlternateSortValue.Value, CompareOptions.IgnoreCase); });
			d.Items = new OptionList();
			foreach (UdfSetupTableItem i in items)
			{
				Option o = new Option(0, i.Name.Value, i.Name.Value);
				o.Key = i.Key;
				o.AlternateSortValue = i.AlternateSortValue.Value;
				o.Inactive = i.IsInactive.Value;
				o.Default = i.Default.Value != 0;
				d.Items.Add(o);
			}
		}

		private static string SortValue(UdfDefinition d) { return string.IsNullOrEmpty(d.AlternateSortValue) ? d.FieldName ?? "" : d.AlternateSortValue; }

		private static CultureInfo Culture(string name)
		{
			try { return string.IsNullOrEmpty(name) ? CultureInfo.InvariantCulture : CultureInfo.GetCultureInfo(name); }
			catch (ArgumentException) { return CultureInfo.InvariantCulture; }
		}

		/// <summary>Marks the definitions in a folder that is inactive or under one (a folder is a setup, no definition: found by its path).</summary>
		internal static void PropagateInactiveFolders(AbStore store, UdfDefinitionList list)
		{
			List<UdfSetup> folders = new List<UdfSetup>(store.ReadAll<UdfSetupFolder>());
			List<string> inactive = new List<string>();
			foreach (UdfSetup f in folders)
			{
				bool above = false;
				if (f.Inactive.Value) inactive.Add(FolderPath(folders, f.Key, ref above) + "\\");
			}
			foreach (UdfDefinition d in list)
				foreach (string path in inactive)
					if ((d.Folder + "\\").StartsWith(path, StringComparison.Ordinal)) { d.InInactiveFolder = true; break; }
		}

		internal static UdfValue FindValue(AbStore store, string parentKey, string udfKey)
		{
			foreach (UdfValue v in store.ReadAll<UdfValue>())
				if (v.ParentKey.Value == parentKey && v.UdfKey.Value == udfKey) return v;
			return null;
		}
	}

	public partial class UdfAccess
	{
		public UdfDefinitionList ReadUdfDefinitionList(string ownerKey) { return Udfs.Read(Store, ownerKey, null, ObjectCulture); }
		public UdfDefinitionList ReadUdfDefinitionList(string ownerKey, string udfKey) { return Udfs.Read(Store, ownerKey, udfKey, ObjectCulture); }

		public void PropagateInactiveFolders(UdfDefinitionList list) { Udfs.PropagateInactiveFolders(Store, list); }

		/// <summary>The definitions for the record, each with the record's value in its Field (none where the record has no value).</summary>
		public UdfDefinitionList ReadUdfDefinitionAndUdfList(string parentKey, bool activeOnly)
		{
			UdfDefinitionList result = new UdfDefinitionList();
			foreach (UdfDefinition d in Udfs.Read(Store, parentKey, null, ObjectCulture))
			{
				if (activeOnly && d.Inactive) continue;
				UdfValue v = Udfs.FindValue(Store, parentKey, d.Key);
				if (v != null) d.Field.Text = v.Value.Value;
				else d.Field = null;
				result.Add(d);
			}
			return result;
		}

		/// <summary>Stores the value of a user-defined field (the field's Key names its definition) for a record; an empty field (as every definition read carries until it is filled) is no value and stores nothing.</summary>
		public void Insert(MxField field, string parentKey)
		{
			if (field.Text.Length == 0) return;
			if (Udfs.FindValue(Store, parentKey, field.Key) != null) throw new MxValidationException("The field already has a value.");
			UdfValue v = new UdfValue();
			v.ParentKey.Value = parentKey;
			v.UdfKey.Value = field.Key;
			v.Value.Value = field.Text;
			SaveObject(v);
			LogToNote(field);
		}

		/// <summary>Stores the changed value; a record without a value gets its first.</summary>
		public void Update(MxField field, string parentKey)
		{
			UdfValue v = Udfs.FindValue(Store, parentKey, field.Key) ?? new UdfValue();
			v.ParentKey.Value = parentKey;
			v.UdfKey.Value = field.Key;
			v.Value.Value = field.Text;
			SaveObject(v);
			LogToNote(field);
		}
	}
}
