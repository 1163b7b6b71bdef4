/*
 * Reads the user-defined field definitions for a parent key and a field key, and returns them to a
 * web client as newly built copies. Each call follows one path: get an address book master, log in
 * through it to create a UdfAccess, turn label population off, read the definition list, then walk
 * that list once and build a matching output object for each entry. The outer type is chosen by
 * the exact runtime type of the entry: KeyFieldDefinition or the generic UdfDefinition. The nested
 * Field is then chosen among seven MxField types, and Option arrays are copied item by item. A
 * Valraria.Data.MxException anywhere in that path becomes a false return with an ErrorMessage. The
 * method keeps no state between calls.
 */
using System.Web.Services;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
        /// <summary>
        /// Web method that logs in with sLoginString and returns the user-defined field definitions
        /// read under sParentKey and sFieldKey. ReturnValue is replaced with plain copies the web
        /// service can serialize. The method returns true on success. On a
        /// Valraria.Data.MxException it returns false and fills errMsg. Any other exception type
        /// is not caught here and leaves the method.
        /// </summary>
        [WebMethod]
        public bool UdfAccessReadUdfDefinitionList (
            string sLoginString, //login string
            string sParentKey, //key
            string sFieldKey, //key
            ref UdfDefinition[] ReturnValue,
            out ErrorMessage errMsg //message
        )
        {
            // Stays true unless the MxException handler runs, so a successful call returns true
            // with errMsg still null.
            bool retVal = true;
            // An out parameter must be assigned on every path, so errMsg is cleared before
            // anything can throw. Callers get null on success.
            errMsg = null;
            // The try covers the whole read and copy. An MxException from GetAddressBookMaster,
            // CreateUdfAccess, ReadUdfDefinitionList or any property read during the copy ends in
            // the catch below. ReturnValue is a ref parameter whose incoming value is never read.
            // If the exception comes before the new array is assigned, the caller keeps the array
            // it passed in. After that point the caller gets the new, partly filled array instead.
            try
            {

                // Every call builds its access objects from this address book master. No state
                // from an earlier request is reused here.
                Valraria.Data.AddressBookMaster addressBookMaster = GetAddressBookMaster();

                // login to UdfAccess
                Valraria.Data.UdfAccess udfAccess = addressBookMaster.CreateUdfAccess(sLoginString);
                // Labels are not requested from the library, so FieldLabel values copied below are
                // whatever the library leaves when label population is off.
                udfAccess.PopulateFieldLabels = false;

                // call the function on UdfAccess
                Valraria.Data.UdfDefinitionList retList = udfAccess.ReadUdfDefinitionList(
                        sParentKey, 
                        sFieldKey 
                        );

                // convert the list to an array
                ReturnValue = new UdfDefinition[retList.Count];
                // Output index i always matches input index i, so order and length are kept. An
                // empty list gives a zero-length array, not null.
                for (int i = 0; i < retList.Count; i++)
                {
                    // A null entry stays null at the same position, so indexes still line up with
                    // the source list.
                    if (retList[i] == null)
                        ReturnValue[i] = null;
                    else if (retList[i].GetType() == typeof(Valraria.Data.KeyFieldDefinition))
                    {
                        // The check is on the exact runtime type. A class derived from
                        // Valraria.Data.KeyFieldDefinition would not match and would fall through
                        // to the plain UdfDefinition copy, losing KeyFieldSortValue. This branch
                        // must stay ahead of the generic branch, which would accept any
                        // definition.
                        ReturnValue[i] = new KeyFieldDefinition();
                        ((KeyFieldDefinition)ReturnValue[i]).KeyFieldSortValue = ((Valraria.Data.KeyFieldDefinition)retList[i]).KeyFieldSortValue;
                        ((KeyFieldDefinition)ReturnValue[i]).CodeId = ((Valraria.Data.KeyFieldDefinition)retList[i]).CodeId;
                        ((KeyFieldDefinition)ReturnValue[i]).AnnuallyRecurringNoYear = ((Valraria.Data.KeyFieldDefinition)retList[i]).AnnuallyRecurringNoYear;
                        ((KeyFieldDefinition)ReturnValue[i]).AnnuallyRecurringWithYear = ((Valraria.Data.KeyFieldDefinition)retList[i]).AnnuallyRecurringWithYear;
                        ((KeyFieldDefinition)ReturnValue[i]).MaximumCharacters = ((Valraria.Data.KeyFieldDefinition)retList[i]).MaximumCharacters;
                        ((KeyFieldDefinition)ReturnValue[i]).Encrypted = ((Valraria.Data.KeyFieldDefinition)retList[i]).Encrypted;
                        ((KeyFieldDefinition)ReturnValue[i]).AlternateSortValue = ((Valraria.Data.KeyFieldDefinition)retList[i]).AlternateSortValue;
                        ((KeyFieldDefinition)ReturnValue[i]).UserClass = ((Valraria.Data.KeyFieldDefinition)retList[i]).UserClass;
                        ((KeyFieldDefinition)ReturnValue[i]).UserInt = ((Valraria.Data.KeyFieldDefinition)retList[i]).UserInt;
                        ((KeyFieldDefinition)ReturnValue[i]).Items = new Option[((Valraria.Data.KeyFieldDefinition)retList[i]).Items.Count];
                        // Option items are copied one by one into new Option objects, so the
                        // serialized array holds no references to library objects. Items.Count
                        // must match the array size made on the line above. An empty Items list
                        // gives an empty array.
                        for (int j = 0; j < ((Valraria.Data.KeyFieldDefinition)retList[i]).Items.Count; j++)
                        {
                            ((KeyFieldDefinition)ReturnValue[i]).Items[j] = new Option();
                            ((KeyFieldDefinition)ReturnValue[i]).Items[j].Tag = ((Valraria.Data.KeyFieldDefinition)retList[i]).Items[j].Tag;
                            ((KeyFieldDefinition)ReturnValue[i]).Items[j].Default = ((Valraria.Data.KeyFieldDefinition)retList[i]).Items[j].Default;
                            ((KeyFieldDefinition)ReturnValue[i]).Items[j].Inactive = ((Valraria.Data.KeyFieldDefinition)retList[i]).Items[j].Inactive;
                            ((KeyFieldDefinition)ReturnValue[i]).Items[j].AlternateSortValue = ((Valraria.Data.KeyFieldDefinition)retList[i]).Items[j].AlternateSortValue;
                            ((KeyFieldDefinition)ReturnValue[i]).Items[j].FieldValue = ((Valraria.Data.KeyFieldDefinition)retList[i]).Items[j].FieldValue;
                            ((KeyFieldDefinition)ReturnValue[i]).Items[j].DisplayValue = ((Valraria.Data.KeyFieldDefinition)retList[i]).Items[j].DisplayValue;
                            ((KeyFieldDefinition)ReturnValue[i]).Items[j].InternalOptionListId = ((Valraria.Data.KeyFieldDefinition)retList[i]).Items[j].InternalOptionListId;
                            ((KeyFieldDefinition)ReturnValue[i]).Items[j].OptionListId = ((Valraria.Data.KeyFieldDefinition)retList[i]).Items[j].OptionListId;
                            ((KeyFieldDefinition)ReturnValue[i]).Items[j].OwnerAddressBook = ((Valraria.Data.KeyFieldDefinition)retList[i]).Items[j].OwnerAddressBook;
                            ((KeyFieldDefinition)ReturnValue[i]).Items[j].Key = ((Valraria.Data.KeyFieldDefinition)retList[i]).Items[j].Key;
                        }
                        ((KeyFieldDefinition)ReturnValue[i]).TypeId = ((Valraria.Data.KeyFieldDefinition)retList[i]).TypeId;
                        ((KeyFieldDefinition)ReturnValue[i]).DataType = ((Valraria.Data.KeyFieldDefinition)retList[i]).DataType;
                        ((KeyFieldDefinition)ReturnValue[i]).Owner = ((Valraria.Data.KeyFieldDefinition)retList[i]).Owner;
                        ((KeyFieldDefinition)ReturnValue[i]).Key = ((Valraria.Data.KeyFieldDefinition)retList[i]).Key;
                        ((KeyFieldDefinition)ReturnValue[i]).Folder = ((Valraria.Data.KeyFieldDefinition)retList[i]).Folder;
                        ((KeyFieldDefinition)ReturnValue[i]).FormulaStyle = ((Valraria.Data.KeyFieldDefinition)retList[i]).FormulaStyle;
                        ((KeyFieldDefinition)ReturnValue[i]).YesNoStyle = ((Valraria.Data.KeyFieldDefinition)retList[i]).YesNoStyle;
                        ((KeyFieldDefinition)ReturnValue[i]).SingleSelect = ((Valraria.Data.KeyFieldDefinition)retList[i]).SingleSelect;
                        ((KeyFieldDefinition)ReturnValue[i]).Inactive = ((Valraria.Data.KeyFieldDefinition)retList[i]).Inactive;
                        ((KeyFieldDefinition)ReturnValue[i]).InInactiveFolder = ((Valraria.Data.KeyFieldDefinition)retList[i]).InInactiveFolder;
                        ((KeyFieldDefinition)ReturnValue[i]).Mandatory = ((Valraria.Data.KeyFieldDefinition)retList[i]).Mandatory;
                        ((KeyFieldDefinition)ReturnValue[i]).Modifiable = ((Valraria.Data.KeyFieldDefinition)retList[i]).Modifiable;
                        ((KeyFieldDefinition)ReturnValue[i]).FieldName = ((Valraria.Data.KeyFieldDefinition)retList[i]).FieldName;
                        ((KeyFieldDefinition)ReturnValue[i]).Tag = ((Valraria.Data.KeyFieldDefinition)retList[i]).Tag;
                        // The typed field is rebuilt by its exact runtime type, in this order:
                        // integer, string, boolean, double, date-time, long, table. Each branch
                        // copies its own type's members first, then the members common to MxField.
                        // A derived field type matches none of the listed types.
                        if (((Valraria.Data.KeyFieldDefinition)retList[i]).Field == null)
                            ((KeyFieldDefinition)ReturnValue[i]).Field = null;
                        else if (((Valraria.Data.KeyFieldDefinition)retList[i]).Field.GetType() == typeof(Valraria.Data.MxInteger))
                        {
                            ((KeyFieldDefinition)ReturnValue[i]).Field = new MxInteger();
                            ((MxInteger)((KeyFieldDefinition)ReturnValue[i]).Field).Value = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)retList[i]).Field).Value;
                            ((MxInteger)((KeyFieldDefinition)ReturnValue[i]).Field).MaximumValue = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)retList[i]).Field).MaximumValue;
                            ((MxInteger)((KeyFieldDefinition)ReturnValue[i]).Field).MinimumValue = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)retList[i]).Field).MinimumValue;
                            ((MxInteger)((KeyFieldDefinition)ReturnValue[i]).Field).Key = ((Valraria.Data.MxField)((Valraria.Data.KeyFieldDefinition)retList[i]).Field).Key;
                            ((MxInteger)((KeyFieldDefinition)ReturnValue[i]).Field).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.KeyFieldDefinition)retList[i]).Field).OptionListDefined;
                            ((MxInteger)((KeyFieldDefinition)ReturnValue[i]).Field).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.KeyFieldDefinition)retList[i]).Field).OptionListExclusive;
                            ((MxInteger)((KeyFieldDefinition)ReturnValue[i]).Field).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.KeyFieldDefinition)retList[i]).Field).Mandatory;
                            ((MxInteger)((KeyFieldDefinition)ReturnValue[i]).Field).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.KeyFieldDefinition)retList[i]).Field).OptionListId;
                            ((MxInteger)((KeyFieldDefinition)ReturnValue[i]).Field).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.KeyFieldDefinition)retList[i]).Field).ResourceId;
                            ((MxInteger)((KeyFieldDefinition)ReturnValue[i]).Field).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.KeyFieldDefinition)retList[i]).Field).Modifiable;
                            ((MxInteger)((KeyFieldDefinition)ReturnValue[i]).Field).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.KeyFieldDefinition)retList[i]).Field).FieldLabel;
                            ((MxInteger)((KeyFieldDefinition)ReturnValue[i]).Field).FieldName = ((Valraria.Data.MxField)((Valraria.Data.KeyFieldDefinition)retList[i]).Field).FieldName;
                            ((MxInteger)((KeyFieldDefinition)ReturnValue[i]).Field).Tag = ((Valraria.Data.MxField)((Valraria.Data.KeyFieldDefinition)retList[i]).Field).Tag;
                        }
                        else if (((Valraria.Data.KeyFieldDefinition)retList[i]).Field.GetType() == typeof(Valraria.Data.MxString))
                        {
                            ((KeyFieldDefinition)ReturnValue[i]).Field = new MxString();
                            ((MxString)((KeyFieldDefinition)ReturnValue[i]).Field).MustBeUserOrGroupKey = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)retList[i]).Field).MustBeUserOrGroupKey;
                            ((MxString)((KeyFieldDefinition)ReturnValue[i]).Field).MustBeUserKey = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)retList[i]).Field).MustBeUserKey;
                            ((MxString)((KeyFieldDefinition)ReturnValue[i]).Field).MaximumCharacters = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)retList[i]).Field).MaximumCharacters;
                            ((MxString)((KeyFieldDefinition)ReturnValue[i]).Field).MinimumCharacters = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)retList[i]).Field).MinimumCharacters;
                            ((MxString)((KeyFieldDefinition)ReturnValue[i]).Field).Value = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)retList[i]).Field).Value;
                            ((MxString)((KeyFieldDefinition)ReturnValue[i]).Field).Key = ((Valraria.Data.MxField)((Valraria.Data.KeyFieldDefinition)retList[i]).Field).Key;
                            ((MxString)((KeyFieldDefinition)ReturnValue[i]).Field).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.KeyFieldDefinition)retList[i]).Field).OptionListDefined;
                            ((MxString)((KeyFieldDefinition)ReturnValue[i]).Field).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.KeyFieldDefinition)retList[i]).Field).OptionListExclusive;
                            ((MxString)((KeyFieldDefinition)ReturnValue[i]).Field).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.KeyFieldDefinition)retList[i]).Field).Mandatory;
                            ((MxString)((KeyFieldDefinition)ReturnValue[i]).Field).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.KeyFieldDefinition)retList[i]).Field).OptionListId;
                            ((MxString)((KeyFieldDefinition)ReturnValue[i]).Field).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.KeyFieldDefinition)retList[i]).Field).ResourceId;
                            ((MxString)((KeyFieldDefinition)ReturnValue[i]).Field).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.KeyFieldDefinition)retList[i]).Field).Modifiable;
                            ((MxString)((KeyFieldDefinition)ReturnValue[i]).Field).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.KeyFieldDefinition)retList[i]).Field).FieldLabel;
                            ((MxString)((KeyFieldDefinition)ReturnValue[i]).Field).FieldName = ((Valraria.Data.MxField)((Valraria.Data.KeyFieldDefinition)retList[i]).Field).FieldName;
                            ((MxString)((KeyFieldDefinition)ReturnValue[i]).Field).Tag = ((Valraria.Data.MxField)((Valraria.Data.KeyFieldDefinition)retList[i]).Field).Tag;
                        }
                        else if (((Valraria.Data.KeyFieldDefinition)retList[i]).Field.GetType() == typeof(Valraria.Data.MxBoolean))
                        {
                            ((KeyFieldDefinition)ReturnValue[i]).Field = new MxBoolean();
                            ((MxBoolean)((KeyFieldDefinition)ReturnValue[i]).Field).Value = ((Valraria.Data.MxBoolean)((Valraria.Data.KeyFieldDefinition)retList[i]).Field).Value;
                            ((MxBoolean)((KeyFieldDefinition)ReturnValue[i]).Field).Key = ((Valraria.Data.MxField)((Valraria.Data.KeyFieldDefinition)retList[i]).Field).Key;
                            ((MxBoolean)((KeyFieldDefinition)ReturnValue[i]).Field).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.KeyFieldDefinition)retList[i]).Field).OptionListDefined;
                            ((MxBoolean)((KeyFieldDefinition)ReturnValue[i]).Field).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.KeyFieldDefinition)retList[i]).Field).OptionListExclusive;
                            ((MxBoolean)((KeyFieldDefinition)ReturnValue[i]).Field).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.KeyFieldDefinition)retList[i]).Field).Mandatory;
                            ((MxBoolean)((KeyFieldDefinition)ReturnValue[i]).Field).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.KeyFieldDefinition)retList[i]).Field).OptionListId;
                            ((MxBoolean)((KeyFieldDefinition)ReturnValue[i]).Field).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.KeyFieldDefinition)retList[i]).Field).ResourceId;
                            ((MxBoolean)((KeyFieldDefinition)ReturnValue[i]).Field).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.KeyFieldDefinition)retList[i]).Field).Modifiable;
                            ((MxBoolean)((KeyFieldDefinition)ReturnValue[i]).Field).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.KeyFieldDefinition)retList[i]).Field).FieldLabel;
                            ((MxBoolean)((KeyFieldDefinition)ReturnValue[i]).Field).FieldName = ((Valraria.Data.MxField)((Valraria.Data.KeyFieldDefinition)retList[i]).Field).FieldName;
                            ((MxBoolean)((KeyFieldDefinition)ReturnValue[i]).Field).Tag = ((Valraria.Data.MxField)((Valraria.Data.KeyFieldDefinition)retList[i]).Field).Tag;
                        }
                        else if (((Valraria.Data.KeyFieldDefinition)retList[i]).Field.GetType() == typeof(Valraria.Data.MxDouble))
                        {
                            ((KeyFieldDefinition)ReturnValue[i]).Field = new MxDouble();
                            ((MxDouble)((KeyFieldDefinition)ReturnValue[i]).Field).DecimalPlaces = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)retList[i]).Field).DecimalPlaces;
                            ((MxDouble)((KeyFieldDefinition)ReturnValue[i]).Field).MaximumValue = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)retList[i]).Field).MaximumValue;
                            ((MxDouble)((KeyFieldDefinition)ReturnValue[i]).Field).MinimumValue = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)retList[i]).Field).MinimumValue;
                            ((MxDouble)((KeyFieldDefinition)ReturnValue[i]).Field).Value = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)retList[i]).Field).Value;
                            ((MxDouble)((KeyFieldDefinition)ReturnValue[i]).Field).Key = ((Valraria.Data.MxField)((Valraria.Data.KeyFieldDefinition)retList[i]).Field).Key;
                            ((MxDouble)((KeyFieldDefinition)ReturnValue[i]).Field).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.KeyFieldDefinition)retList[i]).Field).OptionListDefined;
                            ((MxDouble)((KeyFieldDefinition)ReturnValue[i]).Field).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.KeyFieldDefinition)retList[i]).Field).OptionListExclusive;
                            ((MxDouble)((KeyFieldDefinition)ReturnValue[i]).Field).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.KeyFieldDefinition)retList[i]).Field).Mandatory;
                            ((MxDouble)((KeyFieldDefinition)ReturnValue[i]).Field).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.KeyFieldDefinition)retList[i]).Field).OptionListId;
                            ((MxDouble)((KeyFieldDefinition)ReturnValue[i]).Field).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.KeyFieldDefinition)retList[i]).Field).ResourceId;
                            ((MxDouble)((KeyFieldDefinition)ReturnValue[i]).Field).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.KeyFieldDefinition)retList[i]).Field).Modifiable;
                            ((MxDouble)((KeyFieldDefinition)ReturnValue[i]).Field).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.KeyFieldDefinition)retList[i]).Field).FieldLabel;
                            ((MxDouble)((KeyFieldDefinition)ReturnValue[i]).Field).FieldName = ((Valraria.Data.MxField)((Valraria.Data.KeyFieldDefinition)retList[i]).Field).FieldName;
                            ((MxDouble)((KeyFieldDefinition)ReturnValue[i]).Field).Tag = ((Valraria.Data.MxField)((Valraria.Data.KeyFieldDefinition)retList[i]).Field).Tag;
                        }
                        else if (((Valraria.Data.KeyFieldDefinition)retList[i]).Field.GetType() == typeof(Valraria.Data.MxDateTime))
                        {
                            ((KeyFieldDefinition)ReturnValue[i]).Field = new MxDateTime();
                            ((MxDateTime)((KeyFieldDefinition)ReturnValue[i]).Field).NullPossible = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)retList[i]).Field).NullPossible;
                            ((MxDateTime)((KeyFieldDefinition)ReturnValue[i]).Field).TimeValue = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)retList[i]).Field).TimeValue;
                            ((MxDateTime)((KeyFieldDefinition)ReturnValue[i]).Field).DateValue = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)retList[i]).Field).DateValue;
                            ((MxDateTime)((KeyFieldDefinition)ReturnValue[i]).Field).Value = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)retList[i]).Field).Value;
                            ((MxDateTime)((KeyFieldDefinition)ReturnValue[i]).Field).MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
                            ((MxDateTime)((KeyFieldDefinition)ReturnValue[i]).Field).MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
                            ((MxDateTime)((KeyFieldDefinition)ReturnValue[i]).Field).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                            ((MxDateTime)((KeyFieldDefinition)ReturnValue[i]).Field).Key = ((Valraria.Data.MxField)((Valraria.Data.KeyFieldDefinition)retList[i]).Field).Key;
                            ((MxDateTime)((KeyFieldDefinition)ReturnValue[i]).Field).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.KeyFieldDefinition)retList[i]).Field).OptionListDefined;
                            ((MxDateTime)((KeyFieldDefinition)ReturnValue[i]).Field).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.KeyFieldDefinition)retList[i]).Field).OptionListExclusive;
                            ((MxDateTime)((KeyFieldDefinition)ReturnValue[i]).Field).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.KeyFieldDefinition)retList[i]).Field).Mandatory;
                            ((MxDateTime)((KeyFieldDefinition)ReturnValue[i]).Field).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.KeyFieldDefinition)retList[i]).Field).OptionListId;
                            ((MxDateTime)((KeyFieldDefinition)ReturnValue[i]).Field).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.KeyFieldDefinition)retList[i]).Field).ResourceId;
                            ((MxDateTime)((KeyFieldDefinition)ReturnValue[i]).Field).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.KeyFieldDefinition)retList[i]).Field).Modifiable;
                            ((MxDateTime)((KeyFieldDefinition)ReturnValue[i]).Field).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.KeyFieldDefinition)retList[i]).Field).FieldLabel;
                            ((MxDateTime)((KeyFieldDefinition)ReturnValue[i]).Field).FieldName = ((Valraria.Data.MxField)((Valraria.Data.KeyFieldDefinition)retList[i]).Field).FieldName;
                            ((MxDateTime)((KeyFieldDefinition)ReturnValue[i]).Field).Tag = ((Valraria.Data.MxField)((Valraria.Data.KeyFieldDefinition)retList[i]).Field).Tag;
                        }
                        else if (((Valraria.Data.KeyFieldDefinition)retList[i]).Field.GetType() == typeof(Valraria.Data.MxLong))
                        {
                            ((KeyFieldDefinition)ReturnValue[i]).Field = new MxLong();
                            ((MxLong)((KeyFieldDefinition)ReturnValue[i]).Field).MaximumValue = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)retList[i]).Field).MaximumValue;
                            ((MxLong)((KeyFieldDefinition)ReturnValue[i]).Field).MinimumValue = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)retList[i]).Field).MinimumValue;
                            ((MxLong)((KeyFieldDefinition)ReturnValue[i]).Field).Value = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)retList[i]).Field).Value;
                            ((MxLong)((KeyFieldDefinition)ReturnValue[i]).Field).Key = ((Valraria.Data.MxField)((Valraria.Data.KeyFieldDefinition)retList[i]).Field).Key;
                            ((MxLong)((KeyFieldDefinition)ReturnValue[i]).Field).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.KeyFieldDefinition)retList[i]).Field).OptionListDefined;
                            ((MxLong)((KeyFieldDefinition)ReturnValue[i]).Field).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.KeyFieldDefinition)retList[i]).Field).OptionListExclusive;
                            ((MxLong)((KeyFieldDefinition)ReturnValue[i]).Field).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.KeyFieldDefinition)retList[i]).Field).Mandatory;
                            ((MxLong)((KeyFieldDefinition)ReturnValue[i]).Field).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.KeyFieldDefinition)retList[i]).Field).OptionListId;
                            ((MxLong)((KeyFieldDefinition)ReturnValue[i]).Field).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.KeyFieldDefinition)retList[i]).Field).ResourceId;
                            ((MxLong)((KeyFieldDefinition)ReturnValue[i]).Field).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.KeyFieldDefinition)retList[i]).Field).Modifiable;
                            ((MxLong)((KeyFieldDefinition)ReturnValue[i]).Field).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.KeyFieldDefinition)retList[i]).Field).FieldLabel;
                            ((MxLong)((KeyFieldDefinition)ReturnValue[i]).Field).FieldName = ((Valraria.Data.MxField)((Valraria.Data.KeyFieldDefinition)retList[i]).Field).FieldName;
                            ((MxLong)((KeyFieldDefinition)ReturnValue[i]).Field).Tag = ((Valraria.Data.MxField)((Valraria.Data.KeyFieldDefinition)retList[i]).Field).Tag;
                        }
                        else if (((Valraria.Data.KeyFieldDefinition)retList[i]).Field.GetType() == typeof(Valraria.Data.MxTable))
                        {
                            ((KeyFieldDefinition)ReturnValue[i]).Field = new MxTable();
                            ((MxTable)((KeyFieldDefinition)ReturnValue[i]).Field).Items = new Option[((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)retList[i]).Field).Items.Count];
                            // Table fields carry their own option list, copied the same way as the
                            // definition's Items. The destination array is sized from the same
                            // Items.Count before the loop.
                            for (int j = 0; j < ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)retList[i]).Field).Items.Count; j++)
                            {
                                ((MxTable)((KeyFieldDefinition)ReturnValue[i]).Field).Items[j] = new Option();
                                ((MxTable)((KeyFieldDefinition)ReturnValue[i]).Field).Items[j].Tag = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)retList[i]).Field).Items[j].Tag;
                                ((MxTable)((KeyFieldDefinition)ReturnValue[i]).Field).Items[j].Default = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)retList[i]).Field).Items[j].Default;
                                ((MxTable)((KeyFieldDefinition)ReturnValue[i]).Field).Items[j].Inactive = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)retList[i]).Field).Items[j].Inactive;
                                ((MxTable)((KeyFieldDefinition)ReturnValue[i]).Field).Items[j].AlternateSortValue = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)retList[i]).Field).Items[j].AlternateSortValue;
                                ((MxTable)((KeyFieldDefinition)ReturnValue[i]).Field).Items[j].FieldValue = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)retList[i]).Field).Items[j].FieldValue;
                                ((MxTable)((KeyFieldDefinition)ReturnValue[i]).Field).Items[j].DisplayValue = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)retList[i]).Field).Items[j].DisplayValue;
                                ((MxTable)((KeyFieldDefinition)ReturnValue[i]).Field).Items[j].InternalOptionListId = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)retList[i]).Field).Items[j].InternalOptionListId;
                                ((MxTable)((KeyFieldDefinition)ReturnValue[i]).Field).Items[j].OptionListId = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)retList[i]).Field).Items[j].OptionListId;
                                ((MxTable)((KeyFieldDefinition)ReturnValue[i]).Field).Items[j].OwnerAddressBook = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)retList[i]).Field).Items[j].OwnerAddressBook;
                                ((MxTable)((KeyFieldDefinition)ReturnValue[i]).Field).Items[j].Key = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)retList[i]).Field).Items[j].Key;
                            }
                            ((MxTable)((KeyFieldDefinition)ReturnValue[i]).Field).Key = ((Valraria.Data.MxField)((Valraria.Data.KeyFieldDefinition)retList[i]).Field).Key;
                            ((MxTable)((KeyFieldDefinition)ReturnValue[i]).Field).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.KeyFieldDefinition)retList[i]).Field).OptionListDefined;
                            ((MxTable)((KeyFieldDefinition)ReturnValue[i]).Field).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.KeyFieldDefinition)retList[i]).Field).OptionListExclusive;
                            ((MxTable)((KeyFieldDefinition)ReturnValue[i]).Field).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.KeyFieldDefinition)retList[i]).Field).Mandatory;
                            ((MxTable)((KeyFieldDefinition)ReturnValue[i]).Field).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.KeyFieldDefinition)retList[i]).Field).OptionListId;
                            ((MxTable)((KeyFieldDefinition)ReturnValue[i]).Field).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.KeyFieldDefinition)retList[i]).Field).ResourceId;
                            ((MxTable)((KeyFieldDefinition)ReturnValue[i]).Field).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.KeyFieldDefinition)retList[i]).Field).Modifiable;
                            ((MxTable)((KeyFieldDefinition)ReturnValue[i]).Field).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.KeyFieldDefinition)retList[i]).Field).FieldLabel;
                            ((MxTable)((KeyFieldDefinition)ReturnValue[i]).Field).FieldName = ((Valraria.Data.MxField)((Valraria.Data.KeyFieldDefinition)retList[i]).Field).FieldName;
                            ((MxTable)((KeyFieldDefinition)ReturnValue[i]).Field).Tag = ((Valraria.Data.MxField)((Valraria.Data.KeyFieldDefinition)retList[i]).Field).Tag;
                        }
                        else
                        {
                            ((KeyFieldDefinition)ReturnValue[i]).Field.Key = ((Valraria.Data.KeyFieldDefinition)retList[i]).Field.Key;
                            ((KeyFieldDefinition)ReturnValue[i]).Field.OptionListDefined = ((Valraria.Data.KeyFieldDefinition)retList[i]).Field.OptionListDefined;
                            ((KeyFieldDefinition)ReturnValue[i]).Field.OptionListExclusive = ((Valraria.Data.KeyFieldDefinition)retList[i]).Field.OptionListExclusive;
                            ((KeyFieldDefinition)ReturnValue[i]).Field.Mandatory = ((Valraria.Data.KeyFieldDefinition)retList[i]).Field.Mandatory;
                            ((KeyFieldDefinition)ReturnValue[i]).Field.OptionListId = ((Valraria.Data.KeyFieldDefinition)retList[i]).Field.OptionListId;
                            ((KeyFieldDefinition)ReturnValue[i]).Field.ResourceId = ((Valraria.Data.KeyFieldDefinition)retList[i]).Field.ResourceId;
                            ((KeyFieldDefinition)ReturnValue[i]).Field.Modifiable = ((Valraria.Data.KeyFieldDefinition)retList[i]).Field.Modifiable;
                            ((KeyFieldDefinition)ReturnValue[i]).Field.FieldLabel = ((Valraria.Data.KeyFieldDefinition)retList[i]).Field.FieldLabel;
                            ((KeyFieldDefinition)ReturnValue[i]).Field.FieldName = ((Valraria.Data.KeyFieldDefinition)retList[i]).Field.FieldName;
                            ((KeyFieldDefinition)ReturnValue[i]).Field.Tag = ((Valraria.Data.KeyFieldDefinition)retList[i]).Field.Tag;
                        }
                    }
                    else
                    {
                        // Generic path for every non-null definition that is not exactly a
                        // KeyFieldDefinition. It copies the shared definition members only, with
                        // no key-field sort value.
                        ReturnValue[i] = new UdfDefinition();
                        // The members below are copied one to one, with no conversion, so the
                        // output values are the library values as read.
                        ReturnValue[i].CodeId = retList[i].CodeId;
                        // The two AnnuallyRecurring members are copied as separate values. Neither
                        // is worked out from the other here, so the client gets whatever
                        // combination the library returned.
                        ReturnValue[i].AnnuallyRecurringNoYear = retList[i].AnnuallyRecurringNoYear;
                        // These assignments each write a different member of the new object and
                        // read only from retList[i], so their order does not change the result.
                        // The order is kept the same as in the KeyFieldDefinition branch so the
                        // two lists can be compared line by line.
                        ReturnValue[i].AnnuallyRecurringWithYear = retList[i].AnnuallyRecurringWithYear;
                        // This is the definition-level MaximumCharacters. An MxString Field copied
                        // further down carries its own MaximumCharacters and MinimumCharacters,
                        // and this method does not check the two limits against each other.
                        ReturnValue[i].MaximumCharacters = retList[i].MaximumCharacters;
                        // Encrypted is copied only as a value. This method applies no encryption
                        // or decryption step of its own to any member, including the Value members
                        // of the Field copy.
                        ReturnValue[i].Encrypted = retList[i].Encrypted;
                        // The definition's AlternateSortValue is separate from the
                        // AlternateSortValue of each Option copied in the loop below. Both are
                        // copied, neither is computed from the other, and no sorting is done in
                        // this method.
                        ReturnValue[i].AlternateSortValue = retList[i].AlternateSortValue;
                        // UserClass is copied as read. Nothing in this method reads it to choose a
                        // branch or to change another member.
                        ReturnValue[i].UserClass = retList[i].UserClass;
                        // A new definition-level member added to UdfDefinition has to be copied
                        // both here and in the KeyFieldDefinition branch above. That branch copies
                        // this same list in the same order, after KeyFieldSortValue.
                        ReturnValue[i].UserInt = retList[i].UserInt;
                        // Sized from the source count. If Items were null, this line would throw a
                        // NullReferenceException, which the MxException handler does not catch.
                        ReturnValue[i].Items = new Option[retList[i].Items.Count];
                        // Each option becomes a new Option, so a change to the returned array
                        // never reaches the library's list.
                        for (int j = 0; j < retList[i].Items.Count; j++)
                        {
                            // A fresh Option is needed before its members are set, because the
                            // array created above holds only nulls.
                            ReturnValue[i].Items[j] = new Option();
                            // All ten option members are copied, the same set as in the key-field
                            // and table branches. Adding a member to Option means updating all
                            // three loops.
                            ReturnValue[i].Items[j].Tag = retList[i].Items[j].Tag;
                            // The method does not count how many options have Default set.
                            // Whatever the source list holds is passed on, so the output can carry
                            // several defaults or none.
                            ReturnValue[i].Items[j].Default = retList[i].Items[j].Default;
                            // Inactive options are not filtered out. They keep their position with
                            // Inactive copied, so output option j is always source option j, and
                            // the array length equals Items.Count.
                            ReturnValue[i].Items[j].Inactive = retList[i].Items[j].Inactive;
                            // Options are not reordered, by AlternateSortValue or by anything
                            // else. For example, options read in the order A, B, C come out as A,
                            // B, C whatever their sort values are.
                            ReturnValue[i].Items[j].AlternateSortValue = retList[i].Items[j].AlternateSortValue;
                            // FieldValue is copied without conversion, in the same way as the
                            // definition members above.
                            ReturnValue[i].Items[j].FieldValue = retList[i].Items[j].FieldValue;
                            // DisplayValue is copied on its own and not computed from FieldValue.
                            // A client therefore gets both members exactly as the library filled
                            // them.
                            ReturnValue[i].Items[j].DisplayValue = retList[i].Items[j].DisplayValue;
                            // The option carries two list ids. InternalOptionListId is copied
                            // here, and OptionListId is copied on the next line.
                            ReturnValue[i].Items[j].InternalOptionListId = retList[i].Items[j].InternalOptionListId;
                            // The option's OptionListId is separate from the Field's OptionListId,
                            // which is copied later from MxField. The method does not compare the
                            // two.
                            ReturnValue[i].Items[j].OptionListId = retList[i].Items[j].OptionListId;
                            // OwnerAddressBook is copied as read. It is not checked against the
                            // address book master obtained at the start of this call.
                            ReturnValue[i].Items[j].OwnerAddressBook = retList[i].Items[j].OwnerAddressBook;
                            // Key is copied last for each option, as in the key-field and table
                            // loops. Keeping the three loops in the same order makes them easy to
                            // compare when one of them is changed.
                            ReturnValue[i].Items[j].Key = retList[i].Items[j].Key;
                        }
                        // Identity and type members of the definition. TypeId and DataType are
                        // copied as given, and the Field branch below is chosen from the runtime
                        // type of Field, not from these values.
                        ReturnValue[i].TypeId = retList[i].TypeId;
                        // For example, a definition whose Field is an MxString goes through the
                        // MxString branch below whatever value DataType holds. Both DataType and
                        // the rebuilt Field reach the client as read, even if they do not agree.
                        ReturnValue[i].DataType = retList[i].DataType;
                        // Owner and Key are copied so the client can refer back to this definition
                        // in later calls.
                        ReturnValue[i].Owner = retList[i].Owner;
                        // The definition's Key is distinct from Field.Key and from each
                        // Option.Key. All three are copied from their own sources, and none is
                        // worked out from another.
                        ReturnValue[i].Key = retList[i].Key;
                        // Folder and display-style flags are copied unchanged. InInactiveFolder is
                        // kept separate from Inactive, so both flags reach the client.
                        ReturnValue[i].Folder = retList[i].Folder;
                        // Folder is copied before InInactiveFolder, but nothing here works one out
                        // from the other. Each comes straight from retList[i].
                        ReturnValue[i].FormulaStyle = retList[i].FormulaStyle;
                        // The style members are copied whatever Field type is chosen below. For
                        // example, FormulaStyle is passed on even when Field is an MxBoolean.
                        ReturnValue[i].YesNoStyle = retList[i].YesNoStyle;
                        // YesNoStyle is likewise not tied to the MxBoolean branch. It is copied
                        // for every definition that takes this generic path.
                        ReturnValue[i].SingleSelect = retList[i].SingleSelect;
                        // SingleSelect is copied as read. It is not checked against the number of
                        // Items or against the Field's OptionListExclusive.
                        ReturnValue[i].Inactive = retList[i].Inactive;
                        // The output includes definitions whose Inactive or InInactiveFolder is
                        // set. The method does no filtering, so a definition read from the library
                        // always has a slot in ReturnValue.
                        ReturnValue[i].InInactiveFolder = retList[i].InInactiveFolder;
                        // Mandatory and Modifiable here belong to the definition. The Field copy
                        // below carries its own Mandatory and Modifiable values too.
                        ReturnValue[i].Mandatory = retList[i].Mandatory;
                        // The method does not enforce Mandatory or Modifiable. It only copies
                        // them, so any check on them has to happen where the returned definitions
                        // are used.
                        ReturnValue[i].Modifiable = retList[i].Modifiable;
                        // FieldName and Tag end the definition-level copy. Everything after this
                        // depends on the type of Field.
                        ReturnValue[i].FieldName = retList[i].FieldName;
                        // The definition, its Field and each Option each have their own Tag, and
                        // each is copied from its own source object.
                        ReturnValue[i].Tag = retList[i].Tag;
                        // A null Field stays null in the output. The type tests that follow would
                        // throw without this check.
                        if (retList[i].Field == null)
                            ReturnValue[i].Field = null;
                        else if (retList[i].Field.GetType() == typeof(Valraria.Data.MxInteger))
                        {
                            // For integers, MaximumValue and MinimumValue are copied along with
                            // Value, so the client can check the range against its own copy.
                            ReturnValue[i].Field = new MxInteger();
                            ((MxInteger)ReturnValue[i].Field).Value = ((Valraria.Data.MxInteger)retList[i].Field).Value;
                            ((MxInteger)ReturnValue[i].Field).MaximumValue = ((Valraria.Data.MxInteger)retList[i].Field).MaximumValue;
                            ((MxInteger)ReturnValue[i].Field).MinimumValue = ((Valraria.Data.MxInteger)retList[i].Field).MinimumValue;
                            ((MxInteger)ReturnValue[i].Field).Key = ((Valraria.Data.MxField)retList[i].Field).Key;
                            ((MxInteger)ReturnValue[i].Field).OptionListDefined = ((Valraria.Data.MxField)retList[i].Field).OptionListDefined;
                            ((MxInteger)ReturnValue[i].Field).OptionListExclusive = ((Valraria.Data.MxField)retList[i].Field).OptionListExclusive;
                            ((MxInteger)ReturnValue[i].Field).Mandatory = ((Valraria.Data.MxField)retList[i].Field).Mandatory;
                            ((MxInteger)ReturnValue[i].Field).OptionListId = ((Valraria.Data.MxField)retList[i].Field).OptionListId;
                            ((MxInteger)ReturnValue[i].Field).ResourceId = ((Valraria.Data.MxField)retList[i].Field).ResourceId;
                            ((MxInteger)ReturnValue[i].Field).Modifiable = ((Valraria.Data.MxField)retList[i].Field).Modifiable;
                            ((MxInteger)ReturnValue[i].Field).FieldLabel = ((Valraria.Data.MxField)retList[i].Field).FieldLabel;
                            ((MxInteger)ReturnValue[i].Field).FieldName = ((Valraria.Data.MxField)retList[i].Field).FieldName;
                            ((MxInteger)ReturnValue[i].Field).Tag = ((Valraria.Data.MxField)retList[i].Field).Tag;
                        }
                        else if (retList[i].Field.GetType() == typeof(Valraria.Data.MxString))
                        {
                            // For strings, the key restrictions and character limits travel with
                            // the value. MustBeUserOrGroupKey and MustBeUserKey are copied as
                            // separate flags.
                            ReturnValue[i].Field = new MxString();
                            ((MxString)ReturnValue[i].Field).MustBeUserOrGroupKey = ((Valraria.Data.MxString)retList[i].Field).MustBeUserOrGroupKey;
                            ((MxString)ReturnValue[i].Field).MustBeUserKey = ((Valraria.Data.MxString)retList[i].Field).MustBeUserKey;
                            ((MxString)ReturnValue[i].Field).MaximumCharacters = ((Valraria.Data.MxString)retList[i].Field).MaximumCharacters;
                            ((MxString)ReturnValue[i].Field).MinimumCharacters = ((Valraria.Data.MxString)retList[i].Field).MinimumCharacters;
                            ((MxString)ReturnValue[i].Field).Value = ((Valraria.Data.MxString)retList[i].Field).Value;
                            ((MxString)ReturnValue[i].Field).Key = ((Valraria.Data.MxField)retList[i].Field).Key;
                            ((MxString)ReturnValue[i].Field).OptionListDefined = ((Valraria.Data.MxField)retList[i].Field).OptionListDefined;
                            ((MxString)ReturnValue[i].Field).OptionListExclusive = ((Valraria.Data.MxField)retList[i].Field).OptionListExclusive;
                            ((MxString)ReturnValue[i].Field).Mandatory = ((Valraria.Data.MxField)retList[i].Field).Mandatory;
                            ((MxString)ReturnValue[i].Field).OptionListId = ((Valraria.Data.MxField)retList[i].Field).OptionListId;
                            ((MxString)ReturnValue[i].Field).ResourceId = ((Valraria.Data.MxField)retList[i].Field).ResourceId;
                            ((MxString)ReturnValue[i].Field).Modifiable = ((Valraria.Data.MxField)retList[i].Field).Modifiable;
                            ((MxString)ReturnValue[i].Field).FieldLabel = ((Valraria.Data.MxField)retList[i].Field).FieldLabel;
                            ((MxString)ReturnValue[i].Field).FieldName = ((Valraria.Data.MxField)retList[i].Field).FieldName;
                            ((MxString)ReturnValue[i].Field).Tag = ((Valraria.Data.MxField)retList[i].Field).Tag;
                        }
                        else if (retList[i].Field.GetType() == typeof(Valraria.Data.MxBoolean))
                        {
                            // Boolean fields have only Value beyond the common MxField members.
                            ReturnValue[i].Field = new MxBoolean();
                            ((MxBoolean)ReturnValue[i].Field).Value = ((Valraria.Data.MxBoolean)retList[i].Field).Value;
                            ((MxBoolean)ReturnValue[i].Field).Key = ((Valraria.Data.MxField)retList[i].Field).Key;
                            ((MxBoolean)ReturnValue[i].Field).OptionListDefined = ((Valraria.Data.MxField)retList[i].Field).OptionListDefined;
                            ((MxBoolean)ReturnValue[i].Field).OptionListExclusive = ((Valraria.Data.MxField)retList[i].Field).OptionListExclusive;
                            ((MxBoolean)ReturnValue[i].Field).Mandatory = ((Valraria.Data.MxField)retList[i].Field).Mandatory;
                            ((MxBoolean)ReturnValue[i].Field).OptionListId = ((Valraria.Data.MxField)retList[i].Field).OptionListId;
                            ((MxBoolean)ReturnValue[i].Field).ResourceId = ((Valraria.Data.MxField)retList[i].Field).ResourceId;
                            ((MxBoolean)ReturnValue[i].Field).Modifiable = ((Valraria.Data.MxField)retList[i].Field).Modifiable;
                            ((MxBoolean)ReturnValue[i].Field).FieldLabel = ((Valraria.Data.MxField)retList[i].Field).FieldLabel;
                            ((MxBoolean)ReturnValue[i].Field).FieldName = ((Valraria.Data.MxField)retList[i].Field).FieldName;
                            ((MxBoolean)ReturnValue[i].Field).Tag = ((Valraria.Data.MxField)retList[i].Field).Tag;
                        }
                        else if (retList[i].Field.GetType() == typeof(Valraria.Data.MxDouble))
                        {
                            // For doubles, DecimalPlaces is copied along with the range and value.
                            // For example, a field with two decimal places keeps that setting for
                            // the client.
                            ReturnValue[i].Field = new MxDouble();
                            ((MxDouble)ReturnValue[i].Field).DecimalPlaces = ((Valraria.Data.MxDouble)retList[i].Field).DecimalPlaces;
                            ((MxDouble)ReturnValue[i].Field).MaximumValue = ((Valraria.Data.MxDouble)retList[i].Field).MaximumValue;
                            ((MxDouble)ReturnValue[i].Field).MinimumValue = ((Valraria.Data.MxDouble)retList[i].Field).MinimumValue;
                            ((MxDouble)ReturnValue[i].Field).Value = ((Valraria.Data.MxDouble)retList[i].Field).Value;
                            ((MxDouble)ReturnValue[i].Field).Key = ((Valraria.Data.MxField)retList[i].Field).Key;
                            ((MxDouble)ReturnValue[i].Field).OptionListDefined = ((Valraria.Data.MxField)retList[i].Field).OptionListDefined;
                            ((MxDouble)ReturnValue[i].Field).OptionListExclusive = ((Valraria.Data.MxField)retList[i].Field).OptionListExclusive;
                            ((MxDouble)ReturnValue[i].Field).Mandatory = ((Valraria.Data.MxField)retList[i].Field).Mandatory;
                            ((MxDouble)ReturnValue[i].Field).OptionListId = ((Valraria.Data.MxField)retList[i].Field).OptionListId;
                            ((MxDouble)ReturnValue[i].Field).ResourceId = ((Valraria.Data.MxField)retList[i].Field).ResourceId;
                            ((MxDouble)ReturnValue[i].Field).Modifiable = ((Valraria.Data.MxField)retList[i].Field).Modifiable;
                            ((MxDouble)ReturnValue[i].Field).FieldLabel = ((Valraria.Data.MxField)retList[i].Field).FieldLabel;
                            ((MxDouble)ReturnValue[i].Field).FieldName = ((Valraria.Data.MxField)retList[i].Field).FieldName;
                            ((MxDouble)ReturnValue[i].Field).Tag = ((Valraria.Data.MxField)retList[i].Field).Tag;
                        }
                        else if (retList[i].Field.GetType() == typeof(Valraria.Data.MxDateTime))
                        {
                            // NullPossible, TimeValue, DateValue and Value are copied from the
                            // instance. The three pattern members are read from static members of
                            // Valraria.Data.MxDateTime, so every date-time field in the response
                            // carries the same patterns.
                            ReturnValue[i].Field = new MxDateTime();
                            ((MxDateTime)ReturnValue[i].Field).NullPossible = ((Valraria.Data.MxDateTime)retList[i].Field).NullPossible;
                            ((MxDateTime)ReturnValue[i].Field).TimeValue = ((Valraria.Data.MxDateTime)retList[i].Field).TimeValue;
                            ((MxDateTime)ReturnValue[i].Field).DateValue = ((Valraria.Data.MxDateTime)retList[i].Field).DateValue;
                            ((MxDateTime)ReturnValue[i].Field).Value = ((Valraria.Data.MxDateTime)retList[i].Field).Value;
                            ((MxDateTime)ReturnValue[i].Field).MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
                            ((MxDateTime)ReturnValue[i].Field).MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
                            ((MxDateTime)ReturnValue[i].Field).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                            ((MxDateTime)ReturnValue[i].Field).Key = ((Valraria.Data.MxField)retList[i].Field).Key;
                            ((MxDateTime)ReturnValue[i].Field).OptionListDefined = ((Valraria.Data.MxField)retList[i].Field).OptionListDefined;
                            ((MxDateTime)ReturnValue[i].Field).OptionListExclusive = ((Valraria.Data.MxField)retList[i].Field).OptionListExclusive;
                            ((MxDateTime)ReturnValue[i].Field).Mandatory = ((Valraria.Data.MxField)retList[i].Field).Mandatory;
                            ((MxDateTime)ReturnValue[i].Field).OptionListId = ((Valraria.Data.MxField)retList[i].Field).OptionListId;
                            ((MxDateTime)ReturnValue[i].Field).ResourceId = ((Valraria.Data.MxField)retList[i].Field).ResourceId;
                            ((MxDateTime)ReturnValue[i].Field).Modifiable = ((Valraria.Data.MxField)retList[i].Field).Modifiable;
                            ((MxDateTime)ReturnValue[i].Field).FieldLabel = ((Valraria.Data.MxField)retList[i].Field).FieldLabel;
                            ((MxDateTime)ReturnValue[i].Field).FieldName = ((Valraria.Data.MxField)retList[i].Field).FieldName;
                            ((MxDateTime)ReturnValue[i].Field).Tag = ((Valraria.Data.MxField)retList[i].Field).Tag;
                        }
                        else if (retList[i].Field.GetType() == typeof(Valraria.Data.MxLong))
                        {
                            // Long fields copy the same range-and-value trio as integer fields,
                            // kept in their own type.
                            ReturnValue[i].Field = new MxLong();
                            ((MxLong)ReturnValue[i].Field).MaximumValue = ((Valraria.Data.MxLong)retList[i].Field).MaximumValue;
                            ((MxLong)ReturnValue[i].Field).MinimumValue = ((Valraria.Data.MxLong)retList[i].Field).MinimumValue;
                            ((MxLong)ReturnValue[i].Field).Value = ((Valraria.Data.MxLong)retList[i].Field).Value;
                            ((MxLong)ReturnValue[i].Field).Key = ((Valraria.Data.MxField)retList[i].Field).Key;
                            ((MxLong)ReturnValue[i].Field).OptionListDefined = ((Valraria.Data.MxField)retList[i].Field).OptionListDefined;
                            ((MxLong)ReturnValue[i].Field).OptionListExclusive = ((Valraria.Data.MxField)retList[i].Field).OptionListExclusive;
                            ((MxLong)ReturnValue[i].Field).Mandatory = ((Valraria.Data.MxField)retList[i].Field).Mandatory;
                            ((MxLong)ReturnValue[i].Field).OptionListId = ((Valraria.Data.MxField)retList[i].Field).OptionListId;
                            ((MxLong)ReturnValue[i].Field).ResourceId = ((Valraria.Data.MxField)retList[i].Field).ResourceId;
                            ((MxLong)ReturnValue[i].Field).Modifiable = ((Valraria.Data.MxField)retList[i].Field).Modifiable;
                            ((MxLong)ReturnValue[i].Field).FieldLabel = ((Valraria.Data.MxField)retList[i].Field).FieldLabel;
                            ((MxLong)ReturnValue[i].Field).FieldName = ((Valraria.Data.MxField)retList[i].Field).FieldName;
                            ((MxLong)ReturnValue[i].Field).Tag = ((Valraria.Data.MxField)retList[i].Field).Tag;
                        }
                        else if (retList[i].Field.GetType() == typeof(Valraria.Data.MxTable))
                        {
                            // Table fields are the only field type that carries a nested Option
                            // array.
                            ReturnValue[i].Field = new MxTable();
                            ((MxTable)ReturnValue[i].Field).Items = new Option[((Valraria.Data.MxTable)retList[i].Field).Items.Count];
                            // Loop bound and array size both come from the source table's
                            // Items.Count, so the two cannot differ during the copy.
                            for (int j = 0; j < ((Valraria.Data.MxTable)retList[i].Field).Items.Count; j++)
                            {
                                ((MxTable)ReturnValue[i].Field).Items[j] = new Option();
                                ((MxTable)ReturnValue[i].Field).Items[j].Tag = ((Valraria.Data.MxTable)retList[i].Field).Items[j].Tag;
                                ((MxTable)ReturnValue[i].Field).Items[j].Default = ((Valraria.Data.MxTable)retList[i].Field).Items[j].Default;
                                ((MxTable)ReturnValue[i].Field).Items[j].Inactive = ((Valraria.Data.MxTable)retList[i].Field).Items[j].Inactive;
                                ((MxTable)ReturnValue[i].Field).Items[j].AlternateSortValue = ((Valraria.Data.MxTable)retList[i].Field).Items[j].AlternateSortValue;
                                ((MxTable)ReturnValue[i].Field).Items[j].FieldValue = ((Valraria.Data.MxTable)retList[i].Field).Items[j].FieldValue;
                                ((MxTable)ReturnValue[i].Field).Items[j].DisplayValue = ((Valraria.Data.MxTable)retList[i].Field).Items[j].DisplayValue;
                                ((MxTable)ReturnValue[i].Field).Items[j].InternalOptionListId = ((Valraria.Data.MxTable)retList[i].Field).Items[j].InternalOptionListId;
                                ((MxTable)ReturnValue[i].Field).Items[j].OptionListId = ((Valraria.Data.MxTable)retList[i].Field).Items[j].OptionListId;
                                ((MxTable)ReturnValue[i].Field).Items[j].OwnerAddressBook = ((Valraria.Data.MxTable)retList[i].Field).Items[j].OwnerAddressBook;
                                ((MxTable)ReturnValue[i].Field).Items[j].Key = ((Valraria.Data.MxTable)retList[i].Field).Items[j].Key;
                            }
                            ((MxTable)ReturnValue[i].Field).Key = ((Valraria.Data.MxField)retList[i].Field).Key;
                            ((MxTable)ReturnValue[i].Field).OptionListDefined = ((Valraria.Data.MxField)retList[i].Field).OptionListDefined;
                            ((MxTable)ReturnValue[i].Field).OptionListExclusive = ((Valraria.Data.MxField)retList[i].Field).OptionListExclusive;
                            ((MxTable)ReturnValue[i].Field).Mandatory = ((Valraria.Data.MxField)retList[i].Field).Mandatory;
                            ((MxTable)ReturnValue[i].Field).OptionListId = ((Valraria.Data.MxField)retList[i].Field).OptionListId;
                            ((MxTable)ReturnValue[i].Field).ResourceId = ((Valraria.Data.MxField)retList[i].Field).ResourceId;
                            ((MxTable)ReturnValue[i].Field).Modifiable = ((Valraria.Data.MxField)retList[i].Field).Modifiable;
                            ((MxTable)ReturnValue[i].Field).FieldLabel = ((Valraria.Data.MxField)retList[i].Field).FieldLabel;
                            ((MxTable)ReturnValue[i].Field).FieldName = ((Valraria.Data.MxField)retList[i].Field).FieldName;
                            ((MxTable)ReturnValue[i].Field).Tag = ((Valraria.Data.MxField)retList[i].Field).Tag;
                        }
                        else
                        {
                            // This last branch runs when Field is not null and its exact runtime
                            // type is none of the seven listed types, for example a class derived
                            // from one of them. Only the ten members reachable through Field's
                            // declared type are copied, with no cast, so a type-specific Value,
                            // range or Items is not carried over.
                            ReturnValue[i].Field.Key = retList[i].Field.Key;
                            // OptionListDefined is copied for this type as well, but no Items
                            // array is built in this branch. Only the MxTable branches copy
                            // field-level options.
                            ReturnValue[i].Field.OptionListDefined = retList[i].Field.OptionListDefined;
                            // OptionListExclusive is copied as read. It is not checked against
                            // OptionListDefined or against the definition's SingleSelect.
                            ReturnValue[i].Field.OptionListExclusive = retList[i].Field.OptionListExclusive;
                            // This Field-level Mandatory is not compared with the definition-level
                            // Mandatory copied earlier. If they differ, the client gets both
                            // values as read.
                            ReturnValue[i].Field.Mandatory = retList[i].Field.Mandatory;
                            // The Field's OptionListId is copied without being linked to the
                            // OptionListId of any Option in the definition's Items array.
                            ReturnValue[i].Field.OptionListId = retList[i].Field.OptionListId;
                            // ResourceId is copied at the same place in the common block of every
                            // field branch, so the eight blocks can be checked against each other
                            // member by member.
                            ReturnValue[i].Field.ResourceId = retList[i].Field.ResourceId;
                            // Modifiable is copied here as in every other branch, and nothing in
                            // this method acts on its value.
                            ReturnValue[i].Field.Modifiable = retList[i].Field.Modifiable;
                            // Whatever FieldLabel holds after the read is passed on. A change to
                            // the PopulateFieldLabels setting near the top of the method therefore
                            // needs no change in any of the copy branches.
                            ReturnValue[i].Field.FieldLabel = retList[i].Field.FieldLabel;
                            // Field.FieldName is copied apart from the definition's FieldName. The
                            // two are not compared, and one is not filled from the other.
                            ReturnValue[i].Field.FieldName = retList[i].Field.FieldName;
                            // After Tag, control leaves the field chain and the outer loop moves
                            // on to the next definition. No later step goes back to
                            // ReturnValue[i].
                            ReturnValue[i].Field.Tag = retList[i].Field.Tag;
                        }
                    }
                }
            }

            catch (Valraria.Data.MxException mx)
            {
                // Valraria Exceptions
                retVal = false;
                // The message object is created only on this path, so a non-null errMsg always
                // means the call failed with an MxException. Any ReturnValue entries already
                // filled before the exception stay in the array.
                errMsg = new ErrorMessage();
                // Detail and Message are passed through from the exception as given.
                errMsg.Detail = mx.ErrorDetail;
                // Message is set after Detail. Both come from MxException's own ErrorDetail and
                // ErrorMessage members, so no stack trace or inner exception is copied into errMsg
                // for the client.
                errMsg.Message = mx.ErrorMessage;
            }

            // A false return happens only through the MxException handler. Other exceptions do not
            // return here.
            return retVal;

        }
}
