/*
 * Builds a new, unsaved UdfSetupTable through the Valraria.Data layer and returns it to a SOAP
 * caller as the service's own serializable UdfSetupTable transfer type. The single web method
 * first clears both out parameters. It then constructs the data-layer table and sizes a transfer
 * item array to its item count. Next it copies each item's nested field descriptors member by
 * member, and then the table-level descriptors and plain flags. No state is shared between calls,
 * since the data-layer object lives only for one request. An MxException during construction or
 * copying becomes a false return with a filled ErrorMessage; other exception types are not caught
 * here.
 */
using System.Web;
using System.Web.Services;
using Valraria.Data;
using System.Web.Services.Protocols;


[WebService (Namespace="Valraria.WebService.Data")]
[WebServiceBinding(ConformsTo=WsiProfiles.BasicProfile1_1)]

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
	/// <summary>
	/// Exposed as a SOAP operation: the bool return carries success, and the two out parameters
	/// travel back in the same response. On success NewUdfSetupTable is filled and errMsg stays
	/// null. On an MxException the result is false and errMsg holds the data-layer text. If that
	/// exception is raised after NewUdfSetupTable has been assigned, it is not reset to null, so a
	/// caller should branch on the return value rather than on whether a table arrived.
	/// </summary>
	[WebMethod]
	public bool CreateNewUdfSetupTable(
		out UdfSetupTable NewUdfSetupTable,
		out ErrorMessage errMsg)
	{
		// Starts as true, and the catch block is the only place that sets it to false, so any run
		// that reaches the end of the try returns true.
		bool success = true;
		// C# requires every out parameter to be definitely assigned before the method returns,
		// including through the catch. Setting both to null up front satisfies that on all paths
		// and makes null what a failing constructor leaves behind.
		NewUdfSetupTable = null;
		// Stays null unless the catch runs, so a non-null errMsg always comes with a false return.
		errMsg = null;

		// The try spans the construction and every copy below, so an MxException from any
		// data-layer getter is reported the same way as one from the constructor.
		try
		{
			// The full name is needed because the unqualified UdfSetupTable resolves to the
			// service's own transfer type, which takes precedence over the one imported from
			// Valraria.Data. Renaming or moving either type changes which one each side of every
			// assignment below refers to. This data-layer object is built fresh and is never
			// loaded or saved here, so what the caller receives is the default state of a new
			// table. An MxException thrown by this constructor is caught below.
			Valraria.Data.UdfSetupTable udfSetupTable = new Valraria.Data.UdfSetupTable();
			// The transfer object is created before any copying. The assignments that follow write
			// straight into its member objects (Name, SingleSelection, CreationDate and the rest)
			// without creating them, so those members must already exist when this constructor
			// returns. A null one would throw a NullReferenceException, which the catch below does
			// not handle.
			NewUdfSetupTable = new UdfSetupTable();
			// The array length is fixed to the data-layer item count, so index i on one side
			// always matches index i on the other. With a count of zero the caller receives an
			// empty array, not a null one.
			NewUdfSetupTable.Items = new UdfSetupTableItem[udfSetupTable.Items.Count];
			// Count is read again on each pass, and the same index addresses both collections.
			// With two items, for example, i takes 0 and then 1, and each pass makes 144 member
			// assignments. That is 288 in all before the table-level copy starts.
			for (int i = 0; i < udfSetupTable.Items.Count; i++)
			{
				// A new array holds only null references, so each slot needs its own item before
				// any member can be set. The item's nested groups (Name, Default and so on) must
				// likewise come from its constructor, because nothing below allocates them.
				NewUdfSetupTable.Items[i] = new UdfSetupTableItem();
				// Name uses the text-field shape, fifteen assignments in all. First come four
				// constraints: must be a user or group key, must be a user key, and the maximum
				// and minimum character counts. Then come the eleven descriptor properties that
				// every group in this method copies. A property added to either type but not
				// listed here is left at the transfer type's default.
				NewUdfSetupTable.Items[i].Name.MustBeUserOrGroupKey = udfSetupTable.Items[i].Name.MustBeUserOrGroupKey;
				NewUdfSetupTable.Items[i].Name.MustBeUserKey = udfSetupTable.Items[i].Name.MustBeUserKey;
				NewUdfSetupTable.Items[i].Name.MaximumCharacters = udfSetupTable.Items[i].Name.MaximumCharacters;
				NewUdfSetupTable.Items[i].Name.MinimumCharacters = udfSetupTable.Items[i].Name.MinimumCharacters;
				NewUdfSetupTable.Items[i].Name.Value = udfSetupTable.Items[i].Name.Value;
				NewUdfSetupTable.Items[i].Name.Key = udfSetupTable.Items[i].Name.Key;
				NewUdfSetupTable.Items[i].Name.OptionListDefined = udfSetupTable.Items[i].Name.OptionListDefined;
				NewUdfSetupTable.Items[i].Name.OptionListExclusive = udfSetupTable.Items[i].Name.OptionListExclusive;
				NewUdfSetupTable.Items[i].Name.Mandatory = udfSetupTable.Items[i].Name.Mandatory;
				NewUdfSetupTable.Items[i].Name.OptionListId = udfSetupTable.Items[i].Name.OptionListId;
				NewUdfSetupTable.Items[i].Name.ResourceId = udfSetupTable.Items[i].Name.ResourceId;
				NewUdfSetupTable.Items[i].Name.Modifiable = udfSetupTable.Items[i].Name.Modifiable;
				NewUdfSetupTable.Items[i].Name.FieldLabel = udfSetupTable.Items[i].Name.FieldLabel;
				NewUdfSetupTable.Items[i].Name.FieldName = udfSetupTable.Items[i].Name.FieldName;
				NewUdfSetupTable.Items[i].Name.Tag = udfSetupTable.Items[i].Name.Tag;
				// AlternateSortValue repeats Name's fifteen-property text shape in the same order,
				// so the blocks can be compared line by line when a property is added.
				NewUdfSetupTable.Items[i].AlternateSortValue.MustBeUserOrGroupKey = udfSetupTable.Items[i].AlternateSortValue.MustBeUserOrGroupKey;
				NewUdfSetupTable.Items[i].AlternateSortValue.MustBeUserKey = udfSetupTable.Items[i].AlternateSortValue.MustBeUserKey;
				NewUdfSetupTable.Items[i].AlternateSortValue.MaximumCharacters = udfSetupTable.Items[i].AlternateSortValue.MaximumCharacters;
				NewUdfSetupTable.Items[i].AlternateSortValue.MinimumCharacters = udfSetupTable.Items[i].AlternateSortValue.MinimumCharacters;
				NewUdfSetupTable.Items[i].AlternateSortValue.Value = udfSetupTable.Items[i].AlternateSortValue.Value;
				NewUdfSetupTable.Items[i].AlternateSortValue.Key = udfSetupTable.Items[i].AlternateSortValue.Key;
				NewUdfSetupTable.Items[i].AlternateSortValue.OptionListDefined = udfSetupTable.Items[i].AlternateSortValue.OptionListDefined;
				NewUdfSetupTable.Items[i].AlternateSortValue.OptionListExclusive = udfSetupTable.Items[i].AlternateSortValue.OptionListExclusive;
				NewUdfSetupTable.Items[i].AlternateSortValue.Mandatory = udfSetupTable.Items[i].AlternateSortValue.Mandatory;
				NewUdfSetupTable.Items[i].AlternateSortValue.OptionListId = udfSetupTable.Items[i].AlternateSortValue.OptionListId;
				NewUdfSetupTable.Items[i].AlternateSortValue.ResourceId = udfSetupTable.Items[i].AlternateSortValue.ResourceId;
				NewUdfSetupTable.Items[i].AlternateSortValue.Modifiable = udfSetupTable.Items[i].AlternateSortValue.Modifiable;
				NewUdfSetupTable.Items[i].AlternateSortValue.FieldLabel = udfSetupTable.Items[i].AlternateSortValue.FieldLabel;
				NewUdfSetupTable.Items[i].AlternateSortValue.FieldName = udfSetupTable.Items[i].AlternateSortValue.FieldName;
				NewUdfSetupTable.Items[i].AlternateSortValue.Tag = udfSetupTable.Items[i].AlternateSortValue.Tag;
				// CreationDate uses a date shape instead of the character limits. It copies the
				// null-allowed flag, separate time and date parts and the combined Value, then
				// three format patterns, then the remaining shared descriptor properties.
				NewUdfSetupTable.Items[i].CreationDate.NullPossible = udfSetupTable.Items[i].CreationDate.NullPossible;
				NewUdfSetupTable.Items[i].CreationDate.TimeValue = udfSetupTable.Items[i].CreationDate.TimeValue;
				NewUdfSetupTable.Items[i].CreationDate.DateValue = udfSetupTable.Items[i].CreationDate.DateValue;
				NewUdfSetupTable.Items[i].CreationDate.Value = udfSetupTable.Items[i].CreationDate.Value;
				// The three patterns are read from static members of Valraria.Data.MxDateTime, not
				// from this item's CreationDate. Every item and the table-level CreationDate below
				// therefore receive the same pattern values.
				NewUdfSetupTable.Items[i].CreationDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
				NewUdfSetupTable.Items[i].CreationDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
				NewUdfSetupTable.Items[i].CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
				// From Key onward come the ten shared descriptor properties that every group
				// copies after its Value.
				NewUdfSetupTable.Items[i].CreationDate.Key = udfSetupTable.Items[i].CreationDate.Key;
				NewUdfSetupTable.Items[i].CreationDate.OptionListDefined = udfSetupTable.Items[i].CreationDate.OptionListDefined;
				NewUdfSetupTable.Items[i].CreationDate.OptionListExclusive = udfSetupTable.Items[i].CreationDate.OptionListExclusive;
				NewUdfSetupTable.Items[i].CreationDate.Mandatory = udfSetupTable.Items[i].CreationDate.Mandatory;
				NewUdfSetupTable.Items[i].CreationDate.OptionListId = udfSetupTable.Items[i].CreationDate.OptionListId;
				NewUdfSetupTable.Items[i].CreationDate.ResourceId = udfSetupTable.Items[i].CreationDate.ResourceId;
				NewUdfSetupTable.Items[i].CreationDate.Modifiable = udfSetupTable.Items[i].CreationDate.Modifiable;
				NewUdfSetupTable.Items[i].CreationDate.FieldLabel = udfSetupTable.Items[i].CreationDate.FieldLabel;
				NewUdfSetupTable.Items[i].CreationDate.FieldName = udfSetupTable.Items[i].CreationDate.FieldName;
				NewUdfSetupTable.Items[i].CreationDate.Tag = udfSetupTable.Items[i].CreationDate.Tag;
				// Creator, and RequestedBy after it, repeat Name's fifteen-property text shape.
				NewUdfSetupTable.Items[i].Creator.MustBeUserOrGroupKey = udfSetupTable.Items[i].Creator.MustBeUserOrGroupKey;
				NewUdfSetupTable.Items[i].Creator.MustBeUserKey = udfSetupTable.Items[i].Creator.MustBeUserKey;
				NewUdfSetupTable.Items[i].Creator.MaximumCharacters = udfSetupTable.Items[i].Creator.MaximumCharacters;
				NewUdfSetupTable.Items[i].Creator.MinimumCharacters = udfSetupTable.Items[i].Creator.MinimumCharacters;
				NewUdfSetupTable.Items[i].Creator.Value = udfSetupTable.Items[i].Creator.Value;
				NewUdfSetupTable.Items[i].Creator.Key = udfSetupTable.Items[i].Creator.Key;
				NewUdfSetupTable.Items[i].Creator.OptionListDefined = udfSetupTable.Items[i].Creator.OptionListDefined;
				NewUdfSetupTable.Items[i].Creator.OptionListExclusive = udfSetupTable.Items[i].Creator.OptionListExclusive;
				NewUdfSetupTable.Items[i].Creator.Mandatory = udfSetupTable.Items[i].Creator.Mandatory;
				NewUdfSetupTable.Items[i].Creator.OptionListId = udfSetupTable.Items[i].Creator.OptionListId;
				NewUdfSetupTable.Items[i].Creator.ResourceId = udfSetupTable.Items[i].Creator.ResourceId;
				NewUdfSetupTable.Items[i].Creator.Modifiable = udfSetupTable.Items[i].Creator.Modifiable;
				NewUdfSetupTable.Items[i].Creator.FieldLabel = udfSetupTable.Items[i].Creator.FieldLabel;
				NewUdfSetupTable.Items[i].Creator.FieldName = udfSetupTable.Items[i].Creator.FieldName;
				NewUdfSetupTable.Items[i].Creator.Tag = udfSetupTable.Items[i].Creator.Tag;
				NewUdfSetupTable.Items[i].RequestedBy.MustBeUserOrGroupKey = udfSetupTable.Items[i].RequestedBy.MustBeUserOrGroupKey;
				NewUdfSetupTable.Items[i].RequestedBy.MustBeUserKey = udfSetupTable.Items[i].RequestedBy.MustBeUserKey;
				NewUdfSetupTable.Items[i].RequestedBy.MaximumCharacters = udfSetupTable.Items[i].RequestedBy.MaximumCharacters;
				NewUdfSetupTable.Items[i].RequestedBy.MinimumCharacters = udfSetupTable.Items[i].RequestedBy.MinimumCharacters;
				NewUdfSetupTable.Items[i].RequestedBy.Value = udfSetupTable.Items[i].RequestedBy.Value;
				NewUdfSetupTable.Items[i].RequestedBy.Key = udfSetupTable.Items[i].RequestedBy.Key;
				NewUdfSetupTable.Items[i].RequestedBy.OptionListDefined = udfSetupTable.Items[i].RequestedBy.OptionListDefined;
				NewUdfSetupTable.Items[i].RequestedBy.OptionListExclusive = udfSetupTable.Items[i].RequestedBy.OptionListExclusive;
				NewUdfSetupTable.Items[i].RequestedBy.Mandatory = udfSetupTable.Items[i].RequestedBy.Mandatory;
				NewUdfSetupTable.Items[i].RequestedBy.OptionListId = udfSetupTable.Items[i].RequestedBy.OptionListId;
				NewUdfSetupTable.Items[i].RequestedBy.ResourceId = udfSetupTable.Items[i].RequestedBy.ResourceId;
				NewUdfSetupTable.Items[i].RequestedBy.Modifiable = udfSetupTable.Items[i].RequestedBy.Modifiable;
				NewUdfSetupTable.Items[i].RequestedBy.FieldLabel = udfSetupTable.Items[i].RequestedBy.FieldLabel;
				NewUdfSetupTable.Items[i].RequestedBy.FieldName = udfSetupTable.Items[i].RequestedBy.FieldName;
				NewUdfSetupTable.Items[i].RequestedBy.Tag = udfSetupTable.Items[i].RequestedBy.Tag;
				// IsSystemField, and IsInactive after it, carry no character or key constraints.
				// Only the eleven shared properties are copied for each.
				NewUdfSetupTable.Items[i].IsSystemField.Value = udfSetupTable.Items[i].IsSystemField.Value;
				NewUdfSetupTable.Items[i].IsSystemField.Key = udfSetupTable.Items[i].IsSystemField.Key;
				NewUdfSetupTable.Items[i].IsSystemField.OptionListDefined = udfSetupTable.Items[i].IsSystemField.OptionListDefined;
				NewUdfSetupTable.Items[i].IsSystemField.OptionListExclusive = udfSetupTable.Items[i].IsSystemField.OptionListExclusive;
				NewUdfSetupTable.Items[i].IsSystemField.Mandatory = udfSetupTable.Items[i].IsSystemField.Mandatory;
				NewUdfSetupTable.Items[i].IsSystemField.OptionListId = udfSetupTable.Items[i].IsSystemField.OptionListId;
				NewUdfSetupTable.Items[i].IsSystemField.ResourceId = udfSetupTable.Items[i].IsSystemField.ResourceId;
				NewUdfSetupTable.Items[i].IsSystemField.Modifiable = udfSetupTable.Items[i].IsSystemField.Modifiable;
				NewUdfSetupTable.Items[i].IsSystemField.FieldLabel = udfSetupTable.Items[i].IsSystemField.FieldLabel;
				NewUdfSetupTable.Items[i].IsSystemField.FieldName = udfSetupTable.Items[i].IsSystemField.FieldName;
				NewUdfSetupTable.Items[i].IsSystemField.Tag = udfSetupTable.Items[i].IsSystemField.Tag;
				NewUdfSetupTable.Items[i].IsInactive.Value = udfSetupTable.Items[i].IsInactive.Value;
				NewUdfSetupTable.Items[i].IsInactive.Key = udfSetupTable.Items[i].IsInactive.Key;
				NewUdfSetupTable.Items[i].IsInactive.OptionListDefined = udfSetupTable.Items[i].IsInactive.OptionListDefined;
				NewUdfSetupTable.Items[i].IsInactive.OptionListExclusive = udfSetupTable.Items[i].IsInactive.OptionListExclusive;
				NewUdfSetupTable.Items[i].IsInactive.Mandatory = udfSetupTable.Items[i].IsInactive.Mandatory;
				NewUdfSetupTable.Items[i].IsInactive.OptionListId = udfSetupTable.Items[i].IsInactive.OptionListId;
				NewUdfSetupTable.Items[i].IsInactive.ResourceId = udfSetupTable.Items[i].IsInactive.ResourceId;
				NewUdfSetupTable.Items[i].IsInactive.Modifiable = udfSetupTable.Items[i].IsInactive.Modifiable;
				NewUdfSetupTable.Items[i].IsInactive.FieldLabel = udfSetupTable.Items[i].IsInactive.FieldLabel;
				NewUdfSetupTable.Items[i].IsInactive.FieldName = udfSetupTable.Items[i].IsInactive.FieldName;
				NewUdfSetupTable.Items[i].IsInactive.Tag = udfSetupTable.Items[i].IsInactive.Tag;
				// Owner and ReadAccess return to the fifteen-property text shape used by Name.
				NewUdfSetupTable.Items[i].Owner.MustBeUserOrGroupKey = udfSetupTable.Items[i].Owner.MustBeUserOrGroupKey;
				NewUdfSetupTable.Items[i].Owner.MustBeUserKey = udfSetupTable.Items[i].Owner.MustBeUserKey;
				NewUdfSetupTable.Items[i].Owner.MaximumCharacters = udfSetupTable.Items[i].Owner.MaximumCharacters;
				NewUdfSetupTable.Items[i].Owner.MinimumCharacters = udfSetupTable.Items[i].Owner.MinimumCharacters;
				NewUdfSetupTable.Items[i].Owner.Value = udfSetupTable.Items[i].Owner.Value;
				NewUdfSetupTable.Items[i].Owner.Key = udfSetupTable.Items[i].Owner.Key;
				NewUdfSetupTable.Items[i].Owner.OptionListDefined = udfSetupTable.Items[i].Owner.OptionListDefined;
				NewUdfSetupTable.Items[i].Owner.OptionListExclusive = udfSetupTable.Items[i].Owner.OptionListExclusive;
				NewUdfSetupTable.Items[i].Owner.Mandatory = udfSetupTable.Items[i].Owner.Mandatory;
				NewUdfSetupTable.Items[i].Owner.OptionListId = udfSetupTable.Items[i].Owner.OptionListId;
				NewUdfSetupTable.Items[i].Owner.ResourceId = udfSetupTable.Items[i].Owner.ResourceId;
				NewUdfSetupTable.Items[i].Owner.Modifiable = udfSetupTable.Items[i].Owner.Modifiable;
				NewUdfSetupTable.Items[i].Owner.FieldLabel = udfSetupTable.Items[i].Owner.FieldLabel;
				NewUdfSetupTable.Items[i].Owner.FieldName = udfSetupTable.Items[i].Owner.FieldName;
				NewUdfSetupTable.Items[i].Owner.Tag = udfSetupTable.Items[i].Owner.Tag;
				NewUdfSetupTable.Items[i].ReadAccess.MustBeUserOrGroupKey = udfSetupTable.Items[i].ReadAccess.MustBeUserOrGroupKey;
				NewUdfSetupTable.Items[i].ReadAccess.MustBeUserKey = udfSetupTable.Items[i].ReadAccess.MustBeUserKey;
				NewUdfSetupTable.Items[i].ReadAccess.MaximumCharacters = udfSetupTable.Items[i].ReadAccess.MaximumCharacters;
				NewUdfSetupTable.Items[i].ReadAccess.MinimumCharacters = udfSetupTable.Items[i].ReadAccess.MinimumCharacters;
				NewUdfSetupTable.Items[i].ReadAccess.Value = udfSetupTable.Items[i].ReadAccess.Value;
				NewUdfSetupTable.Items[i].ReadAccess.Key = udfSetupTable.Items[i].ReadAccess.Key;
				NewUdfSetupTable.Items[i].ReadAccess.OptionListDefined = udfSetupTable.Items[i].ReadAccess.OptionListDefined;
				NewUdfSetupTable.Items[i].ReadAccess.OptionListExclusive = udfSetupTable.Items[i].ReadAccess.OptionListExclusive;
				NewUdfSetupTable.Items[i].ReadAccess.Mandatory = udfSetupTable.Items[i].ReadAccess.Mandatory;
				NewUdfSetupTable.Items[i].ReadAccess.OptionListId = udfSetupTable.Items[i].ReadAccess.OptionListId;
				NewUdfSetupTable.Items[i].ReadAccess.ResourceId = udfSetupTable.Items[i].ReadAccess.ResourceId;
				NewUdfSetupTable.Items[i].ReadAccess.Modifiable = udfSetupTable.Items[i].ReadAccess.Modifiable;
				NewUdfSetupTable.Items[i].ReadAccess.FieldLabel = udfSetupTable.Items[i].ReadAccess.FieldLabel;
				NewUdfSetupTable.Items[i].ReadAccess.FieldName = udfSetupTable.Items[i].ReadAccess.FieldName;
				NewUdfSetupTable.Items[i].ReadAccess.Tag = udfSetupTable.Items[i].ReadAccess.Tag;
				// Default has MaximumValue and MinimumValue in place of character limits and no
				// key constraints, giving thirteen assignments. It is the only item-level group
				// that copies a value range.
				NewUdfSetupTable.Items[i].Default.Value = udfSetupTable.Items[i].Default.Value;
				NewUdfSetupTable.Items[i].Default.MaximumValue = udfSetupTable.Items[i].Default.MaximumValue;
				NewUdfSetupTable.Items[i].Default.MinimumValue = udfSetupTable.Items[i].Default.MinimumValue;
				NewUdfSetupTable.Items[i].Default.Key = udfSetupTable.Items[i].Default.Key;
				NewUdfSetupTable.Items[i].Default.OptionListDefined = udfSetupTable.Items[i].Default.OptionListDefined;
				NewUdfSetupTable.Items[i].Default.OptionListExclusive = udfSetupTable.Items[i].Default.OptionListExclusive;
				NewUdfSetupTable.Items[i].Default.Mandatory = udfSetupTable.Items[i].Default.Mandatory;
				NewUdfSetupTable.Items[i].Default.OptionListId = udfSetupTable.Items[i].Default.OptionListId;
				NewUdfSetupTable.Items[i].Default.ResourceId = udfSetupTable.Items[i].Default.ResourceId;
				NewUdfSetupTable.Items[i].Default.Modifiable = udfSetupTable.Items[i].Default.Modifiable;
				NewUdfSetupTable.Items[i].Default.FieldLabel = udfSetupTable.Items[i].Default.FieldLabel;
				NewUdfSetupTable.Items[i].Default.FieldName = udfSetupTable.Items[i].Default.FieldName;
				NewUdfSetupTable.Items[i].Default.Tag = udfSetupTable.Items[i].Default.Tag;
				// OwnerAddressBook and Key are assigned directly rather than through a nested
				// group, and they close each item. A new item-level property therefore has to be
				// added inside the loop body, before its closing brace, to reach every item.
				NewUdfSetupTable.Items[i].OwnerAddressBook = udfSetupTable.Items[i].OwnerAddressBook;
				NewUdfSetupTable.Items[i].Key = udfSetupTable.Items[i].Key;
			}
			// Table-level copying starts only after the loop and runs once. It makes 200
			// assignments whatever the item count. SingleSelection has the eleven-property shape
			// with no character limits.
			NewUdfSetupTable.SingleSelection.Value = udfSetupTable.SingleSelection.Value;
			NewUdfSetupTable.SingleSelection.Key = udfSetupTable.SingleSelection.Key;
			NewUdfSetupTable.SingleSelection.OptionListDefined = udfSetupTable.SingleSelection.OptionListDefined;
			NewUdfSetupTable.SingleSelection.OptionListExclusive = udfSetupTable.SingleSelection.OptionListExclusive;
			NewUdfSetupTable.SingleSelection.Mandatory = udfSetupTable.SingleSelection.Mandatory;
			NewUdfSetupTable.SingleSelection.OptionListId = udfSetupTable.SingleSelection.OptionListId;
			NewUdfSetupTable.SingleSelection.ResourceId = udfSetupTable.SingleSelection.ResourceId;
			NewUdfSetupTable.SingleSelection.Modifiable = udfSetupTable.SingleSelection.Modifiable;
			NewUdfSetupTable.SingleSelection.FieldLabel = udfSetupTable.SingleSelection.FieldLabel;
			NewUdfSetupTable.SingleSelection.FieldName = udfSetupTable.SingleSelection.FieldName;
			NewUdfSetupTable.SingleSelection.Tag = udfSetupTable.SingleSelection.Tag;
			// The table's own Name, AlternateSortValue, Creator, RequestedBy, Owner, ReadAccess
			// and ParentFolder use the same fifteen-property text shape as the item groups. They
			// are separate objects from the per-item groups of the same names.
			NewUdfSetupTable.Name.MustBeUserOrGroupKey = udfSetupTable.Name.MustBeUserOrGroupKey;
			NewUdfSetupTable.Name.MustBeUserKey = udfSetupTable.Name.MustBeUserKey;
			NewUdfSetupTable.Name.MaximumCharacters = udfSetupTable.Name.MaximumCharacters;
			NewUdfSetupTable.Name.MinimumCharacters = udfSetupTable.Name.MinimumCharacters;
			NewUdfSetupTable.Name.Value = udfSetupTable.Name.Value;
			NewUdfSetupTable.Name.Key = udfSetupTable.Name.Key;
			NewUdfSetupTable.Name.OptionListDefined = udfSetupTable.Name.OptionListDefined;
			NewUdfSetupTable.Name.OptionListExclusive = udfSetupTable.Name.OptionListExclusive;
			NewUdfSetupTable.Name.Mandatory = udfSetupTable.Name.Mandatory;
			NewUdfSetupTable.Name.OptionListId = udfSetupTable.Name.OptionListId;
			NewUdfSetupTable.Name.ResourceId = udfSetupTable.Name.ResourceId;
			NewUdfSetupTable.Name.Modifiable = udfSetupTable.Name.Modifiable;
			NewUdfSetupTable.Name.FieldLabel = udfSetupTable.Name.FieldLabel;
			NewUdfSetupTable.Name.FieldName = udfSetupTable.Name.FieldName;
			NewUdfSetupTable.Name.Tag = udfSetupTable.Name.Tag;
			NewUdfSetupTable.AlternateSortValue.MustBeUserOrGroupKey = udfSetupTable.AlternateSortValue.MustBeUserOrGroupKey;
			NewUdfSetupTable.AlternateSortValue.MustBeUserKey = udfSetupTable.AlternateSortValue.MustBeUserKey;
			NewUdfSetupTable.AlternateSortValue.MaximumCharacters = udfSetupTable.AlternateSortValue.MaximumCharacters;
			NewUdfSetupTable.AlternateSortValue.MinimumCharacters = udfSetupTable.AlternateSortValue.MinimumCharacters;
			NewUdfSetupTable.AlternateSortValue.Value = udfSetupTable.AlternateSortValue.Value;
			NewUdfSetupTable.AlternateSortValue.Key = udfSetupTable.AlternateSortValue.Key;
			NewUdfSetupTable.AlternateSortValue.OptionListDefined = udfSetupTable.AlternateSortValue.OptionListDefined;
			NewUdfSetupTable.AlternateSortValue.OptionListExclusive = udfSetupTable.AlternateSortValue.OptionListExclusive;
			NewUdfSetupTable.AlternateSortValue.Mandatory = udfSetupTable.AlternateSortValue.Mandatory;
			NewUdfSetupTable.AlternateSortValue.OptionListId = udfSetupTable.AlternateSortValue.OptionListId;
			NewUdfSetupTable.AlternateSortValue.ResourceId = udfSetupTable.AlternateSortValue.ResourceId;
			NewUdfSetupTable.AlternateSortValue.Modifiable = udfSetupTable.AlternateSortValue.Modifiable;
			NewUdfSetupTable.AlternateSortValue.FieldLabel = udfSetupTable.AlternateSortValue.FieldLabel;
			NewUdfSetupTable.AlternateSortValue.FieldName = udfSetupTable.AlternateSortValue.FieldName;
			NewUdfSetupTable.AlternateSortValue.Tag = udfSetupTable.AlternateSortValue.Tag;
			// The table-level CreationDate repeats the item-level date shape, with the patterns
			// again taken from the static MxDateTime members rather than from udfSetupTable.
			NewUdfSetupTable.CreationDate.NullPossible = udfSetupTable.CreationDate.NullPossible;
			NewUdfSetupTable.CreationDate.TimeValue = udfSetupTable.CreationDate.TimeValue;
			NewUdfSetupTable.CreationDate.DateValue = udfSetupTable.CreationDate.DateValue;
			NewUdfSetupTable.CreationDate.Value = udfSetupTable.CreationDate.Value;
			NewUdfSetupTable.CreationDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
			NewUdfSetupTable.CreationDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
			NewUdfSetupTable.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
			NewUdfSetupTable.CreationDate.Key = udfSetupTable.CreationDate.Key;
			NewUdfSetupTable.CreationDate.OptionListDefined = udfSetupTable.CreationDate.OptionListDefined;
			NewUdfSetupTable.CreationDate.OptionListExclusive = udfSetupTable.CreationDate.OptionListExclusive;
			NewUdfSetupTable.CreationDate.Mandatory = udfSetupTable.CreationDate.Mandatory;
			NewUdfSetupTable.CreationDate.OptionListId = udfSetupTable.CreationDate.OptionListId;
			NewUdfSetupTable.CreationDate.ResourceId = udfSetupTable.CreationDate.ResourceId;
			NewUdfSetupTable.CreationDate.Modifiable = udfSetupTable.CreationDate.Modifiable;
			NewUdfSetupTable.CreationDate.FieldLabel = udfSetupTable.CreationDate.FieldLabel;
			NewUdfSetupTable.CreationDate.FieldName = udfSetupTable.CreationDate.FieldName;
			NewUdfSetupTable.CreationDate.Tag = udfSetupTable.CreationDate.Tag;
			NewUdfSetupTable.Creator.MustBeUserOrGroupKey = udfSetupTable.Creator.MustBeUserOrGroupKey;
			NewUdfSetupTable.Creator.MustBeUserKey = udfSetupTable.Creator.MustBeUserKey;
			NewUdfSetupTable.Creator.MaximumCharacters = udfSetupTable.Creator.MaximumCharacters;
			NewUdfSetupTable.Creator.MinimumCharacters = udfSetupTable.Creator.MinimumCharacters;
			NewUdfSetupTable.Creator.Value = udfSetupTable.Creator.Value;
			NewUdfSetupTable.Creator.Key = udfSetupTable.Creator.Key;
			NewUdfSetupTable.Creator.OptionListDefined = udfSetupTable.Creator.OptionListDefined;
			NewUdfSetupTable.Creator.OptionListExclusive = udfSetupTable.Creator.OptionListExclusive;
			NewUdfSetupTable.Creator.Mandatory = udfSetupTable.Creator.Mandatory;
			NewUdfSetupTable.Creator.OptionListId = udfSetupTable.Creator.OptionListId;
			NewUdfSetupTable.Creator.ResourceId = udfSetupTable.Creator.ResourceId;
			NewUdfSetupTable.Creator.Modifiable = udfSetupTable.Creator.Modifiable;
			NewUdfSetupTable.Creator.FieldLabel = udfSetupTable.Creator.FieldLabel;
			NewUdfSetupTable.Creator.FieldName = udfSetupTable.Creator.FieldName;
			NewUdfSetupTable.Creator.Tag = udfSetupTable.Creator.Tag;
			NewUdfSetupTable.RequestedBy.MustBeUserOrGroupKey = udfSetupTable.RequestedBy.MustBeUserOrGroupKey;
			NewUdfSetupTable.RequestedBy.MustBeUserKey = udfSetupTable.RequestedBy.MustBeUserKey;
			NewUdfSetupTable.RequestedBy.MaximumCharacters = udfSetupTable.RequestedBy.MaximumCharacters;
			NewUdfSetupTable.RequestedBy.MinimumCharacters = udfSetupTable.RequestedBy.MinimumCharacters;
			NewUdfSetupTable.RequestedBy.Value = udfSetupTable.RequestedBy.Value;
			NewUdfSetupTable.RequestedBy.Key = udfSetupTable.RequestedBy.Key;
			NewUdfSetupTable.RequestedBy.OptionListDefined = udfSetupTable.RequestedBy.OptionListDefined;
			NewUdfSetupTable.RequestedBy.OptionListExclusive = udfSetupTable.RequestedBy.OptionListExclusive;
			NewUdfSetupTable.RequestedBy.Mandatory = udfSetupTable.RequestedBy.Mandatory;
			NewUdfSetupTable.RequestedBy.OptionListId = udfSetupTable.RequestedBy.OptionListId;
			NewUdfSetupTable.RequestedBy.ResourceId = udfSetupTable.RequestedBy.ResourceId;
			NewUdfSetupTable.RequestedBy.Modifiable = udfSetupTable.RequestedBy.Modifiable;
			NewUdfSetupTable.RequestedBy.FieldLabel = udfSetupTable.RequestedBy.FieldLabel;
			NewUdfSetupTable.RequestedBy.FieldName = udfSetupTable.RequestedBy.FieldName;
			NewUdfSetupTable.RequestedBy.Tag = udfSetupTable.RequestedBy.Tag;
			NewUdfSetupTable.Owner.MustBeUserOrGroupKey = udfSetupTable.Owner.MustBeUserOrGroupKey;
			NewUdfSetupTable.Owner.MustBeUserKey = udfSetupTable.Owner.MustBeUserKey;
			NewUdfSetupTable.Owner.MaximumCharacters = udfSetupTable.Owner.MaximumCharacters;
			NewUdfSetupTable.Owner.MinimumCharacters = udfSetupTable.Owner.MinimumCharacters;
			NewUdfSetupTable.Owner.Value = udfSetupTable.Owner.Value;
			NewUdfSetupTable.Owner.Key = udfSetupTable.Owner.Key;
			NewUdfSetupTable.Owner.OptionListDefined = udfSetupTable.Owner.OptionListDefined;
			NewUdfSetupTable.Owner.OptionListExclusive = udfSetupTable.Owner.OptionListExclusive;
			NewUdfSetupTable.Owner.Mandatory = udfSetupTable.Owner.Mandatory;
			NewUdfSetupTable.Owner.OptionListId = udfSetupTable.Owner.OptionListId;
			NewUdfSetupTable.Owner.ResourceId = udfSetupTable.Owner.ResourceId;
			NewUdfSetupTable.Owner.Modifiable = udfSetupTable.Owner.Modifiable;
			NewUdfSetupTable.Owner.FieldLabel = udfSetupTable.Owner.FieldLabel;
			NewUdfSetupTable.Owner.FieldName = udfSetupTable.Owner.FieldName;
			NewUdfSetupTable.Owner.Tag = udfSetupTable.Owner.Tag;
			NewUdfSetupTable.ReadAccess.MustBeUserOrGroupKey = udfSetupTable.ReadAccess.MustBeUserOrGroupKey;
			NewUdfSetupTable.ReadAccess.MustBeUserKey = udfSetupTable.ReadAccess.MustBeUserKey;
			NewUdfSetupTable.ReadAccess.MaximumCharacters = udfSetupTable.ReadAccess.MaximumCharacters;
			NewUdfSetupTable.ReadAccess.MinimumCharacters = udfSetupTable.ReadAccess.MinimumCharacters;
			NewUdfSetupTable.ReadAccess.Value = udfSetupTable.ReadAccess.Value;
			NewUdfSetupTable.ReadAccess.Key = udfSetupTable.ReadAccess.Key;
			NewUdfSetupTable.ReadAccess.OptionListDefined = udfSetupTable.ReadAccess.OptionListDefined;
			NewUdfSetupTable.ReadAccess.OptionListExclusive = udfSetupTable.ReadAccess.OptionListExclusive;
			NewUdfSetupTable.ReadAccess.Mandatory = udfSetupTable.ReadAccess.Mandatory;
			NewUdfSetupTable.ReadAccess.OptionListId = udfSetupTable.ReadAccess.OptionListId;
			NewUdfSetupTable.ReadAccess.ResourceId = udfSetupTable.ReadAccess.ResourceId;
			NewUdfSetupTable.ReadAccess.Modifiable = udfSetupTable.ReadAccess.Modifiable;
			NewUdfSetupTable.ReadAccess.FieldLabel = udfSetupTable.ReadAccess.FieldLabel;
			NewUdfSetupTable.ReadAccess.FieldName = udfSetupTable.ReadAccess.FieldName;
			NewUdfSetupTable.ReadAccess.Tag = udfSetupTable.ReadAccess.Tag;
			// In this group, Mandatory.Mandatory is the shared Mandatory property that every group
			// copies, and Mandatory.Value is the group's value. They are two different properties
			// even though the names read alike.
			NewUdfSetupTable.Mandatory.Value = udfSetupTable.Mandatory.Value;
			NewUdfSetupTable.Mandatory.Key = udfSetupTable.Mandatory.Key;
			NewUdfSetupTable.Mandatory.OptionListDefined = udfSetupTable.Mandatory.OptionListDefined;
			NewUdfSetupTable.Mandatory.OptionListExclusive = udfSetupTable.Mandatory.OptionListExclusive;
			NewUdfSetupTable.Mandatory.Mandatory = udfSetupTable.Mandatory.Mandatory;
			NewUdfSetupTable.Mandatory.OptionListId = udfSetupTable.Mandatory.OptionListId;
			NewUdfSetupTable.Mandatory.ResourceId = udfSetupTable.Mandatory.ResourceId;
			NewUdfSetupTable.Mandatory.Modifiable = udfSetupTable.Mandatory.Modifiable;
			NewUdfSetupTable.Mandatory.FieldLabel = udfSetupTable.Mandatory.FieldLabel;
			NewUdfSetupTable.Mandatory.FieldName = udfSetupTable.Mandatory.FieldName;
			NewUdfSetupTable.Mandatory.Tag = udfSetupTable.Mandatory.Tag;
			// Inactive uses the eleven-property shape, like SingleSelection and Mandatory above.
			NewUdfSetupTable.Inactive.Value = udfSetupTable.Inactive.Value;
			NewUdfSetupTable.Inactive.Key = udfSetupTable.Inactive.Key;
			NewUdfSetupTable.Inactive.OptionListDefined = udfSetupTable.Inactive.OptionListDefined;
			NewUdfSetupTable.Inactive.OptionListExclusive = udfSetupTable.Inactive.OptionListExclusive;
			NewUdfSetupTable.Inactive.Mandatory = udfSetupTable.Inactive.Mandatory;
			NewUdfSetupTable.Inactive.OptionListId = udfSetupTable.Inactive.OptionListId;
			NewUdfSetupTable.Inactive.ResourceId = udfSetupTable.Inactive.ResourceId;
			NewUdfSetupTable.Inactive.Modifiable = udfSetupTable.Inactive.Modifiable;
			NewUdfSetupTable.Inactive.FieldLabel = udfSetupTable.Inactive.FieldLabel;
			NewUdfSetupTable.Inactive.FieldName = udfSetupTable.Inactive.FieldName;
			NewUdfSetupTable.Inactive.Tag = udfSetupTable.Inactive.Tag;
			NewUdfSetupTable.ParentFolder.MustBeUserOrGroupKey = udfSetupTable.ParentFolder.MustBeUserOrGroupKey;
			NewUdfSetupTable.ParentFolder.MustBeUserKey = udfSetupTable.ParentFolder.MustBeUserKey;
			NewUdfSetupTable.ParentFolder.MaximumCharacters = udfSetupTable.ParentFolder.MaximumCharacters;
			NewUdfSetupTable.ParentFolder.MinimumCharacters = udfSetupTable.ParentFolder.MinimumCharacters;
			NewUdfSetupTable.ParentFolder.Value = udfSetupTable.ParentFolder.Value;
			NewUdfSetupTable.ParentFolder.Key = udfSetupTable.ParentFolder.Key;
			NewUdfSetupTable.ParentFolder.OptionListDefined = udfSetupTable.ParentFolder.OptionListDefined;
			NewUdfSetupTable.ParentFolder.OptionListExclusive = udfSetupTable.ParentFolder.OptionListExclusive;
			NewUdfSetupTable.ParentFolder.Mandatory = udfSetupTable.ParentFolder.Mandatory;
			NewUdfSetupTable.ParentFolder.OptionListId = udfSetupTable.ParentFolder.OptionListId;
			NewUdfSetupTable.ParentFolder.ResourceId = udfSetupTable.ParentFolder.ResourceId;
			NewUdfSetupTable.ParentFolder.Modifiable = udfSetupTable.ParentFolder.Modifiable;
			NewUdfSetupTable.ParentFolder.FieldLabel = udfSetupTable.ParentFolder.FieldLabel;
			NewUdfSetupTable.ParentFolder.FieldName = udfSetupTable.ParentFolder.FieldName;
			NewUdfSetupTable.ParentFolder.Tag = udfSetupTable.ParentFolder.Tag;
			// Company, Individual and Contact each copy only the eleven shared properties, with no
			// character or key constraints.
			NewUdfSetupTable.Company.Value = udfSetupTable.Company.Value;
			NewUdfSetupTable.Company.Key = udfSetupTable.Company.Key;
			NewUdfSetupTable.Company.OptionListDefined = udfSetupTable.Company.OptionListDefined;
			NewUdfSetupTable.Company.OptionListExclusive = udfSetupTable.Company.OptionListExclusive;
			NewUdfSetupTable.Company.Mandatory = udfSetupTable.Company.Mandatory;
			NewUdfSetupTable.Company.OptionListId = udfSetupTable.Company.OptionListId;
			NewUdfSetupTable.Company.ResourceId = udfSetupTable.Company.ResourceId;
			NewUdfSetupTable.Company.Modifiable = udfSetupTable.Company.Modifiable;
			NewUdfSetupTable.Company.FieldLabel = udfSetupTable.Company.FieldLabel;
			NewUdfSetupTable.Company.FieldName = udfSetupTable.Company.FieldName;
			NewUdfSetupTable.Company.Tag = udfSetupTable.Company.Tag;
			NewUdfSetupTable.Individual.Value = udfSetupTable.Individual.Value;
			NewUdfSetupTable.Individual.Key = udfSetupTable.Individual.Key;
			NewUdfSetupTable.Individual.OptionListDefined = udfSetupTable.Individual.OptionListDefined;
			NewUdfSetupTable.Individual.OptionListExclusive = udfSetupTable.Individual.OptionListExclusive;
			NewUdfSetupTable.Individual.Mandatory = udfSetupTable.Individual.Mandatory;
			NewUdfSetupTable.Individual.OptionListId = udfSetupTable.Individual.OptionListId;
			NewUdfSetupTable.Individual.ResourceId = udfSetupTable.Individual.ResourceId;
			NewUdfSetupTable.Individual.Modifiable = udfSetupTable.Individual.Modifiable;
			NewUdfSetupTable.Individual.FieldLabel = udfSetupTable.Individual.FieldLabel;
			NewUdfSetupTable.Individual.FieldName = udfSetupTable.Individual.FieldName;
			NewUdfSetupTable.Individual.Tag = udfSetupTable.Individual.Tag;
			NewUdfSetupTable.Contact.Value = udfSetupTable.Contact.Value;
			NewUdfSetupTable.Contact.Key = udfSetupTable.Contact.Key;
			NewUdfSetupTable.Contact.OptionListDefined = udfSetupTable.Contact.OptionListDefined;
			NewUdfSetupTable.Contact.OptionListExclusive = udfSetupTable.Contact.OptionListExclusive;
			NewUdfSetupTable.Contact.Mandatory = udfSetupTable.Contact.Mandatory;
			NewUdfSetupTable.Contact.OptionListId = udfSetupTable.Contact.OptionListId;
			NewUdfSetupTable.Contact.ResourceId = udfSetupTable.Contact.ResourceId;
			NewUdfSetupTable.Contact.Modifiable = udfSetupTable.Contact.Modifiable;
			NewUdfSetupTable.Contact.FieldLabel = udfSetupTable.Contact.FieldLabel;
			NewUdfSetupTable.Contact.FieldName = udfSetupTable.Contact.FieldName;
			NewUdfSetupTable.Contact.Tag = udfSetupTable.Contact.Tag;
			// From here the table members are plain values assigned directly, with no nested group
			// to fill, so each one is a single line to add or remove.
			NewUdfSetupTable.ToContact = udfSetupTable.ToContact;
			NewUdfSetupTable.ToIndividual = udfSetupTable.ToIndividual;
			NewUdfSetupTable.ToCompany = udfSetupTable.ToCompany;
			// The For members are single assignments as well, so the caller sees whatever each
			// holds on the freshly constructed data-layer table.
			NewUdfSetupTable.ForResult = udfSetupTable.ForResult;
			NewUdfSetupTable.ForUser = udfSetupTable.ForUser;
			NewUdfSetupTable.ForCampaign = udfSetupTable.ForCampaign;
			NewUdfSetupTable.ForCSCase = udfSetupTable.ForCSCase;
			NewUdfSetupTable.ForOpportunity = udfSetupTable.ForOpportunity;
			NewUdfSetupTable.ForAbEntry = udfSetupTable.ForAbEntry;
			NewUdfSetupTable.Deletable = udfSetupTable.Deletable;
			NewUdfSetupTable.OwnerAddressBook = udfSetupTable.OwnerAddressBook;
			// Key is the last assignment. If an earlier getter throws an MxException, this and
			// every later member keep the transfer type's defaults in the object already assigned
			// to NewUdfSetupTable.
			NewUdfSetupTable.Key = udfSetupTable.Key;
		}
		catch (MxException mxException)
		{
			// The first MxException ends the copy, and nothing sets success back to true
			// afterwards.
			success = false;
			// ErrorMessage is created only in this branch, which keeps errMsg null on every
			// successful return.
			errMsg = new ErrorMessage();
			// Detail and Message are copied straight from the data-layer exception, so their
			// wording and content are whatever Valraria.Data supplies.
			errMsg.Detail = mxException.ErrorDetail;
			errMsg.Message = mxException.ErrorMessage;
		}
		// Returns true unless the catch ran. An exception of any type other than MxException
		// leaves the method before reaching this line.
		return success;
	}
}
