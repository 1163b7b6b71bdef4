/*
 * Exposes a SOAP web method that reads the user-defined field definitions for a parent key through
 * the Valraria.Data access layer and returns them as an array of the service's own definition
 * types. Control runs from the login string to an address-book master object, then to a UdfAccess
 * created for that login, whose read call produces the source list. Each list entry is then
 * rebuilt property by property. Entries whose exact runtime type is the library KeyFieldDefinition
 * become KeyFieldDefinition results, and other non-null entries become UdfDefinition results. Each
 * non-null Field is rebuilt by the same kind of exact-type dispatch. Library MxException failures
 * become a false return plus an ErrorMessage instead of an exception.
 */
using System;
using System.Web;
using System.Web.Services;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{

    /// <summary>
    /// Returns true when the read and copy finish, and false when an MxException was caught, in
    /// which case errMsg carries the exception's detail and message. On success ReturnValue is
    /// replaced by a new array that has one slot per source entry, in the same order, and errMsg is
    /// null. The array the caller passed in is neither read nor reused. sParentKey goes unchanged
    /// to the library read, and sLoginString is used only to create the access object.
    /// </summary>
    [WebMethod]
    public bool UdfAccessReadUdfDefinitionListForKeyFields(
      String sLoginString, String sParentKey, ref UdfDefinition[] ReturnValue, out ErrorMessage errMsg)
    {
        // Starts as success; only the MxException handler sets it to false, so every path that
        // completes the try block returns true.
        bool ret = true;
        // An out parameter must be assigned on every path before the method returns. Clearing it
        // here means the success path sends back no error object, and the catch block is the only
        // place that replaces it.
        errMsg = null;

        // Only MxException is handled below. Any other exception thrown while reading or copying
        // is not caught here, so the method ends without returning a value and the exception
        // passes on to the web-service infrastructure.
        try
        {
            // The master object is used here only to create the access object for this login. The
            // method keeps no reference to it once the call ends.
            AddressBookMaster mmx = GetAddressBookMaster();

            // The access object is bound to the caller's login string, so the read below runs
            // under that login. The cast to MxAccess reaches PopulateFieldLabels, which is set to
            // false before the read is issued so that the setting is in effect for that call.
            // FieldLabel values are still copied from whatever the read returns.
            UdfAccess UdfAccess = mmx.CreateUdfAccess(sLoginString);
            ((MxAccess)UdfAccess).PopulateFieldLabels = false;

            // data holds the library definitions read for sParentKey, and the order the library
            // returns them in is kept in the result. The copy reads data[i] again, with a fresh
            // cast, for every property instead of holding it in a local. Each cast matches the
            // exact-type test that chose its branch, so none of them can throw
            // InvalidCastException.
            UdfDefinitionList data = UdfAccess.ReadUdfDefinitionListForKeyFields(sParentKey);
            // The result array is sized to the source count before any entry is copied, so indexes
            // match one to one. An empty source list yields a zero-length array, not null. For
            // example, a source list of 3 entries produces a 3-slot array that starts with null in
            // every slot and is filled in order 0, 1, 2.
            ReturnValue = new UdfDefinition[data.Count];
            // Each pass fills exactly one slot, ReturnValue[i], from data[i], and touches nothing
            // else in the array. If an MxException stops the loop partway, the slots after the
            // failing entry stay null in the new array.
            for (int i = 0; i < data.Count; i++)
            {
                // Null entries are kept as null at the same index instead of being skipped, so
                // positions in the result still line up with the source. The test uses GetType()
                // with ==, which matches only the exact type. An object of a class derived from
                // the library KeyFieldDefinition would go to the UdfDefinition branch, which does
                // not copy KeyFieldSortValue. For example, source [null, KeyFieldDefinition,
                // UdfDefinition] gives result [null, KeyFieldDefinition, UdfDefinition].
                if (data[i] == null)
                    ReturnValue[i] = null;
                else if (data[i].GetType() == typeof(Valraria.Data.KeyFieldDefinition))
                {
                    // The slot must be given a new object before any property is set, because the
                    // fresh array holds null. The new KeyFieldDefinition sits in a UdfDefinition
                    // slot, so every following assignment casts it back to reach its members.
                    // KeyFieldSortValue is the only property this branch copies that the
                    // UdfDefinition branch does not. The rest, including the Items loop and the
                    // Field dispatch, repeat that branch's steps, so a property added to one
                    // branch has to be added to the other to keep both result kinds complete.
                    ReturnValue[i] = new KeyFieldDefinition();
                    ((KeyFieldDefinition)ReturnValue[i]).KeyFieldSortValue = ((Valraria.Data.KeyFieldDefinition)data[i]).KeyFieldSortValue;
                    ((KeyFieldDefinition)ReturnValue[i]).CodeId = ((Valraria.Data.KeyFieldDefinition)data[i]).CodeId;
                    ((KeyFieldDefinition)ReturnValue[i]).AnnuallyRecurringNoYear = ((Valraria.Data.KeyFieldDefinition)data[i]).AnnuallyRecurringNoYear;
                    ((KeyFieldDefinition)ReturnValue[i]).AnnuallyRecurringWithYear = ((Valraria.Data.KeyFieldDefinition)data[i]).AnnuallyRecurringWithYear;
                    ((KeyFieldDefinition)ReturnValue[i]).MaximumCharacters = ((Valraria.Data.KeyFieldDefinition)data[i]).MaximumCharacters;
                    ((KeyFieldDefinition)ReturnValue[i]).Encrypted = ((Valraria.Data.KeyFieldDefinition)data[i]).Encrypted;
                    ((KeyFieldDefinition)ReturnValue[i]).AlternateSortValue = ((Valraria.Data.KeyFieldDefinition)data[i]).AlternateSortValue;
                    ((KeyFieldDefinition)ReturnValue[i]).UserClass = ((Valraria.Data.KeyFieldDefinition)data[i]).UserClass;
                    ((KeyFieldDefinition)ReturnValue[i]).UserInt = ((Valraria.Data.KeyFieldDefinition)data[i]).UserInt;

                    ((KeyFieldDefinition)ReturnValue[i]).Items = new Option[((Valraria.Data.KeyFieldDefinition)data[i]).Items.Count];
                    // Copies the definition's own option list. The Items array was just created
                    // with the source's Count, so an empty source list leaves a zero-length array
                    // and this loop does nothing. Each slot gets a new Option whose ten properties
                    // are assigned from the source option at the same index, so the order is kept.
                    for (int j = 0; j < ((Valraria.Data.KeyFieldDefinition)data[i]).Items.Count; j++)
                    {
                        ((KeyFieldDefinition)ReturnValue[i]).Items[j] = new Option();
                        ((KeyFieldDefinition)ReturnValue[i]).Items[j].Tag = ((Valraria.Data.KeyFieldDefinition)data[i]).Items[j].Tag;
                        ((KeyFieldDefinition)ReturnValue[i]).Items[j].Default = ((Valraria.Data.KeyFieldDefinition)data[i]).Items[j].Default;
                        ((KeyFieldDefinition)ReturnValue[i]).Items[j].Inactive = ((Valraria.Data.KeyFieldDefinition)data[i]).Items[j].Inactive;
                        ((KeyFieldDefinition)ReturnValue[i]).Items[j].AlternateSortValue = ((Valraria.Data.KeyFieldDefinition)data[i]).Items[j].AlternateSortValue;
                        ((KeyFieldDefinition)ReturnValue[i]).Items[j].FieldValue = ((Valraria.Data.KeyFieldDefinition)data[i]).Items[j].FieldValue;
                        ((KeyFieldDefinition)ReturnValue[i]).Items[j].DisplayValue = ((Valraria.Data.KeyFieldDefinition)data[i]).Items[j].DisplayValue;
                        ((KeyFieldDefinition)ReturnValue[i]).Items[j].InternalOptionListId = ((Valraria.Data.KeyFieldDefinition)data[i]).Items[j].InternalOptionListId;
                        ((KeyFieldDefinition)ReturnValue[i]).Items[j].OptionListId = ((Valraria.Data.KeyFieldDefinition)data[i]).Items[j].OptionListId;
                        ((KeyFieldDefinition)ReturnValue[i]).Items[j].OwnerAddressBook = ((Valraria.Data.KeyFieldDefinition)data[i]).Items[j].OwnerAddressBook;
                        ((KeyFieldDefinition)ReturnValue[i]).Items[j].Key = ((Valraria.Data.KeyFieldDefinition)data[i]).Items[j].Key;

                    }
                    ((KeyFieldDefinition)ReturnValue[i]).TypeId = ((Valraria.Data.KeyFieldDefinition)data[i]).TypeId;
                    ((KeyFieldDefinition)ReturnValue[i]).DataType = ((Valraria.Data.KeyFieldDefinition)data[i]).DataType;
                    ((KeyFieldDefinition)ReturnValue[i]).Owner = ((Valraria.Data.KeyFieldDefinition)data[i]).Owner;
                    ((KeyFieldDefinition)ReturnValue[i]).Key = ((Valraria.Data.KeyFieldDefinition)data[i]).Key;
                    ((KeyFieldDefinition)ReturnValue[i]).Folder = ((Valraria.Data.KeyFieldDefinition)data[i]).Folder;
                    ((KeyFieldDefinition)ReturnValue[i]).FormulaStyle = ((Valraria.Data.KeyFieldDefinition)data[i]).FormulaStyle;
                    ((KeyFieldDefinition)ReturnValue[i]).YesNoStyle = ((Valraria.Data.KeyFieldDefinition)data[i]).YesNoStyle;
                    ((KeyFieldDefinition)ReturnValue[i]).SingleSelect = ((Valraria.Data.KeyFieldDefinition)data[i]).SingleSelect;
                    ((KeyFieldDefinition)ReturnValue[i]).Inactive = ((Valraria.Data.KeyFieldDefinition)data[i]).Inactive;
                    ((KeyFieldDefinition)ReturnValue[i]).InInactiveFolder = ((Valraria.Data.KeyFieldDefinition)data[i]).InInactiveFolder;
                    ((KeyFieldDefinition)ReturnValue[i]).Mandatory = ((Valraria.Data.KeyFieldDefinition)data[i]).Mandatory;
                    ((KeyFieldDefinition)ReturnValue[i]).Modifiable = ((Valraria.Data.KeyFieldDefinition)data[i]).Modifiable;
                    ((KeyFieldDefinition)ReturnValue[i]).FieldName = ((Valraria.Data.KeyFieldDefinition)data[i]).FieldName;
                    ((KeyFieldDefinition)ReturnValue[i]).Tag = ((Valraria.Data.KeyFieldDefinition)data[i]).Tag;
                    // The Field is rebuilt by testing its exact runtime type against the library's
                    // MxInteger, MxString, MxBoolean, MxDouble, MxDateTime, MxLong and MxTable, in
                    // turn. The first match creates a new result object of the same-named type and
                    // copies that type's own properties, then the common ones. A null source Field
                    // yields a null result Field. Any other runtime type, including a class
                    // derived from one of the seven, falls to the final else branch, which creates
                    // no object and assigns only the common properties.
                    if (((Valraria.Data.KeyFieldDefinition)data[i]).Field == null)
                        ((KeyFieldDefinition)ReturnValue[i]).Field = null;
                    else if (((Valraria.Data.KeyFieldDefinition)data[i]).Field.GetType() == typeof(Valraria.Data.MxInteger))
                    {
                        ((KeyFieldDefinition)ReturnValue[i]).Field = new MxInteger();
                        ((MxInteger)((KeyFieldDefinition)ReturnValue[i]).Field).Value = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)data[i]).Field).Value;
                        ((MxInteger)((KeyFieldDefinition)ReturnValue[i]).Field).MaximumValue = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)data[i]).Field).MaximumValue;
                        ((MxInteger)((KeyFieldDefinition)ReturnValue[i]).Field).MinimumValue = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)data[i]).Field).MinimumValue;
                        ((MxInteger)((KeyFieldDefinition)ReturnValue[i]).Field).Key = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)data[i]).Field).Key;
                        ((MxInteger)((KeyFieldDefinition)ReturnValue[i]).Field).OptionListDefined = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)data[i]).Field).OptionListDefined;
                        ((MxInteger)((KeyFieldDefinition)ReturnValue[i]).Field).OptionListExclusive = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)data[i]).Field).OptionListExclusive;
                        ((MxInteger)((KeyFieldDefinition)ReturnValue[i]).Field).Mandatory = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)data[i]).Field).Mandatory;
                        ((MxInteger)((KeyFieldDefinition)ReturnValue[i]).Field).OptionListId = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)data[i]).Field).OptionListId;
                        ((MxInteger)((KeyFieldDefinition)ReturnValue[i]).Field).ResourceId = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)data[i]).Field).ResourceId;
                        ((MxInteger)((KeyFieldDefinition)ReturnValue[i]).Field).Modifiable = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)data[i]).Field).Modifiable;
                        ((MxInteger)((KeyFieldDefinition)ReturnValue[i]).Field).FieldLabel = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)data[i]).Field).FieldLabel;
                        ((MxInteger)((KeyFieldDefinition)ReturnValue[i]).Field).FieldName = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)data[i]).Field).FieldName;
                        ((MxInteger)((KeyFieldDefinition)ReturnValue[i]).Field).Tag = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)data[i]).Field).Tag;
                    }

                    else if (((Valraria.Data.KeyFieldDefinition)data[i]).Field.GetType() == typeof(Valraria.Data.MxString))
                    {
                        ((KeyFieldDefinition)ReturnValue[i]).Field = new MxString();
                        ((MxString)((KeyFieldDefinition)ReturnValue[i]).Field).MustBeUserOrGroupKey = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)data[i]).Field).MustBeUserOrGroupKey;
                        ((MxString)((KeyFieldDefinition)ReturnValue[i]).Field).MustBeUserKey = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)data[i]).Field).MustBeUserKey;
                        ((MxString)((KeyFieldDefinition)ReturnValue[i]).Field).MaximumCharacters = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)data[i]).Field).MaximumCharacters;
                        ((MxString)((KeyFieldDefinition)ReturnValue[i]).Field).MinimumCharacters = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)data[i]).Field).MinimumCharacters;
                        ((MxString)((KeyFieldDefinition)ReturnValue[i]).Field).Value = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)data[i]).Field).Value;
                        ((MxString)((KeyFieldDefinition)ReturnValue[i]).Field).Key = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)data[i]).Field).Key;
                        ((MxString)((KeyFieldDefinition)ReturnValue[i]).Field).OptionListDefined = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)data[i]).Field).OptionListDefined;
                        ((MxString)((KeyFieldDefinition)ReturnValue[i]).Field).OptionListExclusive = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)data[i]).Field).OptionListExclusive;
                        ((MxString)((KeyFieldDefinition)ReturnValue[i]).Field).Mandatory = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)data[i]).Field).Mandatory;
                        ((MxString)((KeyFieldDefinition)ReturnValue[i]).Field).OptionListId = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)data[i]).Field).OptionListId;
                        ((MxString)((KeyFieldDefinition)ReturnValue[i]).Field).ResourceId = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)data[i]).Field).ResourceId;
                        ((MxString)((KeyFieldDefinition)ReturnValue[i]).Field).Modifiable = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)data[i]).Field).Modifiable;
                        ((MxString)((KeyFieldDefinition)ReturnValue[i]).Field).FieldLabel = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)data[i]).Field).FieldLabel;
                        ((MxString)((KeyFieldDefinition)ReturnValue[i]).Field).FieldName = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)data[i]).Field).FieldName;
                        ((MxString)((KeyFieldDefinition)ReturnValue[i]).Field).Tag = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)data[i]).Field).Tag;
                    }

                    else if (((Valraria.Data.KeyFieldDefinition)data[i]).Field.GetType() == typeof(Valraria.Data.MxBoolean))
                    {
                        ((KeyFieldDefinition)ReturnValue[i]).Field = new MxBoolean();
                        ((MxBoolean)((KeyFieldDefinition)ReturnValue[i]).Field).Value = ((Valraria.Data.MxBoolean)((Valraria.Data.KeyFieldDefinition)data[i]).Field).Value;
                        ((MxBoolean)((KeyFieldDefinition)ReturnValue[i]).Field).Key = ((Valraria.Data.MxBoolean)((Valraria.Data.KeyFieldDefinition)data[i]).Field).Key;
                        ((MxBoolean)((KeyFieldDefinition)ReturnValue[i]).Field).OptionListDefined = ((Valraria.Data.MxBoolean)((Valraria.Data.KeyFieldDefinition)data[i]).Field).OptionListDefined;
                        ((MxBoolean)((KeyFieldDefinition)ReturnValue[i]).Field).OptionListExclusive = ((Valraria.Data.MxBoolean)((Valraria.Data.KeyFieldDefinition)data[i]).Field).OptionListExclusive;
                        ((MxBoolean)((KeyFieldDefinition)ReturnValue[i]).Field).Mandatory = ((Valraria.Data.MxBoolean)((Valraria.Data.KeyFieldDefinition)data[i]).Field).Mandatory;
                        ((MxBoolean)((KeyFieldDefinition)ReturnValue[i]).Field).OptionListId = ((Valraria.Data.MxBoolean)((Valraria.Data.KeyFieldDefinition)data[i]).Field).OptionListId;
                        ((MxBoolean)((KeyFieldDefinition)ReturnValue[i]).Field).ResourceId = ((Valraria.Data.MxBoolean)((Valraria.Data.KeyFieldDefinition)data[i]).Field).ResourceId;
                        ((MxBoolean)((KeyFieldDefinition)ReturnValue[i]).Field).Modifiable = ((Valraria.Data.MxBoolean)((Valraria.Data.KeyFieldDefinition)data[i]).Field).Modifiable;
                        ((MxBoolean)((KeyFieldDefinition)ReturnValue[i]).Field).FieldLabel = ((Valraria.Data.MxBoolean)((Valraria.Data.KeyFieldDefinition)data[i]).Field).FieldLabel;
                        ((MxBoolean)((KeyFieldDefinition)ReturnValue[i]).Field).FieldName = ((Valraria.Data.MxBoolean)((Valraria.Data.KeyFieldDefinition)data[i]).Field).FieldName;
                        ((MxBoolean)((KeyFieldDefinition)ReturnValue[i]).Field).Tag = ((Valraria.Data.MxBoolean)((Valraria.Data.KeyFieldDefinition)data[i]).Field).Tag;
                    }

                    else if (((Valraria.Data.KeyFieldDefinition)data[i]).Field.GetType() == typeof(Valraria.Data.MxDouble))
                    {
                        ((KeyFieldDefinition)ReturnValue[i]).Field = new MxDouble();
                        ((MxDouble)((KeyFieldDefinition)ReturnValue[i]).Field).DecimalPlaces = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)data[i]).Field).DecimalPlaces;
                        ((MxDouble)((KeyFieldDefinition)ReturnValue[i]).Field).MaximumValue = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)data[i]).Field).MaximumValue;
                        ((MxDouble)((KeyFieldDefinition)ReturnValue[i]).Field).MinimumValue = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)data[i]).Field).MinimumValue;
                        ((MxDouble)((KeyFieldDefinition)ReturnValue[i]).Field).Value = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)data[i]).Field).Value;
                        ((MxDouble)((KeyFieldDefinition)ReturnValue[i]).Field).Key = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)data[i]).Field).Key;
                        ((MxDouble)((KeyFieldDefinition)ReturnValue[i]).Field).OptionListDefined = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)data[i]).Field).OptionListDefined;
                        ((MxDouble)((KeyFieldDefinition)ReturnValue[i]).Field).OptionListExclusive = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)data[i]).Field).OptionListExclusive;
                        ((MxDouble)((KeyFieldDefinition)ReturnValue[i]).Field).Mandatory = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)data[i]).Field).Mandatory;
                        ((MxDouble)((KeyFieldDefinition)ReturnValue[i]).Field).OptionListId = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)data[i]).Field).OptionListId;
                        ((MxDouble)((KeyFieldDefinition)ReturnValue[i]).Field).ResourceId = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)data[i]).Field).ResourceId;
                        ((MxDouble)((KeyFieldDefinition)ReturnValue[i]).Field).Modifiable = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)data[i]).Field).Modifiable;
                        ((MxDouble)((KeyFieldDefinition)ReturnValue[i]).Field).FieldLabel = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)data[i]).Field).FieldLabel;
                        ((MxDouble)((KeyFieldDefinition)ReturnValue[i]).Field).FieldName = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)data[i]).Field).FieldName;
                        ((MxDouble)((KeyFieldDefinition)ReturnValue[i]).Field).Tag = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)data[i]).Field).Tag;
                    }

                    else if (((Valraria.Data.KeyFieldDefinition)data[i]).Field.GetType() == typeof(Valraria.Data.MxDateTime))
                    {
                        ((KeyFieldDefinition)ReturnValue[i]).Field = new MxDateTime();
                        ((MxDateTime)((KeyFieldDefinition)ReturnValue[i]).Field).NullPossible = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)data[i]).Field).NullPossible;
                        ((MxDateTime)((KeyFieldDefinition)ReturnValue[i]).Field).TimeValue = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)data[i]).Field).TimeValue;
                        ((MxDateTime)((KeyFieldDefinition)ReturnValue[i]).Field).DateValue = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)data[i]).Field).DateValue;
                        ((MxDateTime)((KeyFieldDefinition)ReturnValue[i]).Field).Value = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)data[i]).Field).Value;
                        ((MxDateTime)((KeyFieldDefinition)ReturnValue[i]).Field).MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
                        ((MxDateTime)((KeyFieldDefinition)ReturnValue[i]).Field).MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
                        ((MxDateTime)((KeyFieldDefinition)ReturnValue[i]).Field).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                        ((MxDateTime)((KeyFieldDefinition)ReturnValue[i]).Field).Key = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)data[i]).Field).Key;
                        ((MxDateTime)((KeyFieldDefinition)ReturnValue[i]).Field).OptionListDefined = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)data[i]).Field).OptionListDefined;
                        ((MxDateTime)((KeyFieldDefinition)ReturnValue[i]).Field).OptionListExclusive = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)data[i]).Field).OptionListExclusive;
                        ((MxDateTime)((KeyFieldDefinition)ReturnValue[i]).Field).Mandatory = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)data[i]).Field).Mandatory;
                        ((MxDateTime)((KeyFieldDefinition)ReturnValue[i]).Field).OptionListId = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)data[i]).Field).OptionListId;
                        ((MxDateTime)((KeyFieldDefinition)ReturnValue[i]).Field).ResourceId = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)data[i]).Field).ResourceId;
                        ((MxDateTime)((KeyFieldDefinition)ReturnValue[i]).Field).Modifiable = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)data[i]).Field).Modifiable;
                        ((MxDateTime)((KeyFieldDefinition)ReturnValue[i]).Field).FieldLabel = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)data[i]).Field).FieldLabel;
                        ((MxDateTime)((KeyFieldDefinition)ReturnValue[i]).Field).FieldName = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)data[i]).Field).FieldName;
                        ((MxDateTime)((KeyFieldDefinition)ReturnValue[i]).Field).Tag = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)data[i]).Field).Tag;
                    }

                    else if (((Valraria.Data.KeyFieldDefinition)data[i]).Field.GetType() == typeof(Valraria.Data.MxLong))
                    {
                        ((KeyFieldDefinition)ReturnValue[i]).Field = new MxLong();
                        ((MxLong)((KeyFieldDefinition)ReturnValue[i]).Field).MaximumValue = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)data[i]).Field).MaximumValue;
                        ((MxLong)((KeyFieldDefinition)ReturnValue[i]).Field).MinimumValue = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)data[i]).Field).MinimumValue;
                        ((MxLong)((KeyFieldDefinition)ReturnValue[i]).Field).Value = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)data[i]).Field).Value;
                        ((MxLong)((KeyFieldDefinition)ReturnValue[i]).Field).Key = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)data[i]).Field).Key;
                        ((MxLong)((KeyFieldDefinition)ReturnValue[i]).Field).OptionListDefined = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)data[i]).Field).OptionListDefined;
                        ((MxLong)((KeyFieldDefinition)ReturnValue[i]).Field).OptionListExclusive = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)data[i]).Field).OptionListExclusive;
                        ((MxLong)((KeyFieldDefinition)ReturnValue[i]).Field).Mandatory = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)data[i]).Field).Mandatory;
                        ((MxLong)((KeyFieldDefinition)ReturnValue[i]).Field).OptionListId = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)data[i]).Field).OptionListId;
                        ((MxLong)((KeyFieldDefinition)ReturnValue[i]).Field).ResourceId = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)data[i]).Field).ResourceId;
                        ((MxLong)((KeyFieldDefinition)ReturnValue[i]).Field).Modifiable = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)data[i]).Field).Modifiable;
                        ((MxLong)((KeyFieldDefinition)ReturnValue[i]).Field).FieldLabel = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)data[i]).Field).FieldLabel;
                        ((MxLong)((KeyFieldDefinition)ReturnValue[i]).Field).FieldName = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)data[i]).Field).FieldName;
                        ((MxLong)((KeyFieldDefinition)ReturnValue[i]).Field).Tag = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)data[i]).Field).Tag;
                    }

                    else if (((Valraria.Data.KeyFieldDefinition)data[i]).Field.GetType() == typeof(Valraria.Data.MxTable))
                    {
                        ((KeyFieldDefinition)ReturnValue[i]).Field = new MxTable();
                        ((MxTable)((KeyFieldDefinition)ReturnValue[i]).Field).Items = new Option[((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)data[i]).Field).Items.Count];
                        // The table's option list is copied the same way as the definition's
                        // Items: a new array sized to the source table's Count and a new Option
                        // per index with the same ten properties. For example, a source MxTable
                        // with two options gives a result MxTable whose Items has length 2, with
                        // entry 0 built from source option 0 and entry 1 from source option 1.
                        for (int j = 0; j < ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)data[i]).Field).Items.Count; j++)
                        {
                            ((MxTable)((KeyFieldDefinition)ReturnValue[i]).Field).Items[j] = new Option();
                            ((MxTable)((KeyFieldDefinition)ReturnValue[i]).Field).Items[j].Tag = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)data[i]).Field).Items[j].Tag;
                            ((MxTable)((KeyFieldDefinition)ReturnValue[i]).Field).Items[j].Default = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)data[i]).Field).Items[j].Default;
                            ((MxTable)((KeyFieldDefinition)ReturnValue[i]).Field).Items[j].Inactive = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)data[i]).Field).Items[j].Inactive;
                            ((MxTable)((KeyFieldDefinition)ReturnValue[i]).Field).Items[j].AlternateSortValue = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)data[i]).Field).Items[j].AlternateSortValue;
                            ((MxTable)((KeyFieldDefinition)ReturnValue[i]).Field).Items[j].FieldValue = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)data[i]).Field).Items[j].FieldValue;
                            ((MxTable)((KeyFieldDefinition)ReturnValue[i]).Field).Items[j].DisplayValue = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)data[i]).Field).Items[j].DisplayValue;
                            ((MxTable)((KeyFieldDefinition)ReturnValue[i]).Field).Items[j].InternalOptionListId = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)data[i]).Field).Items[j].InternalOptionListId;
                            ((MxTable)((KeyFieldDefinition)ReturnValue[i]).Field).Items[j].OptionListId = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)data[i]).Field).Items[j].OptionListId;
                            ((MxTable)((KeyFieldDefinition)ReturnValue[i]).Field).Items[j].OwnerAddressBook = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)data[i]).Field).Items[j].OwnerAddressBook;
                            ((MxTable)((KeyFieldDefinition)ReturnValue[i]).Field).Items[j].Key = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)data[i]).Field).Items[j].Key;
                        }
                        ((MxTable)((KeyFieldDefinition)ReturnValue[i]).Field).Key = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)data[i]).Field).Key;
                        ((MxTable)((KeyFieldDefinition)ReturnValue[i]).Field).OptionListDefined = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)data[i]).Field).OptionListDefined;
                        ((MxTable)((KeyFieldDefinition)ReturnValue[i]).Field).OptionListExclusive = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)data[i]).Field).OptionListExclusive;
                        ((MxTable)((KeyFieldDefinition)ReturnValue[i]).Field).Mandatory = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)data[i]).Field).Mandatory;
                        ((MxTable)((KeyFieldDefinition)ReturnValue[i]).Field).OptionListId = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)data[i]).Field).OptionListId;
                        ((MxTable)((KeyFieldDefinition)ReturnValue[i]).Field).ResourceId = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)data[i]).Field).ResourceId;
                        ((MxTable)((KeyFieldDefinition)ReturnValue[i]).Field).Modifiable = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)data[i]).Field).Modifiable;
                        ((MxTable)((KeyFieldDefinition)ReturnValue[i]).Field).FieldLabel = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)data[i]).Field).FieldLabel;
                        ((MxTable)((KeyFieldDefinition)ReturnValue[i]).Field).FieldName = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)data[i]).Field).FieldName;
                        ((MxTable)((KeyFieldDefinition)ReturnValue[i]).Field).Tag = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)data[i]).Field).Tag;
                    }
                    else
                    {
                        ((KeyFieldDefinition)ReturnValue[i]).Field.Key = ((Valraria.Data.KeyFieldDefinition)data[i]).Field.Key;
                        ((KeyFieldDefinition)ReturnValue[i]).Field.OptionListDefined = ((Valraria.Data.KeyFieldDefinition)data[i]).Field.OptionListDefined;
                        ((KeyFieldDefinition)ReturnValue[i]).Field.OptionListExclusive = ((Valraria.Data.KeyFieldDefinition)data[i]).Field.OptionListExclusive;
                        ((KeyFieldDefinition)ReturnValue[i]).Field.Mandatory = ((Valraria.Data.KeyFieldDefinition)data[i]).Field.Mandatory;
                        ((KeyFieldDefinition)ReturnValue[i]).Field.OptionListId = ((Valraria.Data.KeyFieldDefinition)data[i]).Field.OptionListId;
                        ((KeyFieldDefinition)ReturnValue[i]).Field.ResourceId = ((Valraria.Data.KeyFieldDefinition)data[i]).Field.ResourceId;
                        ((KeyFieldDefinition)ReturnValue[i]).Field.Modifiable = ((Valraria.Data.KeyFieldDefinition)data[i]).Field.Modifiable;
                        ((KeyFieldDefinition)ReturnValue[i]).Field.FieldLabel = ((Valraria.Data.KeyFieldDefinition)data[i]).Field.FieldLabel;
                        ((KeyFieldDefinition)ReturnValue[i]).Field.FieldName = ((Valraria.Data.KeyFieldDefinition)data[i]).Field.FieldName;
                        ((KeyFieldDefinition)ReturnValue[i]).Field.Tag = ((Valraria.Data.KeyFieldDefinition)data[i]).Field.Tag;
                    }
                }
                else
                {
                    // Every non-null entry whose exact type is not the library KeyFieldDefinition
                    // comes here, including any type derived from it, and all of them are returned
                    // as the base UdfDefinition type. Members that exist only on such a derived
                    // type are not carried over. The slot is filled with a new object first
                    // because the fresh array holds null.
                    ReturnValue[i] = new UdfDefinition();
                    // The properties from here to the Items array are the same eight scalar
                    // properties, in the same order, that the KeyFieldDefinition branch copies
                    // after KeyFieldSortValue.
                    ReturnValue[i].CodeId = data[i].CodeId;
                    ReturnValue[i].AnnuallyRecurringNoYear = data[i].AnnuallyRecurringNoYear;
                    ReturnValue[i].AnnuallyRecurringWithYear = data[i].AnnuallyRecurringWithYear;
                    ReturnValue[i].MaximumCharacters = data[i].MaximumCharacters;
                    // Encrypted is passed through as a flag only; this method neither encrypts nor
                    // decrypts any value it copies.
                    ReturnValue[i].Encrypted = data[i].Encrypted;
                    ReturnValue[i].AlternateSortValue = data[i].AlternateSortValue;
                    ReturnValue[i].UserClass = data[i].UserClass;
                    ReturnValue[i].UserInt = data[i].UserInt;

                    // The definition's option list is rebuilt as a new Option array of the same
                    // length as the source Items, so none of the result's Option objects is one of
                    // the source's. An empty source list gives a zero-length array rather than
                    // null.
                    ReturnValue[i].Items = new Option[data[i].Items.Count];
                    // Index j is used for both source and result, which keeps options in source
                    // order. For example, three source options give Items[0], Items[1] and
                    // Items[2], built from source options 0, 1 and 2.
                    for (int j = 0; j < data[i].Items.Count; j++)
                    {
                        // The slot must get a new Option before its properties are set, because a
                        // freshly created array holds null in every element and the assignments
                        // below would have no object to write to.
                        ReturnValue[i].Items[j] = new Option();
                        ReturnValue[i].Items[j].Tag = data[i].Items[j].Tag;
                        // Default and Inactive are copied per option, so the result keeps which
                        // option is marked default and which are inactive just as the source list
                        // had them.
                        ReturnValue[i].Items[j].Default = data[i].Items[j].Default;
                        ReturnValue[i].Items[j].Inactive = data[i].Items[j].Inactive;
                        ReturnValue[i].Items[j].AlternateSortValue = data[i].Items[j].AlternateSortValue;
                        ReturnValue[i].Items[j].FieldValue = data[i].Items[j].FieldValue;
                        ReturnValue[i].Items[j].DisplayValue = data[i].Items[j].DisplayValue;
                        // Both InternalOptionListId and OptionListId are copied for every option.
                        // They are separate properties, and the copy does not relate either of
                        // them to the field's own OptionListId.
                        ReturnValue[i].Items[j].InternalOptionListId = data[i].Items[j].InternalOptionListId;
                        ReturnValue[i].Items[j].OptionListId = data[i].Items[j].OptionListId;
                        // OwnerAddressBook is copied from the option as read; it is not compared
                        // with the address-book master used to create the access object.
                        ReturnValue[i].Items[j].OwnerAddressBook = data[i].Items[j].OwnerAddressBook;
                        // Key is copied like the other nine option properties. This loop and the
                        // three other option-copy loops in the method copy the same ten properties
                        // in the same order, so a property added to Option has to be added to all
                        // four.
                        ReturnValue[i].Items[j].Key = data[i].Items[j].Key;

                    }

                    // The remaining definition properties are copied after the option list, in the
                    // same order as in the KeyFieldDefinition branch, so the two branches can be
                    // compared line by line when one of them changes.
                    ReturnValue[i].TypeId = data[i].TypeId;
                    ReturnValue[i].DataType = data[i].DataType;
                    ReturnValue[i].Owner = data[i].Owner;
                    ReturnValue[i].Key = data[i].Key;
                    ReturnValue[i].Folder = data[i].Folder;
                    ReturnValue[i].FormulaStyle = data[i].FormulaStyle;
                    ReturnValue[i].YesNoStyle = data[i].YesNoStyle;
                    ReturnValue[i].SingleSelect = data[i].SingleSelect;
                    // Inactive and InInactiveFolder are copied as separate values; this method
                    // does not derive one from the other or from Folder.
                    ReturnValue[i].Inactive = data[i].Inactive;
                    ReturnValue[i].InInactiveFolder = data[i].InInactiveFolder;
                    ReturnValue[i].Mandatory = data[i].Mandatory;
                    ReturnValue[i].Modifiable = data[i].Modifiable;
                    // FieldName is copied here for the definition, and again separately for its
                    // Field object below. They are distinct properties, and neither is derived
                    // from the other in this method.
                    ReturnValue[i].FieldName = data[i].FieldName;
                    ReturnValue[i].Tag = data[i].Tag;

                    // This is the same exact-type dispatch on Field as in the KeyFieldDefinition
                    // branch, with the same seven types in the same order and the same null
                    // handling. Only the way the result is reached differs: ReturnValue[i] is
                    // already typed as UdfDefinition and needs no cast.
                    if (data[i].Field == null)
                        ReturnValue[i].Field = null;
                    else if (data[i].Field.GetType() == typeof(Valraria.Data.MxInteger))
                    {
                        // For an integer field, MaximumValue and MinimumValue are copied along
                        // with Value. This method does not check that Value lies between them; it
                        // passes all three through as read.
                        ReturnValue[i].Field = new MxInteger();
                        ((MxInteger)ReturnValue[i].Field).Value = ((Valraria.Data.MxInteger)data[i].Field).Value;
                        ((MxInteger)ReturnValue[i].Field).MaximumValue = ((Valraria.Data.MxInteger)data[i].Field).MaximumValue;
                        ((MxInteger)ReturnValue[i].Field).MinimumValue = ((Valraria.Data.MxInteger)data[i].Field).MinimumValue;
                        ((MxInteger)ReturnValue[i].Field).Key = ((Valraria.Data.MxInteger)data[i].Field).Key;
                        ((MxInteger)ReturnValue[i].Field).OptionListDefined = ((Valraria.Data.MxInteger)data[i].Field).OptionListDefined;
                        ((MxInteger)ReturnValue[i].Field).OptionListExclusive = ((Valraria.Data.MxInteger)data[i].Field).OptionListExclusive;
                        ((MxInteger)ReturnValue[i].Field).Mandatory = ((Valraria.Data.MxInteger)data[i].Field).Mandatory;
                        ((MxInteger)ReturnValue[i].Field).OptionListId = ((Valraria.Data.MxInteger)data[i].Field).OptionListId;
                        ((MxInteger)ReturnValue[i].Field).ResourceId = ((Valraria.Data.MxInteger)data[i].Field).ResourceId;
                        ((MxInteger)ReturnValue[i].Field).Modifiable = ((Valraria.Data.MxInteger)data[i].Field).Modifiable;
                        ((MxInteger)ReturnValue[i].Field).FieldLabel = ((Valraria.Data.MxInteger)data[i].Field).FieldLabel;
                        ((MxInteger)ReturnValue[i].Field).FieldName = ((Valraria.Data.MxInteger)data[i].Field).FieldName;
                        ((MxInteger)ReturnValue[i].Field).Tag = ((Valraria.Data.MxInteger)data[i].Field).Tag;
                    }

                    else if (data[i].Field.GetType() == typeof(Valraria.Data.MxString))
                    {
                        // A string field carries its own MaximumCharacters and MinimumCharacters,
                        // separate from the definition-level MaximumCharacters copied earlier.
                        // Both levels are copied, and the two MustBe flags are passed through
                        // unchanged.
                        ReturnValue[i].Field = new MxString();
                        ((MxString)ReturnValue[i].Field).MustBeUserOrGroupKey = ((Valraria.Data.MxString)data[i].Field).MustBeUserOrGroupKey;
                        ((MxString)ReturnValue[i].Field).MustBeUserKey = ((Valraria.Data.MxString)data[i].Field).MustBeUserKey;
                        ((MxString)ReturnValue[i].Field).MaximumCharacters = ((Valraria.Data.MxString)data[i].Field).MaximumCharacters;
                        ((MxString)ReturnValue[i].Field).MinimumCharacters = ((Valraria.Data.MxString)data[i].Field).MinimumCharacters;
                        ((MxString)ReturnValue[i].Field).Value = ((Valraria.Data.MxString)data[i].Field).Value;
                        ((MxString)ReturnValue[i].Field).Key = ((Valraria.Data.MxString)data[i].Field).Key;
                        ((MxString)ReturnValue[i].Field).OptionListDefined = ((Valraria.Data.MxString)data[i].Field).OptionListDefined;
                        ((MxString)ReturnValue[i].Field).OptionListExclusive = ((Valraria.Data.MxString)data[i].Field).OptionListExclusive;
                        ((MxString)ReturnValue[i].Field).Mandatory = ((Valraria.Data.MxString)data[i].Field).Mandatory;
                        ((MxString)ReturnValue[i].Field).OptionListId = ((Valraria.Data.MxString)data[i].Field).OptionListId;
                        ((MxString)ReturnValue[i].Field).ResourceId = ((Valraria.Data.MxString)data[i].Field).ResourceId;
                        ((MxString)ReturnValue[i].Field).Modifiable = ((Valraria.Data.MxString)data[i].Field).Modifiable;
                        ((MxString)ReturnValue[i].Field).FieldLabel = ((Valraria.Data.MxString)data[i].Field).FieldLabel;
                        ((MxString)ReturnValue[i].Field).FieldName = ((Valraria.Data.MxString)data[i].Field).FieldName;
                        ((MxString)ReturnValue[i].Field).Tag = ((Valraria.Data.MxString)data[i].Field).Tag;
                    }

                    else if (data[i].Field.GetType() == typeof(Valraria.Data.MxBoolean))
                    {
                        // A boolean field has no type-specific property other than Value, so its
                        // block copies Value and then the common field properties.
                        ReturnValue[i].Field = new MxBoolean();
                        ((MxBoolean)ReturnValue[i].Field).Value = ((Valraria.Data.MxBoolean)data[i].Field).Value;
                        ((MxBoolean)ReturnValue[i].Field).Key = ((Valraria.Data.MxBoolean)data[i].Field).Key;
                        ((MxBoolean)ReturnValue[i].Field).OptionListDefined = ((Valraria.Data.MxBoolean)data[i].Field).OptionListDefined;
                        ((MxBoolean)ReturnValue[i].Field).OptionListExclusive = ((Valraria.Data.MxBoolean)data[i].Field).OptionListExclusive;
                        ((MxBoolean)ReturnValue[i].Field).Mandatory = ((Valraria.Data.MxBoolean)data[i].Field).Mandatory;
                        ((MxBoolean)ReturnValue[i].Field).OptionListId = ((Valraria.Data.MxBoolean)data[i].Field).OptionListId;
                        ((MxBoolean)ReturnValue[i].Field).ResourceId = ((Valraria.Data.MxBoolean)data[i].Field).ResourceId;
                        ((MxBoolean)ReturnValue[i].Field).Modifiable = ((Valraria.Data.MxBoolean)data[i].Field).Modifiable;
                        ((MxBoolean)ReturnValue[i].Field).FieldLabel = ((Valraria.Data.MxBoolean)data[i].Field).FieldLabel;
                        ((MxBoolean)ReturnValue[i].Field).FieldName = ((Valraria.Data.MxBoolean)data[i].Field).FieldName;
                        ((MxBoolean)ReturnValue[i].Field).Tag = ((Valraria.Data.MxBoolean)data[i].Field).Tag;
                    }

                    else if (data[i].Field.GetType() == typeof(Valraria.Data.MxDouble))
                    {
                        // For a double field, DecimalPlaces is copied together with the bounds and
                        // Value. This method applies no rounding or range check of its own.
                        ReturnValue[i].Field = new MxDouble();
                        ((MxDouble)ReturnValue[i].Field).DecimalPlaces = ((Valraria.Data.MxDouble)data[i].Field).DecimalPlaces;
                        ((MxDouble)ReturnValue[i].Field).MaximumValue = ((Valraria.Data.MxDouble)data[i].Field).MaximumValue;
                        ((MxDouble)ReturnValue[i].Field).MinimumValue = ((Valraria.Data.MxDouble)data[i].Field).MinimumValue;
                        ((MxDouble)ReturnValue[i].Field).Value = ((Valraria.Data.MxDouble)data[i].Field).Value;
                        ((MxDouble)ReturnValue[i].Field).Key = ((Valraria.Data.MxDouble)data[i].Field).Key;
                        ((MxDouble)ReturnValue[i].Field).OptionListDefined = ((Valraria.Data.MxDouble)data[i].Field).OptionListDefined;
                        ((MxDouble)ReturnValue[i].Field).OptionListExclusive = ((Valraria.Data.MxDouble)data[i].Field).OptionListExclusive;
                        ((MxDouble)ReturnValue[i].Field).Mandatory = ((Valraria.Data.MxDouble)data[i].Field).Mandatory;
                        ((MxDouble)ReturnValue[i].Field).OptionListId = ((Valraria.Data.MxDouble)data[i].Field).OptionListId;
                        ((MxDouble)ReturnValue[i].Field).ResourceId = ((Valraria.Data.MxDouble)data[i].Field).ResourceId;
                        ((MxDouble)ReturnValue[i].Field).Modifiable = ((Valraria.Data.MxDouble)data[i].Field).Modifiable;
                        ((MxDouble)ReturnValue[i].Field).FieldLabel = ((Valraria.Data.MxDouble)data[i].Field).FieldLabel;
                        ((MxDouble)ReturnValue[i].Field).FieldName = ((Valraria.Data.MxDouble)data[i].Field).FieldName;
                        ((MxDouble)ReturnValue[i].Field).Tag = ((Valraria.Data.MxDouble)data[i].Field).Tag;
                    }

                    else if (data[i].Field.GetType() == typeof(Valraria.Data.MxDateTime))
                    {
                        // NullPossible, TimeValue, DateValue and Value come from the source field
                        // instance. The three pattern properties are taken from static members of
                        // the library MxDateTime type, so every MxDateTime result carries the same
                        // patterns whatever the source field holds. The KeyFieldDefinition branch
                        // does the same.
                        ReturnValue[i].Field = new MxDateTime();
                        ((MxDateTime)ReturnValue[i].Field).NullPossible = ((Valraria.Data.MxDateTime)data[i].Field).NullPossible;
                        ((MxDateTime)ReturnValue[i].Field).TimeValue = ((Valraria.Data.MxDateTime)data[i].Field).TimeValue;
                        ((MxDateTime)ReturnValue[i].Field).DateValue = ((Valraria.Data.MxDateTime)data[i].Field).DateValue;
                        ((MxDateTime)ReturnValue[i].Field).Value = ((Valraria.Data.MxDateTime)data[i].Field).Value;
                        ((MxDateTime)ReturnValue[i].Field).MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
                        ((MxDateTime)ReturnValue[i].Field).MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
                        ((MxDateTime)ReturnValue[i].Field).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                        ((MxDateTime)ReturnValue[i].Field).Key = ((Valraria.Data.MxDateTime)data[i].Field).Key;
                        ((MxDateTime)ReturnValue[i].Field).OptionListDefined = ((Valraria.Data.MxDateTime)data[i].Field).OptionListDefined;
                        ((MxDateTime)ReturnValue[i].Field).OptionListExclusive = ((Valraria.Data.MxDateTime)data[i].Field).OptionListExclusive;
                        ((MxDateTime)ReturnValue[i].Field).Mandatory = ((Valraria.Data.MxDateTime)data[i].Field).Mandatory;
                        ((MxDateTime)ReturnValue[i].Field).OptionListId = ((Valraria.Data.MxDateTime)data[i].Field).OptionListId;
                        ((MxDateTime)ReturnValue[i].Field).ResourceId = ((Valraria.Data.MxDateTime)data[i].Field).ResourceId;
                        ((MxDateTime)ReturnValue[i].Field).Modifiable = ((Valraria.Data.MxDateTime)data[i].Field).Modifiable;
                        ((MxDateTime)ReturnValue[i].Field).FieldLabel = ((Valraria.Data.MxDateTime)data[i].Field).FieldLabel;
                        ((MxDateTime)ReturnValue[i].Field).FieldName = ((Valraria.Data.MxDateTime)data[i].Field).FieldName;
                        ((MxDateTime)ReturnValue[i].Field).Tag = ((Valraria.Data.MxDateTime)data[i].Field).Tag;
                    }

                    else if (data[i].Field.GetType() == typeof(Valraria.Data.MxLong))
                    {
                        // A long field is copied like the integer one: the bounds and Value first,
                        // then the common properties.
                        ReturnValue[i].Field = new MxLong();
                        ((MxLong)ReturnValue[i].Field).MaximumValue = ((Valraria.Data.MxLong)data[i].Field).MaximumValue;
                        ((MxLong)ReturnValue[i].Field).MinimumValue = ((Valraria.Data.MxLong)data[i].Field).MinimumValue;
                        ((MxLong)ReturnValue[i].Field).Value = ((Valraria.Data.MxLong)data[i].Field).Value;
                        ((MxLong)ReturnValue[i].Field).Key = ((Valraria.Data.MxLong)data[i].Field).Key;
                        ((MxLong)ReturnValue[i].Field).OptionListDefined = ((Valraria.Data.MxLong)data[i].Field).OptionListDefined;
                        ((MxLong)ReturnValue[i].Field).OptionListExclusive = ((Valraria.Data.MxLong)data[i].Field).OptionListExclusive;
                        ((MxLong)ReturnValue[i].Field).Mandatory = ((Valraria.Data.MxLong)data[i].Field).Mandatory;
                        ((MxLong)ReturnValue[i].Field).OptionListId = ((Valraria.Data.MxLong)data[i].Field).OptionListId;
                        ((MxLong)ReturnValue[i].Field).ResourceId = ((Valraria.Data.MxLong)data[i].Field).ResourceId;
                        ((MxLong)ReturnValue[i].Field).Modifiable = ((Valraria.Data.MxLong)data[i].Field).Modifiable;
                        ((MxLong)ReturnValue[i].Field).FieldLabel = ((Valraria.Data.MxLong)data[i].Field).FieldLabel;
                        ((MxLong)ReturnValue[i].Field).FieldName = ((Valraria.Data.MxLong)data[i].Field).FieldName;
                        ((MxLong)ReturnValue[i].Field).Tag = ((Valraria.Data.MxLong)data[i].Field).Tag;
                    }

                    else if (data[i].Field.GetType() == typeof(Valraria.Data.MxTable))
                    {
                        // A table field's content is its option list, rebuilt as new Option
                        // objects; no Value property is copied for this type.
                        ReturnValue[i].Field = new MxTable();
                        ((MxTable)ReturnValue[i].Field).Items = new Option[((Valraria.Data.MxTable)data[i].Field).Items.Count];
                        // This is the same ten-property option copy as the definition's Items
                        // loop. The bound is the source table's Items.Count, which also sized the
                        // new array.
                        for (int j = 0; j < ((Valraria.Data.MxTable)data[i].Field).Items.Count; j++)
                        {
                            ((MxTable)ReturnValue[i].Field).Items[j] = new Option();
                            ((MxTable)ReturnValue[i].Field).Items[j].Tag = ((Valraria.Data.MxTable)data[i].Field).Items[j].Tag;
                            ((MxTable)ReturnValue[i].Field).Items[j].Default = ((Valraria.Data.MxTable)data[i].Field).Items[j].Default;
                            ((MxTable)ReturnValue[i].Field).Items[j].Inactive = ((Valraria.Data.MxTable)data[i].Field).Items[j].Inactive;
                            ((MxTable)ReturnValue[i].Field).Items[j].AlternateSortValue = ((Valraria.Data.MxTable)data[i].Field).Items[j].AlternateSortValue;
                            ((MxTable)ReturnValue[i].Field).Items[j].FieldValue = ((Valraria.Data.MxTable)data[i].Field).Items[j].FieldValue;
                            ((MxTable)ReturnValue[i].Field).Items[j].DisplayValue = ((Valraria.Data.MxTable)data[i].Field).Items[j].DisplayValue;
                            ((MxTable)ReturnValue[i].Field).Items[j].InternalOptionListId = ((Valraria.Data.MxTable)data[i].Field).Items[j].InternalOptionListId;
                            ((MxTable)ReturnValue[i].Field).Items[j].OptionListId = ((Valraria.Data.MxTable)data[i].Field).Items[j].OptionListId;
                            ((MxTable)ReturnValue[i].Field).Items[j].OwnerAddressBook = ((Valraria.Data.MxTable)data[i].Field).Items[j].OwnerAddressBook;
                            ((MxTable)ReturnValue[i].Field).Items[j].Key = ((Valraria.Data.MxTable)data[i].Field).Items[j].Key;
                        }
                        ((MxTable)ReturnValue[i].Field).Key = ((Valraria.Data.MxTable)data[i].Field).Key;
                        ((MxTable)ReturnValue[i].Field).OptionListDefined = ((Valraria.Data.MxTable)data[i].Field).OptionListDefined;
                        ((MxTable)ReturnValue[i].Field).OptionListExclusive = ((Valraria.Data.MxTable)data[i].Field).OptionListExclusive;
                        ((MxTable)ReturnValue[i].Field).Mandatory = ((Valraria.Data.MxTable)data[i].Field).Mandatory;
                        ((MxTable)ReturnValue[i].Field).OptionListId = ((Valraria.Data.MxTable)data[i].Field).OptionListId;
                        ((MxTable)ReturnValue[i].Field).ResourceId = ((Valraria.Data.MxTable)data[i].Field).ResourceId;
                        ((MxTable)ReturnValue[i].Field).Modifiable = ((Valraria.Data.MxTable)data[i].Field).Modifiable;
                        ((MxTable)ReturnValue[i].Field).FieldLabel = ((Valraria.Data.MxTable)data[i].Field).FieldLabel;
                        ((MxTable)ReturnValue[i].Field).FieldName = ((Valraria.Data.MxTable)data[i].Field).FieldName;
                        ((MxTable)ReturnValue[i].Field).Tag = ((Valraria.Data.MxTable)data[i].Field).Tag;
                    }
                    else
                    {
                        // Reached for a non-null Field whose exact type is none of the seven
                        // above. This branch creates no new object: it assigns only the common
                        // properties through the result definition's Field reference as it stands,
                        // so values specific to such a field type are not copied.
                        ReturnValue[i].Field.Key = data[i].Field.Key;
                        ReturnValue[i].Field.OptionListDefined = data[i].Field.OptionListDefined;
                        ReturnValue[i].Field.OptionListExclusive = data[i].Field.OptionListExclusive;
                        ReturnValue[i].Field.Mandatory = data[i].Field.Mandatory;
                        ReturnValue[i].Field.OptionListId = data[i].Field.OptionListId;
                        // ResourceId is one of the common properties, so it is copied even for
                        // field types that have no dedicated branch.
                        ReturnValue[i].Field.ResourceId = data[i].Field.ResourceId;
                        ReturnValue[i].Field.Modifiable = data[i].Field.Modifiable;
                        // FieldLabel is copied as the read returned it, after PopulateFieldLabels
                        // was set to false on the access object.
                        ReturnValue[i].Field.FieldLabel = data[i].Field.FieldLabel;
                        ReturnValue[i].Field.FieldName = data[i].Field.FieldName;
                        ReturnValue[i].Field.Tag = data[i].Field.Tag;
                    }


                }
            }

        }
        catch (MxException e)
        {
            // Reached only for an MxException. Everything the try block did before the throw stays
            // in place. ReturnValue may already hold the new array with slots filled up to the
            // failing entry, or it still holds the caller's original value if the failure came
            // before the array was created.
            ret = false;
            // A new ErrorMessage is created only on failure, so a non-null errMsg always goes with
            // a false return.
            errMsg = new ErrorMessage();
            // Detail and Message come from the exception's ErrorDetail and ErrorMessage
            // properties, giving the caller the library's own error text rather than a message
            // built here.
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        // A single return point reports the outcome: true unless the MxException handler ran.
        return ret;

    }


}
