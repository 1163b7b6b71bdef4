/*
 * Runs one folder-propagation pass for a caller's list of user-defined field definitions and hands
 * the result back in the same array. Each incoming service-side definition is copied into a new
 * library definition, in the same order, in a list that is passed to PropagateInactiveFolders on a
 * DetailFieldAccess object built from the caller's login string. After that call, every slot of
 * the caller's array is replaced by a new service-side object rebuilt from the library entry at
 * the same index, with its exact runtime type choosing both the definition class and the field
 * class. The two lists are tied only by index, so the copy-in must finish before propagation and
 * the copy-back must come after it. A library MxException ends the work early and is reported
 * through errMsg with a false result.
 */
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Valraria.Data;
using System.Web.Services;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// SOAP entry point. The caller's definitions go in through the ref array and come back rebuilt
    /// in the same array, so the client sees the result in its own argument. It returns true with
    /// errMsg null on success. It returns false with errMsg filled only when the data library
    /// throws MxException; any other exception escapes as a SOAP fault.
    /// </summary>
    [WebMethod]
    public bool DetailFieldAccessPropagateInactiveFolders(string sLoginString, ref UdfDefinition[] baseUdfList, out ErrorMessage errMsg)
    {
        // retVal starts true, and only the MxException handler sets it to false. Any other
        // exception leaves the method before the return, so false is never reported for those.
        bool retVal = true;
        // errMsg is an out parameter and must be assigned on every path. It is cleared here so
        // that a successful call always returns null in it.
        errMsg = null;

        // The try block covers everything from getting the address book to the last copied
        // property. An MxException raised at any of those steps is therefore caught here,
        // including one raised by a library getter during the copy-back.
        try
        {
            // The address book is obtained on every call, and the detail-field access object is
            // created from the caller's login string. Nothing is cached between requests.
            Valraria.Data.AddressBookMaster oAb = GetAddressBookMaster();
            // oDetailZ is the only library object the propagation runs through. It exists only for
            // this call, so PopulateFieldLabels and any state the library keeps on it do not carry
            // over to the next request.
            Valraria.Data.DetailFieldAccess oDetailZ = oAb.CreateDetailFieldAccess(sLoginString);
            // This is set before PropagateInactiveFolders runs, so it applies to that call.
            oDetailZ.PopulateFieldLabels = false;

            // The library list is filled in the same order as baseUdfList. The copy-back loop
            // below reads index i from this list and writes to the same index i in baseUdfList, so
            // the order must not change.
            Valraria.Data.UdfDefinitionList sDetailFields = new Valraria.Data.UdfDefinitionList();
            // Each pass adds exactly one library entry, so the library list ends with as many
            // entries as the caller sent. An empty array gives an empty list:
            // PropagateInactiveFolders still runs, the copy-back loop does nothing, and true is
            // returned. A null array makes foreach throw NullReferenceException, which the
            // MxException handler does not catch.
            foreach (UdfDefinition x in baseUdfList)
            {
                // iY is the index returned by Add, and every write below goes through it. It is
                // not assumed to equal the foreach position.
                int iY = 0;
                // A fresh library UdfDefinition is created whatever the runtime type of x is. A
                // KeyFieldDefinition sent by the caller therefore enters the library as a plain
                // definition, and its key-only members, such as KeyFieldSortValue and the
                // definition-level Items, are not sent. On the way back the key-field branch is
                // taken only if the library list holds a library KeyFieldDefinition at that index
                // after the call.
                iY = sDetailFields.Add(new Valraria.Data.UdfDefinition());
                // UserClass and UserInt are copied in here and copied back unchanged by this code
                // in the copy-back loop. A caller's values in them go through the library entry
                // and come back, unless the library itself changes them.
                sDetailFields[iY].UserClass = x.UserClass;
                // Like UserClass, this value is copied in and then copied back from the library
                // entry after propagation, so the caller gets whatever the library holds at that
                // point.
                sDetailFields[iY].UserInt = x.UserInt;
                // The caller's Inactive flag is part of the folder state the library list holds
                // when PropagateInactiveFolders runs. It is returned from the library entry after
                // the call, not from the caller's input.
                sDetailFields[iY].Inactive = x.Inactive;
                // The caller's InInactiveFolder value is the starting value on the library entry.
                // The copy-back reads the same property after propagation, so the caller sees the
                // library's result, not its own input, when the library changes it.
                sDetailFields[iY].InInactiveFolder = x.InInactiveFolder;
                // Only the definition-level Mandatory flag is sent in. The field-level Mandatory
                // is not copied in any of the field branches below, so its returned value always
                // comes from the library field object.
                sDetailFields[iY].Mandatory = x.Mandatory;
                // The definition Tag is copied in and back out unchanged by this code. The field
                // Tag is handled separately in each field branch.
                sDetailFields[iY].Tag = x.Tag;
                // Key is the only identifier copied in from the caller. CodeId, TypeId, DataType
                // and Owner are not sent, so their returned values are whatever the library entry
                // holds after the call.
                sDetailFields[iY].Key = x.Key;
                // Folder is the only folder property sent in. Together with Inactive and
                // InInactiveFolder, it is all the folder information the library list gets from
                // the caller before PropagateInactiveFolders runs.
                sDetailFields[iY].Folder = x.Folder;

                // Modifiable is read from the incoming definition's field. A value is copied only
                // when that field accepts edits;
                // otherwise the library's own default value and Tag remain.
                if (x.Field.Modifiable)
                {
                    // The match uses the exact runtime type, not "is". A subclass of any of these
                    // field types falls through to the final else, where only Tag is copied.
                    if (x.Field.GetType() == typeof(MxInteger))
                    {
                        // Assigning a new library MxInteger replaces whatever Field the new
                        // definition was constructed with. Only Value and Tag are sent in. Range
                        // limits, Key, labels and option-list settings stay at the library
                        // object's defaults, and those are what the copy-back later returns to the
                        // caller.
                        sDetailFields[iY].Field = new Valraria.Data.MxInteger();

                        ((Valraria.Data.MxInteger)(sDetailFields[iY].Field)).Value = ((MxInteger)x.Field).Value; //long (complicated)
                        ((Valraria.Data.MxField)(Valraria.Data.MxInteger)sDetailFields[iY].Field).Tag = ((MxInteger)x.Field).Tag;
                    }
                    else if (x.Field.GetType() == typeof(MxString))
                    {
                        // The string branch sends only the value and the Tag. MaximumCharacters,
                        // MinimumCharacters and the user or group key flags stay at the library
                        // defaults and are returned from there.
                        sDetailFields[iY].Field = new Valraria.Data.MxString();

                        // A null incoming string is not written, so the library field keeps
                        // whatever value it was created with. An empty string is written.
                        if (((MxString)x.Field).Value != null)
                        {
                            ((Valraria.Data.MxString)(sDetailFields[iY].Field)).Value = ((MxString)x.Field).Value; //string
                        }

                        ((Valraria.Data.MxField)(Valraria.Data.MxString)sDetailFields[iY].Field).Tag = ((MxString)x.Field).Tag;
                    }
                    else if (x.Field.GetType() == typeof(MxBoolean))
                    {
                        // Unlike the string and date branches, the boolean value is copied without
                        // a null check, so whatever the service-side value holds is always
                        // written.
                        sDetailFields[iY].Field = new Valraria.Data.MxBoolean();
                        //The x.Field is an MxBoolean
                        ((Valraria.Data.MxBoolean)(sDetailFields[iY].Field)).Value = ((MxBoolean)x.Field).Value; //bool (warning)
                        ((Valraria.Data.MxField)(Valraria.Data.MxBoolean)sDetailFields[iY].Field).Tag = ((MxBoolean)x.Field).Tag;
                    }
                    else if (x.Field.GetType() == typeof(MxDouble))
                    {
                        // The double branch sends only Value and Tag. DecimalPlaces and the range
                        // limits are not sent in, so the returned limits and precision come from
                        // the library field, not from the caller.
                        sDetailFields[iY].Field = new Valraria.Data.MxDouble();
                        ((Valraria.Data.MxDouble)(sDetailFields[iY].Field)).Value = ((MxDouble)x.Field).Value; //double (complicated)
                        ((Valraria.Data.MxField)(Valraria.Data.MxDouble)sDetailFields[iY].Field).Tag = ((MxDouble)x.Field).Tag;
                    }
                    else if (x.Field.GetType() == typeof(MxDateTime))
                    {
                        // The date branch copies three values under separate null checks. For
                        // example, with TimeValue null, DateValue set and Value set, the time
                        // write is skipped, the date is written, and then Value is written last.
                        // NullPossible is not sent in and comes back from the library field.
                        sDetailFields[iY].Field = new Valraria.Data.MxDateTime();
                        // Time, date and the combined value are each copied only when not null, in
                        // this order. The combined Value is therefore assigned last and is the
                        // final write when it is present.
                        if (((MxDateTime)x.Field).TimeValue != null)
                        {
                            ((Valraria.Data.MxDateTime)(sDetailFields[iY].Field)).TimeValue = ((MxDateTime)x.Field).TimeValue; //datetime (warning)
                        }
                        // Null DateValue is skipped, so the library's initial date stays.
                        if (((MxDateTime)x.Field).DateValue != null)
                        {
                            ((Valraria.Data.MxDateTime)(sDetailFields[iY].Field)).DateValue = ((MxDateTime)x.Field).DateValue; //datetime (warning)
                        }
                        // Combined value is written after time and date so it wins when all three
                        // are supplied.
                        if (((MxDateTime)x.Field).Value != null)
                        {
                            ((Valraria.Data.MxDateTime)(sDetailFields[iY].Field)).Value = ((MxDateTime)x.Field).Value; //datetime (warning)
                        }
                        ((Valraria.Data.MxField)(Valraria.Data.MxDateTime)sDetailFields[iY].Field).Tag = ((MxDateTime)x.Field).Tag;
                    }
                    else if (x.Field.GetType() == typeof(MxLong))
                    {
                        // Because every branch compares exact types, an MxLong field matches only
                        // this branch and never the earlier MxInteger one, whatever the order of
                        // the branches. Like the integer branch, only Value and Tag go in.
                        sDetailFields[iY].Field = new Valraria.Data.MxLong();
                        ((Valraria.Data.MxLong)(sDetailFields[iY].Field)).Value = ((MxLong)x.Field).Value; //long (complicated)
                        ((Valraria.Data.MxField)(Valraria.Data.MxLong)sDetailFields[iY].Field).Tag = ((MxLong)x.Field).Tag;
                    }
                    else if (x.Field.GetType() == typeof(MxTable))
                    {
                        // Any options on the caller's table field are not sent in, so the library
                        // table starts with the option list it was created with. After
                        // propagation, the table options returned to the caller are rebuilt from
                        // that library list, not from the caller's input.
                        sDetailFields[iY].Field = new Valraria.Data.MxTable();
                        // For table fields only the Tag is carried across; the option list is left
                        // as the library created it.

                        ((Valraria.Data.MxField)(Valraria.Data.MxTable)sDetailFields[iY].Field).Tag = ((MxTable)x.Field).Tag;
                    }
                    else
                    {
                        // Fallback for any other field type: only Tag is transferred.
                        sDetailFields[iY].Field.Tag = x.Field.Tag;
                    }
                }
            }

            // The library updates sDetailFields in place. Everything copied back into baseUdfList
            // below reflects the list as it stands after this call.
            oDetailZ.PropagateInactiveFolders(sDetailFields);

            // The loop runs over the library list's count and writes into baseUdfList at the same
            // index. The two lengths are expected to match, since one entry was added per input
            // element.
            for (int i = 0; i < sDetailFields.Count; i++)
            {
                // A null entry left by the library is passed back to the caller as null rather
                // than rebuilt.
                if (sDetailFields[i] == null)
                {
                    // The caller's original object at this position is discarded.
                    baseUdfList[i] = null;
                }
                else if (sDetailFields[i].GetType() == typeof(Valraria.Data.KeyFieldDefinition))
                {
                    //baseUdfList should be the same as sDetailFields
                    baseUdfList[i] = new KeyFieldDefinition();
                    ((KeyFieldDefinition)baseUdfList[i]).KeyFieldSortValue = ((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).KeyFieldSortValue;
                    ((KeyFieldDefinition)baseUdfList[i]).CodeId = ((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).CodeId;
                    ((KeyFieldDefinition)baseUdfList[i]).AnnuallyRecurringNoYear = ((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).AnnuallyRecurringNoYear;
                    ((KeyFieldDefinition)baseUdfList[i]).AnnuallyRecurringWithYear = ((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).AnnuallyRecurringWithYear;
                    ((KeyFieldDefinition)baseUdfList[i]).MaximumCharacters = ((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).MaximumCharacters;
                    ((KeyFieldDefinition)baseUdfList[i]).Encrypted = ((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Encrypted;
                    ((KeyFieldDefinition)baseUdfList[i]).AlternateSortValue = ((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).AlternateSortValue;
                    ((KeyFieldDefinition)baseUdfList[i]).UserClass = ((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).UserClass;
                    ((KeyFieldDefinition)baseUdfList[i]).UserInt = ((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).UserInt;
                    ((KeyFieldDefinition)baseUdfList[i]).Items = new Option[((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Items.Count];
                    // Option entries are rebuilt one by one into a new Option array sized from the
                    // library count. An empty option list yields a zero-length array, not null.
                    for (int j = 0; j < ((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Items.Count; j++)
                    {

                        ((KeyFieldDefinition)baseUdfList[i]).Items[j] = new Option();
                        ((KeyFieldDefinition)baseUdfList[i]).Items[j].Tag = ((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Items[j].Tag;
                        ((KeyFieldDefinition)baseUdfList[i]).Items[j].Default = ((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Items[j].Default;
                        ((KeyFieldDefinition)baseUdfList[i]).Items[j].Inactive = ((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Items[j].Inactive;
                        ((KeyFieldDefinition)baseUdfList[i]).Items[j].AlternateSortValue = ((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Items[j].AlternateSortValue;
                        ((KeyFieldDefinition)baseUdfList[i]).Items[j].FieldValue = ((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Items[j].FieldValue;
                        ((KeyFieldDefinition)baseUdfList[i]).Items[j].DisplayValue = ((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Items[j].DisplayValue;
                        ((KeyFieldDefinition)baseUdfList[i]).Items[j].InternalOptionListId = ((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Items[j].InternalOptionListId;
                        ((KeyFieldDefinition)baseUdfList[i]).Items[j].OptionListId = ((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Items[j].OptionListId;
                        ((KeyFieldDefinition)baseUdfList[i]).Items[j].OwnerAddressBook = ((Valraria.Data.MxAbObject)((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Items[j]).OwnerAddressBook;
                        ((KeyFieldDefinition)baseUdfList[i]).Items[j].Key = ((Valraria.Data.MxObject)((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Items[j]).Key;
                    }
                    ((KeyFieldDefinition)baseUdfList[i]).TypeId = ((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).TypeId;
                    ((KeyFieldDefinition)baseUdfList[i]).DataType = ((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).DataType;
                    ((KeyFieldDefinition)baseUdfList[i]).Owner = ((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Owner;
                    ((KeyFieldDefinition)baseUdfList[i]).Key = ((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Key;
                    ((KeyFieldDefinition)baseUdfList[i]).Folder = ((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Folder;
                    ((KeyFieldDefinition)baseUdfList[i]).FormulaStyle = ((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).FormulaStyle;
                    ((KeyFieldDefinition)baseUdfList[i]).YesNoStyle = ((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).YesNoStyle;
                    ((KeyFieldDefinition)baseUdfList[i]).SingleSelect = ((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).SingleSelect;
                    ((KeyFieldDefinition)baseUdfList[i]).Inactive = ((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Inactive;
                    ((KeyFieldDefinition)baseUdfList[i]).InInactiveFolder = ((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).InInactiveFolder;
                    ((KeyFieldDefinition)baseUdfList[i]).Mandatory = ((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Mandatory;
                    ((KeyFieldDefinition)baseUdfList[i]).Modifiable = ((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Modifiable;
                    ((KeyFieldDefinition)baseUdfList[i]).FieldName = ((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).FieldName;
                    ((KeyFieldDefinition)baseUdfList[i]).Tag = ((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Tag;

                    // The returned Field is a new service-side object chosen by the exact library
                    // type. A null Field stays null.
                    if (((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field == null)
                    {
                        ((KeyFieldDefinition)baseUdfList[i]).Field = null;
                    }
                    else if (((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field.GetType() == typeof(Valraria.Data.MxInteger))
                    {

                        ((KeyFieldDefinition)baseUdfList[i]).Field = new MxInteger();
                        ((MxInteger)((KeyFieldDefinition)baseUdfList[i]).Field).Value = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field).Value; //long (complicated)
                        ((MxInteger)((KeyFieldDefinition)baseUdfList[i]).Field).MaximumValue = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field).MaximumValue; //long (complicated)
                        ((MxInteger)((KeyFieldDefinition)baseUdfList[i]).Field).MinimumValue = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field).MinimumValue; //long (complicated)
                        ((MxInteger)((KeyFieldDefinition)baseUdfList[i]).Field).Key = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field).Key; //simple
                        ((MxInteger)((KeyFieldDefinition)baseUdfList[i]).Field).OptionListDefined = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field).OptionListDefined; //simple
                        ((MxInteger)((KeyFieldDefinition)baseUdfList[i]).Field).OptionListExclusive = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field).OptionListExclusive; //simple
                        ((MxInteger)((KeyFieldDefinition)baseUdfList[i]).Field).Mandatory = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field).Mandatory; //simple
                        ((MxInteger)((KeyFieldDefinition)baseUdfList[i]).Field).OptionListId = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field).OptionListId; //simple
                        ((MxInteger)((KeyFieldDefinition)baseUdfList[i]).Field).ResourceId = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field).ResourceId; //simple
                        ((MxInteger)((KeyFieldDefinition)baseUdfList[i]).Field).Modifiable = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field).Modifiable; //simple
                        ((MxInteger)((KeyFieldDefinition)baseUdfList[i]).Field).FieldLabel = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field).FieldLabel; //simple
                        ((MxInteger)((KeyFieldDefinition)baseUdfList[i]).Field).FieldName = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field).FieldName; //simple
                        ((MxInteger)((KeyFieldDefinition)baseUdfList[i]).Field).Tag = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field).Tag;

                    }
                    else if (((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field.GetType() == typeof(Valraria.Data.MxString))
                    {

                        ((KeyFieldDefinition)baseUdfList[i]).Field = new MxString();
                        ((MxString)((KeyFieldDefinition)baseUdfList[i]).Field).MustBeUserOrGroupKey = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field).MustBeUserOrGroupKey; //bool (complicated)
                        ((MxString)((KeyFieldDefinition)baseUdfList[i]).Field).MustBeUserKey = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field).MustBeUserKey; //bool (complicated)
                        ((MxString)((KeyFieldDefinition)baseUdfList[i]).Field).MaximumCharacters = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field).MaximumCharacters; //int (complicated)
                        ((MxString)((KeyFieldDefinition)baseUdfList[i]).Field).MinimumCharacters = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field).MinimumCharacters; //int (complicated)
                        ((MxString)((KeyFieldDefinition)baseUdfList[i]).Field).Value = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field).Value; //string
                        ((MxString)((KeyFieldDefinition)baseUdfList[i]).Field).Key = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field).Key; //simple
                        ((MxString)((KeyFieldDefinition)baseUdfList[i]).Field).OptionListDefined = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field).OptionListDefined; //simple
                        ((MxString)((KeyFieldDefinition)baseUdfList[i]).Field).OptionListExclusive = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field).OptionListExclusive; //simple
                        ((MxString)((KeyFieldDefinition)baseUdfList[i]).Field).Mandatory = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field).Mandatory; //simple
                        ((MxString)((KeyFieldDefinition)baseUdfList[i]).Field).OptionListId = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field).OptionListId; //simple
                        ((MxString)((KeyFieldDefinition)baseUdfList[i]).Field).ResourceId = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field).ResourceId; //simple
                        ((MxString)((KeyFieldDefinition)baseUdfList[i]).Field).Modifiable = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field).Modifiable; //simple
                        ((MxString)((KeyFieldDefinition)baseUdfList[i]).Field).FieldLabel = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field).FieldLabel; //simple
                        ((MxString)((KeyFieldDefinition)baseUdfList[i]).Field).FieldName = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field).FieldName; //simple
                        ((MxString)((KeyFieldDefinition)baseUdfList[i]).Field).Tag = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field).Tag;

                    }
                    else if (((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field.GetType() == typeof(Valraria.Data.MxBoolean))
                    {

                        ((KeyFieldDefinition)baseUdfList[i]).Field = new MxBoolean();
                        ((MxBoolean)((KeyFieldDefinition)baseUdfList[i]).Field).Value = ((Valraria.Data.MxBoolean)((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field).Value; //bool (warning)
                        ((MxBoolean)((KeyFieldDefinition)baseUdfList[i]).Field).Key = ((Valraria.Data.MxBoolean)((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field).Key; //simple
                        ((MxBoolean)((KeyFieldDefinition)baseUdfList[i]).Field).OptionListDefined = ((Valraria.Data.MxBoolean)((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field).OptionListDefined; //simple
                        ((MxBoolean)((KeyFieldDefinition)baseUdfList[i]).Field).OptionListExclusive = ((Valraria.Data.MxBoolean)((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field).OptionListExclusive; //simple
                        ((MxBoolean)((KeyFieldDefinition)baseUdfList[i]).Field).Mandatory = ((Valraria.Data.MxBoolean)((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field).Mandatory; //simple
                        ((MxBoolean)((KeyFieldDefinition)baseUdfList[i]).Field).OptionListId = ((Valraria.Data.MxBoolean)((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field).OptionListId; //simple
                        ((MxBoolean)((KeyFieldDefinition)baseUdfList[i]).Field).ResourceId = ((Valraria.Data.MxBoolean)((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field).ResourceId; //simple
                        ((MxBoolean)((KeyFieldDefinition)baseUdfList[i]).Field).Modifiable = ((Valraria.Data.MxBoolean)((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field).Modifiable; //simple
                        ((MxBoolean)((KeyFieldDefinition)baseUdfList[i]).Field).FieldLabel = ((Valraria.Data.MxBoolean)((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field).FieldLabel; //simple
                        ((MxBoolean)((KeyFieldDefinition)baseUdfList[i]).Field).FieldName = ((Valraria.Data.MxBoolean)((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field).FieldName; //simple
                        ((MxBoolean)((KeyFieldDefinition)baseUdfList[i]).Field).Tag = ((Valraria.Data.MxBoolean)((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field).Tag;

                    }
                    else if (((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field.GetType() == typeof(Valraria.Data.MxDouble))
                    {

                        ((KeyFieldDefinition)baseUdfList[i]).Field = new MxDouble();
                        ((MxDouble)((KeyFieldDefinition)baseUdfList[i]).Field).DecimalPlaces = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field).DecimalPlaces; //int (complicated)
                        ((MxDouble)((KeyFieldDefinition)baseUdfList[i]).Field).MaximumValue = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field).MaximumValue; //complicated
                        ((MxDouble)((KeyFieldDefinition)baseUdfList[i]).Field).MinimumValue = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field).MinimumValue; //complicated
                        ((MxDouble)((KeyFieldDefinition)baseUdfList[i]).Field).Value = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field).Value; //double (complicated)
                        ((MxDouble)((KeyFieldDefinition)baseUdfList[i]).Field).Key = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field).Key; //simple
                        ((MxDouble)((KeyFieldDefinition)baseUdfList[i]).Field).OptionListDefined = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field).OptionListDefined; //simple
                        ((MxDouble)((KeyFieldDefinition)baseUdfList[i]).Field).OptionListExclusive = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field).OptionListExclusive; //simple
                        ((MxDouble)((KeyFieldDefinition)baseUdfList[i]).Field).Mandatory = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field).Mandatory; //simple
                        ((MxDouble)((KeyFieldDefinition)baseUdfList[i]).Field).OptionListId = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field).OptionListId; //simple
                        ((MxDouble)((KeyFieldDefinition)baseUdfList[i]).Field).ResourceId = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field).ResourceId; //simple
                        ((MxDouble)((KeyFieldDefinition)baseUdfList[i]).Field).Modifiable = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field).Modifiable; //simple
                        ((MxDouble)((KeyFieldDefinition)baseUdfList[i]).Field).FieldLabel = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field).FieldLabel; //simple
                        ((MxDouble)((KeyFieldDefinition)baseUdfList[i]).Field).FieldName = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field).FieldName; //simple
                        ((MxDouble)((KeyFieldDefinition)baseUdfList[i]).Field).Tag = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field).Tag;

                    }
                    else if (((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field.GetType() == typeof(Valraria.Data.MxDateTime))
                    {

                        ((KeyFieldDefinition)baseUdfList[i]).Field = new MxDateTime();
                        ((MxDateTime)((KeyFieldDefinition)baseUdfList[i]).Field).NullPossible = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field).NullPossible; //bool (complicated)
                        ((MxDateTime)((KeyFieldDefinition)baseUdfList[i]).Field).TimeValue = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field).TimeValue; //datetime (warning)
                        ((MxDateTime)((KeyFieldDefinition)baseUdfList[i]).Field).DateValue = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field).DateValue; //datetime (warning)
                        ((MxDateTime)((KeyFieldDefinition)baseUdfList[i]).Field).Value = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field).Value; //datetime (warning)
                        ((MxDateTime)((KeyFieldDefinition)baseUdfList[i]).Field).MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
                        ((MxDateTime)((KeyFieldDefinition)baseUdfList[i]).Field).MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
                        ((MxDateTime)((KeyFieldDefinition)baseUdfList[i]).Field).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                        ((MxDateTime)((KeyFieldDefinition)baseUdfList[i]).Field).Key = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field).Key; //simple
                        ((MxDateTime)((KeyFieldDefinition)baseUdfList[i]).Field).OptionListDefined = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field).OptionListDefined; //simple
                        ((MxDateTime)((KeyFieldDefinition)baseUdfList[i]).Field).OptionListExclusive = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field).OptionListExclusive; //simple
                        ((MxDateTime)((KeyFieldDefinition)baseUdfList[i]).Field).Mandatory = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field).Mandatory; //simple
                        ((MxDateTime)((KeyFieldDefinition)baseUdfList[i]).Field).OptionListId = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field).OptionListId; //simple
                        ((MxDateTime)((KeyFieldDefinition)baseUdfList[i]).Field).ResourceId = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field).ResourceId; //simple
                        ((MxDateTime)((KeyFieldDefinition)baseUdfList[i]).Field).Modifiable = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field).Modifiable; //simple
                        ((MxDateTime)((KeyFieldDefinition)baseUdfList[i]).Field).FieldLabel = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field).FieldLabel; //simple
                        ((MxDateTime)((KeyFieldDefinition)baseUdfList[i]).Field).FieldName = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field).FieldName; //simple
                        ((MxDateTime)((KeyFieldDefinition)baseUdfList[i]).Field).Tag = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field).Tag;

                    }
                    else if (((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field.GetType() == typeof(Valraria.Data.MxLong))
                    {

                        ((KeyFieldDefinition)baseUdfList[i]).Field = new MxLong();
                        ((MxLong)((KeyFieldDefinition)baseUdfList[i]).Field).MaximumValue = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field).MaximumValue; //long (complicated)
                        ((MxLong)((KeyFieldDefinition)baseUdfList[i]).Field).MinimumValue = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field).MinimumValue; //long (complicated)
                        ((MxLong)((KeyFieldDefinition)baseUdfList[i]).Field).Value = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field).Value; //long (complicated)
                        ((MxLong)((KeyFieldDefinition)baseUdfList[i]).Field).Key = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field).Key; //simple
                        ((MxLong)((KeyFieldDefinition)baseUdfList[i]).Field).OptionListDefined = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field).OptionListDefined; //simple
                        ((MxLong)((KeyFieldDefinition)baseUdfList[i]).Field).OptionListExclusive = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field).OptionListExclusive; //simple
                        ((MxLong)((KeyFieldDefinition)baseUdfList[i]).Field).Mandatory = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field).Mandatory; //simple
                        ((MxLong)((KeyFieldDefinition)baseUdfList[i]).Field).OptionListId = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field).OptionListId; //simple
                        ((MxLong)((KeyFieldDefinition)baseUdfList[i]).Field).ResourceId = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field).ResourceId; //simple
                        ((MxLong)((KeyFieldDefinition)baseUdfList[i]).Field).Modifiable = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field).Modifiable; //simple
                        ((MxLong)((KeyFieldDefinition)baseUdfList[i]).Field).FieldLabel = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field).FieldLabel; //simple
                        ((MxLong)((KeyFieldDefinition)baseUdfList[i]).Field).FieldName = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field).FieldName; //simple
                        ((MxLong)((KeyFieldDefinition)baseUdfList[i]).Field).Tag = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field).Tag;

                    }
                    else if (((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field.GetType() == typeof(Valraria.Data.MxTable))
                    {

                        ((KeyFieldDefinition)baseUdfList[i]).Field = new MxTable();
                        ((MxTable)((KeyFieldDefinition)baseUdfList[i]).Field).Items = new Option[((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field).Items.Count]; //option (complicated)

                        // Table options are copied element by element into an array of the same
                        // length. OwnerAddressBook and Key are reached through the MxAbObject and
                        // MxObject base types.
                        for (int k = 0; k < ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field).Items.Count; k++)
                        {

                            ((MxTable)((KeyFieldDefinition)baseUdfList[i]).Field).Items[k] = new Option();
                            ((MxTable)((KeyFieldDefinition)baseUdfList[i]).Field).Items[k].Tag = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field).Items[k].Tag;
                            ((MxTable)((KeyFieldDefinition)baseUdfList[i]).Field).Items[k].Default = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field).Items[k].Default;
                            ((MxTable)((KeyFieldDefinition)baseUdfList[i]).Field).Items[k].Inactive = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field).Items[k].Inactive;
                            ((MxTable)((KeyFieldDefinition)baseUdfList[i]).Field).Items[k].AlternateSortValue = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field).Items[k].AlternateSortValue;
                            ((MxTable)((KeyFieldDefinition)baseUdfList[i]).Field).Items[k].FieldValue = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field).Items[k].FieldValue;
                            ((MxTable)((KeyFieldDefinition)baseUdfList[i]).Field).Items[k].DisplayValue = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field).Items[k].DisplayValue;
                            ((MxTable)((KeyFieldDefinition)baseUdfList[i]).Field).Items[k].InternalOptionListId = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field).Items[k].InternalOptionListId;
                            ((MxTable)((KeyFieldDefinition)baseUdfList[i]).Field).Items[k].OptionListId = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field).Items[k].OptionListId;
                            ((MxTable)((KeyFieldDefinition)baseUdfList[i]).Field).Items[k].OwnerAddressBook = ((Valraria.Data.MxAbObject)((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field).Items[k]).OwnerAddressBook;
                            ((MxTable)((KeyFieldDefinition)baseUdfList[i]).Field).Items[k].Key = ((Valraria.Data.MxObject)((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field).Items[k]).Key;
                        }

                        ((MxTable)((KeyFieldDefinition)baseUdfList[i]).Field).Key = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field).Key; //simple
                        ((MxTable)((KeyFieldDefinition)baseUdfList[i]).Field).OptionListDefined = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field).OptionListDefined; //simple
                        ((MxTable)((KeyFieldDefinition)baseUdfList[i]).Field).OptionListExclusive = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field).OptionListExclusive; //simple
                        ((MxTable)((KeyFieldDefinition)baseUdfList[i]).Field).Mandatory = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field).Mandatory; //simple
                        ((MxTable)((KeyFieldDefinition)baseUdfList[i]).Field).OptionListId = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field).OptionListId; //simple
                        ((MxTable)((KeyFieldDefinition)baseUdfList[i]).Field).ResourceId = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field).ResourceId; //simple
                        ((MxTable)((KeyFieldDefinition)baseUdfList[i]).Field).Modifiable = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field).Modifiable; //simple
                        ((MxTable)((KeyFieldDefinition)baseUdfList[i]).Field).FieldLabel = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field).FieldLabel; //simple
                        ((MxTable)((KeyFieldDefinition)baseUdfList[i]).Field).FieldName = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field).FieldName; //simple
                        ((MxTable)((KeyFieldDefinition)baseUdfList[i]).Field).Tag = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field).Tag;

                    }
                    else
                    {
                        ((KeyFieldDefinition)baseUdfList[i]).Field.Modifiable = ((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field.Modifiable;
                        ((KeyFieldDefinition)baseUdfList[i]).Field.Key = ((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field.Key;
                        ((KeyFieldDefinition)baseUdfList[i]).Field.OptionListDefined = ((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field.OptionListDefined;
                        ((KeyFieldDefinition)baseUdfList[i]).Field.OptionListExclusive = ((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field.OptionListExclusive;
                        ((KeyFieldDefinition)baseUdfList[i]).Field.Mandatory = ((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field.Mandatory;
                        ((KeyFieldDefinition)baseUdfList[i]).Field.OptionListId = ((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field.OptionListId;
                        ((KeyFieldDefinition)baseUdfList[i]).Field.ResourceId = ((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field.ResourceId;
                        ((KeyFieldDefinition)baseUdfList[i]).Field.FieldLabel = ((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field.FieldLabel;
                        ((KeyFieldDefinition)baseUdfList[i]).Field.FieldName = ((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field.FieldName;
                        ((KeyFieldDefinition)baseUdfList[i]).Field.Tag = ((Valraria.Data.KeyFieldDefinition)sDetailFields[i]).Field.Tag;
                    }

                }
                else
                {
                    //baseUdfList should be the same as sDetailFields
                    baseUdfList[i] = new UdfDefinition();
                    // This is the same copy as the key-field branch, applied to a plain
                    // UdfDefinition. KeyFieldSortValue exists only on key fields, so it is not
                    // copied here.
                    baseUdfList[i].CodeId = sDetailFields[i].CodeId;
                    // This flag and the one below are never sent in, so the values returned are
                    // what the library definition holds after propagation. For a plain library
                    // definition created in the copy-in loop, those are its constructor values
                    // unless the call changed them.
                    baseUdfList[i].AnnuallyRecurringNoYear = sDetailFields[i].AnnuallyRecurringNoYear;
                    // Like the flag above, this is returned from the library side only. A value
                    // the caller had set on its own definition is replaced by the library's value.
                    baseUdfList[i].AnnuallyRecurringWithYear = sDetailFields[i].AnnuallyRecurringWithYear;
                    // This is the definition-level MaximumCharacters. It is separate from the
                    // MxString field's MaximumCharacters, which is copied in the string branch
                    // below.
                    baseUdfList[i].MaximumCharacters = sDetailFields[i].MaximumCharacters;
                    // Encrypted is not sent in, so the caller gets the library entry's value after
                    // the call, whatever it had sent.
                    baseUdfList[i].Encrypted = sDetailFields[i].Encrypted;
                    // The definition-level AlternateSortValue is copied here. Each option's own
                    // AlternateSortValue is copied separately in the option loop.
                    baseUdfList[i].AlternateSortValue = sDetailFields[i].AlternateSortValue;
                    // This completes the round trip of UserClass started in the copy-in loop. The
                    // value comes from the library entry, so it matches the input unless the
                    // library changed it.
                    baseUdfList[i].UserClass = sDetailFields[i].UserClass;
                    // UserInt makes the same round trip as UserClass, read back from the library
                    // entry after propagation.
                    baseUdfList[i].UserInt = sDetailFields[i].UserInt;
                    // The array length comes from the library's Items.Count, so the caller
                    // receives exactly as many options as the library holds after propagation.
                    baseUdfList[i].Items = new Option[sDetailFields[i].Items.Count];
                    // The loop bound is read from the library list on every pass and matches the
                    // array length set just above. For example, a library definition holding 3
                    // options gives an array of length 3, filled at j = 0, 1 and 2.
                    for (int j = 0; j < sDetailFields[i].Items.Count; j++)
                    {

                        // Each Option is a new service-side object. No library object is handed
                        // back to the SOAP serializer.
                        baseUdfList[i].Items[j] = new Option();
                        // Every option property is read from the library option at the same index
                        // j, so the order of the returned options is the library's order.
                        baseUdfList[i].Items[j].Tag = sDetailFields[i].Items[j].Tag;
                        // Default is copied as the library reports it. No check is made here on
                        // how many options in the list are marked default.
                        baseUdfList[i].Items[j].Default = sDetailFields[i].Items[j].Default;
                        // This is the option's own Inactive flag, separate from the
                        // definition-level Inactive copied below.
                        baseUdfList[i].Items[j].Inactive = sDetailFields[i].Items[j].Inactive;
                        // The option's sort value is copied as is. The array is not re-sorted
                        // here, so the order stays the library's index order.
                        baseUdfList[i].Items[j].AlternateSortValue = sDetailFields[i].Items[j].AlternateSortValue;
                        // FieldValue and DisplayValue are copied as two separate properties, so
                        // the caller gets both the stored value and the shown text of each option.
                        baseUdfList[i].Items[j].FieldValue = sDetailFields[i].Items[j].FieldValue;
                        // DisplayValue is copied after FieldValue. The two are independent, and
                        // neither is derived from the other here.
                        baseUdfList[i].Items[j].DisplayValue = sDetailFields[i].Items[j].DisplayValue;
                        // Both option-list identifiers are copied. The internal one and the public
                        // one are carried separately, and no link between them is checked here.
                        baseUdfList[i].Items[j].InternalOptionListId = sDetailFields[i].Items[j].InternalOptionListId;
                        // The public OptionListId is copied as the library reports it for this
                        // option.
                        baseUdfList[i].Items[j].OptionListId = sDetailFields[i].Items[j].OptionListId;
                        // OwnerAddressBook and Key are read through the base types MxAbObject and
                        // MxObject, where those members are declared.
                        baseUdfList[i].Items[j].OwnerAddressBook = ((Valraria.Data.MxAbObject)sDetailFields[i].Items[j]).OwnerAddressBook;
                        // Key is read through the MxObject base type, in the same way as
                        // OwnerAddressBook is read through MxAbObject above. The cast is to the
                        // type where the member is declared, not to the option's own type.
                        baseUdfList[i].Items[j].Key = ((Valraria.Data.MxObject)sDetailFields[i].Items[j]).Key;
                    }
                    // Type, ownership, folder and state flags follow the option copy.
                    // InInactiveFolder here carries the value set by PropagateInactiveFolders.
                    baseUdfList[i].TypeId = sDetailFields[i].TypeId;
                    // TypeId and DataType are never sent in, so the caller learns the library's
                    // type information for each definition only from this copy-back.
                    baseUdfList[i].DataType = sDetailFields[i].DataType;
                    // Owner comes only from the library entry. The caller's input had no Owner
                    // sent in for it.
                    baseUdfList[i].Owner = sDetailFields[i].Owner;
                    // Key is copied back after propagation. It was also sent in, so the library's
                    // value, if changed, replaces the caller's.
                    baseUdfList[i].Key = sDetailFields[i].Key;
                    // Folder returns the library entry's value after the call. It was one of the
                    // few properties sent in.
                    baseUdfList[i].Folder = sDetailFields[i].Folder;
                    // The three style and selection flags below are never sent in, so their values
                    // always come from the library entry.
                    baseUdfList[i].FormulaStyle = sDetailFields[i].FormulaStyle;
                    // YesNoStyle is returned from the library entry in the same way as
                    // FormulaStyle.
                    baseUdfList[i].YesNoStyle = sDetailFields[i].YesNoStyle;
                    // SingleSelect is returned from the library entry, not from the caller's
                    // input.
                    baseUdfList[i].SingleSelect = sDetailFields[i].SingleSelect;
                    // The definition-level Inactive flag is returned as it stands after
                    // propagation. This may differ from the value the caller sent in.
                    baseUdfList[i].Inactive = sDetailFields[i].Inactive;
                    // This is the flag the operation exists to update; it is read after
                    // propagation.
                    baseUdfList[i].InInactiveFolder = sDetailFields[i].InInactiveFolder;
                    // This is the definition-level Mandatory flag. The field-level Mandatory is
                    // copied separately inside each field branch, and the two are not compared
                    // here.
                    baseUdfList[i].Mandatory = sDetailFields[i].Mandatory;
                    // The definition-level Modifiable flag is returned here. On the way in, only
                    // the field-level Modifiable was read, to decide whether a field value was
                    // sent.
                    baseUdfList[i].Modifiable = sDetailFields[i].Modifiable;
                    // FieldName is never sent in. The caller receives the library's name for the
                    // definition.
                    baseUdfList[i].FieldName = sDetailFields[i].FieldName;
                    // The definition Tag, sent in earlier, is returned from the library entry
                    // after the call.
                    baseUdfList[i].Tag = sDetailFields[i].Tag;

                    // A definition without a field object is returned without one.
                    if (sDetailFields[i].Field == null)
                    {
                        // A null library Field gives a null service Field. No empty field object
                        // is created in its place.
                        baseUdfList[i].Field = null;
                    }
                    else if (sDetailFields[i].Field.GetType() == typeof(Valraria.Data.MxInteger))
                    {

                        // Numeric range limits are copied along with the value, so the client
                        // receives the bounds as the library reports them.
                        baseUdfList[i].Field = new MxInteger();
                        ((MxInteger)baseUdfList[i].Field).Value = ((Valraria.Data.MxInteger)sDetailFields[i].Field).Value; //long (complicated)
                        ((MxInteger)baseUdfList[i].Field).MaximumValue = ((Valraria.Data.MxInteger)sDetailFields[i].Field).MaximumValue; //long (complicated)
                        ((MxInteger)baseUdfList[i].Field).MinimumValue = ((Valraria.Data.MxInteger)sDetailFields[i].Field).MinimumValue; //long (complicated)
                        ((MxInteger)baseUdfList[i].Field).Key = ((Valraria.Data.MxInteger)sDetailFields[i].Field).Key; //simple
                        ((MxInteger)baseUdfList[i].Field).OptionListDefined = ((Valraria.Data.MxInteger)sDetailFields[i].Field).OptionListDefined; //simple
                        ((MxInteger)baseUdfList[i].Field).OptionListExclusive = ((Valraria.Data.MxInteger)sDetailFields[i].Field).OptionListExclusive; //simple
                        ((MxInteger)baseUdfList[i].Field).Mandatory = ((Valraria.Data.MxInteger)sDetailFields[i].Field).Mandatory; //simple
                        ((MxInteger)baseUdfList[i].Field).OptionListId = ((Valraria.Data.MxInteger)sDetailFields[i].Field).OptionListId; //simple
                        ((MxInteger)baseUdfList[i].Field).ResourceId = ((Valraria.Data.MxInteger)sDetailFields[i].Field).ResourceId; //simple
                        ((MxInteger)baseUdfList[i].Field).Modifiable = ((Valraria.Data.MxInteger)sDetailFields[i].Field).Modifiable; //simple
                        ((MxInteger)baseUdfList[i].Field).FieldLabel = ((Valraria.Data.MxInteger)sDetailFields[i].Field).FieldLabel; //simple
                        ((MxInteger)baseUdfList[i].Field).FieldName = ((Valraria.Data.MxInteger)sDetailFields[i].Field).FieldName; //simple
                        ((MxInteger)baseUdfList[i].Field).Tag = ((Valraria.Data.MxInteger)sDetailFields[i].Field).Tag;

                    }
                    else if (sDetailFields[i].Field.GetType() == typeof(Valraria.Data.MxString))
                    {

                        // String length limits and the user or group key constraints travel with
                        // the value.
                        baseUdfList[i].Field = new MxString();
                        ((MxString)baseUdfList[i].Field).MustBeUserOrGroupKey = ((Valraria.Data.MxString)sDetailFields[i].Field).MustBeUserOrGroupKey; //bool (complicated)
                        ((MxString)baseUdfList[i].Field).MustBeUserKey = ((Valraria.Data.MxString)sDetailFields[i].Field).MustBeUserKey; //bool (complicated)
                        ((MxString)baseUdfList[i].Field).MaximumCharacters = ((Valraria.Data.MxString)sDetailFields[i].Field).MaximumCharacters; //int (complicated)
                        ((MxString)baseUdfList[i].Field).MinimumCharacters = ((Valraria.Data.MxString)sDetailFields[i].Field).MinimumCharacters; //int (complicated)
                        ((MxString)baseUdfList[i].Field).Value = ((Valraria.Data.MxString)sDetailFields[i].Field).Value; //string
                        ((MxString)baseUdfList[i].Field).Key = ((Valraria.Data.MxString)sDetailFields[i].Field).Key; //simple
                        ((MxString)baseUdfList[i].Field).OptionListDefined = ((Valraria.Data.MxString)sDetailFields[i].Field).OptionListDefined; //simple
                        ((MxString)baseUdfList[i].Field).OptionListExclusive = ((Valraria.Data.MxString)sDetailFields[i].Field).OptionListExclusive; //simple
                        ((MxString)baseUdfList[i].Field).Mandatory = ((Valraria.Data.MxString)sDetailFields[i].Field).Mandatory; //simple
                        ((MxString)baseUdfList[i].Field).OptionListId = ((Valraria.Data.MxString)sDetailFields[i].Field).OptionListId; //simple
                        ((MxString)baseUdfList[i].Field).ResourceId = ((Valraria.Data.MxString)sDetailFields[i].Field).ResourceId; //simple
                        ((MxString)baseUdfList[i].Field).Modifiable = ((Valraria.Data.MxString)sDetailFields[i].Field).Modifiable; //simple
                        ((MxString)baseUdfList[i].Field).FieldLabel = ((Valraria.Data.MxString)sDetailFields[i].Field).FieldLabel; //simple
                        ((MxString)baseUdfList[i].Field).FieldName = ((Valraria.Data.MxString)sDetailFields[i].Field).FieldName; //simple
                        ((MxString)baseUdfList[i].Field).Tag = ((Valraria.Data.MxString)sDetailFields[i].Field).Tag;

                    }
                    else if (sDetailFields[i].Field.GetType() == typeof(Valraria.Data.MxBoolean))
                    {

                        // Boolean fields carry only the value plus the common field properties.
                        baseUdfList[i].Field = new MxBoolean();
                        ((MxBoolean)baseUdfList[i].Field).Value = ((Valraria.Data.MxBoolean)sDetailFields[i].Field).Value; //bool (warning)
                        ((MxBoolean)baseUdfList[i].Field).Key = ((Valraria.Data.MxBoolean)sDetailFields[i].Field).Key; //simple
                        ((MxBoolean)baseUdfList[i].Field).OptionListDefined = ((Valraria.Data.MxBoolean)sDetailFields[i].Field).OptionListDefined; //simple
                        ((MxBoolean)baseUdfList[i].Field).OptionListExclusive = ((Valraria.Data.MxBoolean)sDetailFields[i].Field).OptionListExclusive; //simple
                        ((MxBoolean)baseUdfList[i].Field).Mandatory = ((Valraria.Data.MxBoolean)sDetailFields[i].Field).Mandatory; //simple
                        ((MxBoolean)baseUdfList[i].Field).OptionListId = ((Valraria.Data.MxBoolean)sDetailFields[i].Field).OptionListId; //simple
                        ((MxBoolean)baseUdfList[i].Field).ResourceId = ((Valraria.Data.MxBoolean)sDetailFields[i].Field).ResourceId; //simple
                        ((MxBoolean)baseUdfList[i].Field).Modifiable = ((Valraria.Data.MxBoolean)sDetailFields[i].Field).Modifiable; //simple
                        ((MxBoolean)baseUdfList[i].Field).FieldLabel = ((Valraria.Data.MxBoolean)sDetailFields[i].Field).FieldLabel; //simple
                        ((MxBoolean)baseUdfList[i].Field).FieldName = ((Valraria.Data.MxBoolean)sDetailFields[i].Field).FieldName; //simple
                        ((MxBoolean)baseUdfList[i].Field).Tag = ((Valraria.Data.MxBoolean)sDetailFields[i].Field).Tag;

                    }
                    else if (sDetailFields[i].Field.GetType() == typeof(Valraria.Data.MxDouble))
                    {

                        // DecimalPlaces is copied together with the range and value so the client
                        // can format the number the same way.
                        baseUdfList[i].Field = new MxDouble();
                        ((MxDouble)baseUdfList[i].Field).DecimalPlaces = ((Valraria.Data.MxDouble)sDetailFields[i].Field).DecimalPlaces; //int (complicated)
                        ((MxDouble)baseUdfList[i].Field).MaximumValue = ((Valraria.Data.MxDouble)sDetailFields[i].Field).MaximumValue; //complicated
                        ((MxDouble)baseUdfList[i].Field).MinimumValue = ((Valraria.Data.MxDouble)sDetailFields[i].Field).MinimumValue; //complicated
                        ((MxDouble)baseUdfList[i].Field).Value = ((Valraria.Data.MxDouble)sDetailFields[i].Field).Value; //double (complicated)
                        ((MxDouble)baseUdfList[i].Field).Key = ((Valraria.Data.MxDouble)sDetailFields[i].Field).Key; //simple
                        ((MxDouble)baseUdfList[i].Field).OptionListDefined = ((Valraria.Data.MxDouble)sDetailFields[i].Field).OptionListDefined; //simple
                        ((MxDouble)baseUdfList[i].Field).OptionListExclusive = ((Valraria.Data.MxDouble)sDetailFields[i].Field).OptionListExclusive; //simple
                        ((MxDouble)baseUdfList[i].Field).Mandatory = ((Valraria.Data.MxDouble)sDetailFields[i].Field).Mandatory; //simple
                        ((MxDouble)baseUdfList[i].Field).OptionListId = ((Valraria.Data.MxDouble)sDetailFields[i].Field).OptionListId; //simple
                        ((MxDouble)baseUdfList[i].Field).ResourceId = ((Valraria.Data.MxDouble)sDetailFields[i].Field).ResourceId; //simple
                        ((MxDouble)baseUdfList[i].Field).Modifiable = ((Valraria.Data.MxDouble)sDetailFields[i].Field).Modifiable; //simple
                        ((MxDouble)baseUdfList[i].Field).FieldLabel = ((Valraria.Data.MxDouble)sDetailFields[i].Field).FieldLabel; //simple
                        ((MxDouble)baseUdfList[i].Field).FieldName = ((Valraria.Data.MxDouble)sDetailFields[i].Field).FieldName; //simple
                        ((MxDouble)baseUdfList[i].Field).Tag = ((Valraria.Data.MxDouble)sDetailFields[i].Field).Tag;

                    }
                    else if (sDetailFields[i].Field.GetType() == typeof(Valraria.Data.MxDateTime))
                    {
                        // The three pattern strings come from static members of the library's
                        // MxDateTime, not from the instance. Every returned date field therefore
                        // carries the same patterns.
                        baseUdfList[i].Field = new MxDateTime();
                        ((MxDateTime)baseUdfList[i].Field).NullPossible = ((Valraria.Data.MxDateTime)sDetailFields[i].Field).NullPossible; //bool (complicated)
                        ((MxDateTime)baseUdfList[i].Field).TimeValue = ((Valraria.Data.MxDateTime)sDetailFields[i].Field).TimeValue; //datetime (warning)
                        ((MxDateTime)baseUdfList[i].Field).DateValue = ((Valraria.Data.MxDateTime)sDetailFields[i].Field).DateValue; //datetime (warning)
                        ((MxDateTime)baseUdfList[i].Field).Value = ((Valraria.Data.MxDateTime)sDetailFields[i].Field).Value; //datetime (warning)
                        ((MxDateTime)baseUdfList[i].Field).MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
                        ((MxDateTime)baseUdfList[i].Field).MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
                        ((MxDateTime)baseUdfList[i].Field).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                        ((MxDateTime)baseUdfList[i].Field).Key = ((Valraria.Data.MxDateTime)sDetailFields[i].Field).Key; //simple
                        ((MxDateTime)baseUdfList[i].Field).OptionListDefined = ((Valraria.Data.MxDateTime)sDetailFields[i].Field).OptionListDefined; //simple
                        ((MxDateTime)baseUdfList[i].Field).OptionListExclusive = ((Valraria.Data.MxDateTime)sDetailFields[i].Field).OptionListExclusive; //simple
                        ((MxDateTime)baseUdfList[i].Field).Mandatory = ((Valraria.Data.MxDateTime)sDetailFields[i].Field).Mandatory; //simple
                        ((MxDateTime)baseUdfList[i].Field).OptionListId = ((Valraria.Data.MxDateTime)sDetailFields[i].Field).OptionListId; //simple
                        ((MxDateTime)baseUdfList[i].Field).ResourceId = ((Valraria.Data.MxDateTime)sDetailFields[i].Field).ResourceId; //simple
                        ((MxDateTime)baseUdfList[i].Field).Modifiable = ((Valraria.Data.MxDateTime)sDetailFields[i].Field).Modifiable; //simple
                        ((MxDateTime)baseUdfList[i].Field).FieldLabel = ((Valraria.Data.MxDateTime)sDetailFields[i].Field).FieldLabel; //simple
                        ((MxDateTime)baseUdfList[i].Field).FieldName = ((Valraria.Data.MxDateTime)sDetailFields[i].Field).FieldName; //simple
                        ((MxDateTime)baseUdfList[i].Field).Tag = ((Valraria.Data.MxDateTime)sDetailFields[i].Field).Tag;

                    }
                    else if (sDetailFields[i].Field.GetType() == typeof(Valraria.Data.MxLong))
                    {

                        // Long fields copy range before value, matching the integer branch.
                        baseUdfList[i].Field = new MxLong();
                        ((MxLong)baseUdfList[i].Field).MaximumValue = ((Valraria.Data.MxLong)sDetailFields[i].Field).MaximumValue; //long (complicated)
                        ((MxLong)baseUdfList[i].Field).MinimumValue = ((Valraria.Data.MxLong)sDetailFields[i].Field).MinimumValue; //long (complicated)
                        ((MxLong)baseUdfList[i].Field).Value = ((Valraria.Data.MxLong)sDetailFields[i].Field).Value; //long (complicated)
                        ((MxLong)baseUdfList[i].Field).Key = ((Valraria.Data.MxLong)sDetailFields[i].Field).Key; //simple
                        ((MxLong)baseUdfList[i].Field).OptionListDefined = ((Valraria.Data.MxLong)sDetailFields[i].Field).OptionListDefined; //simple
                        ((MxLong)baseUdfList[i].Field).OptionListExclusive = ((Valraria.Data.MxLong)sDetailFields[i].Field).OptionListExclusive; //simple
                        ((MxLong)baseUdfList[i].Field).Mandatory = ((Valraria.Data.MxLong)sDetailFields[i].Field).Mandatory; //simple
                        ((MxLong)baseUdfList[i].Field).OptionListId = ((Valraria.Data.MxLong)sDetailFields[i].Field).OptionListId; //simple
                        ((MxLong)baseUdfList[i].Field).ResourceId = ((Valraria.Data.MxLong)sDetailFields[i].Field).ResourceId; //simple
                        ((MxLong)baseUdfList[i].Field).Modifiable = ((Valraria.Data.MxLong)sDetailFields[i].Field).Modifiable; //simple
                        ((MxLong)baseUdfList[i].Field).FieldLabel = ((Valraria.Data.MxLong)sDetailFields[i].Field).FieldLabel; //simple
                        ((MxLong)baseUdfList[i].Field).FieldName = ((Valraria.Data.MxLong)sDetailFields[i].Field).FieldName; //simple
                        ((MxLong)baseUdfList[i].Field).Tag = ((Valraria.Data.MxLong)sDetailFields[i].Field).Tag;

                    }
                    else if (sDetailFields[i].Field.GetType() == typeof(Valraria.Data.MxTable))
                    {

                        // Table fields are rebuilt with their own option array, separate from the
                        // definition-level Items above.
                        baseUdfList[i].Field = new MxTable();
                        ((MxTable)baseUdfList[i].Field).Items = new Option[((Valraria.Data.MxTable)sDetailFields[i].Field).Items.Count]; //option (complicated)

                        // Same per-option copy as the definition-level list, here for the options
                        // held by the field itself.
                        for (int k = 0; k < ((Valraria.Data.MxTable)sDetailFields[i].Field).Items.Count; k++)
                        {

                            ((MxTable)baseUdfList[i].Field).Items[k] = new Option();
                            ((MxTable)baseUdfList[i].Field).Items[k].Tag = ((Valraria.Data.MxTable)sDetailFields[i].Field).Items[k].Tag;
                            ((MxTable)baseUdfList[i].Field).Items[k].Default = ((Valraria.Data.MxTable)sDetailFields[i].Field).Items[k].Default;
                            ((MxTable)baseUdfList[i].Field).Items[k].Inactive = ((Valraria.Data.MxTable)sDetailFields[i].Field).Items[k].Inactive;
                            ((MxTable)baseUdfList[i].Field).Items[k].AlternateSortValue = ((Valraria.Data.MxTable)sDetailFields[i].Field).Items[k].AlternateSortValue;
                            ((MxTable)baseUdfList[i].Field).Items[k].FieldValue = ((Valraria.Data.MxTable)sDetailFields[i].Field).Items[k].FieldValue;
                            ((MxTable)baseUdfList[i].Field).Items[k].DisplayValue = ((Valraria.Data.MxTable)sDetailFields[i].Field).Items[k].DisplayValue;
                            ((MxTable)baseUdfList[i].Field).Items[k].InternalOptionListId = ((Valraria.Data.MxTable)sDetailFields[i].Field).Items[k].InternalOptionListId;
                            ((MxTable)baseUdfList[i].Field).Items[k].OptionListId = ((Valraria.Data.MxTable)sDetailFields[i].Field).Items[k].OptionListId;
                            ((MxTable)baseUdfList[i].Field).Items[k].OwnerAddressBook = ((Valraria.Data.MxAbObject)((Valraria.Data.MxTable)sDetailFields[i].Field).Items[k]).OwnerAddressBook;
                            ((MxTable)baseUdfList[i].Field).Items[k].Key = ((Valraria.Data.MxObject)((Valraria.Data.MxTable)sDetailFields[i].Field).Items[k]).Key;
                        }

                        ((MxTable)baseUdfList[i].Field).Key = ((Valraria.Data.MxTable)sDetailFields[i].Field).Key; //simple
                        ((MxTable)baseUdfList[i].Field).OptionListDefined = ((Valraria.Data.MxTable)sDetailFields[i].Field).OptionListDefined; //simple
                        ((MxTable)baseUdfList[i].Field).OptionListExclusive = ((Valraria.Data.MxTable)sDetailFields[i].Field).OptionListExclusive; //simple
                        ((MxTable)baseUdfList[i].Field).Mandatory = ((Valraria.Data.MxTable)sDetailFields[i].Field).Mandatory; //simple
                        ((MxTable)baseUdfList[i].Field).OptionListId = ((Valraria.Data.MxTable)sDetailFields[i].Field).OptionListId; //simple
                        ((MxTable)baseUdfList[i].Field).ResourceId = ((Valraria.Data.MxTable)sDetailFields[i].Field).ResourceId; //simple
                        ((MxTable)baseUdfList[i].Field).Modifiable = ((Valraria.Data.MxTable)sDetailFields[i].Field).Modifiable; //simple
                        ((MxTable)baseUdfList[i].Field).FieldLabel = ((Valraria.Data.MxTable)sDetailFields[i].Field).FieldLabel; //simple
                        ((MxTable)baseUdfList[i].Field).FieldName = ((Valraria.Data.MxTable)sDetailFields[i].Field).FieldName; //simple
                        ((MxTable)baseUdfList[i].Field).Tag = ((Valraria.Data.MxTable)sDetailFields[i].Field).Tag;

                    }
                    else
                    {
                        // When the library field is none of the known types, no new service field
                        // object is created. The common MxField properties are written onto the
                        // Field that the freshly created UdfDefinition already holds, and no value
                        // is copied.
                        baseUdfList[i].Field.Key = sDetailFields[i].Field.Key;
                        baseUdfList[i].Field.OptionListDefined = sDetailFields[i].Field.OptionListDefined;
                        baseUdfList[i].Field.OptionListExclusive = sDetailFields[i].Field.OptionListExclusive;
                        baseUdfList[i].Field.Mandatory = sDetailFields[i].Field.Mandatory;
                        baseUdfList[i].Field.OptionListId = sDetailFields[i].Field.OptionListId;
                        baseUdfList[i].Field.ResourceId = sDetailFields[i].Field.ResourceId;
                        baseUdfList[i].Field.Modifiable = sDetailFields[i].Field.Modifiable;
                        baseUdfList[i].Field.FieldLabel = sDetailFields[i].Field.FieldLabel;
                        baseUdfList[i].Field.FieldName = sDetailFields[i].Field.FieldName;
                        // Only properties common to every field type are copied in this branch.
                        // Type-specific values such as ranges or options are not copied for an
                        // unmatched field type.
                        baseUdfList[i].Field.Tag = sDetailFields[i].Field.Tag;
                    }
                }
            }
        }
        catch (Valraria.Data.MxException e)
        {
            // Only MxException is turned into a false result; the partially updated baseUdfList is
            // still returned as it stands.
            retVal = false;
            // This is the only place errMsg gets an object. On every successful call it stays at
            // the null set at the start of the method.
            errMsg = new ErrorMessage();
            // ErrorDetail and ErrorMessage are copied from the library exception so the client
            // receives both texts.
            errMsg.Detail = e.ErrorDetail;
            // Both texts come from the caught exception's own properties. No text is added here,
            // and no stack or type information is added.
            errMsg.Message = e.ErrorMessage;

        }
        // It is true unless the MxException handler ran.
        return retVal;
    }
}
