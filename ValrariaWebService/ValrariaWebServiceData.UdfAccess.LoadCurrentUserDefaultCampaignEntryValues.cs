/*
 * Converts field definitions between the web-service types and the Valraria.Data library types
 * around one library call that loads default campaign entry values. Work runs in three steps
 * inside one try block: each submitted entry is copied into a new library entry, the library list
 * is loaded for the login's user, and every library entry is rebuilt as a new web-service object
 * at the same position in the caller's array. Both copies choose a branch by the exact runtime
 * type of the field value, with one branch per known field type and a fallback for any other type.
 * The caller's array, passed by reference, and the temporary library list are the only state
 * shared between the steps. An MxException from any step becomes an ErrorMessage and a false
 * result.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;

using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Fills the caller's field definitions with the current user's default campaign entry values.
    /// The submitted array is copied into library types, the library loads the defaults, and every
    /// entry of the array is then rebuilt from the library's result. Returns false, with errMsg
    /// set, when the library raises an MxException; otherwise it returns true and errMsg stays
    /// null.
    /// </summary>
    [WebMethod]
    public bool UdfAccessLoadCurrentUserDefaultCampaignEntryValues(string sLoginString, ref UdfDefinition[] pUdfList, out ErrorMessage errMsg)
    {
        // Starts as true and is cleared only in the MxException handler, so any path that does not
        // throw reports success.
        bool success = true;
        // This out parameter must be assigned on every path, and null here means no error to
        // callers.
        errMsg = null;

        // Copy-in, the library load and copy-out all sit inside this one try, so an MxException
        // raised at any of the three steps ends the method the same way. Changes already made to
        // the caller's array stay in place when that happens.
        try
        {
            // The access object created below comes from this master. Nothing else in the method
            // uses the master, so it is needed only until CreateUdfAccess has returned.
            AddressBookMaster _mbase = GetAddressBookMaster();
            // Held for the whole try block because the login binding and the label setting made on
            // it must still be in effect when the load call runs after copy-in.
            Valraria.Data.UdfAccess _udfAccess;
            // aLoop walks the library list and the caller's array together during copy-out, and
            // its bound is tmpList.Count. subLoop serves every option loop in the method, and each
            // loop sets it back to zero before it starts.
            int aLoop;
            int subLoop;

            // The access object is bound to the given login string, so the defaults loaded later
            // belong to that login's user.
            _udfAccess = _mbase.CreateUdfAccess(sLoginString);

            // Prevent the loading of field labels if not called on this MxAccess object explicitly
            _udfAccess.PopulateFieldLabels = false;

            // Working list in the library's own types, because the library call takes a
            // UdfDefinitionList rather than the web-service array.
            UdfDefinitionList tmpList = new Valraria.Data.UdfDefinitionList();
            // Declared once outside the loop and given a new value on every pass, so it always
            // names the library entry built for the current submitted entry.
            int index;
            // Each submitted entry yields one library entry, in order, so position n in the array
            // matches position n in tmpList.
            foreach (UdfDefinition udf in pUdfList)
            {
                // With three submitted entries added to the empty list, Add returns 0, 1 and 2 in
                // turn. Index therefore names the entry just added, and that matches the submitted
                // entry's place in pUdfList.
                index = 0;
                // Add returns the position of the new entry, and every later write in this
                // iteration goes through that position.
                index = tmpList.Add(new Valraria.Data.UdfDefinition());
                // Only the user properties and the flags below are carried over from the submitted
                // definition; the other definition properties keep whatever the new library object
                // starts with.
                tmpList[index].UserClass = udf.UserClass;
                // UserClass and UserInt are sent with every entry whatever its field type.
                // Copy-out reads them back from the library entry, so the caller gets its own
                // values unless the library replaced them.
                tmpList[index].UserInt = udf.UserInt;

                // The flags from here to Key are copied unconditionally. An entry whose field is
                // not modifiable still sends these definition-level values, even though its field
                // value is skipped.
                tmpList[index].Inactive = udf.Inactive;
                // Like Inactive, this flag is sent as the caller gave it. On return it is replaced
                // by whatever the library entry holds at the same position.
                tmpList[index].InInactiveFolder = udf.InInactiveFolder;
                // Only the definition's Mandatory is sent. The field's own Mandatory is never sent
                // and comes back only from the library field during copy-out.
                tmpList[index].Mandatory = udf.Mandatory;
                // The definition's Tag makes a round trip. It is written into the library entry
                // here and read back from it in copy-out, so a caller value placed in Tag returns
                // at the same index unless the library changes it.
                tmpList[index].Tag = udf.Tag;
                // Key is the last unconditional copy. CodeId, TypeId, Owner, Folder, FieldName and
                // the option list are not sent, so their returned values come only from the
                // library.
                tmpList[index].Key = udf.Key;
                // The submitted value and tag are copied only when the submitted field reports
                // itself modifiable; otherwise nothing from the submitted field is copied.
                if (udf.Field.Modifiable == true)
                {
                    // The type tests compare exact types, so a subclass of a listed field type
                    // does not match here and falls through to the last branch.
                    if (udf.Field.GetType() == typeof(MxInteger))
                    {
                        // The submitted integer field is replaced by a new library object rather
                        // than reused. Only Value and Tag are carried, so MinimumValue,
                        // MaximumValue and the option-list settings come back only from the
                        // library field.
                        tmpList[index].Field = new Valraria.Data.MxInteger();
                        ((Valraria.Data.MxInteger)tmpList[index].Field).Value = ((MxInteger)udf.Field).Value;

                        ((Valraria.Data.MxInteger)tmpList[index].Field).Tag = ((MxInteger)udf.Field).Tag;
                    }
                    else if (udf.Field.GetType() == typeof(MxString))
                    {
                        // The string branch also carries only Value and Tag. The character limits
                        // and the key rules are not sent, and copy-out reads them from the library
                        // field.
                        tmpList[index].Field = new Valraria.Data.MxString();
                        // A null string is not copied, so the library field keeps its own value
                        // instead of being set to null.
                        if (((MxString)udf.Field).Value != null)
                        {
                            ((Valraria.Data.MxString)tmpList[index].Field).Value = ((MxString)udf.Field).Value;
                        }
                        ((Valraria.Data.MxString)tmpList[index].Field).Tag = ((MxString)udf.Field).Tag;
                    }
                    else
                    if (udf.Field.GetType() == typeof(MxBoolean))
                    {
                        // Unlike the string and date branches, the boolean Value is copied without
                        // a null test, so the submitted value always reaches the library field.
                        tmpList[index].Field = new Valraria.Data.MxBoolean();
                        ((Valraria.Data.MxBoolean)tmpList[index].Field).Value = ((MxBoolean)udf.Field).Value;

                        ((Valraria.Data.MxBoolean)tmpList[index].Field).Tag = ((MxBoolean)udf.Field).Tag;
                    }
                    else
                    if (udf.Field.GetType() == typeof(MxDouble))
                    {
                        // Only Value and Tag are sent for this type. DecimalPlaces, MinimumValue
                        // and MaximumValue travel back from the library only, and no rounding
                        // happens here.
                        tmpList[index].Field = new Valraria.Data.MxDouble();
                        ((Valraria.Data.MxDouble)tmpList[index].Field).Value = ((MxDouble)udf.Field).Value;

                        ((Valraria.Data.MxDouble)tmpList[index].Field).Tag = ((MxDouble)udf.Field).Tag;
                    }
                    else
                    if (udf.Field.GetType() == typeof(MxDateTime))
                    {
                        // The new library date field is created before any part is copied, so each
                        // part left null in the submitted field keeps the starting value of the
                        // new object. For example, a submitted field with only DateValue set
                        // leaves TimeValue and Value as the new MxDateTime made them.
                        tmpList[index].Field = new Valraria.Data.MxDateTime();
                        // The time, date and full value are each copied only when non-null, in
                        // this order, so the combined Value is written last.
                        if (((MxDateTime)udf.Field).TimeValue != null)
                        {
                            ((Valraria.Data.MxDateTime)tmpList[index].Field).TimeValue = ((MxDateTime)udf.Field).TimeValue;
                        }
                        // DateValue is written after TimeValue and before Value. When all three
                        // are set, Value is therefore the final assignment made on the library
                        // field.
                        if (((MxDateTime)udf.Field).DateValue != null)
                        {
                            ((Valraria.Data.MxDateTime)tmpList[index].Field).DateValue = ((MxDateTime)udf.Field).DateValue;
                        }
                        // Value is sent only when it is set. A submitted field holding just a date
                        // part and a time part sends those two parts and nothing more.
                        if (((MxDateTime)udf.Field).Value != null)
                        {
                            ((Valraria.Data.MxDateTime)tmpList[index].Field).Value = ((MxDateTime)udf.Field).Value;
                        }
                        ((Valraria.Data.MxDateTime)tmpList[index].Field).Tag = ((MxDateTime)udf.Field).Tag;
                    }
                    else
                    if (udf.Field.GetType() == typeof(MxLong))
                    {
                        // Long fields follow the same steps as integer fields: a new library
                        // object, then Value and Tag, with no null test on Value.
                        tmpList[index].Field = new Valraria.Data.MxLong();
                        ((Valraria.Data.MxLong)tmpList[index].Field).Value = ((MxLong)udf.Field).Value;
                        ((Valraria.Data.MxLong)tmpList[index].Field).Tag = ((MxLong)udf.Field).Tag;
                    }
                    else 
                    if (udf.Field.GetType() == typeof(MxTable))
                    {
                        // The new library table keeps whatever options it is created with, because
                        // none of the submitted table's options are added. The options the caller
                        // receives are read back from the library table in copy-out.
                        tmpList[index].Field = new Valraria.Data.MxTable();
                        // For table fields only the tag is carried over; the submitted options are
                        // not copied into the library field.
                        ((Valraria.Data.MxTable)tmpList[index].Field).Tag = ((MxTable)udf.Field).Tag;
                    }
                    else
                    {
                        // Field types not listed above carry over only their tag.
                        tmpList[index].Field.Tag = udf.Field.Tag;
                    }
                }
            }

            // Passed by ref, so the library may fill or replace the list; everything after this
            // point reads from tmpList, not from the submitted array.
            _udfAccess.LoadCurrentUserDefaultCampaignEntryValues(ref tmpList);

            // Results are written back into the caller's array by position, relying on tmpList
            // keeping the same order as the submitted array.
            for (aLoop = 0; aLoop < tmpList.Count; aLoop++)
            {
                // A null library entry becomes a null entry in the returned array.
                if (tmpList[aLoop] == null)
                {
                    // Writing null here keeps positions aligned. The slot still matches the
                    // submitted entry at the same index, and the entries after it are still filled
                    // from their own library entries.
                    pUdfList[aLoop] = null;
                }
                else if (((Object)tmpList[aLoop]).GetType() == typeof(Valraria.Data.KeyFieldDefinition))
                {
                    // A fresh object replaces the caller's entry, so nothing from the submitted
                    // entry survives except what the library returned.
                    pUdfList[aLoop] = new KeyFieldDefinition();
                    ((pUdfList[aLoop]) as KeyFieldDefinition).KeyFieldSortValue = ((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).KeyFieldSortValue;
                    ((pUdfList[aLoop]) as KeyFieldDefinition).CodeId = ((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).CodeId;
                    ((pUdfList[aLoop]) as KeyFieldDefinition).AnnuallyRecurringNoYear = ((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).AnnuallyRecurringNoYear;
                    ((pUdfList[aLoop]) as KeyFieldDefinition).AnnuallyRecurringWithYear = ((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).AnnuallyRecurringWithYear;
                    ((pUdfList[aLoop]) as KeyFieldDefinition).MaximumCharacters = ((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).MaximumCharacters;
                    ((pUdfList[aLoop]) as KeyFieldDefinition).Encrypted = ((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Encrypted;
                    ((pUdfList[aLoop]) as KeyFieldDefinition).AlternateSortValue = ((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).AlternateSortValue;
                    ((pUdfList[aLoop]) as KeyFieldDefinition).UserClass = ((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).UserClass;
                    ((pUdfList[aLoop]) as KeyFieldDefinition).UserInt = ((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).UserInt;
                    ((pUdfList[aLoop]) as KeyFieldDefinition).Items = new Option[((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Items.Count];
                    // The options array is sized to the library's option count, so a definition
                    // with no options comes back with an empty array rather than null.
                    for (subLoop = 0; subLoop < ((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Items.Count; subLoop++)
                    {
                        ((pUdfList[aLoop]) as KeyFieldDefinition).Items[subLoop] = new Option();
                        ((pUdfList[aLoop]) as KeyFieldDefinition).Items[subLoop].Tag = ((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Items[subLoop].Tag;
                        ((pUdfList[aLoop]) as KeyFieldDefinition).Items[subLoop].Default = ((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Items[subLoop].Default;
                        ((pUdfList[aLoop]) as KeyFieldDefinition).Items[subLoop].Inactive = ((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Items[subLoop].Inactive;
                        ((pUdfList[aLoop]) as KeyFieldDefinition).Items[subLoop].AlternateSortValue = ((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Items[subLoop].AlternateSortValue;
                        ((pUdfList[aLoop]) as KeyFieldDefinition).Items[subLoop].FieldValue = ((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Items[subLoop].FieldValue;
                        ((pUdfList[aLoop]) as KeyFieldDefinition).Items[subLoop].DisplayValue = ((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Items[subLoop].DisplayValue;
                        ((pUdfList[aLoop]) as KeyFieldDefinition).Items[subLoop].InternalOptionListId = ((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Items[subLoop].InternalOptionListId;
                        ((pUdfList[aLoop]) as KeyFieldDefinition).Items[subLoop].OptionListId = ((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Items[subLoop].OptionListId;

                        ((pUdfList[aLoop]) as KeyFieldDefinition).Items[subLoop].OwnerAddressBook = ((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Items[subLoop].OwnerAddressBook;
                        ((pUdfList[aLoop]) as KeyFieldDefinition).Items[subLoop].Key = ((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Items[subLoop].Key;
                    }

                    ((pUdfList[aLoop]) as KeyFieldDefinition).TypeId = ((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).TypeId;
                    ((pUdfList[aLoop]) as KeyFieldDefinition).DataType = ((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).DataType;
                    ((pUdfList[aLoop]) as KeyFieldDefinition).Owner = ((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Owner;
                    ((pUdfList[aLoop]) as KeyFieldDefinition).Key = ((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Key;
                    ((pUdfList[aLoop]) as KeyFieldDefinition).Folder = ((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Folder;
                    ((pUdfList[aLoop]) as KeyFieldDefinition).FormulaStyle = ((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).FormulaStyle;
                    ((pUdfList[aLoop]) as KeyFieldDefinition).YesNoStyle = ((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).YesNoStyle;
                    ((pUdfList[aLoop]) as KeyFieldDefinition).SingleSelect = ((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).SingleSelect;
                    ((pUdfList[aLoop]) as KeyFieldDefinition).Inactive = ((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Inactive;
                    ((pUdfList[aLoop]) as KeyFieldDefinition).InInactiveFolder = ((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).InInactiveFolder;
                    ((pUdfList[aLoop]) as KeyFieldDefinition).Mandatory = ((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Mandatory;
                    ((pUdfList[aLoop]) as KeyFieldDefinition).Modifiable = ((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Modifiable;
                    ((pUdfList[aLoop]) as KeyFieldDefinition).FieldName = ((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).FieldName;
                    ((pUdfList[aLoop]) as KeyFieldDefinition).Tag = ((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Tag;
                    // The field value is rebuilt by its exact library type, and each branch copies
                    // that type's limits and settings as well as the common properties.
                    if (((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field == null)
                    {
                        ((pUdfList[aLoop]) as KeyFieldDefinition).Field = null;
                    }
                    else if (((Object)((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field).GetType() == typeof(Valraria.Data.MxInteger))
                    {
                        ((pUdfList[aLoop]) as KeyFieldDefinition).Field = new MxInteger();
                        ((MxInteger)((pUdfList[aLoop]) as KeyFieldDefinition).Field).Value = ((Valraria.Data.MxInteger)((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field).Value;
                        ((MxInteger)((pUdfList[aLoop]) as KeyFieldDefinition).Field).MaximumValue = ((Valraria.Data.MxInteger)((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field).MaximumValue;
                        ((MxInteger)((pUdfList[aLoop]) as KeyFieldDefinition).Field).MinimumValue = ((Valraria.Data.MxInteger)((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field).MinimumValue;
                        ((MxInteger)((pUdfList[aLoop]) as KeyFieldDefinition).Field).Key = ((Valraria.Data.MxInteger)((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field).Key;
                        ((MxInteger)((pUdfList[aLoop]) as KeyFieldDefinition).Field).OptionListDefined = ((Valraria.Data.MxInteger)((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field).OptionListDefined;
                        ((MxInteger)((pUdfList[aLoop]) as KeyFieldDefinition).Field).OptionListExclusive = ((Valraria.Data.MxInteger)((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field).OptionListExclusive;
                        ((MxInteger)((pUdfList[aLoop]) as KeyFieldDefinition).Field).Mandatory = ((Valraria.Data.MxInteger)((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field).Mandatory;
                        ((MxInteger)((pUdfList[aLoop]) as KeyFieldDefinition).Field).OptionListId = ((Valraria.Data.MxInteger)((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field).OptionListId;
                        ((MxInteger)((pUdfList[aLoop]) as KeyFieldDefinition).Field).ResourceId = ((Valraria.Data.MxInteger)((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field).ResourceId;
                        ((MxInteger)((pUdfList[aLoop]) as KeyFieldDefinition).Field).Modifiable = ((Valraria.Data.MxInteger)((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field).Modifiable;
                        ((MxInteger)((pUdfList[aLoop]) as KeyFieldDefinition).Field).FieldLabel = ((Valraria.Data.MxInteger)((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field).FieldLabel;
                        ((MxInteger)((pUdfList[aLoop]) as KeyFieldDefinition).Field).FieldName = ((Valraria.Data.MxInteger)((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field).FieldName;
                        ((MxInteger)((pUdfList[aLoop]) as KeyFieldDefinition).Field).Tag = ((Valraria.Data.MxInteger)((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field).Tag;
                    }
                    else if (((Object)((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field).GetType() == typeof(Valraria.Data.MxString))
                    {
                        ((pUdfList[aLoop]) as KeyFieldDefinition).Field = new MxString();
                        ((MxString)((pUdfList[aLoop]) as KeyFieldDefinition).Field).MustBeUserOrGroupKey = ((Valraria.Data.MxString)((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field).MustBeUserOrGroupKey;
                        ((MxString)((pUdfList[aLoop]) as KeyFieldDefinition).Field).MustBeUserKey = ((Valraria.Data.MxString)((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field).MustBeUserKey;
                        ((MxString)((pUdfList[aLoop]) as KeyFieldDefinition).Field).MaximumCharacters = ((Valraria.Data.MxString)((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field).MaximumCharacters;
                        ((MxString)((pUdfList[aLoop]) as KeyFieldDefinition).Field).MinimumCharacters = ((Valraria.Data.MxString)((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field).MinimumCharacters;
                        ((MxString)((pUdfList[aLoop]) as KeyFieldDefinition).Field).Value = ((Valraria.Data.MxString)((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field).Value;
                        ((MxString)((pUdfList[aLoop]) as KeyFieldDefinition).Field).Key = ((Valraria.Data.MxString)((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field).Key;
                        ((MxString)((pUdfList[aLoop]) as KeyFieldDefinition).Field).OptionListDefined = ((Valraria.Data.MxString)((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field).OptionListDefined;
                        ((MxString)((pUdfList[aLoop]) as KeyFieldDefinition).Field).OptionListExclusive = ((Valraria.Data.MxString)((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field).OptionListExclusive;
                        ((MxString)((pUdfList[aLoop]) as KeyFieldDefinition).Field).Mandatory = ((Valraria.Data.MxString)((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field).Mandatory;
                        ((MxString)((pUdfList[aLoop]) as KeyFieldDefinition).Field).OptionListId = ((Valraria.Data.MxString)((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field).OptionListId;
                        ((MxString)((pUdfList[aLoop]) as KeyFieldDefinition).Field).ResourceId = ((Valraria.Data.MxString)((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field).ResourceId;
                        ((MxString)((pUdfList[aLoop]) as KeyFieldDefinition).Field).Modifiable = ((Valraria.Data.MxString)((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field).Modifiable;
                        ((MxString)((pUdfList[aLoop]) as KeyFieldDefinition).Field).FieldLabel = ((Valraria.Data.MxString)((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field).FieldLabel;
                        ((MxString)((pUdfList[aLoop]) as KeyFieldDefinition).Field).FieldName = ((Valraria.Data.MxString)((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field).FieldName;
                        ((MxString)((pUdfList[aLoop]) as KeyFieldDefinition).Field).Tag = ((Valraria.Data.MxString)((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field).Tag;
                    }
                    else if (((Object)((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field).GetType() == typeof(Valraria.Data.MxBoolean))
                    {
                        ((pUdfList[aLoop]) as KeyFieldDefinition).Field = new MxBoolean();
                        ((MxBoolean)((pUdfList[aLoop]) as KeyFieldDefinition).Field).Value = ((Valraria.Data.MxBoolean)((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field).Value;
                        ((MxBoolean)((pUdfList[aLoop]) as KeyFieldDefinition).Field).Key = ((Valraria.Data.MxBoolean)((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field).Key;
                        ((MxBoolean)((pUdfList[aLoop]) as KeyFieldDefinition).Field).OptionListDefined = ((Valraria.Data.MxBoolean)((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field).OptionListDefined;
                        ((MxBoolean)((pUdfList[aLoop]) as KeyFieldDefinition).Field).OptionListExclusive = ((Valraria.Data.MxBoolean)((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field).OptionListExclusive;
                        ((MxBoolean)((pUdfList[aLoop]) as KeyFieldDefinition).Field).Mandatory = ((Valraria.Data.MxBoolean)((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field).Mandatory;
                        ((MxBoolean)((pUdfList[aLoop]) as KeyFieldDefinition).Field).OptionListId = ((Valraria.Data.MxBoolean)((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field).OptionListId;
                        ((MxBoolean)((pUdfList[aLoop]) as KeyFieldDefinition).Field).ResourceId = ((Valraria.Data.MxBoolean)((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field).ResourceId;
                        ((MxBoolean)((pUdfList[aLoop]) as KeyFieldDefinition).Field).Modifiable = ((Valraria.Data.MxBoolean)((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field).Modifiable;
                        ((MxBoolean)((pUdfList[aLoop]) as KeyFieldDefinition).Field).FieldLabel = ((Valraria.Data.MxBoolean)((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field).FieldLabel;
                        ((MxBoolean)((pUdfList[aLoop]) as KeyFieldDefinition).Field).FieldName = ((Valraria.Data.MxBoolean)((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field).FieldName;
                        ((MxBoolean)((pUdfList[aLoop]) as KeyFieldDefinition).Field).Tag = ((Valraria.Data.MxBoolean)((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field).Tag;
                    }
                    else if (((Object)((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field).GetType() == typeof(Valraria.Data.MxDouble))
                    {
                        ((pUdfList[aLoop]) as KeyFieldDefinition).Field = new MxDouble();
                        ((MxDouble)((pUdfList[aLoop]) as KeyFieldDefinition).Field).DecimalPlaces = ((Valraria.Data.MxDouble)((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field).DecimalPlaces;
                        ((MxDouble)((pUdfList[aLoop]) as KeyFieldDefinition).Field).MaximumValue = ((Valraria.Data.MxDouble)((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field).MaximumValue;
                        ((MxDouble)((pUdfList[aLoop]) as KeyFieldDefinition).Field).MinimumValue = ((Valraria.Data.MxDouble)((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field).MinimumValue;
                        ((MxDouble)((pUdfList[aLoop]) as KeyFieldDefinition).Field).Value = ((Valraria.Data.MxDouble)((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field).Value;
                        ((MxDouble)((pUdfList[aLoop]) as KeyFieldDefinition).Field).Key = ((Valraria.Data.MxDouble)((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field).Key;
                        ((MxDouble)((pUdfList[aLoop]) as KeyFieldDefinition).Field).OptionListDefined = ((Valraria.Data.MxDouble)((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field).OptionListDefined;
                        ((MxDouble)((pUdfList[aLoop]) as KeyFieldDefinition).Field).OptionListExclusive = ((Valraria.Data.MxDouble)((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field).OptionListExclusive;
                        ((MxDouble)((pUdfList[aLoop]) as KeyFieldDefinition).Field).Mandatory = ((Valraria.Data.MxDouble)((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field).Mandatory;
                        ((MxDouble)((pUdfList[aLoop]) as KeyFieldDefinition).Field).OptionListId = ((Valraria.Data.MxDouble)((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field).OptionListId;
                        ((MxDouble)((pUdfList[aLoop]) as KeyFieldDefinition).Field).ResourceId = ((Valraria.Data.MxDouble)((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field).ResourceId;
                        ((MxDouble)((pUdfList[aLoop]) as KeyFieldDefinition).Field).Modifiable = ((Valraria.Data.MxDouble)((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field).Modifiable;
                        ((MxDouble)((pUdfList[aLoop]) as KeyFieldDefinition).Field).FieldLabel = ((Valraria.Data.MxDouble)((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field).FieldLabel;
                        ((MxDouble)((pUdfList[aLoop]) as KeyFieldDefinition).Field).FieldName = ((Valraria.Data.MxDouble)((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field).FieldName;
                        ((MxDouble)((pUdfList[aLoop]) as KeyFieldDefinition).Field).Tag = ((Valraria.Data.MxDouble)((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field).Tag;
                    }
                    else if (((Object)((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field).GetType() == typeof(Valraria.Data.MxDateTime))
                    {
                        ((pUdfList[aLoop]) as KeyFieldDefinition).Field = new MxDateTime();
                        ((MxDateTime)((pUdfList[aLoop]) as KeyFieldDefinition).Field).NullPossible = ((Valraria.Data.MxDateTime)((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field).NullPossible;
                        ((MxDateTime)((pUdfList[aLoop]) as KeyFieldDefinition).Field).TimeValue = ((Valraria.Data.MxDateTime)((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field).TimeValue;
                        ((MxDateTime)((pUdfList[aLoop]) as KeyFieldDefinition).Field).DateValue = ((Valraria.Data.MxDateTime)((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field).DateValue;
                        ((MxDateTime)((pUdfList[aLoop]) as KeyFieldDefinition).Field).Value = ((Valraria.Data.MxDateTime)((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field).Value;
                        ((MxDateTime)((pUdfList[aLoop]) as KeyFieldDefinition).Field).MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
                        ((MxDateTime)((pUdfList[aLoop]) as KeyFieldDefinition).Field).MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
                        ((MxDateTime)((pUdfList[aLoop]) as KeyFieldDefinition).Field).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;

                        ((MxDateTime)((pUdfList[aLoop]) as KeyFieldDefinition).Field).Key = ((Valraria.Data.MxDateTime)((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field).Key;
                        ((MxDateTime)((pUdfList[aLoop]) as KeyFieldDefinition).Field).OptionListDefined = ((Valraria.Data.MxDateTime)((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field).OptionListDefined;
                        ((MxDateTime)((pUdfList[aLoop]) as KeyFieldDefinition).Field).OptionListExclusive = ((Valraria.Data.MxDateTime)((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field).OptionListExclusive;
                        ((MxDateTime)((pUdfList[aLoop]) as KeyFieldDefinition).Field).Mandatory = ((Valraria.Data.MxDateTime)((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field).Mandatory;
                        ((MxDateTime)((pUdfList[aLoop]) as KeyFieldDefinition).Field).OptionListId = ((Valraria.Data.MxDateTime)((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field).OptionListId;
                        ((MxDateTime)((pUdfList[aLoop]) as KeyFieldDefinition).Field).ResourceId = ((Valraria.Data.MxDateTime)((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field).ResourceId;
                        ((MxDateTime)((pUdfList[aLoop]) as KeyFieldDefinition).Field).Modifiable = ((Valraria.Data.MxDateTime)((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field).Modifiable;
                        ((MxDateTime)((pUdfList[aLoop]) as KeyFieldDefinition).Field).FieldLabel = ((Valraria.Data.MxDateTime)((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field).FieldLabel;
                        ((MxDateTime)((pUdfList[aLoop]) as KeyFieldDefinition).Field).FieldName = ((Valraria.Data.MxDateTime)((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field).FieldName;
                        ((MxDateTime)((pUdfList[aLoop]) as KeyFieldDefinition).Field).Tag = ((Valraria.Data.MxDateTime)((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field).Tag;
                    }
                    else if (((Object)((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field).GetType() == typeof(Valraria.Data.MxLong))
                    {
                        ((pUdfList[aLoop]) as KeyFieldDefinition).Field = new MxLong();
                        ((MxLong)((pUdfList[aLoop]) as KeyFieldDefinition).Field).MaximumValue = ((Valraria.Data.MxLong)((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field).MaximumValue;
                        ((MxLong)((pUdfList[aLoop]) as KeyFieldDefinition).Field).MinimumValue = ((Valraria.Data.MxLong)((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field).MinimumValue;
                        ((MxLong)((pUdfList[aLoop]) as KeyFieldDefinition).Field).Value = ((Valraria.Data.MxLong)((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field).Value;
                        ((MxLong)((pUdfList[aLoop]) as KeyFieldDefinition).Field).Key = ((Valraria.Data.MxLong)((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field).Key;
                        ((MxLong)((pUdfList[aLoop]) as KeyFieldDefinition).Field).OptionListDefined = ((Valraria.Data.MxLong)((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field).OptionListDefined;
                        ((MxLong)((pUdfList[aLoop]) as KeyFieldDefinition).Field).OptionListExclusive = ((Valraria.Data.MxLong)((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field).OptionListExclusive;
                        ((MxLong)((pUdfList[aLoop]) as KeyFieldDefinition).Field).Mandatory = ((Valraria.Data.MxLong)((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field).Mandatory;
                        ((MxLong)((pUdfList[aLoop]) as KeyFieldDefinition).Field).OptionListId = ((Valraria.Data.MxLong)((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field).OptionListId;
                        ((MxLong)((pUdfList[aLoop]) as KeyFieldDefinition).Field).ResourceId = ((Valraria.Data.MxLong)((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field).ResourceId;
                        ((MxLong)((pUdfList[aLoop]) as KeyFieldDefinition).Field).Modifiable = ((Valraria.Data.MxLong)((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field).Modifiable;
                        ((MxLong)((pUdfList[aLoop]) as KeyFieldDefinition).Field).FieldLabel = ((Valraria.Data.MxLong)((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field).FieldLabel;
                        ((MxLong)((pUdfList[aLoop]) as KeyFieldDefinition).Field).FieldName = ((Valraria.Data.MxLong)((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field).FieldName;
                        ((MxLong)((pUdfList[aLoop]) as KeyFieldDefinition).Field).Tag = ((Valraria.Data.MxLong)((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field).Tag;
                    }
                    else if (((Object)((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field).GetType() == typeof(Valraria.Data.MxTable))
                    {
                        ((pUdfList[aLoop]) as KeyFieldDefinition).Field = new MxTable();
                        ((MxTable)((pUdfList[aLoop]) as KeyFieldDefinition).Field).Items = new Option[((Valraria.Data.MxTable)((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field).Items.Count];

                        // Table options are copied one by one into new Option objects so that the
                        // returned array holds no library objects.
                        for (subLoop = 0; subLoop < ((Valraria.Data.MxTable)((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field).Items.Count; subLoop++)
                        {
                            ((MxTable)((pUdfList[aLoop]) as KeyFieldDefinition).Field).Items[subLoop] = new Option();
                            ((MxTable)((pUdfList[aLoop]) as KeyFieldDefinition).Field).Items[subLoop].Tag = ((Valraria.Data.MxTable)((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field).Items[subLoop].Tag;
                            ((MxTable)((pUdfList[aLoop]) as KeyFieldDefinition).Field).Items[subLoop].Default = ((Valraria.Data.MxTable)((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field).Items[subLoop].Default;
                            ((MxTable)((pUdfList[aLoop]) as KeyFieldDefinition).Field).Items[subLoop].Inactive = ((Valraria.Data.MxTable)((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field).Items[subLoop].Inactive;
                            ((MxTable)((pUdfList[aLoop]) as KeyFieldDefinition).Field).Items[subLoop].AlternateSortValue = ((Valraria.Data.MxTable)((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field).Items[subLoop].AlternateSortValue;
                            ((MxTable)((pUdfList[aLoop]) as KeyFieldDefinition).Field).Items[subLoop].FieldValue = ((Valraria.Data.MxTable)((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field).Items[subLoop].FieldValue;
                            ((MxTable)((pUdfList[aLoop]) as KeyFieldDefinition).Field).Items[subLoop].DisplayValue = ((Valraria.Data.MxTable)((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field).Items[subLoop].DisplayValue;
                            ((MxTable)((pUdfList[aLoop]) as KeyFieldDefinition).Field).Items[subLoop].InternalOptionListId = ((Valraria.Data.MxTable)((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field).Items[subLoop].InternalOptionListId;
                            ((MxTable)((pUdfList[aLoop]) as KeyFieldDefinition).Field).Items[subLoop].OptionListId = ((Valraria.Data.MxTable)((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field).Items[subLoop].OptionListId;

                            ((MxTable)((pUdfList[aLoop]) as KeyFieldDefinition).Field).Items[subLoop].OwnerAddressBook = ((Valraria.Data.MxTable)((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field).Items[subLoop].OwnerAddressBook;
                            ((MxTable)((pUdfList[aLoop]) as KeyFieldDefinition).Field).Items[subLoop].Key = ((Valraria.Data.MxTable)((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field).Items[subLoop].Key;
                        }

                        ((MxTable)((pUdfList[aLoop]) as KeyFieldDefinition).Field).Key = ((Valraria.Data.MxTable)((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field).Key;
                        ((MxTable)((pUdfList[aLoop]) as KeyFieldDefinition).Field).OptionListDefined = ((Valraria.Data.MxTable)((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field).OptionListDefined;
                        ((MxTable)((pUdfList[aLoop]) as KeyFieldDefinition).Field).OptionListExclusive = ((Valraria.Data.MxTable)((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field).OptionListExclusive;
                        ((MxTable)((pUdfList[aLoop]) as KeyFieldDefinition).Field).Mandatory = ((Valraria.Data.MxTable)((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field).Mandatory;
                        ((MxTable)((pUdfList[aLoop]) as KeyFieldDefinition).Field).OptionListId = ((Valraria.Data.MxTable)((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field).OptionListId;
                        ((MxTable)((pUdfList[aLoop]) as KeyFieldDefinition).Field).ResourceId = ((Valraria.Data.MxTable)((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field).ResourceId;
                        ((MxTable)((pUdfList[aLoop]) as KeyFieldDefinition).Field).Modifiable = ((Valraria.Data.MxTable)((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field).Modifiable;
                        ((MxTable)((pUdfList[aLoop]) as KeyFieldDefinition).Field).FieldLabel = ((Valraria.Data.MxTable)((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field).FieldLabel;
                        ((MxTable)((pUdfList[aLoop]) as KeyFieldDefinition).Field).FieldName = ((Valraria.Data.MxTable)((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field).FieldName;
                        ((MxTable)((pUdfList[aLoop]) as KeyFieldDefinition).Field).Tag = ((Valraria.Data.MxTable)((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field).Tag;
                    }
                    else
                    {
                        ((pUdfList[aLoop]) as KeyFieldDefinition).Field.Modifiable = ((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field.Modifiable;
                        ((pUdfList[aLoop]) as KeyFieldDefinition).Field.Key = ((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field.Key;
                        ((pUdfList[aLoop]) as KeyFieldDefinition).Field.OptionListDefined = ((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field.OptionListDefined;
                        ((pUdfList[aLoop]) as KeyFieldDefinition).Field.OptionListExclusive = ((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field.OptionListExclusive;
                        ((pUdfList[aLoop]) as KeyFieldDefinition).Field.Mandatory = ((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field.Mandatory;
                        ((pUdfList[aLoop]) as KeyFieldDefinition).Field.OptionListId = ((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field.OptionListId;
                        ((pUdfList[aLoop]) as KeyFieldDefinition).Field.ResourceId = ((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field.ResourceId;
                        ((pUdfList[aLoop]) as KeyFieldDefinition).Field.FieldLabel = ((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field.FieldLabel;
                        ((pUdfList[aLoop]) as KeyFieldDefinition).Field.FieldName = ((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field.FieldName;
                        ((pUdfList[aLoop]) as KeyFieldDefinition).Field.Tag = ((tmpList[aLoop]) as Valraria.Data.KeyFieldDefinition).Field.Tag;
                    }
                }
                else
                {
                    // Every other non-null entry is returned as a plain UdfDefinition, built in
                    // the same way as the key-field case but without the key-specific properties.
                    pUdfList[aLoop] = new UdfDefinition();
                    // CodeId is never sent to the library. The value here comes from the loaded
                    // library entry, and because the slot now holds a new object, the submitted
                    // CodeId does not reach the caller.
                    pUdfList[aLoop].CodeId = (tmpList[aLoop] as Valraria.Data.UdfDefinition).CodeId;
                    // Neither annual-recurrence flag is sent in, so both values returned here were
                    // set by the library or are the starting values of its new entry.
                    pUdfList[aLoop].AnnuallyRecurringNoYear = (tmpList[aLoop] as Valraria.Data.UdfDefinition).AnnuallyRecurringNoYear;
                    // This is handled the same way as the flag above: it is read from the same
                    // library entry and copied unchanged.
                    pUdfList[aLoop].AnnuallyRecurringWithYear = (tmpList[aLoop] as Valraria.Data.UdfDefinition).AnnuallyRecurringWithYear;
                    // This MaximumCharacters belongs to the definition. The string field has its
                    // own MaximumCharacters, copied in the MxString branch below, and this method
                    // does not relate the two.
                    pUdfList[aLoop].MaximumCharacters = (tmpList[aLoop] as Valraria.Data.UdfDefinition).MaximumCharacters;
                    // Encrypted is copied as a flag only. Nothing in this method reads it or
                    // changes how any value is copied because of it.
                    pUdfList[aLoop].Encrypted = (tmpList[aLoop] as Valraria.Data.UdfDefinition).Encrypted;
                    // This is the definition's AlternateSortValue. Each option has its own, which
                    // the option loop below copies separately.
                    pUdfList[aLoop].AlternateSortValue = (tmpList[aLoop] as Valraria.Data.UdfDefinition).AlternateSortValue;
                    // UserClass was sent in during copy-in and is read back here, completing its
                    // round trip through the library.
                    pUdfList[aLoop].UserClass = (tmpList[aLoop] as Valraria.Data.UdfDefinition).UserClass;
                    // UserInt makes the same round trip as UserClass, out from the submitted entry
                    // and back from the library entry.
                    pUdfList[aLoop].UserInt = (tmpList[aLoop] as Valraria.Data.UdfDefinition).UserInt;
                    // The array length equals the library option count, which is zero when there
                    // are no options.
                    pUdfList[aLoop].Items = new Option[(tmpList[aLoop] as Valraria.Data.UdfDefinition).Items.Count];
                    // Options are copied by index from zero up to Count minus one. For example, a
                    // library list with two options fills Items[0] and Items[1], each from the
                    // library option at the same index.
                    for (subLoop = 0; subLoop < (tmpList[aLoop] as Valraria.Data.UdfDefinition).Items.Count; subLoop++)
                    {
                        // A new array holds only nulls, so each slot must get its Option before
                        // any property is set on it. Setting a property on an empty slot would
                        // throw.
                        pUdfList[aLoop].Items[subLoop] = new Option();
                        // Every option property is read from the library option at the same
                        // subLoop index, so the returned options keep the library's order.
                        pUdfList[aLoop].Items[subLoop].Tag = (tmpList[aLoop] as Valraria.Data.UdfDefinition).Items[subLoop].Tag;
                        // Each option's Default is copied on its own, without comparing options,
                        // so whatever combination of defaults the library returns reaches the
                        // caller unchanged.
                        pUdfList[aLoop].Items[subLoop].Default = (tmpList[aLoop] as Valraria.Data.UdfDefinition).Items[subLoop].Default;
                        // Inactive options are copied like any other and are not filtered out, so
                        // every library option, active or not, keeps its own slot.
                        pUdfList[aLoop].Items[subLoop].Inactive = (tmpList[aLoop] as Valraria.Data.UdfDefinition).Items[subLoop].Inactive;
                        // The options are not sorted by this value or any other here. They stay in
                        // the order the library list holds them.
                        pUdfList[aLoop].Items[subLoop].AlternateSortValue = (tmpList[aLoop] as Valraria.Data.UdfDefinition).Items[subLoop].AlternateSortValue;
                        // FieldValue and DisplayValue are copied separately, and this method never
                        // builds one from the other.
                        pUdfList[aLoop].Items[subLoop].FieldValue = (tmpList[aLoop] as Valraria.Data.UdfDefinition).Items[subLoop].FieldValue;
                        // The display text is taken from the library option as it is. This method
                        // neither fills it nor reformats it.
                        pUdfList[aLoop].Items[subLoop].DisplayValue = (tmpList[aLoop] as Valraria.Data.UdfDefinition).Items[subLoop].DisplayValue;
                        // Each option returns two list identifiers, InternalOptionListId here and
                        // OptionListId next. Both are copied without any conversion.
                        pUdfList[aLoop].Items[subLoop].InternalOptionListId = (tmpList[aLoop] as Valraria.Data.UdfDefinition).Items[subLoop].InternalOptionListId;
                        // The option's OptionListId is separate from the field's OptionListId,
                        // which the typed field branches below copy from the library field.
                        pUdfList[aLoop].Items[subLoop].OptionListId = (tmpList[aLoop] as Valraria.Data.UdfDefinition).Items[subLoop].OptionListId;
                        // OwnerAddressBook is copied as the library holds it, with no lookup or
                        // check in this method.
                        pUdfList[aLoop].Items[subLoop].OwnerAddressBook = (tmpList[aLoop] as Valraria.Data.UdfDefinition).Items[subLoop].OwnerAddressBook;
                        // Key is the last option property set. After it the slot is complete and
                        // the loop moves on to the next option.
                        pUdfList[aLoop].Items[subLoop].Key = (tmpList[aLoop] as Valraria.Data.UdfDefinition).Items[subLoop].Key;
                    }
                    // TypeId is never sent in, so it is always the library's value for this entry.
                    pUdfList[aLoop].TypeId = (tmpList[aLoop] as Valraria.Data.UdfDefinition).TypeId;
                    // DataType is copied but never read here. The field branch below is chosen by
                    // the runtime type of the library field value, not by this property.
                    pUdfList[aLoop].DataType = (tmpList[aLoop] as Valraria.Data.UdfDefinition).DataType;
                    // Owner is not part of copy-in, so the returned value is the library's.
                    pUdfList[aLoop].Owner = (tmpList[aLoop] as Valraria.Data.UdfDefinition).Owner;
                    // Key is read back from the library entry it was sent into, so a caller can
                    // compare it with the Key it submitted at the same index.
                    pUdfList[aLoop].Key = (tmpList[aLoop] as Valraria.Data.UdfDefinition).Key;
                    // Folder and InInactiveFolder are copied separately, and this method does not
                    // derive one from the other.
                    pUdfList[aLoop].Folder = (tmpList[aLoop] as Valraria.Data.UdfDefinition).Folder;
                    // FormulaStyle and YesNoStyle are copied as the library set them. Neither has
                    // any effect on which field branch is taken below.
                    pUdfList[aLoop].FormulaStyle = (tmpList[aLoop] as Valraria.Data.UdfDefinition).FormulaStyle;
                    // Copied in the same way as FormulaStyle, straight from the library entry.
                    pUdfList[aLoop].YesNoStyle = (tmpList[aLoop] as Valraria.Data.UdfDefinition).YesNoStyle;
                    // SingleSelect is copied at definition level only. It does not limit how many
                    // options reach Items, which were copied in full above.
                    pUdfList[aLoop].SingleSelect = (tmpList[aLoop] as Valraria.Data.UdfDefinition).SingleSelect;
                    // Inactive was sent in during copy-in, and the library's value for it now
                    // replaces the caller's.
                    pUdfList[aLoop].Inactive = (tmpList[aLoop] as Valraria.Data.UdfDefinition).Inactive;
                    // InInactiveFolder also makes a round trip, so the returned value is whatever
                    // the library entry holds after the load.
                    pUdfList[aLoop].InInactiveFolder = (tmpList[aLoop] as Valraria.Data.UdfDefinition).InInactiveFolder;
                    // The definition's Mandatory is set here and the field's Mandatory in the
                    // field branch below, so a caller gets both as the library holds them.
                    pUdfList[aLoop].Mandatory = (tmpList[aLoop] as Valraria.Data.UdfDefinition).Mandatory;
                    // Copy-in tested the field's Modifiable, not this definition-level value. Both
                    // are returned, and the field's value is set in the branch below.
                    pUdfList[aLoop].Modifiable = (tmpList[aLoop] as Valraria.Data.UdfDefinition).Modifiable;
                    // FieldName is returned twice: here on the definition and again on the field,
                    // each read from its own library object.
                    pUdfList[aLoop].FieldName = (tmpList[aLoop] as Valraria.Data.UdfDefinition).FieldName;
                    // Tag is the last definition-level property copied before the field value is
                    // rebuilt.
                    pUdfList[aLoop].Tag = (tmpList[aLoop] as Valraria.Data.UdfDefinition).Tag;
                    // A null library field is returned as null, not as an empty field object.
                    if ((tmpList[aLoop] as Valraria.Data.UdfDefinition).Field == null)
                    {
                        // Nothing below runs for a null field, so a caller must test Field for
                        // null before reading a value from it.
                        pUdfList[aLoop].Field = null;
                    }
                    else if (((Object)(tmpList[aLoop] as Valraria.Data.UdfDefinition).Field).GetType() == typeof(Valraria.Data.MxInteger))
                    {
                        // Each typed branch creates a new web-service field of the matching type
                        // before its properties are copied.
                        pUdfList[aLoop].Field = new MxInteger();
                        ((MxInteger)pUdfList[aLoop].Field).Value = ((Valraria.Data.MxInteger)(tmpList[aLoop] as Valraria.Data.UdfDefinition).Field).Value;
                        ((MxInteger)pUdfList[aLoop].Field).MaximumValue = ((Valraria.Data.MxInteger)(tmpList[aLoop] as Valraria.Data.UdfDefinition).Field).MaximumValue;
                        ((MxInteger)pUdfList[aLoop].Field).MinimumValue = ((Valraria.Data.MxInteger)(tmpList[aLoop] as Valraria.Data.UdfDefinition).Field).MinimumValue;
                        ((MxInteger)pUdfList[aLoop].Field).Key = ((Valraria.Data.MxInteger)(tmpList[aLoop] as Valraria.Data.UdfDefinition).Field).Key;
                        ((MxInteger)pUdfList[aLoop].Field).OptionListDefined = ((Valraria.Data.MxInteger)(tmpList[aLoop] as Valraria.Data.UdfDefinition).Field).OptionListDefined;
                        ((MxInteger)pUdfList[aLoop].Field).OptionListExclusive = ((Valraria.Data.MxInteger)(tmpList[aLoop] as Valraria.Data.UdfDefinition).Field).OptionListExclusive;
                        ((MxInteger)pUdfList[aLoop].Field).Mandatory = ((Valraria.Data.MxInteger)(tmpList[aLoop] as Valraria.Data.UdfDefinition).Field).Mandatory;
                        ((MxInteger)pUdfList[aLoop].Field).OptionListId = ((Valraria.Data.MxInteger)(tmpList[aLoop] as Valraria.Data.UdfDefinition).Field).OptionListId;
                        ((MxInteger)pUdfList[aLoop].Field).ResourceId = ((Valraria.Data.MxInteger)(tmpList[aLoop] as Valraria.Data.UdfDefinition).Field).ResourceId;
                        ((MxInteger)pUdfList[aLoop].Field).Modifiable = ((Valraria.Data.MxInteger)(tmpList[aLoop] as Valraria.Data.UdfDefinition).Field).Modifiable;
                        ((MxInteger)pUdfList[aLoop].Field).FieldLabel = ((Valraria.Data.MxInteger)(tmpList[aLoop] as Valraria.Data.UdfDefinition).Field).FieldLabel;
                        ((MxInteger)pUdfList[aLoop].Field).FieldName = ((Valraria.Data.MxInteger)(tmpList[aLoop] as Valraria.Data.UdfDefinition).Field).FieldName;
                        ((MxInteger)pUdfList[aLoop].Field).Tag = ((Valraria.Data.MxInteger)(tmpList[aLoop] as Valraria.Data.UdfDefinition).Field).Tag;
                    }
                    else if (((Object)(tmpList[aLoop] as Valraria.Data.UdfDefinition).Field).GetType() == typeof(Valraria.Data.MxString))
                    {
                        // The two key rules come first, then the character limits, then Value.
                        // Value is copied here even when it is null, unlike copy-in, which skipped
                        // a null string.
                        pUdfList[aLoop].Field = new MxString();
                        ((MxString)pUdfList[aLoop].Field).MustBeUserOrGroupKey = ((Valraria.Data.MxString)(tmpList[aLoop] as Valraria.Data.UdfDefinition).Field).MustBeUserOrGroupKey;
                        ((MxString)pUdfList[aLoop].Field).MustBeUserKey = ((Valraria.Data.MxString)(tmpList[aLoop] as Valraria.Data.UdfDefinition).Field).MustBeUserKey;
                        ((MxString)pUdfList[aLoop].Field).MaximumCharacters = ((Valraria.Data.MxString)(tmpList[aLoop] as Valraria.Data.UdfDefinition).Field).MaximumCharacters;
                        ((MxString)pUdfList[aLoop].Field).MinimumCharacters = ((Valraria.Data.MxString)(tmpList[aLoop] as Valraria.Data.UdfDefinition).Field).MinimumCharacters;
                        ((MxString)pUdfList[aLoop].Field).Value = ((Valraria.Data.MxString)(tmpList[aLoop] as Valraria.Data.UdfDefinition).Field).Value;
                        ((MxString)pUdfList[aLoop].Field).Key = ((Valraria.Data.MxString)(tmpList[aLoop] as Valraria.Data.UdfDefinition).Field).Key;
                        ((MxString)pUdfList[aLoop].Field).OptionListDefined = ((Valraria.Data.MxString)(tmpList[aLoop] as Valraria.Data.UdfDefinition).Field).OptionListDefined;
                        ((MxString)pUdfList[aLoop].Field).OptionListExclusive = ((Valraria.Data.MxString)(tmpList[aLoop] as Valraria.Data.UdfDefinition).Field).OptionListExclusive;
                        ((MxString)pUdfList[aLoop].Field).Mandatory = ((Valraria.Data.MxString)(tmpList[aLoop] as Valraria.Data.UdfDefinition).Field).Mandatory;
                        ((MxString)pUdfList[aLoop].Field).OptionListId = ((Valraria.Data.MxString)(tmpList[aLoop] as Valraria.Data.UdfDefinition).Field).OptionListId;
                        ((MxString)pUdfList[aLoop].Field).ResourceId = ((Valraria.Data.MxString)(tmpList[aLoop] as Valraria.Data.UdfDefinition).Field).ResourceId;
                        ((MxString)pUdfList[aLoop].Field).Modifiable = ((Valraria.Data.MxString)(tmpList[aLoop] as Valraria.Data.UdfDefinition).Field).Modifiable;
                        ((MxString)pUdfList[aLoop].Field).FieldLabel = ((Valraria.Data.MxString)(tmpList[aLoop] as Valraria.Data.UdfDefinition).Field).FieldLabel;
                        ((MxString)pUdfList[aLoop].Field).FieldName = ((Valraria.Data.MxString)(tmpList[aLoop] as Valraria.Data.UdfDefinition).Field).FieldName;
                        ((MxString)pUdfList[aLoop].Field).Tag = ((Valraria.Data.MxString)(tmpList[aLoop] as Valraria.Data.UdfDefinition).Field).Tag;
                    }
                    else if (((Object)(tmpList[aLoop] as Valraria.Data.UdfDefinition).Field).GetType() == typeof(Valraria.Data.MxBoolean))
                    {
                        // The boolean branch has no limits to copy, so it carries Value and the
                        // properties common to all fields.
                        pUdfList[aLoop].Field = new MxBoolean();
                        ((MxBoolean)pUdfList[aLoop].Field).Value = ((Valraria.Data.MxBoolean)(tmpList[aLoop] as Valraria.Data.UdfDefinition).Field).Value;
                        ((MxBoolean)pUdfList[aLoop].Field).Key = ((Valraria.Data.MxBoolean)(tmpList[aLoop] as Valraria.Data.UdfDefinition).Field).Key;
                        ((MxBoolean)pUdfList[aLoop].Field).OptionListDefined = ((Valraria.Data.MxBoolean)(tmpList[aLoop] as Valraria.Data.UdfDefinition).Field).OptionListDefined;
                        ((MxBoolean)pUdfList[aLoop].Field).OptionListExclusive = ((Valraria.Data.MxBoolean)(tmpList[aLoop] as Valraria.Data.UdfDefinition).Field).OptionListExclusive;
                        ((MxBoolean)pUdfList[aLoop].Field).Mandatory = ((Valraria.Data.MxBoolean)(tmpList[aLoop] as Valraria.Data.UdfDefinition).Field).Mandatory;
                        ((MxBoolean)pUdfList[aLoop].Field).OptionListId = ((Valraria.Data.MxBoolean)(tmpList[aLoop] as Valraria.Data.UdfDefinition).Field).OptionListId;
                        ((MxBoolean)pUdfList[aLoop].Field).ResourceId = ((Valraria.Data.MxBoolean)(tmpList[aLoop] as Valraria.Data.UdfDefinition).Field).ResourceId;
                        ((MxBoolean)pUdfList[aLoop].Field).Modifiable = ((Valraria.Data.MxBoolean)(tmpList[aLoop] as Valraria.Data.UdfDefinition).Field).Modifiable;
                        ((MxBoolean)pUdfList[aLoop].Field).FieldLabel = ((Valraria.Data.MxBoolean)(tmpList[aLoop] as Valraria.Data.UdfDefinition).Field).FieldLabel;
                        ((MxBoolean)pUdfList[aLoop].Field).FieldName = ((Valraria.Data.MxBoolean)(tmpList[aLoop] as Valraria.Data.UdfDefinition).Field).FieldName;
                        ((MxBoolean)pUdfList[aLoop].Field).Tag = ((Valraria.Data.MxBoolean)(tmpList[aLoop] as Valraria.Data.UdfDefinition).Field).Tag;
                    }
                    else if (((Object)(tmpList[aLoop] as Valraria.Data.UdfDefinition).Field).GetType() == typeof(Valraria.Data.MxDouble))
                    {
                        // DecimalPlaces and both limits are copied before Value. Value is not
                        // rounded or checked against them in this method.
                        pUdfList[aLoop].Field = new MxDouble();
                        ((MxDouble)pUdfList[aLoop].Field).DecimalPlaces = ((Valraria.Data.MxDouble)(tmpList[aLoop] as Valraria.Data.UdfDefinition).Field).DecimalPlaces;
                        ((MxDouble)pUdfList[aLoop].Field).MaximumValue = ((Valraria.Data.MxDouble)(tmpList[aLoop] as Valraria.Data.UdfDefinition).Field).MaximumValue;
                        ((MxDouble)pUdfList[aLoop].Field).MinimumValue = ((Valraria.Data.MxDouble)(tmpList[aLoop] as Valraria.Data.UdfDefinition).Field).MinimumValue;
                        ((MxDouble)pUdfList[aLoop].Field).Value = ((Valraria.Data.MxDouble)(tmpList[aLoop] as Valraria.Data.UdfDefinition).Field).Value;
                        ((MxDouble)pUdfList[aLoop].Field).Key = ((Valraria.Data.MxDouble)(tmpList[aLoop] as Valraria.Data.UdfDefinition).Field).Key;
                        ((MxDouble)pUdfList[aLoop].Field).OptionListDefined = ((Valraria.Data.MxDouble)(tmpList[aLoop] as Valraria.Data.UdfDefinition).Field).OptionListDefined;
                        ((MxDouble)pUdfList[aLoop].Field).OptionListExclusive = ((Valraria.Data.MxDouble)(tmpList[aLoop] as Valraria.Data.UdfDefinition).Field).OptionListExclusive;
                        ((MxDouble)pUdfList[aLoop].Field).Mandatory = ((Valraria.Data.MxDouble)(tmpList[aLoop] as Valraria.Data.UdfDefinition).Field).Mandatory;
                        ((MxDouble)pUdfList[aLoop].Field).OptionListId = ((Valraria.Data.MxDouble)(tmpList[aLoop] as Valraria.Data.UdfDefinition).Field).OptionListId;
                        ((MxDouble)pUdfList[aLoop].Field).ResourceId = ((Valraria.Data.MxDouble)(tmpList[aLoop] as Valraria.Data.UdfDefinition).Field).ResourceId;
                        ((MxDouble)pUdfList[aLoop].Field).Modifiable = ((Valraria.Data.MxDouble)(tmpList[aLoop] as Valraria.Data.UdfDefinition).Field).Modifiable;
                        ((MxDouble)pUdfList[aLoop].Field).FieldLabel = ((Valraria.Data.MxDouble)(tmpList[aLoop] as Valraria.Data.UdfDefinition).Field).FieldLabel;
                        ((MxDouble)pUdfList[aLoop].Field).FieldName = ((Valraria.Data.MxDouble)(tmpList[aLoop] as Valraria.Data.UdfDefinition).Field).FieldName;
                        ((MxDouble)pUdfList[aLoop].Field).Tag = ((Valraria.Data.MxDouble)(tmpList[aLoop] as Valraria.Data.UdfDefinition).Field).Tag;
                    }
                    else if (((Object)(tmpList[aLoop] as Valraria.Data.UdfDefinition).Field).GetType() == typeof(Valraria.Data.MxDateTime))
                    {
                        // The date and time pattern properties come from the library type itself
                        // rather than from this field, so every returned date field carries the
                        // same patterns.
                        pUdfList[aLoop].Field = new MxDateTime();
                        ((MxDateTime)pUdfList[aLoop].Field).NullPossible = ((Valraria.Data.MxDateTime)(tmpList[aLoop] as Valraria.Data.UdfDefinition).Field).NullPossible;
                        ((MxDateTime)pUdfList[aLoop].Field).TimeValue = ((Valraria.Data.MxDateTime)(tmpList[aLoop] as Valraria.Data.UdfDefinition).Field).TimeValue;
                        ((MxDateTime)pUdfList[aLoop].Field).DateValue = ((Valraria.Data.MxDateTime)(tmpList[aLoop] as Valraria.Data.UdfDefinition).Field).DateValue;
                        ((MxDateTime)pUdfList[aLoop].Field).Value = ((Valraria.Data.MxDateTime)(tmpList[aLoop] as Valraria.Data.UdfDefinition).Field).Value;
                        ((MxDateTime)pUdfList[aLoop].Field).MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
                        ((MxDateTime)pUdfList[aLoop].Field).MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
                        ((MxDateTime)pUdfList[aLoop].Field).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                        ((MxDateTime)pUdfList[aLoop].Field).Key = ((Valraria.Data.MxDateTime)(tmpList[aLoop] as Valraria.Data.UdfDefinition).Field).Key;
                        ((MxDateTime)pUdfList[aLoop].Field).OptionListDefined = ((Valraria.Data.MxDateTime)(tmpList[aLoop] as Valraria.Data.UdfDefinition).Field).OptionListDefined;
                        ((MxDateTime)pUdfList[aLoop].Field).OptionListExclusive = ((Valraria.Data.MxDateTime)(tmpList[aLoop] as Valraria.Data.UdfDefinition).Field).OptionListExclusive;
                        ((MxDateTime)pUdfList[aLoop].Field).Mandatory = ((Valraria.Data.MxDateTime)(tmpList[aLoop] as Valraria.Data.UdfDefinition).Field).Mandatory;
                        ((MxDateTime)pUdfList[aLoop].Field).OptionListId = ((Valraria.Data.MxDateTime)(tmpList[aLoop] as Valraria.Data.UdfDefinition).Field).OptionListId;
                        ((MxDateTime)pUdfList[aLoop].Field).ResourceId = ((Valraria.Data.MxDateTime)(tmpList[aLoop] as Valraria.Data.UdfDefinition).Field).ResourceId;
                        ((MxDateTime)pUdfList[aLoop].Field).Modifiable = ((Valraria.Data.MxDateTime)(tmpList[aLoop] as Valraria.Data.UdfDefinition).Field).Modifiable;
                        ((MxDateTime)pUdfList[aLoop].Field).FieldLabel = ((Valraria.Data.MxDateTime)(tmpList[aLoop] as Valraria.Data.UdfDefinition).Field).FieldLabel;
                        ((MxDateTime)pUdfList[aLoop].Field).FieldName = ((Valraria.Data.MxDateTime)(tmpList[aLoop] as Valraria.Data.UdfDefinition).Field).FieldName;
                        ((MxDateTime)pUdfList[aLoop].Field).Tag = ((Valraria.Data.MxDateTime)(tmpList[aLoop] as Valraria.Data.UdfDefinition).Field).Tag;
                    }
                    else if (((Object)(tmpList[aLoop] as Valraria.Data.UdfDefinition).Field).GetType() == typeof(Valraria.Data.MxLong))
                    {
                        // The long branch copies both limits, then Value, then the common
                        // properties. No range check is made between them.
                        pUdfList[aLoop].Field = new MxLong();
                        ((MxLong)pUdfList[aLoop].Field).MaximumValue = ((Valraria.Data.MxLong)(tmpList[aLoop] as Valraria.Data.UdfDefinition).Field).MaximumValue;
                        ((MxLong)pUdfList[aLoop].Field).MinimumValue = ((Valraria.Data.MxLong)(tmpList[aLoop] as Valraria.Data.UdfDefinition).Field).MinimumValue;
                        ((MxLong)pUdfList[aLoop].Field).Value = ((Valraria.Data.MxLong)(tmpList[aLoop] as Valraria.Data.UdfDefinition).Field).Value;
                        ((MxLong)pUdfList[aLoop].Field).Key = ((Valraria.Data.MxLong)(tmpList[aLoop] as Valraria.Data.UdfDefinition).Field).Key;
                        ((MxLong)pUdfList[aLoop].Field).OptionListDefined = ((Valraria.Data.MxLong)(tmpList[aLoop] as Valraria.Data.UdfDefinition).Field).OptionListDefined;
                        ((MxLong)pUdfList[aLoop].Field).OptionListExclusive = ((Valraria.Data.MxLong)(tmpList[aLoop] as Valraria.Data.UdfDefinition).Field).OptionListExclusive;
                        ((MxLong)pUdfList[aLoop].Field).Mandatory = ((Valraria.Data.MxLong)(tmpList[aLoop] as Valraria.Data.UdfDefinition).Field).Mandatory;
                        ((MxLong)pUdfList[aLoop].Field).OptionListId = ((Valraria.Data.MxLong)(tmpList[aLoop] as Valraria.Data.UdfDefinition).Field).OptionListId;
                        ((MxLong)pUdfList[aLoop].Field).ResourceId = ((Valraria.Data.MxLong)(tmpList[aLoop] as Valraria.Data.UdfDefinition).Field).ResourceId;
                        ((MxLong)pUdfList[aLoop].Field).Modifiable = ((Valraria.Data.MxLong)(tmpList[aLoop] as Valraria.Data.UdfDefinition).Field).Modifiable;
                        ((MxLong)pUdfList[aLoop].Field).FieldLabel = ((Valraria.Data.MxLong)(tmpList[aLoop] as Valraria.Data.UdfDefinition).Field).FieldLabel;
                        ((MxLong)pUdfList[aLoop].Field).FieldName = ((Valraria.Data.MxLong)(tmpList[aLoop] as Valraria.Data.UdfDefinition).Field).FieldName;
                        ((MxLong)pUdfList[aLoop].Field).Tag = ((Valraria.Data.MxLong)(tmpList[aLoop] as Valraria.Data.UdfDefinition).Field).Tag;
                    }
                    else if (((Object)(tmpList[aLoop] as Valraria.Data.UdfDefinition).Field).GetType() == typeof(Valraria.Data.MxTable))
                    {
                        // The table field gets its own option array, sized to the library's option
                        // count.
                        pUdfList[aLoop].Field = new MxTable();
                        ((MxTable)pUdfList[aLoop].Field).Items = new Option[((Valraria.Data.MxTable)(tmpList[aLoop] as Valraria.Data.UdfDefinition).Field).Items.Count];

                        // Table options are copied property for property, in the same way as the
                        // definition's options. For example, a library table with three options
                        // gives a new array of length three, filled in the same order.
                        for (subLoop = 0; subLoop < ((Valraria.Data.MxTable)(tmpList[aLoop] as Valraria.Data.UdfDefinition).Field).Items.Count; subLoop++)
                        {
                            ((MxTable)pUdfList[aLoop].Field).Items[subLoop] = new Option();
                            ((MxTable)pUdfList[aLoop].Field).Items[subLoop].Tag = ((Valraria.Data.MxTable)(tmpList[aLoop] as Valraria.Data.UdfDefinition).Field).Items[subLoop].Tag;
                            ((MxTable)pUdfList[aLoop].Field).Items[subLoop].Default = ((Valraria.Data.MxTable)(tmpList[aLoop] as Valraria.Data.UdfDefinition).Field).Items[subLoop].Default;
                            ((MxTable)pUdfList[aLoop].Field).Items[subLoop].Inactive = ((Valraria.Data.MxTable)(tmpList[aLoop] as Valraria.Data.UdfDefinition).Field).Items[subLoop].Inactive;
                            ((MxTable)pUdfList[aLoop].Field).Items[subLoop].AlternateSortValue = ((Valraria.Data.MxTable)(tmpList[aLoop] as Valraria.Data.UdfDefinition).Field).Items[subLoop].AlternateSortValue;
                            ((MxTable)pUdfList[aLoop].Field).Items[subLoop].FieldValue = ((Valraria.Data.MxTable)(tmpList[aLoop] as Valraria.Data.UdfDefinition).Field).Items[subLoop].FieldValue;
                            ((MxTable)pUdfList[aLoop].Field).Items[subLoop].DisplayValue = ((Valraria.Data.MxTable)(tmpList[aLoop] as Valraria.Data.UdfDefinition).Field).Items[subLoop].DisplayValue;
                            ((MxTable)pUdfList[aLoop].Field).Items[subLoop].InternalOptionListId = ((Valraria.Data.MxTable)(tmpList[aLoop] as Valraria.Data.UdfDefinition).Field).Items[subLoop].InternalOptionListId;
                            ((MxTable)pUdfList[aLoop].Field).Items[subLoop].OptionListId = ((Valraria.Data.MxTable)(tmpList[aLoop] as Valraria.Data.UdfDefinition).Field).Items[subLoop].OptionListId;
                            ((MxTable)pUdfList[aLoop].Field).Items[subLoop].OwnerAddressBook = ((Valraria.Data.MxTable)(tmpList[aLoop] as Valraria.Data.UdfDefinition).Field).Items[subLoop].OwnerAddressBook;
                            ((MxTable)pUdfList[aLoop].Field).Items[subLoop].Key = ((Valraria.Data.MxTable)(tmpList[aLoop] as Valraria.Data.UdfDefinition).Field).Items[subLoop].Key;
                        }

                        ((MxTable)pUdfList[aLoop].Field).Key = ((Valraria.Data.MxTable)(tmpList[aLoop] as Valraria.Data.UdfDefinition).Field).Key;
                        ((MxTable)pUdfList[aLoop].Field).OptionListDefined = ((Valraria.Data.MxTable)(tmpList[aLoop] as Valraria.Data.UdfDefinition).Field).OptionListDefined;
                        ((MxTable)pUdfList[aLoop].Field).OptionListExclusive = ((Valraria.Data.MxTable)(tmpList[aLoop] as Valraria.Data.UdfDefinition).Field).OptionListExclusive;
                        ((MxTable)pUdfList[aLoop].Field).Mandatory = ((Valraria.Data.MxTable)(tmpList[aLoop] as Valraria.Data.UdfDefinition).Field).Mandatory;
                        ((MxTable)pUdfList[aLoop].Field).OptionListId = ((Valraria.Data.MxTable)(tmpList[aLoop] as Valraria.Data.UdfDefinition).Field).OptionListId;
                        ((MxTable)pUdfList[aLoop].Field).ResourceId = ((Valraria.Data.MxTable)(tmpList[aLoop] as Valraria.Data.UdfDefinition).Field).ResourceId;
                        ((MxTable)pUdfList[aLoop].Field).Modifiable = ((Valraria.Data.MxTable)(tmpList[aLoop] as Valraria.Data.UdfDefinition).Field).Modifiable;
                        ((MxTable)pUdfList[aLoop].Field).FieldLabel = ((Valraria.Data.MxTable)(tmpList[aLoop] as Valraria.Data.UdfDefinition).Field).FieldLabel;
                        ((MxTable)pUdfList[aLoop].Field).FieldName = ((Valraria.Data.MxTable)(tmpList[aLoop] as Valraria.Data.UdfDefinition).Field).FieldName;
                        ((MxTable)pUdfList[aLoop].Field).Tag = ((Valraria.Data.MxTable)(tmpList[aLoop] as Valraria.Data.UdfDefinition).Field).Tag;
                    }
                    else
                    {
                        // Field types without a branch above get only the properties common to all
                        // fields.
                        pUdfList[aLoop].Field.Key = (tmpList[aLoop] as Valraria.Data.UdfDefinition).Field.Key;
                        // The fallback branch copies only properties that every field type shares.
                        // Nothing specific to the field's own type is carried over.
                        pUdfList[aLoop].Field.OptionListDefined = (tmpList[aLoop] as Valraria.Data.UdfDefinition).Field.OptionListDefined;
                        // OptionListExclusive is copied right after OptionListDefined, and the two
                        // are not checked against each other here.
                        pUdfList[aLoop].Field.OptionListExclusive = (tmpList[aLoop] as Valraria.Data.UdfDefinition).Field.OptionListExclusive;
                        // The field's Mandatory is copied here, separate from the definition's
                        // Mandatory set earlier.
                        pUdfList[aLoop].Field.Mandatory = (tmpList[aLoop] as Valraria.Data.UdfDefinition).Field.Mandatory;
                        // The field's OptionListId is copied as the library holds it.
                        pUdfList[aLoop].Field.OptionListId = (tmpList[aLoop] as Valraria.Data.UdfDefinition).Field.OptionListId;
                        // ResourceId is copied unchanged, and no resource is looked up with it in
                        // this method.
                        pUdfList[aLoop].Field.ResourceId = (tmpList[aLoop] as Valraria.Data.UdfDefinition).Field.ResourceId;
                        // The field's Modifiable is the value that copy-in tests to decide whether
                        // a value is sent, so this is what governs any later copy-in of this
                        // entry.
                        pUdfList[aLoop].Field.Modifiable = (tmpList[aLoop] as Valraria.Data.UdfDefinition).Field.Modifiable;
                        // FieldLabel is copied as the library returns it. Because
                        // PopulateFieldLabels was set to false on the access object, this method
                        // does nothing to fill labels itself.
                        pUdfList[aLoop].Field.FieldLabel = (tmpList[aLoop] as Valraria.Data.UdfDefinition).Field.FieldLabel;
                        // The field's FieldName is copied separately from the definition's
                        // FieldName set above.
                        pUdfList[aLoop].Field.FieldName = (tmpList[aLoop] as Valraria.Data.UdfDefinition).Field.FieldName;
                        // Tag is the last property copied in the fallback branch, after which the
                        // loop moves on to the next entry.
                        pUdfList[aLoop].Field.Tag = (tmpList[aLoop] as Valraria.Data.UdfDefinition).Field.Tag;
                    }
                }
            }
        }
        catch (Valraria.Data.MxException e)
        {
            // Serialization of custom MxException object is not allowed by .NET
            // Web Services... the error detail and message are returned instead
            success = false;
            // Only MxException is turned into an error message. Any other exception leaves this
            // method without a return value, and the caller's array may already be partly
            // overwritten by then.
            errMsg = new ErrorMessage();
            // The library's ErrorDetail and ErrorMessage are copied into Detail and Message, so
            // the caller receives the content of the error rather than the exception object.
            errMsg.Detail = e.ErrorDetail;
            // Once Message is set, errMsg is complete, and the method goes on to return false with
            // whatever entries in pUdfList were already rewritten.
            errMsg.Message = e.ErrorMessage;
        }

        // Returns true when no MxException occurred; the updated definitions are returned to the
        // caller through pUdfList.
        return success;
    }
}
