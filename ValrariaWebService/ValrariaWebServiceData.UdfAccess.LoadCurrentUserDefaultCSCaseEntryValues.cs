/*
 * Converts the caller's web-side UDF definitions into a library definition list, passes that list
 * by ref to the library's LoadCurrentUserDefaultCSCaseEntryValues, then converts the library's
 * result back into the caller's array. A build loop sends each entry's definition flags and, for
 * modifiable fields, the field value. The library call may replace the list. A copy-back loop then
 * overwrites each caller slot by position with a newly built web-side object. Key-field and plain
 * definitions take two parallel copy paths with the same per-field handling, chosen by exact type
 * match. A library MxException becomes a false return with errMsg filled.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Loads the current user's default customer-service case entry values into the caller's
    /// definitions. It returns true on success with errMsg left null. It returns false with errMsg
    /// filled when the library throws an MxException. Any other exception type is not caught here
    /// and reaches the web service runtime.
    /// </summary>
    [WebMethod]
    public bool UdfAccessLoadCurrentUserDefaultCSCaseEntryValues(string sLoginString, ref UdfDefinition[] pUdfList, out ErrorMessage errMsg)
    {
        // retVal starts true and is changed only in the MxException handler, so every run that
        // finishes the try block returns true. That includes a caller array with no entries: the
        // build loop does nothing and the library receives an empty list. If the library also
        // returns no entries, the copy-back loop writes nothing and the caller's array is returned
        // untouched.
        bool retVal = true;

        // errMsg is left null on success; the caller can test it for null as well as checking the
        // return value.
        errMsg = null;
        // The try block covers the address book lookup, creation of the access object, the build
        // loop, the library load and the copy-back together. An MxException raised at any of these
        // stages lands in the same handler and produces the same false result. errMsg does not say
        // which stage failed beyond what the library puts in its message and detail.
        try 
        {
            // Get the address book.
            Valraria.Data.AddressBookMaster iAddressBookMaster = GetAddressBookMaster();

            // Get the UDF access object.
            Valraria.Data.UdfAccess iUdfAccess = iAddressBookMaster.CreateUdfAccess(sLoginString);

            // Label population is switched off for this access object. The FieldLabel values
            // copied back below are whatever the library supplies with that setting.
            iUdfAccess.PopulateFieldLabels = false;

            // Define the definitions.
            Valraria.Data.UdfDefinitionList iUdfList = new Valraria.Data.UdfDefinitionList();

            // Create field definition objects.
            int index, subscript, subscript2;
            // Each caller entry produces exactly one new library definition, in the same order.
            // This keeps the positions used in the copy-back loop consistent with the caller's
            // array.
            foreach(UdfDefinition i in pUdfList)
            {
                // index is declared outside this loop because the copy-back loop below reuses it
                // as its own counter. Inside this loop it matters only once Add has assigned it,
                // since every write for the current caller entry goes through iUdfList[index].
                index = 0;

                // Add returns the position of the new entry, and every write for this caller entry
                // goes through that position.
                index = iUdfList.Add(new Valraria.Data.UdfDefinition());
                // Only these definition-level properties are carried into the request. The rest of
                // the definition is filled in by the library call below.
                iUdfList[index].UserClass = i.UserClass;
                // UserClass and UserInt are sent in here and read back out in the copy-back loop
                // from the library's definition, not from the caller's input. The caller therefore
                // receives whatever the library definition holds after the load, which is not
                // necessarily the value that was sent.
                iUdfList[index].UserInt = i.UserInt;

                // Inactive, InInactiveFolder and Mandatory are sent as the caller set them. The
                // copy-back loop reads all three again from the library's definition, so a caller
                // comparing input and output sees the library's view of these flags, not
                // necessarily its own.
                iUdfList[index].Inactive = i.Inactive;
                // InInactiveFolder is carried separately from Inactive. Each is copied on its own
                // and neither is derived from the other, so a caller must set both explicitly if
                // both matter.
                iUdfList[index].InInactiveFolder = i.InInactiveFolder;
                // This is the definition-level Mandatory flag. Each field object also has its own
                // Mandatory property, which the copy-back loop reads from the library field. The
                // build loop sends neither that flag nor any other field-level flag.
                iUdfList[index].Mandatory = i.Mandatory;
                // The definition's Tag is sent here, and the field's own Tag is sent separately in
                // the branches below, so both tags travel into the library. Both are later read
                // back from the library's objects rather than from the caller's.
                iUdfList[index].Tag = i.Tag;
                // Key is sent in and later read back from the library's definition, replacing what
                // the caller held in that slot. The next step reads i.Field.Modifiable directly,
                // so each caller entry and its Field must be non-null when this method is called.
                // When Field.Modifiable is false none of the branches runs: no value is sent for
                // that entry, and the library definition keeps whatever Field its constructor gave
                // it.
                iUdfList[index].Key = i.Key;
                
                // If the field is modifiable.
                if (i.Field.Modifiable == true)
                {
                    // Types are matched exactly with GetType, not with "is". A subclass of one of
                    // these field types falls through to the last branch, which copies only Tag.
                    if (i.Field.GetType() == typeof(MxInteger))
                    {
                        // A new library MxInteger is built instead of passing the caller's field
                        // object, so nothing the library does to the field reaches the caller's
                        // object directly. Only Value and Tag are sent. Limits such as
                        // MaximumValue and MinimumValue are never sent and come back from the
                        // library's field in the copy-back loop.
                        iUdfList[index].Field = new Valraria.Data.MxInteger();
                        ((Valraria.Data.MxInteger)iUdfList[index].Field).Value = ((MxInteger)i.Field).Value;
                        ((Valraria.Data.MxInteger)iUdfList[index].Field).Tag = ((MxInteger)i.Field).Tag;
                    }
                    else if (i.Field.GetType() == typeof(MxString))
                    {
                        // Strings follow the same pattern with a fresh library MxString: Value is
                        // copied only when non-null, and Tag is always copied. Length limits and
                        // the user or group key restrictions are not sent, and the copy-back loop
                        // reads them from the library's field.
                        iUdfList[index].Field = new Valraria.Data.MxString();
                        // A null string is not copied, so the value already on the library field
                        // is kept instead of being cleared.
                        if (((MxString)i.Field).Value != null)
                        {
                            ((Valraria.Data.MxString)iUdfList[index].Field).Value = ((MxString)i.Field).Value;
                        }
                        ((Valraria.Data.MxString)iUdfList[index].Field).Tag = ((MxString)i.Field).Tag;
                    }
                    else if (i.Field.GetType() == typeof(MxBoolean))
                    {
                        // Boolean fields send Value and Tag only. Unlike the string and date
                        // cases, Value is copied with no condition, so whatever value the caller's
                        // field holds is always sent.
                        iUdfList[index].Field = new Valraria.Data.MxBoolean();
                        ((Valraria.Data.MxBoolean)iUdfList[index].Field).Value = ((MxBoolean)i.Field).Value;
                        ((Valraria.Data.MxBoolean)iUdfList[index].Field).Tag = ((MxBoolean)i.Field).Tag;
                    }
                    else if (i.Field.GetType() == typeof(MxDouble))
                    {
                        // Double fields send Value and Tag. DecimalPlaces and the value limits are
                        // not sent, so changing them on the caller's side has no effect on the
                        // request. They are taken from the library's field in the copy-back loop.
                        iUdfList[index].Field = new Valraria.Data.MxDouble();
                        ((Valraria.Data.MxDouble)iUdfList[index].Field).Value = ((MxDouble)i.Field).Value;
                        ((Valraria.Data.MxDouble)iUdfList[index].Field).Tag = ((MxDouble)i.Field).Tag;
                    }
                    else if (i.Field.GetType() == typeof(MxDateTime))
                    {
                        // Apart from strings, date fields are the only type whose input values are
                        // null-checked before copying. NullPossible is not sent, and the copy-back
                        // loop reads it from the library's field.
                        iUdfList[index].Field = new Valraria.Data.MxDateTime();
                        // Time, date and combined value are each copied only when present, so a
                        // caller can send just one part without wiping the others.
                        if (((MxDateTime)i.Field).TimeValue != null)
                        {
                            ((Valraria.Data.MxDateTime)iUdfList[index].Field).TimeValue = ((MxDateTime)i.Field).TimeValue;
                        }
                        // Skipped when null for the same reason as the time part.
                        if (((MxDateTime)i.Field).DateValue != null)
                        {
                            ((Valraria.Data.MxDateTime)iUdfList[index].Field).DateValue = ((MxDateTime)i.Field).DateValue;
                        }
                        // Skipped when null for the same reason as the time and date parts.
                        if (((MxDateTime)i.Field).Value != null)
                        {
                            ((Valraria.Data.MxDateTime)iUdfList[index].Field).Value = ((MxDateTime)i.Field).Value;
                        }

                        ((Valraria.Data.MxDateTime)iUdfList[index].Field).Tag = ((MxDateTime)i.Field).Tag;
                    }
                    else if (i.Field.GetType() == typeof(MxLong))
                    {
                        // Long fields follow the integer pattern. Value and Tag are sent.
                        // MaximumValue and MinimumValue are not sent and come back from the
                        // library's field.
                        iUdfList[index].Field = new Valraria.Data.MxLong();
                        ((Valraria.Data.MxLong)iUdfList[index].Field).Value = ((MxLong)i.Field).Value;
                        ((Valraria.Data.MxLong)iUdfList[index].Field).Tag = ((MxLong)i.Field).Tag;
                    }
                    else if (i.Field.GetType() == typeof(MxTable))
                    {
                        // For tables only Tag is sent and no Items are copied in. The table's
                        // option list in the result therefore comes entirely from what the
                        // library's field holds after the load.
                        iUdfList[index].Field = new Valraria.Data.MxTable();

                        ((Valraria.Data.MxTable)iUdfList[index].Field).Tag = ((MxTable)i.Field).Tag;
                    }
                    else
                    {
                        // For any other field type, only the Tag is passed through to the library.
                        iUdfList[index].Field.Tag = i.Field.Tag;
                    }
                }
            }

            // The list is passed by ref, so the library may replace it. Everything below reads
            // from iUdfList only after this call returns.
            iUdfAccess.LoadCurrentUserDefaultCSCaseEntryValues(ref iUdfList);
            
            #region Fill the result object.
            // pUdfList is written in place by position and never resized. It must therefore have
            // at least iUdfList.Count slots, and entry N of the result matches entry N of the
            // library's list.
            for (index = 0; index < iUdfList.Count; index++)
            {
                // A null entry stays null rather than being dropped, so the positions of later
                // entries still line up with the library's list.
                if (iUdfList[index] == null)
                {
                    // Empty UDF (used as spacer)
                    pUdfList[index] = null;
                }
                else if (iUdfList[index].GetType().Equals(typeof(Valraria.Data.KeyFieldDefinition)))
                {
                    // KeyField UDF
                    pUdfList[index] = new KeyFieldDefinition();
                    ((KeyFieldDefinition)pUdfList[index]).KeyFieldSortValue = ((Valraria.Data.KeyFieldDefinition)iUdfList[index]).KeyFieldSortValue;
                    ((KeyFieldDefinition)pUdfList[index]).CodeId = ((Valraria.Data.KeyFieldDefinition)iUdfList[index]).CodeId;
                    ((KeyFieldDefinition)pUdfList[index]).AnnuallyRecurringNoYear = ((Valraria.Data.KeyFieldDefinition)iUdfList[index]).AnnuallyRecurringNoYear;
                    ((KeyFieldDefinition)pUdfList[index]).AnnuallyRecurringWithYear = ((Valraria.Data.KeyFieldDefinition)iUdfList[index]).AnnuallyRecurringWithYear;
                    ((KeyFieldDefinition)pUdfList[index]).MaximumCharacters = ((Valraria.Data.KeyFieldDefinition)iUdfList[index]).MaximumCharacters;
                    ((KeyFieldDefinition)pUdfList[index]).Encrypted = ((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Encrypted;
                    ((KeyFieldDefinition)pUdfList[index]).AlternateSortValue = ((Valraria.Data.KeyFieldDefinition)iUdfList[index]).AlternateSortValue;
                    ((KeyFieldDefinition)pUdfList[index]).UserClass = ((Valraria.Data.KeyFieldDefinition)iUdfList[index]).UserClass;
                    ((KeyFieldDefinition)pUdfList[index]).UserInt = ((Valraria.Data.KeyFieldDefinition)iUdfList[index]).UserInt;

                    ((KeyFieldDefinition)pUdfList[index]).Items = new Option[((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Items.Count];

                    // Options are copied one by one into new web-side Option objects, so the
                    // caller never holds the library's own option instances.
                    for (subscript = 0; subscript < ((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Items.Count; subscript++)
                    {
                        ((KeyFieldDefinition)pUdfList[index]).Items[subscript] = new Option();
                        ((KeyFieldDefinition)pUdfList[index]).Items[subscript].Tag = ((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Items[subscript].Tag;
                        ((KeyFieldDefinition)pUdfList[index]).Items[subscript].Default = ((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Items[subscript].Default;
                        ((KeyFieldDefinition)pUdfList[index]).Items[subscript].Inactive = ((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Items[subscript].Inactive;
                        ((KeyFieldDefinition)pUdfList[index]).Items[subscript].AlternateSortValue = ((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Items[subscript].AlternateSortValue;
                        ((KeyFieldDefinition)pUdfList[index]).Items[subscript].FieldValue = ((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Items[subscript].FieldValue;
                        ((KeyFieldDefinition)pUdfList[index]).Items[subscript].DisplayValue = ((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Items[subscript].DisplayValue;
                        ((KeyFieldDefinition)pUdfList[index]).Items[subscript].InternalOptionListId = ((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Items[subscript].InternalOptionListId;
                        ((KeyFieldDefinition)pUdfList[index]).Items[subscript].OptionListId = ((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Items[subscript].OptionListId;
                        ((KeyFieldDefinition)pUdfList[index]).Items[subscript].OwnerAddressBook = ((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Items[subscript].OwnerAddressBook;
						((KeyFieldDefinition)pUdfList[index]).Items[subscript].Key = ((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Items[subscript].Key;
                    }

                    ((KeyFieldDefinition)pUdfList[index]).TypeId = ((Valraria.Data.KeyFieldDefinition)iUdfList[index]).TypeId;
                    ((KeyFieldDefinition)pUdfList[index]).DataType = ((Valraria.Data.KeyFieldDefinition)iUdfList[index]).DataType;
                    ((KeyFieldDefinition)pUdfList[index]).Owner = ((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Owner;
                    ((KeyFieldDefinition)pUdfList[index]).Key = ((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Key;
                    ((KeyFieldDefinition)pUdfList[index]).Folder = ((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Folder;
                    ((KeyFieldDefinition)pUdfList[index]).FormulaStyle = ((Valraria.Data.KeyFieldDefinition)iUdfList[index]).FormulaStyle;
                    ((KeyFieldDefinition)pUdfList[index]).YesNoStyle = ((Valraria.Data.KeyFieldDefinition)iUdfList[index]).YesNoStyle;
                    ((KeyFieldDefinition)pUdfList[index]).SingleSelect = ((Valraria.Data.KeyFieldDefinition)iUdfList[index]).SingleSelect;
                    ((KeyFieldDefinition)pUdfList[index]).Inactive = ((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Inactive;
                    ((KeyFieldDefinition)pUdfList[index]).InInactiveFolder = ((Valraria.Data.KeyFieldDefinition)iUdfList[index]).InInactiveFolder;
                    ((KeyFieldDefinition)pUdfList[index]).Mandatory = ((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Mandatory;
                    ((KeyFieldDefinition)pUdfList[index]).Modifiable = ((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Modifiable;
                    ((KeyFieldDefinition)pUdfList[index]).FieldName = ((Valraria.Data.KeyFieldDefinition)iUdfList[index]).FieldName;
                    ((KeyFieldDefinition)pUdfList[index]).Tag = ((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Tag;

                    // A definition without a field is returned without one as well.
                    if (((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field == null)
                    {
                        ((KeyFieldDefinition)pUdfList[index]).Field = null;
                    }
                    else if (((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field.GetType() == typeof(Valraria.Data.MxInteger))
                    {
                        ((KeyFieldDefinition)pUdfList[index]).Field = new MxInteger();
                        ((MxInteger)((KeyFieldDefinition)pUdfList[index]).Field).Value = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field).Value;
                        ((MxInteger)((KeyFieldDefinition)pUdfList[index]).Field).MaximumValue = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field).MaximumValue;
                        ((MxInteger)((KeyFieldDefinition)pUdfList[index]).Field).MinimumValue = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field).MinimumValue;
                        ((MxInteger)((KeyFieldDefinition)pUdfList[index]).Field).Key = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field).Key;
                        ((MxInteger)((KeyFieldDefinition)pUdfList[index]).Field).OptionListDefined = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field).OptionListDefined;
                        ((MxInteger)((KeyFieldDefinition)pUdfList[index]).Field).OptionListExclusive = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field).OptionListExclusive;
                        ((MxInteger)((KeyFieldDefinition)pUdfList[index]).Field).Mandatory = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field).Mandatory;
                        ((MxInteger)((KeyFieldDefinition)pUdfList[index]).Field).OptionListId = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field).OptionListId;
                        ((MxInteger)((KeyFieldDefinition)pUdfList[index]).Field).ResourceId = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field).ResourceId;
                        ((MxInteger)((KeyFieldDefinition)pUdfList[index]).Field).Modifiable = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field).Modifiable;
                        ((MxInteger)((KeyFieldDefinition)pUdfList[index]).Field).FieldLabel = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field).FieldLabel;
                        ((MxInteger)((KeyFieldDefinition)pUdfList[index]).Field).FieldName = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field).FieldName;
                        ((MxInteger)((KeyFieldDefinition)pUdfList[index]).Field).Tag = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field).Tag;
                    }
                    else if (((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field.GetType() == typeof(Valraria.Data.MxString))
                    {
                        ((KeyFieldDefinition)pUdfList[index]).Field = new MxString();
                        ((MxString)((KeyFieldDefinition)pUdfList[index]).Field).MustBeUserOrGroupKey = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field).MustBeUserOrGroupKey;
                        ((MxString)((KeyFieldDefinition)pUdfList[index]).Field).MustBeUserKey = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field).MustBeUserKey;
                        ((MxString)((KeyFieldDefinition)pUdfList[index]).Field).MaximumCharacters = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field).MaximumCharacters;
                        ((MxString)((KeyFieldDefinition)pUdfList[index]).Field).MinimumCharacters = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field).MinimumCharacters;
                        ((MxString)((KeyFieldDefinition)pUdfList[index]).Field).Value = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field).Value;
                        ((MxString)((KeyFieldDefinition)pUdfList[index]).Field).Key = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field).Key;
                        ((MxString)((KeyFieldDefinition)pUdfList[index]).Field).OptionListDefined = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field).OptionListDefined;
                        ((MxString)((KeyFieldDefinition)pUdfList[index]).Field).OptionListExclusive = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field).OptionListExclusive;
                        ((MxString)((KeyFieldDefinition)pUdfList[index]).Field).Mandatory = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field).Mandatory;
                        ((MxString)((KeyFieldDefinition)pUdfList[index]).Field).OptionListId = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field).OptionListId;
                        ((MxString)((KeyFieldDefinition)pUdfList[index]).Field).ResourceId = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field).ResourceId;
                        ((MxString)((KeyFieldDefinition)pUdfList[index]).Field).Modifiable = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field).Modifiable;
                        ((MxString)((KeyFieldDefinition)pUdfList[index]).Field).FieldLabel = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field).FieldLabel;
                        ((MxString)((KeyFieldDefinition)pUdfList[index]).Field).FieldName = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field).FieldName;
                        ((MxString)((KeyFieldDefinition)pUdfList[index]).Field).Tag = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field).Tag;
                    }
                    else if (((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field.GetType() == typeof(Valraria.Data.MxBoolean))
                    {
                        ((KeyFieldDefinition)pUdfList[index]).Field = new MxBoolean();
                        ((MxBoolean)((KeyFieldDefinition)pUdfList[index]).Field).Value = ((Valraria.Data.MxBoolean)((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field).Value;
                        ((MxBoolean)((KeyFieldDefinition)pUdfList[index]).Field).Key = ((Valraria.Data.MxBoolean)((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field).Key;
                        ((MxBoolean)((KeyFieldDefinition)pUdfList[index]).Field).OptionListDefined = ((Valraria.Data.MxBoolean)((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field).OptionListDefined;
                        ((MxBoolean)((KeyFieldDefinition)pUdfList[index]).Field).OptionListExclusive = ((Valraria.Data.MxBoolean)((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field).OptionListExclusive;
                        ((MxBoolean)((KeyFieldDefinition)pUdfList[index]).Field).Mandatory = ((Valraria.Data.MxBoolean)((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field).Mandatory;
                        ((MxBoolean)((KeyFieldDefinition)pUdfList[index]).Field).OptionListId = ((Valraria.Data.MxBoolean)((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field).OptionListId;
                        ((MxBoolean)((KeyFieldDefinition)pUdfList[index]).Field).ResourceId = ((Valraria.Data.MxBoolean)((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field).ResourceId;
                        ((MxBoolean)((KeyFieldDefinition)pUdfList[index]).Field).Modifiable = ((Valraria.Data.MxBoolean)((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field).Modifiable;
                        ((MxBoolean)((KeyFieldDefinition)pUdfList[index]).Field).FieldLabel = ((Valraria.Data.MxBoolean)((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field).FieldLabel;
                        ((MxBoolean)((KeyFieldDefinition)pUdfList[index]).Field).FieldName = ((Valraria.Data.MxBoolean)((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field).FieldName;
                        ((MxBoolean)((KeyFieldDefinition)pUdfList[index]).Field).Tag = ((Valraria.Data.MxBoolean)((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field).Tag;
                    }
                    else if (((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field.GetType() == typeof(Valraria.Data.MxDouble))
                    {
                        ((KeyFieldDefinition)pUdfList[index]).Field = new MxDouble();
                        ((MxDouble)((KeyFieldDefinition)pUdfList[index]).Field).DecimalPlaces = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field).DecimalPlaces;
                        ((MxDouble)((KeyFieldDefinition)pUdfList[index]).Field).MaximumValue = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field).MaximumValue;
                        ((MxDouble)((KeyFieldDefinition)pUdfList[index]).Field).MinimumValue = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field).MinimumValue;
                        ((MxDouble)((KeyFieldDefinition)pUdfList[index]).Field).Value = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field).Value;
                        ((MxDouble)((KeyFieldDefinition)pUdfList[index]).Field).Key = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field).Key;
                        ((MxDouble)((KeyFieldDefinition)pUdfList[index]).Field).OptionListDefined = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field).OptionListDefined;
                        ((MxDouble)((KeyFieldDefinition)pUdfList[index]).Field).OptionListExclusive = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field).OptionListExclusive;
                        ((MxDouble)((KeyFieldDefinition)pUdfList[index]).Field).Mandatory = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field).Mandatory;
                        ((MxDouble)((KeyFieldDefinition)pUdfList[index]).Field).OptionListId = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field).OptionListId;
                        ((MxDouble)((KeyFieldDefinition)pUdfList[index]).Field).ResourceId = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field).ResourceId;
                        ((MxDouble)((KeyFieldDefinition)pUdfList[index]).Field).Modifiable = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field).Modifiable;
                        ((MxDouble)((KeyFieldDefinition)pUdfList[index]).Field).FieldLabel = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field).FieldLabel;
                        ((MxDouble)((KeyFieldDefinition)pUdfList[index]).Field).FieldName = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field).FieldName;
                        ((MxDouble)((KeyFieldDefinition)pUdfList[index]).Field).Tag = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field).Tag;
                    }
                    else if (((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field.GetType() == typeof(Valraria.Data.MxDateTime))
                    {
                        ((KeyFieldDefinition)pUdfList[index]).Field = new MxDateTime();
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[index]).Field).NullPossible = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field).NullPossible;
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[index]).Field).TimeValue = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field).TimeValue;
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[index]).Field).DateValue = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field).DateValue;
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[index]).Field).Value = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field).Value;
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[index]).Field).MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[index]).Field).MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[index]).Field).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[index]).Field).Key = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field).Key;
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[index]).Field).OptionListDefined = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field).OptionListDefined;
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[index]).Field).OptionListExclusive = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field).OptionListExclusive;
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[index]).Field).Mandatory = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field).Mandatory;
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[index]).Field).OptionListId = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field).OptionListId;
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[index]).Field).ResourceId = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field).ResourceId;
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[index]).Field).Modifiable = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field).Modifiable;
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[index]).Field).FieldLabel = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field).FieldLabel;
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[index]).Field).FieldName = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field).FieldName;
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[index]).Field).Tag = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field).Tag;
                    }
                    else if (((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field.GetType() == typeof(Valraria.Data.MxLong))
                    {
                        ((KeyFieldDefinition)pUdfList[index]).Field = new MxLong();
                        ((MxLong)((KeyFieldDefinition)pUdfList[index]).Field).MaximumValue = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field).MaximumValue;
                        ((MxLong)((KeyFieldDefinition)pUdfList[index]).Field).MinimumValue = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field).MinimumValue;
                        ((MxLong)((KeyFieldDefinition)pUdfList[index]).Field).Value = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field).Value;
                        ((MxLong)((KeyFieldDefinition)pUdfList[index]).Field).Key = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field).Key;
                        ((MxLong)((KeyFieldDefinition)pUdfList[index]).Field).OptionListDefined = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field).OptionListDefined;
                        ((MxLong)((KeyFieldDefinition)pUdfList[index]).Field).OptionListExclusive = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field).OptionListExclusive;
                        ((MxLong)((KeyFieldDefinition)pUdfList[index]).Field).Mandatory = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field).Mandatory;
                        ((MxLong)((KeyFieldDefinition)pUdfList[index]).Field).OptionListId = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field).OptionListId;
                        ((MxLong)((KeyFieldDefinition)pUdfList[index]).Field).ResourceId = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field).ResourceId;
                        ((MxLong)((KeyFieldDefinition)pUdfList[index]).Field).Modifiable = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field).Modifiable;
                        ((MxLong)((KeyFieldDefinition)pUdfList[index]).Field).FieldLabel = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field).FieldLabel;
                        ((MxLong)((KeyFieldDefinition)pUdfList[index]).Field).FieldName = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field).FieldName;
                        ((MxLong)((KeyFieldDefinition)pUdfList[index]).Field).Tag = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field).Tag;
                    }
                    else if (((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field.GetType() == typeof(Valraria.Data.MxTable))
                    {
                        ((KeyFieldDefinition)pUdfList[index]).Field = new MxTable();
                        ((MxTable)((KeyFieldDefinition)pUdfList[index]).Field).Items = new Option[((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field).Items.Count];

                        // The table's option list is copied the same way as the definition's
                        // options, into new Option objects sized to the library's count.
                        for (subscript = 0; subscript < ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field).Items.Count; subscript++)
                        {
                            ((MxTable)((KeyFieldDefinition)pUdfList[index]).Field).Items[subscript] = new Option();
                            ((MxTable)((KeyFieldDefinition)pUdfList[index]).Field).Items[subscript].Tag = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field).Items[subscript].Tag;
                            ((MxTable)((KeyFieldDefinition)pUdfList[index]).Field).Items[subscript].Default = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field).Items[subscript].Default;
                            ((MxTable)((KeyFieldDefinition)pUdfList[index]).Field).Items[subscript].Inactive = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field).Items[subscript].Inactive;
                            ((MxTable)((KeyFieldDefinition)pUdfList[index]).Field).Items[subscript].AlternateSortValue = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field).Items[subscript].AlternateSortValue;
                            ((MxTable)((KeyFieldDefinition)pUdfList[index]).Field).Items[subscript].FieldValue = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field).Items[subscript].FieldValue;
                            ((MxTable)((KeyFieldDefinition)pUdfList[index]).Field).Items[subscript].DisplayValue = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field).Items[subscript].DisplayValue;
                            ((MxTable)((KeyFieldDefinition)pUdfList[index]).Field).Items[subscript].InternalOptionListId = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field).Items[subscript].InternalOptionListId;
                            ((MxTable)((KeyFieldDefinition)pUdfList[index]).Field).Items[subscript].OptionListId = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field).Items[subscript].OptionListId;
                            ((MxTable)((KeyFieldDefinition)pUdfList[index]).Field).Items[subscript].OwnerAddressBook = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field).Items[subscript].OwnerAddressBook;
							((MxTable)((KeyFieldDefinition)pUdfList[index]).Field).Items[subscript].Key = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field).Items[subscript].Key;
                        }

                        ((MxTable)((KeyFieldDefinition)pUdfList[index]).Field).Key = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field).Key;
                        ((MxTable)((KeyFieldDefinition)pUdfList[index]).Field).OptionListDefined = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field).OptionListDefined;
                        ((MxTable)((KeyFieldDefinition)pUdfList[index]).Field).OptionListExclusive = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field).OptionListExclusive;
                        ((MxTable)((KeyFieldDefinition)pUdfList[index]).Field).Mandatory = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field).Mandatory;
                        ((MxTable)((KeyFieldDefinition)pUdfList[index]).Field).OptionListId = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field).OptionListId;
                        ((MxTable)((KeyFieldDefinition)pUdfList[index]).Field).ResourceId = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field).ResourceId;
                        ((MxTable)((KeyFieldDefinition)pUdfList[index]).Field).Modifiable = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field).Modifiable;
                        ((MxTable)((KeyFieldDefinition)pUdfList[index]).Field).FieldLabel = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field).FieldLabel;
                        ((MxTable)((KeyFieldDefinition)pUdfList[index]).Field).FieldName = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field).FieldName;
                        ((MxTable)((KeyFieldDefinition)pUdfList[index]).Field).Tag = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field).Tag;
                    }
                    else
                    {
                        ((KeyFieldDefinition)pUdfList[index]).Field.Key = ((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field.Key;
                        ((KeyFieldDefinition)pUdfList[index]).Field.OptionListDefined = ((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field.OptionListDefined;
                        ((KeyFieldDefinition)pUdfList[index]).Field.OptionListExclusive = ((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field.OptionListExclusive;
                        ((KeyFieldDefinition)pUdfList[index]).Field.Mandatory = ((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field.Mandatory;
                        ((KeyFieldDefinition)pUdfList[index]).Field.OptionListId = ((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field.OptionListId;
                        ((KeyFieldDefinition)pUdfList[index]).Field.ResourceId = ((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field.ResourceId;
                        ((KeyFieldDefinition)pUdfList[index]).Field.Modifiable = ((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field.Modifiable;
                        ((KeyFieldDefinition)pUdfList[index]).Field.FieldLabel = ((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field.FieldLabel;
                        ((KeyFieldDefinition)pUdfList[index]).Field.FieldName = ((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field.FieldName;
                        ((KeyFieldDefinition)pUdfList[index]).Field.Tag = ((Valraria.Data.KeyFieldDefinition)iUdfList[index]).Field.Tag;
                    }
                }
                else
                {
                    // Any definition whose type is not exactly KeyFieldDefinition is returned as a
                    // plain UdfDefinition. Only the properties listed here survive the copy.
                    pUdfList[index] = new UdfDefinition();
                    // CodeId is read from the library definition even though the build loop never
                    // sends one. Its value in the result reflects only the library's side.
                    pUdfList[index].CodeId = iUdfList[index].CodeId;
                    // The two annual recurrence flags are copied from the library's definition and
                    // are never set by the build loop. The caller gets both exactly as the library
                    // reports them.
                    pUdfList[index].AnnuallyRecurringNoYear = iUdfList[index].AnnuallyRecurringNoYear;
                    // AnnuallyRecurringWithYear is copied independently of
                    // AnnuallyRecurringNoYear, and nothing here derives one from the other.
                    pUdfList[index].AnnuallyRecurringWithYear = iUdfList[index].AnnuallyRecurringWithYear;
                    // This is the definition-level MaximumCharacters, separate from the
                    // MaximumCharacters on a string field, which the MxString branch below copies.
                    // Both come from the library and reach the caller as two independent values.
                    pUdfList[index].MaximumCharacters = iUdfList[index].MaximumCharacters;
                    // Encrypted is reported back but never sent in. The field value below is
                    // copied as the library holds it, and this method does nothing different based
                    // on this flag.
                    pUdfList[index].Encrypted = iUdfList[index].Encrypted;
                    // AlternateSortValue exists both on the definition and on each Option. This
                    // one belongs to the definition and is copied once, while the per-option
                    // values are copied inside the option loop.
                    pUdfList[index].AlternateSortValue = iUdfList[index].AlternateSortValue;
                    // UserClass and UserInt complete the round trip started in the build loop.
                    // Because they are taken from the library's definition, a value the library
                    // changes or clears reaches the caller changed or cleared.
                    pUdfList[index].UserClass = iUdfList[index].UserClass;
                    // UserInt is copied unchanged, with no conversion or range check in either
                    // direction.
                    pUdfList[index].UserInt = iUdfList[index].UserInt;

                    // The array is sized from the library's option count. A count of zero gives an
                    // empty array rather than null.
                    pUdfList[index].Items = new Option[iUdfList[index].Items.Count];

                    // Worked example: if the library definition has two options, the array above
                    // has length 2 and this loop runs with subscript2 = 0 and then 1, filling both
                    // slots. With zero options the loop never runs and the caller receives an
                    // empty array. The table-option loop further down reuses subscript2 and resets
                    // it to zero when it starts.
                    for (subscript2 = 0; subscript2 < iUdfList[index].Items.Count; subscript2++)
                    {
                        // A new Option is created for each entry because the web-side array starts
                        // with null slots.
                        pUdfList[index].Items[subscript2] = new Option();
                        // Options are copied in the library's order, so the caller's Items[k]
                        // always describes the library's Items[k]. No option is filtered out,
                        // including one marked Inactive.
                        pUdfList[index].Items[subscript2].Tag = iUdfList[index].Items[subscript2].Tag;
                        // Default is copied per option. This method does not count or limit how
                        // many options are marked default, so the caller sees exactly the
                        // library's flags.
                        pUdfList[index].Items[subscript2].Default = iUdfList[index].Items[subscript2].Default;
                        // Inactive options are kept in the returned array like active ones. The
                        // flag is only copied and not acted on here.
                        pUdfList[index].Items[subscript2].Inactive = iUdfList[index].Items[subscript2].Inactive;
                        // The per-option AlternateSortValue is copied, but the array is left in
                        // the library's order and is not re-sorted by this value here.
                        pUdfList[index].Items[subscript2].AlternateSortValue = iUdfList[index].Items[subscript2].AlternateSortValue;
                        // FieldValue and DisplayValue are separate properties and both are copied.
                        // Neither is derived from the other here.
                        pUdfList[index].Items[subscript2].FieldValue = iUdfList[index].Items[subscript2].FieldValue;
                        pUdfList[index].Items[subscript2].DisplayValue = iUdfList[index].Items[subscript2].DisplayValue;
                        // InternalOptionListId and OptionListId are both copied, so the caller
                        // receives both identifiers the library option carries.
                        pUdfList[index].Items[subscript2].InternalOptionListId = iUdfList[index].Items[subscript2].InternalOptionListId;
                        pUdfList[index].Items[subscript2].OptionListId = iUdfList[index].Items[subscript2].OptionListId;
                        // OwnerAddressBook is copied as it stands from the library option. This
                        // method does not compare it with the address book master obtained at the
                        // start.
                        pUdfList[index].Items[subscript2].OwnerAddressBook = iUdfList[index].Items[subscript2].OwnerAddressBook;
						// Key is the last option property copied. A property added to Option needs
						// a matching line in four places: here, in the key-field option loop, and
						// in both table-option loops, because all four copy the same list of
						// properties.
						pUdfList[index].Items[subscript2].Key = iUdfList[index].Items[subscript2].Key;
                    }

                    // The remaining definition properties are copied after the options. Their
                    // order does not matter, because each assignment reads only from
                    // iUdfList[index] and writes only to the new pUdfList[index].
                    pUdfList[index].TypeId = iUdfList[index].TypeId;
                    // DataType is copied as a plain value of the definition. The field branch
                    // chosen below depends on the runtime type of Field, not on DataType.
                    pUdfList[index].DataType = iUdfList[index].DataType;
                    // Owner is reported from the library definition and is never sent by the build
                    // loop.
                    pUdfList[index].Owner = iUdfList[index].Owner;
                    // Key is read back from the library. If the library changed or assigned a Key
                    // during the load, the caller's slot now carries the library's value instead
                    // of the one that was sent.
                    pUdfList[index].Key = iUdfList[index].Key;
                    // Folder is reported from the library only, as are FormulaStyle, YesNoStyle
                    // and SingleSelect below. The build loop sends none of them.
                    pUdfList[index].Folder = iUdfList[index].Folder;
                    // FormulaStyle and YesNoStyle are copied straight across, and the field branch
                    // below is chosen without looking at them.
                    pUdfList[index].FormulaStyle = iUdfList[index].FormulaStyle;
                    pUdfList[index].YesNoStyle = iUdfList[index].YesNoStyle;
                    pUdfList[index].SingleSelect = iUdfList[index].SingleSelect;
                    // Inactive, InInactiveFolder and Mandatory, which the build loop sent, are
                    // read back here, completing their round trip through the library.
                    pUdfList[index].Inactive = iUdfList[index].Inactive;
                    pUdfList[index].InInactiveFolder = iUdfList[index].InInactiveFolder;
                    pUdfList[index].Mandatory = iUdfList[index].Mandatory;
                    // This definition-level Modifiable is copied back, but the build loop does not
                    // test it. That loop decides whether to send a value from Field.Modifiable,
                    // which each branch below copies with the field.
                    pUdfList[index].Modifiable = iUdfList[index].Modifiable;
                    // FieldName is copied here for the definition, and again separately for the
                    // field object in each branch below. Each copy is read from its own library
                    // object.
                    pUdfList[index].FieldName = iUdfList[index].FieldName;
                    // This is the definition's Tag. The field's own Tag is handled in the branches
                    // below.
                    pUdfList[index].Tag = iUdfList[index].Tag;

                    // A definition without a field is returned without one as well.
                    if (iUdfList[index].Field == null)
                    {
                        // Setting null explicitly keeps the result null whatever Field a newly
                        // constructed UdfDefinition starts with. Testing for null first also keeps
                        // the GetType calls in the branches below from running on a null field.
                        pUdfList[index].Field = null;
                    }
                    else if (iUdfList[index].Field.GetType() == typeof(Valraria.Data.MxInteger))
                    {
                        // Each field is rebuilt as a new web-side object of the matching type,
                        // copying the value, limits and option-list settings.
                        pUdfList[index].Field = new MxInteger();
                        ((MxInteger)pUdfList[index].Field).Value = ((Valraria.Data.MxInteger)iUdfList[index].Field).Value;
                        ((MxInteger)pUdfList[index].Field).MaximumValue = ((Valraria.Data.MxInteger)iUdfList[index].Field).MaximumValue;
                        ((MxInteger)pUdfList[index].Field).MinimumValue = ((Valraria.Data.MxInteger)iUdfList[index].Field).MinimumValue;
                        ((MxInteger)pUdfList[index].Field).Key = ((Valraria.Data.MxInteger)iUdfList[index].Field).Key;
                        ((MxInteger)pUdfList[index].Field).OptionListDefined = ((Valraria.Data.MxInteger)iUdfList[index].Field).OptionListDefined;
                        ((MxInteger)pUdfList[index].Field).OptionListExclusive = ((Valraria.Data.MxInteger)iUdfList[index].Field).OptionListExclusive;
                        ((MxInteger)pUdfList[index].Field).Mandatory = ((Valraria.Data.MxInteger)iUdfList[index].Field).Mandatory;
                        ((MxInteger)pUdfList[index].Field).OptionListId = ((Valraria.Data.MxInteger)iUdfList[index].Field).OptionListId;
                        ((MxInteger)pUdfList[index].Field).ResourceId = ((Valraria.Data.MxInteger)iUdfList[index].Field).ResourceId;
                        ((MxInteger)pUdfList[index].Field).Modifiable = ((Valraria.Data.MxInteger)iUdfList[index].Field).Modifiable;
                        ((MxInteger)pUdfList[index].Field).FieldLabel = ((Valraria.Data.MxInteger)iUdfList[index].Field).FieldLabel;
                        ((MxInteger)pUdfList[index].Field).FieldName = ((Valraria.Data.MxInteger)iUdfList[index].Field).FieldName;
                        ((MxInteger)pUdfList[index].Field).Tag = ((Valraria.Data.MxInteger)iUdfList[index].Field).Tag;
                    }
                    else if (iUdfList[index].Field.GetType() == typeof(Valraria.Data.MxString))
                    {
                        // String fields carry their length limits and the key restrictions along
                        // with the value.
                        pUdfList[index].Field = new MxString();
                        ((MxString)pUdfList[index].Field).MustBeUserOrGroupKey = ((Valraria.Data.MxString)iUdfList[index].Field).MustBeUserOrGroupKey;
                        ((MxString)pUdfList[index].Field).MustBeUserKey = ((Valraria.Data.MxString)iUdfList[index].Field).MustBeUserKey;
                        ((MxString)pUdfList[index].Field).MaximumCharacters = ((Valraria.Data.MxString)iUdfList[index].Field).MaximumCharacters;
                        ((MxString)pUdfList[index].Field).MinimumCharacters = ((Valraria.Data.MxString)iUdfList[index].Field).MinimumCharacters;
                        ((MxString)pUdfList[index].Field).Value = ((Valraria.Data.MxString)iUdfList[index].Field).Value;
                        ((MxString)pUdfList[index].Field).Key = ((Valraria.Data.MxString)iUdfList[index].Field).Key;
                        ((MxString)pUdfList[index].Field).OptionListDefined = ((Valraria.Data.MxString)iUdfList[index].Field).OptionListDefined;
                        ((MxString)pUdfList[index].Field).OptionListExclusive = ((Valraria.Data.MxString)iUdfList[index].Field).OptionListExclusive;
                        ((MxString)pUdfList[index].Field).Mandatory = ((Valraria.Data.MxString)iUdfList[index].Field).Mandatory;
                        ((MxString)pUdfList[index].Field).OptionListId = ((Valraria.Data.MxString)iUdfList[index].Field).OptionListId;
                        ((MxString)pUdfList[index].Field).ResourceId = ((Valraria.Data.MxString)iUdfList[index].Field).ResourceId;
                        ((MxString)pUdfList[index].Field).Modifiable = ((Valraria.Data.MxString)iUdfList[index].Field).Modifiable;
                        ((MxString)pUdfList[index].Field).FieldLabel = ((Valraria.Data.MxString)iUdfList[index].Field).FieldLabel;
                        ((MxString)pUdfList[index].Field).FieldName = ((Valraria.Data.MxString)iUdfList[index].Field).FieldName;
                        ((MxString)pUdfList[index].Field).Tag = ((Valraria.Data.MxString)iUdfList[index].Field).Tag;
                    }
                    else if (iUdfList[index].Field.GetType() == typeof(Valraria.Data.MxBoolean))
                    {
                        // Boolean fields have no limits or length settings. Only the value and the
                        // properties shared by every field type are copied.
                        pUdfList[index].Field = new MxBoolean();
                        ((MxBoolean)pUdfList[index].Field).Value = ((Valraria.Data.MxBoolean)iUdfList[index].Field).Value;
                        ((MxBoolean)pUdfList[index].Field).Key = ((Valraria.Data.MxBoolean)iUdfList[index].Field).Key;
                        ((MxBoolean)pUdfList[index].Field).OptionListDefined = ((Valraria.Data.MxBoolean)iUdfList[index].Field).OptionListDefined;
                        ((MxBoolean)pUdfList[index].Field).OptionListExclusive = ((Valraria.Data.MxBoolean)iUdfList[index].Field).OptionListExclusive;
                        ((MxBoolean)pUdfList[index].Field).Mandatory = ((Valraria.Data.MxBoolean)iUdfList[index].Field).Mandatory;
                        ((MxBoolean)pUdfList[index].Field).OptionListId = ((Valraria.Data.MxBoolean)iUdfList[index].Field).OptionListId;
                        ((MxBoolean)pUdfList[index].Field).ResourceId = ((Valraria.Data.MxBoolean)iUdfList[index].Field).ResourceId;
                        ((MxBoolean)pUdfList[index].Field).Modifiable = ((Valraria.Data.MxBoolean)iUdfList[index].Field).Modifiable;
                        ((MxBoolean)pUdfList[index].Field).FieldLabel = ((Valraria.Data.MxBoolean)iUdfList[index].Field).FieldLabel;
                        ((MxBoolean)pUdfList[index].Field).FieldName = ((Valraria.Data.MxBoolean)iUdfList[index].Field).FieldName;
                        ((MxBoolean)pUdfList[index].Field).Tag = ((Valraria.Data.MxBoolean)iUdfList[index].Field).Tag;
                    }
                    else if (iUdfList[index].Field.GetType() == typeof(Valraria.Data.MxDouble))
                    {
                        // DecimalPlaces is copied with the limits so the caller can format and
                        // check the value the same way the library does.
                        pUdfList[index].Field = new MxDouble();
                        ((MxDouble)pUdfList[index].Field).DecimalPlaces = ((Valraria.Data.MxDouble)iUdfList[index].Field).DecimalPlaces;
                        ((MxDouble)pUdfList[index].Field).MaximumValue = ((Valraria.Data.MxDouble)iUdfList[index].Field).MaximumValue;
                        ((MxDouble)pUdfList[index].Field).MinimumValue = ((Valraria.Data.MxDouble)iUdfList[index].Field).MinimumValue;
                        ((MxDouble)pUdfList[index].Field).Value = ((Valraria.Data.MxDouble)iUdfList[index].Field).Value;
                        ((MxDouble)pUdfList[index].Field).Key = ((Valraria.Data.MxDouble)iUdfList[index].Field).Key;
                        ((MxDouble)pUdfList[index].Field).OptionListDefined = ((Valraria.Data.MxDouble)iUdfList[index].Field).OptionListDefined;
                        ((MxDouble)pUdfList[index].Field).OptionListExclusive = ((Valraria.Data.MxDouble)iUdfList[index].Field).OptionListExclusive;
                        ((MxDouble)pUdfList[index].Field).Mandatory = ((Valraria.Data.MxDouble)iUdfList[index].Field).Mandatory;
                        ((MxDouble)pUdfList[index].Field).OptionListId = ((Valraria.Data.MxDouble)iUdfList[index].Field).OptionListId;
                        ((MxDouble)pUdfList[index].Field).ResourceId = ((Valraria.Data.MxDouble)iUdfList[index].Field).ResourceId;
                        ((MxDouble)pUdfList[index].Field).Modifiable = ((Valraria.Data.MxDouble)iUdfList[index].Field).Modifiable;
                        ((MxDouble)pUdfList[index].Field).FieldLabel = ((Valraria.Data.MxDouble)iUdfList[index].Field).FieldLabel;
                        ((MxDouble)pUdfList[index].Field).FieldName = ((Valraria.Data.MxDouble)iUdfList[index].Field).FieldName;
                        ((MxDouble)pUdfList[index].Field).Tag = ((Valraria.Data.MxDouble)iUdfList[index].Field).Tag;
                    }
                    else if (iUdfList[index].Field.GetType() == typeof(Valraria.Data.MxDateTime))
                    {
                        // The three patterns come from static members of the library's date type,
                        // not from this field, so every date field returns the same patterns.
                        pUdfList[index].Field = new MxDateTime();
                        ((MxDateTime)pUdfList[index].Field).NullPossible = ((Valraria.Data.MxDateTime)iUdfList[index].Field).NullPossible;
                        ((MxDateTime)pUdfList[index].Field).TimeValue = ((Valraria.Data.MxDateTime)iUdfList[index].Field).TimeValue;
                        ((MxDateTime)pUdfList[index].Field).DateValue = ((Valraria.Data.MxDateTime)iUdfList[index].Field).DateValue;
                        ((MxDateTime)pUdfList[index].Field).Value = ((Valraria.Data.MxDateTime)iUdfList[index].Field).Value;
                        ((MxDateTime)pUdfList[index].Field).MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
                        ((MxDateTime)pUdfList[index].Field).MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
                        ((MxDateTime)pUdfList[index].Field).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                        ((MxDateTime)pUdfList[index].Field).Key = ((Valraria.Data.MxDateTime)iUdfList[index].Field).Key;
                        ((MxDateTime)pUdfList[index].Field).OptionListDefined = ((Valraria.Data.MxDateTime)iUdfList[index].Field).OptionListDefined;
                        ((MxDateTime)pUdfList[index].Field).OptionListExclusive = ((Valraria.Data.MxDateTime)iUdfList[index].Field).OptionListExclusive;
                        ((MxDateTime)pUdfList[index].Field).Mandatory = ((Valraria.Data.MxDateTime)iUdfList[index].Field).Mandatory;
                        ((MxDateTime)pUdfList[index].Field).OptionListId = ((Valraria.Data.MxDateTime)iUdfList[index].Field).OptionListId;
                        ((MxDateTime)pUdfList[index].Field).ResourceId = ((Valraria.Data.MxDateTime)iUdfList[index].Field).ResourceId;
                        ((MxDateTime)pUdfList[index].Field).Modifiable = ((Valraria.Data.MxDateTime)iUdfList[index].Field).Modifiable;
                        ((MxDateTime)pUdfList[index].Field).FieldLabel = ((Valraria.Data.MxDateTime)iUdfList[index].Field).FieldLabel;
                        ((MxDateTime)pUdfList[index].Field).FieldName = ((Valraria.Data.MxDateTime)iUdfList[index].Field).FieldName;
                        ((MxDateTime)pUdfList[index].Field).Tag = ((Valraria.Data.MxDateTime)iUdfList[index].Field).Tag;
                    }
                    else if (iUdfList[index].Field.GetType() == typeof(Valraria.Data.MxLong))
                    {
                        // Long fields copy MaximumValue and MinimumValue along with Value,
                        // matching the integer branch, so the caller receives the same limits the
                        // library field holds.
                        pUdfList[index].Field = new MxLong();
                        ((MxLong)pUdfList[index].Field).MaximumValue = ((Valraria.Data.MxLong)iUdfList[index].Field).MaximumValue;
                        ((MxLong)pUdfList[index].Field).MinimumValue = ((Valraria.Data.MxLong)iUdfList[index].Field).MinimumValue;
                        ((MxLong)pUdfList[index].Field).Value = ((Valraria.Data.MxLong)iUdfList[index].Field).Value;
                        ((MxLong)pUdfList[index].Field).Key = ((Valraria.Data.MxLong)iUdfList[index].Field).Key;
                        ((MxLong)pUdfList[index].Field).OptionListDefined = ((Valraria.Data.MxLong)iUdfList[index].Field).OptionListDefined;
                        ((MxLong)pUdfList[index].Field).OptionListExclusive = ((Valraria.Data.MxLong)iUdfList[index].Field).OptionListExclusive;
                        ((MxLong)pUdfList[index].Field).Mandatory = ((Valraria.Data.MxLong)iUdfList[index].Field).Mandatory;
                        ((MxLong)pUdfList[index].Field).OptionListId = ((Valraria.Data.MxLong)iUdfList[index].Field).OptionListId;
                        ((MxLong)pUdfList[index].Field).ResourceId = ((Valraria.Data.MxLong)iUdfList[index].Field).ResourceId;
                        ((MxLong)pUdfList[index].Field).Modifiable = ((Valraria.Data.MxLong)iUdfList[index].Field).Modifiable;
                        ((MxLong)pUdfList[index].Field).FieldLabel = ((Valraria.Data.MxLong)iUdfList[index].Field).FieldLabel;
                        ((MxLong)pUdfList[index].Field).FieldName = ((Valraria.Data.MxLong)iUdfList[index].Field).FieldName;
                        ((MxLong)pUdfList[index].Field).Tag = ((Valraria.Data.MxLong)iUdfList[index].Field).Tag;
                    }
                    else if (iUdfList[index].Field.GetType() == typeof(Valraria.Data.MxTable))
                    {
                        // The table's options are copied into a new array sized to the library's
                        // option count.
                        pUdfList[index].Field = new MxTable();
                        ((MxTable)pUdfList[index].Field).Items = new Option[((Valraria.Data.MxTable)iUdfList[index].Field).Items.Count];

                        // Worked example: a library table with three options gives an Items array
                        // of length 3, and this loop runs with subscript2 = 0, 1 and 2. This Items
                        // array is separate from the definition's own Items copied earlier, so a
                        // table field carries its own option list alongside the definition's.
                        for (subscript2 = 0; subscript2 < ((Valraria.Data.MxTable)iUdfList[index].Field).Items.Count; subscript2++)
                        {
                            ((MxTable)pUdfList[index].Field).Items[subscript2] = new Option();
                            ((MxTable)pUdfList[index].Field).Items[subscript2].Tag = ((Valraria.Data.MxTable)iUdfList[index].Field).Items[subscript2].Tag;
                            ((MxTable)pUdfList[index].Field).Items[subscript2].Default = ((Valraria.Data.MxTable)iUdfList[index].Field).Items[subscript2].Default;
                            ((MxTable)pUdfList[index].Field).Items[subscript2].Inactive = ((Valraria.Data.MxTable)iUdfList[index].Field).Items[subscript2].Inactive;
                            ((MxTable)pUdfList[index].Field).Items[subscript2].AlternateSortValue = ((Valraria.Data.MxTable)iUdfList[index].Field).Items[subscript2].AlternateSortValue;
                            ((MxTable)pUdfList[index].Field).Items[subscript2].FieldValue = ((Valraria.Data.MxTable)iUdfList[index].Field).Items[subscript2].FieldValue;
                            ((MxTable)pUdfList[index].Field).Items[subscript2].DisplayValue = ((Valraria.Data.MxTable)iUdfList[index].Field).Items[subscript2].DisplayValue;
                            ((MxTable)pUdfList[index].Field).Items[subscript2].InternalOptionListId = ((Valraria.Data.MxTable)iUdfList[index].Field).Items[subscript2].InternalOptionListId;
                            ((MxTable)pUdfList[index].Field).Items[subscript2].OptionListId = ((Valraria.Data.MxTable)iUdfList[index].Field).Items[subscript2].OptionListId;
                            ((MxTable)pUdfList[index].Field).Items[subscript2].OwnerAddressBook = ((Valraria.Data.MxTable)iUdfList[index].Field).Items[subscript2].OwnerAddressBook;
							((MxTable)pUdfList[index].Field).Items[subscript2].Key = ((Valraria.Data.MxTable)iUdfList[index].Field).Items[subscript2].Key;
                        }

                        ((MxTable)pUdfList[index].Field).Key = ((Valraria.Data.MxTable)iUdfList[index].Field).Key;
                        ((MxTable)pUdfList[index].Field).OptionListDefined = ((Valraria.Data.MxTable)iUdfList[index].Field).OptionListDefined;
                        ((MxTable)pUdfList[index].Field).OptionListExclusive = ((Valraria.Data.MxTable)iUdfList[index].Field).OptionListExclusive;
                        ((MxTable)pUdfList[index].Field).Mandatory = ((Valraria.Data.MxTable)iUdfList[index].Field).Mandatory;
                        ((MxTable)pUdfList[index].Field).OptionListId = ((Valraria.Data.MxTable)iUdfList[index].Field).OptionListId;
                        ((MxTable)pUdfList[index].Field).ResourceId = ((Valraria.Data.MxTable)iUdfList[index].Field).ResourceId;
                        ((MxTable)pUdfList[index].Field).Modifiable = ((Valraria.Data.MxTable)iUdfList[index].Field).Modifiable;
                        ((MxTable)pUdfList[index].Field).FieldLabel = ((Valraria.Data.MxTable)iUdfList[index].Field).FieldLabel;
                        ((MxTable)pUdfList[index].Field).FieldName = ((Valraria.Data.MxTable)iUdfList[index].Field).FieldName;
                        ((MxTable)pUdfList[index].Field).Tag = ((Valraria.Data.MxTable)iUdfList[index].Field).Tag;
                    }
                    else
                    {
                        // For any other field type, only the base field properties are copied,
                        // onto whatever Field the new definition already holds.
                        pUdfList[index].Field.Key = iUdfList[index].Field.Key;
                        // Only properties shared by all field types are copied in this branch.
                        // Type-specific values such as Value, limits or option items are not
                        // carried for field types without a branch of their own.
                        pUdfList[index].Field.OptionListDefined = iUdfList[index].Field.OptionListDefined;
                        // OptionListDefined and OptionListExclusive are copied as independent
                        // flags, and nothing in this method reads them.
                        pUdfList[index].Field.OptionListExclusive = iUdfList[index].Field.OptionListExclusive;
                        pUdfList[index].Field.Mandatory = iUdfList[index].Field.Mandatory;
                        // OptionListId and ResourceId are copied even for field types with no
                        // branch of their own, so these identifiers still reach the caller.
                        pUdfList[index].Field.OptionListId = iUdfList[index].Field.OptionListId;
                        pUdfList[index].Field.ResourceId = iUdfList[index].Field.ResourceId;
                        // This is the field-level Modifiable that the build loop tests. If the
                        // caller later sends this array back in another request, whether each
                        // value is sent is decided by what the library reports here.
                        pUdfList[index].Field.Modifiable = iUdfList[index].Field.Modifiable;
                        // FieldLabel is copied in every branch, including this one, so every field
                        // type returns its label property the same way.
                        pUdfList[index].Field.FieldLabel = iUdfList[index].Field.FieldLabel;
                        pUdfList[index].Field.FieldName = iUdfList[index].Field.FieldName;
                        // Tag ends the list of shared properties, and the same list closes every
                        // typed branch above. A new shared field property must be added to all of
                        // them, in both the key-field path and the plain path.
                        pUdfList[index].Field.Tag = iUdfList[index].Field.Tag;
                    }
                }
            }
            #endregion
        }
        catch (Valraria.Data.MxException m)
        {
            // The copy-back loop overwrites pUdfList entry by entry. If the library throws partway
            // through, the caller's array may already hold a mix of new and old entries.
            retVal = false;
            // The library's error message and detail are passed back to the caller through errMsg
            // instead of rethrowing.
            errMsg = new ErrorMessage();
            // Only the library's detail and message text are returned. The exception object itself
            // is not passed to the caller.
            errMsg.Detail = m.ErrorDetail;
            // Both values are plain copies, so whatever the library left in them, including null,
            // reaches the caller unchanged.
            errMsg.Message = m.ErrorMessage;
        }
        // true means the load and the whole copy-back finished. false means an MxException stopped
        // the work at some point, so pUdfList should be read only when this returns true.
        return retVal;
    }
}
