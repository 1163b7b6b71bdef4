/*
 * Exposes a web method that takes a login string and an array of field definitions and converts
 * them into a Valraria.Data.UdfDefinitionList. It asks a DetailFieldAccess to load the current
 * user's default entry values into that list, then rebuilds the caller's array in place from the
 * loaded list. Going up, only keys, flags and, for modifiable fields, the caller's typed value and
 * tag are copied. Coming back, each array slot gets a new object holding the loaded definition,
 * its options and a typed field. Both directions choose types by exact runtime type checks.
 * Success is the bool return, and an MxException becomes an ErrorMessage in the out parameter.
 */
using System.Web.Services;
using Valraria.Data;

public partial class ValrariaWebServiceData : WebService {
    /// <summary>
    /// Exposed as an ASMX web method. pUdfList is both read and rewritten: each entry's key and
    /// flags are read first, and after the load each slot up to the loaded list's Count is replaced
    /// by a newly built object. The caller therefore gets fresh objects rather than its originals
    /// updated. It returns true with errMsg null on success, or false with errMsg filled when an
    /// MxException is thrown.
    /// </summary>
    [WebMethod]
    public bool DetailFieldAccessLoadCurrentUserDefaultEntryValues(string sLoginString, ref UdfDefinition[] pUdfList, out ErrorMessage errMsg)
    {
        // Only the MxException handler below changes this, so any run that finishes without one
        // reports true.
        bool retVal = true;
        // An out parameter must be assigned before the method returns. Setting it to null first
        // means a successful call hands back no error object, and only the catch block replaces
        // it.
        errMsg = null;
        // Only MxException is caught below. An exception of any other type leaves the web method
        // without setting retVal to false and without filling errMsg.
        try {
            // An MxException thrown while obtaining this object is caught below and reported
            // through errMsg, the same way as a load failure.
            AddressBookMaster abmObject = GetAddressBookMaster();
            // The caller's login string is passed straight through. The DetailFieldAccess created
            // here is the object whose load call fills udfList further down.
            DetailFieldAccess dafObject = abmObject.CreateDetailFieldAccess(sLoginString);
            // This is set before the load, so the load runs with it off. FieldLabel is still
            // copied back to the caller below, carrying whatever value each loaded field holds
            // after the load.
            dafObject.PopulateFieldLabels = false;
            // This is a fresh CRM-side list rather than the caller's objects. The web service
            // types in pUdfList are separate classes from the Valraria.Data types and must be
            // copied field by field in both directions.
            UdfDefinitionList udfList = new UdfDefinitionList();
            // Entries are appended in input order, so position i of udfList matches position i of
            // pUdfList, and the write-back loop after the load depends on that index match. Each
            // entry and its Field are dereferenced without a null check, so both must be non-null.
            // With an empty array the load still runs on an empty list, and if it returns the list
            // empty, nothing is written back.
            foreach (UdfDefinition udfDef in pUdfList) {
                // The zero is overwritten at once by the index that Add returns for the appended
                // definition. That returned index, not a separate counter, addresses the new entry
                // in every copy below.
                int i = 0;
                // A new CRM definition is created with default state, and only the properties
                // copied below come from the caller. Type-specific metadata such as option lists
                // and limits is expected to be filled by the CRM load, not sent up.
                i = udfList.Add(new Valraria.Data.UdfDefinition());
                // The field key is sent up so the CRM can bind the definition, together with
                // caller-side bookkeeping and status flags: user data, inactive flags, mandatory
                // flag and tag. FieldName is not copied at this stage.
                udfList[i].Key = udfDef.Key;
                // UserClass and UserInt go up unchanged and are read back from the loaded entry
                // after the load, which is how the caller's own values reach the new returned
                // object.
                udfList[i].UserClass = udfDef.UserClass;
                // Like UserClass, this value is not used by this method beyond being carried
                // through the load and back.
                udfList[i].UserInt = udfDef.UserInt;
                // Inactive and InInactiveFolder go up as the caller set them. On return the caller
                // gets whatever the loaded definition holds in these flags instead.
                udfList[i].Inactive = udfDef.Inactive;
                udfList[i].InInactiveFolder = udfDef.InInactiveFolder;
                // This is the definition-level Mandatory flag. The field object has its own
                // Mandatory, which is not sent up but is copied back from the loaded field.
                udfList[i].Mandatory = udfDef.Mandatory;
                // This is the definition's Tag. The field's own Tag goes up only inside the
                // Modifiable check below.
                udfList[i].Tag = udfDef.Tag;
                // This checks the Modifiable flag of the caller's field. When it is false, no field
                // value or field tag is carried up for this entry.
                if (udfDef.Field.Modifiable) {
                    // Dispatch uses an exact GetType comparison, so a subclass of one of these web
                    // service types falls through to the final else branch. Each branch first gives
                    // the CRM definition a Field of the matching Valraria.Data type, then copies
                    // the caller's value into it.
                    if (udfDef.Field.GetType() == typeof(MxInteger)) {
                        // For integers only Value and Tag travel up. MaximumValue, MinimumValue
                        // and the other field properties stay at the new object's defaults in the
                        // list handed to the load.
                        udfList[i].Field = new Valraria.Data.MxInteger();
                        ((Valraria.Data.MxInteger)udfList[i].Field).Value = ((MxInteger)udfDef.Field).Value;
                        ((Valraria.Data.MxInteger)udfList[i].Field).Tag = ((MxInteger)udfDef.Field).Tag;
                    }
                    else if (udfDef.Field.GetType() == typeof(MxString)) {
                        // String length limits and the MustBeUserKey flags are not sent up. Only
                        // Value, when present, and Tag are copied.
                        udfList[i].Field = new Valraria.Data.MxString();
                        // Because of the null guard, a null caller value never overwrites the
                        // default Value of the new MxString, while any non-null string is copied
                        // as is. Tag is copied either way.
                        if (((MxString)udfDef.Field).Value != null) {
                            ((Valraria.Data.MxString)udfList[i].Field).Value = ((MxString)udfDef.Field).Value;
                        }
                        ((Valraria.Data.MxString)udfList[i].Field).Tag = ((MxString)udfDef.Field).Tag;
                    }
                    else if (udfDef.Field.GetType() == typeof(MxBoolean)) {
                        // Booleans carry Value and Tag with no guard, so the caller's current
                        // Value is sent as is.
                        udfList[i].Field = new Valraria.Data.MxBoolean();
                        ((Valraria.Data.MxBoolean)udfList[i].Field).Value = ((MxBoolean)udfDef.Field).Value;
                        ((Valraria.Data.MxBoolean)udfList[i].Field).Tag = ((MxBoolean)udfDef.Field).Tag;
                    }
                    else if (udfDef.Field.GetType() == typeof(MxDouble)) {
                        // Only Value and Tag go up. DecimalPlaces and the value limits are not
                        // sent, and the caller later receives the loaded field's versions of them.
                        udfList[i].Field = new Valraria.Data.MxDouble();
                        ((Valraria.Data.MxDouble)udfList[i].Field).Value = ((MxDouble)udfDef.Field).Value;
                        ((Valraria.Data.MxDouble)udfList[i].Field).Tag = ((MxDouble)udfDef.Field).Tag;
                    }
                    else if (udfDef.Field.GetType() == typeof(MxDateTime)) {
                        // The three date-time parts are guarded separately, so a caller may send
                        // any combination of TimeValue, DateValue and Value. Any part left null
                        // keeps the new object's default.
                        udfList[i].Field = new Valraria.Data.MxDateTime();
                        if (((MxDateTime)udfDef.Field).TimeValue != null) {
                            ((Valraria.Data.MxDateTime)udfList[i].Field).TimeValue = ((MxDateTime)udfDef.Field).TimeValue;
                        }
                        if (((MxDateTime)udfDef.Field).DateValue != null) {
                            ((Valraria.Data.MxDateTime)udfList[i].Field).DateValue = ((MxDateTime)udfDef.Field).DateValue;
                        }
                        // Value is assigned after TimeValue and DateValue, so it is the last of
                        // the three parts written to the new object.
                        if (((MxDateTime)udfDef.Field).Value != null) {
                            ((Valraria.Data.MxDateTime)udfList[i].Field).Value = ((MxDateTime)udfDef.Field).Value;
                        }
                        ((Valraria.Data.MxDateTime)udfList[i].Field).Tag = ((MxDateTime)udfDef.Field).Tag;
                    }
                    else if (udfDef.Field.GetType() == typeof(MxLong)) {
                        // Long fields follow the integer case: Value and Tag go up, and the limits
                        // are not sent.
                        udfList[i].Field = new Valraria.Data.MxLong();
                        ((Valraria.Data.MxLong)udfList[i].Field).Value = ((MxLong)udfDef.Field).Value;
                        ((Valraria.Data.MxLong)udfList[i].Field).Tag = ((MxLong)udfDef.Field).Tag;
                    }
                    else if (udfDef.Field.GetType() == typeof(MxTable)) {
                        // Table fields send only the Tag. The caller's option Items are not copied
                        // up, and the Items the caller finally receives are the ones the loaded
                        // MxTable holds after the load.
                        udfList[i].Field = new Valraria.Data.MxTable();
                        ((Valraria.Data.MxTable)udfList[i].Field).Tag = ((MxTable)udfDef.Field).Tag;
                    }
                    else {
                        // This is reached for a field whose runtime type is none of the seven
                        // checked types, including subclasses of them. It writes only the Tag,
                        // into whatever Field the new definition already holds, without creating a
                        // typed field or copying a value.
                        udfList[i].Field.Tag = udfDef.Field.Tag;
                    }
                }
            }
            // The list is passed by ref, so the call may fill the existing list or put a different
            // one in its place. Everything after this reads udfList as it stands after the call.
            // Until now pUdfList has only been read, so an MxException at this point or earlier
            // leaves the caller's array unchanged.
            dafObject.LoadCurrentUserDefaultEntryValues(ref udfList);
            // The loop runs over the loaded list's Count, not pUdfList.Length. Slot i of the
            // caller's array receives entry i of the loaded list, so the loaded list must not be
            // longer than the array, and slots past Count keep the caller's original objects. For
            // example, if three entries are sent and three return, slots 0, 1 and 2 are all
            // replaced.
            for (int i = 0; i < udfList.Count; i++) {
                // A null entry in the loaded list is checked first, before any GetType call, which
                // would throw on null.
                if (udfList[i] == null) {
                    // The matching slot is cleared rather than left holding the caller's original
                    // object, so the caller sees that the load produced nothing for that position.
                    pUdfList[i] = null;
                }
                else if (udfList[i].GetType() == typeof(Valraria.Data.KeyFieldDefinition)) {
                    // A KeyFieldDefinition comes back as the web-service KeyFieldDefinition, with
                    // KeyFieldSortValue copied on top of every property the plain branch below
                    // copies. The match is exact, so a subclass of
                    // Valraria.Data.KeyFieldDefinition fails it and is returned as a plain
                    // UdfDefinition without KeyFieldSortValue.
                    pUdfList[i] = new KeyFieldDefinition();
                    ((KeyFieldDefinition)pUdfList[i]).KeyFieldSortValue = ((Valraria.Data.KeyFieldDefinition)udfList[i]).KeyFieldSortValue;
                    ((KeyFieldDefinition)pUdfList[i]).CodeId = ((Valraria.Data.KeyFieldDefinition)udfList[i]).CodeId;
                    ((KeyFieldDefinition)pUdfList[i]).AnnuallyRecurringNoYear = ((Valraria.Data.KeyFieldDefinition)udfList[i]).AnnuallyRecurringNoYear;
                    ((KeyFieldDefinition)pUdfList[i]).AnnuallyRecurringWithYear = ((Valraria.Data.KeyFieldDefinition)udfList[i]).AnnuallyRecurringWithYear;
                    ((KeyFieldDefinition)pUdfList[i]).MaximumCharacters = ((Valraria.Data.KeyFieldDefinition)udfList[i]).MaximumCharacters;
                    ((KeyFieldDefinition)pUdfList[i]).Encrypted = ((Valraria.Data.KeyFieldDefinition)udfList[i]).Encrypted;
                    ((KeyFieldDefinition)pUdfList[i]).AlternateSortValue = ((Valraria.Data.KeyFieldDefinition)udfList[i]).AlternateSortValue;
                    ((KeyFieldDefinition)pUdfList[i]).UserClass = ((Valraria.Data.KeyFieldDefinition)udfList[i]).UserClass;
                    ((KeyFieldDefinition)pUdfList[i]).UserInt = ((Valraria.Data.KeyFieldDefinition)udfList[i]).UserInt;
                    ((KeyFieldDefinition)pUdfList[i]).Items = new Option[((Valraria.Data.KeyFieldDefinition)udfList[i]).Items.Count];
                    // Items is a new array sized to the loaded collection's Count, filled with one
                    // new Option per loaded option, each given ten copied properties. For example,
                    // a loaded definition with four options yields an array of length 4 with
                    // indexes 0 to 3 filled, and zero options yield an empty array rather than
                    // null.
                    for (int j = 0; j < ((Valraria.Data.KeyFieldDefinition)udfList[i]).Items.Count; j++) {
                        ((KeyFieldDefinition)pUdfList[i]).Items[j] = new Option();
                        ((KeyFieldDefinition)pUdfList[i]).Items[j].Tag = ((Valraria.Data.KeyFieldDefinition)udfList[i]).Items[j].Tag;
                        ((KeyFieldDefinition)pUdfList[i]).Items[j].Default = ((Valraria.Data.KeyFieldDefinition)udfList[i]).Items[j].Default;
                        ((KeyFieldDefinition)pUdfList[i]).Items[j].Inactive = ((Valraria.Data.KeyFieldDefinition)udfList[i]).Items[j].Inactive;
                        ((KeyFieldDefinition)pUdfList[i]).Items[j].AlternateSortValue = ((Valraria.Data.KeyFieldDefinition)udfList[i]).Items[j].AlternateSortValue;
                        ((KeyFieldDefinition)pUdfList[i]).Items[j].FieldValue = ((Valraria.Data.KeyFieldDefinition)udfList[i]).Items[j].FieldValue;
                        ((KeyFieldDefinition)pUdfList[i]).Items[j].DisplayValue = ((Valraria.Data.KeyFieldDefinition)udfList[i]).Items[j].DisplayValue;
                        ((KeyFieldDefinition)pUdfList[i]).Items[j].InternalOptionListId = ((Valraria.Data.KeyFieldDefinition)udfList[i]).Items[j].InternalOptionListId;
                        ((KeyFieldDefinition)pUdfList[i]).Items[j].OptionListId = ((Valraria.Data.KeyFieldDefinition)udfList[i]).Items[j].OptionListId;
                        ((KeyFieldDefinition)pUdfList[i]).Items[j].OwnerAddressBook = ((Valraria.Data.KeyFieldDefinition)udfList[i]).Items[j].OwnerAddressBook;
                        ((KeyFieldDefinition)pUdfList[i]).Items[j].Key = ((Valraria.Data.KeyFieldDefinition)udfList[i]).Items[j].Key;
                    }
                    ((KeyFieldDefinition)pUdfList[i]).TypeId = ((Valraria.Data.KeyFieldDefinition)udfList[i]).TypeId;
                    ((KeyFieldDefinition)pUdfList[i]).DataType = ((Valraria.Data.KeyFieldDefinition)udfList[i]).DataType;
                    ((KeyFieldDefinition)pUdfList[i]).Owner = ((Valraria.Data.KeyFieldDefinition)udfList[i]).Owner;
                    ((KeyFieldDefinition)pUdfList[i]).Key = ((Valraria.Data.KeyFieldDefinition)udfList[i]).Key;
                    ((KeyFieldDefinition)pUdfList[i]).Folder = ((Valraria.Data.KeyFieldDefinition)udfList[i]).Folder;
                    ((KeyFieldDefinition)pUdfList[i]).FormulaStyle = ((Valraria.Data.KeyFieldDefinition)udfList[i]).FormulaStyle;
                    ((KeyFieldDefinition)pUdfList[i]).YesNoStyle = ((Valraria.Data.KeyFieldDefinition)udfList[i]).YesNoStyle;
                    ((KeyFieldDefinition)pUdfList[i]).SingleSelect = ((Valraria.Data.KeyFieldDefinition)udfList[i]).SingleSelect;
                    ((KeyFieldDefinition)pUdfList[i]).Inactive = ((Valraria.Data.KeyFieldDefinition)udfList[i]).Inactive;
                    ((KeyFieldDefinition)pUdfList[i]).InInactiveFolder = ((Valraria.Data.KeyFieldDefinition)udfList[i]).InInactiveFolder;
                    ((KeyFieldDefinition)pUdfList[i]).Mandatory = ((Valraria.Data.KeyFieldDefinition)udfList[i]).Mandatory;
                    ((KeyFieldDefinition)pUdfList[i]).Modifiable = ((Valraria.Data.KeyFieldDefinition)udfList[i]).Modifiable;
                    ((KeyFieldDefinition)pUdfList[i]).FieldName = ((Valraria.Data.KeyFieldDefinition)udfList[i]).FieldName;
                    ((KeyFieldDefinition)pUdfList[i]).Tag = ((Valraria.Data.KeyFieldDefinition)udfList[i]).Tag;
                    // The loaded field becomes a new web-service field of the matching class,
                    // chosen by exact runtime type. Each typed branch copies its own members, such
                    // as values, limits, decimal places, MustBeUserKey flags and option items,
                    // plus ten shared properties read through the base Field. Datetime patterns
                    // come from the static Valraria.Data.MxDateTime members here too. Any other
                    // type gets only the shared properties, written into whatever Field the new
                    // KeyFieldDefinition already holds. A null field stays null.
                    if (((Valraria.Data.KeyFieldDefinition)udfList[i]).Field == null) {
                        ((KeyFieldDefinition)pUdfList[i]).Field = null;
                    }
                    else if (((Valraria.Data.KeyFieldDefinition)udfList[i]).Field.GetType() == typeof(Valraria.Data.MxInteger)) {
                        ((KeyFieldDefinition)pUdfList[i]).Field = new MxInteger();
                        ((MxInteger)((KeyFieldDefinition)pUdfList[i]).Field).Value = ((Valraria.Data.MxInteger)(((Valraria.Data.KeyFieldDefinition)udfList[i]).Field)).Value;
                        ((MxInteger)((KeyFieldDefinition)pUdfList[i]).Field).MaximumValue = ((Valraria.Data.MxInteger)(((Valraria.Data.KeyFieldDefinition)udfList[i]).Field)).MaximumValue;
                        ((MxInteger)((KeyFieldDefinition)pUdfList[i]).Field).MinimumValue = ((Valraria.Data.MxInteger)(((Valraria.Data.KeyFieldDefinition)udfList[i]).Field)).MinimumValue;
                        ((MxInteger)((KeyFieldDefinition)pUdfList[i]).Field).Key = ((Valraria.Data.KeyFieldDefinition)udfList[i]).Field.Key;
                        ((MxInteger)((KeyFieldDefinition)pUdfList[i]).Field).OptionListDefined = ((Valraria.Data.KeyFieldDefinition)udfList[i]).Field.OptionListDefined;
                        ((MxInteger)((KeyFieldDefinition)pUdfList[i]).Field).OptionListExclusive = ((Valraria.Data.KeyFieldDefinition)udfList[i]).Field.OptionListExclusive;
                        ((MxInteger)((KeyFieldDefinition)pUdfList[i]).Field).Mandatory = ((Valraria.Data.KeyFieldDefinition)udfList[i]).Field.Mandatory;
                        ((MxInteger)((KeyFieldDefinition)pUdfList[i]).Field).OptionListId = ((Valraria.Data.KeyFieldDefinition)udfList[i]).Field.OptionListId;
                        ((MxInteger)((KeyFieldDefinition)pUdfList[i]).Field).ResourceId = ((Valraria.Data.KeyFieldDefinition)udfList[i]).Field.ResourceId;
                        ((MxInteger)((KeyFieldDefinition)pUdfList[i]).Field).Modifiable = ((Valraria.Data.KeyFieldDefinition)udfList[i]).Field.Modifiable;
                        ((MxInteger)((KeyFieldDefinition)pUdfList[i]).Field).FieldLabel = ((Valraria.Data.KeyFieldDefinition)udfList[i]).Field.FieldLabel;
                        ((MxInteger)((KeyFieldDefinition)pUdfList[i]).Field).FieldName = ((Valraria.Data.KeyFieldDefinition)udfList[i]).Field.FieldName;
                        ((MxInteger)((KeyFieldDefinition)pUdfList[i]).Field).Tag = ((Valraria.Data.KeyFieldDefinition)udfList[i]).Field.Tag;
                    }
                    else if (((Valraria.Data.KeyFieldDefinition)udfList[i]).Field.GetType() == typeof(Valraria.Data.MxString)) {
                        ((KeyFieldDefinition)pUdfList[i]).Field = new MxString();
                        ((MxString)((KeyFieldDefinition)pUdfList[i]).Field).MustBeUserOrGroupKey = ((Valraria.Data.MxString)(((Valraria.Data.KeyFieldDefinition)udfList[i]).Field)).MustBeUserOrGroupKey;
                        ((MxString)((KeyFieldDefinition)pUdfList[i]).Field).MustBeUserKey = ((Valraria.Data.MxString)(((Valraria.Data.KeyFieldDefinition)udfList[i]).Field)).MustBeUserKey;
                        ((MxString)((KeyFieldDefinition)pUdfList[i]).Field).MaximumCharacters = ((Valraria.Data.MxString)(((Valraria.Data.KeyFieldDefinition)udfList[i]).Field)).MaximumCharacters;
                        ((MxString)((KeyFieldDefinition)pUdfList[i]).Field).MinimumCharacters = ((Valraria.Data.MxString)(((Valraria.Data.KeyFieldDefinition)udfList[i]).Field)).MinimumCharacters;
                        ((MxString)((KeyFieldDefinition)pUdfList[i]).Field).Value = ((Valraria.Data.MxString)(((Valraria.Data.KeyFieldDefinition)udfList[i]).Field)).Value;
                        ((MxString)((KeyFieldDefinition)pUdfList[i]).Field).Key = ((Valraria.Data.KeyFieldDefinition)udfList[i]).Field.Key;
                        ((MxString)((KeyFieldDefinition)pUdfList[i]).Field).OptionListDefined = ((Valraria.Data.KeyFieldDefinition)udfList[i]).Field.OptionListDefined;
                        ((MxString)((KeyFieldDefinition)pUdfList[i]).Field).OptionListExclusive = ((Valraria.Data.KeyFieldDefinition)udfList[i]).Field.OptionListExclusive;
                        ((MxString)((KeyFieldDefinition)pUdfList[i]).Field).Mandatory = ((Valraria.Data.KeyFieldDefinition)udfList[i]).Field.Mandatory;
                        ((MxString)((KeyFieldDefinition)pUdfList[i]).Field).OptionListId = ((Valraria.Data.KeyFieldDefinition)udfList[i]).Field.OptionListId;
                        ((MxString)((KeyFieldDefinition)pUdfList[i]).Field).ResourceId = ((Valraria.Data.KeyFieldDefinition)udfList[i]).Field.ResourceId;
                        ((MxString)((KeyFieldDefinition)pUdfList[i]).Field).Modifiable = ((Valraria.Data.KeyFieldDefinition)udfList[i]).Field.Modifiable;
                        ((MxString)((KeyFieldDefinition)pUdfList[i]).Field).FieldLabel = ((Valraria.Data.KeyFieldDefinition)udfList[i]).Field.FieldLabel;
                        ((MxString)((KeyFieldDefinition)pUdfList[i]).Field).FieldName = ((Valraria.Data.KeyFieldDefinition)udfList[i]).Field.FieldName;
                        ((MxString)((KeyFieldDefinition)pUdfList[i]).Field).Tag = ((Valraria.Data.KeyFieldDefinition)udfList[i]).Field.Tag;
                    }
                    else if (((Valraria.Data.KeyFieldDefinition)udfList[i]).Field.GetType() == typeof(Valraria.Data.MxBoolean)) {
                        ((KeyFieldDefinition)pUdfList[i]).Field = new MxBoolean();
                        ((MxBoolean)((KeyFieldDefinition)pUdfList[i]).Field).Value = ((Valraria.Data.MxBoolean)(((Valraria.Data.KeyFieldDefinition)udfList[i]).Field)).Value;
                        ((MxBoolean)((KeyFieldDefinition)pUdfList[i]).Field).Key = ((Valraria.Data.KeyFieldDefinition)udfList[i]).Field.Key;
                        ((MxBoolean)((KeyFieldDefinition)pUdfList[i]).Field).OptionListDefined = ((Valraria.Data.KeyFieldDefinition)udfList[i]).Field.OptionListDefined;
                        ((MxBoolean)((KeyFieldDefinition)pUdfList[i]).Field).OptionListExclusive = ((Valraria.Data.KeyFieldDefinition)udfList[i]).Field.OptionListExclusive;
                        ((MxBoolean)((KeyFieldDefinition)pUdfList[i]).Field).Mandatory = ((Valraria.Data.KeyFieldDefinition)udfList[i]).Field.Mandatory;
                        ((MxBoolean)((KeyFieldDefinition)pUdfList[i]).Field).OptionListId = ((Valraria.Data.KeyFieldDefinition)udfList[i]).Field.OptionListId;
                        ((MxBoolean)((KeyFieldDefinition)pUdfList[i]).Field).ResourceId = ((Valraria.Data.KeyFieldDefinition)udfList[i]).Field.ResourceId;
                        ((MxBoolean)((KeyFieldDefinition)pUdfList[i]).Field).Modifiable = ((Valraria.Data.KeyFieldDefinition)udfList[i]).Field.Modifiable;
                        ((MxBoolean)((KeyFieldDefinition)pUdfList[i]).Field).FieldLabel = ((Valraria.Data.KeyFieldDefinition)udfList[i]).Field.FieldLabel;
                        ((MxBoolean)((KeyFieldDefinition)pUdfList[i]).Field).FieldName = ((Valraria.Data.KeyFieldDefinition)udfList[i]).Field.FieldName;
                        ((MxBoolean)((KeyFieldDefinition)pUdfList[i]).Field).Tag = ((Valraria.Data.KeyFieldDefinition)udfList[i]).Field.Tag;
                    }
                    else if (((Valraria.Data.KeyFieldDefinition)udfList[i]).Field.GetType() == typeof(Valraria.Data.MxDouble)) {
                        ((KeyFieldDefinition)pUdfList[i]).Field = new MxDouble();
                        ((MxDouble)((KeyFieldDefinition)pUdfList[i]).Field).DecimalPlaces = ((Valraria.Data.MxDouble)(((Valraria.Data.KeyFieldDefinition)udfList[i]).Field)).DecimalPlaces;
                        ((MxDouble)((KeyFieldDefinition)pUdfList[i]).Field).MaximumValue = ((Valraria.Data.MxDouble)(((Valraria.Data.KeyFieldDefinition)udfList[i]).Field)).MaximumValue;
                        ((MxDouble)((KeyFieldDefinition)pUdfList[i]).Field).MinimumValue = ((Valraria.Data.MxDouble)(((Valraria.Data.KeyFieldDefinition)udfList[i]).Field)).MinimumValue;
                        ((MxDouble)((KeyFieldDefinition)pUdfList[i]).Field).Value = ((Valraria.Data.MxDouble)(((Valraria.Data.KeyFieldDefinition)udfList[i]).Field)).Value;
                        ((MxDouble)((KeyFieldDefinition)pUdfList[i]).Field).Key = ((Valraria.Data.KeyFieldDefinition)udfList[i]).Field.Key;
                        ((MxDouble)((KeyFieldDefinition)pUdfList[i]).Field).OptionListDefined = ((Valraria.Data.KeyFieldDefinition)udfList[i]).Field.OptionListDefined;
                        ((MxDouble)((KeyFieldDefinition)pUdfList[i]).Field).OptionListExclusive = ((Valraria.Data.KeyFieldDefinition)udfList[i]).Field.OptionListExclusive;
                        ((MxDouble)((KeyFieldDefinition)pUdfList[i]).Field).Mandatory = ((Valraria.Data.KeyFieldDefinition)udfList[i]).Field.Mandatory;
                        ((MxDouble)((KeyFieldDefinition)pUdfList[i]).Field).OptionListId = ((Valraria.Data.KeyFieldDefinition)udfList[i]).Field.OptionListId;
                        ((MxDouble)((KeyFieldDefinition)pUdfList[i]).Field).ResourceId = ((Valraria.Data.KeyFieldDefinition)udfList[i]).Field.ResourceId;
                        ((MxDouble)((KeyFieldDefinition)pUdfList[i]).Field).Modifiable = ((Valraria.Data.KeyFieldDefinition)udfList[i]).Field.Modifiable;
                        ((MxDouble)((KeyFieldDefinition)pUdfList[i]).Field).FieldLabel = ((Valraria.Data.KeyFieldDefinition)udfList[i]).Field.FieldLabel;
                        ((MxDouble)((KeyFieldDefinition)pUdfList[i]).Field).FieldName = ((Valraria.Data.KeyFieldDefinition)udfList[i]).Field.FieldName;
                        ((MxDouble)((KeyFieldDefinition)pUdfList[i]).Field).Tag = ((Valraria.Data.KeyFieldDefinition)udfList[i]).Field.Tag;
                    }
                    else if (((Valraria.Data.KeyFieldDefinition)udfList[i]).Field.GetType() == typeof(Valraria.Data.MxDateTime)) {
                        ((KeyFieldDefinition)pUdfList[i]).Field = new MxDateTime();
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).NullPossible = ((Valraria.Data.MxDateTime)(((Valraria.Data.KeyFieldDefinition)udfList[i]).Field)).NullPossible;
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).TimeValue = ((Valraria.Data.MxDateTime)(((Valraria.Data.KeyFieldDefinition)udfList[i]).Field)).TimeValue;
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).DateValue = ((Valraria.Data.MxDateTime)(((Valraria.Data.KeyFieldDefinition)udfList[i]).Field)).DateValue;
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).Value = ((Valraria.Data.MxDateTime)(((Valraria.Data.KeyFieldDefinition)udfList[i]).Field)).Value;
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).Key = ((Valraria.Data.KeyFieldDefinition)udfList[i]).Field.Key;
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).OptionListDefined = ((Valraria.Data.KeyFieldDefinition)udfList[i]).Field.OptionListDefined;
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).OptionListExclusive = ((Valraria.Data.KeyFieldDefinition)udfList[i]).Field.OptionListExclusive;
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).Mandatory = ((Valraria.Data.KeyFieldDefinition)udfList[i]).Field.Mandatory;
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).OptionListId = ((Valraria.Data.KeyFieldDefinition)udfList[i]).Field.OptionListId;
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).ResourceId = ((Valraria.Data.KeyFieldDefinition)udfList[i]).Field.ResourceId;
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).Modifiable = ((Valraria.Data.KeyFieldDefinition)udfList[i]).Field.Modifiable;
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).FieldLabel = ((Valraria.Data.KeyFieldDefinition)udfList[i]).Field.FieldLabel;
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).FieldName = ((Valraria.Data.KeyFieldDefinition)udfList[i]).Field.FieldName;
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).Tag = ((Valraria.Data.KeyFieldDefinition)udfList[i]).Field.Tag;
                    }
                    else if (((Valraria.Data.KeyFieldDefinition)udfList[i]).Field.GetType() == typeof(Valraria.Data.MxLong)) {
                        ((KeyFieldDefinition)pUdfList[i]).Field = new MxLong();
                        ((MxLong)((KeyFieldDefinition)pUdfList[i]).Field).MaximumValue = ((Valraria.Data.MxLong)(((Valraria.Data.KeyFieldDefinition)udfList[i]).Field)).MaximumValue;
                        ((MxLong)((KeyFieldDefinition)pUdfList[i]).Field).MinimumValue = ((Valraria.Data.MxLong)(((Valraria.Data.KeyFieldDefinition)udfList[i]).Field)).MinimumValue;
                        ((MxLong)((KeyFieldDefinition)pUdfList[i]).Field).Value = ((Valraria.Data.MxLong)(((Valraria.Data.KeyFieldDefinition)udfList[i]).Field)).Value;
                        ((MxLong)((KeyFieldDefinition)pUdfList[i]).Field).Key = ((Valraria.Data.KeyFieldDefinition)udfList[i]).Field.Key;
                        ((MxLong)((KeyFieldDefinition)pUdfList[i]).Field).OptionListDefined = ((Valraria.Data.KeyFieldDefinition)udfList[i]).Field.OptionListDefined;
                        ((MxLong)((KeyFieldDefinition)pUdfList[i]).Field).OptionListExclusive = ((Valraria.Data.KeyFieldDefinition)udfList[i]).Field.OptionListExclusive;
                        ((MxLong)((KeyFieldDefinition)pUdfList[i]).Field).Mandatory = ((Valraria.Data.KeyFieldDefinition)udfList[i]).Field.Mandatory;
                        ((MxLong)((KeyFieldDefinition)pUdfList[i]).Field).OptionListId = ((Valraria.Data.KeyFieldDefinition)udfList[i]).Field.OptionListId;
                        ((MxLong)((KeyFieldDefinition)pUdfList[i]).Field).ResourceId = ((Valraria.Data.KeyFieldDefinition)udfList[i]).Field.ResourceId;
                        ((MxLong)((KeyFieldDefinition)pUdfList[i]).Field).Modifiable = ((Valraria.Data.KeyFieldDefinition)udfList[i]).Field.Modifiable;
                        ((MxLong)((KeyFieldDefinition)pUdfList[i]).Field).FieldLabel = ((Valraria.Data.KeyFieldDefinition)udfList[i]).Field.FieldLabel;
                        ((MxLong)((KeyFieldDefinition)pUdfList[i]).Field).FieldName = ((Valraria.Data.KeyFieldDefinition)udfList[i]).Field.FieldName;
                        ((MxLong)((KeyFieldDefinition)pUdfList[i]).Field).Tag = ((Valraria.Data.KeyFieldDefinition)udfList[i]).Field.Tag;
                    }
                    else if (((Valraria.Data.KeyFieldDefinition)udfList[i]).Field.GetType() == typeof(Valraria.Data.MxTable)) {
                        ((KeyFieldDefinition)pUdfList[i]).Field = new MxTable();
                        ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).Items = new Option[((Valraria.Data.MxTable)(((Valraria.Data.KeyFieldDefinition)udfList[i]).Field)).Items.Count];
                        // Table options are copied the same way as the definition's own Items: a
                        // new array of the loaded Count, with each slot a new Option carrying the
                        // same ten properties. The definition's Items and its MxTable field's
                        // Items are built separately, so the caller gets two distinct arrays.
                        for (int k = 0; k < ((Valraria.Data.MxTable)(((Valraria.Data.KeyFieldDefinition)udfList[i]).Field)).Items.Count; k++) {
                            ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).Items[k] = new Option();
                            ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).Items[k].Tag = ((Valraria.Data.MxTable)(((Valraria.Data.KeyFieldDefinition)udfList[i]).Field)).Items[k].Tag;
                            ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).Items[k].Default = ((Valraria.Data.MxTable)(((Valraria.Data.KeyFieldDefinition)udfList[i]).Field)).Items[k].Default;
                            ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).Items[k].Inactive = ((Valraria.Data.MxTable)(((Valraria.Data.KeyFieldDefinition)udfList[i]).Field)).Items[k].Inactive;
                            ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).Items[k].AlternateSortValue = ((Valraria.Data.MxTable)(((Valraria.Data.KeyFieldDefinition)udfList[i]).Field)).Items[k].AlternateSortValue;
                            ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).Items[k].FieldValue = ((Valraria.Data.MxTable)(((Valraria.Data.KeyFieldDefinition)udfList[i]).Field)).Items[k].FieldValue;
                            ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).Items[k].DisplayValue = ((Valraria.Data.MxTable)(((Valraria.Data.KeyFieldDefinition)udfList[i]).Field)).Items[k].DisplayValue;
                            ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).Items[k].InternalOptionListId = ((Valraria.Data.MxTable)(((Valraria.Data.KeyFieldDefinition)udfList[i]).Field)).Items[k].InternalOptionListId;
                            ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).Items[k].OptionListId = ((Valraria.Data.MxTable)(((Valraria.Data.KeyFieldDefinition)udfList[i]).Field)).Items[k].OptionListId;
                            ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).Items[k].OwnerAddressBook = ((Valraria.Data.MxTable)(((Valraria.Data.KeyFieldDefinition)udfList[i]).Field)).Items[k].OwnerAddressBook;
                            ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).Items[k].Key = ((Valraria.Data.MxTable)(((Valraria.Data.KeyFieldDefinition)udfList[i]).Field)).Items[k].Key;
                        }
                        ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).Key = ((Valraria.Data.KeyFieldDefinition)udfList[i]).Field.Key;
                        ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).OptionListDefined = ((Valraria.Data.KeyFieldDefinition)udfList[i]).Field.OptionListDefined;
                        ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).OptionListExclusive = ((Valraria.Data.KeyFieldDefinition)udfList[i]).Field.OptionListExclusive;
                        ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).Mandatory = ((Valraria.Data.KeyFieldDefinition)udfList[i]).Field.Mandatory;
                        ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).OptionListId = ((Valraria.Data.KeyFieldDefinition)udfList[i]).Field.OptionListId;
                        ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).ResourceId = ((Valraria.Data.KeyFieldDefinition)udfList[i]).Field.ResourceId;
                        ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).Modifiable = ((Valraria.Data.KeyFieldDefinition)udfList[i]).Field.Modifiable;
                        ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).FieldLabel = ((Valraria.Data.KeyFieldDefinition)udfList[i]).Field.FieldLabel;
                        ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).FieldName = ((Valraria.Data.KeyFieldDefinition)udfList[i]).Field.FieldName;
                        ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).Tag = ((Valraria.Data.KeyFieldDefinition)udfList[i]).Field.Tag;
                    }
                    else {
                        ((KeyFieldDefinition)pUdfList[i]).Field.Modifiable = ((Valraria.Data.KeyFieldDefinition)udfList[i]).Field.Modifiable;
                        ((KeyFieldDefinition)pUdfList[i]).Field.Key = ((Valraria.Data.KeyFieldDefinition)udfList[i]).Field.Key;
                        ((KeyFieldDefinition)pUdfList[i]).Field.OptionListDefined = ((Valraria.Data.KeyFieldDefinition)udfList[i]).Field.OptionListDefined;
                        ((KeyFieldDefinition)pUdfList[i]).Field.OptionListExclusive = ((Valraria.Data.KeyFieldDefinition)udfList[i]).Field.OptionListExclusive;
                        ((KeyFieldDefinition)pUdfList[i]).Field.Mandatory = ((Valraria.Data.KeyFieldDefinition)udfList[i]).Field.Mandatory;
                        ((KeyFieldDefinition)pUdfList[i]).Field.OptionListId = ((Valraria.Data.KeyFieldDefinition)udfList[i]).Field.OptionListId;
                        ((KeyFieldDefinition)pUdfList[i]).Field.ResourceId = ((Valraria.Data.KeyFieldDefinition)udfList[i]).Field.ResourceId;
                        ((KeyFieldDefinition)pUdfList[i]).Field.FieldLabel = ((Valraria.Data.KeyFieldDefinition)udfList[i]).Field.FieldLabel;
                        ((KeyFieldDefinition)pUdfList[i]).Field.FieldName = ((Valraria.Data.KeyFieldDefinition)udfList[i]).Field.FieldName;
                        ((KeyFieldDefinition)pUdfList[i]).Field.Tag = ((Valraria.Data.KeyFieldDefinition)udfList[i]).Field.Tag;
                    }
                }
                else {
                    // Any non-null loaded entry that is not exactly a KeyFieldDefinition is
                    // rebuilt here as a plain web-service UdfDefinition, whatever its runtime
                    // subclass on the Valraria.Data side.
                    pUdfList[i] = new UdfDefinition();
                    // Definition properties are read from the loaded entry, not from the caller's
                    // original. A value the caller sent comes back only if the loaded entry still
                    // holds it.
                    pUdfList[i].CodeId = udfList[i].CodeId;
                    // This flag and the next are copied as separate properties, so both are
                    // returned exactly as the loaded entry holds them.
                    pUdfList[i].AnnuallyRecurringNoYear = udfList[i].AnnuallyRecurringNoYear;
                    pUdfList[i].AnnuallyRecurringWithYear = udfList[i].AnnuallyRecurringWithYear;
                    // This is the definition's MaximumCharacters. A string field's own
                    // MaximumCharacters is copied separately in the MxString branch below.
                    pUdfList[i].MaximumCharacters = udfList[i].MaximumCharacters;
                    // Encrypted was not sent up, so its value comes only from the loaded entry.
                    pUdfList[i].Encrypted = udfList[i].Encrypted;
                    // The definition-level AlternateSortValue is returned here, and each option's
                    // AlternateSortValue is copied separately in the option loop.
                    pUdfList[i].AlternateSortValue = udfList[i].AlternateSortValue;
                    // UserClass and UserInt were sent up before the load and are read back here,
                    // which is how they reach the caller again in the new object.
                    pUdfList[i].UserClass = udfList[i].UserClass;
                    pUdfList[i].UserInt = udfList[i].UserInt;
                    // The array length equals the loaded collection's Count, so a definition with
                    // no options returns an empty array. The Count is read again on every loop
                    // test below.
                    pUdfList[i].Items = new Option[udfList[i].Items.Count];
                    // Indexes j from 0 to Count minus 1 fill every slot, so no element of the new
                    // array is left null.
                    for (int j = 0; j < udfList[i].Items.Count; j++) {
                        // Each slot gets its own new web-service Option, and the loaded option
                        // objects themselves are not placed in the array.
                        pUdfList[i].Items[j] = new Option();
                        pUdfList[i].Items[j].Tag = udfList[i].Items[j].Tag;
                        pUdfList[i].Items[j].Default = udfList[i].Items[j].Default;
                        pUdfList[i].Items[j].Inactive = udfList[i].Items[j].Inactive;
                        pUdfList[i].Items[j].AlternateSortValue = udfList[i].Items[j].AlternateSortValue;
                        // FieldValue and DisplayValue are separate properties, so the returned
                        // option carries both as the loaded option holds them.
                        pUdfList[i].Items[j].FieldValue = udfList[i].Items[j].FieldValue;
                        pUdfList[i].Items[j].DisplayValue = udfList[i].Items[j].DisplayValue;
                        pUdfList[i].Items[j].InternalOptionListId = udfList[i].Items[j].InternalOptionListId;
                        pUdfList[i].Items[j].OptionListId = udfList[i].Items[j].OptionListId;
                        pUdfList[i].Items[j].OwnerAddressBook = udfList[i].Items[j].OwnerAddressBook;
                        // Key is the last of the ten option properties. Adding a property to
                        // Option means adding it here and in the other three option loops of this
                        // method.
                        pUdfList[i].Items[j].Key = udfList[i].Items[j].Key;
                    }
                    // TypeId and DataType were not sent up, so the caller's values for them play
                    // no part in the result.
                    pUdfList[i].TypeId = udfList[i].TypeId;
                    pUdfList[i].DataType = udfList[i].DataType;
                    // Owner likewise was not sent up and is taken only from the loaded entry.
                    pUdfList[i].Owner = udfList[i].Owner;
                    // Key was sent up before the load and is read back here from the loaded entry,
                    // so a key the load changed reaches the caller.
                    pUdfList[i].Key = udfList[i].Key;
                    // Folder and the three style flags that follow come only from the loaded
                    // entry.
                    pUdfList[i].Folder = udfList[i].Folder;
                    pUdfList[i].FormulaStyle = udfList[i].FormulaStyle;
                    pUdfList[i].YesNoStyle = udfList[i].YesNoStyle;
                    pUdfList[i].SingleSelect = udfList[i].SingleSelect;
                    // Inactive and InInactiveFolder went up from the caller, but the returned
                    // values are the loaded entry's.
                    pUdfList[i].Inactive = udfList[i].Inactive;
                    pUdfList[i].InInactiveFolder = udfList[i].InInactiveFolder;
                    // This is the definition-level Mandatory. The field-level Mandatory is copied
                    // in the field branches below.
                    pUdfList[i].Mandatory = udfList[i].Mandatory;
                    // This definition-level Modifiable is returned here. The field-level
                    // Modifiable, which decided whether a value was sent up, is copied separately
                    // in the field branches.
                    pUdfList[i].Modifiable = udfList[i].Modifiable;
                    // FieldName was not sent up. The caller receives the loaded entry's FieldName
                    // here and the field's own FieldName in the branch below.
                    pUdfList[i].FieldName = udfList[i].FieldName;
                    // The returned definition Tag is whatever the loaded entry holds after the
                    // load.
                    pUdfList[i].Tag = udfList[i].Tag;
                    // A null loaded field yields a null Field on the returned definition, so
                    // callers must check Field before use, even for entries they sent with a
                    // field.
                    if (udfList[i].Field == null) {
                        // The explicit null assignment makes the result independent of whatever
                        // Field a new UdfDefinition starts with.
                        pUdfList[i].Field = null;
                    }
                    else if (udfList[i].Field.GetType() == typeof(Valraria.Data.MxInteger)) {
                        // Integer fields return Value, both limits and the ten shared properties,
                        // a fuller set than the Value and Tag that went up.
                        pUdfList[i].Field = new MxInteger();
                        ((MxInteger)pUdfList[i].Field).Value = ((Valraria.Data.MxInteger)(udfList[i].Field)).Value;
                        ((MxInteger)pUdfList[i].Field).MaximumValue = ((Valraria.Data.MxInteger)(udfList[i].Field)).MaximumValue;
                        ((MxInteger)pUdfList[i].Field).MinimumValue = ((Valraria.Data.MxInteger)(udfList[i].Field)).MinimumValue;
                        ((MxInteger)pUdfList[i].Field).Key = udfList[i].Field.Key;
                        ((MxInteger)pUdfList[i].Field).OptionListDefined = udfList[i].Field.OptionListDefined;
                        ((MxInteger)pUdfList[i].Field).OptionListExclusive = udfList[i].Field.OptionListExclusive;
                        ((MxInteger)pUdfList[i].Field).Mandatory = udfList[i].Field.Mandatory;
                        ((MxInteger)pUdfList[i].Field).OptionListId = udfList[i].Field.OptionListId;
                        ((MxInteger)pUdfList[i].Field).ResourceId = udfList[i].Field.ResourceId;
                        ((MxInteger)pUdfList[i].Field).Modifiable = udfList[i].Field.Modifiable;
                        ((MxInteger)pUdfList[i].Field).FieldLabel = udfList[i].Field.FieldLabel;
                        ((MxInteger)pUdfList[i].Field).FieldName = udfList[i].Field.FieldName;
                        ((MxInteger)pUdfList[i].Field).Tag = udfList[i].Field.Tag;
                    }
                    else if (udfList[i].Field.GetType() == typeof(Valraria.Data.MxString)) {
                        // String fields return Value without the null guard used on the way up, so
                        // a null loaded Value comes back as null. MaximumCharacters here is the
                        // field's own limit, not the definition's.
                        pUdfList[i].Field = new MxString();
                        ((MxString)pUdfList[i].Field).MustBeUserOrGroupKey = ((Valraria.Data.MxString)(udfList[i].Field)).MustBeUserOrGroupKey;
                        ((MxString)pUdfList[i].Field).MustBeUserKey = ((Valraria.Data.MxString)(udfList[i].Field)).MustBeUserKey;
                        ((MxString)pUdfList[i].Field).MaximumCharacters = ((Valraria.Data.MxString)(udfList[i].Field)).MaximumCharacters;
                        ((MxString)pUdfList[i].Field).MinimumCharacters = ((Valraria.Data.MxString)(udfList[i].Field)).MinimumCharacters;
                        ((MxString)pUdfList[i].Field).Value = ((Valraria.Data.MxString)(udfList[i].Field)).Value;
                        ((MxString)pUdfList[i].Field).Key = udfList[i].Field.Key;
                        ((MxString)pUdfList[i].Field).OptionListDefined = udfList[i].Field.OptionListDefined;
                        ((MxString)pUdfList[i].Field).OptionListExclusive = udfList[i].Field.OptionListExclusive;
                        ((MxString)pUdfList[i].Field).Mandatory = udfList[i].Field.Mandatory;
                        ((MxString)pUdfList[i].Field).OptionListId = udfList[i].Field.OptionListId;
                        ((MxString)pUdfList[i].Field).ResourceId = udfList[i].Field.ResourceId;
                        ((MxString)pUdfList[i].Field).Modifiable = udfList[i].Field.Modifiable;
                        ((MxString)pUdfList[i].Field).FieldLabel = udfList[i].Field.FieldLabel;
                        ((MxString)pUdfList[i].Field).FieldName = udfList[i].Field.FieldName;
                        ((MxString)pUdfList[i].Field).Tag = udfList[i].Field.Tag;
                    }
                    else if (udfList[i].Field.GetType() == typeof(Valraria.Data.MxBoolean)) {
                        // Booleans return Value and the shared properties only, with no limits to
                        // copy.
                        pUdfList[i].Field = new MxBoolean();
                        ((MxBoolean)pUdfList[i].Field).Value = ((Valraria.Data.MxBoolean)(udfList[i].Field)).Value;
                        ((MxBoolean)pUdfList[i].Field).Key = udfList[i].Field.Key;
                        ((MxBoolean)pUdfList[i].Field).OptionListDefined = udfList[i].Field.OptionListDefined;
                        ((MxBoolean)pUdfList[i].Field).OptionListExclusive = udfList[i].Field.OptionListExclusive;
                        ((MxBoolean)pUdfList[i].Field).Mandatory = udfList[i].Field.Mandatory;
                        ((MxBoolean)pUdfList[i].Field).OptionListId = udfList[i].Field.OptionListId;
                        ((MxBoolean)pUdfList[i].Field).ResourceId = udfList[i].Field.ResourceId;
                        ((MxBoolean)pUdfList[i].Field).Modifiable = udfList[i].Field.Modifiable;
                        ((MxBoolean)pUdfList[i].Field).FieldLabel = udfList[i].Field.FieldLabel;
                        ((MxBoolean)pUdfList[i].Field).FieldName = udfList[i].Field.FieldName;
                        ((MxBoolean)pUdfList[i].Field).Tag = udfList[i].Field.Tag;
                    }
                    else if (udfList[i].Field.GetType() == typeof(Valraria.Data.MxDouble)) {
                        // DecimalPlaces and the double limits are returned here, although none of
                        // them were sent up.
                        pUdfList[i].Field = new MxDouble();
                        ((MxDouble)pUdfList[i].Field).DecimalPlaces = ((Valraria.Data.MxDouble)(udfList[i].Field)).DecimalPlaces;
                        ((MxDouble)pUdfList[i].Field).MaximumValue = ((Valraria.Data.MxDouble)(udfList[i].Field)).MaximumValue;
                        ((MxDouble)pUdfList[i].Field).MinimumValue = ((Valraria.Data.MxDouble)(udfList[i].Field)).MinimumValue;
                        ((MxDouble)pUdfList[i].Field).Value = ((Valraria.Data.MxDouble)(udfList[i].Field)).Value;
                        ((MxDouble)pUdfList[i].Field).Key = udfList[i].Field.Key;
                        ((MxDouble)pUdfList[i].Field).OptionListDefined = udfList[i].Field.OptionListDefined;
                        ((MxDouble)pUdfList[i].Field).OptionListExclusive = udfList[i].Field.OptionListExclusive;
                        ((MxDouble)pUdfList[i].Field).Mandatory = udfList[i].Field.Mandatory;
                        ((MxDouble)pUdfList[i].Field).OptionListId = udfList[i].Field.OptionListId;
                        ((MxDouble)pUdfList[i].Field).ResourceId = udfList[i].Field.ResourceId;
                        ((MxDouble)pUdfList[i].Field).Modifiable = udfList[i].Field.Modifiable;
                        ((MxDouble)pUdfList[i].Field).FieldLabel = udfList[i].Field.FieldLabel;
                        ((MxDouble)pUdfList[i].Field).FieldName = udfList[i].Field.FieldName;
                        ((MxDouble)pUdfList[i].Field).Tag = udfList[i].Field.Tag;
                    }
                    else if (udfList[i].Field.GetType() == typeof(Valraria.Data.MxDateTime)) {
                        // The three format patterns are read from the static
                        // Valraria.Data.MxDateTime members, not from the returned field object.
                        // Every returned datetime field therefore carries the same patterns.
                        pUdfList[i].Field = new MxDateTime();
                        ((MxDateTime)pUdfList[i].Field).NullPossible = ((Valraria.Data.MxDateTime)(udfList[i].Field)).NullPossible;
                        ((MxDateTime)pUdfList[i].Field).TimeValue = ((Valraria.Data.MxDateTime)(udfList[i].Field)).TimeValue;
                        ((MxDateTime)pUdfList[i].Field).DateValue = ((Valraria.Data.MxDateTime)(udfList[i].Field)).DateValue;
                        ((MxDateTime)pUdfList[i].Field).Value = ((Valraria.Data.MxDateTime)(udfList[i].Field)).Value;
                        ((MxDateTime)pUdfList[i].Field).MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
                        ((MxDateTime)pUdfList[i].Field).MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
                        ((MxDateTime)pUdfList[i].Field).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                        ((MxDateTime)pUdfList[i].Field).Key = udfList[i].Field.Key;
                        ((MxDateTime)pUdfList[i].Field).OptionListDefined = udfList[i].Field.OptionListDefined;
                        ((MxDateTime)pUdfList[i].Field).OptionListExclusive = udfList[i].Field.OptionListExclusive;
                        ((MxDateTime)pUdfList[i].Field).Mandatory = udfList[i].Field.Mandatory;
                        ((MxDateTime)pUdfList[i].Field).OptionListId = udfList[i].Field.OptionListId;
                        ((MxDateTime)pUdfList[i].Field).ResourceId = udfList[i].Field.ResourceId;
                        ((MxDateTime)pUdfList[i].Field).Modifiable = udfList[i].Field.Modifiable;
                        ((MxDateTime)pUdfList[i].Field).FieldLabel = udfList[i].Field.FieldLabel;
                        ((MxDateTime)pUdfList[i].Field).FieldName = udfList[i].Field.FieldName;
                        ((MxDateTime)pUdfList[i].Field).Tag = udfList[i].Field.Tag;
                    }
                    else if (udfList[i].Field.GetType() == typeof(Valraria.Data.MxLong)) {
                        // Long fields return the same set as integer fields: Value, both limits
                        // and the shared properties.
                        pUdfList[i].Field = new MxLong();
                        ((MxLong)pUdfList[i].Field).MaximumValue = ((Valraria.Data.MxLong)(udfList[i].Field)).MaximumValue;
                        ((MxLong)pUdfList[i].Field).MinimumValue = ((Valraria.Data.MxLong)(udfList[i].Field)).MinimumValue;
                        ((MxLong)pUdfList[i].Field).Value = ((Valraria.Data.MxLong)(udfList[i].Field)).Value;
                        ((MxLong)pUdfList[i].Field).Key = udfList[i].Field.Key;
                        ((MxLong)pUdfList[i].Field).OptionListDefined = udfList[i].Field.OptionListDefined;
                        ((MxLong)pUdfList[i].Field).OptionListExclusive = udfList[i].Field.OptionListExclusive;
                        ((MxLong)pUdfList[i].Field).Mandatory = udfList[i].Field.Mandatory;
                        ((MxLong)pUdfList[i].Field).OptionListId = udfList[i].Field.OptionListId;
                        ((MxLong)pUdfList[i].Field).ResourceId = udfList[i].Field.ResourceId;
                        ((MxLong)pUdfList[i].Field).Modifiable = udfList[i].Field.Modifiable;
                        ((MxLong)pUdfList[i].Field).FieldLabel = udfList[i].Field.FieldLabel;
                        ((MxLong)pUdfList[i].Field).FieldName = udfList[i].Field.FieldName;
                        ((MxLong)pUdfList[i].Field).Tag = udfList[i].Field.Tag;
                    }
                    else if (udfList[i].Field.GetType() == typeof(Valraria.Data.MxTable)) {
                        // The field's Items come only from the loaded MxTable. Nothing from the
                        // caller's table field reaches the result except through what the load
                        // holds.
                        pUdfList[i].Field = new MxTable();
                        ((MxTable)pUdfList[i].Field).Items = new Option[((Valraria.Data.MxTable)(udfList[i].Field)).Items.Count];
                        // This is the same option copy as the definition's Items loop: one new
                        // Option per loaded option, with the Count read on every pass.
                        for (int k = 0; k < ((Valraria.Data.MxTable)(udfList[i].Field)).Items.Count; k++) {
                            ((MxTable)pUdfList[i].Field).Items[k] = new Option();
                            ((MxTable)pUdfList[i].Field).Items[k].Tag = ((Valraria.Data.MxTable)(udfList[i].Field)).Items[k].Tag;
                            ((MxTable)pUdfList[i].Field).Items[k].Default = ((Valraria.Data.MxTable)(udfList[i].Field)).Items[k].Default;
                            ((MxTable)pUdfList[i].Field).Items[k].Inactive = ((Valraria.Data.MxTable)(udfList[i].Field)).Items[k].Inactive;
                            ((MxTable)pUdfList[i].Field).Items[k].AlternateSortValue = ((Valraria.Data.MxTable)(udfList[i].Field)).Items[k].AlternateSortValue;
                            ((MxTable)pUdfList[i].Field).Items[k].FieldValue = ((Valraria.Data.MxTable)(udfList[i].Field)).Items[k].FieldValue;
                            ((MxTable)pUdfList[i].Field).Items[k].DisplayValue = ((Valraria.Data.MxTable)(udfList[i].Field)).Items[k].DisplayValue;
                            ((MxTable)pUdfList[i].Field).Items[k].InternalOptionListId = ((Valraria.Data.MxTable)(udfList[i].Field)).Items[k].InternalOptionListId;
                            ((MxTable)pUdfList[i].Field).Items[k].OptionListId = ((Valraria.Data.MxTable)(udfList[i].Field)).Items[k].OptionListId;
                            ((MxTable)pUdfList[i].Field).Items[k].OwnerAddressBook = ((Valraria.Data.MxTable)(udfList[i].Field)).Items[k].OwnerAddressBook;
                            ((MxTable)pUdfList[i].Field).Items[k].Key = ((Valraria.Data.MxTable)(udfList[i].Field)).Items[k].Key;
                        }
                        ((MxTable)pUdfList[i].Field).Key = udfList[i].Field.Key;
                        ((MxTable)pUdfList[i].Field).OptionListDefined = udfList[i].Field.OptionListDefined;
                        ((MxTable)pUdfList[i].Field).OptionListExclusive = udfList[i].Field.OptionListExclusive;
                        ((MxTable)pUdfList[i].Field).Mandatory = udfList[i].Field.Mandatory;
                        ((MxTable)pUdfList[i].Field).OptionListId = udfList[i].Field.OptionListId;
                        ((MxTable)pUdfList[i].Field).ResourceId = udfList[i].Field.ResourceId;
                        ((MxTable)pUdfList[i].Field).Modifiable = udfList[i].Field.Modifiable;
                        ((MxTable)pUdfList[i].Field).FieldLabel = udfList[i].Field.FieldLabel;
                        ((MxTable)pUdfList[i].Field).FieldName = udfList[i].Field.FieldName;
                        ((MxTable)pUdfList[i].Field).Tag = udfList[i].Field.Tag;
                    }
                    else {
                        // This is the fallback for a loaded field of any other runtime type,
                        // including subclasses of the seven checked types. No new field object is
                        // created, so the ten shared properties go into whatever Field the freshly
                        // made UdfDefinition already holds, and no typed value is returned.
                        pUdfList[i].Field.Key = udfList[i].Field.Key;
                        pUdfList[i].Field.OptionListDefined = udfList[i].Field.OptionListDefined;
                        pUdfList[i].Field.OptionListExclusive = udfList[i].Field.OptionListExclusive;
                        // Field-level Mandatory is copied here as well, in addition to the
                        // definition-level flag set above.
                        pUdfList[i].Field.Mandatory = udfList[i].Field.Mandatory;
                        pUdfList[i].Field.OptionListId = udfList[i].Field.OptionListId;
                        pUdfList[i].Field.ResourceId = udfList[i].Field.ResourceId;
                        // The key-definition fallback above copies Modifiable first, but both
                        // fallbacks set the same ten properties, and each assignment reads only
                        // the loaded field.
                        pUdfList[i].Field.Modifiable = udfList[i].Field.Modifiable;
                        pUdfList[i].Field.FieldLabel = udfList[i].Field.FieldLabel;
                        pUdfList[i].Field.FieldName = udfList[i].Field.FieldName;
                        // Tag is the last shared property. A property added to the base field type
                        // would need copying here, in the key-definition fallback, and in every
                        // typed branch.
                        pUdfList[i].Field.Tag = udfList[i].Field.Tag;
                    }
                }
            }
        }
        catch (MxException err) {
            // Marks the call as failed. This is reached only for an MxException, wherever inside
            // the try it is thrown.
            retVal = false;
            // An ErrorMessage is created only on failure, replacing the null set at the start.
            errMsg = new ErrorMessage();
            // Detail and Message are taken from the exception's ErrorDetail and ErrorMessage, and
            // no other exception data is passed on.
            errMsg.Detail = err.ErrorDetail;
            // If the MxException arose during the write-back loop, slots already written keep
            // their new objects, so pUdfList may hold a mix of returned and original entries.
            errMsg.Message = err.ErrorMessage;
        }
        // The bool is the only success signal, so callers should read errMsg only when it is
        // false.
        return retVal;
    }
}
