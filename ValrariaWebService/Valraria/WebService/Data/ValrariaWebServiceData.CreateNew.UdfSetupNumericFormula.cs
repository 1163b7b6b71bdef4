/*
 * Serves a new numeric-formula setup record, filled with data-layer defaults, to web-service
 * callers so a client can start from the values the data layer chooses. The single web method
 * constructs a Valraria.Data.UdfSetupNumericFormula with its parameterless constructor. It then
 * builds the object returned through the out parameter and copies into it, field by field, each
 * sub-field's value and metadata: limits, key, option-list flags, mandatory and modifiable flags,
 * label, name and tag. Nothing is read from the request and nothing is saved here. Success is
 * reported by the bool return, and a caught MxException is turned into an ErrorMessage instead.
 */
using Valraria.Data;
using System.Web.Services;
namespace Valraria
{
    namespace WebService
    {
        namespace Data
        {
            public partial class ValrariaWebServiceData : System.Web.Services.WebService
            {
				/// <summary>
				/// The WebMethod attribute exposes this as a service operation. Both results come
				/// back through out parameters, so the return value tells the caller which one to
				/// read. True means NewUdfSetupNumericFormula holds the template and errMsg is
				/// null. False means errMsg holds the detail and message of the caught MxException.
				/// </summary>
				[WebMethod]
				public bool CreateNewUdfSetupNumericFormula(out UdfSetupNumericFormula NewUdfSetupNumericFormula, out ErrorMessage errMsg)
                {
                    // Starts as success and is switched to false only in the MxException handler,
                    // so any run that finishes every copy returns true.
                    bool r_result = true;
                    // C# requires every out parameter to be assigned before the method returns,
                    // and setting both to null up front meets that rule on every path. If the
                    // data-layer constructor throws, the caller therefore gets a null record
                    // rather than a half-built one.
                    NewUdfSetupNumericFormula = null;
                    // errMsg stays null on success, so callers can rely on it being set only when
                    // the method returns false.
                    errMsg = null;
                    // Holds the caught exception only so the handler can read its ErrorDetail and
                    // ErrorMessage; it is not touched on the success path.
                    Valraria.Data.MxException exception = null;

                    // Only Valraria.Data.MxException is caught below. Any other exception thrown
                    // while constructing or copying is not handled in this method and propagates
                    // to its caller, with the out parameters as they stood at that moment.
                    try
                    {
						// All defaults come from the data layer's parameterless constructor, so
						// whatever initial values, limits and flags it sets are exactly what the
						// client receives. Changing a default there changes this method's output
						// without any edit to this file.
						Valraria.Data.UdfSetupNumericFormula Local_NewUdfSetupNumericFormula = new Valraria.Data.UdfSetupNumericFormula();

						// The returned object is created before any copying starts. If an
						// MxException is thrown partway through the copies, the method returns
						// false while the out parameter still holds this partly filled object
						// rather than null.
						NewUdfSetupNumericFormula = new UdfSetupNumericFormula();
						// For DecimalPlaces the copy covers Value and its
						// MaximumValue/MinimumValue range. No character limits or user-key flags
						// are copied for it, unlike the text-style fields further down.
						NewUdfSetupNumericFormula.DecimalPlaces.Value = Local_NewUdfSetupNumericFormula.DecimalPlaces.Value;
						NewUdfSetupNumericFormula.DecimalPlaces.MaximumValue = Local_NewUdfSetupNumericFormula.DecimalPlaces.MaximumValue;
						NewUdfSetupNumericFormula.DecimalPlaces.MinimumValue = Local_NewUdfSetupNumericFormula.DecimalPlaces.MinimumValue;
						// The members from Key through Tag are copied for every sub-field in this
						// method, always in the same order. They are Key, OptionListDefined,
						// OptionListExclusive, Mandatory, OptionListId, ResourceId, Modifiable,
						// FieldLabel, FieldName and Tag, ten in all. A member added to the
						// data-layer fields is not carried over unless a matching line is added to
						// each block.
						NewUdfSetupNumericFormula.DecimalPlaces.Key = Local_NewUdfSetupNumericFormula.DecimalPlaces.Key;
						NewUdfSetupNumericFormula.DecimalPlaces.OptionListDefined = Local_NewUdfSetupNumericFormula.DecimalPlaces.OptionListDefined;
						NewUdfSetupNumericFormula.DecimalPlaces.OptionListExclusive = Local_NewUdfSetupNumericFormula.DecimalPlaces.OptionListExclusive;
						NewUdfSetupNumericFormula.DecimalPlaces.Mandatory = Local_NewUdfSetupNumericFormula.DecimalPlaces.Mandatory;
						NewUdfSetupNumericFormula.DecimalPlaces.OptionListId = Local_NewUdfSetupNumericFormula.DecimalPlaces.OptionListId;
						NewUdfSetupNumericFormula.DecimalPlaces.ResourceId = Local_NewUdfSetupNumericFormula.DecimalPlaces.ResourceId;
						NewUdfSetupNumericFormula.DecimalPlaces.Modifiable = Local_NewUdfSetupNumericFormula.DecimalPlaces.Modifiable;
						NewUdfSetupNumericFormula.DecimalPlaces.FieldLabel = Local_NewUdfSetupNumericFormula.DecimalPlaces.FieldLabel;
						NewUdfSetupNumericFormula.DecimalPlaces.FieldName = Local_NewUdfSetupNumericFormula.DecimalPlaces.FieldName;
						NewUdfSetupNumericFormula.DecimalPlaces.Tag = Local_NewUdfSetupNumericFormula.DecimalPlaces.Tag;
						// Formula copies the MustBeUserOrGroupKey and MustBeUserKey flags and the
						// MaximumCharacters/MinimumCharacters bounds ahead of its Value. The
						// client thus receives the length limits along with the default value.
						// Name, AlternateSortValue, Creator, RequestedBy, Owner, ReadAccess and
						// ParentFolder use this same member set.
						NewUdfSetupNumericFormula.Formula.MustBeUserOrGroupKey = Local_NewUdfSetupNumericFormula.Formula.MustBeUserOrGroupKey;
						NewUdfSetupNumericFormula.Formula.MustBeUserKey = Local_NewUdfSetupNumericFormula.Formula.MustBeUserKey;
						NewUdfSetupNumericFormula.Formula.MaximumCharacters = Local_NewUdfSetupNumericFormula.Formula.MaximumCharacters;
						NewUdfSetupNumericFormula.Formula.MinimumCharacters = Local_NewUdfSetupNumericFormula.Formula.MinimumCharacters;
						NewUdfSetupNumericFormula.Formula.Value = Local_NewUdfSetupNumericFormula.Formula.Value;
						NewUdfSetupNumericFormula.Formula.Key = Local_NewUdfSetupNumericFormula.Formula.Key;
						NewUdfSetupNumericFormula.Formula.OptionListDefined = Local_NewUdfSetupNumericFormula.Formula.OptionListDefined;
						NewUdfSetupNumericFormula.Formula.OptionListExclusive = Local_NewUdfSetupNumericFormula.Formula.OptionListExclusive;
						NewUdfSetupNumericFormula.Formula.Mandatory = Local_NewUdfSetupNumericFormula.Formula.Mandatory;
						NewUdfSetupNumericFormula.Formula.OptionListId = Local_NewUdfSetupNumericFormula.Formula.OptionListId;
						NewUdfSetupNumericFormula.Formula.ResourceId = Local_NewUdfSetupNumericFormula.Formula.ResourceId;
						NewUdfSetupNumericFormula.Formula.Modifiable = Local_NewUdfSetupNumericFormula.Formula.Modifiable;
						NewUdfSetupNumericFormula.Formula.FieldLabel = Local_NewUdfSetupNumericFormula.Formula.FieldLabel;
						NewUdfSetupNumericFormula.Formula.FieldName = Local_NewUdfSetupNumericFormula.Formula.FieldName;
						NewUdfSetupNumericFormula.Formula.Tag = Local_NewUdfSetupNumericFormula.Formula.Tag;
						// Name gets the same text-field member set as Formula, so its Value and
						// character bounds are whatever the data-layer constructor assigned.
						NewUdfSetupNumericFormula.Name.MustBeUserOrGroupKey = Local_NewUdfSetupNumericFormula.Name.MustBeUserOrGroupKey;
						NewUdfSetupNumericFormula.Name.MustBeUserKey = Local_NewUdfSetupNumericFormula.Name.MustBeUserKey;
						NewUdfSetupNumericFormula.Name.MaximumCharacters = Local_NewUdfSetupNumericFormula.Name.MaximumCharacters;
						NewUdfSetupNumericFormula.Name.MinimumCharacters = Local_NewUdfSetupNumericFormula.Name.MinimumCharacters;
						NewUdfSetupNumericFormula.Name.Value = Local_NewUdfSetupNumericFormula.Name.Value;
						NewUdfSetupNumericFormula.Name.Key = Local_NewUdfSetupNumericFormula.Name.Key;
						NewUdfSetupNumericFormula.Name.OptionListDefined = Local_NewUdfSetupNumericFormula.Name.OptionListDefined;
						NewUdfSetupNumericFormula.Name.OptionListExclusive = Local_NewUdfSetupNumericFormula.Name.OptionListExclusive;
						NewUdfSetupNumericFormula.Name.Mandatory = Local_NewUdfSetupNumericFormula.Name.Mandatory;
						NewUdfSetupNumericFormula.Name.OptionListId = Local_NewUdfSetupNumericFormula.Name.OptionListId;
						NewUdfSetupNumericFormula.Name.ResourceId = Local_NewUdfSetupNumericFormula.Name.ResourceId;
						NewUdfSetupNumericFormula.Name.Modifiable = Local_NewUdfSetupNumericFormula.Name.Modifiable;
						NewUdfSetupNumericFormula.Name.FieldLabel = Local_NewUdfSetupNumericFormula.Name.FieldLabel;
						NewUdfSetupNumericFormula.Name.FieldName = Local_NewUdfSetupNumericFormula.Name.FieldName;
						NewUdfSetupNumericFormula.Name.Tag = Local_NewUdfSetupNumericFormula.Name.Tag;
						// AlternateSortValue is copied with the same text-field members. Its
						// bounds and user-key flags reach the client unchanged from the
						// constructed instance.
						NewUdfSetupNumericFormula.AlternateSortValue.MustBeUserOrGroupKey = Local_NewUdfSetupNumericFormula.AlternateSortValue.MustBeUserOrGroupKey;
						NewUdfSetupNumericFormula.AlternateSortValue.MustBeUserKey = Local_NewUdfSetupNumericFormula.AlternateSortValue.MustBeUserKey;
						NewUdfSetupNumericFormula.AlternateSortValue.MaximumCharacters = Local_NewUdfSetupNumericFormula.AlternateSortValue.MaximumCharacters;
						NewUdfSetupNumericFormula.AlternateSortValue.MinimumCharacters = Local_NewUdfSetupNumericFormula.AlternateSortValue.MinimumCharacters;
						NewUdfSetupNumericFormula.AlternateSortValue.Value = Local_NewUdfSetupNumericFormula.AlternateSortValue.Value;
						NewUdfSetupNumericFormula.AlternateSortValue.Key = Local_NewUdfSetupNumericFormula.AlternateSortValue.Key;
						NewUdfSetupNumericFormula.AlternateSortValue.OptionListDefined = Local_NewUdfSetupNumericFormula.AlternateSortValue.OptionListDefined;
						NewUdfSetupNumericFormula.AlternateSortValue.OptionListExclusive = Local_NewUdfSetupNumericFormula.AlternateSortValue.OptionListExclusive;
						NewUdfSetupNumericFormula.AlternateSortValue.Mandatory = Local_NewUdfSetupNumericFormula.AlternateSortValue.Mandatory;
						NewUdfSetupNumericFormula.AlternateSortValue.OptionListId = Local_NewUdfSetupNumericFormula.AlternateSortValue.OptionListId;
						NewUdfSetupNumericFormula.AlternateSortValue.ResourceId = Local_NewUdfSetupNumericFormula.AlternateSortValue.ResourceId;
						NewUdfSetupNumericFormula.AlternateSortValue.Modifiable = Local_NewUdfSetupNumericFormula.AlternateSortValue.Modifiable;
						NewUdfSetupNumericFormula.AlternateSortValue.FieldLabel = Local_NewUdfSetupNumericFormula.AlternateSortValue.FieldLabel;
						NewUdfSetupNumericFormula.AlternateSortValue.FieldName = Local_NewUdfSetupNumericFormula.AlternateSortValue.FieldName;
						NewUdfSetupNumericFormula.AlternateSortValue.Tag = Local_NewUdfSetupNumericFormula.AlternateSortValue.Tag;
						// CreationDate is copied as a date-time field. NullPossible, the separate
						// TimeValue and DateValue parts, and the combined Value are each taken
						// from the constructed instance.
						NewUdfSetupNumericFormula.CreationDate.NullPossible = Local_NewUdfSetupNumericFormula.CreationDate.NullPossible;
						NewUdfSetupNumericFormula.CreationDate.TimeValue = Local_NewUdfSetupNumericFormula.CreationDate.TimeValue;
						NewUdfSetupNumericFormula.CreationDate.DateValue = Local_NewUdfSetupNumericFormula.CreationDate.DateValue;
						NewUdfSetupNumericFormula.CreationDate.Value = Local_NewUdfSetupNumericFormula.CreationDate.Value;
						// These three format patterns are not copied from the constructed instance
						// but read from static members of Valraria.Data.MxDateTime. Every record
						// this method returns therefore carries the same patterns, whatever the
						// instance's own CreationDate holds.
						NewUdfSetupNumericFormula.CreationDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
						NewUdfSetupNumericFormula.CreationDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
						NewUdfSetupNumericFormula.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
						// Once the patterns are set, CreationDate continues with the ten shared
						// members, Key through Tag, like every other sub-field.
						NewUdfSetupNumericFormula.CreationDate.Key = Local_NewUdfSetupNumericFormula.CreationDate.Key;
						NewUdfSetupNumericFormula.CreationDate.OptionListDefined = Local_NewUdfSetupNumericFormula.CreationDate.OptionListDefined;
						NewUdfSetupNumericFormula.CreationDate.OptionListExclusive = Local_NewUdfSetupNumericFormula.CreationDate.OptionListExclusive;
						NewUdfSetupNumericFormula.CreationDate.Mandatory = Local_NewUdfSetupNumericFormula.CreationDate.Mandatory;
						NewUdfSetupNumericFormula.CreationDate.OptionListId = Local_NewUdfSetupNumericFormula.CreationDate.OptionListId;
						NewUdfSetupNumericFormula.CreationDate.ResourceId = Local_NewUdfSetupNumericFormula.CreationDate.ResourceId;
						NewUdfSetupNumericFormula.CreationDate.Modifiable = Local_NewUdfSetupNumericFormula.CreationDate.Modifiable;
						NewUdfSetupNumericFormula.CreationDate.FieldLabel = Local_NewUdfSetupNumericFormula.CreationDate.FieldLabel;
						NewUdfSetupNumericFormula.CreationDate.FieldName = Local_NewUdfSetupNumericFormula.CreationDate.FieldName;
						NewUdfSetupNumericFormula.CreationDate.Tag = Local_NewUdfSetupNumericFormula.CreationDate.Tag;
						// Creator is copied with the full text-field member set, including both
						// user-key flags and the character bounds, before the shared members.
						NewUdfSetupNumericFormula.Creator.MustBeUserOrGroupKey = Local_NewUdfSetupNumericFormula.Creator.MustBeUserOrGroupKey;
						NewUdfSetupNumericFormula.Creator.MustBeUserKey = Local_NewUdfSetupNumericFormula.Creator.MustBeUserKey;
						NewUdfSetupNumericFormula.Creator.MaximumCharacters = Local_NewUdfSetupNumericFormula.Creator.MaximumCharacters;
						NewUdfSetupNumericFormula.Creator.MinimumCharacters = Local_NewUdfSetupNumericFormula.Creator.MinimumCharacters;
						NewUdfSetupNumericFormula.Creator.Value = Local_NewUdfSetupNumericFormula.Creator.Value;
						NewUdfSetupNumericFormula.Creator.Key = Local_NewUdfSetupNumericFormula.Creator.Key;
						NewUdfSetupNumericFormula.Creator.OptionListDefined = Local_NewUdfSetupNumericFormula.Creator.OptionListDefined;
						NewUdfSetupNumericFormula.Creator.OptionListExclusive = Local_NewUdfSetupNumericFormula.Creator.OptionListExclusive;
						NewUdfSetupNumericFormula.Creator.Mandatory = Local_NewUdfSetupNumericFormula.Creator.Mandatory;
						NewUdfSetupNumericFormula.Creator.OptionListId = Local_NewUdfSetupNumericFormula.Creator.OptionListId;
						NewUdfSetupNumericFormula.Creator.ResourceId = Local_NewUdfSetupNumericFormula.Creator.ResourceId;
						NewUdfSetupNumericFormula.Creator.Modifiable = Local_NewUdfSetupNumericFormula.Creator.Modifiable;
						NewUdfSetupNumericFormula.Creator.FieldLabel = Local_NewUdfSetupNumericFormula.Creator.FieldLabel;
						NewUdfSetupNumericFormula.Creator.FieldName = Local_NewUdfSetupNumericFormula.Creator.FieldName;
						NewUdfSetupNumericFormula.Creator.Tag = Local_NewUdfSetupNumericFormula.Creator.Tag;
						// RequestedBy follows the same text-field pattern as Creator, member for
						// member.
						NewUdfSetupNumericFormula.RequestedBy.MustBeUserOrGroupKey = Local_NewUdfSetupNumericFormula.RequestedBy.MustBeUserOrGroupKey;
						NewUdfSetupNumericFormula.RequestedBy.MustBeUserKey = Local_NewUdfSetupNumericFormula.RequestedBy.MustBeUserKey;
						NewUdfSetupNumericFormula.RequestedBy.MaximumCharacters = Local_NewUdfSetupNumericFormula.RequestedBy.MaximumCharacters;
						NewUdfSetupNumericFormula.RequestedBy.MinimumCharacters = Local_NewUdfSetupNumericFormula.RequestedBy.MinimumCharacters;
						NewUdfSetupNumericFormula.RequestedBy.Value = Local_NewUdfSetupNumericFormula.RequestedBy.Value;
						NewUdfSetupNumericFormula.RequestedBy.Key = Local_NewUdfSetupNumericFormula.RequestedBy.Key;
						NewUdfSetupNumericFormula.RequestedBy.OptionListDefined = Local_NewUdfSetupNumericFormula.RequestedBy.OptionListDefined;
						NewUdfSetupNumericFormula.RequestedBy.OptionListExclusive = Local_NewUdfSetupNumericFormula.RequestedBy.OptionListExclusive;
						NewUdfSetupNumericFormula.RequestedBy.Mandatory = Local_NewUdfSetupNumericFormula.RequestedBy.Mandatory;
						NewUdfSetupNumericFormula.RequestedBy.OptionListId = Local_NewUdfSetupNumericFormula.RequestedBy.OptionListId;
						NewUdfSetupNumericFormula.RequestedBy.ResourceId = Local_NewUdfSetupNumericFormula.RequestedBy.ResourceId;
						NewUdfSetupNumericFormula.RequestedBy.Modifiable = Local_NewUdfSetupNumericFormula.RequestedBy.Modifiable;
						NewUdfSetupNumericFormula.RequestedBy.FieldLabel = Local_NewUdfSetupNumericFormula.RequestedBy.FieldLabel;
						NewUdfSetupNumericFormula.RequestedBy.FieldName = Local_NewUdfSetupNumericFormula.RequestedBy.FieldName;
						NewUdfSetupNumericFormula.RequestedBy.Tag = Local_NewUdfSetupNumericFormula.RequestedBy.Tag;
						// Owner is copied with the same text-field members as Creator and
						// RequestedBy, so its key flags and bounds match the data-layer defaults.
						NewUdfSetupNumericFormula.Owner.MustBeUserOrGroupKey = Local_NewUdfSetupNumericFormula.Owner.MustBeUserOrGroupKey;
						NewUdfSetupNumericFormula.Owner.MustBeUserKey = Local_NewUdfSetupNumericFormula.Owner.MustBeUserKey;
						NewUdfSetupNumericFormula.Owner.MaximumCharacters = Local_NewUdfSetupNumericFormula.Owner.MaximumCharacters;
						NewUdfSetupNumericFormula.Owner.MinimumCharacters = Local_NewUdfSetupNumericFormula.Owner.MinimumCharacters;
						NewUdfSetupNumericFormula.Owner.Value = Local_NewUdfSetupNumericFormula.Owner.Value;
						NewUdfSetupNumericFormula.Owner.Key = Local_NewUdfSetupNumericFormula.Owner.Key;
						NewUdfSetupNumericFormula.Owner.OptionListDefined = Local_NewUdfSetupNumericFormula.Owner.OptionListDefined;
						NewUdfSetupNumericFormula.Owner.OptionListExclusive = Local_NewUdfSetupNumericFormula.Owner.OptionListExclusive;
						NewUdfSetupNumericFormula.Owner.Mandatory = Local_NewUdfSetupNumericFormula.Owner.Mandatory;
						NewUdfSetupNumericFormula.Owner.OptionListId = Local_NewUdfSetupNumericFormula.Owner.OptionListId;
						NewUdfSetupNumericFormula.Owner.ResourceId = Local_NewUdfSetupNumericFormula.Owner.ResourceId;
						NewUdfSetupNumericFormula.Owner.Modifiable = Local_NewUdfSetupNumericFormula.Owner.Modifiable;
						NewUdfSetupNumericFormula.Owner.FieldLabel = Local_NewUdfSetupNumericFormula.Owner.FieldLabel;
						NewUdfSetupNumericFormula.Owner.FieldName = Local_NewUdfSetupNumericFormula.Owner.FieldName;
						NewUdfSetupNumericFormula.Owner.Tag = Local_NewUdfSetupNumericFormula.Owner.Tag;
						// ReadAccess takes the same text-field members, with both user-key flags
						// copied unchanged from the constructed instance.
						NewUdfSetupNumericFormula.ReadAccess.MustBeUserOrGroupKey = Local_NewUdfSetupNumericFormula.ReadAccess.MustBeUserOrGroupKey;
						NewUdfSetupNumericFormula.ReadAccess.MustBeUserKey = Local_NewUdfSetupNumericFormula.ReadAccess.MustBeUserKey;
						NewUdfSetupNumericFormula.ReadAccess.MaximumCharacters = Local_NewUdfSetupNumericFormula.ReadAccess.MaximumCharacters;
						NewUdfSetupNumericFormula.ReadAccess.MinimumCharacters = Local_NewUdfSetupNumericFormula.ReadAccess.MinimumCharacters;
						NewUdfSetupNumericFormula.ReadAccess.Value = Local_NewUdfSetupNumericFormula.ReadAccess.Value;
						NewUdfSetupNumericFormula.ReadAccess.Key = Local_NewUdfSetupNumericFormula.ReadAccess.Key;
						NewUdfSetupNumericFormula.ReadAccess.OptionListDefined = Local_NewUdfSetupNumericFormula.ReadAccess.OptionListDefined;
						NewUdfSetupNumericFormula.ReadAccess.OptionListExclusive = Local_NewUdfSetupNumericFormula.ReadAccess.OptionListExclusive;
						NewUdfSetupNumericFormula.ReadAccess.Mandatory = Local_NewUdfSetupNumericFormula.ReadAccess.Mandatory;
						NewUdfSetupNumericFormula.ReadAccess.OptionListId = Local_NewUdfSetupNumericFormula.ReadAccess.OptionListId;
						NewUdfSetupNumericFormula.ReadAccess.ResourceId = Local_NewUdfSetupNumericFormula.ReadAccess.ResourceId;
						NewUdfSetupNumericFormula.ReadAccess.Modifiable = Local_NewUdfSetupNumericFormula.ReadAccess.Modifiable;
						NewUdfSetupNumericFormula.ReadAccess.FieldLabel = Local_NewUdfSetupNumericFormula.ReadAccess.FieldLabel;
						NewUdfSetupNumericFormula.ReadAccess.FieldName = Local_NewUdfSetupNumericFormula.ReadAccess.FieldName;
						NewUdfSetupNumericFormula.ReadAccess.Tag = Local_NewUdfSetupNumericFormula.ReadAccess.Tag;
						// Mandatory, Inactive, Company, Individual and Contact copy only Value
						// plus the ten shared members, with no range or character limits. Note
						// that the Mandatory sub-field has its own Mandatory member, copied below
						// as Mandatory.Mandatory. It is a separate value from Mandatory.Value.
						NewUdfSetupNumericFormula.Mandatory.Value = Local_NewUdfSetupNumericFormula.Mandatory.Value;
						NewUdfSetupNumericFormula.Mandatory.Key = Local_NewUdfSetupNumericFormula.Mandatory.Key;
						NewUdfSetupNumericFormula.Mandatory.OptionListDefined = Local_NewUdfSetupNumericFormula.Mandatory.OptionListDefined;
						NewUdfSetupNumericFormula.Mandatory.OptionListExclusive = Local_NewUdfSetupNumericFormula.Mandatory.OptionListExclusive;
						NewUdfSetupNumericFormula.Mandatory.Mandatory = Local_NewUdfSetupNumericFormula.Mandatory.Mandatory;
						NewUdfSetupNumericFormula.Mandatory.OptionListId = Local_NewUdfSetupNumericFormula.Mandatory.OptionListId;
						NewUdfSetupNumericFormula.Mandatory.ResourceId = Local_NewUdfSetupNumericFormula.Mandatory.ResourceId;
						NewUdfSetupNumericFormula.Mandatory.Modifiable = Local_NewUdfSetupNumericFormula.Mandatory.Modifiable;
						NewUdfSetupNumericFormula.Mandatory.FieldLabel = Local_NewUdfSetupNumericFormula.Mandatory.FieldLabel;
						NewUdfSetupNumericFormula.Mandatory.FieldName = Local_NewUdfSetupNumericFormula.Mandatory.FieldName;
						NewUdfSetupNumericFormula.Mandatory.Tag = Local_NewUdfSetupNumericFormula.Mandatory.Tag;
						// Inactive is copied like Mandatory: its Value, then the shared members.
						NewUdfSetupNumericFormula.Inactive.Value = Local_NewUdfSetupNumericFormula.Inactive.Value;
						NewUdfSetupNumericFormula.Inactive.Key = Local_NewUdfSetupNumericFormula.Inactive.Key;
						NewUdfSetupNumericFormula.Inactive.OptionListDefined = Local_NewUdfSetupNumericFormula.Inactive.OptionListDefined;
						NewUdfSetupNumericFormula.Inactive.OptionListExclusive = Local_NewUdfSetupNumericFormula.Inactive.OptionListExclusive;
						NewUdfSetupNumericFormula.Inactive.Mandatory = Local_NewUdfSetupNumericFormula.Inactive.Mandatory;
						NewUdfSetupNumericFormula.Inactive.OptionListId = Local_NewUdfSetupNumericFormula.Inactive.OptionListId;
						NewUdfSetupNumericFormula.Inactive.ResourceId = Local_NewUdfSetupNumericFormula.Inactive.ResourceId;
						NewUdfSetupNumericFormula.Inactive.Modifiable = Local_NewUdfSetupNumericFormula.Inactive.Modifiable;
						NewUdfSetupNumericFormula.Inactive.FieldLabel = Local_NewUdfSetupNumericFormula.Inactive.FieldLabel;
						NewUdfSetupNumericFormula.Inactive.FieldName = Local_NewUdfSetupNumericFormula.Inactive.FieldName;
						NewUdfSetupNumericFormula.Inactive.Tag = Local_NewUdfSetupNumericFormula.Inactive.Tag;
						// ParentFolder is copied with the full text-field member set, like Owner
						// and ReadAccess.
						NewUdfSetupNumericFormula.ParentFolder.MustBeUserOrGroupKey = Local_NewUdfSetupNumericFormula.ParentFolder.MustBeUserOrGroupKey;
						NewUdfSetupNumericFormula.ParentFolder.MustBeUserKey = Local_NewUdfSetupNumericFormula.ParentFolder.MustBeUserKey;
						NewUdfSetupNumericFormula.ParentFolder.MaximumCharacters = Local_NewUdfSetupNumericFormula.ParentFolder.MaximumCharacters;
						NewUdfSetupNumericFormula.ParentFolder.MinimumCharacters = Local_NewUdfSetupNumericFormula.ParentFolder.MinimumCharacters;
						NewUdfSetupNumericFormula.ParentFolder.Value = Local_NewUdfSetupNumericFormula.ParentFolder.Value;
						NewUdfSetupNumericFormula.ParentFolder.Key = Local_NewUdfSetupNumericFormula.ParentFolder.Key;
						NewUdfSetupNumericFormula.ParentFolder.OptionListDefined = Local_NewUdfSetupNumericFormula.ParentFolder.OptionListDefined;
						NewUdfSetupNumericFormula.ParentFolder.OptionListExclusive = Local_NewUdfSetupNumericFormula.ParentFolder.OptionListExclusive;
						NewUdfSetupNumericFormula.ParentFolder.Mandatory = Local_NewUdfSetupNumericFormula.ParentFolder.Mandatory;
						NewUdfSetupNumericFormula.ParentFolder.OptionListId = Local_NewUdfSetupNumericFormula.ParentFolder.OptionListId;
						NewUdfSetupNumericFormula.ParentFolder.ResourceId = Local_NewUdfSetupNumericFormula.ParentFolder.ResourceId;
						NewUdfSetupNumericFormula.ParentFolder.Modifiable = Local_NewUdfSetupNumericFormula.ParentFolder.Modifiable;
						NewUdfSetupNumericFormula.ParentFolder.FieldLabel = Local_NewUdfSetupNumericFormula.ParentFolder.FieldLabel;
						NewUdfSetupNumericFormula.ParentFolder.FieldName = Local_NewUdfSetupNumericFormula.ParentFolder.FieldName;
						NewUdfSetupNumericFormula.ParentFolder.Tag = Local_NewUdfSetupNumericFormula.ParentFolder.Tag;
						// Company carries only its Value and the shared members.
						NewUdfSetupNumericFormula.Company.Value = Local_NewUdfSetupNumericFormula.Company.Value;
						NewUdfSetupNumericFormula.Company.Key = Local_NewUdfSetupNumericFormula.Company.Key;
						NewUdfSetupNumericFormula.Company.OptionListDefined = Local_NewUdfSetupNumericFormula.Company.OptionListDefined;
						NewUdfSetupNumericFormula.Company.OptionListExclusive = Local_NewUdfSetupNumericFormula.Company.OptionListExclusive;
						NewUdfSetupNumericFormula.Company.Mandatory = Local_NewUdfSetupNumericFormula.Company.Mandatory;
						NewUdfSetupNumericFormula.Company.OptionListId = Local_NewUdfSetupNumericFormula.Company.OptionListId;
						NewUdfSetupNumericFormula.Company.ResourceId = Local_NewUdfSetupNumericFormula.Company.ResourceId;
						NewUdfSetupNumericFormula.Company.Modifiable = Local_NewUdfSetupNumericFormula.Company.Modifiable;
						NewUdfSetupNumericFormula.Company.FieldLabel = Local_NewUdfSetupNumericFormula.Company.FieldLabel;
						NewUdfSetupNumericFormula.Company.FieldName = Local_NewUdfSetupNumericFormula.Company.FieldName;
						NewUdfSetupNumericFormula.Company.Tag = Local_NewUdfSetupNumericFormula.Company.Tag;
						// Individual is copied the same way as Company.
						NewUdfSetupNumericFormula.Individual.Value = Local_NewUdfSetupNumericFormula.Individual.Value;
						NewUdfSetupNumericFormula.Individual.Key = Local_NewUdfSetupNumericFormula.Individual.Key;
						NewUdfSetupNumericFormula.Individual.OptionListDefined = Local_NewUdfSetupNumericFormula.Individual.OptionListDefined;
						NewUdfSetupNumericFormula.Individual.OptionListExclusive = Local_NewUdfSetupNumericFormula.Individual.OptionListExclusive;
						NewUdfSetupNumericFormula.Individual.Mandatory = Local_NewUdfSetupNumericFormula.Individual.Mandatory;
						NewUdfSetupNumericFormula.Individual.OptionListId = Local_NewUdfSetupNumericFormula.Individual.OptionListId;
						NewUdfSetupNumericFormula.Individual.ResourceId = Local_NewUdfSetupNumericFormula.Individual.ResourceId;
						NewUdfSetupNumericFormula.Individual.Modifiable = Local_NewUdfSetupNumericFormula.Individual.Modifiable;
						NewUdfSetupNumericFormula.Individual.FieldLabel = Local_NewUdfSetupNumericFormula.Individual.FieldLabel;
						NewUdfSetupNumericFormula.Individual.FieldName = Local_NewUdfSetupNumericFormula.Individual.FieldName;
						NewUdfSetupNumericFormula.Individual.Tag = Local_NewUdfSetupNumericFormula.Individual.Tag;
						// Contact is the last sub-field copied member by member. Everything after
						// it is assigned whole.
						NewUdfSetupNumericFormula.Contact.Value = Local_NewUdfSetupNumericFormula.Contact.Value;
						NewUdfSetupNumericFormula.Contact.Key = Local_NewUdfSetupNumericFormula.Contact.Key;
						NewUdfSetupNumericFormula.Contact.OptionListDefined = Local_NewUdfSetupNumericFormula.Contact.OptionListDefined;
						NewUdfSetupNumericFormula.Contact.OptionListExclusive = Local_NewUdfSetupNumericFormula.Contact.OptionListExclusive;
						NewUdfSetupNumericFormula.Contact.Mandatory = Local_NewUdfSetupNumericFormula.Contact.Mandatory;
						NewUdfSetupNumericFormula.Contact.OptionListId = Local_NewUdfSetupNumericFormula.Contact.OptionListId;
						NewUdfSetupNumericFormula.Contact.ResourceId = Local_NewUdfSetupNumericFormula.Contact.ResourceId;
						NewUdfSetupNumericFormula.Contact.Modifiable = Local_NewUdfSetupNumericFormula.Contact.Modifiable;
						NewUdfSetupNumericFormula.Contact.FieldLabel = Local_NewUdfSetupNumericFormula.Contact.FieldLabel;
						NewUdfSetupNumericFormula.Contact.FieldName = Local_NewUdfSetupNumericFormula.Contact.FieldName;
						NewUdfSetupNumericFormula.Contact.Tag = Local_NewUdfSetupNumericFormula.Contact.Tag;
						// From here each member is assigned in a single statement instead of
						// sub-member by sub-member. The To and For members, Deletable,
						// OwnerAddressBook and Key each take exactly what the data-layer
						// constructor set.
						NewUdfSetupNumericFormula.ToContact = Local_NewUdfSetupNumericFormula.ToContact;
						NewUdfSetupNumericFormula.ToIndividual = Local_NewUdfSetupNumericFormula.ToIndividual;
						NewUdfSetupNumericFormula.ToCompany = Local_NewUdfSetupNumericFormula.ToCompany;
						// The For members are copied in a fixed order: ForResult, ForUser,
						// ForCampaign, ForCSCase, ForOpportunity, then ForAbEntry. Each keeps the
						// constructed instance's value.
						NewUdfSetupNumericFormula.ForResult = Local_NewUdfSetupNumericFormula.ForResult;
						NewUdfSetupNumericFormula.ForUser = Local_NewUdfSetupNumericFormula.ForUser;
						NewUdfSetupNumericFormula.ForCampaign = Local_NewUdfSetupNumericFormula.ForCampaign;
						NewUdfSetupNumericFormula.ForCSCase = Local_NewUdfSetupNumericFormula.ForCSCase;
						NewUdfSetupNumericFormula.ForOpportunity = Local_NewUdfSetupNumericFormula.ForOpportunity;
						NewUdfSetupNumericFormula.ForAbEntry = Local_NewUdfSetupNumericFormula.ForAbEntry;
						// Deletable and OwnerAddressBook are passed through as they stand on the
						// constructed instance.
						NewUdfSetupNumericFormula.Deletable = Local_NewUdfSetupNumericFormula.Deletable;
						NewUdfSetupNumericFormula.OwnerAddressBook = Local_NewUdfSetupNumericFormula.OwnerAddressBook;
						// Key is assigned last. Like every other value here, it comes from an
						// object that this method only constructed in memory and neither loaded
						// nor saved.
						NewUdfSetupNumericFormula.Key = Local_NewUdfSetupNumericFormula.Key;
                    }
                    catch (Valraria.Data.MxException caughtException)
                    {
                        // Reached only for an MxException. Marking failure here is what tells the
                        // caller to read errMsg instead of the record.
                        r_result = false;
                        // Keeps a reference to the caught exception so its fields can be read into
                        // the error message below.
                        exception = caughtException;
                        // A new ErrorMessage is created only on this path, which keeps errMsg null
                        // whenever the method returns true.
                        errMsg = new ErrorMessage();
                        // Detail and Message are filled from the exception's ErrorDetail and
                        // ErrorMessage, so the client gets both the short message and the detail
                        // text.
                        errMsg.Detail = exception.ErrorDetail;
                        errMsg.Message = exception.ErrorMessage;
                    }

                    // Returns true when every copy completed, and false only after an MxException
                    // was caught. Any other exception leaves the method before this point.
                    return r_result;
                }
            }
        }
    }
}
