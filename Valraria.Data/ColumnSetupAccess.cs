/*
 * Reads and writes column setups, which are named, owned lists of columns, and stores each column
 * as a separate ColumnRecord that points to its setup by key. Insert and Update check the name and
 * stamp the modify time. ReadColumnList and UpdateColumnList read or replace a setup's columns by
 * scanning every ColumnRecord in the store and matching its Setup key. MergeFields turns a record
 * type's user-defined fields into options a column can show. AddressBookMaster gets a factory for
 * this class.
 */
using System;
using System.Globalization;

namespace Valraria.Data
{
	[Serializable]
	public partial class ColumnSetupList : MxList<ColumnSetup> { }
	[Serializable]
	public partial class ColumnList : MxList<Column> { }

	/// <summary>The column setups of the lists (which columns a list of entries, cases, ... shows) and their columns.</summary>
	public partial class ColumnSetupAccess : MxAccess
	{
		public ColumnSetupAccess(string loginString) : base(loginString) { }

		/// <summary>
		/// Each reader first calls its EnsureDefault method and then filters setups by exact
		/// ColumnSetupType, so only setups whose type text is exactly "AbEntry" are returned here.
		/// </summary>
		public ColumnSetupList ReadAbEntryColumnSetupList() { EnsureDefaultAbEntrySetup(); return ReadList(MxSearchString.MakeEQ("ColumnSetupType", "AbEntry")); }
		public ColumnSetupList ReadOpportunityColumnSetupList() { EnsureDefaultOpportunitySetup(); return ReadList(MxSearchString.MakeEQ("ColumnSetupType", "Opportunity")); }
		public ColumnSetupList ReadTaskColumnSetupList() { EnsureDefaultTaskSetup(); return ReadList(MxSearchString.MakeEQ("ColumnSetupType", "Task")); }

		/// <summary>
		/// Position in this array is what maps ObjectType to a type name, so reordering it changes
		/// stored types: ObjectType 2 gives "CSCase".
		/// </summary>
		private static readonly string[] SetupTypes = { "AbEntry", "Opportunity", "CSCase", "Campaign", "Task" };

		public void Insert(ColumnSetup setup)
		{
			// Throws before anything on the setup changes, so a rejected setup is left as the
			// caller passed it.
			if (setup.Name.IsEmpty) throw new MxValidationException("The column setup has no name.");
			// An empty owner defaults to the current user's key.
			if (setup.Owner.IsEmpty) setup.Owner.Value = UserKey;
			// the setup dialogs give the kind of records as the object type (0 entries, 1 opportunities, 2 cases, 3 campaigns, 4 tasks)
			if (setup.ColumnSetupType.IsEmpty && setup.ObjectType.Value >= 0 && setup.ObjectType.Value < SetupTypes.Length) setup.ColumnSetupType.Value = SetupTypes[setup.ObjectType.Value];
			// The id must be set before the key because the key is derived from it.
			setup.ColumnSetupId.Value = NextNumber<ColumnSetup>();
			setup.Key = ColumnSetup.ConvertToKey(setup.ColumnSetupId.Value);
			// The time is local time written as invariant text, for example "2024-03-05 14:07:09",
			// so the format does not follow the user's culture.
			setup.LastModifyDate.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
			InsertObject(setup);
		}

		public void Update(ColumnSetup setup)
		{
			// Update only checks the name and stamps the time; unlike Insert it does not fill the
			// owner or the type.
			if (setup.Name.IsEmpty) throw new MxValidationException("The column setup has no name.");
			setup.LastModifyDate.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
			UpdateObject(setup);
		}

		/// <summary>Deletes the setup with its columns.</summary>
		public void Delete(string key)
		{
			DeleteObject<ColumnSetup>(key);
			// Columns are removed only after the setup delete returns, so if that call throws the
			// columns stay in the store.
			foreach (ColumnRecord c in Store.ReadAll<ColumnRecord>())
				if (c.Setup.Value == key) Store.Delete(typeof(ColumnRecord), c.Key);
		}

