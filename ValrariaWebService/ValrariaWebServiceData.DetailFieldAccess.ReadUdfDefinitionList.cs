/*
 * Exposes one SOAP web method that reads the user-defined field definitions for a parent key and a
 * field key through the Valraria.Data library, then rebuilds each one as a service wire object.
 * Control runs from the address book master to a per-call DetailFieldAccess object, whose list
 * result is walked one entry at a time. Each entry goes to a key-field branch or a general branch
 * by its exact runtime type. Inside each branch, the polymorphic Field value is sorted again by
 * exact type into typed wire objects. A library MxException becomes a false return plus a filled
 * ErrorMessage, and the only member of the wider partial class that this code calls is
 * GetAddressBookMaster.
 */
using System.Data;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Collections;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
	#region DetailFieldAccess
	/// <summary>
	/// The result comes back in two places. The bool return says whether the library work finished
	/// without an MxException, and ReturnValue is replaced by a newly built array. ReturnValue is
	/// ref, so the caller's prior array is overwritten only once the allocation inside the try
	/// runs; if the library throws before that point, the caller's value comes back unchanged. The
	/// login string reaches the library only when the access object is created, while sParentKey
	/// and sFieldKey go unchanged to the read call.
	/// </summary>
	[WebMethod]
	public bool DetailFieldAccessReadUdfDefinitionList(string sLoginString,
																									string sParentKey,
																									string sFieldKey,
																									ref UdfDefinition[] ReturnValue,
																									out ErrorMessage errMsg)
	{
		// success starts true and is flipped only inside the MxException handler. Any path that
		// finishes the copy loop therefore reports true, including one over an empty list.
		bool success = true;
		// An out parameter must be assigned on every path before the method returns. Assigning
		// null up front satisfies that rule and leaves null as the no-error signal for callers
		// that check errMsg rather than the bool.
		errMsg = null;
		// The try covers both the library read and the whole copy. An MxException raised by a
		// property getter partway through the copy is therefore reported the same way as one from
		// the read itself. Other exception types are not caught here; they propagate out of the
		// method without success or errMsg being changed.
		try
		{
			// The master is used only to create the access object below, and it is held in a
			// local, so this method keeps no reference to it after returning.
			AddressBookMaster abMaster = GetAddressBookMaster();
			// The access object is bound to the caller's login string here. It lives only as a
			// local for this request, and the single read below goes through it.
			Valraria.Data.DetailFieldAccess mdfa = abMaster.CreateDetailFieldAccess( sLoginString );
			// The flag is set before ReadUdfDefinitionList, so it is in force for that read. Each
			// Field's FieldLabel is still copied below, carrying whatever value the library
			// returns under this setting.
			mdfa.PopulateFieldLabels = false;
			// The unqualified types here (UdfDefinition, KeyFieldDefinition, Option, MxInteger and
			// the rest) are this service's wire types. The Valraria.Data types carry the same
			// names, so every library type is fully qualified to keep the two apart.
			Valraria.Data.UdfDefinitionList returnValueList= mdfa.ReadUdfDefinitionList(sParentKey,
																																		sFieldKey
																																		);
			
			// The wire array has exactly as many slots as the library list, so index i in both
			// refers to the same definition. An empty list yields a zero-length array rather than
			// null, and the method still returns true. For a list of three entries, slots 0, 1 and
			// 2 are each filled by one pass of the loop.
			ReturnValue = new UdfDefinition[returnValueList.Count];
			// Each pass converts exactly one library entry into slot i, in ascending order. If an
			// MxException stops the loop partway, the later slots stay null in the array already
			// assigned to ReturnValue, and that partly filled array is what the caller receives.
			for ( int i = 0; i < returnValueList.Count; i++ )
			{
				// A null entry is carried over as null in the same position instead of being
				// skipped. This keeps the two arrays aligned index for index and lets the caller
				// see the gap where it was.
				if (returnValueList[i] == null) ReturnValue[i] = null;
				else if (returnValueList[i].GetType() == typeof(Valraria.Data.KeyFieldDefinition) )
				{
					// The test compares exact runtime types, not assignability, so only objects
					// whose type is precisely Valraria.Data.KeyFieldDefinition take this branch. A
					// type derived from it would fall through to the general branch and come back
					// as a plain UdfDefinition without KeyFieldSortValue. Storing the wire
					// KeyFieldDefinition in a UdfDefinition slot compiles only because the wire
					// key type derives from the wire UdfDefinition. The repeated as-casts below
					// read the slot back as the key type.
					ReturnValue[i] = new KeyFieldDefinition();
					(ReturnValue[i] as KeyFieldDefinition).KeyFieldSortValue = (returnValueList[i] as Valraria.Data.KeyFieldDefinition).KeyFieldSortValue;
					(ReturnValue[i] as KeyFieldDefinition).CodeId = (returnValueList[i] as Valraria.Data.KeyFieldDefinition).CodeId;
					(ReturnValue[i] as KeyFieldDefinition).AnnuallyRecurringNoYear = (returnValueList[i] as Valraria.Data.KeyFieldDefinition).AnnuallyRecurringNoYear;
					(ReturnValue[i] as KeyFieldDefinition).AnnuallyRecurringWithYear = (returnValueList[i] as Valraria.Data.KeyFieldDefinition).AnnuallyRecurringWithYear;
					(ReturnValue[i] as KeyFieldDefinition).MaximumCharacters = (returnValueList[i] as Valraria.Data.KeyFieldDefinition).MaximumCharacters;
					(ReturnValue[i] as KeyFieldDefinition).Encrypted = (returnValueList[i] as Valraria.Data.KeyFieldDefinition).Encrypted;
					(ReturnValue[i] as KeyFieldDefinition).AlternateSortValue = (returnValueList[i] as Valraria.Data.KeyFieldDefinition).AlternateSortValue;
					(ReturnValue[i] as KeyFieldDefinition).UserClass = (returnValueList[i] as Valraria.Data.KeyFieldDefinition).UserClass;
					(ReturnValue[i] as KeyFieldDefinition).UserInt = (returnValueList[i] as Valraria.Data.KeyFieldDefinition).UserInt;
					(ReturnValue[i] as KeyFieldDefinition).Items = new Option[((System.Collections.CollectionBase)(returnValueList[i] as Valraria.Data.KeyFieldDefinition).Items).Count];
					// The definition's option list is rebuilt slot by slot into the Option array
					// just allocated from the library collection's count. The bound is read
					// through System.Collections.CollectionBase on each pass, so a list of two
					// options fills slots 0 and 1. If the library Items collection were null,
					// reading Count would throw a NullReferenceException, which the MxException
					// handler does not catch.
					for (int itmsCnt = 0; itmsCnt < ((System.Collections.CollectionBase)(returnValueList[i] as Valraria.Data.KeyFieldDefinition).Items).Count; itmsCnt++)
					{
						(ReturnValue[i] as KeyFieldDefinition).Items[itmsCnt] = new Option();
						(ReturnValue[i] as KeyFieldDefinition).Items[itmsCnt].Tag =  (returnValueList[i] as Valraria.Data.KeyFieldDefinition).Items[itmsCnt].Tag;
						(ReturnValue[i] as KeyFieldDefinition).Items[itmsCnt].Default =  (returnValueList[i] as Valraria.Data.KeyFieldDefinition).Items[itmsCnt].Default;
						(ReturnValue[i] as KeyFieldDefinition).Items[itmsCnt].Inactive =  (returnValueList[i] as Valraria.Data.KeyFieldDefinition).Items[itmsCnt].Inactive;
						(ReturnValue[i] as KeyFieldDefinition).Items[itmsCnt].AlternateSortValue =  (returnValueList[i] as Valraria.Data.KeyFieldDefinition).Items[itmsCnt].AlternateSortValue;
						(ReturnValue[i] as KeyFieldDefinition).Items[itmsCnt].FieldValue =  (returnValueList[i] as Valraria.Data.KeyFieldDefinition).Items[itmsCnt].FieldValue;
						(ReturnValue[i] as KeyFieldDefinition).Items[itmsCnt].DisplayValue =  (returnValueList[i] as Valraria.Data.KeyFieldDefinition).Items[itmsCnt].DisplayValue;
						(ReturnValue[i] as KeyFieldDefinition).Items[itmsCnt].InternalOptionListId =  (returnValueList[i] as Valraria.Data.KeyFieldDefinition).Items[itmsCnt].InternalOptionListId;
						(ReturnValue[i] as KeyFieldDefinition).Items[itmsCnt].OptionListId =  (returnValueList[i] as Valraria.Data.KeyFieldDefinition).Items[itmsCnt].OptionListId;
						(ReturnValue[i] as KeyFieldDefinition).Items[itmsCnt].OwnerAddressBook =  (returnValueList[i] as Valraria.Data.KeyFieldDefinition).Items[itmsCnt].OwnerAddressBook;
						(ReturnValue[i] as KeyFieldDefinition).Items[itmsCnt].Key =  (returnValueList[i] as Valraria.Data.KeyFieldDefinition).Items[itmsCnt].Key;
					}
					(ReturnValue[i] as KeyFieldDefinition).TypeId = (returnValueList[i] as Valraria.Data.KeyFieldDefinition).TypeId;
					(ReturnValue[i] as KeyFieldDefinition).DataType = (returnValueList[i] as Valraria.Data.KeyFieldDefinition).DataType;
					(ReturnValue[i] as KeyFieldDefinition).Owner = (returnValueList[i] as Valraria.Data.KeyFieldDefinition).Owner;
					(ReturnValue[i] as KeyFieldDefinition).Key = (returnValueList[i] as Valraria.Data.KeyFieldDefinition).Key;
					(ReturnValue[i] as KeyFieldDefinition).Folder = (returnValueList[i] as Valraria.Data.KeyFieldDefinition).Folder;
					(ReturnValue[i] as KeyFieldDefinition).FormulaStyle = (returnValueList[i] as Valraria.Data.KeyFieldDefinition).FormulaStyle;
					(ReturnValue[i] as KeyFieldDefinition).YesNoStyle = (returnValueList[i] as Valraria.Data.KeyFieldDefinition).YesNoStyle;
					(ReturnValue[i] as KeyFieldDefinition).SingleSelect = (returnValueList[i] as Valraria.Data.KeyFieldDefinition).SingleSelect;
					(ReturnValue[i] as KeyFieldDefinition).Inactive = (returnValueList[i] as Valraria.Data.KeyFieldDefinition).Inactive;
					(ReturnValue[i] as KeyFieldDefinition).InInactiveFolder = (returnValueList[i] as Valraria.Data.KeyFieldDefinition).InInactiveFolder;
					(ReturnValue[i] as KeyFieldDefinition).Mandatory = (returnValueList[i] as Valraria.Data.KeyFieldDefinition).Mandatory;
					(ReturnValue[i] as KeyFieldDefinition).Modifiable = (returnValueList[i] as Valraria.Data.KeyFieldDefinition).Modifiable;
					(ReturnValue[i] as KeyFieldDefinition).FieldName = (returnValueList[i] as Valraria.Data.KeyFieldDefinition).FieldName;
					(ReturnValue[i] as KeyFieldDefinition).Tag = (returnValueList[i] as Valraria.Data.KeyFieldDefinition).Tag;
					// Field holds one of several library value types, and the wire side needs an
					// object of the matching wire class, so the chain picks that class by exact
					// runtime type. Each check is an equality test, so at most one branch can
					// match and their order does not change which one runs. A null Field stays
					// null. A Field whose type is none of those listed goes to the last branch,
					// which writes only the properties common to all field types.
					if ((returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field == null )
						(ReturnValue[i] as KeyFieldDefinition).Field = null;
					else if ((returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field.GetType() == typeof(Valraria.Data.MxInteger) )
					{
						(ReturnValue[i] as KeyFieldDefinition).Field = new MxInteger();
						((MxInteger)(ReturnValue[i] as KeyFieldDefinition).Field).Value = ((Valraria.Data.MxInteger)(returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field).Value;
						((MxInteger)(ReturnValue[i] as KeyFieldDefinition).Field).MaximumValue = ((Valraria.Data.MxInteger)(returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field).MaximumValue;
						((MxInteger)(ReturnValue[i] as KeyFieldDefinition).Field).MinimumValue = ((Valraria.Data.MxInteger)(returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field).MinimumValue;
						((MxInteger)(ReturnValue[i] as KeyFieldDefinition).Field).Key = ((Valraria.Data.MxInteger)(returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field).Key;
						((MxInteger)(ReturnValue[i] as KeyFieldDefinition).Field).OptionListDefined = ((Valraria.Data.MxInteger)(returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field).OptionListDefined;
						((MxInteger)(ReturnValue[i] as KeyFieldDefinition).Field).OptionListExclusive = ((Valraria.Data.MxInteger)(returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field).OptionListExclusive;
						((MxInteger)(ReturnValue[i] as KeyFieldDefinition).Field).Mandatory = ((Valraria.Data.MxInteger)(returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field).Mandatory;
						((MxInteger)(ReturnValue[i] as KeyFieldDefinition).Field).OptionListId = ((Valraria.Data.MxInteger)(returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field).OptionListId;
						((MxInteger)(ReturnValue[i] as KeyFieldDefinition).Field).ResourceId = ((Valraria.Data.MxInteger)(returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field).ResourceId;
						((MxInteger)(ReturnValue[i] as KeyFieldDefinition).Field).Modifiable = ((Valraria.Data.MxInteger)(returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field).Modifiable;
						((MxInteger)(ReturnValue[i] as KeyFieldDefinition).Field).FieldLabel = ((Valraria.Data.MxInteger)(returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field).FieldLabel;
						((MxInteger)(ReturnValue[i] as KeyFieldDefinition).Field).FieldName = ((Valraria.Data.MxInteger)(returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field).FieldName;
						((MxInteger)(ReturnValue[i] as KeyFieldDefinition).Field).Tag = ((Valraria.Data.MxInteger)(returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field).Tag;
					}
					else if ((returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field.GetType() == typeof(Valraria.Data.MxString) )
					{
						(ReturnValue[i] as KeyFieldDefinition).Field = new MxString();
						((MxString)(ReturnValue[i] as KeyFieldDefinition).Field).MustBeUserOrGroupKey = ((Valraria.Data.MxString)(returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field).MustBeUserOrGroupKey;
						((MxString)(ReturnValue[i] as KeyFieldDefinition).Field).MustBeUserKey = ((Valraria.Data.MxString)(returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field).MustBeUserKey;
						((MxString)(ReturnValue[i] as KeyFieldDefinition).Field).MaximumCharacters = ((Valraria.Data.MxString)(returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field).MaximumCharacters;
						((MxString)(ReturnValue[i] as KeyFieldDefinition).Field).MinimumCharacters = ((Valraria.Data.MxString)(returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field).MinimumCharacters;
						((MxString)(ReturnValue[i] as KeyFieldDefinition).Field).Value = ((Valraria.Data.MxString)(returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field).Value;
						((MxString)(ReturnValue[i] as KeyFieldDefinition).Field).Key = ((Valraria.Data.MxString)(returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field).Key;
						((MxString)(ReturnValue[i] as KeyFieldDefinition).Field).OptionListDefined = ((Valraria.Data.MxString)(returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field).OptionListDefined;
						((MxString)(ReturnValue[i] as KeyFieldDefinition).Field).OptionListExclusive = ((Valraria.Data.MxString)(returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field).OptionListExclusive;
						((MxString)(ReturnValue[i] as KeyFieldDefinition).Field).Mandatory = ((Valraria.Data.MxString)(returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field).Mandatory;
						((MxString)(ReturnValue[i] as KeyFieldDefinition).Field).OptionListId = ((Valraria.Data.MxString)(returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field).OptionListId;
						((MxString)(ReturnValue[i] as KeyFieldDefinition).Field).ResourceId = ((Valraria.Data.MxString)(returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field).ResourceId;
						((MxString)(ReturnValue[i] as KeyFieldDefinition).Field).Modifiable = ((Valraria.Data.MxString)(returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field).Modifiable;
						((MxString)(ReturnValue[i] as KeyFieldDefinition).Field).FieldLabel = ((Valraria.Data.MxString)(returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field).FieldLabel;
						((MxString)(ReturnValue[i] as KeyFieldDefinition).Field).FieldName = ((Valraria.Data.MxString)(returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field).FieldName;
						((MxString)(ReturnValue[i] as KeyFieldDefinition).Field).Tag = ((Valraria.Data.MxString)(returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field).Tag;
					}
					else if ((returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field.GetType() == typeof(Valraria.Data.MxBoolean) )
					{
						(ReturnValue[i] as KeyFieldDefinition).Field = new MxBoolean();
						((MxBoolean)(ReturnValue[i] as KeyFieldDefinition).Field).Value = ((Valraria.Data.MxBoolean)(returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field).Value;
						((MxBoolean)(ReturnValue[i] as KeyFieldDefinition).Field).Key = ((Valraria.Data.MxBoolean)(returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field).Key;
						((MxBoolean)(ReturnValue[i] as KeyFieldDefinition).Field).OptionListDefined = ((Valraria.Data.MxBoolean)(returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field).OptionListDefined;
						((MxBoolean)(ReturnValue[i] as KeyFieldDefinition).Field).OptionListExclusive = ((Valraria.Data.MxBoolean)(returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field).OptionListExclusive;
						((MxBoolean)(ReturnValue[i] as KeyFieldDefinition).Field).Mandatory = ((Valraria.Data.MxBoolean)(returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field).Mandatory;
						((MxBoolean)(ReturnValue[i] as KeyFieldDefinition).Field).OptionListId = ((Valraria.Data.MxBoolean)(returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field).OptionListId;
						((MxBoolean)(ReturnValue[i] as KeyFieldDefinition).Field).ResourceId = ((Valraria.Data.MxBoolean)(returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field).ResourceId;
						((MxBoolean)(ReturnValue[i] as KeyFieldDefinition).Field).Modifiable = ((Valraria.Data.MxBoolean)(returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field).Modifiable;
						((MxBoolean)(ReturnValue[i] as KeyFieldDefinition).Field).FieldLabel = ((Valraria.Data.MxBoolean)(returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field).FieldLabel;
						((MxBoolean)(ReturnValue[i] as KeyFieldDefinition).Field).FieldName = ((Valraria.Data.MxBoolean)(returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field).FieldName;
						((MxBoolean)(ReturnValue[i] as KeyFieldDefinition).Field).Tag = ((Valraria.Data.MxBoolean)(returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field).Tag;
					}
					else if ((returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field.GetType() == typeof(Valraria.Data.MxDouble) )
					{
						(ReturnValue[i] as KeyFieldDefinition).Field = new MxDouble();
						((MxDouble)(ReturnValue[i] as KeyFieldDefinition).Field).DecimalPlaces = ((Valraria.Data.MxDouble)(returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field).DecimalPlaces;
						((MxDouble)(ReturnValue[i] as KeyFieldDefinition).Field).MaximumValue = ((Valraria.Data.MxDouble)(returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field).MaximumValue;
						((MxDouble)(ReturnValue[i] as KeyFieldDefinition).Field).MinimumValue = ((Valraria.Data.MxDouble)(returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field).MinimumValue;
						((MxDouble)(ReturnValue[i] as KeyFieldDefinition).Field).Value = ((Valraria.Data.MxDouble)(returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field).Value;
						((MxDouble)(ReturnValue[i] as KeyFieldDefinition).Field).Key = ((Valraria.Data.MxDouble)(returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field).Key;
						((MxDouble)(ReturnValue[i] as KeyFieldDefinition).Field).OptionListDefined = ((Valraria.Data.MxDouble)(returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field).OptionListDefined;
						((MxDouble)(ReturnValue[i] as KeyFieldDefinition).Field).OptionListExclusive = ((Valraria.Data.MxDouble)(returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field).OptionListExclusive;
						((MxDouble)(ReturnValue[i] as KeyFieldDefinition).Field).Mandatory = ((Valraria.Data.MxDouble)(returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field).Mandatory;
						((MxDouble)(ReturnValue[i] as KeyFieldDefinition).Field).OptionListId = ((Valraria.Data.MxDouble)(returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field).OptionListId;
						((MxDouble)(ReturnValue[i] as KeyFieldDefinition).Field).ResourceId = ((Valraria.Data.MxDouble)(returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field).ResourceId;
						((MxDouble)(ReturnValue[i] as KeyFieldDefinition).Field).Modifiable = ((Valraria.Data.MxDouble)(returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field).Modifiable;
						((MxDouble)(ReturnValue[i] as KeyFieldDefinition).Field).FieldLabel = ((Valraria.Data.MxDouble)(returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field).FieldLabel;
						((MxDouble)(ReturnValue[i] as KeyFieldDefinition).Field).FieldName = ((Valraria.Data.MxDouble)(returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field).FieldName;
						((MxDouble)(ReturnValue[i] as KeyFieldDefinition).Field).Tag = ((Valraria.Data.MxDouble)(returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field).Tag;
					}
					else if((returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field.GetType() == typeof(Valraria.Data.MxDateTime) )
					{
						(ReturnValue[i] as KeyFieldDefinition).Field = new MxDateTime();
						((MxDateTime)(ReturnValue[i] as KeyFieldDefinition).Field).NullPossible = ((Valraria.Data.MxDateTime)(returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field).NullPossible;
						((MxDateTime)(ReturnValue[i] as KeyFieldDefinition).Field).TimeValue = ((Valraria.Data.MxDateTime)(returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field).TimeValue;
						((MxDateTime)(ReturnValue[i] as KeyFieldDefinition).Field).DateValue = ((Valraria.Data.MxDateTime)(returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field).DateValue;
						((MxDateTime)(ReturnValue[i] as KeyFieldDefinition).Field).Value = ((Valraria.Data.MxDateTime)(returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field).Value;
						((MxDateTime)(ReturnValue[i] as KeyFieldDefinition).Field).MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
						((MxDateTime)(ReturnValue[i] as KeyFieldDefinition).Field).MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
						((MxDateTime)(ReturnValue[i] as KeyFieldDefinition).Field).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
						((MxDateTime)(ReturnValue[i] as KeyFieldDefinition).Field).Key = ((Valraria.Data.MxDateTime)(returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field).Key;
						((MxDateTime)(ReturnValue[i] as KeyFieldDefinition).Field).OptionListDefined = ((Valraria.Data.MxDateTime)(returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field).OptionListDefined;
						((MxDateTime)(ReturnValue[i] as KeyFieldDefinition).Field).OptionListExclusive = ((Valraria.Data.MxDateTime)(returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field).OptionListExclusive;
						((MxDateTime)(ReturnValue[i] as KeyFieldDefinition).Field).Mandatory = ((Valraria.Data.MxDateTime)(returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field).Mandatory;
						((MxDateTime)(ReturnValue[i] as KeyFieldDefinition).Field).OptionListId = ((Valraria.Data.MxDateTime)(returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field).OptionListId;
						((MxDateTime)(ReturnValue[i] as KeyFieldDefinition).Field).ResourceId = ((Valraria.Data.MxDateTime)(returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field).ResourceId;
						((MxDateTime)(ReturnValue[i] as KeyFieldDefinition).Field).Modifiable = ((Valraria.Data.MxDateTime)(returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field).Modifiable;
						((MxDateTime)(ReturnValue[i] as KeyFieldDefinition).Field).FieldLabel = ((Valraria.Data.MxDateTime)(returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field).FieldLabel;
						((MxDateTime)(ReturnValue[i] as KeyFieldDefinition).Field).FieldName = ((Valraria.Data.MxDateTime)(returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field).FieldName;
						((MxDateTime)(ReturnValue[i] as KeyFieldDefinition).Field).Tag = ((Valraria.Data.MxDateTime)(returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field).Tag;
					}
					else if ((returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field.GetType() == typeof(Valraria.Data.MxLong) )
					{
						(ReturnValue[i] as KeyFieldDefinition).Field = new MxLong();
						((MxLong)(ReturnValue[i] as KeyFieldDefinition).Field).MaximumValue = ((Valraria.Data.MxLong)(returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field).MaximumValue;
						((MxLong)(ReturnValue[i] as KeyFieldDefinition).Field).MinimumValue = ((Valraria.Data.MxLong)(returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field).MinimumValue;
						((MxLong)(ReturnValue[i] as KeyFieldDefinition).Field).Value = ((Valraria.Data.MxLong)(returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field).Value;
						((MxLong)(ReturnValue[i] as KeyFieldDefinition).Field).Key = ((Valraria.Data.MxLong)(returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field).Key;
						((MxLong)(ReturnValue[i] as KeyFieldDefinition).Field).OptionListDefined = ((Valraria.Data.MxLong)(returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field).OptionListDefined;
						((MxLong)(ReturnValue[i] as KeyFieldDefinition).Field).OptionListExclusive = ((Valraria.Data.MxLong)(returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field).OptionListExclusive;
						((MxLong)(ReturnValue[i] as KeyFieldDefinition).Field).Mandatory = ((Valraria.Data.MxLong)(returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field).Mandatory;
						((MxLong)(ReturnValue[i] as KeyFieldDefinition).Field).OptionListId = ((Valraria.Data.MxLong)(returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field).OptionListId;
						((MxLong)(ReturnValue[i] as KeyFieldDefinition).Field).ResourceId = ((Valraria.Data.MxLong)(returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field).ResourceId;
						((MxLong)(ReturnValue[i] as KeyFieldDefinition).Field).Modifiable = ((Valraria.Data.MxLong)(returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field).Modifiable;
						((MxLong)(ReturnValue[i] as KeyFieldDefinition).Field).FieldLabel = ((Valraria.Data.MxLong)(returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field).FieldLabel;
						((MxLong)(ReturnValue[i] as KeyFieldDefinition).Field).FieldName = ((Valraria.Data.MxLong)(returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field).FieldName;
						((MxLong)(ReturnValue[i] as KeyFieldDefinition).Field).Tag = ((Valraria.Data.MxLong)(returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field).Tag;
					}
					else if ((returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field.GetType() == typeof(Valraria.Data.MxTable) )
					{
						(ReturnValue[i] as KeyFieldDefinition).Field = new MxTable();
						((MxTable)(ReturnValue[i] as KeyFieldDefinition).Field).Items = new Option[((System.Collections.CollectionBase)((Valraria.Data.MxTable)(returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field).Items).Count];
						// Table options are copied with the same pattern as the definition's own
						// Items: a new wire Option for each position, then each property in turn.
						// A table with four options yields a four-element array in the same order
						// as the library table.
						for (int itmsCnt = 0; itmsCnt < ((System.Collections.CollectionBase)((Valraria.Data.MxTable)(returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field).Items).Count; itmsCnt++)
						{
							((MxTable)(ReturnValue[i] as KeyFieldDefinition).Field).Items[itmsCnt] = new Option();
							((MxTable)(ReturnValue[i] as KeyFieldDefinition).Field).Items[itmsCnt].Tag =  ((Valraria.Data.MxTable)(returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field).Items[itmsCnt].Tag;
							((MxTable)(ReturnValue[i] as KeyFieldDefinition).Field).Items[itmsCnt].Default =  ((Valraria.Data.MxTable)(returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field).Items[itmsCnt].Default;
							((MxTable)(ReturnValue[i] as KeyFieldDefinition).Field).Items[itmsCnt].Inactive =  ((Valraria.Data.MxTable)(returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field).Items[itmsCnt].Inactive;
							((MxTable)(ReturnValue[i] as KeyFieldDefinition).Field).Items[itmsCnt].AlternateSortValue =  ((Valraria.Data.MxTable)(returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field).Items[itmsCnt].AlternateSortValue;
							((MxTable)(ReturnValue[i] as KeyFieldDefinition).Field).Items[itmsCnt].FieldValue =  ((Valraria.Data.MxTable)(returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field).Items[itmsCnt].FieldValue;
							((MxTable)(ReturnValue[i] as KeyFieldDefinition).Field).Items[itmsCnt].DisplayValue =  ((Valraria.Data.MxTable)(returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field).Items[itmsCnt].DisplayValue;
							((MxTable)(ReturnValue[i] as KeyFieldDefinition).Field).Items[itmsCnt].InternalOptionListId =  ((Valraria.Data.MxTable)(returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field).Items[itmsCnt].InternalOptionListId;
							((MxTable)(ReturnValue[i] as KeyFieldDefinition).Field).Items[itmsCnt].OptionListId =  ((Valraria.Data.MxTable)(returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field).Items[itmsCnt].OptionListId;
							((MxTable)(ReturnValue[i] as KeyFieldDefinition).Field).Items[itmsCnt].OwnerAddressBook =  ((Valraria.Data.MxTable)(returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field).Items[itmsCnt].OwnerAddressBook;
							((MxTable)(ReturnValue[i] as KeyFieldDefinition).Field).Items[itmsCnt].Key =  ((Valraria.Data.MxTable)(returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field).Items[itmsCnt].Key;
						}
						((MxTable)(ReturnValue[i] as KeyFieldDefinition).Field).Key = ((Valraria.Data.MxTable)(returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field).Key;
						((MxTable)(ReturnValue[i] as KeyFieldDefinition).Field).OptionListDefined = ((Valraria.Data.MxTable)(returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field).OptionListDefined;
						((MxTable)(ReturnValue[i] as KeyFieldDefinition).Field).OptionListExclusive = ((Valraria.Data.MxTable)(returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field).OptionListExclusive;
						((MxTable)(ReturnValue[i] as KeyFieldDefinition).Field).Mandatory = ((Valraria.Data.MxTable)(returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field).Mandatory;
						((MxTable)(ReturnValue[i] as KeyFieldDefinition).Field).OptionListId = ((Valraria.Data.MxTable)(returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field).OptionListId;
						((MxTable)(ReturnValue[i] as KeyFieldDefinition).Field).ResourceId = ((Valraria.Data.MxTable)(returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field).ResourceId;
						((MxTable)(ReturnValue[i] as KeyFieldDefinition).Field).Modifiable = ((Valraria.Data.MxTable)(returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field).Modifiable;
						((MxTable)(ReturnValue[i] as KeyFieldDefinition).Field).FieldLabel = ((Valraria.Data.MxTable)(returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field).FieldLabel;
						((MxTable)(ReturnValue[i] as KeyFieldDefinition).Field).FieldName = ((Valraria.Data.MxTable)(returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field).FieldName;
						((MxTable)(ReturnValue[i] as KeyFieldDefinition).Field).Tag = ((Valraria.Data.MxTable)(returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field).Tag;
					}
					else
					{
						(ReturnValue[i] as KeyFieldDefinition).Field.Key = (returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field.Key;
						(ReturnValue[i] as KeyFieldDefinition).Field.OptionListDefined = (returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field.OptionListDefined;
						(ReturnValue[i] as KeyFieldDefinition).Field.OptionListExclusive = (returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field.OptionListExclusive;
						(ReturnValue[i] as KeyFieldDefinition).Field.Mandatory = (returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field.Mandatory;
						(ReturnValue[i] as KeyFieldDefinition).Field.OptionListId = (returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field.OptionListId;
						(ReturnValue[i] as KeyFieldDefinition).Field.ResourceId = (returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field.ResourceId;
						(ReturnValue[i] as KeyFieldDefinition).Field.Modifiable = (returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field.Modifiable;
						(ReturnValue[i] as KeyFieldDefinition).Field.FieldLabel = (returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field.FieldLabel;
						(ReturnValue[i] as KeyFieldDefinition).Field.FieldName = (returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field.FieldName;
						(ReturnValue[i] as KeyFieldDefinition).Field.Tag = (returnValueList[i] as Valraria.Data.KeyFieldDefinition).Field.Tag;
					}

				}
				else
				{
					// Everything that is not exactly a library KeyFieldDefinition lands here,
					// including any other subclass of the library UdfDefinition. All of them come
					// back as plain wire UdfDefinition objects.
					ReturnValue[i] = new UdfDefinition();
					// The list indexer already yields the library UdfDefinition type, so no cast
					// is needed. The local saves indexing the list again for each property.
					Valraria.Data.UdfDefinition udfButNotKeyFieldDefinition = returnValueList[i];
					// These scalar copies match the key-field branch in content and order, except
					// that KeyFieldSortValue has no counterpart here. A property added to the wire
					// UdfDefinition must be copied in both branches to reach clients of either
					// kind.
					ReturnValue[i].CodeId = udfButNotKeyFieldDefinition.CodeId;
					ReturnValue[i].AnnuallyRecurringNoYear = udfButNotKeyFieldDefinition.AnnuallyRecurringNoYear;
					ReturnValue[i].AnnuallyRecurringWithYear = udfButNotKeyFieldDefinition.AnnuallyRecurringWithYear;
					// This MaximumCharacters belongs to the definition itself. An MxString field
					// below carries its own MinimumCharacters and MaximumCharacters, each copied
					// from its own source.
					ReturnValue[i].MaximumCharacters = udfButNotKeyFieldDefinition.MaximumCharacters;
					ReturnValue[i].Encrypted = udfButNotKeyFieldDefinition.Encrypted;
					// AlternateSortValue exists both on the definition and on each Option. Each
					// copy reads from its own level, so the two are never taken from one another.
					ReturnValue[i].AlternateSortValue = udfButNotKeyFieldDefinition.AlternateSortValue;
					ReturnValue[i].UserClass = udfButNotKeyFieldDefinition.UserClass;
					ReturnValue[i].UserInt = udfButNotKeyFieldDefinition.UserInt;
					// Items is read through returnValueList[i] rather than the local, but both
					// refer to the same object. Its size comes from CollectionBase.Count, and the
					// wire array is allocated to that size before any element is created, so a
					// definition with no options gets an empty array, not null.
					ReturnValue[i].Items = new Option[((System.Collections.CollectionBase)returnValueList[i].Items).Count];
					// The bound re-reads Count through the same cast on every pass. Indices 0 to
					// Count minus one therefore line up with the library collection's indexer,
					// which each property read below uses.
					for (int itmsCnt = 0; itmsCnt < ((System.Collections.CollectionBase)returnValueList[i].Items).Count; itmsCnt++)
					{
						// A newly allocated array holds only null references, so each slot needs
						// its own Option instance before any property on it can be set. Without
						// this step, the first property write would throw a
						// NullReferenceException.
						ReturnValue[i].Items[itmsCnt] = new Option();
						// Option properties are copied one by one. The same ten properties are
						// copied in each of the four option loops in this method, so a new Option
						// property has to be added to all four to be returned consistently.
						ReturnValue[i].Items[itmsCnt].Tag =  returnValueList[i].Items[itmsCnt].Tag;
						ReturnValue[i].Items[itmsCnt].Default =  returnValueList[i].Items[itmsCnt].Default;
						ReturnValue[i].Items[itmsCnt].Inactive =  returnValueList[i].Items[itmsCnt].Inactive;
						ReturnValue[i].Items[itmsCnt].AlternateSortValue =  returnValueList[i].Items[itmsCnt].AlternateSortValue;
						ReturnValue[i].Items[itmsCnt].FieldValue =  returnValueList[i].Items[itmsCnt].FieldValue;
						ReturnValue[i].Items[itmsCnt].DisplayValue =  returnValueList[i].Items[itmsCnt].DisplayValue;
						ReturnValue[i].Items[itmsCnt].InternalOptionListId =  returnValueList[i].Items[itmsCnt].InternalOptionListId;
						ReturnValue[i].Items[itmsCnt].OptionListId =  returnValueList[i].Items[itmsCnt].OptionListId;
						ReturnValue[i].Items[itmsCnt].OwnerAddressBook =  returnValueList[i].Items[itmsCnt].OwnerAddressBook;
						ReturnValue[i].Items[itmsCnt].Key =  returnValueList[i].Items[itmsCnt].Key;
					}
					// TypeId and DataType are copied as given. The wire class chosen for Field
					// below depends only on Field's own runtime type, not on either of these
					// values, so the code does not check that they agree.
					ReturnValue[i].TypeId = udfButNotKeyFieldDefinition.TypeId;
					ReturnValue[i].DataType = udfButNotKeyFieldDefinition.DataType;
					ReturnValue[i].Owner = udfButNotKeyFieldDefinition.Owner;
					ReturnValue[i].Key = udfButNotKeyFieldDefinition.Key;
					ReturnValue[i].Folder = udfButNotKeyFieldDefinition.Folder;
					ReturnValue[i].FormulaStyle = udfButNotKeyFieldDefinition.FormulaStyle;
					ReturnValue[i].YesNoStyle = udfButNotKeyFieldDefinition.YesNoStyle;
					ReturnValue[i].SingleSelect = udfButNotKeyFieldDefinition.SingleSelect;
					ReturnValue[i].Inactive = udfButNotKeyFieldDefinition.Inactive;
					ReturnValue[i].InInactiveFolder = udfButNotKeyFieldDefinition.InInactiveFolder;
					ReturnValue[i].Mandatory = udfButNotKeyFieldDefinition.Mandatory;
					ReturnValue[i].Modifiable = udfButNotKeyFieldDefinition.Modifiable;
					ReturnValue[i].FieldName = udfButNotKeyFieldDefinition.FieldName;
					ReturnValue[i].Tag = udfButNotKeyFieldDefinition.Tag;
					// A null Field passes through as null. The branches below form the same
					// exact-type chain as in the key-field branch, and each type copies the same
					// member list. A change to one chain normally needs the matching change in the
					// other.
					if ( udfButNotKeyFieldDefinition.Field == null )
						ReturnValue[i].Field = null;
					else if ( udfButNotKeyFieldDefinition.Field.GetType() == typeof(Valraria.Data.MxInteger) )
					{
						// MxInteger carries its Value together with MinimumValue and MaximumValue,
						// so the client receives both the stored number and the bounds recorded
						// with it. The remaining assignments are the base properties that the
						// fallback branch also sets.
						ReturnValue[i].Field = new MxInteger();
						((MxInteger)ReturnValue[i].Field).Value = ((Valraria.Data.MxInteger)udfButNotKeyFieldDefinition.Field).Value;
						((MxInteger)ReturnValue[i].Field).MaximumValue = ((Valraria.Data.MxInteger)udfButNotKeyFieldDefinition.Field).MaximumValue;
						((MxInteger)ReturnValue[i].Field).MinimumValue = ((Valraria.Data.MxInteger)udfButNotKeyFieldDefinition.Field).MinimumValue;
						((MxInteger)ReturnValue[i].Field).Key = ((Valraria.Data.MxInteger)udfButNotKeyFieldDefinition.Field).Key;
						((MxInteger)ReturnValue[i].Field).OptionListDefined = ((Valraria.Data.MxInteger)udfButNotKeyFieldDefinition.Field).OptionListDefined;
						((MxInteger)ReturnValue[i].Field).OptionListExclusive = ((Valraria.Data.MxInteger)udfButNotKeyFieldDefinition.Field).OptionListExclusive;
						((MxInteger)ReturnValue[i].Field).Mandatory = ((Valraria.Data.MxInteger)udfButNotKeyFieldDefinition.Field).Mandatory;
						((MxInteger)ReturnValue[i].Field).OptionListId = ((Valraria.Data.MxInteger)udfButNotKeyFieldDefinition.Field).OptionListId;
						((MxInteger)ReturnValue[i].Field).ResourceId = ((Valraria.Data.MxInteger)udfButNotKeyFieldDefinition.Field).ResourceId;
						((MxInteger)ReturnValue[i].Field).Modifiable = ((Valraria.Data.MxInteger)udfButNotKeyFieldDefinition.Field).Modifiable;
						((MxInteger)ReturnValue[i].Field).FieldLabel = ((Valraria.Data.MxInteger)udfButNotKeyFieldDefinition.Field).FieldLabel;
						((MxInteger)ReturnValue[i].Field).FieldName = ((Valraria.Data.MxInteger)udfButNotKeyFieldDefinition.Field).FieldName;
						((MxInteger)ReturnValue[i].Field).Tag = ((Valraria.Data.MxInteger)udfButNotKeyFieldDefinition.Field).Tag;
					}
					else if ( udfButNotKeyFieldDefinition.Field.GetType() == typeof(Valraria.Data.MxString) ) 
					{
						// MxString adds MustBeUserOrGroupKey, MustBeUserKey and its own
						// MinimumCharacters and MaximumCharacters ahead of Value. These bounds are
						// copied separately from the definition-level MaximumCharacters set
						// earlier, so the two lengths reach the wire exactly as the library holds
						// them.
						ReturnValue[i].Field = new MxString();
						((MxString)ReturnValue[i].Field).MustBeUserOrGroupKey = ((Valraria.Data.MxString)udfButNotKeyFieldDefinition.Field).MustBeUserOrGroupKey;
						((MxString)ReturnValue[i].Field).MustBeUserKey = ((Valraria.Data.MxString)udfButNotKeyFieldDefinition.Field).MustBeUserKey;
						((MxString)ReturnValue[i].Field).MaximumCharacters = ((Valraria.Data.MxString)udfButNotKeyFieldDefinition.Field).MaximumCharacters;
						((MxString)ReturnValue[i].Field).MinimumCharacters = ((Valraria.Data.MxString)udfButNotKeyFieldDefinition.Field).MinimumCharacters;
						((MxString)ReturnValue[i].Field).Value = ((Valraria.Data.MxString)udfButNotKeyFieldDefinition.Field).Value;
						((MxString)ReturnValue[i].Field).Key = ((Valraria.Data.MxString)udfButNotKeyFieldDefinition.Field).Key;
						((MxString)ReturnValue[i].Field).OptionListDefined = ((Valraria.Data.MxString)udfButNotKeyFieldDefinition.Field).OptionListDefined;
						((MxString)ReturnValue[i].Field).OptionListExclusive = ((Valraria.Data.MxString)udfButNotKeyFieldDefinition.Field).OptionListExclusive;
						((MxString)ReturnValue[i].Field).Mandatory = ((Valraria.Data.MxString)udfButNotKeyFieldDefinition.Field).Mandatory;
						((MxString)ReturnValue[i].Field).OptionListId = ((Valraria.Data.MxString)udfButNotKeyFieldDefinition.Field).OptionListId;
						((MxString)ReturnValue[i].Field).ResourceId = ((Valraria.Data.MxString)udfButNotKeyFieldDefinition.Field).ResourceId;
						((MxString)ReturnValue[i].Field).Modifiable = ((Valraria.Data.MxString)udfButNotKeyFieldDefinition.Field).Modifiable;
						((MxString)ReturnValue[i].Field).FieldLabel = ((Valraria.Data.MxString)udfButNotKeyFieldDefinition.Field).FieldLabel;
						((MxString)ReturnValue[i].Field).FieldName = ((Valraria.Data.MxString)udfButNotKeyFieldDefinition.Field).FieldName;
						((MxString)ReturnValue[i].Field).Tag = ((Valraria.Data.MxString)udfButNotKeyFieldDefinition.Field).Tag;
					}
					else if ( udfButNotKeyFieldDefinition.Field.GetType() == typeof(Valraria.Data.MxBoolean) ) 
					{
						// For MxBoolean, Value is the only type-specific property copied. The rest
						// are the shared base properties.
						ReturnValue[i].Field = new MxBoolean();
						((MxBoolean)ReturnValue[i].Field).Value = ((Valraria.Data.MxBoolean)udfButNotKeyFieldDefinition.Field).Value;
						((MxBoolean)ReturnValue[i].Field).Key = ((Valraria.Data.MxBoolean)udfButNotKeyFieldDefinition.Field).Key;
						((MxBoolean)ReturnValue[i].Field).OptionListDefined = ((Valraria.Data.MxBoolean)udfButNotKeyFieldDefinition.Field).OptionListDefined;
						((MxBoolean)ReturnValue[i].Field).OptionListExclusive = ((Valraria.Data.MxBoolean)udfButNotKeyFieldDefinition.Field).OptionListExclusive;
						((MxBoolean)ReturnValue[i].Field).Mandatory = ((Valraria.Data.MxBoolean)udfButNotKeyFieldDefinition.Field).Mandatory;
						((MxBoolean)ReturnValue[i].Field).OptionListId = ((Valraria.Data.MxBoolean)udfButNotKeyFieldDefinition.Field).OptionListId;
						((MxBoolean)ReturnValue[i].Field).ResourceId = ((Valraria.Data.MxBoolean)udfButNotKeyFieldDefinition.Field).ResourceId;
						((MxBoolean)ReturnValue[i].Field).Modifiable = ((Valraria.Data.MxBoolean)udfButNotKeyFieldDefinition.Field).Modifiable;
						((MxBoolean)ReturnValue[i].Field).FieldLabel = ((Valraria.Data.MxBoolean)udfButNotKeyFieldDefinition.Field).FieldLabel;
						((MxBoolean)ReturnValue[i].Field).FieldName = ((Valraria.Data.MxBoolean)udfButNotKeyFieldDefinition.Field).FieldName;
						((MxBoolean)ReturnValue[i].Field).Tag = ((Valraria.Data.MxBoolean)udfButNotKeyFieldDefinition.Field).Tag;
					}
					else if ( udfButNotKeyFieldDefinition.Field.GetType() == typeof(Valraria.Data.MxDouble) ) 
					{
						// MxDouble is the only Field type here that copies DecimalPlaces. Its
						// bounds and Value follow as for the integer types.
						ReturnValue[i].Field = new MxDouble();
						((MxDouble)ReturnValue[i].Field).DecimalPlaces = ((Valraria.Data.MxDouble)udfButNotKeyFieldDefinition.Field).DecimalPlaces;
						((MxDouble)ReturnValue[i].Field).MaximumValue = ((Valraria.Data.MxDouble)udfButNotKeyFieldDefinition.Field).MaximumValue;
						((MxDouble)ReturnValue[i].Field).MinimumValue = ((Valraria.Data.MxDouble)udfButNotKeyFieldDefinition.Field).MinimumValue;
						((MxDouble)ReturnValue[i].Field).Value = ((Valraria.Data.MxDouble)udfButNotKeyFieldDefinition.Field).Value;
						((MxDouble)ReturnValue[i].Field).Key = ((Valraria.Data.MxDouble)udfButNotKeyFieldDefinition.Field).Key;
						((MxDouble)ReturnValue[i].Field).OptionListDefined = ((Valraria.Data.MxDouble)udfButNotKeyFieldDefinition.Field).OptionListDefined;
						((MxDouble)ReturnValue[i].Field).OptionListExclusive = ((Valraria.Data.MxDouble)udfButNotKeyFieldDefinition.Field).OptionListExclusive;
						((MxDouble)ReturnValue[i].Field).Mandatory = ((Valraria.Data.MxDouble)udfButNotKeyFieldDefinition.Field).Mandatory;
						((MxDouble)ReturnValue[i].Field).OptionListId = ((Valraria.Data.MxDouble)udfButNotKeyFieldDefinition.Field).OptionListId;
						((MxDouble)ReturnValue[i].Field).ResourceId = ((Valraria.Data.MxDouble)udfButNotKeyFieldDefinition.Field).ResourceId;
						((MxDouble)ReturnValue[i].Field).Modifiable = ((Valraria.Data.MxDouble)udfButNotKeyFieldDefinition.Field).Modifiable;
						((MxDouble)ReturnValue[i].Field).FieldLabel = ((Valraria.Data.MxDouble)udfButNotKeyFieldDefinition.Field).FieldLabel;
						((MxDouble)ReturnValue[i].Field).FieldName = ((Valraria.Data.MxDouble)udfButNotKeyFieldDefinition.Field).FieldName;
						((MxDouble)ReturnValue[i].Field).Tag = ((Valraria.Data.MxDouble)udfButNotKeyFieldDefinition.Field).Tag;
					}
					else if( udfButNotKeyFieldDefinition.Field.GetType() == typeof(Valraria.Data.MxDateTime) ) 
					{
						// NullPossible, TimeValue, DateValue and Value are read from the instance.
						// The three pattern properties, however, come from static members of the
						// library MxDateTime type. Every returned MxDateTime, in either branch,
						// therefore carries the same patterns, whichever instance it was built
						// from.
						ReturnValue[i].Field = new MxDateTime();
						((MxDateTime)ReturnValue[i].Field).NullPossible = ((Valraria.Data.MxDateTime)udfButNotKeyFieldDefinition.Field).NullPossible;
						((MxDateTime)ReturnValue[i].Field).TimeValue = ((Valraria.Data.MxDateTime)udfButNotKeyFieldDefinition.Field).TimeValue;
						((MxDateTime)ReturnValue[i].Field).DateValue = ((Valraria.Data.MxDateTime)udfButNotKeyFieldDefinition.Field).DateValue;
						((MxDateTime)ReturnValue[i].Field).Value = ((Valraria.Data.MxDateTime)udfButNotKeyFieldDefinition.Field).Value;
						((MxDateTime)ReturnValue[i].Field).MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
						((MxDateTime)ReturnValue[i].Field).MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
						((MxDateTime)ReturnValue[i].Field).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
						((MxDateTime)ReturnValue[i].Field).Key = ((Valraria.Data.MxDateTime)udfButNotKeyFieldDefinition.Field).Key;
						((MxDateTime)ReturnValue[i].Field).OptionListDefined = ((Valraria.Data.MxDateTime)udfButNotKeyFieldDefinition.Field).OptionListDefined;
						((MxDateTime)ReturnValue[i].Field).OptionListExclusive = ((Valraria.Data.MxDateTime)udfButNotKeyFieldDefinition.Field).OptionListExclusive;
						((MxDateTime)ReturnValue[i].Field).Mandatory = ((Valraria.Data.MxDateTime)udfButNotKeyFieldDefinition.Field).Mandatory;
						((MxDateTime)ReturnValue[i].Field).OptionListId = ((Valraria.Data.MxDateTime)udfButNotKeyFieldDefinition.Field).OptionListId;
						((MxDateTime)ReturnValue[i].Field).ResourceId = ((Valraria.Data.MxDateTime)udfButNotKeyFieldDefinition.Field).ResourceId;
						((MxDateTime)ReturnValue[i].Field).Modifiable = ((Valraria.Data.MxDateTime)udfButNotKeyFieldDefinition.Field).Modifiable;
						((MxDateTime)ReturnValue[i].Field).FieldLabel = ((Valraria.Data.MxDateTime)udfButNotKeyFieldDefinition.Field).FieldLabel;
						((MxDateTime)ReturnValue[i].Field).FieldName = ((Valraria.Data.MxDateTime)udfButNotKeyFieldDefinition.Field).FieldName;
						((MxDateTime)ReturnValue[i].Field).Tag = ((Valraria.Data.MxDateTime)udfButNotKeyFieldDefinition.Field).Tag;
					}
					else if ( udfButNotKeyFieldDefinition.Field.GetType() == typeof(Valraria.Data.MxLong) ) 
					{
						// MxLong copies the same trio as MxInteger, Value with MinimumValue and
						// MaximumValue, though listed with the bounds first.
						ReturnValue[i].Field = new MxLong();
						((MxLong)ReturnValue[i].Field).MaximumValue = ((Valraria.Data.MxLong)udfButNotKeyFieldDefinition.Field).MaximumValue;
						((MxLong)ReturnValue[i].Field).MinimumValue = ((Valraria.Data.MxLong)udfButNotKeyFieldDefinition.Field).MinimumValue;
						((MxLong)ReturnValue[i].Field).Value = ((Valraria.Data.MxLong)udfButNotKeyFieldDefinition.Field).Value;
						((MxLong)ReturnValue[i].Field).Key = ((Valraria.Data.MxLong)udfButNotKeyFieldDefinition.Field).Key;
						((MxLong)ReturnValue[i].Field).OptionListDefined = ((Valraria.Data.MxLong)udfButNotKeyFieldDefinition.Field).OptionListDefined;
						((MxLong)ReturnValue[i].Field).OptionListExclusive = ((Valraria.Data.MxLong)udfButNotKeyFieldDefinition.Field).OptionListExclusive;
						((MxLong)ReturnValue[i].Field).Mandatory = ((Valraria.Data.MxLong)udfButNotKeyFieldDefinition.Field).Mandatory;
						((MxLong)ReturnValue[i].Field).OptionListId = ((Valraria.Data.MxLong)udfButNotKeyFieldDefinition.Field).OptionListId;
						((MxLong)ReturnValue[i].Field).ResourceId = ((Valraria.Data.MxLong)udfButNotKeyFieldDefinition.Field).ResourceId;
						((MxLong)ReturnValue[i].Field).Modifiable = ((Valraria.Data.MxLong)udfButNotKeyFieldDefinition.Field).Modifiable;
						((MxLong)ReturnValue[i].Field).FieldLabel = ((Valraria.Data.MxLong)udfButNotKeyFieldDefinition.Field).FieldLabel;
						((MxLong)ReturnValue[i].Field).FieldName = ((Valraria.Data.MxLong)udfButNotKeyFieldDefinition.Field).FieldName;
						((MxLong)ReturnValue[i].Field).Tag = ((Valraria.Data.MxLong)udfButNotKeyFieldDefinition.Field).Tag;
					}
					else if ( udfButNotKeyFieldDefinition.Field.GetType() == typeof(Valraria.Data.MxTable) ) 
					{
						// An MxTable field has its own option list, separate from the definition's
						// Items. The wire table gets a new Option array sized from the library
						// table's CollectionBase count, so a table with no options returns an
						// empty array rather than null.
						ReturnValue[i].Field = new MxTable();
						((MxTable)ReturnValue[i].Field).Items = new Option[((System.Collections.CollectionBase)((Valraria.Data.MxTable)udfButNotKeyFieldDefinition.Field).Items).Count];
						// This loop creates each slot before setting its properties, as the
						// definition's Items loop does, and keeps the library table's order, so
						// index k on the wire matches index k in the library.
						for (int itmsCnt = 0; itmsCnt < ((System.Collections.CollectionBase)((Valraria.Data.MxTable)udfButNotKeyFieldDefinition.Field).Items).Count; itmsCnt++)
						{
							((MxTable)ReturnValue[i].Field).Items[itmsCnt] = new Option();
							((MxTable)ReturnValue[i].Field).Items[itmsCnt].Tag =  ((Valraria.Data.MxTable)udfButNotKeyFieldDefinition.Field).Items[itmsCnt].Tag;
							((MxTable)ReturnValue[i].Field).Items[itmsCnt].Default =  ((Valraria.Data.MxTable)udfButNotKeyFieldDefinition.Field).Items[itmsCnt].Default;
							((MxTable)ReturnValue[i].Field).Items[itmsCnt].Inactive =  ((Valraria.Data.MxTable)udfButNotKeyFieldDefinition.Field).Items[itmsCnt].Inactive;
							((MxTable)ReturnValue[i].Field).Items[itmsCnt].AlternateSortValue =  ((Valraria.Data.MxTable)udfButNotKeyFieldDefinition.Field).Items[itmsCnt].AlternateSortValue;
							((MxTable)ReturnValue[i].Field).Items[itmsCnt].FieldValue =  ((Valraria.Data.MxTable)udfButNotKeyFieldDefinition.Field).Items[itmsCnt].FieldValue;
							((MxTable)ReturnValue[i].Field).Items[itmsCnt].DisplayValue =  ((Valraria.Data.MxTable)udfButNotKeyFieldDefinition.Field).Items[itmsCnt].DisplayValue;
							((MxTable)ReturnValue[i].Field).Items[itmsCnt].InternalOptionListId =  ((Valraria.Data.MxTable)udfButNotKeyFieldDefinition.Field).Items[itmsCnt].InternalOptionListId;
							((MxTable)ReturnValue[i].Field).Items[itmsCnt].OptionListId =  ((Valraria.Data.MxTable)udfButNotKeyFieldDefinition.Field).Items[itmsCnt].OptionListId;
							((MxTable)ReturnValue[i].Field).Items[itmsCnt].OwnerAddressBook =  ((Valraria.Data.MxTable)udfButNotKeyFieldDefinition.Field).Items[itmsCnt].OwnerAddressBook;
							((MxTable)ReturnValue[i].Field).Items[itmsCnt].Key =  ((Valraria.Data.MxTable)udfButNotKeyFieldDefinition.Field).Items[itmsCnt].Key;
						}
						((MxTable)ReturnValue[i].Field).Key = ((Valraria.Data.MxTable)udfButNotKeyFieldDefinition.Field).Key;
						((MxTable)ReturnValue[i].Field).OptionListDefined = ((Valraria.Data.MxTable)udfButNotKeyFieldDefinition.Field).OptionListDefined;
						((MxTable)ReturnValue[i].Field).OptionListExclusive = ((Valraria.Data.MxTable)udfButNotKeyFieldDefinition.Field).OptionListExclusive;
						((MxTable)ReturnValue[i].Field).Mandatory = ((Valraria.Data.MxTable)udfButNotKeyFieldDefinition.Field).Mandatory;
						((MxTable)ReturnValue[i].Field).OptionListId = ((Valraria.Data.MxTable)udfButNotKeyFieldDefinition.Field).OptionListId;
						((MxTable)ReturnValue[i].Field).ResourceId = ((Valraria.Data.MxTable)udfButNotKeyFieldDefinition.Field).ResourceId;
						((MxTable)ReturnValue[i].Field).Modifiable = ((Valraria.Data.MxTable)udfButNotKeyFieldDefinition.Field).Modifiable;
						((MxTable)ReturnValue[i].Field).FieldLabel = ((Valraria.Data.MxTable)udfButNotKeyFieldDefinition.Field).FieldLabel;
						((MxTable)ReturnValue[i].Field).FieldName = ((Valraria.Data.MxTable)udfButNotKeyFieldDefinition.Field).FieldName;
						((MxTable)ReturnValue[i].Field).Tag = ((Valraria.Data.MxTable)udfButNotKeyFieldDefinition.Field).Tag;
					}
					else
					{
						// This branch covers a Field whose runtime type matches none of the tests
						// above. It creates no wire Field object. Instead, the ten base properties
						// are written onto whatever Field the new UdfDefinition already holds
						// after construction.
						ReturnValue[i].Field.Key = (udfButNotKeyFieldDefinition.Field.Key);
						ReturnValue[i].Field.OptionListDefined = udfButNotKeyFieldDefinition.Field.OptionListDefined;
						ReturnValue[i].Field.OptionListExclusive = udfButNotKeyFieldDefinition.Field.OptionListExclusive;
						// Mandatory and Modifiable exist both on the definition and on its Field.
						// Each is copied from its own source, so a client sees the two levels
						// exactly as the library holds them, even where they differ.
						ReturnValue[i].Field.Mandatory = udfButNotKeyFieldDefinition.Field.Mandatory;
						ReturnValue[i].Field.OptionListId = udfButNotKeyFieldDefinition.Field.OptionListId;
						ReturnValue[i].Field.ResourceId = udfButNotKeyFieldDefinition.Field.ResourceId;
						ReturnValue[i].Field.Modifiable = udfButNotKeyFieldDefinition.Field.Modifiable;
						// FieldLabel is copied here just as in the typed branches, so its value
						// depends only on what the library returned under the PopulateFieldLabels
						// setting chosen before the read.
						ReturnValue[i].Field.FieldLabel = udfButNotKeyFieldDefinition.Field.FieldLabel;
						ReturnValue[i].Field.FieldName = udfButNotKeyFieldDefinition.Field.FieldName;
						ReturnValue[i].Field.Tag = udfButNotKeyFieldDefinition.Field.Tag;
					}
				}
			}
		}
		catch( Valraria.Data.MxException mxE )
		{
			{ success = false; errMsg = new ErrorMessage(); errMsg.Detail = mxE.ErrorDetail; errMsg.Message = mxE.ErrorMessage; }
		}

		// The method returns true for any run that finishes the copy, including an empty list. It
		// returns false only after an MxException, in which case errMsg holds the library's
		// ErrorDetail and ErrorMessage. ReturnValue then holds whatever had been built before the
		// failure, or the caller's original value if the array was never allocated.
		return (success );
	}
	#endregion
}
