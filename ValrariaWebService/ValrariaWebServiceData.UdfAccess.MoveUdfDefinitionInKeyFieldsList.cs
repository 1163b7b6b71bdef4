/*
 * Moves one key-field definition up or down through the Valraria.Data library, converting the data
 * between the service's wire types and the library types in both directions. The work runs in
 * three steps inside one try block. First the caller's array is rebuilt as a library
 * UdfDefinitionList. Then the library's move call runs once on an access object made for this
 * request. Finally two near-identical copy passes turn library objects back into new wire objects,
 * one into KeyFieldsList and one into ReturnValue. Each pass branches on the exact runtime type of
 * every definition and of its Field. Nothing is kept between requests, and a library MxException
 * becomes an ErrorMessage and a false result.
 */
using System.Web;
using System.Web.Services;
using System.Data;


using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Takes the caller's key-field definitions, rebuilds them as library definitions, and asks the
    /// library to move the one identified by KeyFieldDefinitionKey up or down (DirectionUp true
    /// means up). Afterwards both ref arrays are rewritten from library objects. KeyFieldsList gets
    /// the state of the list that was passed in, and ReturnValue gets the list the move call
    /// returned. The bool result is false only when an MxException was caught, and in that case
    /// errMsg is filled.
    /// </summary>
    [WebMethod()]
    public bool UdfAccessMoveUdfDefinitionInKeyFieldsList(string sLoginString, ref UdfDefinition[] KeyFieldsList, string KeyFieldDefinitionKey, bool DirectionUp, ref UdfDefinition[] ReturnValue, out ErrorMessage errMsg)
    {
        // Starts true and is set false only in the catch block.
        bool bReturn = true;
        // Stays null on success, so callers can test errMsg for null as well as the return value.
        errMsg = null;

        // Every step is inside this try, from fetching the address book master to the last
        // property copy of the second pass. An MxException thrown by GetAddressBookMaster,
        // CreateUdfAccess, the move call or any property read during the copies therefore reaches
        // the same catch and produces a false result with errMsg filled. The copy passes are not
        // undone in that case.
        try
        {
            // A new access object is created per call from the login string. Nothing is kept
            // between requests here.
            AddressBookMaster objAddressBookMaster = GetAddressBookMaster();
            // sLoginString is handed to CreateUdfAccess unchanged and is not read anywhere else in
            // this method. The access object this returns is the only route through which the move
            // call is made, and it is dropped when the method returns.
            Valraria.Data.UdfAccess objUdfAccess = objAddressBookMaster.CreateUdfAccess(sLoginString);
            // This is set on the access object before the move call, so it is in force for that
            // call.
            objUdfAccess.PopulateFieldLabels = false;
            // This is the library-side copy of the caller's list. It starts empty and gets one Add
            // per element of KeyFieldsList, made in loop order, and it is the object handed to the
            // move call. After that call it is read again in the first write-back pass.
            Valraria.Data.UdfDefinitionList myKeyFieldsList = new Valraria.Data.UdfDefinitionList();
            // Declared outside the loop because the same variable is reused as the loop index of
            // the first write-back pass after the move call, where it runs from 0 to
            // myKeyFieldsList.Count minus one.
            int myKeyFieldsListIndex;

            // The caller's array is walked from index 0 upward. Example: with two definitions, A
            // holding a modifiable MxString with Value "x" and B holding an MxInteger whose
            // Modifiable is false, the loop runs for 0 and 1. A gets a new library MxString with
            // Value "x" and A's Tag. B gets its settings copied but no field copy, so it keeps
            // whatever Field its new library definition was created with. An empty array skips the
            // loop and the move call receives an empty list.
            for (int KeyFieldsListIndex = 0; KeyFieldsListIndex < KeyFieldsList.Length; KeyFieldsListIndex++)
            {
                myKeyFieldsListIndex = 0;
                // Add returns the index of the new entry. The earlier assignment of 0 is always
                // overwritten.
                myKeyFieldsListIndex = myKeyFieldsList.Add(new Valraria.Data.UdfDefinition());

                // Only these definition settings and the field value go from the caller into the
                // library objects. The remaining caller properties are not sent to the move call.
                myKeyFieldsList[myKeyFieldsListIndex].UserClass = KeyFieldsList[KeyFieldsListIndex].UserClass;
                // UserInt travels with UserClass. Both are read back from the library object in
                // the write-back, so the caller sees whatever the library holds for them after the
                // move call.
                myKeyFieldsList[myKeyFieldsListIndex].UserInt = KeyFieldsList[KeyFieldsListIndex].UserInt;

                // Inactive and InInactiveFolder are separate flags and are copied separately.
                // Neither is derived from the other here, and both are read back in the write-back
                // pass.
                myKeyFieldsList[myKeyFieldsListIndex].Inactive = KeyFieldsList[KeyFieldsListIndex].Inactive;
                myKeyFieldsList[myKeyFieldsListIndex].InInactiveFolder = KeyFieldsList[KeyFieldsListIndex].InInactiveFolder;
                // This is the definition-level Mandatory flag. The Field also has its own
                // Mandatory property, which is not sent in, while both are returned after the
                // move.
                myKeyFieldsList[myKeyFieldsListIndex].Mandatory = KeyFieldsList[KeyFieldsListIndex].Mandatory;
                // The caller's Tag is copied onto the library definition and read back in the
                // write-back pass. Unless the library changes it, a Tag set by the caller comes
                // back on the entry at the same index of KeyFieldsList.
                myKeyFieldsList[myKeyFieldsListIndex].Tag = KeyFieldsList[KeyFieldsListIndex].Tag;
                // Key gives each library definition the caller's identifier. KeyFieldDefinitionKey
                // is passed to the move call separately as a plain string, and nothing in this
                // method compares the two.
                myKeyFieldsList[myKeyFieldsListIndex].Key = KeyFieldsList[KeyFieldsListIndex].Key;
                // The field value is copied only when the caller's field reports itself as
                // modifiable.
                if (KeyFieldsList[KeyFieldsListIndex].Field.Modifiable)
                {
                    // Exact type equality is used rather than "is", so a subclass of one of these
                    // field types matches no branch and falls through to the last else, which
                    // copies only Tag.
                    if (typeof(MxInteger) == KeyFieldsList[KeyFieldsListIndex].Field.GetType())
                    {
                        // A new library field replaces whatever Field the new definition had. Only
                        // Value and Tag are set on it, so its bounds, labels and option-list
                        // settings keep whatever the new library object was created with.
                        myKeyFieldsList[myKeyFieldsListIndex].Field = new Valraria.Data.MxInteger();
                        ((Valraria.Data.MxInteger)myKeyFieldsList[myKeyFieldsListIndex].Field).Value = ((MxInteger)KeyFieldsList[KeyFieldsListIndex].Field).Value;
                        ((Valraria.Data.MxInteger)myKeyFieldsList[myKeyFieldsListIndex].Field).Tag = ((MxInteger)KeyFieldsList[KeyFieldsListIndex].Field).Tag;
                    }
                    else if (typeof(MxString) == KeyFieldsList[KeyFieldsListIndex].Field.GetType())
                    {
                        // As in the integer branch, a fresh library MxString is created before any
                        // property is written. Without this, the casts below would apply to the
                        // definition's own Field, whatever its type.
                        myKeyFieldsList[myKeyFieldsListIndex].Field = new Valraria.Data.MxString();
                        // A null string value is skipped, so the library field keeps whatever
                        // value it was created with instead of being set to null.
                        if (((MxString)KeyFieldsList[KeyFieldsListIndex].Field).Value != null)
                        {
                            ((Valraria.Data.MxString)myKeyFieldsList[myKeyFieldsListIndex].Field).Value = ((MxString)KeyFieldsList[KeyFieldsListIndex].Field).Value;
                        }
                        ((Valraria.Data.MxString)myKeyFieldsList[myKeyFieldsListIndex].Field).Tag = ((MxString)KeyFieldsList[KeyFieldsListIndex].Field).Tag;
                    }
                    else if (typeof(MxBoolean) == KeyFieldsList[KeyFieldsListIndex].Field.GetType())
                    {
                        // Boolean values are copied without a null check, unlike the string and
                        // date branches. Only Value and Tag are set.
                        myKeyFieldsList[myKeyFieldsListIndex].Field = new Valraria.Data.MxBoolean();
                        ((Valraria.Data.MxBoolean)myKeyFieldsList[myKeyFieldsListIndex].Field).Value = ((MxBoolean)KeyFieldsList[KeyFieldsListIndex].Field).Value;
                        ((Valraria.Data.MxBoolean)myKeyFieldsList[myKeyFieldsListIndex].Field).Tag = ((MxBoolean)KeyFieldsList[KeyFieldsListIndex].Field).Tag;
                    }
                    else if (typeof(MxDouble) == KeyFieldsList[KeyFieldsListIndex].Field.GetType())
                    {
                        // Only the double's Value and Tag are sent in. DecimalPlaces and the
                        // bounds are not, though they are read back from the library in both
                        // write-back passes.
                        myKeyFieldsList[myKeyFieldsListIndex].Field = new Valraria.Data.MxDouble();
                        ((Valraria.Data.MxDouble)myKeyFieldsList[myKeyFieldsListIndex].Field).Value = ((MxDouble)KeyFieldsList[KeyFieldsListIndex].Field).Value;
                        ((Valraria.Data.MxDouble)myKeyFieldsList[myKeyFieldsListIndex].Field).Tag = ((MxDouble)KeyFieldsList[KeyFieldsListIndex].Field).Tag;
                    }
                    else if (typeof(MxDateTime) == KeyFieldsList[KeyFieldsListIndex].Field.GetType())
                    {
                        // The library date field is created first so the three conditional
                        // assignments below have an object of the right type to write to. A caller
                        // field with all three parts null results in a library date field that has
                        // only its Tag set.
                        myKeyFieldsList[myKeyFieldsListIndex].Field = new Valraria.Data.MxDateTime();
                        // TimeValue, DateValue and Value are each copied only when not null, and
                        // in this order. If the library links these parts, a later assignment
                        // overrides what an earlier one set.
                        if (((MxDateTime)KeyFieldsList[KeyFieldsListIndex].Field).TimeValue != null)
                        {
                            ((Valraria.Data.MxDateTime)myKeyFieldsList[myKeyFieldsListIndex].Field).TimeValue = ((MxDateTime)KeyFieldsList[KeyFieldsListIndex].Field).TimeValue;
                        }
                        // DateValue is skipped when null. A caller that sends only a time part
                        // leaves the library field's date part as it was when created or after the
                        // TimeValue write.
                        if (((MxDateTime)KeyFieldsList[KeyFieldsListIndex].Field).DateValue != null)
                        {
                            ((Valraria.Data.MxDateTime)myKeyFieldsList[myKeyFieldsListIndex].Field).DateValue = ((MxDateTime)KeyFieldsList[KeyFieldsListIndex].Field).DateValue;
                        }
                        // Value is written last of the three parts when present, so it is the
                        // final assignment before Tag on this library field.
                        if (((MxDateTime)KeyFieldsList[KeyFieldsListIndex].Field).Value != null)
                        {
                            ((Valraria.Data.MxDateTime)myKeyFieldsList[myKeyFieldsListIndex].Field).Value = ((MxDateTime)KeyFieldsList[KeyFieldsListIndex].Field).Value;
                        }
                        ((Valraria.Data.MxDateTime)myKeyFieldsList[myKeyFieldsListIndex].Field).Tag = ((MxDateTime)KeyFieldsList[KeyFieldsListIndex].Field).Tag;
                    }
                    else if (typeof(MxLong) == KeyFieldsList[KeyFieldsListIndex].Field.GetType())
                    {
                        // Long fields follow the integer branch using the library's long type,
                        // copying only Value and Tag.
                        myKeyFieldsList[myKeyFieldsListIndex].Field = new Valraria.Data.MxLong();
                        ((Valraria.Data.MxLong)myKeyFieldsList[myKeyFieldsListIndex].Field).Value = ((MxLong)KeyFieldsList[KeyFieldsListIndex].Field).Value;
                        ((Valraria.Data.MxLong)myKeyFieldsList[myKeyFieldsListIndex].Field).Tag = ((MxLong)KeyFieldsList[KeyFieldsListIndex].Field).Tag;
                    }
                    else if (typeof(MxTable) == KeyFieldsList[KeyFieldsListIndex].Field.GetType())
                    {
                        // For tables only Tag is sent in. The table's option Items are not passed
                        // to the library, and the Items that come back in both ref arrays are read
                        // from the library's table afterward.
                        myKeyFieldsList[myKeyFieldsListIndex].Field = new Valraria.Data.MxTable();
                        ((Valraria.Data.MxTable)myKeyFieldsList[myKeyFieldsListIndex].Field).Tag = ((MxTable)KeyFieldsList[KeyFieldsListIndex].Field).Tag;
                    }
                    else
                    {
                        // Any field type not matched above gets only its Tag copied; no value is
                        // transferred.
                        myKeyFieldsList[myKeyFieldsListIndex].Field.Tag = KeyFieldsList[KeyFieldsListIndex].Field.Tag;
                    }
                }
            }
            // Only this call uses the session created from sLoginString. Everything before it
            // builds the input, and everything after it converts results back to the wire types.
            Valraria.Data.UdfDefinitionList myReturnValue = objUdfAccess.MoveUdfDefinitionInKeyFieldsList(myKeyFieldsList, KeyFieldDefinitionKey, DirectionUp);

            #region SaveReturnItems
            // myKeyFieldsList received exactly one Add per input element, so its Count equals
            // KeyFieldsList.Length and writing back by the same index stays in range. Each slot is
            // replaced by a new object, so the caller sees the library's state of the list it
            // handed over, not the objects it sent.
            for (myKeyFieldsListIndex = 0; myKeyFieldsListIndex < myKeyFieldsList.Count; myKeyFieldsListIndex++)
            {
                // A null library entry is passed back as a null slot. The rest of the copy for
                // that index is skipped.
                if (myKeyFieldsList[myKeyFieldsListIndex] == null)
                {
                    // The caller's slot is set to null rather than keeping the object it sent, so
                    // after the call no slot of KeyFieldsList holds one of the caller's original
                    // objects.
                    KeyFieldsList[myKeyFieldsListIndex] = null;
                    // The continue skips every property copy below. Those copies read properties
                    // of the library entry and would otherwise dereference the null entry.
                    continue;
                }
                else if (typeof(Valraria.Data.KeyFieldDefinition) == myKeyFieldsList[myKeyFieldsListIndex].GetType())
                {
                    // The exact KeyFieldDefinition type is kept on the way out so
                    // KeyFieldSortValue survives. Every other definition type becomes a plain
                    // UdfDefinition.
                    KeyFieldsList[myKeyFieldsListIndex] = new KeyFieldDefinition();
                    (KeyFieldsList[myKeyFieldsListIndex] as KeyFieldDefinition).KeyFieldSortValue = (myKeyFieldsList[myKeyFieldsListIndex] as Valraria.Data.KeyFieldDefinition).KeyFieldSortValue;
                }
                else
                {
                    // Any definition whose exact type is not KeyFieldDefinition, library
                    // subclasses included, comes back as a base wire UdfDefinition. Data that only
                    // a subclass holds is not carried back.
                    KeyFieldsList[myKeyFieldsListIndex] = new UdfDefinition();
                }

                // Definition-level settings are copied one by one. A property added to the types
                // later is not returned unless it is listed here and in the matching block for
                // ReturnValue.
                KeyFieldsList[myKeyFieldsListIndex].CodeId = myKeyFieldsList[myKeyFieldsListIndex].CodeId;
                // Neither recurrence flag was sent to the library, so both values come only from
                // the library object as it stands after the move call.
                KeyFieldsList[myKeyFieldsListIndex].AnnuallyRecurringNoYear = myKeyFieldsList[myKeyFieldsListIndex].AnnuallyRecurringNoYear;
                KeyFieldsList[myKeyFieldsListIndex].AnnuallyRecurringWithYear = myKeyFieldsList[myKeyFieldsListIndex].AnnuallyRecurringWithYear;
                // This is the definition-level MaximumCharacters. String fields carry their own
                // MaximumCharacters, which is copied separately in the MxString branch below.
                KeyFieldsList[myKeyFieldsListIndex].MaximumCharacters = myKeyFieldsList[myKeyFieldsListIndex].MaximumCharacters;
                // Encrypted is only read back and is never sent in, so the caller cannot change it
                // through this method.
                KeyFieldsList[myKeyFieldsListIndex].Encrypted = myKeyFieldsList[myKeyFieldsListIndex].Encrypted;
                // This AlternateSortValue belongs to the definition. Each option below carries its
                // own AlternateSortValue, which is copied separately.
                KeyFieldsList[myKeyFieldsListIndex].AlternateSortValue = myKeyFieldsList[myKeyFieldsListIndex].AlternateSortValue;
                // UserClass and UserInt were sent in above. For an entry the library leaves alone,
                // they round-trip with the values the caller gave.
                KeyFieldsList[myKeyFieldsListIndex].UserClass = myKeyFieldsList[myKeyFieldsListIndex].UserClass;
                KeyFieldsList[myKeyFieldsListIndex].UserInt = myKeyFieldsList[myKeyFieldsListIndex].UserInt;
                
                #region ConstructReturnItems
                // The options array is sized from the library's Items count. An empty list gives a
                // zero-length array, not null.
                KeyFieldsList[myKeyFieldsListIndex].Items = new Option[myKeyFieldsList[myKeyFieldsListIndex].Items.Count];
                // The bound is re-read from the library list on each pass, and the array was sized
                // from the same Count just above, so the two agree. A definition with four options
                // fills indexes 0 to 3.
                for (int i = 0; i < myKeyFieldsList[myKeyFieldsListIndex].Items.Count; i++)
                {
                    // Each option is a new wire object with its scalar properties copied, so the
                    // response holds no reference into library objects.
                    KeyFieldsList[myKeyFieldsListIndex].Items[i] = new Option();
                    // The options of a definition are never sent in, so every option property
                    // copied here comes from the library alone.
                    KeyFieldsList[myKeyFieldsListIndex].Items[i].Tag = myKeyFieldsList[myKeyFieldsListIndex].Items[i].Tag;
                    // Default and Inactive are per-option flags and are copied independently of
                    // the definition's own Inactive flag.
                    KeyFieldsList[myKeyFieldsListIndex].Items[i].Default = myKeyFieldsList[myKeyFieldsListIndex].Items[i].Default;
                    KeyFieldsList[myKeyFieldsListIndex].Items[i].Inactive = myKeyFieldsList[myKeyFieldsListIndex].Items[i].Inactive;
                    KeyFieldsList[myKeyFieldsListIndex].Items[i].AlternateSortValue = myKeyFieldsList[myKeyFieldsListIndex].Items[i].AlternateSortValue;
                    // FieldValue and DisplayValue are copied as two separate properties. No
                    // conversion or formatting between them is done here.
                    KeyFieldsList[myKeyFieldsListIndex].Items[i].FieldValue = myKeyFieldsList[myKeyFieldsListIndex].Items[i].FieldValue;
                    KeyFieldsList[myKeyFieldsListIndex].Items[i].DisplayValue = myKeyFieldsList[myKeyFieldsListIndex].Items[i].DisplayValue;
                    // Both option-list identifiers are copied for each option. The Field block
                    // below also copies an OptionListId held on the field itself.
                    KeyFieldsList[myKeyFieldsListIndex].Items[i].InternalOptionListId = myKeyFieldsList[myKeyFieldsListIndex].Items[i].InternalOptionListId;
                    KeyFieldsList[myKeyFieldsListIndex].Items[i].OptionListId = myKeyFieldsList[myKeyFieldsListIndex].Items[i].OptionListId;
                    // OwnerAddressBook is copied per option exactly as the library object holds
                    // it.
                    KeyFieldsList[myKeyFieldsListIndex].Items[i].OwnerAddressBook = myKeyFieldsList[myKeyFieldsListIndex].Items[i].OwnerAddressBook;
                    // Key is copied last for each option. No uniqueness check is made, so options
                    // with equal keys both come through.
                    KeyFieldsList[myKeyFieldsListIndex].Items[i].Key = myKeyFieldsList[myKeyFieldsListIndex].Items[i].Key;
                }
                #endregion

                // TypeId, DataType, Owner and Folder come back from the library even though they
                // were not sent in. The caller receives the library's values for these.
                KeyFieldsList[myKeyFieldsListIndex].TypeId = myKeyFieldsList[myKeyFieldsListIndex].TypeId;
                // DataType is copied as a value only. The branch chosen for the Field below
                // depends on the runtime type of the library Field, not on DataType.
                KeyFieldsList[myKeyFieldsListIndex].DataType = myKeyFieldsList[myKeyFieldsListIndex].DataType;
                KeyFieldsList[myKeyFieldsListIndex].Owner = myKeyFieldsList[myKeyFieldsListIndex].Owner;
                // Key was sent in above and is read back here, so the caller receives the
                // library's key for this index.
                KeyFieldsList[myKeyFieldsListIndex].Key = myKeyFieldsList[myKeyFieldsListIndex].Key;
                KeyFieldsList[myKeyFieldsListIndex].Folder = myKeyFieldsList[myKeyFieldsListIndex].Folder;
                // FormulaStyle, YesNoStyle and SingleSelect were not sent in and come only from
                // the library object.
                KeyFieldsList[myKeyFieldsListIndex].FormulaStyle = myKeyFieldsList[myKeyFieldsListIndex].FormulaStyle;
                KeyFieldsList[myKeyFieldsListIndex].YesNoStyle = myKeyFieldsList[myKeyFieldsListIndex].YesNoStyle;
                KeyFieldsList[myKeyFieldsListIndex].SingleSelect = myKeyFieldsList[myKeyFieldsListIndex].SingleSelect;
                // Inactive, InInactiveFolder and Mandatory were sent in by the input loop and are
                // read back here, so a change the library made to them reaches the caller.
                KeyFieldsList[myKeyFieldsListIndex].Inactive = myKeyFieldsList[myKeyFieldsListIndex].Inactive;
                KeyFieldsList[myKeyFieldsListIndex].InInactiveFolder = myKeyFieldsList[myKeyFieldsListIndex].InInactiveFolder;
                KeyFieldsList[myKeyFieldsListIndex].Mandatory = myKeyFieldsList[myKeyFieldsListIndex].Mandatory;
                // The definition-level Modifiable is returned here. The input loop tested the
                // Field's Modifiable instead, so the two flags serve different steps.
                KeyFieldsList[myKeyFieldsListIndex].Modifiable = myKeyFieldsList[myKeyFieldsListIndex].Modifiable;
                // This FieldName belongs to the definition. The Field's own FieldName is copied in
                // the branch below and may differ.
                KeyFieldsList[myKeyFieldsListIndex].FieldName = myKeyFieldsList[myKeyFieldsListIndex].FieldName;
                // Tag is the last definition-level property copied, before the Field is rebuilt.
                KeyFieldsList[myKeyFieldsListIndex].Tag = myKeyFieldsList[myKeyFieldsListIndex].Tag;

                #region ConstructFieldReturnItems
                // A null library field gives a null Field. Each matched type below gets a new wire
                // field of the same kind.
                if (myKeyFieldsList[myKeyFieldsListIndex].Field == null)
                {
                    // An explicit null replaces whatever Field the new wire definition was created
                    // with, so a null library field always shows as a null Field to the caller.
                    KeyFieldsList[myKeyFieldsListIndex].Field = null;
                }
                else if (typeof(Valraria.Data.MxInteger) == myKeyFieldsList[myKeyFieldsListIndex].Field.GetType())
                {
                    // For integer fields the value and its minimum and maximum bounds are copied,
                    // followed by the properties shared by every field type.
                    KeyFieldsList[myKeyFieldsListIndex].Field = new MxInteger();
                    ((MxInteger)KeyFieldsList[myKeyFieldsListIndex].Field).Value = ((Valraria.Data.MxInteger)myKeyFieldsList[myKeyFieldsListIndex].Field).Value;
                    ((MxInteger)KeyFieldsList[myKeyFieldsListIndex].Field).MaximumValue = ((Valraria.Data.MxInteger)myKeyFieldsList[myKeyFieldsListIndex].Field).MaximumValue;
                    ((MxInteger)KeyFieldsList[myKeyFieldsListIndex].Field).MinimumValue = ((Valraria.Data.MxInteger)myKeyFieldsList[myKeyFieldsListIndex].Field).MinimumValue;
                    ((MxInteger)KeyFieldsList[myKeyFieldsListIndex].Field).Key = myKeyFieldsList[myKeyFieldsListIndex].Field.Key;
                    ((MxInteger)KeyFieldsList[myKeyFieldsListIndex].Field).OptionListDefined = myKeyFieldsList[myKeyFieldsListIndex].Field.OptionListDefined;
                    ((MxInteger)KeyFieldsList[myKeyFieldsListIndex].Field).OptionListExclusive = myKeyFieldsList[myKeyFieldsListIndex].Field.OptionListExclusive;
                    ((MxInteger)KeyFieldsList[myKeyFieldsListIndex].Field).Mandatory = myKeyFieldsList[myKeyFieldsListIndex].Field.Mandatory;
                    ((MxInteger)KeyFieldsList[myKeyFieldsListIndex].Field).OptionListId = myKeyFieldsList[myKeyFieldsListIndex].Field.OptionListId;
                    ((MxInteger)KeyFieldsList[myKeyFieldsListIndex].Field).ResourceId = myKeyFieldsList[myKeyFieldsListIndex].Field.ResourceId;
                    ((MxInteger)KeyFieldsList[myKeyFieldsListIndex].Field).Modifiable = myKeyFieldsList[myKeyFieldsListIndex].Field.Modifiable;
                    ((MxInteger)KeyFieldsList[myKeyFieldsListIndex].Field).FieldLabel = myKeyFieldsList[myKeyFieldsListIndex].Field.FieldLabel;
                    ((MxInteger)KeyFieldsList[myKeyFieldsListIndex].Field).FieldName = myKeyFieldsList[myKeyFieldsListIndex].Field.FieldName;
                    ((MxInteger)KeyFieldsList[myKeyFieldsListIndex].Field).Tag = myKeyFieldsList[myKeyFieldsListIndex].Field.Tag;
                }
                else if (typeof(Valraria.Data.MxString) == myKeyFieldsList[myKeyFieldsListIndex].Field.GetType())
                {
                    // String fields also carry the character-length limits and the user or group
                    // key restrictions.
                    KeyFieldsList[myKeyFieldsListIndex].Field = new MxString();
                    ((MxString)KeyFieldsList[myKeyFieldsListIndex].Field).MustBeUserOrGroupKey = ((Valraria.Data.MxString)myKeyFieldsList[myKeyFieldsListIndex].Field).MustBeUserOrGroupKey;
                    ((MxString)KeyFieldsList[myKeyFieldsListIndex].Field).MustBeUserKey = ((Valraria.Data.MxString)myKeyFieldsList[myKeyFieldsListIndex].Field).MustBeUserKey;
                    ((MxString)KeyFieldsList[myKeyFieldsListIndex].Field).MaximumCharacters = ((Valraria.Data.MxString)myKeyFieldsList[myKeyFieldsListIndex].Field).MaximumCharacters;
                    ((MxString)KeyFieldsList[myKeyFieldsListIndex].Field).MinimumCharacters = ((Valraria.Data.MxString)myKeyFieldsList[myKeyFieldsListIndex].Field).MinimumCharacters;
                    ((MxString)KeyFieldsList[myKeyFieldsListIndex].Field).Value = ((Valraria.Data.MxString)myKeyFieldsList[myKeyFieldsListIndex].Field).Value;
                    ((MxString)KeyFieldsList[myKeyFieldsListIndex].Field).Key = myKeyFieldsList[myKeyFieldsListIndex].Field.Key;
                    ((MxString)KeyFieldsList[myKeyFieldsListIndex].Field).OptionListDefined = myKeyFieldsList[myKeyFieldsListIndex].Field.OptionListDefined;
                    ((MxString)KeyFieldsList[myKeyFieldsListIndex].Field).OptionListExclusive = myKeyFieldsList[myKeyFieldsListIndex].Field.OptionListExclusive;
                    ((MxString)KeyFieldsList[myKeyFieldsListIndex].Field).Mandatory = myKeyFieldsList[myKeyFieldsListIndex].Field.Mandatory;
                    ((MxString)KeyFieldsList[myKeyFieldsListIndex].Field).OptionListId = myKeyFieldsList[myKeyFieldsListIndex].Field.OptionListId;
                    ((MxString)KeyFieldsList[myKeyFieldsListIndex].Field).ResourceId = myKeyFieldsList[myKeyFieldsListIndex].Field.ResourceId;
                    ((MxString)KeyFieldsList[myKeyFieldsListIndex].Field).Modifiable = myKeyFieldsList[myKeyFieldsListIndex].Field.Modifiable;
                    ((MxString)KeyFieldsList[myKeyFieldsListIndex].Field).FieldLabel = myKeyFieldsList[myKeyFieldsListIndex].Field.FieldLabel;
                    ((MxString)KeyFieldsList[myKeyFieldsListIndex].Field).FieldName = myKeyFieldsList[myKeyFieldsListIndex].Field.FieldName;
                    ((MxString)KeyFieldsList[myKeyFieldsListIndex].Field).Tag = myKeyFieldsList[myKeyFieldsListIndex].Field.Tag;
                }
                else if (typeof(Valraria.Data.MxBoolean) == myKeyFieldsList[myKeyFieldsListIndex].Field.GetType())
                {
                    // Boolean fields carry only the value besides the shared properties.
                    KeyFieldsList[myKeyFieldsListIndex].Field = new MxBoolean();
                    ((MxBoolean)KeyFieldsList[myKeyFieldsListIndex].Field).Value = ((Valraria.Data.MxBoolean)myKeyFieldsList[myKeyFieldsListIndex].Field).Value;
                    ((MxBoolean)KeyFieldsList[myKeyFieldsListIndex].Field).Key = myKeyFieldsList[myKeyFieldsListIndex].Field.Key;
                    ((MxBoolean)KeyFieldsList[myKeyFieldsListIndex].Field).OptionListDefined = myKeyFieldsList[myKeyFieldsListIndex].Field.OptionListDefined;
                    ((MxBoolean)KeyFieldsList[myKeyFieldsListIndex].Field).OptionListExclusive = myKeyFieldsList[myKeyFieldsListIndex].Field.OptionListExclusive;
                    ((MxBoolean)KeyFieldsList[myKeyFieldsListIndex].Field).Mandatory = myKeyFieldsList[myKeyFieldsListIndex].Field.Mandatory;
                    ((MxBoolean)KeyFieldsList[myKeyFieldsListIndex].Field).OptionListId = myKeyFieldsList[myKeyFieldsListIndex].Field.OptionListId;
                    ((MxBoolean)KeyFieldsList[myKeyFieldsListIndex].Field).ResourceId = myKeyFieldsList[myKeyFieldsListIndex].Field.ResourceId;
                    ((MxBoolean)KeyFieldsList[myKeyFieldsListIndex].Field).Modifiable = myKeyFieldsList[myKeyFieldsListIndex].Field.Modifiable;
                    ((MxBoolean)KeyFieldsList[myKeyFieldsListIndex].Field).FieldLabel = myKeyFieldsList[myKeyFieldsListIndex].Field.FieldLabel;
                    ((MxBoolean)KeyFieldsList[myKeyFieldsListIndex].Field).FieldName = myKeyFieldsList[myKeyFieldsListIndex].Field.FieldName;
                    ((MxBoolean)KeyFieldsList[myKeyFieldsListIndex].Field).Tag = myKeyFieldsList[myKeyFieldsListIndex].Field.Tag;
                }
                else if (typeof(Valraria.Data.MxDouble) == myKeyFieldsList[myKeyFieldsListIndex].Field.GetType())
                {
                    // Double fields also carry DecimalPlaces and the value bounds.
                    KeyFieldsList[myKeyFieldsListIndex].Field = new MxDouble();
                    ((MxDouble)KeyFieldsList[myKeyFieldsListIndex].Field).DecimalPlaces = ((Valraria.Data.MxDouble)myKeyFieldsList[myKeyFieldsListIndex].Field).DecimalPlaces;
                    ((MxDouble)KeyFieldsList[myKeyFieldsListIndex].Field).MaximumValue = ((Valraria.Data.MxDouble)myKeyFieldsList[myKeyFieldsListIndex].Field).MaximumValue;
                    ((MxDouble)KeyFieldsList[myKeyFieldsListIndex].Field).MinimumValue = ((Valraria.Data.MxDouble)myKeyFieldsList[myKeyFieldsListIndex].Field).MinimumValue;
                    ((MxDouble)KeyFieldsList[myKeyFieldsListIndex].Field).Value = ((Valraria.Data.MxDouble)myKeyFieldsList[myKeyFieldsListIndex].Field).Value;
                    ((MxDouble)KeyFieldsList[myKeyFieldsListIndex].Field).Key = myKeyFieldsList[myKeyFieldsListIndex].Field.Key;
                    ((MxDouble)KeyFieldsList[myKeyFieldsListIndex].Field).OptionListDefined = myKeyFieldsList[myKeyFieldsListIndex].Field.OptionListDefined;
                    ((MxDouble)KeyFieldsList[myKeyFieldsListIndex].Field).OptionListExclusive = myKeyFieldsList[myKeyFieldsListIndex].Field.OptionListExclusive;
                    ((MxDouble)KeyFieldsList[myKeyFieldsListIndex].Field).Mandatory = myKeyFieldsList[myKeyFieldsListIndex].Field.Mandatory;
                    ((MxDouble)KeyFieldsList[myKeyFieldsListIndex].Field).OptionListId = myKeyFieldsList[myKeyFieldsListIndex].Field.OptionListId;
                    ((MxDouble)KeyFieldsList[myKeyFieldsListIndex].Field).ResourceId = myKeyFieldsList[myKeyFieldsListIndex].Field.ResourceId;
                    ((MxDouble)KeyFieldsList[myKeyFieldsListIndex].Field).Modifiable = myKeyFieldsList[myKeyFieldsListIndex].Field.Modifiable;
                    ((MxDouble)KeyFieldsList[myKeyFieldsListIndex].Field).FieldLabel = myKeyFieldsList[myKeyFieldsListIndex].Field.FieldLabel;
                    ((MxDouble)KeyFieldsList[myKeyFieldsListIndex].Field).FieldName = myKeyFieldsList[myKeyFieldsListIndex].Field.FieldName;
                    ((MxDouble)KeyFieldsList[myKeyFieldsListIndex].Field).Tag = myKeyFieldsList[myKeyFieldsListIndex].Field.Tag;
                }
                else if (typeof(Valraria.Data.MxDateTime) == myKeyFieldsList[myKeyFieldsListIndex].Field.GetType())
                {
                    // NullPossible is copied before the date and time parts. The three pattern
                    // properties are read from static members of the library type, so every
                    // returned date field carries the same patterns whatever instance it came
                    // from.
                    KeyFieldsList[myKeyFieldsListIndex].Field = new MxDateTime();
                    ((MxDateTime)KeyFieldsList[myKeyFieldsListIndex].Field).NullPossible = ((Valraria.Data.MxDateTime)myKeyFieldsList[myKeyFieldsListIndex].Field).NullPossible;
                    ((MxDateTime)KeyFieldsList[myKeyFieldsListIndex].Field).TimeValue = ((Valraria.Data.MxDateTime)myKeyFieldsList[myKeyFieldsListIndex].Field).TimeValue;
                    ((MxDateTime)KeyFieldsList[myKeyFieldsListIndex].Field).DateValue = ((Valraria.Data.MxDateTime)myKeyFieldsList[myKeyFieldsListIndex].Field).DateValue;
                    ((MxDateTime)KeyFieldsList[myKeyFieldsListIndex].Field).Value = ((Valraria.Data.MxDateTime)myKeyFieldsList[myKeyFieldsListIndex].Field).Value;
                    ((MxDateTime)KeyFieldsList[myKeyFieldsListIndex].Field).MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
                    ((MxDateTime)KeyFieldsList[myKeyFieldsListIndex].Field).MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
                    ((MxDateTime)KeyFieldsList[myKeyFieldsListIndex].Field).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                    ((MxDateTime)KeyFieldsList[myKeyFieldsListIndex].Field).Key = myKeyFieldsList[myKeyFieldsListIndex].Field.Key;
                    ((MxDateTime)KeyFieldsList[myKeyFieldsListIndex].Field).OptionListDefined = myKeyFieldsList[myKeyFieldsListIndex].Field.OptionListDefined;
                    ((MxDateTime)KeyFieldsList[myKeyFieldsListIndex].Field).OptionListExclusive = myKeyFieldsList[myKeyFieldsListIndex].Field.OptionListExclusive;
                    ((MxDateTime)KeyFieldsList[myKeyFieldsListIndex].Field).Mandatory = myKeyFieldsList[myKeyFieldsListIndex].Field.Mandatory;
                    ((MxDateTime)KeyFieldsList[myKeyFieldsListIndex].Field).OptionListId = myKeyFieldsList[myKeyFieldsListIndex].Field.OptionListId;
                    ((MxDateTime)KeyFieldsList[myKeyFieldsListIndex].Field).ResourceId = myKeyFieldsList[myKeyFieldsListIndex].Field.ResourceId;
                    ((MxDateTime)KeyFieldsList[myKeyFieldsListIndex].Field).Modifiable = myKeyFieldsList[myKeyFieldsListIndex].Field.Modifiable;
                    ((MxDateTime)KeyFieldsList[myKeyFieldsListIndex].Field).FieldLabel = myKeyFieldsList[myKeyFieldsListIndex].Field.FieldLabel;
                    ((MxDateTime)KeyFieldsList[myKeyFieldsListIndex].Field).FieldName = myKeyFieldsList[myKeyFieldsListIndex].Field.FieldName;
                    ((MxDateTime)KeyFieldsList[myKeyFieldsListIndex].Field).Tag = myKeyFieldsList[myKeyFieldsListIndex].Field.Tag;
                }
                else if (typeof(Valraria.Data.MxLong) == myKeyFieldsList[myKeyFieldsListIndex].Field.GetType())
                {
                    // Long fields carry value and bounds like integer fields.
                    KeyFieldsList[myKeyFieldsListIndex].Field = new MxLong();
                    ((MxLong)KeyFieldsList[myKeyFieldsListIndex].Field).MaximumValue = ((Valraria.Data.MxLong)myKeyFieldsList[myKeyFieldsListIndex].Field).MaximumValue;
                    ((MxLong)KeyFieldsList[myKeyFieldsListIndex].Field).MinimumValue = ((Valraria.Data.MxLong)myKeyFieldsList[myKeyFieldsListIndex].Field).MinimumValue;
                    ((MxLong)KeyFieldsList[myKeyFieldsListIndex].Field).Value = ((Valraria.Data.MxLong)myKeyFieldsList[myKeyFieldsListIndex].Field).Value;
                    ((MxLong)KeyFieldsList[myKeyFieldsListIndex].Field).Key = myKeyFieldsList[myKeyFieldsListIndex].Field.Key;
                    ((MxLong)KeyFieldsList[myKeyFieldsListIndex].Field).OptionListDefined = myKeyFieldsList[myKeyFieldsListIndex].Field.OptionListDefined;
                    ((MxLong)KeyFieldsList[myKeyFieldsListIndex].Field).OptionListExclusive = myKeyFieldsList[myKeyFieldsListIndex].Field.OptionListExclusive;
                    ((MxLong)KeyFieldsList[myKeyFieldsListIndex].Field).Mandatory = myKeyFieldsList[myKeyFieldsListIndex].Field.Mandatory;
                    ((MxLong)KeyFieldsList[myKeyFieldsListIndex].Field).OptionListId = myKeyFieldsList[myKeyFieldsListIndex].Field.OptionListId;
                    ((MxLong)KeyFieldsList[myKeyFieldsListIndex].Field).ResourceId = myKeyFieldsList[myKeyFieldsListIndex].Field.ResourceId;
                    ((MxLong)KeyFieldsList[myKeyFieldsListIndex].Field).Modifiable = myKeyFieldsList[myKeyFieldsListIndex].Field.Modifiable;
                    ((MxLong)KeyFieldsList[myKeyFieldsListIndex].Field).FieldLabel = myKeyFieldsList[myKeyFieldsListIndex].Field.FieldLabel;
                    ((MxLong)KeyFieldsList[myKeyFieldsListIndex].Field).FieldName = myKeyFieldsList[myKeyFieldsListIndex].Field.FieldName;
                    ((MxLong)KeyFieldsList[myKeyFieldsListIndex].Field).Tag = myKeyFieldsList[myKeyFieldsListIndex].Field.Tag;
                }
                else if (typeof(Valraria.Data.MxTable) == myKeyFieldsList[myKeyFieldsListIndex].Field.GetType())
                {
                    // Table fields have their own option list, rebuilt here the same way as the
                    // definition's Items. An empty table gives a zero-length array.
                    KeyFieldsList[myKeyFieldsListIndex].Field = new MxTable();
                    ((MxTable)KeyFieldsList[myKeyFieldsListIndex].Field).Items = new Option[((Valraria.Data.MxTable)myKeyFieldsList[myKeyFieldsListIndex].Field).Items.Count];
                    // The loop bound is read from the library field on each pass. The destination
                    // array was sized from the same count just above, so the indexes match.
                    for (int i = 0; i < ((Valraria.Data.MxTable)myKeyFieldsList[myKeyFieldsListIndex].Field).Items.Count; i++)
                    {
                        ((MxTable)KeyFieldsList[myKeyFieldsListIndex].Field).Items[i] = new Option();
                        ((MxTable)KeyFieldsList[myKeyFieldsListIndex].Field).Items[i].Tag = ((Valraria.Data.MxTable)myKeyFieldsList[myKeyFieldsListIndex].Field).Items[i].Tag;
                        ((MxTable)KeyFieldsList[myKeyFieldsListIndex].Field).Items[i].Default = ((Valraria.Data.MxTable)myKeyFieldsList[myKeyFieldsListIndex].Field).Items[i].Default;
                        ((MxTable)KeyFieldsList[myKeyFieldsListIndex].Field).Items[i].Inactive = ((Valraria.Data.MxTable)myKeyFieldsList[myKeyFieldsListIndex].Field).Items[i].Inactive;
                        ((MxTable)KeyFieldsList[myKeyFieldsListIndex].Field).Items[i].AlternateSortValue = ((Valraria.Data.MxTable)myKeyFieldsList[myKeyFieldsListIndex].Field).Items[i].AlternateSortValue;
                        ((MxTable)KeyFieldsList[myKeyFieldsListIndex].Field).Items[i].FieldValue = ((Valraria.Data.MxTable)myKeyFieldsList[myKeyFieldsListIndex].Field).Items[i].FieldValue;
                        ((MxTable)KeyFieldsList[myKeyFieldsListIndex].Field).Items[i].DisplayValue = ((Valraria.Data.MxTable)myKeyFieldsList[myKeyFieldsListIndex].Field).Items[i].DisplayValue;
                        ((MxTable)KeyFieldsList[myKeyFieldsListIndex].Field).Items[i].InternalOptionListId = ((Valraria.Data.MxTable)myKeyFieldsList[myKeyFieldsListIndex].Field).Items[i].InternalOptionListId;
                        ((MxTable)KeyFieldsList[myKeyFieldsListIndex].Field).Items[i].OptionListId = ((Valraria.Data.MxTable)myKeyFieldsList[myKeyFieldsListIndex].Field).Items[i].OptionListId;
                        ((MxTable)KeyFieldsList[myKeyFieldsListIndex].Field).Items[i].OwnerAddressBook = ((Valraria.Data.MxTable)myKeyFieldsList[myKeyFieldsListIndex].Field).Items[i].OwnerAddressBook;
                        ((MxTable)KeyFieldsList[myKeyFieldsListIndex].Field).Items[i].Key = ((Valraria.Data.MxTable)myKeyFieldsList[myKeyFieldsListIndex].Field).Items[i].Key;
                    }
                    ((MxTable)KeyFieldsList[myKeyFieldsListIndex].Field).Key = myKeyFieldsList[myKeyFieldsListIndex].Field.Key;
                    ((MxTable)KeyFieldsList[myKeyFieldsListIndex].Field).OptionListDefined = myKeyFieldsList[myKeyFieldsListIndex].Field.OptionListDefined;
                    ((MxTable)KeyFieldsList[myKeyFieldsListIndex].Field).OptionListExclusive = myKeyFieldsList[myKeyFieldsListIndex].Field.OptionListExclusive;
                    ((MxTable)KeyFieldsList[myKeyFieldsListIndex].Field).Mandatory = myKeyFieldsList[myKeyFieldsListIndex].Field.Mandatory;
                    ((MxTable)KeyFieldsList[myKeyFieldsListIndex].Field).OptionListId = myKeyFieldsList[myKeyFieldsListIndex].Field.OptionListId;
                    ((MxTable)KeyFieldsList[myKeyFieldsListIndex].Field).ResourceId = myKeyFieldsList[myKeyFieldsListIndex].Field.ResourceId;
                    ((MxTable)KeyFieldsList[myKeyFieldsListIndex].Field).Modifiable = myKeyFieldsList[myKeyFieldsListIndex].Field.Modifiable;
                    ((MxTable)KeyFieldsList[myKeyFieldsListIndex].Field).FieldLabel = myKeyFieldsList[myKeyFieldsListIndex].Field.FieldLabel;
                    ((MxTable)KeyFieldsList[myKeyFieldsListIndex].Field).FieldName = myKeyFieldsList[myKeyFieldsListIndex].Field.FieldName;
                    ((MxTable)KeyFieldsList[myKeyFieldsListIndex].Field).Tag = myKeyFieldsList[myKeyFieldsListIndex].Field.Tag;
                }
                else
                {
                    // This branch writes onto the Field already present on the new definition
                    // created above; no new field object is made here.
                    KeyFieldsList[myKeyFieldsListIndex].Field.Key = myKeyFieldsList[myKeyFieldsListIndex].Field.Key;
                    // Each shared property is copied by name. Values specific to a type, such as
                    // Value, bounds or option Items, are not transferred in this branch.
                    KeyFieldsList[myKeyFieldsListIndex].Field.OptionListDefined = myKeyFieldsList[myKeyFieldsListIndex].Field.OptionListDefined;
                    KeyFieldsList[myKeyFieldsListIndex].Field.OptionListExclusive = myKeyFieldsList[myKeyFieldsListIndex].Field.OptionListExclusive;
                    // This Mandatory belongs to the field and is set independently of the
                    // definition-level Mandatory copied above.
                    KeyFieldsList[myKeyFieldsListIndex].Field.Mandatory = myKeyFieldsList[myKeyFieldsListIndex].Field.Mandatory;
                    KeyFieldsList[myKeyFieldsListIndex].Field.OptionListId = myKeyFieldsList[myKeyFieldsListIndex].Field.OptionListId;
                    // ResourceId is copied as the library holds it. No lookup of the resource is
                    // done in this method.
                    KeyFieldsList[myKeyFieldsListIndex].Field.ResourceId = myKeyFieldsList[myKeyFieldsListIndex].Field.ResourceId;
                    KeyFieldsList[myKeyFieldsListIndex].Field.Modifiable = myKeyFieldsList[myKeyFieldsListIndex].Field.Modifiable;
                    // FieldLabel is copied whatever PopulateFieldLabels was set to. That flag is
                    // only passed to the library, and this method does no label lookup itself.
                    KeyFieldsList[myKeyFieldsListIndex].Field.FieldLabel = myKeyFieldsList[myKeyFieldsListIndex].Field.FieldLabel;
                    KeyFieldsList[myKeyFieldsListIndex].Field.FieldName = myKeyFieldsList[myKeyFieldsListIndex].Field.FieldName;
                    // Tag is the last shared property, in the same order as in the typed branches
                    // above.
                    KeyFieldsList[myKeyFieldsListIndex].Field.Tag = myKeyFieldsList[myKeyFieldsListIndex].Field.Tag;
                }
                #endregion
            }
            #endregion

            // ReturnValue is sized to the library's result count and replaces whatever array the
            // caller passed in. An empty result gives a zero-length array.
            ReturnValue = new UdfDefinition[myReturnValue.Count];
            #region SaveReturnUpdatedItems
            // This block mirrors the write-back into KeyFieldsList, with the same per-type rules,
            // applied to the list the move call returned.
            for (int myReturnValueIndex = 0; myReturnValueIndex < myReturnValue.Count; myReturnValueIndex++)
            {
                // Null entries in the returned list stay null in ReturnValue.
                if (myReturnValue[myReturnValueIndex] == null)
                {
                    // A new reference array starts with every slot null. This assignment keeps the
                    // same pattern as the KeyFieldsList pass, where the slot held the caller's
                    // object.
                    ReturnValue[myReturnValueIndex] = null;
                    // Only this index is skipped. Later indexes are still copied, so one null
                    // entry does not stop the rest of the result from being returned.
                    continue;
                }
                else if (typeof(Valraria.Data.KeyFieldDefinition) == myReturnValue[myReturnValueIndex].GetType())
                {
                    // The exact KeyFieldDefinition type is kept here as well, so the reordered
                    // result carries KeyFieldSortValue.
                    ReturnValue[myReturnValueIndex] = new KeyFieldDefinition();
                    (ReturnValue[myReturnValueIndex] as KeyFieldDefinition).KeyFieldSortValue = (myReturnValue[myReturnValueIndex] as Valraria.Data.KeyFieldDefinition).KeyFieldSortValue;
                }
                else
                {
                    // As in the first pass, any definition that is not exactly KeyFieldDefinition
                    // comes back as a base UdfDefinition.
                    ReturnValue[myReturnValueIndex] = new UdfDefinition();
                }


                // The property list here must stay in step with the KeyFieldsList copy above, or
                // the two returned arrays will differ in which settings they carry.
                ReturnValue[myReturnValueIndex].CodeId = myReturnValue[myReturnValueIndex].CodeId;
                // Values here are read from myReturnValue, not from myKeyFieldsList. When the
                // library returns a list that differs from the one passed in, KeyFieldsList and
                // ReturnValue will differ too.
                ReturnValue[myReturnValueIndex].AnnuallyRecurringNoYear = myReturnValue[myReturnValueIndex].AnnuallyRecurringNoYear;
                ReturnValue[myReturnValueIndex].AnnuallyRecurringWithYear = myReturnValue[myReturnValueIndex].AnnuallyRecurringWithYear;
                // This is the definition-level MaximumCharacters, separate from the MxString
                // field's own limit that is copied further down.
                ReturnValue[myReturnValueIndex].MaximumCharacters = myReturnValue[myReturnValueIndex].MaximumCharacters;
                ReturnValue[myReturnValueIndex].Encrypted = myReturnValue[myReturnValueIndex].Encrypted;
                ReturnValue[myReturnValueIndex].AlternateSortValue = myReturnValue[myReturnValueIndex].AlternateSortValue;
                // UserClass and UserInt are taken from the returned object for this index, which
                // need not be the object sent in at the same index.
                ReturnValue[myReturnValueIndex].UserClass = myReturnValue[myReturnValueIndex].UserClass;
                ReturnValue[myReturnValueIndex].UserInt = myReturnValue[myReturnValueIndex].UserInt;

                #region ConstructReturnUpdatedItems
                // The option array is sized from the library count. Zero items give an empty
                // array.
                ReturnValue[myReturnValueIndex].Items = new Option[myReturnValue[myReturnValueIndex].Items.Count];
                // With zero options the loop does not run, and the empty array allocated on the
                // line above is what the caller receives.
                for (int ii = 0; ii < myReturnValue[myReturnValueIndex].Items.Count; ii++)
                {
                    // Each option is a new wire object, so ReturnValue and KeyFieldsList never
                    // share an Option, even when the library puts the same object in both lists.
                    ReturnValue[myReturnValueIndex].Items[ii] = new Option();
                    ReturnValue[myReturnValueIndex].Items[ii].Tag = myReturnValue[myReturnValueIndex].Items[ii].Tag;
                    // Default and Inactive are copied per option, as in the first pass.
                    ReturnValue[myReturnValueIndex].Items[ii].Default = myReturnValue[myReturnValueIndex].Items[ii].Default;
                    ReturnValue[myReturnValueIndex].Items[ii].Inactive = myReturnValue[myReturnValueIndex].Items[ii].Inactive;
                    ReturnValue[myReturnValueIndex].Items[ii].AlternateSortValue = myReturnValue[myReturnValueIndex].Items[ii].AlternateSortValue;
                    // FieldValue and DisplayValue are copied as separate properties with no
                    // conversion.
                    ReturnValue[myReturnValueIndex].Items[ii].FieldValue = myReturnValue[myReturnValueIndex].Items[ii].FieldValue;
                    ReturnValue[myReturnValueIndex].Items[ii].DisplayValue = myReturnValue[myReturnValueIndex].Items[ii].DisplayValue;
                    // Both option-list identifiers are copied, as in the first pass.
                    ReturnValue[myReturnValueIndex].Items[ii].InternalOptionListId = myReturnValue[myReturnValueIndex].Items[ii].InternalOptionListId;
                    ReturnValue[myReturnValueIndex].Items[ii].OptionListId = myReturnValue[myReturnValueIndex].Items[ii].OptionListId;
                    ReturnValue[myReturnValueIndex].Items[ii].OwnerAddressBook = myReturnValue[myReturnValueIndex].Items[ii].OwnerAddressBook;
                    // Key is copied last for each option.
                    ReturnValue[myReturnValueIndex].Items[ii].Key = myReturnValue[myReturnValueIndex].Items[ii].Key;
                }
                #endregion

                // From TypeId on, the definition-level copies match the first pass property for
                // property, read from the returned object.
                ReturnValue[myReturnValueIndex].TypeId = myReturnValue[myReturnValueIndex].TypeId;
                // DataType is copied as a value and does not choose the Field branch below; the
                // runtime type of the library Field does.
                ReturnValue[myReturnValueIndex].DataType = myReturnValue[myReturnValueIndex].DataType;
                ReturnValue[myReturnValueIndex].Owner = myReturnValue[myReturnValueIndex].Owner;
                // Key is read from the returned object at this index, so a reordered result
                // reports keys in the new order.
                ReturnValue[myReturnValueIndex].Key = myReturnValue[myReturnValueIndex].Key;
                ReturnValue[myReturnValueIndex].Folder = myReturnValue[myReturnValueIndex].Folder;
                ReturnValue[myReturnValueIndex].FormulaStyle = myReturnValue[myReturnValueIndex].FormulaStyle;
                ReturnValue[myReturnValueIndex].YesNoStyle = myReturnValue[myReturnValueIndex].YesNoStyle;
                // FormulaStyle, YesNoStyle and SingleSelect come from the returned object. None of
                // them was sent in.
                ReturnValue[myReturnValueIndex].SingleSelect = myReturnValue[myReturnValueIndex].SingleSelect;
                ReturnValue[myReturnValueIndex].Inactive = myReturnValue[myReturnValueIndex].Inactive;
                ReturnValue[myReturnValueIndex].InInactiveFolder = myReturnValue[myReturnValueIndex].InInactiveFolder;
                // Mandatory and Modifiable here are definition-level flags. The Field's own flags
                // are copied in the field branches below.
                ReturnValue[myReturnValueIndex].Mandatory = myReturnValue[myReturnValueIndex].Mandatory;
                ReturnValue[myReturnValueIndex].Modifiable = myReturnValue[myReturnValueIndex].Modifiable;
                ReturnValue[myReturnValueIndex].FieldName = myReturnValue[myReturnValueIndex].FieldName;
                // Tag is the last definition-level property, copied before the Field is rebuilt.
                ReturnValue[myReturnValueIndex].Tag = myReturnValue[myReturnValueIndex].Tag;

                #region ConstructFieldUpdatedItems
                // The field is rebuilt per concrete type. A null field in the result stays null.
                if (myReturnValue[myReturnValueIndex].Field == null)
                {
                    // A null Field on the returned definition gives a null Field in ReturnValue,
                    // replacing whatever the new wire definition was created with.
                    ReturnValue[myReturnValueIndex].Field = null;
                }
                else if (typeof(Valraria.Data.MxInteger) == myReturnValue[myReturnValueIndex].Field.GetType())
                {
                    // Integer field: Value, then MaximumValue and MinimumValue, then the shared
                    // properties, in the same order as in the KeyFieldsList pass.
                    ReturnValue[myReturnValueIndex].Field = new MxInteger();
                    ((MxInteger)ReturnValue[myReturnValueIndex].Field).Value = ((Valraria.Data.MxInteger)myReturnValue[myReturnValueIndex].Field).Value;
                    ((MxInteger)ReturnValue[myReturnValueIndex].Field).MaximumValue = ((Valraria.Data.MxInteger)myReturnValue[myReturnValueIndex].Field).MaximumValue;
                    ((MxInteger)ReturnValue[myReturnValueIndex].Field).MinimumValue = ((Valraria.Data.MxInteger)myReturnValue[myReturnValueIndex].Field).MinimumValue;
                    ((MxInteger)ReturnValue[myReturnValueIndex].Field).Key = myReturnValue[myReturnValueIndex].Field.Key;
                    ((MxInteger)ReturnValue[myReturnValueIndex].Field).OptionListDefined = myReturnValue[myReturnValueIndex].Field.OptionListDefined;
                    ((MxInteger)ReturnValue[myReturnValueIndex].Field).OptionListExclusive = myReturnValue[myReturnValueIndex].Field.OptionListExclusive;
                    ((MxInteger)ReturnValue[myReturnValueIndex].Field).Mandatory = myReturnValue[myReturnValueIndex].Field.Mandatory;
                    ((MxInteger)ReturnValue[myReturnValueIndex].Field).OptionListId = myReturnValue[myReturnValueIndex].Field.OptionListId;
                    ((MxInteger)ReturnValue[myReturnValueIndex].Field).ResourceId = myReturnValue[myReturnValueIndex].Field.ResourceId;
                    ((MxInteger)ReturnValue[myReturnValueIndex].Field).Modifiable = myReturnValue[myReturnValueIndex].Field.Modifiable;
                    ((MxInteger)ReturnValue[myReturnValueIndex].Field).FieldLabel = myReturnValue[myReturnValueIndex].Field.FieldLabel;
                    ((MxInteger)ReturnValue[myReturnValueIndex].Field).FieldName = myReturnValue[myReturnValueIndex].Field.FieldName;
                    ((MxInteger)ReturnValue[myReturnValueIndex].Field).Tag = myReturnValue[myReturnValueIndex].Field.Tag;
                }
                else if (typeof(Valraria.Data.MxString) == myReturnValue[myReturnValueIndex].Field.GetType())
                {
                    // String field: the user or group key restrictions and the character limits
                    // are copied before Value, then the shared properties.
                    ReturnValue[myReturnValueIndex].Field = new MxString();
                    ((MxString)ReturnValue[myReturnValueIndex].Field).MustBeUserOrGroupKey = ((Valraria.Data.MxString)myReturnValue[myReturnValueIndex].Field).MustBeUserOrGroupKey;
                    ((MxString)ReturnValue[myReturnValueIndex].Field).MustBeUserKey = ((Valraria.Data.MxString)myReturnValue[myReturnValueIndex].Field).MustBeUserKey;
                    ((MxString)ReturnValue[myReturnValueIndex].Field).MaximumCharacters = ((Valraria.Data.MxString)myReturnValue[myReturnValueIndex].Field).MaximumCharacters;
                    ((MxString)ReturnValue[myReturnValueIndex].Field).MinimumCharacters = ((Valraria.Data.MxString)myReturnValue[myReturnValueIndex].Field).MinimumCharacters;
                    ((MxString)ReturnValue[myReturnValueIndex].Field).Value = ((Valraria.Data.MxString)myReturnValue[myReturnValueIndex].Field).Value;
                    ((MxString)ReturnValue[myReturnValueIndex].Field).Key = myReturnValue[myReturnValueIndex].Field.Key;
                    ((MxString)ReturnValue[myReturnValueIndex].Field).OptionListDefined = myReturnValue[myReturnValueIndex].Field.OptionListDefined;
                    ((MxString)ReturnValue[myReturnValueIndex].Field).OptionListExclusive = myReturnValue[myReturnValueIndex].Field.OptionListExclusive;
                    ((MxString)ReturnValue[myReturnValueIndex].Field).Mandatory = myReturnValue[myReturnValueIndex].Field.Mandatory;
                    ((MxString)ReturnValue[myReturnValueIndex].Field).OptionListId = myReturnValue[myReturnValueIndex].Field.OptionListId;
                    ((MxString)ReturnValue[myReturnValueIndex].Field).ResourceId = myReturnValue[myReturnValueIndex].Field.ResourceId;
                    ((MxString)ReturnValue[myReturnValueIndex].Field).Modifiable = myReturnValue[myReturnValueIndex].Field.Modifiable;
                    ((MxString)ReturnValue[myReturnValueIndex].Field).FieldLabel = myReturnValue[myReturnValueIndex].Field.FieldLabel;
                    ((MxString)ReturnValue[myReturnValueIndex].Field).FieldName = myReturnValue[myReturnValueIndex].Field.FieldName;
                    ((MxString)ReturnValue[myReturnValueIndex].Field).Tag = myReturnValue[myReturnValueIndex].Field.Tag;
                }
                else if (typeof(Valraria.Data.MxBoolean) == myReturnValue[myReturnValueIndex].Field.GetType())
                {
                    // Boolean field: only Value is copied besides the shared properties.
                    ReturnValue[myReturnValueIndex].Field = new MxBoolean();
                    ((MxBoolean)ReturnValue[myReturnValueIndex].Field).Value = ((Valraria.Data.MxBoolean)myReturnValue[myReturnValueIndex].Field).Value;
                    ((MxBoolean)ReturnValue[myReturnValueIndex].Field).Key = myReturnValue[myReturnValueIndex].Field.Key;
                    ((MxBoolean)ReturnValue[myReturnValueIndex].Field).OptionListDefined = myReturnValue[myReturnValueIndex].Field.OptionListDefined;
                    ((MxBoolean)ReturnValue[myReturnValueIndex].Field).OptionListExclusive = myReturnValue[myReturnValueIndex].Field.OptionListExclusive;
                    ((MxBoolean)ReturnValue[myReturnValueIndex].Field).Mandatory = myReturnValue[myReturnValueIndex].Field.Mandatory;
                    ((MxBoolean)ReturnValue[myReturnValueIndex].Field).OptionListId = myReturnValue[myReturnValueIndex].Field.OptionListId;
                    ((MxBoolean)ReturnValue[myReturnValueIndex].Field).ResourceId = myReturnValue[myReturnValueIndex].Field.ResourceId;
                    ((MxBoolean)ReturnValue[myReturnValueIndex].Field).Modifiable = myReturnValue[myReturnValueIndex].Field.Modifiable;
                    ((MxBoolean)ReturnValue[myReturnValueIndex].Field).FieldLabel = myReturnValue[myReturnValueIndex].Field.FieldLabel;
                    ((MxBoolean)ReturnValue[myReturnValueIndex].Field).FieldName = myReturnValue[myReturnValueIndex].Field.FieldName;
                    ((MxBoolean)ReturnValue[myReturnValueIndex].Field).Tag = myReturnValue[myReturnValueIndex].Field.Tag;
                }
                else if (typeof(Valraria.Data.MxDouble) == myReturnValue[myReturnValueIndex].Field.GetType())
                {
                    // Double field: DecimalPlaces and both bounds are copied before Value.
                    ReturnValue[myReturnValueIndex].Field = new MxDouble();
                    ((MxDouble)ReturnValue[myReturnValueIndex].Field).DecimalPlaces = ((Valraria.Data.MxDouble)myReturnValue[myReturnValueIndex].Field).DecimalPlaces;
                    ((MxDouble)ReturnValue[myReturnValueIndex].Field).MaximumValue = ((Valraria.Data.MxDouble)myReturnValue[myReturnValueIndex].Field).MaximumValue;
                    ((MxDouble)ReturnValue[myReturnValueIndex].Field).MinimumValue = ((Valraria.Data.MxDouble)myReturnValue[myReturnValueIndex].Field).MinimumValue;
                    ((MxDouble)ReturnValue[myReturnValueIndex].Field).Value = ((Valraria.Data.MxDouble)myReturnValue[myReturnValueIndex].Field).Value;
                    ((MxDouble)ReturnValue[myReturnValueIndex].Field).Key = myReturnValue[myReturnValueIndex].Field.Key;
                    ((MxDouble)ReturnValue[myReturnValueIndex].Field).OptionListDefined = myReturnValue[myReturnValueIndex].Field.OptionListDefined;
                    ((MxDouble)ReturnValue[myReturnValueIndex].Field).OptionListExclusive = myReturnValue[myReturnValueIndex].Field.OptionListExclusive;
                    ((MxDouble)ReturnValue[myReturnValueIndex].Field).Mandatory = myReturnValue[myReturnValueIndex].Field.Mandatory;
                    ((MxDouble)ReturnValue[myReturnValueIndex].Field).OptionListId = myReturnValue[myReturnValueIndex].Field.OptionListId;
                    ((MxDouble)ReturnValue[myReturnValueIndex].Field).ResourceId = myReturnValue[myReturnValueIndex].Field.ResourceId;
                    ((MxDouble)ReturnValue[myReturnValueIndex].Field).Modifiable = myReturnValue[myReturnValueIndex].Field.Modifiable;
                    ((MxDouble)ReturnValue[myReturnValueIndex].Field).FieldLabel = myReturnValue[myReturnValueIndex].Field.FieldLabel;
                    ((MxDouble)ReturnValue[myReturnValueIndex].Field).FieldName = myReturnValue[myReturnValueIndex].Field.FieldName;
                    ((MxDouble)ReturnValue[myReturnValueIndex].Field).Tag = myReturnValue[myReturnValueIndex].Field.Tag;
                }
                else if (typeof(Valraria.Data.MxDateTime) == myReturnValue[myReturnValueIndex].Field.GetType())
                {
                    // The date patterns come from the library type's static members, as in the
                    // write-back above.
                    ReturnValue[myReturnValueIndex].Field = new MxDateTime();
                    ((MxDateTime)ReturnValue[myReturnValueIndex].Field).NullPossible = ((Valraria.Data.MxDateTime)myReturnValue[myReturnValueIndex].Field).NullPossible;
                    ((MxDateTime)ReturnValue[myReturnValueIndex].Field).TimeValue = ((Valraria.Data.MxDateTime)myReturnValue[myReturnValueIndex].Field).TimeValue;
                    ((MxDateTime)ReturnValue[myReturnValueIndex].Field).DateValue = ((Valraria.Data.MxDateTime)myReturnValue[myReturnValueIndex].Field).DateValue;
                    ((MxDateTime)ReturnValue[myReturnValueIndex].Field).Value = ((Valraria.Data.MxDateTime)myReturnValue[myReturnValueIndex].Field).Value;
                    ((MxDateTime)ReturnValue[myReturnValueIndex].Field).MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
                    ((MxDateTime)ReturnValue[myReturnValueIndex].Field).MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
                    ((MxDateTime)ReturnValue[myReturnValueIndex].Field).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                    ((MxDateTime)ReturnValue[myReturnValueIndex].Field).Key = myReturnValue[myReturnValueIndex].Field.Key;
                    ((MxDateTime)ReturnValue[myReturnValueIndex].Field).OptionListDefined = myReturnValue[myReturnValueIndex].Field.OptionListDefined;
                    ((MxDateTime)ReturnValue[myReturnValueIndex].Field).OptionListExclusive = myReturnValue[myReturnValueIndex].Field.OptionListExclusive;
                    ((MxDateTime)ReturnValue[myReturnValueIndex].Field).Mandatory = myReturnValue[myReturnValueIndex].Field.Mandatory;
                    ((MxDateTime)ReturnValue[myReturnValueIndex].Field).OptionListId = myReturnValue[myReturnValueIndex].Field.OptionListId;
                    ((MxDateTime)ReturnValue[myReturnValueIndex].Field).ResourceId = myReturnValue[myReturnValueIndex].Field.ResourceId;
                    ((MxDateTime)ReturnValue[myReturnValueIndex].Field).Modifiable = myReturnValue[myReturnValueIndex].Field.Modifiable;
                    ((MxDateTime)ReturnValue[myReturnValueIndex].Field).FieldLabel = myReturnValue[myReturnValueIndex].Field.FieldLabel;
                    ((MxDateTime)ReturnValue[myReturnValueIndex].Field).FieldName = myReturnValue[myReturnValueIndex].Field.FieldName;
                    ((MxDateTime)ReturnValue[myReturnValueIndex].Field).Tag = myReturnValue[myReturnValueIndex].Field.Tag;
                }
                else if (typeof(Valraria.Data.MxLong) == myReturnValue[myReturnValueIndex].Field.GetType())
                {
                    // Long field: MaximumValue and MinimumValue are set before Value here, whereas
                    // the integer branch sets Value first.
                    ReturnValue[myReturnValueIndex].Field = new MxLong();
                    ((MxLong)ReturnValue[myReturnValueIndex].Field).MaximumValue = ((Valraria.Data.MxLong)myReturnValue[myReturnValueIndex].Field).MaximumValue;
                    ((MxLong)ReturnValue[myReturnValueIndex].Field).MinimumValue = ((Valraria.Data.MxLong)myReturnValue[myReturnValueIndex].Field).MinimumValue;
                    ((MxLong)ReturnValue[myReturnValueIndex].Field).Value = ((Valraria.Data.MxLong)myReturnValue[myReturnValueIndex].Field).Value;
                    ((MxLong)ReturnValue[myReturnValueIndex].Field).Key = myReturnValue[myReturnValueIndex].Field.Key;
                    ((MxLong)ReturnValue[myReturnValueIndex].Field).OptionListDefined = myReturnValue[myReturnValueIndex].Field.OptionListDefined;
                    ((MxLong)ReturnValue[myReturnValueIndex].Field).OptionListExclusive = myReturnValue[myReturnValueIndex].Field.OptionListExclusive;
                    ((MxLong)ReturnValue[myReturnValueIndex].Field).Mandatory = myReturnValue[myReturnValueIndex].Field.Mandatory;
                    ((MxLong)ReturnValue[myReturnValueIndex].Field).OptionListId = myReturnValue[myReturnValueIndex].Field.OptionListId;
                    ((MxLong)ReturnValue[myReturnValueIndex].Field).ResourceId = myReturnValue[myReturnValueIndex].Field.ResourceId;
                    ((MxLong)ReturnValue[myReturnValueIndex].Field).Modifiable = myReturnValue[myReturnValueIndex].Field.Modifiable;
                    ((MxLong)ReturnValue[myReturnValueIndex].Field).FieldLabel = myReturnValue[myReturnValueIndex].Field.FieldLabel;
                    ((MxLong)ReturnValue[myReturnValueIndex].Field).FieldName = myReturnValue[myReturnValueIndex].Field.FieldName;
                    ((MxLong)ReturnValue[myReturnValueIndex].Field).Tag = myReturnValue[myReturnValueIndex].Field.Tag;
                }
                else if (typeof(Valraria.Data.MxTable) == myReturnValue[myReturnValueIndex].Field.GetType())
                {
                    // The table's own options are copied one by one into new wire options.
                    ReturnValue[myReturnValueIndex].Field = new MxTable();
                    ((MxTable)ReturnValue[myReturnValueIndex].Field).Items = new Option[((Valraria.Data.MxTable)myReturnValue[myReturnValueIndex].Field).Items.Count];
                    // The bound is re-read from the library table on each pass and matches the
                    // array size set just above. A table with two options fills indexes 0 and 1.
                    for (int i = 0; i < ((Valraria.Data.MxTable)myReturnValue[myReturnValueIndex].Field).Items.Count; i++)
                    {
                        ((MxTable)ReturnValue[myReturnValueIndex].Field).Items[i] = new Option();
                        ((MxTable)ReturnValue[myReturnValueIndex].Field).Items[i].Tag = ((Valraria.Data.MxTable)myReturnValue[myReturnValueIndex].Field).Items[i].Tag;
                        ((MxTable)ReturnValue[myReturnValueIndex].Field).Items[i].Default = ((Valraria.Data.MxTable)myReturnValue[myReturnValueIndex].Field).Items[i].Default;
                        ((MxTable)ReturnValue[myReturnValueIndex].Field).Items[i].Inactive = ((Valraria.Data.MxTable)myReturnValue[myReturnValueIndex].Field).Items[i].Inactive;
                        ((MxTable)ReturnValue[myReturnValueIndex].Field).Items[i].AlternateSortValue = ((Valraria.Data.MxTable)myReturnValue[myReturnValueIndex].Field).Items[i].AlternateSortValue;
                        ((MxTable)ReturnValue[myReturnValueIndex].Field).Items[i].FieldValue = ((Valraria.Data.MxTable)myReturnValue[myReturnValueIndex].Field).Items[i].FieldValue;
                        ((MxTable)ReturnValue[myReturnValueIndex].Field).Items[i].DisplayValue = ((Valraria.Data.MxTable)myReturnValue[myReturnValueIndex].Field).Items[i].DisplayValue;
                        ((MxTable)ReturnValue[myReturnValueIndex].Field).Items[i].InternalOptionListId = ((Valraria.Data.MxTable)myReturnValue[myReturnValueIndex].Field).Items[i].InternalOptionListId;
                        ((MxTable)ReturnValue[myReturnValueIndex].Field).Items[i].OptionListId = ((Valraria.Data.MxTable)myReturnValue[myReturnValueIndex].Field).Items[i].OptionListId;
                        ((MxTable)ReturnValue[myReturnValueIndex].Field).Items[i].OwnerAddressBook = ((Valraria.Data.MxTable)myReturnValue[myReturnValueIndex].Field).Items[i].OwnerAddressBook;
                        ((MxTable)ReturnValue[myReturnValueIndex].Field).Items[i].Key = ((Valraria.Data.MxTable)myReturnValue[myReturnValueIndex].Field).Items[i].Key;
                    }
                    ((MxTable)ReturnValue[myReturnValueIndex].Field).Key = myReturnValue[myReturnValueIndex].Field.Key;
                    ((MxTable)ReturnValue[myReturnValueIndex].Field).OptionListDefined = myReturnValue[myReturnValueIndex].Field.OptionListDefined;
                    ((MxTable)ReturnValue[myReturnValueIndex].Field).OptionListExclusive = myReturnValue[myReturnValueIndex].Field.OptionListExclusive;
                    ((MxTable)ReturnValue[myReturnValueIndex].Field).Mandatory = myReturnValue[myReturnValueIndex].Field.Mandatory;
                    ((MxTable)ReturnValue[myReturnValueIndex].Field).OptionListId = myReturnValue[myReturnValueIndex].Field.OptionListId;
                    ((MxTable)ReturnValue[myReturnValueIndex].Field).ResourceId = myReturnValue[myReturnValueIndex].Field.ResourceId;
                    ((MxTable)ReturnValue[myReturnValueIndex].Field).Modifiable = myReturnValue[myReturnValueIndex].Field.Modifiable;
                    ((MxTable)ReturnValue[myReturnValueIndex].Field).FieldLabel = myReturnValue[myReturnValueIndex].Field.FieldLabel;
                    ((MxTable)ReturnValue[myReturnValueIndex].Field).FieldName = myReturnValue[myReturnValueIndex].Field.FieldName;
                    ((MxTable)ReturnValue[myReturnValueIndex].Field).Tag = myReturnValue[myReturnValueIndex].Field.Tag;
                }
                else
                {
                    // Unmatched field types get only the shared properties, written onto the Field
                    // already on the new definition.
                    ReturnValue[myReturnValueIndex].Field.Key = myReturnValue[myReturnValueIndex].Field.Key;
                    // OptionListDefined and OptionListExclusive are copied as two separate flags,
                    // with no link made between them here.
                    ReturnValue[myReturnValueIndex].Field.OptionListDefined = myReturnValue[myReturnValueIndex].Field.OptionListDefined;
                    ReturnValue[myReturnValueIndex].Field.OptionListExclusive = myReturnValue[myReturnValueIndex].Field.OptionListExclusive;
                    ReturnValue[myReturnValueIndex].Field.Mandatory = myReturnValue[myReturnValueIndex].Field.Mandatory;
                    // OptionListId and ResourceId are copied as the library holds them.
                    ReturnValue[myReturnValueIndex].Field.OptionListId = myReturnValue[myReturnValueIndex].Field.OptionListId;
                    ReturnValue[myReturnValueIndex].Field.ResourceId = myReturnValue[myReturnValueIndex].Field.ResourceId;
                    ReturnValue[myReturnValueIndex].Field.Modifiable = myReturnValue[myReturnValueIndex].Field.Modifiable;
                    // FieldLabel is copied whatever PopulateFieldLabels was set to on the access
                    // object.
                    ReturnValue[myReturnValueIndex].Field.FieldLabel = myReturnValue[myReturnValueIndex].Field.FieldLabel;
                    ReturnValue[myReturnValueIndex].Field.FieldName = myReturnValue[myReturnValueIndex].Field.FieldName;
                    // Tag is the last shared property, as in the typed branches.
                    ReturnValue[myReturnValueIndex].Field.Tag = myReturnValue[myReturnValueIndex].Field.Tag;
                }
                #endregion
            }
            #endregion
        }
        catch (Valraria.Data.MxException e)
        {
            // Only MxException is turned into an error message. Any other exception leaves this
            // method and reaches the web service runtime as a fault. The ref arrays may then be
            // partly rewritten, because KeyFieldsList is filled slot by slot.
            bReturn = false;
            // A new ErrorMessage is created only here, so a non-null errMsg always goes with a
            // false result, and a true result always leaves errMsg null.
            errMsg = new ErrorMessage();
            // Detail and Message come straight from the library exception.
            errMsg.Detail = e.ErrorDetail;
            // Message is set after Detail. Both come straight from the caught exception, and this
            // method adds no text of its own.
            errMsg.Message = e.ErrorMessage;
        }
        // True unless an MxException was caught.
        return bReturn;
    }
}