		public ColumnList ReadColumnList(string columnSetupKey) { return ReadColumnList(columnSetupKey, false); }

		/// <summary>The columns of the setup in their order; with stripProblemColumns those with no field (text) are left out.</summary>
		public ColumnList ReadColumnList(string columnSetupKey, bool stripProblemColumns)
		{
			// The quotas view key is answered by QuotasViewColumns without reading the store.
			if (columnSetupKey == ColumnSetup.QuotasViewColumnSetupKey) return QuotasViewColumns();
			ReadObject<ColumnSetup>(columnSetupKey);
			ColumnList list = new ColumnList();
			foreach (ColumnRecord c in Store.ReadAll<ColumnRecord>())
				if (c.Setup.Value == columnSetupKey && !(stripProblemColumns && c.Column.Text.IsEmpty))
				{
					// Columns saved without a key get one composed here before they are returned.
					if (string.IsNullOrEmpty(c.Column.Key)) c.Column.ComposeKey();
					list.Add(c.Column);
				}
			return list;
		}

		/// <summary>Replaces the columns of the setup.</summary>
		public void UpdateColumnList(string columnSetupKey, ColumnList columns)
		{
			// The setup is read first because every new column takes its ColumnSetupId.
			ColumnSetup setup = ReadObject<ColumnSetup>(columnSetupKey);
			// All old records of the setup are deleted before saving, so an empty list leaves the
			// setup with no columns.
			foreach (ColumnRecord c in Store.ReadAll<ColumnRecord>())
				if (c.Setup.Value == columnSetupKey) Store.Delete(typeof(ColumnRecord), c.Key);
			int id = 0;
			foreach (Column column in columns)
			{
				ColumnRecord r = new ColumnRecord();
				r.Setup.Value = columnSetupKey;
				column.ColumnSetupId.Value = setup.ColumnSetupId.Value;
				// The counter advances for every column, including those that keep their own id:
				// ids null, 7, null become 0, 7, 2.
				if (column.ColumnId.IsNull) column.ColumnId.Value = id;
				id++;
				// The caller's Column objects are changed in place and stored inside the new
				// record.
				r.Column = column;
				SaveObject(r);
			}
		}

		/// <summary>The user-defined fields of a kind of record as fields a column can show.</summary>
		private OptionList MergeFields(string objectType)
		{
			OptionList list = new OptionList();
			// User-defined fields are read by the prefix objectType followed by "-", for example
			// "AbEntry-".
			foreach (UdfDefinition d in Udfs.Read(Store, objectType + "-", null, ObjectCulture))
				if (!(d.DataType == (int)UdfDataType.Table && string.IsNullOrEmpty(d.FieldName))) list.Add(new Option(0, d.FieldName, d.Key));
			return list;
		}

		public OptionList ReadAbEntryUdfColumnSetupMergeFields() { return MergeFields("AbEntry"); }
		public OptionList ReadCSCaseUdfColumnSetupMergeFields() { return MergeFields("CSCase"); }
		public OptionList ReadOpportunityUdfColumnSetupMergeFields() { return MergeFields("Opportunity"); }
		public OptionList ReadCampaignUdfColumnSetupMergeFields() { return MergeFields("Campaign"); }
		public OptionList ReadTaskUdfColumnSetupMergeFields() { return MergeFields("Task"); }
	}

	/// <summary>A column of a column setup, as stored.</summary>
	[Serializable]
	public class ColumnRecord : MxAbObject
	{
		/// <summary>
		/// Holds the key of the setup, not its ColumnSetupId; this is what Delete, ReadColumnList
		/// and UpdateColumnList match on.
		/// </summary>
		public MxString Setup = new MxString();
		public Column Column = new Column();
	}

	public partial class AddressBookMaster
	{
		public ColumnSetupAccess CreateColumnSetupAccess(string loginString) { return new ColumnSetupAccess(loginString); }
	}
}
