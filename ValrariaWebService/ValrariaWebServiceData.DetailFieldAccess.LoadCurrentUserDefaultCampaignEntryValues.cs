/*
 * Takes a login string and an array of user-defined field definitions, copies them into the
 * library's own definition list, asks a detail field access object created for that login to fill
 * in default entry values, and copies the result back into the caller's array. Data makes two
 * passes. The inbound pass sends only definition-level flags plus, for modifiable fields, the
 * caller's typed value and Tag. The outbound pass rebuilds every returned entry from scratch with
 * its full metadata and options. The two passes share only the local library list and the caller's
 * array, and the write-back goes by index, so the list's order and length must stay in step with
 * the array.
 */
using System.Data;
using System.Web;
using System.Web.Services;
using System.Xml.Serialization;

using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService {
    /// <summary>
    /// Web-service entry point. pUdfList goes in as the caller's definitions and comes back
    /// replaced by the library's filled-in definitions. The return value is true on success. On a
    /// library MxException it is false, with errMsg set. Other exception types are not caught here
    /// and surface as a service fault.
    /// </summary>
    [WebMethod()]
    public bool DetailFieldAccessLoadCurrentUserDefaultCampaignEntryValues ( 
            string sLoginString, 
            ref UdfDefinition[] pUdfList, 
            out ErrorMessage errMsg)
{ 
    // The result stays true unless the MxException handler runs.
    bool bToReturn = true; 
    // errMsg must be assigned on every path because it is an out parameter. Null means no error.
    errMsg = null; 
    // Everything from creating the library objects to the last write-back runs inside this try. An
    // MxException raised while results are being converted, not only one raised during the load,
    // therefore also lands in the handler below.
    try 
    { 
        // GetAddressBookMaster is called on every invocation of this method. The object it returns
        // is used only to create the detail access object, and nothing later in the method touches
        // it again.
        Valraria.Data.AddressBookMaster oAddressBookMaster = GetAddressBookMaster(); 
        // Declared without a value and assigned on the next statement. It is the only object
        // through which the load is performed.
        Valraria.Data.DetailFieldAccess oDetailFieldAccess; 
        // The detail access object is created for the given login, so the defaults loaded are that
        // user's.
        oDetailFieldAccess = oAddressBookMaster.CreateDetailFieldAccess(sLoginString); 
        // Set before the load call, so the setting is already in place while the library fills the
        // list. The outbound pass still copies each FieldLabel back, whatever value the library
        // left in it.
        oDetailFieldAccess.PopulateFieldLabels = false; 
        // The service types and the Valraria.Data types are separate classes. Every value has to
        // be copied across by hand in both directions.
        Valraria.Data.UdfDefinitionList udfDefinitions = new Valraria.Data.UdfDefinitionList(); 
        // Caller entries are read in array order and appended, so the library list starts in the
        // same order as pUdfList, and the later write-back by index depends on that. A null
        // pUdfList, a null entry, or an entry whose Field is null makes this loop throw a
        // NullReferenceException. The MxException handler does not catch that exception, so it
        // surfaces to the caller.
        foreach (UdfDefinition oUdfDefinition in pUdfList) 
        { 
            // The 0 is only a placeholder. It is always replaced by the result of Add before it is
            // used as an index.
            int nAddedIndex = 0; 
            // Add returns the new entry's index, and the following assignments address the entry
            // through that index.
            nAddedIndex = udfDefinitions.Add(new Valraria.Data.UdfDefinition()); 
            // UserClass and UserInt are sent for every entry and are read again from the returned
            // list in the outbound pass. A value the caller set here can therefore be compared
            // with the one that comes back at the same index.
            udfDefinitions[nAddedIndex].UserClass = oUdfDefinition.UserClass; 
            // Copied the same way as UserClass, with no range check and no null check on the way
            // in.
            udfDefinitions[nAddedIndex].UserInt = oUdfDefinition.UserInt; 
            // Definition-level flags and Tag are copied for every entry, whether or not its Field
            // is modifiable.
            udfDefinitions[nAddedIndex].Inactive = oUdfDefinition.Inactive; 
            // Copied as sent. The library may change it, and the outbound pass returns whatever
            // the library holds.
            udfDefinitions[nAddedIndex].InInactiveFolder = oUdfDefinition.InInactiveFolder; 
            // Mandatory at definition level is sent here. The Field's own Mandatory is never sent
            // inbound, but it is copied back out in the outbound pass.
            udfDefinitions[nAddedIndex].Mandatory = oUdfDefinition.Mandatory; 
            // This is the definition's own Tag. The Field's Tag is copied separately inside the
            // type branches below.
            udfDefinitions[nAddedIndex].Tag = oUdfDefinition.Tag; 
            // Key is the last definition-level value the inbound pass sends. Properties such as
            // FieldName, Folder, Owner, DataType or Items on the caller's definition are never
            // read, so anything the caller put in them has no effect on the load.
            udfDefinitions[nAddedIndex].Key = oUdfDefinition.Key;
            // Caller values reach the library only when the caller's Field reports Modifiable.
            // Otherwise everything set on the caller's Field is dropped and only the
            // definition-level properties above are passed on.
            if (oUdfDefinition.Field.Modifiable) 
            { 
                // Types are matched with GetType() equality, not "is". A subclass of one of these
                // field types falls through to the last branch, which carries over only Tag.
                if (oUdfDefinition.Field.GetType() == typeof(MxInteger)) 
                { 
                    // A fresh library MxInteger is created because the service and library field
                    // types are distinct classes. Only Value and Tag are set on it, so any
                    // MinimumValue or MaximumValue the caller sent is not passed on.
                    udfDefinitions[nAddedIndex].Field = new Valraria.Data.MxInteger();
                    ((Valraria.Data.MxInteger) (udfDefinitions[nAddedIndex].Field)).Value = ((MxInteger)(oUdfDefinition.Field)).Value; 
                    ((Valraria.Data.MxInteger) (udfDefinitions[nAddedIndex].Field)).Tag = ((MxInteger)(oUdfDefinition.Field)).Tag; 
                } 
                else if (oUdfDefinition.Field.GetType() == typeof(MxString)) 
                { 
                    // Only Value and Tag are taken from the caller's string. Character limits and
                    // the key restrictions on the caller's MxString are not sent.
                    udfDefinitions[nAddedIndex].Field = new Valraria.Data.MxString();
                    // A null string from the caller is not copied, so the library's default string
                    // value stays in place. Tag is copied either way.
                    if (((MxString)(oUdfDefinition.Field)).Value != null) 
                    { 
                        ((Valraria.Data.MxString) (udfDefinitions[nAddedIndex].Field)).Value = ((MxString)(oUdfDefinition.Field)).Value; 
                    } 
                    ((Valraria.Data.MxString) (udfDefinitions[nAddedIndex].Field)).Tag = ((MxString)(oUdfDefinition.Field)).Tag; 
                } 
                else if (oUdfDefinition.Field.GetType() == typeof(MxBoolean)) 
                { 
                    // Value and Tag are copied unconditionally, as in the integer branch. There is
                    // no null test here, unlike the string and date/time branches.
                    udfDefinitions[nAddedIndex].Field = new Valraria.Data.MxBoolean();
                    ((Valraria.Data.MxBoolean) (udfDefinitions[nAddedIndex].Field)).Value = ((MxBoolean)(oUdfDefinition.Field)).Value; 
                    ((Valraria.Data.MxBoolean) (udfDefinitions[nAddedIndex].Field)).Tag = ((MxBoolean)(oUdfDefinition.Field)).Tag; 
                } 
                else if (oUdfDefinition.Field.GetType() == typeof(MxDouble)) 
                { 
                    // Same pattern as the integer branch, with Value and Tag only. DecimalPlaces
                    // and the limits on the caller's MxDouble are not sent.
                    udfDefinitions[nAddedIndex].Field = new Valraria.Data.MxDouble();
                    ((Valraria.Data.MxDouble) (udfDefinitions[nAddedIndex].Field)).Value = ((MxDouble)(oUdfDefinition.Field)).Value; 
                    ((Valraria.Data.MxDouble) (udfDefinitions[nAddedIndex].Field)).Tag = ((MxDouble)(oUdfDefinition.Field)).Tag; 
                } 
                else if (oUdfDefinition.Field.GetType() == typeof(MxDateTime)) 
                { 
                    // The library date/time field is created before any of its parts are set. Each
                    // of the three optional parts below can then be skipped on its own, and a
                    // skipped part keeps whatever the new object started with.
                    udfDefinitions[nAddedIndex].Field = new Valraria.Data.MxDateTime();
                    // Each part of the date/time is copied only when the caller sent it. A null
                    // part leaves the library's default in place.
                    if (((MxDateTime)(oUdfDefinition.Field)).TimeValue != null) 
                    { 
                        ((Valraria.Data.MxDateTime) (udfDefinitions[nAddedIndex].Field)).TimeValue = ((MxDateTime)(oUdfDefinition.Field)).TimeValue; 
                    } 
                    // DateValue is tested on its own, so a caller may send just a date, just a
                    // time, or both. For example, with TimeValue null, DateValue set and Value
                    // null, only DateValue and Tag reach the library field.
                    if (((MxDateTime)(oUdfDefinition.Field)).DateValue != null) 
                    { 
                        ((Valraria.Data.MxDateTime) (udfDefinitions[nAddedIndex].Field)).DateValue = ((MxDateTime)(oUdfDefinition.Field)).DateValue; 
                    } 
                    // Value is assigned after TimeValue and DateValue, so a caller-supplied Value
                    // is the last write on the library field.
                    if (((MxDateTime)(oUdfDefinition.Field)).Value != null) 
                    { 
                        ((Valraria.Data.MxDateTime) (udfDefinitions[nAddedIndex].Field)).Value = ((MxDateTime)(oUdfDefinition.Field)).Value; 
                    } 
                    ((Valraria.Data.MxDateTime) (udfDefinitions[nAddedIndex].Field)).Tag = ((MxDateTime)(oUdfDefinition.Field)).Tag; 
                } 
                else if (oUdfDefinition.Field.GetType() == typeof(MxLong)) 
                { 
                    // Long values follow the integer pattern: Value and Tag only, with the
                    // caller's limits not sent.
                    udfDefinitions[nAddedIndex].Field = new Valraria.Data.MxLong();
                    ((Valraria.Data.MxLong) (udfDefinitions[nAddedIndex].Field)).Value = ((MxLong)(oUdfDefinition.Field)).Value; 
                    ((Valraria.Data.MxLong) (udfDefinitions[nAddedIndex].Field)).Tag = ((MxLong)(oUdfDefinition.Field)).Tag; 
                } 
                else if (oUdfDefinition.Field.GetType() == typeof(MxTable)) 
                { 
                    // For a table field only Tag is sent. The caller's option Items are never
                    // copied inward, so any options returned later come from the library alone.
                    udfDefinitions[nAddedIndex].Field = new Valraria.Data.MxTable();
                    ((Valraria.Data.MxTable) (udfDefinitions[nAddedIndex].Field)).Tag = ((MxTable)(oUdfDefinition.Field)).Tag; 
                } 
                else 
                { 
                    // For an unrecognised field type, only Tag is carried into the library field.
                    udfDefinitions[nAddedIndex].Field.Tag = oUdfDefinition.Field.Tag; 
                } 
            } 
        } 
        // The list is passed by ref, so the library may hand back a different list. Everything
        // below reads only the returned list, never the one built above.
        oDetailFieldAccess.LoadCurrentUserDefaultCampaignEntryValues( 
                ref udfDefinitions 
            ); 
        // Results are written back into the caller's array by position. Entry i of the returned
        // list replaces pUdfList[i], so the service relies on the library keeping the input order.
        for (int i=0; i<udfDefinitions.Count; i++) 
        { 
            // A null entry in the returned list comes back as a null entry in the caller's array.
            if (udfDefinitions[i] == null) 
            { 
                // The null is written explicitly so that the caller's original object at this
                // index does not survive into the response. When the returned list is shorter than
                // pUdfList, the trailing slots are never visited and keep the caller's original
                // objects. When it is longer, indexing pUdfList throws, and that exception is not
                // caught here.
                pUdfList[i] = null; 
            } 
            else if (udfDefinitions[i].GetType() == typeof(Valraria.Data.KeyFieldDefinition)) 
            { 
               // KeyFieldDefinition is checked before the plain case, so key fields keep their own
               // type in the response. The caller's original object is replaced, not updated.
               pUdfList[i] = new KeyFieldDefinition(); 
               ((KeyFieldDefinition)pUdfList[i]).KeyFieldSortValue = ((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).KeyFieldSortValue; 
               ((KeyFieldDefinition)pUdfList[i]).CodeId = ((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).CodeId; 
               ((KeyFieldDefinition)pUdfList[i]).AnnuallyRecurringNoYear = ((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).AnnuallyRecurringNoYear; 
               ((KeyFieldDefinition)pUdfList[i]).AnnuallyRecurringWithYear = ((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).AnnuallyRecurringWithYear; 
               ((KeyFieldDefinition)pUdfList[i]).MaximumCharacters = ((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).MaximumCharacters; 
               ((KeyFieldDefinition)pUdfList[i]).Encrypted = ((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Encrypted; 
               ((KeyFieldDefinition)pUdfList[i]).AlternateSortValue = ((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).AlternateSortValue; 
               ((KeyFieldDefinition)pUdfList[i]).UserClass = ((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).UserClass; 
               ((KeyFieldDefinition)pUdfList[i]).UserInt = ((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).UserInt; 
               ((KeyFieldDefinition)pUdfList[i]).Items = new Option[((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Items.Count]; 
               // Items is rebuilt as an array sized to the library's Count. An empty library
               // collection gives an empty array, not null.
               for (int j=0; j<((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Items.Count; j++) 
               { 
                  ((KeyFieldDefinition)pUdfList[i]).Items[j] = new Option(); 
                  ((KeyFieldDefinition)pUdfList[i]).Items[j].Tag = ((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Items[j].Tag; 
                  ((KeyFieldDefinition)pUdfList[i]).Items[j].Default = ((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Items[j].Default; 
                  ((KeyFieldDefinition)pUdfList[i]).Items[j].Inactive = ((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Items[j].Inactive; 
                  ((KeyFieldDefinition)pUdfList[i]).Items[j].AlternateSortValue = ((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Items[j].AlternateSortValue; 
                  ((KeyFieldDefinition)pUdfList[i]).Items[j].FieldValue = ((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Items[j].FieldValue; 
                  ((KeyFieldDefinition)pUdfList[i]).Items[j].DisplayValue = ((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Items[j].DisplayValue; 
                  ((KeyFieldDefinition)pUdfList[i]).Items[j].InternalOptionListId = ((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Items[j].InternalOptionListId; 
                  ((KeyFieldDefinition)pUdfList[i]).Items[j].OptionListId = ((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Items[j].OptionListId; 
                  ((KeyFieldDefinition)pUdfList[i]).Items[j].OwnerAddressBook = ((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Items[j].OwnerAddressBook; 
                  ((KeyFieldDefinition)pUdfList[i]).Items[j].Key = ((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Items[j].Key; 
               } 
               ((KeyFieldDefinition)pUdfList[i]).TypeId = ((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).TypeId; 
               ((KeyFieldDefinition)pUdfList[i]).DataType = ((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).DataType; 
               ((KeyFieldDefinition)pUdfList[i]).Owner = ((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Owner; 
               ((KeyFieldDefinition)pUdfList[i]).Key = ((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Key; 
               ((KeyFieldDefinition)pUdfList[i]).Folder = ((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Folder; 
               ((KeyFieldDefinition)pUdfList[i]).FormulaStyle = ((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).FormulaStyle; 
               ((KeyFieldDefinition)pUdfList[i]).YesNoStyle = ((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).YesNoStyle; 
               ((KeyFieldDefinition)pUdfList[i]).SingleSelect = ((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).SingleSelect; 
               ((KeyFieldDefinition)pUdfList[i]).Inactive = ((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Inactive; 
               ((KeyFieldDefinition)pUdfList[i]).InInactiveFolder = ((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).InInactiveFolder; 
               ((KeyFieldDefinition)pUdfList[i]).Mandatory = ((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Mandatory; 
               ((KeyFieldDefinition)pUdfList[i]).Modifiable = ((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Modifiable; 
               ((KeyFieldDefinition)pUdfList[i]).FieldName = ((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).FieldName; 
               ((KeyFieldDefinition)pUdfList[i]).Tag = ((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Tag; 
               // A null library Field is returned as a null Field.
               if (((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field == null) 
               { 
                  ((KeyFieldDefinition)pUdfList[i]).Field = null; 
               } 
               else if (((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field.GetType() == typeof(Valraria.Data.MxInteger)) 
               { 
                  ((KeyFieldDefinition)pUdfList[i]).Field = new MxInteger(); 
                  ((MxInteger)((KeyFieldDefinition)pUdfList[i]).Field).Value = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field).Value; 
                  ((MxInteger)((KeyFieldDefinition)pUdfList[i]).Field).MaximumValue = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field).MaximumValue; 
                  ((MxInteger)((KeyFieldDefinition)pUdfList[i]).Field).MinimumValue = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field).MinimumValue; 
                  ((MxInteger)((KeyFieldDefinition)pUdfList[i]).Field).Key = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field).Key; 
                  ((MxInteger)((KeyFieldDefinition)pUdfList[i]).Field).OptionListDefined = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field).OptionListDefined; 
                  ((MxInteger)((KeyFieldDefinition)pUdfList[i]).Field).OptionListExclusive = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field).OptionListExclusive; 
                  ((MxInteger)((KeyFieldDefinition)pUdfList[i]).Field).Mandatory = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field).Mandatory; 
                  ((MxInteger)((KeyFieldDefinition)pUdfList[i]).Field).OptionListId = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field).OptionListId; 
                  ((MxInteger)((KeyFieldDefinition)pUdfList[i]).Field).ResourceId = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field).ResourceId; 
                  ((MxInteger)((KeyFieldDefinition)pUdfList[i]).Field).Modifiable = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field).Modifiable; 
                  ((MxInteger)((KeyFieldDefinition)pUdfList[i]).Field).FieldLabel = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field).FieldLabel; 
                  ((MxInteger)((KeyFieldDefinition)pUdfList[i]).Field).FieldName = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field).FieldName; 
                  ((MxInteger)((KeyFieldDefinition)pUdfList[i]).Field).Tag = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field).Tag; 
               } 
               else if (((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field.GetType() == typeof(Valraria.Data.MxString)) 
               { 
                  ((KeyFieldDefinition)pUdfList[i]).Field = new MxString(); 
                  ((MxString)((KeyFieldDefinition)pUdfList[i]).Field).MustBeUserOrGroupKey = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field).MustBeUserOrGroupKey; 
                  ((MxString)((KeyFieldDefinition)pUdfList[i]).Field).MustBeUserKey = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field).MustBeUserKey; 
                  ((MxString)((KeyFieldDefinition)pUdfList[i]).Field).MaximumCharacters = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field).MaximumCharacters; 
                  ((MxString)((KeyFieldDefinition)pUdfList[i]).Field).MinimumCharacters = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field).MinimumCharacters; 
                  ((MxString)((KeyFieldDefinition)pUdfList[i]).Field).Value = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field).Value; 
                  ((MxString)((KeyFieldDefinition)pUdfList[i]).Field).Key = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field).Key; 
                  ((MxString)((KeyFieldDefinition)pUdfList[i]).Field).OptionListDefined = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field).OptionListDefined; 
                  ((MxString)((KeyFieldDefinition)pUdfList[i]).Field).OptionListExclusive = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field).OptionListExclusive; 
                  ((MxString)((KeyFieldDefinition)pUdfList[i]).Field).Mandatory = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field).Mandatory; 
                  ((MxString)((KeyFieldDefinition)pUdfList[i]).Field).OptionListId = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field).OptionListId; 
                  ((MxString)((KeyFieldDefinition)pUdfList[i]).Field).ResourceId = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field).ResourceId; 
                  ((MxString)((KeyFieldDefinition)pUdfList[i]).Field).Modifiable = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field).Modifiable; 
                  ((MxString)((KeyFieldDefinition)pUdfList[i]).Field).FieldLabel = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field).FieldLabel; 
                  ((MxString)((KeyFieldDefinition)pUdfList[i]).Field).FieldName = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field).FieldName; 
                  ((MxString)((KeyFieldDefinition)pUdfList[i]).Field).Tag = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field).Tag; 
               } 
               else if (((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field.GetType() == typeof(Valraria.Data.MxBoolean)) 
               { 
                  ((KeyFieldDefinition)pUdfList[i]).Field = new MxBoolean(); 
                  ((MxBoolean)((KeyFieldDefinition)pUdfList[i]).Field).Value = ((Valraria.Data.MxBoolean)((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field).Value; 
                  ((MxBoolean)((KeyFieldDefinition)pUdfList[i]).Field).Key = ((Valraria.Data.MxBoolean)((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field).Key; 
                  ((MxBoolean)((KeyFieldDefinition)pUdfList[i]).Field).OptionListDefined = ((Valraria.Data.MxBoolean)((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field).OptionListDefined; 
                  ((MxBoolean)((KeyFieldDefinition)pUdfList[i]).Field).OptionListExclusive = ((Valraria.Data.MxBoolean)((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field).OptionListExclusive; 
                  ((MxBoolean)((KeyFieldDefinition)pUdfList[i]).Field).Mandatory = ((Valraria.Data.MxBoolean)((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field).Mandatory; 
                  ((MxBoolean)((KeyFieldDefinition)pUdfList[i]).Field).OptionListId = ((Valraria.Data.MxBoolean)((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field).OptionListId; 
                  ((MxBoolean)((KeyFieldDefinition)pUdfList[i]).Field).ResourceId = ((Valraria.Data.MxBoolean)((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field).ResourceId; 
                  ((MxBoolean)((KeyFieldDefinition)pUdfList[i]).Field).Modifiable = ((Valraria.Data.MxBoolean)((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field).Modifiable; 
                  ((MxBoolean)((KeyFieldDefinition)pUdfList[i]).Field).FieldLabel = ((Valraria.Data.MxBoolean)((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field).FieldLabel; 
                  ((MxBoolean)((KeyFieldDefinition)pUdfList[i]).Field).FieldName = ((Valraria.Data.MxBoolean)((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field).FieldName; 
                  ((MxBoolean)((KeyFieldDefinition)pUdfList[i]).Field).Tag = ((Valraria.Data.MxBoolean)((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field).Tag; 
               } 
               else if (((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field.GetType() == typeof(Valraria.Data.MxDouble)) 
               { 
                  ((KeyFieldDefinition)pUdfList[i]).Field = new MxDouble(); 
                  ((MxDouble)((KeyFieldDefinition)pUdfList[i]).Field).DecimalPlaces = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field).DecimalPlaces; 
                  ((MxDouble)((KeyFieldDefinition)pUdfList[i]).Field).MaximumValue = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field).MaximumValue; 
                  ((MxDouble)((KeyFieldDefinition)pUdfList[i]).Field).MinimumValue = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field).MinimumValue; 
                  ((MxDouble)((KeyFieldDefinition)pUdfList[i]).Field).Value = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field).Value; 
                  ((MxDouble)((KeyFieldDefinition)pUdfList[i]).Field).Key = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field).Key; 
                  ((MxDouble)((KeyFieldDefinition)pUdfList[i]).Field).OptionListDefined = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field).OptionListDefined; 
                  ((MxDouble)((KeyFieldDefinition)pUdfList[i]).Field).OptionListExclusive = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field).OptionListExclusive; 
                  ((MxDouble)((KeyFieldDefinition)pUdfList[i]).Field).Mandatory = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field).Mandatory; 
                  ((MxDouble)((KeyFieldDefinition)pUdfList[i]).Field).OptionListId = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field).OptionListId; 
                  ((MxDouble)((KeyFieldDefinition)pUdfList[i]).Field).ResourceId = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field).ResourceId; 
                  ((MxDouble)((KeyFieldDefinition)pUdfList[i]).Field).Modifiable = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field).Modifiable; 
                  ((MxDouble)((KeyFieldDefinition)pUdfList[i]).Field).FieldLabel = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field).FieldLabel; 
                  ((MxDouble)((KeyFieldDefinition)pUdfList[i]).Field).FieldName = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field).FieldName; 
                  ((MxDouble)((KeyFieldDefinition)pUdfList[i]).Field).Tag = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field).Tag; 
               } 
               else if (((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field.GetType() == typeof(Valraria.Data.MxDateTime)) 
               { 
                  ((KeyFieldDefinition)pUdfList[i]).Field = new MxDateTime(); 
                  ((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).NullPossible = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field).NullPossible; 
                  ((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).TimeValue = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field).TimeValue; 
                  ((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).DateValue = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field).DateValue; 
                  ((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).Value = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field).Value; 
                  ((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern; 
                  ((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern; 
                  ((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern; 
                  ((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).Key = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field).Key; 
                  ((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).OptionListDefined = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field).OptionListDefined; 
                  ((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).OptionListExclusive = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field).OptionListExclusive; 
                  ((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).Mandatory = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field).Mandatory; 
                  ((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).OptionListId = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field).OptionListId; 
                  ((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).ResourceId = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field).ResourceId; 
                  ((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).Modifiable = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field).Modifiable; 
                  ((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).FieldLabel = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field).FieldLabel; 
                  ((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).FieldName = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field).FieldName; 
                  ((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).Tag = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field).Tag; 
               } 
               else if (((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field.GetType() == typeof(Valraria.Data.MxLong)) 
               { 
                  ((KeyFieldDefinition)pUdfList[i]).Field = new MxLong(); 
                  ((MxLong)((KeyFieldDefinition)pUdfList[i]).Field).MaximumValue = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field).MaximumValue; 
                  ((MxLong)((KeyFieldDefinition)pUdfList[i]).Field).MinimumValue = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field).MinimumValue; 
                  ((MxLong)((KeyFieldDefinition)pUdfList[i]).Field).Value = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field).Value; 
                  ((MxLong)((KeyFieldDefinition)pUdfList[i]).Field).Key = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field).Key; 
                  ((MxLong)((KeyFieldDefinition)pUdfList[i]).Field).OptionListDefined = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field).OptionListDefined; 
                  ((MxLong)((KeyFieldDefinition)pUdfList[i]).Field).OptionListExclusive = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field).OptionListExclusive; 
                  ((MxLong)((KeyFieldDefinition)pUdfList[i]).Field).Mandatory = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field).Mandatory; 
                  ((MxLong)((KeyFieldDefinition)pUdfList[i]).Field).OptionListId = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field).OptionListId; 
                  ((MxLong)((KeyFieldDefinition)pUdfList[i]).Field).ResourceId = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field).ResourceId; 
                  ((MxLong)((KeyFieldDefinition)pUdfList[i]).Field).Modifiable = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field).Modifiable; 
                  ((MxLong)((KeyFieldDefinition)pUdfList[i]).Field).FieldLabel = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field).FieldLabel; 
                  ((MxLong)((KeyFieldDefinition)pUdfList[i]).Field).FieldName = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field).FieldName; 
                  ((MxLong)((KeyFieldDefinition)pUdfList[i]).Field).Tag = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field).Tag; 
               } 
               else if (((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field.GetType() == typeof(Valraria.Data.MxTable)) 
               { 
                  ((KeyFieldDefinition)pUdfList[i]).Field = new MxTable(); 
                  ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).Items = new Option[((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field).Items.Count]; 
                  // Table options are copied one by one into new Option objects. Each service
                  // object owns its own array and shares none of the library's collections.
                  for (int l=0; l<((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field).Items.Count; l++) 
                  { 
                     ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).Items[l] = new Option(); 
                     ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).Items[l].Tag = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field).Items[l].Tag; 
                     ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).Items[l].Default = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field).Items[l].Default; 
                     ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).Items[l].Inactive = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field).Items[l].Inactive; 
                     ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).Items[l].AlternateSortValue = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field).Items[l].AlternateSortValue; 
                     ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).Items[l].FieldValue = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field).Items[l].FieldValue; 
                     ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).Items[l].DisplayValue = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field).Items[l].DisplayValue; 
                     ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).Items[l].InternalOptionListId = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field).Items[l].InternalOptionListId; 
                     ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).Items[l].OptionListId = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field).Items[l].OptionListId; 
                     ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).Items[l].OwnerAddressBook = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field).Items[l].OwnerAddressBook; 
                     ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).Items[l].Key = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field).Items[l].Key; 
                  } 
                  ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).Key = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field).Key; 
                  ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).OptionListDefined = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field).OptionListDefined; 
                  ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).OptionListExclusive = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field).OptionListExclusive; 
                  ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).Mandatory = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field).Mandatory; 
                  ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).OptionListId = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field).OptionListId; 
                  ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).ResourceId = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field).ResourceId; 
                  ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).Modifiable = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field).Modifiable; 
                  ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).FieldLabel = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field).FieldLabel; 
                  ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).FieldName = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field).FieldName; 
                  ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).Tag = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field).Tag; 
               } 
               else 
               { 
                  ((KeyFieldDefinition)pUdfList[i]).Field.Key = ((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field.Key; 
                  ((KeyFieldDefinition)pUdfList[i]).Field.OptionListDefined = ((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field.OptionListDefined; 
                  ((KeyFieldDefinition)pUdfList[i]).Field.OptionListExclusive = ((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field.OptionListExclusive; 
                  ((KeyFieldDefinition)pUdfList[i]).Field.Mandatory = ((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field.Mandatory; 
                  ((KeyFieldDefinition)pUdfList[i]).Field.OptionListId = ((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field.OptionListId; 
                  ((KeyFieldDefinition)pUdfList[i]).Field.ResourceId = ((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field.ResourceId; 
                  ((KeyFieldDefinition)pUdfList[i]).Field.Modifiable = ((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field.Modifiable; 
                  ((KeyFieldDefinition)pUdfList[i]).Field.FieldLabel = ((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field.FieldLabel; 
                  ((KeyFieldDefinition)pUdfList[i]).Field.FieldName = ((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field.FieldName; 
                  ((KeyFieldDefinition)pUdfList[i]).Field.Tag = ((Valraria.Data.KeyFieldDefinition)udfDefinitions[i]).Field.Tag; 
               } 
            } 
            else 
            { 
               // Every non-null entry is rebuilt as a new service-side UdfDefinition. No library
               // object reaches the serializer directly.
               pUdfList[i] = new UdfDefinition(); 
               // The plain branch copies the same definition-level properties as the key branch
               // above, except KeyFieldSortValue, which is copied only for KeyFieldDefinition
               // entries.
               pUdfList[i].CodeId = udfDefinitions[i].CodeId; 
               // The two recurrence flags are copied independently as returned. Nothing here
               // checks one against the other.
               pUdfList[i].AnnuallyRecurringNoYear = udfDefinitions[i].AnnuallyRecurringNoYear; 
               // Copied as returned, with no relation to the date/time Field value that is copied
               // further down.
               pUdfList[i].AnnuallyRecurringWithYear = udfDefinitions[i].AnnuallyRecurringWithYear; 
               // The inbound pass never sets MaximumCharacters on the library definition, so this
               // value always comes from the library. It is the definition-level limit. An
               // MxString Field has its own MaximumCharacters, which is copied separately.
               pUdfList[i].MaximumCharacters = udfDefinitions[i].MaximumCharacters; 
               // Encrypted is copied as a flag only. No value is encrypted or decrypted in this
               // method.
               pUdfList[i].Encrypted = udfDefinitions[i].Encrypted; 
               // The sort value is copied as returned. This method does not reorder entries or
               // options by it.
               pUdfList[i].AlternateSortValue = udfDefinitions[i].AlternateSortValue; 
               // UserClass is read from the returned list, not from the caller's original entry,
               // so a value changed by the library is what the caller receives.
               pUdfList[i].UserClass = udfDefinitions[i].UserClass; 
               // Same rule as UserClass: the library's value wins over what the caller sent.
               pUdfList[i].UserInt = udfDefinitions[i].UserInt; 
               // The Items array length always equals the library Count. For example, 3 options
               // give Items[0..2], each a new Option.
               pUdfList[i].Items = new Option[udfDefinitions[i].Items.Count]; 
               // The loop bound reads Count again on each pass, and Items was sized from the same
               // Count. When Count is 0 the body never runs and Items stays an empty array, never
               // null.
               for (int j=0; j<udfDefinitions[i].Items.Count; j++) 
               { 
                  // Each option is a new service Option, so the response holds no reference to a
                  // library option object.
                  pUdfList[i].Items[j] = new Option(); 
                  // The inbound pass never sends options, so every option value copied in this
                  // loop comes from the library.
                  pUdfList[i].Items[j].Tag = udfDefinitions[i].Items[j].Tag; 
                  // Default is copied per option. Nothing here limits how many options in the
                  // array carry it.
                  pUdfList[i].Items[j].Default = udfDefinitions[i].Items[j].Default; 
                  // Inactive options are kept rather than filtered out, so the caller sees every
                  // option the library returned, each at its original index.
                  pUdfList[i].Items[j].Inactive = udfDefinitions[i].Items[j].Inactive; 
                  // The array keeps the library's order. This value is copied but not used to
                  // sort.
                  pUdfList[i].Items[j].AlternateSortValue = udfDefinitions[i].Items[j].AlternateSortValue; 
                  // FieldValue and DisplayValue are kept as two separate values, and neither is
                  // derived from the other here.
                  pUdfList[i].Items[j].FieldValue = udfDefinitions[i].Items[j].FieldValue; 
                  // Copied unchanged from the same library option.
                  pUdfList[i].Items[j].DisplayValue = udfDefinitions[i].Items[j].DisplayValue; 
                  // Both InternalOptionListId and OptionListId are copied. The service does not
                  // choose between them or check that they agree.
                  pUdfList[i].Items[j].InternalOptionListId = udfDefinitions[i].Items[j].InternalOptionListId; 
                  // Copied as the library returned it.
                  pUdfList[i].Items[j].OptionListId = udfDefinitions[i].Items[j].OptionListId; 
                  // OwnerAddressBook is copied as a plain value. No address book is looked up for
                  // it.
                  pUdfList[i].Items[j].OwnerAddressBook = udfDefinitions[i].Items[j].OwnerAddressBook; 
                  // Key is the last option property copied. After this the service option holds no
                  // link back to its library counterpart.
                  pUdfList[i].Items[j].Key = udfDefinitions[i].Items[j].Key; 
               } 
               // TypeId is copied before the Field is rebuilt. The order makes no difference
               // because each statement is an independent assignment.
               pUdfList[i].TypeId = udfDefinitions[i].TypeId; 
               // DataType is copied as a value. The Field branch below is chosen from the Field's
               // runtime type only, and nothing checks that the two agree.
               pUdfList[i].DataType = udfDefinitions[i].DataType; 
               // Owner comes from the library alone. The inbound pass never sent it.
               pUdfList[i].Owner = udfDefinitions[i].Owner; 
               // Key is round-tripped: sent inbound from the caller's definition and copied back
               // here from the library's value.
               pUdfList[i].Key = udfDefinitions[i].Key; 
               // Folder comes from the library alone. The inbound pass only sent the
               // InInactiveFolder flag.
               pUdfList[i].Folder = udfDefinitions[i].Folder; 
               // FormulaStyle, YesNoStyle and SingleSelect are passed through unchanged. None of
               // them affects which Field branch runs below.
               pUdfList[i].FormulaStyle = udfDefinitions[i].FormulaStyle; 
               // Copied as returned, like FormulaStyle.
               pUdfList[i].YesNoStyle = udfDefinitions[i].YesNoStyle; 
               // Copied as returned. Nothing here checks it against the number of options that
               // carry Default.
               pUdfList[i].SingleSelect = udfDefinitions[i].SingleSelect; 
               // Inactive, InInactiveFolder and Mandatory were sent inbound from the caller. Here
               // they are copied back from the library, so any change the library made is what the
               // caller sees.
               pUdfList[i].Inactive = udfDefinitions[i].Inactive; 
               // Copied back from the library like Inactive.
               pUdfList[i].InInactiveFolder = udfDefinitions[i].InInactiveFolder; 
               // Definition-level Mandatory. The Field's own Mandatory is copied separately inside
               // the type branch.
               pUdfList[i].Mandatory = udfDefinitions[i].Mandatory; 
               // Definition-level Modifiable is returned here. The inbound pass never reads it,
               // because it reads only the Field's Modifiable.
               pUdfList[i].Modifiable = udfDefinitions[i].Modifiable; 
               // FieldName is read from the definition. The Field's own FieldName is copied again
               // inside the type branch, so both levels carry a name.
               pUdfList[i].FieldName = udfDefinitions[i].FieldName; 
               // The definition's Tag is round-tripped: sent inbound and copied back here from the
               // library's value.
               pUdfList[i].Tag = udfDefinitions[i].Tag; 
               // The null check comes before any GetType() call, which would otherwise throw on a
               // null Field.
               if (udfDefinitions[i].Field == null) 
               { 
                  // A null Field stays null in the response. The type branches below run only for
                  // a non-null Field.
                  pUdfList[i].Field = null; 
               } 
               else if (udfDefinitions[i].Field.GetType() == typeof(Valraria.Data.MxInteger)) 
               { 
                  // A new service-side field of the matching type is created before its properties
                  // are set, so later casts on pUdfList[i].Field succeed.
                  pUdfList[i].Field = new MxInteger(); 
                  ((MxInteger)pUdfList[i].Field).Value = ((Valraria.Data.MxInteger)udfDefinitions[i].Field).Value; 
                  ((MxInteger)pUdfList[i].Field).MaximumValue = ((Valraria.Data.MxInteger)udfDefinitions[i].Field).MaximumValue; 
                  ((MxInteger)pUdfList[i].Field).MinimumValue = ((Valraria.Data.MxInteger)udfDefinitions[i].Field).MinimumValue; 
                  ((MxInteger)pUdfList[i].Field).Key = ((Valraria.Data.MxInteger)udfDefinitions[i].Field).Key; 
                  ((MxInteger)pUdfList[i].Field).OptionListDefined = ((Valraria.Data.MxInteger)udfDefinitions[i].Field).OptionListDefined; 
                  ((MxInteger)pUdfList[i].Field).OptionListExclusive = ((Valraria.Data.MxInteger)udfDefinitions[i].Field).OptionListExclusive; 
                  ((MxInteger)pUdfList[i].Field).Mandatory = ((Valraria.Data.MxInteger)udfDefinitions[i].Field).Mandatory; 
                  ((MxInteger)pUdfList[i].Field).OptionListId = ((Valraria.Data.MxInteger)udfDefinitions[i].Field).OptionListId; 
                  ((MxInteger)pUdfList[i].Field).ResourceId = ((Valraria.Data.MxInteger)udfDefinitions[i].Field).ResourceId; 
                  ((MxInteger)pUdfList[i].Field).Modifiable = ((Valraria.Data.MxInteger)udfDefinitions[i].Field).Modifiable; 
                  ((MxInteger)pUdfList[i].Field).FieldLabel = ((Valraria.Data.MxInteger)udfDefinitions[i].Field).FieldLabel; 
                  ((MxInteger)pUdfList[i].Field).FieldName = ((Valraria.Data.MxInteger)udfDefinitions[i].Field).FieldName; 
                  ((MxInteger)pUdfList[i].Field).Tag = ((Valraria.Data.MxInteger)udfDefinitions[i].Field).Tag; 
               } 
               else if (udfDefinitions[i].Field.GetType() == typeof(Valraria.Data.MxString)) 
               { 
                  // The outbound string copy is wider than the inbound one. Besides Value and Tag
                  // it returns the character limits and both key restrictions, so the caller
                  // receives constraints it never sent.
                  pUdfList[i].Field = new MxString(); 
                  ((MxString)pUdfList[i].Field).MustBeUserOrGroupKey = ((Valraria.Data.MxString)udfDefinitions[i].Field).MustBeUserOrGroupKey; 
                  ((MxString)pUdfList[i].Field).MustBeUserKey = ((Valraria.Data.MxString)udfDefinitions[i].Field).MustBeUserKey; 
                  ((MxString)pUdfList[i].Field).MaximumCharacters = ((Valraria.Data.MxString)udfDefinitions[i].Field).MaximumCharacters; 
                  ((MxString)pUdfList[i].Field).MinimumCharacters = ((Valraria.Data.MxString)udfDefinitions[i].Field).MinimumCharacters; 
                  ((MxString)pUdfList[i].Field).Value = ((Valraria.Data.MxString)udfDefinitions[i].Field).Value; 
                  ((MxString)pUdfList[i].Field).Key = ((Valraria.Data.MxString)udfDefinitions[i].Field).Key; 
                  ((MxString)pUdfList[i].Field).OptionListDefined = ((Valraria.Data.MxString)udfDefinitions[i].Field).OptionListDefined; 
                  ((MxString)pUdfList[i].Field).OptionListExclusive = ((Valraria.Data.MxString)udfDefinitions[i].Field).OptionListExclusive; 
                  ((MxString)pUdfList[i].Field).Mandatory = ((Valraria.Data.MxString)udfDefinitions[i].Field).Mandatory; 
                  ((MxString)pUdfList[i].Field).OptionListId = ((Valraria.Data.MxString)udfDefinitions[i].Field).OptionListId; 
                  ((MxString)pUdfList[i].Field).ResourceId = ((Valraria.Data.MxString)udfDefinitions[i].Field).ResourceId; 
                  ((MxString)pUdfList[i].Field).Modifiable = ((Valraria.Data.MxString)udfDefinitions[i].Field).Modifiable; 
                  ((MxString)pUdfList[i].Field).FieldLabel = ((Valraria.Data.MxString)udfDefinitions[i].Field).FieldLabel; 
                  ((MxString)pUdfList[i].Field).FieldName = ((Valraria.Data.MxString)udfDefinitions[i].Field).FieldName; 
                  ((MxString)pUdfList[i].Field).Tag = ((Valraria.Data.MxString)udfDefinitions[i].Field).Tag; 
               } 
               else if (udfDefinitions[i].Field.GetType() == typeof(Valraria.Data.MxBoolean)) 
               { 
                  // Boolean fields have no limits, so only Value and the common field properties
                  // are copied.
                  pUdfList[i].Field = new MxBoolean(); 
                  ((MxBoolean)pUdfList[i].Field).Value = ((Valraria.Data.MxBoolean)udfDefinitions[i].Field).Value; 
                  ((MxBoolean)pUdfList[i].Field).Key = ((Valraria.Data.MxBoolean)udfDefinitions[i].Field).Key; 
                  ((MxBoolean)pUdfList[i].Field).OptionListDefined = ((Valraria.Data.MxBoolean)udfDefinitions[i].Field).OptionListDefined; 
                  ((MxBoolean)pUdfList[i].Field).OptionListExclusive = ((Valraria.Data.MxBoolean)udfDefinitions[i].Field).OptionListExclusive; 
                  ((MxBoolean)pUdfList[i].Field).Mandatory = ((Valraria.Data.MxBoolean)udfDefinitions[i].Field).Mandatory; 
                  ((MxBoolean)pUdfList[i].Field).OptionListId = ((Valraria.Data.MxBoolean)udfDefinitions[i].Field).OptionListId; 
                  ((MxBoolean)pUdfList[i].Field).ResourceId = ((Valraria.Data.MxBoolean)udfDefinitions[i].Field).ResourceId; 
                  ((MxBoolean)pUdfList[i].Field).Modifiable = ((Valraria.Data.MxBoolean)udfDefinitions[i].Field).Modifiable; 
                  ((MxBoolean)pUdfList[i].Field).FieldLabel = ((Valraria.Data.MxBoolean)udfDefinitions[i].Field).FieldLabel; 
                  ((MxBoolean)pUdfList[i].Field).FieldName = ((Valraria.Data.MxBoolean)udfDefinitions[i].Field).FieldName; 
                  ((MxBoolean)pUdfList[i].Field).Tag = ((Valraria.Data.MxBoolean)udfDefinitions[i].Field).Tag; 
               } 
               else if (udfDefinitions[i].Field.GetType() == typeof(Valraria.Data.MxDouble)) 
               { 
                  // DecimalPlaces and both limits are copied along with Value, so the response
                  // carries the library's numeric constraints for this field.
                  pUdfList[i].Field = new MxDouble(); 
                  ((MxDouble)pUdfList[i].Field).DecimalPlaces = ((Valraria.Data.MxDouble)udfDefinitions[i].Field).DecimalPlaces; 
                  ((MxDouble)pUdfList[i].Field).MaximumValue = ((Valraria.Data.MxDouble)udfDefinitions[i].Field).MaximumValue; 
                  ((MxDouble)pUdfList[i].Field).MinimumValue = ((Valraria.Data.MxDouble)udfDefinitions[i].Field).MinimumValue; 
                  ((MxDouble)pUdfList[i].Field).Value = ((Valraria.Data.MxDouble)udfDefinitions[i].Field).Value; 
                  ((MxDouble)pUdfList[i].Field).Key = ((Valraria.Data.MxDouble)udfDefinitions[i].Field).Key; 
                  ((MxDouble)pUdfList[i].Field).OptionListDefined = ((Valraria.Data.MxDouble)udfDefinitions[i].Field).OptionListDefined; 
                  ((MxDouble)pUdfList[i].Field).OptionListExclusive = ((Valraria.Data.MxDouble)udfDefinitions[i].Field).OptionListExclusive; 
                  ((MxDouble)pUdfList[i].Field).Mandatory = ((Valraria.Data.MxDouble)udfDefinitions[i].Field).Mandatory; 
                  ((MxDouble)pUdfList[i].Field).OptionListId = ((Valraria.Data.MxDouble)udfDefinitions[i].Field).OptionListId; 
                  ((MxDouble)pUdfList[i].Field).ResourceId = ((Valraria.Data.MxDouble)udfDefinitions[i].Field).ResourceId; 
                  ((MxDouble)pUdfList[i].Field).Modifiable = ((Valraria.Data.MxDouble)udfDefinitions[i].Field).Modifiable; 
                  ((MxDouble)pUdfList[i].Field).FieldLabel = ((Valraria.Data.MxDouble)udfDefinitions[i].Field).FieldLabel; 
                  ((MxDouble)pUdfList[i].Field).FieldName = ((Valraria.Data.MxDouble)udfDefinitions[i].Field).FieldName; 
                  ((MxDouble)pUdfList[i].Field).Tag = ((Valraria.Data.MxDouble)udfDefinitions[i].Field).Tag; 
               } 
               else if (udfDefinitions[i].Field.GetType() == typeof(Valraria.Data.MxDateTime)) 
               { 
                  // The three format patterns are taken from the static MxDateTime patterns, not
                  // from the individual library field.
                  pUdfList[i].Field = new MxDateTime(); 
                  ((MxDateTime)pUdfList[i].Field).NullPossible = ((Valraria.Data.MxDateTime)udfDefinitions[i].Field).NullPossible; 
                  ((MxDateTime)pUdfList[i].Field).TimeValue = ((Valraria.Data.MxDateTime)udfDefinitions[i].Field).TimeValue; 
                  ((MxDateTime)pUdfList[i].Field).DateValue = ((Valraria.Data.MxDateTime)udfDefinitions[i].Field).DateValue; 
                  ((MxDateTime)pUdfList[i].Field).Value = ((Valraria.Data.MxDateTime)udfDefinitions[i].Field).Value; 
                  ((MxDateTime)pUdfList[i].Field).MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern; 
                  ((MxDateTime)pUdfList[i].Field).MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern; 
                  ((MxDateTime)pUdfList[i].Field).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern; 
                  ((MxDateTime)pUdfList[i].Field).Key = ((Valraria.Data.MxDateTime)udfDefinitions[i].Field).Key; 
                  ((MxDateTime)pUdfList[i].Field).OptionListDefined = ((Valraria.Data.MxDateTime)udfDefinitions[i].Field).OptionListDefined; 
                  ((MxDateTime)pUdfList[i].Field).OptionListExclusive = ((Valraria.Data.MxDateTime)udfDefinitions[i].Field).OptionListExclusive; 
                  ((MxDateTime)pUdfList[i].Field).Mandatory = ((Valraria.Data.MxDateTime)udfDefinitions[i].Field).Mandatory; 
                  ((MxDateTime)pUdfList[i].Field).OptionListId = ((Valraria.Data.MxDateTime)udfDefinitions[i].Field).OptionListId; 
                  ((MxDateTime)pUdfList[i].Field).ResourceId = ((Valraria.Data.MxDateTime)udfDefinitions[i].Field).ResourceId; 
                  ((MxDateTime)pUdfList[i].Field).Modifiable = ((Valraria.Data.MxDateTime)udfDefinitions[i].Field).Modifiable; 
                  ((MxDateTime)pUdfList[i].Field).FieldLabel = ((Valraria.Data.MxDateTime)udfDefinitions[i].Field).FieldLabel; 
                  ((MxDateTime)pUdfList[i].Field).FieldName = ((Valraria.Data.MxDateTime)udfDefinitions[i].Field).FieldName; 
                  ((MxDateTime)pUdfList[i].Field).Tag = ((Valraria.Data.MxDateTime)udfDefinitions[i].Field).Tag; 
               } 
               else if (udfDefinitions[i].Field.GetType() == typeof(Valraria.Data.MxLong)) 
               { 
                  // Same as the integer branch but for long values: MaximumValue, MinimumValue and
                  // Value, then the common properties.
                  pUdfList[i].Field = new MxLong(); 
                  ((MxLong)pUdfList[i].Field).MaximumValue = ((Valraria.Data.MxLong)udfDefinitions[i].Field).MaximumValue; 
                  ((MxLong)pUdfList[i].Field).MinimumValue = ((Valraria.Data.MxLong)udfDefinitions[i].Field).MinimumValue; 
                  ((MxLong)pUdfList[i].Field).Value = ((Valraria.Data.MxLong)udfDefinitions[i].Field).Value; 
                  ((MxLong)pUdfList[i].Field).Key = ((Valraria.Data.MxLong)udfDefinitions[i].Field).Key; 
                  ((MxLong)pUdfList[i].Field).OptionListDefined = ((Valraria.Data.MxLong)udfDefinitions[i].Field).OptionListDefined; 
                  ((MxLong)pUdfList[i].Field).OptionListExclusive = ((Valraria.Data.MxLong)udfDefinitions[i].Field).OptionListExclusive; 
                  ((MxLong)pUdfList[i].Field).Mandatory = ((Valraria.Data.MxLong)udfDefinitions[i].Field).Mandatory; 
                  ((MxLong)pUdfList[i].Field).OptionListId = ((Valraria.Data.MxLong)udfDefinitions[i].Field).OptionListId; 
                  ((MxLong)pUdfList[i].Field).ResourceId = ((Valraria.Data.MxLong)udfDefinitions[i].Field).ResourceId; 
                  ((MxLong)pUdfList[i].Field).Modifiable = ((Valraria.Data.MxLong)udfDefinitions[i].Field).Modifiable; 
                  ((MxLong)pUdfList[i].Field).FieldLabel = ((Valraria.Data.MxLong)udfDefinitions[i].Field).FieldLabel; 
                  ((MxLong)pUdfList[i].Field).FieldName = ((Valraria.Data.MxLong)udfDefinitions[i].Field).FieldName; 
                  ((MxLong)pUdfList[i].Field).Tag = ((Valraria.Data.MxLong)udfDefinitions[i].Field).Tag; 
               } 
               else if (udfDefinitions[i].Field.GetType() == typeof(Valraria.Data.MxTable)) 
               { 
                  // Unlike the inbound pass, the table branch returns the library's full option
                  // list. Items is sized to the library Count before the per-option loop fills it,
                  // so a table with no options comes back with an empty array.
                  pUdfList[i].Field = new MxTable(); 
                  ((MxTable)pUdfList[i].Field).Items = new Option[((Valraria.Data.MxTable)udfDefinitions[i].Field).Items.Count]; 
                  // Same per-option copy as for key fields, so plain definitions and key
                  // definitions return identical option data.
                  for (int m=0; m<((Valraria.Data.MxTable)udfDefinitions[i].Field).Items.Count; m++) 
                  { 
                     ((MxTable)pUdfList[i].Field).Items[m] = new Option(); 
                     ((MxTable)pUdfList[i].Field).Items[m].Tag = ((Valraria.Data.MxTable)udfDefinitions[i].Field).Items[m].Tag; 
                     ((MxTable)pUdfList[i].Field).Items[m].Default = ((Valraria.Data.MxTable)udfDefinitions[i].Field).Items[m].Default; 
                     ((MxTable)pUdfList[i].Field).Items[m].Inactive = ((Valraria.Data.MxTable)udfDefinitions[i].Field).Items[m].Inactive; 
                     ((MxTable)pUdfList[i].Field).Items[m].AlternateSortValue = ((Valraria.Data.MxTable)udfDefinitions[i].Field).Items[m].AlternateSortValue; 
                     ((MxTable)pUdfList[i].Field).Items[m].FieldValue = ((Valraria.Data.MxTable)udfDefinitions[i].Field).Items[m].FieldValue; 
                     ((MxTable)pUdfList[i].Field).Items[m].DisplayValue = ((Valraria.Data.MxTable)udfDefinitions[i].Field).Items[m].DisplayValue; 
                     ((MxTable)pUdfList[i].Field).Items[m].InternalOptionListId = ((Valraria.Data.MxTable)udfDefinitions[i].Field).Items[m].InternalOptionListId; 
                     ((MxTable)pUdfList[i].Field).Items[m].OptionListId = ((Valraria.Data.MxTable)udfDefinitions[i].Field).Items[m].OptionListId; 
                     ((MxTable)pUdfList[i].Field).Items[m].OwnerAddressBook = ((Valraria.Data.MxTable)udfDefinitions[i].Field).Items[m].OwnerAddressBook; 
                     ((MxTable)pUdfList[i].Field).Items[m].Key = ((Valraria.Data.MxTable)udfDefinitions[i].Field).Items[m].Key; 
                  } 
                  ((MxTable)pUdfList[i].Field).Key = ((Valraria.Data.MxTable)udfDefinitions[i].Field).Key; 
                  ((MxTable)pUdfList[i].Field).OptionListDefined = ((Valraria.Data.MxTable)udfDefinitions[i].Field).OptionListDefined; 
                  ((MxTable)pUdfList[i].Field).OptionListExclusive = ((Valraria.Data.MxTable)udfDefinitions[i].Field).OptionListExclusive; 
                  ((MxTable)pUdfList[i].Field).Mandatory = ((Valraria.Data.MxTable)udfDefinitions[i].Field).Mandatory; 
                  ((MxTable)pUdfList[i].Field).OptionListId = ((Valraria.Data.MxTable)udfDefinitions[i].Field).OptionListId; 
                  ((MxTable)pUdfList[i].Field).ResourceId = ((Valraria.Data.MxTable)udfDefinitions[i].Field).ResourceId; 
                  ((MxTable)pUdfList[i].Field).Modifiable = ((Valraria.Data.MxTable)udfDefinitions[i].Field).Modifiable; 
                  ((MxTable)pUdfList[i].Field).FieldLabel = ((Valraria.Data.MxTable)udfDefinitions[i].Field).FieldLabel; 
                  ((MxTable)pUdfList[i].Field).FieldName = ((Valraria.Data.MxTable)udfDefinitions[i].Field).FieldName; 
                  ((MxTable)pUdfList[i].Field).Tag = ((Valraria.Data.MxTable)udfDefinitions[i].Field).Tag; 
               } 
               else 
               { 
                  // For field types not named above, no new Field is created. Only the common
                  // properties are copied onto whatever Field the new UdfDefinition already holds.
                  pUdfList[i].Field.Key = udfDefinitions[i].Field.Key; 
                  // The option-list flags and OptionListId are copied, but in this branch no
                  // option Items are returned, even if the library field has any.
                  pUdfList[i].Field.OptionListDefined = udfDefinitions[i].Field.OptionListDefined; 
                  // Copied as a plain flag alongside OptionListDefined. The two are not checked
                  // against each other.
                  pUdfList[i].Field.OptionListExclusive = udfDefinitions[i].Field.OptionListExclusive; 
                  // Field-level Mandatory, copied separately from the definition-level value set
                  // earlier.
                  pUdfList[i].Field.Mandatory = udfDefinitions[i].Field.Mandatory; 
                  // Copied as an identifier only. No option list is fetched for it.
                  pUdfList[i].Field.OptionListId = udfDefinitions[i].Field.OptionListId; 
                  // ResourceId is copied as a plain value, with no lookup.
                  pUdfList[i].Field.ResourceId = udfDefinitions[i].Field.ResourceId; 
                  // If the caller later sends this array back in, the inbound pass reads this
                  // field-level flag to decide whether the Field's value and Tag are forwarded to
                  // the library.
                  pUdfList[i].Field.Modifiable = udfDefinitions[i].Field.Modifiable; 
                  // FieldLabel is copied even though PopulateFieldLabels was set to false before
                  // the load. Whatever the library left in it is passed on.
                  pUdfList[i].Field.FieldLabel = udfDefinitions[i].Field.FieldLabel; 
                  // Field-level name, copied separately from the definition's FieldName.
                  pUdfList[i].Field.FieldName = udfDefinitions[i].Field.FieldName; 
                  // Tag is copied last. After this the branch is done and the loop moves on to the
                  // next index.
                  pUdfList[i].Field.Tag = udfDefinitions[i].Field.Tag; 
               } 
            } 
        } 
    } 
    catch (Valraria.Data.MxException e) 
    { 
        // Only library errors are turned into a message. The detail and message text are passed
        // through unchanged.
        bToReturn = false; 
        // A new ErrorMessage replaces the null set at the start. When the method returns normally,
        // errMsg is therefore non-null exactly when the result is false.
        errMsg = new ErrorMessage(); 
        // ErrorDetail from the library exception is placed in Detail.
        errMsg.Detail = e.ErrorDetail; 
        // ErrorMessage from the library exception is placed in Message.
        errMsg.Message = e.ErrorMessage; 
    } 
     
    // After an MxException, pUdfList may already have been partly overwritten, depending on where
    // the failure happened.
    return bToReturn; 
}
}
