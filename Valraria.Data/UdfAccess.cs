/*
 * Keeps the user-defined fields of records in the store: field and folder setups, the items of
 * table fields, each record's values and the key-field lists. Almost every read scans Udfs.Setups
 * or Store.ReadAll and filters in memory. Setups are sorted per kind through IsKind and KindOf,
 * and inserts and updates pass Check, which wants a name that is unique per kind and folder and a
 * parent that is a folder. Fields and table items are ordered by AlternateSortValue, or by Name
 * when that is empty, and Move renumbers a whole sibling list so a new order is stored. Key-field
 * lists keep their fields as KeyFieldMember records, which are rewritten in full on each modify.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace Valraria.Data
{
	/// <summary>
	/// List types for definitions, setups and table items, marked serializable so the lists can be
	/// passed or stored as a whole.
	/// </summary>
	[Serializable]
	public class UdfDefinitionList : MxList<UdfDefinition> { }
	[Serializable]
	public class UdfSetupList : MxList<UdfSetup> { }
	[Serializable]
	public partial class UdfSetupTableItemList : MxList<UdfSetupTableItem> { }

	public partial class UdfSetupTableItem
	{
		/// <summary>The key of the table field (UdfSetupTable or UdfSetupYesNoTable) that the item belongs to.</summary>
		public MxString SetupKey = new MxString();
	}

	/// <summary>A user-defined field in a key-field list, at its place.</summary>
	[Serializable]
	public class KeyFieldMember : MxAbObject
	{
		/// <summary>
		/// Key of the KeyFieldDefinitionList this member belongs to; RemoveMembers and
		/// ReadKeyFieldList match on it.
		/// </summary>
		public MxString ListKey = new MxString();
		/// <summary>
		/// Key of the field setup; ReadKeyFieldList skips members whose setup no longer exists.
		/// </summary>
		public MxString UdfKey = new MxString();
		/// <summary>
		/// Zero-based place in the list, written in order by ModifyKeyFieldDefinitionList and
		/// sorted on when the list is read.
		/// </summary>
		public MxInteger Position = new MxInteger();
	}

	/// <summary>
	/// The user-defined fields of the records: their setups (fields of each data type and folders
	/// holding them, for entries, cases, opportunities, campaigns or users), the items of table
	/// fields, the values of the fields for each record, and the key-field lists.
	/// </summary>
	public partial class UdfAccess : MxAccess
	{
		/// <summary>
		/// The login string goes to the base class; GetLoggedInUser compares against it later.
		/// </summary>
		public UdfAccess(string loginString) : base(loginString) { }

		/// <summary>How the items of a list value are kept.</summary>
		protected const string ValueSeparator = "\n";

		/// <summary>
		/// Reads the user under UserKey, but only when the caller's login string equals the one
		/// this instance was created with.
		/// </summary>
		public User GetLoggedInUser(string loginString)
		{
			// A different string is refused before anything is read.
			if (loginString != LoginString) throw new MxNotLoggedInException("Not logged in.");
			return ReadObject<User>(UserKey);
		}

		// ---- setups ----

		internal UdfSetup FindSetup(string key)
		{
			// Linear scan of every setup; returns null rather than throwing, so callers can test
			// existence or type.
			foreach (UdfSetup s in Udfs.Setups(Store)) if (s.Key == key) return s;
			return null;
		}

		/// <summary>
		/// Throwing form of FindSetup, used by many public methods as a plain existence check whose
		/// result is discarded.
		/// </summary>
		private UdfSetup GetSetup(string key)
		{
			UdfSetup s = FindSetup(key);
			if (s == null) throw new MxRecordNotFoundException("The field was not found.");
			return s;
		}

		/// <summary>
		/// Decides whether a setup counts as a field of the kind. Predefined list-only setups never
		/// count. Any kind string not named in the switch, "AbEntry" among them, takes the default
		/// case: a setup with only ForCSCase set is false there and true for "CSCase", and a setup
		/// with no flag set counts as an entry field.
		/// </summary>
		private static bool IsKind(UdfSetup s, string kind)
		{
			if (SystemFields.IsListOnly(s.Key)) return false;
			switch (kind)
			{
				case "CSCase": return s.ForCSCase;
				case "Opportunity": return s.ForOpportunity;
				case "Campaign": return s.ForCampaign;
				case "User": return s.ForUser;
				default: return s.ForAbEntry || !(s.ForCSCase || s.ForOpportunity || s.ForCampaign || s.ForUser);
			}
		}

		/// <summary>
		/// Builds the setups of one kind that match the search, and attaches their table items when
		/// asked.
		/// </summary>
		private UdfSetupList SetupList(string kind, string search, bool withItems)
		{
			UdfSetupList list = new UdfSetupList();
			foreach (UdfSetup s in Udfs.Setups(Store))
			{
				// a predefined list (the cases' statuses, types ...) is no field of a kind, but a search by its key finds it
				bool listByKey = SystemFields.IsListOnly(s.Key) && search != null && search.StartsWith("KEY(");
				// A null or empty search keeps every setup of the kind; a list-only setup gets
				// through only by the KEY( search and must still match it.
				if (!(IsKind(s, kind) || listByKey) || !(string.IsNullOrEmpty(search) || MxSearchString.Matches(search, s.Key, AbStore.Values(s), InFavoriteList))) continue;
				// Items are read only when wanted, since TableItems scans every stored item for
				// each setup.
				if (withItems) FillItems(s);
				list.Add(s);
			}
			return list;
		}

		/// <summary>
		/// Gives a table or yes/no table setup a fresh, sorted copy of its stored items; setups of
		/// other types are left alone.
		/// </summary>
		private void FillItems(UdfSetup s)
		{
			UdfSetupTableItemList items = new UdfSetupTableItemList();
			items.AddRange(TableItems(s.Key));
			if (s is UdfSetupTable) ((UdfSetupTable)s).Items = items;
			if (s is UdfSetupYesNoTable) ((UdfSetupYesNoTable)s).Items = items;
		}

		/// <summary>
		/// Overloads without a search pass "" (no filter); those without withItems load the items.
		/// </summary>
		public UdfSetupList ReadAbEntryUdfSetupList() { return SetupList("AbEntry", "", true); }
		public UdfSetupList ReadAbEntryUdfSetupList(string search) { return SetupList("AbEntry", search, true); }
		public UdfSetupList ReadAbEntryUdfSetupList(string search, bool withItems) { return SetupList("AbEntry", search, withItems); }
		public UdfSetupList ReadCSCaseUdfSetupList() { return SetupList("CSCase", "", true); }
		public UdfSetupList ReadCSCaseUdfSetupList(string search) { return SetupList("CSCase", search, true); }
		public UdfSetupList ReadCSCaseUdfSetupList(string search, bool withItems) { return SetupList("CSCase", search, withItems); }
		public UdfSetupList ReadOpportunityUdfSetupList() { return SetupList("Opportunity", "", true); }
		public UdfSetupList ReadOpportunityUdfSetupList(string search) { return SetupList("Opportunity", search, true); }
		public UdfSetupList ReadOpportunityUdfSetupList(string search, bool withItems) { return SetupList("Opportunity", search, withItems); }
		public UdfSetupList ReadCampaignUdfSetupList() { return SetupList("Campaign", "", true); }
		public UdfSetupList ReadCampaignUdfSetupList(string search) { return SetupList("Campaign", search, true); }
		public UdfSetupList ReadCampaignUdfSetupList(string search, bool withItems) { return SetupList("Campaign", search, withItems); }
		public UdfSetupList ReadUserUdfSetupList() { return SetupList("User", "", true); }
		public UdfSetupList ReadUserUdfSetupList(string search) { return SetupList("User", search, true); }
		public UdfSetupList ReadUserUdfSetupList(string search, bool withItems) { return SetupList("User", search, withItems); }

		/// <summary>
		/// True when another setup of the kind sits in the same folder with the same trimmed name,
		/// ignoring case. A null and an empty folder key count as the same top level, and ignoreKey
		/// lets an update keep its own name.
		/// </summary>
		private bool NameTaken(string kind, string folderKey, string name, string ignoreKey)
		{
			foreach (UdfSetup s in Udfs.Setups(Store))
				if (IsKind(s, kind) && s.Key != ignoreKey && (s.ParentFolder.Value ?? "") == (folderKey ?? "")
					&& string.Equals(s.Name.Value.Trim(), (name ?? "").Trim(), StringComparison.OrdinalIgnoreCase)) return true;
			return false;
		}

		public bool IsAbEntryUdfSetupNameTakenInFolder(string folderKey, string name, string ignoreKey) { return NameTaken("AbEntry", folderKey, name, ignoreKey); }
		public bool IsCSCaseUdfSetupNameTakenInFolder(string folderKey, string name, string ignoreKey) { return NameTaken("CSCase", folderKey, name, ignoreKey); }
		public bool IsOpportunityUdfSetupNameTakenInFolder(string folderKey, string name, string ignoreKey) { return NameTaken("Opportunity", folderKey, name, ignoreKey); }
		public bool IsCampaignUdfSetupNameTakenInFolder(string folderKey, string name, string ignoreKey) { return NameTaken("Campaign", folderKey, name, ignoreKey); }
		public bool IsUserUdfSetupNameTakenInFolder(string folderKey, string name, string ignoreKey) { return NameTaken("User", folderKey, name, ignoreKey); }

		/// <summary>
		/// One kind per setup, taken from the first flag set in the order CSCase, Opportunity,
		/// Campaign, User; for example ForOpportunity plus ForUser gives "Opportunity". With no
		/// flag set the result is "AbEntry".
		/// </summary>
		private static string KindOf(UdfSetup s)
		{
			return s.ForCSCase ? "CSCase" : s.ForOpportunity ? "Opportunity" : s.ForCampaign ? "Campaign" : s.ForUser ? "User" : "AbEntry";
		}

		/// <summary>
		/// Checks run in this order: name present, name free in the folder for the setup's kind,
		/// parent folder valid.
		/// </summary>
		private void Check(UdfSetup setup)
		{
			if (setup.Name.IsEmpty) throw new MxValidationException("The field has no name.");
			if (NameTaken(KindOf(setup), setup.ParentFolder.Value, setup.Name.Value, setup.Key))
				throw new MxValidationException("A field of this name is already in the folder.");
			// A parent key fails both when nothing has that key and when the key belongs to a
			// field rather than a folder.
			if (!setup.ParentFolder.IsEmpty && !(FindSetup(setup.ParentFolder.Value) is UdfSetupFolder))
				throw new MxRecordNotFoundException("The folder was not found.");
		}

		/// <summary>Adds a field (or folder); a table field's items are added with it.</summary>
		public void UdfSetupInsert(UdfSetup setup)
		{
			// Validation comes first, so a rejected setup is never stamped or stored.
			Check(setup);
			// Creation time is stored as invariant-culture text, for example "2024-03-05 14:07:09"
			// whatever the user's culture.
			setup.CreationDate.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
			setup.Creator.Value = UserKey;
			if (setup.Owner.IsEmpty) setup.Owner.Value = UserKey;
			// Each setup inserted here is marked deletable, whatever the caller set.
			setup.Deletable = true;
			InsertObject(setup);
			// The items are taken from the setup object itself; only the two table types carry
			// them.
			UdfSetupTableItemList items = setup is UdfSetupTable ? ((UdfSetupTable)setup).Items : setup is UdfSetupYesNoTable ? ((UdfSetupYesNoTable)setup).Items : null;
			// Items are inserted after the setup is stored, because CheckItem looks the setup up
			// by key. Each key is cleared so a copied item is stored as a new one.
			if (items != null)
				foreach (UdfSetupTableItem item in items) { UdfSetupTableItem i = item; i.Key = null; UdfSetupTableItemInsert(setup.Key, ref i); }
		}

		public void UdfSetupUpdate(UdfSetup setup)
		{
			// Runs before Check so that a missing setup reports not-found rather than a validation
			// error.
			GetSetup(setup.Key);
			Check(setup);
			UpdateObject(setup);
		}

		/// <summary>Deletes a field with its items and values, or a folder with what it holds.</summary>
		public void UdfSetupDelete(string udfSetupKey)
		{
			// Child setups are deleted first, through the recursion, so folders nested at any
			// depth are emptied before their parent goes.
			UdfSetup s = GetSetup(udfSetupKey);
			foreach (UdfSetup child in Udfs.Setups(Store)) if (child.ParentFolder.Value == udfSetupKey) UdfSetupDelete(child.Key);
			Store.Delete(s.GetType(), s.Key);
			// Then the setup's table items and every stored value of the field, found by scanning
			// all values.
			foreach (UdfSetupTableItem i in TableItems(s.Key)) Store.Delete(typeof(UdfSetupTableItem), i.Key);
			foreach (UdfValue v in Store.ReadAll<UdfValue>()) if (v.UdfKey.Value == s.Key) Store.Delete(typeof(UdfValue), v.Key);
		}

		/// <summary>The fields of the same kind in the setup's folder, in their order.</summary>
		private List<UdfSetup> Siblings(UdfSetup setup)
		{
			// Collects the stored setups of the same kind and folder; a null and an empty folder
			// key count as the same.
			List<UdfSetup> list = new List<UdfSetup>();
			foreach (UdfSetup s in Udfs.Setups(Store))
				if (KindOf(s) == KindOf(setup) && (s.ParentFolder.Value ?? "") == (setup.ParentFolder.Value ?? "")) list.Add(s);
			// Sorting uses the culture's comparison with case ignored, on the alternate sort value
			// or the name when that is empty.
			CompareInfo compare = CultureOf().CompareInfo;
			list.Sort(delegate (UdfSetup a, UdfSetup b) { return compare.Compare(SortValue(a.AlternateSortValue, a.Name), SortValue(b.AlternateSortValue, b.Name), CompareOptions.IgnoreCase); });
			return list;
		}

		/// <summary>
		/// Prefers the explicit sort value, so once Move has numbered a list its order no longer
		/// follows the names.
		/// </summary>
		private static string SortValue(MxString alternate, MxString name) { return alternate.IsEmpty ? name.Value : alternate.Value; }

		/// <summary>Moves the object one place in the ordered list and numbers the list's sort values anew.</summary>
		private void Move<T>(List<T> ordered, string key, int step, Func<T, MxString> sortValue) where T : MxObject
		{
			// -1 when the key is not in the list.
			int i = ordered.FindIndex(delegate (T x) { return x.Key == key; });
			int j = i + step;
			// No move when the key is absent or the step would leave the list, for example moving
			// the first entry up.
			if (i < 0 || j < 0 || j >= ordered.Count) return;
			// Swaps the entry with its neighbour.
			T t = ordered[i]; ordered[i] = ordered[j]; ordered[j] = t;
			// Every entry is renumbered and saved, not just the two that changed, so the whole
			// list has explicit values.
			for (int n = 0; n < ordered.Count; n++)
			{
				// Four zero-padded digits make string order equal numeric order: 3 becomes "0003"
				// and 12 becomes "0012".
				sortValue(ordered[n]).Value = n.ToString("D4", CultureInfo.InvariantCulture);
				SaveObject(ordered[n]);
			}
		}

		/// <summary>
		/// Moving up is a step of -1 and moving down a step of +1 among the siblings; both rewrite
		/// AlternateSortValue.
		/// </summary>
		public void UdfSetupMoveUp(string udfSetupKey) { Move(Siblings(GetSetup(udfSetupKey)), udfSetupKey, -1, delegate (UdfSetup s) { return s.AlternateSortValue; }); }
		public void UdfSetupMoveDown(string udfSetupKey) { Move(Siblings(GetSetup(udfSetupKey)), udfSetupKey, 1, delegate (UdfSetup s) { return s.AlternateSortValue; }); }

		/// <summary>
		/// Counts the stored setups of the same kind and folder; the given setup is counted only
		/// through its stored copy.
		/// </summary>
		public int GetNumberOfUdfSetupInTheSameFolder(UdfSetup setup) { return Siblings(setup).Count; }

		/// <summary>The names of the folders above the field, from the top, joined by "\"; without getParent the field's own name ends it.</summary>
		public string ReadUdfSetupParentFolderPath(UdfSetup setup, bool getParent)
		{
			// Overload for callers that don't need to know about inactive folders.
			bool inactive = false;
			return ReadUdfSetupParentFolderPath(setup, getParent, ref inactive);
		}

		public string ReadUdfSetupParentFolderPath(UdfSetup setup, bool getParent, ref bool isAnyParentInactive)
		{
			// The folder chain is resolved from the parent key, and the flag is passed by
			// reference so FolderPath can report an inactive folder on the way.
			string path = Udfs.FolderPath(Udfs.Setups(Store), setup.ParentFolder.Value, ref isAnyParentInactive);
			if (getParent) return path;
			// With the parent path "Sales\Leads" and the name "Score" the result is
			// "Sales\Leads\Score"; with no parent it is just "Score".
			return path.Length == 0 ? setup.Name.Value : path + "\\" + setup.Name.Value;
		}

		/// <summary>Copies into the folder the fields (and folders, with their contents) of the folder to clone.</summary>
		private void CloneFolderContents(string folderKey, string folderToCloneKey)
		{
			// Both keys must name folders; a field key or an unknown key gives not-found.
			if (!(FindSetup(folderKey) is UdfSetupFolder) || !(FindSetup(folderToCloneKey) is UdfSetupFolder)) throw new MxRecordNotFoundException("The folder was not found.");
			foreach (UdfSetup s in Udfs.Setups(Store))
			{
				// Only direct children are copied here; deeper levels are reached through the
				// recursion below.
				if (s.ParentFolder.Value != folderToCloneKey) continue;
				// The old key is kept, because the setup object gets a new key when it is
				// inserted.
				string from = s.Key;
				// Items are loaded so that UdfSetupInsert copies them into the new table field.
				FillItems(s);
				// The key is cleared and the parent changed, so the copy is stored as a new setup
				// in the target folder.
				s.Key = null;
				s.ParentFolder.Value = folderKey;
				// The insert runs Check, so a name already used in the target folder stops the
				// copy with a validation error.
				UdfSetupInsert(s);
				// A copied folder is filled from its source by using its new key and the saved old
				// key.
				if (s is UdfSetupFolder) CloneFolderContents(s.Key, from);
			}
		}

		/// <summary>
		/// Each of the five wrappers calls the same copy; the kind is not checked against the
		/// folders.
		/// </summary>
		public void UdfSetupCloneAbEntryFolderContents(string folderKey, string folderToCloneKey) { CloneFolderContents(folderKey, folderToCloneKey); }
		public void UdfSetupCloneCSCaseFolderContents(string folderKey, string folderToCloneKey) { CloneFolderContents(folderKey, folderToCloneKey); }
		public void UdfSetupCloneOpportunityFolderContents(string folderKey, string folderToCloneKey) { CloneFolderContents(folderKey, folderToCloneKey); }
		public void UdfSetupCloneCampaignFolderContents(string folderKey, string folderToCloneKey) { CloneFolderContents(folderKey, folderToCloneKey); }
		public void UdfSetupCloneUserFolderContents(string folderKey, string folderToCloneKey) { CloneFolderContents(folderKey, folderToCloneKey); }

		/// <summary>The description of a field, folder or table item.</summary>
		private string Description(string key)
		{
			// The key must belong to some stored record, otherwise not-found.
			if (Store.TypeOfKey(key) == null) throw new MxRecordNotFoundException("The record was not found.");
			ObjectDescription d = Store.Read<ObjectDescription>(ObjectDescription.KeyOf(key));
			// A record without a stored description gives an empty string.
			return d == null ? "" : d.Text.Value;
		}

		private void SetDescriptionOf(string key, string description)
		{
			// Called only for its existence check.
			Description(key);
			ObjectDescription d = new ObjectDescription();
			d.Key = ObjectDescription.KeyOf(key);
			// A null description is stored as empty; SaveObject writes under the key derived from
			// the record key.
			d.Text.Value = description ?? "";
			SaveObject(d);
		}

		/// <summary>
		/// GetSetup makes sure the key is a field or folder, not just any record.
		/// </summary>
		public string GetUdfSetupDescription(string udfSetupKey) { GetSetup(udfSetupKey); return Description(udfSetupKey); }
		public void SetUdfSetupDescription(string udfSetupKey, string description) { GetSetup(udfSetupKey); SetDescriptionOf(udfSetupKey, description); }
		public string GetUdfSetupTableItemDescription(string itemKey) { ReadObject<UdfSetupTableItem>(itemKey); return Description(itemKey); }

		/// <summary>Whether a formula field names the field (by name or key).</summary>
		public bool IsFieldInUseByFormulas(string fieldKey, string parentKeyForTyping)
		{
			// The field must exist; its key and name are the strings searched for.
			UdfSetup field = GetSetup(fieldKey);
			foreach (UdfSetup s in Udfs.Setups(Store))
			{
				// Only the three formula setup types have formula text; others give "" and are
				// skipped.
				string formula = s is UdfSetupAlphanumericFormula ? ((UdfSetupAlphanumericFormula)s).Formula.Value
					: s is UdfSetupNumericFormula ? ((UdfSetupNumericFormula)s).Formula.Value
					: s is UdfSetupDateFormula ? ((UdfSetupDateFormula)s).Formula.Value : "";
				// A plain substring test, ignoring case, on the key or the name; the field's own
				// formula is not considered.
				if (s.Key != fieldKey && formula.Length > 0
					&& (formula.IndexOf(field.Key, StringComparison.OrdinalIgnoreCase) >= 0 || formula.IndexOf(field.Name.Value, StringComparison.OrdinalIgnoreCase) >= 0)) return true;
			}
			return false;
		}

		/// <summary>The inactive folders as definitions.</summary>
		public UdfDefinitionList ReadInactiveFolders()
		{
			UdfDefinitionList list = new UdfDefinitionList();
			// Reads folders straight from the store and converts only those whose Inactive flag is
			// set.
			foreach (UdfSetupFolder f in Store.ReadAll<UdfSetupFolder>()) if (f.Inactive.Value) list.Add(Udfs.Definition(f));
			return list;
		}

		/// <summary>
		/// Same definitions as ReadUdfDefinitionList for the record.
		/// </summary>
		public UdfDefinitionList ReadUdfDefinitionListForKeyFields(string parentKey) { return ReadUdfDefinitionList(parentKey); }

		/// <summary>The alternate id of a field: its type id.</summary>
		public string ReadUdfDefinitionAlternateID(string udfDefinitionKey)
		{
			// The field must exist; its numeric type id becomes invariant-culture text.
			GetSetup(udfDefinitionKey);
			return UdfTypeId(Store, udfDefinitionKey).ToString(CultureInfo.InvariantCulture);
		}

		public string ReadUdfDefinitionKey(string alternateId)
		{
			long id;
			// Anything that is not a plain integer, for example "12a", is rejected as a validation
			// error.
			if (!long.TryParse(alternateId, NumberStyles.Integer, CultureInfo.InvariantCulture, out id)) throw new MxValidationException("The id is not a number.");
			string key = UdfKeyOf(Store, id);
			// Not-found covers both an id with no key and a key whose setup is gone.
			if (key == null || FindSetup(key) == null) throw new MxRecordNotFoundException("The field was not found.");
			return key;
		}

		// ---- table items ----

		internal List<UdfSetupTableItem> TableItems(string udfSetupKey)
		{
			// Scans every stored item for those of the setup, then sorts them as Siblings sorts
			// fields.
			List<UdfSetupTableItem> list = new List<UdfSetupTableItem>();
			foreach (UdfSetupTableItem i in Store.ReadAll<UdfSetupTableItem>()) if (i.SetupKey.Value == udfSetupKey) list.Add(i);
			CompareInfo compare = CultureOf().CompareInfo;
			list.Sort(delegate (UdfSetupTableItem a, UdfSetupTableItem b) { return compare.Compare(SortValue(a.AlternateSortValue, a.Name), SortValue(b.AlternateSortValue, b.Name), CompareOptions.IgnoreCase); });
			return list;
		}

		private void CheckItem(string udfSetupKey, UdfSetupTableItem item)
		{
			// The field must exist and have a table; other field types are refused.
			UdfSetup s = GetSetup(udfSetupKey);
			if (!(s is UdfSetupTable || s is UdfSetupYesNoTable)) throw new MxValidationException("The field has no table.");
			if (item.Name.IsEmpty) throw new MxValidationException("The item has no name.");
			// Item names are unique within one table, ignoring case; the item's own key is skipped
			// so an update can keep its name.
			foreach (UdfSetupTableItem i in TableItems(udfSetupKey))
				if (i.Key != item.Key && string.Equals(i.Name.Value, item.Name.Value, StringComparison.OrdinalIgnoreCase))
					throw new MxValidationException("The table already has an item of this name.");
			// The item is bound to the checked field, so an update with another field key moves
			// the item to that table.
			item.SetupKey.Value = udfSetupKey;
		}

		public void UdfSetupTableItemInsert(string udfSetupKey, ref UdfSetupTableItem item)
		{
			CheckItem(udfSetupKey, item);
			// Creator and invariant creation time are stamped only on insert.
			item.Creator.Value = UserKey;
			item.CreationDate.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
			InsertObject(item);
		}

		public void UdfSetupTableItemUpdate(string udfSetupKey, ref UdfSetupTableItem item)
		{
			CheckItem(udfSetupKey, item);
			UpdateObject(item);
		}

		/// <summary>
		/// Deletes the item alone; values that refer to it are left as they are.
		/// </summary>
		public void UdfSetupTableItemDelete(string itemKey) { DeleteObject<UdfSetupTableItem>(itemKey); }

		private void MoveItem(string itemKey, int step)
		{
			// The item is read first to learn its table, whose items are then renumbered.
			UdfSetupTableItem item = ReadObject<UdfSetupTableItem>(itemKey);
			Move(TableItems(item.SetupKey.Value), itemKey, step, delegate (UdfSetupTableItem i) { return i.AlternateSortValue; });
		}

		public void UdfSetupTableItemMoveUp(string itemKey) { MoveItem(itemKey, -1); }
		public void UdfSetupTableItemMoveDown(string itemKey) { MoveItem(itemKey, 1); }

		// ---- values ----

		/// <summary>The field of the definition with the record's value (empty when it has none).</summary>
		public MxField ReadUdf(UdfDefinition definition, string parentKey)
		{
			// Starts from an empty field of the definition and fills it only when a stored value
			// exists.
			MxField f = definition.NewEmptyField(false);
			UdfValue v = Udfs.FindValue(Store, parentKey, definition.Key);
			if (v != null) f.Text = v.Value.Value;
			return f;
		}

		/// <summary>The fields of the record that hold a value (only the one with fieldKey when it is given).</summary>
		public MxFieldList ReadUdfList(string parentKey, string fieldKey)
		{
			MxFieldList list = new MxFieldList();
			// A null or empty fieldKey reads all definitions of the record; fields without a
			// stored value are left out.
			foreach (UdfDefinition d in Udfs.Read(Store, parentKey, string.IsNullOrEmpty(fieldKey) ? null : fieldKey, ObjectCulture))
				if (Udfs.FindValue(Store, parentKey, d.Key) != null) list.Add(ReadUdf(d, parentKey));
			return list;
		}

		/// <summary>Sets the record's value of the field; the items of a list value are separated by the separator.</summary>
		public void SetFieldValue(string fieldKey, string parentKey, string value, string separator)
		{
			// The field must exist, and the parent must be an address-book entry or at least some
			// stored record.
			GetSetup(fieldKey);
			if (AbEntryAccess.Find(Store, parentKey) == null && Store.TypeOfKey(parentKey) == null) throw new MxRecordNotFoundException("The record was not found.");
			// An existing value is reused, so each record and field pair keeps one value record.
			UdfValue v = Udfs.FindValue(Store, parentKey, fieldKey) ?? new UdfValue();
			v.ParentKey.Value = parentKey;
			v.UdfKey.Value = fieldKey;
			// With separator ";" the value "a;b" is stored as "a\nb"; an empty separator stores
			// the value as given, and null becomes "".
			v.Value.Value = string.IsNullOrEmpty(separator) ? value ?? "" : (value ?? "").Replace(separator, ValueSeparator);
			SaveObject(v);
		}

		/// <summary>The entry's first e-mail address; a contact without one has its company's when inherit is set.</summary>
		public string GetBestEmailAddress(string parentKey, bool checkAll, bool inherit)
		{
			// Looks first at the entry's own EmailAddress1 property.
			AbEntry e = AbEntryAccess.Find(Store, parentKey);
			if (e == null) throw new MxRecordNotFoundException("The address-book entry was not found.");
			if (!e.EmailAddress1.IsEmpty) return e.EmailAddress1.Value;
			// the entry dialog keeps the addresses in the predefined fields E-mail Address 1-3 (with checkAll each is looked at)
			foreach (int id in checkAll ? new[] { 58850, 58852, 58853 } : new[] { 58850 })
			{
				// Values are read with ", " joining the items, and whitespace-only results are
				// passed over.
				string address = GetFieldValue(id, e.Key, ", ");
				if (address.Trim().Length > 0) return address;
			}
			// The parent is asked with inherit false, so the search climbs one level at most.
			if (inherit && e is Contact) return GetBestEmailAddress(((Contact)e).ParentKey.Value, checkAll, false);
			return "";
		}

		/// <summary>Fills the definitions with the values of the user's default record of the kind.</summary>
		protected void LoadDefaults(ref UdfDefinitionList list, string kind)
		{
			// For an entry the default key comes from DefaultEntry; other kinds build it, for
			// example "Campaign" and user key "U1" give "DefaultCampaign-U1".
			string parent = kind == "AbEntry" ? DefaultEntry.GetDefaultEntryKey(UserKey) : "Default" + kind + "-" + UserKey;
			foreach (UdfDefinition d in list)
			{
				// Null definitions in the list are skipped.
				if (d == null) continue;
				UdfValue v = Udfs.FindValue(Store, parent, d.Key);
				// Only definitions with a stored default value are changed.
				if (v != null) (d.Field ?? d.NewEmptyField(true)).Text = v.Value.Value;
			}
		}

		public void LoadCurrentUserDefaultEntryValues(ref UdfDefinitionList list) { LoadDefaults(ref list, "AbEntry"); }
		/// <summary>
		/// Case defaults are looked up under the kind "CSCaseEntry".
		/// </summary>
		public void LoadCurrentUserDefaultCSCaseEntryValues(ref UdfDefinitionList list) { LoadDefaults(ref list, "CSCaseEntry"); }
		public void LoadCurrentUserDefaultCampaignEntryValues(ref UdfDefinitionList list) { LoadDefaults(ref list, "Campaign"); }

		// ---- settings ----

		// While enabled, each value stored is logged as a line "<field>: <value>", which the phone note takes.
		private bool logToNote;
		/// <summary>
		/// Lines collected while logging is enabled.
		/// </summary>
		private string logNote = "";
		public void EnableLogToNoteForAbEntry(bool enable) { logToNote = enable; }
		/// <summary>The lines logged since the last call (each change is given once).</summary>
		public string GetLogNoteForAbEntry() { string note = logNote; logNote = ""; return note; }
		private void LogToNote(MxField field)
		{
			// Lines are added only while enabled, with the label or else the field name, each
			// ended by CRLF.
			if (logToNote) logNote += (field.Label.Length > 0 ? field.Label : field.FieldName) + ": " + field.Text + "\r\n";
		}
		/// <summary>
		/// Any stored value other than "0" counts as showing the tree.
		/// </summary>
		public bool GetShowTreeViewSetting() { return SettingString(UserKey, "ShowUdfTreeView") != "0"; }
		public void SetShowTreeViewSetting(bool show) { SaveSettingString(UserKey, "ShowUdfTreeView", show ? "1" : "0"); }
		/// <summary>
		/// Read with an empty user key, so one value holds for all users.
		/// </summary>
		public string ReadMaxExchangeDistributionFieldName() { return SettingString("", "MaxExchangeDistributionFieldName"); }

		// ---- key-field lists ----

		public KeyFieldDefinitionList ReadKeyFieldDefinitionList(string keyFieldListKey, int entryType) { return ReadObject<KeyFieldDefinitionList>(keyFieldListKey); }

		/// <summary>
		/// Name required; creator and creation time are always stamped, and the owner only when
		/// empty.
		/// </summary>
		public void InsertKeyFieldDefinitionList(KeyFieldDefinitionList list)
		{
			if (list.Name.IsEmpty) throw new MxValidationException("The key-field list has no name.");
			list.Creator.Value = UserKey;
			if (list.Owner.IsEmpty) list.Owner.Value = UserKey;
			list.CreationDate.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
			InsertObject(list);
		}

		/// <summary>
		/// Update stamps the last modifier and time instead of the creation fields.
		/// </summary>
		public void UpdateKeyFieldDefinitionList(KeyFieldDefinitionList list)
		{
			if (list.Name.IsEmpty) throw new MxValidationException("The key-field list has no name.");
			list.LastModifiedBy.Value = UserKey;
			list.LastModifiedDate.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
			UpdateObject(list);
		}

		/// <summary>Stores the list (adding it when new) with the fields assigned to it, in their order.</summary>
		public void ModifyKeyFieldDefinitionList(KeyFieldDefinitionList list, int entryType, UdfDefinitionList assigned)
		{
			// Inserted when the key is empty or not stored, updated otherwise.
			if (string.IsNullOrEmpty(list.Key) || Store.Read<KeyFieldDefinitionList>(list.Key) == null) InsertKeyFieldDefinitionList(list);
			else UpdateKeyFieldDefinitionList(list);
			// Old members are all removed and rewritten, so the stored order is exactly the order
			// of the assigned list.
			RemoveMembers(list.Key);
			int n = 0;
			// Nulls are skipped without using a place: A, null, B gives positions 0 and 1.
			foreach (UdfDefinition d in assigned)
			{
				if (d == null) continue;
				KeyFieldMember m = new KeyFieldMember();
				m.ListKey.Value = list.Key;
				m.UdfKey.Value = d.Key;
				m.Position.Value = n++;
				SaveObject(m);
			}
		}

		/// <summary>
		/// Scans every member and deletes those of the list.
		/// </summary>
		private void RemoveMembers(string listKey)
		{
			foreach (KeyFieldMember m in Store.ReadAll<KeyFieldMember>()) if (m.ListKey.Value == listKey) Store.Delete(typeof(KeyFieldMember), m.Key);
		}

		public void DeleteKeyFieldList(string keyFieldListKey)
		{
			// Tries the definition list type first and the other type only if that fails;
			// not-found only when neither delete succeeds.
			if (!Store.Delete(typeof(KeyFieldDefinitionList), keyFieldListKey) && !Store.Delete(typeof(KeyFieldList), keyFieldListKey))
				throw new MxRecordNotFoundException("The record was not found.");
			// The list's members are removed after the list itself.
			RemoveMembers(keyFieldListKey);
		}

		/// <summary>The fields of the key-field list in their order.</summary>
		public UdfDefinitionList ReadKeyFieldList(string keyFieldListKey)
		{
			List<KeyFieldMember> members = new List<KeyFieldMember>();
			foreach (KeyFieldMember m in Store.ReadAll<KeyFieldMember>()) if (m.ListKey.Value == keyFieldListKey) members.Add(m);
			// Members are ordered by their stored positions.
			members.Sort(delegate (KeyFieldMember a, KeyFieldMember b) { return a.Position.Value.CompareTo(b.Position.Value); });
			UdfDefinitionList list = new UdfDefinitionList();
			foreach (KeyFieldMember m in members)
			{
				// A member whose setup has been deleted is left out.
				UdfSetup s = FindSetup(m.UdfKey.Value);
				if (s != null) list.Add(Udfs.Definition(s));
			}
			return list;
		}

		/// <summary>The list with the definition of the key moved one place up or down.</summary>
		public UdfDefinitionList MoveUdfDefinitionInKeyFieldsList(UdfDefinitionList list, string definitionKey, bool up)
		{
			// Works on a copy, so the given list stays unchanged.
			UdfDefinitionList moved = new UdfDefinitionList();
			foreach (UdfDefinition d in list) moved.Add(d);
			int i = -1;
			// If the key occurs more than once, the last match is the one moved.
			for (int n = 0; n < moved.Count; n++) if (moved[n] != null && moved[n].Key == definitionKey) i = n;
			int j = up ? i - 1 : i + 1;
			// At the ends, or when the key is absent, the copy is returned unchanged.
			if (i >= 0 && j >= 0 && j < moved.Count) { UdfDefinition t = moved[i]; moved[i] = moved[j]; moved[j] = t; }
			return moved;
		}

		/// <summary>
		/// Descriptions of key-field lists go through the base class's helpers, not
		/// ObjectDescription here.
		/// </summary>
		public string GetKeyFieldDefinitionListDescription(string keyFieldListKey) { return ReadDescription<KeyFieldDefinitionList>(keyFieldListKey); }
		public void SetKeyFieldDefinitionListDescription(KeyFieldDefinitionList list, string description) { SaveDescription<KeyFieldDefinitionList>(list.Key, description); }
	}

	public partial class AddressBookMaster
	{
		/// <summary>
		/// Each call builds a new instance with its own log state.
		/// </summary>
		public UdfAccess CreateUdfAccess(string loginString) { return new UdfAccess(loginString); }
	}
}
