/*
 * Loads the current user's default opportunity entry values into a caller's array of user-defined
 * field definitions, through the Valraria.Data library, as an ASMX web method. Each service-side
 * definition is translated into a Valraria.Data definition and passed to UdfAccess. Every position
 * of the caller's array is then rebuilt from what the library returned. The two directions are not
 * symmetric: inbound carries a few definition properties and, for modifiable fields, the value and
 * tag; outbound copies the whole definition, its option items and the field's typed settings. An
 * MxException becomes a false return with an ErrorMessage; other exceptions leave the method.
 */
using System;
using System.Web.Services;
using System.Xml.Serialization;
using System.Web.Services.Protocols;
using System.Web;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService {
	/// <summary>
	/// The result comes back in three ways. The bool is true unless an MxException was caught.
	/// pUdfList is passed by ref and, on success, holds newly built objects in place of the
	/// caller's own. errMsg is null on success and filled on failure.
	/// </summary>
	[System.Web.Services.WebMethod]
	public bool UdfAccessLoadCurrentUserDefaultOpportunityEntryValues(string sLoginString, ref UdfDefinition[] pUdfList, out ErrorMessage errMsg) {
		// Starts as success; only the MxException handler sets it to false, so any run that
		// reaches the return without that handler reports true.
		bool bReturn = true;
		// An out parameter must be assigned on every path before the method returns. Setting it
		// here covers the success path, and the catch block overwrites it on failure.
		errMsg = null;
		// The try spans the whole translate, load and copy-back sequence, but it catches only
		// Valraria.Data.MxException. A null pUdfList array, or a null element in it, throws
		// NullReferenceException inside the first loop, and that exception is not caught here.
		try {
			// The address book master comes from a helper on this partial class, and every
			// UdfAccess used in this method is created from it.
			Valraria.Data.AddressBookMaster pAbMaster = GetAddressBookMaster();

			// The caller's login string goes straight to CreateUdfAccess, so a new access object
			// is built on each call from whatever string the client sent.
			Valraria.Data.UdfAccess pUdfAccess = pAbMaster.CreateUdfAccess(sLoginString);
			// This is set before the load call so the setting is in effect when the library fills
			// the list.
			pUdfAccess.PopulateFieldLabels = false;

			// The library works on its own UdfDefinitionList type, not on the service-side array,
			// so a parallel list is built here. It is filled in the same order as pUdfList.
			// Position i of the list therefore matches position i of the array before the load
			// call.
			Valraria.Data.UdfDefinitionList pUdfListObject = new Valraria.Data.UdfDefinitionList();
			// Holds the position returned by Add, so the properties below are written onto the
			// entry that was just appended and not onto some earlier one.
			int index = 0;
			// Input elements are the service-side UdfDefinition type. The unqualified names in
			// this method resolve to the service's own classes, which are distinct from the
			// Valraria.Data classes of the same name. Each element adds exactly one library entry.
			// For example, an input of three definitions yields list entries at 0, 1 and 2.
			foreach (UdfDefinition pUdfDefinition in pUdfList) {
				// The value is replaced at once by the result of Add on the next line.
				index = 0;
				// A fresh library definition is appended for each input. Add returns the position
				// of the new entry, and that position is used as the index below.
				index = pUdfListObject.Add(new Valraria.Data.UdfDefinition());
				// Only UserClass, UserInt, Inactive, InInactiveFolder, Mandatory, Tag and Key are
				// carried inbound at the definition level. Properties such as FieldName, TypeId,
				// DataType or Items on the caller's object are not sent to the library.
				pUdfListObject[index].UserClass = pUdfDefinition.UserClass;
				// UserInt, like UserClass, is later copied back out unchanged by the write-back
				// loop, so a value the caller sets here makes the round trip.
				pUdfListObject[index].UserInt = pUdfDefinition.UserInt;
				pUdfListObject[index].Inactive = pUdfDefinition.Inactive;
				pUdfListObject[index].InInactiveFolder = pUdfDefinition.InInactiveFolder;
				pUdfListObject[index].Mandatory = pUdfDefinition.Mandatory;
				pUdfListObject[index].Tag = pUdfDefinition.Tag;
				// The definition Key is sent inbound so the library can work with the definition
				// the caller refers to. It is copied back out from the library entry afterwards.
				pUdfListObject[index].Key = pUdfDefinition.Key;
				// The Modifiable check is on the caller's field, so the caller's value and tag are
				// copied only when the caller reports the field as modifiable.
				if (pUdfDefinition.Field.Modifiable) {
				    // The exact runtime type of the caller's field chooses the branch. Because
				    // each test is GetType() == typeof(...) and not an is check, a subclass of one
				    // of these types falls to the final else. When the caller's field is not
				    // modifiable, nothing is assigned to the library entry's Field, and it keeps
				    // whatever the new Valraria.Data.UdfDefinition started with.
				    Type typ = pUdfDefinition.Field.GetType();
					// Each typed branch first gives the library definition a field of the matching
					// Valraria.Data type.
					if (typ == typeof(MxInteger)) {
						// For integers only Value and Tag are sent. Bounds, option-list settings
						// and labels stay as the library object's defaults, and the library
						// supplies them on the way back.
						pUdfListObject[index].Field = new Valraria.Data.MxInteger();
						((Valraria.Data.MxInteger)pUdfListObject[index].Field).Value = ((MxInteger)pUdfDefinition.Field).Value;
						((Valraria.Data.MxInteger)pUdfListObject[index].Field).Tag = ((MxInteger)pUdfDefinition.Field).Tag;
				}
					else if (typ == typeof(MxString)) {
						// A string field gets a fresh library MxString, and its value is copied
						// only when present.
						pUdfListObject[index].Field = new Valraria.Data.MxString();
						// A null caller string is not assigned, so the library field keeps its own
						// initial Value and does not receive an explicit null.
						if (((MxString)pUdfDefinition.Field).Value != null) {
							((Valraria.Data.MxString)pUdfListObject[index].Field).Value = ((MxString)pUdfDefinition.Field).Value;
						}
						((Valraria.Data.MxString)pUdfListObject[index].Field).Tag = ((MxString)pUdfDefinition.Field).Tag;
				}
					else if (typ == typeof(MxBoolean)) {
						// Booleans copy Value and Tag with no null test, so whatever value the
						// caller's field holds is sent.
						pUdfListObject[index].Field = new Valraria.Data.MxBoolean();
						((Valraria.Data.MxBoolean)pUdfListObject[index].Field).Value = ((MxBoolean)pUdfDefinition.Field).Value;
						((Valraria.Data.MxBoolean)pUdfListObject[index].Field).Tag = ((MxBoolean)pUdfDefinition.Field).Tag;
				}
					else if (typ == typeof(MxDouble)) {
						// Doubles copy Value and Tag unconditionally, like integers and longs.
						pUdfListObject[index].Field = new Valraria.Data.MxDouble();
						((Valraria.Data.MxDouble)pUdfListObject[index].Field).Value = ((MxDouble)pUdfDefinition.Field).Value;
						((Valraria.Data.MxDouble)pUdfListObject[index].Field).Tag = ((MxDouble)pUdfDefinition.Field).Tag;
				}
					else if (typ == typeof(MxDateTime)) {
						// Date-time fields carry three separate parts: TimeValue, DateValue and
						// Value. Each part is copied only when the caller supplied it.
						pUdfListObject[index].Field = new Valraria.Data.MxDateTime();
						// The parts are assigned in the order TimeValue, DateValue, Value. Any
						// part the caller left null keeps the library object's initial setting.
						if (((MxDateTime)pUdfDefinition.Field).TimeValue != null) {
							((Valraria.Data.MxDateTime)pUdfListObject[index].Field).TimeValue = ((MxDateTime)pUdfDefinition.Field).TimeValue;
						}
						// DateValue is guarded the same way as TimeValue, so sending only a date
						// leaves the library's time part untouched.
						if (((MxDateTime)pUdfDefinition.Field).DateValue != null) {
							((Valraria.Data.MxDateTime)pUdfListObject[index].Field).DateValue = ((MxDateTime)pUdfDefinition.Field).DateValue;
						}
						// Value is assigned last among the three parts, after TimeValue and
						// DateValue.
						if (((MxDateTime)pUdfDefinition.Field).Value != null) {
							((Valraria.Data.MxDateTime)pUdfListObject[index].Field).Value = ((MxDateTime)pUdfDefinition.Field).Value;
						}
						((Valraria.Data.MxDateTime)pUdfListObject[index].Field).Tag = ((MxDateTime)pUdfDefinition.Field).Tag;
				}
					else if (typ == typeof(MxLong)) {
						// Longs copy Value and Tag just as integers do.
						pUdfListObject[index].Field = new Valraria.Data.MxLong();
						((Valraria.Data.MxLong)pUdfListObject[index].Field).Value = ((MxLong)pUdfDefinition.Field).Value;
						((Valraria.Data.MxLong)pUdfListObject[index].Field).Tag = ((MxLong)pUdfDefinition.Field).Tag;
				}
					else if (typ == typeof(MxTable)) {
						// For tables only the Tag travels inbound. The caller's table items are
						// not copied into the library object, and the option items the caller sees
						// afterwards come from the library's table.
						pUdfListObject[index].Field = new Valraria.Data.MxTable();
						((Valraria.Data.MxTable)pUdfListObject[index].Field).Tag = ((MxTable)pUdfDefinition.Field).Tag;
				}
					else {
						// For any field type not matched above, no new field object is created.
						// Only the tag is written onto the Field that the fresh library definition
						// already holds.
						pUdfListObject[index].Field.Tag = pUdfDefinition.Field.Tag;
				}
				}
			}

			// The list is passed by ref, so the library may replace the list object as well as
			// change its entries. Everything after this line reads pUdfListObject as the library
			// left it. If this call throws an MxException, the write-back below never starts and
			// the caller's array comes back as it was sent.
			pUdfAccess.LoadCurrentUserDefaultOpportunityEntryValues(ref pUdfListObject);

			// The library list's Count drives this loop, and each position i is written into the
			// caller's array at the same i. Every non-null entry is rebuilt as a new service-side
			// object rather than updated in place. Any property not copied below therefore comes
			// back at its default, and references the caller held to its original elements no
			// longer point into the returned array.
			for (int i = 0; i < pUdfListObject.Count; i++) {
				// A null entry in the library list is passed through as a null element at the same
				// position.
				if (pUdfListObject[i] == null) {
					// The caller's original element at this position is dropped.
					pUdfList[i] = null;
				}
				else if (pUdfListObject[i].GetType() == typeof(Valraria.Data.KeyFieldDefinition)) {
					// An exact library KeyFieldDefinition is returned as a service-side
					// KeyFieldDefinition. It can sit in the UdfDefinition array, so the
					// service-side class derives from UdfDefinition. That is also why each write
					// below casts pUdfList[i] to KeyFieldDefinition. KeyFieldSortValue is the one
					// property this branch copies beyond what the plain-definition branch copies;
					// the rest mirror it property by property.
					pUdfList[i] = new KeyFieldDefinition();
					((KeyFieldDefinition)pUdfList[i]).KeyFieldSortValue = ((Valraria.Data.KeyFieldDefinition)pUdfListObject[i]).KeyFieldSortValue;
					((KeyFieldDefinition)pUdfList[i]).CodeId = ((Valraria.Data.UdfDefinition)pUdfListObject[i]).CodeId;
					((KeyFieldDefinition)pUdfList[i]).AnnuallyRecurringNoYear = ((Valraria.Data.UdfDefinition)pUdfListObject[i]).AnnuallyRecurringNoYear;
					((KeyFieldDefinition)pUdfList[i]).AnnuallyRecurringWithYear = ((Valraria.Data.UdfDefinition)pUdfListObject[i]).AnnuallyRecurringWithYear;
					((KeyFieldDefinition)pUdfList[i]).MaximumCharacters = ((Valraria.Data.UdfDefinition)pUdfListObject[i]).MaximumCharacters;
					((KeyFieldDefinition)pUdfList[i]).Encrypted = ((Valraria.Data.UdfDefinition)pUdfListObject[i]).Encrypted;
					((KeyFieldDefinition)pUdfList[i]).AlternateSortValue = ((Valraria.Data.UdfDefinition)pUdfListObject[i]).AlternateSortValue;
					((KeyFieldDefinition)pUdfList[i]).UserClass = ((Valraria.Data.UdfDefinition)pUdfListObject[i]).UserClass;
					((KeyFieldDefinition)pUdfList[i]).UserInt = ((Valraria.Data.UdfDefinition)pUdfListObject[i]).UserInt;
					((KeyFieldDefinition)pUdfList[i]).Items = new Option[((Valraria.Data.UdfDefinition)pUdfListObject[i]).Items.Count];
					// Definition-level option items are copied one Option at a time into an array
					// sized to the library list's Count. For example, a library list of 3 items
					// gives an array of length 3 filled at j = 0, 1, 2. An empty list gives a
					// zero-length array, not null.
					for (int j = 0; j < ((Valraria.Data.UdfDefinition)pUdfListObject[i]).Items.Count; j++) {
						((KeyFieldDefinition)pUdfList[i]).Items[j] = new Option();
						((KeyFieldDefinition)pUdfList[i]).Items[j].Tag = ((Valraria.Data.UdfDefinition)pUdfListObject[i]).Items[j].Tag;
						((KeyFieldDefinition)pUdfList[i]).Items[j].Default = ((Valraria.Data.UdfDefinition)pUdfListObject[i]).Items[j].Default;
						((KeyFieldDefinition)pUdfList[i]).Items[j].Inactive = ((Valraria.Data.UdfDefinition)pUdfListObject[i]).Items[j].Inactive;
						((KeyFieldDefinition)pUdfList[i]).Items[j].AlternateSortValue = ((Valraria.Data.UdfDefinition)pUdfListObject[i]).Items[j].AlternateSortValue;
						((KeyFieldDefinition)pUdfList[i]).Items[j].FieldValue = ((Valraria.Data.UdfDefinition)pUdfListObject[i]).Items[j].FieldValue;
						((KeyFieldDefinition)pUdfList[i]).Items[j].DisplayValue = ((Valraria.Data.UdfDefinition)pUdfListObject[i]).Items[j].DisplayValue;
						((KeyFieldDefinition)pUdfList[i]).Items[j].InternalOptionListId = ((Valraria.Data.UdfDefinition)pUdfListObject[i]).Items[j].InternalOptionListId;
						((KeyFieldDefinition)pUdfList[i]).Items[j].OptionListId = ((Valraria.Data.UdfDefinition)pUdfListObject[i]).Items[j].OptionListId;
						((KeyFieldDefinition)pUdfList[i]).Items[j].OwnerAddressBook = ((Valraria.Data.UdfDefinition)pUdfListObject[i]).Items[j].OwnerAddressBook;
						((KeyFieldDefinition)pUdfList[i]).Items[j].Key = ((Valraria.Data.UdfDefinition)pUdfListObject[i]).Items[j].Key;
					}
					((KeyFieldDefinition)pUdfList[i]).TypeId = ((Valraria.Data.UdfDefinition)pUdfListObject[i]).TypeId;
					((KeyFieldDefinition)pUdfList[i]).DataType = ((Valraria.Data.UdfDefinition)pUdfListObject[i]).DataType;
					((KeyFieldDefinition)pUdfList[i]).Owner = ((Valraria.Data.UdfDefinition)pUdfListObject[i]).Owner;
					((KeyFieldDefinition)pUdfList[i]).Key = ((Valraria.Data.UdfDefinition)pUdfListObject[i]).Key;
					((KeyFieldDefinition)pUdfList[i]).Folder = ((Valraria.Data.UdfDefinition)pUdfListObject[i]).Folder;
					((KeyFieldDefinition)pUdfList[i]).FormulaStyle = ((Valraria.Data.UdfDefinition)pUdfListObject[i]).FormulaStyle;
					((KeyFieldDefinition)pUdfList[i]).YesNoStyle = ((Valraria.Data.UdfDefinition)pUdfListObject[i]).YesNoStyle;
					((KeyFieldDefinition)pUdfList[i]).SingleSelect = ((Valraria.Data.UdfDefinition)pUdfListObject[i]).SingleSelect;
					((KeyFieldDefinition)pUdfList[i]).Inactive = ((Valraria.Data.UdfDefinition)pUdfListObject[i]).Inactive;
					((KeyFieldDefinition)pUdfList[i]).InInactiveFolder = ((Valraria.Data.UdfDefinition)pUdfListObject[i]).InInactiveFolder;
					((KeyFieldDefinition)pUdfList[i]).Mandatory = ((Valraria.Data.UdfDefinition)pUdfListObject[i]).Mandatory;
					((KeyFieldDefinition)pUdfList[i]).Modifiable = ((Valraria.Data.UdfDefinition)pUdfListObject[i]).Modifiable;
					((KeyFieldDefinition)pUdfList[i]).FieldName = ((Valraria.Data.UdfDefinition)pUdfListObject[i]).FieldName;
					((KeyFieldDefinition)pUdfList[i]).Tag = ((Valraria.Data.UdfDefinition)pUdfListObject[i]).Tag;
					// Field translation here follows the plain-definition branch exactly. A null
					// field stays null. Otherwise the exact Valraria.Data runtime type picks a
					// matching service-side field type, which is then filled with the value, the
					// bounds or length limits, option-list settings, label, name and tag.
					if (((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field == null) {
						((KeyFieldDefinition)pUdfList[i]).Field = null;
					}
					else if (((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field.GetType() == typeof(Valraria.Data.MxInteger)) {
						((KeyFieldDefinition)pUdfList[i]).Field = new MxInteger();
						((MxInteger)((KeyFieldDefinition)pUdfList[i]).Field).Value = ((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field).Value;
						((MxInteger)((KeyFieldDefinition)pUdfList[i]).Field).MaximumValue = ((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field).MaximumValue;
						((MxInteger)((KeyFieldDefinition)pUdfList[i]).Field).MinimumValue = ((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field).MinimumValue;
						((MxInteger)((KeyFieldDefinition)pUdfList[i]).Field).Key = ((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field).Key;
						((MxInteger)((KeyFieldDefinition)pUdfList[i]).Field).OptionListDefined = ((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field).OptionListDefined;
						((MxInteger)((KeyFieldDefinition)pUdfList[i]).Field).OptionListExclusive = ((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field).OptionListExclusive;
						((MxInteger)((KeyFieldDefinition)pUdfList[i]).Field).Mandatory = ((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field).Mandatory;
						((MxInteger)((KeyFieldDefinition)pUdfList[i]).Field).OptionListId = ((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field).OptionListId;
						((MxInteger)((KeyFieldDefinition)pUdfList[i]).Field).ResourceId = ((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field).ResourceId;
						((MxInteger)((KeyFieldDefinition)pUdfList[i]).Field).Modifiable = ((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field).Modifiable;
						((MxInteger)((KeyFieldDefinition)pUdfList[i]).Field).FieldLabel = ((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field).FieldLabel;
						((MxInteger)((KeyFieldDefinition)pUdfList[i]).Field).FieldName = ((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field).FieldName;
						((MxInteger)((KeyFieldDefinition)pUdfList[i]).Field).Tag = ((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field).Tag;
					}
					else if (((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field.GetType() == typeof(Valraria.Data.MxString)) {
						((KeyFieldDefinition)pUdfList[i]).Field = new MxString();
						((MxString)((KeyFieldDefinition)pUdfList[i]).Field).MustBeUserOrGroupKey = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field).MustBeUserOrGroupKey;
						((MxString)((KeyFieldDefinition)pUdfList[i]).Field).MustBeUserKey = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field).MustBeUserKey;
						((MxString)((KeyFieldDefinition)pUdfList[i]).Field).MaximumCharacters = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field).MaximumCharacters;
						((MxString)((KeyFieldDefinition)pUdfList[i]).Field).MinimumCharacters = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field).MinimumCharacters;
						((MxString)((KeyFieldDefinition)pUdfList[i]).Field).Value = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field).Value;
						((MxString)((KeyFieldDefinition)pUdfList[i]).Field).Key = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field).Key;
						((MxString)((KeyFieldDefinition)pUdfList[i]).Field).OptionListDefined = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field).OptionListDefined;
						((MxString)((KeyFieldDefinition)pUdfList[i]).Field).OptionListExclusive = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field).OptionListExclusive;
						((MxString)((KeyFieldDefinition)pUdfList[i]).Field).Mandatory = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field).Mandatory;
						((MxString)((KeyFieldDefinition)pUdfList[i]).Field).OptionListId = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field).OptionListId;
						((MxString)((KeyFieldDefinition)pUdfList[i]).Field).ResourceId = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field).ResourceId;
						((MxString)((KeyFieldDefinition)pUdfList[i]).Field).Modifiable = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field).Modifiable;
						((MxString)((KeyFieldDefinition)pUdfList[i]).Field).FieldLabel = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field).FieldLabel;
						((MxString)((KeyFieldDefinition)pUdfList[i]).Field).FieldName = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field).FieldName;
						((MxString)((KeyFieldDefinition)pUdfList[i]).Field).Tag = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field).Tag;
					}
					else if (((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field.GetType() == typeof(Valraria.Data.MxBoolean)) {
						((KeyFieldDefinition)pUdfList[i]).Field = new MxBoolean();
						((MxBoolean)((KeyFieldDefinition)pUdfList[i]).Field).Value = ((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field).Value;
						((MxBoolean)((KeyFieldDefinition)pUdfList[i]).Field).Key = ((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field).Key;
						((MxBoolean)((KeyFieldDefinition)pUdfList[i]).Field).OptionListDefined = ((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field).OptionListDefined;
						((MxBoolean)((KeyFieldDefinition)pUdfList[i]).Field).OptionListExclusive = ((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field).OptionListExclusive;
						((MxBoolean)((KeyFieldDefinition)pUdfList[i]).Field).Mandatory = ((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field).Mandatory;
						((MxBoolean)((KeyFieldDefinition)pUdfList[i]).Field).OptionListId = ((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field).OptionListId;
						((MxBoolean)((KeyFieldDefinition)pUdfList[i]).Field).ResourceId = ((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field).ResourceId;
						((MxBoolean)((KeyFieldDefinition)pUdfList[i]).Field).Modifiable = ((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field).Modifiable;
						((MxBoolean)((KeyFieldDefinition)pUdfList[i]).Field).FieldLabel = ((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field).FieldLabel;
						((MxBoolean)((KeyFieldDefinition)pUdfList[i]).Field).FieldName = ((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field).FieldName;
						((MxBoolean)((KeyFieldDefinition)pUdfList[i]).Field).Tag = ((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field).Tag;
					}
					else if (((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field.GetType() == typeof(Valraria.Data.MxDouble)) {
						((KeyFieldDefinition)pUdfList[i]).Field = new MxDouble();
						((MxDouble)((KeyFieldDefinition)pUdfList[i]).Field).DecimalPlaces = ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field).DecimalPlaces;
						((MxDouble)((KeyFieldDefinition)pUdfList[i]).Field).MaximumValue = ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field).MaximumValue;
						((MxDouble)((KeyFieldDefinition)pUdfList[i]).Field).MinimumValue = ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field).MinimumValue;
						((MxDouble)((KeyFieldDefinition)pUdfList[i]).Field).Value = ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field).Value;
						((MxDouble)((KeyFieldDefinition)pUdfList[i]).Field).Key = ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field).Key;
						((MxDouble)((KeyFieldDefinition)pUdfList[i]).Field).OptionListDefined = ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field).OptionListDefined;
						((MxDouble)((KeyFieldDefinition)pUdfList[i]).Field).OptionListExclusive = ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field).OptionListExclusive;
						((MxDouble)((KeyFieldDefinition)pUdfList[i]).Field).Mandatory = ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field).Mandatory;
						((MxDouble)((KeyFieldDefinition)pUdfList[i]).Field).OptionListId = ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field).OptionListId;
						((MxDouble)((KeyFieldDefinition)pUdfList[i]).Field).ResourceId = ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field).ResourceId;
						((MxDouble)((KeyFieldDefinition)pUdfList[i]).Field).Modifiable = ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field).Modifiable;
						((MxDouble)((KeyFieldDefinition)pUdfList[i]).Field).FieldLabel = ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field).FieldLabel;
						((MxDouble)((KeyFieldDefinition)pUdfList[i]).Field).FieldName = ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field).FieldName;
						((MxDouble)((KeyFieldDefinition)pUdfList[i]).Field).Tag = ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field).Tag;
					}
					else if (((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field.GetType() == typeof(Valraria.Data.MxDateTime)) {
						((KeyFieldDefinition)pUdfList[i]).Field = new MxDateTime();
						((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).NullPossible = ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field).NullPossible;
						((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).TimeValue = ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field).TimeValue;
						((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).DateValue = ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field).DateValue;
						((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).Value = ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field).Value;
						((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
						((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
						((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
						((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).Key = ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field).Key;
						((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).OptionListDefined = ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field).OptionListDefined;
						((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).OptionListExclusive = ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field).OptionListExclusive;
						((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).Mandatory = ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field).Mandatory;
						((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).OptionListId = ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field).OptionListId;
						((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).ResourceId = ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field).ResourceId;
						((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).Modifiable = ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field).Modifiable;
						((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).FieldLabel = ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field).FieldLabel;
						((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).FieldName = ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field).FieldName;
						((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).Tag = ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field).Tag;
					}
					else if (((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field.GetType() == typeof(Valraria.Data.MxLong)) {
						((KeyFieldDefinition)pUdfList[i]).Field = new MxLong();
						((MxLong)((KeyFieldDefinition)pUdfList[i]).Field).MaximumValue = ((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field).MaximumValue;
						((MxLong)((KeyFieldDefinition)pUdfList[i]).Field).MinimumValue = ((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field).MinimumValue;
						((MxLong)((KeyFieldDefinition)pUdfList[i]).Field).Value = ((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field).Value;
						((MxLong)((KeyFieldDefinition)pUdfList[i]).Field).Key = ((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field).Key;
						((MxLong)((KeyFieldDefinition)pUdfList[i]).Field).OptionListDefined = ((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field).OptionListDefined;
						((MxLong)((KeyFieldDefinition)pUdfList[i]).Field).OptionListExclusive = ((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field).OptionListExclusive;
						((MxLong)((KeyFieldDefinition)pUdfList[i]).Field).Mandatory = ((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field).Mandatory;
						((MxLong)((KeyFieldDefinition)pUdfList[i]).Field).OptionListId = ((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field).OptionListId;
						((MxLong)((KeyFieldDefinition)pUdfList[i]).Field).ResourceId = ((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field).ResourceId;
						((MxLong)((KeyFieldDefinition)pUdfList[i]).Field).Modifiable = ((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field).Modifiable;
						((MxLong)((KeyFieldDefinition)pUdfList[i]).Field).FieldLabel = ((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field).FieldLabel;
						((MxLong)((KeyFieldDefinition)pUdfList[i]).Field).FieldName = ((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field).FieldName;
						((MxLong)((KeyFieldDefinition)pUdfList[i]).Field).Tag = ((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field).Tag;
					}
					else if (((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field.GetType() == typeof(Valraria.Data.MxTable)) {
						((KeyFieldDefinition)pUdfList[i]).Field = new MxTable();
						((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).Items = new Option[((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field).Items.Count];
						// A table field's own option items are copied the same way as definition
						// items: the array is sized to the library Count, then filled with one new
						// Option per position.
						for (int j = 0; j < ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field).Items.Count; j++) {
							((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).Items[j] = new Option();
							((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).Items[j].Tag = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field).Items[j].Tag;
							((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).Items[j].Default = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field).Items[j].Default;
							((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).Items[j].Inactive = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field).Items[j].Inactive;
							((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).Items[j].AlternateSortValue = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field).Items[j].AlternateSortValue;
							((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).Items[j].FieldValue = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field).Items[j].FieldValue;
							((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).Items[j].DisplayValue = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field).Items[j].DisplayValue;
							((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).Items[j].InternalOptionListId = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field).Items[j].InternalOptionListId;
							((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).Items[j].OptionListId = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field).Items[j].OptionListId;
							((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).Items[j].OwnerAddressBook = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field).Items[j].OwnerAddressBook;
							((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).Items[j].Key = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field).Items[j].Key;
						}
						((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).Key = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field).Key;
						((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).OptionListDefined = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field).OptionListDefined;
						((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).OptionListExclusive = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field).OptionListExclusive;
						((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).Mandatory = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field).Mandatory;
						((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).OptionListId = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field).OptionListId;
						((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).ResourceId = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field).ResourceId;
						((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).Modifiable = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field).Modifiable;
						((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).FieldLabel = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field).FieldLabel;
						((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).FieldName = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field).FieldName;
						((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).Tag = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field).Tag;
					}
					else {
						((KeyFieldDefinition)pUdfList[i]).Field.Key = ((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field.Key;
						((KeyFieldDefinition)pUdfList[i]).Field.OptionListDefined = ((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field.OptionListDefined;
						((KeyFieldDefinition)pUdfList[i]).Field.OptionListExclusive = ((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field.OptionListExclusive;
						((KeyFieldDefinition)pUdfList[i]).Field.Mandatory = ((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field.Mandatory;
						((KeyFieldDefinition)pUdfList[i]).Field.OptionListId = ((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field.OptionListId;
						((KeyFieldDefinition)pUdfList[i]).Field.ResourceId = ((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field.ResourceId;
						((KeyFieldDefinition)pUdfList[i]).Field.Modifiable = ((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field.Modifiable;
						((KeyFieldDefinition)pUdfList[i]).Field.FieldLabel = ((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field.FieldLabel;
						((KeyFieldDefinition)pUdfList[i]).Field.FieldName = ((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field.FieldName;
						((KeyFieldDefinition)pUdfList[i]).Field.Tag = ((Valraria.Data.UdfDefinition)pUdfListObject[i]).Field.Tag;
					}
				}
				else {
					// Every non-null entry that is not exactly a library KeyFieldDefinition is
					// rebuilt as a plain service-side UdfDefinition. This includes any other
					// subclass, which therefore comes back carrying only the properties listed
					// here.
					pUdfList[i] = new UdfDefinition();
					// The outbound copy is much wider than the inbound one. The library's code id,
					// recurrence flags, limits, sort value, items, type information and field
					// settings all reach the caller, though most of them were never sent in.
					pUdfList[i].CodeId = pUdfListObject[i].CodeId;
					pUdfList[i].AnnuallyRecurringNoYear = pUdfListObject[i].AnnuallyRecurringNoYear;
					pUdfList[i].AnnuallyRecurringWithYear = pUdfListObject[i].AnnuallyRecurringWithYear;
					// This is the definition-level MaximumCharacters. A string field also carries
					// its own MaximumCharacters, which is copied separately in the MxString branch
					// below.
					pUdfList[i].MaximumCharacters = pUdfListObject[i].MaximumCharacters;
					// Copied as the library reports it, so the caller can see this flag on each
					// definition.
					pUdfList[i].Encrypted = pUdfListObject[i].Encrypted;
					// The definition's own sort value is distinct from the AlternateSortValue
					// copied onto each option item further down.
					pUdfList[i].AlternateSortValue = pUdfListObject[i].AlternateSortValue;
					// UserClass and UserInt were sent in by the first loop and are echoed back
					// here, so a value the caller set comes back unchanged.
					pUdfList[i].UserClass = pUdfListObject[i].UserClass;
					pUdfList[i].UserInt = pUdfListObject[i].UserInt;
					// The library exposes Items as a list with Count, while the service side needs
					// an array. The array is allocated at that count before being filled.
					pUdfList[i].Items = new Option[pUdfListObject[i].Items.Count];
					// Each item is copied by position, so the returned array keeps the library's
					// item order.
					for (int j = 0; j < pUdfListObject[i].Items.Count; j++) {
						// A new Option is created for each slot; without it the freshly allocated
						// array would hold only null elements.
						pUdfList[i].Items[j] = new Option();
						// Item properties are copied one by one because the library Option and the
						// service Option are different classes.
						pUdfList[i].Items[j].Tag = pUdfListObject[i].Items[j].Tag;
						// The Default flag is carried per item, so the caller can see which option
						// the library marks as default.
						pUdfList[i].Items[j].Default = pUdfListObject[i].Items[j].Default;
						pUdfList[i].Items[j].Inactive = pUdfListObject[i].Items[j].Inactive;
						// Each option's own sort value is copied separately from the
						// definition-level AlternateSortValue.
						pUdfList[i].Items[j].AlternateSortValue = pUdfListObject[i].Items[j].AlternateSortValue;
						// FieldValue and DisplayValue are kept as two separate properties on each
						// item.
						pUdfList[i].Items[j].FieldValue = pUdfListObject[i].Items[j].FieldValue;
						pUdfList[i].Items[j].DisplayValue = pUdfListObject[i].Items[j].DisplayValue;
						// Both InternalOptionListId and OptionListId are copied, so the caller
						// receives both identifiers for the list an item belongs to.
						pUdfList[i].Items[j].InternalOptionListId = pUdfListObject[i].Items[j].InternalOptionListId;
						pUdfList[i].Items[j].OptionListId = pUdfListObject[i].Items[j].OptionListId;
						// The owning address book is copied for each item as the library reports
						// it.
						pUdfList[i].Items[j].OwnerAddressBook = pUdfListObject[i].Items[j].OwnerAddressBook;
						// Each item's Key is copied too, so the caller can refer back to a
						// specific option.
						pUdfList[i].Items[j].Key = pUdfListObject[i].Items[j].Key;
					}
					// TypeId and DataType are copied as plain values. The Field branch below is
					// chosen by the field object's runtime type, not by these properties.
					pUdfList[i].TypeId = pUdfListObject[i].TypeId;
					pUdfList[i].DataType = pUdfListObject[i].DataType;
					// Owner comes only from the library, because the first loop did not send it.
					pUdfList[i].Owner = pUdfListObject[i].Owner;
					// The Key that was sent inbound is returned here as the library holds it.
					pUdfList[i].Key = pUdfListObject[i].Key;
					// Folder is copied alongside InInactiveFolder below, so both the folder and
					// that flag reach the caller.
					pUdfList[i].Folder = pUdfListObject[i].Folder;
					// The formula, yes/no and single-select style flags are copied as plain values
					// and do not affect which Field branch is taken.
					pUdfList[i].FormulaStyle = pUdfListObject[i].FormulaStyle;
					pUdfList[i].YesNoStyle = pUdfListObject[i].YesNoStyle;
					pUdfList[i].SingleSelect = pUdfListObject[i].SingleSelect;
					// Inactive, InInactiveFolder and Mandatory were also sent inbound, so the
					// caller sees what the library holds after the load.
					pUdfList[i].Inactive = pUdfListObject[i].Inactive;
					pUdfList[i].InInactiveFolder = pUdfListObject[i].InInactiveFolder;
					pUdfList[i].Mandatory = pUdfListObject[i].Mandatory;
					// This is the definition's Modifiable. The check in the first loop read
					// Field.Modifiable, and the field's own Modifiable is copied separately in
					// each typed branch below.
					pUdfList[i].Modifiable = pUdfListObject[i].Modifiable;
					// The definition-level FieldName is copied here; each typed field copies its
					// own FieldName and FieldLabel as well.
					pUdfList[i].FieldName = pUdfListObject[i].FieldName;
					// Tag closes the definition-level copy, just before the Field is translated.
					pUdfList[i].Tag = pUdfListObject[i].Tag;
					// A definition with no field returns with Field null, so callers must handle a
					// null Field on any element.
					if (pUdfListObject[i].Field == null) {
						// The reference is set explicitly, so the returned element does not keep
						// whatever Field the new UdfDefinition was built with.
						pUdfList[i].Field = null;
					}
					else if (pUdfListObject[i].Field.GetType() == typeof(Valraria.Data.MxInteger)) {
						// The returned integer field carries Value together with MinimumValue and
						// MaximumValue, so the caller receives the range along with the current
						// value.
						pUdfList[i].Field = new MxInteger();
						((MxInteger)pUdfList[i].Field).Value = ((Valraria.Data.MxInteger)pUdfListObject[i].Field).Value;
						((MxInteger)pUdfList[i].Field).MaximumValue = ((Valraria.Data.MxInteger)pUdfListObject[i].Field).MaximumValue;
						((MxInteger)pUdfList[i].Field).MinimumValue = ((Valraria.Data.MxInteger)pUdfListObject[i].Field).MinimumValue;
						((MxInteger)pUdfList[i].Field).Key = ((Valraria.Data.MxInteger)pUdfListObject[i].Field).Key;
						((MxInteger)pUdfList[i].Field).OptionListDefined = ((Valraria.Data.MxInteger)pUdfListObject[i].Field).OptionListDefined;
						((MxInteger)pUdfList[i].Field).OptionListExclusive = ((Valraria.Data.MxInteger)pUdfListObject[i].Field).OptionListExclusive;
						((MxInteger)pUdfList[i].Field).Mandatory = ((Valraria.Data.MxInteger)pUdfListObject[i].Field).Mandatory;
						((MxInteger)pUdfList[i].Field).OptionListId = ((Valraria.Data.MxInteger)pUdfListObject[i].Field).OptionListId;
						((MxInteger)pUdfList[i].Field).ResourceId = ((Valraria.Data.MxInteger)pUdfListObject[i].Field).ResourceId;
						((MxInteger)pUdfList[i].Field).Modifiable = ((Valraria.Data.MxInteger)pUdfListObject[i].Field).Modifiable;
						((MxInteger)pUdfList[i].Field).FieldLabel = ((Valraria.Data.MxInteger)pUdfListObject[i].Field).FieldLabel;
						((MxInteger)pUdfList[i].Field).FieldName = ((Valraria.Data.MxInteger)pUdfListObject[i].Field).FieldName;
						((MxInteger)pUdfList[i].Field).Tag = ((Valraria.Data.MxInteger)pUdfListObject[i].Field).Tag;
					}
					else if (pUdfListObject[i].Field.GetType() == typeof(Valraria.Data.MxString)) {
						// Unlike the inbound path, Value is copied here without a null test, so a
						// null library string comes back as null. The key-restriction flags and
						// the minimum and maximum character counts are included.
						pUdfList[i].Field = new MxString();
						((MxString)pUdfList[i].Field).MustBeUserOrGroupKey = ((Valraria.Data.MxString)pUdfListObject[i].Field).MustBeUserOrGroupKey;
						((MxString)pUdfList[i].Field).MustBeUserKey = ((Valraria.Data.MxString)pUdfListObject[i].Field).MustBeUserKey;
						((MxString)pUdfList[i].Field).MaximumCharacters = ((Valraria.Data.MxString)pUdfListObject[i].Field).MaximumCharacters;
						((MxString)pUdfList[i].Field).MinimumCharacters = ((Valraria.Data.MxString)pUdfListObject[i].Field).MinimumCharacters;
						((MxString)pUdfList[i].Field).Value = ((Valraria.Data.MxString)pUdfListObject[i].Field).Value;
						((MxString)pUdfList[i].Field).Key = ((Valraria.Data.MxString)pUdfListObject[i].Field).Key;
						((MxString)pUdfList[i].Field).OptionListDefined = ((Valraria.Data.MxString)pUdfListObject[i].Field).OptionListDefined;
						((MxString)pUdfList[i].Field).OptionListExclusive = ((Valraria.Data.MxString)pUdfListObject[i].Field).OptionListExclusive;
						((MxString)pUdfList[i].Field).Mandatory = ((Valraria.Data.MxString)pUdfListObject[i].Field).Mandatory;
						((MxString)pUdfList[i].Field).OptionListId = ((Valraria.Data.MxString)pUdfListObject[i].Field).OptionListId;
						((MxString)pUdfList[i].Field).ResourceId = ((Valraria.Data.MxString)pUdfListObject[i].Field).ResourceId;
						((MxString)pUdfList[i].Field).Modifiable = ((Valraria.Data.MxString)pUdfListObject[i].Field).Modifiable;
						((MxString)pUdfList[i].Field).FieldLabel = ((Valraria.Data.MxString)pUdfListObject[i].Field).FieldLabel;
						((MxString)pUdfList[i].Field).FieldName = ((Valraria.Data.MxString)pUdfListObject[i].Field).FieldName;
						((MxString)pUdfList[i].Field).Tag = ((Valraria.Data.MxString)pUdfListObject[i].Field).Tag;
					}
					else if (pUdfListObject[i].Field.GetType() == typeof(Valraria.Data.MxBoolean)) {
						// Booleans return Value plus the option-list settings, key, label, name
						// and tag shared by every typed branch.
						pUdfList[i].Field = new MxBoolean();
						((MxBoolean)pUdfList[i].Field).Value = ((Valraria.Data.MxBoolean)pUdfListObject[i].Field).Value;
						((MxBoolean)pUdfList[i].Field).Key = ((Valraria.Data.MxBoolean)pUdfListObject[i].Field).Key;
						((MxBoolean)pUdfList[i].Field).OptionListDefined = ((Valraria.Data.MxBoolean)pUdfListObject[i].Field).OptionListDefined;
						((MxBoolean)pUdfList[i].Field).OptionListExclusive = ((Valraria.Data.MxBoolean)pUdfListObject[i].Field).OptionListExclusive;
						((MxBoolean)pUdfList[i].Field).Mandatory = ((Valraria.Data.MxBoolean)pUdfListObject[i].Field).Mandatory;
						((MxBoolean)pUdfList[i].Field).OptionListId = ((Valraria.Data.MxBoolean)pUdfListObject[i].Field).OptionListId;
						((MxBoolean)pUdfList[i].Field).ResourceId = ((Valraria.Data.MxBoolean)pUdfListObject[i].Field).ResourceId;
						((MxBoolean)pUdfList[i].Field).Modifiable = ((Valraria.Data.MxBoolean)pUdfListObject[i].Field).Modifiable;
						((MxBoolean)pUdfList[i].Field).FieldLabel = ((Valraria.Data.MxBoolean)pUdfListObject[i].Field).FieldLabel;
						((MxBoolean)pUdfList[i].Field).FieldName = ((Valraria.Data.MxBoolean)pUdfListObject[i].Field).FieldName;
						((MxBoolean)pUdfList[i].Field).Tag = ((Valraria.Data.MxBoolean)pUdfListObject[i].Field).Tag;
					}
					else if (pUdfListObject[i].Field.GetType() == typeof(Valraria.Data.MxDouble)) {
						// DecimalPlaces is copied along with the double's range and value, so the
						// returned field carries its precision setting as well as its numbers.
						pUdfList[i].Field = new MxDouble();
						((MxDouble)pUdfList[i].Field).DecimalPlaces = ((Valraria.Data.MxDouble)pUdfListObject[i].Field).DecimalPlaces;
						((MxDouble)pUdfList[i].Field).MaximumValue = ((Valraria.Data.MxDouble)pUdfListObject[i].Field).MaximumValue;
						((MxDouble)pUdfList[i].Field).MinimumValue = ((Valraria.Data.MxDouble)pUdfListObject[i].Field).MinimumValue;
						((MxDouble)pUdfList[i].Field).Value = ((Valraria.Data.MxDouble)pUdfListObject[i].Field).Value;
						((MxDouble)pUdfList[i].Field).Key = ((Valraria.Data.MxDouble)pUdfListObject[i].Field).Key;
						((MxDouble)pUdfList[i].Field).OptionListDefined = ((Valraria.Data.MxDouble)pUdfListObject[i].Field).OptionListDefined;
						((MxDouble)pUdfList[i].Field).OptionListExclusive = ((Valraria.Data.MxDouble)pUdfListObject[i].Field).OptionListExclusive;
						((MxDouble)pUdfList[i].Field).Mandatory = ((Valraria.Data.MxDouble)pUdfListObject[i].Field).Mandatory;
						((MxDouble)pUdfList[i].Field).OptionListId = ((Valraria.Data.MxDouble)pUdfListObject[i].Field).OptionListId;
						((MxDouble)pUdfList[i].Field).ResourceId = ((Valraria.Data.MxDouble)pUdfListObject[i].Field).ResourceId;
						((MxDouble)pUdfList[i].Field).Modifiable = ((Valraria.Data.MxDouble)pUdfListObject[i].Field).Modifiable;
						((MxDouble)pUdfList[i].Field).FieldLabel = ((Valraria.Data.MxDouble)pUdfListObject[i].Field).FieldLabel;
						((MxDouble)pUdfList[i].Field).FieldName = ((Valraria.Data.MxDouble)pUdfListObject[i].Field).FieldName;
						((MxDouble)pUdfList[i].Field).Tag = ((Valraria.Data.MxDouble)pUdfListObject[i].Field).Tag;
					}
					else if (pUdfListObject[i].Field.GetType() == typeof(Valraria.Data.MxDateTime)) {
						// All three date-time parts and NullPossible are copied without null
						// tests. The three pattern strings are read from static members of
						// Valraria.Data.MxDateTime, not from this field instance, so every
						// returned date-time field gets the library's current patterns.
						pUdfList[i].Field = new MxDateTime();
						((MxDateTime)pUdfList[i].Field).NullPossible = ((Valraria.Data.MxDateTime)pUdfListObject[i].Field).NullPossible;
						((MxDateTime)pUdfList[i].Field).TimeValue = ((Valraria.Data.MxDateTime)pUdfListObject[i].Field).TimeValue;
						((MxDateTime)pUdfList[i].Field).DateValue = ((Valraria.Data.MxDateTime)pUdfListObject[i].Field).DateValue;
						((MxDateTime)pUdfList[i].Field).Value = ((Valraria.Data.MxDateTime)pUdfListObject[i].Field).Value;
						((MxDateTime)pUdfList[i].Field).MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
						((MxDateTime)pUdfList[i].Field).MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
						((MxDateTime)pUdfList[i].Field).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
						((MxDateTime)pUdfList[i].Field).Key = ((Valraria.Data.MxDateTime)pUdfListObject[i].Field).Key;
						((MxDateTime)pUdfList[i].Field).OptionListDefined = ((Valraria.Data.MxDateTime)pUdfListObject[i].Field).OptionListDefined;
						((MxDateTime)pUdfList[i].Field).OptionListExclusive = ((Valraria.Data.MxDateTime)pUdfListObject[i].Field).OptionListExclusive;
						((MxDateTime)pUdfList[i].Field).Mandatory = ((Valraria.Data.MxDateTime)pUdfListObject[i].Field).Mandatory;
						((MxDateTime)pUdfList[i].Field).OptionListId = ((Valraria.Data.MxDateTime)pUdfListObject[i].Field).OptionListId;
						((MxDateTime)pUdfList[i].Field).ResourceId = ((Valraria.Data.MxDateTime)pUdfListObject[i].Field).ResourceId;
						((MxDateTime)pUdfList[i].Field).Modifiable = ((Valraria.Data.MxDateTime)pUdfListObject[i].Field).Modifiable;
						((MxDateTime)pUdfList[i].Field).FieldLabel = ((Valraria.Data.MxDateTime)pUdfListObject[i].Field).FieldLabel;
						((MxDateTime)pUdfList[i].Field).FieldName = ((Valraria.Data.MxDateTime)pUdfListObject[i].Field).FieldName;
						((MxDateTime)pUdfList[i].Field).Tag = ((Valraria.Data.MxDateTime)pUdfListObject[i].Field).Tag;
					}
					else if (pUdfListObject[i].Field.GetType() == typeof(Valraria.Data.MxLong)) {
						// Longs mirror integers: MinimumValue, MaximumValue, Value and then the
						// shared field settings.
						pUdfList[i].Field = new MxLong();
						((MxLong)pUdfList[i].Field).MaximumValue = ((Valraria.Data.MxLong)pUdfListObject[i].Field).MaximumValue;
						((MxLong)pUdfList[i].Field).MinimumValue = ((Valraria.Data.MxLong)pUdfListObject[i].Field).MinimumValue;
						((MxLong)pUdfList[i].Field).Value = ((Valraria.Data.MxLong)pUdfListObject[i].Field).Value;
						((MxLong)pUdfList[i].Field).Key = ((Valraria.Data.MxLong)pUdfListObject[i].Field).Key;
						((MxLong)pUdfList[i].Field).OptionListDefined = ((Valraria.Data.MxLong)pUdfListObject[i].Field).OptionListDefined;
						((MxLong)pUdfList[i].Field).OptionListExclusive = ((Valraria.Data.MxLong)pUdfListObject[i].Field).OptionListExclusive;
						((MxLong)pUdfList[i].Field).Mandatory = ((Valraria.Data.MxLong)pUdfListObject[i].Field).Mandatory;
						((MxLong)pUdfList[i].Field).OptionListId = ((Valraria.Data.MxLong)pUdfListObject[i].Field).OptionListId;
						((MxLong)pUdfList[i].Field).ResourceId = ((Valraria.Data.MxLong)pUdfListObject[i].Field).ResourceId;
						((MxLong)pUdfList[i].Field).Modifiable = ((Valraria.Data.MxLong)pUdfListObject[i].Field).Modifiable;
						((MxLong)pUdfList[i].Field).FieldLabel = ((Valraria.Data.MxLong)pUdfListObject[i].Field).FieldLabel;
						((MxLong)pUdfList[i].Field).FieldName = ((Valraria.Data.MxLong)pUdfListObject[i].Field).FieldName;
						((MxLong)pUdfList[i].Field).Tag = ((Valraria.Data.MxLong)pUdfListObject[i].Field).Tag;
					}
					else if (pUdfListObject[i].Field.GetType() == typeof(Valraria.Data.MxTable)) {
						// Only tables carry their own option list on the field. The array is sized
						// to the library table's item Count before the loop fills it.
						pUdfList[i].Field = new MxTable();
						((MxTable)pUdfList[i].Field).Items = new Option[((Valraria.Data.MxTable)pUdfListObject[i].Field).Items.Count];
						// Each table option is copied field by field in the library's order, so an
						// empty library table gives a zero-length Items array.
						for (int j = 0; j < ((Valraria.Data.MxTable)pUdfListObject[i].Field).Items.Count; j++) {
							((MxTable)pUdfList[i].Field).Items[j] = new Option();
							((MxTable)pUdfList[i].Field).Items[j].Tag = ((Valraria.Data.MxTable)pUdfListObject[i].Field).Items[j].Tag;
							((MxTable)pUdfList[i].Field).Items[j].Default = ((Valraria.Data.MxTable)pUdfListObject[i].Field).Items[j].Default;
							((MxTable)pUdfList[i].Field).Items[j].Inactive = ((Valraria.Data.MxTable)pUdfListObject[i].Field).Items[j].Inactive;
							((MxTable)pUdfList[i].Field).Items[j].AlternateSortValue = ((Valraria.Data.MxTable)pUdfListObject[i].Field).Items[j].AlternateSortValue;
							((MxTable)pUdfList[i].Field).Items[j].FieldValue = ((Valraria.Data.MxTable)pUdfListObject[i].Field).Items[j].FieldValue;
							((MxTable)pUdfList[i].Field).Items[j].DisplayValue = ((Valraria.Data.MxTable)pUdfListObject[i].Field).Items[j].DisplayValue;
							((MxTable)pUdfList[i].Field).Items[j].InternalOptionListId = ((Valraria.Data.MxTable)pUdfListObject[i].Field).Items[j].InternalOptionListId;
							((MxTable)pUdfList[i].Field).Items[j].OptionListId = ((Valraria.Data.MxTable)pUdfListObject[i].Field).Items[j].OptionListId;
							((MxTable)pUdfList[i].Field).Items[j].OwnerAddressBook = ((Valraria.Data.MxTable)pUdfListObject[i].Field).Items[j].OwnerAddressBook;
							((MxTable)pUdfList[i].Field).Items[j].Key = ((Valraria.Data.MxTable)pUdfListObject[i].Field).Items[j].Key;
						}
						((MxTable)pUdfList[i].Field).Key = ((Valraria.Data.MxTable)pUdfListObject[i].Field).Key;
						((MxTable)pUdfList[i].Field).OptionListDefined = ((Valraria.Data.MxTable)pUdfListObject[i].Field).OptionListDefined;
						((MxTable)pUdfList[i].Field).OptionListExclusive = ((Valraria.Data.MxTable)pUdfListObject[i].Field).OptionListExclusive;
						((MxTable)pUdfList[i].Field).Mandatory = ((Valraria.Data.MxTable)pUdfListObject[i].Field).Mandatory;
						((MxTable)pUdfList[i].Field).OptionListId = ((Valraria.Data.MxTable)pUdfListObject[i].Field).OptionListId;
						((MxTable)pUdfList[i].Field).ResourceId = ((Valraria.Data.MxTable)pUdfListObject[i].Field).ResourceId;
						((MxTable)pUdfList[i].Field).Modifiable = ((Valraria.Data.MxTable)pUdfListObject[i].Field).Modifiable;
						((MxTable)pUdfList[i].Field).FieldLabel = ((Valraria.Data.MxTable)pUdfListObject[i].Field).FieldLabel;
						((MxTable)pUdfList[i].Field).FieldName = ((Valraria.Data.MxTable)pUdfListObject[i].Field).FieldName;
						((MxTable)pUdfList[i].Field).Tag = ((Valraria.Data.MxTable)pUdfListObject[i].Field).Tag;
					}
					else {
						// For a field whose exact type matched none of the branches above, no new
						// field object is made. The shared base properties are written onto the
						// Field the new service-side UdfDefinition already holds from its
						// construction.
						pUdfList[i].Field.Key = pUdfListObject[i].Field.Key;
						// The option-list defined and exclusive flags are copied onto that
						// existing field, the same as in the typed branches.
						pUdfList[i].Field.OptionListDefined = pUdfListObject[i].Field.OptionListDefined;
						pUdfList[i].Field.OptionListExclusive = pUdfListObject[i].Field.OptionListExclusive;
						// Mandatory here is the field's own flag; the definition-level Mandatory
						// was copied above.
						pUdfList[i].Field.Mandatory = pUdfListObject[i].Field.Mandatory;
						// OptionListId and ResourceId are carried over as plain values.
						pUdfList[i].Field.OptionListId = pUdfListObject[i].Field.OptionListId;
						pUdfList[i].Field.ResourceId = pUdfListObject[i].Field.ResourceId;
						// This sets the field-level Modifiable that the first loop reads on the
						// next call, if the caller sends this array back.
						pUdfList[i].Field.Modifiable = pUdfListObject[i].Field.Modifiable;
						// The label and name are copied even though PopulateFieldLabels was set to
						// false before the load, so the caller gets whatever label value the
						// library holds.
						pUdfList[i].Field.FieldLabel = pUdfListObject[i].Field.FieldLabel;
						pUdfList[i].Field.FieldName = pUdfListObject[i].Field.FieldName;
						// Tag is copied last, completing the same shared property set that ends
						// every typed branch.
						pUdfList[i].Field.Tag = pUdfListObject[i].Field.Tag;
					}
				}
			}
		}
		catch (Valraria.Data.MxException errMxEx) {
			// Only a Valraria.Data.MxException reaches here. The method still returns normally,
			// signalling failure through the bool instead of a fault.
			bReturn = false;
			// A new ErrorMessage replaces the null assigned at the start, so a non-null errMsg
			// always goes with a false return.
			errMsg = new ErrorMessage();
			// Detail and message are copied from the exception's ErrorDetail and ErrorMessage
			// properties.
			errMsg.Detail = errMxEx.ErrorDetail;
			errMsg.Message = errMxEx.ErrorMessage;
		}
		// The result is true whenever no MxException was caught, so on a true return pUdfList
		// holds the rebuilt entries.
		return bReturn;
	}
}
