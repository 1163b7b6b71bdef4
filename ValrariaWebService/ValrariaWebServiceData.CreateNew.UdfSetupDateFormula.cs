/*
 * Builds a new date-formula UDF setup for web-service callers. It constructs a
 * Valraria.Data.UdfSetupDateFormula, whose constructor supplies every starting value, then copies
 * those values member by member into a second instance returned through an out parameter. Most
 * members are nested field objects, so their value and metadata are copied one property at a time:
 * key, option-list settings, labels, resource id and tag, plus character limits and user-key rules
 * for text-like fields. Success is reported through the bool result, and failure through an
 * ErrorMessage filled from a caught MxException.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

public partial class ValrariaWebServiceData : WebService
{
	#region UdfSetup Forcasting Date
	/// <summary>
	/// UdfSetup Date UDF
	/// </summary>
	/// <param name="NewUdfSetupDateFormula">
	/// A udf setup
	/// </param>
	/// <param name="errMsg">
	/// null if successful. Otherwise, it contains error information.
	/// </param>
	/// <returns>
	/// TRUE if successful, FALSE otherwise
	/// </returns>
	[WebMethod]
	public bool CreateNewUdfSetupDateFormula(out UdfSetupDateFormula NewUdfSetupDateFormula, out ErrorMessage errMsg)
	{
		// Starts true and changes only in the catch block. Any exception other than MxException
		// leaves the method without returning, so false here always means an MxException was
		// caught.
		bool ReturnValue = true;
		// Out parameters must be assigned before the method returns. Starting at null means the
		// caller gets null if an MxException is thrown before the returned instance is created.
		NewUdfSetupDateFormula = null;
		// Stays null on the success path and is replaced only in the catch block, so callers can
		// tell success from failure by this value as well as by the bool.
		errMsg = null;
		// Only MxException is handled below. A NullReferenceException from a nested field object
		// that happens to be null, or any other exception type, is not caught here and propagates
		// out of the web method.
		try
		{
			// Every value the caller receives comes from this object, so whatever its constructor
			// puts in each field is what ends up in the returned setup. It is a local and is not
			// kept after the call.
			Valraria.Data.UdfSetupDateFormula m_UdfSetupDateFormula = new Valraria.Data.UdfSetupDateFormula();
			// This is assigned to the out parameter before copying starts. If an MxException is
			// thrown partway through, the caller receives false together with a partly filled
			// object rather than null, so callers should test the return value before using it.
			NewUdfSetupDateFormula = new UdfSetupDateFormula();
			// set property
			// field properties are not null	
			NewUdfSetupDateFormula.IncludeInHotlist.Value = m_UdfSetupDateFormula.IncludeInHotlist.Value;
			// Fields of this shape carry eleven members: Value, Key, OptionListDefined,
			// OptionListExclusive, Mandatory, OptionListId, ResourceId, Modifiable, FieldLabel,
			// FieldName and Tag. The returned field therefore gets its label, name and edit flags
			// as well as its value.
			NewUdfSetupDateFormula.IncludeInHotlist.Key = m_UdfSetupDateFormula.IncludeInHotlist.Key;
			// The two option-list flags and OptionListId are copied as a set. Copying only some of
			// them would leave the returned field with an option-list description that differs
			// from the source.
			NewUdfSetupDateFormula.IncludeInHotlist.OptionListDefined = m_UdfSetupDateFormula.IncludeInHotlist.OptionListDefined;
			NewUdfSetupDateFormula.IncludeInHotlist.OptionListExclusive = m_UdfSetupDateFormula.IncludeInHotlist.OptionListExclusive;
			NewUdfSetupDateFormula.IncludeInHotlist.Mandatory = m_UdfSetupDateFormula.IncludeInHotlist.Mandatory;
			NewUdfSetupDateFormula.IncludeInHotlist.OptionListId = m_UdfSetupDateFormula.IncludeInHotlist.OptionListId;
			NewUdfSetupDateFormula.IncludeInHotlist.ResourceId = m_UdfSetupDateFormula.IncludeInHotlist.ResourceId;
			NewUdfSetupDateFormula.IncludeInHotlist.Modifiable = m_UdfSetupDateFormula.IncludeInHotlist.Modifiable;
			NewUdfSetupDateFormula.IncludeInHotlist.FieldLabel = m_UdfSetupDateFormula.IncludeInHotlist.FieldLabel;
			NewUdfSetupDateFormula.IncludeInHotlist.FieldName = m_UdfSetupDateFormula.IncludeInHotlist.FieldName;
			// Tag is assigned as-is. If it is a reference type, the returned field and the local
			// source both refer to the same object, and the source is dropped when the method
			// ends.
			NewUdfSetupDateFormula.IncludeInHotlist.Tag = m_UdfSetupDateFormula.IncludeInHotlist.Tag;

			// field properties are not null	
			NewUdfSetupDateFormula.AnnuallyRecurringEvent.Value = m_UdfSetupDateFormula.AnnuallyRecurringEvent.Value;
			// Same eleven-member copy as the previous field. Each field of the returned object is
			// filled by its own block, independently of the others.
			NewUdfSetupDateFormula.AnnuallyRecurringEvent.Key = m_UdfSetupDateFormula.AnnuallyRecurringEvent.Key;
			NewUdfSetupDateFormula.AnnuallyRecurringEvent.OptionListDefined = m_UdfSetupDateFormula.AnnuallyRecurringEvent.OptionListDefined;
			NewUdfSetupDateFormula.AnnuallyRecurringEvent.OptionListExclusive = m_UdfSetupDateFormula.AnnuallyRecurringEvent.OptionListExclusive;
			NewUdfSetupDateFormula.AnnuallyRecurringEvent.Mandatory = m_UdfSetupDateFormula.AnnuallyRecurringEvent.Mandatory;
			NewUdfSetupDateFormula.AnnuallyRecurringEvent.OptionListId = m_UdfSetupDateFormula.AnnuallyRecurringEvent.OptionListId;
			NewUdfSetupDateFormula.AnnuallyRecurringEvent.ResourceId = m_UdfSetupDateFormula.AnnuallyRecurringEvent.ResourceId;
			NewUdfSetupDateFormula.AnnuallyRecurringEvent.Modifiable = m_UdfSetupDateFormula.AnnuallyRecurringEvent.Modifiable;
			NewUdfSetupDateFormula.AnnuallyRecurringEvent.FieldLabel = m_UdfSetupDateFormula.AnnuallyRecurringEvent.FieldLabel;
			NewUdfSetupDateFormula.AnnuallyRecurringEvent.FieldName = m_UdfSetupDateFormula.AnnuallyRecurringEvent.FieldName;
			NewUdfSetupDateFormula.AnnuallyRecurringEvent.Tag = m_UdfSetupDateFormula.AnnuallyRecurringEvent.Tag;

			// field properties are not null	
			NewUdfSetupDateFormula.AnnuallyRecurringEventWithYear.Value = m_UdfSetupDateFormula.AnnuallyRecurringEventWithYear.Value;
			// AnnuallyRecurringEventWithYear is a separate field from AnnuallyRecurringEvent and
			// gets its own copy. Leaving out either block would leave that field holding whatever
			// the returned object's own constructor set.
			NewUdfSetupDateFormula.AnnuallyRecurringEventWithYear.Key = m_UdfSetupDateFormula.AnnuallyRecurringEventWithYear.Key;
			NewUdfSetupDateFormula.AnnuallyRecurringEventWithYear.OptionListDefined = m_UdfSetupDateFormula.AnnuallyRecurringEventWithYear.OptionListDefined;
			NewUdfSetupDateFormula.AnnuallyRecurringEventWithYear.OptionListExclusive = m_UdfSetupDateFormula.AnnuallyRecurringEventWithYear.OptionListExclusive;
			NewUdfSetupDateFormula.AnnuallyRecurringEventWithYear.Mandatory = m_UdfSetupDateFormula.AnnuallyRecurringEventWithYear.Mandatory;
			NewUdfSetupDateFormula.AnnuallyRecurringEventWithYear.OptionListId = m_UdfSetupDateFormula.AnnuallyRecurringEventWithYear.OptionListId;
			NewUdfSetupDateFormula.AnnuallyRecurringEventWithYear.ResourceId = m_UdfSetupDateFormula.AnnuallyRecurringEventWithYear.ResourceId;
			NewUdfSetupDateFormula.AnnuallyRecurringEventWithYear.Modifiable = m_UdfSetupDateFormula.AnnuallyRecurringEventWithYear.Modifiable;
			NewUdfSetupDateFormula.AnnuallyRecurringEventWithYear.FieldLabel = m_UdfSetupDateFormula.AnnuallyRecurringEventWithYear.FieldLabel;
			NewUdfSetupDateFormula.AnnuallyRecurringEventWithYear.FieldName = m_UdfSetupDateFormula.AnnuallyRecurringEventWithYear.FieldName;
			NewUdfSetupDateFormula.AnnuallyRecurringEventWithYear.Tag = m_UdfSetupDateFormula.AnnuallyRecurringEventWithYear.Tag;

			// field properties are not null	
			NewUdfSetupDateFormula.Formula.MustBeUserOrGroupKey = m_UdfSetupDateFormula.Formula.MustBeUserOrGroupKey;
			// Formula uses a longer fifteen-member shape. Besides the eleven shared members it has
			// MustBeUserOrGroupKey, MustBeUserKey, MaximumCharacters and MinimumCharacters, and
			// those four are copied first.
			NewUdfSetupDateFormula.Formula.MustBeUserKey = m_UdfSetupDateFormula.Formula.MustBeUserKey;
			// Both character limits are copied unchanged, with no check that the minimum is not
			// above the maximum. If the source has MinimumCharacters 0 and MaximumCharacters 50,
			// the returned Formula has exactly 0 and 50.
			NewUdfSetupDateFormula.Formula.MaximumCharacters = m_UdfSetupDateFormula.Formula.MaximumCharacters;
			NewUdfSetupDateFormula.Formula.MinimumCharacters = m_UdfSetupDateFormula.Formula.MinimumCharacters;
			// Formula.Value is copied like any other value; this method does no parsing or
			// evaluation of the formula.
			NewUdfSetupDateFormula.Formula.Value = m_UdfSetupDateFormula.Formula.Value;
			NewUdfSetupDateFormula.Formula.Key = m_UdfSetupDateFormula.Formula.Key;
			NewUdfSetupDateFormula.Formula.OptionListDefined = m_UdfSetupDateFormula.Formula.OptionListDefined;
			NewUdfSetupDateFormula.Formula.OptionListExclusive = m_UdfSetupDateFormula.Formula.OptionListExclusive;
			NewUdfSetupDateFormula.Formula.Mandatory = m_UdfSetupDateFormula.Formula.Mandatory;
			NewUdfSetupDateFormula.Formula.OptionListId = m_UdfSetupDateFormula.Formula.OptionListId;
			NewUdfSetupDateFormula.Formula.ResourceId = m_UdfSetupDateFormula.Formula.ResourceId;
			NewUdfSetupDateFormula.Formula.Modifiable = m_UdfSetupDateFormula.Formula.Modifiable;
			NewUdfSetupDateFormula.Formula.FieldLabel = m_UdfSetupDateFormula.Formula.FieldLabel;
			NewUdfSetupDateFormula.Formula.FieldName = m_UdfSetupDateFormula.Formula.FieldName;
			NewUdfSetupDateFormula.Formula.Tag = m_UdfSetupDateFormula.Formula.Tag;
	

			#region UdfSetup properties

			// Name uses the same fifteen-member shape as Formula, so its user-key rules and
			// character limits are copied before its value and metadata.
			NewUdfSetupDateFormula.Name.MustBeUserOrGroupKey = m_UdfSetupDateFormula.Name.MustBeUserOrGroupKey;
			NewUdfSetupDateFormula.Name.MustBeUserKey = m_UdfSetupDateFormula.Name.MustBeUserKey;
			NewUdfSetupDateFormula.Name.MaximumCharacters = m_UdfSetupDateFormula.Name.MaximumCharacters;
			NewUdfSetupDateFormula.Name.MinimumCharacters = m_UdfSetupDateFormula.Name.MinimumCharacters;
			NewUdfSetupDateFormula.Name.Value = m_UdfSetupDateFormula.Name.Value;
			NewUdfSetupDateFormula.Name.Key = m_UdfSetupDateFormula.Name.Key;
			NewUdfSetupDateFormula.Name.OptionListDefined = m_UdfSetupDateFormula.Name.OptionListDefined;
			NewUdfSetupDateFormula.Name.OptionListExclusive = m_UdfSetupDateFormula.Name.OptionListExclusive;
			NewUdfSetupDateFormula.Name.Mandatory = m_UdfSetupDateFormula.Name.Mandatory;
			NewUdfSetupDateFormula.Name.OptionListId = m_UdfSetupDateFormula.Name.OptionListId;
			NewUdfSetupDateFormula.Name.ResourceId = m_UdfSetupDateFormula.Name.ResourceId;
			NewUdfSetupDateFormula.Name.Modifiable = m_UdfSetupDateFormula.Name.Modifiable;
			NewUdfSetupDateFormula.Name.FieldLabel = m_UdfSetupDateFormula.Name.FieldLabel;
			NewUdfSetupDateFormula.Name.FieldName = m_UdfSetupDateFormula.Name.FieldName;
			NewUdfSetupDateFormula.Name.Tag = m_UdfSetupDateFormula.Name.Tag;

			// AlternateSortValue is copied with the same fifteen assignments, independently of
			// Name, so the two can hold different values.
			NewUdfSetupDateFormula.AlternateSortValue.MustBeUserOrGroupKey = m_UdfSetupDateFormula.AlternateSortValue.MustBeUserOrGroupKey;
			NewUdfSetupDateFormula.AlternateSortValue.MustBeUserKey = m_UdfSetupDateFormula.AlternateSortValue.MustBeUserKey;
			NewUdfSetupDateFormula.AlternateSortValue.MaximumCharacters = m_UdfSetupDateFormula.AlternateSortValue.MaximumCharacters;
			NewUdfSetupDateFormula.AlternateSortValue.MinimumCharacters = m_UdfSetupDateFormula.AlternateSortValue.MinimumCharacters;
			NewUdfSetupDateFormula.AlternateSortValue.Value = m_UdfSetupDateFormula.AlternateSortValue.Value;
			NewUdfSetupDateFormula.AlternateSortValue.Key = m_UdfSetupDateFormula.AlternateSortValue.Key;
			NewUdfSetupDateFormula.AlternateSortValue.OptionListDefined = m_UdfSetupDateFormula.AlternateSortValue.OptionListDefined;
			NewUdfSetupDateFormula.AlternateSortValue.OptionListExclusive = m_UdfSetupDateFormula.AlternateSortValue.OptionListExclusive;
			NewUdfSetupDateFormula.AlternateSortValue.Mandatory = m_UdfSetupDateFormula.AlternateSortValue.Mandatory;
			NewUdfSetupDateFormula.AlternateSortValue.OptionListId = m_UdfSetupDateFormula.AlternateSortValue.OptionListId;
			NewUdfSetupDateFormula.AlternateSortValue.ResourceId = m_UdfSetupDateFormula.AlternateSortValue.ResourceId;
			NewUdfSetupDateFormula.AlternateSortValue.Modifiable = m_UdfSetupDateFormula.AlternateSortValue.Modifiable;
			NewUdfSetupDateFormula.AlternateSortValue.FieldLabel = m_UdfSetupDateFormula.AlternateSortValue.FieldLabel;
			NewUdfSetupDateFormula.AlternateSortValue.FieldName = m_UdfSetupDateFormula.AlternateSortValue.FieldName;
			NewUdfSetupDateFormula.AlternateSortValue.Tag = m_UdfSetupDateFormula.AlternateSortValue.Tag;

			// CreationDate has a third shape of seventeen members. NullPossible, TimeValue,
			// DateValue and Value are copied from the source, three patterns follow, then the ten
			// remaining metadata members from Key to Tag.
			NewUdfSetupDateFormula.CreationDate.NullPossible = m_UdfSetupDateFormula.CreationDate.NullPossible;
			// TimeValue, DateValue and Value are copied separately rather than derived from one
			// another here, so the returned object holds exactly the source's three values.
			NewUdfSetupDateFormula.CreationDate.TimeValue = m_UdfSetupDateFormula.CreationDate.TimeValue;
			NewUdfSetupDateFormula.CreationDate.DateValue = m_UdfSetupDateFormula.CreationDate.DateValue;
			NewUdfSetupDateFormula.CreationDate.Value = m_UdfSetupDateFormula.CreationDate.Value;
			// Unlike every other member, the three patterns are read from static members of
			// Valraria.Data.MxDateTime rather than from the source instance. Every call therefore
			// returns the same patterns, whatever the source's CreationDate holds for them.
			NewUdfSetupDateFormula.CreationDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
			NewUdfSetupDateFormula.CreationDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
			NewUdfSetupDateFormula.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
			NewUdfSetupDateFormula.CreationDate.Key = m_UdfSetupDateFormula.CreationDate.Key;
			NewUdfSetupDateFormula.CreationDate.OptionListDefined = m_UdfSetupDateFormula.CreationDate.OptionListDefined;
			NewUdfSetupDateFormula.CreationDate.OptionListExclusive = m_UdfSetupDateFormula.CreationDate.OptionListExclusive;
			NewUdfSetupDateFormula.CreationDate.Mandatory = m_UdfSetupDateFormula.CreationDate.Mandatory;
			NewUdfSetupDateFormula.CreationDate.OptionListId = m_UdfSetupDateFormula.CreationDate.OptionListId;
			NewUdfSetupDateFormula.CreationDate.ResourceId = m_UdfSetupDateFormula.CreationDate.ResourceId;
			NewUdfSetupDateFormula.CreationDate.Modifiable = m_UdfSetupDateFormula.CreationDate.Modifiable;
			NewUdfSetupDateFormula.CreationDate.FieldLabel = m_UdfSetupDateFormula.CreationDate.FieldLabel;
			NewUdfSetupDateFormula.CreationDate.FieldName = m_UdfSetupDateFormula.CreationDate.FieldName;
			NewUdfSetupDateFormula.CreationDate.Tag = m_UdfSetupDateFormula.CreationDate.Tag;

			// Creator uses the fifteen-member shape, so its MustBeUserKey and MustBeUserOrGroupKey
			// rules are carried over; this method enforces neither rule on the value it copies.
			NewUdfSetupDateFormula.Creator.MustBeUserOrGroupKey = m_UdfSetupDateFormula.Creator.MustBeUserOrGroupKey;
			NewUdfSetupDateFormula.Creator.MustBeUserKey = m_UdfSetupDateFormula.Creator.MustBeUserKey;
			NewUdfSetupDateFormula.Creator.MaximumCharacters = m_UdfSetupDateFormula.Creator.MaximumCharacters;
			NewUdfSetupDateFormula.Creator.MinimumCharacters = m_UdfSetupDateFormula.Creator.MinimumCharacters;
			NewUdfSetupDateFormula.Creator.Value = m_UdfSetupDateFormula.Creator.Value;
			NewUdfSetupDateFormula.Creator.Key = m_UdfSetupDateFormula.Creator.Key;
			NewUdfSetupDateFormula.Creator.OptionListDefined = m_UdfSetupDateFormula.Creator.OptionListDefined;
			NewUdfSetupDateFormula.Creator.OptionListExclusive = m_UdfSetupDateFormula.Creator.OptionListExclusive;
			NewUdfSetupDateFormula.Creator.Mandatory = m_UdfSetupDateFormula.Creator.Mandatory;
			NewUdfSetupDateFormula.Creator.OptionListId = m_UdfSetupDateFormula.Creator.OptionListId;
			NewUdfSetupDateFormula.Creator.ResourceId = m_UdfSetupDateFormula.Creator.ResourceId;
			NewUdfSetupDateFormula.Creator.Modifiable = m_UdfSetupDateFormula.Creator.Modifiable;
			NewUdfSetupDateFormula.Creator.FieldLabel = m_UdfSetupDateFormula.Creator.FieldLabel;
			NewUdfSetupDateFormula.Creator.FieldName = m_UdfSetupDateFormula.Creator.FieldName;
			NewUdfSetupDateFormula.Creator.Tag = m_UdfSetupDateFormula.Creator.Tag;

			// RequestedBy is copied independently of Creator; nothing here makes the two fields
			// equal, so each keeps its own source value.
			NewUdfSetupDateFormula.RequestedBy.MustBeUserOrGroupKey = m_UdfSetupDateFormula.RequestedBy.MustBeUserOrGroupKey;
			NewUdfSetupDateFormula.RequestedBy.MustBeUserKey = m_UdfSetupDateFormula.RequestedBy.MustBeUserKey;
			NewUdfSetupDateFormula.RequestedBy.MaximumCharacters = m_UdfSetupDateFormula.RequestedBy.MaximumCharacters;
			NewUdfSetupDateFormula.RequestedBy.MinimumCharacters = m_UdfSetupDateFormula.RequestedBy.MinimumCharacters;
			NewUdfSetupDateFormula.RequestedBy.Value = m_UdfSetupDateFormula.RequestedBy.Value;
			NewUdfSetupDateFormula.RequestedBy.Key = m_UdfSetupDateFormula.RequestedBy.Key;
			NewUdfSetupDateFormula.RequestedBy.OptionListDefined = m_UdfSetupDateFormula.RequestedBy.OptionListDefined;
			NewUdfSetupDateFormula.RequestedBy.OptionListExclusive = m_UdfSetupDateFormula.RequestedBy.OptionListExclusive;
			NewUdfSetupDateFormula.RequestedBy.Mandatory = m_UdfSetupDateFormula.RequestedBy.Mandatory;
			NewUdfSetupDateFormula.RequestedBy.OptionListId = m_UdfSetupDateFormula.RequestedBy.OptionListId;
			NewUdfSetupDateFormula.RequestedBy.ResourceId = m_UdfSetupDateFormula.RequestedBy.ResourceId;
			NewUdfSetupDateFormula.RequestedBy.Modifiable = m_UdfSetupDateFormula.RequestedBy.Modifiable;
			NewUdfSetupDateFormula.RequestedBy.FieldLabel = m_UdfSetupDateFormula.RequestedBy.FieldLabel;
			NewUdfSetupDateFormula.RequestedBy.FieldName = m_UdfSetupDateFormula.RequestedBy.FieldName;
			NewUdfSetupDateFormula.RequestedBy.Tag = m_UdfSetupDateFormula.RequestedBy.Tag;

			// Owner is a nested field of the setup, distinct from OwnerAddressBook, which is
			// copied near the end as a plain member in a single assignment.
			NewUdfSetupDateFormula.Owner.MustBeUserOrGroupKey = m_UdfSetupDateFormula.Owner.MustBeUserOrGroupKey;
			NewUdfSetupDateFormula.Owner.MustBeUserKey = m_UdfSetupDateFormula.Owner.MustBeUserKey;
			NewUdfSetupDateFormula.Owner.MaximumCharacters = m_UdfSetupDateFormula.Owner.MaximumCharacters;
			NewUdfSetupDateFormula.Owner.MinimumCharacters = m_UdfSetupDateFormula.Owner.MinimumCharacters;
			NewUdfSetupDateFormula.Owner.Value = m_UdfSetupDateFormula.Owner.Value;
			NewUdfSetupDateFormula.Owner.Key = m_UdfSetupDateFormula.Owner.Key;
			NewUdfSetupDateFormula.Owner.OptionListDefined = m_UdfSetupDateFormula.Owner.OptionListDefined;
			NewUdfSetupDateFormula.Owner.OptionListExclusive = m_UdfSetupDateFormula.Owner.OptionListExclusive;
			NewUdfSetupDateFormula.Owner.Mandatory = m_UdfSetupDateFormula.Owner.Mandatory;
			NewUdfSetupDateFormula.Owner.OptionListId = m_UdfSetupDateFormula.Owner.OptionListId;
			NewUdfSetupDateFormula.Owner.ResourceId = m_UdfSetupDateFormula.Owner.ResourceId;
			NewUdfSetupDateFormula.Owner.Modifiable = m_UdfSetupDateFormula.Owner.Modifiable;
			NewUdfSetupDateFormula.Owner.FieldLabel = m_UdfSetupDateFormula.Owner.FieldLabel;
			NewUdfSetupDateFormula.Owner.FieldName = m_UdfSetupDateFormula.Owner.FieldName;
			NewUdfSetupDateFormula.Owner.Tag = m_UdfSetupDateFormula.Owner.Tag;

			// ReadAccess gets the same fifteen assignments; its value is passed on without any
			// check against the calling user in this method.
			NewUdfSetupDateFormula.ReadAccess.MustBeUserOrGroupKey = m_UdfSetupDateFormula.ReadAccess.MustBeUserOrGroupKey;
			NewUdfSetupDateFormula.ReadAccess.MustBeUserKey = m_UdfSetupDateFormula.ReadAccess.MustBeUserKey;
			NewUdfSetupDateFormula.ReadAccess.MaximumCharacters = m_UdfSetupDateFormula.ReadAccess.MaximumCharacters;
			NewUdfSetupDateFormula.ReadAccess.MinimumCharacters = m_UdfSetupDateFormula.ReadAccess.MinimumCharacters;
			NewUdfSetupDateFormula.ReadAccess.Value = m_UdfSetupDateFormula.ReadAccess.Value;
			NewUdfSetupDateFormula.ReadAccess.Key = m_UdfSetupDateFormula.ReadAccess.Key;
			NewUdfSetupDateFormula.ReadAccess.OptionListDefined = m_UdfSetupDateFormula.ReadAccess.OptionListDefined;
			NewUdfSetupDateFormula.ReadAccess.OptionListExclusive = m_UdfSetupDateFormula.ReadAccess.OptionListExclusive;
			NewUdfSetupDateFormula.ReadAccess.Mandatory = m_UdfSetupDateFormula.ReadAccess.Mandatory;
			NewUdfSetupDateFormula.ReadAccess.OptionListId = m_UdfSetupDateFormula.ReadAccess.OptionListId;
			NewUdfSetupDateFormula.ReadAccess.ResourceId = m_UdfSetupDateFormula.ReadAccess.ResourceId;
			NewUdfSetupDateFormula.ReadAccess.Modifiable = m_UdfSetupDateFormula.ReadAccess.Modifiable;
			NewUdfSetupDateFormula.ReadAccess.FieldLabel = m_UdfSetupDateFormula.ReadAccess.FieldLabel;
			NewUdfSetupDateFormula.ReadAccess.FieldName = m_UdfSetupDateFormula.ReadAccess.FieldName;
			NewUdfSetupDateFormula.ReadAccess.Tag = m_UdfSetupDateFormula.ReadAccess.Tag;

			// The setup's own Mandatory field uses the eleven-member shape, like IncludeInHotlist.
			NewUdfSetupDateFormula.Mandatory.Value = m_UdfSetupDateFormula.Mandatory.Value;
			NewUdfSetupDateFormula.Mandatory.Key = m_UdfSetupDateFormula.Mandatory.Key;
			NewUdfSetupDateFormula.Mandatory.OptionListDefined = m_UdfSetupDateFormula.Mandatory.OptionListDefined;
			NewUdfSetupDateFormula.Mandatory.OptionListExclusive = m_UdfSetupDateFormula.Mandatory.OptionListExclusive;
			// Here the outer Mandatory is the setup's field and the inner one is that field's own
			// mandatory flag; both levels exist, and the flag must be copied like on every other
			// field.
			NewUdfSetupDateFormula.Mandatory.Mandatory = m_UdfSetupDateFormula.Mandatory.Mandatory;
			NewUdfSetupDateFormula.Mandatory.OptionListId = m_UdfSetupDateFormula.Mandatory.OptionListId;
			NewUdfSetupDateFormula.Mandatory.ResourceId = m_UdfSetupDateFormula.Mandatory.ResourceId;
			NewUdfSetupDateFormula.Mandatory.Modifiable = m_UdfSetupDateFormula.Mandatory.Modifiable;
			NewUdfSetupDateFormula.Mandatory.FieldLabel = m_UdfSetupDateFormula.Mandatory.FieldLabel;
			NewUdfSetupDateFormula.Mandatory.FieldName = m_UdfSetupDateFormula.Mandatory.FieldName;
			NewUdfSetupDateFormula.Mandatory.Tag = m_UdfSetupDateFormula.Mandatory.Tag;

			// Inactive follows the same eleven-member copy, so its value arrives with its label,
			// name and edit flags.
			NewUdfSetupDateFormula.Inactive.Value = m_UdfSetupDateFormula.Inactive.Value;
			NewUdfSetupDateFormula.Inactive.Key = m_UdfSetupDateFormula.Inactive.Key;
			NewUdfSetupDateFormula.Inactive.OptionListDefined = m_UdfSetupDateFormula.Inactive.OptionListDefined;
			NewUdfSetupDateFormula.Inactive.OptionListExclusive = m_UdfSetupDateFormula.Inactive.OptionListExclusive;
			NewUdfSetupDateFormula.Inactive.Mandatory = m_UdfSetupDateFormula.Inactive.Mandatory;
			NewUdfSetupDateFormula.Inactive.OptionListId = m_UdfSetupDateFormula.Inactive.OptionListId;
			NewUdfSetupDateFormula.Inactive.ResourceId = m_UdfSetupDateFormula.Inactive.ResourceId;
			NewUdfSetupDateFormula.Inactive.Modifiable = m_UdfSetupDateFormula.Inactive.Modifiable;
			NewUdfSetupDateFormula.Inactive.FieldLabel = m_UdfSetupDateFormula.Inactive.FieldLabel;
			NewUdfSetupDateFormula.Inactive.FieldName = m_UdfSetupDateFormula.Inactive.FieldName;
			NewUdfSetupDateFormula.Inactive.Tag = m_UdfSetupDateFormula.Inactive.Tag;

			// ParentFolder uses the fifteen-member shape, including character limits and user-key
			// rules, copied in the same order as for Name and Owner.
			NewUdfSetupDateFormula.ParentFolder.MustBeUserOrGroupKey = m_UdfSetupDateFormula.ParentFolder.MustBeUserOrGroupKey;
			NewUdfSetupDateFormula.ParentFolder.MustBeUserKey = m_UdfSetupDateFormula.ParentFolder.MustBeUserKey;
			NewUdfSetupDateFormula.ParentFolder.MaximumCharacters = m_UdfSetupDateFormula.ParentFolder.MaximumCharacters;
			NewUdfSetupDateFormula.ParentFolder.MinimumCharacters = m_UdfSetupDateFormula.ParentFolder.MinimumCharacters;
			NewUdfSetupDateFormula.ParentFolder.Value = m_UdfSetupDateFormula.ParentFolder.Value;
			NewUdfSetupDateFormula.ParentFolder.Key = m_UdfSetupDateFormula.ParentFolder.Key;
			NewUdfSetupDateFormula.ParentFolder.OptionListDefined = m_UdfSetupDateFormula.ParentFolder.OptionListDefined;
			NewUdfSetupDateFormula.ParentFolder.OptionListExclusive = m_UdfSetupDateFormula.ParentFolder.OptionListExclusive;
			NewUdfSetupDateFormula.ParentFolder.Mandatory = m_UdfSetupDateFormula.ParentFolder.Mandatory;
			NewUdfSetupDateFormula.ParentFolder.OptionListId = m_UdfSetupDateFormula.ParentFolder.OptionListId;
			NewUdfSetupDateFormula.ParentFolder.ResourceId = m_UdfSetupDateFormula.ParentFolder.ResourceId;
			NewUdfSetupDateFormula.ParentFolder.Modifiable = m_UdfSetupDateFormula.ParentFolder.Modifiable;
			NewUdfSetupDateFormula.ParentFolder.FieldLabel = m_UdfSetupDateFormula.ParentFolder.FieldLabel;
			NewUdfSetupDateFormula.ParentFolder.FieldName = m_UdfSetupDateFormula.ParentFolder.FieldName;
			NewUdfSetupDateFormula.ParentFolder.Tag = m_UdfSetupDateFormula.ParentFolder.Tag;
			
			// Company, Individual and Contact use the eleven-member shape. They are separate from
			// the ToCompany, ToIndividual and ToContact members copied below, which are plain
			// members assigned in one step.
			NewUdfSetupDateFormula.Company.Value = m_UdfSetupDateFormula.Company.Value;
			NewUdfSetupDateFormula.Company.Key = m_UdfSetupDateFormula.Company.Key;
			NewUdfSetupDateFormula.Company.OptionListDefined = m_UdfSetupDateFormula.Company.OptionListDefined;
			NewUdfSetupDateFormula.Company.OptionListExclusive = m_UdfSetupDateFormula.Company.OptionListExclusive;
			NewUdfSetupDateFormula.Company.Mandatory = m_UdfSetupDateFormula.Company.Mandatory;
			NewUdfSetupDateFormula.Company.OptionListId = m_UdfSetupDateFormula.Company.OptionListId;
			NewUdfSetupDateFormula.Company.ResourceId = m_UdfSetupDateFormula.Company.ResourceId;
			NewUdfSetupDateFormula.Company.Modifiable = m_UdfSetupDateFormula.Company.Modifiable;
			NewUdfSetupDateFormula.Company.FieldLabel = m_UdfSetupDateFormula.Company.FieldLabel;
			NewUdfSetupDateFormula.Company.FieldName = m_UdfSetupDateFormula.Company.FieldName;
			NewUdfSetupDateFormula.Company.Tag = m_UdfSetupDateFormula.Company.Tag;

			NewUdfSetupDateFormula.Individual.Value = m_UdfSetupDateFormula.Individual.Value;
			NewUdfSetupDateFormula.Individual.Key = m_UdfSetupDateFormula.Individual.Key;
			NewUdfSetupDateFormula.Individual.OptionListDefined = m_UdfSetupDateFormula.Individual.OptionListDefined;
			NewUdfSetupDateFormula.Individual.OptionListExclusive = m_UdfSetupDateFormula.Individual.OptionListExclusive;
			NewUdfSetupDateFormula.Individual.Mandatory = m_UdfSetupDateFormula.Individual.Mandatory;
			NewUdfSetupDateFormula.Individual.OptionListId = m_UdfSetupDateFormula.Individual.OptionListId;
			NewUdfSetupDateFormula.Individual.ResourceId = m_UdfSetupDateFormula.Individual.ResourceId;
			NewUdfSetupDateFormula.Individual.Modifiable = m_UdfSetupDateFormula.Individual.Modifiable;
			NewUdfSetupDateFormula.Individual.FieldLabel = m_UdfSetupDateFormula.Individual.FieldLabel;
			NewUdfSetupDateFormula.Individual.FieldName = m_UdfSetupDateFormula.Individual.FieldName;
			NewUdfSetupDateFormula.Individual.Tag = m_UdfSetupDateFormula.Individual.Tag;

			NewUdfSetupDateFormula.Contact.Value = m_UdfSetupDateFormula.Contact.Value;
			NewUdfSetupDateFormula.Contact.Key = m_UdfSetupDateFormula.Contact.Key;
			NewUdfSetupDateFormula.Contact.OptionListDefined = m_UdfSetupDateFormula.Contact.OptionListDefined;
			NewUdfSetupDateFormula.Contact.OptionListExclusive = m_UdfSetupDateFormula.Contact.OptionListExclusive;
			NewUdfSetupDateFormula.Contact.Mandatory = m_UdfSetupDateFormula.Contact.Mandatory;
			NewUdfSetupDateFormula.Contact.OptionListId = m_UdfSetupDateFormula.Contact.OptionListId;
			NewUdfSetupDateFormula.Contact.ResourceId = m_UdfSetupDateFormula.Contact.ResourceId;
			NewUdfSetupDateFormula.Contact.Modifiable = m_UdfSetupDateFormula.Contact.Modifiable;
			NewUdfSetupDateFormula.Contact.FieldLabel = m_UdfSetupDateFormula.Contact.FieldLabel;
			NewUdfSetupDateFormula.Contact.FieldName = m_UdfSetupDateFormula.Contact.FieldName;
			NewUdfSetupDateFormula.Contact.Tag = m_UdfSetupDateFormula.Contact.Tag;

			// These members, and the For members and Deletable after them, are assigned directly
			// on the setup object rather than through a nested field, so each takes a single
			// assignment with no metadata.
			NewUdfSetupDateFormula.ToContact = m_UdfSetupDateFormula.ToContact;
			NewUdfSetupDateFormula.ToIndividual = m_UdfSetupDateFormula.ToIndividual;
			NewUdfSetupDateFormula.ToCompany = m_UdfSetupDateFormula.ToCompany;

			// The For members are copied one by one and no combination of them is required or
			// checked. An object with several or none of them set is returned just as the source
			// built it.
			NewUdfSetupDateFormula.ForResult = m_UdfSetupDateFormula.ForResult;
			NewUdfSetupDateFormula.ForUser = m_UdfSetupDateFormula.ForUser;
			NewUdfSetupDateFormula.ForCampaign = m_UdfSetupDateFormula.ForCampaign;
			NewUdfSetupDateFormula.ForCSCase = m_UdfSetupDateFormula.ForCSCase;
			NewUdfSetupDateFormula.ForOpportunity = m_UdfSetupDateFormula.ForOpportunity;
			NewUdfSetupDateFormula.ForAbEntry = m_UdfSetupDateFormula.ForAbEntry;
			// Deletable is copied from the source like the rest; nothing here changes it for a
			// newly built setup.
			NewUdfSetupDateFormula.Deletable = m_UdfSetupDateFormula.Deletable;
			#endregion

			#region MxObject properties

		   	// The object-level members come last. The setup's own Key is separate from the Key of
		   	// each nested field copied above, and both are taken as the source left them.
		   	NewUdfSetupDateFormula.OwnerAddressBook = m_UdfSetupDateFormula.OwnerAddressBook;
			NewUdfSetupDateFormula.Key = m_UdfSetupDateFormula.Key;
			#endregion
		}
		catch (MxException mxEx)
		{
			// Reached only for an MxException. ReturnValue becomes false and stays false, because
			// nothing after the catch resets it.
			ReturnValue = false;
			// A new ErrorMessage is built only here, so errMsg is non-null exactly when the method
			// returns false.
			errMsg = new ErrorMessage();
			// Detail and Message are filled from the exception's ErrorDetail and ErrorMessage
			// properties rather than from the standard Exception.Message.
			errMsg.Detail = mxEx.ErrorDetail;
			errMsg.Message = mxEx.ErrorMessage;
		}
		// With no exception, the caller gets true, a fully copied object and a null errMsg. If an
		// MxException occurs during the Company block, the caller gets false, an object whose
		// earlier fields were copied and whose later ones hold their own defaults, and an errMsg
		// carrying the exception's text.
		return ReturnValue;

	}
	#endregion
}
