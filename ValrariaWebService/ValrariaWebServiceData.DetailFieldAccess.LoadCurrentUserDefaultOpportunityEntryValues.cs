/*
 * Converts a SOAP caller's array of custom-field definitions into the Valraria.Data library's own
 * list, runs one library load on that list, and rebuilds the caller's array from the result. Data
 * moves in three stages. A foreach builds lst from pUdfList,
 * LoadCurrentUserDefaultOpportunityEntryValues receives lst by reference, and an index loop then
 * writes new objects into pUdfList from lst. Library types are written with the Valraria.Data
 * prefix and wire types without it, so every copy crosses from one type family to the other
 * property by property. Apart from the address book returned by GetAddressBookMaster, the only
 * state involved is the local lst and the caller's array.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{

    /// <summary>
    /// Web method that sends the caller's custom-field definitions to the CRM library, asks it to
    /// fill in the current user's default values for new opportunity entries, and writes the
    /// results back into the same array. It returns true on success. When the library throws
    /// MxException it returns false and fills errMsg. Any other exception is not caught here, so
    /// ASP.NET reports it to the client as a SOAP fault.
    /// </summary>
    [WebMethod]
    public bool DetailFieldAccessLoadCurrentUserDefaultOpportunityEntryValues(string sLoginString, ref UdfDefinition[] pUdfList, out ErrorMessage errMsg)
    {
        // Stays true unless an MxException is caught.
        bool bRetVal = true;
        // An out parameter must be assigned on every path. Null here means success.
        errMsg = null;
        // Nothing in pUdfList is written before the copy-back loop. An MxException raised by
        // GetAddressBookMaster, CreateDetailFieldAccess or the library load therefore leaves the
        // caller's array exactly as it was sent. The login string is passed on unchanged, and this
        // method does not inspect it. Exceptions of other types pass through this try unhandled,
        // including InvalidCastException from the many casts below.
        try
        {
            // get the address book
            Valraria.Data.AddressBookMaster abm = GetAddressBookMaster();

            // create access object
            Valraria.Data.DetailFieldAccess da = abm.CreateDetailFieldAccess(sLoginString);
            // Set before the load call so that it applies to the definitions the library loads.
            // FieldLabel values in the reply come from whatever the library provides under this
            // setting.
            da.PopulateFieldLabels = false;

            // convert the current list to udf list
            Valraria.Data.UdfDefinitionList lst = new Valraria.Data.UdfDefinitionList();
            // Declared outside the loop but used within a single pass only. Each pass stores the
            // index that Add reports for the entry it has just created, and nothing from an
            // earlier pass is read through it.
            int iNewItemIdx;
            // pUdfList must not be null, because foreach on a null array throws
            // NullReferenceException and that escapes the catch below. An empty array sends an
            // empty list and leaves nothing to copy back. Entries keep their input order, so index
            // n in lst matches index n in pUdfList.
            foreach (UdfDefinition udfDefinition in pUdfList)
            {
                // Each pass needs both udfDefinition and its Field to be non-null. The property
                // reads below and the Field.Modifiable test would otherwise throw
                // NullReferenceException, which the MxException catch does not handle. A single
                // null element, or a single element with a null Field, therefore ends the whole
                // call before the library is reached.
                iNewItemIdx = 0;
                // Add returns the index of the new entry. Every following write goes through that
                // index, so the entry being filled is always the one just added.
                iNewItemIdx = lst.Add(new Valraria.Data.UdfDefinition());
                // Only seven top-level properties travel from the caller to the library:
                // UserClass, UserInt, Inactive, InInactiveFolder, Mandatory, Tag and Key.
                // Everything else on the new library definition starts from what its parameterless
                // constructor gives and is left for the library call to fill. This includes
                // CodeId, FieldName, TypeId, Folder and Items.
                lst[iNewItemIdx].UserClass = udfDefinition.UserClass;
                // UserInt goes out here and comes back in the copy-back, where it is read from lst
                // and not from the request. A caller therefore sees its own UserClass and UserInt
                // in the reply only if the library leaves them on the entry. For example, sending
                // UserInt 7 returns 7 when the load does not touch that property.
                lst[iNewItemIdx].UserInt = udfDefinition.UserInt;

                // Inactive is sent as the caller gave it. The copy-back later writes the library's
                // value into the reply, so the value sent here is input to the load and not a
                // promise of what the client gets back.
                lst[iNewItemIdx].Inactive = udfDefinition.Inactive;
                // InInactiveFolder is copied separately from Inactive. Nothing here derives one
                // from the other, so any combination of the two flags reaches the library.
                lst[iNewItemIdx].InInactiveFolder = udfDefinition.InInactiveFolder;
                // This is the definition-level Mandatory. The Field wrapper has its own Mandatory,
                // which the input loop never sends. Only the copy-back reads that one, from the
                // library's Field, so the two Mandatory flags in the reply come from different
                // sources.
                lst[iNewItemIdx].Mandatory = udfDefinition.Mandatory;
                // The definition's Tag is set here. The typed branches below set the Field's Tag
                // from the caller's Field. The two Tags are separate values, and the copy-back
                // returns each from its own place in lst.
                lst[iNewItemIdx].Tag = udfDefinition.Tag;
                // Key is the last top-level value sent. The reply's Key is read back from lst, so
                // if the library assigns or changes it, the client receives the library's Key and
                // not the one it sent.
                lst[iNewItemIdx].Key = udfDefinition.Key;

                // Only fields the caller marks as modifiable receive the caller's values.
                // Otherwise the new library Field keeps whatever the library set when the
                // definition was created. The values sent in are only a starting point, because
                // the library may overwrite them.
                if (udfDefinition.Field.Modifiable)
                {

                    // Types are matched exactly with GetType(), not with "is". A subclass of one
                    // of these wrapper types falls through to the final else, which copies only
                    // the Tag.
                    if (udfDefinition.Field.GetType() == typeof(MxInteger))
                    {
                        // The new library MxInteger replaces whatever Field the fresh definition
                        // held. Only Value and Tag are sent. The caller's MaximumValue,
                        // MinimumValue, option-list settings and labels stay behind. For example,
                        // a caller sending Value 5 with MaximumValue 3 passes only the 5, and the
                        // range in the reply comes from the library's own MxInteger.
                        lst[iNewItemIdx].Field = new Valraria.Data.MxInteger();
                        ((Valraria.Data.MxInteger)lst[iNewItemIdx].Field).Value = ((MxInteger)udfDefinition.Field).Value;
                        ((Valraria.Data.MxInteger)lst[iNewItemIdx].Field).Tag = ((MxInteger)udfDefinition.Field).Tag;
                    }
                    else if (udfDefinition.Field.GetType() == typeof(MxString))
                    {
                        // As in the integer branch, only Value and Tag go out. MaximumCharacters,
                        // MinimumCharacters, MustBeUserKey and MustBeUserOrGroupKey are not sent.
                        // The reply shows the library's values for them, whatever the caller held.
                        lst[iNewItemIdx].Field = new Valraria.Data.MxString();
                        // A null string is not copied, so the library Field keeps its own initial
                        // Value instead of being set to null. The Tag is copied in every case.
                        if (((MxString)udfDefinition.Field).Value != null)
                        {
                            ((Valraria.Data.MxString)lst[iNewItemIdx].Field).Value = ((MxString)udfDefinition.Field).Value;
                        }
                        ((Valraria.Data.MxString)lst[iNewItemIdx].Field).Tag = ((MxString)udfDefinition.Field).Tag;
                    }
                    else if (udfDefinition.Field.GetType() == typeof(MxBoolean))
                    {
                        // Value is assigned here with no null test, unlike the string and date
                        // branches, so the caller's Boolean Value reaches the library exactly as
                        // sent.
                        lst[iNewItemIdx].Field = new Valraria.Data.MxBoolean();
                        ((Valraria.Data.MxBoolean)lst[iNewItemIdx].Field).Value = ((MxBoolean)udfDefinition.Field).Value;
                        ((Valraria.Data.MxBoolean)lst[iNewItemIdx].Field).Tag = ((MxBoolean)udfDefinition.Field).Tag;
                    }
                    else if (udfDefinition.Field.GetType() == typeof(MxDouble))
                    {
                        // Only Value and Tag are sent. The caller cannot change DecimalPlaces,
                        // MaximumValue or MinimumValue through this call. Whatever the caller
                        // holds for them is dropped here, and the reply carries the library's
                        // numbers.
                        lst[iNewItemIdx].Field = new Valraria.Data.MxDouble();
                        ((Valraria.Data.MxDouble)lst[iNewItemIdx].Field).Value = ((MxDouble)udfDefinition.Field).Value;
                        ((Valraria.Data.MxDouble)lst[iNewItemIdx].Field).Tag = ((MxDouble)udfDefinition.Field).Tag;
                    }
                    else if (udfDefinition.Field.GetType() == typeof(MxDateTime))
                    {
                        // NullPossible and the three pattern strings are not sent. If the caller
                        // leaves TimeValue, DateValue and Value all null, the library MxDateTime
                        // keeps its own value for every date part and only its Tag changes.
                        lst[iNewItemIdx].Field = new Valraria.Data.MxDateTime();
                        // Each date part is copied only when the caller sent it, so an omitted
                        // part leaves the library's own value in place. The order is TimeValue,
                        // then DateValue, then Value.
                        if (((MxDateTime)udfDefinition.Field).TimeValue != null)
                        {
                            ((Valraria.Data.MxDateTime)lst[iNewItemIdx].Field).TimeValue = ((MxDateTime)udfDefinition.Field).TimeValue;
                        }
                        // Applied after TimeValue, and only when non-null.
                        if (((MxDateTime)udfDefinition.Field).DateValue != null)
                        {
                            ((Valraria.Data.MxDateTime)lst[iNewItemIdx].Field).DateValue = ((MxDateTime)udfDefinition.Field).DateValue;
                        }
                        // Value is set last of the three parts, and only when non-null.
                        if (((MxDateTime)udfDefinition.Field).Value != null)
                        {
                            ((Valraria.Data.MxDateTime)lst[iNewItemIdx].Field).Value = ((MxDateTime)udfDefinition.Field).Value;
                        }
                        ((Valraria.Data.MxDateTime)lst[iNewItemIdx].Field).Tag = ((MxDateTime)udfDefinition.Field).Tag;
                    }
                    else if (udfDefinition.Field.GetType() == typeof(MxLong))
                    {
                        // MxLong follows the MxInteger pattern. Value and Tag go out, while
                        // MaximumValue and MinimumValue stay on the library side and come back
                        // from there.
                        lst[iNewItemIdx].Field = new Valraria.Data.MxLong();
                        ((Valraria.Data.MxLong)lst[iNewItemIdx].Field).Value = ((MxLong)udfDefinition.Field).Value;
                        ((Valraria.Data.MxLong)lst[iNewItemIdx].Field).Tag = ((MxLong)udfDefinition.Field).Tag;
                    }
                    else if (udfDefinition.Field.GetType() == typeof(MxTable))
                    {
                        // A table field sends only its Tag. The caller's option array on the
                        // MxTable is not converted, so every option in the reply's table comes
                        // from the library. Edits a client makes to table options have no effect
                        // through this method.
                        lst[iNewItemIdx].Field = new Valraria.Data.MxTable();
                        ((Valraria.Data.MxTable)lst[iNewItemIdx].Field).Tag = ((MxTable)udfDefinition.Field).Tag;
                    }
                    else
                    {
                        // For any field type not listed above, only the Tag travels to the
                        // library. No value is copied.
                        lst[iNewItemIdx].Field.Tag = udfDefinition.Field.Tag;
                    }
                }
            }

            // call the wrapped method
            da.LoadCurrentUserDefaultOpportunityEntryValues(ref lst);

            // copy back the output parameter
            int i;
            // The copy-back walks lst by index and writes pUdfList at the same index. It therefore
            // assumes the library call left lst no longer than pUdfList. For example, 3 fields in
            // and 3 back fills slots 0 to 2. A fourth entry would throw IndexOutOfRangeException,
            // which is not an MxException and so leaves the method.
            for (i = 0; i < lst.Count; i++)
            {
                // A null library entry stays null at the same index, so the positions in the reply
                // still line up with the request.
                if (lst[i] == null)
                {
                    // The input loop adds only new, non-null definitions to lst, so a null here
                    // can come only from the library load. The reply keeps that slot as a null
                    // element, so the array length matches lst.Count up to the last written index.
                    pUdfList[i] = null;
                }
                else if (lst[i].GetType() == typeof(Valraria.Data.KeyFieldDefinition))
                {
                    // KeyFieldDefinition is tested by exact type before the general branch, so a
                    // key field comes back as a KeyFieldDefinition and keeps its
                    // KeyFieldSortValue. The general branch would create a plain UdfDefinition and
                    // drop that property. Keep this test ahead of the general case.
                    pUdfList[i] = new KeyFieldDefinition();
                    ((KeyFieldDefinition)pUdfList[i]).KeyFieldSortValue = ((Valraria.Data.KeyFieldDefinition)lst[i]).KeyFieldSortValue;
                    ((KeyFieldDefinition)pUdfList[i]).CodeId = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).CodeId;
                    ((KeyFieldDefinition)pUdfList[i]).AnnuallyRecurringNoYear = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).AnnuallyRecurringNoYear;
                    ((KeyFieldDefinition)pUdfList[i]).AnnuallyRecurringWithYear = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).AnnuallyRecurringWithYear;
                    ((KeyFieldDefinition)pUdfList[i]).MaximumCharacters = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).MaximumCharacters;
                    ((KeyFieldDefinition)pUdfList[i]).Encrypted = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Encrypted;
                    ((KeyFieldDefinition)pUdfList[i]).AlternateSortValue = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).AlternateSortValue;
                    ((KeyFieldDefinition)pUdfList[i]).UserClass = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).UserClass;
                    ((KeyFieldDefinition)pUdfList[i]).UserInt = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).UserInt;
                    ((KeyFieldDefinition)pUdfList[i]).Items = new Option[((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Items.Count];
                    // Same per-option copy as the general branch, reading from the key field's
                    // Items.
                    for (int iItemIdx = 0; iItemIdx < ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Items.Count; iItemIdx++)
                    {
                        ((KeyFieldDefinition)pUdfList[i]).Items[iItemIdx] = new Option();
                        ((KeyFieldDefinition)pUdfList[i]).Items[iItemIdx].Tag = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Items[iItemIdx].Tag;
                        ((KeyFieldDefinition)pUdfList[i]).Items[iItemIdx].Default = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Items[iItemIdx].Default;
                        ((KeyFieldDefinition)pUdfList[i]).Items[iItemIdx].Inactive = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Items[iItemIdx].Inactive;
                        ((KeyFieldDefinition)pUdfList[i]).Items[iItemIdx].AlternateSortValue = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Items[iItemIdx].AlternateSortValue;
                        ((KeyFieldDefinition)pUdfList[i]).Items[iItemIdx].FieldValue = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Items[iItemIdx].FieldValue;
                        ((KeyFieldDefinition)pUdfList[i]).Items[iItemIdx].DisplayValue = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Items[iItemIdx].DisplayValue;
                        ((KeyFieldDefinition)pUdfList[i]).Items[iItemIdx].InternalOptionListId = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Items[iItemIdx].InternalOptionListId;
                        ((KeyFieldDefinition)pUdfList[i]).Items[iItemIdx].OptionListId = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Items[iItemIdx].OptionListId;
                        ((KeyFieldDefinition)pUdfList[i]).Items[iItemIdx].OwnerAddressBook = ((Valraria.Data.MxAbObject)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Items[iItemIdx]).OwnerAddressBook;
                        ((KeyFieldDefinition)pUdfList[i]).Items[iItemIdx].Key = ((Valraria.Data.MxObject)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Items[iItemIdx]).Key;
                    }
                    ((KeyFieldDefinition)pUdfList[i]).TypeId = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).TypeId;
                    ((KeyFieldDefinition)pUdfList[i]).DataType = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).DataType;
                    ((KeyFieldDefinition)pUdfList[i]).Owner = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Owner;
                    ((KeyFieldDefinition)pUdfList[i]).Key = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Key;
                    ((KeyFieldDefinition)pUdfList[i]).Folder = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Folder;
                    ((KeyFieldDefinition)pUdfList[i]).FormulaStyle = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).FormulaStyle;
                    ((KeyFieldDefinition)pUdfList[i]).YesNoStyle = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).YesNoStyle;
                    ((KeyFieldDefinition)pUdfList[i]).SingleSelect = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).SingleSelect;
                    ((KeyFieldDefinition)pUdfList[i]).Inactive = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Inactive;
                    ((KeyFieldDefinition)pUdfList[i]).InInactiveFolder = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).InInactiveFolder;
                    ((KeyFieldDefinition)pUdfList[i]).Mandatory = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Mandatory;
                    ((KeyFieldDefinition)pUdfList[i]).Modifiable = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Modifiable;
                    ((KeyFieldDefinition)pUdfList[i]).FieldName = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).FieldName;
                    ((KeyFieldDefinition)pUdfList[i]).Tag = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Tag;
                    // A null library Field gives a null Field in the reply. Each later branch
                    // creates a new wrapper of the matching web-service type before copying into
                    // it.
                    if (((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field == null)
                    {
                        ((KeyFieldDefinition)pUdfList[i]).Field = null;
                    }
                    else if (((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field.GetType() == typeof(Valraria.Data.MxInteger))
                    {
                        ((KeyFieldDefinition)pUdfList[i]).Field = new MxInteger();
                        ((MxInteger)((KeyFieldDefinition)pUdfList[i]).Field).Value = ((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field).Value;
                        ((MxInteger)((KeyFieldDefinition)pUdfList[i]).Field).MaximumValue = ((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field).MaximumValue;
                        ((MxInteger)((KeyFieldDefinition)pUdfList[i]).Field).MinimumValue = ((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field).MinimumValue;
                        ((MxInteger)((KeyFieldDefinition)pUdfList[i]).Field).Key = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field)).Key;
                        ((MxInteger)((KeyFieldDefinition)pUdfList[i]).Field).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field)).OptionListDefined;
                        ((MxInteger)((KeyFieldDefinition)pUdfList[i]).Field).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field)).OptionListExclusive;
                        ((MxInteger)((KeyFieldDefinition)pUdfList[i]).Field).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field)).Mandatory;
                        ((MxInteger)((KeyFieldDefinition)pUdfList[i]).Field).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field)).OptionListId;
                        ((MxInteger)((KeyFieldDefinition)pUdfList[i]).Field).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field)).ResourceId;
                        ((MxInteger)((KeyFieldDefinition)pUdfList[i]).Field).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field)).Modifiable;
                        ((MxInteger)((KeyFieldDefinition)pUdfList[i]).Field).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field)).FieldLabel;
                        ((MxInteger)((KeyFieldDefinition)pUdfList[i]).Field).FieldName = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field)).FieldName;
                        ((MxInteger)((KeyFieldDefinition)pUdfList[i]).Field).Tag = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field)).Tag;
                    }
                    else if (((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field.GetType() == typeof(Valraria.Data.MxString))
                    {
                        ((KeyFieldDefinition)pUdfList[i]).Field = new MxString();
                        ((MxString)((KeyFieldDefinition)pUdfList[i]).Field).MustBeUserOrGroupKey = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field).MustBeUserOrGroupKey;
                        ((MxString)((KeyFieldDefinition)pUdfList[i]).Field).MustBeUserKey = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field).MustBeUserKey;
                        ((MxString)((KeyFieldDefinition)pUdfList[i]).Field).MaximumCharacters = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field).MaximumCharacters;
                        ((MxString)((KeyFieldDefinition)pUdfList[i]).Field).MinimumCharacters = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field).MinimumCharacters;
                        ((MxString)((KeyFieldDefinition)pUdfList[i]).Field).Value = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field).Value;
                        ((MxString)((KeyFieldDefinition)pUdfList[i]).Field).Key = ((Valraria.Data.MxField)((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field)).Key;
                        ((MxString)((KeyFieldDefinition)pUdfList[i]).Field).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field)).OptionListDefined;
                        ((MxString)((KeyFieldDefinition)pUdfList[i]).Field).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field)).OptionListExclusive;
                        ((MxString)((KeyFieldDefinition)pUdfList[i]).Field).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field)).Mandatory;
                        ((MxString)((KeyFieldDefinition)pUdfList[i]).Field).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field)).OptionListId;
                        ((MxString)((KeyFieldDefinition)pUdfList[i]).Field).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field)).ResourceId;
                        ((MxString)((KeyFieldDefinition)pUdfList[i]).Field).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field)).Modifiable;
                        ((MxString)((KeyFieldDefinition)pUdfList[i]).Field).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field)).FieldLabel;
                        ((MxString)((KeyFieldDefinition)pUdfList[i]).Field).FieldName = ((Valraria.Data.MxField)((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field)).FieldName;
                        ((MxString)((KeyFieldDefinition)pUdfList[i]).Field).Tag = ((Valraria.Data.MxField)((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field)).Tag;
                    }
                    else if (((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field.GetType() == typeof(Valraria.Data.MxBoolean))
                    {
                        ((KeyFieldDefinition)pUdfList[i]).Field = new MxBoolean();
                        ((MxBoolean)((KeyFieldDefinition)pUdfList[i]).Field).Value = ((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field).Value;
                        ((MxBoolean)((KeyFieldDefinition)pUdfList[i]).Field).Key = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field)).Key;
                        ((MxBoolean)((KeyFieldDefinition)pUdfList[i]).Field).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field)).OptionListDefined;
                        ((MxBoolean)((KeyFieldDefinition)pUdfList[i]).Field).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field)).OptionListExclusive;
                        ((MxBoolean)((KeyFieldDefinition)pUdfList[i]).Field).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field)).Mandatory;
                        ((MxBoolean)((KeyFieldDefinition)pUdfList[i]).Field).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field)).OptionListId;
                        ((MxBoolean)((KeyFieldDefinition)pUdfList[i]).Field).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field)).ResourceId;
                        ((MxBoolean)((KeyFieldDefinition)pUdfList[i]).Field).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field)).Modifiable;
                        ((MxBoolean)((KeyFieldDefinition)pUdfList[i]).Field).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field)).FieldLabel;
                        ((MxBoolean)((KeyFieldDefinition)pUdfList[i]).Field).FieldName = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field)).FieldName;
                        ((MxBoolean)((KeyFieldDefinition)pUdfList[i]).Field).Tag = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field)).Tag;
                    }
                    else if (((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field.GetType() == typeof(Valraria.Data.MxDouble))
                    {
                        ((KeyFieldDefinition)pUdfList[i]).Field = new MxDouble();
                        ((MxDouble)((KeyFieldDefinition)pUdfList[i]).Field).DecimalPlaces = ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field).DecimalPlaces;
                        ((MxDouble)((KeyFieldDefinition)pUdfList[i]).Field).MaximumValue = ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field).MaximumValue;
                        ((MxDouble)((KeyFieldDefinition)pUdfList[i]).Field).MinimumValue = ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field).MinimumValue;
                        ((MxDouble)((KeyFieldDefinition)pUdfList[i]).Field).Value = ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field).Value;
                        ((MxDouble)((KeyFieldDefinition)pUdfList[i]).Field).Key = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field)).Key;
                        ((MxDouble)((KeyFieldDefinition)pUdfList[i]).Field).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field)).OptionListDefined;
                        ((MxDouble)((KeyFieldDefinition)pUdfList[i]).Field).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field)).OptionListExclusive;
                        ((MxDouble)((KeyFieldDefinition)pUdfList[i]).Field).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field)).Mandatory;
                        ((MxDouble)((KeyFieldDefinition)pUdfList[i]).Field).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field)).OptionListId;
                        ((MxDouble)((KeyFieldDefinition)pUdfList[i]).Field).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field)).ResourceId;
                        ((MxDouble)((KeyFieldDefinition)pUdfList[i]).Field).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field)).Modifiable;
                        ((MxDouble)((KeyFieldDefinition)pUdfList[i]).Field).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field)).FieldLabel;
                        ((MxDouble)((KeyFieldDefinition)pUdfList[i]).Field).FieldName = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field)).FieldName;
                        ((MxDouble)((KeyFieldDefinition)pUdfList[i]).Field).Tag = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field)).Tag;
                    }
                    else if (((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field.GetType() == typeof(Valraria.Data.MxDateTime))
                    {
                        ((KeyFieldDefinition)pUdfList[i]).Field = new MxDateTime();
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).NullPossible = ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field).NullPossible;
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).TimeValue = ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field).TimeValue;
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).DateValue = ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field).DateValue;
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).Value = ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field).Value;
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).Key = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field)).Key;
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field)).OptionListDefined;
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field)).OptionListExclusive;
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field)).Mandatory;
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field)).OptionListId;
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field)).ResourceId;
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field)).Modifiable;
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field)).FieldLabel;
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).FieldName = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field)).FieldName;
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).Tag = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field)).Tag;
                    }
                    else if (((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field.GetType() == typeof(Valraria.Data.MxLong))
                    {
                        ((KeyFieldDefinition)pUdfList[i]).Field = new MxLong();
                        ((MxLong)((KeyFieldDefinition)pUdfList[i]).Field).MaximumValue = ((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field).MaximumValue;
                        ((MxLong)((KeyFieldDefinition)pUdfList[i]).Field).MinimumValue = ((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field).MinimumValue;
                        ((MxLong)((KeyFieldDefinition)pUdfList[i]).Field).Value = ((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field).Value;
                        ((MxLong)((KeyFieldDefinition)pUdfList[i]).Field).Key = ((Valraria.Data.MxField)((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field)).Key;
                        ((MxLong)((KeyFieldDefinition)pUdfList[i]).Field).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field)).OptionListDefined;
                        ((MxLong)((KeyFieldDefinition)pUdfList[i]).Field).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field)).OptionListExclusive;
                        ((MxLong)((KeyFieldDefinition)pUdfList[i]).Field).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field)).Mandatory;
                        ((MxLong)((KeyFieldDefinition)pUdfList[i]).Field).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field)).OptionListId;
                        ((MxLong)((KeyFieldDefinition)pUdfList[i]).Field).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field)).ResourceId;
                        ((MxLong)((KeyFieldDefinition)pUdfList[i]).Field).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field)).Modifiable;
                        ((MxLong)((KeyFieldDefinition)pUdfList[i]).Field).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field)).FieldLabel;
                        ((MxLong)((KeyFieldDefinition)pUdfList[i]).Field).FieldName = ((Valraria.Data.MxField)((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field)).FieldName;
                        ((MxLong)((KeyFieldDefinition)pUdfList[i]).Field).Tag = ((Valraria.Data.MxField)((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field)).Tag;
                    }
                    else if (((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field.GetType() == typeof(Valraria.Data.MxTable))
                    {
                        ((KeyFieldDefinition)pUdfList[i]).Field = new MxTable();
                        ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).Items = new Option[((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field).Items.Count];
                        // Table options are copied one by one into a new Option array of the same
                        // length as the library's Items.
                        for (int iOptionIdx = 0; iOptionIdx < ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field).Items.Count; iOptionIdx++)
                        {
                            ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).Items[iOptionIdx] = new Option();
                            ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).Items[iOptionIdx].Tag = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field).Items[iOptionIdx].Tag;
                            ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).Items[iOptionIdx].Default = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field).Items[iOptionIdx].Default;
                            ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).Items[iOptionIdx].Inactive = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field).Items[iOptionIdx].Inactive;
                            ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).Items[iOptionIdx].AlternateSortValue = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field).Items[iOptionIdx].AlternateSortValue;
                            ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).Items[iOptionIdx].FieldValue = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field).Items[iOptionIdx].FieldValue;
                            ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).Items[iOptionIdx].DisplayValue = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field).Items[iOptionIdx].DisplayValue;
                            ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).Items[iOptionIdx].InternalOptionListId = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field).Items[iOptionIdx].InternalOptionListId;
                            ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).Items[iOptionIdx].OptionListId = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field).Items[iOptionIdx].OptionListId;
                            ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).Items[iOptionIdx].OwnerAddressBook = ((Valraria.Data.MxAbObject)((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field).Items[iOptionIdx]).OwnerAddressBook;
                            ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).Items[iOptionIdx].Key = ((Valraria.Data.MxObject)((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field).Items[iOptionIdx]).Key;
                        }
                        ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).Key = ((Valraria.Data.MxField)((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field)).Key;
                        ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field)).OptionListDefined;
                        ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field)).OptionListExclusive;
                        ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field)).Mandatory;
                        ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field)).OptionListId;
                        ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field)).ResourceId;
                        ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field)).Modifiable;
                        ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field)).FieldLabel;
                        ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).FieldName = ((Valraria.Data.MxField)((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field)).FieldName;
                        ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).Tag = ((Valraria.Data.MxField)((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field)).Tag;
                    }
                    else
                    {
                        ((KeyFieldDefinition)pUdfList[i]).Field.Modifiable = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field.Modifiable;
                        ((KeyFieldDefinition)pUdfList[i]).Field.Key = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field.Key;
                        ((KeyFieldDefinition)pUdfList[i]).Field.OptionListDefined = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field.OptionListDefined;
                        ((KeyFieldDefinition)pUdfList[i]).Field.OptionListExclusive = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field.OptionListExclusive;
                        ((KeyFieldDefinition)pUdfList[i]).Field.Mandatory = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field.Mandatory;
                        ((KeyFieldDefinition)pUdfList[i]).Field.OptionListId = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field.OptionListId;
                        ((KeyFieldDefinition)pUdfList[i]).Field.ResourceId = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field.ResourceId;
                        ((KeyFieldDefinition)pUdfList[i]).Field.FieldLabel = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field.FieldLabel;
                        ((KeyFieldDefinition)pUdfList[i]).Field.FieldName = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field.FieldName;
                        ((KeyFieldDefinition)pUdfList[i]).Field.Tag = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)lst[i])).Field.Tag;
                    }
                }
                else
                {
                    // Every returned definition is a new web-service object. Nothing from the
                    // caller's original entry survives except through what the library sent back
                    // in lst.
                    pUdfList[i] = new UdfDefinition();
                    // Entries of any exact type other than the library's KeyFieldDefinition land
                    // here, including any class derived from KeyFieldDefinition, and all come back
                    // as a plain UdfDefinition. CodeId was never sent to the library, so its value
                    // in the reply is whatever lst holds after the load.
                    pUdfList[i].CodeId = lst[i].CodeId;
                    // AnnuallyRecurringNoYear and AnnuallyRecurringWithYear are copied as two
                    // independent flags. No rule between them is applied here, so the reply
                    // carries exactly the pair the library set.
                    pUdfList[i].AnnuallyRecurringNoYear = lst[i].AnnuallyRecurringNoYear;
                    // Like CodeId, neither recurring flag was sent in, so both reflect only the
                    // library's view of the definition.
                    pUdfList[i].AnnuallyRecurringWithYear = lst[i].AnnuallyRecurringWithYear;
                    // The definition-level MaximumCharacters is copied here. The MxString Field
                    // has its own MaximumCharacters, copied in the string branch below. Each
                    // number comes from its own source in lst, and nothing here ties them
                    // together.
                    pUdfList[i].MaximumCharacters = lst[i].MaximumCharacters;
                    // Encrypted is copied as a flag only. This method changes no Field value
                    // because of it.
                    pUdfList[i].Encrypted = lst[i].Encrypted;
                    // The definition has its own AlternateSortValue, and each option carries a
                    // separate one that is copied inside the option loop below.
                    pUdfList[i].AlternateSortValue = lst[i].AlternateSortValue;
                    // UserClass and UserInt complete the round trip begun in the input loop. They
                    // are read from lst, so the reply holds what the library left on the entry.
                    pUdfList[i].UserClass = lst[i].UserClass;
                    // UserInt comes back beside UserClass. Neither is read from the caller's
                    // original element, which this loop has already replaced.
                    pUdfList[i].UserInt = lst[i].UserInt;
                    // The option array is sized from the library's Items.Count before the loop
                    // fills it, so the reply holds exactly as many options as the library
                    // returned. For example, 4 items give Option[4] with slots 0 to 3. Items must
                    // not be null here.
                    pUdfList[i].Items = new Option[lst[i].Items.Count];
                    // Each option is copied property by property into a new Option, so the reply
                    // holds no reference into the library's list.
                    for (int iItemIdx = 0; iItemIdx < lst[i].Items.Count; iItemIdx++)
                    {
                        // Each slot gets a new web-service Option before its properties are set. A
                        // freshly created Option array holds only null references, so the property
                        // writes below would otherwise throw NullReferenceException.
                        pUdfList[i].Items[iItemIdx] = new Option();
                        // The Tags of a definition, of its Field and of each option are three
                        // separate values, each carried from its own place in lst.
                        pUdfList[i].Items[iItemIdx].Tag = lst[i].Items[iItemIdx].Tag;
                        // Default is copied for each option as the library set it. The reply may
                        // therefore mark any number of options as default, including none.
                        pUdfList[i].Items[iItemIdx].Default = lst[i].Items[iItemIdx].Default;
                        // Inactive options are still copied. Nothing is filtered, so the reply's
                        // option count always equals lst[i].Items.Count. For example, 2 active and
                        // 1 inactive option give Option[3].
                        pUdfList[i].Items[iItemIdx].Inactive = lst[i].Items[iItemIdx].Inactive;
                        // The option's AlternateSortValue is copied as is. The reply's options
                        // keep the library's order, because slot iItemIdx always receives item
                        // iItemIdx.
                        pUdfList[i].Items[iItemIdx].AlternateSortValue = lst[i].Items[iItemIdx].AlternateSortValue;
                        // FieldValue and DisplayValue are copied independently, so the reply holds
                        // both forms of each option exactly as the library gave them.
                        pUdfList[i].Items[iItemIdx].FieldValue = lst[i].Items[iItemIdx].FieldValue;
                        // DisplayValue is taken from the same library item as FieldValue, so the
                        // two always describe the same option.
                        pUdfList[i].Items[iItemIdx].DisplayValue = lst[i].Items[iItemIdx].DisplayValue;
                        // InternalOptionListId and OptionListId are two separate identifiers, each
                        // read from the same library option.
                        pUdfList[i].Items[iItemIdx].InternalOptionListId = lst[i].Items[iItemIdx].InternalOptionListId;
                        // OptionListId on an option is distinct from the Field-level OptionListId
                        // copied later in the typed branches.
                        pUdfList[i].Items[iItemIdx].OptionListId = lst[i].Items[iItemIdx].OptionListId;
                        // OwnerAddressBook and Key are declared on base types, so each item is
                        // cast up to MxAbObject and MxObject to read them.
                        pUdfList[i].Items[iItemIdx].OwnerAddressBook = ((Valraria.Data.MxAbObject)lst[i].Items[iItemIdx]).OwnerAddressBook;
                        // As with OwnerAddressBook, Key is read through an upcast. The cast only
                        // picks the base-type member and does not change which object is read.
                        pUdfList[i].Items[iItemIdx].Key = ((Valraria.Data.MxObject)lst[i].Items[iItemIdx]).Key;
                    }
                    // The type and folder properties are copied after the options. The order does
                    // not matter, because every target is a new object.
                    pUdfList[i].TypeId = lst[i].TypeId;
                    // DataType is copied as a plain value. The branch below chooses the Field
                    // wrapper from the Field's runtime type and not from DataType, so the two are
                    // never compared here.
                    pUdfList[i].DataType = lst[i].DataType;
                    // Owner is taken from lst like every other property in this block. The
                    // caller's own Owner is not consulted, since it was never sent to the library.
                    pUdfList[i].Owner = lst[i].Owner;
                    // The reply's Key is the library's, so a client that matches reply entries to
                    // its request should rely on position rather than on Key.
                    pUdfList[i].Key = lst[i].Key;
                    // Folder is assigned straight from lst, after Owner and Key, with nothing
                    // derived from it here.
                    pUdfList[i].Folder = lst[i].Folder;
                    // FormulaStyle, YesNoStyle and SingleSelect are three separate style flags,
                    // each copied independently.
                    pUdfList[i].FormulaStyle = lst[i].FormulaStyle;
                    // YesNoStyle is copied as a flag only. The Field wrapper chosen below still
                    // follows the Field's runtime type, whatever this flag says.
                    pUdfList[i].YesNoStyle = lst[i].YesNoStyle;
                    // SingleSelect is copied without reference to how many options have Default
                    // set.
                    pUdfList[i].SingleSelect = lst[i].SingleSelect;
                    // Inactive was sent in by the caller and now comes back from lst, so the reply
                    // shows the library's final value.
                    pUdfList[i].Inactive = lst[i].Inactive;
                    // InInactiveFolder also comes back from lst rather than from the request.
                    pUdfList[i].InInactiveFolder = lst[i].InInactiveFolder;
                    // This is the definition-level Mandatory. The Field's own Mandatory is copied
                    // separately in the typed branch that follows.
                    pUdfList[i].Mandatory = lst[i].Mandatory;
                    // This is the definition's Modifiable. It is distinct from Field.Modifiable,
                    // which is the flag the input loop tests on the caller's entries when deciding
                    // whether to send a value.
                    pUdfList[i].Modifiable = lst[i].Modifiable;
                    // The definition-level FieldName. The Field has its own FieldName, copied from
                    // the library's Field in the branch below.
                    pUdfList[i].FieldName = lst[i].FieldName;
                    // The definition Tag set in the input loop returns here from lst.
                    pUdfList[i].Tag = lst[i].Tag;
                    // A null library Field becomes a null Field in the reply. The later branches
                    // each create a wrapper of the matching type, so the concrete type the client
                    // sees follows the library's field type, not the type the caller sent.
                    if (lst[i].Field == null)
                    {
                        // A reply entry with a null Field cannot be sent back to this method as it
                        // is, because the input loop reads Field.Modifiable on every entry.
                        pUdfList[i].Field = null;
                    }
                    else if (lst[i].Field.GetType() == typeof(Valraria.Data.MxInteger))
                    {
                        // Properties are copied one by one from the library's MxInteger into a new
                        // web-service MxInteger.
                        pUdfList[i].Field = new MxInteger();
                        ((MxInteger)pUdfList[i].Field).Value = ((Valraria.Data.MxInteger)lst[i].Field).Value;
                        ((MxInteger)pUdfList[i].Field).MaximumValue = ((Valraria.Data.MxInteger)lst[i].Field).MaximumValue;
                        ((MxInteger)pUdfList[i].Field).MinimumValue = ((Valraria.Data.MxInteger)lst[i].Field).MinimumValue;
                        ((MxInteger)pUdfList[i].Field).Key = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)lst[i].Field)).Key;
                        ((MxInteger)pUdfList[i].Field).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)lst[i].Field)).OptionListDefined;
                        ((MxInteger)pUdfList[i].Field).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)lst[i].Field)).OptionListExclusive;
                        ((MxInteger)pUdfList[i].Field).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)lst[i].Field)).Mandatory;
                        ((MxInteger)pUdfList[i].Field).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)lst[i].Field)).OptionListId;
                        ((MxInteger)pUdfList[i].Field).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)lst[i].Field)).ResourceId;
                        ((MxInteger)pUdfList[i].Field).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)lst[i].Field)).Modifiable;
                        ((MxInteger)pUdfList[i].Field).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)lst[i].Field)).FieldLabel;
                        ((MxInteger)pUdfList[i].Field).FieldName = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)lst[i].Field)).FieldName;
                        ((MxInteger)pUdfList[i].Field).Tag = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)lst[i].Field)).Tag;
                    }
                    else if (lst[i].Field.GetType() == typeof(Valraria.Data.MxString))
                    {
                        // MxString also carries its key-restriction flags and its character
                        // limits.
                        pUdfList[i].Field = new MxString();
                        ((MxString)pUdfList[i].Field).MustBeUserOrGroupKey = ((Valraria.Data.MxString)lst[i].Field).MustBeUserOrGroupKey;
                        ((MxString)pUdfList[i].Field).MustBeUserKey = ((Valraria.Data.MxString)lst[i].Field).MustBeUserKey;
                        ((MxString)pUdfList[i].Field).MaximumCharacters = ((Valraria.Data.MxString)lst[i].Field).MaximumCharacters;
                        ((MxString)pUdfList[i].Field).MinimumCharacters = ((Valraria.Data.MxString)lst[i].Field).MinimumCharacters;
                        ((MxString)pUdfList[i].Field).Value = ((Valraria.Data.MxString)lst[i].Field).Value;
                        ((MxString)pUdfList[i].Field).Key = ((Valraria.Data.MxField)((Valraria.Data.MxString)lst[i].Field)).Key;
                        ((MxString)pUdfList[i].Field).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.MxString)lst[i].Field)).OptionListDefined;
                        ((MxString)pUdfList[i].Field).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.MxString)lst[i].Field)).OptionListExclusive;
                        ((MxString)pUdfList[i].Field).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.MxString)lst[i].Field)).Mandatory;
                        ((MxString)pUdfList[i].Field).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.MxString)lst[i].Field)).OptionListId;
                        ((MxString)pUdfList[i].Field).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.MxString)lst[i].Field)).ResourceId;
                        ((MxString)pUdfList[i].Field).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.MxString)lst[i].Field)).Modifiable;
                        ((MxString)pUdfList[i].Field).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.MxString)lst[i].Field)).FieldLabel;
                        ((MxString)pUdfList[i].Field).FieldName = ((Valraria.Data.MxField)((Valraria.Data.MxString)lst[i].Field)).FieldName;
                        ((MxString)pUdfList[i].Field).Tag = ((Valraria.Data.MxField)((Valraria.Data.MxString)lst[i].Field)).Tag;
                    }
                    else if (lst[i].Field.GetType() == typeof(Valraria.Data.MxBoolean))
                    {
                        // MxBoolean has only Value on top of the common field properties.
                        pUdfList[i].Field = new MxBoolean();
                        ((MxBoolean)pUdfList[i].Field).Value = ((Valraria.Data.MxBoolean)lst[i].Field).Value;
                        ((MxBoolean)pUdfList[i].Field).Key = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)lst[i].Field)).Key;
                        ((MxBoolean)pUdfList[i].Field).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)lst[i].Field)).OptionListDefined;
                        ((MxBoolean)pUdfList[i].Field).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)lst[i].Field)).OptionListExclusive;
                        ((MxBoolean)pUdfList[i].Field).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)lst[i].Field)).Mandatory;
                        ((MxBoolean)pUdfList[i].Field).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)lst[i].Field)).OptionListId;
                        ((MxBoolean)pUdfList[i].Field).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)lst[i].Field)).ResourceId;
                        ((MxBoolean)pUdfList[i].Field).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)lst[i].Field)).Modifiable;
                        ((MxBoolean)pUdfList[i].Field).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)lst[i].Field)).FieldLabel;
                        ((MxBoolean)pUdfList[i].Field).FieldName = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)lst[i].Field)).FieldName;
                        ((MxBoolean)pUdfList[i].Field).Tag = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)lst[i].Field)).Tag;
                    }
                    else if (lst[i].Field.GetType() == typeof(Valraria.Data.MxDouble))
                    {
                        // MxDouble carries DecimalPlaces and its value range along with Value.
                        pUdfList[i].Field = new MxDouble();
                        ((MxDouble)pUdfList[i].Field).DecimalPlaces = ((Valraria.Data.MxDouble)lst[i].Field).DecimalPlaces;
                        ((MxDouble)pUdfList[i].Field).MaximumValue = ((Valraria.Data.MxDouble)lst[i].Field).MaximumValue;
                        ((MxDouble)pUdfList[i].Field).MinimumValue = ((Valraria.Data.MxDouble)lst[i].Field).MinimumValue;
                        ((MxDouble)pUdfList[i].Field).Value = ((Valraria.Data.MxDouble)lst[i].Field).Value;
                        ((MxDouble)pUdfList[i].Field).Key = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)lst[i].Field)).Key;
                        ((MxDouble)pUdfList[i].Field).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)lst[i].Field)).OptionListDefined;
                        ((MxDouble)pUdfList[i].Field).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)lst[i].Field)).OptionListExclusive;
                        ((MxDouble)pUdfList[i].Field).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)lst[i].Field)).Mandatory;
                        ((MxDouble)pUdfList[i].Field).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)lst[i].Field)).OptionListId;
                        ((MxDouble)pUdfList[i].Field).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)lst[i].Field)).ResourceId;
                        ((MxDouble)pUdfList[i].Field).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)lst[i].Field)).Modifiable;
                        ((MxDouble)pUdfList[i].Field).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)lst[i].Field)).FieldLabel;
                        ((MxDouble)pUdfList[i].Field).FieldName = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)lst[i].Field)).FieldName;
                        ((MxDouble)pUdfList[i].Field).Tag = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)lst[i].Field)).Tag;
                    }
                    else if (lst[i].Field.GetType() == typeof(Valraria.Data.MxDateTime))
                    {
                        // The three date patterns are taken from static members of the library
                        // type, not from the field instance.
                        pUdfList[i].Field = new MxDateTime();
                        ((MxDateTime)pUdfList[i].Field).NullPossible = ((Valraria.Data.MxDateTime)lst[i].Field).NullPossible;
                        ((MxDateTime)pUdfList[i].Field).TimeValue = ((Valraria.Data.MxDateTime)lst[i].Field).TimeValue;
                        ((MxDateTime)pUdfList[i].Field).DateValue = ((Valraria.Data.MxDateTime)lst[i].Field).DateValue;
                        ((MxDateTime)pUdfList[i].Field).Value = ((Valraria.Data.MxDateTime)lst[i].Field).Value;
                        ((MxDateTime)pUdfList[i].Field).MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
                        ((MxDateTime)pUdfList[i].Field).MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
                        ((MxDateTime)pUdfList[i].Field).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                        ((MxDateTime)pUdfList[i].Field).Key = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)lst[i].Field)).Key;
                        ((MxDateTime)pUdfList[i].Field).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)lst[i].Field)).OptionListDefined;
                        ((MxDateTime)pUdfList[i].Field).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)lst[i].Field)).OptionListExclusive;
                        ((MxDateTime)pUdfList[i].Field).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)lst[i].Field)).Mandatory;
                        ((MxDateTime)pUdfList[i].Field).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)lst[i].Field)).OptionListId;
                        ((MxDateTime)pUdfList[i].Field).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)lst[i].Field)).ResourceId;
                        ((MxDateTime)pUdfList[i].Field).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)lst[i].Field)).Modifiable;
                        ((MxDateTime)pUdfList[i].Field).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)lst[i].Field)).FieldLabel;
                        ((MxDateTime)pUdfList[i].Field).FieldName = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)lst[i].Field)).FieldName;
                        ((MxDateTime)pUdfList[i].Field).Tag = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)lst[i].Field)).Tag;
                    }
                    else if (lst[i].Field.GetType() == typeof(Valraria.Data.MxLong))
                    {
                        // MxLong carries its range and Value.
                        pUdfList[i].Field = new MxLong();
                        ((MxLong)pUdfList[i].Field).MaximumValue = ((Valraria.Data.MxLong)lst[i].Field).MaximumValue;
                        ((MxLong)pUdfList[i].Field).MinimumValue = ((Valraria.Data.MxLong)lst[i].Field).MinimumValue;
                        ((MxLong)pUdfList[i].Field).Value = ((Valraria.Data.MxLong)lst[i].Field).Value;
                        ((MxLong)pUdfList[i].Field).Key = ((Valraria.Data.MxField)((Valraria.Data.MxLong)lst[i].Field)).Key;
                        ((MxLong)pUdfList[i].Field).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.MxLong)lst[i].Field)).OptionListDefined;
                        ((MxLong)pUdfList[i].Field).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.MxLong)lst[i].Field)).OptionListExclusive;
                        ((MxLong)pUdfList[i].Field).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.MxLong)lst[i].Field)).Mandatory;
                        ((MxLong)pUdfList[i].Field).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.MxLong)lst[i].Field)).OptionListId;
                        ((MxLong)pUdfList[i].Field).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.MxLong)lst[i].Field)).ResourceId;
                        ((MxLong)pUdfList[i].Field).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.MxLong)lst[i].Field)).Modifiable;
                        ((MxLong)pUdfList[i].Field).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.MxLong)lst[i].Field)).FieldLabel;
                        ((MxLong)pUdfList[i].Field).FieldName = ((Valraria.Data.MxField)((Valraria.Data.MxLong)lst[i].Field)).FieldName;
                        ((MxLong)pUdfList[i].Field).Tag = ((Valraria.Data.MxField)((Valraria.Data.MxLong)lst[i].Field)).Tag;
                    }
                    else if (lst[i].Field.GetType() == typeof(Valraria.Data.MxTable))
                    {
                        // MxTable carries no scalar Value. Its options are copied instead.
                        pUdfList[i].Field = new MxTable();
                        ((MxTable)pUdfList[i].Field).Items = new Option[((Valraria.Data.MxTable)lst[i].Field).Items.Count];
                        // Same per-option copy as in the key-field branch. The array length equals
                        // the library's Items count, so indexes run from 0 to Count - 1.
                        for (int iOptionIdx = 0; iOptionIdx < ((Valraria.Data.MxTable)lst[i].Field).Items.Count; iOptionIdx++)
                        {
                            ((MxTable)pUdfList[i].Field).Items[iOptionIdx] = new Option();
                            ((MxTable)pUdfList[i].Field).Items[iOptionIdx].Tag = ((Valraria.Data.MxTable)lst[i].Field).Items[iOptionIdx].Tag;
                            ((MxTable)pUdfList[i].Field).Items[iOptionIdx].Default = ((Valraria.Data.MxTable)lst[i].Field).Items[iOptionIdx].Default;
                            ((MxTable)pUdfList[i].Field).Items[iOptionIdx].Inactive = ((Valraria.Data.MxTable)lst[i].Field).Items[iOptionIdx].Inactive;
                            ((MxTable)pUdfList[i].Field).Items[iOptionIdx].AlternateSortValue = ((Valraria.Data.MxTable)lst[i].Field).Items[iOptionIdx].AlternateSortValue;
                            ((MxTable)pUdfList[i].Field).Items[iOptionIdx].FieldValue = ((Valraria.Data.MxTable)lst[i].Field).Items[iOptionIdx].FieldValue;
                            ((MxTable)pUdfList[i].Field).Items[iOptionIdx].DisplayValue = ((Valraria.Data.MxTable)lst[i].Field).Items[iOptionIdx].DisplayValue;
                            ((MxTable)pUdfList[i].Field).Items[iOptionIdx].InternalOptionListId = ((Valraria.Data.MxTable)lst[i].Field).Items[iOptionIdx].InternalOptionListId;
                            ((MxTable)pUdfList[i].Field).Items[iOptionIdx].OptionListId = ((Valraria.Data.MxTable)lst[i].Field).Items[iOptionIdx].OptionListId;
                            ((MxTable)pUdfList[i].Field).Items[iOptionIdx].OwnerAddressBook = ((Valraria.Data.MxAbObject)((Valraria.Data.MxTable)lst[i].Field).Items[iOptionIdx]).OwnerAddressBook;
                            ((MxTable)pUdfList[i].Field).Items[iOptionIdx].Key = ((Valraria.Data.MxObject)((Valraria.Data.MxTable)lst[i].Field).Items[iOptionIdx]).Key;
                        }
                        ((MxTable)pUdfList[i].Field).Key = ((Valraria.Data.MxField)((Valraria.Data.MxTable)lst[i].Field)).Key;
                        ((MxTable)pUdfList[i].Field).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.MxTable)lst[i].Field)).OptionListDefined;
                        ((MxTable)pUdfList[i].Field).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.MxTable)lst[i].Field)).OptionListExclusive;
                        ((MxTable)pUdfList[i].Field).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.MxTable)lst[i].Field)).Mandatory;
                        ((MxTable)pUdfList[i].Field).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.MxTable)lst[i].Field)).OptionListId;
                        ((MxTable)pUdfList[i].Field).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.MxTable)lst[i].Field)).ResourceId;
                        ((MxTable)pUdfList[i].Field).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.MxTable)lst[i].Field)).Modifiable;
                        ((MxTable)pUdfList[i].Field).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.MxTable)lst[i].Field)).FieldLabel;
                        ((MxTable)pUdfList[i].Field).FieldName = ((Valraria.Data.MxField)((Valraria.Data.MxTable)lst[i].Field)).FieldName;
                        ((MxTable)pUdfList[i].Field).Tag = ((Valraria.Data.MxField)((Valraria.Data.MxTable)lst[i].Field)).Tag;
                    }
                    else
                    {
                        // This branch creates no new Field and writes into the Field the new
                        // UdfDefinition already holds. It also copies only the common MxField
                        // properties, so no type-specific value is carried for such a field.
                        pUdfList[i].Field.Key = lst[i].Field.Key;
                        // OptionListDefined and OptionListExclusive are copied as two separate
                        // flags, with no rule applied between them.
                        pUdfList[i].Field.OptionListDefined = lst[i].Field.OptionListDefined;
                        // OptionListExclusive is copied independently of whether any option list
                        // is defined.
                        pUdfList[i].Field.OptionListExclusive = lst[i].Field.OptionListExclusive;
                        // This is the Field-level Mandatory, separate from the definition-level
                        // Mandatory copied above.
                        pUdfList[i].Field.Mandatory = lst[i].Field.Mandatory;
                        // The Field's OptionListId is copied separately from the OptionListId on
                        // each option.
                        pUdfList[i].Field.OptionListId = lst[i].Field.OptionListId;
                        // ResourceId is copied as a value. This method does not resolve it to any
                        // text.
                        pUdfList[i].Field.ResourceId = lst[i].Field.ResourceId;
                        // Field.Modifiable is the flag the input loop reads. When a client sends
                        // this reply back to this method, the library's choice decides which
                        // values are sent. For example, a field returned with Modifiable false has
                        // its value ignored on the next call.
                        pUdfList[i].Field.Modifiable = lst[i].Field.Modifiable;
                        // FieldLabel is copied as the library holds it after the load.
                        pUdfList[i].Field.FieldLabel = lst[i].Field.FieldLabel;
                        // The Field-level FieldName is separate from the definition-level
                        // FieldName copied earlier.
                        pUdfList[i].Field.FieldName = lst[i].Field.FieldName;
                        // The Field's Tag comes last, as in every typed branch.
                        pUdfList[i].Field.Tag = lst[i].Field.Tag;
                    }
                }
            }
        }
        catch (Valraria.Data.MxException e)
        {
            // Conversion and copy-back happen inside the same try block. A library error part way
            // through can leave some pUdfList entries already replaced while the rest still hold
            // the caller's input.
            bRetVal = false;
            // The library's error detail and message are passed to the client instead of a SOAP
            // fault.
            errMsg = new ErrorMessage();
            // The library's ErrorDetail goes to Detail, and ErrorMessage goes to Message.
            errMsg.Detail = e.ErrorDetail;
            // Control then reaches the return with bRetVal false. Because pUdfList is a ref
            // parameter, its state at this point goes back to the client together with errMsg.
            errMsg.Message = e.ErrorMessage;
        }
        // The caller should check this flag before reading pUdfList. When it is false, errMsg is
        // set.
        return bRetVal;
    }
}
