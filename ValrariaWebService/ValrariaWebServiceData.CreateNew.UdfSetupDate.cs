/*
 * Builds a default date user-defined-field setup and returns it to a web service client. A new
 * data-layer `Valraria.Data.UdfSetupDate` is constructed, and its values are copied one property
 * at a time into a new web-facing `UdfSetupDate`, which goes back through an out parameter. The
 * method takes no input, so the freshly constructed internal object is the only source of values
 * apart from the static date patterns. The boolean result and the `errMsg` out parameter carry
 * success or failure: true with `errMsg` null, or false with an `ErrorMessage` built from a caught
 * `MxException`.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Data.SqlClient;
using System.Xml.XPath;
using System.Security.Cryptography;


public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
	/// <summary>
	/// Because this is an ASMX `WebMethod`, both out parameters are serialized into the response
	/// alongside the boolean. Clients therefore see three results and should check the boolean
	/// before trusting either object.
	/// </summary>
	[WebMethod]
	public bool CreateNewUdfSetupDate(out UdfSetupDate NewUdfSetupDate, out ErrorMessage errMsg)
	{
		// The flag starts as success and changes only in the `MxException` handler. No other path
		// in the method can report failure through the return value.
		bool bCreateNewUdfSetupDate = true;
		// C# requires both out parameters to be assigned on every path. Assigning them here,
		// before the `try`, means they are defined even if the first constructor throws.
		NewUdfSetupDate = null;
		// On success `errMsg` is never reassigned, so a null `errMsg` together with a true return
		// means success.
		errMsg = null;

		// Only `Valraria.Data.MxException` is caught below. Any other exception type leaves the
		// method unhandled, and the out values and boolean are then not returned to the client.
		try
		{
			// The internal object's constructor supplies every value copied below. If the
			// constructor throws `MxException`, `NewUdfSetupDate` is still null when the handler
			// runs.
			Valraria.Data.UdfSetupDate internalUdfSetupDate = new Valraria.Data.UdfSetupDate();
			// From here on, an `MxException` thrown partway through the copy leaves
			// `NewUdfSetupDate` as a partly filled object rather than null. Callers must rely on
			// the return value, not on a null check. The copy code also dereferences sub-objects
			// such as `NewUdfSetupDate.IncludeInHotlist` without creating them, so it depends on
			// this constructor populating them.
			NewUdfSetupDate = new UdfSetupDate();

			#region IncludeInHotlist
			// The two outer objects are different types, so each field's settings are copied
			// member by member into the sub-object that already exists on the web-facing side.
			// This region copies the eleven members common to the simpler fields: value, key, the
			// option-list flags and id, `Mandatory`, `ResourceId`, `Modifiable`, label, name and
			// `Tag`. Any member left out of a region keeps whatever default the web type gives it.
			NewUdfSetupDate.IncludeInHotlist.Value = internalUdfSetupDate.IncludeInHotlist.Value;
			NewUdfSetupDate.IncludeInHotlist.Key = internalUdfSetupDate.IncludeInHotlist.Key;
			NewUdfSetupDate.IncludeInHotlist.OptionListDefined = internalUdfSetupDate.IncludeInHotlist.OptionListDefined;
			NewUdfSetupDate.IncludeInHotlist.OptionListExclusive = internalUdfSetupDate.IncludeInHotlist.OptionListExclusive;
			NewUdfSetupDate.IncludeInHotlist.Mandatory = internalUdfSetupDate.IncludeInHotlist.Mandatory;
			NewUdfSetupDate.IncludeInHotlist.OptionListId = internalUdfSetupDate.IncludeInHotlist.OptionListId;
			NewUdfSetupDate.IncludeInHotlist.ResourceId = internalUdfSetupDate.IncludeInHotlist.ResourceId;
			NewUdfSetupDate.IncludeInHotlist.Modifiable = internalUdfSetupDate.IncludeInHotlist.Modifiable;
			NewUdfSetupDate.IncludeInHotlist.FieldLabel = internalUdfSetupDate.IncludeInHotlist.FieldLabel;
			NewUdfSetupDate.IncludeInHotlist.FieldName = internalUdfSetupDate.IncludeInHotlist.FieldName;
			NewUdfSetupDate.IncludeInHotlist.Tag = internalUdfSetupDate.IncludeInHotlist.Tag;
			#endregion

			#region AnnuallyRecurringEvent
			// Same eleven-member copy as the previous region, applied to `AnnuallyRecurringEvent`.
			// When adding a member to the shared field shape, each region needs the new line,
			// since nothing copies members generically.
			NewUdfSetupDate.AnnuallyRecurringEvent.Value = internalUdfSetupDate.AnnuallyRecurringEvent.Value;
			NewUdfSetupDate.AnnuallyRecurringEvent.Key = internalUdfSetupDate.AnnuallyRecurringEvent.Key;
			NewUdfSetupDate.AnnuallyRecurringEvent.OptionListDefined = internalUdfSetupDate.AnnuallyRecurringEvent.OptionListDefined;
			NewUdfSetupDate.AnnuallyRecurringEvent.OptionListExclusive = internalUdfSetupDate.AnnuallyRecurringEvent.OptionListExclusive;
			NewUdfSetupDate.AnnuallyRecurringEvent.Mandatory = internalUdfSetupDate.AnnuallyRecurringEvent.Mandatory;
			NewUdfSetupDate.AnnuallyRecurringEvent.OptionListId = internalUdfSetupDate.AnnuallyRecurringEvent.OptionListId;
			NewUdfSetupDate.AnnuallyRecurringEvent.ResourceId = internalUdfSetupDate.AnnuallyRecurringEvent.ResourceId;
			NewUdfSetupDate.AnnuallyRecurringEvent.Modifiable = internalUdfSetupDate.AnnuallyRecurringEvent.Modifiable;
			NewUdfSetupDate.AnnuallyRecurringEvent.FieldLabel = internalUdfSetupDate.AnnuallyRecurringEvent.FieldLabel;
			NewUdfSetupDate.AnnuallyRecurringEvent.FieldName = internalUdfSetupDate.AnnuallyRecurringEvent.FieldName;
			NewUdfSetupDate.AnnuallyRecurringEvent.Tag = internalUdfSetupDate.AnnuallyRecurringEvent.Tag;
			#endregion

			#region AnnuallyRecurringEventWithYear
			// Same eleven-member copy, for `AnnuallyRecurringEventWithYear`. Because it is a
			// separate sub-object from `AnnuallyRecurringEvent`, its settings are copied on their
			// own and are not derived from that field.
			NewUdfSetupDate.AnnuallyRecurringEventWithYear.Value = internalUdfSetupDate.AnnuallyRecurringEventWithYear.Value;
			NewUdfSetupDate.AnnuallyRecurringEventWithYear.Key = internalUdfSetupDate.AnnuallyRecurringEventWithYear.Key;
			NewUdfSetupDate.AnnuallyRecurringEventWithYear.OptionListDefined = internalUdfSetupDate.AnnuallyRecurringEventWithYear.OptionListDefined;
			NewUdfSetupDate.AnnuallyRecurringEventWithYear.OptionListExclusive = internalUdfSetupDate.AnnuallyRecurringEventWithYear.OptionListExclusive;
			NewUdfSetupDate.AnnuallyRecurringEventWithYear.Mandatory = internalUdfSetupDate.AnnuallyRecurringEventWithYear.Mandatory;
			NewUdfSetupDate.AnnuallyRecurringEventWithYear.OptionListId = internalUdfSetupDate.AnnuallyRecurringEventWithYear.OptionListId;
			NewUdfSetupDate.AnnuallyRecurringEventWithYear.ResourceId = internalUdfSetupDate.AnnuallyRecurringEventWithYear.ResourceId;
			NewUdfSetupDate.AnnuallyRecurringEventWithYear.Modifiable = internalUdfSetupDate.AnnuallyRecurringEventWithYear.Modifiable;
			NewUdfSetupDate.AnnuallyRecurringEventWithYear.FieldLabel = internalUdfSetupDate.AnnuallyRecurringEventWithYear.FieldLabel;
			NewUdfSetupDate.AnnuallyRecurringEventWithYear.FieldName = internalUdfSetupDate.AnnuallyRecurringEventWithYear.FieldName;
			NewUdfSetupDate.AnnuallyRecurringEventWithYear.Tag = internalUdfSetupDate.AnnuallyRecurringEventWithYear.Tag;
			#endregion

			#region Name
			// Text-like fields such as `Name` carry four extra constraints before the common
			// eleven members: `MustBeUserOrGroupKey`, `MustBeUserKey`, `MaximumCharacters` and
			// `MinimumCharacters`. That makes fifteen assignments per region. Clients get the
			// length limits only if both `MaximumCharacters` and `MinimumCharacters` are copied
			// here.
			NewUdfSetupDate.Name.MustBeUserOrGroupKey = internalUdfSetupDate.Name.MustBeUserOrGroupKey;
			NewUdfSetupDate.Name.MustBeUserKey = internalUdfSetupDate.Name.MustBeUserKey;
			NewUdfSetupDate.Name.MaximumCharacters = internalUdfSetupDate.Name.MaximumCharacters;
			NewUdfSetupDate.Name.MinimumCharacters = internalUdfSetupDate.Name.MinimumCharacters;
			NewUdfSetupDate.Name.Value = internalUdfSetupDate.Name.Value;
			NewUdfSetupDate.Name.Key = internalUdfSetupDate.Name.Key;
			NewUdfSetupDate.Name.OptionListDefined = internalUdfSetupDate.Name.OptionListDefined;
			NewUdfSetupDate.Name.OptionListExclusive = internalUdfSetupDate.Name.OptionListExclusive;
			NewUdfSetupDate.Name.Mandatory = internalUdfSetupDate.Name.Mandatory;
			NewUdfSetupDate.Name.OptionListId = internalUdfSetupDate.Name.OptionListId;
			NewUdfSetupDate.Name.ResourceId = internalUdfSetupDate.Name.ResourceId;
			NewUdfSetupDate.Name.Modifiable = internalUdfSetupDate.Name.Modifiable;
			NewUdfSetupDate.Name.FieldLabel = internalUdfSetupDate.Name.FieldLabel;
			NewUdfSetupDate.Name.FieldName = internalUdfSetupDate.Name.FieldName;
			NewUdfSetupDate.Name.Tag = internalUdfSetupDate.Name.Tag;
			#endregion

			#region AlternateSortValue
			// Fifteen-member text-field copy, for `AlternateSortValue`. The same four constraints
			// are copied ahead of the common members, as in the `Name` region.
			NewUdfSetupDate.AlternateSortValue.MustBeUserOrGroupKey = internalUdfSetupDate.AlternateSortValue.MustBeUserOrGroupKey;
			NewUdfSetupDate.AlternateSortValue.MustBeUserKey = internalUdfSetupDate.AlternateSortValue.MustBeUserKey;
			NewUdfSetupDate.AlternateSortValue.MaximumCharacters = internalUdfSetupDate.AlternateSortValue.MaximumCharacters;
			NewUdfSetupDate.AlternateSortValue.MinimumCharacters = internalUdfSetupDate.AlternateSortValue.MinimumCharacters;
			NewUdfSetupDate.AlternateSortValue.Value = internalUdfSetupDate.AlternateSortValue.Value;
			NewUdfSetupDate.AlternateSortValue.Key = internalUdfSetupDate.AlternateSortValue.Key;
			NewUdfSetupDate.AlternateSortValue.OptionListDefined = internalUdfSetupDate.AlternateSortValue.OptionListDefined;
			NewUdfSetupDate.AlternateSortValue.OptionListExclusive = internalUdfSetupDate.AlternateSortValue.OptionListExclusive;
			NewUdfSetupDate.AlternateSortValue.Mandatory = internalUdfSetupDate.AlternateSortValue.Mandatory;
			NewUdfSetupDate.AlternateSortValue.OptionListId = internalUdfSetupDate.AlternateSortValue.OptionListId;
			NewUdfSetupDate.AlternateSortValue.ResourceId = internalUdfSetupDate.AlternateSortValue.ResourceId;
			NewUdfSetupDate.AlternateSortValue.Modifiable = internalUdfSetupDate.AlternateSortValue.Modifiable;
			NewUdfSetupDate.AlternateSortValue.FieldLabel = internalUdfSetupDate.AlternateSortValue.FieldLabel;
			NewUdfSetupDate.AlternateSortValue.FieldName = internalUdfSetupDate.AlternateSortValue.FieldName;
			NewUdfSetupDate.AlternateSortValue.Tag = internalUdfSetupDate.AlternateSortValue.Tag;
			#endregion

			#region CreationDate
			// The date field has its own shape. It copies `NullPossible`, the separate `TimeValue`
			// and `DateValue` parts and the combined `Value`, then three format patterns, then the
			// common eleven members, for seventeen assignments in all.
			NewUdfSetupDate.CreationDate.NullPossible = internalUdfSetupDate.CreationDate.NullPossible;
			NewUdfSetupDate.CreationDate.TimeValue = internalUdfSetupDate.CreationDate.TimeValue;
			NewUdfSetupDate.CreationDate.DateValue = internalUdfSetupDate.CreationDate.DateValue;
			NewUdfSetupDate.CreationDate.Value = internalUdfSetupDate.CreationDate.Value;
			// The three patterns are read from static members of `Valraria.Data.MxDateTime` rather
			// than from the internal instance. Clients therefore receive the data layer's shared
			// formatting patterns for time, date and combined date-time.
			NewUdfSetupDate.CreationDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
			NewUdfSetupDate.CreationDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
			NewUdfSetupDate.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
			NewUdfSetupDate.CreationDate.Key = internalUdfSetupDate.CreationDate.Key;
			NewUdfSetupDate.CreationDate.OptionListDefined = internalUdfSetupDate.CreationDate.OptionListDefined;
			NewUdfSetupDate.CreationDate.OptionListExclusive = internalUdfSetupDate.CreationDate.OptionListExclusive;
			NewUdfSetupDate.CreationDate.Mandatory = internalUdfSetupDate.CreationDate.Mandatory;
			NewUdfSetupDate.CreationDate.OptionListId = internalUdfSetupDate.CreationDate.OptionListId;
			NewUdfSetupDate.CreationDate.ResourceId = internalUdfSetupDate.CreationDate.ResourceId;
			NewUdfSetupDate.CreationDate.Modifiable = internalUdfSetupDate.CreationDate.Modifiable;
			NewUdfSetupDate.CreationDate.FieldLabel = internalUdfSetupDate.CreationDate.FieldLabel;
			NewUdfSetupDate.CreationDate.FieldName = internalUdfSetupDate.CreationDate.FieldName;
			NewUdfSetupDate.CreationDate.Tag = internalUdfSetupDate.CreationDate.Tag;
			#endregion

			#region Creator
			// Fifteen-member text-field copy for `Creator`. The `MustBeUserKey` and
			// `MustBeUserOrGroupKey` flags are passed through unchanged, so any restriction on
			// what the value may reference comes from the internal default.
			NewUdfSetupDate.Creator.MustBeUserOrGroupKey = internalUdfSetupDate.Creator.MustBeUserOrGroupKey;
			NewUdfSetupDate.Creator.MustBeUserKey = internalUdfSetupDate.Creator.MustBeUserKey;
			NewUdfSetupDate.Creator.MaximumCharacters = internalUdfSetupDate.Creator.MaximumCharacters;
			NewUdfSetupDate.Creator.MinimumCharacters = internalUdfSetupDate.Creator.MinimumCharacters;
			NewUdfSetupDate.Creator.Value = internalUdfSetupDate.Creator.Value;
			NewUdfSetupDate.Creator.Key = internalUdfSetupDate.Creator.Key;
			NewUdfSetupDate.Creator.OptionListDefined = internalUdfSetupDate.Creator.OptionListDefined;
			NewUdfSetupDate.Creator.OptionListExclusive = internalUdfSetupDate.Creator.OptionListExclusive;
			NewUdfSetupDate.Creator.Mandatory = internalUdfSetupDate.Creator.Mandatory;
			NewUdfSetupDate.Creator.OptionListId = internalUdfSetupDate.Creator.OptionListId;
			NewUdfSetupDate.Creator.ResourceId = internalUdfSetupDate.Creator.ResourceId;
			NewUdfSetupDate.Creator.Modifiable = internalUdfSetupDate.Creator.Modifiable;
			NewUdfSetupDate.Creator.FieldLabel = internalUdfSetupDate.Creator.FieldLabel;
			NewUdfSetupDate.Creator.FieldName = internalUdfSetupDate.Creator.FieldName;
			NewUdfSetupDate.Creator.Tag = internalUdfSetupDate.Creator.Tag;
			#endregion

			#region RequestedBy
			// Fifteen-member text-field copy for `RequestedBy`. It follows the same member order
			// as `Creator` and `Owner`, which makes it easier to keep these parallel regions
			// consistent when editing.
			NewUdfSetupDate.RequestedBy.MustBeUserOrGroupKey = internalUdfSetupDate.RequestedBy.MustBeUserOrGroupKey;
			NewUdfSetupDate.RequestedBy.MustBeUserKey = internalUdfSetupDate.RequestedBy.MustBeUserKey;
			NewUdfSetupDate.RequestedBy.MaximumCharacters = internalUdfSetupDate.RequestedBy.MaximumCharacters;
			NewUdfSetupDate.RequestedBy.MinimumCharacters = internalUdfSetupDate.RequestedBy.MinimumCharacters;
			NewUdfSetupDate.RequestedBy.Value = internalUdfSetupDate.RequestedBy.Value;
			NewUdfSetupDate.RequestedBy.Key = internalUdfSetupDate.RequestedBy.Key;
			NewUdfSetupDate.RequestedBy.OptionListDefined = internalUdfSetupDate.RequestedBy.OptionListDefined;
			NewUdfSetupDate.RequestedBy.OptionListExclusive = internalUdfSetupDate.RequestedBy.OptionListExclusive;
			NewUdfSetupDate.RequestedBy.Mandatory = internalUdfSetupDate.RequestedBy.Mandatory;
			NewUdfSetupDate.RequestedBy.OptionListId = internalUdfSetupDate.RequestedBy.OptionListId;
			NewUdfSetupDate.RequestedBy.ResourceId = internalUdfSetupDate.RequestedBy.ResourceId;
			NewUdfSetupDate.RequestedBy.Modifiable = internalUdfSetupDate.RequestedBy.Modifiable;
			NewUdfSetupDate.RequestedBy.FieldLabel = internalUdfSetupDate.RequestedBy.FieldLabel;
			NewUdfSetupDate.RequestedBy.FieldName = internalUdfSetupDate.RequestedBy.FieldName;
			NewUdfSetupDate.RequestedBy.Tag = internalUdfSetupDate.RequestedBy.Tag;
			#endregion

			#region Owner
			// Fifteen-member text-field copy for `Owner`. This is the field's own descriptor and
			// is separate from the top-level `OwnerAddressBook` assigned near the end.
			NewUdfSetupDate.Owner.MustBeUserOrGroupKey = internalUdfSetupDate.Owner.MustBeUserOrGroupKey;
			NewUdfSetupDate.Owner.MustBeUserKey = internalUdfSetupDate.Owner.MustBeUserKey;
			NewUdfSetupDate.Owner.MaximumCharacters = internalUdfSetupDate.Owner.MaximumCharacters;
			NewUdfSetupDate.Owner.MinimumCharacters = internalUdfSetupDate.Owner.MinimumCharacters;
			NewUdfSetupDate.Owner.Value = internalUdfSetupDate.Owner.Value;
			NewUdfSetupDate.Owner.Key = internalUdfSetupDate.Owner.Key;
			NewUdfSetupDate.Owner.OptionListDefined = internalUdfSetupDate.Owner.OptionListDefined;
			NewUdfSetupDate.Owner.OptionListExclusive = internalUdfSetupDate.Owner.OptionListExclusive;
			NewUdfSetupDate.Owner.Mandatory = internalUdfSetupDate.Owner.Mandatory;
			NewUdfSetupDate.Owner.OptionListId = internalUdfSetupDate.Owner.OptionListId;
			NewUdfSetupDate.Owner.ResourceId = internalUdfSetupDate.Owner.ResourceId;
			NewUdfSetupDate.Owner.Modifiable = internalUdfSetupDate.Owner.Modifiable;
			NewUdfSetupDate.Owner.FieldLabel = internalUdfSetupDate.Owner.FieldLabel;
			NewUdfSetupDate.Owner.FieldName = internalUdfSetupDate.Owner.FieldName;
			NewUdfSetupDate.Owner.Tag = internalUdfSetupDate.Owner.Tag;
			#endregion

			#region ReadAccess
			// Fifteen-member text-field copy for `ReadAccess`, including the user-or-group key
			// flags and the character limits.
			NewUdfSetupDate.ReadAccess.MustBeUserOrGroupKey = internalUdfSetupDate.ReadAccess.MustBeUserOrGroupKey;
			NewUdfSetupDate.ReadAccess.MustBeUserKey = internalUdfSetupDate.ReadAccess.MustBeUserKey;
			NewUdfSetupDate.ReadAccess.MaximumCharacters = internalUdfSetupDate.ReadAccess.MaximumCharacters;
			NewUdfSetupDate.ReadAccess.MinimumCharacters = internalUdfSetupDate.ReadAccess.MinimumCharacters;
			NewUdfSetupDate.ReadAccess.Value = internalUdfSetupDate.ReadAccess.Value;
			NewUdfSetupDate.ReadAccess.Key = internalUdfSetupDate.ReadAccess.Key;
			NewUdfSetupDate.ReadAccess.OptionListDefined = internalUdfSetupDate.ReadAccess.OptionListDefined;
			NewUdfSetupDate.ReadAccess.OptionListExclusive = internalUdfSetupDate.ReadAccess.OptionListExclusive;
			NewUdfSetupDate.ReadAccess.Mandatory = internalUdfSetupDate.ReadAccess.Mandatory;
			NewUdfSetupDate.ReadAccess.OptionListId = internalUdfSetupDate.ReadAccess.OptionListId;
			NewUdfSetupDate.ReadAccess.ResourceId = internalUdfSetupDate.ReadAccess.ResourceId;
			NewUdfSetupDate.ReadAccess.Modifiable = internalUdfSetupDate.ReadAccess.Modifiable;
			NewUdfSetupDate.ReadAccess.FieldLabel = internalUdfSetupDate.ReadAccess.FieldLabel;
			NewUdfSetupDate.ReadAccess.FieldName = internalUdfSetupDate.ReadAccess.FieldName;
			NewUdfSetupDate.ReadAccess.Tag = internalUdfSetupDate.ReadAccess.Tag;
			#endregion

			#region Mandatory
			// `Mandatory` here is a field of the setup object, and it also has its own `Mandatory`
			// member. The first `Mandatory` is the descriptor holding the setting's value; the
			// second, assigned two lines below, flags whether that descriptor itself is required.
			// The two must not be swapped.
			NewUdfSetupDate.Mandatory.Value = internalUdfSetupDate.Mandatory.Value;
			NewUdfSetupDate.Mandatory.Key = internalUdfSetupDate.Mandatory.Key;
			NewUdfSetupDate.Mandatory.OptionListDefined = internalUdfSetupDate.Mandatory.OptionListDefined;
			NewUdfSetupDate.Mandatory.OptionListExclusive = internalUdfSetupDate.Mandatory.OptionListExclusive;
			NewUdfSetupDate.Mandatory.Mandatory = internalUdfSetupDate.Mandatory.Mandatory;
			NewUdfSetupDate.Mandatory.OptionListId = internalUdfSetupDate.Mandatory.OptionListId;
			NewUdfSetupDate.Mandatory.ResourceId = internalUdfSetupDate.Mandatory.ResourceId;
			NewUdfSetupDate.Mandatory.Modifiable = internalUdfSetupDate.Mandatory.Modifiable;
			NewUdfSetupDate.Mandatory.FieldLabel = internalUdfSetupDate.Mandatory.FieldLabel;
			NewUdfSetupDate.Mandatory.FieldName = internalUdfSetupDate.Mandatory.FieldName;
			NewUdfSetupDate.Mandatory.Tag = internalUdfSetupDate.Mandatory.Tag;
			#endregion

			#region Inactive
			// Eleven-member copy for `Inactive`, using the same shape as the other simple fields.
			NewUdfSetupDate.Inactive.Value = internalUdfSetupDate.Inactive.Value;
			NewUdfSetupDate.Inactive.Key = internalUdfSetupDate.Inactive.Key;
			NewUdfSetupDate.Inactive.OptionListDefined = internalUdfSetupDate.Inactive.OptionListDefined;
			NewUdfSetupDate.Inactive.OptionListExclusive = internalUdfSetupDate.Inactive.OptionListExclusive;
			NewUdfSetupDate.Inactive.Mandatory = internalUdfSetupDate.Inactive.Mandatory;
			NewUdfSetupDate.Inactive.OptionListId = internalUdfSetupDate.Inactive.OptionListId;
			NewUdfSetupDate.Inactive.ResourceId = internalUdfSetupDate.Inactive.ResourceId;
			NewUdfSetupDate.Inactive.Modifiable = internalUdfSetupDate.Inactive.Modifiable;
			NewUdfSetupDate.Inactive.FieldLabel = internalUdfSetupDate.Inactive.FieldLabel;
			NewUdfSetupDate.Inactive.FieldName = internalUdfSetupDate.Inactive.FieldName;
			NewUdfSetupDate.Inactive.Tag = internalUdfSetupDate.Inactive.Tag;
			#endregion

			#region ParentFolder
			// Fifteen-member text-field copy for `ParentFolder`. Its key constraints and character
			// limits are carried over like those of the other text fields.
			NewUdfSetupDate.ParentFolder.MustBeUserOrGroupKey = internalUdfSetupDate.ParentFolder.MustBeUserOrGroupKey;
			NewUdfSetupDate.ParentFolder.MustBeUserKey = internalUdfSetupDate.ParentFolder.MustBeUserKey;
			NewUdfSetupDate.ParentFolder.MaximumCharacters = internalUdfSetupDate.ParentFolder.MaximumCharacters;
			NewUdfSetupDate.ParentFolder.MinimumCharacters = internalUdfSetupDate.ParentFolder.MinimumCharacters;
			NewUdfSetupDate.ParentFolder.Value = internalUdfSetupDate.ParentFolder.Value;
			NewUdfSetupDate.ParentFolder.Key = internalUdfSetupDate.ParentFolder.Key;
			NewUdfSetupDate.ParentFolder.OptionListDefined = internalUdfSetupDate.ParentFolder.OptionListDefined;
			NewUdfSetupDate.ParentFolder.OptionListExclusive = internalUdfSetupDate.ParentFolder.OptionListExclusive;
			NewUdfSetupDate.ParentFolder.Mandatory = internalUdfSetupDate.ParentFolder.Mandatory;
			NewUdfSetupDate.ParentFolder.OptionListId = internalUdfSetupDate.ParentFolder.OptionListId;
			NewUdfSetupDate.ParentFolder.ResourceId = internalUdfSetupDate.ParentFolder.ResourceId;
			NewUdfSetupDate.ParentFolder.Modifiable = internalUdfSetupDate.ParentFolder.Modifiable;
			NewUdfSetupDate.ParentFolder.FieldLabel = internalUdfSetupDate.ParentFolder.FieldLabel;
			NewUdfSetupDate.ParentFolder.FieldName = internalUdfSetupDate.ParentFolder.FieldName;
			NewUdfSetupDate.ParentFolder.Tag = internalUdfSetupDate.ParentFolder.Tag;
			#endregion

			#region Company
			// Eleven-member copy for `Company`. This descriptor is distinct from the top-level
			// `ToCompany` assigned near the end.
			NewUdfSetupDate.Company.Value = internalUdfSetupDate.Company.Value;
			NewUdfSetupDate.Company.Key = internalUdfSetupDate.Company.Key;
			NewUdfSetupDate.Company.OptionListDefined = internalUdfSetupDate.Company.OptionListDefined;
			NewUdfSetupDate.Company.OptionListExclusive = internalUdfSetupDate.Company.OptionListExclusive;
			NewUdfSetupDate.Company.Mandatory = internalUdfSetupDate.Company.Mandatory;
			NewUdfSetupDate.Company.OptionListId = internalUdfSetupDate.Company.OptionListId;
			NewUdfSetupDate.Company.ResourceId = internalUdfSetupDate.Company.ResourceId;
			NewUdfSetupDate.Company.Modifiable = internalUdfSetupDate.Company.Modifiable;
			NewUdfSetupDate.Company.FieldLabel = internalUdfSetupDate.Company.FieldLabel;
			NewUdfSetupDate.Company.FieldName = internalUdfSetupDate.Company.FieldName;
			NewUdfSetupDate.Company.Tag = internalUdfSetupDate.Company.Tag;
			#endregion

			#region Individual
			// Eleven-member copy for `Individual`. This descriptor is distinct from the top-level
			// `ToIndividual` assigned near the end.
			NewUdfSetupDate.Individual.Value = internalUdfSetupDate.Individual.Value;
			NewUdfSetupDate.Individual.Key = internalUdfSetupDate.Individual.Key;
			NewUdfSetupDate.Individual.OptionListDefined = internalUdfSetupDate.Individual.OptionListDefined;
			NewUdfSetupDate.Individual.OptionListExclusive = internalUdfSetupDate.Individual.OptionListExclusive;
			NewUdfSetupDate.Individual.Mandatory = internalUdfSetupDate.Individual.Mandatory;
			NewUdfSetupDate.Individual.OptionListId = internalUdfSetupDate.Individual.OptionListId;
			NewUdfSetupDate.Individual.ResourceId = internalUdfSetupDate.Individual.ResourceId;
			NewUdfSetupDate.Individual.Modifiable = internalUdfSetupDate.Individual.Modifiable;
			NewUdfSetupDate.Individual.FieldLabel = internalUdfSetupDate.Individual.FieldLabel;
			NewUdfSetupDate.Individual.FieldName = internalUdfSetupDate.Individual.FieldName;
			NewUdfSetupDate.Individual.Tag = internalUdfSetupDate.Individual.Tag;
			#endregion

			#region Contact
			// Eleven-member copy for `Contact`, the last descriptor region. This descriptor is
			// distinct from the top-level `ToContact` assigned just below.
			NewUdfSetupDate.Contact.Value = internalUdfSetupDate.Contact.Value;
			NewUdfSetupDate.Contact.Key = internalUdfSetupDate.Contact.Key;
			NewUdfSetupDate.Contact.OptionListDefined = internalUdfSetupDate.Contact.OptionListDefined;
			NewUdfSetupDate.Contact.OptionListExclusive = internalUdfSetupDate.Contact.OptionListExclusive;
			NewUdfSetupDate.Contact.Mandatory = internalUdfSetupDate.Contact.Mandatory;
			NewUdfSetupDate.Contact.OptionListId = internalUdfSetupDate.Contact.OptionListId;
			NewUdfSetupDate.Contact.ResourceId = internalUdfSetupDate.Contact.ResourceId;
			NewUdfSetupDate.Contact.Modifiable = internalUdfSetupDate.Contact.Modifiable;
			NewUdfSetupDate.Contact.FieldLabel = internalUdfSetupDate.Contact.FieldLabel;
			NewUdfSetupDate.Contact.FieldName = internalUdfSetupDate.Contact.FieldName;
			NewUdfSetupDate.Contact.Tag = internalUdfSetupDate.Contact.Tag;
			#endregion

			// These top-level members are assigned directly instead of member by member. They
			// differ from the descriptor regions, which write into sub-objects that already exist
			// on the web-facing side. Whether these assignments copy a value or share a reference
			// depends on each member's type.
			NewUdfSetupDate.ToContact = internalUdfSetupDate.ToContact;
			NewUdfSetupDate.ToIndividual = internalUdfSetupDate.ToIndividual;
			NewUdfSetupDate.ToCompany = internalUdfSetupDate.ToCompany;
			NewUdfSetupDate.ForResult = internalUdfSetupDate.ForResult;
			NewUdfSetupDate.ForUser = internalUdfSetupDate.ForUser;
			NewUdfSetupDate.ForCampaign = internalUdfSetupDate.ForCampaign;
			NewUdfSetupDate.ForCSCase = internalUdfSetupDate.ForCSCase;
			NewUdfSetupDate.ForOpportunity = internalUdfSetupDate.ForOpportunity;
			NewUdfSetupDate.ForAbEntry = internalUdfSetupDate.ForAbEntry;
			// `Deletable` and `OwnerAddressBook` come straight from the internal object's
			// defaults; nothing here computes or checks them.
			NewUdfSetupDate.Deletable = internalUdfSetupDate.Deletable;
			NewUdfSetupDate.OwnerAddressBook = internalUdfSetupDate.OwnerAddressBook;
			// The key is copied last. For a newly constructed internal object it is whatever key
			// that constructor assigned, and the client receives it unchanged.
			NewUdfSetupDate.Key = internalUdfSetupDate.Key;
		}
		catch (Valraria.Data.MxException ex)
		{
			// This handler runs only for `MxException`. The output object is left as it was when
			// the exception occurred: null if the internal constructor threw, partly filled if a
			// later line threw.
			bCreateNewUdfSetupDate = false;
			// A fresh `ErrorMessage` is created only on this path, so a non-null `errMsg` always
			// pairs with a false return.
			errMsg = new ErrorMessage();
			// Both the detail and the message text are taken directly from the exception's
			// `ErrorDetail` and `ErrorMessage` members, without any formatting.
			errMsg.Detail = ex.ErrorDetail;
			errMsg.Message = ex.ErrorMessage;
		}

		// This returns true unless an `MxException` was caught. The out parameters already hold
		// the populated object or the error details at this point.
		return bCreateNewUdfSetupDate;
	}
}
