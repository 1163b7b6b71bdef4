/*
 * Takes a caller's array of user-defined field definitions, turns it into the data library's own
 * definition objects, has the library load the current user's default entry values into them, and
 * turns the results back into service objects in the same array. First the caller's array is read
 * in order into a library list, then the library updates that list in place, and then each list
 * entry replaces the array slot with the same index. Both conversions choose their branch by the
 * exact runtime type of each field, using GetType() equality, so each field kind needs a branch on
 * both sides. The master object and an UdfAccess created from the login string must exist before
 * the load. An MxException becomes a false result with an ErrorMessage, and the ref array is the
 * only other output.
 */
using System.Data.SqlTypes;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

public partial class ValrariaWebServiceData : WebService
{
    #region Access
    #region context.UdfAccess
    #region LoadCurrentUserDefaultEntryValues
    /// <summary>
    /// Fills in the current user's default entry values for the given user-defined field
    /// definitions. The library reports failures through MxException, which makes this return false
    /// and fills errMsg. On success it returns true, errMsg stays null, and pUdfList is replaced
    /// entry by entry with copies of the library's results.
    /// </summary>
    [WebMethod]
    public bool UdfAccessLoadCurrentUserDefaultEntryValues(string sLoginString, ref UdfDefinition[] pUdfList, out ErrorMessage errMsg)
    {
        // Only an MxException changes this value. Any other exception is not caught and leaves the
        // method.
        bool bRet = true;
        // An out parameter must be assigned on every path, so it is set to null before anything
        // can fail.
        errMsg = null;
        
        // Everything from creating the library objects to the last copy-back runs inside this try.
        // An MxException thrown at any stage, even partway through the copy-back loop, skips all
        // remaining work and goes straight to the catch below.
        try
        {
            // GetAddressBookMaster is a member of this partial class. The UdfAccess used for the
            // load is created from the master it returns, so the master must be obtained first.
            Valraria.Data.AddressBookMaster master = GetAddressBookMaster();
            // The login string selects the user whose defaults are loaded.
            Valraria.Data.UdfAccess defaultUdfAccess = master.CreateUdfAccess(sLoginString);
            // Field labels are not requested for this call. Returned FieldLabel values come from
            // whatever the library sets without that option.
            defaultUdfAccess.PopulateFieldLabels = false;
            // The library works on its own list type, not on service objects. This list is built
            // fresh on each call and is never shared with other requests. Unqualified type names
            // such as UdfDefinition and MxInteger in this method are the service's own types,
            // while the library's are always written with the Valraria.Data prefix; the casts
            // below depend on keeping the two apart.
            UdfDefinitionList lst = new UdfDefinitionList();
            // index is set inside the input loop and always points at the library entry being
            // built in the current pass.
            int index;
            // j walks the Items of a definition during the copy-back. It is declared once here and
            // reset by each for loop that uses it.
            int j;
            // k walks the options of a table field during the copy-back. Like j, it is reset by
            // each loop that uses it, so no value carries over from one definition to the next.
            int k;
                           
            // Input definitions are copied into library objects in array order. Index i of the
            // result therefore lines up with index i of pUdfList.
            foreach (UdfDefinition pUdf in pUdfList)
            {
                // Each pass builds exactly one library entry, so after the loop lst holds as many
                // entries as pUdfList has elements. Each pUdf and its Field are read without a
                // null check, so every element of the caller's array, and its Field, must be
                // non-null for the loop to run through.
                index = 0;
                // Add returns the position of the new entry, and all the copying below goes
                // through that index.
                index = lst.Add(new Valraria.Data.UdfDefinition());
                
                // The definition-level members from here down to Key are copied for every entry,
                // whatever its Field type and whatever its Modifiable flag says. UserClass is sent
                // in and also read back after the load, so a value the library leaves alone
                // returns as sent.
                lst[index].UserClass = pUdf.UserClass;
                // UserInt makes the same round trip as UserClass: sent in here, copied back from
                // the library's result at the same index.
                lst[index].UserInt = pUdf.UserInt;
                // Inactive is sent in and read back from the library's result afterwards, so the
                // caller sees the library's final value, not necessarily its own.
                lst[index].Inactive = pUdf.Inactive;
                // InInactiveFolder is sent and returned in the same way as Inactive. The folder
                // itself is not sent: Folder only comes back from the library.
                lst[index].InInactiveFolder = pUdf.InInactiveFolder;
                // Mandatory is sent at the definition level here. The field-level Mandatory flag
                // is not sent, and only comes back from the library.
                lst[index].Mandatory = pUdf.Mandatory;
                // Tag is copied both ways, so a caller can use it to match returned entries with
                // its own. Matching by index works too, because the order is kept.
                lst[index].Tag = pUdf.Tag;
                // Key is the last definition-level member sent. TypeId, DataType, Owner, Folder,
                // FieldName, CodeId and the style flags are not sent, so after the load they hold
                // only what the library sets on its fresh objects.
                lst[index].Key = pUdf.Key;
                // Values and tags are copied only when the caller's field reports itself as
                // modifiable. For any other field, only the definition-level properties above are
                // taken from the caller.
                if (pUdf.Field.Modifiable)
                {
                    // The exact runtime type of the caller's field picks the cast. Each branch
                    // casts both sides to the matching pair of web-service and library types.
                    if (pUdf.Field.GetType() == typeof(MxInteger))
                    {
                        // Only Value and Tag are passed into the library's integer field.
                        // MinimumValue and MaximumValue are not sent, and in the copy-back they
                        // come only from the library's result.
                        lst[index].Field = new Valraria.Data.MxInteger();
                        ((Valraria.Data.MxInteger)lst[index].Field).Value = ((MxInteger)pUdf.Field).Value;
                        ((Valraria.Data.MxInteger)lst[index].Field).Tag = ((MxInteger)pUdf.Field).Tag;
                    }
                    else if (pUdf.Field.GetType() == typeof(MxString))
                    {
                        // The library's string field gets at most a Value and a Tag.
                        // MaximumCharacters, MinimumCharacters and the two key-restriction flags
                        // are not sent, and they come back only from the library.
                        lst[index].Field = new Valraria.Data.MxString();
                        // A null string from the caller keeps the library's own starting value
                        // instead of overwriting it. The tag is still copied.
                        if (((MxString)pUdf.Field).Value != null)
                        {
                            ((Valraria.Data.MxString)lst[index].Field).Value = ((MxString)pUdf.Field).Value;
                        }
                        ((Valraria.Data.MxString)lst[index].Field).Tag = ((MxString)pUdf.Field).Tag;
                    }
                    else if (pUdf.Field.GetType() == typeof(MxBoolean))
                    {
                        // The boolean Value is copied without the null check that MxString and
                        // MxDateTime use, so whatever the caller sends is written to the library
                        // object.
                        lst[index].Field = new Valraria.Data.MxBoolean();
                        ((Valraria.Data.MxBoolean)lst[index].Field).Value = ((MxBoolean)pUdf.Field).Value;
                        ((Valraria.Data.MxBoolean)lst[index].Field).Tag = ((MxBoolean)pUdf.Field).Tag;
                    }
                    else if (pUdf.Field.GetType() == typeof(MxDouble))
                    {
                        // Value and Tag are sent for doubles. DecimalPlaces and the range limits
                        // are not sent, and they come back from the library's result.
                        lst[index].Field = new Valraria.Data.MxDouble();
                        ((Valraria.Data.MxDouble)lst[index].Field).Value = ((MxDouble)pUdf.Field).Value;
                        ((Valraria.Data.MxDouble)lst[index].Field).Tag = ((MxDouble)pUdf.Field).Tag;
                    }
                    else if (pUdf.Field.GetType() == typeof(MxDateTime))
                    {
                        // NullPossible is not sent. The three value parts are assigned in the
                        // order time, date, combined value, so when all three are present the
                        // combined Value is the last one written to the library object.
                        lst[index].Field = new Valraria.Data.MxDateTime();
                        // Time, date and combined value are each copied only when the caller
                        // supplied them. Any part left null keeps the library's value.
                        if (((MxDateTime)(pUdf.Field)).TimeValue != null)
                        {
                            ((Valraria.Data.MxDateTime)lst[index].Field).TimeValue = ((MxDateTime)(pUdf.Field)).TimeValue;
                        }
                        // Example: a caller that sends only a DateValue, with TimeValue and Value
                        // null, gets only DateValue and Tag copied. The other two parts stay as
                        // the new library object holds them.
                        if (((MxDateTime)(pUdf.Field)).DateValue != null)
                        {
                            ((Valraria.Data.MxDateTime)lst[index].Field).DateValue = ((MxDateTime)(pUdf.Field)).DateValue;
                        }
                        // The combined Value is checked on its own, so sending it alone also works
                        // and leaves the separate time and date parts untouched.
                        if (((MxDateTime)(pUdf.Field)).Value != null)
                        {
                            ((Valraria.Data.MxDateTime)lst[index].Field).Value = ((MxDateTime)(pUdf.Field)).Value;
                        }
                        ((Valraria.Data.MxDateTime)lst[index].Field).Tag = ((MxDateTime)pUdf.Field).Tag;
                    }
                    else if (pUdf.Field.GetType() == typeof(MxLong))
                    {
                        // Long fields carry only Value and Tag into the library. Their range
                        // limits come back from the library's result, as they do for integers.
                        lst[index].Field = new Valraria.Data.MxLong();
                        ((Valraria.Data.MxLong)lst[index].Field).Value = ((MxLong)pUdf.Field).Value;
                        ((Valraria.Data.MxLong)lst[index].Field).Tag = ((MxLong)pUdf.Field).Tag;
                    }
                    else if (pUdf.Field.GetType() == typeof(MxTable))
                    {
                        // A table field sends only its Tag. Its options are not passed in, so any
                        // options the caller holds are replaced by the library's options in the
                        // copy-back.
                        lst[index].Field = new Valraria.Data.MxTable();
                        ((Valraria.Data.MxTable)lst[index].Field).Tag = ((MxTable)pUdf.Field).Tag;
                    }
                    else
                    {
                        // For field types not listed above, only the tag is carried over.
                        lst[index].Field.Tag = pUdf.Field.Tag;
                    }
                }
            }
        
            // The library fills defaults into the copied list in place, and the loop below writes
            // each result back to the caller's array at the same index. So the list must not end
            // up longer than the array the caller sent.
            defaultUdfAccess.LoadCurrentUserDefaultEntryValues(ref lst);
            {
            	// The copy-back runs over lst.Count, not pUdfList.Length. Example: if the caller
            	// sends three definitions and the library keeps three, slots 0 to 2 are all
            	// replaced. If the list came back with two, slot 2 would keep the caller's
            	// original object untouched.
            	int i;
            	// Each slot of the caller's array is replaced with a new object rather than
            	// updated. Any web-service subclass the caller sent is therefore returned as the
            	// exact type the library reports for that index.
            	for (i = 0; i < lst.Count; i++)
            	{
            	    // A null entry from the library is returned as null in the same slot.
            	    if (lst[i] == null)
            	    {
            	        // Setting the slot to null drops the caller's original object at this
            	        // index, so the caller cannot tell from the array what it had sent there.
            	        pUdfList[i] = null;
            	    }
            	    else if (lst[i].GetType() == typeof(Valraria.Data.KeyFieldDefinition))
            	    {
            	        // Key field definitions get their own web-service type, so the sort value
            	        // and every other member survive the round trip.
            	        pUdfList[i] = new KeyFieldDefinition();
            	        (pUdfList[i] as KeyFieldDefinition).KeyFieldSortValue = (lst[i] as Valraria.Data.KeyFieldDefinition).KeyFieldSortValue;
            	        (pUdfList[i] as KeyFieldDefinition).CodeId = (lst[i] as Valraria.Data.KeyFieldDefinition).CodeId;
            	        (pUdfList[i] as KeyFieldDefinition).AnnuallyRecurringNoYear = (lst[i] as Valraria.Data.KeyFieldDefinition).AnnuallyRecurringNoYear;
            	        (pUdfList[i] as KeyFieldDefinition).AnnuallyRecurringWithYear = (lst[i] as Valraria.Data.KeyFieldDefinition).AnnuallyRecurringWithYear;
            	        (pUdfList[i] as KeyFieldDefinition).MaximumCharacters = (lst[i] as Valraria.Data.KeyFieldDefinition).MaximumCharacters;
            	        (pUdfList[i] as KeyFieldDefinition).Encrypted = (lst[i] as Valraria.Data.KeyFieldDefinition).Encrypted;
            	        (pUdfList[i] as KeyFieldDefinition).AlternateSortValue = (lst[i] as Valraria.Data.KeyFieldDefinition).AlternateSortValue;
            	        (pUdfList[i] as KeyFieldDefinition).UserClass = (lst[i] as Valraria.Data.KeyFieldDefinition).UserClass;
            	        (pUdfList[i] as KeyFieldDefinition).UserInt = (lst[i] as Valraria.Data.KeyFieldDefinition).UserInt;
            	        (pUdfList[i] as KeyFieldDefinition).Items = new Option[(lst[i] as Valraria.Data.KeyFieldDefinition).Items.Count];
            	        // Each option is rebuilt as a web-service Option with all of its members
            	        // copied.
            	        for (j = 0; j < (lst[i] as Valraria.Data.KeyFieldDefinition).Items.Count; j++)
            	        {
            	            (pUdfList[i] as KeyFieldDefinition).Items[j] = new Option();
            	            (pUdfList[i] as KeyFieldDefinition).Items[j].Tag = (lst[i] as Valraria.Data.KeyFieldDefinition).Items[j].Tag;
            	            (pUdfList[i] as KeyFieldDefinition).Items[j].Default = (lst[i] as Valraria.Data.KeyFieldDefinition).Items[j].Default;
            	            (pUdfList[i] as KeyFieldDefinition).Items[j].Inactive = (lst[i] as Valraria.Data.KeyFieldDefinition).Items[j].Inactive;
            	            (pUdfList[i] as KeyFieldDefinition).Items[j].AlternateSortValue = (lst[i] as Valraria.Data.KeyFieldDefinition).Items[j].AlternateSortValue;
            	            (pUdfList[i] as KeyFieldDefinition).Items[j].FieldValue = (lst[i] as Valraria.Data.KeyFieldDefinition).Items[j].FieldValue;
            	            (pUdfList[i] as KeyFieldDefinition).Items[j].DisplayValue = (lst[i] as Valraria.Data.KeyFieldDefinition).Items[j].DisplayValue;
            	            (pUdfList[i] as KeyFieldDefinition).Items[j].InternalOptionListId = (lst[i] as Valraria.Data.KeyFieldDefinition).Items[j].InternalOptionListId;
            	            (pUdfList[i] as KeyFieldDefinition).Items[j].OptionListId = (lst[i] as Valraria.Data.KeyFieldDefinition).Items[j].OptionListId;
            	            (pUdfList[i] as KeyFieldDefinition).Items[j].OwnerAddressBook = (lst[i] as Valraria.Data.KeyFieldDefinition).Items[j].OwnerAddressBook;
            	            (pUdfList[i] as KeyFieldDefinition).Items[j].Key = (lst[i] as Valraria.Data.KeyFieldDefinition).Items[j].Key;
            	        }
            	        (pUdfList[i] as KeyFieldDefinition).TypeId = (lst[i] as Valraria.Data.KeyFieldDefinition).TypeId;
            	        (pUdfList[i] as KeyFieldDefinition).DataType = (lst[i] as Valraria.Data.KeyFieldDefinition).DataType;
            	        (pUdfList[i] as KeyFieldDefinition).Owner = (lst[i] as Valraria.Data.KeyFieldDefinition).Owner;
            	        (pUdfList[i] as KeyFieldDefinition).Key = (lst[i] as Valraria.Data.KeyFieldDefinition).Key;
            	        (pUdfList[i] as KeyFieldDefinition).Folder = (lst[i] as Valraria.Data.KeyFieldDefinition).Folder;
            	        (pUdfList[i] as KeyFieldDefinition).FormulaStyle = (lst[i] as Valraria.Data.KeyFieldDefinition).FormulaStyle;
            	        (pUdfList[i] as KeyFieldDefinition).YesNoStyle = (lst[i] as Valraria.Data.KeyFieldDefinition).YesNoStyle;
            	        (pUdfList[i] as KeyFieldDefinition).SingleSelect = (lst[i] as Valraria.Data.KeyFieldDefinition).SingleSelect;
            	        (pUdfList[i] as KeyFieldDefinition).Inactive = (lst[i] as Valraria.Data.KeyFieldDefinition).Inactive;
            	        (pUdfList[i] as KeyFieldDefinition).InInactiveFolder = (lst[i] as Valraria.Data.KeyFieldDefinition).InInactiveFolder;
            	        (pUdfList[i] as KeyFieldDefinition).Mandatory = (lst[i] as Valraria.Data.KeyFieldDefinition).Mandatory;
            	        (pUdfList[i] as KeyFieldDefinition).Modifiable = (lst[i] as Valraria.Data.KeyFieldDefinition).Modifiable;
            	        (pUdfList[i] as KeyFieldDefinition).FieldName = (lst[i] as Valraria.Data.KeyFieldDefinition).FieldName;
            	        (pUdfList[i] as KeyFieldDefinition).Tag = (lst[i] as Valraria.Data.KeyFieldDefinition).Tag;
            	        // This chain also uses exact type matches, so field subclasses reach the
            	        // final else. That branch only updates the existing object's common
            	        // properties and does not create a new one.
            	        if ((lst[i] as Valraria.Data.KeyFieldDefinition).Field == null)
            	        {
            	            (pUdfList[i] as KeyFieldDefinition).Field = null;
            	        }
            	        else if ((lst[i] as Valraria.Data.KeyFieldDefinition).Field.GetType() == typeof(Valraria.Data.MxInteger))
            	        {
            	            (pUdfList[i] as KeyFieldDefinition).Field = new MxInteger();
            	            ((MxInteger)(pUdfList[i] as KeyFieldDefinition).Field).Value = ((Valraria.Data.MxInteger)(lst[i] as Valraria.Data.KeyFieldDefinition).Field).Value;
            	            ((MxInteger)(pUdfList[i] as KeyFieldDefinition).Field).MaximumValue = ((Valraria.Data.MxInteger)(lst[i] as Valraria.Data.KeyFieldDefinition).Field).MaximumValue;
            	            ((MxInteger)(pUdfList[i] as KeyFieldDefinition).Field).MinimumValue = ((Valraria.Data.MxInteger)(lst[i] as Valraria.Data.KeyFieldDefinition).Field).MinimumValue;
            	            ((MxInteger)(pUdfList[i] as KeyFieldDefinition).Field).Key = (lst[i] as Valraria.Data.KeyFieldDefinition).Field.Key;
            	            ((MxInteger)(pUdfList[i] as KeyFieldDefinition).Field).OptionListDefined = (lst[i] as Valraria.Data.KeyFieldDefinition).Field.OptionListDefined;
            	            ((MxInteger)(pUdfList[i] as KeyFieldDefinition).Field).OptionListExclusive = (lst[i] as Valraria.Data.KeyFieldDefinition).Field.OptionListExclusive;
            	            ((MxInteger)(pUdfList[i] as KeyFieldDefinition).Field).Mandatory = (lst[i] as Valraria.Data.KeyFieldDefinition).Field.Mandatory;
            	            ((MxInteger)(pUdfList[i] as KeyFieldDefinition).Field).OptionListId = (lst[i] as Valraria.Data.KeyFieldDefinition).Field.OptionListId;
            	            ((MxInteger)(pUdfList[i] as KeyFieldDefinition).Field).ResourceId = (lst[i] as Valraria.Data.KeyFieldDefinition).Field.ResourceId;
            	            ((MxInteger)(pUdfList[i] as KeyFieldDefinition).Field).Modifiable = (lst[i] as Valraria.Data.KeyFieldDefinition).Field.Modifiable;
            	            ((MxInteger)(pUdfList[i] as KeyFieldDefinition).Field).FieldLabel = (lst[i] as Valraria.Data.KeyFieldDefinition).Field.FieldLabel;
            	            ((MxInteger)(pUdfList[i] as KeyFieldDefinition).Field).FieldName = (lst[i] as Valraria.Data.KeyFieldDefinition).Field.FieldName;
            	            ((MxInteger)(pUdfList[i] as KeyFieldDefinition).Field).Tag = (lst[i] as Valraria.Data.KeyFieldDefinition).Field.Tag;
            	        }
            	        else if ((lst[i] as Valraria.Data.KeyFieldDefinition).Field.GetType() == typeof(Valraria.Data.MxString))
            	        {
            	            (pUdfList[i] as KeyFieldDefinition).Field = new MxString();
            	            ((MxString)(pUdfList[i] as KeyFieldDefinition).Field).MustBeUserOrGroupKey = ((Valraria.Data.MxString)(lst[i] as Valraria.Data.KeyFieldDefinition).Field).MustBeUserOrGroupKey;
            	            ((MxString)(pUdfList[i] as KeyFieldDefinition).Field).MustBeUserKey = ((Valraria.Data.MxString)(lst[i] as Valraria.Data.KeyFieldDefinition).Field).MustBeUserKey;
            	            ((MxString)(pUdfList[i] as KeyFieldDefinition).Field).MaximumCharacters = ((Valraria.Data.MxString)(lst[i] as Valraria.Data.KeyFieldDefinition).Field).MaximumCharacters;
            	            ((MxString)(pUdfList[i] as KeyFieldDefinition).Field).MinimumCharacters = ((Valraria.Data.MxString)(lst[i] as Valraria.Data.KeyFieldDefinition).Field).MinimumCharacters;
            	            ((MxString)(pUdfList[i] as KeyFieldDefinition).Field).Value = ((Valraria.Data.MxString)(lst[i] as Valraria.Data.KeyFieldDefinition).Field).Value;
            	            ((MxString)(pUdfList[i] as KeyFieldDefinition).Field).Key = (lst[i] as Valraria.Data.KeyFieldDefinition).Field.Key;
            	            ((MxString)(pUdfList[i] as KeyFieldDefinition).Field).OptionListDefined = (lst[i] as Valraria.Data.KeyFieldDefinition).Field.OptionListDefined;
            	            ((MxString)(pUdfList[i] as KeyFieldDefinition).Field).OptionListExclusive = (lst[i] as Valraria.Data.KeyFieldDefinition).Field.OptionListExclusive;
            	            ((MxString)(pUdfList[i] as KeyFieldDefinition).Field).Mandatory = (lst[i] as Valraria.Data.KeyFieldDefinition).Field.Mandatory;
            	            ((MxString)(pUdfList[i] as KeyFieldDefinition).Field).OptionListId = (lst[i] as Valraria.Data.KeyFieldDefinition).Field.OptionListId;
            	            ((MxString)(pUdfList[i] as KeyFieldDefinition).Field).ResourceId = (lst[i] as Valraria.Data.KeyFieldDefinition).Field.ResourceId;
            	            ((MxString)(pUdfList[i] as KeyFieldDefinition).Field).Modifiable = (lst[i] as Valraria.Data.KeyFieldDefinition).Field.Modifiable;
            	            ((MxString)(pUdfList[i] as KeyFieldDefinition).Field).FieldLabel = (lst[i] as Valraria.Data.KeyFieldDefinition).Field.FieldLabel;
            	            ((MxString)(pUdfList[i] as KeyFieldDefinition).Field).FieldName = (lst[i] as Valraria.Data.KeyFieldDefinition).Field.FieldName;
            	            ((MxString)(pUdfList[i] as KeyFieldDefinition).Field).Tag = (lst[i] as Valraria.Data.KeyFieldDefinition).Field.Tag;
            	        }
            	        else if ((lst[i] as Valraria.Data.KeyFieldDefinition).Field.GetType() == typeof(Valraria.Data.MxBoolean))
            	        {
            	            (pUdfList[i] as KeyFieldDefinition).Field = new MxBoolean();
            	            ((MxBoolean)(pUdfList[i] as KeyFieldDefinition).Field).Value = ((Valraria.Data.MxBoolean)(lst[i] as Valraria.Data.KeyFieldDefinition).Field).Value;
            	            ((MxBoolean)(pUdfList[i] as KeyFieldDefinition).Field).Key = (lst[i] as Valraria.Data.KeyFieldDefinition).Field.Key;
            	            ((MxBoolean)(pUdfList[i] as KeyFieldDefinition).Field).OptionListDefined = (lst[i] as Valraria.Data.KeyFieldDefinition).Field.OptionListDefined;
            	            ((MxBoolean)(pUdfList[i] as KeyFieldDefinition).Field).OptionListExclusive = (lst[i] as Valraria.Data.KeyFieldDefinition).Field.OptionListExclusive;
            	            ((MxBoolean)(pUdfList[i] as KeyFieldDefinition).Field).Mandatory = (lst[i] as Valraria.Data.KeyFieldDefinition).Field.Mandatory;
            	            ((MxBoolean)(pUdfList[i] as KeyFieldDefinition).Field).OptionListId = (lst[i] as Valraria.Data.KeyFieldDefinition).Field.OptionListId;
            	            ((MxBoolean)(pUdfList[i] as KeyFieldDefinition).Field).ResourceId = (lst[i] as Valraria.Data.KeyFieldDefinition).Field.ResourceId;
            	            ((MxBoolean)(pUdfList[i] as KeyFieldDefinition).Field).Modifiable = (lst[i] as Valraria.Data.KeyFieldDefinition).Field.Modifiable;
            	            ((MxBoolean)(pUdfList[i] as KeyFieldDefinition).Field).FieldLabel = (lst[i] as Valraria.Data.KeyFieldDefinition).Field.FieldLabel;
            	            ((MxBoolean)(pUdfList[i] as KeyFieldDefinition).Field).FieldName = (lst[i] as Valraria.Data.KeyFieldDefinition).Field.FieldName;
            	            ((MxBoolean)(pUdfList[i] as KeyFieldDefinition).Field).Tag = (lst[i] as Valraria.Data.KeyFieldDefinition).Field.Tag;
            	        }
            	        else if ((lst[i] as Valraria.Data.KeyFieldDefinition).Field.GetType() == typeof(Valraria.Data.MxDouble))
            	        {
            	            (pUdfList[i] as KeyFieldDefinition).Field = new MxDouble();
            	            ((MxDouble)(pUdfList[i] as KeyFieldDefinition).Field).DecimalPlaces = ((Valraria.Data.MxDouble)(lst[i] as Valraria.Data.KeyFieldDefinition).Field).DecimalPlaces;
            	            ((MxDouble)(pUdfList[i] as KeyFieldDefinition).Field).MaximumValue = ((Valraria.Data.MxDouble)(lst[i] as Valraria.Data.KeyFieldDefinition).Field).MaximumValue;
            	            ((MxDouble)(pUdfList[i] as KeyFieldDefinition).Field).MinimumValue = ((Valraria.Data.MxDouble)(lst[i] as Valraria.Data.KeyFieldDefinition).Field).MinimumValue;
            	            ((MxDouble)(pUdfList[i] as KeyFieldDefinition).Field).Value = ((Valraria.Data.MxDouble)(lst[i] as Valraria.Data.KeyFieldDefinition).Field).Value;
            	            ((MxDouble)(pUdfList[i] as KeyFieldDefinition).Field).Key = (lst[i] as Valraria.Data.KeyFieldDefinition).Field.Key;
            	            ((MxDouble)(pUdfList[i] as KeyFieldDefinition).Field).OptionListDefined = (lst[i] as Valraria.Data.KeyFieldDefinition).Field.OptionListDefined;
            	            ((MxDouble)(pUdfList[i] as KeyFieldDefinition).Field).OptionListExclusive = (lst[i] as Valraria.Data.KeyFieldDefinition).Field.OptionListExclusive;
            	            ((MxDouble)(pUdfList[i] as KeyFieldDefinition).Field).Mandatory = (lst[i] as Valraria.Data.KeyFieldDefinition).Field.Mandatory;
            	            ((MxDouble)(pUdfList[i] as KeyFieldDefinition).Field).OptionListId = (lst[i] as Valraria.Data.KeyFieldDefinition).Field.OptionListId;
            	            ((MxDouble)(pUdfList[i] as KeyFieldDefinition).Field).ResourceId = (lst[i] as Valraria.Data.KeyFieldDefinition).Field.ResourceId;
            	            ((MxDouble)(pUdfList[i] as KeyFieldDefinition).Field).Modifiable = (lst[i] as Valraria.Data.KeyFieldDefinition).Field.Modifiable;
            	            ((MxDouble)(pUdfList[i] as KeyFieldDefinition).Field).FieldLabel = (lst[i] as Valraria.Data.KeyFieldDefinition).Field.FieldLabel;
            	            ((MxDouble)(pUdfList[i] as KeyFieldDefinition).Field).FieldName = (lst[i] as Valraria.Data.KeyFieldDefinition).Field.FieldName;
            	            ((MxDouble)(pUdfList[i] as KeyFieldDefinition).Field).Tag = (lst[i] as Valraria.Data.KeyFieldDefinition).Field.Tag;
            	        }
            	        else if ((lst[i] as Valraria.Data.KeyFieldDefinition).Field.GetType() == typeof(Valraria.Data.MxDateTime))
            	        {
            	            (pUdfList[i] as KeyFieldDefinition).Field = new MxDateTime();
            	            ((MxDateTime)(pUdfList[i] as KeyFieldDefinition).Field).NullPossible = ((Valraria.Data.MxDateTime)(lst[i] as Valraria.Data.KeyFieldDefinition).Field).NullPossible;
            	            ((MxDateTime)(pUdfList[i] as KeyFieldDefinition).Field).TimeValue = ((Valraria.Data.MxDateTime)(lst[i] as Valraria.Data.KeyFieldDefinition).Field).TimeValue;
            	            ((MxDateTime)(pUdfList[i] as KeyFieldDefinition).Field).DateValue = ((Valraria.Data.MxDateTime)(lst[i] as Valraria.Data.KeyFieldDefinition).Field).DateValue;
            	            ((MxDateTime)(pUdfList[i] as KeyFieldDefinition).Field).Value = ((Valraria.Data.MxDateTime)(lst[i] as Valraria.Data.KeyFieldDefinition).Field).Value;
            	            ((MxDateTime)(pUdfList[i] as KeyFieldDefinition).Field).MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            	            ((MxDateTime)(pUdfList[i] as KeyFieldDefinition).Field).MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            	            ((MxDateTime)(pUdfList[i] as KeyFieldDefinition).Field).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            	            ((MxDateTime)(pUdfList[i] as KeyFieldDefinition).Field).Key = (lst[i] as Valraria.Data.KeyFieldDefinition).Field.Key;
            	            ((MxDateTime)(pUdfList[i] as KeyFieldDefinition).Field).OptionListDefined = (lst[i] as Valraria.Data.KeyFieldDefinition).Field.OptionListDefined;
            	            ((MxDateTime)(pUdfList[i] as KeyFieldDefinition).Field).OptionListExclusive = (lst[i] as Valraria.Data.KeyFieldDefinition).Field.OptionListExclusive;
            	            ((MxDateTime)(pUdfList[i] as KeyFieldDefinition).Field).Mandatory = (lst[i] as Valraria.Data.KeyFieldDefinition).Field.Mandatory;
            	            ((MxDateTime)(pUdfList[i] as KeyFieldDefinition).Field).OptionListId = (lst[i] as Valraria.Data.KeyFieldDefinition).Field.OptionListId;
            	            ((MxDateTime)(pUdfList[i] as KeyFieldDefinition).Field).ResourceId = (lst[i] as Valraria.Data.KeyFieldDefinition).Field.ResourceId;
            	            ((MxDateTime)(pUdfList[i] as KeyFieldDefinition).Field).Modifiable = (lst[i] as Valraria.Data.KeyFieldDefinition).Field.Modifiable;
            	            ((MxDateTime)(pUdfList[i] as KeyFieldDefinition).Field).FieldLabel = (lst[i] as Valraria.Data.KeyFieldDefinition).Field.FieldLabel;
            	            ((MxDateTime)(pUdfList[i] as KeyFieldDefinition).Field).FieldName = (lst[i] as Valraria.Data.KeyFieldDefinition).Field.FieldName;
            	            ((MxDateTime)(pUdfList[i] as KeyFieldDefinition).Field).Tag = (lst[i] as Valraria.Data.KeyFieldDefinition).Field.Tag;
            	        }
            	        else if ((lst[i] as Valraria.Data.KeyFieldDefinition).Field.GetType() == typeof(Valraria.Data.MxLong))
            	        {
            	            (pUdfList[i] as KeyFieldDefinition).Field = new MxLong();
            	            ((MxLong)(pUdfList[i] as KeyFieldDefinition).Field).MaximumValue = ((Valraria.Data.MxLong)(lst[i] as Valraria.Data.KeyFieldDefinition).Field).MaximumValue;
            	            ((MxLong)(pUdfList[i] as KeyFieldDefinition).Field).MinimumValue = ((Valraria.Data.MxLong)(lst[i] as Valraria.Data.KeyFieldDefinition).Field).MinimumValue;
            	            ((MxLong)(pUdfList[i] as KeyFieldDefinition).Field).Value = ((Valraria.Data.MxLong)(lst[i] as Valraria.Data.KeyFieldDefinition).Field).Value;
            	            ((MxLong)(pUdfList[i] as KeyFieldDefinition).Field).Key = (lst[i] as Valraria.Data.KeyFieldDefinition).Field.Key;
            	            ((MxLong)(pUdfList[i] as KeyFieldDefinition).Field).OptionListDefined = (lst[i] as Valraria.Data.KeyFieldDefinition).Field.OptionListDefined;
            	            ((MxLong)(pUdfList[i] as KeyFieldDefinition).Field).OptionListExclusive = (lst[i] as Valraria.Data.KeyFieldDefinition).Field.OptionListExclusive;
            	            ((MxLong)(pUdfList[i] as KeyFieldDefinition).Field).Mandatory = (lst[i] as Valraria.Data.KeyFieldDefinition).Field.Mandatory;
            	            ((MxLong)(pUdfList[i] as KeyFieldDefinition).Field).OptionListId = (lst[i] as Valraria.Data.KeyFieldDefinition).Field.OptionListId;
            	            ((MxLong)(pUdfList[i] as KeyFieldDefinition).Field).ResourceId = (lst[i] as Valraria.Data.KeyFieldDefinition).Field.ResourceId;
            	            ((MxLong)(pUdfList[i] as KeyFieldDefinition).Field).Modifiable = (lst[i] as Valraria.Data.KeyFieldDefinition).Field.Modifiable;
            	            ((MxLong)(pUdfList[i] as KeyFieldDefinition).Field).FieldLabel = (lst[i] as Valraria.Data.KeyFieldDefinition).Field.FieldLabel;
            	            ((MxLong)(pUdfList[i] as KeyFieldDefinition).Field).FieldName = (lst[i] as Valraria.Data.KeyFieldDefinition).Field.FieldName;
            	            ((MxLong)(pUdfList[i] as KeyFieldDefinition).Field).Tag = (lst[i] as Valraria.Data.KeyFieldDefinition).Field.Tag;
            	        }
            	        else if ((lst[i] as Valraria.Data.KeyFieldDefinition).Field.GetType() == typeof(Valraria.Data.MxTable))
            	        {
            	            (pUdfList[i] as KeyFieldDefinition).Field = new MxTable();
            	            ((MxTable)(pUdfList[i] as KeyFieldDefinition).Field).Items = new Option[((Valraria.Data.MxTable)(lst[i] as Valraria.Data.KeyFieldDefinition).Field).Items.Count];
            	            // Table options of a key field are copied the same way as the
            	            // definition's own Items.
            	            for (k = 0; k < ((Valraria.Data.MxTable)(lst[i] as Valraria.Data.KeyFieldDefinition).Field).Items.Count; k++)
            	            {
            	                ((MxTable)(pUdfList[i] as KeyFieldDefinition).Field).Items[k] = new Option();
            	                ((MxTable)(pUdfList[i] as KeyFieldDefinition).Field).Items[k].Tag = ((Valraria.Data.MxTable)(lst[i] as Valraria.Data.KeyFieldDefinition).Field).Items[k].Tag;
            	                ((MxTable)(pUdfList[i] as KeyFieldDefinition).Field).Items[k].Default = ((Valraria.Data.MxTable)(lst[i] as Valraria.Data.KeyFieldDefinition).Field).Items[k].Default;
            	                ((MxTable)(pUdfList[i] as KeyFieldDefinition).Field).Items[k].Inactive = ((Valraria.Data.MxTable)(lst[i] as Valraria.Data.KeyFieldDefinition).Field).Items[k].Inactive;
            	                ((MxTable)(pUdfList[i] as KeyFieldDefinition).Field).Items[k].AlternateSortValue = ((Valraria.Data.MxTable)(lst[i] as Valraria.Data.KeyFieldDefinition).Field).Items[k].AlternateSortValue;
            	                ((MxTable)(pUdfList[i] as KeyFieldDefinition).Field).Items[k].FieldValue = ((Valraria.Data.MxTable)(lst[i] as Valraria.Data.KeyFieldDefinition).Field).Items[k].FieldValue;
            	                ((MxTable)(pUdfList[i] as KeyFieldDefinition).Field).Items[k].DisplayValue = ((Valraria.Data.MxTable)(lst[i] as Valraria.Data.KeyFieldDefinition).Field).Items[k].DisplayValue;
            	                ((MxTable)(pUdfList[i] as KeyFieldDefinition).Field).Items[k].InternalOptionListId = ((Valraria.Data.MxTable)(lst[i] as Valraria.Data.KeyFieldDefinition).Field).Items[k].InternalOptionListId;
            	                ((MxTable)(pUdfList[i] as KeyFieldDefinition).Field).Items[k].OptionListId = ((Valraria.Data.MxTable)(lst[i] as Valraria.Data.KeyFieldDefinition).Field).Items[k].OptionListId;
            	                ((MxTable)(pUdfList[i] as KeyFieldDefinition).Field).Items[k].OwnerAddressBook = ((Valraria.Data.MxTable)(lst[i] as Valraria.Data.KeyFieldDefinition).Field).Items[k].OwnerAddressBook;
            	                ((MxTable)(pUdfList[i] as KeyFieldDefinition).Field).Items[k].Key = ((Valraria.Data.MxTable)(lst[i] as Valraria.Data.KeyFieldDefinition).Field).Items[k].Key;
            	            }
            	            ((MxTable)(pUdfList[i] as KeyFieldDefinition).Field).Key = (lst[i] as Valraria.Data.KeyFieldDefinition).Field.Key;
            	            ((MxTable)(pUdfList[i] as KeyFieldDefinition).Field).OptionListDefined = (lst[i] as Valraria.Data.KeyFieldDefinition).Field.OptionListDefined;
            	            ((MxTable)(pUdfList[i] as KeyFieldDefinition).Field).OptionListExclusive = (lst[i] as Valraria.Data.KeyFieldDefinition).Field.OptionListExclusive;
            	            ((MxTable)(pUdfList[i] as KeyFieldDefinition).Field).Mandatory = (lst[i] as Valraria.Data.KeyFieldDefinition).Field.Mandatory;
            	            ((MxTable)(pUdfList[i] as KeyFieldDefinition).Field).OptionListId = (lst[i] as Valraria.Data.KeyFieldDefinition).Field.OptionListId;
            	            ((MxTable)(pUdfList[i] as KeyFieldDefinition).Field).ResourceId = (lst[i] as Valraria.Data.KeyFieldDefinition).Field.ResourceId;
            	            ((MxTable)(pUdfList[i] as KeyFieldDefinition).Field).Modifiable = (lst[i] as Valraria.Data.KeyFieldDefinition).Field.Modifiable;
            	            ((MxTable)(pUdfList[i] as KeyFieldDefinition).Field).FieldLabel = (lst[i] as Valraria.Data.KeyFieldDefinition).Field.FieldLabel;
            	            ((MxTable)(pUdfList[i] as KeyFieldDefinition).Field).FieldName = (lst[i] as Valraria.Data.KeyFieldDefinition).Field.FieldName;
            	            ((MxTable)(pUdfList[i] as KeyFieldDefinition).Field).Tag = (lst[i] as Valraria.Data.KeyFieldDefinition).Field.Tag;
            	        }
            	        else
            	        {
            	            (pUdfList[i] as KeyFieldDefinition).Field.Modifiable = (lst[i] as Valraria.Data.KeyFieldDefinition).Field.Modifiable;
            	            (pUdfList[i] as KeyFieldDefinition).Field.Key = (lst[i] as Valraria.Data.KeyFieldDefinition).Field.Key;
            	            (pUdfList[i] as KeyFieldDefinition).Field.OptionListDefined = (lst[i] as Valraria.Data.KeyFieldDefinition).Field.OptionListDefined;
            	            (pUdfList[i] as KeyFieldDefinition).Field.OptionListExclusive = (lst[i] as Valraria.Data.KeyFieldDefinition).Field.OptionListExclusive;
            	            (pUdfList[i] as KeyFieldDefinition).Field.Mandatory = (lst[i] as Valraria.Data.KeyFieldDefinition).Field.Mandatory;
            	            (pUdfList[i] as KeyFieldDefinition).Field.OptionListId = (lst[i] as Valraria.Data.KeyFieldDefinition).Field.OptionListId;
            	            (pUdfList[i] as KeyFieldDefinition).Field.ResourceId = (lst[i] as Valraria.Data.KeyFieldDefinition).Field.ResourceId;
            	            (pUdfList[i] as KeyFieldDefinition).Field.FieldLabel = (lst[i] as Valraria.Data.KeyFieldDefinition).Field.FieldLabel;
            	            (pUdfList[i] as KeyFieldDefinition).Field.FieldName = (lst[i] as Valraria.Data.KeyFieldDefinition).Field.FieldName;
            	            (pUdfList[i] as KeyFieldDefinition).Field.Tag = (lst[i] as Valraria.Data.KeyFieldDefinition).Field.Tag;
            	        }
            	    }
            	    else
            	    {
            	        // This branch handles every non-null entry that is not exactly a
            	        // KeyFieldDefinition. Key-field-only members such as KeyFieldSortValue are
            	        // not part of this copy.
            	        pUdfList[i] = new UdfDefinition();
            	        // CodeId, the two annual recurrence flags and MaximumCharacters are never
            	        // sent to the library, so their returned values come only from the
            	        // library's result for this index.
            	        pUdfList[i].CodeId = lst[i].CodeId;
            	        // AnnuallyRecurringNoYear and the WithYear flag that follows are copied
            	        // one to one, with no check between them here.
            	        pUdfList[i].AnnuallyRecurringNoYear = lst[i].AnnuallyRecurringNoYear;
            	        // Copied exactly as the library reports it; this method does not check it
            	        // against AnnuallyRecurringNoYear.
            	        pUdfList[i].AnnuallyRecurringWithYear = lst[i].AnnuallyRecurringWithYear;
            	        // This is the definition-level character limit. A string field also has
            	        // its own MaximumCharacters, which is copied separately in the MxString
            	        // branch below.
            	        pUdfList[i].MaximumCharacters = lst[i].MaximumCharacters;
            	        // Encrypted is passed back exactly as the library reports it. No value in
            	        // the definition is changed or decoded on the way.
            	        pUdfList[i].Encrypted = lst[i].Encrypted;
            	        // The definition's AlternateSortValue is copied here. Each Option also has
            	        // its own AlternateSortValue, copied in the item loop.
            	        pUdfList[i].AlternateSortValue = lst[i].AlternateSortValue;
            	        // UserClass and UserInt were sent in from the caller, so unless the
            	        // library changed them they come back as they were sent.
            	        pUdfList[i].UserClass = lst[i].UserClass;
            	        // Copied from the library entry, which started from the caller's UserInt
            	        // at this same index.
            	        pUdfList[i].UserInt = lst[i].UserInt;
            	        // The array is sized from the library's option count before it is filled.
            	        // A definition with no options comes back with an empty array, not null.
            	        pUdfList[i].Items = new Option[lst[i].Items.Count];
            	        // Items on the library definition is read without a null check, so the
            	        // library must supply a collection for every non-null definition. Example:
            	        // with three options the array has length 3, j runs 0, 1, 2, and every
            	        // slot is filled before the loop ends.
            	        for (j = 0; j < lst[i].Items.Count; j++)
            	        {
            	            // A new Option is made for each item, so the returned array never
            	            // shares Option objects with the library list.
            	            pUdfList[i].Items[j] = new Option();
            	            // Each option member is copied one by one. Adding a member to Option
            	            // means adding a line here, in the key-field branch and in both
            	            // table-option loops.
            	            pUdfList[i].Items[j].Tag = lst[i].Items[j].Tag;
            	            // Default is copied per option. This method does not check how many
            	            // options in one definition have it set.
            	            pUdfList[i].Items[j].Default = lst[i].Items[j].Default;
            	            // An inactive option is still returned. Nothing here filters options
            	            // by Inactive.
            	            pUdfList[i].Items[j].Inactive = lst[i].Items[j].Inactive;
            	            // The option's sort value is copied as is. The array keeps the
            	            // library's order and is never sorted by this value.
            	            pUdfList[i].Items[j].AlternateSortValue = lst[i].Items[j].AlternateSortValue;
            	            // FieldValue and DisplayValue are copied separately, so the two can
            	            // differ in what the caller receives.
            	            pUdfList[i].Items[j].FieldValue = lst[i].Items[j].FieldValue;
            	            // DisplayValue is passed through as the library gives it, with no
            	            // formatting done here.
            	            pUdfList[i].Items[j].DisplayValue = lst[i].Items[j].DisplayValue;
            	            // InternalOptionListId and OptionListId are both returned. Neither is
            	            // computed here; both come straight from the library option.
            	            pUdfList[i].Items[j].InternalOptionListId = lst[i].Items[j].InternalOptionListId;
            	            // The option's OptionListId is separate from the field-level
            	            // OptionListId copied further down.
            	            pUdfList[i].Items[j].OptionListId = lst[i].Items[j].OptionListId;
            	            // OwnerAddressBook is copied by assignment, so whether it is shared or
            	            // copied depends on its type.
            	            pUdfList[i].Items[j].OwnerAddressBook = lst[i].Items[j].OwnerAddressBook;
            	            // Key is the last option member; after it the loop goes on to the next
            	            // option.
            	            pUdfList[i].Items[j].Key = lst[i].Items[j].Key;
            	        }
            	        // TypeId and DataType come only from the library. The Field branch below
            	        // is chosen from Field's runtime type, not from DataType, so the two are
            	        // never checked against each other here.
            	        pUdfList[i].TypeId = lst[i].TypeId;
            	        // DataType is copied as its own member, separate from which Field object
            	        // is built further down.
            	        pUdfList[i].DataType = lst[i].DataType;
            	        // Owner is not sent in, so its value comes only from the library's result.
            	        pUdfList[i].Owner = lst[i].Owner;
            	        // Key is overwritten with the library's value. A key the library changes
            	        // therefore replaces the one the caller sent.
            	        pUdfList[i].Key = lst[i].Key;
            	        // Folder is only returned, never sent. The InInactiveFolder flag below is
            	        // the only folder-related member that makes the round trip.
            	        pUdfList[i].Folder = lst[i].Folder;
            	        // FormulaStyle, YesNoStyle and SingleSelect are library-only members. They
            	        // are returned so the caller can tell how the field should be shown or
            	        // chosen.
            	        pUdfList[i].FormulaStyle = lst[i].FormulaStyle;
            	        // Copied directly from the library's definition.
            	        pUdfList[i].YesNoStyle = lst[i].YesNoStyle;
            	        // SingleSelect is a definition-level flag. Options are copied whatever its
            	        // value, so more than one Default option can reach the caller if the
            	        // library reports that.
            	        pUdfList[i].SingleSelect = lst[i].SingleSelect;
            	        // Inactive makes a full round trip: sent at the start, returned here from
            	        // the library's result.
            	        pUdfList[i].Inactive = lst[i].Inactive;
            	        // Returned from the library, like the InInactiveFolder value the caller
            	        // sent in.
            	        pUdfList[i].InInactiveFolder = lst[i].InInactiveFolder;
            	        // The definition-level Mandatory flag. The Field's own Mandatory flag is
            	        // copied separately in each branch below.
            	        pUdfList[i].Mandatory = lst[i].Mandatory;
            	        // Only Field.Modifiable was checked on the way in. This definition-level
            	        // flag is returned from the library, but what the caller sends in it plays
            	        // no part in the input copy.
            	        pUdfList[i].Modifiable = lst[i].Modifiable;
            	        // The definition's FieldName is never sent in. The Field object's own
            	        // FieldName is copied separately in each branch below.
            	        pUdfList[i].FieldName = lst[i].FieldName;
            	        // Tag comes back from the library entry that started with the caller's Tag
            	        // at this index.
            	        pUdfList[i].Tag = lst[i].Tag;
            	        // A null library field is passed through as null, so callers must check
            	        // Field before casting it.
            	        if (lst[i].Field == null)
            	        {
            	            // A null Field goes back to the caller as null rather than an empty
            	            // object.
            	            pUdfList[i].Field = null;
            	        }
            	        else if (lst[i].Field.GetType() == typeof(Valraria.Data.MxInteger))
            	        {
            	            // Unlike the input copy, the returned integer field carries its range
            	            // limits. The common field members from Key to Tag follow the same
            	            // order in every branch below.
            	            pUdfList[i].Field = new MxInteger();
            	            ((MxInteger)pUdfList[i].Field).Value = ((Valraria.Data.MxInteger)lst[i].Field).Value;
            	            ((MxInteger)pUdfList[i].Field).MaximumValue = ((Valraria.Data.MxInteger)lst[i].Field).MaximumValue;
            	            ((MxInteger)pUdfList[i].Field).MinimumValue = ((Valraria.Data.MxInteger)lst[i].Field).MinimumValue;
            	            ((MxInteger)pUdfList[i].Field).Key = lst[i].Field.Key;
            	            ((MxInteger)pUdfList[i].Field).OptionListDefined = lst[i].Field.OptionListDefined;
            	            ((MxInteger)pUdfList[i].Field).OptionListExclusive = lst[i].Field.OptionListExclusive;
            	            ((MxInteger)pUdfList[i].Field).Mandatory = lst[i].Field.Mandatory;
            	            ((MxInteger)pUdfList[i].Field).OptionListId = lst[i].Field.OptionListId;
            	            ((MxInteger)pUdfList[i].Field).ResourceId = lst[i].Field.ResourceId;
            	            ((MxInteger)pUdfList[i].Field).Modifiable = lst[i].Field.Modifiable;
            	            ((MxInteger)pUdfList[i].Field).FieldLabel = lst[i].Field.FieldLabel;
            	            ((MxInteger)pUdfList[i].Field).FieldName = lst[i].Field.FieldName;
            	            ((MxInteger)pUdfList[i].Field).Tag = lst[i].Field.Tag;
            	        }
            	        else if (lst[i].Field.GetType() == typeof(Valraria.Data.MxString))
            	        {
            	            // Every string rule the library reports is returned, including both
            	            // key-restriction flags. Value is copied even when it is null, so a
            	            // null default comes back as null.
            	            pUdfList[i].Field = new MxString();
            	            ((MxString)pUdfList[i].Field).MustBeUserOrGroupKey = ((Valraria.Data.MxString)lst[i].Field).MustBeUserOrGroupKey;
            	            ((MxString)pUdfList[i].Field).MustBeUserKey = ((Valraria.Data.MxString)lst[i].Field).MustBeUserKey;
            	            ((MxString)pUdfList[i].Field).MaximumCharacters = ((Valraria.Data.MxString)lst[i].Field).MaximumCharacters;
            	            ((MxString)pUdfList[i].Field).MinimumCharacters = ((Valraria.Data.MxString)lst[i].Field).MinimumCharacters;
            	            ((MxString)pUdfList[i].Field).Value = ((Valraria.Data.MxString)lst[i].Field).Value;
            	            ((MxString)pUdfList[i].Field).Key = lst[i].Field.Key;
            	            ((MxString)pUdfList[i].Field).OptionListDefined = lst[i].Field.OptionListDefined;
            	            ((MxString)pUdfList[i].Field).OptionListExclusive = lst[i].Field.OptionListExclusive;
            	            ((MxString)pUdfList[i].Field).Mandatory = lst[i].Field.Mandatory;
            	            ((MxString)pUdfList[i].Field).OptionListId = lst[i].Field.OptionListId;
            	            ((MxString)pUdfList[i].Field).ResourceId = lst[i].Field.ResourceId;
            	            ((MxString)pUdfList[i].Field).Modifiable = lst[i].Field.Modifiable;
            	            ((MxString)pUdfList[i].Field).FieldLabel = lst[i].Field.FieldLabel;
            	            ((MxString)pUdfList[i].Field).FieldName = lst[i].Field.FieldName;
            	            ((MxString)pUdfList[i].Field).Tag = lst[i].Field.Tag;
            	        }
            	        else if (lst[i].Field.GetType() == typeof(Valraria.Data.MxBoolean))
            	        {
            	            // A boolean field has no range or length members, so only its Value
            	            // and the common members are copied back.
            	            pUdfList[i].Field = new MxBoolean();
            	            ((MxBoolean)pUdfList[i].Field).Value = ((Valraria.Data.MxBoolean)lst[i].Field).Value;
            	            ((MxBoolean)pUdfList[i].Field).Key = lst[i].Field.Key;
            	            ((MxBoolean)pUdfList[i].Field).OptionListDefined = lst[i].Field.OptionListDefined;
            	            ((MxBoolean)pUdfList[i].Field).OptionListExclusive = lst[i].Field.OptionListExclusive;
            	            ((MxBoolean)pUdfList[i].Field).Mandatory = lst[i].Field.Mandatory;
            	            ((MxBoolean)pUdfList[i].Field).OptionListId = lst[i].Field.OptionListId;
            	            ((MxBoolean)pUdfList[i].Field).ResourceId = lst[i].Field.ResourceId;
            	            ((MxBoolean)pUdfList[i].Field).Modifiable = lst[i].Field.Modifiable;
            	            ((MxBoolean)pUdfList[i].Field).FieldLabel = lst[i].Field.FieldLabel;
            	            ((MxBoolean)pUdfList[i].Field).FieldName = lst[i].Field.FieldName;
            	            ((MxBoolean)pUdfList[i].Field).Tag = lst[i].Field.Tag;
            	        }
            	        else if (lst[i].Field.GetType() == typeof(Valraria.Data.MxDouble))
            	        {
            	            // DecimalPlaces and both range limits are returned with the value, so
            	            // the caller has the precision and bounds the library reports.
            	            pUdfList[i].Field = new MxDouble();
            	            ((MxDouble)pUdfList[i].Field).DecimalPlaces = ((Valraria.Data.MxDouble)lst[i].Field).DecimalPlaces;
            	            ((MxDouble)pUdfList[i].Field).MaximumValue = ((Valraria.Data.MxDouble)lst[i].Field).MaximumValue;
            	            ((MxDouble)pUdfList[i].Field).MinimumValue = ((Valraria.Data.MxDouble)lst[i].Field).MinimumValue;
            	            ((MxDouble)pUdfList[i].Field).Value = ((Valraria.Data.MxDouble)lst[i].Field).Value;
            	            ((MxDouble)pUdfList[i].Field).Key = lst[i].Field.Key;
            	            ((MxDouble)pUdfList[i].Field).OptionListDefined = lst[i].Field.OptionListDefined;
            	            ((MxDouble)pUdfList[i].Field).OptionListExclusive = lst[i].Field.OptionListExclusive;
            	            ((MxDouble)pUdfList[i].Field).Mandatory = lst[i].Field.Mandatory;
            	            ((MxDouble)pUdfList[i].Field).OptionListId = lst[i].Field.OptionListId;
            	            ((MxDouble)pUdfList[i].Field).ResourceId = lst[i].Field.ResourceId;
            	            ((MxDouble)pUdfList[i].Field).Modifiable = lst[i].Field.Modifiable;
            	            ((MxDouble)pUdfList[i].Field).FieldLabel = lst[i].Field.FieldLabel;
            	            ((MxDouble)pUdfList[i].Field).FieldName = lst[i].Field.FieldName;
            	            ((MxDouble)pUdfList[i].Field).Tag = lst[i].Field.Tag;
            	        }
            	        else if (lst[i].Field.GetType() == typeof(Valraria.Data.MxDateTime))
            	        {
            	            // All three value parts and NullPossible are copied back with no null
            	            // checks. The three patterns are read from the library type, not from
            	            // this instance, so every returned date-time field carries the same
            	            // patterns.
            	            pUdfList[i].Field = new MxDateTime();
            	            ((MxDateTime)pUdfList[i].Field).NullPossible = ((Valraria.Data.MxDateTime)lst[i].Field).NullPossible;
            	            ((MxDateTime)pUdfList[i].Field).TimeValue = ((Valraria.Data.MxDateTime)lst[i].Field).TimeValue;
            	            ((MxDateTime)pUdfList[i].Field).DateValue = ((Valraria.Data.MxDateTime)lst[i].Field).DateValue;
            	            ((MxDateTime)pUdfList[i].Field).Value = ((Valraria.Data.MxDateTime)lst[i].Field).Value;
            	            ((MxDateTime)pUdfList[i].Field).MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            	            ((MxDateTime)pUdfList[i].Field).MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            	            ((MxDateTime)pUdfList[i].Field).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            	            ((MxDateTime)pUdfList[i].Field).Key = lst[i].Field.Key;
            	            ((MxDateTime)pUdfList[i].Field).OptionListDefined = lst[i].Field.OptionListDefined;
            	            ((MxDateTime)pUdfList[i].Field).OptionListExclusive = lst[i].Field.OptionListExclusive;
            	            ((MxDateTime)pUdfList[i].Field).Mandatory = lst[i].Field.Mandatory;
            	            ((MxDateTime)pUdfList[i].Field).OptionListId = lst[i].Field.OptionListId;
            	            ((MxDateTime)pUdfList[i].Field).ResourceId = lst[i].Field.ResourceId;
            	            ((MxDateTime)pUdfList[i].Field).Modifiable = lst[i].Field.Modifiable;
            	            ((MxDateTime)pUdfList[i].Field).FieldLabel = lst[i].Field.FieldLabel;
            	            ((MxDateTime)pUdfList[i].Field).FieldName = lst[i].Field.FieldName;
            	            ((MxDateTime)pUdfList[i].Field).Tag = lst[i].Field.Tag;
            	        }
            	        else if (lst[i].Field.GetType() == typeof(Valraria.Data.MxLong))
            	        {
            	            // Long fields return their range limits and value in the same way as
            	            // integers, then the common members.
            	            pUdfList[i].Field = new MxLong();
            	            ((MxLong)pUdfList[i].Field).MaximumValue = ((Valraria.Data.MxLong)lst[i].Field).MaximumValue;
            	            ((MxLong)pUdfList[i].Field).MinimumValue = ((Valraria.Data.MxLong)lst[i].Field).MinimumValue;
            	            ((MxLong)pUdfList[i].Field).Value = ((Valraria.Data.MxLong)lst[i].Field).Value;
            	            ((MxLong)pUdfList[i].Field).Key = lst[i].Field.Key;
            	            ((MxLong)pUdfList[i].Field).OptionListDefined = lst[i].Field.OptionListDefined;
            	            ((MxLong)pUdfList[i].Field).OptionListExclusive = lst[i].Field.OptionListExclusive;
            	            ((MxLong)pUdfList[i].Field).Mandatory = lst[i].Field.Mandatory;
            	            ((MxLong)pUdfList[i].Field).OptionListId = lst[i].Field.OptionListId;
            	            ((MxLong)pUdfList[i].Field).ResourceId = lst[i].Field.ResourceId;
            	            ((MxLong)pUdfList[i].Field).Modifiable = lst[i].Field.Modifiable;
            	            ((MxLong)pUdfList[i].Field).FieldLabel = lst[i].Field.FieldLabel;
            	            ((MxLong)pUdfList[i].Field).FieldName = lst[i].Field.FieldName;
            	            ((MxLong)pUdfList[i].Field).Tag = lst[i].Field.Tag;
            	        }
            	        else if (lst[i].Field.GetType() == typeof(Valraria.Data.MxTable))
            	        {
            	            // The option array is sized from the library table's Count before it
            	            // is filled. A table with no options comes back with an empty array,
            	            // and a null Items collection on the library table would throw before
            	            // any option is copied.
            	            pUdfList[i].Field = new MxTable();
            	            ((MxTable)pUdfList[i].Field).Items = new Option[((Valraria.Data.MxTable)lst[i].Field).Items.Count];
            	            // Table options are copied one by one into new Option objects, so the
            	            // response never shares objects with the library.
            	            for (k = 0; k < ((Valraria.Data.MxTable)lst[i].Field).Items.Count; k++)
            	            {
            	                ((MxTable)pUdfList[i].Field).Items[k] = new Option();
            	                ((MxTable)pUdfList[i].Field).Items[k].Tag = ((Valraria.Data.MxTable)lst[i].Field).Items[k].Tag;
            	                ((MxTable)pUdfList[i].Field).Items[k].Default = ((Valraria.Data.MxTable)lst[i].Field).Items[k].Default;
            	                ((MxTable)pUdfList[i].Field).Items[k].Inactive = ((Valraria.Data.MxTable)lst[i].Field).Items[k].Inactive;
            	                ((MxTable)pUdfList[i].Field).Items[k].AlternateSortValue = ((Valraria.Data.MxTable)lst[i].Field).Items[k].AlternateSortValue;
            	                ((MxTable)pUdfList[i].Field).Items[k].FieldValue = ((Valraria.Data.MxTable)lst[i].Field).Items[k].FieldValue;
            	                ((MxTable)pUdfList[i].Field).Items[k].DisplayValue = ((Valraria.Data.MxTable)lst[i].Field).Items[k].DisplayValue;
            	                ((MxTable)pUdfList[i].Field).Items[k].InternalOptionListId = ((Valraria.Data.MxTable)lst[i].Field).Items[k].InternalOptionListId;
            	                ((MxTable)pUdfList[i].Field).Items[k].OptionListId = ((Valraria.Data.MxTable)lst[i].Field).Items[k].OptionListId;
            	                ((MxTable)pUdfList[i].Field).Items[k].OwnerAddressBook = ((Valraria.Data.MxTable)lst[i].Field).Items[k].OwnerAddressBook;
            	                ((MxTable)pUdfList[i].Field).Items[k].Key = ((Valraria.Data.MxTable)lst[i].Field).Items[k].Key;
            	            }
            	            ((MxTable)pUdfList[i].Field).Key = lst[i].Field.Key;
            	            ((MxTable)pUdfList[i].Field).OptionListDefined = lst[i].Field.OptionListDefined;
            	            ((MxTable)pUdfList[i].Field).OptionListExclusive = lst[i].Field.OptionListExclusive;
            	            ((MxTable)pUdfList[i].Field).Mandatory = lst[i].Field.Mandatory;
            	            ((MxTable)pUdfList[i].Field).OptionListId = lst[i].Field.OptionListId;
            	            ((MxTable)pUdfList[i].Field).ResourceId = lst[i].Field.ResourceId;
            	            ((MxTable)pUdfList[i].Field).Modifiable = lst[i].Field.Modifiable;
            	            ((MxTable)pUdfList[i].Field).FieldLabel = lst[i].Field.FieldLabel;
            	            ((MxTable)pUdfList[i].Field).FieldName = lst[i].Field.FieldName;
            	            ((MxTable)pUdfList[i].Field).Tag = lst[i].Field.Tag;
            	        }
            	        else
            	        {
            	            // This branch writes onto the Field object already held by the new
            	            // definition. It sets only the properties every field type has.
            	            pUdfList[i].Field.Key = lst[i].Field.Key;
            	            // OptionListDefined and OptionListExclusive are copied as a pair here,
            	            // as in every typed branch.
            	            pUdfList[i].Field.OptionListDefined = lst[i].Field.OptionListDefined;
            	            // Copied unchanged from the library field; nothing here checks it
            	            // against OptionListDefined.
            	            pUdfList[i].Field.OptionListExclusive = lst[i].Field.OptionListExclusive;
            	            // This is the field-level Mandatory flag, separate from the
            	            // definition-level flag copied further up.
            	            pUdfList[i].Field.Mandatory = lst[i].Field.Mandatory;
            	            // The field's own OptionListId, which can differ from the ids on the
            	            // definition's options.
            	            pUdfList[i].Field.OptionListId = lst[i].Field.OptionListId;
            	            // ResourceId is passed through as is; it is not looked up or used
            	            // here.
            	            pUdfList[i].Field.ResourceId = lst[i].Field.ResourceId;
            	            // Field.Modifiable decides on the next call whether a caller's value
            	            // is sent to the library, so this returned flag controls what the same
            	            // definition may carry in.
            	            pUdfList[i].Field.Modifiable = lst[i].Field.Modifiable;
            	            // FieldLabel is returned in every branch, including this one, whatever
            	            // the library put in it.
            	            pUdfList[i].Field.FieldLabel = lst[i].Field.FieldLabel;
            	            // Field-level FieldName, copied separately from the definition's
            	            // FieldName.
            	            pUdfList[i].Field.FieldName = lst[i].Field.FieldName;
            	            // Tag is the last common member. After it, this entry is complete and
            	            // the loop goes on to the next index.
            	            pUdfList[i].Field.Tag = lst[i].Field.Tag;
            	        }
            	    }
            	}
            }
        }
        catch (Valraria.Data.MxException ex)
        {
            // A library error is turned into a false return with the library's message and detail.
            // Whatever changes were already made to pUdfList are left in place.
            bRet = false;
            // A new ErrorMessage is built only here, so a non-null errMsg always goes with a false
            // return.
            errMsg = new ErrorMessage();
            // Detail and Message are taken straight from the exception's own members, with no text
            // added here.
            errMsg.Detail = ex.ErrorDetail;
            // Message is set last. If reading either exception member throws, that exception is
            // not caught here and leaves the method.
            errMsg.Message = ex.ErrorMessage;
        }
        // Returns true only when both the load and the copy-back finished without an MxException.
        return bRet;
    }
    #endregion
    #endregion
    #endregion
}
