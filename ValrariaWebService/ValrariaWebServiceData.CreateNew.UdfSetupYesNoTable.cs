/*
 * Builds a new, default UdfSetupYesNoTable for a web service caller. It constructs the library's
 * own table with its parameterless constructor, then copies it member by member into the
 * service-side type returned through an out parameter. The copy first walks the library table's
 * Items into a new UdfSetupTableItem array of the same length and order, then copies the table's
 * own field descriptors and plain flags. Each descriptor carries a value together with its rules:
 * key, option list settings, mandatory and modifiable flags, label, name and tag, and text-style
 * descriptors also carry character limits and user-key constraints. No input is read, so the
 * result reflects whatever the library constructor sets up, and the bool result plus the
 * ErrorMessage out parameter report whether an MxException interrupted the copy.
 */
using System.Web;
using System.Web.Services;
using Valraria.Data;

/// <summary>
/// This file was automatically generated from the Valraria data object model.
/// </summary>
public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
	/// <summary>
	/// Because this is an ASMX WebMethod, both out parameters are sent back to the client alongside
	/// the bool result. On success the client gets a filled table and a null errMsg; on an
	/// MxException it gets false and a filled errMsg.
	/// </summary>
	[WebMethod]
	public bool CreateNewUdfSetupYesNoTable(out UdfSetupYesNoTable NewUdfSetupYesNoTable, out ErrorMessage errMsg)
	{
		// The method starts optimistic, and only the MxException handler below switches the flag
		// to false. Any path that finishes the try block therefore returns true.
		bool blnSuccess = true;
		// Out parameters must be assigned before the method returns. Starting at null also means
		// that a failure inside the library constructor returns a null table rather than a
		// half-built one.
		NewUdfSetupYesNoTable = null;
		// errMsg stays null on success, so a client can rely on it being empty whenever the result
		// is true.
		errMsg = null;
		// Everything that touches the library, from construction to the last member read, sits
		// inside this try block. An MxException from any of those steps lands in the handler.
		// Other exception types are not caught here and leave the method.
		try
		{
			// The library type is named with its full namespace because the unqualified
			// UdfSetupYesNoTable in this method is the separate service-side type that is
			// returned. Values cannot be handed over as one object, so each member is copied
			// across individually.
			Valraria.Data.UdfSetupYesNoTable TempReference;
			// This is the only source of data for the result. Whatever defaults the library
			// constructor gives the table and its items are what the caller receives.
			TempReference = new Valraria.Data.UdfSetupYesNoTable();
			// The result object is assigned before any member is copied. If an MxException is
			// raised later in the copy, the caller still receives this partly filled object
			// together with false. Members copied up to that point are set, and the rest keep
			// whatever the service-side constructor gave them.
			NewUdfSetupYesNoTable = new UdfSetupYesNoTable();
			// The array length matches the library's item count, so each index lines up one to
			// one. For example, a count of 3 gives a length-3 array filled at 0, 1 and 2. A count
			// of 0 gives an empty array rather than null, and the loop below never runs.
			NewUdfSetupYesNoTable.Items = new UdfSetupTableItem[TempReference.Items.Count];
			// The library list is read by index in ascending order, so item order in the result
			// matches the library's order. Count is re-read on each pass; nothing in the loop
			// changes the library list, so it stays the same throughout.
			for (int i=0; i<TempReference.Items.Count; i++)
			{
				// Each slot starts as null in the new array and must be created before any member
				// is written. The lines that follow write into sub-objects such as Name and
				// CreationDate, so the UdfSetupTableItem constructor must already have created
				// them. A null sub-object would raise a NullReferenceException, which the
				// MxException handler does not catch.
				NewUdfSetupYesNoTable.Items[i] = new UdfSetupTableItem();
				// The Name descriptor is copied as a text-style field. The two user-key flags and
				// the two character limits come first, then the value, then the members that every
				// descriptor in this method shares. The same sequence repeats for each text-style
				// descriptor below.
				NewUdfSetupYesNoTable.Items[i].Name.MustBeUserOrGroupKey = TempReference.Items[i].Name.MustBeUserOrGroupKey;
				NewUdfSetupYesNoTable.Items[i].Name.MustBeUserKey = TempReference.Items[i].Name.MustBeUserKey;
				// Maximum and minimum character limits are copied as given, with no check here
				// that the minimum is at most the maximum. Any such rule stays with the library
				// object that produced them.
				NewUdfSetupYesNoTable.Items[i].Name.MaximumCharacters = TempReference.Items[i].Name.MaximumCharacters;
				NewUdfSetupYesNoTable.Items[i].Name.MinimumCharacters =  TempReference.Items[i].Name.MinimumCharacters;
				// The value is assigned after the limits, the same order used for every text-style
				// descriptor in this method. Keep the order consistent when adding members.
				NewUdfSetupYesNoTable.Items[i].Name.Value =  TempReference.Items[i].Name.Value;
				// From Key onward the sequence is common to every descriptor kind in this method:
				// Key, the two option list flags, Mandatory, OptionListId, ResourceId, Modifiable,
				// FieldLabel, FieldName and Tag.
				NewUdfSetupYesNoTable.Items[i].Name.Key = TempReference.Items[i].Name.Key;
				// OptionListDefined, OptionListExclusive and OptionListId are copied as three
				// independent values. Nothing here checks that an id is present when a list is
				// marked defined.
				NewUdfSetupYesNoTable.Items[i].Name.OptionListDefined=  TempReference.Items[i].Name.OptionListDefined;
				NewUdfSetupYesNoTable.Items[i].Name.OptionListExclusive = TempReference.Items[i].Name.OptionListExclusive;
				NewUdfSetupYesNoTable.Items[i].Name.Mandatory = TempReference.Items[i].Name.Mandatory;
				NewUdfSetupYesNoTable.Items[i].Name.OptionListId = TempReference.Items[i].Name.OptionListId;
				NewUdfSetupYesNoTable.Items[i].Name.ResourceId =  TempReference.Items[i].Name.ResourceId;
				NewUdfSetupYesNoTable.Items[i].Name.Modifiable =  TempReference.Items[i].Name.Modifiable;
				NewUdfSetupYesNoTable.Items[i].Name.FieldLabel =  TempReference.Items[i].Name.FieldLabel;
				NewUdfSetupYesNoTable.Items[i].Name.FieldName = TempReference.Items[i].Name.FieldName;
				// Tag is the last member copied for each descriptor. A new descriptor member added
				// to the service type will stay at its constructor default unless a line is added
				// to every group that copies that descriptor kind.
				NewUdfSetupYesNoTable.Items[i].Name.Tag = TempReference.Items[i].Name.Tag;
				// AlternateSortValue is copied with the same text-style sequence as Name, at both
				// item and table level.
				NewUdfSetupYesNoTable.Items[i].AlternateSortValue.MustBeUserOrGroupKey = TempReference.Items[i].AlternateSortValue.MustBeUserOrGroupKey;
				NewUdfSetupYesNoTable.Items[i].AlternateSortValue.MustBeUserKey = TempReference.Items[i].AlternateSortValue.MustBeUserKey;
				NewUdfSetupYesNoTable.Items[i].AlternateSortValue.MaximumCharacters = TempReference.Items[i].AlternateSortValue.MaximumCharacters;
				NewUdfSetupYesNoTable.Items[i].AlternateSortValue.MinimumCharacters =  TempReference.Items[i].AlternateSortValue.MinimumCharacters;
				NewUdfSetupYesNoTable.Items[i].AlternateSortValue.Value =  TempReference.Items[i].AlternateSortValue.Value;
				NewUdfSetupYesNoTable.Items[i].AlternateSortValue.Key = TempReference.Items[i].AlternateSortValue.Key;
				NewUdfSetupYesNoTable.Items[i].AlternateSortValue.OptionListDefined=  TempReference.Items[i].AlternateSortValue.OptionListDefined;
				NewUdfSetupYesNoTable.Items[i].AlternateSortValue.OptionListExclusive = TempReference.Items[i].AlternateSortValue.OptionListExclusive;
				NewUdfSetupYesNoTable.Items[i].AlternateSortValue.Mandatory = TempReference.Items[i].AlternateSortValue.Mandatory;
				NewUdfSetupYesNoTable.Items[i].AlternateSortValue.OptionListId = TempReference.Items[i].AlternateSortValue.OptionListId;
				NewUdfSetupYesNoTable.Items[i].AlternateSortValue.ResourceId =  TempReference.Items[i].AlternateSortValue.ResourceId;
				NewUdfSetupYesNoTable.Items[i].AlternateSortValue.Modifiable =  TempReference.Items[i].AlternateSortValue.Modifiable;
				NewUdfSetupYesNoTable.Items[i].AlternateSortValue.FieldLabel =  TempReference.Items[i].AlternateSortValue.FieldLabel;
				NewUdfSetupYesNoTable.Items[i].AlternateSortValue.FieldName = TempReference.Items[i].AlternateSortValue.FieldName;
				NewUdfSetupYesNoTable.Items[i].AlternateSortValue.Tag = TempReference.Items[i].AlternateSortValue.Tag;
				// For date fields, the date, time and combined values are copied from the library
				// item, but the three format patterns are not. They are taken from the static
				// patterns on Valraria.Data.MxDateTime, so every date field in the result carries
				// the same patterns as the rest of the process.
				NewUdfSetupYesNoTable.Items[i].CreationDate.NullPossible = TempReference.Items[i].CreationDate.NullPossible;
				NewUdfSetupYesNoTable.Items[i].CreationDate.TimeValue =  TempReference.Items[i].CreationDate.TimeValue;
				NewUdfSetupYesNoTable.Items[i].CreationDate.DateValue =  TempReference.Items[i].CreationDate.DateValue;
				NewUdfSetupYesNoTable.Items[i].CreationDate.Value =  TempReference.Items[i].CreationDate.Value;
				NewUdfSetupYesNoTable.Items[i].CreationDate.MxTimePattern =  Valraria.Data.MxDateTime.MxTimePattern;
				NewUdfSetupYesNoTable.Items[i].CreationDate.MxDatePattern =  Valraria.Data.MxDateTime.MxDatePattern;
				NewUdfSetupYesNoTable.Items[i].CreationDate.MxDateTimePattern =  Valraria.Data.MxDateTime.MxDateTimePattern;
				// After the three pattern assignments, the date descriptor continues with the
				// shared sequence from Key through Tag, just like the text-style fields.
				NewUdfSetupYesNoTable.Items[i].CreationDate.Key = TempReference.Items[i].CreationDate.Key;
				NewUdfSetupYesNoTable.Items[i].CreationDate.OptionListDefined=  TempReference.Items[i].CreationDate.OptionListDefined;
				NewUdfSetupYesNoTable.Items[i].CreationDate.OptionListExclusive = TempReference.Items[i].CreationDate.OptionListExclusive;
				NewUdfSetupYesNoTable.Items[i].CreationDate.Mandatory = TempReference.Items[i].CreationDate.Mandatory;
				NewUdfSetupYesNoTable.Items[i].CreationDate.OptionListId = TempReference.Items[i].CreationDate.OptionListId;
				NewUdfSetupYesNoTable.Items[i].CreationDate.ResourceId =  TempReference.Items[i].CreationDate.ResourceId;
				NewUdfSetupYesNoTable.Items[i].CreationDate.Modifiable =  TempReference.Items[i].CreationDate.Modifiable;
				NewUdfSetupYesNoTable.Items[i].CreationDate.FieldLabel =  TempReference.Items[i].CreationDate.FieldLabel;
				NewUdfSetupYesNoTable.Items[i].CreationDate.FieldName = TempReference.Items[i].CreationDate.FieldName;
				NewUdfSetupYesNoTable.Items[i].CreationDate.Tag = TempReference.Items[i].CreationDate.Tag;
				// Creator uses the same text-style sequence as Name, including both user-key
				// flags. Whether those flags are true is whatever the library item holds; nothing
				// here sets them.
				NewUdfSetupYesNoTable.Items[i].Creator.MustBeUserOrGroupKey = TempReference.Items[i].Creator.MustBeUserOrGroupKey;
				NewUdfSetupYesNoTable.Items[i].Creator.MustBeUserKey = TempReference.Items[i].Creator.MustBeUserKey;
				NewUdfSetupYesNoTable.Items[i].Creator.MaximumCharacters = TempReference.Items[i].Creator.MaximumCharacters;
				NewUdfSetupYesNoTable.Items[i].Creator.MinimumCharacters =  TempReference.Items[i].Creator.MinimumCharacters;
				NewUdfSetupYesNoTable.Items[i].Creator.Value =  TempReference.Items[i].Creator.Value;
				NewUdfSetupYesNoTable.Items[i].Creator.Key = TempReference.Items[i].Creator.Key;
				NewUdfSetupYesNoTable.Items[i].Creator.OptionListDefined=  TempReference.Items[i].Creator.OptionListDefined;
				NewUdfSetupYesNoTable.Items[i].Creator.OptionListExclusive = TempReference.Items[i].Creator.OptionListExclusive;
				NewUdfSetupYesNoTable.Items[i].Creator.Mandatory = TempReference.Items[i].Creator.Mandatory;
				NewUdfSetupYesNoTable.Items[i].Creator.OptionListId = TempReference.Items[i].Creator.OptionListId;
				NewUdfSetupYesNoTable.Items[i].Creator.ResourceId =  TempReference.Items[i].Creator.ResourceId;
				NewUdfSetupYesNoTable.Items[i].Creator.Modifiable =  TempReference.Items[i].Creator.Modifiable;
				NewUdfSetupYesNoTable.Items[i].Creator.FieldLabel =  TempReference.Items[i].Creator.FieldLabel;
				NewUdfSetupYesNoTable.Items[i].Creator.FieldName = TempReference.Items[i].Creator.FieldName;
				NewUdfSetupYesNoTable.Items[i].Creator.Tag = TempReference.Items[i].Creator.Tag;
				// RequestedBy is copied with the same text-style sequence as Creator.
				NewUdfSetupYesNoTable.Items[i].RequestedBy.MustBeUserOrGroupKey = TempReference.Items[i].RequestedBy.MustBeUserOrGroupKey;
				NewUdfSetupYesNoTable.Items[i].RequestedBy.MustBeUserKey = TempReference.Items[i].RequestedBy.MustBeUserKey;
				NewUdfSetupYesNoTable.Items[i].RequestedBy.MaximumCharacters = TempReference.Items[i].RequestedBy.MaximumCharacters;
				NewUdfSetupYesNoTable.Items[i].RequestedBy.MinimumCharacters =  TempReference.Items[i].RequestedBy.MinimumCharacters;
				NewUdfSetupYesNoTable.Items[i].RequestedBy.Value =  TempReference.Items[i].RequestedBy.Value;
				NewUdfSetupYesNoTable.Items[i].RequestedBy.Key = TempReference.Items[i].RequestedBy.Key;
				NewUdfSetupYesNoTable.Items[i].RequestedBy.OptionListDefined=  TempReference.Items[i].RequestedBy.OptionListDefined;
				NewUdfSetupYesNoTable.Items[i].RequestedBy.OptionListExclusive = TempReference.Items[i].RequestedBy.OptionListExclusive;
				NewUdfSetupYesNoTable.Items[i].RequestedBy.Mandatory = TempReference.Items[i].RequestedBy.Mandatory;
				NewUdfSetupYesNoTable.Items[i].RequestedBy.OptionListId = TempReference.Items[i].RequestedBy.OptionListId;
				NewUdfSetupYesNoTable.Items[i].RequestedBy.ResourceId =  TempReference.Items[i].RequestedBy.ResourceId;
				NewUdfSetupYesNoTable.Items[i].RequestedBy.Modifiable =  TempReference.Items[i].RequestedBy.Modifiable;
				NewUdfSetupYesNoTable.Items[i].RequestedBy.FieldLabel =  TempReference.Items[i].RequestedBy.FieldLabel;
				NewUdfSetupYesNoTable.Items[i].RequestedBy.FieldName = TempReference.Items[i].RequestedBy.FieldName;
				NewUdfSetupYesNoTable.Items[i].RequestedBy.Tag = TempReference.Items[i].RequestedBy.Tag;
				// IsSystemField uses the short sequence: Value followed by the shared members. The
				// user-key flags and character limits are not copied for this kind of descriptor.
				NewUdfSetupYesNoTable.Items[i].IsSystemField.Value =  TempReference.Items[i].IsSystemField.Value;
				NewUdfSetupYesNoTable.Items[i].IsSystemField.Key = TempReference.Items[i].IsSystemField.Key;
				NewUdfSetupYesNoTable.Items[i].IsSystemField.OptionListDefined=  TempReference.Items[i].IsSystemField.OptionListDefined;
				NewUdfSetupYesNoTable.Items[i].IsSystemField.OptionListExclusive = TempReference.Items[i].IsSystemField.OptionListExclusive;
				NewUdfSetupYesNoTable.Items[i].IsSystemField.Mandatory = TempReference.Items[i].IsSystemField.Mandatory;
				NewUdfSetupYesNoTable.Items[i].IsSystemField.OptionListId = TempReference.Items[i].IsSystemField.OptionListId;
				NewUdfSetupYesNoTable.Items[i].IsSystemField.ResourceId =  TempReference.Items[i].IsSystemField.ResourceId;
				NewUdfSetupYesNoTable.Items[i].IsSystemField.Modifiable =  TempReference.Items[i].IsSystemField.Modifiable;
				NewUdfSetupYesNoTable.Items[i].IsSystemField.FieldLabel =  TempReference.Items[i].IsSystemField.FieldLabel;
				NewUdfSetupYesNoTable.Items[i].IsSystemField.FieldName = TempReference.Items[i].IsSystemField.FieldName;
				NewUdfSetupYesNoTable.Items[i].IsSystemField.Tag = TempReference.Items[i].IsSystemField.Tag;
				// IsInactive is copied with the same short sequence as IsSystemField.
				NewUdfSetupYesNoTable.Items[i].IsInactive.Value =  TempReference.Items[i].IsInactive.Value;
				NewUdfSetupYesNoTable.Items[i].IsInactive.Key = TempReference.Items[i].IsInactive.Key;
				NewUdfSetupYesNoTable.Items[i].IsInactive.OptionListDefined=  TempReference.Items[i].IsInactive.OptionListDefined;
				NewUdfSetupYesNoTable.Items[i].IsInactive.OptionListExclusive = TempReference.Items[i].IsInactive.OptionListExclusive;
				NewUdfSetupYesNoTable.Items[i].IsInactive.Mandatory = TempReference.Items[i].IsInactive.Mandatory;
				NewUdfSetupYesNoTable.Items[i].IsInactive.OptionListId = TempReference.Items[i].IsInactive.OptionListId;
				NewUdfSetupYesNoTable.Items[i].IsInactive.ResourceId =  TempReference.Items[i].IsInactive.ResourceId;
				NewUdfSetupYesNoTable.Items[i].IsInactive.Modifiable =  TempReference.Items[i].IsInactive.Modifiable;
				NewUdfSetupYesNoTable.Items[i].IsInactive.FieldLabel =  TempReference.Items[i].IsInactive.FieldLabel;
				NewUdfSetupYesNoTable.Items[i].IsInactive.FieldName = TempReference.Items[i].IsInactive.FieldName;
				NewUdfSetupYesNoTable.Items[i].IsInactive.Tag = TempReference.Items[i].IsInactive.Tag;
				// Owner goes back to the full text-style sequence, with user-key flags and
				// character limits.
				NewUdfSetupYesNoTable.Items[i].Owner.MustBeUserOrGroupKey = TempReference.Items[i].Owner.MustBeUserOrGroupKey;
				NewUdfSetupYesNoTable.Items[i].Owner.MustBeUserKey = TempReference.Items[i].Owner.MustBeUserKey;
				NewUdfSetupYesNoTable.Items[i].Owner.MaximumCharacters = TempReference.Items[i].Owner.MaximumCharacters;
				NewUdfSetupYesNoTable.Items[i].Owner.MinimumCharacters =  TempReference.Items[i].Owner.MinimumCharacters;
				NewUdfSetupYesNoTable.Items[i].Owner.Value =  TempReference.Items[i].Owner.Value;
				NewUdfSetupYesNoTable.Items[i].Owner.Key = TempReference.Items[i].Owner.Key;
				NewUdfSetupYesNoTable.Items[i].Owner.OptionListDefined=  TempReference.Items[i].Owner.OptionListDefined;
				NewUdfSetupYesNoTable.Items[i].Owner.OptionListExclusive = TempReference.Items[i].Owner.OptionListExclusive;
				NewUdfSetupYesNoTable.Items[i].Owner.Mandatory = TempReference.Items[i].Owner.Mandatory;
				NewUdfSetupYesNoTable.Items[i].Owner.OptionListId = TempReference.Items[i].Owner.OptionListId;
				NewUdfSetupYesNoTable.Items[i].Owner.ResourceId =  TempReference.Items[i].Owner.ResourceId;
				NewUdfSetupYesNoTable.Items[i].Owner.Modifiable =  TempReference.Items[i].Owner.Modifiable;
				NewUdfSetupYesNoTable.Items[i].Owner.FieldLabel =  TempReference.Items[i].Owner.FieldLabel;
				NewUdfSetupYesNoTable.Items[i].Owner.FieldName = TempReference.Items[i].Owner.FieldName;
				NewUdfSetupYesNoTable.Items[i].Owner.Tag = TempReference.Items[i].Owner.Tag;
				// ReadAccess is copied with the full text-style sequence, the same as Owner.
				NewUdfSetupYesNoTable.Items[i].ReadAccess.MustBeUserOrGroupKey = TempReference.Items[i].ReadAccess.MustBeUserOrGroupKey;
				NewUdfSetupYesNoTable.Items[i].ReadAccess.MustBeUserKey = TempReference.Items[i].ReadAccess.MustBeUserKey;
				NewUdfSetupYesNoTable.Items[i].ReadAccess.MaximumCharacters = TempReference.Items[i].ReadAccess.MaximumCharacters;
				NewUdfSetupYesNoTable.Items[i].ReadAccess.MinimumCharacters =  TempReference.Items[i].ReadAccess.MinimumCharacters;
				NewUdfSetupYesNoTable.Items[i].ReadAccess.Value =  TempReference.Items[i].ReadAccess.Value;
				NewUdfSetupYesNoTable.Items[i].ReadAccess.Key = TempReference.Items[i].ReadAccess.Key;
				NewUdfSetupYesNoTable.Items[i].ReadAccess.OptionListDefined=  TempReference.Items[i].ReadAccess.OptionListDefined;
				NewUdfSetupYesNoTable.Items[i].ReadAccess.OptionListExclusive = TempReference.Items[i].ReadAccess.OptionListExclusive;
				NewUdfSetupYesNoTable.Items[i].ReadAccess.Mandatory = TempReference.Items[i].ReadAccess.Mandatory;
				NewUdfSetupYesNoTable.Items[i].ReadAccess.OptionListId = TempReference.Items[i].ReadAccess.OptionListId;
				NewUdfSetupYesNoTable.Items[i].ReadAccess.ResourceId =  TempReference.Items[i].ReadAccess.ResourceId;
				NewUdfSetupYesNoTable.Items[i].ReadAccess.Modifiable =  TempReference.Items[i].ReadAccess.Modifiable;
				NewUdfSetupYesNoTable.Items[i].ReadAccess.FieldLabel =  TempReference.Items[i].ReadAccess.FieldLabel;
				NewUdfSetupYesNoTable.Items[i].ReadAccess.FieldName = TempReference.Items[i].ReadAccess.FieldName;
				NewUdfSetupYesNoTable.Items[i].ReadAccess.Tag = TempReference.Items[i].ReadAccess.Tag;
				// Default uses its own sequence: Value, then MaximumValue and MinimumValue in
				// place of character limits, then the shared members. No other descriptor in the
				// item copy carries value bounds.
				NewUdfSetupYesNoTable.Items[i].Default.Value =  TempReference.Items[i].Default.Value;
				// The bounds are copied after Value, and neither is checked against Value or
				// against each other here. For example, a Default with bounds 0 and 10 and a value
				// of 15 would be copied exactly as it stands.
				NewUdfSetupYesNoTable.Items[i].Default.MaximumValue = TempReference.Items[i].Default.MaximumValue;
				NewUdfSetupYesNoTable.Items[i].Default.MinimumValue = TempReference.Items[i].Default.MinimumValue;
				NewUdfSetupYesNoTable.Items[i].Default.Key = TempReference.Items[i].Default.Key;
				NewUdfSetupYesNoTable.Items[i].Default.OptionListDefined=  TempReference.Items[i].Default.OptionListDefined;
				NewUdfSetupYesNoTable.Items[i].Default.OptionListExclusive = TempReference.Items[i].Default.OptionListExclusive;
				NewUdfSetupYesNoTable.Items[i].Default.Mandatory = TempReference.Items[i].Default.Mandatory;
				NewUdfSetupYesNoTable.Items[i].Default.OptionListId = TempReference.Items[i].Default.OptionListId;
				NewUdfSetupYesNoTable.Items[i].Default.ResourceId =  TempReference.Items[i].Default.ResourceId;
				NewUdfSetupYesNoTable.Items[i].Default.Modifiable =  TempReference.Items[i].Default.Modifiable;
				NewUdfSetupYesNoTable.Items[i].Default.FieldLabel =  TempReference.Items[i].Default.FieldLabel;
				NewUdfSetupYesNoTable.Items[i].Default.FieldName = TempReference.Items[i].Default.FieldName;
				NewUdfSetupYesNoTable.Items[i].Default.Tag = TempReference.Items[i].Default.Tag;

				// OwnerAddressBook and Key are assigned directly, not member by member. How the
				// value is shared or duplicated depends on their type, which is not declared in
				// this method.
				NewUdfSetupYesNoTable.Items[i].OwnerAddressBook = TempReference.Items[i].OwnerAddressBook;
				// The item key is copied last, after all of the item's descriptors, which ends the
				// per-item work before the loop advances to the next index.
				NewUdfSetupYesNoTable.Items[i].Key =  TempReference.Items[i].Key;
			}

			// The copy now moves to the table's own descriptors. It uses the same per-kind
			// sequences as the items and starts with the text-style Name.
			NewUdfSetupYesNoTable.Name.MustBeUserOrGroupKey = TempReference.Name.MustBeUserOrGroupKey;
			NewUdfSetupYesNoTable.Name.MustBeUserKey = TempReference.Name.MustBeUserKey;
			NewUdfSetupYesNoTable.Name.MaximumCharacters = TempReference.Name.MaximumCharacters;
			NewUdfSetupYesNoTable.Name.MinimumCharacters =  TempReference.Name.MinimumCharacters;
			NewUdfSetupYesNoTable.Name.Value =  TempReference.Name.Value;
			NewUdfSetupYesNoTable.Name.Key = TempReference.Name.Key;
			NewUdfSetupYesNoTable.Name.OptionListDefined=  TempReference.Name.OptionListDefined;
			NewUdfSetupYesNoTable.Name.OptionListExclusive = TempReference.Name.OptionListExclusive;
			NewUdfSetupYesNoTable.Name.Mandatory = TempReference.Name.Mandatory;
			NewUdfSetupYesNoTable.Name.OptionListId = TempReference.Name.OptionListId;
			NewUdfSetupYesNoTable.Name.ResourceId =  TempReference.Name.ResourceId;
			NewUdfSetupYesNoTable.Name.Modifiable =  TempReference.Name.Modifiable;
			NewUdfSetupYesNoTable.Name.FieldLabel =  TempReference.Name.FieldLabel;
			NewUdfSetupYesNoTable.Name.FieldName = TempReference.Name.FieldName;
			NewUdfSetupYesNoTable.Name.Tag = TempReference.Name.Tag;
			// The table-level AlternateSortValue is copied with the text-style sequence, matching
			// the item-level copy.
			NewUdfSetupYesNoTable.AlternateSortValue.MustBeUserOrGroupKey = TempReference.AlternateSortValue.MustBeUserOrGroupKey;
			NewUdfSetupYesNoTable.AlternateSortValue.MustBeUserKey = TempReference.AlternateSortValue.MustBeUserKey;
			NewUdfSetupYesNoTable.AlternateSortValue.MaximumCharacters = TempReference.AlternateSortValue.MaximumCharacters;
			NewUdfSetupYesNoTable.AlternateSortValue.MinimumCharacters =  TempReference.AlternateSortValue.MinimumCharacters;
			NewUdfSetupYesNoTable.AlternateSortValue.Value =  TempReference.AlternateSortValue.Value;
			NewUdfSetupYesNoTable.AlternateSortValue.Key = TempReference.AlternateSortValue.Key;
			NewUdfSetupYesNoTable.AlternateSortValue.OptionListDefined=  TempReference.AlternateSortValue.OptionListDefined;
			NewUdfSetupYesNoTable.AlternateSortValue.OptionListExclusive = TempReference.AlternateSortValue.OptionListExclusive;
			NewUdfSetupYesNoTable.AlternateSortValue.Mandatory = TempReference.AlternateSortValue.Mandatory;
			NewUdfSetupYesNoTable.AlternateSortValue.OptionListId = TempReference.AlternateSortValue.OptionListId;
			NewUdfSetupYesNoTable.AlternateSortValue.ResourceId =  TempReference.AlternateSortValue.ResourceId;
			NewUdfSetupYesNoTable.AlternateSortValue.Modifiable =  TempReference.AlternateSortValue.Modifiable;
			NewUdfSetupYesNoTable.AlternateSortValue.FieldLabel =  TempReference.AlternateSortValue.FieldLabel;
			NewUdfSetupYesNoTable.AlternateSortValue.FieldName = TempReference.AlternateSortValue.FieldName;
			NewUdfSetupYesNoTable.AlternateSortValue.Tag = TempReference.AlternateSortValue.Tag;
			// The table's CreationDate follows the same date-style sequence as the item date
			// fields. Its values come from the library table, while the three patterns come from
			// MxDateTime.
			NewUdfSetupYesNoTable.CreationDate.NullPossible = TempReference.CreationDate.NullPossible;
			NewUdfSetupYesNoTable.CreationDate.TimeValue =  TempReference.CreationDate.TimeValue;
			NewUdfSetupYesNoTable.CreationDate.DateValue =  TempReference.CreationDate.DateValue;
			NewUdfSetupYesNoTable.CreationDate.Value =  TempReference.CreationDate.Value;
			// As with the item date fields, these three patterns are read from MxDateTime rather
			// than from the library table. The table therefore ends up with the same patterns as
			// each of its items.
			NewUdfSetupYesNoTable.CreationDate.MxTimePattern =  Valraria.Data.MxDateTime.MxTimePattern;
			NewUdfSetupYesNoTable.CreationDate.MxDatePattern =  Valraria.Data.MxDateTime.MxDatePattern;
			NewUdfSetupYesNoTable.CreationDate.MxDateTimePattern =  Valraria.Data.MxDateTime.MxDateTimePattern;
			NewUdfSetupYesNoTable.CreationDate.Key = TempReference.CreationDate.Key;
			NewUdfSetupYesNoTable.CreationDate.OptionListDefined=  TempReference.CreationDate.OptionListDefined;
			NewUdfSetupYesNoTable.CreationDate.OptionListExclusive = TempReference.CreationDate.OptionListExclusive;
			NewUdfSetupYesNoTable.CreationDate.Mandatory = TempReference.CreationDate.Mandatory;
			NewUdfSetupYesNoTable.CreationDate.OptionListId = TempReference.CreationDate.OptionListId;
			NewUdfSetupYesNoTable.CreationDate.ResourceId =  TempReference.CreationDate.ResourceId;
			NewUdfSetupYesNoTable.CreationDate.Modifiable =  TempReference.CreationDate.Modifiable;
			NewUdfSetupYesNoTable.CreationDate.FieldLabel =  TempReference.CreationDate.FieldLabel;
			NewUdfSetupYesNoTable.CreationDate.FieldName = TempReference.CreationDate.FieldName;
			NewUdfSetupYesNoTable.CreationDate.Tag = TempReference.CreationDate.Tag;
			// Creator at table level uses the full text-style sequence.
			NewUdfSetupYesNoTable.Creator.MustBeUserOrGroupKey = TempReference.Creator.MustBeUserOrGroupKey;
			NewUdfSetupYesNoTable.Creator.MustBeUserKey = TempReference.Creator.MustBeUserKey;
			NewUdfSetupYesNoTable.Creator.MaximumCharacters = TempReference.Creator.MaximumCharacters;
			NewUdfSetupYesNoTable.Creator.MinimumCharacters =  TempReference.Creator.MinimumCharacters;
			NewUdfSetupYesNoTable.Creator.Value =  TempReference.Creator.Value;
			NewUdfSetupYesNoTable.Creator.Key = TempReference.Creator.Key;
			NewUdfSetupYesNoTable.Creator.OptionListDefined=  TempReference.Creator.OptionListDefined;
			NewUdfSetupYesNoTable.Creator.OptionListExclusive = TempReference.Creator.OptionListExclusive;
			NewUdfSetupYesNoTable.Creator.Mandatory = TempReference.Creator.Mandatory;
			NewUdfSetupYesNoTable.Creator.OptionListId = TempReference.Creator.OptionListId;
			NewUdfSetupYesNoTable.Creator.ResourceId =  TempReference.Creator.ResourceId;
			NewUdfSetupYesNoTable.Creator.Modifiable =  TempReference.Creator.Modifiable;
			NewUdfSetupYesNoTable.Creator.FieldLabel =  TempReference.Creator.FieldLabel;
			NewUdfSetupYesNoTable.Creator.FieldName = TempReference.Creator.FieldName;
			NewUdfSetupYesNoTable.Creator.Tag = TempReference.Creator.Tag;
			// RequestedBy at table level uses the full text-style sequence.
			NewUdfSetupYesNoTable.RequestedBy.MustBeUserOrGroupKey = TempReference.RequestedBy.MustBeUserOrGroupKey;
			NewUdfSetupYesNoTable.RequestedBy.MustBeUserKey = TempReference.RequestedBy.MustBeUserKey;
			NewUdfSetupYesNoTable.RequestedBy.MaximumCharacters = TempReference.RequestedBy.MaximumCharacters;
			NewUdfSetupYesNoTable.RequestedBy.MinimumCharacters =  TempReference.RequestedBy.MinimumCharacters;
			NewUdfSetupYesNoTable.RequestedBy.Value =  TempReference.RequestedBy.Value;
			NewUdfSetupYesNoTable.RequestedBy.Key = TempReference.RequestedBy.Key;
			NewUdfSetupYesNoTable.RequestedBy.OptionListDefined=  TempReference.RequestedBy.OptionListDefined;
			NewUdfSetupYesNoTable.RequestedBy.OptionListExclusive = TempReference.RequestedBy.OptionListExclusive;
			NewUdfSetupYesNoTable.RequestedBy.Mandatory = TempReference.RequestedBy.Mandatory;
			NewUdfSetupYesNoTable.RequestedBy.OptionListId = TempReference.RequestedBy.OptionListId;
			NewUdfSetupYesNoTable.RequestedBy.ResourceId =  TempReference.RequestedBy.ResourceId;
			NewUdfSetupYesNoTable.RequestedBy.Modifiable =  TempReference.RequestedBy.Modifiable;
			NewUdfSetupYesNoTable.RequestedBy.FieldLabel =  TempReference.RequestedBy.FieldLabel;
			NewUdfSetupYesNoTable.RequestedBy.FieldName = TempReference.RequestedBy.FieldName;
			NewUdfSetupYesNoTable.RequestedBy.Tag = TempReference.RequestedBy.Tag;
			// Owner at table level uses the full text-style sequence.
			NewUdfSetupYesNoTable.Owner.MustBeUserOrGroupKey = TempReference.Owner.MustBeUserOrGroupKey;
			NewUdfSetupYesNoTable.Owner.MustBeUserKey = TempReference.Owner.MustBeUserKey;
			NewUdfSetupYesNoTable.Owner.MaximumCharacters = TempReference.Owner.MaximumCharacters;
			NewUdfSetupYesNoTable.Owner.MinimumCharacters =  TempReference.Owner.MinimumCharacters;
			NewUdfSetupYesNoTable.Owner.Value =  TempReference.Owner.Value;
			NewUdfSetupYesNoTable.Owner.Key = TempReference.Owner.Key;
			NewUdfSetupYesNoTable.Owner.OptionListDefined=  TempReference.Owner.OptionListDefined;
			NewUdfSetupYesNoTable.Owner.OptionListExclusive = TempReference.Owner.OptionListExclusive;
			NewUdfSetupYesNoTable.Owner.Mandatory = TempReference.Owner.Mandatory;
			NewUdfSetupYesNoTable.Owner.OptionListId = TempReference.Owner.OptionListId;
			NewUdfSetupYesNoTable.Owner.ResourceId =  TempReference.Owner.ResourceId;
			NewUdfSetupYesNoTable.Owner.Modifiable =  TempReference.Owner.Modifiable;
			NewUdfSetupYesNoTable.Owner.FieldLabel =  TempReference.Owner.FieldLabel;
			NewUdfSetupYesNoTable.Owner.FieldName = TempReference.Owner.FieldName;
			NewUdfSetupYesNoTable.Owner.Tag = TempReference.Owner.Tag;
			// ReadAccess at table level uses the full text-style sequence.
			NewUdfSetupYesNoTable.ReadAccess.MustBeUserOrGroupKey = TempReference.ReadAccess.MustBeUserOrGroupKey;
			NewUdfSetupYesNoTable.ReadAccess.MustBeUserKey = TempReference.ReadAccess.MustBeUserKey;
			NewUdfSetupYesNoTable.ReadAccess.MaximumCharacters = TempReference.ReadAccess.MaximumCharacters;
			NewUdfSetupYesNoTable.ReadAccess.MinimumCharacters =  TempReference.ReadAccess.MinimumCharacters;
			NewUdfSetupYesNoTable.ReadAccess.Value =  TempReference.ReadAccess.Value;
			NewUdfSetupYesNoTable.ReadAccess.Key = TempReference.ReadAccess.Key;
			NewUdfSetupYesNoTable.ReadAccess.OptionListDefined=  TempReference.ReadAccess.OptionListDefined;
			NewUdfSetupYesNoTable.ReadAccess.OptionListExclusive = TempReference.ReadAccess.OptionListExclusive;
			NewUdfSetupYesNoTable.ReadAccess.Mandatory = TempReference.ReadAccess.Mandatory;
			NewUdfSetupYesNoTable.ReadAccess.OptionListId = TempReference.ReadAccess.OptionListId;
			NewUdfSetupYesNoTable.ReadAccess.ResourceId =  TempReference.ReadAccess.ResourceId;
			NewUdfSetupYesNoTable.ReadAccess.Modifiable =  TempReference.ReadAccess.Modifiable;
			NewUdfSetupYesNoTable.ReadAccess.FieldLabel =  TempReference.ReadAccess.FieldLabel;
			NewUdfSetupYesNoTable.ReadAccess.FieldName = TempReference.ReadAccess.FieldName;
			NewUdfSetupYesNoTable.ReadAccess.Tag = TempReference.ReadAccess.Tag;
			// The table's Mandatory descriptor uses the short sequence. Its own Mandatory member
			// is copied too, so Mandatory.Mandatory is a separate value from Mandatory.Value.
			NewUdfSetupYesNoTable.Mandatory.Value =  TempReference.Mandatory.Value;
			NewUdfSetupYesNoTable.Mandatory.Key = TempReference.Mandatory.Key;
			NewUdfSetupYesNoTable.Mandatory.OptionListDefined=  TempReference.Mandatory.OptionListDefined;
			NewUdfSetupYesNoTable.Mandatory.OptionListExclusive = TempReference.Mandatory.OptionListExclusive;
			NewUdfSetupYesNoTable.Mandatory.Mandatory = TempReference.Mandatory.Mandatory;
			NewUdfSetupYesNoTable.Mandatory.OptionListId = TempReference.Mandatory.OptionListId;
			NewUdfSetupYesNoTable.Mandatory.ResourceId =  TempReference.Mandatory.ResourceId;
			NewUdfSetupYesNoTable.Mandatory.Modifiable =  TempReference.Mandatory.Modifiable;
			NewUdfSetupYesNoTable.Mandatory.FieldLabel =  TempReference.Mandatory.FieldLabel;
			NewUdfSetupYesNoTable.Mandatory.FieldName = TempReference.Mandatory.FieldName;
			NewUdfSetupYesNoTable.Mandatory.Tag = TempReference.Mandatory.Tag;
			// Inactive at table level is copied with the short sequence, in the same way as the
			// item-level IsInactive.
			NewUdfSetupYesNoTable.Inactive.Value =  TempReference.Inactive.Value;
			NewUdfSetupYesNoTable.Inactive.Key = TempReference.Inactive.Key;
			NewUdfSetupYesNoTable.Inactive.OptionListDefined=  TempReference.Inactive.OptionListDefined;
			NewUdfSetupYesNoTable.Inactive.OptionListExclusive = TempReference.Inactive.OptionListExclusive;
			NewUdfSetupYesNoTable.Inactive.Mandatory = TempReference.Inactive.Mandatory;
			NewUdfSetupYesNoTable.Inactive.OptionListId = TempReference.Inactive.OptionListId;
			NewUdfSetupYesNoTable.Inactive.ResourceId =  TempReference.Inactive.ResourceId;
			NewUdfSetupYesNoTable.Inactive.Modifiable =  TempReference.Inactive.Modifiable;
			NewUdfSetupYesNoTable.Inactive.FieldLabel =  TempReference.Inactive.FieldLabel;
			NewUdfSetupYesNoTable.Inactive.FieldName = TempReference.Inactive.FieldName;
			NewUdfSetupYesNoTable.Inactive.Tag = TempReference.Inactive.Tag;
			// ParentFolder is copied with the full text-style sequence. It appears only at table
			// level; the per-item loop never touches a ParentFolder member.
			NewUdfSetupYesNoTable.ParentFolder.MustBeUserOrGroupKey = TempReference.ParentFolder.MustBeUserOrGroupKey;
			NewUdfSetupYesNoTable.ParentFolder.MustBeUserKey = TempReference.ParentFolder.MustBeUserKey;
			NewUdfSetupYesNoTable.ParentFolder.MaximumCharacters = TempReference.ParentFolder.MaximumCharacters;
			NewUdfSetupYesNoTable.ParentFolder.MinimumCharacters =  TempReference.ParentFolder.MinimumCharacters;
			NewUdfSetupYesNoTable.ParentFolder.Value =  TempReference.ParentFolder.Value;
			NewUdfSetupYesNoTable.ParentFolder.Key = TempReference.ParentFolder.Key;
			NewUdfSetupYesNoTable.ParentFolder.OptionListDefined=  TempReference.ParentFolder.OptionListDefined;
			NewUdfSetupYesNoTable.ParentFolder.OptionListExclusive = TempReference.ParentFolder.OptionListExclusive;
			NewUdfSetupYesNoTable.ParentFolder.Mandatory = TempReference.ParentFolder.Mandatory;
			NewUdfSetupYesNoTable.ParentFolder.OptionListId = TempReference.ParentFolder.OptionListId;
			NewUdfSetupYesNoTable.ParentFolder.ResourceId =  TempReference.ParentFolder.ResourceId;
			NewUdfSetupYesNoTable.ParentFolder.Modifiable =  TempReference.ParentFolder.Modifiable;
			NewUdfSetupYesNoTable.ParentFolder.FieldLabel =  TempReference.ParentFolder.FieldLabel;
			NewUdfSetupYesNoTable.ParentFolder.FieldName = TempReference.ParentFolder.FieldName;
			NewUdfSetupYesNoTable.ParentFolder.Tag = TempReference.ParentFolder.Tag;
			// Company, Individual and Contact are each copied with the short sequence of Value
			// plus the shared members. This group is the only place in the table-level copy where
			// these three descriptors appear.
			NewUdfSetupYesNoTable.Company.Value =  TempReference.Company.Value;
			NewUdfSetupYesNoTable.Company.Key = TempReference.Company.Key;
			NewUdfSetupYesNoTable.Company.OptionListDefined=  TempReference.Company.OptionListDefined;
			NewUdfSetupYesNoTable.Company.OptionListExclusive = TempReference.Company.OptionListExclusive;
			NewUdfSetupYesNoTable.Company.Mandatory = TempReference.Company.Mandatory;
			NewUdfSetupYesNoTable.Company.OptionListId = TempReference.Company.OptionListId;
			NewUdfSetupYesNoTable.Company.ResourceId =  TempReference.Company.ResourceId;
			NewUdfSetupYesNoTable.Company.Modifiable =  TempReference.Company.Modifiable;
			NewUdfSetupYesNoTable.Company.FieldLabel =  TempReference.Company.FieldLabel;
			NewUdfSetupYesNoTable.Company.FieldName = TempReference.Company.FieldName;
			NewUdfSetupYesNoTable.Company.Tag = TempReference.Company.Tag;
			// Individual is copied with the same short sequence as Company.
			NewUdfSetupYesNoTable.Individual.Value =  TempReference.Individual.Value;
			NewUdfSetupYesNoTable.Individual.Key = TempReference.Individual.Key;
			NewUdfSetupYesNoTable.Individual.OptionListDefined=  TempReference.Individual.OptionListDefined;
			NewUdfSetupYesNoTable.Individual.OptionListExclusive = TempReference.Individual.OptionListExclusive;
			NewUdfSetupYesNoTable.Individual.Mandatory = TempReference.Individual.Mandatory;
			NewUdfSetupYesNoTable.Individual.OptionListId = TempReference.Individual.OptionListId;
			NewUdfSetupYesNoTable.Individual.ResourceId =  TempReference.Individual.ResourceId;
			NewUdfSetupYesNoTable.Individual.Modifiable =  TempReference.Individual.Modifiable;
			NewUdfSetupYesNoTable.Individual.FieldLabel =  TempReference.Individual.FieldLabel;
			NewUdfSetupYesNoTable.Individual.FieldName = TempReference.Individual.FieldName;
			NewUdfSetupYesNoTable.Individual.Tag = TempReference.Individual.Tag;
			// Contact is copied with the same short sequence as Company.
			NewUdfSetupYesNoTable.Contact.Value =  TempReference.Contact.Value;
			NewUdfSetupYesNoTable.Contact.Key = TempReference.Contact.Key;
			NewUdfSetupYesNoTable.Contact.OptionListDefined=  TempReference.Contact.OptionListDefined;
			NewUdfSetupYesNoTable.Contact.OptionListExclusive = TempReference.Contact.OptionListExclusive;
			NewUdfSetupYesNoTable.Contact.Mandatory = TempReference.Contact.Mandatory;
			NewUdfSetupYesNoTable.Contact.OptionListId = TempReference.Contact.OptionListId;
			NewUdfSetupYesNoTable.Contact.ResourceId =  TempReference.Contact.ResourceId;
			NewUdfSetupYesNoTable.Contact.Modifiable =  TempReference.Contact.Modifiable;
			NewUdfSetupYesNoTable.Contact.FieldLabel =  TempReference.Contact.FieldLabel;
			NewUdfSetupYesNoTable.Contact.FieldName = TempReference.Contact.FieldName;
			NewUdfSetupYesNoTable.Contact.Tag = TempReference.Contact.Tag;
			// From here on, members are assigned directly rather than as descriptors. ToContact,
			// ToIndividual and ToCompany are copied one for one, separately from the Contact,
			// Individual and Company descriptors above.
			NewUdfSetupYesNoTable.ToContact =  TempReference.ToContact;
			NewUdfSetupYesNoTable.ToIndividual =  TempReference.ToIndividual;
			NewUdfSetupYesNoTable.ToCompany =  TempReference.ToCompany;
			// Each For flag from the library table, ForResult through ForAbEntry, is copied as
			// given. None of them is derived from another member in this method.
			NewUdfSetupYesNoTable.ForResult =  TempReference.ForResult;
			NewUdfSetupYesNoTable.ForUser =  TempReference.ForUser;
			NewUdfSetupYesNoTable.ForCampaign =  TempReference.ForCampaign;
			NewUdfSetupYesNoTable.ForCSCase =  TempReference.ForCSCase;
			NewUdfSetupYesNoTable.ForOpportunity =  TempReference.ForOpportunity;
			NewUdfSetupYesNoTable.ForAbEntry =  TempReference.ForAbEntry;
			// Deletable is copied straight from the library table, with no override for a newly
			// created table.
			NewUdfSetupYesNoTable.Deletable =  TempReference.Deletable;

			// The table's OwnerAddressBook is assigned directly, in the same way as each item's.
			NewUdfSetupYesNoTable.OwnerAddressBook =  TempReference.OwnerAddressBook;
			// The table key is the last assignment. Reaching this line means every copy succeeded,
			// so the method returns true with a fully copied table and a null errMsg.
			NewUdfSetupYesNoTable.Key =  TempReference.Key;
		}
		catch(MxException e)
		{
			// Only MxException reaches this point. The table out parameter keeps whatever state
			// the copy had reached: null if the library constructor threw, or a partly filled
			// object if a later member read threw.
			blnSuccess = false;
			// A fresh ErrorMessage is created only on failure, so a non-null errMsg goes with a
			// false result. Nothing is logged or rethrown; the client learns of the failure only
			// through these two out values.
			errMsg = new ErrorMessage();
			// The library exception's detail and message text are passed to the client unchanged,
			// as the ErrorMessage's Detail and Message.
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}

		// The result is true unless the MxException handler ran. Callers should check it before
		// using the table, since on failure the table can be null or partly copied.
		return blnSuccess;
	}
}
